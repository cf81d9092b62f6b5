/*
 * A modal dialog that lists open items (OPs) of debtors or creditors in a table window, restricted
 * to OPs with at least one payment line that has a zero foreign amount but a nonzero net amount.
 * Choosing a radio button sends a populate message to the table. The populate handler builds the
 * query from the checked button and fills the table through the global SQL handle. Each fetched
 * row is then flagged. Var.Statics.gsSqlString and gsSqlColumns are shared scratch state: they
 * first hold table names and then the finished query.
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
		private System.ComponentModel.IContainer components;

		public clsGlobalAktion mlAktion;

		/// <summary>
		/// Hidden and placed at negative coordinates in InitializeComponent, with tab index 0 and
		/// no handler attached.
		/// </summary>
		public SalRadioButton rbInitInvisible;

		public clsGlobalRadio rbDebitoren;

		public clsGlobalRadio rbKreditoren;

		/// <summary>
		/// Its column fields are filled by the INTO list of the populate query, so each name there
		/// must match a column field declared on this table.
		/// </summary>
		public ctDanebeneOPsTableWindow ctDanebeneOPs;

		public dlgFiZahlungenAufEurOPs()
		{
			// Registered as the current instance; Dispose clears it only if it still points here,
			// so a newer instance's entry survives.
			App.Statics.dlgFiZahlungenAufEurOPs = this;
			InitializeComponent();
			// Aliases mlAktion to the inherited dfsAktion; the Create handler writes
			// mlAktion.Text, so this must run before that message arrives.
			InitializeComponentEx();
		}

		public static SalNumber ModalDialog(Control owner)
		{
			// The dialog's result is returned as a SalNumber.
			return new dlgFiZahlungenAufEurOPs().ShowDialog(owner);
		}

		[DebuggerStepThrough]
		public static dlgFiZahlungenAufEurOPs FromHandle(SalWindowHandle handle)
		{
			// The type argument tells the lookup which class the handle must belong to before the
			// cast.
			return (dlgFiZahlungenAufEurOPs)SalWindow.FromHandle(handle, typeof(dlgFiZahlungenAufEurOPs));
		}

		private void dlgFiZahlungenAufEurOPs_WindowActions(object sender, WindowActionsEventArgs e)
		{
			// Any other action types are left unhandled here and keep their default processing.
			switch (e.ActionType)
			{
			case Const.UMSG_Create:
				dlgFiZahlungenAufEurOPs_OnUMSG_Create(sender, e);
				break;
			case Sys.SAM_CreateComplete:
				dlgFiZahlungenAufEurOPs_OnSAM_CreateComplete(sender, e);
				break;
			case Const.UMSG_Destroy:
				dlgFiZahlungenAufEurOPs_OnUMSG_Destroy(sender, e);
				break;
			}
		}

		private void dlgFiZahlungenAufEurOPs_OnUMSG_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The wait cursor set here is reset on CreateComplete and again on Destroy.
			Sal.WaitCursor(true);
			CenterWindow();
			// Restores saved column layout under the same keys that Destroy stores it with;
			// changing one key without the other loses the saved layout.
			Int.ProfileRekonstruiereSpalten("Abgleich", "Zahlungen EUR-OPs", ctDanebeneOPs);
			// ##1 is replaced by the company's home currency.
			mlAktion.Text = Int.NLSStrReplaceX(Int.NLSTranslate("Korrektur der Zahlungen in ##1 auf EUR-OPs."), Var.Statics.gsFirmaWährung);
		}

		private void dlgFiZahlungenAufEurOPs_OnSAM_CreateComplete(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(false);
		}

		private void dlgFiZahlungenAufEurOPs_OnUMSG_Destroy(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(false);
			// Counterpart to the restore in the Create handler.
			Int.ProfileSpeichereSpalten("Abgleich", "Zahlungen EUR-OPs", ctDanebeneOPs);
		}

		private void rbDebitoren_WindowActions(object sender, WindowActionsEventArgs e)
		{
			// Only clicks trigger a refill; the table keeps its rows on other actions.
			if (e.ActionType == Sys.SAM_Click)
			{
				rbDebitoren_OnSAM_Click(sender, e);
			}
		}

		private void rbDebitoren_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Both radio buttons send the same populate message; the handler reads which one is
			// checked, so the message need not carry the choice.
			ctDanebeneOPs.SendMessage(Const.PM_Populate, 0, 0);
		}

		private void rbKreditoren_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				rbKreditoren_OnSAM_Click(sender, e);
			}
		}

		private void rbKreditoren_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			ctDanebeneOPs.SendMessage(Const.PM_Populate, 0, 0);
		}

		private void ctDanebeneOPs_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
			case Sys.SAM_FetchRowDone:
				ctDanebeneOPs_OnSAM_FetchRowDone(sender, e);
				break;
			case Const.PM_Populate:
				ctDanebeneOPs_OnPM_Populate(sender, e);
				break;
			}
		}

		private void ctDanebeneOPs_OnPM_Populate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(true);
			// gsSqlString gets the line table and gsSqlColumns the OP table, for example
			// op_vorgang_kred and op_kreditor for creditors. Both are spliced into the query
			// below.
			if (rbDebitoren.Checked)
			{
				Var.Statics.gsSqlString = "op_vorgang_deb";
				Var.Statics.gsSqlColumns = "op_debitor";
			}
			else if (rbKreditoren.Checked)
			{
				Var.Statics.gsSqlString = "op_vorgang_kred";
				Var.Statics.gsSqlColumns = "op_kreditor";
			}
			else
			{
				// If neither button is checked, it beeps and returns false, and the table keeps
				// its current rows.
				Sal.MessageBeep(-1);
				e.Return = false;
				return;
			}
			// The subquery picks every OP that has at least one payment line (Vorgang 'Z' or 'z')
			// with zero foreign amount and nonzero net amount; the outer query then returns all
			// lines of those OPs, not only the offending ones, sorted by OP, Beleg and line so
			// each OP's lines stay together.
			Var.Statics.gsSqlString = "SELECT v.i_op_refid, v.i_beleg_refid, v.si_zeilen_refid, v.c_vorgang, v.dec_nettobetrag, v.dec_steuerbetrag, v.dec_fremdbetrag,\r\n\to.c_waehrung, k.c_waehrung, o.i_personenkonto, k.c_urbelegid, k.d_beleg\r\nFROM " + Var.Statics.gsSqlString + " v, fibu_belegkopf k, " + Var.Statics.gsSqlColumns + " o\r\nWHERE v.i_firm_refid=" + Var.Statics.gsFirmRefID + " AND v.i_op_refid IN(\r\n\tSELECT i_op_refid FROM " + Var.Statics.gsSqlString + " WHERE i_firm_refid=" + Var.Statics.gsFirmRefID + "\r\n\t\tAND dec_fremdbetrag=0.0 and dec_nettobetrag<>0.00\r\n\t\tAND c_vorgang IN ('Z','z') )\r\n\tAND o.i_firm_refid=" + Var.Statics.gsFirmRefID + " AND k.i_firm_refid=" + Var.Statics.gsFirmRefID + "\r\n\tAND o.i_op_refid=v.i_op_refid AND v.i_beleg_refid=k.i_beleg_refid\r\nORDER BY v.i_op_refid, v.i_beleg_refid, v.si_zeilen_refid\r\nINTO :cnOpRefID, :cnBelegRefID, :cnZeilenRefID, :cVorgang, :cnNettobetrag, :cnSteuerbetrag, :cnFremdbetrag,\r\n\t:csOpWährung, :csZahlungWährung, :cnPersonenkonto, :csUrbelegID, :cdBelegdatum";
			// Runs the query and fetches its rows into the table; every fetched row raises
			// SAM_FetchRowDone.
			ctDanebeneOPs.Populate(Var.Statics.ghSqlGlobal, Var.Statics.gsSqlString, 1);
			// Commits after filling, so that the global SQL handle holds no open read transaction.
			Int.GlobalSqlCommit(Var.Statics.ghSqlGlobal);
			Sal.WaitCursor(false);
		}

		private void ctDanebeneOPs_OnSAM_FetchRowDone(object sender, WindowActionsEventArgs e)
		{
			// SetRowFlags sets flag 8 when the condition is true and clears it when false. For
			// example, fremd 0.00 with Netto 150.00 sets it, while fremd 12.50 clears it. The
			// Vorgang column is not checked here.
			e.Handled = true;
			// Because the query also returns the other lines of each OP, only rows matching the
			// subquery's zero-foreign, nonzero-net test get flag 8; keep this test in step with
			// the WHERE clause.
			ctDanebeneOPs.SetRowFlags(Sys.lParam, 8, ctDanebeneOPs.cnFremdbetrag.Number == 0.0m && ctDanebeneOPs.cnNettobetrag.Number != 0.0m);
		}

		private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				pbOk_OnSAM_Click(sender, e);
			}
		}

		private void pbOk_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The click is marked handled and only the wait cursor is reset; nothing else runs
			// here.
			Sal.WaitCursor(false);
		}

		/// <summary>
		/// The radio buttons and the table go into the inherited frame1, and the inherited pbOk and
		/// pbEsc are moved below it. Each column's Position sets its display order from 1 to 12,
		/// and the handlers are attached. Layout stays suspended until the end so that the controls
		/// are arranged only once.
		/// </summary>
		private void InitializeComponent()
		{
			rbInitInvisible = new SalRadioButton();
			rbDebitoren = new clsGlobalRadio();
			rbKreditoren = new clsGlobalRadio();
			ctDanebeneOPs = (ctDanebeneOPsTableWindow)CreateTableWindow(typeof(ctDanebeneOPsTableWindow));
			frame1.SuspendLayout();
			base.ClientArea.SuspendLayout();
			ctDanebeneOPs.SuspendLayout();
			SuspendLayout();
			frame1.Controls.Add(ctDanebeneOPs);
			frame1.Controls.Add(rbKreditoren);
			frame1.Controls.Add(rbDebitoren);
			frame1.Size = new System.Drawing.Size(819, 370);
			frame1.TabIndex = 3;
			frame1.Controls.SetChildIndex(dfsAktion, 0);
			frame1.Controls.SetChildIndex(rbDebitoren, 0);
			frame1.Controls.SetChildIndex(rbKreditoren, 0);
			frame1.Controls.SetChildIndex(ctDanebeneOPs, 0);
			dfsAktion.Size = new System.Drawing.Size(797, 33);
			pbOk.Location = new System.Drawing.Point(641, 385);
			((SalPushbutton)pbOk).WindowActions += pbOk_WindowActions;
			pbEsc.Location = new System.Drawing.Point(727, 385);
			pbEsc.Text = "Schli&eßen";
			base.ClientArea.Controls.Add(rbInitInvisible);
			base.ClientArea.Size = new System.Drawing.Size(819, 422);
			base.ClientArea.Controls.SetChildIndex(frame1, 0);
			base.ClientArea.Controls.SetChildIndex(rbInitInvisible, 0);
			base.ClientArea.Controls.SetChildIndex(pbOk, 0);
			base.ClientArea.Controls.SetChildIndex(pbEsc, 0);
			rbInitInvisible.Location = new System.Drawing.Point(-60, -84);
			rbInitInvisible.Name = "rbInitInvisible";
			rbInitInvisible.Size = new System.Drawing.Size(84, 21);
			rbInitInvisible.TabIndex = 0;
			rbInitInvisible.Text = "(Untitled)";
			rbInitInvisible.Visible = false;
			rbDebitoren.Location = new System.Drawing.Point(16, 46);
			rbDebitoren.Name = "rbDebitoren";
			rbDebitoren.TabIndex = 1;
			rbDebitoren.Text = "&Debitoren";
			((SalRadioButton)rbDebitoren).WindowActions += rbDebitoren_WindowActions;
			rbKreditoren.Location = new System.Drawing.Point(106, 46);
			rbKreditoren.Name = "rbKreditoren";
			rbKreditoren.TabIndex = 2;
			rbKreditoren.Text = "&Kreditoren";
			((SalRadioButton)rbKreditoren).WindowActions += rbKreditoren_WindowActions;
			ctDanebeneOPs.cdBelegdatum.DataType = DataType.DateTime;
			ctDanebeneOPs.cdBelegdatum.Enabled = false;
			ctDanebeneOPs.cdBelegdatum.Format = "d";
			ctDanebeneOPs.cdBelegdatum.Name = "cdBelegdatum";
			ctDanebeneOPs.cdBelegdatum.Position = 12;
			ctDanebeneOPs.cdBelegdatum.TextAlign = HorizontalAlignment.Right;
			ctDanebeneOPs.cdBelegdatum.Title = "Belegdatum";
			ctDanebeneOPs.cnBelegRefID.DataType = DataType.Number;
			ctDanebeneOPs.cnBelegRefID.Enabled = false;
			ctDanebeneOPs.cnBelegRefID.Format = "0";
			ctDanebeneOPs.cnBelegRefID.Name = "cnBelegRefID";
			ctDanebeneOPs.cnBelegRefID.Position = 2;
			ctDanebeneOPs.cnBelegRefID.TextAlign = HorizontalAlignment.Right;
			ctDanebeneOPs.cnBelegRefID.Title = "Beleg-ID";
			ctDanebeneOPs.cnBelegRefID.Width = 54;
			ctDanebeneOPs.cnFremdbetrag.DataType = DataType.Number;
			ctDanebeneOPs.cnFremdbetrag.Enabled = false;
			ctDanebeneOPs.cnFremdbetrag.Format = "N";
			ctDanebeneOPs.cnFremdbetrag.MaxLength = 1;
			ctDanebeneOPs.cnFremdbetrag.Name = "cnFremdbetrag";
			ctDanebeneOPs.cnFremdbetrag.Position = 7;
			ctDanebeneOPs.cnFremdbetrag.TextAlign = HorizontalAlignment.Right;
			ctDanebeneOPs.cnFremdbetrag.Title = "fremd";
			ctDanebeneOPs.cnNettobetrag.DataType = DataType.Number;
			ctDanebeneOPs.cnNettobetrag.Enabled = false;
			ctDanebeneOPs.cnNettobetrag.Format = "N";
			ctDanebeneOPs.cnNettobetrag.Name = "cnNettobetrag";
			ctDanebeneOPs.cnNettobetrag.Position = 5;
			ctDanebeneOPs.cnNettobetrag.TextAlign = HorizontalAlignment.Right;
			ctDanebeneOPs.cnNettobetrag.Title = "Netto";
			ctDanebeneOPs.cnNettobetrag.Width = 60;
			ctDanebeneOPs.cnOpRefID.DataType = DataType.Number;
			ctDanebeneOPs.cnOpRefID.Enabled = false;
			ctDanebeneOPs.cnOpRefID.Format = "0";
			ctDanebeneOPs.cnOpRefID.Name = "cnOpRefID";
			ctDanebeneOPs.cnOpRefID.Position = 1;
			ctDanebeneOPs.cnOpRefID.TextAlign = HorizontalAlignment.Right;
			ctDanebeneOPs.cnOpRefID.Title = "OP-RefID";
			ctDanebeneOPs.cnOpRefID.Width = 54;
			ctDanebeneOPs.cnPersonenkonto.DataType = DataType.Number;
			ctDanebeneOPs.cnPersonenkonto.Enabled = false;
			ctDanebeneOPs.cnPersonenkonto.Format = "0";
			ctDanebeneOPs.cnPersonenkonto.Name = "cnPersonenkonto";
			ctDanebeneOPs.cnPersonenkonto.Position = 11;
			ctDanebeneOPs.cnPersonenkonto.TextAlign = HorizontalAlignment.Right;
			ctDanebeneOPs.cnPersonenkonto.Title = "Personenkonto";
			ctDanebeneOPs.cnPersonenkonto.Width = 60;
			ctDanebeneOPs.cnSteuerbetrag.DataType = DataType.Number;
			ctDanebeneOPs.cnSteuerbetrag.Enabled = false;
			ctDanebeneOPs.cnSteuerbetrag.Format = "N";
			ctDanebeneOPs.cnSteuerbetrag.Name = "cnSteuerbetrag";
			ctDanebeneOPs.cnSteuerbetrag.Position = 6;
			ctDanebeneOPs.cnSteuerbetrag.TextAlign = HorizontalAlignment.Right;
			ctDanebeneOPs.cnSteuerbetrag.Title = "Steuer";
			ctDanebeneOPs.cnSteuerbetrag.Width = 60;
			ctDanebeneOPs.cnZeilenRefID.DataType = DataType.Number;
			ctDanebeneOPs.cnZeilenRefID.Enabled = false;
			ctDanebeneOPs.cnZeilenRefID.Format = "0";
			ctDanebeneOPs.cnZeilenRefID.Name = "cnZeilenRefID";
			ctDanebeneOPs.cnZeilenRefID.Position = 3;
			ctDanebeneOPs.cnZeilenRefID.TextAlign = HorizontalAlignment.Right;
			ctDanebeneOPs.cnZeilenRefID.Title = "Zeilen-RefID";
			ctDanebeneOPs.cnZeilenRefID.Width = 54;
			ctDanebeneOPs.csOpWährung.Enabled = false;
			ctDanebeneOPs.csOpWährung.Name = "csOpWährung";
			ctDanebeneOPs.csOpWährung.Position = 8;
			ctDanebeneOPs.csOpWährung.Title = "OP-Währung";
			ctDanebeneOPs.csOpWährung.Width = 30;
			ctDanebeneOPs.csUrbelegID.Enabled = false;
			ctDanebeneOPs.csUrbelegID.Name = "csUrbelegID";
			ctDanebeneOPs.csUrbelegID.Position = 10;
			ctDanebeneOPs.csUrbelegID.Title = "Fibu-BelegNr.";
			ctDanebeneOPs.csUrbelegID.Width = 60;
			ctDanebeneOPs.csZahlungWährung.Enabled = false;
			ctDanebeneOPs.csZahlungWährung.Name = "csZahlungWährung";
			ctDanebeneOPs.csZahlungWährung.Position = 9;
			ctDanebeneOPs.csZahlungWährung.Title = "Buchungswährung";
			ctDanebeneOPs.csZahlungWährung.Width = 30;
			ctDanebeneOPs.cVorgang.Enabled = false;
			ctDanebeneOPs.cVorgang.Name = "cVorgang";
			ctDanebeneOPs.cVorgang.Position = 4;
			ctDanebeneOPs.cVorgang.Title = "Vorgang";
			ctDanebeneOPs.cVorgang.Width = 12;
			ctDanebeneOPs.Location = new System.Drawing.Point(10, 70);
			ctDanebeneOPs.Name = "ctDanebeneOPs";
			ctDanebeneOPs.Size = new System.Drawing.Size(797, 286);
			ctDanebeneOPs.TabIndex = 3;
			((SalTableWindow)ctDanebeneOPs).WindowActions += ctDanebeneOPs_WindowActions;
			base.ClientSize = new System.Drawing.Size(819, 422);
			base.Name = "dlgFiZahlungenAufEurOPs";
			Text = "Zahlungen auf EUR-OPs";
			base.WindowActions += dlgFiZahlungenAufEurOPs_WindowActions;
			frame1.ResumeLayout(false);
			frame1.PerformLayout();
			base.ClientArea.ResumeLayout(false);
			ctDanebeneOPs.ResumeLayout(false);
			ResumeLayout(false);
		}

		private void InitializeComponentEx()
		{
			mlAktion = dfsAktion;
			mlAktion.Name = "mlAktion";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// An older instance being disposed leaves a newer instance's registration in place.
			if (App.Statics.dlgFiZahlungenAufEurOPs == this)
			{
				App.Statics.dlgFiZahlungenAufEurOPs = null;
			}
			base.Dispose(disposing);
		}
	}
}
