/*
 * Runs the euro-value actions ticked in the dialog's list when OK is clicked. It collects the
 * selected item numbers, then stops unless there is at least one selection, the client passes the
 * single-user check, and the user confirms, with an extra question when item 17 (overwrite
 * existing euro values) is selected. It then builds SQL filter fragments from the date fields and
 * the fiscal-year combo and passes them to a helper for each selected item. The items run in a
 * fixed numeric order, whatever order they were picked in, and every early exit sets e.Return to
 * false.
 */
namespace Pelsaria.ProFI.Fibuabgl;

using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using System;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;

public partial class dlgEuFehlendeEuroWerte : clsGlobalDialog
{
	private void pbOk_OnSAM_Click(object sender, WindowActionsEventArgs e)
	{
		e.Handled = true;
		// Both collections are emptied first; SetUpperBound(1, -1) leaves the array with no
		// elements, so item numbers from an earlier click cannot remain.
		Ausgewählt.Clear();
		naAusgewählt.SetUpperBound(1, -1);
		lbAuswahl.GetListSelectedItems(naAusgewählt);
		nIndex = 0;
		// The loop stops at the first element that tests false, so the end of the filled array and
		// any zero item number both end the collection.
		while ((bool)naAusgewählt[(int)nIndex])
		{
			Ausgewählt.Add(naAusgewählt[(int)nIndex]);
			nIndex += 1;
		}
		if (!Ausgewählt.ItemCount())
		{
			General.Int.FiBeep(Basis.Int.NLSTranslate("Bitte wählen Sie eine Aktion aus."));
			e.Return = false;
			return;
		}
		// The check is made against the global connection under the key "Euro" before any data is
		// changed.
		if (!Int.__SingleUser(Basis.Var.Statics.ghSqlGlobal, "Euro"))
		{
			General.Int.FiBeep(Basis.Int.NLSTranslate("Eine Aktion kann nur erfolgen, wenn im gleichen Mandanten keine anderen Benutzer angemeldet sind und außer dem Abgleich kein anderes Modul geöffnet ist."));
			e.Return = false;
			return;
		}
		if ((bool)Ausgewählt.Exists(17) && !General.Int.FiFrage(Basis.Int.NLSTranslate("Das Überschrieben der Eurowerte ändert bestehende Daten ab. Sind Sie sich sicher, dass Sie die bestehenden Eurowerte überschreiben möchten?")))
		{
			e.Return = false;
			return;
		}
		if (General.Int.FiFrage(Basis.Int.NLSTranslate("Möchten Sie die Aktionen durchführen?")))
		{
			Sal.WaitCursor(true);
		}
		else
		{
			e.Return = false;
			return;
		}
		// Escape stays disabled while the actions run; pbOk_WindowActions enables it again
		// however they end.
		pbEsc.DisableWindow();
		sEinschränkung = "";
		sOpEinschränkung = "";
		// If the From date is later than the To date, To is set to From, so the range becomes that
		// single day.
		if ((bool)dfdDatumVon.DateTime && (bool)dfdDatumBis.DateTime && dfdDatumVon.DateTime > dfdDatumBis.DateTime)
		{
			dfdDatumBis.DateTime = dfdDatumVon.DateTime;
		}
		dtVon = Basis.Var.Statics.FIEU_dtEuroStart;
		dtBis = SalDateTime.Null;
		if ((bool)dfdDatumVon.DateTime)
		{
			dtVon = dfdDatumVon.DateTime;
		}
		else
		{
			dtVon = Basis.Var.Statics.FIEU_dtEuroStart;
		}
		if ((bool)dfdDatumBis.DateTime)
		{
			// dtBis is set only when To is on or after dtVon. When To is empty, dtBis stays null.
			if (dfdDatumBis.DateTime > dtVon || dfdDatumBis.DateTime == dtVon)
			{
				dtBis = dfdDatumBis.DateTime;
			}
		}
		// With both dates set to the same day, the filter is "= day". With different days it is
		// "BETWEEN from AND to". With only To given, dtVon is the euro start date, so the range
		// runs from that start up to To.
		if ((bool)dtBis)
		{
			if (dtBis == dtVon)
			{
				sDatumEinschränkung = " = " + Basis.Int.SqlFormatDate(dtVon) + " ";
			}
			else
			{
				sDatumEinschränkung = " BETWEEN " + Basis.Int.SqlFormatDate(dtVon) + " AND  " + Basis.Int.SqlFormatDate(dtBis) + " ";
			}
		}
		else if ((bool)dfdDatumVon.DateTime)
		{
			// Only From is given, so "greater than the day before From" includes From itself and
			// everything after it.
			sDatumEinschränkung = " > " + Basis.Int.SqlFormatDate(dtVon - 1) + " ";
		}
		else
		{
			sDatumEinschränkung = "";
		}
		// A single chosen year is checked against the year of the last closing. For example, if
		// the last closing falls in year N, choosing year N or any earlier year asks for
		// confirmation first.
		if (cmbGeschäftsjahr.Text != sGesamtGJahre)
		{
			if (((SalString)cmbGeschäftsjahr.Text).ToNumber() <= Basis.Int.GlobalErmJahr(Basis.Var.Statics.gdtFirmaLetzterAbschluß))
			{
				General.Int.FiBeep(Basis.Int.NLSTranslate("Das gewählte Geschäftsjahr ist schon abgeschlossen."));
				if (!General.Int.FiFrage(Basis.Int.NLSTranslate("Möchten Sie dennoch die  Eurowerte ermitteln lassen?")))
				{
					e.Return = false;
					return;
				}
			}
			// sOpEinschränkung repeats the same conditions with the fibu_belegzeile table prefix;
			// only OpVerrechnung receives that variant.
			sEinschränkung = " AND si_jahr = " + Basis.Int.SqlFormatNumber(((SalString)cmbGeschäftsjahr.Text).ToNumber(), 0);
			sOpEinschränkung = " AND fibu_belegzeile.si_jahr = " + Basis.Int.SqlFormatNumber(((SalString)cmbGeschäftsjahr.Text).ToNumber(), 0);
		}
		else
		{
			if (nErstesGJahr <= Basis.Int.GlobalErmJahr(Basis.Var.Statics.gdtFirmaLetzterAbschluß))
			{
				General.Int.FiBeep(Basis.Int.NLSTranslate("Das erste Geschäftsjahr ist schon abgeschlossen."));
				if (!General.Int.FiFrage(Basis.Int.NLSTranslate("Möchten Sie dennoch die  Eurowerte ermitteln lassen?")))
				{
					e.Return = false;
					return;
				}
			}
			// With all years selected, the filter covers every year above 1998 up to and including
			// nLetztesGJahr.
			sEinschränkung = " AND si_jahr > 1998 AND si_jahr < " + Basis.Int.SqlFormatNumber(nLetztesGJahr + 1, 0);
			sOpEinschränkung = " AND fibu_belegzeile.si_jahr > 1998 AND fibu_belegzeile.si_jahr < " + Basis.Int.SqlFormatNumber(nLetztesGJahr + 1, 0);
		}
		// The date condition is appended to both year filters, so every helper below that takes a
		// filter sees the same year-and-date restriction.
		if ((bool)sDatumEinschränkung)
		{
			sEinschränkung = sEinschränkung + " AND d_beleg " + sDatumEinschränkung;
			sOpEinschränkung = sOpEinschränkung + " AND fibu_belegzeile.d_beleg " + sDatumEinschränkung;
		}
		// Without item 17, the filter also restricts the helper to rows whose eur_betrag is 0 or
		// NULL, so existing euro amounts are left alone.
		if ((bool)Ausgewählt.Exists(1))
		{
			if ((bool)Ausgewählt.Exists(17))
			{
				EuroInBK(Basis.Var.Statics.ghSqlGlobal, Basis.Var.Statics.ghSqlFind, sEinschränkung);
			}
			else
			{
				EuroInBK(Basis.Var.Statics.ghSqlGlobal, Basis.Var.Statics.ghSqlFind, sEinschränkung + " AND ( eur_betrag = 0 OR eur_betrag IS NULL ) ");
			}
		}
		if ((bool)Ausgewählt.Exists(2))
		{
			if ((bool)Ausgewählt.Exists(17))
			{
				EuroInBZ(Basis.Var.Statics.ghSqlGlobal, Basis.Var.Statics.ghSqlFind, sEinschränkung);
			}
			else
			{
				EuroInBZ(Basis.Var.Statics.ghSqlGlobal, Basis.Var.Statics.ghSqlFind, sEinschränkung + " AND ( eur_betrag = 0 OR eur_betrag IS NULL ) ");
			}
		}
		if ((bool)Ausgewählt.Exists(3))
		{
			if ((bool)Ausgewählt.Exists(17))
			{
				// When overwriting, OpVerrechnung runs with flag 1 before EuroERZeile and with
				// flag 0 after it, so the order of these three calls matters.
				OpVerrechnung(hSql1, hSql2, Basis.Var.Statics.ghSqlFind, sOpEinschränkung, 1);
			}
			EuroERZeile(Basis.Var.Statics.ghSqlGlobal, Basis.Var.Statics.ghSqlFind, sEinschränkung, Ausgewählt.Exists(17));
			if ((bool)Ausgewählt.Exists(17))
			{
				OpVerrechnung(hSql1, hSql2, Basis.Var.Statics.ghSqlFind, sOpEinschränkung, 0);
			}
		}
		// OPos gets only the date fragment, not the year filter. A false result ends the progress
		// notice and stops all actions that follow.
		if ((bool)Ausgewählt.Exists(5) && !OPos(5, hSql1, hSql2, hSql3, hSql4, hSql5, hSql6, sDatumEinschränkung, Ausgewählt.Exists(17)))
		{
			General.Var.Statics.FiHinweis.Ende();
			e.Return = false;
			return;
		}
		if ((bool)Ausgewählt.Exists(6) && !OPos(6, hSql1, hSql2, hSql3, hSql4, hSql5, hSql6, sDatumEinschränkung, Ausgewählt.Exists(17)))
		{
			General.Var.Statics.FiHinweis.Ende();
			e.Return = false;
			return;
		}
		if ((bool)Ausgewählt.Exists(7) && !OPos(7, hSql1, hSql2, hSql3, hSql4, hSql5, hSql6, sDatumEinschränkung, Ausgewählt.Exists(17)))
		{
			General.Var.Statics.FiHinweis.Ende();
			e.Return = false;
			return;
		}
		if ((bool)Ausgewählt.Exists(8) && !OPos(8, hSql1, hSql2, hSql3, hSql4, hSql5, hSql6, sDatumEinschränkung, Ausgewählt.Exists(17)))
		{
			General.Var.Statics.FiHinweis.Ende();
			e.Return = false;
			return;
		}
		if ((bool)Ausgewählt.Exists(9) && !OPos(9, hSql1, hSql2, hSql3, hSql4, hSql5, hSql6, sDatumEinschränkung, Ausgewählt.Exists(17)))
		{
			General.Var.Statics.FiHinweis.Ende();
			e.Return = false;
			return;
		}
		if ((bool)Ausgewählt.Exists(10) && !OPos(10, hSql1, hSql2, hSql3, hSql4, hSql5, hSql6, sDatumEinschränkung, Ausgewählt.Exists(17)))
		{
			General.Var.Statics.FiHinweis.Ende();
			e.Return = false;
			return;
		}
		// Works backwards year by year from the fiscal-year start. For each year with no document
		// lines, it removes that year's balances, periods and batches and moves the company values
		// back one year.
		if ((bool)Ausgewählt.Exists(12))
		{
			dtVon = Basis.Var.Statics.gdtGeschäftsjahresbeginn;
			while (dtVon != Basis.Var.Statics.gdtFirmaStart)
			{
				// When the year reaches the year of the current period, dtVon is set to the
				// company start date, which ends the loop without deleting anything.
				if (Basis.Int.GlobalErmJahr(dtVon) == Basis.Int.GlobalErmJahr(Basis.Var.Statics.gdtFirmaAktuellePeriodeVon))
				{
					dtVon = Basis.Var.Statics.gdtFirmaStart;
				}
				else
				{
					// The count is bound to nAnzahl through the INTO variable and is filled by the
					// following FetchNext.
					Basis.Var.Statics.gsSqlString = " SELECT COUNT(*) \r\n\tINTO\t:nAnzahl\r\n\tFROM \tfibu_belegzeile\r\n\tWHERE \ti_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" + "\tAND\tsi_jahr = " + Basis.Int.SqlFormatNumber(Basis.Int.GlobalErmJahr(dtVon), 0);
					if (!Basis.Var.Statics.ghSqlGlobal.PrepareAndExecute(Basis.Var.Statics.gsSqlString))
					{
						e.Return = false;
						return;
					}
					if (!Basis.Var.Statics.ghSqlGlobal.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
					{
						e.Return = false;
						return;
					}
					// If the year has any document lines, the loop ends, so deletion only ever
					// removes empty years that sit directly before the current fiscal year.
					if ((bool)nAnzahl)
					{
						dtVon = Basis.Var.Statics.gdtFirmaStart;
					}
					else
					{
						Basis.Var.Statics.gsSqlString = "DELETE FROM fibu_periodensaldo \r\n\tWHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + " AND si_jahr = " + Basis.Int.SqlFormatNumber(Basis.Int.GlobalErmJahr(dtVon), 0);
						if (!Basis.Var.Statics.ghSqlGlobal.PrepareAndExecute(Basis.Var.Statics.gsSqlString))
						{
							e.Return = false;
							return;
						}
						Basis.Var.Statics.gsSqlString = "DELETE FROM fibu_periode \r\n\tWHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + " AND si_jahr = " + Basis.Int.SqlFormatNumber(Basis.Int.GlobalErmJahr(dtVon), 0);
						if (!Basis.Var.Statics.ghSqlGlobal.PrepareAndExecute(Basis.Var.Statics.gsSqlString))
						{
							e.Return = false;
							return;
						}
						Basis.Var.Statics.gsSqlString = "DELETE FROM fibu_stapel \r\n\tWHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + " AND si_jahr = " + Basis.Int.SqlFormatNumber(Basis.Int.GlobalErmJahr(dtVon), 0);
						if (!Basis.Var.Statics.ghSqlGlobal.PrepareAndExecute(Basis.Var.Statics.gsSqlString))
						{
							e.Return = false;
							return;
						}
						// If the year being removed is the year the company switched to euro, and
						// that is not also the company start, the euro start date and currency are
						// cleared as well.
						if (dtVon == Basis.Var.Statics.gdtFirmaInEuro && Basis.Var.Statics.gdtFirmaInEuro != Basis.Var.Statics.gdtFirmaStart)
						{
							Basis.Var.Statics.gsSqlString = "UPDATE fibu_firmenwerte\r\n\t\tSET \tsi_jahr = " + Basis.Int.SqlFormatNumber(Basis.Int.GlobalErmJahr(dtVon) - 1, 0) + " ,  \r\n" + "\t\t\td_jahr = " + Basis.Int.SqlFormatDate((dtVon - 360).MonthBegin()) + " ,\r\n" + "\t\t\td_ineuro = " + Basis.Int.SqlFormatDate(SalDateTime.Null) + " ,\r\n" + "\t\t\tc_waehrung = " + Basis.Int.SqlFormatNullString("") + " \r\n" + "\t\tWHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID;
						}
						else
						{
							Basis.Var.Statics.gsSqlString = "UPDATE fibu_firmenwerte\r\n\t\tSET \tsi_jahr = " + Basis.Int.SqlFormatNumber(Basis.Int.GlobalErmJahr(dtVon) - 1, 0) + " ,  \r\n" + "\t\t\td_jahr = " + Basis.Int.SqlFormatDate((dtVon - 360).MonthBegin()) + " \r\n" + "\t\tWHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID;
						}
						if (!Basis.Var.Statics.ghSqlGlobal.PrepareAndExecute(Basis.Var.Statics.gsSqlString))
						{
							e.Return = false;
							return;
						}
						// Each removed year is committed separately, so a later failure leaves the
						// years already removed deleted.
						if (!Basis.Int.GlobalSqlCommit(Basis.Var.Statics.ghSqlGlobal))
						{
							e.Return = false;
							return;
						}
						// Subtracting 360 days from a year start that falls on the first of a
						// month lands in the first month of the previous year. MonthBegin then
						// gives that year's start, which becomes the next year to check.
						dtVon = (dtVon - 360).MonthBegin();
						// The global company values are reloaded and applied after each removal,
						// because the firmenwerte row was just changed.
						General.Int.FiGlobaleWerteHolen();
						General.Int.FiGlobaleWerteSetzen();
						if ((bool)Basis.Var.Statics.gbFirmaMitAnbu)
						{
							General.Int.AnbuGlobalesStartdatumSetzen();
						}
						else
						{
							General.Int.AnbuGlobalesStartdatumLeeren();
						}
					}
				}
			}
		}
		if ((bool)Ausgewählt.Exists(13))
		{
			if ((bool)Ausgewählt.Exists(17))
			{
				// Unlike the other euro helpers, EuroInStapel gets no year or date restriction,
				// only the optional zero-or-NULL condition.
				EuroInStapel(Basis.Var.Statics.ghSqlGlobal, Basis.Var.Statics.ghSqlFind, "");
			}
			else
			{
				EuroInStapel(Basis.Var.Statics.ghSqlGlobal, Basis.Var.Statics.ghSqlFind, " AND ( eur_betrag = 0 OR eur_betrag IS NULL ) ");
			}
		}
		if ((bool)Ausgewählt.Exists(14) && !GelöschteOPs(14, hSql1, hSql2, hSql3, hSql4, hSql5, hSql6, sDatumEinschränkung, Ausgewählt.Exists(17)))
		{
			General.Var.Statics.FiHinweis.Ende();
			e.Return = false;
			return;
		}
		if ((bool)Ausgewählt.Exists(15) && !GelöschteOPs(15, hSql1, hSql2, hSql3, hSql4, hSql5, hSql6, sDatumEinschränkung, Ausgewählt.Exists(17)))
		{
			General.Var.Statics.FiHinweis.Ende();
			e.Return = false;
			return;
		}
		if ((bool)Ausgewählt.Exists(18))
		{
			// bKeineMeldung is set to 1 before the balance updates.
			PerSaldo.bKeineMeldung = 1;
			if (cmbGeschäftsjahr.Text != sGesamtGJahre)
			{
				PerSaldo.Abgleich(Basis.Var.Statics.ghSqlGlobal, Basis.Var.Statics.ghSqlFind, cmbGeschäftsjahr.Text, "", SalWindowHandle.Null, (int)FI_PeriodenSaldo.FI_PERODENSALDO_I, false);
			}
			else
			{
				// With all years selected, the period balances are updated once per year from
				// nErstesGJahr through nLetztesGJahr inclusive.
				nGeJahr = nErstesGJahr;
				while (nGeJahr <= nLetztesGJahr)
				{
					PerSaldo.Abgleich(Basis.Var.Statics.ghSqlGlobal, Basis.Var.Statics.ghSqlFind, Basis.Int.SqlFormatNumber(nGeJahr, 0), "", SalWindowHandle.Null, (int)FI_PeriodenSaldo.FI_PERODENSALDO_I, false);
					nGeJahr += 1;
				}
			}
		}
		// Escape is enabled again and the success message is shown only on this path, after every
		// selected action has run.
		General.Var.Statics.FiHinweis.Ende();
		pbEsc.EnableWindow();
		General.Int.FiBeep(Basis.Int.NLSTranslate("Die Aktionen wurden erfolgreich ausgeführt."));
	}
}
