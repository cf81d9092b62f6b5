using System;
using Pelsaria.ProFI.Basis;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Vis;
using Pelsaria.PPJ.Runtime.Windows;
using static Pelsaria.ProFI.Basis.Var;

namespace Pelsaria.ProFI.Fibuabgl
{
	// -------------------------------------------------------------------------------------
	//
	public partial class dlgAnbuAfAWechsel : clsGlobalDialog
	{
		// -------------------------------------------------------------------------------------
		//
		public partial class tblAuswahlTableWindow : clsGlobalChildTbl
		{
			// ----------------------------------------------
			// Ereignismethoden der Klasse (nur für einzelne Controls)
			// ----------------------------------------------
			private void cnInvGrp_OnSAM_CaptionDoubleClick(object sender, WindowActionsEventArgs e)
			{
				// Marking the event handled stops the default caption double-click handling from
				// running after this sort.
				e.Handled = true;

				// The wait cursor is switched on before the sort and off only at the end; nothing
				// here restores it if the sort or the repositioning throws.
				Sal.WaitCursor(true);

				// wParam carries the handle of the caption's column; it is stored in the
				// dialog-level hWndCol that the other caption handlers share.
				dlgAnbuAfAWechsel.hWndCol = Sys.wParam.ToWindowHandle();
				SortRows(dlgAnbuAfAWechsel.hWndCol.GetColumnID(), 1);

				// The sorted column is moved to position 2, so the column last sorted by is always
				// shown there.
				dlgAnbuAfAWechsel.hWndCol.SetColumnPosition(2);

				// The focus row is cleared because, after sorting, the old row position points to
				// a different asset.
				KillFocusRow();

				Sal.WaitCursor(false);
			}

			// ---------------------------------------------------------------------
			// Verwaltungsfunktionen
			// ---------------------------------------------------------------------

			private void cnWerk_WindowActions(object sender, WindowActionsEventArgs e)
			{
				// Any other action type falls through unhandled.
				switch (e.ActionType)
				{
					case Sys.SAM_CaptionDoubleClick:
						cnWerk_OnSAM_CaptionDoubleClick(sender, e);
						break;
					case Const.PM_Sql:
						cnWerk_OnPM_Sql(sender, e);
						break;
				}
			}
			// Methode 'OnPM_Sql'
			//
			// Parameter:
			//   Control         : cnWerk
			//   ActionType      : PM_(Post)SQL
			//   PropertyId      : PROP_CellValueChanged
			//
			// Trigger-Texte
			//
			// Parameter:
			//   sender               Das Objekt, das das Event gesendet hat.
			//   e                    Instanz des Event-Arguments.
			//
			private void cnWerk_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				// This filter is added only when the selected table is "an19_stamm"; for any other
				// table the event is still marked handled, so the column contributes no condition
				// at all.
				if (dlgAnbuAfAWechsel.cmbTabelle.Text == "an19_stamm")
					Int.SqlBuild(Sys.wParam, cnWerk, "si_ortid");
			}
			// Methode 'cnWerk_OnSAM_CaptionDoubleClick'
			//
			// Parameter:
			//   Control     : cnWerk
			//   Action      : SAM_(Setting)CaptionDoubleClick
			//   Recipient   : ICH
			//
			// Trigger-Texte
			//
			// Parameter:
			//   sender               Das Objekt, das das Event gesendet hat.
			//   e                    Instanz des Event-Arguments.
			//
			private void cnWerk_OnSAM_CaptionDoubleClick(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;

				Sal.WaitCursor(true);

				// The caption's column handle arrives in wParam and is kept in the dialog-level
				// hWndCol, so the moved column is known after the sort.
				dlgAnbuAfAWechsel.hWndCol = Sys.wParam.ToWindowHandle();
				// Sorting uses the column's own ID with direction 1, the same as the other caption
				// handlers.
				SortRows(dlgAnbuAfAWechsel.hWndCol.GetColumnID(), 1);


				// The sorted column is moved to position 2 and the location column to position 3,
				// so plant and location stay side by side after sorting by plant; changing one
				// position without the other can separate them.
				dlgAnbuAfAWechsel.hWndCol.SetColumnPosition(2);
				cnOrt.SetColumnPosition(3);

				// The focus row is cleared after rows are reordered, so no row stays marked at a
				// position that now holds a different asset.
				KillFocusRow();

				Sal.WaitCursor(false);
			}
			// Methode 'cnOrt_WindowActions'
			//
			// Parameter:
			//   Control         : cnOrt
			//   ActionType      : PM_(Post)SQL
			//   PropertyId      : PROP_CellValueChanged
			//
			// Trigger-Texte
			//
			// Parameter:
			//   sender              Das Objekt, das das Event gesendet hat.
			//   e                   Instanz des Event-Arguments.
			//
			private void cnOrt_WindowActions(object sender, WindowActionsEventArgs e)
			{
				// Only the SQL build message is handled here; this column has no caption
				// double-click sort.
				if (e.ActionType == Const.PM_Sql)
					cnOrt_OnPM_Sql(sender, e);
			}

