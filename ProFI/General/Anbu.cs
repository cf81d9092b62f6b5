// Pelsaria.ProFI.General: asset accounting (Anbu): depreciation methods (an19_afaart), master record values, the depreciation
// plan and its computation, the master data history (an19_stammhistorie).
using System;
using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using BInt = Pelsaria.ProFI.Basis.Int;
using BVar = Pelsaria.ProFI.Basis.Var;
using GVar = Pelsaria.ProFI.General.Var;

namespace Pelsaria.ProFI.General;

/// <summary>A depreciation method (an19_afaart). Rates are fractions (0.25 = 25 %), useful lives months.</summary>
public class fcAnbu_AfAMethode
{
    /// <summary>Kinds of si_methode.</summary>
    public enum Art { Linear = 1, Degressiv, Leistung, GWG, GWGSammel, GebäudeLinear, GebäudeStaffel, ProzStamm, ProzFest, ProzStaffel, ProzND, ProzRND }
    public SalNumber nAfARefID = 0, nMethode = 0, nAfASatz = 0, nFaktor = 0, nHöchstsatz = 0;
    public SalString sName = "";
    public SalDateTime dtGültigVon = SalDateTime.Null;
    public fcAnbu_AfAStaffel AfAStaffel = new fcAnbu_AfAStaffel();
    public SalNumber nFirm = 0;

    /// <summary>Loads method nID of the firm; false with a message text in sError.</summary>
    public bool Get(SalSqlHandle h, SalNumber nID, ref SalString sError)
    {
        nFirm = BVar.Statics.gnFirmRefID; nAfARefID = nID;
        var r = FiSql.Row(null, "SELECT c_name, si_methode, dec_afasatz, dec_faktor, dec_hoechstsatz, d_gueltig_von FROM an19_afaart "
            + "WHERE i_firmid = :nFirm AND si_afa_refid = :nAfARefID", this);
        if (r == null)
        {
            sError = BInt.NLSStrReplaceX(BInt.NLSTranslate("Die AfA-Methode ##1 kann nicht gelesen werden."), ((int)nID).ToString());
            return false;
        }
        sName = FiSql.S(r[0]); nMethode = FiSql.N(r[1]); nAfASatz = FiSql.N(r[2]); nFaktor = FiSql.N(r[3]); nHöchstsatz = FiSql.N(r[4]);
        dtGültigVon = FiSql.D(r[5]);
        return AfAStaffel.Laden(nID);
    }

    public SalString GetName() => sName;
    bool Ist(Art a) => nMethode == (int)a;
    public bool Linear() => Ist(Art.Linear);
    public bool Degressiv() => Ist(Art.Degressiv);
    public bool Leistung() => Ist(Art.Leistung);
    public bool GWG() => Ist(Art.GWG);
    public bool GWGSammel() => Ist(Art.GWGSammel);
    public bool GebäudeLinear() => Ist(Art.GebäudeLinear);
    public bool GebäudeStaffel() => Ist(Art.GebäudeStaffel);
    public bool ProzStamm() => Ist(Art.ProzStamm);
    public bool ProzFest() => Ist(Art.ProzFest);
    public bool ProzStaffel() => Ist(Art.ProzStaffel);
    public bool ProzND() => Ist(Art.ProzND);
    public bool ProzRND() => Ist(Art.ProzRND);
    /// <summary>A method of the system (not a percentage method).</summary>
    public bool System() => nMethode >= (int)Art.Linear && nMethode <= (int)Art.GebäudeStaffel;

    /// <summary>Is the rate within the method's maximum? Else false with the maximum in nMax.</summary>
    public bool CheckMaximum(SalNumber nSatz, ref SalNumber nMax)
    {
        if (nHöchstsatz == 0 || nSatz <= nHöchstsatz) return true;
        nMax = nHöchstsatz;
        return false;
    }

    /// <summary>Is the rate within nFaktor times the linear rate of useful life nND (months) and the maximum? Else false with the limit in nMax.</summary>
    public bool CheckFaktor(SalNumber nND, SalNumber nSatz, ref SalNumber nMax)
    {
        if (nFaktor == 0 || nND <= 0) return CheckMaximum(nSatz, ref nMax);
        SalNumber grenze = BInt.NumberRound(nFaktor * 12 / nND, 4);
        if (nHöchstsatz != 0 && nHöchstsatz < grenze) grenze = nHöchstsatz;
        if (nSatz <= grenze) return true;
        nMax = grenze;
        return false;
    }
}

public class fcAnbu_NormalAfA : fcAnbu_AfAMethode { }
public class fcAnbu_SonderAfA : fcAnbu_AfAMethode { }

