/*
 * The application's entry point and lifecycle hooks. Main sets the visual style options and runs
 * an App instance. Its startup hook names the product and module, runs the global startup and
 * checks a rights bit. Only then does it initialise colours and language support and create the
 * main MDI window. The exit hook closes the application globally, SQL errors are shown through a
 * shared error dialog, and unhandled exceptions go to a global exception dialog. NamedMenus and
 * Statics hold a popup menu for the depreciation change dialog and one static reference per dialog
 * type, and the dialogs and menus reach each other through these references.
 */
namespace Pelsaria.ProFI.Fibuabgl {
	using System;
	using System.Threading;
	using System.Windows.Forms;
	using Pelsaria.PPJ.Runtime.Windows;
	using Pelsaria.PPJ.Runtime;

	using Pelsaria.ProFI.Fibuabgl.Forms;

	//####################################################################
	public class App : SalApplication
	//####################################################################
	{
		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread, so Main must carry
		/// this attribute.
		/// </summary>
		[STAThread]
		public static int Main(string[] args) {
			//----------------------------------------------------------------
			VisualStyles = true;
			// Both rendering options are set on the application class before the App instance and
			// any window exist.
			UseCompatibleTextRendering = false;
			
			// Whatever Run returns becomes the process exit code, because Main returns an int.
			App _app = new App();
			return _app.Run(args);
		}
		
		//===================================================================
		protected override void OnAppStartup() {
		//===================================================================
			Sal.WaitCursor(true);
			
			//----------------------------------------------------------------
			Basis.Var.Statics.PRODUKT_Name = "ABGLEICH";
			// The module number is passed on to GlobalStartup just below, so it must be set before
			// that call.
			Basis.Var.Statics.PRODUKT_Modul = -3;
			
			// If the global startup fails, the hook returns before the rights check, the
			// customizer and the main window.
			if (!Basis.Int.GlobalStartup(Basis.Var.Statics.PRODUKT_Modul,
				14010, 304,
				3))
			{
				return;
			}
			// The customizer is initialised only after the global startup has succeeded.
			Basis.Int.Customizer_Init();

			// Bit 0x400000 of the third Fibu rights word grants access to this program. For
			// example, a value of 0x400001 masks to 0x400000, which is non-zero, so startup
			// continues. A value of 0x000001 masks to 0, so the user gets the message and no main
			// window is created.
			if ((Basis.Var.Statics.gnFibuRechte3 & 0x400000) == 0) {
				//---------
				Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Sie haben kein Recht den ProFI-Abgleich aufzurufen!" +
					"\r\nBitte wenden Sie sich an Ihren Systemadministrator"));
				//---------
				return;
				//---------
			}
			//--> 11.05.2005
			Basis.Var.Statics.GlobalFarbe.Init();
			//< -- 11.05.2005
			//---------------------------------------------------------------
			// Sprache initialisieren für NLS
			Basis.Int.NLSInit();
			// Hauptfenster erstellen:
			mdiMain.CreateWindow(Sys.hWndNULL);
				
		}
		
		//===================================================================
		protected override int OnAppExit() {
		//===================================================================
			Sal.WaitCursor(true);
			//---------------------------------------------------------------
			Basis.Int.GlobalSchließeApplikation();

			// The wait cursor was switched on at the start of this hook, so it is switched off
			// again once the global close has run.
			Sal.WaitCursor(false);
			// Zero is handed back as the application's exit result.
			return 0;
		}
		
		//===================================================================
		protected override void OnSqlError(Pelsaria.PPJ.Runtime.Sql.SalSqlError sqlError) {
		//===================================================================
			Sal.MessageBeep(0);
			//---------------------------------------------------------------
			Basis.dlgSqlError.ModalDialog(
				Sys.hWndForm,
				Sys.wParam.ToWindowHandle(),
				Sys.lParam.LowWord(),
				Sys.lParam.HighWord()
				);
			
			// The error has already been shown in the modal dialog above before Return is set to
			// false.
			sqlError.Return = false;
			//---------------------------------------------------------------
			
		}
		
		//===================================================================
		protected override void OnAppCreateAutomaticForms() {
		//===================================================================
			// No automatic forms!
			// If you need so create them manually during startup
		}


		//===================================================================
		protected override void OnUnhandledException(Thread thread,
			ThreadExceptionEventArgs args) {
		//===================================================================

			if (Environment.UserInteractive) {
				// The global exception dialog is shown only in an interactive session. Otherwise
				// the exception is passed over without any action.
				try {
					// When the user picks Abort, the process ends with exit code 1. Any other
					// answer returns, and the program keeps running.
					if (Pelsaria.ProFI.Basis.__dlgGlobalException.ModalDialog(null, args.Exception) ==
						(SalNumber)DialogResult.Abort)
					{
						Environment.Exit(1);
					}
				} catch {
					// If showing the exception dialog itself throws, the process also ends with
					// exit code 1.
					Environment.Exit(1);
				}
			}
		}


		//####################################################################
		// Der NamedMenus-Block enthält umbenannte Menüobjekte
		//####################################################################

		public class NamedMenus
		{

			/// <summary>
			/// Popup menu for the depreciation change dialog. Its handlers read that dialog's
			/// controls through App.Statics.dlgAnbuAfAWechsel, so the dialog has to be open while
			/// the menu is in use.
			/// </summary>
			public class menuAnbuAfAPlan : Pelsaria.PPJ.Runtime.Windows.SalPopupMenu
			{
				/// <summary>
				/// The menu items are created in OnInitializeMenu, not where they are declared.
				/// </summary>
				private Pelsaria.PPJ.Runtime.Windows.SalMenuItem menuItem__Abschreibungsplan;
				private Pelsaria.PPJ.Runtime.Windows.SalMenuSeparator menuSeparator1;
				private Pelsaria.PPJ.Runtime.Windows.SalMenuItem menuItem__Rückgängig;

				//===================================================================
				protected override void OnInitializeMenu() {
				//===================================================================
					menuItem__Abschreibungsplan = new Pelsaria.PPJ.Runtime.Windows.SalMenuItem();
					menuSeparator1 = new Pelsaria.PPJ.Runtime.Windows.SalMenuSeparator();
					menuItem__Rückgängig = new Pelsaria.PPJ.Runtime.Windows.SalMenuItem();
					
					Text = "Abschreibungsplan";
					
					// The order of adding sets the order shown: plan item, separator, undo item.
					MenuItems.Add(menuItem__Abschreibungsplan);
					MenuItems.Add(menuSeparator1);
					MenuItems.Add(menuItem__Rückgängig);
					
					
					menuItem__Abschreibungsplan.Text = "&Abschreibungsplan...";
					menuItem__Abschreibungsplan.StatusText = "Abschreibungsplan anzeigen";
					// Choosing this item does the same as clicking the dialog's plan button,
					// because it sends SAM_Click to pbAfAPlan.
					menuItem__Abschreibungsplan.MenuActions += new SalMenuActionsHandler(menuItem__Abschreibungsplan_MenuActions);
					
					menuItem__Rückgängig.Text = "&Rückgängig";
					menuItem__Rückgängig.StatusText = "Änderungen rückgängig machen";
					// Undo is enabled only when the collective update checkbox is cleared and the
					// current row nRow of tblAuswahl has row flag 4 set.
					menuItem__Rückgängig.EnabledWhen += new SalMenuEnabledWhenHandler(menuItem__Rückgängig_EnabledWhen);
					menuItem__Rückgängig.MenuActions += new SalMenuActionsHandler(menuItem__Rückgängig_MenuActions);
				}

				//===================================================================
				private SalNumber menuItem__Abschreibungsplan_MenuActions() {
				//===================================================================
					// Sende die Nachricht SAM_Click an den Button 'Abschreibungsplan'
					Sal.SendMsg(App.Statics.dlgAnbuAfAWechsel.pbAfAPlan, Sal.SAM_Click, Sys.wParam, 0);
					//
					return 0;
				}
				
				//===================================================================
				private bool menuItem__Rückgängig_EnabledWhen() {
				//===================================================================
					return ((SalBoolean)(!App.Statics.dlgAnbuAfAWechsel.cbSammelUpdate.Checked)
						&& Sal.TblQueryRowFlags(
						App.Statics.dlgAnbuAfAWechsel.tblAuswahl,
						App.Statics.dlgAnbuAfAWechsel.nRow, 4));
				}
				
				//===================================================================
				private SalNumber menuItem__Rückgängig_MenuActions() {
				//===================================================================
					App.Statics.dlgAnbuAfAWechsel.tblAuswahl.TblUndoEdit();
					// The undo action reverts the edits of the table's current row and returns 0.
					return 0;
				}
			}
		}

		//####################################################################
		// Der Statics-Block kann Anwendungsobjekte und Anwendungsvariablen enthalten
		//####################################################################

		public static class Statics
		{
			//---------------------------------------------------------------
			// Dialogvariable Global
			public static mdiMain mdiMain;
			
			//### Dialogvariablen für ProFI...:
			//---------------------------------------------------------------
			public static dlgAuswahlFibuAbgleich dlgAuswahlFibuAbgleich;
			public static dlgFiBuchungskorrektur dlgFiBuchungskorrektur;
			public static dlgFiSkontoSteuerAufteilung dlgFiSkontoSteuerAufteilung;
			public static dlgFiZahlungenAufEurOPs dlgFiZahlungenAufEurOPs;
			public static dlgFiSaldenabgleich dlgFiSaldenabgleich;
			public static dlgFiBuchungsabgleich dlgFiBuchungsabgleich;
			public static dlgFiAZFaelleOhneFWSteuerbetrag dlgFiAZFaelleOhneFWSteuerbetrag;
			public static dlgFiKategorienNachtragen dlgFiKategorienNachtragen;
			public static dlgFiOpVorgängeAktualisieren dlgFiOpVorgängeAktualisieren;
			public static dlgFiOpNettoSkonti dlgFiOpNettoSkonti;
			public static dlgFiUnbebuchteGeschäftsjahre dlgFiUnbebuchteGeschäftsjahre;
			public static dlgFiArchivFlags dlgFiArchivFlags;
			public static dlgFiVerwaisteOPSaKo dlgFiVerwaisteOPSaKo;
			public static dlgFiVertauschteSkontobuchungen dlgFiVertauschteSkontobuchungen;
			public static dlgFiFalscheSteuerBeimSkonto dlgFiFalscheSteuerBeimSkonto;
			public static dlgSkontoSteuerRundungen dlgSkontoSteuerRundungen;
			public static dlgAuswahlKoreAbgleich dlgAuswahlKoreAbgleich;
			public static dlgAbgleichKoreBeleg dlgAbgleichKoreBeleg;
			public static dlgAbgleichKoreBuchen dlgAbgleichKoreBuchen;
			public static dlgAbgleichKoreNachKontoart dlgAbgleichKoreNachKontoart;
			public static dlgAbstimmungGuV dlgAbstimmungGuV;
			/// <summary>
			/// NamedMenus reads this reference from its menu handlers.
			/// </summary>
			public static dlgAnbuAfAWechsel dlgAnbuAfAWechsel;
			public static tblAfAPlan tblAfAPlan;
			public static dlgAbgleichAnbuKalk dlgAbgleichAnbuKalk;
			/// <summary>
			/// The Anbu document reconciliation dialog sets this reference in its constructor and
			/// clears it in Dispose.
			/// </summary>
			public static dlgAbgleichAnbuBeleg dlgAbgleichAnbuBeleg;
			public static dlgAbstimmungAG dlgAbstimmungAG;
			public static dlgAuswahlEuroAbgleich dlgAuswahlEuroAbgleich;
			public static dlgEuFehlendeEuroWerte dlgEuFehlendeEuroWerte;
			public static dlgEuEuroRundungsdifferenzen dlgEuEuroRundungsdifferenzen;
			public static dlgEuPeriodensalden dlgEuPeriodensalden;
			public static dlgEuEuroInPeko dlgEuEuroInPeko;
		}
	}
}
