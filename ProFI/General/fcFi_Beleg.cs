// Pelsaria.ProFI.General: a voucher's header (fcFi_tBelegkopf) and its booking lines (fcFi_Belegzeile), read row by row; the euro/own-currency balance checks of the lines.
using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using BInt = Pelsaria.ProFI.Basis.Int;
using BVar = Pelsaria.ProFI.Basis.Var;

namespace Pelsaria.ProFI.General;

/// <summary>Voucher headers (fibu_belegkopf): Prepare(" FROM ... WHERE ... ORDER BY") or Prepare("") for one voucher by id,
/// Execute, then Fetch/FetchRow fill the fields.</summary>
public class fcFi_tBelegkopf : Pelsaria.ProFI.Basis.fcGlobal_SqlHandle
{
    const string Spalten = "SELECT i_beleg_refid, si_jahr, si_periode, si_rel_periode, d_beleg, c_urbelegid, c_buchtext, d_gebucht, "
        + "c_benutzer, si_belegart, dec_betrag, eur_betrag, dec_fremdbetrag, c_waehrung, dec_kurs, c_kategorie, i_buchungskreis";
    string sql = "";
    List<object[]> rows = new List<object[]>();
    int pos;
    public SalNumber nFirm = 0, nParBelegRefID = 0;

    public SalNumber nBelegRefID = 0, nBelegArt = 0, nKurs = 0, nEinheit = 0, nAuftragID = 0, nZusatz = 0, nBuchungskreis = 0;
    public SalString sUrbelegID = "", sBuchText = "", sBenutzer = "", sKategorie = "";
    public SalDateTime dtBeleg = SalDateTime.Null, dtGebucht = SalDateTime.Null;
    public fcFi_dsBelegDat BelegDat = new fcFi_dsBelegDat();
    public fcFi_dsBetrag Betrag = new fcFi_dsBetrag();

    public void Clear()
    {
        nBelegRefID = 0; nBelegArt = 0; nKurs = 0; nEinheit = 0; nAuftragID = 0; nZusatz = 0; nBuchungskreis = 0;
        sUrbelegID = ""; sBuchText = ""; sBenutzer = ""; sKategorie = ""; dtBeleg = SalDateTime.Null; dtGebucht = SalDateTime.Null;
        BelegDat.Clear(); Betrag.Clear();
    }

    public bool Prepare(SalString sTail)
    {
        string t = (string)sTail ?? "";
        sql = Spalten + (t.Trim() == "" ? " FROM fibu_belegkopf WHERE i_firm_refid = :nFirm AND i_beleg_refid = :nParBelegRefID" : " " + t);
        return true;
    }

    /// <summary>Runs the prepared query (nBelegRefID is the voucher of Prepare("")); the rows stay in hSql and here.</summary>
    public bool Execute(SalNumber nBeleg)
    {
        if (hSql == null || !hSql.IsConnected) Connect();
        nFirm = BVar.Statics.gnFirmRefID; nParBelegRefID = nBeleg;
        rows = FiSql.Rows(hSql, sql, this) ?? new List<object[]>();
        pos = 0;
        return true;
    }

    /// <summary>The next row; false (and fields cleared) at the end.</summary>
    public bool Fetch() => FetchRow(pos);

    /// <summary>Row n (0-based) of the result.</summary>
    public bool FetchRow(SalNumber n)
    {
        int i = (int)n;
        Clear();
        if (i < 0 || i >= rows.Count) return false;
        pos = i + 1;
        var r = rows[i];
        nBelegRefID = FiSql.N(r[0]); BelegDat.nGeJahr = FiSql.N(r[1]); BelegDat.nAbsPeriode = FiSql.N(r[2]); BelegDat.nRelPeriode = FiSql.N(r[3]);
        dtBeleg = FiSql.D(r[4]); BelegDat.dtBeleg = dtBeleg; BelegDat.nJahr = dtBeleg.IsNull ? 0 : dtBeleg.Year();
        sUrbelegID = FiSql.S(r[5]); sBuchText = FiSql.S(r[6]); dtGebucht = FiSql.D(r[7]); sBenutzer = FiSql.S(r[8]);
        nBelegArt = FiSql.N(r[9]); Betrag.nEig = FiSql.N(r[10]); Betrag.nEur = FiSql.N(r[11]); Betrag.nFre = FiSql.N(r[12]);
        Betrag.sWährung = FiSql.S(r[13]); nKurs = FiSql.N(r[14]); sKategorie = FiSql.S(r[15]); nBuchungskreis = FiSql.N(r[16]);
        return true;
    }
}