/// <summary>Staggered rates of a method (an19_afastaffel): a rate per year of use.</summary>
public class fcAnbu_AfAStaffel
{
    readonly List<(int Von, int Bis, SalNumber Satz)> stufen = new List<(int, int, SalNumber)>();
    public SalNumber nFirm = 0, nAfARefID = 0;

    public bool Laden(SalNumber nID)
    {
        stufen.Clear();
        nFirm = BVar.Statics.gnFirmRefID; nAfARefID = nID;
        var l = FiSql.Rows(null, "SELECT si_jahr_von, si_jahr_bis, dec_prozent FROM an19_afastaffel WHERE i_firmid = :nFirm AND si_afa_refid = :nAfARefID "
            + "ORDER BY si_jahr_von", this);
        if (l == null) return true;
        foreach (var r in l) stufen.Add(((int)FiSql.N(r[0]), (int)FiSql.N(r[1]), FiSql.N(r[2])));
        return true;
    }

    /// <summary>Useful life in months: the years the stages cover.</summary>
    public SalNumber GetND() => stufen.Count == 0 ? 0 : (SalNumber)(stufen[stufen.Count - 1].Bis * 12);

    /// <summary>The rate of a year of use: nJahr itself (1 = first year), or, when nJahr is a calendar year (the start year), the year
    /// of use that the date dt falls in.</summary>
    public SalNumber GetProzent(SalDateTime dt, SalNumber nJahr)
    {
        int j = nJahr > 1000 && !dt.IsNull ? Math.Max(1, (int)dt.Year() - (int)nJahr + 1) : (int)nJahr;
        foreach (var s in stufen) if (j >= s.Von && j <= s.Bis) return s.Satz;
        return 0;
    }
}

/// <summary>The values of an asset master record a plan is computed from.</summary>
public class fcAnbu_Stamm
{
    public SalNumber i_nBuchungskreis = 0, i_nInventarRefID = 0, i_nUnterNr = 0;
    public SalString i_sInvRefID = "";
    public SalNumber nAHK = 0, nSchrottwert = 0, nWBWert = 0, nAfABasis = 0, nAfARest = 0, nNutzdauer = 0, nAfAMethode = 0, nAfAProz = 0,
        nSonderRefID = 0, nSonderDauer = 0, nSonderProz = 0, nSonderBetrag = 0, nSonderKum = 0, nArt = 0;
    public SalDateTime dtAfABeginn = SalDateTime.Null, dtAfAEnde = SalDateTime.Null, dtSonderBeginn = SalDateTime.Null, dtAbgang = SalDateTime.Null;

    /// <summary>Takes the values for the plan computation (amounts, dates, useful lives in months, rates as fractions).</summary>
    public void UebergabeFuerAfAPlanBerechnung2(SalNumber ahk, SalNumber schrott, SalNumber wbWert, SalNumber basis, SalNumber rest, SalDateTime beginn,
        SalDateTime ende, SalNumber nutzdauer, SalNumber methode, SalNumber proz, SalNumber sonderID, SalDateTime sonderBeginn, SalNumber sonderDauer,
        SalNumber sonderProz, SalNumber sonderBetrag, SalNumber sonderKum, SalNumber art, SalDateTime abgang)
    {
        nAHK = ahk; nSchrottwert = schrott; nWBWert = wbWert; nAfABasis = basis; nAfARest = rest; dtAfABeginn = beginn; dtAfAEnde = ende;
        nNutzdauer = nutzdauer; nAfAMethode = methode; nAfAProz = proz; nSonderRefID = sonderID; dtSonderBeginn = sonderBeginn;
        nSonderDauer = sonderDauer; nSonderProz = sonderProz; nSonderBetrag = sonderBetrag; nSonderKum = sonderKum; nArt = art; dtAbgang = abgang;
    }
}

/// <summary>One fiscal year of a depreciation plan.</summary>
public class fcAnbu_AfAPlanZeile
{
    public SalNumber nJahr = 0, nBuchwertAnfang = 0, nNormalAfA = 0, nSonderAfA = 0, nBuchwertEnde = 0;
}

/// <summary>The depreciation plan of one asset.</summary>
public class fcAnbu_AfAPlan
{
    public SalNumber nBuchungskreis = 0, nInventarRefID = 0, nUnterNr = 0, nArt = 0;
    public SalString sInvNr = "";
    public List<fcAnbu_AfAPlanZeile> Zeilen = new List<fcAnbu_AfAPlanZeile>();

    public void Init(SalNumber bk, SalNumber invRefID, SalString invNr, SalNumber unterNr, SalNumber art)
    {
        nBuchungskreis = bk; nInventarRefID = invRefID; sInvNr = invNr; nUnterNr = unterNr; nArt = art;
        Zeilen.Clear();
    }
}

/// <summary>Assignment of special items (Sonderposten) to an asset; not used by the plans built here.</summary>
public class fcAnbu_SopoZuordnung { }

