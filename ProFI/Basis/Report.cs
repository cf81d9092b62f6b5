// Pelsaria.ProFI.Basis: clsRSDataRecord, a record that RS* hand on to the report engine (stubs/PPJ.Runtime/Report.cs).
using System.Collections.Generic;
using System.Linq;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.ProFI.Basis
{
    /// <summary>A record of the report: type, length and numbered character fields.</summary>
    public class clsRSDataRecord
    {
        public int nTyp, nLänge;
        readonly SortedDictionary<int, int> längen = new SortedDictionary<int, int>();
        readonly Dictionary<int, string> werte = new Dictionary<int, string>();
        public bool Create(SalNumber nTyp, SalNumber nLänge, SalNumber nFelder)
        {
            this.nTyp = (int)nTyp; this.nLänge = (int)nLänge; längen.Clear(); werte.Clear();
            for (int i = 1; i <= (int)nFelder; i++) längen[i] = 0;
            return nFelder > 0;
        }
        public bool DefineFirstField(SalNumber nFeld, SalNumber nLänge) { längen[(int)nFeld] = (int)nLänge; return true; }
        /// <summary>Field nFeld follows field nFeld-nAbstand, nLänge long.</summary>
        public bool DefineFieldOnPrec(SalNumber nFeld, SalNumber nAbstand, SalNumber nLänge) { längen[(int)nFeld] = (int)nLänge; return true; }
        public bool SetCharField(SalNumber nFeld, SalString s)
        {
            if (!längen.TryGetValue((int)nFeld, out int l)) return false;
            string v = (string)s; werte[(int)nFeld] = l > 1 && v.Length > l - 1 ? v.Substring(0, l - 1) : v;
            return true;
        }
        /// <summary>The record as one line: its fields separated by " | ".</summary>
        public string Zeile() => string.Join(" | ", längen.Keys.Select(k => werte.TryGetValue(k, out var v) ? v : ""));
    }
}
