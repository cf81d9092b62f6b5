// Stand-in for the runtime library (Pelsaria.PPJ.Runtime): SalString, the SAL String type (Null = empty) and its string functions.
using System;
using System.Globalization;

namespace Pelsaria.PPJ.Runtime
{
    public struct SalString : IComparable
    {
        readonly string s;
        public SalString(string v) { s = v; IsBlob = false; }
        public static readonly SalString Null = new SalString(null), Empty = new SalString("");
        /// <summary>Set when the value holds binary or long data (e.g. a fetched ROWID), so it is bound as such again.</summary>
        public bool IsBlob { get; set; }
        public bool IsNull => string.IsNullOrEmpty(s);
        public string Value => s ?? "";
        public int Length => Value.Length;

        public static implicit operator SalString(string v) => new SalString(v);
        public static implicit operator string(SalString v) => v.Value;
        public static bool operator true(SalString v) => !v.IsNull;
        public static bool operator false(SalString v) => v.IsNull;
        public static bool operator !(SalString v) => v.IsNull;
        public static explicit operator bool(SalString v) => !v.IsNull;
        public static SalString operator +(SalString a, SalString b) => a.Value + b.Value;
        public static SalString operator +(SalString a, string b) => a.Value + b;
        public static SalString operator +(string a, SalString b) => a + b.Value;
        public static bool operator ==(SalString a, SalString b) => a.Value == b.Value;
        public static bool operator !=(SalString a, SalString b) => a.Value != b.Value;
        public static bool operator ==(SalString a, string b) => a.Value == (b ?? "");
        public static bool operator !=(SalString a, string b) => a.Value != (b ?? "");
        public static bool operator ==(string a, SalString b) => (a ?? "") == b.Value;
        public static bool operator !=(string a, SalString b) => (a ?? "") != b.Value;
        public override bool Equals(object o) => o is SalString t ? t.Value == Value : o is string x && x == Value;
        public override int GetHashCode() => Value.GetHashCode();
        public int CompareTo(object o) => string.CompareOrdinal(Value, o?.ToString());
        public override string ToString() => Value;

        static int I(SalNumber n) => (int)n;
        /// <summary>SalStrMidX: n characters from position p (0-based).</summary>
        public SalString Mid(SalNumber p, SalNumber n) { var t = Value; int a = Math.Max(0, I(p)); if (a >= t.Length) return Empty; return t.Substring(a, Math.Max(0, Math.Min(I(n), t.Length - a))); }
        public SalString Left(SalNumber n) => Mid(0, n);
        public SalString Trim() => System.Text.RegularExpressions.Regex.Replace(Value.Trim(), " {2,}", " ");
        public SalNumber Trim(ref SalString target) { target = Trim(); return target.Length; }
        public SalString Replace(SalNumber p, SalNumber n, SalString with) { var t = Value; int a = Math.Max(0, Math.Min(I(p), t.Length)); int k = Math.Max(0, Math.Min(I(n), t.Length - a)); return t.Substring(0, a) + with.Value + t.Substring(a + k); }
        public SalNumber Replace(SalNumber p, SalNumber n, SalString with, ref SalString target) { target = Replace(p, n, with); return target.Length; }
        /// <summary>SalStrScan: position of a pattern (% any run, _ one char), case-insensitive; -1 when absent.</summary>
        public SalNumber Scan(SalString pattern) => Sal.StrScan(this, pattern);
        /// <summary>SalStrToNumber: the leading number of the text, 0 when none. ',' or '.' is the decimal separator; when
        /// both occur, the last one is (the other groups thousands).</summary>
        public SalNumber ToNumber()
        {
            string t = System.Text.RegularExpressions.Regex.Match(Value.Trim(), @"^[-+]?[\d.,]*").Value;
            int dot = t.LastIndexOf('.'), comma = t.LastIndexOf(',');
            char dec = comma > dot ? ',' : dot >= 0 && t.IndexOf('.') == dot ? '.' : ',';
            t = t.Replace(dec == ',' ? "." : ",", "").Replace(dec, '.');
            return decimal.TryParse(t, NumberStyles.Number, CultureInfo.InvariantCulture, out var d) ? d : 0m;
        }
        // Strings passed by number through a message's lParam (SalStrToHandle / SalStrFromHandle)
        static readonly System.Collections.Generic.List<string> handles = new System.Collections.Generic.List<string>();
        public SalNumber ToHandle() { handles.Add(Value); return handles.Count; }
        public static SalString FromHandle(SalNumber h) { int i = (int)h - 1; return i >= 0 && i < handles.Count ? handles[i] : Null; }
    }

    /// <summary>The SalString functions on plain strings (code calls them on a control's Text).</summary>
    public static class SalStringExtensions
    {
        public static SalString Left(this string s, SalNumber n) => new SalString(s).Left(n);
        public static SalNumber Scan(this string s, SalString pattern) => new SalString(s).Scan(pattern);
        public static SalNumber ToNumber(this string s) => new SalString(s).ToNumber();
    }
}
