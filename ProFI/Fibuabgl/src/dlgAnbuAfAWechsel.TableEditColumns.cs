/*
 * Keeps each row's AfA method, Nutzdauer and AfA rate consistent while the user edits the
 * selection table, and supplies the column-to-SQL mapping for query building. Editing csAfAMethode
 * parses the chosen method ID into the dialog-level nAfARefID and pre-fills cnNutzdauer and
 * cnAfAProz from the NormalAfA entry of that ID. The Nutzdauer and rate validators then look up
 * the same entry, so they depend on the method edit having run first for the current row.
 * Intermediate results pass through the shared dialog field nDummy. Rates are held as fractions,
 * where 1 means 100%.
 */
using System;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PPJ.Runtime;
using Pelsaria.ProFI.Basis;
using static Pelsaria.ProFI.Basis.Var;
using Pelsaria.ProFI.General;

namespace Pelsaria.ProFI.Fibuabgl
{
	public partial class dlgAnbuAfAWechsel : clsGlobalDialog
	{
		public partial class tblAuswahlTableWindow : clsGlobalChildTbl
		{
			/// <summary>
			/// Win32 edit-control message; sent with start 0 and end -1 it selects the whole text
			/// of the cell.
			/// </summary>
			private const int EM_SETSEL = 0x00B1;

