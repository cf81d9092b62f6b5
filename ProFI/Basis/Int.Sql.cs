// Pelsaria.ProFI.Basis.Int, SQL part: connections, transactions and the SQL text builders (PostgreSQL).
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.ProFI.Basis
{
    public partial class Int
    {
        static SalSqlHandle hIntern;

        /// <summary>First row of a SELECT (no INTO) on h or on an own handle; null when there is none or on error.</summary>
        public static object[] SqlRow(string sql, SalSqlHandle h = null)
        {
            if (h == null)
            {
                if (hIntern == null || !hIntern.IsConnected) { hIntern = new SalSqlHandle(); if (!hIntern.Connect()) return null; }
                h = hIntern;
            }
            SalNumber n = 0;
            if (!h.PrepareAndExecute(sql) || !h.FetchNext(ref n)) return null;
            var r = new object[h.ColumnCount];
            for (int i = 0; i < r.Length; i++) { object o = h.GetColumnValue(i); r[i] = o is DBNull ? null : o; }
            return r;
        }

        // ---------------- connections and transactions ----------------
        /// <summary>Connects a further handle (same connection, result sets kept across commits); 1 on success.</summary>
        public static SalNumber SqlConnectAndPreserve(ref SalSqlHandle h, SalNumber nFlag)
        {
            if (h == null || h.IsNull) h = new SalSqlHandle();
            return h.IsConnected || h.Connect() ? 1 : 0;
        }
        public static SalNumber SqlConnectAndPreserve(ref SalSqlHandle h, bool bFlag) => SqlConnectAndPreserve(ref h, (SalNumber)(bFlag ? 1 : 0));
        public static bool SqlCursorIsValid(SalSqlHandle h) => h != null && !h.IsNull && h.IsConnected;
        public static bool GlobalSqlCommit(SalSqlHandle h) => h.Commit();
        public static bool GlobalSqlCommit(SalSqlHandle h, WhenSqlErrorHandler when) => h.Commit(when);
        public static bool GlobalSqlRollback(SalSqlHandle h) => h.Rollback();
        /// <summary>Shows the handle's last error (dlgSqlError), rolls back; returns FALSE for the failed call.</summary>
        public static SalBoolean SqlCheckError(SalSqlHandle h) => SqlCheckError(h, SalWindowHandle.Null, SalString.Null, 0);
        public static SalBoolean SqlCheckError(SalSqlHandle h, SalWindowHandle hWnd, SalString sText, SalNumber nFlag)
        {
            SalSqlError e = h?.LastError;
            dlgSqlError.Zeige(e, sText);
            h?.Rollback();
            return false;
        }
        /// <summary>Runs one statement with INTO on ghSqlFind and fetches its row; bOk tells whether a row came.</summary>
        public static bool SqlFind(SalString sql, ref SalNumber bOk)
        {
            SalNumber n = 0;
            bool ok = Var.Statics.ghSqlFind.PrepareAndExecute(sql) && Var.Statics.ghSqlFind.FetchNext(ref n);
            bOk = ok ? 1 : 0;
            return ok;
        }
        /// <summary>Any row in table sTable matching the condition (without WHERE)?</summary>
        public static bool ExistsDatabaseTableRows(SalString sTable, SalString sWhere)
            => SqlRow("SELECT 1 FROM " + (string)sTable + (((string)sWhere).Trim() == "" ? "" : " WHERE " + (string)sWhere) + " LIMIT 1") != null;

        // ---------------- text builders ----------------
        public static SalString SqlTableHint() => "";
        public static SalString AddModulNotPortal(SalString sAnd) => "";
        /// <summary>The handle that is not connected (a variable "without handle").</summary>
        public static SalSqlHandle SQLNULL() => SalSqlHandle.Null;
        public static SalString SqlConvertToInteger(SalString s) => "CAST(" + s + " AS INTEGER)";
        /// <summary>ROWID is a text column here: the bind stands as it is.</summary>
        public static SalString SqlBindRowID(SalString s) => s;
        public static SalString SqlIsNULL(SalString col, SalString def, SalString sAlias)
            => "COALESCE(" + col + ", " + def + ")" + ((string)sAlias);
        public static SalString SqlLENGTH(SalString col) => "LENGTH(" + col + ")";
        /// <summary>The first nLength characters of col (the truncated 10-character keys compare with SUBSTR(:s, 10)).</summary>
        public static SalString SqlSUBSTR(SalString col, SalNumber nLength) => "SUBSTR(" + col + ", 1, " + ((int)nLength).ToString() + ")";
        /// <summary>The number as an SQL literal with its own decimals (2026, 12.5), so that a year reads as a year.</summary>
        public static SalString SqlFormatNumber(SalNumber n) => n.IsNull ? "NULL" : ((decimal)n).ToString("0.##########", CultureInfo.InvariantCulture);
        public static SalString SqlFormatNumber(SalNumber n, SalNumber dec)
            => n.IsNull ? "NULL" : Math.Round((decimal)n, (int)dec, MidpointRounding.AwayFromZero).ToString("0." + new string('0', (int)dec), CultureInfo.InvariantCulture).TrimEnd('.');
        public static SalString SqlFormatInteger(SalNumber n) => SqlFormatNumber(n, 0);
        /// <summary>The text with quotes doubled, without surrounding quotes.</summary>
        public static SalString SqlFormatString(SalString s) => ((string)s).Replace("'", "''");
        /// <summary>A quoted literal, NULL for an empty text.</summary>
        public static SalString SqlFormatNullString(SalString s) => ((string)s) == "" ? "NULL" : "'" + SqlFormatString(s) + "'";
        public static SalString SqlFormatDate(SalDateTime dt) => dt.IsNull ? "NULL" : "DATE '" + ((DateTime)dt).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'";
        public static SalString SqlFormatDateTime(SalDateTime dt) => dt.IsNull ? "NULL" : "TIMESTAMP '" + ((DateTime)dt).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
        /// <summary>A date as the datetime of its last moment (flag 0: an upper bound takes in the whole day, as the callers
        /// use it), flag other than 0: its start.</summary>
        public static SalString SqlFormatDateAsDateTimeX(SalDateTime dt, SalNumber nFlag)
            => dt.IsNull ? "NULL" : SqlFormatDateTime(nFlag == 0 ? ((DateTime)dt).Date.AddDays(1).AddMilliseconds(-1) : ((DateTime)dt).Date);
        /// <summary>"BETWEEN von AND bis"; a Null bound leaves that side open.</summary>
        public static SalString SqlDateBetween(SalDateTime von, SalDateTime bis)
            => Range(von.IsNull ? null : (string)SqlFormatDate(von), bis.IsNull ? null : (string)SqlFormatDate(bis));
        /// <summary>"\r\nAND col ..." for a date range; a Null bound stays open; "" when both are Null.</summary>
        public static SalString SqlBetweenDateX(SalString col, SalDateTime von, SalDateTime bis, SalNumber nFlag)
            => Between(col, von.IsNull ? null : (string)SqlFormatDate(von), bis.IsNull ? null : (string)SqlFormatDate(bis));
        public static SalString SqlBetweenNumberX(SalString col, SalNumber nFlag, SalNumber von, SalNumber bis)
            => Between(col, von.IsNull || (nFlag == 0 && von == 0) ? null : (string)SqlFormatNumber(von, 4),
                bis.IsNull || (nFlag == 0 && bis == 0) ? null : (string)SqlFormatNumber(bis, 4));
        public static SalString SqlBetweenStringX(SalString col, SalString von, SalString bis)
            => Between(col, ((string)von) == "" ? null : (string)SqlFormatNullString(von), ((string)bis) == "" ? null : (string)SqlFormatNullString(bis));
        static string Between(string col, string a, string b) => a == null && b == null ? "" : "\r\nAND " + col + " " + Range(a, b);
        /// <summary>"BETWEEN a AND b", or "&gt;= a" / "&lt;= b" when the other bound is null.</summary>
        static string Range(string a, string b) => a != null && b != null ? "BETWEEN " + a + " AND " + b : a != null ? ">= " + a : "<= " + b;

        /// <summary>A list such as "1000-1999, 4400" as " AND (col BETWEEN 1000 AND 1999 OR col = 4400)"; "" for an empty list.
        /// sAnd replaces the leading " AND " when given. Numbers stay numbers, anything else is quoted.</summary>
        public static SalString SqlZerlegeAufzählungX(SalString col, SalString sAnd, SalString sListe)
        {
            var teile = ((string)sListe).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim()).Where(t => t != "").ToList();
            if (teile.Count == 0) return "";
            string Lit(string v) => decimal.TryParse(v, NumberStyles.Number, CultureInfo.InvariantCulture, out _) ? v : (string)SqlFormatNullString(v);
            var bed = teile.Select(t =>
            {
                int i = t.IndexOf('-', 1);
                return i > 0 ? col + " BETWEEN " + Lit(t.Substring(0, i).Trim()) + " AND " + Lit(t.Substring(i + 1).Trim()) : col + " = " + Lit(t);
            });
            return (((string)sAnd) == "" ? " AND " : (string)sAnd) + "(" + string.Join(" OR ", bed) + ")";
        }

        // ---------------- populate column lists ----------------
        /// <summary>Starts a column list for a populate query (gsSqlColumns / gsSqlIntoVars).</summary>
        public static void SqlStart() { Var.Statics.gsSqlColumns = ""; Var.Statics.gsSqlIntoVars = ""; }
        /// <summary>Appends the database column and the table column as INTO target (":table.column"), comma-separated.</summary>
        public static void SqlBuild(SalNumber wParam, SalWindowHandle hCol, SalString sDbCol)
        {
            Control c = hCol; string tbl = c?.Parent?.Name ?? "";
            string k = Var.Statics.gsSqlColumns, i = Var.Statics.gsSqlIntoVars;
            Var.Statics.gsSqlColumns = k + (k == "" ? "" : ", ") + sDbCol;
            Var.Statics.gsSqlIntoVars = i + (i == "" ? "" : ", ") + ":" + (tbl == "" ? "" : tbl + ".") + (c?.Name ?? "");
        }
    }
}
