/*
 * Fills and drives the selection table of fixed assets for a depreciation-method change, and
 * toggles between collective and per-row editing. Populate builds the main query from the table
 * chosen in cmbTabelle. For an19_stamm_bk it first prepares a lookup on ghSqlFind that the fetch
 * handler runs once per row. The fetch handler counts accepted rows in dfnRowCount, and Populate
 * checks that count against the 10,000 limit afterwards. The row clicked last is kept in nRow,
 * which the double-click and context-menu handlers rely on.
 */
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;
using static Pelsaria.PPJ.Runtime.Sys;
using static Pelsaria.ProFI.Basis.Int;
using static Pelsaria.ProFI.Basis.Var.Dialoge;
using static Pelsaria.ProFI.Basis.Var.Forms;
using static Pelsaria.ProFI.Basis.Var.Table;
using static Pelsaria.ProFI.Basis.Var.Statics;
using static Pelsaria.ProFI.Basis.Var.Constants;

namespace Pelsaria.ProFI.Fibuabgl
{
    public partial class dlgAnbuAfAWechsel : clsGlobalDialog
    {
        /// <summary>
        /// Loads the table from scratch. The counter is cleared here because the fetch handler only
        /// adds to it, and the 10,000 check below reads the total.
        /// </summary>
        private void tblAuswahl_OnPM_Populate(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;
            
            // Anlagenstamm-> Auswahl der Anlagegüter
            tblAuswahl.ResetTable();
            dfnRowCount.Clear();
            
            // wenn das Selektieren von Anlagegütern in der Tabelle an19_stamm_bk 
            // dann müssen die restlichen Felder nachgelesen werden
            if (cmbTabelle.Text == "an19_stamm_bk")
            {
                // Prepared here but executed per fetched row in tblAuswahl_OnSAM_FetchRowDone,
                // bound to that row's cnInventarRefID. So it must be prepared before Populate
                // starts. Only rows with si_status = 1 that also meet sWhereStamm deliver the
                // extra columns.
                gsSqlString = "SELECT c_name, i_kontoid," +
                        // KSt
                        "\r\n\tc_kostid, si_invgrpid, si_ortid, si_standort," +
                        // WB_WERT
                        "\r\n\tdec_wbwert, c_seriennummer" +
                        "\r\nFROM an19_stamm" +
                        $"\r\nWHERE i_firmid = {gsFirmRefID}" +
                        "\r\n" +
                        $"AND i_inv_refid = {SqlConvertToInteger(":tblAuswahl.cnInventarRefID")}" +
                        "\r\n" +
                        $"AND si_status = 1{sWhereStamm}" +
                        "\r\n" +
                        "INTO :tblAuswahl.csName, :tblAuswahl.cnKonto, :tblAuswahl.csKSt," +
                        "\r\n\t:tblAuswahl.cnInvGrp, :tblAuswahl.cnWerk, :tblAuswahl.cnOrt," +
                        "\r\n\t:tblAuswahl.cnWBWert, :tblAuswahl.csSerie";
                
                // If preparing fails, the handler stops before SqlStart and before any rows are
                // fetched.
                if (ghSqlFind.Prepare(gsSqlString) == false)
                {
                    e.Return = MessageStop(NLSTranslate("Der Zugriff auf den Anlagenstamm kann nicht vorbereitet werden."));
                    return;
                }
            }

            SqlStart();

            // Sent before the query is put together from gsSqlColumns and gsSqlIntoVars.
            tblAuswahl.SendMessageToChildren(Const.PM_Sql, 1, 0);
            
            
            // Zusammenstellung der Sql-Abfrage
            gsSqlString = "SELECT " + gsSqlColumns +
                    "\r\nFROM " + cmbTabelle.Text +
                    "\r\n" + 
                    $"WHERE i_firmid = {gsFirmRefID}" +
                    (cmbTabelle.Text == "an19_stamm" ? "\r\nAND si_status = 1" : "") +
                    "\r\n" +
                    "AND d_afa_ende IS NULL" +
                    sWhereClause +
                    "\r\n" +
                    "ORDER BY 1" +
                    "\r\n" +
                    $"INTO {gsSqlIntoVars}";
            
            // Einlesen der Tabelle mit hinweisen auf Fehler
            if (tblAuswahl.Populate(ghSqlGlobal, gsSqlString, 1,
                hSql => SqlCheckError(ghSqlGlobal))) 
            {
                /* damit die blow-up-Tabellen befüllt werden, sonst gibt es 
                "fct089: Datenbank ist in 32 Blow-Up-Tabellen geladen" */
                GlobalSqlCommit(ghSqlGlobal);

                // Sonderfall, wenn die max. Anzahl an Zeilen erreicht wurde
                if (dfnRowCount.Number)
                {
                    // Example: 9,999 counted rows return 1 as a normal fill. At exactly 10,000 the
                    // table is treated as cut off, and the user is asked to narrow the selection.
                    if (dfnRowCount.Number < 10000)
                    {
                        e.Return = 1;
                        return;
                    }
                    
                    /* Wenn die Tabelle nicht mehr ganz gefüllt werden konnte, 
                    ist es für den Anwender hilfreich, wenn er eine 
                    Selektier-Information erhält */
                    MessageCancel(NLSTranslate("Die Tabelle kann nicht ganz gefüllt werden." +
                                               "\r\nWahrscheinlich zu viele Anlagegüter (MAX = 10.000)." +
                                               "\r\nBitte treffen Sie eine geeignete Einschränkung."));
                    e.Return = 0;

                    return;
                }
                
                // Reached when the row counter tests false, meaning the fetch handler counted no
                // row. The table is emptied again and a stop beep sounds.
                tblAuswahl.ResetTable();
                Sal.MessageBeep((int)MessageBoxIcon.Stop);
            }
            else
                e.Return = MessageStop(NLSTranslate("Es können keine Anlagegüter selektiert werden."));
        }

