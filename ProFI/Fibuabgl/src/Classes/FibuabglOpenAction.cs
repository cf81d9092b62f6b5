/*
 * Static handlers for the reconciliation menu, each opening one modal dialog or running one
 * reconciliation step over the MDI main window. Most handlers switch the wait cursor on, open a
 * dialog with Sys.hWndMDI as owner, switch the cursor off once the dialog returns, and hand back
 * 0. A few pass the shared SQL handle Var.Statics.ghSqlFibuAbgleich into their dialog. The two
 * asset handlers wrap their work between paired AnbuDummyBenutzerEintragen calls on the main MDI
 * form.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;
using Pelsaria.ProFI.Fibuabgl;
using Pelsaria.PPJ.Runtime.Vis;
using System.Windows.Forms;
using C1.Win.C1Ribbon;

namespace Pelsaria.ProFI.Fibuabgl.Classes 
{
	internal static class FibuabglOpenAction
	{
internal static SalNumber menuItem_Buchungskorrektur_MenuActions()
{
// Statements
	Sal.WaitCursor(true);
	// The call that switches the cursor off comes only after ModalDialog returns, so the cursor
	// setting spans the whole dialog call.
	dlgFiBuchungskorrektur.ModalDialog(Sys.hWndMDI);
	Sal.WaitCursor(false);
	return (SalNumber)0;
}
internal static SalNumber menuItem__Saldenabgleich_MenuActions()
{
// Statements
	Sal.WaitCursor(true);
	dlgFiSaldenabgleich.ModalDialog(Sys.hWndMDI);
	Sal.WaitCursor(false);
	return (SalNumber)0;
}
internal static SalNumber menuItem__Buchungsabgleich_MenuActions()
{
// Statements
	Sal.WaitCursor(true);
	dlgFiBuchungsabgleich.ModalDialog(Sys.hWndMDI);
	Sal.WaitCursor(false);
	return (SalNumber)0;
}
internal static SalNumber menuItem__Fehlende_MenuActions()
{
// Statements
	Sal.WaitCursor(true);
	// Passes the shared SQL handle as it stands when the item is clicked; the field starts as
	// SalSqlHandle.Null in Var.Statics.
	dlgFiKategorienNachtragen.ModalDialog(Sys.hWndMDI, Var.Statics.ghSqlFibuAbgleich);
	Sal.WaitCursor(false);
	return (SalNumber)0;
}
internal static SalNumber menuItem_Steuerinfos_MenuActions()
{
// Statements
	Sal.WaitCursor(true);
	dlgFiOpVorgängeAktualisieren.ModalDialog(Sys.hWndMDI);
	Sal.WaitCursor(false);
	return (SalNumber)0;
}
internal static SalNumber menuItem__NettoSkonti_MenuActions()
{
// Statements
	Sal.WaitCursor(true);
	// The wait cursor is already on while this question is shown. The dialog opens only when
	// FiFrage's result converts to true; otherwise the handler just resets the cursor and returns
	// 0.
	if ((bool)Pelsaria.ProFI.General.Int.FiFrage(Pelsaria.ProFI.Basis.Int.NLSTranslate("Diese Funktion kann nur von einem ProFI-User, der DBO-Rechte hat, ausgeführt werden. \r\nStellen Sie sicher, dass Sie die DBO-Rechte besitzen oder ein DBO entsprechende ProFI-Rechte hat und melden Sie sich erneut mit der DBO-Kennung an.\r\nBesitzen Sie die DBO-Rechte?")))
	{
		dlgFiOpNettoSkonti.ModalDialog(Sys.hWndMDI);
	}
	Sal.WaitCursor(false);
	return (SalNumber)0;
}
internal static SalNumber menuItem__Unbebuchte_MenuActions()
{
// Statements
	Sal.WaitCursor(true);
	dlgFiUnbebuchteGeschäftsjahre.ModalDialog(Sys.hWndMDI);
	Sal.WaitCursor(false);
	return (SalNumber)0;
}
/// <summary>
/// Unlike most handlers here, no wait cursor is set around this dialog.
/// </summary>
internal static SalNumber menuItem_EWZahlungen_MenuActions()
{
// Statements
	dlgFiZahlungenAufEurOPs.ModalDialog(Sys.hWndMDI);
	return (SalNumber)0;
}
internal static SalNumber menuItem_ArchivFlags_MenuActions()
{
// Statements
	Sal.WaitCursor(true);
	dlgFiArchivFlags.ModalDialog(Sys.hWndMDI);
	Sal.WaitCursor(false);
	return (SalNumber)0;
}
internal static SalNumber menuItem_VerwaisteOPSaKo_MenuActions()
{
// Statements
	Sal.WaitCursor(true);
	dlgFiVerwaisteOPSaKo.ModalDialog(Sys.hWndMDI);
	Sal.WaitCursor(false);
	return (SalNumber)0;
}
internal static SalNumber menuItem__AZFaelleOhneFWSteuerbetrag_MenuActions()
{
// Statements
	Sal.WaitCursor(true);
	dlgFiAZFaelleOhneFWSteuerbetrag.ModalDialog(Sys.hWndMDI);
	Sal.WaitCursor(false);
	return (SalNumber)0;
}
/// <summary>
/// Opens no dialog: it runs AbgleichDKAlleJahre on a new fcFi_PerSaldo instance and turns the
/// Boolean result into a success or failure info message. The return value is 0 either way.
/// </summary>
internal static SalNumber menuItem__SaldenDebKred_MenuActions()
{
// Statements
	if (new fcFi_PerSaldo().AbgleichDKAlleJahre())
	{
		Pelsaria.ProFI.Basis.Int.MessageInfo(Pelsaria.ProFI.Basis.Int.NLSTranslate("Der Abgleich war erfolgreich."));
	}
	else
	{
		Pelsaria.ProFI.Basis.Int.MessageInfo(Pelsaria.ProFI.Basis.Int.NLSTranslate("Der Abgleich schlug fehl."));
	}
	return (SalNumber)0;
}
internal static SalNumber menuItem__Saldenabgleich_1_MenuActions()
{
// Statements
	Sal.WaitCursor(true);
	// Passes the same shared SQL handle as the other reconciliation dialogs, plus the two extra
	// arguments 0 and an empty string.
	dlgKoreAbgleich.ModalDialog(Sys.hWndMDI, Var.Statics.ghSqlFibuAbgleich, 0, "");
	Sal.WaitCursor(false);
	return (SalNumber)0;
}
internal static SalNumber menuItem__Buchungsabgleich_1_MenuActions()
{
// Statements
	Sal.WaitCursor(true);
	dlgAbgleichKoreBeleg.ModalDialog(Sys.hWndMDI);
	Sal.WaitCursor(false);
	return (SalNumber)0;
}
internal static SalNumber menuItem__Fehlende_1_MenuActions()
{
// Statements
	Sal.WaitCursor(true);
	dlgAbgleichKoreBuchen.ModalDialog(Sys.hWndMDI, Var.Statics.ghSqlFibuAbgleich);
	Sal.WaitCursor(false);
	return (SalNumber)0;
}
internal static SalNumber menuItem_Fehlende_MenuActions()
{
// Statements
	Sal.WaitCursor(true);
	// Opens the same dialog as menuItem__Fehlende_2_MenuActions, with the same wait-cursor
	// handling.
	dlgAbgleichKoreNachKontoart.ModalDialog(Sys.hWndMDI);
	Sal.WaitCursor(false);
	return (SalNumber)0;
}
internal static SalNumber menuItem__Abstimmung_MenuActions()
{
// Statements
	Sal.WaitCursor(true);
	dlgAbstimmungGuV.ModalDialog(Sys.hWndMDI);
	Sal.WaitCursor(false);
	return (SalNumber)0;
}
internal static SalNumber menuItem_AfAMethoden_MenuActions()
{
// Statements
	Sal.WaitCursor(true);
	// The call with 1 comes before the dialog and the call with 0 only after ModalDialog returns,
	// so the dialog runs entirely between the two. Swapping or dropping either call breaks that
	// pairing.
	App.Statics.mdiMain.AnbuDummyBenutzerEintragen(1);
	dlgAnbuAfAWechsel.ModalDialog(Sys.hWndMDI);
	App.Statics.mdiMain.AnbuDummyBenutzerEintragen(0);
	Sal.WaitCursor(false);
	return (SalNumber)0;
}
internal static SalNumber menuItem__Kalkulatorische_MenuActions()
{
// Statements
	App.Statics.mdiMain.AnbuDummyBenutzerEintragen(1);
	// Uses the same 1/0 bracket as the AfA method handler, but without a wait cursor; the
	// calculation runs between the two calls.
	App.Statics.mdiMain.AnbuAbgleichKalkulatorischeAfA();
	App.Statics.mdiMain.AnbuDummyBenutzerEintragen(0);
	return (SalNumber)0;
}
internal static SalNumber menuItem__Buchungsabgleich_2_MenuActions()
{
// Statements
	Sal.WaitCursor(true);
	dlgAbgleichAnbuBeleg.ModalDialog(Sys.hWndMDI);
	Sal.WaitCursor(false);
	return (SalNumber)0;
}
internal static SalNumber menuItem__Abstimmung_1_MenuActions()
{
// Statements
	Sal.WaitCursor(true);
	dlgAbstimmungAG.ModalDialog(Sys.hWndMDI);
	Sal.WaitCursor(false);
	return (SalNumber)0;
}
internal static SalNumber menuItem__Fehlende_2_MenuActions()
{
// Statements
	Sal.WaitCursor(true);
	dlgAbgleichKoreNachKontoart.ModalDialog(Sys.hWndMDI);
	Sal.WaitCursor(false);
	return (SalNumber)0;
}
internal static SalNumber menuItem_EuroRundungsdifferenzen_MenuActions()
{
// Statements
	Sal.WaitCursor(true);
	dlgEuEuroRundungsdifferenzen.ModalDialog(Sys.hWndMDI);
	Sal.WaitCursor(false);
	return (SalNumber)0;
}
internal static SalNumber menuItem__Periodensalden_MenuActions()
{
// Statements
	Sal.WaitCursor(true);
	dlgEuPeriodensalden.ModalDialog(Sys.hWndMDI);
	Sal.WaitCursor(false);
	return (SalNumber)0;
}
/// <summary>
/// The three selection handlers open their dialog with no wait cursor and pass only the owner
/// window.
/// </summary>
internal static SalNumber menuItem_AuswahlFibu_MenuActions()
{
	dlgAuswahlFibuAbgleich.ModalDialog(Sys.hWndMDI);
	return (SalNumber)0;
}
internal static SalNumber menuItem_AuswahlKore_MenuActions()
{
	dlgAuswahlKoreAbgleich.ModalDialog(Sys.hWndMDI);
	return (SalNumber)0;
}
internal static SalNumber menuItem_AuswahlEuro_MenuActions()
{
	dlgAuswahlEuroAbgleich.ModalDialog(Sys.hWndMDI);
	return (SalNumber)0;
}
internal static SalNumber menuItem__Währung_MenuActions()
{
// Statements
	Sal.WaitCursor(true);
	dlgEuEuroInPeko.ModalDialog(Sys.hWndMDI);
	Sal.WaitCursor(false);
	return (SalNumber)0;
}
	}
}