/// <summary>Computes a depreciation plan from a master record and its normal and special methods.</summary>
public class AnbuAfAPlanErstellen
{
    /// <summary>Result details for special items; not used by the plans built here.</summary>
    public class ErstellenSopoInfo { }

    /// <summary>Fills plan with one line per fiscal year from the start of depreciation until the book value reaches the scrap value
    /// (at most 100 years). Pro rata temporis by months in the first year. False with the reason in sFehler.</summary>
    public bool Erstellen(fcAnbu_AfAPlan plan, SalSqlHandle h, fcAnbu_Stamm stamm, fcAnbu_Stamm stammAlt, SalNumber nAbschluß,
        fcAnbu_AfAMethode normal, fcAnbu_AfAMethode sonder, bool bKalk, fcAnbu_SopoZuordnung sopo, ErstellenSopoInfo info, out SalString sFehler)
    {
        sFehler = "";
        plan.Zeilen.Clear();
        if (stamm.dtAfABeginn.IsNull) { sFehler = BInt.NLSTranslate("Der AfA-Beginn fehlt."); return false; }
        if (normal == null) { sFehler = BInt.NLSTranslate("Die AfA-Methode fehlt."); return false; }
        decimal basis = (decimal)(stamm.nAfABasis != 0 ? stamm.nAfABasis : stamm.nAHK), schrott = (decimal)stamm.nSchrottwert;
        int nd = (int)stamm.nNutzdauer;
        if (normal.ProzStaffel() || normal.GebäudeStaffel()) nd = (int)normal.AfAStaffel.GetND();
        if ((normal.ProzFest() || normal.GebäudeLinear()) && normal.nAfASatz > 0) nd = (int)Math.Round(12 / (decimal)normal.nAfASatz);
        if (nd <= 0 && !normal.GWG()) { sFehler = BInt.NLSTranslate("Die Nutzungsdauer fehlt."); return false; }
        decimal satz = (decimal)(normal.ProzFest() || normal.GebäudeLinear() ? normal.nAfASatz : stamm.nAfAProz);
        SalDateTime gjStart = BVar.Statics.gdtGeschäftsjahresbeginn;
        int jahr = (int)BInt.GlobalErmJahr(stamm.dtAfABeginn);
        int startMonat = gjStart.IsNull ? 1 : (int)gjStart.Month();
        // months of the first fiscal year from the start month on
        int ersteMonate = 12 - (((int)stamm.dtAfABeginn.Month() - startMonat + 12) % 12);
        decimal buchwert = basis, sonderRest = (decimal)stamm.nSonderBetrag;
        if (sonderRest == 0 && stamm.nSonderProz != 0) sonderRest = basis * (decimal)stamm.nSonderProz;
        sonderRest -= (decimal)stamm.nSonderKum;
        int sonderJahr = stamm.dtSonderBeginn.IsNull ? jahr : (int)BInt.GlobalErmJahr(stamm.dtSonderBeginn);
        int sonderJahre = Math.Max(1, (int)Math.Ceiling((decimal)stamm.nSonderDauer / 12));
        int verbraucht = 0;
        for (int i = 0; i < 100 && buchwert > schrott; i++, jahr++)
        {
            int monate = i == 0 ? ersteMonate : 12;
            decimal afa;
            if (normal.GWG()) afa = buchwert - schrott;
            else if (normal.GWGSammel()) afa = (basis - schrott) / 5;
            else if (normal.Degressiv())
            {
                decimal linRest = (nd - verbraucht) > 0 ? (buchwert - schrott) * monate / (nd - verbraucht) : buchwert - schrott;
                afa = Math.Max(buchwert * satz * monate / 12, linRest);
            }
            else if (normal.ProzStaffel() || normal.GebäudeStaffel()) afa = basis * (decimal)normal.AfAStaffel.GetProzent(SalDateTime.Null, i + 1) * monate / 12;
            else if (normal.ProzStamm()) afa = basis * satz * monate / 12;
            else if (normal.ProzRND()) afa = (nd - verbraucht) > 0 ? (buchwert - schrott) * monate / (nd - verbraucht) : buchwert - schrott;
            else afa = (basis - schrott) * monate / nd;
            afa = Math.Min(Math.Round(afa, 2, MidpointRounding.AwayFromZero), buchwert - schrott);
            decimal sAfA = 0;
            if (sonderRest > 0 && jahr >= sonderJahr && jahr < sonderJahr + sonderJahre)
                sAfA = Math.Min(Math.Round(sonderRest / (sonderJahr + sonderJahre - jahr), 2, MidpointRounding.AwayFromZero), buchwert - schrott - afa);
            sonderRest -= sAfA;
            plan.Zeilen.Add(new fcAnbu_AfAPlanZeile { nJahr = jahr, nBuchwertAnfang = buchwert, nNormalAfA = afa, nSonderAfA = sAfA,
                nBuchwertEnde = buchwert - afa - sAfA });
            buchwert -= afa + sAfA;
            verbraucht += monate;
            if (afa + sAfA <= 0) break;
        }
        return true;
    }
}

