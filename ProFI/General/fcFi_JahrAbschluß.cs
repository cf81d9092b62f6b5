// Pelsaria.ProFI.General.fcFi_JahrAbschluß: year-end steps on the period balances: euro balances, carry-forward of the general ledger and personal accounts.
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using BVar = Pelsaria.ProFI.Basis.Var;

namespace Pelsaria.ProFI.General;

public class fcFi_JahrAbschluß
{
    public SalNumber nFirm = 0, nPersFirm = 0, nJahr = 0, nJahrNeu = 0;

    /// <summary>Sets the euro columns of year nJahrPar's period balances (accounts of sKontoEinschr) from the booking lines.</summary>
    public bool EuroBestimmen(SalSqlHandle h, SalNumber nJahrPar, SalString sKontoEinschr)
    {
        var ps = new fcFi_PerSaldo { bKeineMeldung = 1 };
        Var.Statics.FiHinweis.Oben(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Euro-Periodensalden ##1"), ((int)nJahrPar).ToString()));
        return ps.Abgleich(h, null, ((int)nJahrPar).ToString(), sKontoEinschr, SalWindowHandle.Null, FI_PeriodenSaldo.FI_PERIODENSALDO_EURO, false);
    }

    /// <summary>Carries the closing balances of all general ledger accounts (KO) of year nJahrPar into the opening balances of the
    /// next year (nFlag: reserved, 0).</summary>
    public bool SakoSaldenVortrag(SalSqlHandle h, SalNumber nJahrPar, SalNumber nFlag, SalNumber nArt)
        => Vortrag(h, nJahrPar, "", nArt, "'KO'", "Sachkonten");

    /// <summary>The same for the personal accounts (DE, KE).</summary>
    public bool PekoSaldenVortrag(SalSqlHandle h, SalNumber nJahrPar, SalString sKontoEinschr, SalNumber nArt)
        => Vortrag(h, nJahrPar, sKontoEinschr, nArt, "'DE', 'KE'", "Personenkonten");

    bool Vortrag(SalSqlHandle h, SalNumber nJahrPar, SalString sEin, SalNumber nArt, string arten, string titel)
    {
        nFirm = BVar.Statics.gnFirmRefID; nJahr = nJahrPar; nJahrNeu = nJahrPar + 1;
        nPersFirm = int.TryParse((string)BVar.Statics.gsFirmPersonenRefID, out int pf) ? pf : nFirm;
        Var.Statics.FiHinweis.Oben(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Saldenvortrag ##1 ##2"), titel + "~" + ((int)nJahrPar)));
        string ein = (string)sEin ?? "";
        string konten = "i_konto IN (SELECT i_konto FROM fibu_konto WHERE i_firm_refid = :nPersFirm AND c_kontoart IN (" + arten + "))";
        string[] w = nArt == FI_PeriodenSaldo.FI_PERIODENSALDO_EURO ? new[] { "eur" } : new[] { "dec", "eur" };
        bool ok = FiSql.Exec(h, "INSERT INTO fibu_periodensaldo (i_firm_refid, si_jahr, i_konto, i_buchungskreis)\r\n"
            + "SELECT i_firm_refid, :nJahrNeu, i_konto, i_buchungskreis FROM fibu_periodensaldo a WHERE i_firm_refid = :nFirm AND si_jahr = :nJahr AND "
            + konten + ein + "\r\nAND NOT EXISTS (SELECT 1 FROM fibu_periodensaldo b WHERE b.i_firm_refid = a.i_firm_refid AND b.si_jahr = :nJahrNeu "
            + "AND b.i_konto = a.i_konto AND b.i_buchungskreis = a.i_buchungskreis)", this);
        foreach (var c in w)
        {
            string soll = "", haben = "";
            for (int p = 1; p <= 13; p++) { soll += $" + {c}_soll_{p}"; haben += $" - {c}_haben_{p}"; }
            ok = ok && FiSql.Exec(h, $"UPDATE fibu_periodensaldo SET {c}_eroeff = COALESCE((SELECT a.{c}_abschluss FROM fibu_periodensaldo a "
                + "WHERE a.i_firm_refid = fibu_periodensaldo.i_firm_refid AND a.si_jahr = :nJahr AND a.i_konto = fibu_periodensaldo.i_konto "
                + "AND a.i_buchungskreis = fibu_periodensaldo.i_buchungskreis), 0)\r\nWHERE i_firm_refid = :nFirm AND si_jahr = :nJahrNeu AND " + konten + ein, this)
                && FiSql.Exec(h, $"UPDATE fibu_periodensaldo SET {c}_abschluss = {c}_eroeff{soll}{haben}\r\n"
                + "WHERE i_firm_refid = :nFirm AND si_jahr = :nJahrNeu AND " + konten + ein, this);
        }
        if (!ok) Basis.Int.GlobalSqlRollback(h);
        return ok;
    }
}
