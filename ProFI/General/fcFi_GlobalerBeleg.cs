// Pelsaria.ProFI.General.fcFi_GlobalerBeleg: the global voucher (Var.Statics.FiBuchBeleg): exchange-difference vouchers and the cost booking lines posted to kr_beleg.
using System.Collections.Generic;
using System.Linq;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using BInt = Pelsaria.ProFI.Basis.Int;
using BVar = Pelsaria.ProFI.Basis.Var;
using GVar = Pelsaria.ProFI.General.Var;

namespace Pelsaria.ProFI.General;

/// <summary>
/// Writes Fibu vouchers and cost bookings, using its own public fields as bind values: the SQL
/// placeholders such as :nFirm and :nBelegRefID name these fields, and the object is passed to
/// FiSql with each statement. KursGewinn and KursVerlust both go through KursDifferenz.
/// KursDifferenz takes the next voucher id, fills the shared fields, inserts the header and then
/// three lines through Zeile, which reads the amount, dates and text KursDifferenz left in those
/// fields. KoreZeileAnlegen collects cost lines in KoreZeilen. KoreVerbuchen numbers them, writes
/// them to kr_beleg and then empties the list, while Leeren discards them unwritten.
/// </summary>
public class fcFi_GlobalerBeleg
{
    /// <summary>One cost booking line of the voucher.</summary>
    public class KoreZeile
    {
        public SalNumber nKoArt = 0, nBetrag = 0, nEurBetrag = 0, nBuchungskreis = 0, nJahr = 0, nPeriode = 0, nZeile = 0, nLfdNr = 0, nMenge = 0;
        public SalString sKostID = "", sKategorie = "", sUrbelegID = "", sText = "", sEinheit = "";
        public SalDateTime dtBeleg = SalDateTime.Null;
    }
    /// <summary>
    /// Filled only by KoreZeileAnlegen and emptied by Leeren or by a successful KoreVerbuchen.
    /// </summary>
    public List<KoreZeile> KoreZeilen = new List<KoreZeile>();

    // bind values
    public SalNumber nFirm = 0, nBelegRefID = 0, nJahr = 0, nPeriode = 0, nRelPeriode = 0, nBetrag = 0, nEurBetrag = 0, nKonto = 0,
        nGegenKonto = 0, nBuchungskreis = 0, nZeile = 0;
    public SalString sUrBelegID = "", sKennung = "", sSH = "", sText = "", sWährung = "", sBenutzer = "", sInSub = "";
    public SalDateTime dtBeleg = SalDateTime.Null, dtGebucht = SalDateTime.Null;

    /// <summary>
    /// Drops collected cost lines without writing them.
    /// </summary>
    public void Leeren() => KoreZeilen.Clear();

    /// <summary>Books an exchange gain on the personal account (debit) against the gain account; returns the new voucher id, 0 on error.</summary>
    public SalNumber KursGewinn(SalSqlHandle h, SalDateTime dt, SalString sUrBeleg, SalNumber nBetragPar, SalNumber nPekoKto, SalNumber nPekoKennung,
        SalString sPekoKennung, SalNumber nPekoDB, SalNumber nBuchkreis)
        => KursDifferenz(h, dt, sUrBeleg, nBetragPar, nPekoKto, sPekoKennung, nPekoDB, nBuchkreis, true);

    /// <summary>Books an exchange loss (nBetragPar negative, as the callers give it): the personal account in credit against the loss account.</summary>
    public SalNumber KursVerlust(SalSqlHandle h, SalDateTime dt, SalString sUrBeleg, SalNumber nBetragPar, SalNumber nPekoKto, SalNumber nPekoKennung,
        SalString sPekoKennung, SalNumber nPekoDB, SalNumber nBuchkreis)
        => KursDifferenz(h, dt, sUrBeleg, nBetragPar, nPekoKto, sPekoKennung, nPekoDB, nBuchkreis, false);

