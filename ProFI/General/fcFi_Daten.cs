// Pelsaria.ProFI.General: small data classes of the Fibu: parameters, account kinds, amounts, voucher dates, number lists.
using System;
using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;
using BInt = Pelsaria.ProFI.Basis.Int;

namespace Pelsaria.ProFI.General;

/// <summary>Kinds of a period balance run (fcFi_PerSaldo.Abgleich, fcFi_JahrAbschluß); numbers, as callers cast them to SalNumber.</summary>
public static class FI_PeriodenSaldo
{
    /// <summary>own currency and euro from the booking lines</summary>
    public const int FIBElegE = 1;
    /// <summary>own currency and euro, after euro values were filled in</summary>
    public const int FI_PERODENSALDO_I = 2;
    /// <summary>euro columns only</summary>
    public const int FI_PERIODENSALDO_EURO = 3;
    /// <summary>own currency and euro columns</summary>
    public const int FI_PERIODENSALDO_JEUEROOHNÖKOREU = 4;
}

/// <summary>The firm's Fibu parameters (fibu_einstellung): a number and a text per parameter number.</summary>
public class fcFi_EinPara
{
    public SalArray<SalNumber> naParameter = new SalArray<SalNumber>();
    public SalArray<SalString> saParameter2 = new SalArray<SalString>();

    public SalNumber GetNumber(SalNumber nNr) => naParameter[(int)nNr];

    public bool Laden()
    {
        var l = FiSql.Rows(null, "SELECT si_nr, dec_wert, c_wert FROM fibu_einstellung WHERE i_firm_refid = :nFirm", new FiSql.P());
        if (l == null) return false;
        naParameter = new SalArray<SalNumber>(); saParameter2 = new SalArray<SalString>();
        foreach (var r in l)
        {
            int i = (int)FiSql.N(r[0]);
            naParameter[i] = FiSql.N(r[1]);
            saParameter2[i] = FiSql.S(r[2]);
        }
        return true;
    }
}

/// <summary>Kinds of accounts (fibu_konto.i_kennung) and their names.</summary>
public class fcFi_KtoKennung
{
    static readonly Dictionary<int, string> Namen = new Dictionary<int, string>
    {
        { -1, "Debitoren" }, { -2, "Kreditoren" }, { 7, "Spesen und Gebühren" }, { 4096, "Skontokonten" },
        { 65536, "Währungsgewinnkonten" }, { 131072, "Währungsverlustkonten" }
    };
    public SalString GetBeschreibung(SalNumber n) => Namen.TryGetValue((int)n, out var s) ? BInt.NLSTranslate(s) : (SalString)((int)n).ToString();
}

/// <summary>An amount in foreign currency, own currency and euro.</summary>
public class fcFi_dsBetrag
{
    public SalNumber nFre = 0, nEig = 0, nEur = 0;
    public SalString sWährung = "";
    public SalNumber Fremd => nFre;
    public SalNumber Eigen => nEig;
    public SalNumber Euro => nEur;
    public void Clear() { nFre = 0; nEig = 0; nEur = 0; sWährung = ""; }
}

/// <summary>Date of a voucher: fiscal year, calendar month (absolute period), relative period and calendar year.</summary>
public class fcFi_dsBelegDat
{
    public SalNumber nGeJahr = 0, nAbsPeriode = 0, nRelPeriode = 0, nJahr = 0;
    public SalDateTime dtBeleg = SalDateTime.Null;
    public void Clear() { nGeJahr = 0; nAbsPeriode = 0; nRelPeriode = 0; nJahr = 0; dtBeleg = SalDateTime.Null; }

    /// <summary>From nGeJahr and nAbsPeriode: the relative period, the calendar year and the first day of the period.</summary>
    public void Komplettiere()
    {
        nRelPeriode = Int.FiPeriode_GetRel(nAbsPeriode);
        nJahr = BInt.GlobalErmKalenderjahr(nGeJahr, nRelPeriode);
        SalDateTime dt = SalDateTime.Null;
        dtBeleg = Int.FiPeriode_Datum(nJahr, nAbsPeriode, 0, ref dt) ? dt : SalDateTime.Null;
    }
}

/// <summary>A list of numbers (voucher ids, selected actions); 0-based.</summary>
public class fcFi_ListNum : Pelsaria.ProFI.Basis.clsGlobalNumberList
{
}
