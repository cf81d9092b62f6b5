// Pelsaria.ProFI.General: windows of the Fibu/Kore/Anbu: the voucher header table, the voucher view, the cost booking window,
// the account and cost centre selections, the transit open items dialog.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Basis;
using BInt = Pelsaria.ProFI.Basis.Int;
using BVar = Pelsaria.ProFI.Basis.Var;
using GVar = Pelsaria.ProFI.General.Var;

namespace Pelsaria.ProFI.General;

/// <summary>Table of voucher headers: Show(fcFi_tBelegkopf) adds the header's row; the column layout is kept in the profile.</summary>
public class clsFi_ctBelegkopf : clsGlobalChildTbl
{
    /// <summary>
    /// Created in the constructor in the order the columns are added to the table; Show fills them
    /// from a voucher header.
    /// </summary>
    public clsColSpr cnBelegRefID, cnJahr, cnPeriode, cdtBeleg, csUrbelegID, csBuchText, cdtGebucht, csBenutzer, cnBelegArt, csWährung,
        cnEinheit, cnKurs, cnAuftragID, csKategorie, cnZusatz, cnBuchungskreis;
    public clsGlobalSpalteGeldbetrag cnEigenBetrag, cnEuroBetrag, cnFremdBetrag;
    /// <summary>
    /// Profile section and key for the column layout; both stay "" until Init runs.
    /// </summary>
    string bereich = "", titel = "";

    /// <summary>
    /// Builds every column through Spalte or Betrag, so the columns reach Controls in the order of
    /// these calls; the table is then made read-only.
    /// </summary>
    public clsFi_ctBelegkopf()
    {
        cnBelegRefID = Spalte("cnBelegRefID", "Beleg", DataType.Number); cnJahr = Spalte("cnJahr", "Jahr", DataType.Number);
        cnPeriode = Spalte("cnPeriode", "Periode", DataType.Number); cdtBeleg = Spalte("cdtBeleg", "Belegdatum", DataType.Date);
        csUrbelegID = Spalte("csUrbelegID", "Belegnummer", DataType.String); csBuchText = Spalte("csBuchText", "Buchungstext", DataType.String);
        cdtGebucht = Spalte("cdtGebucht", "Gebucht", DataType.DateTime); csBenutzer = Spalte("csBenutzer", "Benutzer", DataType.String);
        cnBelegArt = Spalte("cnBelegArt", "Belegart", DataType.Number);
        cnEigenBetrag = Betrag("cnEigenBetrag", "Betrag"); cnEuroBetrag = Betrag("cnEuroBetrag", "Euro"); cnFremdBetrag = Betrag("cnFremdBetrag", "Fremdbetrag");
        csWährung = Spalte("csWährung", "Währung", DataType.String); cnEinheit = Spalte("cnEinheit", "Einheit", DataType.Number);
        cnKurs = Spalte("cnKurs", "Kurs", DataType.Number); cnAuftragID = Spalte("cnAuftragID", "Auftrag", DataType.Number);
        csKategorie = Spalte("csKategorie", "Kategorie", DataType.String); cnZusatz = Spalte("cnZusatz", "Zusatz", DataType.Number);
        cnBuchungskreis = Spalte("cnBuchungskreis", "Buchungskreis", DataType.Number);
        ReadOnly = true;
    }

    /// <summary>
    /// Creates a column with a translated title, adds it to the table and returns it so the field
    /// can keep it.
    /// </summary>
    clsColSpr Spalte(string name, string title, DataType t)
    {
        var c = new clsColSpr { Name = name, Title = BInt.NLSTranslate(title), DataType = t };
        Controls.Add(c);
        return c;
    }
    /// <summary>
    /// Like Spalte, but for a money column, which gets no DataType here.
    /// </summary>
    clsGlobalSpalteGeldbetrag Betrag(string name, string title)
    {
        var c = new clsGlobalSpalteGeldbetrag { Name = name, Title = BInt.NLSTranslate(title) };
        Controls.Add(c);
        return c;
    }

