/*
 * Dialog that copies booking categories from Fibu document heads into Anbu documents that have
 * none. On create it centres itself, shows an explanation and opens its own SQL handle,
 * hSqlKategorie. The checkbox and the OK button are usable only when company parameter 2 is set.
 * OK asks for confirmation and prepares an UPDATE on hSqlKategorie bound to dfnBelegRefID and
 * sFKategorie. It then runs a SELECT on the shared ghSqlFibuAbgleich handle whose INTO clause
 * fills those same variables, so each fetch supplies the values for one execution of the prepared
 * update. After the loop it commits and closes the dialog with 1. Destroy disconnects the handle,
 * and Dispose clears the static reference.
 */
namespace Pelsaria.ProFI.Fibuabgl {
	using Pelsaria.ProFI.Basis;
	using Pelsaria.ProFI.General.Var;
	using Pelsaria.PPJ.Runtime.Sql;
	using Pelsaria.PPJ.Runtime.Windows;
	using Pelsaria.PPJ.Runtime;
	using System.Windows.Forms;

	//#########################################################################################
	public class dlgAbgleichAnbuBeleg : clsGlobalDialog
	//#########################################################################################
	{
		/// <summary>
		/// Checked means the categories are to be copied. The OK button is enabled only while this
		/// box is checked.
		/// </summary>
		public clsGlobalCheck cbKategorie;
		/// <summary>
		/// Bind target of the SELECT's INTO clause and bind input of the UPDATE. After a successful
		/// commit it is reset to null.
		/// </summary>
		public clsGlobalAnzNumber dfnBelegRefID;
		public SalString sAKategorie = "";
		/// <summary>
		/// Receives each fetched Fibu category and supplies the value that the UPDATE writes.
		/// </summary>
		public SalString sFKategorie = "";
		/// <summary>
		/// A handle kept apart from ghSqlFibuAbgleich, which holds the open result set. This lets
		/// the prepared update run between fetches. It is connected on create, and disconnected on
		/// destroy only if the connection succeeded.
		/// </summary>
		public SalSqlHandle hSqlKategorie = SalSqlHandle.Null;


		//=================================================================
		public dlgAbgleichAnbuBeleg() {
		//=================================================================
			App.Statics.dlgAbgleichAnbuBeleg = this;
			// The static reference is set before the controls are built, so it is already valid
			// while InitializeComponent runs.
			InitializeComponent();
		}
		
		//=================================================================
		public new static SalNumber ModalDialog(Control owner) {
		//=================================================================
			dlgAbgleichAnbuBeleg dlg = new dlgAbgleichAnbuBeleg();
			// Returns 1 when the reconciliation has been committed, because the OK path calls
			// EndDialog(1).
			return dlg.ShowDialog(owner);
		}
		
		//=================================================================
		[System.Diagnostics.DebuggerStepThrough]
		public new static dlgAbgleichAnbuBeleg FromHandle(SalWindowHandle handle) {
		//=================================================================
			return (dlgAbgleichAnbuBeleg)(SalWindow.FromHandle(handle,
				typeof(dlgAbgleichAnbuBeleg)));
		}

        #region Windows Form Designer generated code
		
		private System.ComponentModel.IContainer components;
    
		//===================================================================
		private void dlgAbgleichAnbuBeleg_WindowActions(object sender,
			WindowActionsEventArgs e) {
		//===================================================================
			switch ((e).ActionType) {
				// Only the create and destroy actions are handled here, and other actions are left
				// unhandled.
				case Const.UMSG_Create:
					dlgAbgleichAnbuBeleg_OnUMSG_Create(sender, e);
					break;
				case Const.UMSG_Destroy:
					dlgAbgleichAnbuBeleg_OnUMSG_Destroy(sender, e);
					break;
			}
		}
		
		//===================================================================
		private void dlgAbgleichAnbuBeleg_OnUMSG_Create(object sender,
			WindowActionsEventArgs e) {
		//===================================================================
			e.Handled = true;

			CenterWindow();
			// The explanation text is translated through NLS before it is shown.
			dfsAktion.Text = Basis.Int.NLSTranslate("Hier können Sie, sofern in den Firmeneinstellungen aktiv, die Kategorien aus den Fibu-Buchungen in die Anbu-Belege übernehmen." +
					"\r\nÜbernommen werden diese für denjenigen Anbu-Belege, bei denen eine Buchungszeile gefunden wird, in der noch keine Kategorie vorhanden ist.");

			//----------------------------------------------------------------
			Basis.Int.SqlConnectAndPreserve(
				ref hSqlKategorie,
				Basis.Var.Statics.gnDatabaseBrand == 8);

		}
		
		//===================================================================
		private void dlgAbgleichAnbuBeleg_OnUMSG_Destroy(object sender,
			WindowActionsEventArgs e) {
		//===================================================================
			e.Handled = true;
			
			//---------------------------------------------------------------
			//------------- Cursor einschalten ------------------------------
			Sal.WaitCursor(true);


			//##################### Beginn Destroy CODE ###################################################################

			if (hSqlKategorie) {
				// Reached only when the handle tests as connected, so a failed connect on create
				// is not disconnected again.
				hSqlKategorie.Disconnect();
			}

			//##################### Ende Destroy CODE #####################################################################
		}


		//===================================================================
		private void cbKategorie_WindowActions(object sender,
			WindowActionsEventArgs e) {
		//===================================================================
			switch ((e).ActionType) {
				case Sal.SAM_Create:
					cbKategorie_OnSAM_Create(sender, e);
					break;
				case Sal.SAM_Click:
					cbKategorie_OnSAM_Click(sender, e);
					break;
			}
		}
		
		//===================================================================
		private void cbKategorie_OnSAM_Create(object sender,
			WindowActionsEventArgs e) {
		//===================================================================
			e.Handled = true;

			// If company parameter 2 is set, the box starts checked and focus goes to OK. If not,
			// both the checkbox and OK are disabled, so the reconciliation cannot be started.
			if (General.Var.Statics.FiEinPara.GetNumber(2)) {
				cbKategorie.Checked = true;
				pbOk.SetFocus();
			} else {
				cbKategorie.Checked = false;
				Sal.DisableWindow(cbKategorie);
				pbOk.DisableWindow();
			}
		}
		
		//===================================================================
		private void cbKategorie_OnSAM_Click(object sender,
			WindowActionsEventArgs e) {
		//===================================================================
			e.Handled = true;
		
			// The OK button's enabled state follows the checkbox on every click.
			if (cbKategorie.Checked) {
				pbOk.EnableWindow();
			} else {
				pbOk.DisableWindow();
			}
		}


		//===================================================================
		private void pbOk_WindowActions(object sender,
			WindowActionsEventArgs e) {
		//===================================================================
			switch ((e).ActionType) {
				// While OK has focus, the status bar shows its hint, and the hint is cleared again
				// when focus leaves.
				case Sal.SAM_SetFocus:
					pbOk_OnSAM_SetFocus(sender, e);
					
					break;
				case Sal.SAM_KillFocus:
					pbOk_OnSAM_KillFocus(sender, e);
					
					break;
				case Sal.SAM_Click:
					pbOk_OnSAM_Click(sender, e);
					break;
			}
		}
		
		//===================================================================
		private void pbOk_OnSAM_Click(object sender,
			WindowActionsEventArgs e) {
		//===================================================================
			e.Handled = true;
			//---------------------------------------------------------------
			
	    	//%%%%%%%%%%%%%%%%%%%%%%%%%%	Standard-OK:
			if (!cbKategorie.Checked) {
				// Without the checkbox nothing runs, and e.Return is set to false.
				e.Return = false;
				return;
			}
			
			//------------------- Bestätigung
			if (Basis.Int.MessageAsk(Basis.Int.NLSTranslate("Möchten Sie den Abgleich der Anbu-Belege jetzt durchführen?"),
				260) != //'No'
				6 //'Yes'
				)
			{
				//----------------
				return;
				//----------------
			}
			
			//------------------- Ausführung
			Sal.WaitCursor(true);
			
			// Each Execute reads the current values of the two bind variables. Only the logged-in
			// firm's document with that ID is changed.
			Basis.Var.Statics.gsSqlString = "UPDATE an19_beleg" +
				"\r\nSET c_kategorie = :sFKategorie" +
				"\r\nWHERE i_firmid = " + Basis.Var.Statics.gsFirmRefID +
				"\r\nAND i_beleg_refid = " + Basis.Int.SqlConvertToInteger(":dfnBelegRefID")
				; 

			// A failed prepare is checked against hSqlKategorie, the handle that holds the update.
			WhenSqlErrorHandler whenSQLError__hSqlKategorieUpdate = delegate(SalSqlHandle hSql)
			{
				return Basis.Int.SqlCheckError(hSqlKategorie,
					SalWindowHandle.Null,
					SalString.Null,
					0);
			};
				
			// If the prepare fails, the user is shown a message and nothing is read or changed.
			if (!hSqlKategorie.Prepare(Basis.Var.Statics.gsSqlString, whenSQLError__hSqlKategorieUpdate)) {
				e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Fehler beim Vorbereiten des Updates für die Kategorie." +
					"\r\nDie Abgleich kann nicht durchgeführt werden."));
				return;
			}
			
