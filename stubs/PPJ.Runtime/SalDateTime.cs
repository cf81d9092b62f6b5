// Stand-in for the runtime library (Pelsaria.PPJ.Runtime): SalDateTime, the SAL Date/Time type (Null = no value), day arithmetic and pictures.
using System;
using System.Globalization;

namespace Pelsaria.PPJ.Runtime
{
    public struct SalDateTime : IComparable
    {
        readonly DateTime? d;
        public SalDateTime(DateTime v) { d = v; }
        public SalDateTime(int y, int m, int day) { d = new DateTime(y, m, day); }
        public static readonly SalDateTime Null = default;
        public static SalDateTime Current => DateTime.Now;
        public bool IsNull => d == null;
        public DateTime Value => d ?? DateTime.MinValue;

        public static implicit operator SalDateTime(DateTime v) => new SalDateTime(v);
        public static implicit operator SalDateTime(DateTime? v) => v.HasValue ? new SalDateTime(v.Value) : Null;
        public static explicit operator DateTime(SalDateTime v) => v.Value;
        public static implicit operator bool(SalDateTime v) => !v.IsNull;
        public static implicit operator SalBoolean(SalDateTime v) => !v.IsNull;
        public static bool operator true(SalDateTime v) => !v.IsNull;
        public static bool operator false(SalDateTime v) => v.IsNull;
        public static bool operator !(SalDateTime v) => v.IsNull;
        // for "dt1 || dt2" and "dt1 && dt2" as tests of having values
        public static SalDateTime operator |(SalDateTime a, SalDateTime b) => a.IsNull ? b : a;
        public static SalDateTime operator &(SalDateTime a, SalDateTime b) => a.IsNull ? a : b;
        /// <summary>Adds days (fractions are parts of a day); Null stays Null.</summary>
        public static SalDateTime operator +(SalDateTime a, SalNumber days) => a.IsNull ? Null : (SalDateTime)a.Value.AddDays((double)days.Value);
        public static SalDateTime operator -(SalDateTime a, SalNumber days) => a + (-days);
        /// <summary>Difference in days.</summary>
        public static SalNumber operator -(SalDateTime a, SalDateTime b) => a.IsNull || b.IsNull ? SalNumber.Null : (SalNumber)(decimal)(a.Value - b.Value).TotalDays;
        // Null equals only Null; an order comparison with Null is FALSE (so loops over Null dates end)
        static int C(SalDateTime a, SalDateTime b) => a.IsNull ? (b.IsNull ? 0 : -1) : b.IsNull ? 1 : a.Value.CompareTo(b.Value);
        static bool Both(SalDateTime a, SalDateTime b) => !a.IsNull && !b.IsNull;
        public static bool operator ==(SalDateTime a, SalDateTime b) => C(a, b) == 0;
        public static bool operator !=(SalDateTime a, SalDateTime b) => C(a, b) != 0;
        public static bool operator <(SalDateTime a, SalDateTime b) => Both(a, b) && C(a, b) < 0;
        public static bool operator >(SalDateTime a, SalDateTime b) => Both(a, b) && C(a, b) > 0;
        public static bool operator <=(SalDateTime a, SalDateTime b) => Both(a, b) && C(a, b) <= 0;
        public static bool operator >=(SalDateTime a, SalDateTime b) => Both(a, b) && C(a, b) >= 0;
        public override bool Equals(object o) => o is SalDateTime t && C(this, t) == 0;
        public override int GetHashCode() => d.GetHashCode();
        public int CompareTo(object o) => C(this, o is SalDateTime t ? t : Null);

        public SalNumber Year() => IsNull ? SalNumber.Null : Value.Year;
        public SalNumber Month() => IsNull ? SalNumber.Null : Value.Month;
        public SalDateTime MonthBegin() => IsNull ? Null : new SalDateTime(Value.Year, Value.Month, 1);

        /// <summary>Default text: the local short date (with time when there is one).</summary>
        public override string ToString() => IsNull ? "" : Value.TimeOfDay == TimeSpan.Zero ? Value.ToString("d") : Value.ToString("G");
        /// <summary>Formats with a SAL picture: yyyy yy MMMM MMM MM dd, hhhh (24-hour) hh (12-hour) mm ss AMPM; other
        /// characters stand as they are.</summary>
        public SalString ToString(SalString picture)
        {
            if (IsNull) return "";
            if (picture.Length == 0) return ToString();
            string p = picture.Value.Replace("hhhh", "HH").Replace("AMPM", "tt");
            var f = (DateTimeFormatInfo)CultureInfo.CurrentCulture.DateTimeFormat.Clone();
            f.DateSeparator = "/"; f.TimeSeparator = ":";
            return Value.ToString(p, f);
        }
        /// <summary>Reads a date from text (SalStrToDate): local short dates, ISO dates and SAL "yyyy-MM-dd-HH.mm.ss" stamps.</summary>
        public static SalDateTime Parse(string t)
        {
            t = (t ?? "").Trim();
            if (t.Length == 0) return Null;
            string[] f = { "yyyy-MM-dd-HH.mm.ss.ffffff", "yyyy-MM-dd-HH.mm.ss", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd", "dd.MM.yyyy", "dd.MM.yy", "d.M.yyyy", "d.M.yy", "dd.MM.yyyy HH:mm:ss" };
            if (DateTime.TryParseExact(t, f, CultureInfo.InvariantCulture, DateTimeStyles.None, out var r)) return r;
            if (DateTime.TryParse(t, CultureInfo.CurrentCulture, DateTimeStyles.None, out r)) return r;
            return Null;
        }
    }
}
