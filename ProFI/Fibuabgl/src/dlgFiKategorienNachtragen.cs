/*
 * Lets the user find accounting documents that have no category, either FIBU document heads or
 * KORE Plus bookings, step through them one at a time and fill in a category. pbSuchen_OnSAM_Click
 * builds extra WHERE conditions from the date range, fiscal year and periods and runs the search
 * on hSqlBelegkopf. It then sends PM_Hallo to itself; that handler fetches every matching document
 * ID into naFalscheBelegRefID and re-prepares both cursors as detail queries bound to
 * dfnBelegRefID. The navigation buttons and pbOk all load a document through dfnLfdNr's PM_Hallo
 * handler. Any update of kr_beleg sets bKoreAbgleich, so closing the dialog opens the KORE
 * reconciliation dialog.
 */
using System;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Vis;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;
using static Pelsaria.ProFI.General.Var.Statics;
using static Pelsaria.ProFI.General.Int;
using Int = Pelsaria.ProFI.Basis.Int;
using Statics = Pelsaria.ProFI.Basis.Var.Statics;

namespace Pelsaria.ProFI.Fibuabgl
{
	public partial class dlgFiKategorienNachtragen : clsGlobalDialog
	{
		/// <summary>
		/// Message and window-type numbers compared with e.ActionType in the WindowActions
		/// dispatchers below or passed to SendMessage and GetNextChild; they must match the values
		/// the runtime sends.
		/// </summary>
		private const int SAM_Close = 16;
		private const int EM_SetSel = 177;
		private const int SAM_Create = 8193;
		private const int SAM_Click = 8198;
		private const int SAM_Validate = 8204;
		private const int SAM_FetchRowDone = 8237;
		private const int SAM_CreateComplete = 8248;
		private const int UMSG_Create = 16393;
		private const int UMSG_Destroy = 16394;
		private const int PM_Hallo = 16686;
		private const int PM_ClearField = 16704;
		private const int PM_Waehrung = 16719;
		private const int TYPE_GroupBox = 256;
		private const int TYPE_BkgdText = 2048;

		/// <summary>
		/// Used first as the search cursor over matching document IDs, then re-prepared in
		/// pbSuchen_OnPM_Hallo as the head detail query, so a search must finish fetching before
		/// the detail statements replace it.
		/// </summary>
		public SalSqlHandle hSqlBelegkopf = SalSqlHandle.Null;    // der Belegkopf
		public SalSqlHandle hSqlBelegzeile = SalSqlHandle.Null;   // die Belegzeile
		/// <summary>
		/// Extra WHERE conditions for the search query, rebuilt on every search; it is set to null
		/// when neither date bound is filled, and the fiscal-year clause may still be appended
		/// afterwards.
		/// </summary>
		public SalString sFalscheBuchungen = "";
		/// <summary>
		/// Filled from index 1 upward, so the 1-based position shown in dfnLfdNr is used directly
		/// as the array index.
		/// </summary>
		public SalArray<SalNumber> naFalscheBelegRefID = new SalArray<SalNumber>();    // Array für die fehlerhaften Buchungen
		/// <summary>
		/// nBelegRefID is the INTO target of the search query; nWelcheBuchungen holds the selected
		/// list index of cmbWelcheBuchungen (0 FIBU, 1 KORE Plus); nX is the loop counter for the
		/// period list.
		/// </summary>
		public SalNumber nBelegRefID = 0, nWelcheBuchungen = 0, nX = 0;
		/// <summary>
		/// bSucheFortsetzen is 1 only while a search runs and is cleared by pbEsc after the user
		/// confirms the abort; bKoreAbgleich becomes 1 after any successful kr_beleg update and is
		/// never reset.
		/// </summary>
		public SalNumber bSucheFortsetzen = 0, bKoreAbgleich = 0;
		/// <summary>
		/// Shared scratch date: the lowest bookable date in validation and search, and the output
		/// of FiPeriode_Datum in the document loader.
		/// </summary>
		public SalDateTime dtVergleich = SalDateTime.Null;
		/// <summary>
		/// Handle supplied by the caller; every category update and its commit run on it, and it is
		/// passed on to dlgKoreAbgleich.
		/// </summary>
		public SalSqlHandle hPar_SqlAbgleich;
		/// <summary>
		/// Registers this instance in App.Statics; Dispose clears that entry only if it still
		/// points to this dialog.
		/// </summary>
		public dlgFiKategorienNachtragen(SalSqlHandle hPar_SqlAbgleich)
		{
			App.Statics.dlgFiKategorienNachtragen = this;
			this.hPar_SqlAbgleich = hPar_SqlAbgleich;
			InitializeComponent();
		}
		/// <summary>
		/// Creates a new dialog on the caller's handle and returns the result of ShowDialog.
		/// </summary>
		public static SalNumber ModalDialog(System.Windows.Forms.Control owner, SalSqlHandle hPar_SqlAbgleich)
		{
			SalNumber functionReturnValue =  new dlgFiKategorienNachtragen(hPar_SqlAbgleich).ShowDialog(owner);
			return functionReturnValue;
		}
		
		public static dlgFiKategorienNachtragen FromHandle(SalWindowHandle handle)
		{
			return (dlgFiKategorienNachtragen) SalWindow.FromHandle(handle, typeof(dlgFiKategorienNachtragen));
		}

		/// <summary>
		/// Empties all display fields, the search counter, the position and the line table and
		/// disables pbOk; it runs when the booking type changes and when a search finds nothing.
		/// </summary>
		public SalNumber InitDialog()
		{
			using (new SalContext(this))
			{
				//Löschen der Datenfelder
				dfnFehlerhafteBuchungen.Number = Sys.NUMBER_Null;
				dfnLfdNr.Number = Sys.NUMBER_Null;
				Sal.ClearField(dfnBelegRefID);
				Sal.ClearField(dfsBuchArt);
				Sal.ClearField(dfdBuchdatum);
				Sal.ClearField(dfdBelegdatum);
				Sal.ClearField(dfnPeriode);
				Sal.ClearField(dfnJahr);
				Sal.ClearField(dfsUrbelegID);
				Sal.ClearField(dfsBuchtext);
				Sal.ClearField(dfnBetrag);
				Sal.ClearField(dfnEuroBetrag);
				ctBuchung.ResetTable();
				Sal.ClearField(cmbKategorie);
				//Erfassen nicht zulässig
				pbOk.DisableWindow();
			}
			return 0;
		} //InitDialog

