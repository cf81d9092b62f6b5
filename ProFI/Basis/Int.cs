// Pelsaria.ProFI.Basis.Int: the product's global functions (startup, messages, NLS, profile, strings, dates, numbers).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.ProFI.Basis
{
    public partial class Int
    {
        protected Int() { }

        // ---------------- startup ----------------
        /// <summary>Name of the settings file that ships next to the program.</summary>
        public const string SettingsFile = "profi.ini";
        /// <summary>The settings file beside the program's libraries, or the file named by the environment variable PROFI_INI.</summary>
        public static string SettingsPath => Environment.GetEnvironmentVariable("PROFI_INI") is string e && e != ""
            ? e : Path.Combine(Path.GetDirectoryName(typeof(Int).Assembly.Location), SettingsFile);
        static Dictionary<string, Dictionary<string, string>> settings;

        /// <summary>Reads a key of a section of the settings file; def when it is missing.</summary>
        public static string Setting(string section, string key, string def = "")
        {
            if (settings == null) settings = IniRead(SettingsPath);
            return settings.TryGetValue(section, out var s) && s.TryGetValue(key, out var v) ? v : def;
        }

        /// <summary>Logs on: connection from profi.ini, firm, user and firm values from the database. False (with a message) when it can't.</summary>
        public static bool GlobalStartup(SalNumber nModul, SalNumber nVersion, SalNumber nBuild, SalNumber nFlags)
        {
            Var.Statics.PRODUKT_Modul = nModul;
            settings = null;
            if (!File.Exists(SettingsPath)) return StartFehler("Die Einstellungsdatei ##1 fehlt.", SettingsPath);
            Sql.Host = Setting("Datenbank", "Host", "localhost");
            Sql.Port = int.TryParse(Setting("Datenbank", "Port", "5432"), out int port) ? port : 5432;
            Sql.Database = Setting("Datenbank", "Database");
            Sql.User = Setting("Datenbank", "User");
            Sql.Password = Setting("Datenbank", "Password");
            // PostgreSQL (high byte); the low byte names the dialect that code picking vendor SQL by brand & 255 uses:
            // SQL Server's (schema dbo, db_name()), which db/schema.sql provides. Tests of the whole value (== 8) stay off.
            Var.Statics.gnDatabaseBrand = Const.DBMS_PostgreSQL << 8 | Const.DBMS_SqlServer;
            Var.Statics.gsDatabaseName = Sql.Database;
            if (!Var.Statics.ghSqlGlobal.Connect() || !Var.Statics.ghSqlFind.Connect())
                return StartFehler("Keine Verbindung zur Datenbank ##1 auf ##2.", Sql.Database + "~" + Sql.Host);
            string firm = Setting("Anmeldung", "Firma"), user = Setting("Anmeldung", "Benutzer", Environment.UserName);
            if (!int.TryParse(firm, out int nFirm))
                return StartFehler("In ##1 ist keine Firma eingetragen.", SettingsFile);
            // the firm
            var r = SqlRow("SELECT c_name, i_personen_refid, c_verzeichnis, d_start, si_mit_kore, si_mit_anbu FROM firm WHERE i_firm_refid = " + nFirm);
            if (r == null) return StartFehler("Die Firma ##1 ist nicht vorhanden.", firm);
            Var.Statics.gnFirmRefID = nFirm; Var.Statics.gsFirmRefID = nFirm.ToString();
            Var.Statics.gsFirmaMandantenname = S(r[0]);
            Var.Statics.gsFirmPersonenRefID = r[1] == null ? firm : N(r[1]).ToString();
            Var.Statics.gsFirmaVerzeichnis = S(r[2]);
            Var.Statics.gdtFirmaStart = D(r[3]);
            Var.Statics.gbFirmaMitKore = N(r[4]); Var.Statics.gbFirmaMitAnbu = N(r[5]);
            // the user and his rights
            r = SqlRow("SELECT c_name, i_rechte1, i_rechte2, i_rechte3, c_passwort FROM fibu_benutzerrechte WHERE i_firm_refid = " + nFirm + " AND c_name = " + SqlFormatNullString(user));
            if (r == null) return StartFehler("Der Benutzer ##1 ist für die Firma ##2 nicht eingetragen.", user + "~" + firm);
            if (r[4] != null && S(r[4]) != Setting("Anmeldung", "Passwort"))
                return StartFehler("Das Kennwort des Benutzers ##1 ist falsch.", user);
            Var.Statics.gsFibuBenutzer = S(r[0]);
            Var.Statics.gnFibuRechte1 = N(r[1]); Var.Statics.gnFibuRechte2 = N(r[2]); Var.Statics.gnFibuRechte3 = N(r[3]);
            // the firm's values
            if (!GlobalFirmenwerteHolen()) return StartFehler("Die Firmenwerte der Firma ##1 fehlen (fibu_firmenwerte).", firm);
            // error and protocol files: in the firm's directory when it has one, else in the temp folder
            string dir = ((string)Var.Statics.gsFirmaVerzeichnis).Replace('\\', Path.DirectorySeparatorChar);
            Var.Statics.gsFehlerVerzeichnis = (dir != "" && Directory.Exists(dir) ? dir : Path.Combine(Path.GetTempPath(), "profi")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Var.Statics.gsFehlerVerzeichnis);
            // the user's option: Enter moves to the next field
            SalString v = ""; ProfileReadString("Optionen", "EnterToTab", "0", ref v, "ProFI", false);
            Var.Statics.gbEnterToTab = v.ToNumber() != 0 ? 1 : 0;
            // the session counts as logged on to the firm (single-user checks) until GlobalSchließeApplikation
            var a = new Anmeldung { sName = Var.Statics.gsFibuBenutzer, sProgramm = Var.Statics.PRODUKT_Name, nModul = nModul, nFirm = nFirm };
            using (new SalContext(a))
                if (Var.Statics.ghSqlGlobal.PrepareAndExecute("INSERT INTO fibu_benutzer (c_name, c_programm, dt_login, si_modul, i_rechner, i_firm_refid) "
                    + "VALUES (:sName, :sProgramm, :dtLogin, :nModul, :nRechner, :nFirm)")) anmeldung = a;
            Var.Statics.ghSqlGlobal.Commit();
            return true;
        }

        /// <summary>The session's row in fibu_benutzer (i_rechner: the process).</summary>
        class Anmeldung
        {
            public SalString sName = "", sProgramm = "";
            public SalNumber nModul = 0, nFirm = 0, nRechner = System.Diagnostics.Process.GetCurrentProcess().Id;
            public SalDateTime dtLogin = SalDateTime.Current;
        }
        static Anmeldung anmeldung;

        static bool StartFehler(string text, string args)
        {
            MessageCancel(NLSStrReplaceX(NLSTranslate(text), args));
            GlobalSchließeApplikation();
            return false;
        }

        /// <summary>Reads the firm's row of fibu_firmenwerte into the globals.</summary>
        public static bool GlobalFirmenwerteHolen()
        {
            var r = SqlRow("SELECT si_jahr, d_jahr, d_ineuro, c_waehrung, d_letzter_abschluss, d_periode_von, d_periode_bis, si_periode, "
                + "si_perioden_bestimmt, d_bebuchbar_von, i_kursverlustkonto, i_kursgewinnkonto, d_kore_start "
                + "FROM fibu_firmenwerte WHERE i_firm_refid = " + Var.Statics.gsFirmRefID);
            if (r == null) return false;
            Var.Statics.gdtGeschäftsjahresbeginn = D(r[1]);
            Var.Statics.gdtFirmaInEuro = D(r[2]);
            Var.Statics.gsFirmaWährung = S(r[3]);
            // no closing yet: the last closed day is the one before the firm's start
            Var.Statics.gdtFirmaLetzterAbschluß = r[4] != null || Var.Statics.gdtFirmaStart.IsNull ? D(r[4]) : Var.Statics.gdtFirmaStart - 1;
            // current period: as stored, else the first period of the current fiscal year
            SalDateTime von = r[5] != null ? D(r[5]) : D(r[1]);
            Var.Statics.gdtFirmaAktuellePeriodeVon = von;
            Var.Statics.gdtFirmaAktuellePeriodeBis = r[6] != null || von.IsNull ? D(r[6]) : (SalDateTime)((DateTime)von).AddMonths(1).AddDays(-1);
            Var.Statics.gnFirmaAktuellePeriode = r[7] != null || von.IsNull || r[1] == null ? N(r[7])
                : (SalNumber)(((DateTime)von).Year * 12 + ((DateTime)von).Month - ((DateTime)r[1]).Year * 12 - ((DateTime)r[1]).Month + 1);
            Var.Statics.gbFirmaPeriodenBestimmt = N(r[8]);
            Var.Statics.gdtBebuchbarePeriodeVon = D(r[9]);
            Var.Statics.gnFirmaWährungsverlustkonto = N(r[10]);
            Var.Statics.gnFirmaWährungsgewinnkonto = N(r[11]);
            Var.Statics.gdtKore_Start = D(r[12]);
            DateTime? gj = r[1] as DateTime?;
            Var.Statics.gbFirmaAbweichGeschäftsjahr = gj.HasValue && gj.Value.Month != 1 ? 1 : 0;
            gjVersatz = gj.HasValue && r[0] != null ? (int)N(r[0]) - gj.Value.Year : 0;
            PeriodenNamen(gj.HasValue ? gj.Value.Month : 1);
            // start of the euro: the earliest date from which a currency takes part (fibu_eurokurs)
            Var.Statics.FIEU_dtEuroStart = EuroKurse().Where(k => k.Teilnehmer && k.Ab.HasValue).Select(k => k.Ab).DefaultIfEmpty(null).Min();
            Var.Statics.gListBuchungskreis.Laden(); Var.Statics.gListBuchungskreisAll.Laden();
            return true;
        }

        /// <summary>Period names: the months from the fiscal year's first month on.</summary>
        static void PeriodenNamen(int m)
        {
            var f = typeof(Var.Statics);
            for (int p = 1; p <= 12; p++)
                f.GetField("BUCH_Periode" + p + "_Str").SetValue(null, (SalString)CultureInfo.GetCultureInfo("de-DE").DateTimeFormat.GetMonthName((m + p - 2) % 12 + 1));
        }

        /// <summary>The customer's adaptations: there are none in this installation.</summary>
        public static void Customizer_Init() { }
        /// <summary>Language of the texts: German, the texts stand as written (no translation table).</summary>
        public static void NLSInit() { }

        /// <summary>Closes the connections at the end of the program.</summary>
        public static void GlobalSchließeApplikation()
        {
            if (anmeldung != null)
                using (new SalContext(anmeldung))
                    if (Var.Statics.ghSqlGlobal.PrepareAndExecute("DELETE FROM fibu_benutzer WHERE c_name = :sName AND si_modul = :nModul "
                        + "AND i_rechner = :nRechner AND i_firm_refid = :nFirm")) Var.Statics.ghSqlGlobal.Commit();
            anmeldung = null;
            hIntern?.Disconnect(); hIntern = null; euroKurse = null;
            Var.Statics.ghSqlFind.Disconnect();
            Var.Statics.ghSqlGlobal.Disconnect();
        }

        // ---------------- messages ----------------
        static SalNumber Box(SalString text, int style) => SalMessageBox.Show(text, Titel(), style);
        static string Titel() => (string)Var.Statics.PRODUKT_Name == "" ? "ProFI" : "ProFI " + (string)Var.Statics.PRODUKT_Name;
        /// <summary>Refusal of an action: stop box, returns 0 (FALSE) for the caller to pass on.</summary>
        public static SalNumber MessageCancel(SalString s) { Box(s, 16); return 0; }
        public static SalNumber MessageStop(SalString s) { Box(s, 16); return 0; }
        public static SalNumber MessageInfo(SalString s) { Box(s, 64); return 1; }
        /// <summary>Question with the given box style; returns the answer (6 = Yes, 7 = No).</summary>
        public static SalNumber MessageAsk(SalString s, SalNumber style) => Box(s, (int)style | 32);
        public static bool GlobalFrage(SalString s) => MessageAsk(s, 4) == 6;
        /// <summary>Error message; rolls back the handle's transaction.</summary>
        public static SalNumber GlobalBeep(SalString s, SalSqlHandle h)
        {
            Sal.MessageBeep(0); MessageStop(NLSTranslate(s));
            if (h != null) h.Rollback();
            return 0;
        }
        /// <summary>Lets waiting messages (a click on the cancel button) run during a long loop.</summary>
        public static void Yield(Control c) => Application.DoEvents();

        // ---------------- NLS ----------------
        /// <summary>There is no translation table: the German text stands; a second argument fills ##1.</summary>
        public static SalString NLSTranslate(SalString s) => s;
        public static SalString NLSTranslate(SalString s, SalString arg) => NLSStrReplaceX(s, arg);
        /// <summary>Fills ##1, ##2 ... from a '~'-separated list.</summary>
        public static SalString NLSStrReplaceX(SalString s, SalString args)
        {
            string[] a = ((string)args).Split('~');
            return System.Text.RegularExpressions.Regex.Replace(s, @"##(\d+)", m => int.TryParse(m.Groups[1].Value, out int i) && i >= 1 && i <= a.Length ? a[i - 1] : m.Value);
        }
        public static SalString NLSStrReplaceX(SalString s) => s;

        // ---------------- strings ----------------
        public static SalString StringIFF(SalBoolean b, SalString a, SalString c) => b ? a : c;
        public static SalString StrRemoveCharacter(SalString s, SalString c) => ((string)s).Replace((string)c, "");
        /// <summary>True when the text holds more than blanks; the text trimmed goes to sOut.</summary>
        public static bool StrFullEx(SalString s, ref SalString sOut) { sOut = ((string)s).Trim(); return ((string)sOut).Length > 0; }
        /// <summary>Cuts the part before the next '~' (the token) off s and returns it.</summary>
        public static SalString StrErsetzeStringBisTokenX(ref SalString s)
        {
            string t = s; int i = t.IndexOf('~');
            s = i < 0 ? "" : t.Substring(i + 1);
            return i < 0 ? t : t.Substring(0, i);
        }
        public static SalNumber StrErsetzeStringBisTokenInteger(ref SalString s)
            => int.TryParse(((string)StrErsetzeStringBisTokenX(ref s)).Trim(), out int n) ? n : 0;
        /// <summary>Name of a window or control.</summary>
        public static SalString StrGetItemNameX(SalWindowHandle h) { Control c = h; return c?.Name ?? ""; }
        public static SalString GlobalWindowTextX(SalWindowHandle h) { Control c = h; return c?.Text ?? ""; }
        /// <summary>Text of the label in front of a field, without the accelerator character.</summary>
        public static SalString StrGetWindowLabelTextX(SalWindowHandle h, SalString sRemove)
        {
            Control c = h; if (c?.Parent == null) return "";
            Control lab = c.Parent.Controls.Cast<Control>().Where(x => x is Label && x.TabIndex < c.TabIndex)
                .OrderByDescending(x => x.TabIndex).FirstOrDefault();
            return (lab?.Text ?? "").Replace((string)sRemove, "").Trim().TrimEnd(':');
        }
        /// <summary>Window title: product, firm and window text.</summary>
        public static void GlobalTitelzeile(Form f)
            => f.Text = Titel() + " - " + (string)Var.Statics.gsFirmaMandantenname + " (" + (string)Var.Statics.gsFibuBenutzer + ")";
        /// <summary>Shows a child window in the MDI frame.</summary>
        public static void ZeigeFenster(SalWindowHandle hChild, SalWindowHandle hMdi)
        {
            Control c = hChild, m = hMdi;
            if (c is Form f && m is Form mf && mf.IsMdiContainer && f.MdiParent == null) f.MdiParent = mf;
            c?.Show(); c?.BringToFront();
        }
        public static SalString GlobalModulNameX(SalNumber nModul, SalNumber nArt)
        {
            var r = SqlRow("SELECT c_name FROM fibu_modul WHERE si_modulid = " + SqlFormatNumber(nModul, 0));
            return r != null ? S(r[0]) : "Modul " + ((int)nModul).ToString();
        }

        // ---------------- numbers and dates ----------------
        public static SalNumber NumberRound(SalNumber n, SalNumber dec) => Math.Round((decimal)n, (int)dec, MidpointRounding.AwayFromZero);
        public static SalString FormatPositiveNumber(SalNumber n) => Math.Abs((decimal)n).ToString("0", CultureInfo.InvariantCulture);
        /// <summary>Version number 14010304 as 14.010.304: dots every nDigits digits from the right.</summary>
        public static SalString FormatWithDotsX(SalNumber n, SalNumber nDigits)
        {
            string s = Math.Abs((decimal)n).ToString("0", CultureInfo.InvariantCulture); int d = Math.Max(1, (int)nDigits);
            for (int i = s.Length - d; i > 0; i -= d) s = s.Insert(i, ".");
            return s;
        }
        public static SalDateTime DateTimeMin(SalDateTime a, SalDateTime b) => a.IsNull ? b : b.IsNull ? a : ((DateTime)a <= (DateTime)b ? a : b);
        public static SalDateTime DateTimeMax(SalDateTime a, SalDateTime b) => a.IsNull ? b : b.IsNull ? a : ((DateTime)a >= (DateTime)b ? a : b);
        public static SalNumber DateLeapYear(SalNumber year) => !year.IsNull && (int)year >= 1 && (int)year <= 9999 && DateTime.IsLeapYear((int)year) ? 1 : 0;
        /// <summary>Month in which the firm's fiscal year begins, and si_jahr minus the calendar year of d_jahr (fibu_firmenwerte).</summary>
        static int GJMonat => Var.Statics.gdtGeschäftsjahresbeginn.IsNull ? 1 : ((DateTime)Var.Statics.gdtGeschäftsjahresbeginn).Month;
        internal static int gjVersatz;
        /// <summary>Fiscal year of a date (numbered as the firm numbers its years).</summary>
        public static SalNumber GlobalErmJahr(SalDateTime dt)
        {
            if (dt.IsNull) return SalNumber.Null;
            DateTime d = (DateTime)dt;
            return (d.Month >= GJMonat ? d.Year : d.Year - 1) + gjVersatz;
        }
        /// <summary>First day of fiscal year nJahr.</summary>
        public static SalDateTime GlobalGJBeginn(SalNumber nJahr) => new DateTime((int)nJahr - gjVersatz, GJMonat, 1);
        /// <summary>Calendar year of period nPeriode (1..12, 13 = closing) of fiscal year nJahr.</summary>
        public static SalNumber GlobalErmKalenderjahr(SalNumber nJahr, SalNumber nPeriode)
            => ((DateTime)GlobalGJBeginn(nJahr)).AddMonths(Math.Min(12, Math.Max(1, (int)nPeriode)) - 1).Year;

        // ---------------- firm ----------------
        public static bool GlobalFirmaIsEWSTeilnehmer() => EuroKurse().Any(k => k.Teilnehmer && k.Währung == (string)Var.Statics.gsFirmaWährung);
        /// <summary>Only the calling user logged on to the firm (in module nModul, 0 = any)? Otherwise tells why the action sAktion is refused.</summary>
        public static SalNumber GlobalCheckSingleUser(SalSqlHandle h, SalString sAktion, SalNumber nModul)
        {
            var r = SqlRow("SELECT COUNT(*) FROM fibu_benutzer WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + " AND c_name <> "
                + SqlFormatNullString(Var.Statics.gsFibuBenutzer) + (nModul != 0 ? " AND si_modul = " + (string)SqlFormatNumber(nModul, 0) : ""));
            if (r != null && N(r[0]) == 0) return 1;
            return MessageCancel(NLSStrReplaceX(NLSTranslate("An dem Mandanten ##1 sind weitere Benutzer angemeldet.\r\nEs ist daher kein(e) ##2 möglich."), Var.Statics.gsFirmRefID + "~" + sAktion));
        }
        /// <summary>Version of the database: the highest build in fibu_version.</summary>
        public static SalString GlobalDatenbankVersionX(SalSqlHandle h)
        {
            var r = SqlRow("SELECT MAX(i_build) FROM fibu_version", h);
            return r == null || r[0] == null ? "" : FormatWithDotsX(N(r[0]), 3);
        }

        // ---------------- helpers ----------------
        internal static string S(object o) => o == null ? "" : Convert.ToString(o, CultureInfo.InvariantCulture).TrimEnd();
        internal static SalNumber N(object o) => o == null || o is DBNull ? (SalNumber)0 : (SalNumber)Convert.ToDecimal(o, CultureInfo.InvariantCulture);
        internal static SalDateTime D(object o) => o is DateTime d ? (SalDateTime)d : SalDateTime.Null;
    }
}

namespace Pelsaria.ProFI.Basis
{
    /// <summary>The NLS functions as extension methods ("...".NLSTranslate()).</summary>
    public static class NLSExtensions
    {
        public static SalString NLSTranslate(this string s) => Int.NLSTranslate(s);
        public static SalString NLSStrReplaceX(this string s, SalString args) => Int.NLSStrReplaceX(s, args);
        public static SalString NLSStrReplaceX(this SalString s, SalString args) => Int.NLSStrReplaceX(s, args);
    }
}
