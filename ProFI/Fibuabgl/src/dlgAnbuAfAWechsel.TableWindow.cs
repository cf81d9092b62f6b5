/*
 * Holds the disposal code of the AfA change dialog and its nested selection table, whose columns
 * are public fields. TblChangeEditColor, TblChangeMode and TblUndoEdit operate on the grid's rows
 * and column flags. TblChangeEditColor and TblUndoEdit also rebuild the AfA method text from the
 * dialog's NormalAfA list and clear row flag 4. The per-column handlers do one of two things: on
 * PM_Sql they pass a database column name to Int.SqlBuild, and on a caption double-click they sort
 * by that column and move it forward. State is shared with the owning dialog through its nRow and
 * hWndCol fields, which are reached via a lazily cached form reference.
 */
using System;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using C1.Win.C1Ribbon;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;
using Pelsaria.PPJ.Runtime.Vis;
namespace Pelsaria.ProFI.Fibuabgl
{
	public partial class dlgAnbuAfAWechsel : clsGlobalDialog
	{
		/// <summary>
		/// Components are released only when disposing is true. The static App.Statics reference is
		/// cleared on both paths, but only if it still points at this instance, so a different
		/// dialog registered there stays registered.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components!=null)
				{
					this.components.Dispose();
				}
			}
			if(App.Statics.dlgAnbuAfAWechsel == this)
			{
				App.Statics.dlgAnbuAfAWechsel = null;
			}
			base.Dispose(disposing);
		}
		public partial class tblAuswahlTableWindow : clsGlobalChildTbl
		{
			public clsColSpr csRowID;
			public clsColSpr csInvNr;
			public clsColSpr cnUnterNr;
			public clsColSpr csName;
			public clsColSpr cdAfABeginn;
			public clsColSpr csAfAMethode;
			public clsColSpr cnNutzdauer;
			public clsColSpr cnAfAProz;
			public clsColSpr cnKonto;
			public clsColSpr csKSt;
			public clsColSpr cnInvGrp;
			public clsColSpr cnWerk;
			public clsColSpr cnOrt;
			public clsColSpr cnAfAMethode;
			public clsColSpr cnAfABegonnen;
			public clsGlobalSpalteGeldbetrag cnAHK;
			public clsGlobalSpalteGeldbetrag cnBuchwert;
			public clsGlobalSpalteGeldbetrag cnSchrottwert;
			public clsGlobalSpalteGeldbetrag cnWBWert;
			public clsGlobalSpalteGeldbetrag cnAfABasis;
			public clsGlobalSpalteGeldbetrag cnAfARest;
			public clsColSpr cnInventarRefID;
			public clsColSpr cnNDBisher;
			public clsColSpr cnProzBisher;
			public clsColSpr cnSonderRefID;
			public clsColSpr cdSonderBeginn;
			public clsColSpr cnSonderDauer;
			public clsColSpr cnSonderProz;
			public clsColSpr cnSonderBetrag;
			public clsColSpr cnSonderKum;
			public clsColSpr csSerie;
			public clsColSpr cnBuchkreis;
			public tblAuswahlTableWindow()
			{
				InitializeComponent();
				this.csRowID.DataType = ROWID.DataType;
			}
			/// <summary>
			/// Casts the FindForm result once and caches it in _dlgAnbuAfAWechsel. If FindForm
			/// yields null, nothing is cached and the next access tries again. A form of another
			/// type makes the cast throw.
			/// </summary>
			private dlgAnbuAfAWechsel dlgAnbuAfAWechsel
			{
				[System.Diagnostics.DebuggerStepThrough]
				get
				{
					if (this._dlgAnbuAfAWechsel == null) this._dlgAnbuAfAWechsel = (dlgAnbuAfAWechsel)this.FindForm();
					return this._dlgAnbuAfAWechsel;
				}
			}
			private dlgAnbuAfAWechsel _dlgAnbuAfAWechsel;
			/// <summary>
			/// Hides the inherited static FromHandle so callers get the handle resolved and cast to
			/// this table type.
			/// </summary>
			[System.Diagnostics.DebuggerStepThrough]
			public static new tblAuswahlTableWindow FromHandle(SalWindowHandle handle)
			{
				return (tblAuswahlTableWindow)SalWindow.FromHandle(handle, typeof(tblAuswahlTableWindow));
			}
			#region Action Methods
			/// <summary>
			/// Walks every row FindNextRow returns, making each the context row so the column calls
			/// below act on it. It recolors the text of the listed columns, while the method,
			/// Nutzdauer and AfAProz columns are left as they are. The return value is always 0.
			/// </summary>
			public SalNumber TblChangeEditColor(SalNumber nPar_Color)
			{
				using(new SalContext(this))
				{
					// FindNextRow advances this value by ref to each row it finds, and the loop
					// ends when it reports no further row.
					SalNumber nTempRow = -2147423632;
					while(FindNextRow(ref nTempRow, 0, 0))
					{
						SetContextRow(nTempRow);
						this.csInvNr.SetCellTextColor(nPar_Color, true);
						this.cnUnterNr.SetCellTextColor(nPar_Color, true);
						this.csName.SetCellTextColor(nPar_Color, true);
						this.cdAfABeginn.SetCellTextColor(nPar_Color, true);
						this.cnKonto.SetCellTextColor(nPar_Color, true);
						this.csKSt.SetCellTextColor(nPar_Color, true);
						this.cnInvGrp.SetCellTextColor(nPar_Color, true);
						this.cnWerk.SetCellTextColor(nPar_Color, true);
						this.cnOrt.SetCellTextColor(nPar_Color, true);
						this.csSerie.SetCellTextColor(nPar_Color, true);
						this.cnBuchkreis.SetCellTextColor(nPar_Color, true);
                    
						// The method text is reset only when the color equals this constant and
						// the row carries flag 4. The flag is then cleared, so a later call skips
						// the row.
						SalBoolean bDefaultColor = (nPar_Color == 805306368);
						if (bDefaultColor && GetRowFlags(nTempRow, 4))
						{
							// Builds "<number> - <name>" from cnAfAMethode. For example, a number
							// of 3 gives "3 - " followed by the GetName() of NormalAfA[3]. The
							// index is the number truncated to int.
							csAfAMethode.ListSelectString(0, Sal.NumberToStrX(this.cnAfAMethode.Number, 0) + " - " + ((fcAnbu_AfAMethode)dlgAnbuAfAWechsel.NormalAfA[(int)(this.cnAfAMethode.Number)]).GetName());
							SetRowFlags(nTempRow, 4, false);
						}
					}
				}
				return (SalNumber)0;
			}
			/// <summary>
			/// Picks the table window color from the product type, then clears table flag 1
			/// &lt;&lt; 12 and column flag 1 &lt;&lt; 1 on the three method-related columns.
			/// </summary>
			public SalNumber TblChangeMode()
			{
				using (new SalContext(this))
				{
					if (Var.Statics.PRODUKT_Typ == 12291)
					{
						SetWindowColor(5, Var.Statics.GlobalFarbe.Form);
					}
					else
					{
						SetWindowColor(5, 1879048192);
					}
					SetTableFlags(1 << 12, false);
					csAfAMethode.SetColumnFlags(1 << 1, false);
					cnNutzdauer.SetColumnFlags(1 << 1, false);
					cnAfAProz.SetColumnFlags(1 << 1, false);
				}
				return (SalNumber)0;
			}
			/// <summary>
			/// The dialog's nRow and hWndCol are copied into locals for the ref call and written
			/// back, so the dialog keeps the focus position QueryFocusCell reports. The restore
			/// runs only when a focus cell exists.
			/// </summary>
			public SalNumber TblUndoEdit()
			{
				using (new SalContext(this))
				{
					SalNumber nRow = this.dlgAnbuAfAWechsel.nRow;
					SalWindowHandle hWndCol = this.dlgAnbuAfAWechsel.hWndCol;
					SalBoolean bFocus = QueryFocusCell(ref nRow, ref hWndCol);
					this.dlgAnbuAfAWechsel.nRow = nRow;
					this.dlgAnbuAfAWechsel.hWndCol = hWndCol;
					if (bFocus)
					{
						csAfAMethode.ListSelectString(0, Sal.NumberToStrX(this.cnAfAMethode.Number, 0) + " - " + ((fcAnbu_AfAMethode)dlgAnbuAfAWechsel.NormalAfA[(int)(this.cnAfAMethode.Number)]).GetName());
						// Nutzdauer and AfA percentage are reset from the cnNDBisher and
						// cnProzBisher columns. Clearing flag 4 below undoes the mark that
						// TblChangeEditColor also checks.
						cnNutzdauer.Number = cnNDBisher.Number;
						cnAfAProz.Number = cnProzBisher.Number;
						SetRowFlags(this.dlgAnbuAfAWechsel.nRow, 4, false);
					} // OF Query Focus Cell
				}
				return (SalNumber)0;
			}
			/// <summary>
			/// Each PM_Sql handler marks the event handled and passes Sys.wParam, its column and a
			/// database column name to Int.SqlBuild.
			/// </summary>
			private void csRowID_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Const.PM_Sql)
					csRowID_OnPM_Sql(sender, e);
			}
			private void csRowID_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				Int.SqlBuild(Sys.wParam, csRowID, "ROWID");
			}
			private void cnInventarRefID_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Const.PM_Sql)
					cnInventarRefID_OnPM_Sql(sender, e);
			}
			private void cnInventarRefID_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				Int.SqlBuild(Sys.wParam, cnInventarRefID, "i_inv_refid");
			}
			private void csInvNr_WindowActions(object sender, WindowActionsEventArgs e)
			{
				switch (e.ActionType)
				{
					case Sys.SAM_CaptionDoubleClick:
						csInvNr_OnSAM_CaptionDoubleClick(sender, e);
						break;
					case Const.PM_Sql:
						csInvNr_OnPM_Sql(sender, e);
						break;
				}
			}
			private void csInvNr_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				Int.SqlBuild(Sys.wParam, csInvNr, "c_inv_refid");
			}
			/// <summary>
			/// Stores the clicked column's handle in the dialog's hWndCol, sorts by its column ID
			/// and moves it to position 2. It then places cnUnterNr at position 3, so the
			/// sub-number sits next to the inventory number, and removes the focus row. A wait
			/// cursor is shown while this runs.
			/// </summary>
			private void csInvNr_OnSAM_CaptionDoubleClick(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				Sal.WaitCursor(true);
                this.dlgAnbuAfAWechsel.hWndCol = Sys.wParam.ToWindowHandle();
				SortRows(this.dlgAnbuAfAWechsel.hWndCol.GetColumnID(), 1);
				this.dlgAnbuAfAWechsel.hWndCol.SetColumnPosition(2);
				this.cnUnterNr.SetColumnPosition(3);
				KillFocusRow();
				Sal.WaitCursor(false);
			}
			private void cnUnterNr_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Const.PM_Sql)
					cnUnterNr_OnPM_Sql(sender, e);
			}
			private void cnUnterNr_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				Int.SqlBuild(Sys.wParam, cnUnterNr, "si_unternr");
			}
			private void csName_WindowActions(object sender, WindowActionsEventArgs e)
			{
				switch (e.ActionType)
				{
					case Sys.SAM_CaptionDoubleClick:
						csName_OnSAM_CaptionDoubleClick(sender, e);
						break;
					case Const.PM_Sql:
						csName_OnPM_Sql(sender, e);
						break;
				}
			}
			/// <summary>
			/// SqlBuild is called only when cmbTabelle's text is "an19_stamm". Otherwise the event
			/// is still marked handled, but nothing is built for this column.
			/// </summary>
			private void csName_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				if (dlgAnbuAfAWechsel.cmbTabelle.Text == "an19_stamm")
				{
					Int.SqlBuild(Sys.wParam, csName, "c_name");
				}
			}
			/// <summary>
			/// Same sort-and-move pattern as the inventory number caption, without repositioning
			/// cnUnterNr.
			/// </summary>
			private void csName_OnSAM_CaptionDoubleClick(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				Sal.WaitCursor(true);
                this.dlgAnbuAfAWechsel.hWndCol = Sys.wParam.ToWindowHandle();
				SortRows(this.dlgAnbuAfAWechsel.hWndCol.GetColumnID(), 1);
				this.dlgAnbuAfAWechsel.hWndCol.SetColumnPosition(2);
				KillFocusRow();
				Sal.WaitCursor(false);
			}
			private void cdAfABeginn_WindowActions(object sender, WindowActionsEventArgs e)
			{
				switch (e.ActionType)
				{
					case Sys.SAM_CaptionDoubleClick:
						cdAfABeginn_OnSAM_CaptionDoubleClick(sender, e);
						break;
					case Const.PM_Sql:
						cdAfABeginn_OnPM_Sql(sender, e);
						break;
				}
			}
			private void cdAfABeginn_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				Int.SqlBuild(Sys.wParam, cdAfABeginn, "d_afa_beginn");
			}
			/// <summary>
			/// Sorts by the AfA start date column and moves it to position 2, recording its handle
			/// in the dialog's hWndCol.
			/// </summary>
			private void cdAfABeginn_OnSAM_CaptionDoubleClick(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				Sal.WaitCursor(true);
				this.dlgAnbuAfAWechsel.hWndCol = Sys.wParam.ToWindowHandle();
				SortRows(this.dlgAnbuAfAWechsel.hWndCol.GetColumnID(), 1);
				this.dlgAnbuAfAWechsel.hWndCol.SetColumnPosition(2);
				KillFocusRow();
				Sal.WaitCursor(false);
			}
			/// <summary>
			/// Besides the caption double-click, this column also dispatches SAM_AnyEdit and
			/// SAM_Validate to their own handlers.
			/// </summary>
			private void csAfAMethode_WindowActions(object sender, WindowActionsEventArgs e)
			{
				switch (e.ActionType)
				{
					case Sys.SAM_AnyEdit:
						csAfAMethode_OnSAM_AnyEdit(sender, e);
						break;
					case Sys.SAM_CaptionDoubleClick:
						csAfAMethode_OnSAM_CaptionDoubleClick(sender, e);
						break;
					case Sys.SAM_Validate:
						csAfAMethode_OnSAM_Validate(sender, e);
						break;
				}
			}
			/// <summary>
			/// Identical in steps to the other caption handlers, so changes to the sorting behavior
			/// should be kept consistent across all four.
			/// </summary>
			private void csAfAMethode_OnSAM_CaptionDoubleClick(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				Sal.WaitCursor(true);
				this.dlgAnbuAfAWechsel.hWndCol = Sys.wParam.ToWindowHandle();
				SortRows(this.dlgAnbuAfAWechsel.hWndCol.GetColumnID(), 1);
				this.dlgAnbuAfAWechsel.hWndCol.SetColumnPosition(2);
				KillFocusRow();
				Sal.WaitCursor(false);
			}
			#endregion
		}
	}
}
