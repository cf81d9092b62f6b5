/*
 * Copies voucher numbers and booking texts from financial-accounting voucher headers into
 * cost-accounting bookings, and through a second button widens ten-character cost-centre and
 * cost-object keys in those bookings to the full master-data keys. On creation the dialog opens
 * two private connections. The OK handler prepares one UPDATE on them for each ticked checkbox,
 * then runs a join SELECT on a shared global cursor whose INTO targets are the same fields the
 * UPDATEs bind, so each fetch loads a row and the following Execute writes it. BuchParamErgänzen
 * works the same way, with a search cursor feeding the global handle and a commit per changed key,
 * while the parameter button's create handler decides through COUNT queries whether that repair is
 * offered at all. All SQL text passes through the shared global gsSqlString, so each statement
 * must be prepared or executed before the string is rebuilt.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;

namespace Pelsaria.ProFI.Fibuabgl { 

/* ################ Dialoge ################ */

public class dlgAbgleichKoreBeleg : clsGlobalDialog {
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Own connection, opened in the create handler and disconnected on destroy; it holds the
    /// prepared voucher-number UPDATE from preparation until the final commit in the OK handler.
    /// </summary>
    public SalSqlHandle hSqlNummer = SalSqlHandle.Null;
    public clsGlobalCheck cbUrbelegID;
    public clsGlobalCheck cbBuchtext;
    /// <summary>
    /// Receives the voucher id of each fetched booking and is read back as a bind value by both
    /// UPDATEs, so the SELECT and the UPDATE always refer to the same row; cleared after a
    /// successful run.
    /// </summary>
    public clsGlobalAnzNumber dfnBelegRefID;
    /// <summary>
    /// Line-id counterpart of dfnBelegRefID; the join fetches only lines with an id above zero.
    /// </summary>
    public clsGlobalAnzNumber dfnZeilenRefID;
    public SalPushbutton pbParamUpdate;
    /// <summary>
    /// Filled by the SELECT with the voucher header's number; the prepared UPDATE writes this value
    /// into the cost booking.
    /// </summary>
    public SalString sFUrbelegID = "";
    /// <summary>
    /// Filled with the cost booking's current number; only when this is empty is the voucher-number
    /// UPDATE executed for that row.
    /// </summary>
    public SalString sKUrbelegID = "";
    public SalSqlHandle hSqlText = SalSqlHandle.Null;
    /// <summary>
    /// Header booking text and current cost-booking text, used the same way as the two
    /// voucher-number strings above, but for the text UPDATE.
    /// </summary>
    public SalString sFBuchtext = "";
    public SalString sKBuchtext = "";
    /// <summary>
    /// Loop index over the five booking-parameter slots, used by the parameter button's create
    /// handler.
    /// </summary>
    public SalNumber nParam = 0;
    /// <summary>
    /// COUNT(*) bind target for the parameter button's create handler; any nonzero count counts as
    /// a hit.
    /// </summary>
    public SalNumber nX = 0;
    public SalString sLänge = "";

    /// <summary>
    /// Registers the instance in the application-wide reference before the controls are built;
    /// Dispose clears it again.
    /// </summary>
    public dlgAbgleichKoreBeleg() : base() {
        App.Statics.dlgAbgleichKoreBeleg = this;
        InitializeComponent();
    }

    /// <summary>
    /// Creates a fresh dialog on each call and returns the modal result from ShowDialog.
    /// </summary>
    public static SalNumber ModalDialog(System.Windows.Forms.Control owner) {
        SalNumber ModalDialog = new dlgAbgleichKoreBeleg().ShowDialog(owner);
        return ModalDialog;
    }

    [System.Diagnostics.DebuggerStepThrough]
    public static new dlgAbgleichKoreBeleg FromHandle(SalWindowHandle handle) {
        var result = (dlgAbgleichKoreBeleg)SalWindow.FromHandle(handle, typeof(dlgAbgleichKoreBeleg));
        return result;
    }

