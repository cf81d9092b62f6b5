// Stand-in for the runtime library (Pelsaria.PPJ.Runtime): SalBoolean, the SAL Boolean type over bool.
namespace Pelsaria.PPJ.Runtime
{
    public struct SalBoolean
    {
        readonly bool b;
        public SalBoolean(bool v) { b = v; }
        public static readonly SalBoolean True = new SalBoolean(true), False = new SalBoolean(false);
        public static implicit operator SalBoolean(bool v) => new SalBoolean(v);
        public static implicit operator bool(SalBoolean v) => v.b;
        public static implicit operator SalBoolean(SalNumber n) => new SalBoolean((bool)n);
        public static implicit operator SalNumber(SalBoolean v) => v.b ? 1 : 0;
        public static bool operator true(SalBoolean v) => v.b;
        public static bool operator false(SalBoolean v) => !v.b;
        public static SalBoolean operator !(SalBoolean v) => !v.b;
        // no & | of its own: "b && n" uses SalNumber's, "b1 && b2" the bool ones
        public static bool operator ==(SalBoolean a, SalBoolean b) => a.b == b.b;
        public static bool operator !=(SalBoolean a, SalBoolean b) => a.b != b.b;
        public static bool operator ==(SalBoolean a, bool b) => a.b == b;
        public static bool operator !=(SalBoolean a, bool b) => a.b != b;
        public static bool operator ==(SalBoolean a, int b) => (a.b ? 1 : 0) == b;
        public static bool operator !=(SalBoolean a, int b) => (a.b ? 1 : 0) != b;
        public override bool Equals(object o) => o is SalBoolean t && t.b == b;
        public override int GetHashCode() => b.GetHashCode();
        public override string ToString() => b ? "1" : "0";
    }
}
