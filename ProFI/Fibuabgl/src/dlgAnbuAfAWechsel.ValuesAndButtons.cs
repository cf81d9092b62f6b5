/*
 * Handles the window messages for the fields, buttons and selection table of a dialog that changes
 * the depreciation (AfA) method of asset master records. Each control has a WindowActions
 * dispatcher that routes SAM_ and PM_ messages by ActionType to an On… handler, which sets
 * e.Handled. The fill button sends PM_Ciao to all children and PM_Populate to tblAuswahl, then
 * switches between collective-update mode (the useful-life and percentage fields are shown) and
 * single-row mode (children enabled, those fields hidden). The plan button builds a depreciation
 * plan from the focused table row and opens it in tblAfAPlan. The shared fields nDummy, nRow and
 * hWndCol serve as scratch values across handlers.
 */
using System;
using C1.Win.C1Ribbon;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Basis;
using static Pelsaria.ProFI.Basis.Var;
using Pelsaria.ProFI.General;
using Int = Pelsaria.ProFI.Basis.Int;

namespace Pelsaria.ProFI.Fibuabgl
{
	public partial class dlgAnbuAfAWechsel : clsGlobalDialog
	{
		private void cmbAfAMethode_OnPM_Enable(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			// The check makes repeated enables insert "<Alle>" only once, so it stays at index 0
			// and the clear handler below selects it.
			if (cmbAfAMethode.GetListItemText(0) != Int.NLSTranslate("<Alle>"))
			{
				cmbAfAMethode.InsertListItem(0, Int.NLSTranslate("<Alle>"));
			}
		}

		private void cmbAfAMethode_OnPM_ClearField(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			cmbAfAMethode.SetListSelectedIndex(0);
		}