    /// <summary>
    /// Keeps the locals of BuchParamErgänzen as fields, so that bind names such as :sRefID can be
    /// resolved against them inside the SalContext.
    /// </summary>
    private class SqlLocals {
        public class BuchParamErgänzenLocals {
            public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSqlSuche = Pelsaria.PPJ.Runtime.Sql.SalSqlHandle.Null;
            public Pelsaria.PPJ.Runtime.SalString sRefID = "";
            public Pelsaria.PPJ.Runtime.SalNumber nX = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            public Pelsaria.PPJ.Runtime.SalNumber nY = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            public Pelsaria.PPJ.Runtime.SalNumber nParam = (Pelsaria.PPJ.Runtime.SalNumber)(0);
        }
    }
    /// <summary>
    /// Returns the number of master keys that changed at least one booking, summed over the
    /// cost-centre pass and the five parameter passes. Example: two cost centres and three keys of
    /// parameter 4 with hits give 5. Zero means that nothing changed or that the single-user check
    /// failed.
    /// </summary>
    public SalNumber BuchParamErgänzen() {
        SqlLocals.BuchParamErgänzenLocals locals = new SqlLocals.BuchParamErgänzenLocals();
        // Sets up this dialog and the locals object as the context for SQL bind and INTO
        // variables.
        using (new SalContext(this, locals)) {
            // ################################################################
            // ### Ergänzt bzw. prüft Kostenstelle/KoTr in den Buchungsparametern in Kostenrechnung.
            // ### Ist in der KoRe eine 10-stellige Kostenstelle vorhanden, dann wird diese explizit in den Buchungen ergänzt bzw. geprüft. Die Anzahl der Änderungen wird zurückgegeben.
            // ### Auch die frei definierten Buchungsparameter werden ergänzt bzw. geprüft.
            // ################################################################

            Sal.WaitCursor(true);

            // nY is the running total returned to the caller; it stays 0 whenever no pass changes
            // anything.
            locals.nY = 0;

            // The whole repair runs only when the single-user check succeeds; otherwise the method
            // falls through and returns 0.
            if (Basis.Int.GlobalCheckSingleUser(Basis.Var.Statics.ghSqlGlobal, Basis.Int.NLSTranslate("Buchungsabgleich"), 0) != 0) {
                // A second connection is needed because the search cursor stays open while the
                // global handle executes the UPDATEs.
                if (!Basis.Int.SqlConnectAndPreserve(ref locals.hSqlSuche, (Basis.Var.Statics.gnDatabaseBrand == 8))) return Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Kein weiterer Verbindungsaufbau zur Datenbank möglich."));

                // Selects every cost centre of the firm whose key is longer than ten characters.
                Basis.Var.Statics.gsSqlString =
                "SELECT c_kost_refid" + "\r\n" +
                "FROM kr_kostenstelle" + "\r\n" +
                "WHERE i_firmid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
                "AND " + Basis.Int.SqlLENGTH("c_kost_refid") + " > 10" + "\r\n" +
                "INTO :sRefID";

                // If this SELECT fails, the cost-centre pass is reported and skipped, but the
                // parameter passes below still run.
                if (locals.hSqlSuche.PrepareAndExecute(Basis.Var.Statics.gsSqlString) != 0) {
                    // SQL-Update auf die Buchung, sofern in dieser die Kostenstelle nur 10 Stellen hat:
                    Basis.Var.Statics.gsSqlString =
                    "UPDATE kr_beleg" + "\r\n" +
                    "SET c_kostid = :sRefID" + "\r\n" +
                    "WHERE i_firmid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
                    "AND " + Basis.Int.SqlLENGTH("c_kostid") + " = 10" + "\r\n" +
                    "AND c_kostid = " + Basis.Int.SqlSUBSTR(":sRefID", 10);

                    // The UPDATE is prepared once before the loop; each Execute reads
                    // locals.sRefID as it was left by the latest FetchNext.
                    if (Basis.Var.Statics.ghSqlGlobal.Prepare(Basis.Var.Statics.gsSqlString) != 0) { // Aktualisierungs-Anweisung wird vorbereitet
                        locals.nX = 0;
                        // Each fetch loads the next long key into sRefID; the UPDATE then replaces
                        // bookings holding exactly ten characters that match the shortened form of
                        // that key.
                        while (locals.hSqlSuche.FetchNext(ref Basis.Var.Statics.gnSqlFetch) != 0) {
                            if (Basis.Var.Statics.ghSqlGlobal.Execute() != 0) {
                                // gnSqlFetch is reused for the row count. A key is committed and
                                // counted only if its UPDATE touched at least one row, so nX
                                // counts keys, not bookings.
                                if (Basis.Var.Statics.ghSqlGlobal.GetModifiedRows(ref Basis.Var.Statics.gnSqlFetch) != 0 && Basis.Var.Statics.gnSqlFetch != 0) {
                                    Basis.Int.GlobalSqlCommit(Basis.Var.Statics.ghSqlGlobal); // Datenbank-Änderungen bestätigen
                                    locals.nX = locals.nX + 1;
                                }
                            }
                        }
                        // The info message appears only for a nonzero count.
                        if (locals.nX != 0) {
                            Basis.Int.MessageInfo(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Es wurde(n) ##1 Kostenstelle(n) verändert."), locals.nX.ToString(0)));
                            locals.nY = locals.nX;
                        }
                    }
                    else {
                        Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Das UPDATE auf die Tabelle '##1' kann nicht vorbereitet werden.\r\nEin Abgleich der Kostenstellen in den Belegen ist daher nicht möglich."), "kr_beleg"));
                    }
                }
                else {
                    Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die Kostenstellen können nicht selektiert werden.\r\nEin Abgleich der Kostenstellen in den Belegen ist daher nicht möglich."));
                }

                // Slots 1 to 5 correspond to the booking columns c_kotr1 to c_kotr5, whose names
                // are built from the slot number.
                for (locals.nParam = 1 /*To*/; locals.nParam <= 5; locals.nParam = locals.nParam + 1) {
                    Sal.WaitCursor(true);
                    // Slots whose configured entry equals the empty-parameter marker are skipped
                    // entirely.
                    if (General.Var.Statics.gsaKore_BuchParam[(int)(locals.nParam)] != Basis.Var.Statics.KORE_BuchParam_Leerstring) {
                        // SQL-Selektion nach 10-stelligen Kostenrechnungsschlüsseln:
                        Basis.Var.Statics.gsSqlString =
                        "SELECT " + General.Var.Statics.gsaKore_ParamColumn[(int)(locals.nParam)] + "\r\n" +
                        "FROM " + General.Var.Statics.gsaKore_ParamTable[(int)(locals.nParam)] + "\r\n" +
                        "INTO :sRefID" + "\r\n" +
                        "WHERE " + Basis.Int.SqlLENGTH(General.Var.Statics.gsaKore_ParamColumn[(int)(locals.nParam)]) + " > 10";
                        // When a firm column is configured for the slot, the SELECT is
                        // additionally restricted to the current firm through that column.
                        if (General.Var.Statics.gsaKore_ParamFirma[(int)(locals.nParam)]) {
                            Basis.Var.Statics.gsSqlString += "\r\n" +
                            "AND " + General.Var.Statics.gsaKore_ParamFirma[(int)(locals.nParam)] + " = " + Basis.Var.Statics.gsFirmRefID;
                        }

                        // As in the cost-centre pass, a failed SELECT only reports this slot, and
                        // the loop continues with the next one.
                        if (locals.hSqlSuche.PrepareAndExecute(Basis.Var.Statics.gsSqlString) != 0) {
                            // SQL-Update auf die Buchung, sofern dort der Kostenrechnungsschlüssel nur 10-stellig ist:
                            Basis.Var.Statics.gsSqlString =
                            "UPDATE kr_beleg" + "\r\n" +
                            "SET c_kotr" + locals.nParam.ToString(0) + " = :sRefID" + "\r\n" +
                            "WHERE i_firmid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
                            "AND " + Basis.Int.SqlLENGTH("c_kotr" + locals.nParam.ToString(0)) + " = 10" + "\r\n" +
                            "AND c_kotr" + locals.nParam.ToString(0) + " = " + Basis.Int.SqlSUBSTR(":sRefID", 10);

                            // Prepared once per slot on the global handle, and driven by the fetch
                            // loop exactly as in the cost-centre pass.
                            if (Basis.Var.Statics.ghSqlGlobal.Prepare(Basis.Var.Statics.gsSqlString) != 0) {
                                locals.nX = 0;
                                while (locals.hSqlSuche.FetchNext(ref Basis.Var.Statics.gnSqlFetch) != 0) {
                                    if (Basis.Var.Statics.ghSqlGlobal.Execute() != 0) {
                                        if (Basis.Var.Statics.ghSqlGlobal.GetModifiedRows(ref Basis.Var.Statics.gnSqlFetch) != 0 && Basis.Var.Statics.gnSqlFetch != 0) {
                                            Basis.Int.GlobalSqlCommit(Basis.Var.Statics.ghSqlGlobal); // Datenbank-Änderungen bestätigen
                                            locals.nX = locals.nX + 1;
                                        }
                                    }
                                }
                                if (locals.nX != 0) {
                                    // The tilde-joined string supplies the two placeholders ##1
                                    // and ##2: the count and the slot number.
                                    Basis.Int.MessageInfo(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Es wurde(n) ##1Buchungsparameter##2 verändert."), locals.nX.ToString(0) + "~" + locals.nParam.ToString(0)));
                                    // Adds this slot's key count to the running total.
                                    locals.nY = locals.nY + locals.nX;
                                }
                            }
                            else {
                                Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Das UPDATE auf die Tabelle '##1' kann nicht vorbereitet werden.\r\nEin Abgleich des Buchungsparameters ##2 in den Belegen ist daher nicht möglich."), "kr_beleg~" + locals.nParam.ToString(0)));
                            }
                        }
                        else {
                            Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die relevanten Einträge in der Tabelle '##1' können nicht selektiert werden.\r\nEin Abgleich des Buchungsparameters ##2 in den Belegen ist daher nicht möglich."), General.Var.Statics.gsaKore_ParamTable[(int)(locals.nParam)] + "~" + locals.nParam.ToString(0)));
                        }
                    }
                } // For nParam

                // The search connection is closed only inside the single-user branch, the only
                // branch that opens it.
                locals.hSqlSuche.Disconnect(); // Verbindung beenden

            } // Single-User

            Sal.WaitCursor(false);
            // The total doubles as a truth value for the click handler of the parameter button.
            return locals.nY;
        }
    }

    // ---------------- Generated Events ----------------

    private void dlgAbgleichKoreBeleg_WindowActions(object sender, WindowActionsEventArgs e) {
        // Routes the dialog's create and destroy messages to their handlers; other messages pass
        // through unhandled.
        switch (e.ActionType) {
            case Const.UMSG_Create:
                dlgAbgleichKoreBeleg_OnUMSG_Create(sender, e);
                break;
            case Const.UMSG_Destroy:
                dlgAbgleichKoreBeleg_OnUMSG_Destroy(sender, e);
                break;
        }
    }

    private void dlgAbgleichKoreBeleg_OnUMSG_Create(object sender, WindowActionsEventArgs e) {
        // ################################################################
        // ### Initialisiert das Hinweis-Feld.
        // ################################################################
        e.Handled = true;

        CenterWindow();
        // Shows the explanatory text in the notice field.
        dfsAktion.Text = Basis.Int.NLSTranslate("Hier können Sie, sofern in der Kostenrechnung aktiv, Belegnummern und Buchungstexte aus den Fibu-Buchungen in die Kostenbuchungen übernehmen.\r\nÜbernommen werden diese nur für denjenigen Kostenbuchungen, bei denen in dem jeweiligen Feld noch kein Wert vorhanden ist.");
        // Opens the two update connections once per dialog; the OK handler prepares its statements
        // on them.
        Basis.Int.SqlConnectAndPreserve(ref hSqlNummer, (Basis.Var.Statics.gnDatabaseBrand == 8));
        Basis.Int.SqlConnectAndPreserve(ref hSqlText, (Basis.Var.Statics.gnDatabaseBrand == 8));
        // OK stays disabled until one of the checkboxes is ticked.
        pbOk.DisableWindow();
    }

    private void dlgAbgleichKoreBeleg_OnUMSG_Destroy(object sender, WindowActionsEventArgs e) {
        // ################################################################
        // ### Beendet den Dialog.
        // ################################################################
        e.Handled = true;
        // Each handle is disconnected only if it holds a live connection.
        Sal.WaitCursor(true);
        if (hSqlNummer) {
            hSqlNummer.Disconnect();
        }
        if (hSqlText) {
            hSqlText.Disconnect();
        }
    }

    private void cbUrbelegID_WindowActions(object sender, WindowActionsEventArgs e) {
        // Dispatches create and click for the voucher-number checkbox.
        switch (e.ActionType) {
            case Sys.SAM_Create:
                cbUrbelegID_OnSAM_Create(sender, e);
                break;
            case Sys.SAM_Click:
                cbUrbelegID_OnSAM_Click(sender, e);
                break;
        }
    }

    private void cbUrbelegID_OnSAM_Create(object sender, WindowActionsEventArgs e) {
        // ################################################################
        // ### Aktiviert das Field, wenn die Beleg-Nr. in der KoRe genutzt wird.
        // ################################################################
        e.Handled = true;
        // When the feature flag is off, the box is forced unchecked and disabled, so the OK
        // handler never sees it ticked.
        if (!General.Var.Statics.gbKore_MitBeleg) {
            cbUrbelegID.Checked = false;
            Sal.DisableWindow(cbUrbelegID);
        }
    }

    private void cbUrbelegID_OnSAM_Click(object sender, WindowActionsEventArgs e) {
        // ################################################################
        // ### Aktiviert die OK-Schaltfläche, wenn eine Checkbox gesetzt ist.
        // ################################################################
        e.Handled = true;
        // Ticking enables OK; unticking disables OK only when the text checkbox is also clear, so
        // OK is enabled exactly while at least one box is ticked.
        if (cbUrbelegID.Checked) {
            pbOk.EnableWindow();
        }
        else if (!cbBuchtext.Checked) {
            pbOk.DisableWindow();
        }
    }

    private void cbBuchtext_WindowActions(object sender, WindowActionsEventArgs e) {
        switch (e.ActionType) {
            case Sys.SAM_Create:
                cbBuchtext_OnSAM_Create(sender, e);
                break;
            case Sys.SAM_Click:
                cbBuchtext_OnSAM_Click(sender, e);
                break;
        }
    }

    private void cbBuchtext_OnSAM_Create(object sender, WindowActionsEventArgs e) {
        // ################################################################
        // ### Aktiviert das Field, wenn bei den Belegen Buchungstexte gepflegt werden.
        // ################################################################
        e.Handled = true;
        // Same guard as for the voucher-number box, driven by the booking-text flag.
        if (!General.Var.Statics.gbKore_MitText) {
            cbBuchtext.Checked = false;
            Sal.DisableWindow(cbBuchtext);
        }
    }

    private void cbBuchtext_OnSAM_Click(object sender, WindowActionsEventArgs e) {
        // ################################################################
        // ### Aktiviert die OK-Schaltfläche, wenn eine Checkbox gesetzt ist.
        // ################################################################
        e.Handled = true;
        // Mirror of the voucher-number click logic, with the roles of the two boxes swapped.
        if (cbBuchtext.Checked) {
            pbOk.EnableWindow();
        }
        else if (!cbUrbelegID.Checked) {
            pbOk.DisableWindow();
        }
    }

    private void pbOk_WindowActions(object sender, WindowActionsEventArgs e) {
        switch (e.ActionType) {
            case Sys.SAM_Click:
                pbOk_OnSAM_Click(sender, e);
                break;
            // Message 4103 is routed to the focus handler below.
            case 4103:
                pbOk_OnSAM_SetFocus(sender, e);
                break;
        }
    }

    private void pbOk_OnSAM_Click(object sender, WindowActionsEventArgs e) {
        // ################################################################
        // ### Führt den Buchungsabgleich durch.
        // ################################################################
        e.Handled = true;
        // The default button is No, so pressing Enter cancels the run.
        if (Basis.Int.MessageAsk(Basis.Int.NLSTranslate("Möchten Sie den Abgleich der Kostenbuchungen jetzt durchführen?"), Sys.MB_YesNo | Sys.MB_DefButton2) == Sys.IDYES) {
            Sal.WaitCursor(true);

            // Anweisungen zum Update der Belegnummer vorbereiten
            if (cbUrbelegID.Checked) {
                Basis.Var.Statics.gsSqlString =
                "UPDATE kr_beleg" + "\r\n" +
                "SET c_urbelegid = :sFUrbelegID" + "\r\n" +
                "WHERE i_firmid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
                "AND i_beleg_refid = " + Basis.Int.SqlConvertToInteger(":dfnBelegRefID") + "\r\n" +
                "AND si_zeilen_refid = " + Basis.Int.SqlConvertToInteger(":dfnZeilenRefID");
                // Preparation failure ends the handler before any SELECT runs, with the error
                // callback reporting the SQL error.
                if (!hSqlNummer.Prepare(Basis.Var.Statics.gsSqlString, (hSql) => {
                    return Basis.Int.SqlCheckError(hSqlNummer, SalWindowHandle.Null, SalString.Null, 0);
                })) {
                    e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Fehler beim Vorbereiten des Updates für die Belegnummer.\r\nDie Abgleich kann nicht durchgeführt werden."));
                    return;
                }
            } // cbUrbelegID.Checked

            // Anweisungen zum Update des Buchungstextes vorbereiten
            if (cbBuchtext.Checked) {
                Basis.Var.Statics.gsSqlString =
                "UPDATE kr_beleg" + "\r\n" +
                "SET c_buchtext = :sFBuchtext" + "\r\n" +
                "WHERE i_firmid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
                "AND i_beleg_refid = " + Basis.Int.SqlConvertToInteger(":dfnBelegRefID") + "\r\n" +
                "AND si_zeilen_refid = " + Basis.Int.SqlConvertToInteger(":dfnZeilenRefID");
                // Prepared on the second connection, so both UPDATEs can stay prepared at the same
                // time.
                if (!hSqlText.Prepare(Basis.Var.Statics.gsSqlString, hSql => {
                    return Basis.Int.SqlCheckError(hSqlText, SalWindowHandle.Null, SalString.Null, 0);
                })) {
                    e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Fehler beim Vorbereiten des Updates für den Buchungstext.\r\nDie Abgleich kann nicht durchgeführt werden."));
                    return;
                }
            } // cbBuchtext.Checked

            // SQL-Anweisung für die Selektion der Buchungen mit den zu ändernden Feldern
            if (cbUrbelegID.Checked && cbBuchtext.Checked) {
                // With both boxes ticked, a row is fetched if either field is empty; the per-row
                // checks in the fetch loop then decide which UPDATE runs.
                Basis.Var.Statics.gsSqlString =
                "SELECT k.i_beleg_refid, k.si_zeilen_refid, k.c_urbelegid," + "\r\n" +
                "	k.c_buchtext,  f.c_urbelegid, f.c_buchtext" + "\r\n" +
                "FROM kr_beleg k, fibu_belegkopf f" + "\r\n" +
                "WHERE k.i_firmid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
                "AND k.i_firmid = f.i_firm_refid" + "\r\n" +
                "AND k.i_beleg_refid = f.i_beleg_refid" + "\r\n" +
                "AND k.si_zeilen_refid > 0" + "\r\n" +
                "AND (k.c_urbelegid IS NULL OR k.c_buchtext IS NULL)" + "\r\n" +
                "INTO :dfnBelegRefID, :dfnZeilenRefID, :sKUrbelegID," + "\r\n" +
                "	:sKBuchtext, :sFUrbelegID, :sFBuchtext" + "\r\n" +
                "ORDER BY k.i_firmid, k.i_beleg_refid, k.si_zeilen_refid";
            }

            // SQL-Anweisung für die Selektion der Buchungen mit leerer Belegnummer
            else if (cbUrbelegID.Checked) {
                Basis.Var.Statics.gsSqlString =
                "SELECT k.i_beleg_refid, k.si_zeilen_refid," + "\r\n" +
                "	k.c_urbelegid, f.c_urbelegid" + "\r\n" +
                "FROM kr_beleg k, fibu_belegkopf f" + "\r\n" +
                "WHERE k.i_firmid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
                "AND k.i_firmid = f.i_firm_refid" + "\r\n" +
                "AND k.i_beleg_refid = f.i_beleg_refid" + "\r\n" +
                "AND k.si_zeilen_refid > 0" + "\r\n" +
                "AND k.c_urbelegid IS NULL" + "\r\n" +
                "INTO :dfnBelegRefID, :dfnZeilenRefID," + "\r\n" +
                "	:sKUrbelegID, :sFUrbelegID" + "\r\n" +
                "ORDER BY k.i_firmid, k.i_beleg_refid, k.si_zeilen_refid";
            }

            // SQL-Anweisung für die Selektion der Buchungen mit leerem Buchungstext
            else {
                Basis.Var.Statics.gsSqlString =
                "SELECT k.i_beleg_refid, k.si_zeilen_refid," + "\r\n" +
                "	k.c_buchtext,  f.c_buchtext" + "\r\n" +
                "FROM kr_beleg k, fibu_belegkopf f" + "\r\n" +
                "WHERE k.i_firmid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
                "AND k.i_firmid = f.i_firm_refid" + "\r\n" +
                "AND k.i_beleg_refid = f.i_beleg_refid" + "\r\n" +
                "AND k.si_zeilen_refid > 0" + "\r\n" +
                "AND k.c_buchtext IS NULL" + "\r\n" +
                "INTO :dfnBelegRefID, :dfnZeilenRefID," + "\r\n" +
                "	:sKBuchtext, :sFBuchtext" + "\r\n" +
                "ORDER BY k.i_firmid, k.i_beleg_refid, k.si_zeilen_refid";
            }

            // Runs on a shared global handle, with errors reported through the callback before the
            // message.
            if (!Var.Statics.ghSqlFibuAbgleich.PrepareAndExecute(Basis.Var.Statics.gsSqlString, (hSql) => Basis.Int.SqlCheckError(Var.Statics.ghSqlFibuAbgleich, SalWindowHandle.Null, SalString.Null, 0))) {
                e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Fehler bei der Ermittlung der betreffenden Kostenbuchungen.\r\nDie Abgleich kann nicht durchgeführt werden."));
                return;
            }

            // Each fetch overwrites the id and text fields that the prepared UPDATEs read as bind
            // values.
            while (Var.Statics.ghSqlFibuAbgleich.FetchNext(ref Basis.Var.Statics.gnSqlFetch, hSql => Basis.Int.SqlCheckError(Var.Statics.ghSqlFibuAbgleich, SalWindowHandle.Null, SalString.Null, 0))) {

                // Korrektes Update vorbereitet, die Datenänderung durchführen:
                if (cbUrbelegID.Checked && !sKUrbelegID) {
                    // The callback returning false leaves the error to this code, which rolls back
                    // the changes on hSqlNummer and stops.
                    if (!hSqlNummer.Execute(hSql => false)) {
                        Basis.Int.GlobalSqlRollback(hSqlNummer);
                        e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Fehler beim Ausführen des Updates für die Belegnummer.\r\nDie Abgleich kann nicht durchgeführt werden."));
                        return;
                    }
                }

                if (cbBuchtext.Checked && !sKBuchtext) {
                    if (!hSqlText.Execute(hSql => false)) {
                        Basis.Int.GlobalSqlRollback(hSqlText);
                        e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Fehler beim Ausführen des Updates für den Buchungstext.\r\nDie Abgleich kann nicht durchgeführt werden."));
                        return;
                    }
                }
            } // Fetch

            // Nothing on these connections is committed before this point, so one failure during
            // the loop leaves all rows on that handle uncommitted.
            if (cbUrbelegID.Checked && !Basis.Int.GlobalSqlCommit(hSqlNummer, hSql => false)) {
                Basis.Int.GlobalSqlRollback(hSqlNummer);
                e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Fehler beim COMMIT.\r\nDie Abgleich der Kostenbuchungen kann nicht durchgeführt werden."));
                return;
            }
            if (cbBuchtext.Checked && !Basis.Int.GlobalSqlCommit(hSqlText, hSql => false)) {
                Basis.Int.GlobalSqlRollback(hSqlText);
                e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Fehler beim COMMIT.\r\nDie Abgleich der Kostenbuchungen kann nicht durchgeführt werden."));
                return;
            }
            // Clears the two id fields that showed the last fetched row.
            dfnBelegRefID.Number = Sys.NUMBER_Null;
            dfnZeilenRefID.Number = Sys.NUMBER_Null;
            Basis.Int.MessageInfo(Basis.Int.NLSTranslate("Der Abgleich der Kostenbuchungen wurde durchgeführt."));

        } // MB_Yes
    }

    private void pbOk_OnSAM_SetFocus(object sender, WindowActionsEventArgs e) {
        // ################################################################
        // ### Setzt den Focus auf das OK-Pushbutton.
        // ################################################################
        e.Handled = true;
        // Passes the same message on to the class's own handling before setting the status-bar
        // hint.
        Sal.SendClassMessage(4103, Sys.wParam, Sys.lParam);
        App.Statics.mdiMain.SetStatusBarText(Basis.Int.NLSTranslate("Startet den Abgleich der Kostenbuchungen."));
    }

    private void pbParamUpdate_WindowActions(object sender, WindowActionsEventArgs e) {
        // Dispatches create and click for the parameter-update button.
        switch (e.ActionType) {
            case Sys.SAM_Create:
                pbParamUpdate_OnSAM_Create(sender, e);
                break;
            case Sys.SAM_Click:
                pbParamUpdate_OnSAM_Click(sender, e);
                break;
        }
    }

    private void pbParamUpdate_OnSAM_Create(object sender, WindowActionsEventArgs e) {
        // ################################################################
        // ### Initialisiert die Buchungsparameter-Update-Schaltfläche.
        // ################################################################
        e.Handled = true;

        // Hidden by default; it is shown only when both a booking and a master key qualify.
        pbParamUpdate.HideWindow();

        // Update von KoSt und KoTr nur, wenn tatsächlich 10-stellige Kostenstellen verwendet werden:

        Basis.Var.Statics.gsSqlString =
        "SELECT COUNT(*)" + "\r\n" +
        "FROM kr_beleg" + "\r\n" +
        "WHERE i_firmid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
        "AND (" + Basis.Int.SqlLENGTH("c_kostid") + " = 10" + "\r\n" +
        "OR  " + Basis.Int.SqlLENGTH("c_kotr1") + " = 10" + "\r\n" +
        "OR  " + Basis.Int.SqlLENGTH("c_kotr2") + " = 10" + "\r\n" +
        "OR  " + Basis.Int.SqlLENGTH("c_kotr3") + " = 10" + "\r\n" +
        "OR  " + Basis.Int.SqlLENGTH("c_kotr4") + " = 10" + "\r\n" +
        "OR  " + Basis.Int.SqlLENGTH("c_kotr5") + " = 10)" + "\r\n" +
        "INTO :nX";
        // Step one: at least one booking of the firm must hold a cost centre or one of the five
        // cost-object columns with exactly ten characters; otherwise the button stays hidden.
        if (Basis.Var.Statics.ghSqlGlobal.PrepareAndExecute(Basis.Var.Statics.gsSqlString) != 0 && Basis.Var.Statics.ghSqlGlobal.FetchNext(ref Basis.Var.Statics.gnSqlFetch) != 0 && nX != 0) {

            Basis.Var.Statics.gsSqlString =
            "SELECT COUNT(*)" + "\r\n" +
            "FROM kr_kostenstelle" + "\r\n" +
            "WHERE i_firmid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
            "AND " + Basis.Int.SqlLENGTH("c_kost_refid") + " > 10" + "\r\n" +
            "INTO :nX";
            // Step two: a cost-centre master key longer than ten characters is enough to show the
            // button.
            if (Basis.Var.Statics.ghSqlGlobal.PrepareAndExecute(Basis.Var.Statics.gsSqlString) != 0 && Basis.Var.Statics.ghSqlGlobal.FetchNext(ref Basis.Var.Statics.gnSqlFetch) != 0 && nX != 0) {
                pbParamUpdate.ShowWindow();
                e.Return = true;
                return;
            }
            // Otherwise each configured parameter table is checked for keys longer than ten
            // characters, and the first hit shows the button.
            for (nParam = 1 /*To*/; nParam <= 5; nParam = nParam + 1) {
                if (General.Var.Statics.gsaKore_BuchParam[(int)(nParam)] != Basis.Var.Statics.KORE_BuchParam_Leerstring) {
                    Basis.Var.Statics.gsSqlString =
                    "SELECT COUNT(*)" + "\r\n" +
                    "FROM " + General.Var.Statics.gsaKore_ParamTable[(int)(nParam)] + "\r\n" +
                    "INTO :nX" + "\r\n" +
                    "WHERE " + Basis.Int.SqlLENGTH(General.Var.Statics.gsaKore_ParamColumn[(int)(nParam)]) + " > 10";
                    if (General.Var.Statics.gsaKore_ParamFirma[(int)(nParam)]) {
                        Basis.Var.Statics.gsSqlString += "\r\n" +
                        "AND " + General.Var.Statics.gsaKore_ParamFirma[(int)(nParam)] + " = " + Basis.Var.Statics.gsFirmRefID;
                    }
                    // If a COUNT fails or returns zero, the check moves on to the next slot; if no
                    // slot hits, the button stays hidden.
                    if (Basis.Var.Statics.ghSqlGlobal.PrepareAndExecute(Basis.Var.Statics.gsSqlString) != 0 && Basis.Var.Statics.ghSqlGlobal.FetchNext(ref Basis.Var.Statics.gnSqlFetch) != 0 && nX != 0) {
                        pbParamUpdate.ShowWindow();
                        e.Return = true;
                        return;
                    }
                } // Not Leerstring
            } // For nParam

        } // SQL OK
    }

    private void pbParamUpdate_OnSAM_Click(object sender, WindowActionsEventArgs e) {
        // ################################################################
        // ### Ergänzt bzw. prüft Kostenstelle/KoTr in den Buchungsparametern in Kostenrechnung.
        // ### Ist in der KoRe eine 10-stellige Kostenstelle vorhanden, dann wird diese explizit in den Buchungen ergänzt bzw. geprüft.
        // ### Auch die frei definierten Buchungsparameter werden ergänzt bzw. geprüft.
        // ################################################################
        e.Handled = true;
        // The confirmation defaults to No because the repair commits each key as it goes.
        if (Basis.Int.MessageAsk(Basis.Int.NLSTranslate("Im Folgenden werden die bebuchten Kostenstellen sowie die frei definierten Buchungsparameter mit den jeweiligen Stammsatz-Tabellen abgeglichen.\r\nSollten Sie bei der Belegerfassung nicht mehr als 10-stellige Schlüssel verwendet haben, so brauchen Sie diesen Abgleich nicht durchzuführen.\r\n\r\nACHTUNG: Sollten Ihre Schlüssel innerhalb der ersten 10 Stellen keine Eindeutigkeit besitzen, so ist der Abgleich wirkungslos.\r\nBitte verständigen Sie in dem Fall Ihren Support.\r\n\r\nMöchten Sie den Abgleich jetzt durchführen?"), Sys.MB_YesNo | Sys.MB_DefButton2) == Sys.IDYES) {
            // A nonzero change total is treated as success.
            if (BuchParamErgänzen()) {
                Sal.MessageBeep(0);
                SetStatusBarText(Basis.Int.NLSTranslate("Abgleich beendet."));
            }
            else {
                Basis.Int.MessageInfo(Basis.Int.NLSTranslate("Es wurden keine Änderungen in den Belegen vorgenommen."));
            }
        }
    }

    // ---------------- Dialog Designer Code ----------------

    private void InitializeComponent() {
        this.cbUrbelegID = new Pelsaria.ProFI.Basis.clsGlobalCheck();
        this.cbBuchtext = new Pelsaria.ProFI.Basis.clsGlobalCheck();
        this.dfnBelegRefID = new Pelsaria.ProFI.Basis.clsGlobalAnzNumber();
        this.dfnZeilenRefID = new Pelsaria.ProFI.Basis.clsGlobalAnzNumber();
        this.pbParamUpdate = new Pelsaria.PPJ.Runtime.Windows.SalPushbutton();
        this.frame1.SuspendLayout();
        ((System.Windows.Forms.Control)this.ClientArea).SuspendLayout();
        this.SuspendLayout();
        
        // frame1
        this.frame1.Controls.Add(this.cbBuchtext);
        this.frame1.Controls.Add(this.cbUrbelegID);
        this.frame1.Size = new System.Drawing.Size(494, 151);
        this.frame1.Controls.SetChildIndex(this.dfsAktion, 0);
        this.frame1.Controls.SetChildIndex(this.cbUrbelegID, 0);
        this.frame1.Controls.SetChildIndex(this.cbBuchtext, 0);
        
        // dfsAktion
        this.dfsAktion.Location = new System.Drawing.Point(14, 10);
        this.dfsAktion.Size = new System.Drawing.Size(468, 63);
        
        // pbOk
        this.pbOk.Location = new System.Drawing.Point(316, 166);
        this.pbOk.TabIndex = 3;
        this.pbOk.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbOk_WindowActions);
        
        // pbEsc
        this.pbEsc.Location = new System.Drawing.Point(402, 166);
        this.pbEsc.TabIndex = 4;
        
        // ClientArea
        this.ClientArea.Controls.Add(this.pbParamUpdate);
        this.ClientArea.Controls.Add(this.dfnZeilenRefID);
        this.ClientArea.Controls.Add(this.dfnBelegRefID);
        this.ClientArea.Size = new System.Drawing.Size(494, 203);
        this.ClientArea.Controls.SetChildIndex(this.frame1, 0);
        this.ClientArea.Controls.SetChildIndex(this.dfnBelegRefID, 0);
        this.ClientArea.Controls.SetChildIndex(this.dfnZeilenRefID, 0);
        this.ClientArea.Controls.SetChildIndex(this.pbOk, 0);
        this.ClientArea.Controls.SetChildIndex(this.pbEsc, 0);
        this.ClientArea.Controls.SetChildIndex(this.pbParamUpdate, 0);
        
        // cbUrbelegID
        this.cbUrbelegID.BackColor = System.Drawing.Color.Transparent;
        this.cbUrbelegID.Location = new System.Drawing.Point(37, 83);
        this.cbUrbelegID.Name = "cbUrbelegID";
        this.cbUrbelegID.Size = new System.Drawing.Size(372, 21);
        this.cbUrbelegID.TabIndex = 1;
        this.cbUrbelegID.Text = "Beleg&nummer der Fibu-Buchung in die Kostenbuchung übernehmen";
        this.cbUrbelegID.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cbUrbelegID_WindowActions);

        // cbBuchtext
        this.cbBuchtext.BackColor = System.Drawing.Color.Transparent;
        this.cbBuchtext.Location = new System.Drawing.Point(37, 106);
        this.cbBuchtext.Name = "cbBuchtext";
        this.cbBuchtext.Size = new System.Drawing.Size(372, 21);
        this.cbBuchtext.TabIndex = 2;
        this.cbBuchtext.Text = "Buchungs&text der Fibu-Buchung in die Kostenbuchung übernehmen";
        this.cbBuchtext.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cbBuchtext_WindowActions);
        
