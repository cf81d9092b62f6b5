/*
 * Event handlers for a dialog that filters master records and changes their AfA method. On
 * PM_Ciao, each filter field appends an SQL condition to sWhereClause when cmbTabelle reads
 * "an19_stamm", and to sWhereStamm otherwise; the AfA begin date and AfA method conditions always
 * go to sWhereClause. SAM_Validate handlers copy "from" values into empty "to" fields and clear
 * location fields whose plant field is empty. Choosing an AfA method in bulk-update mode parses
 * its ID into nAfARefID, looks the method up in NormalAfA, and presets, enables or disables
 * dfnNutzdauer and dfnAfAProz to match. sDummy and nDummy serve as scratch values.
 */
using System;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;

namespace Pelsaria.ProFI.Fibuabgl
{
    public partial class dlgAnbuAfAWechsel : clsGlobalDialog
	{
		#region "Ereignisse"

    /// <summary>
    /// Opens the KSt selection dialog, which fills sDummy by reference. Only when the dialog
    /// returns true is the choice copied into dfsKStBis and focus moved on; otherwise the field
    /// keeps its value.
    /// </summary>
    private void dfsKStBis_OnPM_F2(System.Object sender, WindowActionsEventArgs e)
    {
		e.Handled = true;
		// The wait cursor is switched off again after the if on both paths, so an early return
		// added inside the block would leave it on.
		Sal.WaitCursor(true);
		if (dlgAnbuKStAuswahl.ModalDialog(this, ref sDummy))
		{
			dfsKStBis.Text = sDummy;
			dfnInvGrpVon.SetFocus();
		}
		Sal.WaitCursor(false);
    }
		
		#region " pbKStBis "
		private void pbKStBis_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Const.SAM_Click:
					this.pbKStBis_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbKStBis_OnSAM_Click(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The button forwards PM_F2 to the field, so the button and the F2 key run the same
			// selection handler.
			dfsKStBis.SendMessage(Const.PM_F2, 0, 0);

		}
		#endregion " pbKStBis "