			/// <summary>
			/// Sets nAfARefID from the text before " - " in the method cell, then fills Nutzdauer
			/// and rate defaults by method kind. A rejected choice restores the cell text from
			/// cnAfAMethode and returns the cancel result. Empty text changes nothing and returns
			/// 1.
			/// </summary>
			void csAfAMethode_OnSAM_AnyEdit(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				if (csAfAMethode.Text != "")
				{
					dlgAnbuAfAWechsel.nAfARefID = (csAfAMethode.Text.Left(csAfAMethode.Text.Scan(" - "))).ToNumber();
					// A zero ID takes the else branch further down.
					if (dlgAnbuAfAWechsel.nAfARefID)
					{
						// This kind uses a fixed Nutzdauer of 100 with a whole-number format and
						// no rate. Every other kind switches back to the general number format
						// first.
						if (dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].Leistung())
						{
							cnNutzdauer.SetFormat("#0");
							cnNutzdauer.Number = 100;
							cnAfAProz.Clear();
						}
						else
						{
							cnNutzdauer.SetFormat(Statics.gsNumberFormat);

							if (dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].System())
							{
								if (dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].GWG())
								{
									cnNutzdauer.Number = 12;
									cnAfAProz.Number = 1;
								}
								else if (dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].GWGSammel() && cdAfABeginn.DateTime >= dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].dtGültigVon)
								{
									cnNutzdauer.Number = 60;
									cnAfAProz.Number = 0.2m;
								}
								else if (dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].Linear())
								{
									cnNutzdauer.Number = cnNDBisher.Number;
									// The rate is the reciprocal of Nutzdauer times 12, with
									// Nutzdauer floored at 12 and the result rounded to 4 places:
									// 36 gives 0.3333, 60 gives 0.2, and 6 is treated as 12,
									// giving 1.
									cnAfAProz.Number = Int.NumberRound(1 / SalNumber.Max(cnNutzdauer.Number, 12) * 12, 4);
								}
								else if (dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].Degressiv())
								{
										cnNutzdauer.Number = cnNDBisher.Number;
										cnAfAProz.Clear();
								}
								else if (dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].GebäudeLinear())
								{
									// Nutzdauer is derived back from the fixed rate: an nAfASatz
									// of 0.02 gives 1 / 0.02 * 12 = 600. The cell is written only
									// when its value differs.
									dlgAnbuAfAWechsel.nDummy = 1 / dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].nAfASatz * 12;
									if (cnNutzdauer.Number != dlgAnbuAfAWechsel.nDummy)
									{
										cnNutzdauer.Number = dlgAnbuAfAWechsel.nDummy;
									}
									cnAfAProz.Number = dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].nAfASatz;
								}
								else if (dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].GebäudeStaffel())
								{
									dlgAnbuAfAWechsel.nDummy = dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].AfAStaffel.GetND();
									if (cnNutzdauer.Number != dlgAnbuAfAWechsel.nDummy)
									{
										cnNutzdauer.Number = dlgAnbuAfAWechsel.nDummy;
									}
									// The staffel rate is looked up for the current date and for
									// gnAnbu_NächsterAbschluß minus one.
									cnAfAProz.Number = dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].AfAStaffel.GetProzent(SalDateTime.Current, Statics.gnAnbu_NächsterAbschluß - 1);
								}
								else
								{
									// No handled system kind matched, so the cell is reset to the
									// method held in cnAfAMethode before the error is shown.
									csAfAMethode.SetListSelectedText(0, cnAfAMethode.Number.ToString(0) + " - " + dlgAnbuAfAWechsel.NormalAfA[cnAfAMethode.Number].GetName());
									e.Return = Int.MessageCancel(Int.NLSTranslate("Die gewählte AfA-Methode ist nicht plausibel."));
									return;
								}
							}
							else if (dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].ProzStamm())
							{
								cnNutzdauer.Number = cnNDBisher.Number;
								cnAfAProz.Clear();
							}
							else if (dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].ProzFest())
							{
								dlgAnbuAfAWechsel.nDummy = 1 / dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].nAfASatz * 12;
								if (cnNutzdauer.Number != dlgAnbuAfAWechsel.nDummy)
								{
									cnNutzdauer.Number = dlgAnbuAfAWechsel.nDummy;
								}
								cnAfAProz.Number = dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].nAfASatz;
							}
							else if (dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].ProzStaffel())
							{
								dlgAnbuAfAWechsel.nDummy = dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].AfAStaffel.GetND();
								if (cnNutzdauer.Number != dlgAnbuAfAWechsel.nDummy)
								{
									cnNutzdauer.Number = dlgAnbuAfAWechsel.nDummy;
								}
								cnAfAProz.Number = dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].AfAStaffel.GetProzent(SalDateTime.Current, Statics.gnAnbu_NächsterAbschluß - 1);
							}
							else
							{
								cnNutzdauer.Number = cnNDBisher.Number;
								cnAfAProz.Clear();
							}
							
						}
					}
					else
					{
						// Method 0 is refused once cnAfABegonnen is nonzero; otherwise the rate is
						// just cleared.
						if (cnAfABegonnen.Number)
						{
							csAfAMethode.SetListSelectedText(0, cnAfAMethode.Number.ToString(0) + " - " + dlgAnbuAfAWechsel.NormalAfA[cnAfAMethode.Number].GetName());
							e.Return = Int.MessageCancel(Int.NLSTranslate("Einem Anlagegut, das bisher abgeschrieben wurde, kann nicht mehr die Methode '0 - Keine AfA' zugewiesen werden."));
							return;
						}
						cnAfAProz.Clear();
					}
				}
				e.Return = 1;
			}

			/// <summary>
			/// Rejects an empty method cell; any other text passes.
			/// </summary>
			void csAfAMethode_OnSAM_Validate(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				if (csAfAMethode.IsEmpty())
				{
					e.Return = Int.MessageCancel(Int.NLSTranslate("Bitte geben Sie die AfA-Methode an, die Sie für den selektierten Stammsatz verwenden möchten."));
					return;
				}
				e.Return = 1;
			}

			/// <summary>
			/// Routes the Nutzdauer column's validate, key-up and SQL-build messages to their
			/// handlers.
			/// </summary>
			void cnNutzdauer_WindowActions(object sender, WindowActionsEventArgs e)
			{
				switch (e.ActionType)
				{
					case Sys.SAM_Validate:
						cnNutzdauer_OnSAM_Validate(sender, e);
						break;
					case Sys.WM_KEYUP:
						cnNutzdauer_OnWM_KEYUP(sender, e);
						break;
					case Const.PM_Sql:
						cnNutzdauer_OnPM_Sql(sender, e);
						break;
				}
			}

			void cnNutzdauer_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				// Maps the cell to the si_nutzdauer column for the query built by Int.SqlBuild.
				Int.SqlBuild(Sys.wParam, (SalWindowHandle)cnNutzdauer, "si_nutzdauer");
			}

			/// <summary>
			/// An empty Nutzdauer is filled only for GWG, GWGSammel and the two building kinds; any
			/// other kind must be typed in. A filled value recomputes the rate for Linear methods,
			/// using the floor-of-12 formula from the method edit, and is forced back to 60 for
			/// GWGSammel.
			/// </summary>
			void cnNutzdauer_OnSAM_Validate(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				if (cnNutzdauer.IsEmpty())
				{
					if (dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].GWG())
					{
						cnNutzdauer.Number = 12;
					}
					else if (dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].GWGSammel())
					{
						cnNutzdauer.Number = 60;
					}
					else if (dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].GebäudeLinear())
					{
						cnNutzdauer.Number = 1 / dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].nAfASatz * 12;
					}
					else if (dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].GebäudeStaffel())
					{
						cnNutzdauer.Number = dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].AfAStaffel.GetND();
					}
					else
					{
						e.Return = Int.MessageCancel(Int.NLSTranslate("Bitte geben Sie die Nutzungsdauer an, die Sie für den selektierten Stammsatz verwenden möchten."));
						return;
					}
				}
				else if (dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].Linear())
				{
					cnAfAProz.Number = Int.NumberRound(1 / SalNumber.Max(cnNutzdauer.Number, 12) * 12, 4);
				}
				else if (cnNutzdauer.Number != 60)
				{
					if (dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].GWGSammel())
					{
						cnNutzdauer.Number = 60;
					}
				}
				e.Return = 1;

			}

			/// <summary>
			/// Pressing the numeric-pad plus key multiplies the cell by 12, so 5 becomes 60. The
			/// cell is then marked modified and its text selected so the next typing replaces it. A
			/// result of zero leaves the cell untouched.
			/// </summary>
			void cnNutzdauer_OnWM_KEYUP(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				if (Sys.wParam == (int)System.Windows.Forms.Keys.Add)
				{
					dlgAnbuAfAWechsel.nDummy = cnNutzdauer.Number * 12;
					if (dlgAnbuAfAWechsel.nDummy)
					{
						cnNutzdauer.Number = dlgAnbuAfAWechsel.nDummy;
						cnNutzdauer.SetModified(true);
						cnNutzdauer.SendMessage(EM_SETSEL, 0, -1);
					}
				}
			}

			/// <summary>
			/// Routes the rate column's validate and SQL-build messages.
			/// </summary>
			void cnAfAProz_WindowActions(object sender, WindowActionsEventArgs e)
			{
				switch (e.ActionType)
				{
					case Sys.SAM_Validate:
						cnAfAProz_OnSAM_Validate(sender, e);
						break;
					case Const.PM_Sql:
						cnAfAProz_OnPM_Sql(sender, e);
						break;
				}
			}

			/// <summary>
			/// An empty rate is filled from the method only when nAfARefID is nonzero; with ID 0
			/// the empty cell is accepted. A typed rate must fit the IsValidDecimal(9, 4) check and
			/// be at most 1, and it then passes the method's factor and maximum checks.
			/// </summary>
			void cnAfAProz_OnSAM_Validate(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				if (cnAfAProz.IsEmpty())
				{
					if (dlgAnbuAfAWechsel.nAfARefID)
					{
						if (dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].ProzND() 
							|| dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].ProzRND())
						{
							// The same floor-of-12 formula as for Linear methods on the method
							// edit.
							cnAfAProz.Number = Int.NumberRound(1 / SalNumber.Max(cnNutzdauer.Number, 12) * 12, 4);
						}
						else if (dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].ProzFest())
						{
							cnAfAProz.Number = dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].nAfASatz;
						}
						else if (dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].ProzStaffel())
						{
							cnAfAProz.Number = dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].AfAStaffel.GetProzent(SalDateTime.Current, Statics.gnAnbu_NächsterAbschluß - 1);
						}
						else if (dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].GWGSammel() && cnAfAProz.Number != 0.2m)
						{
							cnAfAProz.Number = 0.2m;
						}
						else
						{
							e.Return = Int.MessageCancel(Int.NLSTranslate("Bitte geben Sie den %-Satz für die AfA-Methode an, die Sie für den selektierten Stammsatz verwenden möchten."));
							return;
						}
					}
				}
				else
				{
					if (!cnAfAProz.IsValidDecimal(9, 4))
					{
						cnAfAProz.Clear();
						// An invalid decimal is cleared and refused without a message.
						e.Return = 0;
						return;
					}
					if (cnAfAProz.Number > 1)
					{
						cnAfAProz.Clear();
						e.Return = Int.MessageCancel(Int.NLSTranslate("Der Prozentsatz für die Abschreibung kann nicht größer als 100% sein."));
						return;
					}
					// GWGSammel accepts only 0.2, so any other typed value is replaced.
					if (cnAfAProz.Number != 0.2m && dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].GWGSammel())
					{
						cnAfAProz.Number = 0.2m;
					}
					// CheckFaktor receives nDummy by reference and its output is stored back in
					// nDummy. This becomes the limit shown in the question and the value used if
					// the user says yes.
					SalNumber nSatz = dlgAnbuAfAWechsel.nDummy;
					SalNumber bFaktorOk = dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].CheckFaktor(cnNutzdauer.Number, cnAfAProz.Number, ref nSatz);
					dlgAnbuAfAWechsel.nDummy = nSatz;
					if (!bFaktorOk)
					{
						// ##1 and ##2 are replaced in order by the "~"-separated parts: the
						// method's nFaktor, and nDummy times 100 with two decimals. Answering no
						// clears the cell and refuses it. Answering yes replaces the entry with
						// nDummy.
						if (Int.MessageAsk(Int.NLSStrReplaceX(Int.NLSTranslate("Der Prozentsatz der gewählten AfA-Methode darf das ##1-fache des linearen Satzes (=##2%) nicht überschreiten.\r\nMöchten Sie den Prozentsatz übernehmen?"), dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].nFaktor.ToString(0) + "~" + (dlgAnbuAfAWechsel.nDummy * 100).ToString(2)), Sys.MB_YesNo) == Sys.IDNO)
						{
							cnAfAProz.Clear();
							e.Return = 0;
							return;
						}
						cnAfAProz.Number = dlgAnbuAfAWechsel.nDummy;
					}
					// CheckMaximum also works through nDummy. When it fails, the cell is set to
					// the returned maximum and the cancel result of the message is returned.
					SalNumber nMaximum = dlgAnbuAfAWechsel.nDummy;
					SalNumber bMaximumOk = dlgAnbuAfAWechsel.NormalAfA[dlgAnbuAfAWechsel.nAfARefID].CheckMaximum(cnAfAProz.Number, ref nMaximum);
					dlgAnbuAfAWechsel.nDummy = nMaximum;
					if (!bMaximumOk)
					{
						cnAfAProz.Number = dlgAnbuAfAWechsel.nDummy;
						e.Return = Int.MessageCancel(Int.NLSTranslate("Der zulässige Höchstsatz für die gewählte AfA-Methode beträgt") + " " + (dlgAnbuAfAWechsel.nDummy * 100).ToString(2) + "%.");
						return;
					}
				}
				e.Return = 1;
			}



			void cnAfAProz_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				// Maps the rate cell to dec_afa_proz.
				Int.SqlBuild(Sys.wParam, (SalWindowHandle)cnAfAProz, "dec_afa_proz");
			}

			void cnKonto_WindowActions(object sender, WindowActionsEventArgs e)
			{
				switch (e.ActionType)
				{
					case Sys.SAM_CaptionDoubleClick:
						cnKonto_OnSAM_CaptionDoubleClick(sender, e);
						break;
					case Const.PM_Sql:
						cnKonto_OnPM_Sql(sender, e);
						break;
				}
			}

			/// <summary>
			/// Konto, KSt and InvGrp only add to the SQL when the selected table is an19_stamm; for
			/// any other table they are left out.
			/// </summary>
			void cnKonto_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				if (dlgAnbuAfAWechsel.cmbTabelle.Text == "an19_stamm")
				{
					Int.SqlBuild(Sys.wParam, (SalWindowHandle)cnKonto, "i_kontoid");
				}
			}

			/// <summary>
			/// Sorts the table ascending by the double-clicked column, moves that column to
			/// position 2 and drops the focus row, with the wait cursor shown meanwhile. hWndCol on
			/// the dialog is overwritten each time.
			/// </summary>
			void cnKonto_OnSAM_CaptionDoubleClick(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				Sal.WaitCursor(true);
				dlgAnbuAfAWechsel.hWndCol = Sys.wParam.ToWindowHandle();
				base.SortRows(dlgAnbuAfAWechsel.hWndCol.GetColumnID(), Sys.TBL_SortIncreasing);
				dlgAnbuAfAWechsel.hWndCol.SetColumnPosition(2);
				base.KillFocusRow();
				Sal.WaitCursor(false);
			}

			void csKSt_WindowActions(object sender, WindowActionsEventArgs e)
			{
				switch (e.ActionType)
				{
					case Sys.SAM_CaptionDoubleClick:
						csKSt_OnSAM_CaptionDoubleClick(sender, e);
						break;
					case Const.PM_Sql:
						csKSt_OnPM_Sql(sender, e);
						break;
				}
			}

			void csKSt_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				if (dlgAnbuAfAWechsel.cmbTabelle.Text == "an19_stamm")
				{
					Int.SqlBuild(Sys.wParam, (SalWindowHandle)csKSt, "c_kostid");
				}
			}

			/// <summary>
			/// Same sort-and-move behaviour as the Konto caption double-click.
			/// </summary>
			void csKSt_OnSAM_CaptionDoubleClick(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				Sal.WaitCursor(true);
				dlgAnbuAfAWechsel.hWndCol = Sys.wParam.ToWindowHandle();
				base.SortRows(dlgAnbuAfAWechsel.hWndCol.GetColumnID(), Sys.TBL_SortIncreasing);
				dlgAnbuAfAWechsel.hWndCol.SetColumnPosition(2);
				base.KillFocusRow();
				Sal.WaitCursor(false);
			}

			/// <summary>
			/// InvGrp routes only caption double-clicks and SQL building. Its SQL handler follows
			/// the an19_stamm rule.
			/// </summary>
			void cnInvGrp_WindowActions(object sender, WindowActionsEventArgs e)
			{
				switch (e.ActionType)
				{
					case Sys.SAM_CaptionDoubleClick:
						cnInvGrp_OnSAM_CaptionDoubleClick(sender, e);
						break;
					case Const.PM_Sql:
						cnInvGrp_OnPM_Sql(sender, e);
						break;
				}
			}

			void cnInvGrp_OnPM_Sql(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				if (dlgAnbuAfAWechsel.cmbTabelle.Text == "an19_stamm")
				{
					Int.SqlBuild(Sys.wParam, (SalWindowHandle)cnInvGrp, "si_invgrpid");
				}
			}

		}
	}
}
