using System.Runtime.CompilerServices;
using Pelsaria.ProFI.General;
using Pelsaria.ProFI.Basis;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using System.Windows.Forms;

namespace Pelsaria.ProFI.Fibuabgl
{
	public partial class dlgFiVertauschteSkontobuchungen : clsGlobalDialog
	{
		public class ctVertauschteBuchungenTableWindow : clsGlobalChildTbl
		{
			/// <summary>
			/// Backing field for the owning dialog, filled on first use by the property below.
			/// </summary>
			private dlgFiVertauschteSkontobuchungen _dlgFiVertauschteSkontobuchungen;

			public clsColSpr cnBelegRefID;

			public clsColSpr cnGeschäftsjahr;

			public clsColSpr cnRelativePeriode;

			public clsColSpr cnKalendermonat;

			public clsColSpr csWährung;

			public clsColSpr cnKonto1;

			public clsColSpr csKennung1;

			public clsColSpr csSH1;

			public clsColSpr cnKonto2;

			public clsColSpr csKennung2;

			public clsColSpr csSH2;

			public clsColSpr cnKonto3;

			public clsColSpr csKennung3;

			public clsColSpr csSH3;

			/// <summary>
			/// Written both by the dialog's fetch handler and by the double-click handler, with the
			/// codes -1, -2 and 0.
			/// </summary>
			public SalNumber nKennung = 0;

			/// <summary>
			/// Bound as :nPersonenkonto in both check statements, so it must be set before hSQL is
			/// executed.
			/// </summary>
			public SalNumber nPersonenkonto = 0;

			public SalSqlHandle hSqlPrüfeDebitoren = SalSqlHandle.Null;

			public SalSqlHandle hSqlPrüfeKreditoren = SalSqlHandle.Null;

			public SalSqlHandle hSQL = SalSqlHandle.Null;

			/// <summary>
			/// oZeile receives the three INTO values of one fetched check row, and oSumme adds them
			/// up across the rows of one table row.
			/// </summary>
			public fcGlobal_dsBetrag oZeile = new fcGlobal_dsBetrag();

			public fcGlobal_dsBetrag oSumme = new fcGlobal_dsBetrag();


			public ctVertauschteBuchungenTableWindow()
			{
				InitializeComponent();
			}

			private dlgFiVertauschteSkontobuchungen dlgFiVertauschteSkontobuchungen
			{
				[System.Diagnostics.DebuggerStepThrough]
				get
				{
					if (_dlgFiVertauschteSkontobuchungen == null)
					{
						// The form is looked up once and cached; FindForm returns null until the
						// table sits on a form, and in that case the lookup runs again on the next
						// access.
						_dlgFiVertauschteSkontobuchungen = (dlgFiVertauschteSkontobuchungen)FindForm();
					}
					return _dlgFiVertauschteSkontobuchungen;
				}
			}

			[System.Diagnostics.DebuggerStepThrough]
			public static dlgFiVertauschteSkontobuchungen.ctVertauschteBuchungenTableWindow FromHandle(SalWindowHandle handle)
			{
				// Casts whatever window the runtime returns for the handle to this table type.
				return (dlgFiVertauschteSkontobuchungen.ctVertauschteBuchungenTableWindow)SalWindow.FromHandle(handle, typeof(dlgFiVertauschteSkontobuchungen.ctVertauschteBuchungenTableWindow));
			}

