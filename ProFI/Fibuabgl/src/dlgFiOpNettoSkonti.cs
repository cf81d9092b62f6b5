/*
 * A modal dialog that brings the skonto records of the debtor and creditor open-item tables back
 * in line with the skonto, tax and EG lines of the fibu vouchers, and corrects the matching
 * cost-accounting amounts. When the dialog is created it opens ten connections, reads the log path
 * from the profile and proposes a voucher range based on module install dates. The OK click opens
 * the log and runs OpSkontiKorrigieren once with "DE" and once with "KE", each time passing all
 * ten connections in a fixed order. That method prepares its statements against its own locals
 * object and the field dfnAktuelleBelegRefID, then walks the open-item records and commits each
 * one. Closing the dialog disconnects the ten handles and saves the log path.
 */
namespace Pelsaria.ProFI.Fibuabgl
{
    using Pelsaria.PPJ.Runtime;
    using Pelsaria.PPJ.Runtime.Sql;
    using Pelsaria.PPJ.Runtime.Windows;
    using Pelsaria.ProFI.Basis;
    using Pelsaria.ProFI.Basis.Enums;
    using Pelsaria.ProFI.General;
    using System.Windows.Forms;

    /// <summary>
    /// Korrigiert die Netto-Skontobeträge aus Fibu-Buchungen für Debitoren- und Kreditoren-OP-Vorgänge.
    /// </summary>
    public class dlgFiOpNettoSkonti : clsGlobalDialog
    {
        private System.ComponentModel.IContainer components;
        // --- Dialogdeklarationen ---
        public clsGlobalAktion mlAktion;
        protected clsGlobalLabel label1;
        /// <summary>
        /// Holds the voucher range as text, for example "1200 - 1850". It is filled on
        /// SAM_CreateComplete and turned into the WHERE fragment that OpSkontiKorrigieren appends
        /// directly after the firm id.
        /// </summary>
        public clsGlobalEditString dfsBelege;
        protected clsGlobalLabel label2;
        /// <summary>
        /// The log file path. It is read from the profile on SAM_CreateComplete, written back on
        /// UMSG_Destroy, opened by Protokoll on each OK click and shown in notepad by
        /// pbProtokollEditieren.
        /// </summary>
        public clsGlobalEditString dfsProtokolldatei;
        public clsGlobalPBFlat pbProtokollEditieren;
        /// <summary>
        /// Each of the two side checkboxes starts its own OpSkontiKorrigieren pass. If neither is
        /// checked, OK writes only the log header and footer and reports that nothing was adjusted.
        /// </summary>
        public clsGlobalCheck cbDebitoren;
        public clsGlobalCheck cbKreditoren;
        /// <summary>
        /// When checked, the open-item query drops the "si_zeilen_refid IS NULL" filter, so records
        /// that were corrected before are processed again.
        /// </summary>
        public clsGlobalCheck cbMitAllenBelegen;
        protected clsGlobalLabel label3;
        /// <summary>
        /// Shows "DE" or "KE" while a pass runs. Its text is also the side code passed into
        /// OpSkontiKorrigieren. It is cleared once both passes are done.
        /// </summary>
        public clsGlobalAnzString dfsPekoArt;
        /// <summary>
        /// This display field is also a bind variable and INTO target named
        /// ":dfnAktuelleBelegRefID" in every correction statement and in the range queries.
        /// Renaming it breaks that SQL text. It holds the voucher of the open-item record currently
        /// being processed.
        /// </summary>
        public clsGlobalAnzNumber dfnAktuelleBelegRefID;
        // --- Member Variablen ---
        public SalSqlHandle hSql1 = SalSqlHandle.Null;
        public SalSqlHandle hSql2 = SalSqlHandle.Null;
        public SalSqlHandle hSql3 = SalSqlHandle.Null;
        public SalSqlHandle hSql4 = SalSqlHandle.Null;
        public SalSqlHandle hSql5 = SalSqlHandle.Null;
        public SalSqlHandle hSql6 = SalSqlHandle.Null;
        public SalSqlHandle hSql7 = SalSqlHandle.Null;
        public SalSqlHandle hSql8 = SalSqlHandle.Null;
        public SalSqlHandle hSql9 = SalSqlHandle.Null;
        public SalSqlHandle hSql10 = SalSqlHandle.Null;
        /// <summary>
        /// Receives the error text of one pass. It is reset to empty before each call and checked
        /// afterwards.
        /// </summary>
        public SalString sError = "";
        /// <summary>
        /// INTO target of the two fibu_version queries. After each query it is tested to decide
        /// whether a date condition is added.
        /// </summary>
        public SalDateTime dtEinsatz = SalDateTime.Null;
        /// <summary>
        /// Log writer that is initialised and opened again on every OK click. OpSkontiKorrigieren
        /// writes its per-record lines through it.
        /// </summary>
        public fcFi_TextDatei Protokoll = new fcFi_TextDatei();
        /// <summary>
        /// Per-side counts of corrected records. Both are reset at the start of each OK click and
        /// summed for the final message.
        /// </summary>
        public SalNumber nAnzDebitor = 0;
        public SalNumber nAnzKreditor = 0;

        // --------------------------------------------------
        // --------------------------------------------------
        // --------------------------------------------------
        // Konstruktor, Standard Funktionen
        // --------------------------------------------------
        // --------------------------------------------------
        // --------------------------------------------------

        public dlgFiOpNettoSkonti()
        {
            // The static reference is set before the controls exist. Dispose clears it only while
            // it still points at this instance.
            App.Statics.dlgFiOpNettoSkonti = this;
            this.InitializeComponent();
            this.InitializeComponentEx();
        }

        // --------------------------------------------------
        //

        public static SalNumber ModalDialog(Control owner)
        {
            // Returns the ShowDialog result converted to SalNumber.
            return (SalNumber)(new dlgFiOpNettoSkonti()).ShowDialog(owner);
        }

        // --------------------------------------------------
        //

        [global::System.Diagnostics.DebuggerStepThrough]
        public new static dlgFiOpNettoSkonti FromHandle(SalWindowHandle handle)
        {
            // Looks the window up through SalWindow.FromHandle with this dialog type and casts the
            // result.
            return (dlgFiOpNettoSkonti)(SalWindow.FromHandle(handle, typeof(dlgFiOpNettoSkonti)));
        }

        // --------------------------------------------------
        //

