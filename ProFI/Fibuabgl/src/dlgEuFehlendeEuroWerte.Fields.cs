/*
 * Dialog code that fills a fixed task list, fills a fiscal-year combo box and keeps two date
 * fields in order. The task list gets nineteen entries in fixed positions, with empty entries at
 * positions 0, 4, 11 and 16 acting as separators between groups. The combo box lists each year
 * before the company's switch to euro, starting from the later of the euro start and the company
 * start, and ends with a range entry that is selected by default. Each date field, once its
 * validation passes, pulls the other field along so that the start date never lies after the end
 * date.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Basis;
namespace Pelsaria.ProFI.Fibuabgl
{
	public partial class dlgEuFehlendeEuroWerte : clsGlobalDialog
	{
		private void lbAuswahl_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			// Each insert places its text at an explicit position, so an entry's index depends
			// only on this order; nIndex is overwritten each time and ends up holding the last
			// insert's result.
			e.Handled = true;
			nIndex = (SalNumber)((SalListBox)lbAuswahl).InsertListItem((SalNumber)0, (SalString)"");
			nIndex = (SalNumber)((SalListBox)lbAuswahl).InsertListItem((SalNumber)1, Int.NLSTranslate("Euro in den Belegköpfen nachtragen"));
			nIndex = (SalNumber)((SalListBox)lbAuswahl).InsertListItem((SalNumber)2, Int.NLSTranslate("Euro in den Belegzeilen nachtragen"));
			nIndex = (SalNumber)((SalListBox)lbAuswahl).InsertListItem((SalNumber)3, Int.NLSTranslate("Euro-Differenzen in den Belegen nachtragen"));
			nIndex = (SalNumber)((SalListBox)lbAuswahl).InsertListItem((SalNumber)4, (SalString)"");
			nIndex = (SalNumber)((SalListBox)lbAuswahl).InsertListItem((SalNumber)5, Int.NLSTranslate("Euro in den Debitoren-OPs nachtragen (Eigenwährung)"));
			nIndex = (SalNumber)((SalListBox)lbAuswahl).InsertListItem((SalNumber)6, Int.NLSTranslate("Euro in den Debitoren-OPs nachtragen (EWS-Teilnehmer)"));
			nIndex = (SalNumber)((SalListBox)lbAuswahl).InsertListItem((SalNumber)7, Int.NLSTranslate("Euro in den Debitoren-OPs nachtragen (Fremdwährungen)"));
			nIndex = (SalNumber)((SalListBox)lbAuswahl).InsertListItem((SalNumber)8, Int.NLSTranslate("Euro in den Kreditoren-OPs nachtragen (Eigenwährung)"));
			nIndex = (SalNumber)((SalListBox)lbAuswahl).InsertListItem((SalNumber)9, Int.NLSTranslate("Euro in den Kreditoren-OPs nachtragen (EWS-Teilnehmer)"));
			nIndex = (SalNumber)((SalListBox)lbAuswahl).InsertListItem((SalNumber)10, Int.NLSTranslate("Euro in den Kreditoren-OPs nachtragen (Fremdwährungen)"));
			nIndex = (SalNumber)((SalListBox)lbAuswahl).InsertListItem((SalNumber)11, (SalString)"");
			nIndex = (SalNumber)((SalListBox)lbAuswahl).InsertListItem((SalNumber)12, Int.NLSTranslate("Unbebuchte Geschäftsjahre schließen"));
			nIndex = (SalNumber)((SalListBox)lbAuswahl).InsertListItem((SalNumber)13, Int.NLSTranslate("Euro in den Stapeln nachtragen"));
			nIndex = (SalNumber)((SalListBox)lbAuswahl).InsertListItem((SalNumber)14, Int.NLSTranslate("Euro in gelöschte Debitoren-OPs nachtragen"));
			nIndex = (SalNumber)((SalListBox)lbAuswahl).InsertListItem((SalNumber)15, Int.NLSTranslate("Euro in gelöschte Kreditoren-OPs nachtragen"));
			nIndex = (SalNumber)((SalListBox)lbAuswahl).InsertListItem((SalNumber)16, (SalString)"");
			nIndex = (SalNumber)((SalListBox)lbAuswahl).InsertListItem((SalNumber)17, Int.NLSTranslate("alle Euro-Werte setzen (vorhandene Werte überschreiben)"));
			nIndex = (SalNumber)((SalListBox)lbAuswahl).InsertListItem((SalNumber)18, Int.NLSTranslate("Periodensalden abgleichen"));
		}
		private void cmbGeschäftsjahr_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Create)
			{
				cmbGeschäftsjahr_OnSAM_Create(sender, e);
			}
		}
		private void cmbGeschäftsjahr_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Start year is the later of the euro start year and the company start year; for
			// example, euro start 1999 and company start 1995 give 1999.
			nGeJahr = (SalNumber)Int.GlobalErmJahr(Var.Statics.FIEU_dtEuroStart);
			if (nGeJahr < (SalNumber)Int.GlobalErmJahr(Var.Statics.gdtFirmaStart))
			{
				nGeJahr = (SalNumber)Int.GlobalErmJahr(Var.Statics.gdtFirmaStart);
			}
			nErstesGJahr = (SalNumber)nGeJahr;
			// The range ends at the year before the company switched to euro, e.g. a switch in
			// 2002 gives 2001.
			nLetztesGJahr = (SalNumber)(Int.GlobalErmJahr(Var.Statics.gdtFirmaInEuro) - 1);
			// The loop stops at the current fiscal year's start year and adds only years before
			// the switch; with 1999, switch 2002 and current year 2005 it adds 1999, 2000 and
			// 2001.
			while (nGeJahr <= Int.GlobalErmJahr(Var.Statics.gdtGeschäftsjahresbeginn))
			{
				if (nGeJahr < Int.GlobalErmJahr(Var.Statics.gdtFirmaInEuro))
				{
					((SalComboBox)cmbGeschäftsjahr).AddListItem((SalString)nGeJahr.ToString(0));
				}
				nGeJahr = (SalNumber)(nGeJahr + 1);
			}
			// The range text, e.g. "1999 - 2001", is added last and selected, so the whole span is
			// the default choice.
			sGesamtGJahre = (SalString)(Int.SqlFormatNumber(nErstesGJahr, (SalNumber)0) + (SalString)" - " + Int.SqlFormatNumber(nLetztesGJahr, (SalNumber)0));
			((SalComboBox)cmbGeschäftsjahr).AddListItem(sGesamtGJahre);
			((SalComboBox)cmbGeschäftsjahr).SetListSelectedText((SalNumber)(-1), sGesamtGJahre);
		}
		private void dfdDatumVon_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Validate)
			{
				dfdDatumVon_OnSAM_Validate(sender, e);
			}
		}
		private void dfdDatumVon_OnSAM_Validate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The date is adjusted only when class message 8204 returns 1; otherwise focus goes
			// back to this field.
			if (Sal.SendClassMessage((SalNumber)8204, (SalNumber)0, (SalNumber)0) == 1)
			{
				// A later start date moves the end date up to it, e.g. start 15 March and end 1
				// March make the end 15 March; an empty end date is left empty.
				if (((SalDataField)dfdDatumVon).DateTime > ((SalDataField)dfdDatumBis).DateTime && (bool)((SalDataField)dfdDatumBis).DateTime)
				{
					((SalDataField)dfdDatumBis).DateTime = ((SalDataField)dfdDatumVon).DateTime;
				}
			}
			else
			{
				((SalDataField)dfdDatumVon).SetFocus();
			}
		}
		private void dfdDatumBis_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Validate)
			{
				dfdDatumBis_OnSAM_Validate(sender, e);
			}
		}
		private void dfdDatumBis_OnSAM_Validate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			if (Sal.SendClassMessage((SalNumber)8204, (SalNumber)0, (SalNumber)0) == 1)
			{
				// An earlier end date moves the start date back to it, and an empty start date is
				// left empty.
				if (((SalDataField)dfdDatumBis).DateTime < ((SalDataField)dfdDatumVon).DateTime && (bool)((SalDataField)dfdDatumVon).DateTime)
				{
					((SalDataField)dfdDatumVon).DateTime = ((SalDataField)dfdDatumBis).DateTime;
				}
			}
			else
			{
				((SalDataField)dfdDatumBis).SetFocus();
			}
		}
		/// <summary>
		/// Only click actions are handled here; other actions pass through.
		/// </summary>
		private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				pbOk_OnSAM_Click(sender, e);
				// Escape comes back however the actions end, a failed step included.
				pbEsc.EnableWindow();
			}
		}
	}
}
