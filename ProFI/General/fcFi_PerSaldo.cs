// Pelsaria.ProFI.General.fcFi_PerSaldo: rebuilds the period balances (fibu_periodensaldo) of a fiscal year from the booking lines.
using System.Text;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using BInt = Pelsaria.ProFI.Basis.Int;
using BVar = Pelsaria.ProFI.Basis.Var;

namespace Pelsaria.ProFI.General;

public class fcFi_PerSaldo
{
    /// <summary>1: no messages of its own (errors included).</summary>
    public SalNumber bKeineMeldung = 0;
    /// <summary>Set to 1 by Abgleich; a caller's cancel button sets it to 0 and the run stops after the current account.</summary>
    public SalNumber bAbgleichFortsetzen = 0;
    // bind values
    public SalNumber nFirm = 0, nJahr = 0, nKonto = 0;

    /// <summary>Opening bookings (si_belegart) count as opening balance, not as period movement.</summary>
    public const int BELEGART_ERÖFFNUNG = 2;

    /// <summary>The column list and the sums of an INSERT INTO fibu_periodensaldo ... SELECT from fibu_belegzeile.</summary>
    static string Spalten(out string summen)
    {
        var c = new StringBuilder("i_firm_refid, si_jahr, i_konto, i_buchungskreis");
        var s = new StringBuilder("i_firm_refid, si_jahr, i_konto, COALESCE(i_buchungskreis, 0)");
        foreach (var w in new[] { "dec", "eur" })
        {
            string b = w == "dec" ? "dec_betrag" : "eur_betrag";
            foreach (var sh in new[] { "S", "H" })
                for (int p = 1; p <= 13; p++)
                {
                    c.Append($", {w}_{(sh == "S" ? "soll" : "haben")}_{p}");
                    s.Append($",\r\n SUM(CASE WHEN si_rel_periode = {p} AND c_sollhabenkz = '{sh}' AND si_belegart <> {BELEGART_ERÖFFNUNG} THEN COALESCE({b}, 0) ELSE 0 END)");
                }
            c.Append($", {w}_eroeff, {w}_abschluss");
            s.Append($",\r\n SUM(CASE WHEN si_belegart = {BELEGART_ERÖFFNUNG} THEN CASE WHEN c_sollhabenkz = 'S' THEN COALESCE({b}, 0) ELSE -COALESCE({b}, 0) END ELSE 0 END)");
            s.Append($",\r\n SUM(CASE WHEN c_sollhabenkz = 'S' THEN COALESCE({b}, 0) ELSE -COALESCE({b}, 0) END)");
        }
        summen = s.ToString();
        return c.ToString();
    }

    /// <summary>Rebuilds fibu_periodensaldo of year sJahr for the accounts of sKontoEinschr (" AND i_konto ..." or ""),
    /// account by account, showing the account in hWndLfdNr. bYield lets the caller's cancel button run between accounts.
    /// nArt FI_PERIODENSALDO_EURO rebuilds the euro columns only. Commits on hSql; false on an error (rolled back).</summary>
    public bool Abgleich(SalSqlHandle hSql, SalSqlHandle hFind, SalString sJahr, SalString sKontoEinschr, SalWindowHandle hWndLfdNr, SalNumber nArt, bool bYield)
    {
        bAbgleichFortsetzen = 1;
        string j = ((string)sJahr ?? "").Trim();
        if (j.Length > 4) j = j.Substring(0, 4);
        if (!int.TryParse(j, out int y)) return Fehler(hSql, "Das Geschäftsjahr ##1 ist ungültig.", sJahr);
        nFirm = BVar.Statics.gnFirmRefID; nJahr = y;
        string ein = (string)sKontoEinschr ?? "";
        var konten = FiSql.Rows(hFind, "SELECT i_konto FROM fibu_belegzeile WHERE i_firm_refid = :nFirm AND si_jahr = :nJahr" + ein
            + "\r\nUNION SELECT i_konto FROM fibu_periodensaldo WHERE i_firm_refid = :nFirm AND si_jahr = :nJahr" + ein + "\r\nORDER BY 1", this);
        if (konten == null) return Fehler(hSql, "Die Konten des Geschäftsjahres ##1 können nicht gelesen werden.", sJahr);
        string spalten = Spalten(out string summen);
        string einfügen = "INSERT INTO fibu_periodensaldo (" + spalten + ")\r\nSELECT " + summen
            + "\r\nFROM fibu_belegzeile WHERE i_firm_refid = :nFirm AND si_jahr = :nJahr AND i_konto = :nKonto"
            + "\r\nGROUP BY i_firm_refid, si_jahr, i_konto, COALESCE(i_buchungskreis, 0)";
        bool nurEuro = nArt == FI_PeriodenSaldo.FI_PERIODENSALDO_EURO;
        Control lfd = hWndLfdNr;
        foreach (var r in konten)
        {
            if (bYield) Application.DoEvents();
            if (bAbgleichFortsetzen == 0) break;
            nKonto = FiSql.N(r[0]);
            if (lfd != null) { lfd.Text = ((int)nKonto).ToString(); lfd.Refresh(); }
            bool ok = nurEuro ? EuroSetzen(hSql, summen) :
                FiSql.Exec(hSql, "DELETE FROM fibu_periodensaldo WHERE i_firm_refid = :nFirm AND si_jahr = :nJahr AND i_konto = :nKonto", this)
                && FiSql.Exec(hSql, einfügen, this);
            if (!ok) return Fehler(hSql, "Die Periodensalden des Kontos ##1 im Geschäftsjahr ##2 können nicht abgeglichen werden.", ((int)nKonto) + "~" + y);
        }
        return BInt.GlobalSqlCommit(hSql);
    }