    /// <summary>Restores the column layout saved under section sBereich, key sTitel.</summary>
    public void Init(SalString sBereich, SalString sTitel)
    {
        // Kept so that SaveSpaltenLayout later writes the layout back under the same section and
        // key.
        bereich = sBereich; titel = sTitel;
        BInt.ProfileRekonstruiereSpalten(bereich, titel, this);
    }
    /// <summary>
    /// Without an earlier Init, bereich is still "" and nothing is saved.
    /// </summary>
    public void SaveSpaltenLayout() { if (bereich != "") BInt.ProfileSpeichereSpalten(bereich, titel, this); }
    public void Clear() => ResetTable();

    /// <summary>Adds the current header of bk as a row.</summary>
    public void Show(fcFi_tBelegkopf bk)
    {
        // A new row is inserted first and each column is then set from bk; each call adds one more
        // row, so showing the same header twice gives two rows.
        InsertRow(-1);
        cnBelegRefID.Number = bk.nBelegRefID; cnJahr.Number = bk.BelegDat.nGeJahr; cnPeriode.Number = bk.BelegDat.nRelPeriode;
        cdtBeleg.DateTime = bk.dtBeleg; csUrbelegID.Text = bk.sUrbelegID; csBuchText.Text = bk.sBuchText; cdtGebucht.DateTime = bk.dtGebucht;
        csBenutzer.Text = bk.sBenutzer; cnBelegArt.Number = bk.nBelegArt; cnEigenBetrag.Number = bk.Betrag.nEig; cnEuroBetrag.Number = bk.Betrag.nEur;
        cnFremdBetrag.Number = bk.Betrag.nFre; csWährung.Text = bk.Betrag.sWährung; cnEinheit.Number = bk.nEinheit; cnKurs.Number = bk.nKurs;
        cnAuftragID.Number = bk.nAuftragID; csKategorie.Text = bk.sKategorie; cnZusatz.Number = bk.nZusatz; cnBuchungskreis.Number = bk.nBuchungskreis;
    }
}