        // dfnBelegRefID
        this.dfnBelegRefID.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.dfnBelegRefID.Format = "0";
        this.dfnBelegRefID.Location = new System.Drawing.Point(205, 171);
        this.dfnBelegRefID.Name = "dfnBelegRefID";
        this.dfnBelegRefID.Size = new System.Drawing.Size(65, 17);
        this.dfnBelegRefID.TabIndex = 1;
        
        // dfnZeilenRefID
        this.dfnZeilenRefID.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.dfnZeilenRefID.Format = "0";
        this.dfnZeilenRefID.Location = new System.Drawing.Point(271, 171);
        this.dfnZeilenRefID.Name = "dfnZeilenRefID";
        this.dfnZeilenRefID.Size = new System.Drawing.Size(24, 17);
        this.dfnZeilenRefID.TabIndex = 2;
        this.dfnZeilenRefID.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
        
        // pbParamUpdate
        this.pbParamUpdate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.pbParamUpdate.Location = new System.Drawing.Point(14, 166);
        this.pbParamUpdate.Name = "pbParamUpdate";
        this.pbParamUpdate.Size = new System.Drawing.Size(150, 25);
        this.pbParamUpdate.TabIndex = 5;
        this.pbParamUpdate.Text = "KoSt/KoTr er&gänzen";
        this.pbParamUpdate.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbParamUpdate_WindowActions);
        
        // dlgAbgleichKoreBeleg
        ((System.Windows.Forms.Form)(this)).ClientSize = new System.Drawing.Size(494, 203);
        this.Name = "dlgAbgleichKoreBeleg";
        this.Text = "Buchungsabgleich";
        this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dlgAbgleichKoreBeleg_WindowActions);
        this.frame1.ResumeLayout(false);
        this.frame1.PerformLayout();
        ((System.Windows.Forms.Control)this.ClientArea).ResumeLayout(false);
        this.ResumeLayout(false);
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        // Clears the global reference only if it still points to this instance, so a newer
        // dialog's registration is kept.
        if (object.ReferenceEquals(App.Statics.dlgAbgleichKoreBeleg, this)) {
            App.Statics.dlgAbgleichKoreBeleg = null;
        }
        base.Dispose(disposing);
    }
} // dlgAbgleichKoreBeleg
} // Namespace
