// Stand-in for the runtime library (Pelsaria.PPJ.Runtime.Sql): SalSqlHandle, a SAL SQL cursor on PostgreSQL (Npgsql).
// All handles share one connection and one transaction (a commit on one commits all, SQLBase style); a SELECT's rows are
// read in full at Execute, so result sets stay usable across commits. ":name" binds are read at Execute from the
// SalContext in force, the INTO list is taken out of the statement and written by FetchNext.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace Pelsaria.PPJ.Runtime.Sql
{
    public sealed class SalSqlHandle
    {
        /// <summary>The handle that is not connected: every call on it fails (returns FALSE) without an error.</summary>
        public static readonly SalSqlHandle Null = new SalSqlHandle();
        bool connected;
        string sql;
        object varSetup;                       // window named by VarSetup: bind scope when no SalContext is in force
        List<object[]> rows;                   // the result set of the last SELECT
        int pos;                               // next row to fetch
        object[] current;
        string[] into;                         // INTO names of the executed statement
        SalContext.Ref[] intoRefs;
        long modified;
        public SalSqlError LastError { get; private set; }
        /// <summary>Whether the last executed statement had an INTO list.</summary>
        public bool HasInto => into != null && into.Length > 0;

        public bool IsNull => !connected;
        public bool IsConnected => connected;
        static bool N(SalSqlHandle h) => ReferenceEquals(h, null) || !h.connected;
        public static bool operator true(SalSqlHandle h) => !N(h);
        public static bool operator false(SalSqlHandle h) => N(h);
        public static bool operator !(SalSqlHandle h) => N(h);
        public static explicit operator bool(SalSqlHandle h) => !N(h);
        public static bool operator ==(SalSqlHandle a, SalSqlHandle b) => N(a) ? N(b) : ReferenceEquals(a, b);
        public static bool operator !=(SalSqlHandle a, SalSqlHandle b) => !(a == b);
        public override bool Equals(object o) => o is SalSqlHandle h && h == this;
        public override int GetHashCode() => 0;

        // ---------------- the shared connection and transaction ----------------
        static NpgsqlConnection conn;
        static NpgsqlTransaction tx;
        static int handles;
        static NpgsqlConnection Conn()
        {
            if (conn == null || conn.State != System.Data.ConnectionState.Open)
            {
                conn?.Dispose(); tx = null;
                conn = new NpgsqlConnection(Sql.ConnectionString);
                conn.Open();
            }
            return conn;
        }
        static NpgsqlTransaction Tx() => tx ?? (tx = Conn().BeginTransaction());

        /// <summary>Connects this handle to Sql.Database (shared connection); FALSE on failure.</summary>
        public SalBoolean Connect()
        {
            if (ReferenceEquals(this, Null)) return false;
            if (connected) return true;
            try { Conn(); connected = true; handles++; return true; }
            catch (Exception e) { return Fail(e, null); }
        }
        /// <summary>Disconnects; the last handle to go commits and closes the connection.</summary>
        public SalBoolean Disconnect()
        {
            if (!connected) return false;
            connected = false; rows = null; current = null; sql = null;
            if (--handles <= 0) { handles = 0; try { tx?.Commit(); } catch (Exception) { } tx = null; conn?.Dispose(); conn = null; }
            return true;
        }
        /// <summary>At the end of the application: rolls back what is not committed and closes the connection
        /// (handles still connected reopen it on their next statement).</summary>
        internal static void EndApplication()
        {
            try { tx?.Rollback(); } catch (Exception) { }
            tx = null; conn?.Dispose(); conn = null;
        }
        public SalBoolean Commit(WhenSqlErrorHandler when = null)
        {
            if (!connected) return false;
            try { tx?.Commit(); tx = null; return true; } catch (Exception e) { tx = null; return Fail(e, when); }
        }
        public SalBoolean Rollback(WhenSqlErrorHandler when = null)
        {
            if (!connected) return false;
            try { tx?.Rollback(); tx = null; return true; } catch (Exception e) { tx = null; return Fail(e, when); }
        }
        /// <summary>Names the window whose variables the binds use when no SalContext is in force.</summary>
        public SalNumber VarSetup(object window) { varSetup = window; return connected ? 1 : 0; }

        // ---------------- statements ----------------
        public SalBoolean Prepare(SalString statement, WhenSqlErrorHandler when = null)
        {
            if (!connected) return false;
            sql = statement.Value; rows = null; current = null;
            return true;
        }
        public SalBoolean PrepareAndExecute(SalString statement, WhenSqlErrorHandler when = null) => Prepare(statement, when) && Execute(when);

        /// <summary>Runs the prepared statement with the binds' current values; a SELECT's rows are read in full.</summary>
        public SalBoolean Execute(WhenSqlErrorHandler when = null)
        {
            if (!connected || sql == null) return false;
            rows = null; current = null; pos = 0; modified = 0;
            try
            {
                var names = new List<string>();
                string text = Parse(sql, names, out into);
                intoRefs = new SalContext.Ref[into.Length];
                for (int i = 0; i < into.Length; i++) intoRefs[i] = SalContext.Resolve(into[i], varSetup);
                var values = new object[names.Count];
                for (int i = 0; i < names.Count; i++)
                {
                    var r = SalContext.Resolve(names[i], varSetup);
                    if (r == null) throw new InvalidOperationException("Unknown bind variable :" + names[i]);
                    values[i] = r.Get();
                }
                // a SELECT outside a pending transaction runs on its own (it holds no locks afterwards); other
                // statements open the shared transaction, which stays open until a Commit or Rollback
                var t = tx == null && Regex.IsMatch(text, @"^\s*(SELECT|WITH)\b", RegexOptions.IgnoreCase) ? null : Tx();
                // untyped strings first; where the server cannot infer a type (":s IS NULL") once more as text
                for (int pass = 0; ; pass++)
                    using (var cmd = new NpgsqlCommand(text, Conn(), t))
                    {
                        for (int i = 0; i < values.Length; i++) cmd.Parameters.Add(SqlValues.ToDb("p" + i, values[i], pass > 0));
                        t?.Save("sal");
                        try
                        {
                            using (var rd = cmd.ExecuteReader())
                            {
                                if (rd.FieldCount > 0)
                                {
                                    rows = new List<object[]>();
                                    // CHAR(n) comes padded; SQLBase gave the text without the trailing blanks
                                    var pad = Enumerable.Range(0, rd.FieldCount).Where(i => rd.GetDataTypeName(i).StartsWith("character(")).ToArray();
                                    while (rd.Read())
                                    {
                                        var row = new object[rd.FieldCount]; rd.GetValues(row);
                                        foreach (int i in pad) if (row[i] is string x) row[i] = x.TrimEnd(' ');
                                        rows.Add(row);
                                    }
                                }
                                rd.Close();
                                modified = Math.Max(0, rd.RecordsAffected);
                            }
                            t?.Release("sal");
                            break;
                        }
                        catch (Exception e)
                        {
                            t?.Rollback("sal");
                            if (pass > 0 || !(e is PostgresException pe && pe.SqlState == "42P18")) throw;
                        }
                    }
                return true;
            }
            catch (Exception e) { return Fail(e, when); }
        }

        /// <summary>Writes the next row into the INTO variables; nInd = 0 (FETCH_Ok) or 1 (FETCH_EOF, returns FALSE).</summary>
        public SalBoolean FetchNext(ref SalNumber nInd, WhenSqlErrorHandler when = null)
        {
            nInd = 1;
            if (!connected || rows == null || pos >= rows.Count) { current = null; return false; }
            current = rows[pos++];
            try
            {
                for (int i = 0; i < into.Length && i < current.Length; i++)
                {
                    var r = intoRefs[i] ?? (intoRefs[i] = SalContext.Resolve(into[i], varSetup));
                    if (r == null) throw new InvalidOperationException("Unknown INTO variable :" + into[i]);
                    if (r.Set == null) throw new InvalidOperationException("INTO variable :" + into[i] + " cannot be written");
                    r.Set(SqlValues.ToSal(current[i], r.Type ?? typeof(object)));
                }
            }
            catch (Exception e) { return Fail(e, when); }
            nInd = 0;
            return true;
        }
        /// <summary>Fetches the next row; returns the fetch indicator (0 = row, 1 = end).</summary>
        public SalNumber FetchNext() { SalNumber n = 1; FetchNext(ref n); return n; }

        /// <summary>Rows changed by the last INSERT/UPDATE/DELETE.</summary>
        public SalNumber GetModifiedRows() => modified;
        public SalBoolean GetModifiedRows(ref SalNumber n) { n = modified; return connected; }
        /// <summary>Rows in the last SELECT's result set.</summary>
        public SalNumber GetResultSetCount() => rows?.Count ?? 0;
        public SalBoolean GetResultSetCount(ref SalNumber n) { n = GetResultSetCount(); return rows != null; }
        /// <summary>Columns of the current result set, and the fetched row's values (DBNull for NULL).</summary>
        public int ColumnCount => current?.Length ?? (rows != null && rows.Count > 0 ? rows[0].Length : 0);
        public object GetColumnValue(int i) => current != null && i >= 0 && i < current.Length ? current[i] : DBNull.Value;

        SalBoolean Fail(Exception e, WhenSqlErrorHandler when)
        {
            var pe = e as PostgresException;
            var err = new SalSqlError
            {
                Handle = this, Statement = sql, SqlState = pe?.SqlState ?? "", ErrorText = pe?.MessageText ?? e.Message,
                Error = pe == null ? 1 : pe.SqlState == "23505" ? 805 : pe.SqlState == "42P01" ? 207 : pe.SqlState.StartsWith("42") ? 1 : 2,
            };
            LastError = Sql.LastError = err;
            Console.Error.WriteLine(err);       // a trace for runs without a screen
            if (when != null) return when(this);
            return Sql.ErrorHook != null ? Sql.ErrorHook(err) : SalApplication.RaiseSqlError(err);
        }

        // ---------------- statement text ----------------
        static readonly Regex Bind = new Regex(@"(?<![:\w]):(?<n>[\p{L}_][\p{L}\p{N}_]*(\s*\.\s*[\p{L}_][\p{L}\p{N}_]*)*(\[[^\]]+\])?)", RegexOptions.Compiled);
        static readonly Regex Into = new Regex(@"\bINTO\s+(?<l>:[^,\s]+(\s*,\s*:[^,\s]+)*)", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>Takes the INTO list out of the statement, turns the other binds into parameters @p0, @p1, ... and
        /// SQLBase's @FUNCTION( into FUNCTION( (text in quotes is left alone).</summary>
        internal static string Parse(string s, List<string> names, out string[] intoNames)
        {
            // mask quoted text so that INTO and ':' inside literals are not seen
            var mask = new StringBuilder(s);
            char q = '\0';
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (q != '\0') { if (c == q) q = '\0'; else mask[i] = ' '; }
                else if (c == '\'' || c == '"') q = c;
            }
            string m = mask.ToString();
            // SQLBase functions are written @NAME(...): the same functions without '@' (the schema provides them)
            foreach (Match f in Regex.Matches(m, @"@(?=[A-Za-z_]\w*\s*\()").Cast<Match>().Reverse()) { s = s.Remove(f.Index, 1); m = m.Remove(f.Index, 1); }
            intoNames = new string[0];
            var im = Into.Match(m);
            if (im.Success)
            {
                var l = new List<string>();
                foreach (var x in im.Groups["l"].Value.Split(',')) l.Add(Regex.Replace(x.Trim().Substring(1), @"\s", ""));
                intoNames = l.ToArray();
                s = s.Remove(im.Index, im.Length).Insert(im.Index, " ");
                m = m.Remove(im.Index, im.Length).Insert(im.Index, " ");
            }
            var sb = new StringBuilder();
            int last = 0;
            foreach (Match b in Bind.Matches(m))
            {
                sb.Append(s, last, b.Index - last).Append("@p").Append(names.Count);
                names.Add(Regex.Replace(b.Groups["n"].Value, @"\s", ""));
                last = b.Index + b.Length;
            }
            return sb.Append(s, last, s.Length - last).ToString();
        }
    }
}