/// <summary>Shows the booking lines of a voucher (not modal).</summary>
public class frmOpZeigeBuchung : SalForm
{
    public DataGridView tblZeilen = new DataGridView { Name = "tblZeilen", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false,
        RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
    /// <summary>
    /// These public fields are the bind values: Laden passes the form itself to FiSql.Rows, so
    /// :nFirm and :nBelegRefID are read from them and must keep these names.
    /// </summary>
    public SalNumber nFirm = 0, nBelegRefID = 0;

    /// <summary>Opens the view of voucher sBelegRefID; nKennung -1 (debtors) or -2 (creditors) marks the personal account lines.</summary>
    public static frmOpZeigeBuchung CreateWindow(Control owner, SalSqlHandle hSql, SalString sBelegRefID, SalNumber nKennung)
    {
        var f = new frmOpZeigeBuchung();
        // Loading runs before the window is created, so the rows and the title are already in
        // place when it appears.
        f.Laden(sBelegRefID, nKennung);
        f.CreateWindow(owner);
        return f;
    }

    public frmOpZeigeBuchung()
    {
        Name = "frmOpZeigeBuchung"; ClientSize = new Size(640, 260);
        // Each name serves as the column name and, translated, as the header text.
        foreach (var c in new[] { "Zeile", "Kennung", "Konto", "S/H", "Betrag", "Euro", "Fremdbetrag", "Währung", "Buchungstext" })
            tblZeilen.Columns.Add(c, BInt.NLSTranslate(c));
        Controls.Add(tblZeilen);
    }

    void Laden(SalString sBeleg, SalNumber nKennung)
    {
        // Set before the query because the query reads its binds from these fields.
        nFirm = BVar.Statics.gnFirmRefID;
        // A null string becomes "" and blanks are trimmed before the conversion to a number.
        nBelegRefID = ((SalString)((string)sBeleg ?? "").Trim()).ToNumber();
        // -1 marks debtor lines with "DE", -2 marks creditor lines with "KE"; any other value
        // marks no lines.
        string pk = nKennung == -1 ? "DE" : nKennung == -2 ? "KE" : "";
        // "##1" is replaced by the voucher number, so voucher 4711 gives "Buchung 4711", followed
        // by the marking's description in parentheses when pk is set.
        Text = BInt.NLSStrReplaceX(BInt.NLSTranslate("Buchung ##1"), ((int)nBelegRefID).ToString())
            + (pk == "" ? "" : " (" + (string)GVar.Statics.FiKtoKennung.GetBeschreibung(nKennung) + ")");
        // A null handle makes FiSql use its own handle and disconnect it afterwards; on error the
        // result is null and the loop below shows an empty grid.
        var l = FiSql.Rows(null, "SELECT i_zeilen_refid, c_kennung, i_konto, c_sollhabenkz, dec_betrag, eur_betrag, dec_fremdbetrag, c_waehrung, c_buchtext "
            + "FROM fibu_belegzeile WHERE i_firm_refid = :nFirm AND i_beleg_refid = :nBelegRefID ORDER BY i_zeilen_refid", this);
        foreach (var r in l ?? new List<object[]>())
        {
            // r[0] to r[8] follow the SELECT order; the three amounts go through Fmt.
            int i = tblZeilen.Rows.Add(r[0], r[1], r[2], r[3], Fmt(r[4]), Fmt(r[5]), Fmt(r[6]), r[7], r[8]);
            // Lines whose trimmed c_kennung equals the marking are shown in bold.
            if (pk != "" && FiSql.S(r[1]) == pk) tblZeilen.Rows[i].DefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
        }
    }
    /// <summary>
    /// Null gives ""; otherwise the value has two decimals and group separators in the current
    /// culture, e.g. 1234.5 becomes "1,234.50" where a comma groups digits.
    /// </summary>
    static string Fmt(object o) => o == null ? "" : ((decimal)FiSql.N(o)).ToString("#,##0.00");
}

/// <summary>Cost booking of a booking line: cost type, cost centre, amount and text; "Buchen" puts the line into the global voucher
/// and sends PM_KoBu (wParam 1) to the owner, closing without booking sends PM_KoBu with wParam 0.</summary>
public class frmKBuchen : SalForm
{
    public const int PM_KoBu = 17084;
    /// <summary>
    /// Feld is static, so it can be used in these field initializers.
    /// </summary>
    public SalDataField dfnKoArt = Feld("dfnKoArt", DataType.Number), dfsKostID = Feld("dfsKostID", DataType.String),
        dfnBetrag = Feld("dfnBetrag", DataType.Number), dfsBuchtext = Feld("dfsBuchtext", DataType.String), dfsKategorie = Feld("dfsKategorie", DataType.String);
    public Button pbBuchen = new Button { Name = "pbBuchen" }, pbEsc = new Button { Name = "pbEsc", DialogResult = DialogResult.Cancel };
    Control owner;
    /// <summary>
    /// Ensures that only one PM_KoBu is sent: after Buchen sends 1, the close that follows calls
    /// Melden(0), and this flag blocks it.
    /// </summary>
    bool gemeldet;
    /// <summary>
    /// Holds the line's context values from CreateWindow; Buchen adds the values the user entered.
    /// </summary>
    fcFi_GlobalerBeleg.KoreZeile zeile;

    static SalDataField Feld(string name, DataType t) => new SalDataField { Name = name, DataType = t, Width = 200 };

    public static frmKBuchen CreateWindow(Control owner, SalSqlHandle hSql, SalNumber nArt, SalNumber nZeile, SalNumber nBuchkreis, SalDateTime dt,
        SalNumber nJahr, SalNumber nPeriode, SalString sUrbelegID, SalNumber nKoArt, SalNumber nGegenkonto, SalNumber nBetrag, SalString sFormat,
        SalString sKostID, SalString sKategorie, SalString sText)
    {
        var f = new frmKBuchen { owner = owner };
        // The voucher context (line, booking circle, date, year, period, document id) goes
        // straight into the line; the editable values go into the fields.
        f.zeile = new fcFi_GlobalerBeleg.KoreZeile { nZeile = nZeile, nBuchungskreis = nBuchkreis, dtBeleg = dt, nJahr = nJahr, nPeriode = nPeriode,
            sUrbelegID = sUrbelegID };
        f.dfnBetrag.Format = sFormat; f.dfnKoArt.Number = nKoArt; f.dfsKostID.Text = sKostID; f.dfnBetrag.Number = nBetrag;
        f.dfsBuchtext.Text = sText; f.dfsKategorie.Text = sKategorie;
        f.CreateWindow(owner);
        return f;
    }