		/// <summary>
		/// Fills the head fields with "N/A" when a position has no document ID or the head row
		/// cannot be fetched; dfnJahr is cleared instead.
		/// </summary>
		public SalNumber InitAnzBeleg()
		{
			using (new SalContext(this))
			{
				//Löschen der restlichen Daten
				dfsBuchArt.Text = "N/A";
				Sal.SetWindowText(dfdBuchdatum, "N/A");
				Sal.SetWindowText(dfdBelegdatum, "N/A");
				Sal.SetWindowText(dfnPeriode, "N/A");
				Sal.ClearField(dfnJahr);
				dfsUrbelegID.Text = "N/A";
				dfsBuchtext.Text = "N/A";
				Sal.SetWindowText(dfnBetrag, "N/A");
				Sal.SetWindowText(dfnEuroBetrag, "N/A");
			}
			return 0;
		}

		/// <summary>
		/// Returns 1 without checking when the date is null or the company has fixed periods.
		/// Otherwise the date must not lie before the lowest bookable date for the selected booking
		/// type; callers treat a false result as a rejection and clear the field.
		/// </summary>
		public SalNumber ValidateBelegdat(SalDateTime dtBeleg)
		{
			using (new SalContext(this))
			{
				//Datum darf nicht vor den bebuchbaren Perioden liegen !
				if (dtBeleg && !Statics.gbFirmaPeriodenBestimmt)
				{
					if (nWelcheBuchungen == 0) //FIBU-Buchungen
						dtVergleich = Statics.gdtBebuchbarePeriodeVon;
					else //KORE Plus-Buchungen
						dtVergleich = gdtKore_LetzteKalk + 1; //Letzter Kalkulationsstichtag + 1 Tag
					// Example: in KORE Plus mode with a last calculation date D, only dates from D
					// + 1 day onward pass.
					if (dtBeleg < dtVergleich)
						return Int.MessageCancel(Int.NLSTranslate("Das Datum liegt vor den bebuchbaren Perioden."));
				}
				return 1;
			}
		} //ValidateBelegdat

