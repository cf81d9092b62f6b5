// Stand-in for the runtime library (Pelsaria.PPJ.Runtime): SalNumber, the SAL Number type over decimal (with Null).
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime
{
    public struct SalNumber : IComparable
    {
        readonly decimal v; readonly bool isNull;
        readonly sbyte truth;   // set by &: its truth is "both operands nonzero", so that "a && b" stays logical
        public SalNumber(decimal d) { v = d; isNull = false; truth = 0; }
        SalNumber(bool n) { v = 0; isNull = n; truth = 0; }
        SalNumber(decimal d, bool t) { v = d; isNull = false; truth = (sbyte)(t ? 1 : -1); }
        bool T => truth != 0 ? truth > 0 : v != 0;
        public static readonly SalNumber Null = new SalNumber(true), False = 0;
        public bool IsNull => isNull;
        public decimal Value => v;

        public static implicit operator SalNumber(int i) => new SalNumber(i);
        public static implicit operator SalNumber(long i) => new SalNumber(i);
        public static implicit operator SalNumber(decimal d) => new SalNumber(d);
        public static implicit operator SalNumber(double d) => new SalNumber((decimal)d);
        public static implicit operator SalNumber(bool b) => new SalNumber(b ? 1 : 0);
        public static implicit operator SalNumber(DialogResult r) => new SalNumber((int)r);
        public static explicit operator int(SalNumber n) => (int)n.v;
        public static explicit operator decimal(SalNumber n) => n.v;
        public static explicit operator bool(SalNumber n) => n.T;

        public static bool operator true(SalNumber n) => n.T;
        public static bool operator false(SalNumber n) => !n.T;
        public static SalBoolean operator !(SalNumber n) => !n.T;
        /// <summary>SAL's & and | are bitwise (brand & 255, rights & 0x400000); && and || are the logical ones.</summary>
        /// <summary>Bitwise AND (as SAL's &amp;); as a condition (C#'s "a &amp;&amp; b") it is true when both are nonzero.</summary>
        public static SalNumber operator &(SalNumber a, SalNumber b) => new SalNumber((long)a.v & (long)b.v, a.T && b.T);
        public static SalNumber operator |(SalNumber a, SalNumber b) => (long)a.v | (long)b.v;
        public static SalNumber operator +(SalNumber a, SalNumber b) => a.v + b.v;
        public static SalNumber operator -(SalNumber a, SalNumber b) => a.v - b.v;
        public static SalNumber operator *(SalNumber a, SalNumber b) => a.v * b.v;
        public static SalNumber operator /(SalNumber a, SalNumber b) => b.v == 0 ? Null : (SalNumber)(a.v / b.v);
        public static SalNumber operator -(SalNumber a) => -a.v;
        public static SalNumber operator ++(SalNumber a) => a.v + 1;
        public static SalNumber operator --(SalNumber a) => a.v - 1;
        public static bool operator ==(SalNumber a, SalNumber b) => a.isNull == b.isNull && a.v == b.v;
        public static bool operator !=(SalNumber a, SalNumber b) => !(a == b);
        public static bool operator <(SalNumber a, SalNumber b) => a.v < b.v;
        public static bool operator >(SalNumber a, SalNumber b) => a.v > b.v;
        public static bool operator <=(SalNumber a, SalNumber b) => a.v <= b.v;
        public static bool operator >=(SalNumber a, SalNumber b) => a.v >= b.v;

        public override bool Equals(object o) => o is SalNumber n && n == this;
        public override int GetHashCode() => v.GetHashCode();
        public int CompareTo(object o) => v.CompareTo(o is SalNumber n ? n.v : Convert.ToDecimal(o));
        /// <summary>Plain digits (no trailing zeros) with '.' as separator (also used when a number is pasted into SQL text); Null gives "".</summary>
        public override string ToString() => isNull ? "" : v.ToString("0.############################", CultureInfo.InvariantCulture);
        /// <summary>Text with the given number of decimals (SalNumberToStr), local decimal separator.</summary>
        public SalString ToString(SalNumber decimals) => isNull ? "" : Math.Round(v, Math.Max(0, (int)decimals), MidpointRounding.AwayFromZero).ToString("F" + Math.Max(0, (int)decimals));
        public SalNumber Abs() => Math.Abs(v);
        public SalNumber Round(SalNumber dec) => Math.Round(v, (int)dec, MidpointRounding.AwayFromZero);
        public static SalNumber Min(SalNumber a, SalNumber b) => Math.Min(a.v, b.v);
        public static SalNumber Max(SalNumber a, SalNumber b) => Math.Max(a.v, b.v);
        public SalNumber LowWord() => (long)v & 0xFFFF;
        public SalNumber HighWord() => ((long)v >> 16) & 0xFFFF;
        public SalWindowHandle ToWindowHandle() => SalWindowHandle.FromNumber(this);
    }
}
