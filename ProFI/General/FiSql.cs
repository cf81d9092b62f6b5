// Pelsaria.ProFI.General.FiSql: how General's own SQL runs: statements with :name binds read from an object, rows as values.
using System;
using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using BVar = Pelsaria.ProFI.Basis.Var;

namespace Pelsaria.ProFI.General;

internal static class FiSql
{
    static SalSqlHandle hIntern;

    /// <summary>Bind values for statements of static functions (:nFirm, :nJahr, :nNr, :sName ...).</summary>
    internal class P
    {
        public SalNumber nFirm = BVar.Statics.gnFirmRefID, nJahr = 0, nNr = 0, nKonto = 0, nID = 0;
        public SalString sName = "", sWert = "";
        public SalDateTime dtDatum = SalDateTime.Null;
    }

    /// <summary>An own handle for reads that must not disturb the callers' result sets.</summary>
    internal static SalSqlHandle Intern
    {
        get
        {
            if (hIntern == null || !hIntern.IsConnected) { hIntern = new SalSqlHandle(); hIntern.Connect(); }
            return hIntern;
        }
    }

    /// <summary>All rows of a SELECT (without INTO); null on error.</summary>
    internal static List<object[]> Rows(SalSqlHandle h, string sql, object binds)
    {
        using (new SalContext(binds))
        {
            // the own handle goes again after use: left connected, the program's last disconnect would not close the connection
            bool eigen = h == null;
            h = h ?? Intern;
            bool ok = (bool)h.PrepareAndExecute(sql);
            var l = new List<object[]>();
            SalNumber n = 0;
            while (ok && (bool)h.FetchNext(ref n))
            {
                var r = new object[h.ColumnCount];
                for (int i = 0; i < r.Length; i++) { object o = h.GetColumnValue(i); r[i] = o is DBNull ? null : o; }
                l.Add(r);
            }
            if (eigen) h.Disconnect();
            return ok ? l : null;
        }
    }

    /// <summary>First row or null.</summary>
    internal static object[] Row(SalSqlHandle h, string sql, object binds)
    {
        var l = Rows(h, sql, binds);
        return l == null || l.Count == 0 ? null : l[0];
    }

    internal static bool Exec(SalSqlHandle h, string sql, object binds)
    {
        using (new SalContext(binds)) return (bool)h.PrepareAndExecute(sql);
    }

    internal static SalNumber N(object o) => o == null ? (SalNumber)0 : (SalNumber)Convert.ToDecimal(o);
    internal static SalString S(object o) => o == null ? "" : Convert.ToString(o).TrimEnd();
    internal static SalDateTime D(object o) => o is DateTime d ? (SalDateTime)d : SalDateTime.Null;
}