        public SalNumber OpSkontiKorrigieren(SalString sPar_Einschränkung, SalSqlHandle hSqlHoleVorgang, SalSqlHandle hSqlHoleSkontoBelegzeile, SalSqlHandle hSqlHoleSteuerBelegzeile, SalSqlHandle hSqlKorrigiereVorgang, SalSqlHandle hSqlKorrigiereBuchungSkontozeile, SalSqlHandle hSqlKorrigiereBuchungSteuerzeile, SalSqlHandle hSqlHoleBuchungEGSteuerzeile, SalSqlHandle hSqlKorrigiereBuchungEGSteuerzeile, SalSqlHandle hSqlHoleKore, SalSqlHandle hSqlKorrigiereKore, SalString sPar_PkKennung, ref SalString sRPar_Fehlermeldung, ref SalNumber nPar_Anzahl)
        {
            // Apart from the early returns, this method returns 0 on every path. The caller learns
            // the outcome only from sRPar_Fehlermeldung and nPar_Anzahl. Flow: prepare the
            // statements, fetch the skonto open-item records of one side, split their amounts
            // again, and, depending on how many matching skonto lines the voucher has, correct the
            // voucher line, the tax or EG line, the cost accounting and the open item. A new
            // locals object is made on every call, so no state carries over between the "DE" and
            // "KE" passes.
            SqlLocals.OpSkontiKorrigierenLocals locals = new SqlLocals.OpSkontiKorrigierenLocals();

            // The locals object is registered in the context for the whole call, next to the
            // dialog. The bind names in the prepared statements refer to its fields and to dialog
            // fields.
            using (new SalContext(this, locals))
            {
                try
                {
                    // Every parameter is copied into locals so the SQL text can reach it by name.
                    // The two ref parameters are copied back in finally.
                    locals.sPar_Einschränkung = sPar_Einschränkung;
                    locals.hSqlHoleVorgang = hSqlHoleVorgang;
                    locals.hSqlHoleSkontoBelegzeile = hSqlHoleSkontoBelegzeile;
                    locals.hSqlHoleSteuerBelegzeile = hSqlHoleSteuerBelegzeile;
                    locals.hSqlKorrigiereVorgang = hSqlKorrigiereVorgang;
                    locals.hSqlKorrigiereBuchungSkontozeile = hSqlKorrigiereBuchungSkontozeile;
                    locals.hSqlKorrigiereBuchungSteuerzeile = hSqlKorrigiereBuchungSteuerzeile;
                    locals.hSqlHoleBuchungEGSteuerzeile = hSqlHoleBuchungEGSteuerzeile;
                    locals.hSqlKorrigiereBuchungEGSteuerzeile = hSqlKorrigiereBuchungEGSteuerzeile;
                    locals.hSqlHoleKore = hSqlHoleKore;
                    locals.hSqlKorrigiereKore = hSqlKorrigiereKore;
                    locals.sPar_PkKennung = sPar_PkKennung;
                    locals.sRPar_Fehlermeldung = sRPar_Fehlermeldung;
                    locals.nPar_Anzahl = nPar_Anzahl;

                    // Statements are prepared with bind variables that are read from the locals
                    // and the dialog fields on each Execute, so they only need preparing once per
                    // run.
                    Var.Statics.gsSqlString = "UPDATE " + Basis.Int.StringIFF(locals.sPar_PkKennung == "DE", "op_vorgang_deb", "op_vorgang_kred") + " SET\r\n" +
                                              "\tsi_zeilen_refid=:nZeilenRefID,\r\n" +
                                              "\tdec_nettobetrag=:VorgangNetto.inEigen,\r\n" +
                                              "\tdec_steuerbetrag=:VorgangSteuer.inEigen,\r\n" +
                                              "\teur_nettobetrag=:VorgangNetto.inEuro,\r\n" +
                                              "\teur_steuerbetrag=:VorgangSteuer.inEuro,\r\n" +
                                              "\tdec_fremdbetrag=:VorgangNetto.inFremd\r\n" +
                                              "WHERE ROWID=:sVorgangRowID";
                    // The update finds the record by the ROWID fetched with it. It stores the
                    // corrected line number in si_zeilen_refid, and that column is what the "IS
                    // NULL" filter tests when "all vouchers" is not checked.
                    locals.hSqlKorrigiereVorgang.Prepare(Var.Statics.gsSqlString);

                    // The firm id goes into the text as a literal. The voucher and line numbers
                    // stay bind variables, wrapped by SqlConvertToInteger. The line's own tax
                    // columns are set from BuchungSteuer along with its amount.
                    Var.Statics.gsSqlString = "UPDATE fibu_belegzeile SET\r\n" +
                                              "\tdec_betrag=:BuchungSkonto.inEigen,\r\n" +
                                              "\teur_betrag=:BuchungSkonto.inEuro,\r\n" +
                                              "\tdec_fremdbetrag=:BuchungSkonto.inFremd,\r\n" +
                                              "\tdec_steuerbetrag=:BuchungSteuer.inEigen,\r\n" +
                                              "\teur_steuerbetrag=:BuchungSteuer.inEuro\r\n" +
                                              "WHERE i_firm_refid=" + Var.Statics.gsFirmRefID + "\r\n" +
                                              "\tAND i_beleg_refid=" + Basis.Int.SqlConvertToInteger(":dfnAktuelleBelegRefID") + " AND i_zeilen_refid=" + Basis.Int.SqlConvertToInteger(":nZeilenRefID");
                    locals.hSqlKorrigiereBuchungSkontozeile.Prepare(Var.Statics.gsSqlString);

                    // The tax line is taken to be the line right after the skonto line, with
                    // marker "ST".
                    Var.Statics.gsSqlString = "UPDATE fibu_belegzeile SET\r\n" +
                                              "\tdec_betrag=:BuchungSteuer.inEigen,\r\n" +
                                              "\teur_betrag=:BuchungSteuer.inEuro,\r\n" +
                                              "\tdec_fremdbetrag=:BuchungSteuer.inFremd\r\n" +
                                              "WHERE i_firm_refid=" + Var.Statics.gsFirmRefID + " AND c_kennung='" + "ST" + "'\r\n" +
                                              "\tAND i_beleg_refid=" + Basis.Int.SqlConvertToInteger(":dfnAktuelleBelegRefID") + " AND i_zeilen_refid=1+" + Basis.Int.SqlConvertToInteger(":nZeilenRefID");
                    // This statement is not executed on the EG path. There the tax goes onto the
                    // skonto line and into the EG voucher instead.
                    locals.hSqlKorrigiereBuchungSteuerzeile.Prepare(Var.Statics.gsSqlString);

                    // The EG statements are prepared only for creditors. For debtors
                    // nVorgangEGKonto stays 0, so the EG branches are never reached.
                    if (locals.sPar_PkKennung == "KE")
                    {
                        Var.Statics.gsSqlString = "UPDATE fibu_belegzeile SET\r\n" +
                                                  "\tdec_betrag=:BuchungSteuer.inEigen,\r\n" +
                                                  "\teur_betrag=:BuchungSteuer.inEuro,\r\n" +
                                                  "\tdec_fremdbetrag=:BuchungSteuer.inFremd\r\n" +
                                                  "WHERE i_firm_refid=" + Var.Statics.gsFirmRefID + " AND c_kennung='" + "EG" + "'\r\n" +
                                                  "\tAND i_beleg_refid=" + Basis.Int.SqlConvertToInteger(":nEGBelegRefID") + " ";
                        // The WHERE has no line number, so the update applies to every "EG" line
                        // in the voucher found by the lookup below.
                        locals.hSqlKorrigiereBuchungEGSteuerzeile.Prepare(Var.Statics.gsSqlString);

                        // The EG line sits in a later voucher. It is found as a pair of
                        // neighbouring lines that book the tax account and the EG account in
                        // either order; with more than one match, the lowest voucher id is used.
                        Var.Statics.gsSqlString = "SELECT b1.i_beleg_refid INTO :nEGBelegRefID\r\n" +
                                                  "FROM \tfibu_belegzeile b1, fibu_belegzeile b2\r\n" +
                                                  "WHERE \tb1.i_firm_refid=" + Var.Statics.gsFirmRefID + " AND b2.i_firm_refid=" + Var.Statics.gsFirmRefID + "\r\n" +
                                                  "\tAND\tb1.i_beleg_refid = b2.i_beleg_refid AND b1.i_zeilen_refid = b2.i_zeilen_refid + 1\r\n" +
                                                  "\tAND\tb1.i_beleg_refid > " + Basis.Int.SqlConvertToInteger(":dfnAktuelleBelegRefID") + " \r\n" +
                                                  "\tAND\t( ( b1.i_konto = " + Basis.Int.SqlConvertToInteger(":nVorgangSteuerkonto") + " AND b2.i_konto = " + Basis.Int.SqlConvertToInteger(":nVorgangEGKonto") + " ) \r\n" +
                                                  "\t\tOR (b1.i_konto = " + Basis.Int.SqlConvertToInteger(":nVorgangEGKonto") + " AND b2.i_konto = " + Basis.Int.SqlConvertToInteger(":nVorgangSteuerkonto") + " ) )\r\n" +
                                                  "\tAND\tb1.dec_betrag = :BuchungAltSteuer.inEigen AND b1.eur_betrag = :BuchungAltSteuer.inEuro\r\n" +
                                                  "\tAND \tb1.d_beleg = :dBelegdatum \r\n" +
                                                  "\tAND \tb1.c_urbelegid = :sUrbelegid\r\n" +
                                                  "\tAND \tb1.c_kennung=" + Basis.Int.SqlFormatNullString("EG") + "\r\n" +
                                                  "ORDER BY b1.i_beleg_refid ";
                        // Its result goes into nEGBelegRefID. Only the first fetched row is used,
                        // which is the lowest voucher id because of the ORDER BY.
                        locals.hSqlHoleBuchungEGSteuerzeile.Prepare(Var.Statics.gsSqlString);
                    }

                    // Skonto lines ("SK") are matched on skonto account and tax account. A line
                    // with tax 0 is accepted whatever the record's rate; dec_steuer is a
                    // percentage and the record's rate is a fraction, hence the division by 100.
                    Var.Statics.gsSqlString = "SELECT i_beleg_refid, i_zeilen_refid, c_sollhabenkz, si_jahr, d_beleg,\r\n" +
                                              "\tdec_betrag, dec_fremdbetrag, eur_betrag, dec_steuerbetrag, eur_steuerbetrag, c_urbelegid \r\n" +
                                              "FROM fibu_belegzeile\r\n" +
                                              "WHERE i_firm_refid=" + Var.Statics.gsFirmRefID + " AND c_kennung='" + "SK" + "'\r\n" +
                                              "\tAND i_beleg_refid=" + Basis.Int.SqlConvertToInteger(":dfnAktuelleBelegRefID") + "\r\n" +
                                              "\tAND i_konto=" + Basis.Int.SqlConvertToInteger(":nVorgangSkontokonto") + " AND i_steuerkonto=" + Basis.Int.SqlConvertToInteger(":nVorgangSteuerkonto") + "\r\n" +
                                              "\tAND (dec_steuer=0.0 OR dec_steuer/100.0=:nVorgangSteuerproz)\r\n" +
                                              "ORDER BY i_beleg_refid, i_zeilen_refid\r\n" +
                                              "INTO :dfnAktuelleBelegRefID, :nZeilenRefID, :cSollHabenKz, :nGeschäftsjahr, :dBelegdatum,\r\n" +
                                              "\t:BuchungSkonto.inEigen, :BuchungSkonto.inFremd, :BuchungSkonto.inEuro, :BuchungAltSteuer.inEigen, :BuchungAltSteuer.inEuro, :sUrbelegid ";
                    // The INTO list writes the voucher id back into dfnAktuelleBelegRefID. Because
                    // the WHERE filters on that same value, the field keeps its value, while
                    // nZeilenRefID and the other values are replaced per line.
                    locals.hSqlHoleSkontoBelegzeile.Prepare(Var.Statics.gsSqlString);

                    Var.Statics.gsSqlString = "SELECT dec_betrag, dec_fremdbetrag, eur_betrag\r\n" +
                                              "FROM fibu_belegzeile\r\n" +
                                              "WHERE i_firm_refid=" + Var.Statics.gsFirmRefID + " AND c_kennung='" + "ST" + "'\r\n" +
                                              "\tAND i_beleg_refid=" + Basis.Int.SqlConvertToInteger(":dfnAktuelleBelegRefID") + " AND i_zeilen_refid=1+" + Basis.Int.SqlConvertToInteger(":nZeilenRefID") + "\r\n" +
                                              "INTO :BuchungSteuer.inEigen, :BuchungSteuer.inFremd, :BuchungSteuer.inEuro ";
                    // Reads the line that directly follows the skonto line, using the nZeilenRefID
                    // just fetched. For this reason it must run after each skonto fetch.
                    locals.hSqlHoleSteuerBelegzeile.Prepare(Var.Statics.gsSqlString);

                    // gsSqlString briefly holds only the table name here. It is read back in when
                    // the record query is built just below.
                    if (locals.sPar_PkKennung == "DE")
                    {
                        Var.Statics.gsSqlString = "op_vorgang_deb";
                        Var.Statics.gsSqlIntoVars = SalString.Null;
                        Var.Statics.gsSqlColumns = SalString.Null;
                    }
                    else if (locals.sPar_PkKennung == "KE")
                    {
                        Var.Statics.gsSqlString = "op_vorgang_kred";
                        Var.Statics.gsSqlIntoVars = ", :nVorgangEGKonto";
                        Var.Statics.gsSqlColumns = ", i_eg_konto";
                    }
                    else
                    {
                        // Only "DE" and "KE" are handled. Any other code returns before any row is
                        // read, with the message set.
                        locals.sRPar_Fehlermeldung = Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("falsches Peko-Kürzel: ##1"), locals.sPar_PkKennung);
                        return +0;
                    }

                    // The EG account starts at zero because the debtor query does not fetch it.
                    // Only the creditor query fills it through the extra column.
                    locals.nVorgangEGKonto = 0;
                    // Only skonto records ("S") with a tax rate above zero are read. Unless "all
                    // vouchers" is checked, records that already carry a line reference are left
                    // out, so a second run skips the ones already corrected.
                    Var.Statics.gsSqlString = "SELECT ROWID, i_op_refid, i_beleg_refid, dec_steuerproz, i_skontokonto, i_steuerkonto,\r\n" +
                                              "\tdec_nettobetrag, dec_steuerbetrag, dec_fremdbetrag, eur_nettobetrag, eur_steuerbetrag " + Var.Statics.gsSqlColumns + "\r\n" +
                                              "FROM " + Var.Statics.gsSqlString + "\r\n" +
                                              "WHERE i_firm_refid=" + Var.Statics.gsFirmRefID + locals.sPar_Einschränkung + "\r\n" +
                                              "\tAND c_vorgang='" + "S" + "'\r\n" +
                                              "\tAND dec_steuerproz>0.0 " + Basis.Int.StringIFF((SalNumber)cbMitAllenBelegen.Checked, "", "AND si_zeilen_refid IS NULL") + "\r\n" +
                                              "ORDER BY i_beleg_refid, i_skontokonto, dec_fremdbetrag\r\n" +
                                              "INTO :sVorgangRowID, :nOpRefID, :dfnAktuelleBelegRefID, :nVorgangSteuerproz, :nVorgangSkontokonto, :nVorgangSteuerkonto,\r\n" +
                                              "\t:VorgangNetto.inEigen, :VorgangSteuer.inEigen, :VorgangNetto.inFremd, :VorgangNetto.inEuro, :VorgangSteuer.inEuro " + Var.Statics.gsSqlIntoVars + " ";

                    // Both the prepare and the execute go through this one call. If they fail, the
                    // method sets a message and stops before any record is read.
                    if (locals.hSqlHoleVorgang.PrepareAndExecute(Var.Statics.gsSqlString))
                    {
                        // Each fetch fills the record's ROWID, ids, rate, accounts and amounts
                        // into locals and the voucher id into dfnAktuelleBelegRefID. With
                        // creditors it also fills the EG account.
                        while (locals.hSqlHoleVorgang.FetchNext(ref Var.Statics.gnSqlFetch))
                        {
                            // The foreign tax amount starts at zero before the split. After the
                            // split it is added back into the foreign net amount, because the open
                            // item keeps only one foreign amount column.
                            locals.VorgangSteuer.inFremd = 0.0m;
                            // The record's net and tax amounts, its rate and its EG account are
                            // handed to Int.ZerlegeBeträgeNeu, which works on the two amount
                            // objects in place before the update writes them.
                            Int.ZerlegeBeträgeNeu(locals.VorgangNetto, locals.VorgangSteuer, locals.nVorgangSteuerproz, locals.nVorgangEGKonto);
                            locals.VorgangNetto.inFremd += locals.VorgangSteuer.inFremd;

                            // The row count decides the path: 0 lines means only a log entry, 1
                            // line means a single correction with duplicate suppression, and more
                            // means every line is corrected.
                            locals.hSqlHoleSkontoBelegzeile.Execute();
                            // gnSqlFetch is used here as the row count. The FetchNext calls that
                            // follow overwrite it again.
                            Var.Statics.gnSqlFetch = locals.hSqlHoleSkontoBelegzeile.GetResultSetCount();
                            switch ((int)Var.Statics.gnSqlFetch)
                            {
                                case 0:
                                    // No skonto line was found, so only a log line is written and
                                    // this record is not changed.
                                    this.Protokoll.WriteLine(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(" >>> Fehler: keine BZ zu (BelegRefID=##1), (SkKto=##2), (StKto=##3), (StSatz=##4%) gefunden!"), Sal.NumberToStrX(dfnAktuelleBelegRefID.Number, 0) + "~" + locals.nVorgangSkontokonto.ToString(0) + "~" + locals.nVorgangSteuerkonto.ToString(0) + "~" + (100.0m * locals.nVorgangSteuerproz).ToString(2)));
                                    break;

                                case 1:
                                    // The fetch fills the line number, debit/credit marker, fiscal
                                    // year, date, the skonto amounts, the line's old tax and the
                                    // source document id. The ST lookup and the EG lookup both
                                    // depend on these values.
                                    if (locals.hSqlHoleSkontoBelegzeile.FetchNext(ref Var.Statics.gnSqlFetch))
                                    {
                                        // If the ST row is missing, the amounts from the previous
                                        // ST fetch would still be in BuchungSteuer. That is why
                                        // the else branch sets them to zero.
                                        locals.hSqlHoleSteuerBelegzeile.Execute();
                                        if (!locals.hSqlHoleSteuerBelegzeile.FetchNext(ref Var.Statics.gnSqlFetch))
                                        {
                                            // If there is no ST line, the tax is set to zero and
                                            // the split is done from the skonto amount alone.
                                            locals.BuchungSteuer.Setze(0.0m);
                                        }
                                    }

                                    // Both "1 row" and "several rows" paths recompute only when
                                    // the voucher or line number differs from the last one
                                    // handled. Several open-item records that point at the same
                                    // skonto line correct that line once, yet each record still
                                    // gets its own update.
                                    if (locals.nAlteBelegRefID != dfnAktuelleBelegRefID.Number || locals.nAlteZeilenRefID != locals.nZeilenRefID)
                                    {
                                        // The key is stored first, so a later record that points
                                        // at the same voucher and line skips this block.
                                        locals.nAlteBelegRefID = ((SalDataField)dfnAktuelleBelegRefID).Number;
                                        locals.nAlteZeilenRefID = locals.nZeilenRefID;

                                        // The voucher line's skonto amount is split again with the
                                        // record's tax rate and EG account, so the ledger line and
                                        // the open item end up with the same net and tax split.
                                        Int.ZerlegeBeträgeNeu(locals.BuchungSkonto, locals.BuchungSteuer, locals.nVorgangSteuerproz, locals.nVorgangEGKonto);
                                        // With a non-zero EG account, the tax is added back onto
                                        // the skonto line, and the tax correction goes to an EG
                                        // line in a separate voucher instead of the following ST
                                        // line.
                                        if (locals.nVorgangEGKonto != 0)
                                        {
                                            // From here on BuchungSkonto holds net plus tax. Both
                                            // the skonto line update and the cost-accounting
                                            // amount computed below use this gross value.
                                            locals.BuchungSkonto.Add(locals.BuchungSteuer);
                                            // On this path the skonto line gets the gross amount
                                            // in its amount columns and the recomputed tax in its
                                            // tax columns.
                                            locals.hSqlKorrigiereBuchungSkontozeile.Execute();
                                            // The EG lookup matches on the tax amount the line had
                                            // before correction (BuchungAltSteuer), the voucher
                                            // date and the source document id. It needs the values
                                            // fetched with the skonto line, so it has to run after
                                            // that fetch.
                                            locals.hSqlHoleBuchungEGSteuerzeile.Execute();
                                            // If no matching EG line is found, that line is left
                                            // as it is. Processing still goes on to the
                                            // cost-accounting step and the commit.
                                            if (locals.hSqlHoleBuchungEGSteuerzeile.FetchNext(ref Var.Statics.gnSqlFetch))
                                            {
                                                // The EG line in voucher nEGBelegRefID gets the
                                                // recomputed BuchungSteuer amounts.
                                                locals.hSqlKorrigiereBuchungEGSteuerzeile.Execute();
                                            }
                                        }
                                        else
                                        {
                                            // Without an EG account, the skonto line and then the
                                            // ST line directly after it are updated. The ST update
                                            // matches nothing when that line does not exist.
                                            locals.hSqlKorrigiereBuchungSkontozeile.Execute();
                                            locals.hSqlKorrigiereBuchungSteuerzeile.Execute();
                                        }

                                        // Cost accounting uses the euro column when euro is the
                                        // home currency for that fiscal year and date, and the
                                        // own-currency column otherwise.
                                        if (Basis.Int.FiIsEuroHauswährung(locals.nGeschäftsjahr, locals.dBelegdatum))
                                        {
                                            // The cost-accounting amount has the opposite sign to
                                            // the skonto amount, and a credit ("H") line flips it
                                            // once more. Example: a skonto of 12.50 on a debit
                                            // line gives -12.50, and on a credit line gives
                                            // +12.50.
                                            locals.nKoreBetrag = -locals.BuchungSkonto.inEuro;
                                        }
                                        else
                                        {
                                            // The own-currency path. It uses the same sign rule as
                                            // the euro path above.
                                            locals.nKoreBetrag = -locals.BuchungSkonto.inEigen;
                                        }

                                        // Only "H" flips the sign. Any other value of
                                        // c_sollhabenkz leaves the negated amount as it is.
                                        if (locals.cSollHabenKz == "H")
                                            locals.nKoreBetrag = -locals.nKoreBetrag;

                                        // If the cost-accounting correction fails, everything on
                                        // this connection is rolled back and the whole run stops.
                                        // Records committed earlier stay committed.
                                        if (!Int.KoreKorrektur(locals.hSqlHoleKore, locals.hSqlKorrigiereKore, dfnAktuelleBelegRefID.Number, locals.nZeilenRefID, locals.nKoreBetrag, ref locals.sRPar_Fehlermeldung))
                                        {
                                            // The rollback is called on the open-item update
                                            // connection. The method then returns, and the finally
                                            // block still hands back the error text and the count
                                            // reached so far.
                                            Basis.Int.GlobalSqlRollback(locals.hSqlKorrigiereVorgang);
                                            return +0;
                                        }
                                    }
                                    // The open-item update runs for every record in this branch,
                                    // including records whose skonto line was skipped as a
                                    // duplicate. In that case it writes the amounts that are still
                                    // held from the previous record.
                                    locals.hSqlKorrigiereVorgang.Execute();

                                    // Each record is committed on its own, so a failure later in
                                    // the run cannot undo corrections that are already done.
                                    Basis.Int.GlobalSqlCommit(locals.hSqlKorrigiereVorgang);
                                    // Each connection has its own transaction, so each of the
                                    // three update connections is committed separately.
                                    Basis.Int.GlobalSqlCommit(locals.hSqlKorrigiereBuchungSkontozeile);
                                    Basis.Int.GlobalSqlCommit(locals.hSqlKorrigiereBuchungSteuerzeile);
                                    if (locals.nVorgangEGKonto != 0)
                                    {
                                        // Log format: OK, then in brackets the EG voucher, then
                                        // voucher, line and open-item id. Example: "      OK(E:
                                        // 2210):\t1200, 3,\t4711".
                                        this.Protokoll.WriteLine("      OK(E: " + locals.nEGBelegRefID.ToString(0) + "):\t" + Sal.NumberToStrX(dfnAktuelleBelegRefID.Number, 0) + ", " + locals.nZeilenRefID.ToString(0) + ",\t" + locals.nOpRefID.ToString(0));
                                    }
                                    else
                                    {
                                        this.Protokoll.WriteLine("      OK:\t" + Sal.NumberToStrX(dfnAktuelleBelegRefID.Number, 0) + ", " + locals.nZeilenRefID.ToString(0) + ",\t" + locals.nOpRefID.ToString(0));
                                    }

                                    // Counts open-item records, including records whose voucher
                                    // line was already corrected by an earlier record.
                                    locals.nPar_Anzahl++;
                                    break;

                                // This branch runs when the count is above one. It then handles
                                // each fetched line in turn.
                                default:
                                    // When several skonto lines match, each one is corrected and
                                    // logged, and each one adds to the count.
                                    while (locals.hSqlHoleSkontoBelegzeile.FetchNext(ref Var.Statics.gnSqlFetch))
                                    {
                                        locals.hSqlHoleSteuerBelegzeile.Execute();
                                        if (!locals.hSqlHoleSteuerBelegzeile.FetchNext(ref Var.Statics.gnSqlFetch))
                                        {
                                            locals.BuchungSteuer.Setze(0.0m);
                                        }

                                        // The record's rate and EG account are applied to each
                                        // line's skonto amount in the same way as in the
                                        // single-line branch.
                                        Int.ZerlegeBeträgeNeu(locals.BuchungSkonto, locals.BuchungSteuer, locals.nVorgangSteuerproz, locals.nVorgangEGKonto);
                                        // In the several-lines branch, the same open-item row is
                                        // rewritten for each matching line. After the loop,
                                        // si_zeilen_refid points to the last line that was
                                        // fetched.
                                        locals.hSqlKorrigiereVorgang.Execute();
                                        if (locals.nVorgangEGKonto != 0)
                                        {
                                            locals.BuchungSkonto.Add(locals.BuchungSteuer);
                                            locals.hSqlKorrigiereBuchungSkontozeile.Execute();
                                            locals.hSqlHoleBuchungEGSteuerzeile.Execute();
                                            if (locals.hSqlHoleBuchungEGSteuerzeile.FetchNext(ref Var.Statics.gnSqlFetch))
                                            {
                                                locals.hSqlKorrigiereBuchungEGSteuerzeile.Execute();
                                            }
                                        }
                                        else
                                        {
                                            locals.hSqlKorrigiereBuchungSkontozeile.Execute();
                                            locals.hSqlKorrigiereBuchungSteuerzeile.Execute();
                                        }

                                        if (Basis.Int.FiIsEuroHauswährung(locals.nGeschäftsjahr, locals.dBelegdatum))
                                        {
                                            locals.nKoreBetrag = -locals.BuchungSkonto.inEuro;
                                        }
                                        else
                                        {
                                            locals.nKoreBetrag = -locals.BuchungSkonto.inEigen;
                                        }

                                        if (locals.cSollHabenKz == "H")
                                            locals.nKoreBetrag = -locals.nKoreBetrag;

                                        // Commit or rollback here happens per line, not per
                                        // record. When a later line fails, the lines committed
                                        // before it stay.
                                        if (Int.KoreKorrektur(locals.hSqlHoleKore, locals.hSqlKorrigiereKore, dfnAktuelleBelegRefID.Number, locals.nZeilenRefID, locals.nKoreBetrag, ref locals.sRPar_Fehlermeldung))
                                        {
                                            Basis.Int.GlobalSqlCommit(locals.hSqlKorrigiereVorgang);
                                            Basis.Int.GlobalSqlCommit(locals.hSqlKorrigiereBuchungSkontozeile);
                                            Basis.Int.GlobalSqlCommit(locals.hSqlKorrigiereBuchungSteuerzeile);
                                        }
                                        else
                                        {
                                            Basis.Int.GlobalSqlRollback(locals.hSqlKorrigiereVorgang);
                                            return +0;
                                        }

                                        if (locals.nVorgangEGKonto != 0)
                                        {
                                            // Lowercase "ok" marks log lines from the
                                            // several-lines branch, so they can be told apart from
                                            // the uppercase "OK" lines of the single-line branch.
                                            this.Protokoll.WriteLine("       ok(e: " + locals.nEGBelegRefID.ToString(0) + "):\t" + Sal.NumberToStrX(dfnAktuelleBelegRefID.Number, 0) + ", " + locals.nZeilenRefID.ToString(0) + ",\t" + locals.nOpRefID.ToString(0));
                                        }
                                        else
                                        {
                                            this.Protokoll.WriteLine("       ok:\t" + Sal.NumberToStrX(dfnAktuelleBelegRefID.Number, 0) + ", " + locals.nZeilenRefID.ToString(0) + ",\t" + locals.nOpRefID.ToString(0));
                                        }

                                        // Each line adds one to the count, so one record with
                                        // three matching lines adds 3.
                                        locals.nPar_Anzahl++;
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // This message is set only when the open-item query cannot be prepared or
                        // executed.
                        locals.sRPar_Fehlermeldung = Basis.Int.NLSTranslate("SQL-Kommando fehlerhaft");
                        return 0;
                    }

                    return 0;
                }
                finally
                {
                    // The out-parameters are copied back in finally, so the error text and the
                    // count reach the caller on every return path.
                    sRPar_Fehlermeldung = locals.sRPar_Fehlermeldung;
                    nPar_Anzahl = locals.nPar_Anzahl;
                }
            }
        }

        // --------------------------------------------------
        // --------------------------------------------------
        // --------------------------------------------------
        // Aktionsroutinen
        // --------------------------------------------------
        // --------------------------------------------------
        // --------------------------------------------------

        private void dlgFiOpNettoSkonti_WindowActions(object sender, WindowActionsEventArgs e)
        {
            // Only these three actions are handled here. Any other action passes through without
            // being marked as handled.
            switch (e.ActionType)
            {
                case Const.UMSG_Create:
                    this.dlgFiOpNettoSkonti_OnUMSG_Create(sender, e);
                    break;
                case Sys.SAM_CreateComplete:
                    this.dlgFiOpNettoSkonti_OnSAM_CreateComplete(sender, e);
                    break;
                case Const.UMSG_Destroy:
                    this.dlgFiOpNettoSkonti_OnUMSG_Destroy(sender, e);
                    break;
            }
        }

        // --------------------------------------------------
        //

        private void dlgFiOpNettoSkonti_OnUMSG_Create(object sender, WindowActionsEventArgs e)
        {
            // Marking the action handled keeps it from going on to the default handling.
            e.Handled = true;

            // --- Execution ---

            Sal.WaitCursor(true);

            // Centres the window and fills in the description text and the texts of the log
            // button.
            this.CenterWindow();
            this.mlAktion.Text = Basis.Int.NLSTranslate("Es werden die Netto-Skontobeträge aus Fibu-Buchungen korrigiert.");
            this.pbProtokollEditieren.Init(Basis.Int.NLSTranslate("Protokolldatei öffnen"), Basis.Int.NLSTranslate("Protokolldatei öffnen"));

            // The ten connections must be open before OK is clicked, because OpSkontiKorrigieren
            // prepares and executes on all of them.
            General.Int.FiConnect(ref this.hSql1);
            General.Int.FiConnect(ref this.hSql2);
            General.Int.FiConnect(ref this.hSql3);
            General.Int.FiConnect(ref this.hSql4);
            General.Int.FiConnect(ref this.hSql5);
            General.Int.FiConnect(ref this.hSql6);
            General.Int.FiConnect(ref this.hSql7);
            General.Int.FiConnect(ref this.hSql8);
            General.Int.FiConnect(ref this.hSql9);
            General.Int.FiConnect(ref this.hSql10);
        }

        // --------------------------------------------------
        //

        private void dlgFiOpNettoSkonti_OnSAM_CreateComplete(object sender, WindowActionsEventArgs e)
        {
            // --- Local Variablen ---

            e.Handled = true;

            // This local shadows the field sError. Here it only carries the profile value.
            SalString sError = "";
            SalNumber bSuccess = 0;

            // --- Execution ---

            sError = this.dfsProtokolldatei.Text;
            // If no log path is stored in the profile, a default file in the error directory is
            // used.
            bSuccess = Basis.Int.ProfileReadString("Abgleich", "Protokoll-NettoSkonti", "", ref sError, "REWE-Module", false);
            this.dfsProtokolldatei.Text = sError;
            // If the read fails, the default path is built from the error directory, for example
            // the error directory followed by "Abgleich_Skonto.txt".
            if (!bSuccess)
            {
                this.dfsProtokolldatei.Text = Var.Statics.gsFehlerVerzeichnis + "Abgleich_Skonto.txt";
            }

            // The default range starts at the first voucher booked on or after the earliest
            // install date of module 21 with a build over 4100000. If there is no such date, it
            // starts at the first voucher of the firm.
            Var.Statics.gsSqlString = "SELECT MIN(dt_einsatz) INTO :dtEinsatz \r\n" + "FROM fibu_version WHERE si_modulid=" + 21 + " AND i_build>4100000 ";

            // These range queries run on the global handle, not on one of the ten connections.
            if (Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString))
            {
                // When no row comes back, dtEinsatz is set to Null so that the date condition
                // below is not added.
                if (!Var.Statics.ghSqlGlobal.FetchNext(ref Var.Statics.gnSqlFetch))
                {
                    dtEinsatz = SalDateTime.Null;
                }

                // The lower bound is read into dfnAktuelleBelegRefID and then copied into
                // dfsBelege as text.
                Var.Statics.gsSqlString = "SELECT MIN(i_beleg_refid) INTO :dfnAktuelleBelegRefID\r\n" +
                                          "FROM \tfibu_belegkopf \r\n" +
                                          "WHERE \ti_firm_refid = " + Var.Statics.gsFirmRefID;
                // Only a non-null install date adds the d_gebucht condition. Otherwise MIN is
                // taken over all vouchers of the firm.
                if ((bool)dtEinsatz)
                {
                    Var.Statics.gsSqlString += "\r\n" +
                                               "\tAND d_gebucht >= " + Basis.Int.SqlFormatDateTime(dtEinsatz);
                }

                Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString);
                if (Var.Statics.ghSqlGlobal.FetchNext(ref Var.Statics.gnSqlFetch))
                {
                    // The text becomes the start number only, for example "1200".
                    this.dfsBelege.Text = this.dfnAktuelleBelegRefID.Number.ToString(0);
                }
            }