    /// <summary>
    /// The labels sit at y 14+28·i and the fields at 10+28·i, so Betrag (i = 2) has its label at 70
    /// and its field at 66; the tab order follows the fields, then the two buttons.
    /// </summary>
    public frmKBuchen()
    {
        Name = "frmKBuchen"; Text = BInt.NLSTranslate("Kostenbuchung"); ClientSize = new Size(330, 200);
        FormBorderStyle = FormBorderStyle.FixedDialog; MaximizeBox = false; MinimizeBox = false;
        string[] texte = { "Kostenart", "Kostenstelle", "Betrag", "Buchungstext", "Kategorie" };
        var felder = new[] { dfnKoArt, dfsKostID, dfnBetrag, dfsBuchtext, dfsKategorie };
        for (int i = 0; i < felder.Length; i++)
        {
            Controls.Add(new Label { Text = BInt.NLSTranslate(texte[i]), Location = new Point(10, 14 + 28 * i), AutoSize = true });
            felder[i].Location = new Point(110, 10 + 28 * i); felder[i].TabIndex = i;
            Controls.Add(felder[i]);
        }
        pbBuchen.Text = BInt.NLSTranslate("&Buchen"); pbBuchen.Location = new Point(150, 160); pbBuchen.TabIndex = 5;
        pbEsc.Text = BInt.NLSTranslate("Abbrechen"); pbEsc.Location = new Point(236, 160); pbEsc.TabIndex = 6;
        pbBuchen.Click += (s, e) => Buchen();
        pbEsc.Click += (s, e) => Close();
        Controls.Add(pbBuchen); Controls.Add(pbEsc);
        // Enter runs Buchen and Esc closes, which reports 0 through OnFormClosed.
        AcceptButton = pbBuchen; CancelButton = pbEsc;
    }

    void Buchen()
    {
        // A cost type that is non-zero and not null and a non-blank cost centre are required;
        // otherwise the form warns and stays open.
        if (dfnKoArt.Number == 0 || dfnKoArt.Number.IsNull || ((string)dfsKostID.Text).Trim() == "")
        {
            Int.FiBeep(BInt.NLSTranslate("Bitte geben Sie Kostenart und Kostenstelle an."));
            return;
        }
        zeile.nKoArt = dfnKoArt.Number; zeile.sKostID = dfsKostID.Text.Trim(); zeile.nBetrag = dfnBetrag.Number;
        zeile.sText = dfsBuchtext.Text; zeile.sKategorie = dfsKategorie.Text;
        // Emptying the global voucher first means it holds only this one line after the Add.
        GVar.Statics.FiBuchBeleg.Leeren();
        GVar.Statics.FiBuchBeleg.KoreZeilen.Add(zeile);
        // Reports 1 before Close, because the close calls Melden(0), which the flag then blocks.
        Melden(1);
        Close();
    }

    /// <summary>
    /// Sends to the owner if it is a SAL window, else to the owner's form; if neither is one,
    /// nothing is sent, but the flag is still set.
    /// </summary>
    void Melden(int gebucht)
    {
        if (gemeldet) return;
        gemeldet = true;
        if (owner is ISalWindow w) w.SendMessage(PM_KoBu, gebucht, 0);
        else if (owner?.FindForm() is ISalWindow fw) fw.SendMessage(PM_KoBu, gebucht, 0);
    }

    /// <summary>
    /// Every close that did not book, whether by Abbrechen, Esc or the window's close box, reports
    /// 0 here.
    /// </summary>
    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        Melden(0);
        base.OnFormClosed(e);
    }
}

/// <summary>A modal choice from a list (value and text); used by the account and cost centre selections.</summary>
public class dlgFiAuswahl : SalForm
{
    public ListBox lbAuswahl = new ListBox { Name = "lbAuswahl", Location = new Point(10, 10), Size = new Size(300, 220) };
    /// <summary>
    /// Its DialogResult closes the modal dialog with OK without any handler.
    /// </summary>
    public Button pbOk = new Button { Name = "pbOk", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(150, 236) },
        pbEsc = new Button { Name = "pbEsc", DialogResult = DialogResult.Cancel, Location = new Point(232, 236) };
    /// <summary>
    /// Parallel to the list box items: index i of the items is the value werte[i].
    /// </summary>
    readonly List<object> werte = new List<object>();