        /// <summary>
        /// Runs once per row that Populate fetches. It decides whether the row is kept and counted.
        /// </summary>
        private void tblAuswahl_OnSAM_FetchRowDone(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;
            
            /* Löschkennzeichen prüfen, um Änderung auszuschließen bzw.
            gelöschte Zeilen nicht mehr einzulesen. */
            if (cmbTabelle.Text == "an19_stamm_bk")
            {
                // Runs the lookup prepared in Populate for the current row. If the execute fails
                // or no active master record is found, the row gets flag 8192 and 0 is returned.
                // The counter is not increased for that row.
                if (ghSqlFind.Execute() == false || ghSqlFind.FetchNext(ref gnSqlFetch) == false)
                {
                    tblAuswahl.SetRowFlags(lParam, 8192, true);
                    e.Return = 0;
                    return;
                }
            }
            
            // Only rows that pass the check above are counted, so the 10,000 limit counts accepted
            // rows.
            dfnRowCount.Number += 1;
            // Builds the display text "number - name" from the method number. Example:
            // cnAfAMethode 3 gives "3 - " followed by NormalAfA[3].GetName(). The number has to be
            // a valid index into NormalAfA.
            tblAuswahl.csAfAMethode.SetListSelectedText(0, $"{tblAuswahl.cnAfAMethode.Number.ToString(0)} - " +
                $"{((fcAnbu_AfAMethode)NormalAfA[(int)tblAuswahl.cnAfAMethode.Number]).GetName()}");
        }
        
        private void tblAuswahl_OnSAM_RowValidate(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;
            
            // Only rows with row flag 4 are checked; every other row passes with 1. The checks run
            // in a fixed order: method, useful life, then percentage. The first empty cell gets
            // the focus and the message, and validation is cancelled.
            if (tblAuswahl.GetRowFlags(lParam, 4))
            {
                if (tblAuswahl.csAfAMethode.IsEmpty())
                {
                    tblAuswahl.SetFocusCell(lParam, tblAuswahl.csAfAMethode);
                    e.Return = MessageCancel(NLSTranslate("Bitte geben Sie die AfA-Methode an, "+
                        $"die Sie für den selektierten Stammsatz verwenden möchten."));
                    return;
                }
                
                if (tblAuswahl.cnNutzdauer.IsEmpty())
                {
                    tblAuswahl.SetFocusCell(lParam, tblAuswahl.cnNutzdauer);
                    e.Return = MessageCancel(NLSTranslate("Bitte geben Sie die Nutzungsdauer an, "+
                        $"die Sie für den selektierten Stammsatz verwenden möchten."));
                    return;
                }
                
                if (tblAuswahl.cnAfAProz.IsEmpty())
                {
                    tblAuswahl.SetFocusCell(lParam, tblAuswahl.cnAfAProz);
                    e.Return = MessageCancel(NLSTranslate("Bitte geben Sie den %-Satz für die AfA-Methode an, "+
                        $"die Sie für den selektierten Stammsatz verwenden möchten."));
                    return;
                }
            }
            
            e.Return = 1;
        }
        
        /// <summary>
        /// Empties the table. Outside collective mode, TblChangeMode is applied again after the
        /// reset.
        /// </summary>
        private void tblAuswahl_OnPM_ClearField(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            tblAuswahl.ResetTable();
            if (cbSammelUpdate.Checked == false)
                tblAuswahl.TblChangeMode();
        }