			// ---------------------------------------------------------------------
			// Ereignismethoden der Controls
			// ---------------------------------------------------------------------

			// ---------------------------------------------------------------------
			private void cnOrt_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				// Like the plant column, the location filter applies only to "an19_stamm" and is
				// silently dropped for other tables.
				if (dlgAnbuAfAWechsel.cmbTabelle.Text == "an19_stamm")
					Int.SqlBuild(Sys.wParam, cnOrt, "si_standort");
			}

			// ---------------------------------------------------------------------

			private void cnAfAMethode_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Const.PM_Sql)
					cnAfAMethode_OnPM_Sql(sender, e);
			}
			// Methode 'OnPM_Sql'
			//
			// Parameter:
			//   Control         : cnAfAMethode
			//   ActionType      : PM_(Post)SQL
			//   PropertyId      : PROP_CellValueChanged
			//
			// Trigger-Texte
			//
			// Parameter:
			//   sender               Das Objekt, das das Event gesendet hat.
			//   e                    Instanz des Event-Arguments.
			//
			private void cnAfAMethode_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;

				// This filter is added for every selected table, unlike the location, plant,
				// serial and value-adjustment columns.
				Int.SqlBuild(Sys.wParam, cnAfAMethode, "si_afaid");
			}

			// ---------------------------------------------------------------------

			private void cnAfABegonnen_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Const.PM_Sql)
					cnAfABegonnen_OnPM_Sql(sender, e);
			}
			// Methode 'OnPM_Sql'
			//
			// Parameter:
			//   Control         : cnAfABegonnen
			//   ActionType      : PM_(Post)SQL
			//   PropertyId      : PROP_CellValueChanged
			//
			// Trigger-Texte
			//
			// Parameter:
			//   sender               Das Objekt, das das Event gesendet hat.
			//   e                    Instanz des Event-Arguments.
			//
			private void cnAfABegonnen_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;

				Int.SqlBuild(Sys.wParam, cnAfABegonnen, "si_afa");
			}
			// ---------------------------------------------------------------------

			private void cnAHK_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Const.PM_Sql)
					cnAHK_OnPM_Sql(sender, e);
			}
			// Methode 'OnPM_Sql'
			//
			// Parameter:
			//   Control         : cnAHK
			//   ActionType      : PM_(Post)SQL
			//   PropertyId      : PROP_CellValueChanged
			//
			// Trigger-Texte
			//
			// Parameter:
			//   sender               Das Objekt, das das Event gesendet hat.
			//   e                    Instanz des Event-Arguments.
			//
			private void cnAHK_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;

				// The acquisition-cost column is filtered for every selected table.
				Int.SqlBuild(Sys.wParam, cnAHK, "dec_ahk");
			}
			// ---------------------------------------------------------------------

			private void cnBuchwert_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Const.PM_Sql)
					cnBuchwert_OnPM_Sql(sender, e);
			}
			// Methode 'OnPM_Sql'
			//
			// Parameter:
			//   Control         : cnBuchwert
			//   ActionType      : PM_(Post)SQL
			//   PropertyId      : PROP_CellValueChanged
			//
			// Trigger-Texte
			//
			// Parameter:
			//   sender               Das Objekt, das das Event gesendet hat.
			//   e                    Instanz des Event-Arguments.
			//
			private void cnBuchwert_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;

				// The book-value column is filtered for every selected table.
				Int.SqlBuild(Sys.wParam, cnBuchwert, "dec_buchwert");
			}
			// ---------------------------------------------------------------------

			private void cnSchrottwert_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Const.PM_Sql)
					cnSchrottwert_OnPM_Sql(sender, e);
			}
			// Methode 'OnPM_Sql'
			//
			// Parameter:
			//   Control         : cnSchrottwert
			//   ActionType      : PM_(Post)SQL
			//   PropertyId      : PROP_CellValueChanged
			//
			// Trigger-Texte
			//
			// Parameter:
			//   sender               Das Objekt, das das Event gesendet hat.
			//   e                    Instanz des Event-Arguments.
			//
			private void cnSchrottwert_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;

				Int.SqlBuild(Sys.wParam, cnSchrottwert, "dec_schrottwert");
			}
			// ---------------------------------------------------------------------

			private void cnWBWert_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Const.PM_Sql)
					cnWBWert_OnPM_Sql(sender, e);
			}
			// Methode 'OnPM_Sql'
			//
			// Parameter:
			//   Control         : cnWBWert
			//   ActionType      : PM_(Post)SQL
			//   PropertyId      : PROP_CellValueChanged
			//
			// Trigger-Texte
			//
			// Parameter:
			//   sender               Das Objekt, das das Event gesendet hat.
			//   e                    Instanz des Event-Arguments.
			//
			private void cnWBWert_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				// The value-adjustment filter applies only to "an19_stamm"; other tables get no
				// condition from this column.
				if (dlgAnbuAfAWechsel.cmbTabelle.Text == "an19_stamm")
				{
					Int.SqlBuild(Sys.wParam, cnWBWert, "dec_wbwert");
				}
			}
			// ---------------------------------------------------------------------

			private void cnAfABasis_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Const.PM_Sql)
					cnAfABasis_OnPM_Sql(sender, e);
			}
			// Methode 'OnPM_Sql'
			//
			// Parameter:
			//   Control         : cnAfABasis
			//   ActionType      : PM_(Post)SQL
			//   PropertyId      : PROP_CellValueChanged
			//
			// Trigger-Texte
			//
			// Parameter:
			//   sender               Das Objekt, das das Event gesendet hat.
			//   e                    Instanz des Event-Arguments.
			//
			private void cnAfABasis_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;

				Int.SqlBuild(Sys.wParam, cnAfABasis, "dec_afa_basis");
			}
			// ---------------------------------------------------------------------

			private void cnAfARest_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Const.PM_Sql)
					cnAfARest_OnPM_Sql(sender, e);
			}
			// Methode 'OnPM_Sql'
			//
			// Parameter:
			//   Control         : cnAfARest
			//   ActionType      : PM_(Post)SQL
			//   PropertyId      : PROP_CellValueChanged
			//
			// Trigger-Texte
			//
			// Parameter:
			//   sender               Das Objekt, das das Event gesendet hat.
			//   e                    Instanz des Event-Arguments.
			//
			private void cnAfARest_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;

				Int.SqlBuild(Sys.wParam, cnAfARest, "dec_afa_rest");
			}
			// ---------------------------------------------------------------------

			private void cnNDBisher_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Const.PM_Sql)
					cnNDBisher_OnPM_Sql(sender, e);
			}
			// Methode 'OnPM_Sql'
			//
			// Parameter:
			//   Control         : cnNDBisher
			//   ActionType      : PM_(Post)SQL
			//   PropertyId      : PROP_CellValueChanged
			//
			// Trigger-Texte
			//
			// Parameter:
			//   sender               Das Objekt, das das Event gesendet hat.
			//   e                    Instanz des Event-Arguments.
			//
			private void cnNDBisher_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;

				Int.SqlBuild(Sys.wParam, cnNDBisher, "si_nutzdauer");
			}
			// ---------------------------------------------------------------------

			private void cnProzBisher_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Const.PM_Sql)
					cnProzBisher_OnPM_Sql(sender, e);
			}
			// Methode 'OnPM_Sql'
			//
			// Parameter:
			//   Control         : cnProzBisher
			//   ActionType      : PM_(Post)SQL
			//   PropertyId      : PROP_CellValueChanged
			//
			// Trigger-Texte
			//
			// Parameter:
			//   sender               Das Objekt, das das Event gesendet hat.
			//   e                    Instanz des Event-Arguments.
			//
			private void cnProzBisher_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;

				Int.SqlBuild(Sys.wParam, cnProzBisher, "dec_afa_proz");
			}
			// ---------------------------------------------------------------------

			private void cnSonderRefID_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Const.PM_Sql)
					cnSonderRefID_OnPM_Sql(sender, e);
			}
			// Methode 'OnPM_Sql'
			//
			// Parameter:
			//   Control         : cnSonderRefID
			//   ActionType      : PM_(Post)SQL
			//   PropertyId      : PROP_CellValueChanged
			//
			// Trigger-Texte
			//
			// Parameter:
			//   sender               Das Objekt, das das Event gesendet hat.
			//   e                    Instanz des Event-Arguments.
			//
			private void cnSonderRefID_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;

				Int.SqlBuild(Sys.wParam, cnSonderRefID, "si_sonderid");
			}
			// ---------------------------------------------------------------------

			private void cdSonderBeginn_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Const.PM_Sql)
					cdSonderBeginn_OnPM_Sql(sender, e);
			}
			// Methode 'OnPM_Sql'
			//
			// Parameter:
			//   Control         : cdSonderBeginn
			//   ActionType      : PM_(Post)SQL
			//   PropertyId      : PROP_CellValueChanged
			//
			// Trigger-Texte
			//
			// Parameter:
			//   sender               Das Objekt, das das Event gesendet hat.
			//   e                    Instanz des Event-Arguments.
			//
			private void cdSonderBeginn_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;

				Int.SqlBuild(Sys.wParam, cdSonderBeginn, "d_sonder_beginn");
			}
			// ---------------------------------------------------------------------

			private void cnSonderDauer_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Const.PM_Sql)
					cnSonderDauer_OnPM_Sql(sender, e);
			}
			// Methode 'OnPM_Sql'
			//
			// Parameter:
			//   Control         : cnSonderDauer
			//   ActionType      : PM_(Post)SQL
			//   PropertyId      : PROP_CellValueChanged
			//
			// Trigger-Texte
			//
			// Parameter:
			//   sender               Das Objekt, das das Event gesendet hat.
			//   e                    Instanz des Event-Arguments.
			//
			private void cnSonderDauer_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;

				Int.SqlBuild(Sys.wParam, cnSonderDauer, "si_sonder_dauer");
			}
			// ---------------------------------------------------------------------

			private void cnSonderProz_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Const.PM_Sql)
					cnSonderProz_OnPM_Sql(sender, e);
			}
			// Methode 'OnPM_Sql'
			//
			// Parameter:
			//   Control         : cnSonderProz
			//   ActionType      : PM_(Post)SQL
			//   PropertyId      : PROP_CellValueChanged
			//
			// Trigger-Texte
			//
			// Parameter:
			//   sender               Das Objekt, das das Event gesendet hat.
			//   e                    Instanz des Event-Arguments.
			//
			private void cnSonderProz_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;

				Int.SqlBuild(Sys.wParam, cnSonderProz, "dec_sonder_proz");
			}
			// ---------------------------------------------------------------------

			private void cnSonderBetrag_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Const.PM_Sql)
					cnSonderBetrag_OnPM_Sql(sender, e);
			}
			// Methode 'OnPM_Sql'
			//
			// Parameter:
			//   Control         : cnSonderBetrag
			//   ActionType      : PM_(Post)SQL
			//   PropertyId      : PROP_CellValueChanged
			//
			// Trigger-Texte
			//
			// Parameter:
			//   sender               Das Objekt, das das Event gesendet hat.
			//   e                    Instanz des Event-Arguments.
			//
			private void cnSonderBetrag_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;

				Int.SqlBuild(Sys.wParam, cnSonderBetrag, "dec_sonder_betrag");
			}
			// ---------------------------------------------------------------------

			private void cnSonderKum_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Const.PM_Sql)
					cnSonderKum_OnPM_Sql(sender, e);
			}
			// Methode 'OnPM_Sql'
			//
			// Parameter:
			//   Control         : cnSonderKum
			//   ActionType      : PM_(Post)SQL
			//   PropertyId      : PROP_CellValueChanged
			//
			// Trigger-Texte
			//
			// Parameter:
			//   sender               Das Objekt, das das Event gesendet hat.
			//   e                    Instanz des Event-Arguments.
			//
			private void cnSonderKum_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;

				Int.SqlBuild(Sys.wParam, cnSonderKum, "dec_sonder_kum");
			}
			// ---------------------------------------------------------------------

			private void csSerie_WindowActions(object sender, WindowActionsEventArgs e)
			{
				switch (e.ActionType)
				{
					case Sys.SAM_CaptionDoubleClick:
						csSerie_OnSAM_CaptionDoubleClick(sender, e);
						break;
					case Const.PM_Sql:
						csSerie_OnPM_Sql(sender, e);
						break;
				}
			}
			// Methode 'OnPM_Sql'
			//
			// Parameter:
			//   Control         : csSerie
			//   ActionType      : PM_(Post)SQL
			//   PropertyId      : PROP_CellValueChanged
			//
			// Trigger-Texte
			//
			// Parameter:
			//   sender               Das Objekt, das das Event gesendet hat.
			//   e                    Instanz des Event-Arguments.
			//
			private void csSerie_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				// The serial-number filter applies only to "an19_stamm"; other tables get no
				// condition from this column.
				if (dlgAnbuAfAWechsel.cmbTabelle.Text == "an19_stamm")
					Int.SqlBuild(Sys.wParam, csSerie, "c_seriennummer");
			}
			// Methode 'csSerie_OnSAM_CaptionDoubleClick'
			//
			// Parameter:
			//   Control     : csSerie
			//   Action      : SAM_(Setting)CaptionDoubleClick
			//   Recipient   : ICH
			//
			// Trigger-Texte
			//
			// Parameter:
			//   sender               Das Objekt, das das Event gesendet hat.
			//   e                    Instanz des Event-Arguments.
			//
			private void csSerie_OnSAM_CaptionDoubleClick(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;

				Sal.WaitCursor(true);

				// The serial-number sort uses the same shared hWndCol as the other caption
				// handlers.
				dlgAnbuAfAWechsel.hWndCol = Sys.wParam.ToWindowHandle();
				SortRows(dlgAnbuAfAWechsel.hWndCol.GetColumnID(), 1);

				// Unlike the plant sort, no second column is repositioned here; only the
				// serial-number column moves to position 2.
				dlgAnbuAfAWechsel.hWndCol.SetColumnPosition(2);

				KillFocusRow();

				Sal.WaitCursor(false);
			}
			// ---------------------------------------------------------------------

			private void cnBuchkreis_WindowActions(object sender, WindowActionsEventArgs e)
			{
				switch (e.ActionType)
				{
					// Create is handled in addition to the SQL message so the column can be hidden
					// before it is first shown.
					case Sys.SAM_Create:
						cnBuchkreis_OnSAM_Create(sender, e);
						break;
					case Const.PM_Sql:
						cnBuchkreis_OnPM_Sql(sender, e);
						break;
				}
			}
			// Methode 'OnSAM_Create'
			//
			// Parameter:
			//   Control     : cnBuchkreis
			//   Action      : SAM_Create
			//
			// Parameter:
			//   sender               Das Objekt, das das Event gesendet hat.
			//   e                    Instanz des Event-Arguments.
			//
			private void cnBuchkreis_OnSAM_Create(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				// The company-code column is hidden when only the standard company code is in use
				// or exactly one company code carries asset accounting; its filter handler still
				// runs, so a condition set on it still applies.
				if (Statics.gListBuchungskreisAll.NurStandardBuchungskreis() || Statics.gListBuchungskreisAll.CountMitAnbu() == 1)
					cnBuchkreis.HideWindow();
			}

			// ---------------------------------------------------------------------

			private void cnBuchkreis_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				// The company-code condition is always built, whether or not the column was hidden
				// on create.
				Int.SqlBuild(Sys.wParam, cnBuchkreis, "i_buchungskreis");
			}
		} // end: tblAuswahlTableWindow
	} // end: dlgAnbuAfAWechsel
} // end: Pelsaria.ProFI.Fibuabgl
