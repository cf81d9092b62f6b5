/*
 * A modal dialog that copies the values for normal AfA into the values for calculatory AfA in the
 * asset master records of table an19_stamm for the current firm. The constructor stores the
 * instance in App.Statics.dlgAbgleichAnbuKalk, and Dispose clears that slot again. The checkbox
 * click handlers keep the two date options from both being set and explain each option when it is
 * turned on. A click on OK asks for confirmation and checks that no other user is active. It then
 * builds one UPDATE statement from the checkbox states, runs it on ghSqlFibuAbgleich, and either
 * commits and closes with 1 or reports the error and leaves the dialog open.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Var = Pelsaria.ProFI.Basis.Var;

namespace Pelsaria.ProFI.Fibuabgl
{
	/// <summary>
	/// Dialog um die Werte auszugleichen
	/// </summary>
	public class dlgAbgleichAnbuKalk : clsGlobalDialog
	{
		/// <summary>
		/// 
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// 
		/// </summary>
		public SalString sUpdateString = "";
		/// <summary>
		/// 
		/// </summary>
		public SalDateTime dtLogin = SalDateTime.Null;
		/// <summary>
		/// 
		/// </summary>
		public Pelsaria.ProFI.Basis.clsGlobalCheck cbKalkDatumFüllen;
		/// <summary>
		/// 
		/// </summary>
		public Pelsaria.ProFI.Basis.clsGlobalCheck cbKalkDatumÄndern;
		/// <summary>
		/// 
		/// </summary>
		public Pelsaria.ProFI.Basis.clsGlobalCheck cbNDLeeren;

		/// <summary>
		///  contructor
		/// </summary>
		public dlgAbgleichAnbuKalk()
			: base()
		{
			// The instance is registered in the shared static slot before the controls are built,
			// so other code can reach the open dialog; Dispose removes it only while the slot
			// still points to this instance.
			App.Statics.dlgAbgleichAnbuKalk = this;

			InitializeComponent();
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="owner"></param>
		/// <returns></returns>
		public static SalNumber ModalDialog(System.Windows.Forms.Control owner)
		{
			dlgAbgleichAnbuKalk thisDialog = new dlgAbgleichAnbuKalk();
			// The ShowDialog result is handed back as a SalNumber; a successful run in
			// pbOk_OnSAM_Click ends the dialog with 1.
			return (SalNumber)thisDialog.ShowDialog(owner);
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="handle"></param>
		/// <returns></returns>
		public static new dlgAbgleichAnbuKalk FromHandle(SalWindowHandle handle)
		{
			return (dlgAbgleichAnbuKalk)SalWindow.FromHandle(handle, typeof(dlgAbgleichAnbuKalk));
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dlgAbgleichAnbuKalk_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Const.UMSG_Create: 
					dlgAbgleichAnbuKalk_OnUMSG_Create(sender, e);
					break;
			}
		}
		/// <summary>
		///	
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dlgAbgleichAnbuKalk_OnUMSG_Create(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			// The explanatory text is set on creation, so it appears in dfsAktion before the user
			// acts.
			e.Handled = true;
			// Fenster zentrieren
			this.CenterWindow();
			// Infotext füllen
			this.dfsAktion.Text = Int.NLSTranslate("Hier können Sie in den Anlagenstammsätzen die Werte für die Berechnung der kalkulatorischen AfA mit denen für die Berechnung der steuerlichen Normal-AfA abgleichen."
			+ "\r\nEs wird in jedem Fall die kumulierte sowie die noch vorzunehmende AfA gleichgesetzt."
			+ "\r\nDies ist dann notwendig, wenn Sie kalkulatorisch die gleichen Beträge abschreiben möchten wie steuerlich.");
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cbKalkDatumFüllen_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case WindowActionType.SAM_Click: 
					cbKalkDatumFüllen_OnSAM_Click(sender, e);
					break;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cbKalkDatumFüllen_OnSAM_Click(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Checking this box unchecks cbKalkDatumÄndern, so after a click at most one of the
			// two date options is set; unchecking it shows no message and changes nothing else.
			if (this.cbKalkDatumFüllen.Checked == true)
			{
				this.cbKalkDatumÄndern.Checked = false;
				Int.MessageInfo(Int.NLSTranslate("Wenn diese Option gesetzt ist, so wird in allen Anlagenstammsätzen, die nicht deaktiv sind und bei denen noch AfA vorzunehmen ist, als Beginndatum der Kalkulation das Beginndatum der Normal-AfA eingetragen."
				+ "\r\nDies gilt AUCH für diejenigen Stammsätze, bei denen BISHER KEIN Beginndatum für die Kalkulation hinterlegt war."));
			}
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cbKalkDatumÄndern_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case WindowActionType.SAM_Click: 
					cbKalkDatumÄndern_OnSAM_Click(sender, e);
					break;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cbKalkDatumÄndern_OnSAM_Click(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// This mirrors cbKalkDatumFüllen_OnSAM_Click: checking this box clears the other date
			// option, and the two options differ only in the WHERE filter added in
			// pbOk_OnSAM_Click.
			if (this.cbKalkDatumÄndern.Checked == true)
			{
				this.cbKalkDatumFüllen.Checked = false;
				Int.MessageInfo(Int.NLSTranslate("Wenn diese Option gesetzt ist, so wird in allen Anlagenstammsätzen, die nicht deaktiv sind und bei denen noch AfA vorzunehmen ist, als Beginndatum der Kalkulation das Beginndatum der Normal-AfA eingetragen."
				+ "\r\nDies gilt NUR für diejenigen Stammsätze, bei denen BISHER ein Beginndatum für die Kalkulation hinterlegt war."));
			}
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cbNDLeeren_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case WindowActionType.SAM_Click: 
					cbNDLeeren_OnSAM_Click(sender, e);
					break;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cbNDLeeren_OnSAM_Click(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// This option is independent of the two date options and only adds the si_kalk_dauer
			// column to the SET list.
			if (this.cbNDLeeren.Checked == true)
			{
				Int.MessageInfo(Int.NLSTranslate("Wenn diese Option gesetzt ist, so wird in allen Anlagenstammsätzen, die von dem Abgleich betroffen sind, die betriebsindividuelle Nutzungsdauer entfernt."));
			}
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pbOk_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case WindowActionType.SAM_SetFocus: 
					pbOk_OnSAM_SetFocus(sender, e);
					break;
				case WindowActionType.SAM_Click: 
					pbOk_OnSAM_Click(sender, e);
					break;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pbOk_OnSAM_SetFocus(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The focus message goes on to the base class first, and only then is the status bar
			// text replaced with the hint for this button.
			Sal.SendClassMessage(Sys.SAM_SetFocus, Sys.wParam, Sys.lParam);
			App.Statics.mdiMain.SetStatusBarText(Int.NLSTranslate("Startet den Abgleich und beendet den Dialog."));
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pbOk_OnSAM_Click(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// MB_DefButton2 makes the second button, No, the default, so pressing Enter does not
			// start the update.
			if (Int.MessageAsk(Int.NLSTranslate("Möchten Sie den Abgleich der Anlagenstammsätze jetzt durchführen?"), Sys.MB_YesNo | Sys.MB_DefButton2) == Sys.IDYES)
			{
				Sal.WaitCursor(true);
				// If this check fails, no SQL is built and the else branch names the firm whose
				// other connections must be closed.
				if (Int.GlobalCheckSingleUser(Var.Statics.ghSqlFind, Int.NLSTranslate("Abgleich der Anlagenstammsätze"), 1021))
				{
					// Either date option adds d_kalk_beginn = d_afa_beginn to the SET list; the
					// filter that tells the two options apart is added further down.
					if (this.cbKalkDatumFüllen.Checked == true 
						|| this.cbKalkDatumÄndern.Checked == true)
					{
						Var.Statics.gsSqlString = "UPDATE an19_stamm"
						+ "\r\nSET dec_kalk_kum = dec_afa_kum,"
						+ "\r\n\tdec_kalk_rest = dec_afa_rest,"
						+ "\r\n\td_kalk_beginn = d_afa_beginn";
					}
					else
					{
						Var.Statics.gsSqlString = "UPDATE an19_stamm"
						+ "\r\nSET dec_kalk_kum = dec_afa_kum,"
						+ "\r\n\tdec_kalk_rest = dec_afa_rest";
					}
					if (this.cbNDLeeren.Checked == true)
					{
						// This is appended with a leading comma because both SET variants above
						// end without one.
						Var.Statics.gsSqlString += ",\r\n"
						+ "\tsi_kalk_dauer = NULL";
					}
					// Example: with cbKalkDatumÄndern and cbNDLeeren checked, the statement sets
					// dec_kalk_kum, dec_kalk_rest, d_kalk_beginn and si_kalk_dauer = NULL. It
					// filters on i_firmid, the not-deactivated condition and d_afa_ende IS NULL,
					// and then on d_kalk_beginn IS NOT NULL.
					Var.Statics.gsSqlString += "\r\n"
					+ "WHERE i_firmid = " + Var.Statics.gsFirmRefID + "\r\n"
					+ "AND " + IntAnbu.IsNotDeaktivSql() + "\r\n"
					+ "AND d_afa_ende IS NULL";
					// Only cbKalkDatumÄndern limits the update to rows that already have a
					// calculatory start date; cbKalkDatumFüllen also fills rows where it was NULL.
					if (this.cbKalkDatumÄndern.Checked == true)
					{
						Var.Statics.gsSqlString += "\r\n"
						+ "AND d_kalk_beginn IS NOT NULL";
					}
					// SQL errors go to Int.SqlCheckError for ghSqlFibuAbgleich; a false result
					// leads to the else branch, which reports the failure.
					if (Var.Statics.ghSqlFibuAbgleich.PrepareAndExecute(Var.Statics.gsSqlString, new WhenSqlErrorHandler(hSql => Int.SqlCheckError(Var.Statics.ghSqlFibuAbgleich, SalWindowHandle.Null, SalString.Null, 0))))
					{
						// The dialog closes with 1 only after a successful commit; if the commit
						// fails, the work is rolled back and the dialog stays open.
						if (Int.GlobalSqlCommit(Var.Statics.ghSqlFibuAbgleich))
						{
							Int.MessageInfo(Int.NLSTranslate("Der Abgleich der Anlagenstammsätze wurde durchgeführt."));
							this.EndDialog(1);
						}
						else
						{
							Int.GlobalSqlRollback(Var.Statics.ghSqlFibuAbgleich);
							e.Return = Int.MessageCancel(Int.NLSTranslate("Fehler beim COMMIT." + "\r\nDie Abgleich kann nicht durchgeführt werden."));
						}
					}
					else
					{
						e.Return = Int.MessageCancel(Int.NLSTranslate("Fehler beim Aktualisieren der Anlagenstammsätze." + "\r\nDie Abgleich kann nicht durchgeführt werden."));
					}
				}
				else
				{
					// The placeholders ##1 and ##2 in the translated text are replaced by the firm
					// reference ID and the client name, passed as one string separated by "~".
					Int.MessageCancel(Int.NLSStrReplaceX(Int.NLSTranslate("Während des Abgleichs der Anlagenstammsätze darf kein weiterer Benutzer in der Anlagenbuchhaltung aktiv sein." + "\r\n" + "Bitte sorgen Sie dafür, dass die übrigen Benutzer die Datenbankverbindung zu dem Mandanten  " + "\"" + " ##1" + "   -  " + "##2 " + "\"" + " beenden."), Var.Statics.gsFirmRefID + "~" + Var.Statics.gsFirmaMandantenname));
				}
			}
		}
		/// <summary>
		/// 
		/// </summary>
		private void InitializeComponent()
		{
			this.cbKalkDatumFüllen = new Pelsaria.ProFI.Basis.clsGlobalCheck();
			this.cbKalkDatumÄndern = new Pelsaria.ProFI.Basis.clsGlobalCheck();
			this.cbNDLeeren = new Pelsaria.ProFI.Basis.clsGlobalCheck();
			this.frame1.SuspendLayout();
			this.ClientArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// frame1
			// 
			this.frame1.Controls.Add(this.cbNDLeeren);
			this.frame1.Controls.Add(this.cbKalkDatumÄndern);
			this.frame1.Controls.Add(this.cbKalkDatumFüllen);
			this.frame1.Size = new System.Drawing.Size(494, 176);
			this.frame1.Controls.SetChildIndex(this.dfsAktion, 0);
			this.frame1.Controls.SetChildIndex(this.cbKalkDatumFüllen, 0);
			this.frame1.Controls.SetChildIndex(this.cbKalkDatumÄndern, 0);
			this.frame1.Controls.SetChildIndex(this.cbNDLeeren, 0);
			// 
			// dfsAktion
			// 
			this.dfsAktion.Size = new System.Drawing.Size(466, 71);
			// 
			// pbOk
			// 
			this.pbOk.Location = new System.Drawing.Point(316, 191);
			this.pbOk.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbOk_WindowActions);
			// 
			// pbEsc
			// 
			this.pbEsc.Location = new System.Drawing.Point(402, 191);
			this.pbEsc.Text = "Schli&eßen";
			// 
			// ClientArea
			// 
			this.ClientArea.Size = new System.Drawing.Size(494, 228);
			// 
			// cbKalkDatumFüllen
			// 
			this.cbKalkDatumFüllen.BackColor = System.Drawing.Color.Transparent;
			this.cbKalkDatumFüllen.Location = new System.Drawing.Point(75, 90);
			this.cbKalkDatumFüllen.Name = "cbKalkDatumFüllen";
			this.cbKalkDatumFüllen.Size = new System.Drawing.Size(372, 21);
			this.cbKalkDatumFüllen.TabIndex = 1;
			this.cbKalkDatumFüllen.Text = "&Beginndatum der Kalkulation auf das AfA-Beginndatum für alle setzen";
			this.cbKalkDatumFüllen.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cbKalkDatumFüllen_WindowActions);
			// 
			// cbKalkDatumÄndern
			// 
			this.cbKalkDatumÄndern.BackColor = System.Drawing.Color.Transparent;
			this.cbKalkDatumÄndern.Location = new System.Drawing.Point(75, 115);
			this.cbKalkDatumÄndern.Name = "cbKalkDatumÄndern";
			this.cbKalkDatumÄndern.Size = new System.Drawing.Size(389, 21);
			this.cbKalkDatumÄndern.TabIndex = 2;
			this.cbKalkDatumÄndern.Text = "&Vorhandenes Beginndatum der Kalkulation auf das AfA-Beginndatum setzen";
			this.cbKalkDatumÄndern.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cbKalkDatumÄndern_WindowActions);
			// 
			// cbNDLeeren
			// 
			this.cbNDLeeren.BackColor = System.Drawing.Color.Transparent;
			this.cbNDLeeren.Location = new System.Drawing.Point(75, 140);
			this.cbNDLeeren.Name = "cbNDLeeren";
			this.cbNDLeeren.Size = new System.Drawing.Size(244, 21);
			this.cbNDLeeren.TabIndex = 3;
			this.cbNDLeeren.Text = "Betriebsindividuelle &Nutzungsdauer leeren";
			this.cbNDLeeren.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cbNDLeeren_WindowActions);
			// 
			// dlgAbgleichAnbuKalk
			// 
			this.ClientSize = new System.Drawing.Size(494, 228);
			this.Name = "dlgAbgleichAnbuKalk";
			this.Text = "Abgleich für die Berechnung der kalkulatorischen AfA";
			this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dlgAbgleichAnbuKalk_WindowActions);
			this.frame1.ResumeLayout(false);
			this.frame1.PerformLayout();
			this.ClientArea.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit dispose; the static slot below
			// is checked on every call.
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			if (App.Statics.dlgAbgleichAnbuKalk == this)
			{
				App.Statics.dlgAbgleichAnbuKalk = null;
			}
			base.Dispose(disposing);
		}
	}
}
