// Pelsaria.ProFI.General.Int: the accounting modules' global functions (firm values, settings, periods, questions, Anbu and Kore helpers).
using System;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using BInt = Pelsaria.ProFI.Basis.Int;
using BVar = Pelsaria.ProFI.Basis.Var;
using GVar = Pelsaria.ProFI.General.Var;

namespace Pelsaria.ProFI.General;

/// <summary>Derives from Basis.Int, so a class deriving from this one reaches both (the module's Int can derive from it).</summary>
public partial class Int : Pelsaria.ProFI.Basis.Int
{
    protected Int() { }

    // ---------------- messages and questions ----------------
    /// <summary>Warns with a message box (stop icon).</summary>
    public static SalNumber FiBeep(SalString s) => BInt.MessageCancel(s);
    /// <summary>Yes/no question; true for yes.</summary>
    public static bool FiFrage(SalString s) => BInt.MessageAsk(s, 4) == 6;
    /// <summary>Safety question with "no" as the default button.</summary>
    public static bool FiSicherFrage(SalString s) => BInt.MessageAsk(s, 4 | 256) == 6;

    /// <summary>Connects a further handle (shared connection, result sets kept across commits).</summary>
    public static bool FiConnect(ref SalSqlHandle h) => BInt.SqlConnectAndPreserve(ref h, 1) != 0;

    // ---------------- firm values and settings ----------------
    /// <summary>Reads the firm's row of fibu_firmenwerte into the globals.</summary>
    public static bool FiGlobaleWerteHolen() => BInt.GlobalFirmenwerteHolen();

    /// <summary>Sets the values that follow from the firm values: the closing before the fiscal year, the cost accounting settings.</summary>
    public static bool FiGlobaleWerteSetzen()
    {
        var s = BVar.Statics.gdtGeschäftsjahresbeginn;
        if (BVar.Statics.gdtFirmaLetzterAbschluß.IsNull && !s.IsNull) BVar.Statics.gdtFirmaLetzterAbschluß = s - 1;
        if (BVar.Statics.gdtFirmaAktuellePeriodeVon.IsNull) BVar.Statics.gdtFirmaAktuellePeriodeVon = s;
        if (BVar.Statics.gnFirmaAktuellePeriode == 0 && !BVar.Statics.gdtFirmaAktuellePeriodeVon.IsNull)
            BVar.Statics.gnFirmaAktuellePeriode = BVar.Statics.gdtFirmaAktuellePeriodeVon.Month();
        return KoreEinstellungHolen();
    }

    /// <summary>Loads settings: flag 1 the firm values, flag 2 the Fibu parameters (FiEinPara).</summary>
    public static bool FiEinstellung(SalNumber nTeile)
    {
        int n = (int)nTeile;
        bool ok = true;
        if ((n & 1) != 0) ok = FiGlobaleWerteHolen() && FiGlobaleWerteSetzen();
        if ((n & 2) != 0) ok &= GVar.Statics.FiEinPara.Laden();
        return ok;
    }

    /// <summary>A value the system keeps for the firm in fibu_systemdatum; "" if there is none.</summary>
    public static SalString FiHoleSystemdatum(SalSqlHandle h, SalString sName)
    {
        var r = FiSql.Row(null, "SELECT c_wert FROM fibu_systemdatum WHERE i_firm_refid = :nFirm AND c_parameter = :sName",
            new FiSql.P { sName = sName });
        return r == null ? "" : FiSql.S(r[0]);
    }

    public static bool FiFirmaIsEWSTeilnehmer() => BInt.GlobalFirmaIsEWSTeilnehmer();
    public static bool FiFirmaIsKeinEWS() => !BInt.GlobalFirmaIsEWSTeilnehmer();

    /// <summary>Name under which a window keeps its settings in the profile.</summary>
    public static SalString FiIniWindowName(Control f) => f == null ? "" : (f.Name != "" ? f.Name : f.GetType().Name);

    /// <summary>Own-currency and euro amount of a foreign amount at the date.</summary>
    public static bool FiBuchGetEigenEurobetrag(SalNumber nFre, SalString sWährung, SalDateTime dt, ref SalNumber nEig, ref SalNumber nEur)
        => BInt.EuroFremdBetrag(sWährung, dt, 0, 0, nFre, ref nEig, ref nEur);