/// <summary>Booking lines (fibu_belegzeile) of a voucher: Prepare(" FROM ... WHERE ...") or Prepare("") for the lines of the
/// voucher given to Execute; Fetch fills the fields and clears nBelegRefID at the end.</summary>
public class fcFi_Belegzeile
{
    const string Spalten = "SELECT i_beleg_refid, i_zeilen_refid, c_kennung, i_konto, c_sollhabenkz, i_gegenkonto, dec_betrag, eur_betrag, "
        + "dec_fremdbetrag, c_waehrung, dec_steuer, i_steuerkonto, dec_steuerbetrag, eur_steuerbetrag, dec_fremdsteuerbetrag, si_jahr, "
        + "si_periode, si_rel_periode, d_beleg, d_gebucht, c_urbelegid, si_belegart, c_buchtext, i_buchungskreis";
    string sql = "";
    List<object[]> rows = new List<object[]>();
    int pos;
    public SalSqlHandle hSql;
    public SalNumber nFirm = 0, nParBelegRefID = 0, nDiff = 0, nZeile = 0, nErKonto = 0;

    public SalNumber nBelegRefID = 0, nZeilenRefID = 0, nKonto = 0, nGegenKonto = 0, nEigBetrag = 0, nEurBetrag = 0, nFreBetrag = 0,
        nSteuerProzent = 0, nSteuerKonto = 0, nEigSteuerBetrag = 0, nEurSteuerBetrag = 0, nFreSteuerBetrag = 0,
        nGeJahr = 0, nAbsPeriode = 0, nRelPeriode = 0, nBelegArt = 0, nBuchungskreis = 0;
    public SalString sKennung = "", sSollHabenKz = "", sWährung = "", sUrbelegID = "", sBuchText = "";
    public SalDateTime dtBeleg = SalDateTime.Null, dtGebucht = SalDateTime.Null;

    public bool Connect() => Int.FiConnect(ref hSql);
    public void Disconnect() { if (hSql != null && hSql.IsConnected) hSql.Disconnect(); }

    public bool Prepare(SalString sFromWhere)
    {
        string t = (string)sFromWhere ?? "";
        sql = Spalten + (t.Trim() == "" ? " FROM fibu_belegzeile WHERE i_firm_refid = :nFirm AND i_beleg_refid = :nParBelegRefID ORDER BY i_zeilen_refid" : " " + t);
        return true;
    }

    public bool Execute(SalNumber nBeleg)
    {
        if (hSql == null || !hSql.IsConnected) Connect();
        nFirm = BVar.Statics.gnFirmRefID; nParBelegRefID = nBeleg;
        rows = FiSql.Rows(hSql, sql, this);
        pos = 0;
        if (rows != null) return true;
        rows = new List<object[]>();
        return false;
    }

    public bool Fetch()
    {
        if (pos >= rows.Count) { nBelegRefID = 0; nZeilenRefID = 0; return false; }
        var r = rows[pos++];
        nBelegRefID = FiSql.N(r[0]); nZeilenRefID = FiSql.N(r[1]); sKennung = FiSql.S(r[2]); nKonto = FiSql.N(r[3]);
        sSollHabenKz = FiSql.S(r[4]); nGegenKonto = FiSql.N(r[5]); nEigBetrag = FiSql.N(r[6]); nEurBetrag = FiSql.N(r[7]);
        nFreBetrag = FiSql.N(r[8]); sWährung = FiSql.S(r[9]); nSteuerProzent = FiSql.N(r[10]); nSteuerKonto = FiSql.N(r[11]);
        nEigSteuerBetrag = FiSql.N(r[12]); nEurSteuerBetrag = FiSql.N(r[13]); nFreSteuerBetrag = FiSql.N(r[14]);
        nGeJahr = FiSql.N(r[15]); nAbsPeriode = FiSql.N(r[16]); nRelPeriode = FiSql.N(r[17]); dtBeleg = FiSql.D(r[18]);
        dtGebucht = FiSql.D(r[19]); sUrbelegID = FiSql.S(r[20]); nBelegArt = FiSql.N(r[21]); sBuchText = FiSql.S(r[22]); nBuchungskreis = FiSql.N(r[23]);
        return true;
    }

    /// <summary>Vouchers (within sEinschränkung, " AND ...") whose euro debits and credits differ, into lst (the collective
    /// account lines 'DB' run parallel to the personal account lines and are not counted).</summary>
    public bool SucheEuroDifferenz(SalSqlHandle h, SalString sEinschränkung, fcFi_ListNum lst) => SucheDifferenz(h, sEinschränkung, lst, "eur_betrag");
    /// <summary>The same for the own-currency amounts.</summary>
    public bool SucheEigenDifferenz(SalSqlHandle h, SalString sEinschränkung, fcFi_ListNum lst) => SucheDifferenz(h, sEinschränkung, lst, "dec_betrag");

