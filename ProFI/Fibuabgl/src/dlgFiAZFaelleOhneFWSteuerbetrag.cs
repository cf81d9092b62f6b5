/*
 * Corrects advance-payment bookings in foreign currency whose tax amount is zero and which have no
 * later line on their tax account, by appending tax correction lines to each affected document.
 * ModalDialog opens the dialog only if open items of type "b" exist. On creation, HoleVersionInfos
 * reads build install dates from fibu_version to find a critical posting window and its
 * business-year range, kept in datenstand, which prefills the date fields and fills the year
 * combo. The OK button confirms the chosen action and calls KorrekturZahlungen, which selects the
 * lines, computes each tax amount, inserts and commits lines per document, and logs to a text
 * file. If any document was corrected, closing the dialog opens the period balance reconciliation.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Vis;
using Int = Pelsaria.ProFI.Basis.Int;

namespace Pelsaria.ProFI.Fibuabgl
{
    /** <summary>Anzahlungen ohne FW-Steuerbetrag in der Zeile korrigieren</summary> */
    public class dlgFiAZFaelleOhneFWSteuerbetrag : clsGlobalDialog
    {
        /// <summary>
        /// Bind-variable holders for the SQL statements. Field names match the ":name" placeholders
        /// used inside the SalContext that receives the instance, so renaming a field means
        /// renaming its placeholder as well.
        /// </summary>
        class SqlLocals
        {
            /** <summary>Korrektur AZ-Zahlungen</summary> */
            public class KorrekturZahlungenLocals
            {
                /// <summary>
                /// Set per fetched line from the tax type's si_eg_erwerb value, and it selects the
                /// EG or the non-EG correction branch.
                /// </summary>
                public bool isEgErwerb = false;
                /// <summary>
                /// Tax amount of the current line in foreign, own and euro currency. It is cleared
                /// and recomputed for each line.
                /// </summary>
                public fcFi_dsBetrag Steuerbetrag = new fcFi_dsBetrag();
                /// <summary>
                /// Drives the account query and then the outer line loop, so its result set stays
                /// open while other statements run on the update handle and ghSqlFind.
                /// </summary>
                public SalSqlHandle hSqlSelect = SalSqlHandle.Null;
                /// <summary>
                /// Runs only the correction inserts, and it is committed or rolled back once per
                /// document.
                /// </summary>
                public SalSqlHandle hSqlUpdate = SalSqlHandle.Null;
                /// <summary>
                /// Log file fi_abgl_azz.txt in the error directory, written from start to end of
                /// one correction run.
                /// </summary>
                public fcFi_TextDatei Protokoll = new fcFi_TextDatei();
                /// <summary>
                /// Number of documents counted as corrected. It goes up before the inserts and back
                /// down if they fail.
                /// </summary>
                public SalNumber nCount = 0;
                /// <summary>
                /// Any nonzero value before the line loop blocks the whole correction. Later it
                /// only counts logged problems.
                /// </summary>
                public SalNumber nError = 0;
                /// <summary>
                /// Receives each account number from the account query. It starts as Null.
                /// </summary>
                public SalNumber nAZKonto = SalNumber.Null;
                /// <summary>
                /// This field and the ones down to nGeJahr receive the columns of the outer line
                /// select, in the order of its INTO list, and are refilled on every fetch.
                /// </summary>
                public SalNumber nBelegRefid = 0;
                public SalNumber nZeilenRefid = 0;
                public SalString sWaehrung = "";
                public SalNumber nSteuerRefid = 0;
                public SalNumber nSteuersatz = 0;
                public SalNumber nBetrag = 0;
                /// <summary>
                /// Highest existing line number of the current document, then raised by one for
                /// each inserted line.
                /// </summary>
                public SalNumber nNeueZeile = 0;
                public SalNumber nPeriode = 0;
                public SalNumber nRelPeriode = 0;
                public SalNumber nBK = 0;
                public SalString sSH = "";
                public SalNumber nKonto = 0;
                public SalNumber nSteuerkonto = 0;
                /// <summary>
                /// Document date. It is used both as the conversion date for own and euro amounts
                /// and as d_beleg of the inserted lines.
                /// </summary>
                public SalDateTime dBeleg = SalDateTime.Null;
                public SalString sBelegnr = "";
                public SalNumber nBelegart = 0;
                public SalNumber nGeJahr = 0;
                /// <summary>
                /// Set to the current time before each document's inserts, and written as d_gebucht
                /// of both lines.
                /// </summary>
                public SalDateTime dtGebucht = SalDateTime.Null;
                /// <summary>
                /// Cost type of an account, where any value above zero blocks the run.
                /// </summary>
                public SalNumber nKostenart = SalNumber.Null;
                /// <summary>
                /// A value of 1 marks the tax type as EG acquisition.
                /// </summary>
                public SalNumber nEGErwerb = SalNumber.Null;
                /// <summary>
                /// These four receive the EG tax and counter accounts of the line's tax key, and
                /// they are used only in the EG branch.
                /// </summary>
                public SalNumber nEGGegen = 0;
                public SalNumber nEGNNFGegen = 0;
                public SalNumber nEGSteuer = 0;
                public SalNumber nEGNNFSteuer = 0;
            }

            /// <summary>
            /// Bind targets for the version and year queries of HoleVersionInfos.
            /// </summary>
            public class HoleVersionInfosLocals
            {
                public SalDateTime dtInstallationsDatumKritischeVersion = SalDateTime.Null;
                public SalDateTime dtInstallationsDatumUnkritischeVersion = SalDateTime.Null;
                /// <summary>
                /// Lowest and highest si_jahr of documents posted inside the critical window. Both
                /// are NULL if no document was posted there.
                /// </summary>
                public SalNumber geschaeftsJahrVon = 0;
                public SalNumber geschaeftsJahrBis = 0;
                public SalNumber dfnAktuelleBelegRefID = 0;
            }
        }


        /// <summary>
        /// Value of the combo item that stands for the whole year range. It must not collide with a
        /// real business year.
        /// </summary>
        const int LISTITEM_ALLE_GJ = -1;

        /// <summary>
        /// Set by KorrekturZahlungen once a run corrected at least one document. The close handler
        /// reads it to open the balance reconciliation.
        /// </summary>
        bool bFibuAbgleich = false;

        /// <summary>
        /// Set by the create handler, where a failed lookup is replaced by an empty result. The
        /// year combo and GetSelectedGJ read it afterwards.
        /// </summary>
        HoleVersionInfosResult datenstand;

        /// <summary>
        /// Result of HoleVersionInfos. The found flag is false unless the critical build's install
        /// date exists and at least one year came back for its window.
        /// </summary>
        class HoleVersionInfosResult
        {
            public bool BuchungenMitKritischerVersionGefunden { get; set; }
            public SalNumber GeschaeftsjahrVon { get; set; }
            public SalNumber GeschaeftsjahrBis { get; set; }
            public SalDateTime InstallationsDatumKritischeVersion { get; set; }
            public SalDateTime InstallationsDatumUnkritischeVersion { get; set; }
        }

        public dlgFiAZFaelleOhneFWSteuerbetrag()
        {
            // The dialog registers itself as the shared instance. Dispose clears it only while it
            // is still this instance.
            App.Statics.dlgFiAZFaelleOhneFWSteuerbetrag = this;
            InitializeComponent();
        }

        /// <summary></summary>
        /// <param name="owner">Parent</param>
        public static SalNumber ModalDialog(System.Windows.Forms.Control owner)
        {
            // The type is matched in both lower and upper case. With no such open items in either
            // table, the dialog is not opened at all.
            SalString sWhere = "i_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" +
                "AND c_typ IN('" + "b" + "', '" + "b".ToUpper() + "')";
            // The dialog is offered only when open debtor or creditor items of this type exist,
            // checking both tables with the same condition.
            if (!Int.ExistsDatabaseTableRows("op_debitor", sWhere) && !Int.ExistsDatabaseTableRows("op_kreditor", sWhere))
            {
                Int.MessageInfo(Int.NLSTranslate("Da Sie die Anzahlungsfall-Systematik nicht verwenden, sind keine zu korrigierenden Daten vorhanden."));
                // Returns 0 without creating the dialog.
                return 0;
            }

            dlgFiAZFaelleOhneFWSteuerbetrag dlgBox = new dlgFiAZFaelleOhneFWSteuerbetrag();
            // Returns the modal result of the dialog.
            return dlgBox.ShowDialog(owner);
        }

        /// <summary>/// Supports the SAL infrastructure. This API is not intended to be used directly from application code./// </summary> 
        /// <param name="handle">Provides a handle for a number of objects needed for the SAL engine to run./// </param>
        [System.Diagnostics.DebuggerStepThrough()]
        public new static dlgFiAZFaelleOhneFWSteuerbetrag FromHandle(SalWindowHandle handle)
        {
            return ((dlgFiAZFaelleOhneFWSteuerbetrag)(SalWindow.FromHandle(handle, typeof(dlgFiAZFaelleOhneFWSteuerbetrag))));
        }

        private void GetSelectedGJ(out SalNumber vonGJ, out SalNumber bisGJ)
        {
            // The all-years item expands to the full year range found in the critical window. Any
            // other item restricts both bounds to that one year.
            SalNumber gj = Vis.ListGetValue(cmbGeschäftsjahr, Sal.ListQuerySelection(cmbGeschäftsjahr));
            // For example, choosing "2019 - 2021" (value -1) gives 2019 to 2021, and choosing
            // "2020" gives 2020 to 2020.
            if (gj == LISTITEM_ALLE_GJ)
            {
                vonGJ = datenstand.GeschaeftsjahrVon;
                bisGJ = datenstand.GeschaeftsjahrBis;
            }
            else
            {
                vonGJ = gj;
                bisGJ = gj;
            }
        }

        /// <summary>
        /// Finds the posting window between the first install of a build from 11000100 up to below
        /// 11000204 and the first install of 11000204 or later, and the business years posted in
        /// it. It throws if the later install date is missing, and otherwise returns a result whose
        /// found flag shows whether corrections are needed.
        /// </summary>
        private HoleVersionInfosResult HoleVersionInfos()
        {
            SqlLocals.HoleVersionInfosLocals locals=new SqlLocals.HoleVersionInfosLocals();
            
            // The context makes the INTO targets of the queries resolve to the fields of locals.
            using (new SalContext(this, locals))
            {
                HoleVersionInfosResult result = new HoleVersionInfosResult();

                // Datum des Einsatzes der Version 11000204
                Var.Statics.gsSqlString = "SELECT MIN(dt_einsatz) \r\n INTO :dtInstallationsDatumUnkritischeVersion \r\n" +
                    "FROM fibu_version \r\n" +
                    "WHERE si_modulid=" + 21 + " AND i_build>=11000204";
                // MIN returns one row even without matches, so the date field may still be NULL
                // after a successful fetch, which the next check catches.
                if ((bool)Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString) && (bool)Var.Statics.ghSqlGlobal.FetchNext(ref Var.Statics.gnSqlFetch))
                {
                    result.InstallationsDatumUnkritischeVersion = locals.dtInstallationsDatumUnkritischeVersion;
                }

                // Without the install date of the fixed version there is no upper bound for the
                // window, so the dialog cannot proceed.
                if (!(bool)locals.dtInstallationsDatumUnkritischeVersion)
                {
                    // Datum ist nicht vorhanden.
                    throw new ApplicationException("Ermittlung Installationsdatum Version 11000204 oder neuer fehlgeschlagen");
                }

                // Datum des Einsatzes der Version 11000100 (ist aus der 11000204 nicht ableitbar)
                Var.Statics.gsSqlString = "SELECT MIN(dt_einsatz) \r\n INTO :dtInstallationsDatumKritischeVersion \r\n" +
                    "FROM fibu_version \r\n" +
                    "WHERE si_modulid=" + 21 + " AND i_build>=11000100 AND i_build<11000204";
                // Nur wenn eine Version vor 11000204 eingesetzt wurde, gibt es etwas zu korrigieren.
                if ((bool)Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString) && (bool)Var.Statics.ghSqlGlobal.FetchNext(ref Var.Statics.gnSqlFetch) && (bool)locals.dtInstallationsDatumKritischeVersion)
                {
                    // The lower bound of the window is the critical build's first install date.
                    result.InstallationsDatumKritischeVersion = locals.dtInstallationsDatumKritischeVersion;

                    // The window is half-open: postings on or after the critical install date and
                    // before the fixed build's install date.
                    Var.Statics.gsSqlString = "SELECT MIN(si_jahr), MAX(si_jahr)\r\n" +
                        "INTO :geschaeftsJahrVon, :geschaeftsJahrBis\r\n" +
                        "FROM \tfibu_belegkopf \r\n" +
                        "WHERE \ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" +
                        "\tAND d_gebucht >= " + Int.SqlFormatDateTime(locals.dtInstallationsDatumKritischeVersion) + "\r\n" +
                        "   AND d_gebucht < " + Int.SqlFormatDateTime(locals.dtInstallationsDatumUnkritischeVersion) + "\r\n";
                    Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString);
                    if ((bool)Var.Statics.ghSqlGlobal.FetchNext(ref Var.Statics.gnSqlFetch))
                    {
                        result.GeschaeftsjahrVon = locals.geschaeftsJahrVon;
                        result.GeschaeftsjahrBis = locals.geschaeftsJahrBis;
                        // MIN and MAX return NULL when no document was posted in the critical
                        // window. Bookings count as found only if a year came back.
                        if ((bool)locals.geschaeftsJahrVon ||
                            (bool)locals.geschaeftsJahrBis)
                        {
                            // Wenn keine Fälle gefunden werden kommt NULL heraus
                            result.BuchungenMitKritischerVersionGefunden = true;
                        }
                    }
                }
                // If no critical build was installed, the result keeps its defaults and the found
                // flag stays false.
                return result;
            }
        }

        /// <summary>/// Datumseinschränkung /// </summary>
        public SalString DatumseinschränkungX()
        {
            using (new SalContext(this))
            {
                // The fragment starts with " AND " because KorrekturZahlungen appends it after
                // fixed conditions. Returning an empty string leaves that WHERE clause intact.
                if ((bool)dfdBuchungVon.DateTime)
                {
                    if ((bool)dfdBuchungBis.DateTime)
                    {
                        // The upper bound is formatted as a datetime, so the whole end day is
                        // included (equal bounds select that day). A missing bound leaves that
                        // side open, and no dates at all add no restriction.
                        return " AND d_gebucht BETWEEN " + Int.SqlFormatDate(dfdBuchungVon.DateTime) + " AND " + Int.SqlFormatDateAsDateTimeX(dfdBuchungBis.DateTime, 0);
                    }
                    else
                    {
                    	// With only a lower date, every posting from that day on is included.
                    	return " AND d_gebucht >=" + Int.SqlFormatDate(dfdBuchungVon.DateTime);
                    }
                }
                else
                {
                    if ((bool)dfdBuchungBis.DateTime)
                    	return " AND d_gebucht <=" + Int.SqlFormatDateAsDateTimeX(dfdBuchungBis.DateTime, 0);
                }

                return "";
            }
        }
        /// <summary>/// KorrekturZahlungen /// </summary>
        public SalNumber KorrekturZahlungen()
        {
            // Runs the payment correction: it collects the advance-payment accounts, stops if any
            // of them has a cost type, selects uncorrected lines on those accounts within the
            // chosen years and dates, and, for each document not tied to an advance payment with a
            // deletion date, computes the tax amount and inserts two lines. Every document is
            // committed on its own, and counts go to the log. It always returns 0.
            SqlLocals.KorrekturZahlungenLocals locals = new SqlLocals.KorrekturZahlungenLocals();

            using (new SalContext(this, locals))
            {
                #region Initialisierung
                // The log is written to the error directory. Logging continues even if opening the
                // file reports failure.
                locals.Protokoll.Init("Protokolldatei",Var.Statics.gsFehlerVerzeichnis + "fi_abgl_azz.txt",1);
                // The start header is written only when opening succeeds.
                if ((bool)locals.Protokoll.Open())
                {
                	locals.Protokoll.WriteStartProtokoll();                    
                }
				locals.Protokoll.WriteLine("");
				// dfsText holds the action text, which SetzeText sets before this method is
				// called, so the log shows which action ran.
				locals.Protokoll.WriteLine(dfsText.Text);
				locals.Protokoll.WriteLine("");
				locals.Protokoll.WriteLine("Mandant: "+Var.Statics.gsFirmRefID+"."+Var.Statics.gsFirmaMandantenname);
				locals.Protokoll.WriteLine("GJahr, Buchungsnummer, Zeile --> Steuerbetrag");
				locals.Protokoll.WriteLine("");
								
				// Both counters start at zero for every run, since the locals object is new per
				// call.
				locals.nCount=0;
				locals.nError = 0;

                SalNumber vonGJ;
                SalNumber bisGJ;
                // The year bounds come from the combo, expanded through datenstand for the range
                // item.
                GetSelectedGJ(out vonGJ, out bisGJ);

                // Separate handles are used so that inserts do not disturb the open result set of
                // the outer select.
                Pelsaria.ProFI.General.Int.FiConnect(ref locals.hSqlSelect);
                Pelsaria.ProFI.General.Int.FiConnect(ref locals.hSqlUpdate);

                List<SalNumber> azKonten = new List<SalNumber>();

                // Accounts of this firm with one of the four listed i_kennung values are gathered
                // as the advance-payment accounts for the IN list below.
                Var.Statics.gsSqlString =
                    "SELECT i_konto, i_koartnr FROM fibu_konto"+
                    " WHERE i_firm_refid = " + Var.Statics.gnFirmRefID +
                    " AND i_kennung IN (" + 5 + 
                    ", " + 6 + 
                    ", " + 17 + 
                    ", " + 18 + ") INTO :nAZKonto, :nKostenart";
                // If this query fails, the list stays empty and the run ends with the "no
                // accounts" message.
                if ((bool)locals.hSqlSelect.PrepareAndExecute(Var.Statics.gsSqlString))
                {
                    while ((bool)locals.hSqlSelect.FetchNext(ref Var.Statics.gnSqlFetch))
                    {
                        // Any advance-payment account that has a cost type sets the error count.
                        // That blocks the whole correction run, not just this account.
                        if (locals.nKostenart != SalNumber.Null && locals.nKostenart > 0)
                        {
                            Int.MessageStop(Int.NLSTranslate("Es gibt Anzahlungskonten als Kostenkonten. Diese Variante ist (noch) nicht implementiert.\r\nKeine Korrektur durchgeführt."));
                            locals.Protokoll.WriteLine("Anzahlungskonten als Kostenkonten in diesem Mandant");
                            locals.nError++;
                        }

                        // The account is still added when it has a cost type, but the raised error
                        // count stops the correction anyway.
                        azKonten.Add(locals.nAZKonto);
                    }
                }
                #endregion

                // Having no advance-payment accounts is reported and logged but not counted as an
                // error. The correction is skipped because the list is empty.
                if (azKonten.Count == 0)
                {
                    // Das sind keine Fehler
                    Int.MessageStop(Int.NLSTranslate("Keine Anzahlungskonten in diesem Mandant"));
                    locals.Protokoll.WriteLine("Keine Anzahlungskonten in diesem Mandant");
                }

                // Both conditions must hold: no account with a cost type, and at least one account
                // found.
                if (locals.nError == 0 && azKonten.Count > 0)
                {
                	#region Begin switch
                    // The same builder is reused later for the insert statements once this select
                    // has been copied out.
                    StringBuilder sqlAzKonten = new StringBuilder (
                        "SELECT i_beleg_refid, i_zeilen_refid, c_waehrung, i_steuer_refid, dec_steuer, dec_fremdbetrag,");
                    sqlAzKonten
                        .Append("\r\n" + " si_periode, si_rel_periode, i_buchungskreis, c_sollhabenkz, i_konto, i_steuerkonto, d_beleg, c_urbelegid, si_belegart,")
                        .Append("\r\n" + " si_jahr")
                        .Append("\r\n" + " FROM fibu_belegzeile z1")
                        .Append("\r\n" + " WHERE z1.i_firm_refid = " + Var.Statics.gnFirmRefID)
                        .Append("\r\n" + " AND si_belegart = 1")
                    .Append("\r\n" + " " + DatumseinschränkungX())
                        .Append("\r\n" + " AND si_jahr BETWEEN " + vonGJ + " AND " + bisGJ)
                        .Append("\r\n" + " AND i_konto in (" + azKonten[0]);
                    // The loop starts at index 1 because the first account is already appended
                    // without a leading comma. The list is known to be non-empty here.
                    for (int i = 1; i < azKonten.Count; i++)
                    {
                        sqlAzKonten.Append(", " + azKonten[i]);
                    }
                    // The NOT EXISTS clause excludes a line once its document has a later line on
                    // the line's tax account. Both correction branches insert such a line, so a
                    // document corrected in one run is not selected again in the next.
                    sqlAzKonten.Append(")")
                        .Append("\r\n" + " AND NOT (dec_steuer IS NULL) AND dec_steuer > 0 AND dec_steuerbetrag = 0")
                        .Append("\r\n" + " AND NOT EXISTS(")
                        .Append("\r\n" + " SELECT * FROM fibu_belegzeile z2 where z2.i_firm_refid = z1.i_firm_refid AND z2.i_beleg_refid = z1.i_beleg_refid AND z2.i_konto = z1.i_steuerkonto and z2.i_zeilen_refid > z1.i_zeilen_refid)")
                        .Append("\r\n" + " ORDER BY si_jahr, i_beleg_refid, i_zeilen_refid")
                        .Append("\r\n" + " INTO :nBelegRefid, :nZeilenRefid, :sWaehrung, :nSteuerRefid, :nSteuersatz, :nBetrag, :nPeriode, :nRelPeriode, :nBK, :sSH, :nKonto, :nSteuerkonto, :dBeleg, :sBelegnr, :nBelegart, :nGeJahr");
                    // Results come ordered by year, document and line, so the log lists them in
                    // that order.
                    Var.Statics.gsSqlString = sqlAzKonten.ToString();
                    #endregion

                    if ((bool)locals.hSqlSelect.PrepareAndExecute(Var.Statics.gsSqlString))
                    {
                        // Each fetch refills the line fields of locals. Lookups use ghSqlFind and
                        // inserts use hSqlUpdate, so this cursor is not touched.
                        while ((bool)locals.hSqlSelect.FetchNext(ref Var.Statics.gnSqlFetch))
                        {
                            Var.Statics.gsSqlString = "SELECT * FROM fibu_belegzusatz WHERE i_firm_refid = " + Var.Statics.gsFirmRefID +
                                " AND i_beleg_refid = " + locals.nBelegRefid +
                                " AND i_zusatz = 1 AND EXISTS(" +
                                "SELECT * FROM fibu_anzahlung WHERE fibu_anzahlung.i_firm_refid = fibu_belegzusatz.i_firm_refid AND fibu_anzahlung.i_az_refid = fibu_belegzusatz.i_verweis_refid" +
                                " AND NOT (fibu_anzahlung.dt_geloescht IS NULL))";
                            // A document is corrected only when it has no booking attachment
                            // pointing to an advance payment with a deletion date set. The query
                            // failing is treated the same as finding no row.
                            if (!(bool)Var.Statics.ghSqlFind.PrepareAndExecute(Var.Statics.gsSqlString) || !(bool)Var.Statics.ghSqlFind.FetchNext(ref Var.Statics.gnSqlFetch))
                            {
                                // Counted before the inserts; a failed insert takes the count back
                                // down.
                                locals.nCount++;

                                
                                {
                                    // ------------- Zeilennummer ermitteln -------------
                                    locals.nNeueZeile = 0;
                                    // Correction lines are appended after the highest existing
                                    // line number of the document. If that stays 0, the error is
                                    // counted but the lines are still inserted.
                                    Var.Statics.gsSqlString = "SELECT MAX(i_zeilen_refid) FROM fibu_belegzeile where i_firm_refid = " + Var.Statics.gsFirmRefID + " AND i_beleg_refid = " + locals.nBelegRefid + " INTO :nNeueZeile";
                                    // MAX returns one row even for a document without lines, so
                                    // the zero check below covers that case.
                                    if ((bool)Var.Statics.ghSqlFind.PrepareAndExecute((string)Var.Statics.gsSqlString) && !Var.Statics.ghSqlFind.FetchNext(ref Var.Statics.gnSqlFetch))
                                    {
                                        locals.nError++;
                                        locals.Protokoll.WriteLine("Fehler Buchungsnummer Suche max. Zeilennummer: " + locals.nBelegRefid);
                                    }
                                    if (locals.nNeueZeile == (SalNumber)0)
                                    {
                                        locals.nError++;
                                        locals.Protokoll.WriteLine("Fehler Buchungsnummer Suche max. Zeilennummer: " + locals.nBelegRefid);
                                    }

                                    // --------------- Steuerbetrag ermitteln -------------
                                    locals.isEgErwerb = false;
                                    // The tax type is reached through the line's tax key in
                                    // fibu_steuertabelle. Only a value of 1 makes the line an EG
                                    // acquisition.
                                    Var.Statics.gsSqlString = "SELECT si_eg_erwerb FROM fibu_steuerart WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + " AND i_steuerart_refid = (SELECT i_steuerart_refid FROM fibu_steuertabelle WHERE fibu_steuertabelle.i_firm_refid = fibu_steuerart.i_firm_refid" + " AND i_steuer_refid = " + locals.nSteuerRefid + ") INTO :nEGErwerb";
                                    if ((bool)Var.Statics.ghSqlFind.PrepareAndExecute(Var.Statics.gsSqlString))
                                    {
                                        if (!Var.Statics.ghSqlFind.FetchNext(ref Var.Statics.gnSqlFetch))
                                        {
                                            locals.nError++;
                                            locals.Protokoll.WriteLine("Fehler Suche Steuerart zu Steuersatz " + locals.nSteuerRefid);
                                        }
                                        if (locals.nEGErwerb == 1)
                                        {
                                            locals.isEgErwerb = true;
                                        }
                                    }
                                    if (locals.isEgErwerb)
                                    {
                                        // Loads the EG tax and counter accounts that the EG branch
                                        // compares with and posts to.
                                        Var.Statics.gsSqlString = "SELECT i_steuerkonto, i_nnf_steuerkonto, i_eg_gegenkonto, i_nnf_eg_konto FROM fibu_steuertabelle WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + " AND i_steuer_refid = " + locals.nSteuerRefid + " INTO :nEGSteuer, :nEGNNFSteuer, :nEGGegen, :nEGNNFGegen";
                                        if ((bool)Var.Statics.ghSqlFind.PrepareAndExecute(Var.Statics.gsSqlString) && !Var.Statics.ghSqlFind.FetchNext(ref Var.Statics.gnSqlFetch))
                                        {
                                            locals.nError++;
                                            locals.Protokoll.WriteLine("Fehler Suche Steuersatz " + locals.nSteuerRefid);
                                        }
                                    }

                                    // Clearing resets the previous line's amounts before the new
                                    // foreign amount is set.
                                    locals.Steuerbetrag.Clear();
                                    // In the EG case the stored amount is treated as net. For
                                    // example, 100.00 at 19 % gives round(100 * 19 / 100, 2) =
                                    // 19.00.
                                    if (locals.isEgErwerb)
                                    {
                                        // Bei einem EG-Anreicherungsfall ist der Bruttobetrag gleich dem Nettobetrag, der rein-
                                        // brutto gerechnet wird. Deswegen wird hier der gegebene Betrag als richtig angenommen.
                                        locals.Steuerbetrag.nFre = Int.NumberRound(locals.nBetrag * locals.nSteuersatz / 100, 2);
                                    }
                                    else
                                    {
                                        // Non-EG case: the stored foreign amount is gross, so the
                                        // tax is extracted from it. For example, 119.00 at 19 %
                                        // gives 119 * 19 / 119 = 19.00.
                                        locals.Steuerbetrag.nFre = Int.NumberRound(locals.nBetrag * locals.nSteuersatz / (100 + locals.nSteuersatz), 2);
                                    }
                                    // The currency must be set before the conversion. The own and
                                    // euro amounts are derived from the foreign amount, the
                                    // currency and the document date.
                                    locals.Steuerbetrag.sWährung = locals.sWaehrung;
                                    Pelsaria.ProFI.General.Int.FiBuchGetEigenEurobetrag(locals.Steuerbetrag.Fremd, locals.sWaehrung, locals.dBeleg, ref locals.Steuerbetrag.nEig, ref locals.Steuerbetrag.nEur);
                                    
                                    // Each log line follows the header format: year, document,
                                    // line, then the foreign tax amount and currency.
                                    locals.Protokoll.WriteLine(locals.nGeJahr + ", " + locals.nBelegRefid + ", " + locals.nZeilenRefid + " --> " + locals.Steuerbetrag.Fremd + " " + locals.sWaehrung);
                                    bool bInsertOk = false;

									// The EG branch inserts two 'EG' lines with the same positive
									// amounts and opposite debit/credit flags, the first on the
									// line's tax account and the second on the matching EG
									// counter-account. Neither line carries a tax key or tax
									// amounts.
									if(locals.isEgErwerb){
										#region Eg-Erwerb
										// ----------------------------------------------------
										// -------------- EG-Erwerb-Umbuchungen ---------------
										// ----------------------------------------------------

										locals.dtGebucht=(SalDateTime)DateTime.Now;

										// The select text is already in gsSqlString and has been
										// executed, so clearing the builder does not affect the
										// open cursor.
										sqlAzKonten.Clear();

										// Each inserted line takes the next number, so one
										// document gains two lines per pass.
										locals.nNeueZeile += 1;	// Neue Zeile

										sqlAzKonten.Append("INSERT INTO fibu_belegzeile (i_firm_refid, si_jahr, si_periode, si_rel_periode, i_beleg_refid, i_zeilen_refid, c_kennung, i_buchungskreis, i_konto, c_sollhabenkz, i_gegenkonto, dec_betrag, c_waehrung, dec_fremdbetrag, eur_betrag, d_beleg, d_gebucht, c_urbelegid, si_belegart, c_buchtext, c_abstimm_user");
                                        sqlAzKonten.Append(", i_steuer_refid, dec_steuer, dec_steuerbetrag, eur_steuerbetrag, dec_fremdsteuerbetrag)");
										sqlAzKonten.Append("\r\n VALUES(" + Var.Statics.gnFirmRefID + ", " + locals.nGeJahr + ", " + locals.nPeriode + ", " + locals.nRelPeriode + ", " + locals.nBelegRefid + ", " + locals.nNeueZeile + ", 'EG', " + locals.nBK + ", " + locals.nSteuerkonto);
										// :sSH, :sWaehrung and :sBelegnr are bound from locals, so
										// the debit/credit flag is the original line's flag for
										// this first insert.
										sqlAzKonten.Append(", :sSH, 0, " + Int.SqlFormatNumber(locals.Steuerbetrag.Eigen, 2) + ", :sWaehrung, " + Int.SqlFormatNumber(locals.Steuerbetrag.Fremd, 2) + ", " + Int.SqlFormatNumber(locals.Steuerbetrag.Euro, 2));
										sqlAzKonten.Append(", " + Int.SqlFormatDate(locals.dBeleg) + ", " + Int.SqlFormatDateTime(locals.dtGebucht) + ", :sBelegnr, " + locals.nBelegart + ", 'Korrektur AZ Steuerbetrag'");
										sqlAzKonten.Append(", 'pelsaria', 0, 0, 0, 0, 0)");
                                        
										Var.Statics.gsSqlString = sqlAzKonten.ToString();
										// The result of the first insert starts the document's
										// success flag.
										bInsertOk = (bool)locals.hSqlUpdate.PrepareAndExecute(Var.Statics.gsSqlString);

										sqlAzKonten.Clear();

										locals.nNeueZeile += 1;	// Neue Zeile
										// The EG counter-line reverses the debit/credit flag of
										// the first line, so the two lines cancel on the same
										// amount.
										if(locals.sSH=="S"){
											locals.sSH="H";
										}else{
											locals.sSH="S";
										}

										// The counter-account depends on which tax account the
										// original line used. The regular EG tax account maps to
										// the EG counter-account, and any other maps to the NNF
										// counter-account.
										if(locals.nSteuerkonto==locals.nEGSteuer){
											// Overwriting the fetched tax account is limited to
											// this line, since the next fetch refills it.
											locals.nSteuerkonto=locals.nEGGegen;
										}else{
											locals.nSteuerkonto=locals.nEGNNFGegen;
										}
										
										sqlAzKonten.Append("INSERT INTO fibu_belegzeile (i_firm_refid, si_jahr, si_periode, si_rel_periode, i_beleg_refid, i_zeilen_refid, c_kennung, i_buchungskreis, i_konto, c_sollhabenkz, i_gegenkonto, dec_betrag, c_waehrung, dec_fremdbetrag, eur_betrag, d_beleg, d_gebucht, c_urbelegid, si_belegart, c_buchtext, c_abstimm_user");
                                        sqlAzKonten.Append(", i_steuer_refid, dec_steuer, dec_steuerbetrag, eur_steuerbetrag, dec_fremdsteuerbetrag)");
										sqlAzKonten.Append("\r\n VALUES(" + Var.Statics.gnFirmRefID + ", " + locals.nGeJahr + ", " + locals.nPeriode + ", " + locals.nRelPeriode + ", " + locals.nBelegRefid + ", " + locals.nNeueZeile + ", 'EG', " + locals.nBK + ", " + locals.nSteuerkonto);
										sqlAzKonten.Append(", :sSH, 0, " + Int.SqlFormatNumber(locals.Steuerbetrag.Eigen, 2) + ", :sWaehrung, " + Int.SqlFormatNumber(locals.Steuerbetrag.Fremd, 2) + ", " + Int.SqlFormatNumber(locals.Steuerbetrag.Euro, 2));
										sqlAzKonten.Append(", " + Int.SqlFormatDate(locals.dBeleg) + ", " + Int.SqlFormatDateTime(locals.dtGebucht) + ", :sBelegnr, " + locals.nBelegart + ", 'Korrektur AZ Steuerbetrag'");
										sqlAzKonten.Append(", 'pelsaria', 0, 0, 0, 0, 0)");
                                        
										Var.Statics.gsSqlString = sqlAzKonten.ToString();
										// The && short-circuits, so the second line is not
										// inserted once the first insert has failed.
										bInsertOk = bInsertOk && (bool)locals.hSqlUpdate.PrepareAndExecute(Var.Statics.gsSqlString);
										#endregion
									}else{
										#region nicht-EG-Erwerb
										// ----------------------------------------------------
										// --------- nicht EG-Erwerb-Umbuchungen ------------
										// ----------------------------------------------------

                                        locals.dtGebucht=(SalDateTime)DateTime.Now;

                                        sqlAzKonten.Clear();

                                        // The non-EG branch posts two 'KO' lines. For example,
                                        // with a gross amount of 119.00 at 19 %, the first line
                                        // posts -19.00 on the original account with tax key, rate
                                        // and 19.00 as tax amounts, and the second posts 19.00 on
                                        // the tax account.
                                        locals.nNeueZeile += 1;	// Neue Zeile
										sqlAzKonten.Append("INSERT INTO fibu_belegzeile (i_firm_refid, si_jahr, si_periode, si_rel_periode, i_beleg_refid, i_zeilen_refid, c_kennung, i_buchungskreis, i_konto, c_sollhabenkz, i_gegenkonto, dec_betrag, c_waehrung, dec_fremdbetrag, eur_betrag, d_beleg, d_gebucht, c_urbelegid, si_belegart, c_buchtext, c_abstimm_user");
                                        sqlAzKonten.Append(", i_steuer_refid, dec_steuer, dec_steuerbetrag, eur_steuerbetrag, dec_fremdsteuerbetrag)");
										// The first line reverses the tax part on the original
										// advance-payment account with negated amounts. It carries
										// the tax key, rate and amounts. The second line posts the
										// positive amounts to the tax account, so the document
										// stays balanced.
										sqlAzKonten.Append("\r\n VALUES(" + Var.Statics.gnFirmRefID + ", " + locals.nGeJahr + ", " + locals.nPeriode + ", " + locals.nRelPeriode + ", " + locals.nBelegRefid + ", " + locals.nNeueZeile + ", 'KO', " + locals.nBK + ", " + locals.nKonto);
										sqlAzKonten.Append(", :sSH, 0, " + Int.SqlFormatNumber(-locals.Steuerbetrag.Eigen, 2) + ", :sWaehrung, " + Int.SqlFormatNumber(-locals.Steuerbetrag.Fremd, 2) + ", " + Int.SqlFormatNumber(-locals.Steuerbetrag.Euro, 2));
										sqlAzKonten.Append(", " + Int.SqlFormatDate(locals.dBeleg) + ", " + Int.SqlFormatDateTime(locals.dtGebucht) + ", :sBelegnr, " + locals.nBelegart + ", 'Korrektur AZ Steuerbetrag'");
										sqlAzKonten.Append(", 'pelsaria', " + Int.SqlFormatNumber(locals.nSteuerRefid, 0) + ", " + Int.SqlFormatNumber(locals.nSteuersatz, 2) + ", " + Int.SqlFormatNumber(locals.Steuerbetrag.Eigen, 2) + ", " + Int.SqlFormatNumber(locals.Steuerbetrag.Euro, 2) + ", " + Int.SqlFormatNumber(locals.Steuerbetrag.Fremd, 2) + ")");

                                        Var.Statics.gsSqlString = sqlAzKonten.ToString();
										// The result of the first insert starts the success flag
										// for this document.
										bInsertOk = (bool)locals.hSqlUpdate.PrepareAndExecute(Var.Statics.gsSqlString);

                                        locals.nNeueZeile += 1;	// Neue Zeile

                                        sqlAzKonten.Clear();

                                        sqlAzKonten.Append("INSERT INTO fibu_belegzeile (i_firm_refid, si_jahr, si_periode, si_rel_periode, i_beleg_refid, i_zeilen_refid, c_kennung, i_buchungskreis, i_konto, c_sollhabenkz, i_gegenkonto, dec_betrag, c_waehrung, dec_fremdbetrag, eur_betrag, d_beleg, d_gebucht, c_urbelegid, si_belegart, c_buchtext, c_abstimm_user");
                                        sqlAzKonten.Append(", i_steuer_refid, dec_steuer, dec_steuerbetrag, eur_steuerbetrag, dec_fremdsteuerbetrag)");
                                        sqlAzKonten.Append("\r\n VALUES(" + Var.Statics.gnFirmRefID + ", " + locals.nGeJahr + ", " + locals.nPeriode + ", " + locals.nRelPeriode + ", " + locals.nBelegRefid + ", " + locals.nNeueZeile + ", 'KO', " + locals.nBK + ", " + locals.nSteuerkonto);
                                        sqlAzKonten.Append(", :sSH, 0, " + Int.SqlFormatNumber(locals.Steuerbetrag.Eigen, 2) + ", :sWaehrung, " + Int.SqlFormatNumber(locals.Steuerbetrag.Fremd, 2) + ", " + Int.SqlFormatNumber(locals.Steuerbetrag.Euro, 2));
                                        sqlAzKonten.Append(", " + Int.SqlFormatDate(locals.dBeleg) + ", " + Int.SqlFormatDateTime(locals.dtGebucht) + ", :sBelegnr, " + locals.nBelegart + ", 'Korrektur AZ Steuerbetrag'");
                                        sqlAzKonten.Append(", 'pelsaria', 0, 0, 0, 0, 0)");
                                        
                                        Var.Statics.gsSqlString = sqlAzKonten.ToString();
										// As in the EG branch, a failed first insert skips the
										// second one.
										bInsertOk = bInsertOk && (bool)locals.hSqlUpdate.PrepareAndExecute(Var.Statics.gsSqlString);
										#endregion
									}

                                    // Each document's inserted lines are committed on their own. A
                                    // later failure does not undo documents that were already
                                    // corrected.
                                    if (bInsertOk)
                                    {
                                        // The commit covers both lines of this document on the
                                        // update handle.
                                        Int.GlobalSqlCommit(locals.hSqlUpdate);
                                    }
                                    else
                                    {
                                        // Undoes whichever insert of this document already ran on
                                        // the update handle, so a document never keeps just one of
                                        // its two lines.
                                        locals.hSqlUpdate.Rollback();
                                        locals.nCount--;
                                        locals.nError++;
                                        locals.Protokoll.WriteLine("Fehler Einfügen Korrekturzeilen Buchungsnummer: " + locals.nBelegRefid);
                                    }
                                }
							}
                        }
                    }
                }

            // Both handles are disconnected after every run, including runs blocked before the
            // line loop.
            locals.hSqlSelect.Disconnect();
            locals.hSqlUpdate.Disconnect();

			locals.Protokoll.WriteLine("");
			// The count in the log is the number of documents whose inserts were committed.
			locals.Protokoll.WriteLine("Anzahl:  "+Int.SqlFormatNumber(locals.nCount,0));
            if (locals.nCount > 0)
            {
                // Once any document has been corrected, closing the dialog opens the period
                // balance reconciliation.
                bFibuAbgleich = true;
            }

			// The error line is written only when at least one error was counted.
			if((bool)locals.nError){
				locals.Protokoll.WriteLine("Fehler:  "+Int.SqlFormatNumber(locals.nError,0));
			}
			locals.Protokoll.WriteLine("");
			
			locals.Protokoll.WriteLine("");
			locals.Protokoll.WriteLine("Ende "+dfsText.Text);
			locals.Protokoll.WriteLine("");
			
			locals.Protokoll.WriteEndeProtokoll();
			locals.Protokoll.Close();
			// The log is closed before the question, so the file is complete when it is shown.
			if((bool)Pelsaria.ProFI.General.Int.FiFrage(Int.NLSTranslate("Lauf beendet.\r\nMöchten Sie die Protokoll- bzw. Fehlerdatei ansehen?"))){
				locals.Protokoll.ZeigeDatei();
			}

            // The caller gets 0 whatever the outcome; the results are only in the log and the
            // messages.
            return 0;
            }
        }

        /// <summary>/// KorrekturSchlussrechnungen /// </summary>
        public SalNumber KorrekturSchlussrechnungen()
        {
            SalString sLoadDocu = "";
            SalNumber nCount = 0;
            fcFi_TextDatei Protokoll = new fcFi_TextDatei();
            SalNumber nError = 0;
            fcFi_tBelegkopf tVonBelegkopf = new fcFi_tBelegkopf();
            fcFi_GlobalerBeleg hMDIGlobalerBeleg = new fcFi_GlobalerBeleg();

            using (new SalContext(this))
            {
                Int.MessageStop(Int.NLSTranslate("Die Funktion Korrektur Schlussrechnungen ist (noch) nicht implementiert."));
                return 0;
            }
        }

        /// <summary>
        /// Routes the dialog's create, destroy and close actions to their handlers.
        /// </summary>
        private void dlgFiAZFaelleOhneFWSteuerbetrag_WindowActions(object sender, WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case WindowActionID.WA_UMSG_CREATE:
                    dlgFiAZFaelleOhneFWSteuerbetrag_OnUMSG_Create(sender, e); break;
                case WindowActionID.WA_UMSG_DESTROY:
                    dlgFiAZFaelleOhneFWSteuerbetrag_OnUMSG_Destroy(sender, e); break;
                case WindowActionID.WA_SAM_CLOSE:
                    dlgFiAZFaelleOhneFWSteuerbetrag_OnSAM_Close(sender, e); break;
            }
        }

        private void dlgFiAZFaelleOhneFWSteuerbetrag_OnUMSG_Create(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            // The wait cursor stays on during the version lookup and is turned off at the end of
            // this handler.
            Sal.WaitCursor(true);

            CenterWindow();

            // dfsAktion is the description area above the controls.
            dfsAktion.Text = Int.NLSTranslate("Hier können Sie Anzahlungs-Umbuchungen korrigieren, denen die Steuer-Umbuchung fehlt.");

            // This runs during creation. An exception here prevents the dialog from opening, and
            // datenstand stays unset for the year combo.
            try { datenstand = HoleVersionInfos(); }
            catch (ApplicationException ex) { Int.MessageStop(ex.Message); datenstand = new HoleVersionInfosResult(); }
            // When HoleVersionInfos threw, its message was shown and an empty result was stored,
            // so this flag is false and the dialog closes itself.
            if (datenstand.BuchungenMitKritischerVersionGefunden)
            {
                // The date filter is prefilled with the critical window. The upper date comes from
                // the fixed version's install date.
                dfdBuchungVon.DateTime = datenstand.InstallationsDatumKritischeVersion;
                // The upper date is the fixed build's install day, and DatumseinschränkungX
                // includes that whole day.
                dfdBuchungBis.DateTime = datenstand.InstallationsDatumUnkritischeVersion;
            }
            else
            {
                Int.MessageInfo(Int.NLSTranslate("Es sind keine zu korrigierenden Daten vorhanden."));
                // With nothing to correct, the dialog closes itself right after it opens.
                SendMessage(WindowActionID.WA_SAM_CLOSE, 0, 0);
            }
            Sal.WaitCursor(false);
        }

        private void dlgFiAZFaelleOhneFWSteuerbetrag_OnUMSG_Destroy(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            // Ensures the wait cursor is off when the window goes away.
            Sal.WaitCursor(false);
        }

        private void dlgFiAZFaelleOhneFWSteuerbetrag_OnSAM_Close(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            // Im Folgenden kann Saldenabgleich erforderlich sein
            if (bFibuAbgleich)
            {
                // The notice is shown before the reconciliation dialog opens, so the user sees why
                // it appears.
                Int.MessageInfo(Int.NLSStrReplaceX(Int.NLSTranslate("!!! WICHTIGER HINWEIS: Im Folgenden wird der Dialog für den Saldenabgleich geöffnet.\r\n\r\n" +
                    "Bitte führen Sie unbedingt den Abgleich der Periodensalden jetzt oder später für diejenigen Geschäftsjahre durch, für die Sie soeben Anzahlungsbuchungen korrigiert haben.\r\n\r\n" +
                    "Dies ist erforderlich, damit die Kontensalden wieder konsistent sind !!!")));
                // Opened modally on the MDI frame, after this dialog's close handling has shown
                // the notice.
                dlgFiSaldenabgleich.ModalDialog(Sys.hWndMDI);
            }
        }

        private void lbAuswahl_WindowActions(object sender, WindowActionsEventArgs e)
        {
            if (e.ActionType == WindowActionID.WA_SAM_CREATE)
            {
                lbAuswahl_OnSAM_Create(sender, e);
            }
        }

        /// <summary>
        /// The list order is fixed: index 0 is an empty entry and index 1 the payment correction.
        /// SetzeText and the OK handler rely on these positions.
        /// </summary>
        private void lbAuswahl_OnSAM_Create(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            lbAuswahl.InsertListItem(0, "");
            lbAuswahl.InsertListItem(1, Int.NLSTranslate("AZ-Umbuchungen bei Zahlungen korrigieren"));
        }

        private void cmbGeschäftsjahr_WindowActions(object sender, WindowActionsEventArgs e)
        {
            if (e.ActionType == WindowActionID.WA_SAM_CREATE)
            {
                cmbGeschäftsjahr_OnSAM_Create(sender, e);
            }
        }

        /// <summary>
        /// Relies on datenstand already being set by the dialog's create handler. For example,
        /// years 2019 to 2021 give the items "2019 - 2021" (value -1), "2019", "2020" and "2021".
        /// </summary>
        private void cmbGeschäftsjahr_OnSAM_Create(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            if (datenstand.BuchungenMitKritischerVersionGefunden)
            {
                SalNumber inum;

                SalNumber iVon = datenstand.GeschaeftsjahrVon;
                SalNumber iBis = datenstand.GeschaeftsjahrBis;

                // The range item is added first and preselected. Single years from the first to
                // the last follow it.
                SalNumber gj = cmbGeschäftsjahr.AddItemValue(iVon.ToString(0) + " - " + iBis.ToString(0), LISTITEM_ALLE_GJ);
                // The range item is preselected, so GetSelectedGJ always finds a selection while
                // the combo has items.
                cmbGeschäftsjahr.SetListSelectedIndex(gj);

                // Both bounds are inclusive, so a range of one year adds a single year item.
                for (inum = iVon; inum <= iBis; inum++)
                {
                    cmbGeschäftsjahr.AddItemValue(inum.ToString(0), inum);
                }
            }
        }

        /// <summary>
        /// Sets the status text to the chosen action's list text and clears the running-number
        /// field.
        /// </summary>
        private void SetzeText(SalNumber listIndex)
        {
            // List index 0 is the empty first entry, so it clears the text instead of showing it.
            if (listIndex > 0)
            {
                dfsText.Text = lbAuswahl.GetListItemText(listIndex);
            }
            else
            {
                dfsText.Text = "";
            }
            dfnLfdNr.Number = Sys.NUMBER_Null;
        }
        
        private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
        {
            if (e.ActionType == WindowActionID.WA_SAM_CLICK)
            {
                pbOk_OnSAM_Click(sender, e);
            }
        }
        /// <summary>
        /// Collects the selected list entries, asks for confirmation of each known action with the
        /// chosen year, and runs it. With no selection, it only beeps and leaves the dialog open.
        /// </summary>
        private void pbOk_OnSAM_Click(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            List<int> fkts = new List<int>();

            SalArray<SalNumber> aSelectedFkt = new SalArray<SalNumber>();
            // Starts with an empty array, which the list box then fills with the selected indexes.
            aSelectedFkt.SetUpperBound(1, -1);
            if ((bool)lbAuswahl.GetListSelectedItems(aSelectedFkt))
            {
                // The selected count is read on each pass, and each entry of the array is one
                // selected index.
                for (SalNumber i = 0; i < lbAuswahl.GetListSelectedItemsCount(); i++)
                {
                    SalString temp = "";
                    // Only selected entries whose text can be read are taken as actions. Index 1
                    // is the payment correction.
                    if ((bool)lbAuswahl.GetListItemText(aSelectedFkt[(int)i], ref temp))
                    {
                        fkts.Add((int)aSelectedFkt[(int)i]);
                    }
                }
            }

            if (fkts.Count == 0)
            {
                Pelsaria.ProFI.General.Int.FiBeep(Int.NLSTranslate("Bitte wählen Sie eine Aktion aus."));
                // Returning false here keeps the dialog open so an action can still be chosen.
                e.Return = false;
                return;
            }

            Sal.WaitCursor(true);

            #region Korrigiere AZ-Umbuchungen
            if (fkts.Contains(1))
            {
                SetzeText(1);
                // ##1 and ##2 are replaced by the two parts separated by "~": the action text set
                // just before by SetzeText, and the year text shown in the combo.
                if ((bool)Pelsaria.ProFI.General.Int.FiFrage(Int.NLSStrReplaceX(Int.NLSTranslate("Möchten Sie die ##1?\r\nSie haben das Geschäftsjahr ##2 gewählt."), dfsText.Text + "~" + cmbGeschäftsjahr.Text)))
                {
                    Sal.WaitCursor(true);
                    KorrekturZahlungen();
                }
            }
            #endregion

            #region Korrigiere Schlussrechnungen
            // Index 2 is never added to the list, so this branch runs only if such an entry is
            // inserted elsewhere.
            if (fkts.Contains(2))
            {
                SetzeText(2);
                if ((bool)Pelsaria.ProFI.General.Int.FiFrage(Int.NLSStrReplaceX(Int.NLSTranslate("Möchten Sie die ##1?\r\nSie haben das Geschäftsjahr ##2 gewählt."), dfsText.Text + "~" + cmbGeschäftsjahr.Text)))
                {
                    Sal.WaitCursor(true);
                    KorrekturSchlussrechnungen();
                }
            }
            #endregion

            // Resetting first clears the action text and the number field. The status text then
            // reports the end.
            SetzeText(0);
            dfsText.Text = Int.NLSTranslate("Korrektur beendet");
            
            Sal.WaitCursor(false);
        }

        private void pbEsc_WindowActions(object sender, WindowActionsEventArgs e)
        {
            if (e.ActionType == WindowActionID.WA_SAM_CLICK)
            {
                pbEsc_OnSAM_Click(sender, e);
            }
        }
        
        private void pbEsc_OnSAM_Click(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            // Esc closes through the same close action, so after a correction the reconciliation
            // notice and dialog also appear when closing this way.
            SendMessage(WindowActionID.WA_SAM_CLOSE, 0, 0);
        }

        #region Windows-Code

        /// <summary>
        /// Container for designer components, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new Pelsaria.ProFI.Basis.clsGlobalGroup();
            lbAuswahl = new Pelsaria.PPJ.Runtime.Windows.SalListBox();
            groupBox2 = new Pelsaria.ProFI.Basis.clsGlobalGroup();
            dfdBuchungBis = new Pelsaria.ProFI.Basis.clsGlobalEditDate();
            dfdBuchungVon = new Pelsaria.ProFI.Basis.clsGlobalEditDate();
            cmbGeschäftsjahr = new Pelsaria.ProFI.Basis.clsGlobalCombo();
            label5 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
            label4 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
            label1 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
            dfsText = new Pelsaria.ProFI.Basis.clsGlobalAnzString();
            dfnLfdNr = new Pelsaria.ProFI.Basis.clsGlobalAnzNumber();
            frame1.SuspendLayout();
            ClientArea.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            SuspendLayout();
            //
            // frame1
            //
            frame1.Controls.Add(this.dfnLfdNr);
            frame1.Controls.Add(this.dfsText);
            frame1.Controls.Add(this.groupBox2);
            frame1.Controls.Add(this.groupBox1);
            frame1.Size = new System.Drawing.Size(524, 385);
            frame1.TabIndex = 2;
            frame1.Controls.SetChildIndex(this.groupBox1, 0);
            frame1.Controls.SetChildIndex(this.groupBox2, 0);
            frame1.Controls.SetChildIndex(this.dfsAktion, 0);
            frame1.Controls.SetChildIndex(this.dfsText, 0);
            frame1.Controls.SetChildIndex(this.dfnLfdNr, 0);
            //
            // dfsAktion
            //
            dfsAktion.Size = new System.Drawing.Size(502, 33);
            //
            // pbOk
            //
            pbOk.Location = new System.Drawing.Point(346, 400);
            pbOk.TabIndex = 0;
            pbOk.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(pbOk_WindowActions);
            //
            // pbEsc
            //
            pbEsc.Location = new System.Drawing.Point(432, 400);
            pbEsc.TabIndex = 1;
            pbEsc.Text = "Schli&eßen";
            pbEsc.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(pbEsc_WindowActions);
            //
            // ClientArea
            //
            ClientArea.Size = new System.Drawing.Size(524, 437);
            //
            // groupBox1
            //
            groupBox1.Controls.Add(this.lbAuswahl);
            groupBox1.Location = new System.Drawing.Point(10, 55);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(500, 145);
            groupBox1.TabIndex = 3;
            groupBox1.TabStop = false;
            groupBox1.Text = "Auswahl";
            //
            // lbAuswahl
            //
            lbAuswahl.ItemHeight = 14;
            lbAuswahl.Location = new System.Drawing.Point(10, 20);
            lbAuswahl.Name = "lbAuswahl";
            lbAuswahl.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            lbAuswahl.Size = new System.Drawing.Size(480, 116);
            lbAuswahl.TabIndex = 0;
            lbAuswahl.UseCustomTabOffsets = true;
            lbAuswahl.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(lbAuswahl_WindowActions);
            //
            // groupBox2
            //
            groupBox2.Controls.Add(this.dfdBuchungBis);
            groupBox2.Controls.Add(this.dfdBuchungVon);
            groupBox2.Controls.Add(this.cmbGeschäftsjahr);
            groupBox2.Controls.Add(this.label5);
            groupBox2.Controls.Add(this.label4);
            groupBox2.Controls.Add(this.label1);
            groupBox2.Location = new System.Drawing.Point(10, 215);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(500, 87);
            groupBox2.TabIndex = 4;
            groupBox2.TabStop = false;
            groupBox2.Text = "Einschränkung";
            //
            // dfdBuchungBis
            //
            dfdBuchungBis.Location = new System.Drawing.Point(301, 54);
            dfdBuchungBis.Name = "dfdBuchungBis";
            dfdBuchungBis.Size = new System.Drawing.Size(90, 22);
            dfdBuchungBis.TabIndex = 9;
            //
            // dfdBuchungVon
            //
            dfdBuchungVon.Location = new System.Drawing.Point(157, 54);
            dfdBuchungVon.Name = "dfdBuchungVon";
            dfdBuchungVon.Size = new System.Drawing.Size(90, 22);
            dfdBuchungVon.TabIndex = 7;
            //
            // cmbGeschäftsjahr
            //
            cmbGeschäftsjahr.Location = new System.Drawing.Point(157, 25);
            cmbGeschäftsjahr.Name = "cmbGeschäftsjahr";
            cmbGeschäftsjahr.Size = new System.Drawing.Size(90, 22);
            cmbGeschäftsjahr.TabIndex = 1;
            cmbGeschäftsjahr.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(cmbGeschäftsjahr_WindowActions);
            //
            // label5
            //
            label5.Location = new System.Drawing.Point(253, 57);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(44, 14);
            label5.TabIndex = 8;
            label5.Text = "b&is:";
            label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // label4
            //
            label4.Location = new System.Drawing.Point(23, 57);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(128, 14);
            label4.TabIndex = 6;
            label4.Text = "Buchungs&datum von:";
            //
            // label1
            //
            label1.Location = new System.Drawing.Point(23, 28);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(128, 14);
            label1.TabIndex = 0;
            label1.Text = "Geschäfts&jahr:";
            //
            // dfsText
            //
            dfsText.Location = new System.Drawing.Point(10, 345);
            dfsText.Name = "dfsText";
            dfsText.Size = new System.Drawing.Size(288, 17);
            dfsText.TabIndex = 1;
            //
            // dfnLfdNr
            //
            dfnLfdNr.Location = new System.Drawing.Point(298, 345);
            dfnLfdNr.Name = "dfnLfdNr";
            dfnLfdNr.Size = new System.Drawing.Size(192, 17);
            dfnLfdNr.TabIndex = 2;
            dfnLfdNr.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            //
            // dlgFiAZFaelleOhneFWSteuerbetrag
            //
            ClientSize = new System.Drawing.Size(524, 437);
            this.Name = "dlgFiAZFaelleOhneFWSteuerbetrag";
            this.Text = "AZ-Fälle ohne FW-Steuerbetrag";
            this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dlgFiAZFaelleOhneFWSteuerbetrag_WindowActions);
            frame1.ResumeLayout(false);
            frame1.PerformLayout();
            ClientArea.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            ResumeLayout(false);
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Clears the shared reference only if it still points to this dialog, so a newer
            // instance that registered itself is left alone.
            if (App.Statics.dlgFiAZFaelleOhneFWSteuerbetrag == this)
            {
                App.Statics.dlgFiAZFaelleOhneFWSteuerbetrag = null;
            }

            // The base class releases the remaining window resources after the shared reference is
            // handled.
            base.Dispose(disposing);
        }

        protected clsGlobalGroup groupBox1;
        public  SalListBox lbAuswahl;
        protected clsGlobalGroup groupBox2;
        protected clsGlobalLabel label1;
        /// <summary>
        /// Items carry their year as value, while the range item carries LISTITEM_ALLE_GJ.
        /// </summary>
        public  clsGlobalCombo cmbGeschäftsjahr;
        protected clsGlobalLabel label4;
        /// <summary>
        /// The two date fields are prefilled with the critical window on creation and read by
        /// DatumseinschränkungX to limit d_gebucht.
        /// </summary>
        public   clsGlobalEditDate dfdBuchungVon;
        protected    clsGlobalLabel label5;
        public   clsGlobalEditDate dfdBuchungBis;
        /// <summary>
        /// Shows the chosen action's text, which also goes into the log header and footer of the
        /// correction run.
        /// </summary>
        public   clsGlobalAnzString dfsText;
        public   clsGlobalAnzNumber dfnLfdNr;
        #endregion
    }
}