    // ---------------- periods ----------------
    static int StartMonat => BVar.Statics.gdtGeschäftsjahresbeginn.IsNull ? 1 : (int)BVar.Statics.gdtGeschäftsjahresbeginn.Month();

    /// <summary>Relative period (1 = first month of the fiscal year) of a calendar month; 13 and others stay.</summary>
    public static SalNumber FiPeriode_GetRel(SalNumber nAbs)
    {
        int a = (int)nAbs;
        return a < 1 || a > 12 ? nAbs : (SalNumber)((a - StartMonat + 12) % 12 + 1);
    }
    /// <summary>Calendar month of a relative period; 13 and others stay.</summary>
    public static SalNumber FiPeriode_GetAbs(SalNumber nRel)
    {
        int r = (int)nRel;
        return r < 1 || r > 12 ? nRel : (SalNumber)((r + StartMonat - 2) % 12 + 1);
    }
    /// <summary>Label of a fiscal year: "2019", or "2019/2020" when the fiscal year differs from the calendar year.</summary>
    public static SalString FiPeriode_GeJahr(SalNumber nJahr)
        => StartMonat == 1 ? ((int)nJahr).ToString() : (int)nJahr + "/" + ((int)nJahr + 1);

    /// <summary>First (nFlag 0) or last (nFlag 1) day of calendar month nPeriode of year nJahr; false for no valid month.</summary>
    public static bool FiPeriode_Datum(SalNumber nJahr, SalNumber nPeriode, SalNumber nFlag, ref SalDateTime dt)
    {
        int p = (int)nPeriode, y = (int)nJahr;
        if (p == 13) p = (StartMonat + 10) % 12 + 1;
        if (p < 1 || p > 12 || y < 1 || y > 9999) return false;
        var d = new DateTime(y, p, 1);
        dt = nFlag == 0 ? d : d.AddMonths(1).AddDays(-1);
        return true;
    }

    // ---------------- Kore ----------------
    /// <summary>Cost accounting settings (kr_einstellung) and booking parameters (kr_buchparam) of the firm.</summary>
    public static bool KoreEinstellungHolen()
    {
        var v = GVar.Statics.gsaKore_BuchParam;
        for (int i = 1; i <= 5; i++)
        {
            v[i] = BVar.Statics.KORE_BuchParam_Leerstring;
            GVar.Statics.gsaKore_ParamColumn[i] = ""; GVar.Statics.gsaKore_ParamTable[i] = ""; GVar.Statics.gsaKore_ParamFirma[i] = "";
        }
        if (BVar.Statics.gbFirmaMitKore == 0) return true;
        var r = FiSql.Row(null, "SELECT d_letzte_kalk, si_kategorie, si_mit_beleg, si_mit_text, si_mit_menge, si_mit_fix, si_periode13 "
            + "FROM kr_einstellung WHERE i_firmid = :nFirm", new FiSql.P());
        if (r == null) return false;
        GVar.Statics.gdtKore_LetzteKalk = FiSql.D(r[0]);
        GVar.Statics.gbKore_Kategorie = FiSql.N(r[1]); GVar.Statics.gbKore_MitBeleg = FiSql.N(r[2]);
        GVar.Statics.gbKore_MitText = FiSql.N(r[3]); GVar.Statics.gbKore_MitMenge = FiSql.N(r[4]);
        GVar.Statics.gbKore_MitFix = FiSql.N(r[5]); GVar.Statics.gbKore_Periode13 = FiSql.N(r[6]);
        var l = FiSql.Rows(null, "SELECT si_nr, c_bezeichnung, c_spalte, c_tabelle, c_firmspalte FROM kr_buchparam "
            + "WHERE i_firmid = :nFirm AND si_nr BETWEEN 1 AND 5", new FiSql.P());
        foreach (var p in l ?? new System.Collections.Generic.List<object[]>())
        {
            int i = (int)FiSql.N(p[0]);
            v[i] = FiSql.S(p[1]); GVar.Statics.gsaKore_ParamColumn[i] = FiSql.S(p[2]);
            GVar.Statics.gsaKore_ParamTable[i] = FiSql.S(p[3]); GVar.Statics.gsaKore_ParamFirma[i] = FiSql.S(p[4]);
        }
        return l != null;
    }

