/*
 * Presents a grid of push buttons, each starting one repair or reconciliation tool for the ledger,
 * mostly a modal dialog opened under a wait cursor. Each button, and the dialog itself, sends
 * framework actions through its own WindowActions switch to small per-action handlers. Create
 * handlers disable some buttons based on company currency, EWS participation or a parameter. Focus
 * handlers put help text in the main status bar. Key-up handlers move focus with the arrow keys
 * and step over disabled buttons. The constructor and Dispose keep a static reference to the live
 * dialog in App.Statics, and InitializeComponentEx makes pbSaldenabgleich a second name for pbOk,
 * which this class does not declare.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;

namespace Pelsaria.ProFI.Fibuabgl
{
	/// <summary>
	/// Dialog-Klasse: dlgAuswahlFibuAbgleich
	/// </summary>
	public class dlgAuswahlFibuAbgleich : clsGlobalDialog
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The buttons are public fields, so code that holds this instance through App.Statics or
		/// FromHandle can reach them directly.
		/// </summary>
		public clsGlobalPushbutton pbBuchungskorrektur;
		/// <summary>
		/// InitializeComponent never creates this field. It stays null until InitializeComponentEx
		/// points it at pbOk, which is why that call has to follow InitializeComponent.
		/// </summary>
		public clsGlobalPbOk pbSaldenabgleich;
		public clsGlobalPushbutton pbBuchungsabgleich;
		public clsGlobalPushbutton pbFehlendeKategorien;
		public clsGlobalPushbutton pbOpVorgänge;
		public clsGlobalPushbutton pbOpNettoSkonti;
		public clsGlobalPushbutton pbUnbebuchteGJsSchließen;
		public clsGlobalPushbutton pbHWZahlungAufEuroOP;
		public clsGlobalPushbutton pbArchivFlags;
		public clsGlobalPushbutton pbSkontoSteuerAufteilung;
		public clsGlobalPushbutton pbVertauschteSkontobuchungen;
		public clsGlobalPushbutton pbFalscheSteuerBeimSkonto;
		public clsGlobalPushbutton pbZink;
		/// <summary>
		/// Unlike the other buttons this one is private, and only this class's own handlers touch
		/// it.
		/// </summary>
		private clsGlobalPushbutton pbAbgleichDK;

		/// <summary>
		/// Opens the ledger reconciliation tools. Buttons that do not apply to the current company
		/// are disabled when they are created, and the arrow-key handlers step over those disabled
		/// buttons.
		/// </summary>
		public dlgAuswahlFibuAbgleich()
		{
			// Set the reference to this instance inside the application environment.
			App.Statics.dlgAuswahlFibuAbgleich = this;
			InitializeComponent();
			// The static reference is set before the controls are built, so it already points at
			// this instance while InitializeComponent and InitializeComponentEx run.
			InitializeComponentEx();
		}

		/// <summary>
		/// Each call builds a new dialog, and its constructor replaces any earlier instance in
		/// App.Statics. Dispose clears that reference only while it still points at the instance
		/// being disposed.
		/// </summary>
		public static SalNumber ModalDialog(System.Windows.Forms.Control owner)
		{
			// Returns the ShowDialog result converted to SalNumber.
			return (SalNumber) (new dlgAuswahlFibuAbgleich()).ShowDialog(owner);
		}

		/// <summary>
		/// The debugger steps over this lookup instead of into it.
		/// </summary>
		[ System.Diagnostics.DebuggerStepThrough() ]
		public static dlgAuswahlFibuAbgleich FromHandle(SalWindowHandle handle)
		{
			// Finds the dialog instance behind a window handle, and the cast assumes the handle
			// belongs to this dialog type.
			return (dlgAuswahlFibuAbgleich) SalWindow.FromHandle(handle, typeof(dlgAuswahlFibuAbgleich));
		}

		/// <summary>
		/// Hooked to the dialog's own WindowActions event at the end of InitializeComponent. The
		/// create action here uses Const.UMSG_Create, while the button switches below use
		/// GlobalConstants values.
		/// </summary>
		private void dlgAuswahlFibuAbgleich_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			// Only the create action is handled, and every other action falls through to the
			// default processing.
			switch (e.ActionType) {
				case Const.UMSG_Create:
					dlgAuswahlFibuAbgleich_OnUMSG_Create(sender, e);
					break;
			}
		}

		private void dlgAuswahlFibuAbgleich_OnUMSG_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			// Setting Handled keeps the framework from running its default processing for this
			// action, and the same applies in every handler below.
			e.Handled = true;
			this.CenterWindow();
			// The start text goes through NLSTranslate, so the German string is the translation
			// key and must not be changed on its own.
			dfsAktion.Text = Pelsaria.ProFI.Basis.Int.NLSTranslate(new SalString("Hier können Sie die Abgleichfunktionen für die Finanzbuchhaltung aufrufen."));
		}

		/// <summary>
		/// Every button switch follows the same pattern. Each listed action goes to one handler,
		/// and any other action type matches no case, so e.Handled stays unset and the framework
		/// processes it as usual.
		/// </summary>
		private void pbBuchungskorrektur_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
				case GlobalConstants.WM_KEYUP:
					pbBuchungskorrektur_OnWM_KEYUP(sender, e);
					break;
				case GlobalConstants.SAM_SetFocus:
					pbBuchungskorrektur_OnSAM_SetFocus(sender, e);
					break;
				case GlobalConstants.SAM_Click:
					pbBuchungskorrektur_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbBuchungskorrektur_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The wait cursor covers the start of the modal dialog and is reset after the dialog
			// returns.
			Sal.WaitCursor(new SalBoolean(true));
			// The tool dialog gets this dialog as owner, and its return value is not used here.
			dlgFiBuchungskorrektur.ModalDialog(this);
			Sal.WaitCursor(new SalBoolean(false));
		}

		private void pbBuchungskorrektur_OnWM_KEYUP(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			// Handled is set before the switch. A key-up of any key, for example Enter or Tab, is
			// marked handled even when no arrow case matches and focus does not move.
			e.Handled = true;
			// wParam carries the Windows virtual key code. Left and right do the same thing,
			// jumping to the paired button in the other column.
			switch ((int) Sys.wParam) {
				// Kursor up
				case Sys.VK_UP:
					// Up from the top row wraps to the close button.
					pbEsc.SetFocus();
					break;
				// Kursor left/right
				case Sys.VK_LEFT:
				case Sys.VK_RIGHT:
					// pbSaldenabgleich is the same button object as pbOk, so this puts focus on
					// the balance button.
					pbSaldenabgleich.SetFocus();
					break;
				// Kursor down
				case Sys.VK_DOWN:
					pbBuchungsabgleich.SetFocus();
					break;
			}
		}

		private void pbBuchungskorrektur_OnSAM_SetFocus(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Focus shows each button's help text in the status bar of the main window.
			App.Statics.mdiMain.SetStatusBarText(Pelsaria.ProFI.Basis.Int.NLSTranslate(new SalString("Ermöglicht die Korrektur fehlerhafter Buchungen.")));
		}

		/// <summary>
		/// The balance button's handlers keep the pbOk name, while focus calls and IsEnabled checks
		/// in the other handlers go through the pbSaldenabgleich alias. Both names reach one
		/// control.
		/// </summary>
		private void pbOk_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
				case GlobalConstants.WM_KEYUP:
					pbOk_OnWM_KEYUP(sender, e);
					break;
				case GlobalConstants.SAM_SetFocus:
					pbOk_OnSAM_SetFocus(sender, e);
					break;
				case GlobalConstants.SAM_Click:
					pbOk_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbOk_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(new SalBoolean(true));
			// The same wait-cursor bracket as the other tool buttons, here around the balance
			// reconciliation dialog.
			dlgFiSaldenabgleich.ModalDialog(this);
			Sal.WaitCursor(new SalBoolean(false));
		}

		private void pbOk_OnWM_KEYUP(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			switch ((int) Sys.wParam) {
				// Kursor up
				case Sys.VK_UP:
					pbEsc.SetFocus();
					break;
				// Kursor down
				case Sys.VK_DOWN:
					// Moving down skips pbFehlendeKategorien when its create handler has disabled
					// it. This check has to match the condition in
					// pbFehlendeKategorien_OnSAM_Create.
					if (pbFehlendeKategorien.IsEnabled())
					{
						pbFehlendeKategorien.SetFocus();
					}
					else
					{
						pbOpNettoSkonti.SetFocus();
					}
					break;
				// Kursor left/right
				case Sys.VK_LEFT:
				case Sys.VK_RIGHT:
					// Left and right both lead back to the first button of the left column.
					pbBuchungskorrektur.SetFocus();
					break;
			}
		}

		private void pbOk_OnSAM_SetFocus(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			App.Statics.mdiMain.SetStatusBarText(Pelsaria.ProFI.Basis.Int.NLSTranslate(new SalString("Ermöglicht den Abgleich der aktuellen und/oder der Periodensalden.")));
		}

		private void pbBuchungsabgleich_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
				case GlobalConstants.WM_KEYUP:
					pbBuchungsabgleich_OnWM_KEYUP(sender, e);
					break;
				case GlobalConstants.SAM_SetFocus:
					pbBuchungsabgleich_OnSAM_SetFocus(sender, e);
					break;
				case GlobalConstants.SAM_Click:
					pbBuchungsabgleich_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbBuchungsabgleich_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(new SalBoolean(true));
			// Opens the posting reconciliation dialog with this dialog as owner.
			dlgFiBuchungsabgleich.ModalDialog(this);
			Sal.WaitCursor(new SalBoolean(false));
		}

		private void pbBuchungsabgleich_OnWM_KEYUP(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			switch ((int) Sys.wParam) {
				// Kursor up
				case Sys.VK_UP:
					pbBuchungskorrektur.SetFocus();
					break;
				// Kursor down
				case Sys.VK_DOWN:
					pbOpVorgänge.SetFocus();
					break;
				// Kursor left/right
				case Sys.VK_LEFT:
				case Sys.VK_RIGHT:
					// The arrow map is fixed in code and does not follow the Location values.
					// pbFehlendeKategorien is placed at (24, 295), at the bottom of the left
					// column.
					pbFehlendeKategorien.SetFocus();
					break;
			}
		}

		private void pbBuchungsabgleich_OnSAM_SetFocus(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			App.Statics.mdiMain.SetStatusBarText(Pelsaria.ProFI.Basis.Int.NLSTranslate(new SalString("Ermöglicht den Abgleich von Buchungen.")));
		}

		/// <summary>
		/// This is one of four buttons whose switch also routes SAM_Create, so its enabled state is
		/// settled once, when the button is created.
		/// </summary>
		private void pbFehlendeKategorien_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
				case GlobalConstants.SAM_Create:
					pbFehlendeKategorien_OnSAM_Create(sender, e);
					break;
				case GlobalConstants.WM_KEYUP:
					pbFehlendeKategorien_OnWM_KEYUP(sender, e);
					break;
				case GlobalConstants.SAM_SetFocus:
					pbFehlendeKategorien_OnSAM_SetFocus(sender, e);
					break;
				case GlobalConstants.SAM_Click:
					pbFehlendeKategorien_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbFehlendeKategorien_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Bereit zur Kategorisierung?
			if (!Pelsaria.ProFI.General.Var.Statics.FiEinPara.GetNumber(new SalNumber(2))) {
				// Nothing in this class enables the button again, so it stays disabled for the
				// life of the dialog.
				pbFehlendeKategorien.DisableWindow();
			}
		}

		private void pbFehlendeKategorien_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(new SalBoolean(true));
			// Unlike the other tools, this dialog also gets the shared SQL handle for the ledger
			// reconciliation.
			dlgFiKategorienNachtragen.ModalDialog(this, Var.Statics.ghSqlFibuAbgleich);
			Sal.WaitCursor(new SalBoolean(false));
		}

		private void pbFehlendeKategorien_OnWM_KEYUP(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			switch ((int) Sys.wParam) {
				// Kursor up
				case Sys.VK_UP:
					// Up returns to the balance button through its alias.
					pbSaldenabgleich.SetFocus();
					break;
				// Kursor down
				case Sys.VK_DOWN:
					pbOpNettoSkonti.SetFocus();
					break;
				// Kursor left/right
				case Sys.VK_LEFT:
				case Sys.VK_RIGHT:
					pbBuchungsabgleich.SetFocus();
					break;
			}
		}

		private void pbFehlendeKategorien_OnSAM_SetFocus(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			App.Statics.mdiMain.SetStatusBarText(Pelsaria.ProFI.Basis.Int.NLSTranslate(new SalString("Ermöglicht das Nachtragen von Kategorien in den Buchungen.")));
		}

		private void pbOpVorgänge_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
				case GlobalConstants.WM_KEYUP:
					pbOpVorgänge_OnWM_KEYUP(sender, e);
					break;
				case GlobalConstants.SAM_SetFocus:
					pbOpVorgänge_OnSAM_SetFocus(sender, e);
					break;
				case GlobalConstants.SAM_Click:
					pbOpVorgänge_OnSAM_Click(sender, e);
					break;
			}
		}

		/// <summary>
		/// Opens the dialog that updates the OP-Vorgänge, under the same wait-cursor bracket.
		/// </summary>
		private void pbOpVorgänge_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(new SalBoolean(true));
			dlgFiOpVorgängeAktualisieren.ModalDialog(this);
			Sal.WaitCursor(new SalBoolean(false));
		}

		private void pbOpVorgänge_OnWM_KEYUP(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			switch ((int) Sys.wParam) {
				// Kursor up
				case Sys.VK_UP:
					pbBuchungsabgleich.SetFocus();
					break;
				// Kursor down
				case Sys.VK_DOWN:
					pbUnbebuchteGJsSchließen.SetFocus();
					break;
				// Kursor left/right
				case Sys.VK_LEFT:
				case Sys.VK_RIGHT:
					// Left and right go to pbOpNettoSkonti, which sits in the same row at (258,
					// 135).
					pbOpNettoSkonti.SetFocus();
					break;
			}
		}

		private void pbOpVorgänge_OnSAM_SetFocus(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			App.Statics.mdiMain.SetStatusBarText(Pelsaria.ProFI.Basis.Int.NLSTranslate(new SalString("Übernimmt die Steuer-Infos aus den Belegzeilen in die OP-Vorgänge.")));
		}

		private void pbOpNettoSkonti_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
				case GlobalConstants.WM_KEYUP:
					pbOpNettoSkonti_OnWM_KEYUP(sender, e);
					break;
				case GlobalConstants.SAM_SetFocus:
					pbOpNettoSkonti_OnSAM_SetFocus(sender, e);
					break;
				case GlobalConstants.SAM_Click:
					pbOpNettoSkonti_OnSAM_Click(sender, e);
					break;
			}
		}

		/// <summary>
		/// One of two buttons that ask a confirmation question before opening their tool.
		/// </summary>
		private void pbOpNettoSkonti_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(new SalBoolean(true));
			// The wait cursor is already on while the question is shown. The repair dialog opens
			// only when the user answers yes, and the cursor is reset either way.
			if (Pelsaria.ProFI.General.Int.FiFrage(Pelsaria.ProFI.Basis.Int.NLSTranslate(new SalString("Diese Funktion kann nur von einem ProFI-User, der DBO-Rechte hat, ausgeführt werden. \r\n" + "Stellen Sie sicher, dass Sie die DBO-Rechte besitzen oder ein DBO entsprechende ProFI-Rechte hat und melden Sie sich erneut mit der DBO-Kennung an.\r\n" + "Besitzen Sie die DBO-Rechte?")))) {
				dlgFiOpNettoSkonti.ModalDialog(this);
			}
			Sal.WaitCursor(new SalBoolean(false));
		}

		private void pbOpNettoSkonti_OnWM_KEYUP(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			switch ((int) Sys.wParam) {
				// Kursor up
				case Sys.VK_UP:
					// Mirrors the down-arrow skip in pbOk_OnWM_KEYUP. When pbFehlendeKategorien is
					// disabled, up goes straight to the balance button.
					if (pbFehlendeKategorien.IsEnabled())
					{
						pbFehlendeKategorien.SetFocus();
					}
					else
					{
						pbSaldenabgleich.SetFocus();
					}
					break;
				// Kursor down
				case Sys.VK_DOWN:
					// pbHWZahlungAufEuroOP is disabled for EUR or EWS companies, and
					// pbSkontoSteuerAufteilung for EUR or non-EWS companies. In a non-EUR company
					// exactly one of them is enabled. In an EUR company both are disabled, so the
					// chain falls through to pbFalscheSteuerBeimSkonto.
					if (pbHWZahlungAufEuroOP.IsEnabled())
					{
						pbHWZahlungAufEuroOP.SetFocus();
					}
					else if (pbSkontoSteuerAufteilung.IsEnabled())
					{
						pbSkontoSteuerAufteilung.SetFocus();
					}
					else
					{
						pbFalscheSteuerBeimSkonto.SetFocus();
					}
					break;
				// Kursor left/right
				case Sys.VK_LEFT:
				case Sys.VK_RIGHT:
					// Left and right go to pbOpVorgänge in the same row.
					pbOpVorgänge.SetFocus();
					break;
			}
		}

		private void pbOpNettoSkonti_OnSAM_SetFocus(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			App.Statics.mdiMain.SetStatusBarText(Pelsaria.ProFI.Basis.Int.NLSTranslate(new SalString("Korrigiert Netto-Skontobelege.")));
		}

		private void pbUnbebuchteGJsSchließen_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
				case GlobalConstants.WM_KEYUP:
					pbUnbebuchteGJsSchließen_OnWM_KEYUP(sender, e);
					break;
				case GlobalConstants.SAM_SetFocus:
					pbUnbebuchteGJsSchließen_OnSAM_SetFocus(sender, e);
					break;
				case GlobalConstants.SAM_Click:
					pbUnbebuchteGJsSchließen_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbUnbebuchteGJsSchließen_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(new SalBoolean(true));
			// Opens the dialog that closes fiscal years without postings, under the same
			// wait-cursor bracket.
			dlgFiUnbebuchteGeschäftsjahre.ModalDialog(this);
			Sal.WaitCursor(new SalBoolean(false));
		}

		private void pbUnbebuchteGJsSchließen_OnWM_KEYUP(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			switch ((int) Sys.wParam) {
				// Kursor up
				case Sys.VK_UP:
					pbOpVorgänge.SetFocus();
					break;
				// Kursor down
				case Sys.VK_DOWN:
					// Down goes to pbArchivFlags, the next row of the left column.
					pbArchivFlags.SetFocus();
					break;
				// Kursor left/right
				case Sys.VK_LEFT:
				case Sys.VK_RIGHT:
					pbHWZahlungAufEuroOP.SetFocus();
					break;
			}
		}

		private void pbUnbebuchteGJsSchließen_OnSAM_SetFocus(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			App.Statics.mdiMain.SetStatusBarText(Pelsaria.ProFI.Basis.Int.NLSTranslate(new SalString("Schließt wieder bereits geöffnete unbebuchte Geschäftsjahre.")));
		}

		private void pbHWZahlungAufEuroOP_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
				case GlobalConstants.SAM_Create:
					pbHWZahlungAufEuroOP_OnSAM_Create(sender, e);
					break;
				case GlobalConstants.WM_KEYUP:
					pbHWZahlungAufEuroOP_OnWM_KEYUP(sender, e);
					break;
				case GlobalConstants.SAM_SetFocus:
					pbHWZahlungAufEuroOP_OnSAM_SetFocus(sender, e);
					break;
				case GlobalConstants.SAM_Click:
					pbHWZahlungAufEuroOP_OnSAM_Click(sender, e);
					break;
			}
		}

		/// <summary>
		/// The rule decides the button's state once. Worked cases: a company in "CHF" without EWS
		/// keeps the button enabled. "CHF" with EWS disables it. "EUR" disables it whatever the EWS
		/// state.
		/// </summary>
		private void pbHWZahlungAufEuroOP_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Euro oder EWS-Firma?
			if ((Pelsaria.ProFI.Basis.Var.Statics.gsFirmaWährung == new SalString("EUR")) || Pelsaria.ProFI.General.Int.FiFirmaIsEWSTeilnehmer()) {
				pbHWZahlungAufEuroOP.DisableWindow();
			}
		}

		private void pbHWZahlungAufEuroOP_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(new SalBoolean(true));
			// Opens the tool for payments on EUR OPs, under the same wait-cursor bracket.
			dlgFiZahlungenAufEurOPs.ModalDialog(this);
			Sal.WaitCursor(new SalBoolean(false));
		}

		private void pbHWZahlungAufEuroOP_OnWM_KEYUP(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			switch ((int) Sys.wParam) {
				// Kursor up
				case Sys.VK_UP:
					// Up goes to pbOpNettoSkonti, which is never disabled in this class.
					pbOpNettoSkonti.SetFocus();
					break;
				// Kursor down
				case Sys.VK_DOWN:
					// When this button is enabled, the company is non-EUR and not EWS, so
					// pbSkontoSteuerAufteilung is disabled and down normally lands on
					// pbFalscheSteuerBeimSkonto. The check stays so the chain holds if either
					// disable rule changes.
					if (pbSkontoSteuerAufteilung.IsEnabled())
					{
						pbSkontoSteuerAufteilung.SetFocus();
					}
					else
					{
						pbFalscheSteuerBeimSkonto.SetFocus();
					}
					break;
				// Kursor left/right
				case Sys.VK_LEFT:
				case Sys.VK_RIGHT:
					// Left and right go to pbUnbebuchteGJsSchließen in the same row.
					pbUnbebuchteGJsSchließen.SetFocus();
					break;
			}
		}

		private void pbHWZahlungAufEuroOP_OnSAM_SetFocus(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			App.Statics.mdiMain.SetStatusBarText(Pelsaria.ProFI.Basis.Int.NLSTranslate(new SalString("Korrektur falsch bewerteter OPs.")));
		}

		private void pbArchivFlags_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
				case GlobalConstants.WM_KEYUP:
					pbArchivFlags_OnWM_KEYUP(sender, e);
					break;
				case GlobalConstants.SAM_SetFocus:
					pbArchivFlags_OnSAM_SetFocus(sender, e);
					break;
				case GlobalConstants.SAM_Click:
					pbArchivFlags_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbArchivFlags_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(new SalBoolean(true));
			// Opens the dialog that normalizes archive flags, under the same wait-cursor bracket.
			dlgFiArchivFlags.ModalDialog(this);
			Sal.WaitCursor(new SalBoolean(false));
		}

		private void pbArchivFlags_OnWM_KEYUP(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			switch ((int) Sys.wParam) {
				// Kursor up
				case Sys.VK_UP:
					pbUnbebuchteGJsSchließen.SetFocus();
					break;
				// Kursor down
				case Sys.VK_DOWN:
					// Down goes to pbVertauschteSkontobuchungen, the next row of the left column.
					pbVertauschteSkontobuchungen.SetFocus();
					break;
				// Kursor left/right
				case Sys.VK_LEFT:
				case Sys.VK_RIGHT:
					// Left and right go to pbSkontoSteuerAufteilung in the same row, without an
					// IsEnabled check.
					pbSkontoSteuerAufteilung.SetFocus();
					break;
			}
		}

		private void pbArchivFlags_OnSAM_SetFocus(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			App.Statics.mdiMain.SetStatusBarText(Pelsaria.ProFI.Basis.Int.NLSTranslate(new SalString("Normierung der Archiv-Flags")));
		}

		private void pbSkontoSteuerAufteilung_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
				case GlobalConstants.SAM_Create:
					pbSkontoSteuerAufteilung_OnSAM_Create(sender, e);
					break;
				case GlobalConstants.WM_KEYUP:
					pbSkontoSteuerAufteilung_OnWM_KEYUP(sender, e);
					break;
				case GlobalConstants.SAM_SetFocus:
					pbSkontoSteuerAufteilung_OnSAM_SetFocus(sender, e);
					break;
				case GlobalConstants.SAM_Click:
					pbSkontoSteuerAufteilung_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbSkontoSteuerAufteilung_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Euro-Firma und/oder nicht EWS-Teilnehmer?
			if ((Pelsaria.ProFI.Basis.Var.Statics.gsFirmaWährung == new SalString("EUR")) || !Pelsaria.ProFI.General.Int.FiFirmaIsEWSTeilnehmer()) {
				pbSkontoSteuerAufteilung.DisableWindow();
			}
		}

		private void pbSkontoSteuerAufteilung_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(new SalBoolean(true));
			// Opens the tool for the Skonto/tax split, under the same wait-cursor bracket.
			dlgFiSkontoSteuerAufteilung.ModalDialog(this);
			Sal.WaitCursor(new SalBoolean(false));
		}

		private void pbSkontoSteuerAufteilung_OnWM_KEYUP(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			switch ((int) Sys.wParam) {
				// Kursor up
				case Sys.VK_UP:
					// Up skips a disabled pbHWZahlungAufEuroOP. If either create rule for the two
					// currency buttons changes, every IsEnabled chain in this dialog must change
					// with it.
					if (pbHWZahlungAufEuroOP.IsEnabled())
					{
						pbHWZahlungAufEuroOP.SetFocus();
					}
					else
					{
						pbOpNettoSkonti.SetFocus();
					}
					break;
				// Kursor down
				case Sys.VK_DOWN:
					// Down goes to pbFalscheSteuerBeimSkonto, which has no create handler and so
					// is not disabled by this class.
					pbFalscheSteuerBeimSkonto.SetFocus();
					break;
				// Kursor left/right
				case Sys.VK_LEFT:
				case Sys.VK_RIGHT:
					// Left and right go to pbArchivFlags in the same row.
					pbArchivFlags.SetFocus();
					break;
			}
		}

		private void pbSkontoSteuerAufteilung_OnSAM_SetFocus(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			App.Statics.mdiMain.SetStatusBarText(Pelsaria.ProFI.Basis.Int.NLSTranslate(new SalString("Korrektur falscher Skonto/Steuer-Aufteilungen.")));
		}

		private void pbVertauschteSkontobuchungen_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
				case GlobalConstants.WM_KEYUP:
					pbVertauschteSkontobuchungen_OnWM_KEYUP(sender, e);
					break;
				case GlobalConstants.SAM_SetFocus:
					pbVertauschteSkontobuchungen_OnSAM_SetFocus(sender, e);
					break;
				case GlobalConstants.SAM_Click:
					pbVertauschteSkontobuchungen_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbVertauschteSkontobuchungen_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(new SalBoolean(true));
			// Opens the tool for swapped Skonto postings, under the same wait-cursor bracket.
			dlgFiVertauschteSkontobuchungen.ModalDialog(this);
			Sal.WaitCursor(new SalBoolean(false));
		}

		private void pbVertauschteSkontobuchungen_OnWM_KEYUP(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			switch ((int) Sys.wParam) {
				// Kursor up
				case Sys.VK_UP:
					pbArchivFlags.SetFocus();
					break;
				// Kursor down
				case Sys.VK_DOWN:
					// Down from the bottom row goes to the close button.
					pbEsc.SetFocus();
					break;
				// Kursor left/right
				case Sys.VK_LEFT:
				case Sys.VK_RIGHT:
					// Left and right go to pbFalscheSteuerBeimSkonto in the same row.
					pbFalscheSteuerBeimSkonto.SetFocus();
					break;
			}
		}

		private void pbVertauschteSkontobuchungen_OnSAM_SetFocus(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			App.Statics.mdiMain.SetStatusBarText(Pelsaria.ProFI.Basis.Int.NLSTranslate(new SalString("Korrektur falscher Skonto/Steuer-Aufteilungen bei Mehrfachaufteilung.")));
		}

		private void pbFalscheSteuerBeimSkonto_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
				case GlobalConstants.WM_KEYUP:
					pbFalscheSteuerBeimSkonto_OnWM_KEYUP(sender, e);
					break;
				case GlobalConstants.SAM_SetFocus:
					pbFalscheSteuerBeimSkonto_OnSAM_SetFocus(sender, e);
					break;
				case GlobalConstants.SAM_Click:
					pbFalscheSteuerBeimSkonto_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbFalscheSteuerBeimSkonto_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(new SalBoolean(true));
			// Same confirmation as for Netto-Skonti. Answering no skips the repair dialog, and the
			// cursor is still reset.
			if (Pelsaria.ProFI.General.Int.FiFrage(Pelsaria.ProFI.Basis.Int.NLSTranslate(new SalString("Diese Funktion kann nur von einem ProFI-User, der DBO-Rechte hat, ausgeführt werden. \r\n" + "Stellen Sie sicher, dass Sie die DBO-Rechte besitzen oder ein DBO entsprechende ProFI-Rechte hat und melden Sie sich erneut mit der DBO-Kennung an.\r\n" + "Besitzen Sie die DBO-Rechte?")))) {
				// Opens the repair dialog only after the confirmation question returns true.
				dlgFiFalscheSteuerBeimSkonto.ModalDialog(this);
			}
			Sal.WaitCursor(new SalBoolean(false));
		}

		private void pbFalscheSteuerBeimSkonto_OnWM_KEYUP(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			switch ((int) Sys.wParam) {
				// Kursor up
				case Sys.VK_UP:
					// Tries the nearest enabled button above, in order, so up never lands on a
					// disabled button. The last fallback, pbOpNettoSkonti, is never disabled here.
					if (pbSkontoSteuerAufteilung.IsEnabled())
					{
						pbSkontoSteuerAufteilung.SetFocus();
					}
					else if (pbHWZahlungAufEuroOP.IsEnabled())
					{
						pbHWZahlungAufEuroOP.SetFocus();
					}
					else
					{
						pbOpNettoSkonti.SetFocus();
					}
					break;
				// Kursor down
				case Sys.VK_DOWN:
					pbEsc.SetFocus();
					break;
				// Kursor left/right
				case Sys.VK_LEFT:
				case Sys.VK_RIGHT:
					// Left and right go to pbVertauschteSkontobuchungen in the same row.
					pbVertauschteSkontobuchungen.SetFocus();
					break;
			}
		}

		private void pbFalscheSteuerBeimSkonto_OnSAM_SetFocus(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			App.Statics.mdiMain.SetStatusBarText(Pelsaria.ProFI.Basis.Int.NLSTranslate(new SalString("Korrigiert kreditorische Netto-Skontobelege.")));
		}

		/// <summary>
		/// This button has no key-up handler, so arrow navigation from other buttons never reaches
		/// it. The focus handler name does not contain "DK".
		/// </summary>
		private void pbAbgleichDK_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
				case GlobalConstants.SAM_Create:
					pbAbgleichDK_OnSAM_Create(sender, e);
					break;
				case GlobalConstants.SAM_SetFocus:
					pbAbgleich_OnSAM_SetFocus(sender, e);
					break;
				case GlobalConstants.SAM_Click:
					pbAbgleichDK_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbAbgleichDK_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			// The tooltip is registered at creation with a short title and a longer text.
			clsToolTip.TTAddTool(pbAbgleichDK, Pelsaria.ProFI.Basis.Int.NLSTranslate(new SalString("Saldenabgleich Ford./Verb. aus Deb./Kred.")), Pelsaria.ProFI.Basis.Int.NLSTranslate(new SalString("Saldenabgleich Ford./Verb. nach Debitoren/Kreditoren getrennt.")));
		}

		private void pbAbgleich_OnSAM_SetFocus(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			App.Statics.mdiMain.SetStatusBarText(Pelsaria.ProFI.Basis.Int.NLSTranslate(new SalString("Führt einen Saldenabgleich in einer Extra Tabelle durch, bei dem die Forderungen und Verbindlichkeiten nach Personenkonten getrennt aufsummiert werden.")));
		}

		private void pbAbgleichDK_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			// Runs the reconciliation for all years in the UI thread without a wait cursor. Its
			// boolean result decides only which message is shown.
			fcFi_PerSaldo fcFiPerSaldo = new fcFi_PerSaldo();
			e.Handled = true;
			// AbgleichDKAlleJahre runs before any message appears, so the dialog stays busy until
			// it returns.
			if (fcFiPerSaldo.AbgleichDKAlleJahre()) {
				Pelsaria.ProFI.Basis.Int.MessageInfo(Pelsaria.ProFI.Basis.Int.NLSTranslate(new SalString("Der Abgleich war erfolgreich.")));
			} else {
				Pelsaria.ProFI.Basis.Int.MessageInfo(Pelsaria.ProFI.Basis.Int.NLSTranslate(new SalString("Der Abgleich schlug fehl.")));
			}
		}

		/// <summary>
		/// Only clicks are handled here. Without key-up and focus handlers, the arrow keys never
		/// move focus to this button and it sets no status-bar text.
		/// </summary>
		private void pbZink_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
				case GlobalConstants.SAM_Click:
					pbZink_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbZink_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Unlike the other tool buttons, this opens its dialog without turning on the wait
			// cursor.
			dlgSkontoSteuerRundungen.ModalDialog(this);
		}

		/// <summary>
		/// The close button handles only key-up and focus here. A click is not listed in this
		/// switch.
		/// </summary>
		private void pbEsc_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
				case GlobalConstants.WM_KEYUP:
					pbEsc_OnWM_KEYUP(sender, e);
					break;
				case GlobalConstants.SAM_SetFocus:
					pbEsc_OnSAM_SetFocus(sender, e);
					break;
			}
		}

		private void pbEsc_OnWM_KEYUP(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			switch ((int) Sys.wParam) {
				// Kursor up
				case Sys.VK_UP:
					// Up goes to pbFalscheSteuerBeimSkonto, the last button of the right column
					// that the arrow map uses.
					pbFalscheSteuerBeimSkonto.SetFocus();
					break;
				// Kursor down
				case Sys.VK_DOWN:
					// Down from the close button wraps back to the balance button, and up goes to
					// the last button of the right column. The close button has no left or right
					// jump.
					pbSaldenabgleich.SetFocus();
					break;
			}
		}

		private void pbEsc_OnSAM_SetFocus(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			App.Statics.mdiMain.SetStatusBarText(Pelsaria.ProFI.Basis.Int.NLSTranslate(new SalString("Beendet den Dialog.")));
		}

		#region Call Dialog Designer generated code
		/// <summary>
		/// Creates the thirteen buttons this class declares. pbOk, pbEsc, frame1, dfsAktion and
		/// ClientArea are used but not created here. The buttons form two columns at x 24 and 258,
		/// with rows 40 pixels apart from y 55 to 295. Tab indexes run row by row, left column
		/// first, except that pbFehlendeKategorien (13) and pbZink (14) come last. Each
		/// SetChildIndex(x, 0) moves x to the front of the z-order, so after the sequence
		/// pbAbgleichDK is at index 0 and dfsAktion, moved first, lies behind every button. Each
		/// WindowActions handler is attached with +=.
		/// </summary>
		[ System.Diagnostics.DebuggerStepThrough() ]
		private void InitializeComponent()
		{
			pbBuchungskorrektur = new clsGlobalPushbutton();
			pbBuchungsabgleich = new clsGlobalPushbutton();
			pbFehlendeKategorien = new clsGlobalPushbutton();
			pbOpVorgänge = new clsGlobalPushbutton();
			pbOpNettoSkonti = new clsGlobalPushbutton();
			pbUnbebuchteGJsSchließen = new clsGlobalPushbutton();
			pbHWZahlungAufEuroOP = new clsGlobalPushbutton();
			pbArchivFlags = new clsGlobalPushbutton();
			pbSkontoSteuerAufteilung = new clsGlobalPushbutton();
			pbVertauschteSkontobuchungen = new clsGlobalPushbutton();
			pbFalscheSteuerBeimSkonto = new clsGlobalPushbutton();
			pbZink = new clsGlobalPushbutton();
			pbAbgleichDK = new clsGlobalPushbutton();
			frame1.SuspendLayout();
			ClientArea.SuspendLayout();
			SuspendLayout();
			// 
			// frame1
			// 
			this.frame1.Controls.Add(this.pbAbgleichDK);
			this.frame1.Controls.Add(this.pbZink);
			this.frame1.Controls.Add(this.pbFalscheSteuerBeimSkonto);
			this.frame1.Controls.Add(this.pbVertauschteSkontobuchungen);
			this.frame1.Controls.Add(this.pbSkontoSteuerAufteilung);
			this.frame1.Controls.Add(this.pbArchivFlags);
			this.frame1.Controls.Add(this.pbHWZahlungAufEuroOP);
			this.frame1.Controls.Add(this.pbUnbebuchteGJsSchließen);
			this.frame1.Controls.Add(this.pbOpNettoSkonti);
			this.frame1.Controls.Add(this.pbOpVorgänge);
			this.frame1.Controls.Add(this.pbFehlendeKategorien);
			this.frame1.Controls.Add(this.pbBuchungsabgleich);
			this.frame1.Controls.Add(this.pbOk);
			this.frame1.Controls.Add(this.pbBuchungskorrektur);
			this.frame1.Size = new System.Drawing.Size(494, 346);
			this.frame1.Controls.SetChildIndex(this.dfsAktion, 0);
			this.frame1.Controls.SetChildIndex(this.pbBuchungskorrektur, 0);
			this.frame1.Controls.SetChildIndex(this.pbOk, 0);
			this.frame1.Controls.SetChildIndex(this.pbBuchungsabgleich, 0);
			this.frame1.Controls.SetChildIndex(this.pbFehlendeKategorien, 0);
			this.frame1.Controls.SetChildIndex(this.pbOpVorgänge, 0);
			this.frame1.Controls.SetChildIndex(this.pbOpNettoSkonti, 0);
			this.frame1.Controls.SetChildIndex(this.pbUnbebuchteGJsSchließen, 0);
			this.frame1.Controls.SetChildIndex(this.pbHWZahlungAufEuroOP, 0);
			this.frame1.Controls.SetChildIndex(this.pbArchivFlags, 0);
			this.frame1.Controls.SetChildIndex(this.pbSkontoSteuerAufteilung, 0);
			this.frame1.Controls.SetChildIndex(this.pbVertauschteSkontobuchungen, 0);
			this.frame1.Controls.SetChildIndex(this.pbFalscheSteuerBeimSkonto, 0);
			this.frame1.Controls.SetChildIndex(this.pbZink, 0);
			this.frame1.Controls.SetChildIndex(this.pbAbgleichDK, 0);
			// 
			// pbOk
			// 
			this.pbOk.Location = new System.Drawing.Point(258, 55);
			this.pbOk.Size = new System.Drawing.Size(210, 25);
			this.pbOk.TabIndex = 2;
			this.pbOk.Text = "&Saldenabgleich...";
			this.pbOk.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbOk_WindowActions);
			// 
			// pbEsc
			// 
			this.pbEsc.Location = new System.Drawing.Point(402, 361);
			this.pbEsc.TabIndex = 1;
			this.pbEsc.Text = "Schli&eßen";
			this.pbEsc.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbEsc_WindowActions);
			// 
			// ClientArea
			// 
			this.ClientArea.Size = new System.Drawing.Size(494, 398);
			// 
			// pbBuchungskorrektur
			// 
			this.pbBuchungskorrektur.Location = new System.Drawing.Point(24, 55);
			this.pbBuchungskorrektur.Name = "pbBuchungskorrektur";
			this.pbBuchungskorrektur.Size = new System.Drawing.Size(210, 25);
			this.pbBuchungskorrektur.TabIndex = 1;
			this.pbBuchungskorrektur.Text = "Buchungs&korrektur...";
			this.pbBuchungskorrektur.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbBuchungskorrektur_WindowActions);
			// 
			// pbBuchungsabgleich
			// 
			this.pbBuchungsabgleich.Location = new System.Drawing.Point(24, 95);
			this.pbBuchungsabgleich.Name = "pbBuchungsabgleich";
			this.pbBuchungsabgleich.Size = new System.Drawing.Size(210, 25);
			this.pbBuchungsabgleich.TabIndex = 3;
			this.pbBuchungsabgleich.Text = "&Buchungsabgleich...";
			this.pbBuchungsabgleich.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbBuchungsabgleich_WindowActions);
			// 
			// pbFehlendeKategorien
			// 
			this.pbFehlendeKategorien.Location = new System.Drawing.Point(24, 295);
			this.pbFehlendeKategorien.Name = "pbFehlendeKategorien";
			this.pbFehlendeKategorien.Size = new System.Drawing.Size(210, 25);
			this.pbFehlendeKategorien.TabIndex = 13;
			this.pbFehlendeKategorien.Text = "&Fehlende Kategorien nachtragen...";
			this.pbFehlendeKategorien.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbFehlendeKategorien_WindowActions);
			// 
			// pbOpVorgänge
			// 
			this.pbOpVorgänge.Location = new System.Drawing.Point(24, 135);
			this.pbOpVorgänge.Name = "pbOpVorgänge";
			this.pbOpVorgänge.Size = new System.Drawing.Size(210, 25);
			this.pbOpVorgänge.TabIndex = 5;
			this.pbOpVorgänge.Text = "Steuerinfos in OP-&Vorgänge...";
			this.pbOpVorgänge.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbOpVorgänge_WindowActions);
			// 
			// pbOpNettoSkonti
			// 
			this.pbOpNettoSkonti.Location = new System.Drawing.Point(258, 135);
			this.pbOpNettoSkonti.Name = "pbOpNettoSkonti";
			this.pbOpNettoSkonti.Size = new System.Drawing.Size(210, 25);
			this.pbOpNettoSkonti.TabIndex = 6;
			this.pbOpNettoSkonti.Text = "&Netto-Skonti...";
			this.pbOpNettoSkonti.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbOpNettoSkonti_WindowActions);
			// 
			// pbUnbebuchteGJsSchließen
			// 
			this.pbUnbebuchteGJsSchließen.Location = new System.Drawing.Point(24, 175);
			this.pbUnbebuchteGJsSchließen.Name = "pbUnbebuchteGJsSchließen";
			this.pbUnbebuchteGJsSchließen.Size = new System.Drawing.Size(210, 25);
			this.pbUnbebuchteGJsSchließen.TabIndex = 7;
			this.pbUnbebuchteGJsSchließen.Text = "u&nbebuchte GeschJahre schließen...";
			this.pbUnbebuchteGJsSchließen.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbUnbebuchteGJsSchließen_WindowActions);
			// 
			// pbHWZahlungAufEuroOP
			// 
			this.pbHWZahlungAufEuroOP.Location = new System.Drawing.Point(258, 175);
			this.pbHWZahlungAufEuroOP.Name = "pbHWZahlungAufEuroOP";
			this.pbHWZahlungAufEuroOP.Size = new System.Drawing.Size(210, 25);
			this.pbHWZahlungAufEuroOP.TabIndex = 8;
			this.pbHWZahlungAufEuroOP.Text = "Zahlung auf EUR-OPs...";
			this.pbHWZahlungAufEuroOP.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbHWZahlungAufEuroOP_WindowActions);
			// 
			// pbArchivFlags
			// 
			this.pbArchivFlags.Location = new System.Drawing.Point(24, 215);
			this.pbArchivFlags.Name = "pbArchivFlags";
			this.pbArchivFlags.Size = new System.Drawing.Size(210, 25);
			this.pbArchivFlags.TabIndex = 9;
			this.pbArchivFlags.Text = "Archiv-Flags...";
			this.pbArchivFlags.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbArchivFlags_WindowActions);
			// 
			// pbSkontoSteuerAufteilung
			// 
			this.pbSkontoSteuerAufteilung.Location = new System.Drawing.Point(258, 215);
			this.pbSkontoSteuerAufteilung.Name = "pbSkontoSteuerAufteilung";
			this.pbSkontoSteuerAufteilung.Size = new System.Drawing.Size(210, 25);
			this.pbSkontoSteuerAufteilung.TabIndex = 10;
			this.pbSkontoSteuerAufteilung.Text = "Skonto/Steuer...";
			this.pbSkontoSteuerAufteilung.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbSkontoSteuerAufteilung_WindowActions);
			// 
			// pbVertauschteSkontobuchungen
			// 
			this.pbVertauschteSkontobuchungen.Location = new System.Drawing.Point(24, 255);
			this.pbVertauschteSkontobuchungen.Name = "pbVertauschteSkontobuchungen";
			this.pbVertauschteSkontobuchungen.Size = new System.Drawing.Size(210, 25);
			this.pbVertauschteSkontobuchungen.TabIndex = 11;
			this.pbVertauschteSkontobuchungen.Text = "Vertauschte Skontobuchungen";
			this.pbVertauschteSkontobuchungen.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbVertauschteSkontobuchungen_WindowActions);
			// 
			// pbFalscheSteuerBeimSkonto
			// 
			this.pbFalscheSteuerBeimSkonto.Location = new System.Drawing.Point(258, 255);
			this.pbFalscheSteuerBeimSkonto.Name = "pbFalscheSteuerBeimSkonto";
			this.pbFalscheSteuerBeimSkonto.Size = new System.Drawing.Size(210, 25);
			this.pbFalscheSteuerBeimSkonto.TabIndex = 12;
			this.pbFalscheSteuerBeimSkonto.Text = "&Falsche Steuer beim Skonto";
			this.pbFalscheSteuerBeimSkonto.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbFalscheSteuerBeimSkonto_WindowActions);
			// 
			// pbZink
			// 
			this.pbZink.Location = new System.Drawing.Point(258, 295);
			this.pbZink.Name = "pbZink";
			this.pbZink.Size = new System.Drawing.Size(209, 25);
			this.pbZink.TabIndex = 14;
			this.pbZink.Text = "Skonto- Steuer-Rundungen";
			this.pbZink.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbZink_WindowActions);
			// 
			// pbAbgleichDK
			// 
			this.pbAbgleichDK.Location = new System.Drawing.Point(258, 95);
			this.pbAbgleichDK.Name = "pbAbgleichDK";
			this.pbAbgleichDK.Size = new System.Drawing.Size(210, 25);
			this.pbAbgleichDK.TabIndex = 4;
			this.pbAbgleichDK.Text = "Saldenabgl. Ford./Verb. aus Deb./Kred.";
			this.pbAbgleichDK.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbAbgleichDK_WindowActions);
			// 
			// dlgAuswahlFibuAbgleich
			// 
			this.ClientSize = new System.Drawing.Size(494, 398);
			this.Name = "dlgAuswahlFibuAbgleich";
			this.Text = "Abgleich für die FIBU";
			this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dlgAuswahlFibuAbgleich_WindowActions);
			frame1.ResumeLayout(false);
			frame1.PerformLayout();
			ClientArea.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Runs once from the constructor, directly after InitializeComponent.
		/// </summary>
		[ System.Diagnostics.DebuggerStepThrough() ]
		private void InitializeComponentEx()
		{
			// pbSaldenabgleich is only a second name for pbOk, so focus calls and enable checks
			// through either field reach the same button. This has to run after
			// InitializeComponent, because the Name set here would otherwise be overwritten by the
			// designer setup of pbOk.
			pbSaldenabgleich = pbOk;
			// Renaming the shared button means lookups by name find "pbSaldenabgleich" and not
			// "pbOk".
			pbSaldenabgleich.Name = "pbSaldenabgleich";
		}
		#endregion

		/// <summary>
		/// Called with disposing true by Dispose, and with false from a finalizer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are disposed only on an explicit Dispose, and never from a
			// finalizer.
			if (disposing) {
				if (components != null) {
					// In this class components is declared but never assigned, so the null check
					// keeps this call from running on a null reference.
					components.Dispose();
				}
			}
			// Reset the reference to this instance inside the application environment.
			if (ReferenceEquals(App.Statics.dlgAuswahlFibuAbgleich, this)) {
				// The ReferenceEquals check means that disposing an older dialog does not clear
				// the reference after a newer instance from ModalDialog has replaced it.
				App.Statics.dlgAuswahlFibuAbgleich = null;
			}
			// The base class is disposed last, after the static reference has been cleared.
			base.Dispose(disposing);
		}
	}
}