    public dlgFiAuswahl(string titel, List<object[]> zeilen)
    {
        Text = titel; ClientSize = new Size(320, 268); FormBorderStyle = FormBorderStyle.FixedDialog; MaximizeBox = false; MinimizeBox = false;
        ShowInTaskbar = false;
        pbEsc.Text = BInt.NLSTranslate("Abbrechen");
        // Column 0 is the value and column 1 the text; a null text gives "", so the cost centre
        // rows, which select NULL, show only the id.
        foreach (var r in zeilen ?? new List<object[]>()) { werte.Add(r[0]); lbAuswahl.Items.Add(FiSql.S(r[0]) + "  " + FiSql.S(r[1])); }
        if (lbAuswahl.Items.Count > 0) lbAuswahl.SelectedIndex = 0;
        // A double click on an item acts as OK.
        lbAuswahl.DoubleClick += (s, e) => { if (lbAuswahl.SelectedIndex >= 0) pbOk.PerformClick(); };
        Controls.Add(lbAuswahl); Controls.Add(pbOk); Controls.Add(pbEsc);
        AcceptButton = pbOk; CancelButton = pbEsc;
    }

    /// <summary>Shows the list; the chosen value, or null.</summary>
    public object Wählen(Control owner)
    {
        Form o = owner?.FindForm();
        // The dialog is owned by the owner's form only when that form is visible; otherwise it is
        // shown without an owner.
        var r = o != null && o.Visible ? base.ShowDialog(o) : base.ShowDialog();
        // Null on cancel, and also when the list was empty and nothing is selected.
        return r == DialogResult.OK && lbAuswahl.SelectedIndex >= 0 ? werte[lbAuswahl.SelectedIndex] : null;
    }
}

/// <summary>Selection of an account: nArt 1 the accounts of the asset master records, else the general ledger accounts.</summary>
public static class dlgAnbuKontoAuswahl
{
    public static bool ModalDialog(Control owner, SalNumber nArt, ref SalNumber nKonto)
    {
        // A new P takes the current firm for :nFirm when it is created.
        var p = new FiSql.P();
        // With nArt 1, the LEFT JOIN keeps asset accounts that have no fibu_konto row, and their
        // name shows as "".
        var l = nArt == 1
            ? FiSql.Rows(null, "SELECT DISTINCT s.i_kontoid, k.c_name FROM an19_stamm s LEFT JOIN fibu_konto k ON k.i_firm_refid = s.i_firmid "
                + "AND k.i_konto = s.i_kontoid WHERE s.i_firmid = :nFirm ORDER BY 1", p)
            : FiSql.Rows(null, "SELECT i_konto, c_name FROM fibu_konto WHERE i_firm_refid = :nFirm AND c_kontoart = 'KO' ORDER BY 1", p);
        using (var d = new dlgFiAuswahl(BInt.NLSTranslate("Kontenauswahl"), l) { Name = "dlgAnbuKontoAuswahl" })
        {
            var v = d.Wählen(owner);
            // On cancel or an empty list, nKonto is left unchanged.
            if (v == null) return false;
            nKonto = FiSql.N(v);
            return true;
        }
    }
}

/// <summary>Selection of a cost centre (kr_kostenstelle).</summary>
public static class dlgAnbuKStAuswahl
{
    public static bool ModalDialog(Control owner, ref SalString sKSt)
    {
        // On a query error the list is null, and the dialog opens empty, so the method returns
        // false.
        var l = FiSql.Rows(null, "SELECT c_kost_refid, NULL FROM kr_kostenstelle WHERE i_firmid = :nFirm ORDER BY 1", new FiSql.P());
        using (var d = new dlgFiAuswahl(BInt.NLSTranslate("Kostenstellenauswahl"), l) { Name = "dlgAnbuKStAuswahl" })
        {
            var v = d.Wählen(owner);
            if (v == null) return false;
            // The chosen id is converted to a string with trailing blanks removed.
            sKSt = FiSql.S(v);
            return true;
        }
    }
}

/// <summary>Dialog of the transit open items (op_wechseltransit); the module's table of orphaned items refers to it as its form.</summary>
public class dlgOpTransitOPsBearbeiten : clsDlgSpr
{
    /// <summary>
    /// Sets only the window name and the translated title.
    /// </summary>
    public dlgOpTransitOPsBearbeiten() { Name = "dlgOpTransitOPsBearbeiten"; Text = BInt.NLSTranslate("Transit-OPs bearbeiten"); }
}