		private void dlgFiKategorienNachtragen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case UMSG_Create:
					dlgFiKategorienNachtragen_OnUMSG_Create(sender, e);
					break;
				case SAM_CreateComplete:
					dlgFiKategorienNachtragen_OnSAM_CreateComplete(sender, e);
					break;
				case SAM_Close:
					dlgFiKategorienNachtragen_OnSAM_Close(sender, e);
					break;
				case UMSG_Destroy:
					dlgFiKategorienNachtragen_OnUMSG_Destroy(sender, e);
					break;
			}
		}

		private void dlgFiKategorienNachtragen_OnUMSG_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			CenterWindow();

			// Both cursors are opened when the dialog is created and closed in OnUMSG_Destroy; the
			// flag for the line cursor depends on the configured database brand.
			Int.SqlConnectAndPreserve(ref hSqlBelegkopf, 1);
			Int.SqlConnectAndPreserve(ref hSqlBelegzeile, (SalNumber) ((Statics.gnDatabaseBrand == 8) ? 1 : 0));
		}

		private void dlgFiKategorienNachtragen_OnSAM_CreateComplete(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			// Presets the date range to the company's current period.
			dfdBelegdatVon.InitDate(Statics.gdtFirmaAktuellePeriodeVon);
			dfdBelegdatBis.InitDate(Statics.gdtFirmaAktuellePeriodeBis);
			// EM_SetSel with 0 and -1 selects the whole text of the From field so that typing
			// replaces it.
			dfdBelegdatVon.SendMessage(EM_SetSel, 0, -1);

			Sal.WaitCursor(false);
		}

		private void dlgFiKategorienNachtragen_OnSAM_Close(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			// Set only after a kr_beleg update, so the reconciliation dialog opens only when KORE
			// data were changed in this session; it runs on the caller's handle.
			if (bKoreAbgleich)
			{
				Int.MessageInfo(Int.NLSStrReplaceX(Int.NLSTranslate("!!! WICHTIGER HINWEIS: Im Folgenden wird der Dialog für den Saldenabgleich der Kostenrechnung geöffnet.\r\n\r\nBitte führen Sie jetzt unbedingt den Abgleich der Periodensalden für den Buchungsparameter '##1' für diejenigen Geschäftsjahre durch, für die Sie soeben die Kategorien nachgetragen haben.\r\n\r\nDies ist erforderlich, damit der Datenbestand in der Kostenrechnung wieder konsistent ist !!!"), gsaKore_BuchParam[(int)gbKore_Kategorie]));
				dlgKoreAbgleich.ModalDialog(this, hPar_SqlAbgleich, 0, "");
			}
		}

		private void dlgFiKategorienNachtragen_OnUMSG_Destroy(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			// Each cursor is disconnected only if it holds a connection.
			Sal.WaitCursor(true);
			if(hSqlBelegkopf) hSqlBelegkopf.Disconnect();
			if(hSqlBelegzeile) hSqlBelegzeile.Disconnect();
		}

		private void dfdBelegdatVon_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == SAM_Validate)
			{
				dfdBelegdatVon_OnSAM_Validate(sender, e);
			}
		}

		/// <summary>
		/// The field's class validation runs first; only if it accepts the entry is the
		/// bookable-period rule checked, and a rejected date is cleared and validation returns 0.
		/// </summary>
		private void dfdBelegdatVon_OnSAM_Validate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			// Feldspez.-Validate
			if (Sal.SendClassMessage(SAM_Validate, Sys.wParam, Sys.lParam))
			{
				if (ValidateBelegdat(dfdBelegdatVon.DateTime))
				{
					e.Return = 1; return;
				}
				else
				{
					dfdBelegdatVon.Clear();
				}
			}
			e.Return = 0; return;
		}

		private void dfdBelegdatBis_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == SAM_Validate)
			{
				dfdBelegdatBis_OnSAM_Validate(sender, e);
			}
		}

		/// <summary>
		/// Same two-step validation as the From date, applied to the To date.
		/// </summary>
		private void dfdBelegdatBis_OnSAM_Validate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			// Feldspez.-Validate
			if (Sal.SendClassMessage(SAM_Validate, Sys.wParam, Sys.lParam))
			{
				if (ValidateBelegdat(dfdBelegdatBis.DateTime))
				{
					e.Return = 1; return;
				}
				else
				{
					dfdBelegdatBis.Clear();
				}
			}
			e.Return = 0; return;
		}

		private void cmbGeJahr_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == SAM_Create)
			{
				cmbGeJahr_OnSAM_Create(sender, e);
			}
		}

		/// <summary>
		/// Sys.wParam selects the first fiscal year: 0 uses the first bookable FIBU period, any
		/// other value uses the day after the last KORE calculation. cmbWelcheBuchungen_OnSAM_Click
		/// resends this message with nWelcheBuchungen to rebuild the year list after a type change.
		/// </summary>
		private void cmbGeJahr_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			if (Statics.gbFirmaPeriodenBestimmt) // Perioden
			{
				if (Sys.wParam == 0) //FIBU-Buchungen
					cmbGeJahr.i_Periode.nErstesGeJahr = Int.GlobalErmJahr(Statics.gdtBebuchbarePeriodeVon);
				else //KORE Plus-Buchungen
					cmbGeJahr.i_Periode.nErstesGeJahr = Int.GlobalErmJahr(gdtKore_LetzteKalk + 1);
				// The last selectable year is the year in which the current fiscal year begins.
				cmbGeJahr.i_Periode.nLetztesGeJahr = Statics.gdtGeschäftsjahresbeginn.Year();
				cmbGeJahr.Init();
			}
			else
			{
				// Without fixed periods the year combo and its label are hidden and only the date
				// range filters the search.
				cmbGeJahr.HideWindowAndLabel();
			}
		}

		private void cmbWelcheBuchungen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM_Create:
					cmbWelcheBuchungen_OnSAM_Create(sender, e);
					break;
				case SAM_Click:
					cmbWelcheBuchungen_OnSAM_Click(sender, e);
					break;
			}
		}

		/// <summary>
		/// FIBU always gets list index 0, which matches the initial nWelcheBuchungen of 0.
		/// </summary>
		private void cmbWelcheBuchungen_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			cmbWelcheBuchungen.AddListItem(Int.NLSTranslate("FIBU-Buchungen"));
			nWelcheBuchungen = 0;
			cmbWelcheBuchungen.SetListSelectedIndex(0);
			// The KORE Plus entry, at index 1, is added only when both KORE conditions hold;
			// otherwise the combo is disabled and hidden, so the dialog only searches FIBU
			// documents.
			if (Statics.gbFirmaMitKore == 257 && gbKore_Kategorie)
			{
				cmbWelcheBuchungen.AddListItem(Int.NLSTranslate("KORE Plus-Buchungen"));
			}
			else
			{
				cmbWelcheBuchungen.DisableWindow();
				cmbWelcheBuchungen.HideWindow();
				// Also hides the group-box window returned by GetNextChild from cmbGeJahr.
				cmbGeJahr.GetNextChild(TYPE_GroupBox).HideWindow();
			}
		}

		private void cmbWelcheBuchungen_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			nWelcheBuchungen = cmbWelcheBuchungen.GetListSelectedIndex();
			// No selection: the selection is reset and the method stops before anything is
			// rebuilt.
			if (nWelcheBuchungen == -1)
			{
				cmbWelcheBuchungen.SetListSelectedIndex(-1);
				Sal.MessageBeep(0);
				return;
			}

			if (Statics.gbFirmaPeriodenBestimmt) // Perioden
			{
				// Rebuilds the fiscal year range, since FIBU and KORE Plus start from different
				// first years.
				cmbGeJahr.SendMessage(SAM_Create, nWelcheBuchungen, 0);
			}
			else
			{
				// Without fixed periods, the entered dates are checked again against the lower
				// bound of the new type, and any date that now fails is cleared.
				if (!ValidateBelegdat(dfdBelegdatVon.DateTime))
				{
					dfdBelegdatVon.Clear();
				}
				if (!ValidateBelegdat(dfdBelegdatBis.DateTime))
				{
					dfdBelegdatBis.Clear();
				}
			}

			// Clears the previous document and results, because they belong to the other booking
			// type.
			InitDialog();
			if (nWelcheBuchungen == 0) // FIBU-Buchungen
			{
				dfsBuchArt.ShowWindowAndLabel();
				dfdBuchdatum.ShowWindowAndLabel();
				dfsUrbelegID.ShowWindowAndLabel();
				dfsBuchtext.ShowWindowAndLabel();
				dfnBetrag.ShowWindowAndLabel();
				// The euro amount is shown only for a company that is an EWS participant and does
				// not keep its books in EUR, the same rule used when the field is created.
				if (Int.GlobalFirmaIsEWSTeilnehmer() && Statics.gsFirmaWährung != "EUR")
				{
					dfnEuroBetrag.ShowWindowAndLabel();
					ctBuchung.cnEuroBetrag.ShowWindow();
				}
				// Resets the amount column to the general decimal format, because loading a KORE
				// document sends PM_Waehrung to this column.
				ctBuchung.cnBetrag.SetFormat(Statics.gsDecimalFormat);
				ctBuchung.csKennung.ShowWindow();
				ctBuchung.csSollHabenKz.ShowWindow();
				ctBuchung.cnSollKonto.ShowWindow();
				ctBuchung.cnHabenKonto.ShowWindow();
				ctBuchung.csBuchtext.ShowWindow();
				ctBuchung.cnLfdNr.HideWindow();
				ctBuchung.cnKonto.HideWindow();
				ctBuchung.cnMenge.HideWindow();
				ctBuchung.csEinheit.HideWindow();
				ctBuchung.cnFix.HideWindow();
				ctBuchung.csKSt.HideWindow();
				ctBuchung.csKoTr1.HideWindow();
				ctBuchung.csKoTr2.HideWindow();
				ctBuchung.csKoTr3.HideWindow();
				ctBuchung.csKoTr4.HideWindow();
				ctBuchung.csKoTr5.HideWindow();
				ctBuchung.cdGebucht.HideWindow();
			}
			else // KORE Plus-Buchungen
			{
				// The KORE transfer checkbox only applies to FIBU documents, so it is hidden in
				// KORE Plus mode.
				Sal.HideWindow(cbMitKoreAbgleich);
				dfsBuchArt.HideWindowAndLabel();
				dfdBuchdatum.HideWindowAndLabel();
				if (!gbKore_MitBeleg) //ohne Belegnummer
					dfsUrbelegID.HideWindowAndLabel();
				dfsBuchtext.HideWindowAndLabel();
				dfnBetrag.HideWindowAndLabel();
				// Hidden here only under the same condition, because otherwise the euro field and
				// column were never shown.
				if (Int.GlobalFirmaIsEWSTeilnehmer() && Statics.gsFirmaWährung != "EUR")
				{
					dfnEuroBetrag.HideWindowAndLabel();
					ctBuchung.cnEuroBetrag.HideWindow();
				}
				ctBuchung.csKennung.HideWindow();
				ctBuchung.csSollHabenKz.HideWindow();
				ctBuchung.cnSollKonto.HideWindow();
				ctBuchung.cnHabenKonto.HideWindow();

				if (!gbKore_MitText) //ohne Buchungstext
					ctBuchung.csBuchtext.HideWindow();
				ctBuchung.cnLfdNr.ShowWindow();
				ctBuchung.cnKonto.ShowWindow();
				if (gbKore_MitMenge) //mit Menge
				{
					ctBuchung.cnMenge.ShowWindow();
					ctBuchung.csEinheit.ShowWindow();
				}
				// The fix column is shown only when gbKore_MitFix is not set.
				if (!gbKore_MitFix) //ungleich fix
					ctBuchung.cnFix.ShowWindow();
				ctBuchung.csKSt.ShowWindow();
				// Each cost-object column appears only if its booking parameter has a name; the
				// column titles come from the same array when the table is created.
				if (gsaKore_BuchParam[1] != Statics.KORE_BuchParam_Leerstring)
					ctBuchung.csKoTr1.ShowWindow();
				if (gsaKore_BuchParam[2] != Statics.KORE_BuchParam_Leerstring)
					ctBuchung.csKoTr2.ShowWindow();
				if (gsaKore_BuchParam[3] != Statics.KORE_BuchParam_Leerstring)
					ctBuchung.csKoTr3.ShowWindow();
				if (gsaKore_BuchParam[4] != Statics.KORE_BuchParam_Leerstring)
					ctBuchung.csKoTr4.ShowWindow();
				if (gsaKore_BuchParam[5] != Statics.KORE_BuchParam_Leerstring)
					ctBuchung.csKoTr5.ShowWindow();
				ctBuchung.cdGebucht.ShowWindow();
			}
		}

		private void dfnBetrag_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == SAM_Create)
			{
				dfnBetrag_OnSAM_Create(sender, e);
			}
		}

		/// <summary>
		/// Sets the company currency format before passing creation on to the class handler, so the
		/// class handler sees the new format.
		/// </summary>
		private void dfnBetrag_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			dfnBetrag.i_Geldbetrag.SetWährungsformat(Statics.gsFirmaWährungsformat);
			Sal.SendClassMessage(SAM_Create, 1, 0);
		}

		private void dfnEuroBetrag_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == SAM_Create)
			{
				dfnEuroBetrag_OnSAM_Create(sender, e);
			}
		}

		private void dfnEuroBetrag_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			// Hidden for companies that are not EWS participants or that keep their books in EUR;
			// otherwise it gets the euro format.
			if (!Int.GlobalFirmaIsEWSTeilnehmer() || Statics.gsFirmaWährung == "EUR")
			{
				dfnEuroBetrag.HideWindowAndLabel();
			}
			else
			{
				dfnEuroBetrag.i_Geldbetrag.SetWährungsformat(Statics.gsFirmaEuroformat);
				Sal.SendClassMessage(SAM_Create, 1, 0);
			}
		}

		private void ctBuchung_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == SAM_FetchRowDone)
			{
				ctBuchung_OnSAM_FetchRowDone(sender, e);
			}
		}

		/// <summary>
		/// For FIBU lines, splits the fetched account into the debit or credit column by the S/H
		/// flag. Example: flag "S" with account 4000 gives debit 4000 and an empty credit; any
		/// other flag fills both columns. KORE rows are left as fetched.
		/// </summary>
		private void ctBuchung_OnSAM_FetchRowDone(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			if (nWelcheBuchungen == 0) //FIBU-Buchungen
			{
				if (ctBuchung.csSollHabenKz.Text == "S")
				{
					ctBuchung.cnSollKonto.Number  = ctBuchung.cnKonto.Number;
					ctBuchung.cnHabenKonto.Number = Sys.NUMBER_Null;
				}
				else if (ctBuchung.csSollHabenKz.Text == "H")
				{
					ctBuchung.cnSollKonto.Number  = Sys.NUMBER_Null;
					ctBuchung.cnHabenKonto.Number = ctBuchung.cnKonto.Number;
				}
				else //Umsatzkonto
				{
					ctBuchung.cnSollKonto.Number  = ctBuchung.cnKonto.Number;
					ctBuchung.cnHabenKonto.Number = ctBuchung.cnKonto.Number;
				}
			}
		}

		private void dfnFehlerhafteBuchungen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == SAM_Create)
			{
				dfnFehlerhafteBuchungen_OnSAM_Create(sender, e);
			}
		}

		private void dfnFehlerhafteBuchungen_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			// The counter is output only; its format string appends the message text to the
			// number.
			dfnFehlerhafteBuchungen.DisableWindow(); //nur zur Ausgabe
		}

		private void cmbKategorie_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM_Create:
					cmbKategorie_OnSAM_Create(sender, e);
					break;
				case PM_ClearField:
					cmbKategorie_OnPM_ClearField(sender, e);
					break;
			}
		}

		private void cmbKategorie_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			// The class creation runs first; afterwards, if the category is mandatory, the
			// background text next to the counter field is recolored.
			Sal.SendClassMessage(SAM_Create, Sys.wParam, Sys.lParam);
			if (FiEinPara.GetNumber(2) == 2) //Kategorie zwingend
				dfnFehlerhafteBuchungen.GetNextChild(TYPE_BkgdText).SetWindowColor(8, 0x800000);
		}

		private void cmbKategorie_OnPM_ClearField(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			// When the category is mandatory, clearing restores the default from parameter 2
			// instead of leaving the field empty.
			if (FiEinPara.GetNumber(2) == 2) //Kategorie zwingend
				cmbKategorie.Text = FiEinPara.saParameter2[2];
			else
				cmbKategorie.Clear();
		}

		private void cbMitKoreAbgleich_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == SAM_Create)
			{
				cbMitKoreAbgleich_OnSAM_Create(sender, e);
			}
		}

		private void cbMitKoreAbgleich_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			// Hidden from the start; only the document loader shows it, for FIBU documents that
			// also have KORE rows.
			Sal.HideWindow(cbMitKoreAbgleich);
		}

		private void pbSuchen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM_Click:
					pbSuchen_OnSAM_Click(sender, e);
					break;
				case PM_Hallo:
					pbSuchen_OnPM_Hallo(sender, e);
					break;
			}
		}

		/// <summary>
		/// Builds and runs the search, then hands fetching to PM_Hallo. While that runs,
		/// bSucheFortsetzen is 1 and the Close button reads "abbrechen", so a click asks whether to
		/// stop instead of closing.
		/// </summary>
		private void pbSuchen_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			if (cmbWelcheBuchungen.IsEmpty())
			{
				e.Return = Int.MessageCancel(Int.NLSTranslate("Bitte geben Sie an, in welchen Buchungen nach fehlenden Kategorien gesucht werden soll."));
				return;
			}
			Sal.WaitCursor(true);

			// Suche ist nun im Gange
			bSucheFortsetzen = 1;

			// The column prefix is stored first and appended a second time to form a two-sided
			// range. With only To = T the clause becomes "AND d_beleg >= lowest bookable date AND
			// d_beleg < T + 1".
			if (dfdBelegdatVon.DateTime || dfdBelegdatBis.DateTime)
			{
				if (nWelcheBuchungen == 0) //FIBU-Buchungen
				{
					sFalscheBuchungen = "\r\nAND d_beleg";
					dtVergleich = Statics.gdtBebuchbarePeriodeVon;
				}
				else //KORE Plus-Buchungen
				{
					sFalscheBuchungen = "\r\nAND d_belegdat";
					dtVergleich = gdtKore_LetzteKalk + 1; //Letzter Kalkulationsstichtag + 1 Tag
				}

				if (dfdBelegdatVon.DateTime)
				{
					if (dfdBelegdatBis.DateTime)
					{
						// Equal dates give "= D". Otherwise the earlier date is the lower bound
						// and the later date + 1 day is the exclusive upper bound, so the bounds
						// may be entered in either order and the whole last day is included. With
						// only From, there is no upper bound.
						if (dfdBelegdatVon.DateTime == dfdBelegdatBis.DateTime)
							sFalscheBuchungen += " = " + (SalString)Int.SqlFormatDate(dfdBelegdatVon.DateTime);
						else
							sFalscheBuchungen += " >= " + (SalString)Int.SqlFormatDate(Int.DateTimeMin(dfdBelegdatVon.DateTime, dfdBelegdatBis.DateTime)) + sFalscheBuchungen + " < " + (SalString)Int.SqlFormatDate(Int.DateTimeMax(dfdBelegdatVon.DateTime, dfdBelegdatBis.DateTime) + 1);
					}
					else
					{
						sFalscheBuchungen += " >= " + (SalString)Int.SqlFormatDate(dfdBelegdatVon.DateTime);
					}
				}
				else
					sFalscheBuchungen += " >= " + (SalString)Int.SqlFormatDate(dtVergleich) + sFalscheBuchungen + " < " + (SalString)Int.SqlFormatDate(dfdBelegdatBis.DateTime + 1);
			}
			else
				sFalscheBuchungen = SalString.Null;

			// With fixed periods the search is limited to the chosen fiscal year; in the first
			// selectable year, periods before the first bookable one are excluded as well.
			if (Statics.gbFirmaPeriodenBestimmt)
			{
				sFalscheBuchungen += "\r\n" + (SalString)"AND si_jahr = " + cmbGeJahr.i_Periode.nGeJahr.ToString(0);
				if (cmbGeJahr.i_Periode.nGeJahr == cmbGeJahr.i_Periode.nErstesGeJahr)
				{
					if (nWelcheBuchungen == 0) //FIBU-Buchungen
					{
						if (Statics.gdtBebuchbarePeriodeVon.Month() != Statics.gdtGeschäftsjahresbeginn.Month())
						{
							if (Statics.gbFirmaAbweichGeschäftsjahr)
							{
								// For a fiscal year that differs from the calendar year, lists the
								// start month and then, beginning at FiPeriode_GetRel of that
								// month, FiPeriode_GetAbs of each following relative period up to
								// 12. Example: a relative start of 10 adds GetAbs(11) and
								// GetAbs(12), giving three periods.
								sFalscheBuchungen += "\r\n" + (SalString)"AND si_periode IN (" + Statics.gdtBebuchbarePeriodeVon.Month().ToString(0);
								nX = FiPeriode_GetRel(Statics.gdtBebuchbarePeriodeVon.Month());
								while (nX < 12)
								{
									nX = nX + 1;
									sFalscheBuchungen += ", " + FiPeriode_GetAbs(nX).ToString(0);
								}
								sFalscheBuchungen += ")";
							}
							else
								sFalscheBuchungen += "\r\n" + (SalString)"AND si_periode >= " + Statics.gdtBebuchbarePeriodeVon.Month().ToString(0);
						}
					}
					else if ((gdtKore_LetzteKalk + 1).Month() != Statics.gdtGeschäftsjahresbeginn.Month())
					{
						// KORE rows carry a relative period, so the bound is the relative period
						// of the first day after the last calculation.
						sFalscheBuchungen += "\r\n" + (SalString)"AND si_rel_periode >= " + FiPeriode_GetRel((gdtKore_LetzteKalk + 1).Month()).ToString(0);
					}
				}
			}

			// Only heads with a positive document type, a positive amount and no category are
			// found.
			if (nWelcheBuchungen == 0) //FIBU-Buchungen
			{
				Statics.gsSqlString =
					(SalString) "SELECT i_beleg_refid\r\n" +
					"FROM fibu_belegkopf\r\n" +
					"WHERE i_firm_refid = " + Statics.gsFirmRefID + "\r\n" +
					"AND si_belegart > 0\r\n" +
					"AND dec_betrag > 0\r\n" +
					"AND c_kategorie IS NULL" +
					sFalscheBuchungen + "\r\n" +
					"INTO :nBelegRefID";
			}
			else //KORE Plus-Buchungen
			{
				// kr_beleg holds several line rows for the same document ID, so DISTINCT returns
				// each document once.
				Statics.gsSqlString =
					(SalString) "SELECT DISTINCT i_beleg_refid\r\n" +
					"FROM kr_beleg\r\n" +
					"WHERE i_firmid = " + Statics.gsFirmRefID + "\r\n" +
					"AND si_bewegart = 1\r\n" +
					"AND c_kotr" + gbKore_Kategorie.ToString(0) + " IS NULL" +
					sFalscheBuchungen + "\r\n" +
					"INTO :nBelegRefID";
			}

			// On failure the search stops before PM_Hallo runs, and no counter or document is
			// shown.
			if (!hSqlBelegkopf.PrepareAndExecute(Statics.gsSqlString))
			{
				e.Return = Int.MessageCancel(Int.NLSTranslate("Die Suche kann nicht durchgeführt werden."));
				return;
			}

			pbEsc.SetText(Int.NLSTranslate("abbr&echen"));
			// PM_Hallo fetches all results before the button text is restored and bSucheFortsetzen
			// is cleared.
			pbSuchen.SendMessage(PM_Hallo, 0, 0);
			pbEsc.SetText(Int.NLSTranslate("Schli&eßen"));

			bSucheFortsetzen = 0;
			Sal.WaitCursor(false);
		}

		private void pbSuchen_OnPM_Hallo(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			dfnFehlerhafteBuchungen.Number = Sys.NUMBER_Null;
			dfnLfdNr.Number = Sys.NUMBER_Null;
			Int.Yield(pbEsc);
			// Stops at the end of the result set or when pbEsc cleared bSucheFortsetzen;
			// Int.Yield(pbEsc) is called between fetches. Counter and position grow together, so
			// each found ID lands at index 1, 2, 3 and so on.
			while (bSucheFortsetzen && hSqlBelegkopf.FetchNext(ref Statics.gnSqlFetch))
			{
				dfnLfdNr.Number = dfnLfdNr.Number + 1;
				dfnFehlerhafteBuchungen.Number = dfnFehlerhafteBuchungen.Number + 1;
				naFalscheBelegRefID[(int) dfnFehlerhafteBuchungen.Number] = nBelegRefID;
				Int.Yield(pbEsc);
				//redraw
				dfnLfdNr.Refresh();
				dfnFehlerhafteBuchungen.Refresh();
			}

			// A null or zero counter means nothing was found.
			if (dfnFehlerhafteBuchungen.Number)
			{
				if (nWelcheBuchungen == 0) //FIBU-Buchungen
				{
					// Replaces the search statement on the same cursor with the head query; it is
					// only prepared here, and each navigation step executes it with the current
					// dfnBelegRefID.
					hSqlBelegkopf.Prepare(
						(SalString) "SELECT si_belegart, d_gebucht, d_beleg,\r\n" +
						"\tsi_periode, si_jahr, c_urbelegid,\r\n" +
						"\tc_buchtext, dec_betrag, eur_betrag,\r\n" +
						"\tc_kategorie\r\n" +
						"FROM fibu_belegkopf\r\n" +
						"WHERE i_firm_refid = " + Statics.gsFirmRefID + "\r\n" +
						"AND i_beleg_refid = :dfnBelegRefID\r\n" +
						"INTO :dfnBuchArt, :dfdBuchdatum, :dfdBelegdatum,\r\n" +
						"\t:dfnPeriode, :dfnJahr, :dfsUrbelegID,\r\n" +
						"\t:dfsBuchtext, :dfnBetrag, :dfnEuroBetrag,\r\n" +
						"\t:cmbKategorie");
					hSqlBelegzeile.Prepare(
						(SalString) "SELECT i_zeilen_refid, c_kennung, i_konto,\r\n" +
						"\tc_sollhabenkz, dec_betrag, eur_betrag,\r\n" +
						"\tc_buchtext\r\n" +
						"FROM fibu_belegzeile\r\n" +
						"WHERE i_firm_refid = " + Statics.gsFirmRefID + "\r\n" +
						"AND i_beleg_refid = :dfnBelegRefID\r\n" +
						"INTO :ctBuchung.cnZeilenRefID, :ctBuchung.csKennung, :ctBuchung.cnKonto,\r\n" +
						"\t:ctBuchung.csSollHabenKz, :ctBuchung.cnBetrag, :ctBuchung.cnEuroBetrag,\r\n" +
						"\t:ctBuchung.csBuchtext\r\n" +
						"ORDER BY i_firm_refid, i_beleg_refid, i_zeilen_refid");
				}
				else //KORE Plus-Buchungen
				{
					hSqlBelegkopf.Prepare(
						(SalString) "SELECT DISTINCT si_bewegart, d_belegdat,\r\n" +
						"\tsi_periode, si_jahr, c_urbelegid, c_kotr" + gbKore_Kategorie.ToString(0) + "\r\n" +
						"FROM kr_beleg\r\n" +
						"WHERE i_firmid = " + Statics.gsFirmRefID + "\r\n" +
						"AND i_beleg_refid = :dfnBelegRefID\r\n" +
						"INTO :dfnBuchArt, :dfdBelegdatum,\r\n" +
						"\t:dfnPeriode, :dfnJahr, :dfsUrbelegID, :cmbKategorie");
					hSqlBelegzeile.Prepare(
						(SalString) "SELECT si_zeilen_refid, si_lfd_nr, i_koartid,\r\n" +
						"\tdec_menge, c_einheit, dec_betrag, si_fix,\r\n" +
						"\tc_kostid, c_kotr1, c_kotr2,\r\n" +
						"\tc_kotr3, c_kotr4, c_kotr5,\r\n" +
						"\tc_buchtext, dt_gebucht\r\n" +
						"FROM kr_beleg\r\n" +
						"WHERE i_firmid = " + Statics.gsFirmRefID + "\r\n" +
						"AND i_beleg_refid = :dfnBelegRefID\r\n" +
						"INTO :ctBuchung.cnZeilenRefID, :ctBuchung.cnLfdNr, :ctBuchung.cnKonto,\r\n" +
						"\t:ctBuchung.cnMenge, :ctBuchung.csEinheit, :ctBuchung.cnBetrag, :ctBuchung.cnFix,\r\n" +
						"\t:ctBuchung.csKSt, :ctBuchung.csKoTr1, :ctBuchung.csKoTr2,\r\n" +
						"\t:ctBuchung.csKoTr3, :ctBuchung.csKoTr4, :ctBuchung.csKoTr5,\r\n" +
						"\t:ctBuchung.csBuchtext, :ctBuchung.cdGebucht\r\n" +
						"ORDER BY i_firmid, i_beleg_refid, si_zeilen_refid, si_lfd_nr");
				}
				// lParam 0 makes the loader show position 1.
				dfnLfdNr.SendMessage(PM_Hallo, 0, 0);
				cmbKategorie.SendMessage(PM_ClearField, 0, 0);
			}
			else
			{
				// Clears everything and then writes the "none found" text into the counter field.
				InitDialog();
				dfnFehlerhafteBuchungen.SetText(Int.NLSTranslate("KEINE fehlenden Kategorien gefunden."));
				Sal.MessageBeep(0);
			}
		}

		private void pbVorhergehende_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == SAM_Click)
			{
				pbVorhergehende_OnSAM_Click(sender, e);
			}
		}

		private void pbVorhergehende_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			// The loader shows lParam + 1, so sending Number - 2 moves back one step; at position
			// 3, lParam 1 shows 2. Position 1 or empty only beeps.
			if (dfnLfdNr.Number > 1)
				dfnLfdNr.SendMessage(PM_Hallo, 0, dfnLfdNr.Number - 2);
			else
				Sal.MessageBeep(0);
		}

		private void dfnLfdNr_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == PM_Hallo)
			{
				dfnLfdNr_OnPM_Hallo(sender, e);
			}
		}

		/// <summary>
		/// Shows the document at position lParam + 1: it executes the head query, fills the head
		/// fields, then loads the lines with Populate. pbOk is disabled at the start and enabled
		/// only after Populate succeeds, so no category can be saved for a position that failed to
		/// load.
		/// </summary>
		private void dfnLfdNr_OnPM_Hallo(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			Sal.WaitCursor(true);
			pbOk.DisableWindow();
			dfnLfdNr.Number = Sys.lParam + 1;
			dfnBelegRefID.Number = naFalscheBelegRefID[(int) dfnLfdNr.Number];
			// A position with no stored ID shows "N/A" and an empty table, then returns the result
			// of the beep.
			if (!dfnBelegRefID.Number)
			{
				InitAnzBeleg();
				ctBuchung.ResetTable();
				Sal.WaitCursor(false);
				e.Return = (SalNumber)Sal.MessageBeep(0);
				return;
			}

			if (!hSqlBelegkopf.Execute())
			{
				Sal.MessageBeep(0);
				e.Return = 0;
				return;
			}
			if (hSqlBelegkopf.FetchNext(ref Statics.gnSqlFetch))
			{
				if (nWelcheBuchungen == 0) //FIBU-Buchungen
				{
					// Maps the stored document type to its display text; types 2 and 17 share the
					// opening text, and unknown values show "N/A".
					switch ((int)dfnBuchArt.Number) //Belegart
					{
						case 1:
							dfsBuchArt.Text = Statics.BUCH_Art_Laufende_Str;
							break;
						case 2: case 17:
							dfsBuchArt.Text = Statics.BUCH_Art_Eröffnung_Str;
							break;
						case 4:
							dfsBuchArt.Text = Statics.BUCH_Art_Abschluß_Str;
							break;
						case 8:
							dfsBuchArt.Text = Statics.BUCH_Art_SteuerUmbuchung_Str;
							break;
						case 16:
							dfsBuchArt.Text = Statics.BUCH_Art_Umbuchung_Str;
							break;
						case 32:
							dfsBuchArt.Text = "ER-Differenzen";
							break;
						default:
							dfsBuchArt.Text = "N/A";
							break;
					}
					cbMitKoreAbgleich.Checked = false;
					Sal.HideWindow(cbMitKoreAbgleich);
					// The checkbox is shown and checked only if KORE and a category parameter are
					// active, the document's period date can be determined and lies after the last
					// KORE calculation, and kr_beleg holds rows for the same document ID.
					// Otherwise it stays hidden and unchecked, so pbOk updates only
					// fibu_belegkopf.
					if (Statics.gbFirmaMitKore == 257 && gbKore_Kategorie && FiPeriode_Datum(Int.GlobalErmKalenderjahr(dfnJahr.Number, dfnPeriode.Number), dfnPeriode.Number, 0, ref dtVergleich) && gdtKore_LetzteKalk < dtVergleich)
					{
						Statics.gsSqlString =
							(SalString) "SELECT DISTINCT 1 FROM kr_beleg\r\n" +
							"WHERE i_firmid = " + Statics.gsFirmRefID + "\r\n" +
							"AND i_beleg_refid = " + dfnBelegRefID.Number.ToString(0);
						if (Statics.ghSqlFind.PrepareAndExecute(Statics.gsSqlString) && Statics.ghSqlFind.FetchNext(ref Statics.gnSqlFetch))
						{
							cbMitKoreAbgleich.Checked = true;
							Sal.ShowWindow(cbMitKoreAbgleich);
						}
					}
				}
				else //KORE Plus-Buchungen
				{
					// wParam is 1 when the document's year lies before the year derived from
					// gdtFirmaInEuro, otherwise 0.
					ctBuchung.cnBetrag.SendMessage(PM_Waehrung, (dfnJahr.Number < Int.GlobalErmJahr(Statics.gdtFirmaInEuro)) ? 1 : 0, 0);
				}
				if (ctBuchung.Populate(hSqlBelegzeile, "", 1))
				{
					pbOk.EnableWindow();
				}
			}
			else
			{
				InitAnzBeleg();
			}
			Sal.WaitCursor(false);
		}

		private void pbNachfolgende_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == SAM_Click)
			{
				pbNachfolgende_OnSAM_Click(sender, e);
			}
		}

		private void pbNachfolgende_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			// Sending the current number shows the next position; at the last found entry it only
			// beeps.
			if (dfnLfdNr.Number < dfnFehlerhafteBuchungen.Number)
				dfnLfdNr.SendMessage(PM_Hallo, 0, dfnLfdNr.Number);
			else
				Sal.MessageBeep(0);
		}

		private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM_Create:
					pbOk_OnSAM_Create(sender, e);
					break;
				case SAM_Click:
					pbOk_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbOk_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			// Saving stays disabled until a document has been loaded.
			pbOk.DisableWindow();
		}

		private void pbOk_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			Sal.WaitCursor(true);

			// A mandatory category cannot be saved empty: the default is put back into the field
			// and saving is cancelled.
			if (cmbKategorie.Text == "" && FiEinPara.GetNumber(2) == 2) //Kategorie zwingend
			{
				cmbKategorie.Text = FiEinPara.saParameter2[2];
				e.Return = Int.MessageCancel(Int.NLSTranslate("Die Kategorie muss angegeben werden."));
				return;
			}

			if (nWelcheBuchungen == 0) //FIBU-Buchungen
			{
				Statics.gsSqlString =
					(SalString) "UPDATE fibu_belegkopf\r\n" +
					"SET c_kategorie = " + Int.SqlFormatNullString(cmbKategorie.Text) + "\r\n" +
					"WHERE i_firm_refid = " + Statics.gsFirmRefID + "\r\n" +
					"AND i_beleg_refid = " + dfnBelegRefID.Number.ToString(0);
				if (!hPar_SqlAbgleich.PrepareAndExecute(Statics.gsSqlString))
				{
					cmbKategorie.Clear();
					e.Return = Int.MessageCancel(Int.NLSTranslate("Die Kategorie konnte nicht nachgetragen werden."));
					return;
				}
			}
			// KORE Plus documents and FIBU documents with the checkbox checked also get the
			// category in the parameter column of kr_beleg, and bKoreAbgleich is set.
			if (nWelcheBuchungen == 1 || cbMitKoreAbgleich.Checked)
			{
				Statics.gsSqlString =
					(SalString) "UPDATE kr_beleg\r\n" +
					"SET c_kotr" + gbKore_Kategorie.ToString(0) + " = " + Int.SqlFormatNullString(cmbKategorie.Text) + "\r\n" +
					"WHERE i_firmid = " + Statics.gsFirmRefID + "\r\n" +
					"AND i_beleg_refid = " + dfnBelegRefID.Number.ToString(0);
				if (!hPar_SqlAbgleich.PrepareAndExecute(Statics.gsSqlString))
				{
					cmbKategorie.Clear();
					e.Return = Int.MessageCancel(Int.NLSTranslate("Die Kategorie konnte nicht nachgetragen werden."));
					return;
				}
				bKoreAbgleich = 1;
			}
			// Commits all updates together, on the caller's handle.
			Int.GlobalSqlCommit(hPar_SqlAbgleich);

			// Sends Number - 1 so the loader shows the same position again, now with the saved
			// category.
			dfnLfdNr.SendMessage(PM_Hallo, 0, dfnLfdNr.Number - 1);
			Sal.WaitCursor(false);
		}

		private void pbEsc_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == SAM_Click)
			{
				pbEsc_OnSAM_Click(sender, e);
			}
		}

		private void pbEsc_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			
			// During a running search, Esc only asks whether to stop; if the user declines, the
			// wait cursor comes back because the fetch loop continues.
			if (bSucheFortsetzen)
			{
				if (Int.GlobalFrage(Int.NLSTranslate("Soll die Suche nach fehlenden Kategorien abgebrochen werden?")))
				{
					bSucheFortsetzen = 0;
				}
				else
				{
					Sal.WaitCursor(true);
				}
			}
			else
			{
				// Outside a search, Esc closes the dialog via SAM_Close, which may first open the
				// KORE reconciliation dialog.
				SendMessage(SAM_Close, 0, 0);
			}
		}
	}
}
