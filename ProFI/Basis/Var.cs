// Pelsaria.ProFI.Basis.Var: the product's global variables (Statics), filled by Int.GlobalStartup from the database.
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.ProFI.Basis
{
    /// <summary>
    /// Var is only a container: every member shown is a nested type, and the globals themselves are
    /// static fields of Statics.
    /// </summary>
    public class Var
    {
        /// <summary>
        /// The constructor is protected, so Var can't be created with new outside itself and its
        /// derived types.
        /// </summary>
        protected Var() { }

        /// <summary>Globals of the product; fields, since several are passed with ref.</summary>
        public class Statics
        {
            /// <summary>
            /// Each field here is static, so the whole process shares one value and every window
            /// sees a change at once.
            /// </summary>
            protected Statics() { }
            // product and user
            public static SalString PRODUKT_Name = "";
            public static SalNumber PRODUKT_Modul = 0;
            public static SalNumber PRODUKT_Typ = 0;
            public static SalString gsFibuBenutzer = "";
            public static SalNumber gnFibuRechte1 = 0, gnFibuRechte2 = 0, gnFibuRechte3 = 0;
            public static GlobalFarbe GlobalFarbe = new GlobalFarbe();
            /// <summary>
            /// clsGlobalChildTbl.RefreshBackColorAnyRow reads option 24 from this object for the
            /// alternating row colour. Some values there, null included, fall back to a fixed light
            /// blue.
            /// </summary>
            public static clsGlobalOption GlobalOption = new clsGlobalOption();
            // SQL
            public static SalString gsSqlString = "";
            public static SalString gsSqlColumns = "";
            public static SalString gsSqlIntoVars = "";
            public static SalNumber gnSqlFetch = 0;
            /// <summary>
            /// Both handles are created once, here, and every piece of code that uses these fields
            /// works on the same handle objects.
            /// </summary>
            public static SalSqlHandle ghSqlGlobal = new SalSqlHandle();
            public static SalSqlHandle ghSqlFind = new SalSqlHandle();
            public static SalNumber gnDatabaseBrand = 0;
            public static SalString gsDatabaseName = "";
            // settings
            public static SalNumber gbEnterToTab = 0;
            /// <summary>
            /// These are the starting defaults, so they apply until something assigns other values.
            /// </summary>
            public static SalString gsDateTimeFormat = "dd.MM.yyyy HH:mm";
            public static SalString gsNumberFormat = "#,##0.00";
            public static SalString gsDecimalFormat = "#,##0.00";
            public static SalString gsFehlerVerzeichnis = "";
            // firm
            public static SalString gsFirmRefID = "";
            public static SalNumber gnFirmRefID = 0;
            public static SalString gsFirmPersonenRefID = "";
            public static SalString gsFirmaMandantenname = "";
            public static SalString gsFirmaWährung = "";
            /// <summary>
            /// clsGlobalSpalteGeldbetrag applies gsFirmaWährungsformat on create. It applies
            /// gsFirmaEuroformat when PM_Waehrung arrives with a wParam other than 1. An empty
            /// format there falls back to #,##0.00.
            /// </summary>
            public static SalString gsFirmaWährungsformat = "#,##0.00";
            public static SalString gsFirmaEuroformat = "#,##0.00";
            public static SalString gsFirmaVerzeichnis = "";
            /// <summary>
            /// The dates start as SalDateTime.Null, so a read before they are assigned yields null
            /// and not a date.
            /// </summary>
            public static SalDateTime gdtFirmaStart = SalDateTime.Null;
            public static SalDateTime gdtGeschäftsjahresbeginn = SalDateTime.Null;
            public static SalDateTime gdtFirmaLetzterAbschluß = SalDateTime.Null;
            public static SalDateTime gdtBebuchbarePeriodeVon = SalDateTime.Null;
            public static SalDateTime gdtFirmaAktuellePeriodeVon = SalDateTime.Null;
            public static SalDateTime gdtFirmaAktuellePeriodeBis = SalDateTime.Null;
            public static SalNumber gnFirmaAktuellePeriode = 0;
            public static SalDateTime gdtFirmaInEuro = SalDateTime.Null;
            public static SalDateTime FIEU_dtEuroStart = SalDateTime.Null;
            public static SalNumber gbFirmaPeriodenBestimmt = 0;
            public static SalNumber gbFirmaAbweichGeschäftsjahr = 0;
            public static SalNumber gbFirmaMitKore = 0;
            public static SalNumber gbFirmaMitAnbu = 0;
            public static SalNumber gnFirmaWährungsverlustkonto = 0;
            public static SalNumber gnFirmaWährungsgewinnkonto = 0;
            public static SalDateTime gdtKore_Start = SalDateTime.Null;
            public static SalDateTime gdtAnbu_Start = SalDateTime.Null;
            public static SalNumber gnAnbu_NächsterAbschluß = 0;
            public static clsBuchungskreisListe gListBuchungskreis = new clsBuchungskreisListe(false);
            public static clsBuchungskreisListe gListBuchungskreisAll = new clsBuchungskreisListe(true);
            // texts
            public static SalString KORE_BuchParam_Leerstring = "";
            public static SalString ANBU_AfAKalk_Stamm_Str = "Stammdaten", ANBU_AfAKalk_Normal_Str = "normal", ANBU_AfAKalk_Plan_Str = "AfA-Plan";
            public static SalString BUCH_Art_Laufende_Str = "Laufende Buchung", BUCH_Art_Eröffnung_Str = "Eröffnungsbuchung",
                BUCH_Art_Abschluß_Str = "Abschlussbuchung", BUCH_Art_SteuerUmbuchung_Str = "Steuerumbuchung", BUCH_Art_Umbuchung_Str = "Umbuchung";
            public static SalString BUCH_PeriodeGeschäftsjahr_Str = "Geschäftsjahr";
            /// <summary>
            /// Period n has the text BUCH_Periode{n}_Str: 1 to 12 are the months and 13 is the
            /// closing period.
            /// </summary>
            public static SalString BUCH_Periode1_Str = "Januar", BUCH_Periode2_Str = "Februar", BUCH_Periode3_Str = "März",
                BUCH_Periode4_Str = "April", BUCH_Periode5_Str = "Mai", BUCH_Periode6_Str = "Juni", BUCH_Periode7_Str = "Juli",
                BUCH_Periode8_Str = "August", BUCH_Periode9_Str = "September", BUCH_Periode10_Str = "Oktober",
                BUCH_Periode11_Str = "November", BUCH_Periode12_Str = "Dezember", BUCH_Periode13_Str = "Abschlussperiode";
        }

        // Further groups the module imports with `using static`.
        public static class Constants { public const int PM_ClearField = Const.PM_ClearField, PM_Disable = Const.PM_Disable, PM_Enable = Const.PM_Enable, PM_Ciao = Const.PM_Ciao, PM_Hallo = Const.PM_Hallo; }
        public static class Dialoge { }
        public static class Forms { }
        public static class Table { }
        public static class Stc { }
    }
}