            /// <summary>
            /// The identifier passed on is decided by whether any of lines 1 to 3 is DE, then KE,
            /// in that order. -1 stands for receivables, -2 for payables and 0 for neither, the
            /// same codes the fetch handler uses.
            /// </summary>
            private void cnBelegRefID_OnSAM_DoubleClick(object sender, PPJ.Runtime.Windows.WindowActionsEventArgs e)
            {
                e.Handled = true;
                if (csKennung1.Text == "DE" || csKennung2.Text == "DE" || csKennung3.Text == "DE")
                {
                    nKennung = -1;
                }
                else if (csKennung1.Text == "KE" || csKennung2.Text == "KE" || csKennung3.Text == "KE")
                {
                    nKennung = -2;
                }
                else
                {
                    nKennung = 0;
                }
                // The document id is passed as a string with zero decimals, together with the
                // shared find handle.
                frmOpZeigeBuchung.CreateWindow(this.dlgFiVertauschteSkontobuchungen, Var.Statics.ghSqlFind, cnBelegRefID.Number.ToString(0), nKennung);
            }
            /// <summary>
            /// Only the double-click is handled here; every other action is left to the default
            /// handling.
            /// </summary>
            private void cnBelegRefID_WindowActions(object sender, PPJ.Runtime.Windows.WindowActionsEventArgs e)
            {
                if (e.ActionType == Sys.SAM_DoubleClick)
                {
                    cnBelegRefID_OnSAM_DoubleClick(sender, e);
                }
            }
            /// <summary>
            /// Creates the fourteen columns and wires only the id column's double-click. Titles,
            /// positions and formats are set in the dialog's own InitializeComponent.
            /// </summary>
            private void InitializeComponent()
			{
				cnBelegRefID = new global::Pelsaria.ProFI.Basis.clsColSpr();
				cnGeschäftsjahr = new global::Pelsaria.ProFI.Basis.clsColSpr();
				cnRelativePeriode = new global::Pelsaria.ProFI.Basis.clsColSpr();
				cnKalendermonat = new global::Pelsaria.ProFI.Basis.clsColSpr();
				csWährung = new global::Pelsaria.ProFI.Basis.clsColSpr();
				cnKonto1 = new global::Pelsaria.ProFI.Basis.clsColSpr();
				csKennung1 = new global::Pelsaria.ProFI.Basis.clsColSpr();
				csSH1 = new global::Pelsaria.ProFI.Basis.clsColSpr();
				cnKonto2 = new global::Pelsaria.ProFI.Basis.clsColSpr();
				csKennung2 = new global::Pelsaria.ProFI.Basis.clsColSpr();
				csSH2 = new global::Pelsaria.ProFI.Basis.clsColSpr();
				cnKonto3 = new global::Pelsaria.ProFI.Basis.clsColSpr();
				csKennung3 = new global::Pelsaria.ProFI.Basis.clsColSpr();
				csSH3 = new global::Pelsaria.ProFI.Basis.clsColSpr();
				base.SuspendLayout();
				cnBelegRefID.Name = "cnBelegRefID";
				cnBelegRefID.WindowActions += new PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnBelegRefID_WindowActions);
				cnGeschäftsjahr.Name = "cnGeschäftsjahr";
				cnRelativePeriode.Name = "cnRelativePeriode";
				cnKalendermonat.Name = "cnKalendermonat";
				csWährung.Name = "csWährung";
				cnKonto1.Name = "cnKonto1";
				csKennung1.Name = "csKennung1";
				csSH1.Name = "csSH1";
				cnKonto2.Name = "cnKonto2";
				csKennung2.Name = "csKennung2";
				csSH2.Name = "csSH2";
				cnKonto3.Name = "cnKonto3";
				csKennung3.Name = "csKennung3";
				csSH3.Name = "csSH3";
				Controls.Add(cnBelegRefID);
				Controls.Add(cnGeschäftsjahr);
				Controls.Add(cnRelativePeriode);
				Controls.Add(cnKalendermonat);
				Controls.Add(csWährung);
				Controls.Add(cnKonto1);
				Controls.Add(csKennung1);
				Controls.Add(csSH1);
				Controls.Add(cnKonto2);
				Controls.Add(csKennung2);
				Controls.Add(csSH2);
				Controls.Add(cnKonto3);
				Controls.Add(csKennung3);
				Controls.Add(csSH3);
				Name = "ctVertauschteBuchungen";
				base.ResumeLayout(false);
			}
		}
	}
}