			// Selects Anbu documents without a category whose matching Fibu document head has one.
			// DISTINCT removes repeated pairs, but a document whose heads carry two different
			// categories still yields two rows. Each of those rows runs the update, so the row
			// fetched last decides the stored value.
			Basis.Var.Statics.gsSqlString = "SELECT DISTINCT a.i_beleg_refid, f.c_kategorie" +
				"\r\nFROM an19_beleg a, fibu_belegkopf f" +
				"\r\nWHERE a.i_firmid = " + Basis.Var.Statics.gsFirmRefID +
				"\r\nAND a.i_firmid = f.i_firm_refid" +
				"\r\nAND a.i_beleg_refid = f.i_beleg_refid" +
				"\r\nAND a.c_kategorie IS NULL" +
				"\r\nAND f.c_kategorie IS NOT NULL" +
				"\r\nINTO :dfnBelegRefID, :sFKategorie" +
				"\r\nORDER BY a.i_beleg_refid";
				
			WhenSqlErrorHandler whenSQLError__sqlKategorieAbgleich = delegate(SalSqlHandle hSql)
			{
				// Unlike the update's handler, this handler checks errors on the shared
				// ghSqlFibuAbgleich handle.
				return Basis.Int.SqlCheckError(Var.Statics.ghSqlFibuAbgleich,
					SalWindowHandle.Null,
					SalString.Null,
					0);
			};
				