    bool SucheDifferenz(SalSqlHandle h, SalString sEin, fcFi_ListNum lst, string col)
    {
        lst.Clear();
        nFirm = BVar.Statics.gnFirmRefID;
        var l = FiSql.Rows(h, $"SELECT i_beleg_refid FROM fibu_belegzeile WHERE i_firm_refid = :nFirm AND COALESCE(c_kennung, '') <> 'DB' {(string)sEin ?? ""}\r\nGROUP BY i_beleg_refid\r\n"
            + $"HAVING SUM(CASE WHEN c_sollhabenkz = 'S' THEN COALESCE({col}, 0) ELSE -COALESCE({col}, 0) END) <> 0 ORDER BY i_beleg_refid", this);
        if (l == null) return false;
        foreach (var r in l) lst.Add(FiSql.N(r[0]));
        return true;
    }

    /// <summary>Balances the euro amounts of a voucher through its result line (c_kennung 'ER'): the line is adjusted, or
    /// added on the currency gain/loss account. True when the voucher is balanced afterwards (the caller commits).</summary>
    public SalBoolean KorrEuroDifferenz(SalSqlHandle h, SalNumber nBeleg) => KorrDifferenz(h, nBeleg, "eur_betrag");
    /// <summary>The same for the own-currency amounts.</summary>
    public SalBoolean KorrEigenDifferenz(SalSqlHandle h, SalNumber nBeleg) => KorrDifferenz(h, nBeleg, "dec_betrag");

    bool KorrDifferenz(SalSqlHandle h, SalNumber nBeleg, string col)
    {
        nFirm = BVar.Statics.gnFirmRefID; nParBelegRefID = nBeleg;
        var r = FiSql.Row(h, $"SELECT SUM(CASE WHEN c_sollhabenkz = 'S' THEN COALESCE({col}, 0) ELSE -COALESCE({col}, 0) END), MAX(i_zeilen_refid) "
            + "FROM fibu_belegzeile WHERE i_firm_refid = :nFirm AND i_beleg_refid = :nParBelegRefID AND COALESCE(c_kennung, '') <> 'DB'", this);
        if (r == null || r[1] == null) return false;
        nDiff = FiSql.N(r[0]);
        if (nDiff == 0) return true;
        var er = FiSql.Row(h, "SELECT i_zeilen_refid, c_sollhabenkz FROM fibu_belegzeile WHERE i_firm_refid = :nFirm AND i_beleg_refid = :nParBelegRefID "
            + "AND c_kennung = 'ER' ORDER BY i_zeilen_refid", this);
        if (er != null)
        {
            nZeile = FiSql.N(er[0]);
            // a debit line takes away the surplus of the debits, a credit line adds it
            string op = FiSql.S(er[1]) == "S" ? "-" : "+";
            return FiSql.Exec(h, $"UPDATE fibu_belegzeile SET {col} = COALESCE({col}, 0) {op} :nDiff WHERE i_firm_refid = :nFirm "
                + "AND i_beleg_refid = :nParBelegRefID AND i_zeilen_refid = :nZeile", this);
        }
        nZeile = FiSql.N(r[1]) + 1;
        // debits too high: a credit on the gain account; too low: a debit on the loss account
        bool haben = nDiff > 0;
        nErKonto = haben ? BVar.Statics.gnFirmaWährungsgewinnkonto : BVar.Statics.gnFirmaWährungsverlustkonto;
        string other = col == "eur_betrag" ? "dec_betrag" : "eur_betrag";
        nDiff = haben ? nDiff : -nDiff;
        return FiSql.Exec(h, "INSERT INTO fibu_belegzeile (i_firm_refid, si_jahr, si_periode, si_rel_periode, i_beleg_refid, i_zeilen_refid, "
            + $"c_kennung, i_buchungskreis, i_konto, c_sollhabenkz, i_gegenkonto, {col}, {other}, c_waehrung, dec_fremdbetrag, d_beleg, d_gebucht, "
            + "c_urbelegid, si_belegart, c_buchtext)\r\n"
            + $"SELECT i_firm_refid, si_jahr, si_periode, si_rel_periode, i_beleg_refid, :nZeile, 'ER', i_buchungskreis, :nErKonto, "
            + $"'{(haben ? "H" : "S")}', 0, :nDiff, 0, c_waehrung, 0, d_beleg, d_gebucht, c_urbelegid, si_belegart, 'Rundungsdifferenz'\r\n"
            + "FROM fibu_belegzeile WHERE i_firm_refid = :nFirm AND i_beleg_refid = :nParBelegRefID AND i_zeilen_refid = "
            + "(SELECT MIN(i_zeilen_refid) FROM fibu_belegzeile WHERE i_firm_refid = :nFirm AND i_beleg_refid = :nParBelegRefID)", this);
    }
}
