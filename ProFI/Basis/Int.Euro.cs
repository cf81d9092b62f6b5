// Pelsaria.ProFI.Basis.Int, euro part: the fixed euro rates of the participating currencies (table fibu_eurokurs) and the conversions.
using System;
using System.Collections.Generic;
using System.Linq;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.ProFI.Basis
{
    public partial class Int
    {
        public class EuroKurs { public string Währung; public decimal Kurs; public bool Teilnehmer; public DateTime? Ab, Bis; }
        static List<EuroKurs> euroKurse;

        /// <summary>The rows of fibu_eurokurs (currency, units per euro, EWS participant, valid from/to), read once.</summary>
        public static List<EuroKurs> EuroKurse()
        {
            if (euroKurse != null) return euroKurse;
            var l = new List<EuroKurs>();
            var h = new Pelsaria.PPJ.Runtime.Sql.SalSqlHandle();
            if (h.Connect() && h.PrepareAndExecute("SELECT c_waehrung, dec_kurs, si_teilnehmer, d_ab, d_bis FROM fibu_eurokurs ORDER BY c_waehrung"))
            {
                SalNumber n = 0;
                while (h.FetchNext(ref n))
                    l.Add(new EuroKurs { Währung = S(h.GetColumnValue(0)), Kurs = (decimal)N(h.GetColumnValue(1)), Teilnehmer = N(h.GetColumnValue(2)) != 0,
                        Ab = h.GetColumnValue(3) as DateTime?, Bis = h.GetColumnValue(4) as DateTime? });
                h.Disconnect();
                euroKurse = l;
            }
            return l;
        }

        static decimal? Kurs(string w, SalDateTime dt)
        {
            if ((w ?? "").Trim() == "EUR") return 1m;
            var k = EuroKurse().FirstOrDefault(x => x.Währung == (w ?? "").Trim());
            return k == null || k.Kurs == 0 ? (decimal?)null : k.Kurs;
        }

        /// <summary>Fills from index 1 the euro currencies (code, participant flag, from, to); sWährung: the firm's currency, nTeilnehmer: the number
        /// of currencies filled (the last index: the callers end their scan of the arrays by setting the index to it).</summary>
        public static bool EuroInfo(ref SalString sWährung, ref SalNumber nTeilnehmer, SalArray<SalString> sa, SalArray<SalNumber> na, SalArray<SalDateTime> dt1, SalArray<SalDateTime> dt2)
        {
            var l = EuroKurse();
            sWährung = Var.Statics.gsFirmaWährung;
            nTeilnehmer = l.Count;
            int i = 1;
            foreach (var k in l)
            {
                sa[i] = k.Währung; na[i] = k.Teilnehmer ? 1 : 0;
                dt1[i] = k.Ab.HasValue ? (SalDateTime)k.Ab.Value : SalDateTime.Null;
                dt2[i] = k.Bis.HasValue ? (SalDateTime)k.Bis.Value : SalDateTime.Null;
                i++;
            }
            sa[i] = "";
            return l.Count > 0;
        }

        /// <summary>Euro cents.</summary>
        public static SalNumber __EuroRunde(SalNumber n) => Math.Round((decimal)n, 2, MidpointRounding.AwayFromZero);

        /// <summary>An amount in the firm's currency sWährung in euro (nEur); false when the rate is unknown.</summary>
        public static bool EuroEigenBetrag(SalString sWährung, SalDateTime dt, SalNumber n1, SalNumber n2, ref SalNumber nFre, SalNumber nEig, ref SalNumber nEur)
        {
            decimal? k = Kurs(sWährung, dt);
            if (k == null) return false;
            nEur = __EuroRunde((decimal)nEig / k.Value);
            return true;
        }

        /// <summary>A foreign amount in sWährung in the firm's currency (nEig) and in euro (nEur); false when a rate is unknown.</summary>
        public static bool EuroFremdBetrag(SalString sWährung, SalDateTime dt, SalNumber n1, SalNumber n2, SalNumber nFre, ref SalNumber nEig, ref SalNumber nEur)
        {
            decimal? k = Kurs(sWährung, dt), kf = Kurs(Var.Statics.gsFirmaWährung, dt);
            if (k == null || kf == null) return false;
            decimal eur = (decimal)nFre / k.Value;
            nEur = __EuroRunde(eur);
            nEig = __EuroRunde(eur * kf.Value);
            return true;
        }

        /// <summary>Is the firm's own currency the euro in fiscal year nJahr / on date dt?</summary>
        public static bool FiIsEuroHauswährung(SalNumber nJahr, SalDateTime dt)
        {
            if ((string)Var.Statics.gsFirmaWährung == "EUR" && Var.Statics.gdtFirmaInEuro.IsNull) return true;
            if (Var.Statics.gdtFirmaInEuro.IsNull) return false;
            if (!dt.IsNull) return (DateTime)dt >= (DateTime)Var.Statics.gdtFirmaInEuro;
            return !nJahr.IsNull && nJahr >= GlobalErmJahr(Var.Statics.gdtFirmaInEuro);
        }
    }
}