    SalNumber KursDifferenz(SalSqlHandle h, SalDateTime dt, SalString sUrBeleg, SalNumber nBetragPar, SalNumber nPekoKto, SalString sPekoKennung,
        SalNumber nPekoDB, SalNumber nBuchkreis, bool gewinn)
    {
        nFirm = BVar.Statics.gnFirmRefID;
        // The new id is one above the firm's highest voucher id: with 41 as the highest it is 42,
        // and with no vouchers COALESCE gives 0, so the id is 1.
        var r = FiSql.Row(h, "SELECT COALESCE(MAX(i_beleg_refid), 0) + 1 FROM fibu_belegkopf WHERE i_firm_refid = :nFirm", this);
        if (r == null) return 0;
        nBelegRefID = FiSql.N(r[0]);
        dtBeleg = dt; dtGebucht = SalDateTime.Current; sUrBelegID = sUrBeleg; nBuchungskreis = nBuchkreis;
        // The period is the calendar month of the voucher date, and the relative period is derived
        // from that month.
        nJahr = BInt.GlobalErmJahr(dt); nPeriode = dt.Month(); nRelPeriode = Int.FiPeriode_GetRel(nPeriode);
        sWährung = BVar.Statics.gsFirmaWährung; sBenutzer = BVar.Statics.gsFibuBenutzer;
        // the callers give a gain as a positive and a loss as a negative amount; the voucher books its size
        nBetrag = nBetragPar < 0 ? -nBetragPar : nBetragPar;
        // When the conversion fails, the euro amount is written as 0. nFre only receives the
        // conversion's foreign value, and the voucher stores 0 as its foreign amount.
        nEurBetrag = 0;
        SalNumber nFre = 0;
        if (sWährung == "EUR") nEurBetrag = nBetrag;
        else if (!BInt.EuroEigenBetrag(sWährung, dt, 0, 0, ref nFre, nBetrag, ref nEurBetrag)) nEurBetrag = 0;
        sText = BInt.NLSTranslate(gewinn ? "Kursgewinn" : "Kursverlust");
        // A gain books against the firm's gain account, a loss against its loss account.
        SalNumber nSachkonto = gewinn ? BVar.Statics.gnFirmaWährungsgewinnkonto : BVar.Statics.gnFirmaWährungsverlustkonto;
        if (!FiSql.Exec(h, "INSERT INTO fibu_belegkopf (i_firm_refid, i_beleg_refid, si_jahr, si_periode, si_rel_periode, d_beleg, d_gebucht, "
            + "c_urbelegid, si_belegart, dec_betrag, eur_betrag, dec_fremdbetrag, c_waehrung, c_buchtext, c_benutzer, i_buchungskreis)\r\n"
            + "VALUES (:nFirm, :nBelegRefID, :nJahr, :nPeriode, :nRelPeriode, :dtBeleg, :dtGebucht, :sUrBelegID, 1, :nBetrag, :nEurBetrag, 0, "
            + ":sWährung, :sText, :sBenutzer, :nBuchungskreis)", this)) return 0;
        string pekoSH = gewinn ? "S" : "H", sachSH = gewinn ? "H" : "S";
        if (!Zeile(h, 1, sPekoKennung, nPekoKto, pekoSH, nSachkonto) || !Zeile(h, 2, "DB", nPekoDB, pekoSH, nSachkonto)
            || !Zeile(h, 3, gewinn ? "WG" : "WV", nSachkonto, sachSH, nPekoKto)) return 0;
        return nBelegRefID;
    }

