/*
 * Lets the user close, in one step, the open fiscal years that have no booking lines and no
 * batches yet. When the list box is created, it walks backwards one year at a time from the global
 * fiscal year start. Each year with no rows in fibu_belegzeile or fibu_stapel is added to the
 * list. The walk stops at the first year with data, at the year of the current period, or at the
 * company start date. Once the dialog is complete, it only goes on if the single-user check
 * passes. Clicking OK repeats the walk, deletes each qualifying year's period balances and
 * periods, moves the company's current year back by one, commits, and reloads the global values.
 */
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.ProFI.Fibuabgl
{
    /// <summary>
    /// Inherits frame1, dfsAktion and pbOk from clsGlobalDialog; this class adds the list, the
    /// label and the handlers that drive them.
    /// </summary>
    public class dlgFiUnbebuchteGeschäftsjahre : clsGlobalDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected clsGlobalLabel label1;
        /// <summary>
        /// Shows the unposted years as formatted year numbers, newest first; although it allows
        /// multiple selection, the OK handler never reads the selection and acts on every year its
        /// own walk reaches.
        /// </summary>
        public SalListBox lbGeJahre ;

        /// <summary>
        /// Cursor of both year walks, holding a fiscal year start date that steps back one year per
        /// iteration; assigning gdtFirmaStart to it is how either loop ends.
        /// </summary>
        public SalDateTime dtVon = SalDateTime.Null;
        /// <summary>
        /// Fiscal year start captured before closing; if the global start still equals it
        /// afterwards, no year was closed.
        /// </summary>
        public SalDateTime dtAlt = SalDateTime.Null;

        /// <summary>
        /// Start of the oldest year added to the list; the OK handler uses it as a lower bound for
        /// the years it closes.
        /// </summary>
        public SalDateTime dtZuletzt = SalDateTime.Null;

        /// <summary>
        /// Receives COUNT(*) through the INTO :nAnzahl bind after each FetchNext; any nonzero count
        /// means the year has data.
        /// </summary>
        public SalNumber nAnzahl = 0;

        public dlgFiUnbebuchteGeschäftsjahre()
        {
            //
            // Required for Windows Form Designer support.
            //
            App.Statics.dlgFiUnbebuchteGeschäftsjahre = this;

            InitializeComponent();
        }

        #region Windows Forms Designer generated code

        // modal dialog method
        public static SalNumber ModalDialog(System.Windows.Forms.Control owner)
        {
            // Creates a new instance each time and passes the ShowDialog result back as a
            // SalNumber.
            return (SalNumber)new dlgFiUnbebuchteGeschäftsjahre().ShowDialog(owner);
        }

        // transfer method to transfer non-windows handle into window object
        [System.Diagnostics.DebuggerStepThrough]
        public static dlgFiUnbebuchteGeschäftsjahre FromHandle(SalWindowHandle handle)
        {
            return (dlgFiUnbebuchteGeschäftsjahre)SalWindow.FromHandle(handle, typeof(dlgFiUnbebuchteGeschäftsjahre));
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
            this.lbGeJahre = new Pelsaria.PPJ.Runtime.Windows.SalListBox();
            this.frame1.SuspendLayout();
            this.ClientArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // frame1
            // 
            this.frame1.Controls.Add(this.lbGeJahre);
            this.frame1.Controls.Add(this.label1);
            this.frame1.Controls.SetChildIndex(this.label1, 0);
            this.frame1.Controls.SetChildIndex(this.dfsAktion, 0);
            this.frame1.Controls.SetChildIndex(this.lbGeJahre, 0);
            // 
            // pbOk
            // 
            this.pbOk.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbOk_WindowActions);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(63, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(193, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "Unbebuchte Geschäftsjahre:";
            // 
            // lbGeJahre
            // 
            this.lbGeJahre.ItemHeight = 14;
            this.lbGeJahre.Location = new System.Drawing.Point(262, 59);
            this.lbGeJahre.Name = "lbGeJahre";
            this.lbGeJahre.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbGeJahre.Size = new System.Drawing.Size(78, 74);
            this.lbGeJahre.TabIndex = 2;
            this.lbGeJahre.UseCustomTabOffsets = true;
            this.lbGeJahre.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.lbGeJahre_WindowActions);
            // 
            // dlgFiUnbebuchteGeschäftsjahre
            // 
            this.ClientSize = new System.Drawing.Size(494, 222);
            this.Name = "dlgFiUnbebuchteGeschäftsjahre";
            this.Text = "Unbebuchte Geschäftsjahre schließen";
            this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dlgFiUnbebuchteGeschäftsjahre_WindowActions);
            this.frame1.ResumeLayout(false);
            this.frame1.PerformLayout();
            this.ClientArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void dlgFiUnbebuchteGeschäftsjahre_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            // Only SAM_CreateComplete is handled; every other message is left unhandled.
            if ( e.ActionType == Sys.SAM_CreateComplete )
            {
                dlgFiUnbebuchteGeschäftsjahre_OnSAM_CreateComplete(sender, e);
            }

            return;
        }

        private void dlgFiUnbebuchteGeschäftsjahre_OnSAM_CreateComplete(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            dfsAktion.Text = Pelsaria.ProFI.Basis.Int.NLSTranslate("Sie können alle Geschäftsjahre, die geöffnet und bisher noch nicht bebucht wurden, auf einmal schließen.");
            Pelsaria.PPJ.Runtime.Sal.WaitCursor(false);
            // Closing years rewrites company-wide period data, so the dialog continues only when
            // __SingleUser passes on the global SQL handle; otherwise it warns and ends with 0
            // before OK can be pressed.
            if ( ! Int.__SingleUser(Var.Statics.ghSqlGlobal, "Unbebuchte Geschäftsjahre schließen"))
            {
                Pelsaria.ProFI.General.Int.FiBeep(Pelsaria.ProFI.Basis.Int.NLSTranslate("Eine Aktion kann nur erfolgen, wenn im gleichen Mandanten keine anderen Benutzer angemeldet sind und außer dem Abgleich kein anderes Modul geöffnet ist."));
                EndDialog(0);
            }

            return;
        }

        private void lbGeJahre_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            if ( e.ActionType == Sys.SAM_Create )
            {
                lbGeJahre_OnSAM_Create(sender, e);
            }

            return;
        }

        private void lbGeJahre_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Starts from an empty list, so the walk below alone decides the contents.
            lbGeJahre.ClearList();

            dtVon = Var.Statics.gdtGeschäftsjahresbeginn;
            while (dtVon != Var.Statics.gdtFirmaStart )
            {
                // Reaching the year of the current period ends the walk, so that year is never
                // listed; the company start year is never examined either, because the loop exits
                // on equality with gdtFirmaStart.
                if (Pelsaria.ProFI.Basis.Int.GlobalErmJahr(dtVon) == Pelsaria.ProFI.Basis.Int.GlobalErmJahr(Var.Statics.gdtFirmaAktuellePeriodeVon))
                {
                    dtVon = Var.Statics.gdtFirmaStart;
                }
                else
                {
                    // Counts the firm's booking lines in this year; the firm id and the year are
                    // concatenated into the SQL text held in the shared global string.
                    Var.Statics.gsSqlString=	" SELECT COUNT(*) \r\n" +
                                            "	INTO	:nAnzahl\r\n" +
                                            "	FROM 	fibu_belegzeile\r\n" +
                                            "	WHERE 	i_firm_refid = "+ Var.Statics.gsFirmRefID + "\r\n"  +
                                            "	AND	si_jahr = "+ Pelsaria.ProFI.Basis.Int.SqlFormatNumber(Pelsaria.ProFI.Basis.Int.GlobalErmJahr(dtVon));
                    // On a prepare or fetch failure the handler returns false and keeps whatever
                    // years were added so far, skipping the empty-list check at the end.
                    if (!Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString))
                    {
                        e.Return = false;
                        return;
                    }
                    else
                    {
                        if (!Var.Statics.ghSqlGlobal.FetchNext(ref Var.Statics.gnSqlFetch))
                        {
                            e.Return = false;
                            return;
                        }
                        else
                        {
                            // Any booking line marks this year as posted and ends the walk, so
                            // older years are not checked even if they are empty.
                            if ((bool)(nAnzahl))
                            {
                                dtVon = Var.Statics.gdtFirmaStart;
                            }
                            else
                            {
                                // A year without booking lines still counts as posted if it has
                                // batches, so fibu_stapel is counted as well.
                                Var.Statics.gsSqlString= " SELECT COUNT(*) \r\n" +
                                                        "	INTO	:nAnzahl\r\n" +
                                                        "	FROM 	fibu_stapel\r\n" +
                                                        "	WHERE 	i_firm_refid = "+ Var.Statics.gsFirmRefID + "\r\n"  +
                                                        "	AND	si_jahr = "+ Pelsaria.ProFI.Basis.Int.SqlFormatNumber(Pelsaria.ProFI.Basis.Int.GlobalErmJahr(dtVon));
                                if (!Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString))
                                {
                                    e.Return = false;
                                    return;
                                }
                                else
                                {
                                    if (!Var.Statics.ghSqlGlobal.FetchNext(ref Var.Statics.gnSqlFetch))
                                    {
                                        e.Return = false;
                                        return;
                                    }
                                    else
                                    {
                                        if ((bool)(nAnzahl))
                                        {
                                            dtVon = Var.Statics.gdtFirmaStart;
                                        }
                                        else
                                        {
                                            // Adds the year, records it as the oldest listed so
                                            // far and steps back: from 2024-01-01, subtracting 360
                                            // days gives 2023-01-06, and MonthBegin snaps that to
                                            // 2023-01-01.
                                            lbGeJahre.AddListItem(Pelsaria.ProFI.Basis.Int.SqlFormatNumber(Pelsaria.ProFI.Basis.Int.GlobalErmJahr(dtVon)));
                                            dtZuletzt = dtVon;
                                            dtVon = (dtVon-360).MonthBegin();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            
            // An empty list means nothing can be closed, so the dialog warns and ends right after
            // creation.
            if (! lbGeJahre.GetListItemsCount())
            {
                Pelsaria.ProFI.General.Int.FiBeep(Pelsaria.ProFI.Basis.Int.NLSTranslate("Es existieren keine unbebuchten Geschäftsjahre."));
                EndDialog(0);
            }

            return;
        }

        private void pbOk_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            if ( e.ActionType == Sys.SAM_Click )
            {
                pbOk_OnSAM_Click(sender, e);
            }

            return;
        }

        private void pbOk_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;

            Pelsaria.PPJ.Runtime.Sal.WaitCursor(true);
            // Both start at the current fiscal year start; dtAlt stays fixed for the success check
            // at the end.
            dtAlt = Var.Statics.gdtGeschäftsjahresbeginn;
            dtVon = Var.Statics.gdtGeschäftsjahresbeginn;
            // Uses the same stopping rules as lbGeJahre_OnSAM_Create for the current period year
            // and the company start, but queries only fibu_belegzeile.
            while (dtVon != Var.Statics.gdtFirmaStart )
            {
                if (Pelsaria.ProFI.Basis.Int.GlobalErmJahr(dtVon) == Pelsaria.ProFI.Basis.Int.GlobalErmJahr(Var.Statics.gdtFirmaAktuellePeriodeVon))
                {
                    dtVon = Var.Statics.gdtFirmaStart;
                }
                else
                {
                    Var.Statics.gsSqlString=" SELECT COUNT(*) \r\n" +
                                            "	INTO	:nAnzahl\r\n" +
                                            "	FROM 	fibu_belegzeile\r\n" +
                                            "	WHERE 	i_firm_refid = "+ Var.Statics.gsFirmRefID + "\r\n"  +
                                            "	AND	si_jahr = "+ Pelsaria.ProFI.Basis.Int.SqlFormatNumber(Pelsaria.ProFI.Basis.Int.GlobalErmJahr(dtVon));
                    if (!Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString))
                    {
                        e.Return = false;
                        return;
                    }
                    else
                    {
                        if (!Var.Statics.ghSqlGlobal.FetchNext(ref Var.Statics.gnSqlFetch))
                        {
                            e.Return = false;
                            return;
                        }
                        else
                        {
                            // Only the listed years are closed: the list also stopped at a year with batches.
                            if ((bool)(nAnzahl) || dtVon < dtZuletzt)
                            {
                                dtVon = Var.Statics.gdtFirmaStart;
                            }
                            else
                            {
                                // Removes the year's period balances first, then its periods, both
                                // filtered by firm id and year number.
                                Var.Statics.gsSqlString="DELETE FROM fibu_periodensaldo \r\n" +
                                                        "	WHERE i_firm_refid = "+Var.Statics.gsFirmRefID +" AND si_jahr = " +
                                                        Pelsaria.ProFI.Basis.Int.SqlFormatNumber((Pelsaria.ProFI.Basis.Int.GlobalErmJahr(dtVon)));
                                if (!Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString))
                                {
                                    e.Return = false;
                                    return;
                                }

                                Var.Statics.gsSqlString="DELETE FROM fibu_periode \r\n" +
                                                        "	WHERE i_firm_refid = "+Var.Statics.gsFirmRefID +" AND si_jahr = " +
                                                        Pelsaria.ProFI.Basis.Int.SqlFormatNumber((Pelsaria.ProFI.Basis.Int.GlobalErmJahr(dtVon)));
                                if (!Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString))
                                {
                                    e.Return = false;
                                    return;
                                }

                                // When the year being closed is the one stored as the firm's euro
                                // switch date, and that date is not the company start, the UPDATE
                                // also clears d_ineuro and resets c_waehrung.
                                if (dtVon == Var.Statics.gdtFirmaInEuro && (!(Var.Statics.gdtFirmaInEuro == Var.Statics.gdtFirmaStart)))
                                {
                                    // si_jahr becomes this year's number minus one, and d_jahr
                                    // becomes the previous year's start, computed with the same
                                    // 360-day step and MonthBegin as the loop.
                                    Var.Statics.gsSqlString =	"UPDATE fibu_firmenwerte\r\n" +
                                                                "		SET 	si_jahr = " + Pelsaria.ProFI.Basis.Int.SqlFormatNumber(Pelsaria.ProFI.Basis.Int.GlobalErmJahr(dtVon)-1) + " ,  \r\n" +
                                                                "			d_jahr = " + Pelsaria.ProFI.Basis.Int.SqlFormatDate((dtVon-360).MonthBegin()) + " ,\r\n" +
                                                                "			d_ineuro = " + Pelsaria.ProFI.Basis.Int.SqlFormatDate(SalDateTime.Null) + " ,\r\n" +
                                                                "			c_waehrung = " + Pelsaria.ProFI.Basis.Int.SqlFormatNullString("") + " \r\n" +
                                                                "		WHERE i_firm_refid = " + Var.Statics.gsFirmRefID;

                                }
                                else
                                {
                                    // Without the euro case, only the current year number and its
                                    // start date are moved back.
                                    Var.Statics.gsSqlString =	"UPDATE fibu_firmenwerte\r\n" +
                                                                "		SET 	si_jahr = " + Pelsaria.ProFI.Basis.Int.SqlFormatNumber(Pelsaria.ProFI.Basis.Int.GlobalErmJahr(dtVon)-1) + " ,  \r\n" +
                                                                "			d_jahr = " + Pelsaria.ProFI.Basis.Int.SqlFormatDate((dtVon-360).MonthBegin()) + " \r\n" +
                                                                "		WHERE i_firm_refid = " + Var.Statics.gsFirmRefID;
                                }

                                if (!Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString))
                                {
                                    e.Return = false;
                                    return;
                                }
                                // Each year is committed on its own, so a failure in a later year
                                // leaves the earlier years already closed.
                                if(!Pelsaria.ProFI.Basis.Int.GlobalSqlCommit(Var.Statics.ghSqlGlobal))
                                {
                                    e.Return = false;
                                    return;
                                }

                                // Steps back to the previous year, then reloads and reapplies the
                                // global values so they follow the firm values just committed.
                                dtVon = (dtVon-360).MonthBegin();
                                Pelsaria.ProFI.General.Int.FiGlobaleWerteHolen();
						        Pelsaria.ProFI.General.Int.FiGlobaleWerteSetzen();

                                // Sets or clears the global Anbu start date depending on
                                // gbFirmaMitAnbu, after the globals have been reloaded.
                                if (Var.Statics.gbFirmaMitAnbu)
						        {
							        Pelsaria.ProFI.General.Int.AnbuGlobalesStartdatumSetzen();
						        }
						        else
						        {
							        Pelsaria.ProFI.General.Int.AnbuGlobalesStartdatumLeeren();
						        }
                            }
                        }
                    }
                }
            }

            Pelsaria.PPJ.Runtime.Sal.WaitCursor(false);

            // A changed global fiscal year start shows that at least one year was closed; only
            // then does the dialog end, otherwise it stays open after the message.
            if (dtAlt != Var.Statics.gdtGeschäftsjahresbeginn)
            {
                Pelsaria.ProFI.General.Int.FiBeep(Pelsaria.ProFI.Basis.Int.NLSTranslate("Es wurden alle unbebuchten Geschäftsjahre geschlossen."));
                EndDialog(0);
            }

            else
            {
                Pelsaria.ProFI.General.Int.FiBeep(Pelsaria.ProFI.Basis.Int.NLSTranslate("Es konnten keine unbebuchten Geschäftsjahre geschlossen werden, da entweder alle Geschäftsjahre schon bebucht sind oder bisher nur ein Geschäftsjahr existiert."));
            }

            return;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }

            // Compares with this instance before clearing, so disposing an older dialog cannot
            // remove a newer dialog's registration.
            if ( App.Statics.dlgFiUnbebuchteGeschäftsjahre == this )
            {
                App.Statics.dlgFiUnbebuchteGeschäftsjahre = null;
            }

            base.Dispose (disposing);
        }
    }
}
