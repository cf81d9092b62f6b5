// Pelsaria.ProFI.Basis: the product's controls (clsGlobal*): display and edit fields, lists, buttons, texts, frames.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.ProFI.Basis
{
    // ---------------- fields ----------------
    /// <summary>Edit field of the product.</summary>
    public class clsGlobalEditChange : SalDataField
    {
        public SalBoolean Clear() => this.ClearField();
        /// <summary>PM_ClearField empties the field.</summary>
        protected override void OnClassWindowActions(WindowActionsEventArgs e)
        {
            if (e.ActionType == Const.PM_ClearField) { e.Handled = true; Clear(); }
        }
        public SalBoolean SetText(SalString s) { Text = s; return true; }
        /// <summary>Is the number a valid decimal with at most nDigits digits, nDec of them after the point?</summary>
        public SalBoolean IsValidDecimal(SalNumber nDigits, SalNumber nDec)
        {
            if (IsEmpty()) return true;
            SalNumber n = Number; if (n.IsNull) return false;
            decimal d = Math.Abs(n.Value);
            return decimal.Round(d, (int)nDec) == d && decimal.Truncate(d).ToString("0").Length <= (int)nDigits - (int)nDec;
        }
    }
    public class clsGlobalEditString : clsGlobalEditChange { }
    public class clsGlobalEditNumber : clsGlobalEditChange { public clsGlobalEditNumber() { DataType = DataType.Number; TextAlign = HorizontalAlignment.Right; } }
    public class clsGlobalEditDate : clsGlobalEditChange { public clsGlobalEditDate() { DataType = DataType.Date; } }
    /// <summary>Date field (with the date picker's behaviour: InitDate sets the first date).</summary>
    public class clsGlobalEditDatePick : clsGlobalEditDate { public void InitDate(SalDateTime dt) { DateTime = dt; } }
    /// <summary>Selection field (a number or text chosen from a list).</summary>
    public class clsGlobalAuswahl : clsGlobalEditChange { }
    /// <summary>Account number field; isRefCol: the column of the account in the queries.</summary>
    public class clsGlobalKontonummer : clsGlobalEditChange
    {
        public string isRefCol = "i_konto";
        public clsGlobalKontonummer() { DataType = DataType.Number; Format = "0"; }
    }
    /// <summary>Mandatory field marker.</summary>
    public class clsGlobalMussfeld : SalBackgroundText { public clsGlobalMussfeld() { Text = "*"; ForeColor = Color.Red; AutoSize = true; } }

    /// <summary>Display field: read only.</summary>
    public class clsGlobalAnz : SalDataField
    {
        public clsGlobalAnz() { ReadOnly = true; TabStop = false; BackColor = SystemColors.Control; }
        public SalBoolean Clear() => this.ClearField();
        public SalBoolean SetText(SalString s) { Text = s; return true; }
    }
    public class clsGlobalAnzString : clsGlobalAnz { }
    public class clsGlobalAnzText : clsGlobalAnz { public clsGlobalAnzText() { Multiline = true; } }
    public class clsGlobalAnzNumber : clsGlobalAnz { public clsGlobalAnzNumber() { DataType = DataType.Number; TextAlign = HorizontalAlignment.Right; } }
    /// <summary>Row counter display.</summary>
    public class clsGlobalAnzRow : clsGlobalAnzNumber { public clsGlobalAnzRow() { Format = "#,##0"; } }
    public class clsGlobalAnzDate : clsGlobalAnz { public clsGlobalAnzDate() { DataType = DataType.Date; } }
    /// <summary>Amount display; i_Geldbetrag sets the currency format.</summary>
    public class clsGlobalAnzBetrag : clsGlobalAnzNumber
    {
        public Geldbetrag i_Geldbetrag;
        public clsGlobalAnzBetrag() { i_Geldbetrag = new Geldbetrag(this); Format = Var.Statics.gsFirmaWährungsformat; }
        public class Geldbetrag
        {
            readonly SalDataField f;
            public Geldbetrag(SalDataField f) { this.f = f; }
            public void SetWährungsformat(SalString s) => f.SetFormat((string)s == "" ? "#,##0.00" : (string)s);
        }
    }
    /// <summary>The action text of a dialog (what it does).</summary>
    public class clsGlobalAktion : SalMultilineField
    {
        public clsGlobalAktion() { ReadOnly = true; TabStop = false; BorderStyle = BorderStyle.None; ScrollBars = ScrollBars.None; BackColor = SystemColors.Info; }
    }

    // ---------------- lists ----------------
    public class clsGlobalCombo : SalComboBox
    {
        /// <summary>Adds text s with value v; returns its index.</summary>
        public SalNumber AddItemValue(SalString s, SalNumber v) => Items.Add(new SalListItem { Text = s, Value = v });
        public SalBoolean IsEmpty() => SelectedIndex < 0 && Text.Trim() == "";
        public SalBoolean Clear() { SelectedIndex = -1; if (DropDownStyle != ComboBoxStyle.DropDownList) Text = ""; return true; }
        protected override void OnClassWindowActions(WindowActionsEventArgs e)
        {
            if (e.ActionType == Const.PM_Enable) { Enabled = true; e.Handled = true; }
            else if (e.ActionType == Const.PM_Disable) { Enabled = false; e.Handled = true; }
        }
    }
    /// <summary>Category list: fills itself with the firm's categories used on vouchers when created.</summary>
    public class clsGlobalKategorie : clsGlobalCombo
    {
        protected override void OnClassWindowActions(WindowActionsEventArgs e)
        {
            if (e.ActionType == Sys.SAM_Create)
            {
                PopulateList(Var.Statics.ghSqlFind, "SELECT DISTINCT c_kategorie FROM fibu_belegkopf WHERE i_firm_refid = " + Var.Statics.gsFirmRefID
                    + " AND c_kategorie IS NOT NULL ORDER BY 1");
                InsertListItem(0, "");
                Int.GlobalSqlCommit(Var.Statics.ghSqlFind);
            }
            else base.OnClassWindowActions(e);
        }
    }
    public class clsGlobalListBox : SalListBox { }

    // ---------------- buttons ----------------
    public class clsGlobalPushbutton : SalPushbutton
    {
        public SalBoolean SetText(SalString s) { Text = s; return true; }
    }
    public class clsGlobalPbOk : clsGlobalPushbutton { public clsGlobalPbOk() { Text = "&OK"; } }
    /// <summary>Cancel button: closes its window unless a handler of its own does something else.</summary>
    public class clsGlobalPbDlgEsc : clsGlobalPushbutton
    {
        public clsGlobalPbDlgEsc() { Text = "Abbrechen"; DialogResult = DialogResult.None; }
        /// <summary>Escape clicks the button wherever it stands (Windows Forms sets Cancel on it; the button gives the dialog no result).</summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (FindForm() is Form f && f.CancelButton == null) { f.CancelButton = this; DialogResult = DialogResult.None; }
        }
        protected override void OnClassWindowActions(WindowActionsEventArgs e)
        {
            if (e.ActionType != Sys.SAM_Click) return;
            e.Handled = true;
            if (FindForm() is SalForm f) { if (f.Modal) f.EndDialog(0); else f.Close(); }
        }
    }
    public class clsGlobalPbLöschen : clsGlobalPushbutton { public clsGlobalPbLöschen() { Text = "&Löschen"; } }
    /// <summary>Print button: a click prints (wParam 0); a right click asks for the preview (SAM_Click with wParam 1).</summary>
    public class clsGlobalPbDrucken : clsGlobalPushbutton
    {
        public clsGlobalPbDrucken() { Text = "&Drucken"; }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right && Enabled) SendMessage(Sys.SAM_Click, 1, 0);
        }
    }
    /// <summary>Flat picture button with tool tip.</summary>
    public class clsGlobalPBFlat : clsGlobalPushbutton
    {
        public Enums.PIC_ID ImageId { get; set; }
        public string ImageName { get; set; }
        public Color TransparentColor { get; set; }
        public clsGlobalPBFlat() { FlatStyle = FlatStyle.Flat; FlatAppearance.BorderSize = 0; Size = new Size(24, 22); }
        /// <summary>Sets the tool tip (and the text when the button has no picture).</summary>
        public void Init(SalString sTip, SalString sText = default(SalString))
        {
            clsToolTip.TTAddTool(this, sTip, (string)sText == (string)sTip ? "" : (string)sText);
            if (Image == null && Text == "") Text = sTip;
        }
    }
    public class clsGlobalPBFlatAuswahl : clsGlobalPBFlat { public clsGlobalPBFlatAuswahl() { Text = "…"; } }
    /// <summary>Fills the window's table; F5 clicks it.</summary>
    public class clsGlobalPBFlatFüllen : clsGlobalPBFlat { public clsGlobalPBFlatFüllen() { Text = "↻"; AcceleratorKey = Keys.F5; clsToolTip.TTAddTool(this, "Füllen (F5)", ""); } }
    public class clsGlobalPBFlatFelderLeeren : clsGlobalPBFlat { public clsGlobalPBFlatFelderLeeren() { Text = "⌫"; } }
    public class clsGlobalPBFlatSelectAll : clsGlobalPBFlat { public clsGlobalPBFlatSelectAll() { Text = "☑"; clsToolTip.TTAddTool(this, "Alle markieren", ""); } }
    public class clsGlobalPBFlatSelectNone : clsGlobalPBFlat { public clsGlobalPBFlatSelectNone() { Text = "☐"; clsToolTip.TTAddTool(this, "Keine markieren", ""); } }
    /// <summary>Copy button: its handler copies the table to the clipboard.</summary>
    public class clsGlobalPBFlatKopieren : clsGlobalPBFlat { }
    /// <summary>Excel button: by default exports the first table of its window as a CSV file (Excel) when the window's copy button
    /// (clsGlobalPBFlatKopieren) answered its click with TRUE, i.e. put the table on the clipboard.</summary>
    public class clsGlobalPBFlatExcel : clsGlobalPBFlat
    {
        protected override void OnClassWindowActions(WindowActionsEventArgs e)
        {
            if (e.ActionType != Sys.SAM_Click) return;
            e.Handled = true;
            Form f = FindForm(); if (f == null) return;
            var kop = Alle(f).OfType<clsGlobalPBFlatKopieren>().FirstOrDefault();
            if (kop == null || !(bool)kop.SendMessage(Sys.SAM_Click, 0, 0)) return;
            string text;
            try { text = Clipboard.GetText(); } catch (Exception) { return; }
            string p = System.IO.Path.Combine(System.IO.Path.GetTempPath(), (f.Name == "" ? "Tabelle" : f.Name) + ".csv");
            System.IO.File.WriteAllText(p, text.Replace("\t", ";"), System.Text.Encoding.UTF8);
            Int.MessageInfo(Int.NLSStrReplaceX(Int.NLSTranslate("Die Tabelle wurde in die Datei ##1 exportiert."), p));
        }
        static System.Collections.Generic.IEnumerable<Control> Alle(Control c)
        {
            foreach (Control k in c.Controls) { yield return k; foreach (var x in Alle(k)) yield return x; }
        }
    }

    public class clsGlobalCheck : SalCheckbox { }
    public class clsGlobalRadio : SalRadioButton { }

    // ---------------- texts and frames ----------------
    public class clsGlobalLabel : SalBackgroundText { }
    public class clsGlobalGroup : SalGroupBox { }
    public class clsGlobalFrame : SalFrame { public clsGlobalFrame() { BorderStyle = BorderStyle.None; } }
    /// <summary>Invisible button behind the key F12: F12 in its window clicks it; unhandled, the click puts the window back to normal size, centred.</summary>
    public class clsNormalizeWindow : clsGlobalPushbutton
    {
        public clsNormalizeWindow() { Size = new Size(0, 0); TabStop = false; }
        protected override void OnClassWindowActions(WindowActionsEventArgs e)
        {
            Form f = FindForm();
            if (e.ActionType == Sys.SAM_Create && f != null)
                f.KeyDown += (s, a) => { if (a.KeyCode == Keys.F12) { a.Handled = true; SendMessage(Sys.SAM_Click, 0, 0); } };
            else if (e.ActionType == Sys.SAM_Click && f is SalForm sf)
            { e.Handled = true; sf.WindowState = FormWindowState.Normal; sf.CenterWindow(); }
        }
    }
}