    /// <summary>
    /// n becomes the line number; every line of the voucher carries the same amount, currency,
    /// dates and text.
    /// </summary>
    bool Zeile(SalSqlHandle h, int n, SalString kennung, SalNumber konto, string sh, SalNumber gegen)
    {
        nZeile = n; sKennung = kennung; nKonto = konto; sSH = sh; nGegenKonto = gegen;
        return FiSql.Exec(h, "INSERT INTO fibu_belegzeile (i_firm_refid, si_jahr, si_periode, si_rel_periode, i_beleg_refid, i_zeilen_refid, "
            + "c_kennung, i_buchungskreis, i_konto, c_sollhabenkz, i_gegenkonto, dec_betrag, c_waehrung, dec_fremdbetrag, eur_betrag, d_beleg, "
            + "d_gebucht, c_urbelegid, si_belegart, c_buchtext)\r\nVALUES (:nFirm, :nJahr, :nPeriode, :nRelPeriode, :nBelegRefID, :nZeile, :sKennung, "
            + ":nBuchungskreis, :nKonto, :sSH, :nGegenKonto, :nBetrag, :sWährung, 0, :nEurBetrag, :dtBeleg, :dtGebucht, :sUrBelegID, 1, :sText)", this);
    }

    /// <summary>A cost booking line for account nKonto (its cost type) on the cost centre of the open items sInSubselect.</summary>
    public bool KoreZeileAnlegen(SalSqlHandle h, SalNumber nBuchkreis, SalString sInSubselect, SalNumber nKto, SalNumber nBetragPar, SalDateTime dt,
        SalNumber nJahrPar, SalNumber nPeriodePar, SalString sUrbelegID, SalString sTextPar, SalString sKategorie, ref SalString sFehler)
    {
        nFirm = BVar.Statics.gnFirmRefID; nKonto = nKto;
        var k = FiSql.Row(h, "SELECT i_koartnr FROM fibu_konto WHERE i_firm_refid = :nFirm AND i_konto = :nKonto", this);
        // A missing account row and a cost type of 0 are both treated as "no cost type".
        if (k == null || FiSql.N(k[0]) == 0)
        {
            sFehler = BInt.NLSStrReplaceX(BInt.NLSTranslate("Das Konto ##1 hat keine Kostenart."), ((int)nKto).ToString());
            return false;
        }
        // The text is appended right after "i_op_refid", so it must complete the condition, e.g.
        // "IN (SELECT ...)" or "= 17".
        string sub = (string)sInSubselect ?? "";
        // Debtor and creditor open items are searched together; only the row FiSql.Row yields
        // supplies the cost centre.
        var ks = FiSql.Row(h, "SELECT c_kostid FROM op_debitor WHERE i_firm_refid = :nFirm AND c_kostid IS NOT NULL AND i_op_refid " + sub
            + "\r\nUNION SELECT c_kostid FROM op_kreditor WHERE i_firm_refid = :nFirm AND c_kostid IS NOT NULL AND i_op_refid " + sub, this);
        if (ks == null)
        {
            sFehler = BInt.NLSTranslate("Für den Offenen Posten ist keine Kostenstelle hinterlegt.");
            return false;
        }
        // nZeile stays 0 here so that KoreVerbuchen numbers the line; nMenge and sEinheit keep 0
        // and "".
        KoreZeilen.Add(new KoreZeile { nKoArt = FiSql.N(k[0]), sKostID = FiSql.S(ks[0]), nBetrag = nBetragPar, nBuchungskreis = nBuchkreis,
            dtBeleg = dt, nJahr = nJahrPar, nPeriode = nPeriodePar, sUrbelegID = sUrbelegID, sText = sTextPar, sKategorie = sKategorie });
        return true;
    }