            // The upper bound is the last voucher booked up to the earliest install date of a
            // build from 4100715 on. If there is no such date, it is the firm's last voucher.
            Var.Statics.gsSqlString = "SELECT MIN(dt_einsatz) INTO :dtEinsatz \r\n" +
                                      "FROM \tfibu_version WHERE si_modulid=" + 21 + " AND i_build>=4100715 ";

            // This block runs whether or not the lower-bound block succeeded.
            if (Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString))
            {
                if (!Var.Statics.ghSqlGlobal.FetchNext(ref Var.Statics.gnSqlFetch))
                {
                    dtEinsatz = SalDateTime.Null;
                }

                Var.Statics.gsSqlString = "SELECT MAX(i_beleg_refid) INTO :dfnAktuelleBelegRefID\r\n" +
                                          "FROM \tfibu_belegkopf \r\n" +
                                          "WHERE \ti_firm_refid = " + Var.Statics.gsFirmRefID;
                // As above, the date condition is added only when an install date was found.
                if ((bool)dtEinsatz)
                {
                    Var.Statics.gsSqlString += "\r\n" +
                                               "\tAND d_gebucht <= " + Basis.Int.SqlFormatDateTime(dtEinsatz);
                }

                Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString);
                if (Var.Statics.ghSqlGlobal.FetchNext(ref Var.Statics.gnSqlFetch))
                {
                    // Adds the upper bound to the start number, for example "1200" becomes "1200 -
                    // 1850". The focus then moves to the range field.
                    this.dfsBelege.Text += " - " + this.dfnAktuelleBelegRefID.Number.ToString(0);
                    this.dfsBelege.SetFocus();
                }
            }

            // Committing the global handle ends the reading transaction of the range queries.
            Basis.Int.GlobalSqlCommit(Var.Statics.ghSqlGlobal);
            // The field only served as the INTO target for the range queries, so it is cleared
            // again.
            this.dfnAktuelleBelegRefID.Clear();

            Sal.WaitCursor(false);
        }

        // --------------------------------------------------
        //

        private void dlgFiOpNettoSkonti_OnUMSG_Destroy(object sender, WindowActionsEventArgs e)
        {
            // --- Local Variablen ---

            e.Handled = true;

            // --- Execution ---

            this.hSql1.Disconnect();
            // The ten disconnects match the ten FiConnect calls in OnUMSG_Create.
            this.hSql2.Disconnect();
            this.hSql3.Disconnect();
            this.hSql4.Disconnect();
            this.hSql5.Disconnect();
            this.hSql6.Disconnect();
            this.hSql7.Disconnect();
            this.hSql8.Disconnect();
            this.hSql9.Disconnect();
            this.hSql10.Disconnect();

            // The log path is saved for the next time the dialog opens.
            Basis.Int.ProfileWriteString("Abgleich", "Protokoll-NettoSkonti", this.dfsProtokolldatei.Text, "REWE-Module", false);

            // Turns the wait cursor off while the dialog closes.
            Sal.WaitCursor(false);
        }

        // --------------------------------------------------
        //

        private void pbProtokollEditieren_WindowActions(object sender, WindowActionsEventArgs e)
        {
            // Only SAM_Create and SAM_Click are routed to handlers.
            switch (e.ActionType)
            {
                case Sys.SAM_Create:
                    this.pbProtokollEditieren_OnSAM_Create(sender, e);
                    break;
                case Sys.SAM_Click:
                    this.pbProtokollEditieren_OnSAM_Click(sender, e);
                    break;
            }
        }

        // --------------------------------------------------
        //

        private void pbProtokollEditieren_OnSAM_Create(object sender, WindowActionsEventArgs e)
        {
            // --- Local Variablen ---

            e.Handled = true;

            // --- Execution ---

            this.pbProtokollEditieren.ImageId = PIC_ID.b154_notebook_gif;
            Sal.SendClassMessage((SalNumber)0x2001, Sys.wParam, Sys.lParam);
        }

        // --------------------------------------------------
        //

        private void pbProtokollEditieren_OnSAM_Click(object sender, WindowActionsEventArgs e)
        {
            // --- Local Variablen ---

            e.Handled = true;

            // --- Execution ---

            Sal.LoadApp("notepad", "\"" + this.dfsProtokolldatei.Text + "\"");
        }

        // --------------------------------------------------
        //

        private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
        {
            // Only clicks are handled. Other actions of the OK button are not touched.
            if (e.ActionType == Sys.SAM_Click)
            {
                this.pbOk_OnSAM_Click(sender, e);
            }
        }

        // --------------------------------------------------
        //

        private void pbOk_OnSAM_Click(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            // --- Execution ---

            Sal.WaitCursor(true);
            // Both counters are reset together, so the final message counts only this click.
            this.nAnzDebitor = this.nAnzKreditor = 0;

            // If the log file cannot be opened, nothing is corrected.
            this.Protokoll.Init("Protokolldatei", this.dfsProtokolldatei.Text, 1);
            if (this.Protokoll.Open())
            {
                Sal.WaitCursor(true);
            }
            else
            {
                // e.Return is set to false when the log cannot be opened, and the handler returns
                // before any correction runs.
                e.Return = false;
                return;
            }

            this.Protokoll.WriteStartProtokoll();
            // The header records the firm id and firm name. The next line records the dialog title
            // and the range label with its text.
            this.Protokoll.WriteLine(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("-- Mandant ##1: ##2"), Var.Statics.gsFirmRefID + "~" + Var.Statics.gsFirmaMandantenname));
            this.Protokoll.WriteLine("-- " + Basis.Int.GlobalWindowTextX(this) + " (" + Basis.Int.StrGetWindowLabelTextX(this.dfsBelege, "&") + " " + this.dfsBelege.Text + ")");

            // Debitor
            if (this.cbDebitoren.Checked)
            {
                this.Protokoll.WriteLine("--");
                this.Protokoll.WriteLine(Basis.Int.NLSTranslate("-- Debitoren") + "\t" + Basis.Int.NLSTranslate("Beleg,") + "\t" + Basis.Int.NLSTranslate("Zeile,") + "\t" + Basis.Int.NLSTranslate("OP-RefID"));

                // The side code is set in the field first, because its text is what the call below
                // passes in.
                this.dfsPekoArt.Text = "DE";
                this.nAnzDebitor = 0;
                // Debtors and creditors share the ten connections. dfsPekoArt shows the current
                // side and is also passed in as the side code.
                this.sError = "";
                // SqlZerlegeAufzählungX builds the condition fragment from the range text. The
                // same ten connections are passed, and OpSkontiKorrigieren prepares its statements
                // on them again.
                this.OpSkontiKorrigieren(Basis.Int.SqlZerlegeAufzählungX("i_beleg_refid", SalString.Null, this.dfsBelege.Text), this.hSql1, this.hSql2, this.hSql3, this.hSql4, this.hSql5, this.hSql6, this.hSql7, this.hSql8, this.hSql9, this.hSql10, dfsPekoArt.Text, ref this.sError, ref this.nAnzDebitor);
                // A non-empty message is written to the log and shown. The debtor total is still
                // logged and covers the records processed before any stop.
                if (this.sError != "")
                {
                    this.Protokoll.WriteLine(" >>> " + this.sError);
                    General.Int.FiBeep(this.sError);
                }

                // nAnzDebitor holds the count copied back in OpSkontiKorrigieren's finally block,
                // even when the pass stopped early.
                this.Protokoll.WriteLine(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("--> insgesamt ##1 Debitoren-OP-Vorgänge"), this.nAnzDebitor.ToString(0)));
                this.Protokoll.WriteLine("");
            }

            // Kreditor
            if (this.cbKreditoren.Checked)
            {
                this.Protokoll.WriteLine("--");
                this.Protokoll.WriteLine(Basis.Int.NLSTranslate("-- Kreditoren") + "\t" + Basis.Int.NLSTranslate("Beleg,") + "\t" + Basis.Int.NLSTranslate("Zeile,") + "\t" + Basis.Int.NLSTranslate("OP-RefID"));

                // The creditor pass runs even when the debtor pass reported an error.
                this.dfsPekoArt.Text = "KE";
                this.nAnzKreditor = 0;
                this.sError = "";
                // Same call as for debtors, with "KE", so the EG statements are prepared and the
                // EG column is fetched.
                this.OpSkontiKorrigieren(Basis.Int.SqlZerlegeAufzählungX("i_beleg_refid", SalString.Null, this.dfsBelege.Text), this.hSql1, this.hSql2, this.hSql3, this.hSql4, this.hSql5, this.hSql6, this.hSql7, this.hSql8, this.hSql9, this.hSql10, dfsPekoArt.Text, ref this.sError, ref this.nAnzKreditor);
                if (this.sError != "")
                {
                    this.Protokoll.WriteLine(" >>> " + this.sError);
                    General.Int.FiBeep(this.sError);
                }

                this.Protokoll.WriteLine(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("--> insgesamt ##1 Kreditoren-OP-Vorgänge"), this.nAnzKreditor.ToString(0)));
                this.Protokoll.WriteLine("");
            }

            // Ends the log and closes it before the closing message is shown.
            this.Protokoll.WriteEndeProtokoll();
            this.Protokoll.Close();

            // Clears the display fields that were filled while the passes ran.
            this.dfsPekoArt.Clear();
            this.dfnAktuelleBelegRefID.Clear();

            // The message depends on the sum of both counters (both reset at the start of each click).
            if ((bool)(this.nAnzDebitor + this.nAnzKreditor))
            {
                // Example: 3 debtor and 2 creditor records give "5", followed by the log path.
                General.Int.FiBeep(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Es wurden insgesamt ##1 Belege angepasst. Zur Kontrolle wurden die Belegnummern in die Datei ##2 eingetragen."), Basis.Int.SqlFormatNumber(this.nAnzDebitor + this.nAnzKreditor, 0) + "~" + this.dfsProtokolldatei.Text));
            }
            else
            {
                General.Int.FiBeep(Basis.Int.NLSTranslate("Es wurden keine Belege angepasst. Eine Protokolldatei wurde trotzdem angelegt."));
            }

            Sal.WaitCursor(false);
        }

        // --------------------------------------------------
        // --------------------------------------------------
        // --------------------------------------------------
        // Formulargenerator-Code, sollte nicht verändert werden!
        // --------------------------------------------------
        // --------------------------------------------------
        // --------------------------------------------------

        private void InitializeComponent()
        {
            this.label1 = new global::Pelsaria.ProFI.Basis.clsGlobalLabel();
            this.dfsBelege = new global::Pelsaria.ProFI.Basis.clsGlobalEditString();
            this.label2 = new global::Pelsaria.ProFI.Basis.clsGlobalLabel();
            this.dfsProtokolldatei = new global::Pelsaria.ProFI.Basis.clsGlobalEditString();
            this.pbProtokollEditieren = new global::Pelsaria.ProFI.Basis.clsGlobalPBFlat();
            this.cbDebitoren = new global::Pelsaria.ProFI.Basis.clsGlobalCheck();
            this.cbKreditoren = new global::Pelsaria.ProFI.Basis.clsGlobalCheck();
            this.cbMitAllenBelegen = new global::Pelsaria.ProFI.Basis.clsGlobalCheck();
            this.label3 = new global::Pelsaria.ProFI.Basis.clsGlobalLabel();
            this.dfsPekoArt = new global::Pelsaria.ProFI.Basis.clsGlobalAnzString();
            this.dfnAktuelleBelegRefID = new global::Pelsaria.ProFI.Basis.clsGlobalAnzNumber();
            this.frame1.SuspendLayout();
            this.ClientArea.SuspendLayout();
            this.SuspendLayout();

            // 
            // frame1
            // 
            this.frame1.Controls.Add(this.dfnAktuelleBelegRefID);
            this.frame1.Controls.Add(this.dfsPekoArt);
            this.frame1.Controls.Add(this.cbMitAllenBelegen);
            this.frame1.Controls.Add(this.cbKreditoren);
            this.frame1.Controls.Add(this.cbDebitoren);
            this.frame1.Controls.Add(this.pbProtokollEditieren);
            this.frame1.Controls.Add(this.dfsProtokolldatei);
            this.frame1.Controls.Add(this.dfsBelege);
            this.frame1.Controls.Add(this.label3);
            this.frame1.Controls.Add(this.label2);
            this.frame1.Controls.Add(this.label1);
            this.frame1.Size = new global::System.Drawing.Size(489, 240);
            this.frame1.Controls.SetChildIndex(this.label1, 0);
            this.frame1.Controls.SetChildIndex(this.label2, 0);
            this.frame1.Controls.SetChildIndex(this.label3, 0);
            this.frame1.Controls.SetChildIndex(this.dfsAktion, 0);
            this.frame1.Controls.SetChildIndex(this.dfsBelege, 0);
            this.frame1.Controls.SetChildIndex(this.dfsProtokolldatei, 0);
            this.frame1.Controls.SetChildIndex(this.pbProtokollEditieren, 0);
            this.frame1.Controls.SetChildIndex(this.cbDebitoren, 0);
            this.frame1.Controls.SetChildIndex(this.cbKreditoren, 0);
            this.frame1.Controls.SetChildIndex(this.cbMitAllenBelegen, 0);
            this.frame1.Controls.SetChildIndex(this.dfsPekoArt, 0);
            this.frame1.Controls.SetChildIndex(this.dfnAktuelleBelegRefID, 0);

            // 
            // mlAktion
            // 
            this.dfsAktion.Size = new global::System.Drawing.Size(467, 33);

            // 
            // pbOk
            // 
            this.pbOk.Location = new global::System.Drawing.Point(311, 255);
            this.pbOk.WindowActions += new global::Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbOk_WindowActions);

            // 
            // pbEsc
            // 
            this.pbEsc.Location = new global::System.Drawing.Point(397, 255);

            // 
            // ClientArea
            // 
            this.ClientArea.Size = new global::System.Drawing.Size(489, 292);

            // 
            // label1
            // 
            this.label1.Location = new global::System.Drawing.Point(21, 64);
            this.label1.Name = "label1";
            this.label1.Size = new global::System.Drawing.Size(90, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "&Belege:";

            // 
            // dfsBelege
            // 
            this.dfsBelege.Format = "0";
            this.dfsBelege.Location = new global::System.Drawing.Point(117, 59);
            this.dfsBelege.Name = "dfsBelege";
            this.dfsBelege.Size = new global::System.Drawing.Size(330, 22);
            this.dfsBelege.TabIndex = 2;

            // 
            // label2
            // 
            this.label2.Location = new global::System.Drawing.Point(21, 88);
            this.label2.Name = "label2";
            this.label2.Size = new global::System.Drawing.Size(90, 14);
            this.label2.TabIndex = 3;
            this.label2.Text = "&Protokolldatei:";

            // 
            // dfsProtokolldatei
            // 
            this.dfsProtokolldatei.Location = new global::System.Drawing.Point(117, 83);
            this.dfsProtokolldatei.Name = "dfsProtokolldatei";
            this.dfsProtokolldatei.Size = new global::System.Drawing.Size(330, 22);
            this.dfsProtokolldatei.TabIndex = 4;

            // 
            // pbProtokollEditieren
            // 
            this.pbProtokollEditieren.ImageName = "notebook_edit.png";
            this.pbProtokollEditieren.Location = new global::System.Drawing.Point(453, 83);
            this.pbProtokollEditieren.Name = "pbProtokollEditieren";
            this.pbProtokollEditieren.Size = new global::System.Drawing.Size(24, 22);
            this.pbProtokollEditieren.TabIndex = 5;
            this.pbProtokollEditieren.TransparentColor = global::System.Drawing.Color.Red;
            this.pbProtokollEditieren.WindowActions += new global::Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbProtokollEditieren_WindowActions);

            // 
            // cbDebitoren
            // 
            this.cbDebitoren.BackColor = global::System.Drawing.Color.Transparent;
            this.cbDebitoren.Location = new global::System.Drawing.Point(117, 118);
            this.cbDebitoren.Name = "cbDebitoren";
            this.cbDebitoren.Size = new global::System.Drawing.Size(275, 21);
            this.cbDebitoren.TabIndex = 6;
            this.cbDebitoren.Text = "Debitoren";

            // 
            // cbKreditoren
            // 
            this.cbKreditoren.BackColor = global::System.Drawing.Color.Transparent;
            this.cbKreditoren.Location = new global::System.Drawing.Point(117, 139);
            this.cbKreditoren.Name = "cbKreditoren";
            this.cbKreditoren.Size = new global::System.Drawing.Size(281, 21);
            this.cbKreditoren.TabIndex = 7;
            this.cbKreditoren.Text = "Kreditoren";

            // 
            // cbMitAllenBelegen
            // 
            this.cbMitAllenBelegen.BackColor = global::System.Drawing.Color.Transparent;
            this.cbMitAllenBelegen.Location = new global::System.Drawing.Point(117, 160);
            this.cbMitAllenBelegen.Name = "cbMitAllenBelegen";
            this.cbMitAllenBelegen.Size = new global::System.Drawing.Size(293, 21);
            this.cbMitAllenBelegen.TabIndex = 8;
            this.cbMitAllenBelegen.Text = "Alle Belege im angegebenen Bereich";

            // 
            // label3
            // 
            this.label3.Location = new global::System.Drawing.Point(21, 214);
            this.label3.Name = "label3";
            this.label3.Size = new global::System.Drawing.Size(90, 14);
            this.label3.TabIndex = 9;
            this.label3.Text = "aktuell:";

            // 
            // dfsPekoArt
            // 
            this.dfsPekoArt.Location = new global::System.Drawing.Point(117, 214);
            this.dfsPekoArt.Name = "dfsPekoArt";
            this.dfsPekoArt.Size = new global::System.Drawing.Size(30, 17);
            this.dfsPekoArt.TabIndex = 10;

            // 
            // dfnAktuelleBelegRefID
            // 
            this.dfnAktuelleBelegRefID.Format = "#0000";
            this.dfnAktuelleBelegRefID.Location = new global::System.Drawing.Point(177, 214);
            this.dfnAktuelleBelegRefID.Name = "dfnAktuelleBelegRefID";
            this.dfnAktuelleBelegRefID.Size = new global::System.Drawing.Size(120, 17);
            this.dfnAktuelleBelegRefID.TabIndex = 11;

            // 
            // dlgFiOpNettoSkonti
            // 
            this.ClientSize = new global::System.Drawing.Size(489, 292);
            this.Name = "dlgFiOpNettoSkonti";
            this.Text = "Abgleich der Netto-Skontobelege";
            this.WindowActions += new global::Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dlgFiOpNettoSkonti_WindowActions);
            this.frame1.ResumeLayout(false);
            this.frame1.PerformLayout();
            this.ClientArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs after InitializeComponent. It links the name mlAktion to the inherited dfsAktion
        /// control.
        /// </summary>
        private void InitializeComponentEx()
        {
            // mlAktion and dfsAktion are the same object, so text set through mlAktion appears in
            // the inherited field.
            this.mlAktion = this.dfsAktion;
            //
            // mlAktion
            //
            this.mlAktion.Name = "mlAktion";
        }

        protected override void Dispose(bool disposing)
        {
            // Besides disposing the components, the static reference is cleared, but only when it
            // still points to this instance.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            if (App.Statics.dlgFiOpNettoSkonti == this)
            {
                App.Statics.dlgFiOpNettoSkonti = null;
            }

            // The base class then disposes the form itself.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The nested class holds the working state of one OpSkontiKorrigieren call. Its field
        /// names match the bind names used in the prepared SQL, so renaming a field breaks the
        /// statements that use it.
        /// </summary>
        private class SqlLocals
        {
            public class OpSkontiKorrigierenLocals
            {
                public SalNumber nAlteBelegRefID = 0;
                public SalNumber nAlteZeilenRefID = 0;
                /// <summary>
                /// ROWID of the current open-item record. It is the key of the open-item update.
                /// </summary>
                public SalString sVorgangRowID = "";
                public SalNumber nOpRefID = 0;
                /// <summary>
                /// INTO target of the EG lookup. It is also the voucher key of the EG update and
                /// appears in the "OK(E: …)" log lines.
                /// </summary>
                public SalNumber nEGBelegRefID = 0;
                /// <summary>
                /// Line number of the skonto line just fetched. The ST lookup and the ST update use
                /// it plus one.
                /// </summary>
                public SalNumber nZeilenRefID = 0;
                /// <summary>
                /// Debit/credit marker of the skonto line. "H" reverses the sign of the
                /// cost-accounting amount.
                /// </summary>
                public SalString cSollHabenKz = "";
                /// <summary>
                /// The rate is stored as a fraction. Example: 0.19 matches a line with dec_steuer
                /// 19 and is logged as 100 × 0.19 = "19.00".
                /// </summary>
                public SalNumber nVorgangSteuerproz = 0;
                /// <summary>
                /// Net and tax amounts of the open-item record in own, euro and foreign currency.
                /// Both are rewritten by the record update.
                /// </summary>
                public fcGlobal_dsBetrag VorgangNetto = new fcGlobal_dsBetrag();
                public fcGlobal_dsBetrag VorgangSteuer = new fcGlobal_dsBetrag();
                /// <summary>
                /// The skonto and tax accounts of the record. Skonto lines are matched on both of
                /// them.
                /// </summary>
                public SalNumber nVorgangSkontokonto = 0;
                public SalNumber nVorgangSteuerkonto = 0;
                /// <summary>
                /// Reset to 0 for every call. It is non-zero only when the creditor query fetches
                /// i_eg_konto, and a non-zero value selects the EG path.
                /// </summary>
                public SalNumber nVorgangEGKonto = 0;
                /// <summary>
                /// Skonto amounts of the voucher line. On the EG path the tax is added, so from
                /// then on it holds the gross amount.
                /// </summary>
                public fcGlobal_dsBetrag BuchungSkonto = new fcGlobal_dsBetrag();
                /// <summary>
                /// Tax amounts from the ST line, or zero when there is none. After the split they
                /// hold the recomputed tax.
                /// </summary>
                public fcGlobal_dsBetrag BuchungSteuer = new fcGlobal_dsBetrag();
                /// <summary>
                /// The line's tax before correction. It is read with the skonto line and used only
                /// to find the EG line.
                /// </summary>
                public fcGlobal_dsBetrag BuchungAltSteuer = new fcGlobal_dsBetrag();
                /// <summary>
                /// Fiscal year and voucher date of the skonto line. They decide whether the
                /// cost-accounting amount comes from the euro or the own-currency column.
                /// </summary>
                public SalNumber nGeschäftsjahr = 0;
                public SalNumber nKoreBetrag = 0;
                public SalDateTime dBelegdatum = SalDateTime.Null;
                /// <summary>
                /// Source document id of the skonto line. The EG lookup must match it.
                /// </summary>
                public SalString sUrbelegid = "";

                /// <summary>
                /// The fragment is appended to the WHERE clause as raw text. It must be empty or a
                /// complete condition that starts with a connective.
                /// </summary>
                public SalString sPar_Einschränkung = "";
                /// <summary>
                /// Runs the open-item query. It is the first of the ten handles and gets hSql1.
                /// </summary>
                public SalSqlHandle hSqlHoleVorgang = SalSqlHandle.Null;
                public SalSqlHandle hSqlHoleSkontoBelegzeile = SalSqlHandle.Null;
                public SalSqlHandle hSqlHoleSteuerBelegzeile = SalSqlHandle.Null;
                /// <summary>
                /// Its connection is the one committed or rolled back for the open-item update.
                /// </summary>
                public SalSqlHandle hSqlKorrigiereVorgang = SalSqlHandle.Null;
                public SalSqlHandle hSqlKorrigiereBuchungSkontozeile = SalSqlHandle.Null;
                public SalSqlHandle hSqlKorrigiereBuchungSteuerzeile = SalSqlHandle.Null;
                /// <summary>
                /// These EG handles are used only for creditors, because only "KE" prepares them.
                /// </summary>
                public SalSqlHandle hSqlHoleBuchungEGSteuerzeile = SalSqlHandle.Null;
                public SalSqlHandle hSqlKorrigiereBuchungEGSteuerzeile = SalSqlHandle.Null;
                /// <summary>
                /// Both cost-accounting handles are passed straight to Int.KoreKorrektur.
                /// </summary>
                public SalSqlHandle hSqlHoleKore = SalSqlHandle.Null;
                public SalSqlHandle hSqlKorrigiereKore = SalSqlHandle.Null;
                public SalString sPar_PkKennung = "";
                /// <summary>
                /// Copied back to the caller's sError and count in finally, on every return path.
                /// </summary>
                public SalString sRPar_Fehlermeldung = "";
                public SalNumber nPar_Anzahl = 0;
            }
        }
    }
}