        private void tblAuswahl_OnSAM_Click(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;
            
            // Stores the clicked row for the later double-click and context-menu handlers. Those
            // handlers use this value, not their own parameters, to find the row.
            nRow = lParam;
            tblAuswahl.SetContextRow(nRow);
        }

        private void tblAuswahl_OnSAM_DoubleClick(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;
            
            // Focuses the remembered row, then triggers pbAfAPlan as if it had been clicked.
            tblAuswahl.SetFocusRow(nRow);
            pbAfAPlan.SendMessage(SAM_Click);
        }

        private void tblAuswahl_OnSAM_ContextMenu(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;
            
            // The popup menu opens only for a row with row flag 2. For any other row the event is
            // marked handled and no return value is set.
            if (tblAuswahl.GetRowFlags(nRow, 2))
            {
                tblAuswahl.SetFocusRow(nRow);
                tblAuswahl.TrackPopupMenu("menuAnbuAfAPlan", 16384, wParam, lParam);
                e.Return = 0;
                return;
            }
        }
        
        /// <summary>
        /// Routes five action types to their handlers. Any other action falls through unhandled.
        /// </summary>
        private void cbSammelUpdate_WindowActions(object sender, WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case SAM_Create:
                    cbSammelUpdate_OnSAM_Create(sender, e);
                    break;
                case PM_ClearField:
                    cbSammelUpdate_OnPM_ClearField(sender, e);
                    break;
                case SAM_Click:
                    cbSammelUpdate_OnSAM_Click(sender, e);
                    break;
                case PM_Disable:
                    cbSammelUpdate_OnPM_Disable(sender, e);
                    break;
                case PM_Enable:
                    cbSammelUpdate_OnPM_Enable(sender, e);
                    break;
            }
        }
        
        private void cbSammelUpdate_OnSAM_Create(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;
            
            // Collective mode is the starting state, and it is set again by PM_ClearField.
            cbSammelUpdate.Checked = true;
        }

        private void cbSammelUpdate_OnPM_ClearField(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;
            cbSammelUpdate.Checked = true;
        }

        private void cbSammelUpdate_OnSAM_Click(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;
            // The wait cursor is switched off at the end. Neither branch returns early, so the two
            // calls always pair up.
            Sal.WaitCursor(true);
                
            if (cbSammelUpdate.Checked)
            {
                tblAuswahl.TblChangeMode();

                /* Tabellenfarbe ersetzen, falls in den Optionen eine eigene Farbe 
                gesetzt ist */
                if (GlobalOption.GetNumber(24) != 805306368)
                    tblAuswahl.TblChangeEditColor(805306368);
                
                pbSelectionAll.ShowWindow();
                pbClearSelection.ShowWindow();
                dfnNutzdauer.ShowWindowAndLabel();
                dfnAfAProz.ShowWindowAndLabel();
                // Wechsel auf Kontrollfelder bei AfA-Methoden / Sonder-AfA
                base.SendMessageToChildren(PM_Disable);
            }
            else
            {
                // Leaving collective mode drops the multi-selection first, then makes the three
                // columns editable with column flag 2, so per-row values are typed in the table while
                // the collective fields are hidden.
                tblAuswahl.ClearSelection();
                tblAuswahl.SetWindowColor(5, 268435456);
                tblAuswahl.SetTableFlags(4096, true);
                tblAuswahl.csAfAMethode.SetColumnFlags(2, true);
                tblAuswahl.cnNutzdauer.SetColumnFlags(2, true);
                tblAuswahl.cnAfAProz.SetColumnFlags(2, true);

                /* Wiederherstellung der in den Optionen eingestellten Tabellenfarbe*/
                if (GlobalOption.GetNumber(24) != 805306368)
                    tblAuswahl.TblChangeEditColor(GlobalOption.GetNumber(24));
                
                pbSelectionAll.HideWindow();
                pbClearSelection.HideWindow();
                // Wechsel auf Anzeigefelder bei AfA-Methoden / Sonder-AfA
                dfnNutzdauer.Clear();
                dfnNutzdauer.HideWindowAndLabel();
                dfnAfAProz.Clear();
                dfnAfAProz.HideWindowAndLabel();
                base.SendMessageToChildren(PM_Enable);
            }
            
            Sal.WaitCursor(false);
        }
        
        /// <summary>
        /// Consumes the message without any effect on the checkbox.
        /// </summary>
        private void cbSammelUpdate_OnPM_Disable(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;
        }

        private void cbSammelUpdate_OnPM_Enable(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;
        }
        
        /// <summary>
        /// Only SAM_Click is forwarded; all other actions on the OK button are ignored here.
        /// </summary>
        private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
        {
            if (e.ActionType == SAM_Click)
                pbOk_OnSAM_Click(sender, e);
        }
    }
}
