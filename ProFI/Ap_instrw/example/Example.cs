// Example host of the library Ap_instrw: logs in with the shipped profi.ini as the program does
// (the right stays in force) and shows dlgVersionen; the program ends when the dialog is closed.
using System;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.ProFI.Basis;

namespace Pelsaria.ProFI.Ap_instrw.Example
{
	public class ExampleApp : SalApplication
	{
		[STAThread]
		public static int Main(string[] args) => new ExampleApp().Run(args);

		protected override void OnAppStartup()
		{
			Var.Statics.PRODUKT_Name = "ABGLEICH";
			Var.Statics.PRODUKT_Modul = -3;
			if (!Int.GlobalStartup(Var.Statics.PRODUKT_Modul, 14010, 304, 3)) return;
			Int.Customizer_Init();
			if ((Var.Statics.gnFibuRechte3 & 0x400000) == 0)
			{
				Int.MessageCancel(Int.NLSTranslate("Sie haben kein Recht den ProFI-Abgleich aufzurufen!\r\nBitte wenden Sie sich an Ihren Systemadministrator"));
				return;
			}
			Int.NLSInit();
			dlgVersionen.ModalDialog(Sys.hWndNULL);
		}

		protected override int OnAppExit()
		{
			Int.GlobalSchließeApplikation();
			return 0;
		}

		protected override void OnSqlError(SalSqlError sqlError)
		{
			dlgSqlError.ModalDialog(Sys.hWndForm, Sys.wParam.ToWindowHandle(), Sys.lParam.LowWord(), Sys.lParam.HighWord());
			sqlError.Return = false;
		}
	}
}
