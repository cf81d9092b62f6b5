// Stand-in for the runtime library (Pelsaria.PPJ.Runtime.Sql): ISqlBindable, WhenSqlErrorHandler, SalSqlError and the
// conversions between SAL values and database values.
using System;
using System.Globalization;
using Npgsql;
using NpgsqlTypes;

namespace Pelsaria.PPJ.Runtime.Sql
{
    /// <summary>A window (data field, column's context-row cell ...) that can be a bind variable.</summary>
    public interface ISqlBindable { object GetBindValue(); void SetBindValue(object value); }

    /// <summary>A "When SqlError" block: gets the failing handle; its result is what the failing call returns.</summary>
    public delegate SalBoolean WhenSqlErrorHandler(SalSqlHandle hSql);

    /// <summary>A failed statement, as passed to SalApplication.OnSqlError.</summary>
    public class SalSqlError
    {
        public SalSqlHandle Handle;
        /// <summary>The PostgreSQL SQLSTATE (e.g. "23505") and its message.</summary>
        public string SqlState, ErrorText, Statement;
        /// <summary>A SQLBase-like error number for the SQLSTATE classes the code tests (805 duplicate key, 1 other).</summary>
        public SalNumber Error;
        /// <summary>What the failing call returns (set by the error handler).</summary>
        public SalNumber Return = false;
        public override string ToString() => $"SQL error {SqlState}: {ErrorText}\n{Statement}";
    }

    static class SqlValues
    {
        /// <summary>A SAL value (or plain .NET value) as a command parameter: numbers numeric, dates timestamp, strings
        /// untyped (the server infers the type, as with a literal; asText types them as text). Null and "" are NULL.</summary>
        public static NpgsqlParameter ToDb(string name, object v, bool asText)
        {
            if (v is SalBoolean sb) v = sb ? 1m : 0m;
            if (v is bool b) v = b ? 1m : 0m;
            if (v is SalWindowHandle h) v = h.ToNumber();
            if (v is int || v is long || v is short || v is double || v is float) v = Convert.ToDecimal(v);
            var t = asText ? NpgsqlDbType.Text : NpgsqlDbType.Unknown;
            object x = v;
            switch (v)
            {
                case SalNumber n: t = NpgsqlDbType.Numeric; x = n.IsNull ? (object)DBNull.Value : n.Value; break;
                case decimal m: t = NpgsqlDbType.Numeric; break;
                case SalDateTime d: t = NpgsqlDbType.Timestamp; x = d.IsNull ? (object)DBNull.Value : d.Value; break;
                case DateTime d: t = NpgsqlDbType.Timestamp; break;
                case SalString s: x = s.IsNull ? (object)DBNull.Value : s.Value; break;
                case null: x = DBNull.Value; break;
                case string s: x = s.Length == 0 ? (object)DBNull.Value : s; break;
                default: x = Convert.ToString(v, CultureInfo.InvariantCulture); break;
            }
            return new NpgsqlParameter(name, t) { Value = x };
        }

        /// <summary>A database value converted to the type of the target (SAL types, plain .NET types, or left as is for object).</summary>
        public static object ToSal(object v, Type t)
        {
            if (v is DBNull) v = null;
            if (t == typeof(SalNumber)) return v == null ? SalNumber.Null : v is string s ? new SalString(s).ToNumber() : v is bool b ? (SalNumber)b : (SalNumber)Convert.ToDecimal(v, CultureInfo.InvariantCulture);
            if (t == typeof(SalString)) return (SalString)Text(v);
            if (t == typeof(string)) return Text(v);
            if (t == typeof(SalDateTime)) return v == null ? SalDateTime.Null : v is DateTime d ? (SalDateTime)d : SalDateTime.Parse(Text(v));
            if (t == typeof(SalBoolean)) return (SalBoolean)(v != null && (v is bool b2 ? b2 : v is string s2 ? s2 != "" && s2 != "0" : Convert.ToDecimal(v) != 0));
            if (v == null) return t.IsValueType && Nullable.GetUnderlyingType(t) == null ? Activator.CreateInstance(t) : null;
            var u = Nullable.GetUnderlyingType(t) ?? t;
            if (u == typeof(object) || u.IsInstanceOfType(v)) return v;
            return Convert.ChangeType(v, u, CultureInfo.InvariantCulture);
        }

        static string Text(object v)
        {
            switch (v)
            {
                case null: return "";
                case decimal m: return m.ToString(CultureInfo.InvariantCulture);
                case double f: return f.ToString(CultureInfo.InvariantCulture);
                case DateTime d: return ((SalDateTime)d).ToString();
                case byte[] b: return Convert.ToBase64String(b);
                default: return Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }
    }
}
