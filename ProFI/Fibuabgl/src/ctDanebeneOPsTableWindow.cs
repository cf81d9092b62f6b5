/*
 * A nested child table of the payment dialog that creates and registers twelve named columns at
 * construction, and offers cached access to its owning dialog and a typed lookup from a window
 * handle.
 */
using System.Diagnostics;
using System.Windows.Forms;
using Pelsaria.ProFI.Basis;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
namespace Pelsaria.ProFI.Fibuabgl
{
	public partial class dlgFiZahlungenAufEurOPs : clsGlobalDialog
	{
		public class ctDanebeneOPsTableWindow : clsGlobalChildTbl
		{
			private dlgFiZahlungenAufEurOPs _dlgFiZahlungenAufEurOPs;

			public clsColSpr cnOpRefID;

			public clsColSpr cnBelegRefID;

			public clsColSpr cnZeilenRefID;

			public clsColSpr cVorgang;

			public clsColSpr cnNettobetrag;

			public clsColSpr cnSteuerbetrag;

			public clsColSpr cnFremdbetrag;

			public clsColSpr csOpWährung;

			public clsColSpr csZahlungWährung;

			public clsColSpr csUrbelegID;

			public clsColSpr cnPersonenkonto;

			public clsColSpr cdBelegdatum;

			public ctDanebeneOPsTableWindow()
			{
				InitializeComponent();
			}

			/// <summary>
			/// Looks up the containing form once and caches it; a null result is retried on the
			/// next access, and a form of another type makes the cast throw.
			/// </summary>
			private dlgFiZahlungenAufEurOPs dlgFiZahlungenAufEurOPs
			{
				[DebuggerStepThrough]
				get
				{
					if (_dlgFiZahlungenAufEurOPs == null)
					{
						_dlgFiZahlungenAufEurOPs = (dlgFiZahlungenAufEurOPs)FindForm();
					}
					return _dlgFiZahlungenAufEurOPs;
				}
			}

			/// <summary>
			/// Hides the base lookup so callers get this table type directly.
			/// </summary>
			[DebuggerStepThrough]
			public static new ctDanebeneOPsTableWindow FromHandle(SalWindowHandle handle)
			{
				return (ctDanebeneOPsTableWindow)SalWindow.FromHandle(handle, typeof(ctDanebeneOPsTableWindow));
			}

			/// <summary>
			/// Layout is suspended while columns are added and resumed without an immediate layout
			/// pass.
			/// </summary>
			private void InitializeComponent()
			{
				cnOpRefID = new clsColSpr();
				cnBelegRefID = new clsColSpr();
				cnZeilenRefID = new clsColSpr();
				cVorgang = new clsColSpr();
				cnNettobetrag = new clsColSpr();
				cnSteuerbetrag = new clsColSpr();
				cnFremdbetrag = new clsColSpr();
				csOpWährung = new clsColSpr();
				csZahlungWährung = new clsColSpr();
				csUrbelegID = new clsColSpr();
				cnPersonenkonto = new clsColSpr();
				cdBelegdatum = new clsColSpr();
				SuspendLayout();
				cnOpRefID.Name = "cnOpRefID";
				cnBelegRefID.Name = "cnBelegRefID";
				cnZeilenRefID.Name = "cnZeilenRefID";
				cVorgang.Name = "cVorgang";
				cnNettobetrag.Name = "cnNettobetrag";
				cnSteuerbetrag.Name = "cnSteuerbetrag";
				cnFremdbetrag.Name = "cnFremdbetrag";
				csOpWährung.Name = "csOpWährung";
				csZahlungWährung.Name = "csZahlungWährung";
				csUrbelegID.Name = "csUrbelegID";
				cnPersonenkonto.Name = "cnPersonenkonto";
				cdBelegdatum.Name = "cdBelegdatum";
				base.Controls.Add(cnOpRefID);
				base.Controls.Add(cnBelegRefID);
				base.Controls.Add(cnZeilenRefID);
				base.Controls.Add(cVorgang);
				base.Controls.Add(cnNettobetrag);
				base.Controls.Add(cnSteuerbetrag);
				base.Controls.Add(cnFremdbetrag);
				base.Controls.Add(csOpWährung);
				base.Controls.Add(csZahlungWährung);
				base.Controls.Add(csUrbelegID);
				base.Controls.Add(cnPersonenkonto);
				base.Controls.Add(cdBelegdatum);
				Name = "ctDanebeneOPs";
				ResumeLayout(performLayout: false);
			}
		}
	}
}