		private void cmbTabelle_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				// Only create and clear are routed here; any other message is not handled by this
				// dispatcher.
				case Sys.SAM_Create:
					cmbTabelle_OnSAM_Create(sender, e);
					break;
				case Const.PM_ClearField:
					cmbTabelle_OnPM_ClearField(sender, e);
					break;
			}
		}
		private void cmbTabelle_OnSAM_Create(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			cmbTabelle.AddListItem("an19_stamm");

			// "an19_stamm" is always item 0; the second table is offered only when CountAnbuNK()
			// is above zero, otherwise the combo and its label are hidden.
			if (Statics.gListBuchungskreis.CountAnbuNK() > 0)
				cmbTabelle.AddListItem("an19_stamm_bk");
			else
				cmbTabelle.HideWindowAndLabel();

			cmbTabelle.SetListSelectedIndex(0);
		}
		private void cmbTabelle_OnPM_ClearField(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			cmbTabelle.SetListSelectedIndex(0);
		}

		private void dfnNutzdauer_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					dfnNutzdauer_OnSAM_Create(sender, e);
					break;
				case Sys.WM_KEYUP:
					dfnNutzdauer_OnWM_KEYUP(sender, e);
					break;
				case Sys.SAM_Validate:
					dfnNutzdauer_OnSAM_Validate(sender, e);
					break;
				case Const.PM_ClearField:
					dfnNutzdauer_OnPM_ClearField(sender, e);
					break;
			}
		}
		private void dfnNutzdauer_OnSAM_Create(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			((clsGlobalEditChange)dfnNutzdauer).SetFormat(Statics.gsNumberFormat + "' " + Int.NLSTranslate("Monat(e)") + "'");
			(dfnNutzdauer as SalDataField).HideWindowAndLabel();
		}
		private void dfnNutzdauer_OnWM_KEYUP(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			// Only key code 107 triggers the conversion; every other key is ignored.
			if ((int) Sys.wParam == 107)
			{
				// Multiplies the entered value by 12 in place, e.g. 5 becomes 60. A zero result
				// leaves the field unchanged.
				nDummy = dfnNutzdauer.Number * 12;
				if (nDummy)
				{
					dfnNutzdauer.Number = nDummy;
					dfnNutzdauer.SetModified(true);
					// Selects the whole text so the next typed value replaces the converted one.
					dfnNutzdauer.SendMessage(Sys.EM_SETSEL, 0, -1);
				}
			}
		}
		private void dfnNutzdauer_OnSAM_Validate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			// If focus is moving to pbEsc, validation is skipped and the field is accepted.
			if (Int.StrGetItemNameX(Sys.wParam.ToWindowHandle()) == "pbEsc")
			{
				e.Return = 1;
				return;
			}

			if (!dfnNutzdauer.IsEmpty())
			{
				if (Int.MessageAsk(Int.NLSTranslate("Sind Sie sicher, dass Sie die angegebene Nutzungsdauer für alle zu ändernden Stammsätze übernehmen möchten?"), Sys.MB_YesNo | Sys.MB_DefButton2) == Sys.IDNO) // 260 == MB_YESNO | MB_DEFBUTTON2
				{
					// On No, the field is reset to the value implied by the selected method
					// nAfARefID and validation fails (Return 0): 100 for output-based methods,
					// months from a fixed rate, or the staffel's useful life.
					if (NormalAfA[(int)nAfARefID].Leistung())
						dfnNutzdauer.Number = 100;
					else if (NormalAfA[(int)nAfARefID].ProzFest())
						dfnNutzdauer.Number = 1 / NormalAfA[(int)nAfARefID].nAfASatz * 12;
					else if (NormalAfA[(int)nAfARefID].ProzStaffel())
						dfnNutzdauer.Number = NormalAfA[(int)nAfARefID].AfAStaffel.GetND();
					else
						dfnNutzdauer.Clear();

					e.Return = 0;
					return;
				}
			}
			// Reached for an empty field or a Yes answer.
			e.Return = 1;
		}
		private void dfnNutzdauer_OnPM_ClearField(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			dfnNutzdauer.Clear();
			// After clearing, the field is disabled and hidden again, so it only reappears when
			// collective-update mode shows it.
			dfnNutzdauer.SendMessage(Const.PM_Disable, 0, 0);
			(dfnNutzdauer as SalDataField).HideWindowAndLabel();
		}

		private void dfnAfAProz_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					dfnAfAProz_OnSAM_Create(sender, e);
					break;
				case Sys.SAM_Validate:
					dfnAfAProz_OnSAM_Validate(sender, e);
					break;
				case Const.PM_ClearField:
					dfnAfAProz_OnPM_ClearField(sender, e);
					break;
			}
		}
		private void dfnAfAProz_OnSAM_Create(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			dfnAfAProz.HideWindowAndLabel();
		}
		private void dfnAfAProz_OnSAM_Validate(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			if (Int.StrGetItemNameX(Sys.wParam.ToWindowHandle()) == "pbEsc")
			{
				e.Return = 1;
				return;
			}

			if (!(dfnAfAProz.IsEmpty()))
			{
				// A value that fails the 9,4 decimal check is cleared and rejected without a
				// message.
				if (!dfnAfAProz.IsValidDecimal(9, 4))
				{
					dfnAfAProz.Clear();
					e.Return = 0;
					return;
				}

				// The rate is stored as a fraction, so 1 means 100%; e.g. 1.2 is cleared and
				// rejected.
				if (dfnAfAProz.Number > 1)
				{
					dfnAfAProz.Clear();
					e.Return = Int.MessageCancel(Int.NLSTranslate("Der Prozentsatz für die Abschreibung kann nicht größer als 100% sein."));
					return;
				}

				// CheckMaximum writes the allowed maximum into nDummy when it fails; the field is
				// set to it and the message shows it as a percentage, e.g. 0.3 gives "30.00%".
				if (!NormalAfA[(int)nAfARefID].CheckMaximum(dfnAfAProz.Number, ref nDummy))
				{
					dfnAfAProz.Number = nDummy;
					e.Return = Int.MessageCancel(Int.NLSTranslate("Der zulässige Höchstsatz für die gewählte AfA-Methode beträgt") + " " + (nDummy * 100).ToString(2) + "%.");
					return;
				}
			}
			e.Return = 1;
		}
		private void dfnAfAProz_OnPM_ClearField(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			dfnAfAProz.Clear();
			dfnAfAProz.SendMessage(Const.PM_Disable, 0, 0);
			(dfnAfAProz as SalDataField).HideWindowAndLabel();
		}

		private void pbF12_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
				pbF12_OnSAM_Click(sender, e);
		}
		private void pbF12_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			// Restores the table's column layout from the "Anlagenbuchhaltung" profile section,
			// keyed by the window's name plus "_S".
			Int.ProfileRekonstruiereSpalten("Anlagenbuchhaltung", Pelsaria.ProFI.General.Int.FiIniWindowName(this) + "_S", this.tblAuswahl);
		}

		private void pbFüllen_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					pbFüllen_OnSAM_Create(sender, e);
					break;
				case Sys.SAM_Click:
					pbFüllen_OnSAM_Click(sender, e);
					break;
			}
		}
		private void pbFüllen_OnSAM_Create(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			// Runs the class's own create handling first, then performs a fill at creation time.
			global::Pelsaria.PPJ.Runtime.Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);
			pbFüllen_OnSAM_Click(sender, e);
		}
		private void pbFüllen_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(true);

			// The table is populated only if the PM_Ciao broadcast to the children succeeded
			// first; if either fails, no mode is applied.
			if (SendMessageToChildren(Const.PM_Ciao, 0, 0) && tblAuswahl.SendMessage(Const.PM_Populate, 0, 0))
			{
				if (cbSammelUpdate.Checked)
				{
					// In collective-update mode the children are disabled and only the useful-life
					// and percentage fields are shown.
					SendMessageToChildren(Const.PM_Disable, 0, 0);
					dfnNutzdauer.ShowWindowAndLabel();
					dfnAfAProz.ShowWindowAndLabel();
					// The hint is shown only when the current wParam is zero.
					if (!Sys.wParam)
						Int.MessageInfo(Int.NLSTranslate("Sie können Änderung der AfA-Methode(n) entweder im Sammeländerungsmodus\r\ndurchführen, indem Sie die gewünschte AfA-Methode in der Auswahlbox einstellen\r\nund die zu ändernden Stammsätze selektieren,\r\noder\r\nSie deaktivieren die Option und ändern die betr. Stammsätze einzeln über die Auswahlbox in der Tabelle."));
				}
				else
				{
					SendMessageToChildren(Const.PM_Enable, 0, 0);
					dfnNutzdauer.HideWindowAndLabel();
					dfnAfAProz.HideWindowAndLabel();
					// The table edit color is changed only when global option 24 differs from
					// 0x30000000.
					if (Statics.GlobalOption.GetNumber(24) != (SalNumber)0x30000000)
						tblAuswahl.TblChangeEditColor(Statics.GlobalOption.GetNumber(24));
				}
			}
			Sal.WaitCursor(false);
		}

		private void pbNeu_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
				pbNeu_OnSAM_Click(sender, e);
		}
		private void pbNeu_OnSAM_Click(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Enable runs before clear, so the clear handlers of the useful-life and percentage
			// fields disable and hide them again afterwards.
			SendMessageToChildren(Const.PM_Enable, 0, 0);
			SendMessageToChildren(Const.PM_ClearField, 0, 0);
			dfsInvNrVon.SetFocus();
		}

		private void pbSelectionAll_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					pbSelectionAll_OnSAM_Click(sender, e);
					break;
				case Const.PM_ClearField:
					pbSelectionAll_OnPM_ClearField(sender, e);
					break;
			}
		}
		private void pbSelectionAll_OnSAM_Click(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(true);

			// Sets row flag 2 on all rows; pbClearSelection resets the same flag.
			tblAuswahl.SetFlagsAnyRows(2, true, 0, 0);

			Sal.WaitCursor(false);
		}
		private void pbSelectionAll_OnPM_ClearField(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The button is shown again only outside collective-update mode.
			if (!cbSammelUpdate.Checked)
				pbSelectionAll.ShowWindow();
		}

		private void pbClearSelection_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					pbClearSelection_OnSAM_Click(sender, e);
					break;
				case Const.PM_ClearField:
					pbClearSelection_OnPM_ClearField(sender, e);
					break;
			}
		}
		private void pbClearSelection_OnSAM_Click(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(true);

			tblAuswahl.SetFlagsAnyRows(2, false, 0, 0);

			Sal.WaitCursor(false);
		}
		private void pbClearSelection_OnPM_ClearField(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			if (!cbSammelUpdate.Checked)
				pbClearSelection.ShowWindow();
		}

		private void pbAfAPlan_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
				pbAfAPlan_OnSAM_Click(sender, e);
		}
		private void pbAfAPlan_OnSAM_Click(Object sender, WindowActionsEventArgs e)
		{
			fcAnbu_AfAPlan oAfAPlan;
			fcAnbu_Stamm oStammTab;

			e.Handled = true;

			// Nothing happens unless a table cell has focus; nRow and hWndCol receive its
			// position.
			if (tblAuswahl.QueryFocusCell(ref this.nRow, ref this.hWndCol))
			{
				Sal.WaitCursor(true);
				// Makes the focused row the context row, so the column reads below return that
				// row's values.
				tblAuswahl.SetContextRow(nRow);
				// An empty method text skips plan creation.
				if (tblAuswahl.csAfAMethode.Text != "")
				{
					// The method ID is the number before the first " - " in the text, e.g. "3 -
					// ..." gives 3. It selects the entry in NormalAfA.
					nDummy = ((SalString)tblAuswahl.csAfAMethode.Text).Left(((SalString)tblAuswahl.csAfAMethode.Text).Scan(" - ")).ToNumber();
					oAfAPlan = new fcAnbu_AfAPlan();
					oStammTab = new fcAnbu_Stamm();

					oStammTab.UebergabeFuerAfAPlanBerechnung2(tblAuswahl.cnAHK.Number, tblAuswahl.cnSchrottwert.Number,
						tblAuswahl.cnWBWert.Number, tblAuswahl.cnAfABasis.Number, tblAuswahl.cnAfARest.Number,
						tblAuswahl.cdAfABeginn.DateTime, SalDateTime.Null, tblAuswahl.cnNutzdauer.Number,
						nDummy, tblAuswahl.cnAfAProz.Number, tblAuswahl.cnSonderRefID.Number,
						tblAuswahl.cdSonderBeginn.DateTime, tblAuswahl.cnSonderDauer.Number,
						tblAuswahl.cnSonderProz.Number, tblAuswahl.cnSonderBetrag.Number,
						tblAuswahl.cnSonderKum.Number, 1, SalDateTime.Null);
					// The booking area and inventory identifiers are copied into both the plan and
					// the master object before Erstellen runs.
					oStammTab.i_nBuchungskreis = tblAuswahl.cnBuchkreis.Number;

					oAfAPlan.Init(tblAuswahl.cnBuchkreis.Number, tblAuswahl.cnInventarRefID.Number,
						tblAuswahl.csInvNr.Text, tblAuswahl.cnUnterNr.Number, 0);
					oStammTab.i_nInventarRefID = tblAuswahl.cnInventarRefID.Number;
					oStammTab.i_sInvRefID = tblAuswahl.csInvNr.Text;
					oStammTab.i_nUnterNr = tblAuswahl.cnUnterNr.Number;

					AnbuAfAPlanErstellen clsPlan = new AnbuAfAPlanErstellen();

					// The same master object is passed in two argument positions. The special-AfA
					// entry is chosen by the row's cnSonderRefID.
					if (clsPlan.Erstellen(oAfAPlan, Statics.ghSqlGlobal, oStammTab, oStammTab,
						Statics.gnAnbu_NächsterAbschluß, NormalAfA[(int)nDummy], SonderAfA[(int)tblAuswahl.cnSonderRefID.Number],
						false, (fcAnbu_SopoZuordnung)null, (AnbuAfAPlanErstellen.ErstellenSopoInfo)null, out sDummy))
					{
						// On success the plan is shown in tblAfAPlan; on failure sDummy holds the
						// message text.
						tblAfAPlan.CreateWindow(this, oAfAPlan);
					}
					else
						e.Return = Int.MessageCancel(sDummy);
				}
				// The wait cursor is reset only inside the focused-cell branch, matching where it
				// was set.
				Sal.WaitCursor(false);
			}
		}

		private void tblAuswahl_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					tblAuswahl_OnSAM_Create(sender, e);
					break;
				case Const.PM_Populate:
					tblAuswahl_OnPM_Populate(sender, e);
					break;
				case Sys.SAM_FetchRowDone:
					tblAuswahl_OnSAM_FetchRowDone(sender, e);
					break;
				case Sys.SAM_RowValidate:
					tblAuswahl_OnSAM_RowValidate(sender, e);
					break;
				case Const.PM_ClearField:
					tblAuswahl_OnPM_ClearField(sender, e);
					break;
				case Sys.SAM_Click:
					tblAuswahl_OnSAM_Click(sender, e);
					break;
				case Sys.SAM_DoubleClick:
					tblAuswahl_OnSAM_DoubleClick(sender, e);
					break;
				case Sys.SAM_ContextMenu:
					tblAuswahl_OnSAM_ContextMenu(sender, e);
					break;
			}
		}
		private void tblAuswahl_OnSAM_Create(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			// The class's own create handling runs before the table flag 0x1000 is turned off.
			global::Pelsaria.PPJ.Runtime.Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);
			tblAuswahl.SetTableFlags(0x1000, false);
		}
	}
}