		#region " dfnInvGrpVon "
		private void dfnInvGrpVon_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Const.SAM_Validate:
					this.dfnInvGrpVon_OnSAM_Validate(sender, e);
					break;
				case Const.PM_Ciao:
					this.dfnInvGrpVon_OnPM_Ciao(sender, e);
					break;
			}
		}

		private void dfnInvGrpVon_OnSAM_Validate(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// A nonzero "from" number fills an empty "to" field. For example, from 5 with an empty
			// to gives the range 5..5, so the later PM_Ciao filter matches a single group.
			if (dfnInvGrpVon.Number && dfnInvGrpBis.IsEmpty())
			{
				dfnInvGrpBis.Number = dfnInvGrpVon.Number;
			}
			// Returning 1 accepts the field value, so validation never blocks focus from leaving
			// here.
			e.Return = 1;
		}

		private void dfnInvGrpVon_OnPM_Ciao(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// A condition is added when either bound is set, so a single filled bound still
			// filters.
			if (dfnInvGrpVon.Number || dfnInvGrpBis.Number)
			{
				// The target string depends on the selected table: an19_stamm conditions go to
				// sWhereClause, any other table's to sWhereStamm.
				if (cmbTabelle.Text == "an19_stamm")
				{
					sWhereClause = sWhereClause + Int.SqlBetweenNumberX("si_invgrpid", 0, dfnInvGrpVon.Number, dfnInvGrpBis.Number);
				}
				else
				{
					sWhereStamm = sWhereStamm + Int.SqlBetweenNumberX("si_invgrpid", 0, dfnInvGrpVon.Number, dfnInvGrpBis.Number);
				}
			}
		}
		#endregion " dfnInvGrpVon "

		#region " dfnWerkVon "
		private void dfnWerkVon_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Const.SAM_Validate:
					this.dfnWerkVon_OnSAM_Validate(sender, e);
					break;
				case Const.PM_Ciao:
					this.dfnWerkVon_OnPM_Ciao(sender, e);
					break;
			}
		}

		private void dfnWerkVon_OnSAM_Validate(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Emptying the plant "from" field also clears the location "from" field, because a
			// location filter only takes effect alongside a plant filter.
			if (dfnWerkVon.IsEmpty())
			{
				dfnOrtVon.Clear();
			}
			else if (dfnWerkBis.IsEmpty())
			{
				dfnWerkBis.Number = dfnWerkVon.Number;
			}
			e.Return = 1;
		}

		private void dfnWerkVon_OnPM_Ciao(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			if (dfnWerkVon.Number || dfnWerkBis.Number)
			{
				if (cmbTabelle.Text == "an19_stamm")
				{
					sWhereClause = sWhereClause + Int.SqlBetweenNumberX("si_ortid", 0, dfnWerkVon.Number, dfnWerkBis.Number);
				}
				else
				{
					sWhereStamm = sWhereStamm + Int.SqlBetweenNumberX("si_ortid", 0, dfnWerkVon.Number, dfnWerkBis.Number);
				}
				// The location range is nested inside the plant check, so location bounds entered
				// without any plant bound add no condition.
				if (dfnOrtVon.Number || dfnOrtBis.Number)
				{
					if (cmbTabelle.Text == "an19_stamm")
					{
						sWhereClause = sWhereClause + Int.SqlBetweenNumberX("si_standort", 0, dfnOrtVon.Number, dfnOrtBis.Number);
					}
					else
					{
						sWhereStamm = sWhereStamm + Int.SqlBetweenNumberX("si_standort", 0, dfnOrtVon.Number, dfnOrtBis.Number);
					}
				}
			}
		}
		#endregion " dfnWerkVon "

		#region " dfnOrtVon "
		private void dfnOrtVon_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Const.SAM_Validate:
					this.dfnOrtVon_OnSAM_Validate(sender, e);
					break;
			}
		}

		private void dfnOrtVon_OnSAM_Validate(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// A location cannot be kept without a plant "from" value, so the location field clears
			// itself. Otherwise it fills an empty "to" location just as the other ranges do.
			if (dfnWerkVon.IsEmpty())
			{
				dfnOrtVon.Clear();
			}
			else if (dfnOrtBis.IsEmpty())
			{
				dfnOrtBis.Number = dfnOrtVon.Number;
			}
			e.Return = 1;
		}
		#endregion " dfnOrtVon "

		#region " dfnWerkBis "
		private void dfnWerkBis_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Const.SAM_Validate:
					this.dfnWerkBis_OnSAM_Validate(sender, e);
					break;
			}
		}

		private void dfnWerkBis_OnSAM_Validate(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Clearing the plant "to" field drops the location "to" value as well, keeping the
			// "to" pair consistent like the "from" pair.
			if (dfnWerkBis.IsEmpty())
			{
				dfnOrtBis.Clear();
			}
			e.Return = 1;
		}
		#endregion " dfnWerkBis "

		#region " dfnOrtBis "
		private void dfnOrtBis_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Const.SAM_Validate:
					this.dfnOrtBis_OnSAM_Validate(sender, e);
					break;
			}
		}

		private void dfnOrtBis_OnSAM_Validate(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Rejects a location "to" value while the plant "to" field is empty by clearing it
			// again.
			if (dfnWerkBis.IsEmpty())
			{
				dfnOrtBis.Clear();
			}
			e.Return = 1;
		}
		#endregion " dfnOrtBis "

		#region " dfdAfABeginnVon "
		private void dfdAfABeginnVon_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Const.SAM_Validate:
					this.dfdAfABeginnVon_OnSAM_Validate(sender, e);
					break;
				case Const.PM_Ciao:
					this.dfdAfABeginnVon_OnPM_Ciao(sender, e);
					break;
			}
		}

		private void dfdAfABeginnVon_OnSAM_Validate(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Runs the field class's own SAM_Validate handling first, so the copy below works on a
			// value the class has already validated.
			Sal.SendClassMessage(Const.SAM_Validate, 0, 0);
			if (dfdAfABeginnVon.DateTime && dfdAfABeginnBis.IsEmpty())
			{
				dfdAfABeginnBis.DateTime = dfdAfABeginnVon.DateTime;
				// The copied date is validated through the "to" field's own SAM_Validate, just as
				// if the user had typed it.
				dfdAfABeginnBis.SendMessage(Const.SAM_Validate, 0, 0);
			}
			e.Return = 1;
		}
		
		private void dfdAfABeginnVon_OnPM_Ciao(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			if (dfdAfABeginnVon.DateTime || dfdAfABeginnBis.DateTime)
			{
				// Unlike the numeric ranges, the date condition always goes into sWhereClause,
				// whichever table cmbTabelle shows.
				sWhereClause = sWhereClause + "\r\n" + "AND d_afa_beginn " + Int.SqlDateBetween(dfdAfABeginnVon.DateTime, dfdAfABeginnBis.DateTime);
			}
		}
		#endregion " dfdAfABeginnVon "

		#region " cmbAfAMethode "

		private void cmbAfAMethode_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			// Action types without a case here are left unhandled by this dispatcher.
			switch (e.ActionType)
			{
				case Const.SAM_Create:
					this.cmbAfAMethode_OnSAM_Create(sender, e);
					break;
				case Const.SAM_Click:
					this.cmbAfAMethode_OnSAM_Click(sender, e);
					break;
				case Const.PM_Ciao:
					this.cmbAfAMethode_OnPM_Ciao(sender, e);
					break;
				case Const.PM_Disable:
					this.cmbAfAMethode_OnPM_Disable(sender, e);
					break;
				case Const.PM_Enable:
					this.cmbAfAMethode_OnPM_Enable(sender, e);
					break;
				case Const.PM_ClearField:
					this.cmbAfAMethode_OnPM_ClearField(sender, e);
					break;
			}
		}
		
		private void cmbAfAMethode_OnSAM_Create(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The first list entry is preselected when the combo is created.
			cmbAfAMethode.SetListSelectedIndex(0);
		}
		
		private void cmbAfAMethode_OnSAM_Click(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Nothing changes unless the selection table has rows and bulk update is checked.
			if (tblAuswahl.AnyRows(0, 0) && cbSammelUpdate.Checked)
			{
				// The method ID is the number before " - " in the combo text. For example, "12 -
				// Linear" gives Scan = 3, Left(3) = "12", and then 12.
				nAfARefID = ((SalString)cmbAfAMethode.Text).Left(((SalString)cmbAfAMethode.Text).Scan(" - ")).ToNumber();
				if (nAfARefID == 0)  //========================================= <Original-AfA-Methode>
				{
					// Both fields are cleared and disabled, and the return skips the final enable,
					// so they stay disabled.
					dfnNutzdauer.Clear();
					dfnNutzdauer.SendMessage(Const.PM_Disable, 0, 0);
					dfnAfAProz.Clear();
					dfnAfAProz.SendMessage(Const.PM_Disable, 0, 0);
					return;
				}
				else if (NormalAfA[nAfARefID].Leistung())  //=================== Leistung
				{
					// For a Leistung method, the useful-life field shows a percentage preset to
					// 100, while the rate field is cleared and left editable.
					dfnNutzdauer.SetFormat("#0'%'");
					dfnNutzdauer.Number = 100;
					dfnAfAProz.Clear();
					dfnAfAProz.SendMessage(Const.PM_Enable, 0, 0);
				}
				else  //======================================================= flexible AfA-Methoden
				{
					// Every other method shows the useful life in months with a translated unit
					// label.
					dfnNutzdauer.SetFormat(Var.Statics.gsNumberFormat + "' " + Int.NLSTranslate("Monat(e)") + "'");
					if (NormalAfA[nAfARefID].System())  //======================= System-AfA-Methoden
					{
						if (NormalAfA[nAfARefID].GWG())  //=============== GWG-Sofortabschreibung
						{
							dfnNutzdauer.Number = 12;
							dfnAfAProz.Number = 1;
							dfnAfAProz.SendMessage(Const.PM_Disable, 0, 0);
						}
						else if (NormalAfA[nAfARefID].GWGSammel())  //== GWG-Sammelposten
						{
							// The method is rejected when the cdAfABeginn value in tblAuswahl lies
							// before the method's dtGültigVon. The combo selection is removed and
							// the result of the cancel message is returned.
							if (tblAuswahl.cdAfABeginn.DateTime < NormalAfA[nAfARefID].dtGültigVon)
							{
								cmbAfAMethode.SetListSelectedIndex(-1);
								e.Return = Int.MessageCancel(tblAuswahl.csInvNr.Text + ": " + Int.NLSTranslate("Der AfABeginn liegt nicht im Gültigkeitsbereich der gewählten AfA-Methode."));
								return;
							}
							dfnNutzdauer.Number = 60;
							// This disable is posted rather than sent, so it is queued and runs
							// after the synchronous PM_Enable at the end of this handler. As a
							// result, the field ends up disabled at 60 months.
							dfnNutzdauer.PostMessage(Const.PM_Disable, 0, 0);
							dfnAfAProz.Number = new SalNumber(0.2m);
							dfnAfAProz.SendMessage(Const.PM_Disable, 0, 0);
						}
						else if (NormalAfA[nAfARefID].Linear())  //===== Linear
						{
							dfnNutzdauer.Clear();
							dfnAfAProz.Clear();
							dfnAfAProz.SendMessage(Const.PM_Disable, 0, 0);
						}
						else if (NormalAfA[nAfARefID].Degressiv())  //=== Degressiv
						{
							dfnNutzdauer.Clear();
							dfnAfAProz.Clear();
							dfnAfAProz.SendMessage(Const.PM_Enable, 0, 0);
						}
						else if (NormalAfA[nAfARefID].GebäudeLinear())  //= Gebäude linear
						{
							// The useful life in months comes from the rate: (1 / nAfASatz) * 12.
							// For example, a rate of 0.02 gives 50 * 12 = 600 months.
							nDummy = 1 / NormalAfA[nAfARefID].nAfASatz * 12;
							if (dfnNutzdauer.Number != nDummy)
							{
								// The user is asked only when the current useful life differs.
								// Answering No removes the selection and returns 0, leaving both
								// fields unchanged.
								if (Int.MessageAsk(Int.NLSStrReplaceX(Int.NLSTranslate("Die gewählte AfA-Methode legt eine Nutzungsdauer von ##1 Monaten zugrunde.\r\nMöchten Sie diese Nutzungsdauer für alle zu ändernden Stammsätze übernehmen?"), nDummy.ToString(0)), Const.MB_YesNo) == Const.IDNO)
								{
									cmbAfAMethode.SetListSelectedIndex(-1);
									e.Return = 0;
									return;
								}
								dfnNutzdauer.Number = nDummy;
							}
							dfnAfAProz.Number = NormalAfA[nAfARefID].nAfASatz;
							dfnAfAProz.SendMessage(Const.PM_Disable, 0, 0);
						}
						else if (NormalAfA[nAfARefID].GebäudeStaffel())  //== Gebäude Staffel
						{
							// For a Staffel method, the useful life comes from the method's
							// AfAStaffel rather than from a single rate.
							nDummy = NormalAfA[nAfARefID].AfAStaffel.GetND();
							if (dfnNutzdauer.Number != nDummy)
							{
								if (Int.MessageAsk(Int.NLSStrReplaceX(Int.NLSTranslate("Die gewählte AfA-Methode legt eine Nutzungsdauer von ##1 Monaten zugrunde.\r\nMöchten Sie diese Nutzungsdauer für alle zu ändernden Stammsätze übernehmen?"), nDummy.ToString(0)), Const.MB_YesNo) == Const.IDNO)
								{
									cmbAfAMethode.SetListSelectedIndex(-1);
									e.Return = 0;
									return;
								}
								dfnNutzdauer.Number = nDummy;
							}
							// The rate is taken from the Staffel for the current date and
							// gnAnbu_NächsterAbschluß - 1.
							dfnAfAProz.Number = NormalAfA[nAfARefID].AfAStaffel.GetProzent(SalDateTime.Current, Var.Statics.gnAnbu_NächsterAbschluß - 1);
							dfnAfAProz.SendMessage(Const.PM_Disable, 0, 0);
						}
						else
						{
							// A system method that matches none of the known kinds is rejected,
							// and the selection is removed.
							cmbAfAMethode.SetListSelectedIndex(-1);
							e.Return = Int.MessageCancel(Int.NLSTranslate("Die gewählte AfA-Methode ist nicht plausibel."));
							return;
						}
					}
					else if (NormalAfA[nAfARefID].ProzStamm())  //=================== Prozent nach Stamm
					{
						// For ProzStamm, both fields are cleared and the rate stays editable.
						dfnNutzdauer.Clear();
						dfnAfAProz.Clear();
						dfnAfAProz.SendMessage(Const.PM_Enable, 0, 0);
					}
					else  //======================================================= Benutzer-AfA-Methoden
					{
						// User methods compute the useful life the same way as the system Gebäude
						// methods, but they keep an editable-rate path only in the else branch,
						// which clears both fields.
						if (NormalAfA[nAfARefID].ProzFest())
						{
							nDummy = 1 / NormalAfA[nAfARefID].nAfASatz * 12;
							if (dfnNutzdauer.Number != nDummy)
							{
								if (Int.MessageAsk(Int.NLSStrReplaceX(Int.NLSTranslate("Die gewählte AfA-Methode legt eine Nutzungsdauer von ##1 Monaten zugrunde.\r\nMöchten Sie diese Nutzungsdauer für alle zu ändernden Stammsätze übernehmen?"), nDummy.ToString(0)), Const.MB_YesNo) == Const.IDNO)
								{
									cmbAfAMethode.SetListSelectedIndex(-1);
									e.Return = 0;
									return;
								}
								dfnNutzdauer.Number = nDummy;
							}
							dfnAfAProz.Number = NormalAfA[nAfARefID].nAfASatz;
						}
						else if (NormalAfA[nAfARefID].ProzStaffel())
						{
							nDummy = NormalAfA[nAfARefID].AfAStaffel.GetND();
							if (dfnNutzdauer.Number != nDummy)
							{
								if (Int.MessageAsk(Int.NLSStrReplaceX(Int.NLSTranslate("Die gewählte AfA-Methode legt eine Nutzungsdauer von ##1 Monaten zugrunde.\r\nMöchten Sie diese Nutzungsdauer für alle zu ändernden Stammsätze übernehmen?"), nDummy.ToString(0)), Const.MB_YesNo) == Const.IDNO)
								{
									cmbAfAMethode.SetListSelectedIndex(-1);
									e.Return = 0;
									return;
								}
								dfnNutzdauer.Number = nDummy;
							}
							dfnAfAProz.Number = NormalAfA[nAfARefID].AfAStaffel.GetProzent(SalDateTime.Current, Var.Statics.gnAnbu_NächsterAbschluß - 1);
						}
						else
						{
							dfnNutzdauer.Clear();
							dfnAfAProz.Clear();
						}
						// Every user-method branch ends with the rate field disabled.
						dfnAfAProz.SendMessage(Const.PM_Disable, 0, 0);
					}
				}
				// Every path that reaches this point re-enables the useful-life field. The ID-0,
				// invalid, rejected-date and declined-prompt paths return before it.
				dfnNutzdauer.SendMessage(Const.PM_Enable, 0, 0);
			}
		}
		
		private void cmbAfAMethode_OnPM_Ciao(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// An empty selection or the translated "<Alle>" entry adds no condition.
			if (cmbAfAMethode.Text != "" && cmbAfAMethode.Text != Int.NLSTranslate("<Alle>"))
			{
				// The ID text before " - " is appended unquoted as a number comparison on
				// si_afaid.
				sWhereClause = sWhereClause + "\r\n" + "AND si_afaid = " + ((SalString)cmbAfAMethode.Text).Left(((SalString)cmbAfAMethode.Text).Scan(" - "));
			}
		}
		
		private void cmbAfAMethode_OnPM_Disable(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// When disabled, the combo text is cleared and the "<Alle>" entry is removed if it is
			// first in the list. Once removed, a repeated disable finds a different first entry
			// and does nothing.
			if (cmbAfAMethode.GetListItemText(0) == Int.NLSTranslate("<Alle>"))
			{
				cmbAfAMethode.Clear();
				cmbAfAMethode.DeleteListItem(0);
			}
		}
		#endregion " cmbAfAMethode "

		#endregion "Ereignisse..."
	}
}
