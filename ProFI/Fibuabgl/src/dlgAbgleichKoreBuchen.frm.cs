/*
 * Searches ledger lines on cost-type accounts that have no matching cost-accounting entry, lists
 * them one by one and lets the user re-enter the missing cost booking. A click on the search
 * button first runs PruefeZeitraum and then sends PM_Hallo to that button, which builds and runs
 * the search and stores each hit in three parallel arrays. It then prepares two detail queries and
 * sends PM_Hallo to dfnLfdNr, which shows the hit at a zero-based index taken from lParam. The
 * re-entry button disables the dialog and opens frmKBuchen on hSqlKorrektur; a later PM_KoBu
 * re-enables it and posts or rolls back. The flag bSucheFortsetzen, checked between Int.Yield
 * calls, lets pbEsc cancel a running search.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Basis;

namespace Pelsaria.ProFI.Fibuabgl
{
	public partial class dlgAbgleichKoreBuchen : clsDlgSpr	// Fehlende Kostenbuchungen suchen und nacherfassen
	{
		/// <summary>
		/// Cursor handed in by the caller and never disconnected here; the search prepares on it
		/// the query for all lines of the shown document, which ctBuchung.Populate then fills in.
		/// </summary>
		public SalSqlHandle hPar_SqlAbgleich;

		/// <summary>
		/// Registers the instance in App.Statics.dlgAbgleichKoreBuchen; Dispose clears that entry
		/// only while it still points to this instance.
		/// </summary>
		public dlgAbgleichKoreBuchen(SalSqlHandle hPar_SqlAbgleich)
		{
			App.Statics.dlgAbgleichKoreBuchen = this;
			this.hPar_SqlAbgleich = hPar_SqlAbgleich;
			this.InitializeComponent();
		}

		/// <summary>
		/// Returns the value given to EndDialog, which pbEsc sets to 1.
		/// </summary>
		public static SalNumber ModalDialog(Control owner, SalSqlHandle hPar_SqlAbgleich)
		{
			return new dlgAbgleichKoreBuchen(hPar_SqlAbgleich).ShowDialog(owner);
		}

		public static new dlgAbgleichKoreBuchen FromHandle(SalWindowHandle handle)
		{
			return (dlgAbgleichKoreBuchen)SalWindow.FromHandle(handle, typeof(dlgAbgleichKoreBuchen));
		}

		public SalSqlHandle hSqlBelegzeile = SalSqlHandle.Null;				// Cursor auf Belegzeilen ohne Kostenbuchung

		public SalSqlHandle hSqlRichtigeBelegzeile = SalSqlHandle.Null;		// Cursor ueber Kostenbuchungen

		/// <summary>
		/// Carries the detail query for one line, bound to dfnBelegRefID and dfnZeilenRefID,
		/// prepared once per search and executed for each shown hit.
		/// </summary>
		public SalSqlHandle hSqlHilfe = SalSqlHandle.Null;

		/// <summary>
		/// Passed to frmKBuchen and later committed or rolled back in the PM_KoBu handler.
		/// </summary>
		public SalSqlHandle hSqlKorrektur = SalSqlHandle.Null;
		/// <summary>
		/// Set to 1 only while the search button's click handler runs its synchronous PM_Hallo;
		/// pbEsc reads it to choose between cancelling the search and ending the dialog.
		/// </summary>
		public SalNumber bSucheFortsetzen = 0;								// SQL-Suche soll nach fehlenden Kostenbuchungen fortgesetzt werden

		/// <summary>
		/// The three arrays are filled in parallel from slot 1 upward by the search loop; a slot
		/// whose document id is 0 counts as already re-entered.
		/// </summary>
		public SalArray<SalNumber> naFalscheBelegRefID = new SalArray<SalNumber>();

		public SalArray<SalNumber> naFalscheZeilenRefID = new SalArray<SalNumber>();

		public SalArray<SalNumber> naKoArtNr = new SalArray<SalNumber>();
		/// <summary>
		/// Filled by FetchNext on hSqlBelegzeile through the :nBelegRefID target in the search
		/// query's INTO list.
		/// </summary>
		public SalNumber nBelegRefID = 0;									// Belegnummer der Buchung

		public SalNumber nBelegZeileRefID = 0;								// Belegzeilennummer der Buchung

		public SalNumber nKoArtNr = 0;										// KoArt der Buchung

		public SalNumber w_nBetrag = 0;										// Betrag der Buchung

		public SalNumber w_nEURBetrag = 0;									// Euro-Betrag der Buchung

		/// <summary>
		/// Set by the search fetch and again by the detail query, whose value is passed to
		/// frmKBuchen.
		/// </summary>
		public SalNumber nBuchkreis = 0;									// Buchungskreis der Buchung

		/// <summary>
		/// Filled only by the detail query on hSqlHilfe and passed on to frmKBuchen.
		/// </summary>
		public SalNumber nGegenkonto = 0;									// Gegenkonto der Buchung

		/// <summary>
		/// Shared scratch value: account picker result, first integer token of a PM_AnKrCif
		/// parameter, and the cost type passed to frmKBuchen.
		/// </summary>
		public SalNumber nHilfe = 0;

		public SalString sWährung = "";										// Buchungswährung der Buchung

		/// <summary>
		/// Second token of a PM_AnKrCif parameter; passed unchanged to frmKBuchen.
		/// </summary>
		public SalString sDummy = "";
		/// <summary>
		/// Filled by PruefeZeitraum; the search SQL reads its nGeJahr and nRelPeriode, so
		/// PruefeZeitraum must run before each search.
		/// </summary>
		public General.fcFi_dsBelegDat SuchDatVon = new General.fcFi_dsBelegDat();			// SuchDatVon (Datum in der Kostenrechnung)

		public General.fcFi_dsBelegDat SuchDatBis = new General.fcFi_dsBelegDat();			// SuchDatBis (Datum in der Kostenrechnung)
		public SalString w_sUebergabeParameter = "";

		/// <summary>
		/// Returns true when the search may run. If the range reaches into the cost-accounting
		/// period already calculated (gdtKore_LetzteKalk), the user must confirm; No returns false
		/// and the search is skipped.
		/// </summary>
		public bool PruefeZeitraum()
		{
			bool bAbgeschlossen = false;
			using(new SalContext(this))
			{
				if(Var.Statics.gbFirmaPeriodenBestimmt)
				{
					// Both structs are cleared and given only business year and absolute period;
					// nJahr, compared below, and nRelPeriode, used in the SQL, are read only after
					// Komplettiere.
					SuchDatVon.Clear();
					SuchDatBis.Clear();
					SuchDatVon.nGeJahr = cmbPeriodeVon.inJahr;
					SuchDatVon.nAbsPeriode = cmbPeriodeVon.inPeriode;
					SuchDatBis.nGeJahr = cmbPeriodeBis.inJahr;
					SuchDatBis.nAbsPeriode = cmbPeriodeBis.inPeriode;
					SuchDatVon.Komplettiere();
					SuchDatBis.Komplettiere();
					// Either bound in a year before the last calculation's year counts as closed
					// regardless of period.
					if(SuchDatVon.nJahr < Sal.DateYear(General.Var.Statics.gdtKore_LetzteKalk) || SuchDatBis.nJahr < Sal.DateYear(General.Var.Statics.gdtKore_LetzteKalk))
					{
						bAbgeschlossen = true;
					}
					else
					{
						// In the calculation's year the absolute period is compared with its
						// calendar month. Example: last calculation in March, from-period 2 gives
						// 3 >= 2, so the range counts as closed; from-period 4 does not.
						if(SuchDatVon.nJahr == Sal.DateYear(General.Var.Statics.gdtKore_LetzteKalk) && Sal.DateMonth(General.Var.Statics.gdtKore_LetzteKalk) >= SuchDatVon.nAbsPeriode)
						{
							bAbgeschlossen = true;
						}
						else
						{
							if(SuchDatBis.nJahr == Sal.DateYear(General.Var.Statics.gdtKore_LetzteKalk) && Sal.DateMonth(General.Var.Statics.gdtKore_LetzteKalk) >= SuchDatBis.nAbsPeriode)
							{
								bAbgeschlossen = true;
							}
						}
					}
				}
				else
				{
					// In date mode a bound equal to the last calculation date already counts as
					// closed.
					if(dfdKoreBuchungVon.DateTime <= General.Var.Statics.gdtKore_LetzteKalk || dfdKoreBuchungBis.DateTime <= General.Var.Statics.gdtKore_LetzteKalk)
					{
						bAbgeschlossen = true;
					}
				}
				if(bAbgeschlossen)
				{
					if(Int.MessageAsk(Int.NLSTranslate("Sie haben einen Zeitraum zur Überprüfung ausgewählt, der in der Kostenrechnung bereits (teilweise) abgeschlossen ist. Falls fehlende Kostenbuchungen gefunden werden und Sie diese nacherfassen, so werden Kostenrechnungswerte für den abgeschlossenen Zeitraum verändert. Möchten Sie trotzdem die Überprüfung vornehmen?"), Sys.MB_YesNo) == Sys.IDYES)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return true;
				}
			}
		}

		/// <summary>
		/// Shows N/A in the detail fields when the detail query finds no row; the year field is
		/// cleared instead. Always returns 0.
		/// </summary>
		public SalNumber InitAnzBeleg()
		{
			using(new SalContext(this))
			{
				dfsUrbelegID.Text = "N/A";
				dfnPeriode.SetWindowText("N/A");
				dfnJahr.ClearField();
				dfdBelegdatum.SetWindowText("N/A");
				dfdBuchungsdatum.SetWindowText("N/A");
				dfsSollHabenKz.Text = "N/A";
				dfnKonto.SetWindowText("N/A");
				dfnKoArtNr.SetWindowText("N/A");
				dfnBetrag.SetWindowText("N/A");
				dfnEuroBetrag.SetWindowText("N/A");
				dfsBuchtext.Text = "N/A";
			}
			return 0;
		}

		private void dlgAbgleichKoreBuchen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch(e.ActionType)
			{
				case Const.UMSG_Create: 
					this.dlgAbgleichKoreBuchen_OnUMSG_Create(sender, e);
					break;

				case Sys.SAM_CreateComplete:
					this.dlgAbgleichKoreBuchen_OnSAM_CreateComplete(sender, e);
					break;

				case Const.UMSG_Destroy: 
					this.dlgAbgleichKoreBuchen_OnUMSG_Destroy(sender, e);
					break;

				case 16733: // Private-Message PM_AnKrCif
					this.dlgAbgleichKoreBuchen_OnPM_AnKrCif(sender, e);
					break;

				case 17084: // Private-Message PM_KoBu
					this.dlgAbgleichKoreBuchen_OnPM_KoBu(sender, e);
					break;
			}
		}

		/// <summary>
		/// Opens the four cursors used by the dialog; the wait cursor started here is switched off
		/// in SAM_CreateComplete.
		/// </summary>
		private void dlgAbgleichKoreBuchen_OnUMSG_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(true);
			this.CenterWindow();
			w_sUebergabeParameter = SalString.Null;
			Int.SqlConnectAndPreserve(ref hSqlKorrektur, Var.Statics.gnDatabaseBrand == 8 ? 1 : 0);
			Int.SqlConnectAndPreserve(ref hSqlBelegzeile, 1);
			Int.SqlConnectAndPreserve(ref hSqlRichtigeBelegzeile, Var.Statics.gnDatabaseBrand == 8 ? 1 : 0);
			Int.SqlConnectAndPreserve(ref hSqlHilfe, 1);
		}

		/// <summary>
		/// Defaults the range to the first day of the current month through today and selects the
		/// text of the from-date.
		/// </summary>
		private void dlgAbgleichKoreBuchen_OnSAM_CreateComplete(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			dfdKoreBuchungVon.InitDate(SalDateTime.Current.MonthBegin());
			dfdKoreBuchungBis.InitDate(SalDateTime.Current);
			dfdKoreBuchungVon.SendMessage(Sys.EM_SETSEL, 0, -1);
			Sal.WaitCursor(false);
		}

		/// <summary>
		/// Disconnects only the four cursors this dialog opened and only those that are connected;
		/// hPar_SqlAbgleich stays with the caller.
		/// </summary>
		private void dlgAbgleichKoreBuchen_OnUMSG_Destroy(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(true);
			if(hSqlKorrektur)
			{
				hSqlKorrektur.Disconnect();
			}
			if(hSqlBelegzeile)
			{
				hSqlBelegzeile.Disconnect();
			}
			if(hSqlRichtigeBelegzeile)
			{
				hSqlRichtigeBelegzeile.Disconnect();
			}
			if(hSqlHilfe)
			{
				hSqlHilfe.Disconnect();
			}
			Sal.WaitCursor(false);
		}

		/// <summary>
		/// Only a wParam of 512 is handled: the string at lParam is split into two leading tokens,
		/// the first as an integer into nHilfe and the next into sDummy.
		/// </summary>
		private void dlgAbgleichKoreBuchen_OnPM_AnKrCif(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			if(Sys.wParam == 512)
			{
				w_sUebergabeParameter = SalString.FromHandle(Sys.lParam);
				nHilfe = Int.StrErsetzeStringBisTokenInteger(ref w_sUebergabeParameter);
				sDummy = Int.StrErsetzeStringBisTokenX(ref w_sUebergabeParameter);
			}
		}

		/// <summary>
		/// Re-enables the dialog that the re-entry button disabled. A zero wParam only beeps.
		/// Otherwise the cost document is posted on hSqlKorrektur with gnKoSatz_Anzahl set to the
		/// line id plus 1; failure rolls back and shows a message.
		/// </summary>
		private void dlgAbgleichKoreBuchen_OnPM_KoBu(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			EnableWindow();
			if(Sys.wParam)
			{
				General.Var.Statics.gnKoSatz_Anzahl = dfnZeilenRefID.Number + 1;
				if(!General.Int.KoreVerbucheGlobalenBeleg(hSqlKorrektur, dfnBelegRefID.Number, 1, 1))
				{
					Int.GlobalSqlRollback(hSqlKorrektur);
					e.Return = Int.MessageCancel(Int.NLSTranslate("Die Kostenbuchung kann nicht erzeugt werden."));
					return;
				}
				else
				{
					Int.GlobalSqlCommit(hSqlKorrektur);
					// Zeroing the slot and re-sending the current index (dfnLfdNr - 1) redisplays
					// the same position. Example: at 3, lParam 2 shows slot 3 again, finds
					// document id 0, and clears the display with a beep.
					naFalscheBelegRefID[dfnLfdNr.Number] = 0;
					naFalscheZeilenRefID[dfnLfdNr.Number] = 0;
					naKoArtNr[dfnLfdNr.Number] = 0;
					dfnLfdNr.SendMessage(Const.PM_Hallo, 0, dfnLfdNr.Number - 1);
				}
			}
			else
			{
				Sal.MessageBeep(0);
			}
			Sal.WaitCursor(false);
		}

		private void dfdKoreBuchungVon_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if(e.ActionType == Sys.SAM_Create)
			{
				this.dfdKoreBuchungVon_OnSAM_Create(sender, e);
			}
		}

		/// <summary>
		/// Company in period mode: the date pickers are hidden and the period combos in the same
		/// spot are used instead.
		/// </summary>
		private void dfdKoreBuchungVon_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			if(Var.Statics.gbFirmaPeriodenBestimmt)
			{
				dfdKoreBuchungVon.HideWindow();
				dfdKoreBuchungBis.HideWindow();
			}
		}

		private void cmbPeriodeVon_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if(e.ActionType == Sys.SAM_Create)
			{
				this.cmbPeriodeVon_OnSAM_Create(sender, e);
			}
		}

		/// <summary>
		/// Period mode renames the group to Periode and passes SAM_Create on to the class handler;
		/// otherwise the combos are hidden and the date pickers stay.
		/// </summary>
		private void cmbPeriodeVon_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			if(Var.Statics.gbFirmaPeriodenBestimmt)
			{
				groupBox1.Text = (string)Int.NLSTranslate("Periode");
				Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);
			}
			else
			{
				cmbPeriodeVon.HideWindow();
				cmbPeriodeBis.HideWindow();
			}
		}

		private void dfnKontoVon_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch(e.ActionType)
			{
				case Sys.SAM_Create:
					this.dfnKontoVon_OnSAM_Create(sender, e);
					break;

				case Const.PM_F2: 
					this.dfnKontoVon_OnPM_F2(sender, e);
					break;
			}
		}

		/// <summary>
		/// isRefCol names the account column the control refers to.
		/// </summary>
		private void dfnKontoVon_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			dfnKontoVon.isRefCol = "i_konto";
		}

		/// <summary>
		/// Opens the account picker; a chosen account also fills an empty to-field and moves focus
		/// there, so a single pick gives a one-account range.
		/// </summary>
		private void dfnKontoVon_OnPM_F2(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(true);
			if(General.dlgAnbuKontoAuswahl.ModalDialog(this, 0, ref nHilfe))
			{
				dfnKontoVon.Number = nHilfe;
				if(dfnKontoBis.IsEmpty())
				{
					dfnKontoBis.Number = nHilfe;
				}
				dfnKontoBis.SetFocus();
			}
			Sal.WaitCursor(false);
		}

		private void pbKtoVon_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if(e.ActionType == Sys.SAM_Click)
			{
				this.pbKtoVon_OnSAM_Click(sender, e);
			}
		}

		/// <summary>
		/// Reuses the F2 handler of the from-account field.
		/// </summary>
		private void pbKtoVon_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			dfnKontoVon.SendMessage(Const.PM_F2, 0, 0);
		}

		private void dfnKontoBis_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch(e.ActionType)
			{
				case Sys.SAM_Create:
					this.dfnKontoBis_OnSAM_Create(sender, e);
					break;

				case Const.PM_F2: 
					this.dfnKontoBis_OnPM_F2(sender, e);
					break;
			}
		}

		private void dfnKontoBis_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			dfnKontoBis.isRefCol = "i_konto";
		}

		private void dfnKontoBis_OnPM_F2(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(true);
			if(General.dlgAnbuKontoAuswahl.ModalDialog(this, 0, ref nHilfe))
			{
				dfnKontoBis.Number = nHilfe;
			}
			Sal.WaitCursor(false);
		}

		private void pbKtoBis_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if(e.ActionType == Sys.SAM_Click)
			{
				this.pbKtoBis_OnSAM_Click(sender, e);
			}
		}

		private void pbKtoBis_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			dfnKontoBis.SendMessage(Const.PM_F2, 0, 0);
		}

		private void dfnBetrag_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if(e.ActionType == Sys.SAM_Create)
			{
				this.dfnBetrag_OnSAM_Create(sender, e);
			}
		}

		/// <summary>
		/// The currency format is set before the class handler receives SAM_Create.
		/// </summary>
		private void dfnBetrag_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			dfnBetrag.i_Geldbetrag.SetWährungsformat(Var.Statics.gsFirmaWährungsformat);
			Sal.SendClassMessage(Sys.SAM_Create, 1, 0);
		}

		private void dfnEuroBetrag_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if(e.ActionType == Sys.SAM_Create)
			{
				this.dfnEuroBetrag_OnSAM_Create(sender, e);
			}
		}

		/// <summary>
		/// The euro amount is only shown for a company that takes part in EWS and does not book in
		/// EUR; otherwise field and label are hidden and the class handler is not called.
		/// </summary>
		private void dfnEuroBetrag_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			if(!Int.GlobalFirmaIsEWSTeilnehmer() || Var.Statics.gsFirmaWährung == "EUR")
			{
				dfnEuroBetrag.HideWindowAndLabel();
				return;
			}
			dfnEuroBetrag.i_Geldbetrag.SetWährungsformat(Var.Statics.gsFirmaEuroformat);
			Sal.SendClassMessage(Sys.SAM_Create, 1, 0);
		}

		private void ctBuchung_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch(e.ActionType)
			{
				case Sys.SAM_Create:
					this.ctBuchung_OnSAM_Create(sender, e);
					break;

				case Sys.SAM_FetchRowDone:
					this.ctBuchung_OnSAM_FetchRowDone(sender, e);
					break;
			}
		}

		/// <summary>
		/// Year and period columns are only meaningful in period mode.
		/// </summary>
		private void ctBuchung_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			if(!Var.Statics.gbFirmaPeriodenBestimmt)
			{
				ctBuchung.cnJahr.HideWindow();
				ctBuchung.cnPeriode.HideWindow();
			}
		}

		/// <summary>
		/// Runs for each row that Populate fetches. It adds the row amount to dfnKoreBetrag, which
		/// is reset before each Populate. Then it puts the account into the Soll or Haben column.
		/// Example: S with account 4711 gives Soll 4711 and an empty Haben; any mark other than S
		/// or H fills both.
		/// </summary>
		private void ctBuchung_OnSAM_FetchRowDone(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			dfnKoreBetrag.Number = dfnKoreBetrag.Number + ctBuchung.cnBetrag.Number;
			if(ctBuchung.csSollHabenKz.Text == "S")
			{
				ctBuchung.cnSollKonto.Number = ctBuchung.cnKonto.Number;
				ctBuchung.cnHabenKonto.Number = Sys.NUMBER_Null;
				return;
			}
			else
			{
				if(ctBuchung.csSollHabenKz.Text == "H")
				{
					ctBuchung.cnSollKonto.Number = Sys.NUMBER_Null;
					ctBuchung.cnHabenKonto.Number = ctBuchung.cnKonto.Number;
					return;
				}
			}
			ctBuchung.cnSollKonto.Number = ctBuchung.cnKonto.Number;
			ctBuchung.cnHabenKonto.Number = ctBuchung.cnKonto.Number;
		}

		private void pbFehlendeKoBusSuchen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch(e.ActionType)
			{
				case Sys.SAM_Click:
					this.pbFehlendeKoBusSuchen_OnSAM_Click(sender, e);
					break;

				case Const.PM_Hallo:
					this.pbFehlendeKoBusSuchen_OnPM_Hallo(sender, e);
					break;
			}
		}

		/// <summary>
		/// The flag is 1 only during the synchronous SendMessage, so pbEsc can cancel while the
		/// search runs and otherwise ends the dialog.
		/// </summary>
		private void pbFehlendeKoBusSuchen_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			if(!PruefeZeitraum())
			{
				return;
			}
			else
			{
				Sal.WaitCursor(true);
				bSucheFortsetzen = 1;
				dfnKontenGesamtanzahl.SetText(Int.NLSTranslate("SQL-Suchkommando vorbereiten"));
				dfnBelegzeilenGesamtanzahl.SetText("");
				pbFehlendeKoBusSuchen.SendMessage(Const.PM_Hallo, Sys.wParam, 0);
				bSucheFortsetzen = 0;
				Sal.WaitCursor(false);
			}
		}

		/// <summary>
		/// Each Int.Yield(pbEsc) lets a pending pbEsc click clear bSucheFortsetzen; the flag is
		/// checked after each yield and stops the search there with a False return.
		/// </summary>
		private void pbFehlendeKoBusSuchen_OnPM_Hallo(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			dfnKontenGesamtanzahl.SetText(Int.NLSTranslate("SQL-Suchkommando vorbereiten"));
			dfnBelegzeilenGesamtanzahl.SetText(Int.NLSTranslate("SQL-Suchkommando ausführen"));
			Int.Yield(pbEsc);
			if(bSucheFortsetzen)
			{
				if(Var.Statics.gbFirmaPeriodenBestimmt)
				{
					SalString sPeriodeVon = SalString.Null;
					SalString sPeriodeBis = SalString.Null;
					// An empty combo adds no bound on that side. Example for the lower bound: year
					// 2024, relative period 3 keeps lines of 2024 from period 3 on and all lines
					// of later years.
					if(cmbPeriodeVon.Text != "")
					{
						sPeriodeVon = "AND (\r\n" +
							"( z.si_jahr = " + Int.SqlFormatNumber(SuchDatVon.nGeJahr, 0) + " AND z.si_rel_periode >= " + Int.SqlFormatNumber(SuchDatVon.nRelPeriode, 0) + ")" +
							"OR (z.si_jahr > " + Int.SqlFormatNumber(SuchDatVon.nGeJahr, 0) + ")\r\n" +
							")";
					}
					if(cmbPeriodeBis.Text != "")
					{
						if(sPeriodeVon)
						{
							sPeriodeBis = "\r\n";
						}
						sPeriodeBis = "AND (\r\n" +
							"( z.si_jahr = " + Int.SqlFormatNumber(SuchDatBis.nGeJahr, 0) + " AND z.si_rel_periode <= " + Int.SqlFormatNumber(SuchDatBis.nRelPeriode, 0) + ")" +
							"OR (z.si_jahr < " + Int.SqlFormatNumber(SuchDatBis.nGeJahr, 0) + ")\r\n" +
							")";
					}
					Var.Statics.gsSqlString = sPeriodeVon + sPeriodeBis;
				}
				else
				{
					Var.Statics.gsSqlString = Int.SqlBetweenDateX("z.d_beleg", dfdKoreBuchungVon.DateTime, dfdKoreBuchungBis.DateTime, 0) + "\r\n";
				}
				// Selects lines of company accounts of kind KO with a nonzero cost type, inside
				// the account range and the date or period filter, for which kr_beleg has no row
				// with the same document and line id; the INTO list binds the fetch to the fields
				// above.
				Var.Statics.gsSqlString = "SELECT z.i_beleg_refid, z.i_zeilen_refid, z.i_buchungskreis, k.i_koartnr, z.dec_betrag, z.eur_betrag" + "\r\n" + "FROM fibu_belegzeile z, fibu_konto k" + "\r\n" + "WHERE z.i_firm_refid = " + Var.Statics.gsFirmRefID + " AND k.i_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\tAND z.i_konto = k.i_konto" + "\r\n" + "\tAND k.c_kontoart = 'KO'" + "\r\n" + "\tAND k.i_koartnr IS NOT NULL" + "\r\n" + "\tAND k.i_koartnr <> 0 " + Int.SqlBetweenNumberX("k.i_konto", 0, dfnKontoVon.Number, dfnKontoBis.Number) + "\r\n\t" + Var.Statics.gsSqlString + "\tAND NOT EXISTS (SELECT 1 FROM kr_beleg" + "\r\n" + "\t\tWHERE i_firmid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND i_beleg_refid = z.i_beleg_refid" + "\r\n" + "\t\tAND si_zeilen_refid = z.i_zeilen_refid)" + "\r\n" + "INTO " + ":nBelegRefID" + ", " + ":nBelegZeileRefID" + ", " + ":nBuchkreis" + ", " + ":nKoArtNr" + ", " + ":w_nBetrag" + ", " + ":w_nEURBetrag";
				if(!hSqlBelegzeile.PrepareAndExecute(Var.Statics.gsSqlString))
				{
					e.Return = SalNumber.False;
					return;
				}
			}
			else
			{
				e.Return = SalNumber.False;
				return;
			}
			Int.Yield(pbEsc);
			if(bSucheFortsetzen)
			{
				// The result set count is shown as the number of lines to check.
				dfnBelegzeilenGesamtanzahl.Number = hSqlBelegzeile.GetResultSetCount();
			}
			else
			{
				e.Return = SalNumber.False;
				return;
			}
			dfnFehlerhafteBuchungen.Number = Sys.NUMBER_Null;
			dfnLfdNr.Number = Sys.NUMBER_Null;
			// Stops early when pbEsc clears the flag; the hits collected so far are kept.
			while((bool)bSucheFortsetzen && (bool)hSqlBelegzeile.FetchNext(ref Var.Statics.gnSqlFetch))
			{
				// Only lines of a leading Buchungskreis with a nonzero amount are counted.
				if(Var.Statics.gListBuchungskreis.IsFührend(nBuchkreis) && w_nBetrag)
				{
					//Wenn Firma in DM bucht, wird Buchung nicht geprüft, falls DEM-Betrag 0,01 und EUR-Betrag 0
					if((Var.Statics.gsFirmaWährung != "DEM" && Var.Statics.gsFirmaWährung != "DM") || w_nBetrag != 0.01m || w_nEURBetrag != 0)
					{
						// The counter is raised before storing, so hits occupy slots 1 to n,
						// matching the dfnLfdNr = lParam + 1 mapping.
						dfnFehlerhafteBuchungen.Number = dfnFehlerhafteBuchungen.Number + 1;
						naFalscheBelegRefID[dfnFehlerhafteBuchungen.Number] = nBelegRefID;
						naFalscheZeilenRefID[dfnFehlerhafteBuchungen.Number] = nBelegZeileRefID;
						naKoArtNr[dfnFehlerhafteBuchungen.Number] = nKoArtNr;
					}
				}
				Int.Yield(pbEsc);
			}
			// Removes the progress texts set at the start of the search.
			dfnKontenGesamtanzahl.Clear();
			dfnBelegzeilenGesamtanzahl.Clear();
			if(dfnFehlerhafteBuchungen.Number)
			{
				// Both queries bind the display fields dfnBelegRefID and dfnZeilenRefID, so they
				// are prepared once here and executed later, after dfnLfdNr's handler has set
				// those fields.
				Var.Statics.gsSqlString = "SELECT bz.i_buchungskreis, bz.c_urbelegid, bz.d_beleg, bz.d_gebucht," + "\r\n" + "\tbz.si_jahr, bz.si_periode, bz.i_konto, bz.i_gegenkonto," + "\r\n" + "\tbz.dec_betrag, bz.eur_betrag, bz.c_sollhabenkz, bz.c_buchtext," + "\r\n" + "\tbk.c_kategorie" + "\r\n" + "FROM fibu_belegzeile bz, fibu_belegkopf bk" + "\r\n" + "WHERE bz.i_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\tAND bk.i_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\tAND bz.i_beleg_refid = " + Int.SqlConvertToInteger(":dfnBelegRefID") + "\r\n" + "\tAND bk.i_beleg_refid = " + Int.SqlConvertToInteger(":dfnBelegRefID") + "\r\n" + "\tAND bz.i_zeilen_refid = " + Int.SqlConvertToInteger(":dfnZeilenRefID") + "\r\n" + "INTO :nBuchkreis, :dfsUrbelegID, :dfdBelegdatum, :dfdBuchungsdatum,\r\n" + "\t:dfnJahr, :dfnPeriode, :dfnKonto, :nGegenkonto,\r\n" + "\t:dfnBetrag, :dfnEuroBetrag, :dfsSollHabenKz, :dfsBuchtext,\r\n" + "\t:dfsKategorie";
				hSqlHilfe.Prepare(Var.Statics.gsSqlString);
				Var.Statics.gsSqlString = "SELECT d_beleg, d_gebucht, si_jahr, si_periode, i_beleg_refid, i_zeilen_refid,\r\n" + "\tc_kennung, i_konto, c_sollhabenkz,\r\n" + "\tdec_betrag, eur_betrag, i_buchungskreis\r\n" + "FROM fibu_belegzeile\r\n" + "WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\tAND i_beleg_refid = " + Int.SqlConvertToInteger(":dfnBelegRefID") + "\r\n" + "INTO :ctBuchung.cdBeleg, :ctBuchung.cdGebucht, :ctBuchung.cnJahr, :ctBuchung.cnPeriode, :ctBuchung.cnBelegRefID, :ctBuchung.cnZeilenRefID,\r\n" + "\t:ctBuchung.csKennung, :ctBuchung.cnKonto, :ctBuchung.csSollHabenKz,\r\n" + "\t:ctBuchung.cnBetrag, :ctBuchung.cnEuroBetrag, :ctBuchung.cnBuchkreis\r\n" + "ORDER BY i_firm_refid, i_beleg_refid, i_zeilen_refid";
				hPar_SqlAbgleich.Prepare(Var.Statics.gsSqlString);
				// Shows the first hit; dfnLfdNr's handler uses the lParam 0 as index.
				dfnLfdNr.SendMessage(Const.PM_Hallo, Sys.wParam, 0);
			}
			else
			{
				// No hits: the message goes into the counter field and all detail fields, the
				// table and the re-entry button are reset.
				Sal.MessageBeep(0);
				dfnFehlerhafteBuchungen.SetText(Int.NLSTranslate("KEINE fehlenden Kostenbuchungen gefunden"));
				ctBuchung.ResetTable();
				dfnBelegRefID.Clear();
				dfnZeilenRefID.Clear();
				dfsUrbelegID.Clear();
				dfnPeriode.Clear();
				dfnJahr.Clear();
				dfdBelegdatum.Clear();
				dfdBuchungsdatum.Clear();
				dfsSollHabenKz.Clear();
				dfnKonto.Clear();
				dfnKoArtNr.Clear();
				dfnBetrag.Clear();
				dfnEuroBetrag.Clear();
				dfsBuchtext.Clear();
				pbBuchungNacherfassen.DisableWindow();
			}
		}

		private void pbVorhergehende_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if(e.ActionType == Sys.SAM_Click)
			{
				this.pbVorhergehende_OnSAM_Click(sender, e);
			}
		}

		/// <summary>
		/// The index sent is zero-based. Example: at 3 the value 1 is sent, and the handler shows
		/// 2.
		/// </summary>
		private void pbVorhergehende_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			if(dfnLfdNr.Number > 1)
			{
				dfnLfdNr.SendMessage(Const.PM_Hallo, 0, dfnLfdNr.Number - 2);
			}
			else
			{
				Sal.MessageBeep(0);
			}
		}

		private void dfnLfdNr_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if(e.ActionType == Const.PM_Hallo) 
			{
				this.dfnLfdNr_OnPM_Hallo(sender, e);
			}
		}

		/// <summary>
		/// Maps lParam to slot lParam + 1 and copies its ids into the display fields. This must
		/// happen before hSqlHilfe.Execute, because the prepared queries read those fields.
		/// </summary>
		private void dfnLfdNr_OnPM_Hallo(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(true);
			pbBuchungNacherfassen.DisableWindow();
			dfnLfdNr.Number = Sys.lParam + 1;
			dfnBelegRefID.Number = naFalscheBelegRefID[dfnLfdNr.Number];
			dfnZeilenRefID.Number = naFalscheZeilenRefID[dfnLfdNr.Number];
			dfnKoArtNr.Number = naKoArtNr[dfnLfdNr.Number];
			// A zero document id means the slot was already re-entered or holds no hit: the
			// display is reset and False returned.
			if(!dfnBelegRefID.Number)
			{
				InitAnzBeleg();
				ctBuchung.ResetTable();
				Sal.MessageBeep(0);
				Sal.WaitCursor(false);
				e.Return = SalNumber.False;
				return;
			}
			// An execute failure returns while the wait cursor set above is still on.
			if(hSqlHilfe.Execute())
			{
				if(!hSqlHilfe.FetchNext(ref Var.Statics.gnSqlFetch))
				{
					InitAnzBeleg();
				}
			}
			else
			{
				Sal.MessageBeep(0);
				e.Return = SalNumber.False;
				return;
			}
			// Reset here because the table's FetchRowDone handler adds each row's amount to this
			// field.
			dfnKoreBetrag.Number = 0;
			// The re-entry button is enabled only when the table is filled.
			if(ctBuchung.Populate(hPar_SqlAbgleich, "", 1))
			{
				pbBuchungNacherfassen.EnableWindow();
			}
			Sal.WaitCursor(false);
		}

		private void pbNachfolgende_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if(e.ActionType == Sys.SAM_Click)
			{
				this.pbNachfolgende_OnSAM_Click(sender, e);
			}
		}

		/// <summary>
		/// Sends the current number, which shows the next slot; at the last hit it only beeps.
		/// </summary>
		private void pbNachfolgende_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			if(dfnLfdNr.Number < dfnFehlerhafteBuchungen.Number)
			{
				dfnLfdNr.SendMessage(Const.PM_Hallo, 0, dfnLfdNr.Number);
			}
			else
			{
				Sal.MessageBeep(0);
			}
		}

		private void pbBuchungNacherfassen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch(e.ActionType)
			{
				case Sys.SAM_Create:
					this.pbBuchungNacherfassen_OnSAM_Create(sender, e);
					break;

				case Sys.SAM_Click:
					this.pbBuchungNacherfassen_OnSAM_Click(sender, e);
					break;
			}
		}

		/// <summary>
		/// Stays disabled until a hit has been shown.
		/// </summary>
		private void pbBuchungNacherfassen_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			pbBuchungNacherfassen.DisableWindow();
		}

		/// <summary>
		/// Clears the global cost document and disables the dialog until PM_KoBu arrives. Example:
		/// an H line of 100.00 goes to frmKBuchen as -100.00.
		/// </summary>
		private void pbBuchungNacherfassen_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(true);
			General.Int.KoreLeereGlobalenBeleg();
			nHilfe = dfnKoArtNr.Number;
			DisableWindow();
			// Takes the euro amount and format when euro is the home currency for that year and
			// document date, otherwise the company currency amount.
			if(Int.FiIsEuroHauswährung(dfnJahr.Number, dfdBelegdatum.DateTime))
			{
				sWährung = Var.Statics.gsFirmaEuroformat;
				dfnKoreBetrag.Number = dfnEuroBetrag.Number;
			}
			else
			{
				sWährung = Var.Statics.gsFirmaWährungsformat;
				dfnKoreBetrag.Number = dfnBetrag.Number;
			}
			if(dfsSollHabenKz.Text == "H")
			{
				dfnKoreBetrag.Number = -1.0m * dfnKoreBetrag.Number;
			}
			General.frmKBuchen.CreateWindow(this, hSqlKorrektur, 2, dfnZeilenRefID.Number, nBuchkreis, dfdBelegdatum.DateTime, dfnJahr.Number, dfnPeriode.Number, dfsUrbelegID.Text, nHilfe, nGegenkonto, dfnKoreBetrag.Number, sWährung, sDummy, dfsKategorie.Text, dfsBuchtext.Text);
		}

		private void pbEsc_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if(e.ActionType == Sys.SAM_Click)
			{
				this.pbEsc_OnSAM_Click(sender, e);
			}
		}

		/// <summary>
		/// While a search runs, Yes cancels it by clearing the flag and No turns the wait cursor
		/// back on; when no search runs it ends the dialog with 1.
		/// </summary>
		private void pbEsc_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			if(bSucheFortsetzen)
			{
				if(Int.GlobalFrage(Int.NLSTranslate("Soll die Suche nach fehlenden Kostenbuchungen abgebrochen werden?")))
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
				this.EndDialog(1);
			}
		}
	}
}
