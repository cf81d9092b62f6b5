// Pelsaria.ProFI.Basis: small product classes (amount triple, number list, SQL handle base, protocol file, options, colours, company codes, enums, properties).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.ProFI.Basis
{
    /// <summary>An amount in own currency, euro and foreign currency; its fields are SQL bind targets (:o.inEigen).</summary>
    public class fcGlobal_dsBetrag
    {
        public SalNumber inEigen = 0, inEuro = 0, inFremd = 0;
        public void Setze(SalNumber n) { inEigen = n; inEuro = n; inFremd = n; }
        public void Add(fcGlobal_dsBetrag b) { inEigen += b.inEigen; inEuro += b.inEuro; inFremd += b.inFremd; }
        public void Sub(fcGlobal_dsBetrag b) { inEigen -= b.inEigen; inEuro -= b.inEuro; inFremd -= b.inFremd; }
        public void Neu(fcGlobal_dsBetrag b) { inEigen = b.inEigen; inEuro = b.inEuro; inFremd = b.inFremd; }
        /// <summary>Multiplies all three by f, rounded to nDec places.</summary>
        public void Mult(SalNumber f, SalNumber nDec) { inEigen = (inEigen * f).Round(nDec); inEuro = (inEuro * f).Round(nDec); inFremd = (inFremd * f).Round(nDec); }
        /// <summary>Equal amounts; nAbs 1 compares without sign.</summary>
        public bool IstGleich(fcGlobal_dsBetrag b, SalNumber nAbs)
        {
            Func<SalNumber, SalNumber> f = x => nAbs != 0 ? x.Abs() : x;
            return f(inEigen).Value == f(b.inEigen).Value && f(inEuro).Value == f(b.inEuro).Value && f(inFremd).Value == f(b.inFremd).Value;
        }
        /// <summary>Has any of the amounts a value other than 0?</summary>
        public bool Wert() => inEigen.Value != 0 || inEuro.Value != 0 || inFremd.Value != 0;
    }

    /// <summary>A list of numbers (0-based).</summary>
    public class clsGlobalNumberList
    {
        protected readonly List<SalNumber> liste = new List<SalNumber>();
        public void Clear() => liste.Clear();
        public void Add(SalNumber n) => liste.Add(n);
        public SalNumber ItemCount() => liste.Count;
        public SalNumber Item(SalNumber i) => (int)i >= 0 && (int)i < liste.Count ? liste[(int)i] : SalNumber.Null;
        public SalNumber Exists(SalNumber n) => liste.Any(x => x.Value == n.Value) ? 1 : 0;
    }

    /// <summary>A class with an own SQL handle.</summary>
    public class fcGlobal_SqlHandle
    {
        public SalSqlHandle hSql = new SalSqlHandle();
        public virtual bool Connect() => Int.SqlConnectAndPreserve(ref hSql, 1) != 0;
        public virtual void Disconnect() { if (hSql.IsConnected) hSql.Disconnect(); }
    }

    /// <summary>A protocol text file, shown at the end.</summary>
    public class fcFi_TextDatei
    {
        string pfad, bezeichnung; StreamWriter w;
        /// <summary>sBezeichnung: what the file is ("Protokolldatei"); sDatei: its path (relative: in the error folder); nNeu 1 starts it anew.</summary>
        public bool Init(SalString sBezeichnung, SalString sDatei, SalNumber nNeu)
        {
            bezeichnung = sBezeichnung;
            string f = ((string)sDatei).Trim().Replace('\\', Path.DirectorySeparatorChar);
            if (f == "") f = bezeichnung + ".txt";
            pfad = Path.IsPathRooted(f) ? f : Path.Combine((string)Var.Statics.gsFehlerVerzeichnis == "" ? Path.GetTempPath() : (string)Var.Statics.gsFehlerVerzeichnis, f);
            try { if (nNeu != 0 && File.Exists(pfad)) File.Delete(pfad); return true; } catch (IOException) { return false; }
        }
        public bool Open()
        {
            try { Directory.CreateDirectory(Path.GetDirectoryName(pfad)); w = new StreamWriter(pfad, true, Encoding.UTF8); return true; }
            catch (Exception) { Int.MessageStop(Int.NLSStrReplaceX(Int.NLSTranslate("Die Datei ##1 kann nicht geöffnet werden."), pfad)); return false; }
        }
        public void WriteLine(SalString s) => w?.WriteLine((string)s);
        public void WriteStartProtokoll()
        {
            WriteLine(bezeichnung + " " + Var.Statics.PRODUKT_Name + ", Firma " + Var.Statics.gsFirmRefID + " " + Var.Statics.gsFirmaMandantenname
                + ", Benutzer " + Var.Statics.gsFibuBenutzer + ", Beginn " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
            WriteLine(new string('-', 78));
        }
        public void WriteEndeProtokoll() { WriteLine(new string('-', 78)); WriteLine("Ende " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss")); }
        public void Close() { w?.Close(); w = null; }
        /// <summary>Shows the file's text in a window.</summary>
        public void ZeigeDatei()
        {
            Close();
            if (!File.Exists(pfad)) return;
            var f = new Form { Text = pfad, Width = 800, Height = 600, StartPosition = FormStartPosition.CenterScreen };
            f.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill,
                Font = new Font(FontFamily.GenericMonospace, 9), Text = File.ReadAllText(pfad).Replace("\r\n", "\n").Replace("\n", "\r\n") });
            f.Show();
        }
    }

    /// <summary>The user's options (the program's INI section "Optionen", key n).</summary>
    public class clsGlobalOption
    {
        /// <summary>Option 24: background colour of lists (0x30000000 = none chosen).</summary>
        public SalNumber GetNumber(SalNumber n)
        {
            SalString v = "";
            Int.ProfileReadString("Optionen", "Option" + ((int)n).ToString(), (int)n == 24 ? "805306368" : "0", ref v, "ProFI", false);
            return v.ToNumber();
        }
    }

    /// <summary>The product's colours.</summary>
    public class GlobalFarbe
    {
        public Color ColorPrimary = Color.FromArgb(0, 84, 147), Form = SystemColors.Control;
        /// <summary>Reads the colours of the user's options (INI "Farben": Primaer, Form as #rrggbb).</summary>
        public void Init()
        {
            ColorPrimary = Lies("Primaer", ColorPrimary); Form = Lies("Form", Form);
        }
        static Color Lies(string key, Color def)
        {
            SalString v = "";
            Int.ProfileReadString("Farben", key, "", ref v, "ProFI", false);
            try { return (string)v == "" ? def : ColorTranslator.FromHtml(v); } catch (Exception) { return def; }
        }
    }

    /// <summary>The firm's company codes (fibu_buchungskreis); bAll: all, else the leading ones only.</summary>
    public class clsBuchungskreisListe
    {
        class Bk { public int Nr; public bool Führend, MitAnbu; }
        readonly bool alle; List<Bk> liste = new List<Bk>();
        int anbuNK;
        public clsBuchungskreisListe(bool bAlle) { alle = bAlle; }
        public void Laden()
        {
            liste = new List<Bk>(); anbuNK = 0;
            var h = new SalSqlHandle();
            if (!h.Connect()) return;
            if (h.PrepareAndExecute("SELECT i_buchungskreis, si_fuehrend, si_mit_anbu FROM fibu_buchungskreis WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + " ORDER BY 1"))
            {
                SalNumber n = 0;
                while (h.FetchNext(ref n))
                {
                    var b = new Bk { Nr = (int)Int.N(h.GetColumnValue(0)), Führend = Int.N(h.GetColumnValue(1)) != 0, MitAnbu = Int.N(h.GetColumnValue(2)) != 0 };
                    if (alle || b.Führend) liste.Add(b);
                    if (b.MitAnbu && !b.Führend) anbuNK++;
                }
            }
            h.Disconnect();
        }
        public bool IsFührend(SalNumber n) => liste.Count == 0 ? (int)n == 0 : liste.Any(b => b.Nr == (int)n && b.Führend);
        /// <summary>Only the standard company code (0) or none.</summary>
        public bool NurStandardBuchungskreis() => liste.All(b => b.Nr == 0);
        public SalNumber CountFührend() => Math.Max(1, liste.Count(b => b.Führend));
        public SalNumber CountMitAnbu() => liste.Count(b => b.MitAnbu);
        /// <summary>Non-leading company codes with an asset ledger of their own (counted also where the list keeps the leading ones only).</summary>
        public SalNumber CountAnbuNK() => anbuNK;
        /// <summary>" AND alias.i_buchungskreis IN (leading codes)"; "" with only the standard one.</summary>
        public SalString SqlFormatListFührend(SalString sAlias)
        {
            var f = liste.Where(b => b.Führend).Select(b => b.Nr.ToString()).ToList();
            if (f.Count == 0) return "";
            return " AND " + ((string)sAlias == "" ? "" : (string)sAlias + ".") + "i_buchungskreis IN (" + string.Join(", ", f) + ")";
        }
    }

    /// <summary>The ROWID column: a text, no blob.</summary>
    public static class ROWID
    {
        public static bool IsBlob = false;
        public static Pelsaria.PPJ.Runtime.Windows.DataType DataType = Pelsaria.PPJ.Runtime.Windows.DataType.String;
    }

    public static class Ext
    {
        public enum KeyStateEnum { VK_SHIFT = 16, VK_CONTROL = 17, VK_MENU = 18 }
        /// <summary>Below 0 while the key is down.</summary>
        public static int GetKeyStateReplacement(KeyStateEnum k)
        {
            Keys m = k == KeyStateEnum.VK_SHIFT ? Keys.Shift : k == KeyStateEnum.VK_CONTROL ? Keys.Control : Keys.Alt;
            return (Control.ModifierKeys & m) != 0 ? -128 : 0;
        }
    }

    public static class clsToolTip
    {
        static readonly ToolTip tip = new ToolTip { ShowAlways = true };
        public static void TTAddTool(Control c, SalString sTitel, SalString sText) { tip.SetToolTip(c, (string)sTitel + ((string)sText == "" ? "" : "\r\n" + sText)); }
    }

    /// <summary>Properties of the product and the firm.</summary>
    public static class Prop
    {
        public static SalString PRODUKT_Copyright => "© Pelsaria " + DateTime.Now.Year;
        /// <summary>Start of the firm without the archived years: the first day of the first fiscal year that still has vouchers
        /// (fibu_belegkopf), not before the firm's start; the firm's start when there are none.</summary>
        public static SalDateTime FirmaStartOhneArchivjahre
        {
            get
            {
                var r = Int.SqlRow("SELECT MIN(si_jahr) FROM fibu_belegkopf WHERE i_firm_refid = " + Var.Statics.gsFirmRefID);
                if (r == null || r[0] == null) return Var.Statics.gdtFirmaStart;
                return Int.DateTimeMax(Var.Statics.gdtFirmaStart, Int.GlobalGJBeginn(Int.N(r[0])));
            }
        }
    }
}

namespace Pelsaria.ProFI.Basis.Enums
{
    /// <summary>Image ids of the product's pictures.</summary>
    public enum PIC_ID
    {
        None = 0, Abgleich = 1, FI_VORGANG_EINSEHEN = 37, NotebookEdit = 40, b154_notebook_gif = 154, Korrektur = 59, Kategorie = 76,
        Euro = 95, Periode = 102, Saldo = 105, Buchung = 255, Anlage = 263
    }
}
