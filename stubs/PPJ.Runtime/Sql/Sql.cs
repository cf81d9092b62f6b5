// Stand-in for the runtime library (Pelsaria.PPJ.Runtime.Sql): Sql, the connection settings and one-statement helpers.
using System;
using Npgsql;

namespace Pelsaria.PPJ.Runtime.Sql
{
    public static class Sql
    {
        public static string Host = "localhost", Database = "abgleich", User = "abgleich", Password = "";
        public static int Port = 5432;
        /// <summary>Where an error goes when the failing call has no WhenSqlErrorHandler (default: SalApplication.OnSqlError).</summary>
        public static Func<SalSqlError, bool> ErrorHook;
        /// <summary>The last failure of any handle (set before the error handler runs).</summary>
        public static SalSqlError LastError;
        internal static string ConnectionString => new NpgsqlConnectionStringBuilder
        {
            Host = Host, Port = Port, Database = Database, Username = User, Password = Password, Enlist = false, Pooling = false,
        }.ConnectionString;

        /// <summary>Runs a SELECT (binds from the context in force); bExists tells whether it gave a row (fetched into its INTO). FALSE on error.</summary>
        public static SalBoolean Exists(SalString statement, ref SalBoolean bExists)
        {
            var h = new SalSqlHandle();
            bExists = false;
            if (!h.Connect()) return false;
            try
            {
                if (!h.Prepare(statement) || !h.Execute()) return false;
                bExists = h.GetResultSetCount() > 0;
                // the statement's INTO variables get the first row (the callers read them)
                SalNumber n = 0;
                if (bExists) h.FetchNext(ref n);
                return true;
            }
            finally { h.Disconnect(); }
        }
    }
}
