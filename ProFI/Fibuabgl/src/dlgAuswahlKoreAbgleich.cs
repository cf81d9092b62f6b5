/*
 * A KORE reconciliation selection dialog: five buttons each open a modal sub-dialog, for balance
 * reconciliation, booking reconciliation, missing cost postings, missing cost postings by account
 * type, and matching the GuV accounts against cost types. Each button's WindowActions dispatcher
 * routes key-up, click and focus messages to small handlers. On focus, a handler writes a
 * translated hint to the main window's status bar. Up and down arrows move focus around a fixed
 * ring: Saldenabgleich, Buchungsabgleich, pbFehlendeKoBuAllgemein, pbFehlendeKobuNachKoart,
 * pbAbstimmungGuV, pbEsc, then back to Saldenabgleich. The constructor publishes the instance in
 * App.Statics, and Dispose withdraws it again.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;

namespace Pelsaria.ProFI.Fibuabgl
{
	/// <summary>
	/// Dialog zur Auswahl Saldenabgleich oder Buchungsabgleich KORE
	/// </summary>
	public class dlgAuswahlKoreAbgleich : clsGlobalDialog
	{
		#region variables
		private System.ComponentModel.IContainer components = null;
		#endregion
		public clsGlobalPushbutton pbSaldenabgleich;
		public clsGlobalPushbutton pbBuchungsabgleich;
		/// <summary>
		/// Never constructed here; InitializeComponentEx points it at the inherited pbOk, so it
		/// stays null until the constructor has run that step.
		/// </summary>
		public clsGlobalPbOk pbFehlendeKoBuAllgemein;
		public clsGlobalPushbutton pbFehlendeKobuNachKoart;
		public clsGlobalPushbutton pbAbstimmungGuV;

		#region construction etc.
		public dlgAuswahlKoreAbgleich()
			: base()
		{
			// The global reference is set before the controls exist and is cleared in Dispose only
			// while it still points to this instance.
			App.Statics.dlgAuswahlKoreAbgleich = this;
			this.InitializeComponent();
			// Must run after InitializeComponent, because the arrow-key handlers of
			// pbBuchungsabgleich and pbFehlendeKobuNachKoart move focus to
			// pbFehlendeKoBuAllgemein, which this step assigns.
			this.InitializeComponentEx();
		}

		/// <summary>
		/// Each call builds a fresh instance, which replaces the App.Statics reference, and returns
		/// the ShowDialog result as a SalNumber.
		/// </summary>
		public static new SalNumber ModalDialog(Control owner)
		{
			dlgAuswahlKoreAbgleich dlg = new dlgAuswahlKoreAbgleich();
			return dlg.ShowDialog(owner);
		}
		#endregion
		#region Sonstiges


		/// <summary>
		/// Instanz einer erzeugten Instanz der Klasse dlgAuswahlKoreAbgleich suchen
		/// </summary>
		/// <param name="handle">vorbelegtes Handle auf die Instanz</param>
		/// <returns>die Instanz dlgAuswahlKoreAbgleich oder NULL wenn die Instanz nicht gefunden wurde</returns>
		new static public dlgAuswahlKoreAbgleich FromHandle(SalWindowHandle handle)
		{
			return ((dlgAuswahlKoreAbgleich)(SalWindow.FromHandle(handle, typeof(dlgAuswahlKoreAbgleich))));
		}
		#endregion
		private void dlgAuswahlKoreAbgleich_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case ActionTypes.UMSG_Create:
					this.dlgAuswahlKoreAbgleich_OnUMSG_Create(sender, e);
					break;
			}
		}

		/// <summary>
		/// Create-Ereignis: Den Dialog zentrieren
		/// </summary>
		private void dlgAuswahlKoreAbgleich_OnUMSG_Create(object sender, WindowActionsEventArgs e)
		{
			// Marking the message handled keeps it from reaching further processing; the dfsAktion
			// text set below is inherited and only filled with the translated intro text here.
			e.Handled = true;
			this.CenterWindow();
			this.dfsAktion.Text = ((SalString)(Int.NLSTranslate("Hier können Sie die Abgleichfunktionen für die Kostenrechnung aufrufen."))).ToString();
		}

		private void pbSaldenabgleich_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case ActionTypes.WM_KEYUP:
					this.pbSaldenabgleich_OnWM_KEYUP(sender, e);
					break;
				case ActionTypes.SAM_Click:
					this.pbSaldenabgleich_OnSAM_Click(sender, e);
					break;
				case ActionTypes.SAM_SetFocus:
					this.pbSaldenabgleich_OnSAM_SetFocus(sender, e);
					break;
			}
		}

		private void pbSaldenabgleich_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			Sal.WaitCursor(true);
			// The sub-dialog is owned by the MDI main window rather than this dialog and gets the
			// shared ghSqlFibuAbgleich handle plus 0 and an empty string as its further arguments.
			dlgKoreAbgleich.ModalDialog(App.Statics.mdiMain, Var.Statics.ghSqlFibuAbgleich, (SalNumber)0, (SalString)"");
			// Because the sub-dialog's owner is the main window, this call returns the selection
			// dialog to the front once it closes.
			this.BringWindowToTop();
			Sal.WaitCursor(false);			
		}

		private void pbSaldenabgleich_OnWM_KEYUP(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			// wParam carries the virtual key code; only up and down are acted on, but every key-up
			// is marked handled.
			switch ((int)Sys.wParam)
			{
				case Sys.VK_UP:
					this.pbEsc.SetFocus();
					break;
				case Sys.VK_DOWN:
					this.pbBuchungsabgleich.SetFocus();
					break;
			}
		}

		private void pbSaldenabgleich_OnSAM_SetFocus(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			App.Statics.mdiMain.SetStatusBarText((SalString)Int.NLSTranslate("Ermöglicht den Abgleich der aktuellen und/oder der Periodensalden."));
		}

		private void pbBuchungsabgleich_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case ActionTypes.WM_KEYUP:
					this.pbBuchungsabgleich_OnWM_KEYUP(sender, e);
					break;
				case ActionTypes.SAM_Click:
					this.pbBuchungsabgleich_OnSAM_Click(sender, e);
					break;
				case ActionTypes.SAM_SetFocus:
					this.pbBuchungsabgleich_OnSAM_SetFocus(sender, e);
					break;
			}
		}

		private void pbBuchungsabgleich_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			Sal.WaitCursor(true);
			// Unlike the balance reconciliation, this sub-dialog is owned by the selection dialog
			// and gets no SQL handle.
			dlgAbgleichKoreBeleg.ModalDialog(this);
			Sal.WaitCursor(false);
		}

		private void pbBuchungsabgleich_OnWM_KEYUP(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			switch ((int)Sys.wParam)
			{
				case Sys.VK_UP:
					this.pbSaldenabgleich.SetFocus();
					break;
				case Sys.VK_DOWN:
					this.pbFehlendeKoBuAllgemein.SetFocus();
					break;
			}
		}

		private void pbBuchungsabgleich_OnSAM_SetFocus(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			App.Statics.mdiMain.SetStatusBarText((SalString)Int.NLSTranslate("Übernimmt Belegnummern und Buchungstexte aus den Fibu-Buchungen."));
		}

		private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case ActionTypes.WM_KEYUP:
					this.pbOk_OnWM_KEYUP(sender, e);
					break;
				case ActionTypes.SAM_Click:
					this.pbOk_OnSAM_Click(sender, e);
					break;
				case ActionTypes.SAM_SetFocus:
					this.pbOk_OnSAM_SetFocus(sender, e);
					break;
			}
		}

		/// <summary>
		/// pbOk is labelled "fehlende Kostenbuchungen" in InitializeComponent, so clicking it opens
		/// the cost-posting dialog instead of confirming this one.
		/// </summary>
		private void pbOk_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			Sal.WaitCursor(true);
			// Passes the same shared SQL handle that the balance reconciliation uses.
			dlgAbgleichKoreBuchen.ModalDialog(this, Var.Statics.ghSqlFibuAbgleich);
			Sal.WaitCursor(false);
		}

		private void pbOk_OnWM_KEYUP(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			switch ((int)Sys.wParam)
			{
				case Sys.VK_UP:
					this.pbBuchungsabgleich.SetFocus();
					break;
				case Sys.VK_DOWN:
					this.pbFehlendeKobuNachKoart.SetFocus();
					break;
			}
		}

		private void pbOk_OnSAM_SetFocus(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			App.Statics.mdiMain.SetStatusBarText((SalString)Int.NLSTranslate("Ermöglicht die Erfassung fehlender Kostenbuchungen."));
		}

		private void pbFehlendeKobuNachKoart_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case ActionTypes.WM_KEYUP:
					this.pbFehlendeKobuNachKoart_OnWM_KEYUP(sender, e);
					break;
				case ActionTypes.SAM_Click:
					this.pbFehlendeKobuNachKoart_OnSAM_Click(sender, e);
					break;
				case ActionTypes.SAM_SetFocus:
					this.pbFehlendeKobuNachKoart_OnSAM_SetFocus(sender, e);
					break;
			}
		}

		private void pbFehlendeKobuNachKoart_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			Sal.WaitCursor(true);
			dlgAbgleichKoreNachKontoart.ModalDialog(this);
			Sal.WaitCursor(false);
		}

		private void pbFehlendeKobuNachKoart_OnWM_KEYUP(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			switch ((int)Sys.wParam)
			{
				case Sys.VK_UP:
					this.pbFehlendeKoBuAllgemein.SetFocus();
					break;
				case Sys.VK_DOWN:
					this.pbAbstimmungGuV.SetFocus();
					break;
			}
		}

		private void pbFehlendeKobuNachKoart_OnSAM_SetFocus(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			App.Statics.mdiMain.SetStatusBarText((SalString)Int.NLSTranslate("Nacherfassung fehlender Spesen und Gebühren-Kostenbuchungen."));
		}

		private void pbAbstimmungGuV_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case ActionTypes.WM_KEYUP:
					this.pbAbstimmungGuV_OnWM_KEYUP(sender, e);
					break;
				case ActionTypes.SAM_Click:
					this.pbAbstimmungGuV_OnSAM_Click(sender, e);
					break;
				case ActionTypes.SAM_SetFocus:
					this.pbAbstimmungGuV_OnSAM_SetFocus(sender, e);
					break;
			}
		}

		private void pbAbstimmungGuV_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			Sal.WaitCursor(true);
			dlgAbstimmungGuV.ModalDialog(this);
			Sal.WaitCursor(false);
		}

		private void pbAbstimmungGuV_OnWM_KEYUP(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			switch ((int)Sys.wParam)
			{
				case Sys.VK_UP:
					this.pbFehlendeKobuNachKoart.SetFocus();
					break;
				case Sys.VK_DOWN:
					this.pbEsc.SetFocus();
					break;
			}
		}

		private void pbAbstimmungGuV_OnSAM_SetFocus(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			App.Statics.mdiMain.SetStatusBarText((SalString)Int.NLSTranslate("Ermöglicht die Abstimmung der GuV-Konten mit den Kostenarten."));
		}

		/// <summary>
		/// There is no SAM_Click case, so clicking the close button is not handled by this
		/// dispatcher.
		/// </summary>
		private void pbEsc_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case ActionTypes.WM_KEYUP:
					this.pbEsc_OnWM_KEYUP(sender, e);
					break;
				case ActionTypes.SAM_SetFocus:
					this.pbEsc_OnSAM_SetFocus(sender, e);
					break;
			}
		}

		private void pbEsc_OnSAM_SetFocus(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			App.Statics.mdiMain.SetStatusBarText((SalString)Int.NLSTranslate("Beendet den Dialog."));
		}

		private void pbEsc_OnWM_KEYUP(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			switch ((int)Sys.wParam)
			{
				// Up from the last button wraps to pbAbstimmungGuV, and down wraps to the first
				// button, which closes the ring.
				case Sys.VK_UP:
					this.pbAbstimmungGuV.SetFocus();
					break;
				case Sys.VK_DOWN:
					this.pbSaldenabgleich.SetFocus();
					break;
			}
		}

		/// <summary>
		/// Hides the base initializer: it creates only the four new buttons, while the inherited
		/// pbOk and pbEsc are repositioned, relabelled and wired up. Each SetChildIndex(…, 0) call
		/// moves that control to the front, so pbAbstimmungGuV ends at index 0 and dfsAktion ends
		/// behind the buttons.
		/// </summary>
		private new void InitializeComponent()
		{
			this.pbSaldenabgleich = new clsGlobalPushbutton();
			this.pbBuchungsabgleich = new clsGlobalPushbutton();
			this.pbFehlendeKobuNachKoart = new clsGlobalPushbutton();
			this.pbAbstimmungGuV = new clsGlobalPushbutton();
			this.frame1.SuspendLayout();
			this.ClientArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// frame1
			// 
			this.frame1.Controls.Add(this.pbAbstimmungGuV);
			this.frame1.Controls.Add(this.pbFehlendeKobuNachKoart);
			this.frame1.Controls.Add(this.pbOk);
			this.frame1.Controls.Add(this.pbBuchungsabgleich);
			this.frame1.Controls.Add(this.pbSaldenabgleich);
			this.frame1.Size = new System.Drawing.Size(494, 185);
			this.frame1.Controls.SetChildIndex(this.dfsAktion, 0);
			this.frame1.Controls.SetChildIndex(this.pbSaldenabgleich, 0);
			this.frame1.Controls.SetChildIndex(this.pbBuchungsabgleich, 0);
			this.frame1.Controls.SetChildIndex(this.pbOk, 0);
			this.frame1.Controls.SetChildIndex(this.pbFehlendeKobuNachKoart, 0);
			this.frame1.Controls.SetChildIndex(this.pbAbstimmungGuV, 0);
			// 
			// pbOk
			// 
			this.pbOk.AcceleratorKey = System.Windows.Forms.Keys.None;
			this.pbOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.pbOk.Location = new System.Drawing.Point(23, 95);
			this.pbOk.Size = new System.Drawing.Size(216, 25);
			this.pbOk.TabIndex = 3;
			this.pbOk.Text = "&fehlende Kostenbuchungen...";
			this.pbOk.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbOk_WindowActions);
			// 
			// pbEsc
			// 
			this.pbEsc.Location = new System.Drawing.Point(402, 200);
			this.pbEsc.TabIndex = 1;
			this.pbEsc.Text = "schli&eßen";
			this.pbEsc.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbEsc_WindowActions);
			// 
			// ClientArea
			// 
			this.ClientArea.Size = new System.Drawing.Size(494, 237);
			// 
			// pbSaldenabgleich
			// 
			this.pbSaldenabgleich.Location = new System.Drawing.Point(21, 55);
			this.pbSaldenabgleich.Name = "pbSaldenabgleich";
			this.pbSaldenabgleich.Size = new System.Drawing.Size(216, 25);
			this.pbSaldenabgleich.TabIndex = 1;
			this.pbSaldenabgleich.Text = "&Saldenabgleich...";
			this.pbSaldenabgleich.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbSaldenabgleich_WindowActions);
			// 
			// pbBuchungsabgleich
			// 
			this.pbBuchungsabgleich.Location = new System.Drawing.Point(255, 55);
			this.pbBuchungsabgleich.Name = "pbBuchungsabgleich";
			this.pbBuchungsabgleich.Size = new System.Drawing.Size(216, 25);
			this.pbBuchungsabgleich.TabIndex = 2;
			this.pbBuchungsabgleich.Text = "&Buchungsabgleich...";
			this.pbBuchungsabgleich.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbBuchungsabgleich_WindowActions);
			// 
			// pbFehlendeKobuNachKoart
			// 
			this.pbFehlendeKobuNachKoart.Location = new System.Drawing.Point(255, 95);
			this.pbFehlendeKobuNachKoart.Name = "pbFehlendeKobuNachKoart";
			this.pbFehlendeKobuNachKoart.Size = new System.Drawing.Size(216, 25);
			this.pbFehlendeKobuNachKoart.TabIndex = 4;
			this.pbFehlendeKobuNachKoart.Text = "fehlende Kostenbuchungen nach KtoArt...";
			this.pbFehlendeKobuNachKoart.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbFehlendeKobuNachKoart_WindowActions);
			// 
			// pbAbstimmungGuV
			// 
			this.pbAbstimmungGuV.Location = new System.Drawing.Point(21, 135);
			this.pbAbstimmungGuV.Name = "pbAbstimmungGuV";
			this.pbAbstimmungGuV.Size = new System.Drawing.Size(216, 25);
			this.pbAbstimmungGuV.TabIndex = 5;
			this.pbAbstimmungGuV.Text = "&Abstimmung GuV-Konten...";
			this.pbAbstimmungGuV.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbAbstimmungGuV_WindowActions);
			// 
			// dlgAuswahlKoreAbgleich
			// 
			this.ClientSize = new System.Drawing.Size(494, 237);
			this.Name = "dlgAuswahlKoreAbgleich";
			this.Text = "Abgleich für KORE";
			this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dlgAuswahlKoreAbgleich_WindowActions);
			this.frame1.ResumeLayout(false);
			this.frame1.PerformLayout();
			this.ClientArea.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Aliases the inherited pbOk under a descriptive field and renames it; both fields then
		/// refer to the same button.
		/// </summary>
		private void InitializeComponentEx()
		{
			pbFehlendeKoBuAllgemein = this.pbOk;
			pbFehlendeKoBuAllgemein.Name = "pbFehlendeKoBuAllgemein";
		}
		#region Dispose

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			// Only the components container is released here; the controls themselves are left to
			// the base class.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			// The check prevents disposing an older instance from clearing the reference when a
			// newer dialog has already replaced it.
			if (App.Statics.dlgAuswahlKoreAbgleich == this)
			{
				App.Statics.dlgAuswahlKoreAbgleich = null;
			}

			base.Dispose(disposing);
		}
		#endregion
	}
}