/// <summary>History of the asset master data (an19_stammhistorie).</summary>
public static class AnbuStammHistorie
{
    /// <summary>Old and new values of one master record; InsertDifferenz logs the fields that changed.</summary>
    public class AnbuStammdatenUeberwachung
    {
        public enum Datenquelle { eFreigegeben, eBuchungskreis }
        static readonly string[] Felder = { "si_afaid", "dec_afa_proz", "si_nutzdauer", "d_afa_beginn" };
        public SalNumber nFirm = 0, nInvRefID = 0;
        public SalString sFeld = "", sAlt = "", sNeu = "", sBenutzer = "";
        public SalDateTime dtAb = SalDateTime.Null;
        readonly string tabelle;
        object[] alt, neu;

        public AnbuStammdatenUeberwachung(SalNumber nInventarRefID, Datenquelle quelle)
        {
            nInvRefID = nInventarRefID;
            tabelle = quelle == Datenquelle.eFreigegeben ? "an19_stamm" : "an19_stamm_bk";
        }

        object[] Lesen(SalSqlHandle h)
        {
            nFirm = BVar.Statics.gnFirmRefID;
            return FiSql.Row(null, "SELECT " + string.Join(", ", Felder) + " FROM " + tabelle + " WHERE i_firmid = :nFirm AND i_inv_refid = :nInvRefID", this);
        }
        public bool GetAlteWerte(SalSqlHandle h) => (alt = Lesen(h)) != null;
        public bool GetNeueWerte(SalSqlHandle h) => (neu = Lesen(h)) != null;

        /// <summary>Inserts a history row per changed field, valid from dtAb. With eAenderung a message names the changes.</summary>
        public bool InsertDifferenz(SalSqlHandle h, SalDateTime dtAbPar, AnbuStammdatenHistorie.MeldungenAnzeigen meldung, AnbuStammdatenHistorie.MeldungDetails details)
        {
            if (alt == null || neu == null) return false;
            dtAb = dtAbPar; sBenutzer = BVar.Statics.gsFibuBenutzer;
            var geändert = new List<string>();
            for (int i = 0; i < Felder.Length; i++)
            {
                sFeld = Felder[i]; sAlt = FiSql.S(alt[i]); sNeu = FiSql.S(neu[i]);
                if (sAlt == sNeu) continue;
                if (!FiSql.Exec(h, "INSERT INTO an19_stammhistorie (i_firmid, i_inv_refid, d_gueltig_ab, c_feld, c_alt, c_neu, dt_geaendert, c_benutzer) "
                    + "VALUES (:nFirm, :nInvRefID, :dtAb, :sFeld, :sAlt, :sNeu, CURRENT_TIMESTAMP, :sBenutzer)", this)) return false;
                geändert.Add(details == AnbuStammdatenHistorie.MeldungDetails.eAusführlich ? sFeld + ": " + sAlt + " -> " + sNeu : (string)sFeld);
            }
            if (meldung == AnbuStammdatenHistorie.MeldungenAnzeigen.eAenderung && geändert.Count > 0)
                BInt.MessageInfo(BInt.NLSStrReplaceX(BInt.NLSTranslate("Geänderte Stammdaten:\r\n##1"), string.Join("\r\n", geändert)));
            return true;
        }
    }

    public static class AnbuStammdatenHistorie
    {
        public enum MeldungenAnzeigen { eKeine, eAenderung, eAktualisierung }
        public enum MeldungDetails { eMassigeArt, eAusführlich }

        /// <summary>If imputed costs were already calculated on or after dtAb, tells the user to reset and recalculate them.</summary>
        public static bool HinweisMeldungFallsKalkKostenZurueckgesetztWerdenSollten(bool bMeldung, SalDateTime dtAb)
        {
            var k = GVar.Statics.gdtAnbu_LetzteKalk;
            if (k.IsNull || dtAb.IsNull || k < dtAb) return false;
            if (bMeldung)
                BInt.MessageInfo(BInt.NLSStrReplaceX(BInt.NLSTranslate("Die kalkulatorischen Kosten wurden bereits bis zum ##1 berechnet.\r\n"
                    + "Bitte setzen Sie die Kalkulation ab dem ##2 zurück und berechnen Sie sie neu."), k.ToString("dd.MM.yyyy") + "~" + dtAb.ToString("dd.MM.yyyy")));
            return true;
        }
    }
}