    /// <summary>Empties the global voucher (its cost booking lines).</summary>
    public static void KoreLeereGlobalenBeleg() => GVar.Statics.FiBuchBeleg.Leeren();

    /// <summary>Writes the cost booking lines of the global voucher to kr_beleg for voucher nBelegRefID (bVerdichten: lines with
    /// the same cost type and cost centre are added up; bErsetzen: the voucher's former cost bookings are deleted first).</summary>
    public static bool KoreVerbucheGlobalenBeleg(SalSqlHandle h, SalNumber nBelegRefID, SalNumber bVerdichten, SalNumber bErsetzen)
        => GVar.Statics.FiBuchBeleg.KoreVerbuchen(h, nBelegRefID, bVerdichten != 0, bErsetzen != 0);

    /// <summary>Adds the cost booking of an open-item voucher to the global voucher: account nKonto, amount nBetrag, the cost
    /// centre taken from the open items sInSubselect (" IN(SELECT i_op_refid ...)"). nPeriode is the line's relative period
    /// (si_rel_periode); the cost line gets its calendar month, as kr_beleg.si_periode holds it. False with the reason in sFehler.</summary>
    public static SalBoolean __OpLegeKostenbuchungAn(SalSqlHandle h, fcFi_GlobalerBeleg beleg, SalNumber nBuchungskreis, SalString sInSubselect,
        SalNumber nKonto, SalNumber nBetrag, SalDateTime dt, SalNumber nJahr, SalNumber nPeriode, SalString sUrbelegID, SalString sText,
        SalString sKategorie, ref SalString sFehler)
        => beleg.KoreZeileAnlegen(h, nBuchungskreis, sInSubselect, nKonto, nBetrag, dt, nJahr, FiPeriode_GetAbs(nPeriode), sUrbelegID, sText, sKategorie, ref sFehler);

    // ---------------- Anbu ----------------
    /// <summary>Is there an automatic batch of type nArt (4 = imputed costs) in the next year to close? Its id goes to nStapelID.</summary>
    public static bool AnbuCheckAutoStapel(SalNumber nArt, out SalNumber nStapelID)
    {
        nStapelID = 0;
        var r = FiSql.Row(null, "SELECT i_stapel_refid FROM fibu_stapel WHERE i_firm_refid = :nFirm AND si_jahr = :nJahr AND si_autoart = :nNr",
            new FiSql.P { nJahr = BInt.GlobalErmJahr(BVar.Statics.gdtFirmaLetzterAbschluß + 1), nNr = nArt });
        if (r == null) return false;
        nStapelID = FiSql.N(r[0]);
        return true;
    }
    /// <summary>The leasing option of the asset settings (an19_einstellung.si_leasing).</summary>
    public static SalNumber AnbuGetLeasingOption()
    {
        var r = FiSql.Row(null, "SELECT si_leasing FROM an19_einstellung WHERE i_firmid = :nFirm", new FiSql.P());
        return r == null ? 0 : FiSql.N(r[0]);
    }
    /// <summary>Start of the asset accounting (an19_einstellung.d_beginn) into gdtAnbu_Start/gnAnbu_Start.</summary>
    public static void AnbuGlobalesStartdatumSetzen()
    {
        var r = FiSql.Row(null, "SELECT d_beginn FROM an19_einstellung WHERE i_firmid = :nFirm", new FiSql.P());
        BVar.Statics.gdtAnbu_Start = r == null ? SalDateTime.Null : FiSql.D(r[0]);
        GVar.Statics.gnAnbu_Start = BVar.Statics.gdtAnbu_Start.IsNull ? 0 : BVar.Statics.gdtAnbu_Start.Year();
    }
    public static void AnbuGlobalesStartdatumLeeren()
    {
        BVar.Statics.gdtAnbu_Start = SalDateTime.Null;
        GVar.Statics.gnAnbu_Start = 0;
    }
    /// <summary>Is the asset movement kind a transfer (an19_bewegart.si_umbuchung)?</summary>
    public static bool AnbuIsUmbuchungBewegart(SalNumber n)
    {
        var r = FiSql.Row(null, "SELECT si_umbuchung FROM an19_bewegart WHERE i_bewegart = :nNr", new FiSql.P { nNr = n });
        return r != null && FiSql.N(r[0]) != 0;
    }
}