			// If the query fails, the update is only prepared and nothing has been written yet.
			if (!Var.Statics.ghSqlFibuAbgleich.PrepareAndExecute(Basis.Var.Statics.gsSqlString,
				whenSQLError__sqlKategorieAbgleich))
			{
				e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Fehler bei der Ermittlung der betreffenden Anbu-Belege." +
					"\r\nDie Abgleich kann nicht durchgeführt werden."));
				return;
			}

			WhenSqlErrorHandler whenSQLError__hSqlKategorieExecute = delegate(SalSqlHandle hSql)
			{
				// The execute handler does not call SqlCheckError. A failed update is handled by
				// the rollback branch inside the loop.
				return false;
			};
			// Each FetchNext fills dfnBelegRefID and sFKategorie and stores the fetch status in
			// gnSqlFetch. The loop ends as soon as FetchNext returns false.
			while (Var.Statics.ghSqlFibuAbgleich.FetchNext(ref Basis.Var.Statics.gnSqlFetch,
				whenSQLError__sqlKategorieAbgleich))
			{
				if (!hSqlKategorie.Execute(whenSQLError__hSqlKategorieExecute)) {
					// The rollback undoes every update already run on hSqlKategorie in this pass,
					// not only the one that failed.
					Basis.Int.GlobalSqlRollback(hSqlKategorie);
					e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Fehler beim Ausführen des Updates auf die Kategorie." +
						"\r\nDie Abgleich kann nicht durchgeführt werden."));
					
					return;
				}
			}			
			
			WhenSqlErrorHandler sqlCheckError__hSqlKategorieCommit = delegate(SalSqlHandle hSql)
			{
				return false;
			};			
			// The commit runs once, after all fetched rows have been updated, so the pass is
			// stored as a whole or not at all.
			if (Basis.Int.GlobalSqlCommit(hSqlKategorie, sqlCheckError__hSqlKategorieCommit)) {
				// The bind field is cleared before the success message and the close with result
				// 1.
				dfnBelegRefID.Number = Sys.NUMBER_Null;
				Basis.Int.MessageInfo(Basis.Int.NLSTranslate("Der Abgleich der Anbu-Belege wurde durchgeführt."));

				//---------------------------
				EndDialog(1);
				//---------------------------
			} else {
				// A failed commit rolls back the whole pass and leaves the dialog open.
				Basis.Int.GlobalSqlRollback(hSqlKategorie);
				e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Fehler beim COMMIT." +
				"\r\nDie Abgleich der Anbu-Belege kann nicht durchgeführt werden."));
			}
			
		}
		//===================================================================
		private void pbOk_OnSAM_SetFocus(object sender,
			WindowActionsEventArgs e) {
		//===================================================================
			e.Handled = true;

			// The message is passed to the class's default handler before the status bar hint is
			// set.
			Sal.SendClassMessage(Sal.SAM_SetFocus, Sys.wParam, Sys.lParam);
			App.Statics.mdiMain.SetStatusBarText(Basis.Int.NLSTranslate("Startet den Abgleich und beendet den Dialog."));
		}
		
		//===================================================================
		private void pbOk_OnSAM_KillFocus(object sender,
			WindowActionsEventArgs e) {
		//===================================================================
			e.Handled = true;
			
			// Clears the hint that was set when OK gained focus.
			App.Statics.mdiMain.SetStatusBarText("");
		}
		    

		//===================================================================
		private void InitializeComponent() {
		//===================================================================
			this.cbKategorie = new clsGlobalCheck();
			this.dfnBelegRefID = new clsGlobalAnzNumber();
			this.frame1.SuspendLayout();
			this.ClientArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// frame1
			// 
			this.frame1.Controls.Add(this.cbKategorie);
			this.frame1.Size = new System.Drawing.Size(494, 150);
			this.frame1.Controls.SetChildIndex(this.dfsAktion, 0);
			this.frame1.Controls.SetChildIndex(this.cbKategorie, 0);
			// 
			// dfsAktion
			// 
			this.dfsAktion.Size = new System.Drawing.Size(468, 65);
			// 
			// pbOk
			// 
			this.pbOk.Location = new System.Drawing.Point(316, 165);
			this.pbOk.TabIndex = 2;
			this.pbOk.Text = "&OK";
			this.pbOk.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbOk_WindowActions);
			// 
			// pbEsc
			// 
			this.pbEsc.Location = new System.Drawing.Point(402, 165);
			this.pbEsc.TabIndex = 3;
			// 
			// ClientArea
			// 
			this.ClientArea.Controls.Add(this.dfnBelegRefID);
			this.ClientArea.Size = new System.Drawing.Size(494, 202);
			this.ClientArea.Controls.SetChildIndex(this.dfnBelegRefID, 0);
			this.ClientArea.Controls.SetChildIndex(this.frame1, 0);
			this.ClientArea.Controls.SetChildIndex(this.pbOk, 0);
			this.ClientArea.Controls.SetChildIndex(this.pbEsc, 0);
			// 
			// cbKategorie
			// 
			this.cbKategorie.BackColor = System.Drawing.Color.Transparent;
			this.cbKategorie.Location = new System.Drawing.Point(35, 90);
			this.cbKategorie.Name = "cbKategorie";
			this.cbKategorie.Size = new System.Drawing.Size(372, 21);
			this.cbKategorie.TabIndex = 1;
			this.cbKategorie.Text = "&Kategorie der Fibu-Buchung in den Anbu-Beleg übernehmen";
			this.cbKategorie.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cbKategorie_WindowActions);
			// 
			// dfnBelegRefID
			// 
			this.dfnBelegRefID.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.dfnBelegRefID.Format = "0";
			this.dfnBelegRefID.Location = new System.Drawing.Point(201, 170);
			this.dfnBelegRefID.Name = "dfnBelegRefID";
			this.dfnBelegRefID.Size = new System.Drawing.Size(65, 17);
			this.dfnBelegRefID.TabIndex = 1;
			// 
			// dlgAbgleichAnbuBeleg
			// 
			this.ClientSize = new System.Drawing.Size(494, 202);
			this.Name = "dlgAbgleichAnbuBeleg";
			this.Text = "Buchungsabgleich";
			this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dlgAbgleichAnbuBeleg_WindowActions);
			this.frame1.ResumeLayout(false);
			this.frame1.PerformLayout();
			this.ClientArea.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Besides the designer cleanup, Dispose also clears the dialog's static reference.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			// The reference is cleared only if it still points to this instance, so a newer
			// instance that registered itself stays in place.
			if (App.Statics.dlgAbgleichAnbuBeleg == this) {
				App.Statics.dlgAbgleichAnbuBeleg = null;
			}
			// The base class dispose runs last, after the static reference has been cleared.
			base.Dispose(disposing);
		}
		#endregion
	}
}