    /// <summary>Writes the cost booking lines to kr_beleg for voucher nBeleg: a line without its booking line number gets
    /// gnKoSatz_ZeilenNr[i] (or i + 1). bVerdichten adds up lines of the same line, cost type and cost centre; bErsetzen deletes the voucher's former
    /// cost bookings of those lines. The list is emptied afterwards.</summary>
    public bool KoreVerbuchen(SalSqlHandle h, SalNumber nBeleg, bool bVerdichten, bool bErsetzen)
    {
        nFirm = BVar.Statics.gnFirmRefID; nBelegRefID = nBeleg;
        for (int i = 0; i < KoreZeilen.Count; i++)
        {
            // Lines that already have a number keep it.
            if (KoreZeilen[i].nZeile != 0) continue;
            SalNumber z = GVar.Statics.gnKoSatz_ZeilenNr[i];
            // The list position picks the preset number: the third line (i = 2) gets
            // gnKoSatz_ZeilenNr[2], or 3 when that entry is 0.
            KoreZeilen[i].nZeile = z != 0 ? z : (SalNumber)(i + 1);
        }
        var zeilen = KoreZeilen;
        // The key uses decimal and string values so that equal SalNumbers group together. The
        // first line of each group receives the group's sum and keeps its other fields: lines of
        // 100 and -30 with the same key become one line of 70.
        if (bVerdichten)
            zeilen = KoreZeilen.GroupBy(z => new { Z = (decimal)z.nZeile, A = (decimal)z.nKoArt, K = (string)z.sKostID })
                .Select(g => { var f = g.First(); f.nBetrag = g.Aggregate((SalNumber)0, (s, x) => s + x.nBetrag); return f; }).ToList();
        // Only categories 1 to 5 add a c_kotrN column and its value; any other value writes no
        // category.
        int kat = (int)GVar.Statics.gbKore_Kategorie;
        foreach (var z in zeilen)
        {
            // Binds exposes the line as z, so placeholders like :z.nZeile reach its fields.
            var p = new Binds { nFirm = nFirm, nBelegRefID = nBeleg, z = z };
            // Removes every former kr_beleg row of this voucher line before the new row is
            // written.
            if (bErsetzen && !FiSql.Exec(h, "DELETE FROM kr_beleg WHERE i_firmid = :nFirm AND i_beleg_refid = :nBelegRefID AND si_zeilen_refid = :z.nZeile", p))
                return false;
            // The running number counts per voucher line: existing numbers 1 and 2 give 3, and
            // none gives 1.
            var r = FiSql.Row(h, "SELECT COALESCE(MAX(si_lfd_nr), 0) + 1 FROM kr_beleg WHERE i_firmid = :nFirm AND i_beleg_refid = :nBelegRefID "
                + "AND si_zeilen_refid = :z.nZeile", p);
            if (r == null) return false;
            z.nLfdNr = FiSql.N(r[0]);
            // The euro amount equals the amount unless both dates are set and the voucher date
            // lies before the firm's euro start date, in which case it is 0.
            z.nEurBetrag = z.dtBeleg.IsNull || BVar.Statics.gdtFirmaInEuro.IsNull || z.dtBeleg >= BVar.Statics.gdtFirmaInEuro ? z.nBetrag : 0;
            if (!FiSql.Exec(h, "INSERT INTO kr_beleg (i_firmid, i_beleg_refid, si_zeilen_refid, si_lfd_nr, i_koartid, dec_menge, c_einheit, dec_betrag, "
                + "eur_betrag, si_fix, c_kostid, " + (kat >= 1 && kat <= 5 ? "c_kotr" + kat + ", " : "") + "c_buchtext, dt_gebucht, si_bewegart, "
                + "d_belegdat, si_periode, si_jahr, c_urbelegid, i_buchungskreis)\r\nVALUES (:nFirm, :nBelegRefID, :z.nZeile, :z.nLfdNr, :z.nKoArt, "
                + ":z.nMenge, :z.sEinheit, :z.nBetrag, :z.nEurBetrag, 0, :z.sKostID, " + (kat >= 1 && kat <= 5 ? ":z.sKategorie, " : "")
                + ":z.sText, CURRENT_TIMESTAMP, 1, :z.dtBeleg, :z.nPeriode, :z.nJahr, :z.sUrbelegID, :z.nBuchungskreis)", p)) return false;
        }
        // A failed statement returns earlier, so the list keeps its lines in that case.
        KoreZeilen.Clear();
        return true;
    }

    /// <summary>
    /// Bind holder for KoreVerbuchen: the firm, the voucher and the cost line being written.
    /// </summary>
    class Binds { public SalNumber nFirm, nBelegRefID; public KoreZeile z; }
}
