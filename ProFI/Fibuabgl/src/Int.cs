/*
 * Holds shared accounting routines as static methods on a subclass of General.Int. One counts rows
 * in fibu_benutzer for the current firm and reports whether there is at most one. One splits an
 * amount into net and tax parts. One rescales the rows of a cost-accounting template in kr_beleg
 * to a corrected total. The two SQL routines copy their parameters into a fresh locals object and
 * open a SalContext on it, so the INTO placeholders in their statements name fields of that
 * object. They build SQL text from the global firm ID and formatted numbers.
 */
using Pelsaria.ProFI.Basis;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.ProFI.Fibuabgl
{
    public class Int : General.Int
    {
        /// <summary>
        /// Returns TRUE as a SalNumber when the count is 0 or 1 and FALSE otherwise. If the count
        /// cannot be read, it returns the result of MessageCancel, whose message gets the firm ID
        /// for ##1 and sPar_Aktion for ##2, joined by '~'. The caller's handle gets this query's
        /// result set.
        /// </summary>
        public static SalNumber __SingleUser(SalSqlHandle hPar_SQL, SalString sPar_Aktion)
        {
            SqlLocals.__SingleUserLocals __SingleUserLocals = new SqlLocals.__SingleUserLocals();
            // While this block runs the locals object is the current context, so :nLoginCount in
            // the statement is filled into the field of that name.
            using (new SalContext(__SingleUserLocals))
                {
                    
                    __SingleUserLocals.hPar_SQL = hPar_SQL;
                    __SingleUserLocals.sPar_Aktion = sPar_Aktion;
                    // Because the handler returns false, a SQL error shows up as a false result
                    // from PrepareAndExecute or FetchNext, which the checks below turn into the
                    // cancel message.
                    WhenSqlErrorHandler when = (hSql) => (SalBoolean)false;
                    
                    // Rows whose si_modul equals either formatted value are left out.
                    // AddModulNotPortal appends one more condition prefixed with AND.
                    if (!(__SingleUserLocals.hPar_SQL).PrepareAndExecute(
                                "SELECT COUNT (c_name) FROM " + "fibu_benutzer"
                                    + Pelsaria.ProFI.Basis.Int.SqlTableHint() + "\r\n" + "\tWHERE " + "i_firm_refid=" + Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID + @" AND " + "si_modul"
                                    + " " + @"!= " + Pelsaria.ProFI.Basis.Int.SqlFormatNumber(9937, 0)
                                    + " " + @"AND " + "si_modul" + " " + @"!= "
                                    + Pelsaria.ProFI.Basis.Int.SqlFormatNumber(9939, 0)
                                    + Pelsaria.ProFI.Basis.Int.AddModulNotPortal(" AND ") + " " + 
                                    "INTO :" + "nLoginCount", when)
                        )
                        return(Pelsaria.ProFI.Basis.Int.MessageCancel(Pelsaria.ProFI.Basis.Int.NLSStrReplaceX(Pelsaria.ProFI.Basis.Int.NLSTranslate("Die Anzahl der zur Zeit aktiven Benutzer an dem Mandanten ##1 kann nicht festgestellt werden.\r\nEs ist daher kein(e) ##2 möglich."),Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID + "~" + __SingleUserLocals.sPar_Aktion)));
                    // A COUNT without GROUP BY yields exactly one row, so a failed fetch here
                    // signals an error rather than an empty result. bExists only takes the fetch
                    // status.
                    if (!(__SingleUserLocals.hPar_SQL).FetchNext(ref __SingleUserLocals.bExists, when))
                        
                        return(Pelsaria.ProFI.Basis.Int.MessageCancel(Pelsaria.ProFI.Basis.Int.NLSStrReplaceX(Pelsaria.ProFI.Basis.Int.NLSTranslate("Die Anzahl der zur Zeit aktiven Benutzer an dem Mandanten ##1 kann nicht festgestellt werden.\r\nEs ist daher kein(e) ##2 möglich."),Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID + "~" + __SingleUserLocals.sPar_Aktion)));
                    // Example: a count of 1 gives TRUE, a count of 2 gives FALSE.
                    return((SalNumber)(__SingleUserLocals.nLoginCount <= 1));
                }
        }
        
        /*
        ** Globale Routine zur Zerlegung von Bruttobeträgen mit vorgegebenem USt-Satz.
        */
        public static SalNumber ZerlegeBeträgeNeu(Pelsaria.ProFI.Basis.fcGlobal_dsBetrag RPar_Netto, Pelsaria.ProFI.Basis.fcGlobal_dsBetrag RPar_Steuer, SalNumber nPar_Steuersatz, SalNumber bPar_EGErwerbsmodus)
        {
            // RPar_Netto first takes the sum of both inputs, and RPar_Steuer is then reset from it
            // through Neu, so both start from the same total.
            RPar_Netto.Add(RPar_Steuer);
            RPar_Steuer.Neu(RPar_Netto);
            // In EG acquisition mode the tax is the rate applied to the total. Otherwise it is the
            // tax share contained in a gross total, rate/(1+rate), which expects the rate as a
            // fraction such as 0.19.
            if (bPar_EGErwerbsmodus)
                {
                    RPar_Steuer.Mult(nPar_Steuersatz, 2);
                }
            else
                {
                    // Example: total 119.00 at rate 0.19 gives 119.00 × 0.19 / 1.19 = 19.00; in EG
                    // mode it would be 119.00 × 0.19 = 22.61.
                    RPar_Steuer.Mult(nPar_Steuersatz / (1.00m + nPar_Steuersatz), 2);
                }
            // Net is what remains of the total after tax: 119.00 − 19.00 = 100.00, or 96.39 in EG
            // mode.
            RPar_Netto.Sub(RPar_Steuer);
            // The results live only in the two amount objects; the return value is constant.
            return(0);
        }
        
        /*
        ** Globale Routine zur Verteilung eines korrigierten Betrags auf die Zeilen einer Kostenrechnungsschablone
        */
        public static SalNumber KoreKorrektur(SalSqlHandle phSqlKore, SalSqlHandle phSqlUpdate, SalNumber pnBelegRefID, SalNumber pnZeilenRefID, SalNumber pnBetrag, ref SalString rpsFehlermeldung)
        {
            // Rescales the dec_betrag values of the kr_beleg rows of one document line so they sum
            // to pnBetrag while keeping their proportions. Returns 1 when done or when nothing
            // needs changing, and 0 on failure, with the reason in rpsFehlermeldung. Rows are read
            // through phSqlKore and written through phSqlUpdate, so updating does not replace the
            // SELECT result still being fetched.
            SqlLocals.KoreKorrekturLocals KoreKorrekturLocals = new SqlLocals.KoreKorrekturLocals();
            using (new SalContext(KoreKorrekturLocals))
                try
                {
                    KoreKorrekturLocals.phSqlKore = phSqlKore;
                    KoreKorrekturLocals.phSqlUpdate = phSqlUpdate;
                    KoreKorrekturLocals.pnBelegRefID = pnBelegRefID;
                    KoreKorrekturLocals.pnZeilenRefID = pnZeilenRefID;
                    KoreKorrekturLocals.pnBetrag = pnBetrag;
                    KoreKorrekturLocals.rpsFehlermeldung = rpsFehlermeldung;
                    // A zero amount skips all work and returns 1 without touching the rows.
                    if (KoreKorrekturLocals.pnBetrag)
                        {
                            KoreKorrekturLocals.nZ = 1;
                            KoreKorrekturLocals.rpsFehlermeldung = SalString.Null;
                            // The shared gsSqlString is rebuilt before every statement here; the
                            // sum lands in nGesamtMenge through the context bind.
                            Pelsaria.ProFI.Basis.Var.Statics.gsSqlString = @"SELECT  " + @"SUM(dec_betrag)" 
                                    + "\r\n" + @"FROM kr_beleg" + "\r\n" + @"WHERE i_firmid = " + Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID
                                    + "\r\n" + "\tAND i_beleg_refid = "
                                    + Pelsaria.ProFI.Basis.Int.SqlFormatNumber(KoreKorrekturLocals.pnBelegRefID, 0) 
                                    + "\r\n" + "\tAND si_zeilen_refid = " + Pelsaria.ProFI.Basis.Int.SqlFormatNumber(
                                    KoreKorrekturLocals.pnZeilenRefID, 0) + "\r\n" + @"INTO :" + "nGesamtMenge"
                                    + " ";
                            WhenSqlErrorHandler when = (hSql) => (SalBoolean)false;
                            if (!(KoreKorrekturLocals.phSqlKore).PrepareAndExecute(
                                    Pelsaria.ProFI.Basis.Var.Statics.gsSqlString, when)
                                        || !(KoreKorrekturLocals.phSqlKore).FetchNext(
                                    ref Pelsaria.ProFI.Basis.Var.Statics.gnSqlFetch, when))
                                {
                                    KoreKorrekturLocals.rpsFehlermeldung = Pelsaria.ProFI.Basis.Int.NLSTranslate(
                                            "Die Gesamtmenge der Schablone kann nicht bestimmt werden.");
                                    return(0);
                                }
                            // A zero total gives no proportions and would divide by zero below, so
                            // the rows stay as they are and the call counts as successful.
                            if (!KoreKorrekturLocals.nGesamtMenge)
                                {
                                    return(1);
                                }
                            
                            // If the rows already add up to the requested amount, no update is
                            // needed.
                            if (KoreKorrekturLocals.pnBetrag == KoreKorrekturLocals.nGesamtMenge)
                                return(1);
                            Pelsaria.ProFI.Basis.Var.Statics.gsSqlString = @"SELECT si_lfd_nr, " + @"dec_betrag"
                                    + "\r\n" + @"INTO :" + "nLfdNr" + ", :" + "nMenge" + "\r\n" + @"FROM kr_beleg"
                                    + "\r\n" + @"WHERE i_firmid = " + Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID
                                    + "\r\n" + "\tAND i_beleg_refid = " + Pelsaria.ProFI.Basis.Int.SqlFormatNumber(
                                    KoreKorrekturLocals.pnBelegRefID, 0) + "\r\n" + "\tAND si_zeilen_refid = "
                                    + Pelsaria.ProFI.Basis.Int.SqlFormatNumber(KoreKorrekturLocals.pnZeilenRefID, 0)
                                    + "\r\n" + @"ORDER BY si_lfd_nr";
                            // Rows come in si_lfd_nr order, so the last row the loop sees has the
                            // highest sequence number and later absorbs the rounding difference.
                            if (!(KoreKorrekturLocals.phSqlKore).PrepareAndExecute(
                                    Pelsaria.ProFI.Basis.Var.Statics.gsSqlString, when))
                                {
                                    KoreKorrekturLocals.rpsFehlermeldung = Pelsaria.ProFI.Basis.Int.NLSTranslate(
                                            "Die Schablone kann nicht ermittelt werden.");
                                    return(0);
                                }
                            KoreKorrekturLocals.nSumme = 0;
                            KoreKorrekturLocals.nLänge = 0;
                            // The loop ends when FetchNext returns false. With the false-returning
                            // handler, that covers both the end of data and a fetch error.
                            while ((KoreKorrekturLocals.phSqlKore).FetchNext(
                                    ref Pelsaria.ProFI.Basis.Var.Statics.gnSqlFetch, when))
                                {
                                    KoreKorrekturLocals.nLänge = KoreKorrekturLocals.nLänge + 1;
                                    // Each row's new amount is its old amount times
                                    // pnBetrag/nGesamtMenge, rounded to two places. Example: three
                                    // rows of 1.00 with total 3.00 and pnBetrag 10.00 each become
                                    // 3.33, so nSumme is 9.99.
                                    KoreKorrekturLocals.nBetrag = Pelsaria.ProFI.Basis.Int.NumberRound(
                                            KoreKorrekturLocals.nMenge * (KoreKorrekturLocals.pnBetrag
                                                / KoreKorrekturLocals.nGesamtMenge), 2);
                                    KoreKorrekturLocals.nSumme = KoreKorrekturLocals.nSumme
                                        + KoreKorrekturLocals.nBetrag;
                                    Pelsaria.ProFI.Basis.Var.Statics.gsSqlString = @" UPDATE kr_beleg " 
                                            + @"SET dec_betrag = " + Pelsaria.ProFI.Basis.Int.SqlFormatNumber(
                                            KoreKorrekturLocals.nBetrag, 2) + "\r\n" + @"WHERE i_firmid = "
                                            + Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID + "\r\n" + "\tAND i_beleg_refid = "
                                            + Pelsaria.ProFI.Basis.Int.SqlFormatNumber(KoreKorrekturLocals.pnBelegRefID, 0)
                                            + "\r\n" + "\tAND si_zeilen_refid = " + Pelsaria.ProFI.Basis.Int.SqlFormatNumber(
                                            KoreKorrekturLocals.pnZeilenRefID, 0) + "\r\n" + "\tAND si_lfd_nr = "
                                            + Pelsaria.ProFI.Basis.Int.SqlFormatNumber(KoreKorrekturLocals.nLfdNr, 0);
                                    // A failed update returns 0 at once, leaving the earlier rows
                                    // already changed.
                                    if (!(KoreKorrekturLocals.phSqlUpdate).PrepareAndExecute(
                                        Pelsaria.ProFI.Basis.Var.Statics.gsSqlString, when))
                                        {
                                            KoreKorrekturLocals.rpsFehlermeldung = Pelsaria.ProFI.Basis.Int.NLSTranslate(
                                                    "Die Schablone kann nicht aktualisiert werden.");
                                            return(0);
                                        }
                                }
                            
                            // nLänge counts the fetched rows; zero means the line has no template
                            // rows and is reported as an error.
                            if (KoreKorrekturLocals.nLänge)
                                {
                                    if (KoreKorrekturLocals.nSumme != KoreKorrekturLocals.pnBetrag)
                                        {
                                            // nBetrag and nLfdNr still hold the last fetched row,
                                            // so the whole rounding difference goes there. In the
                                            // example, 3.33 + 0.01 = 3.34, and the rows sum to
                                            // 10.00.
                                            KoreKorrekturLocals.nBetrag = KoreKorrekturLocals.nBetrag
                                                + (KoreKorrekturLocals.pnBetrag - KoreKorrekturLocals.nSumme);
                                            Pelsaria.ProFI.Basis.Var.Statics.gsSqlString = @" UPDATE kr_beleg "
                                                    + @"SET dec_betrag = " + Pelsaria.ProFI.Basis.Int.SqlFormatNumber(
                                                    KoreKorrekturLocals.nBetrag, 2) + "\r\n" + @"WHERE i_firmid = "
                                                    + Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID + "\r\n"
                                                    + "\tAND i_beleg_refid = "
                                                    + Pelsaria.ProFI.Basis.Int.SqlFormatNumber(
                                                    KoreKorrekturLocals.pnBelegRefID, 0) + "\r\n"
                                                    + "\tAND si_zeilen_refid = "
                                                    + Pelsaria.ProFI.Basis.Int.SqlFormatNumber(
                                                    KoreKorrekturLocals.pnZeilenRefID, 0) + "\r\n"
                                                    + "\tAND si_lfd_nr = " + Pelsaria.ProFI.Basis.Int.SqlFormatNumber(
                                                    KoreKorrekturLocals.nLfdNr, 0);
                                            if (!(KoreKorrekturLocals.phSqlUpdate).PrepareAndExecute(
                                                Pelsaria.ProFI.Basis.Var.Statics.gsSqlString, when))
                                                {
                                                    KoreKorrekturLocals.rpsFehlermeldung = Pelsaria.ProFI.Basis.Int.NLSTranslate(
                                                            "Die Schablone kann nicht aktualisiert werden.");
                                                    return(0);
                                                }
                                        }
                                    return(1);
                                }
                            else
                                {
                                    // Here ##1 is replaced with an empty string.
                                    KoreKorrekturLocals.rpsFehlermeldung = Pelsaria.ProFI.Basis.Int.NLSStrReplaceX(
                                            Pelsaria.ProFI.Basis.Int.NLSTranslate(
                                            "Die Schablone '##1' enthält keine Verteilungsangaben.\r\nBitte prüfen Sie, ob die Schablone korrekt angelegt ist."),
                                        "");
                                    return(0);
                                }
                        }
                    return(1);
                }
                finally
                {
                    // Runs on every exit, including the early returns, so the caller receives the
                    // message set inside. The message is unchanged from the input when pnBetrag is
                    // zero, and Null after a successful pass.
                    rpsFehlermeldung = KoreKorrekturLocals.rpsFehlermeldung;
                }
        }

        /// <summary>
        /// Holds one nested class per SQL routine; each call creates its own instance, so bind
        /// fields are not shared between calls.
        /// </summary>
        private class SqlLocals
        {
            public class __SingleUserLocals
            {
                public SalNumber bExists = 0;
                public SalNumber nLoginCount = 0;
                public SalSqlHandle hPar_SQL = SalSqlHandle.Null;
                public SalString sPar_Aktion = "";
            }

            /// <summary>
            /// nGesamtMenge, nLfdNr and nMenge are named in INTO clauses and must keep these names
            /// to be filled through the context bind.
            /// </summary>
            public class KoreKorrekturLocals
            {
                public SalNumber nGesamtMenge = 0;
                public SalNumber nSumme = 0;
                public SalNumber nLänge = 0;
                public SalNumber nZ = 0;
                public SalNumber nLfdNr = 0;
                public SalString sKSt = "";
                public SalNumber nFix = 0;
                public SalString sKoTr1 = "";
                public SalString sKoTr2 = "";
                public SalString sKoTr3 = "";
                public SalString sKoTr4 = "";
                public SalString sKoTr5 = "";
                public SalNumber nMenge = 0;
                public SalString sEinheit = "";
                public SalString sText = "";
                /// <summary>
                /// Carries the last row's amount past the loop for the rounding correction.
                /// </summary>
                public SalNumber nBetrag = 0;
                public SalSqlHandle phSqlKore = SalSqlHandle.Null;
                public SalSqlHandle phSqlUpdate = SalSqlHandle.Null;
                public SalNumber pnBelegRefID = 0;
                public SalNumber pnZeilenRefID = 0;
                public SalNumber pnBetrag = 0;
                public SalString rpsFehlermeldung = "";
            }
        }
    }
}