    /// <summary>Only the euro columns of the account's existing rows are set from the booking lines.</summary>
    bool EuroSetzen(SalSqlHandle hSql, string summen)
    {
        var sb = new StringBuilder("UPDATE fibu_periodensaldo p SET ");
        string[] teile = summen.Split(new[] { ",\r\n " }, System.StringSplitOptions.None);
        // teile: 0 = key columns, 1..26 dec soll/haben, 27 dec eroeff, 28 dec abschluss, 29..54 eur soll/haben, 55, 56
        int k = 29;
        foreach (var sh in new[] { "soll", "haben" })
            for (int p = 1; p <= 13; p++, k++) sb.Append($"eur_{sh}_{p} = COALESCE((SELECT {teile[k]} FROM fibu_belegzeile z {Bez()}), 0), ");
        sb.Append($"eur_eroeff = COALESCE((SELECT {teile[55]} FROM fibu_belegzeile z {Bez()}), 0), ");
        sb.Append($"eur_abschluss = COALESCE((SELECT {teile[56]} FROM fibu_belegzeile z {Bez()}), 0)");
        sb.Append("\r\nWHERE p.i_firm_refid = :nFirm AND p.si_jahr = :nJahr AND p.i_konto = :nKonto");
        return FiSql.Exec(hSql, sb.ToString(), this);
    }

    static string Bez() => "WHERE z.i_firm_refid = p.i_firm_refid AND z.si_jahr = p.si_jahr AND z.i_konto = p.i_konto "
        + "AND COALESCE(z.i_buchungskreis, 0) = p.i_buchungskreis";

    /// <summary>Account kinds (fibu_konto.i_kennung) of the collective accounts: receivables (debtors) and payables (creditors).</summary>
    public const int KENNUNG_FORDERUNGEN = 512, KENNUNG_VERBINDLICHKEITEN = 16384;

    /// <summary>Rebuilds, for every year, the period balances (fibu_periodensaldo) of the receivables and payables accounts
    /// from the debtors' and creditors' booking lines (c_kennung DE / KE). A personal line counts on the collective account
    /// of the DB line that follows it in its voucher, without one on the firm's first account of that kind.
    /// Commits on ghSqlGlobal; false on an error (rolled back).</summary>
    public bool AbgleichDKAlleJahre()
    {
        var h = BVar.Statics.ghSqlGlobal;
        nFirm = BVar.Statics.gnFirmRefID;
        string spalten = Spalten(out string summen);
        string kennung = $"CASE d.c_kennung WHEN 'DE' THEN {KENNUNG_FORDERUNGEN} ELSE {KENNUNG_VERBINDLICHKEITEN} END";
        string sammelkonto = "COALESCE((SELECT z.i_konto FROM fibu_belegzeile z JOIN fibu_konto k ON k.i_firm_refid = z.i_firm_refid AND k.i_konto = z.i_konto"
            + " WHERE z.i_firm_refid = d.i_firm_refid AND z.i_beleg_refid = d.i_beleg_refid AND z.i_zeilen_refid > d.i_zeilen_refid"
            + $" AND z.c_kennung = 'DB' AND k.i_kennung = {kennung} ORDER BY z.i_zeilen_refid LIMIT 1),"
            + $" (SELECT MIN(k.i_konto) FROM fibu_konto k WHERE k.i_firm_refid = d.i_firm_refid AND k.i_kennung = {kennung}))";
        Sal.WaitCursor(true);
        try
        {
            bool ok = FiSql.Exec(h, "DELETE FROM fibu_periodensaldo WHERE i_firm_refid = :nFirm AND i_konto IN (SELECT i_konto FROM fibu_konto "
                    + $"WHERE i_firm_refid = :nFirm AND i_kennung IN ({KENNUNG_FORDERUNGEN}, {KENNUNG_VERBINDLICHKEITEN}))", this)
                && FiSql.Exec(h, "INSERT INTO fibu_periodensaldo (" + spalten + ")\r\nSELECT " + summen
                    + "\r\nFROM (SELECT d.i_firm_refid, d.si_jahr, " + sammelkonto + " AS i_konto, d.i_buchungskreis, d.si_rel_periode, d.si_belegart,"
                    + "\r\n d.c_sollhabenkz, d.dec_betrag, d.eur_betrag FROM fibu_belegzeile d WHERE d.i_firm_refid = :nFirm AND d.c_kennung IN ('DE', 'KE')) p"
                    + "\r\nWHERE i_konto IS NOT NULL GROUP BY i_firm_refid, si_jahr, i_konto, COALESCE(i_buchungskreis, 0)", this);
            if (!ok) { BInt.GlobalSqlRollback(h); return false; }
            return BInt.GlobalSqlCommit(h);
        }
        finally { Sal.WaitCursor(false); }
    }

    bool Fehler(SalSqlHandle hSql, string text, SalString args)
    {
        BInt.GlobalSqlRollback(hSql);
        if (bKeineMeldung == 0) BInt.MessageCancel(BInt.NLSStrReplaceX(BInt.NLSTranslate(text), args));
        return false;
    }
}
