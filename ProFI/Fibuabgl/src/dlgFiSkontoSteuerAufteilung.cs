/*
 * Shows a modal dialog that lists payment postings for either debtors or creditors whose
 * own-currency net amount equals their euro net amount, so that they can be corrected against euro
 * open items. Clicking either radio button sends PM_Populate to the table. The table's handler
 * picks the posting and open-item tables from the checked radio, builds a joined SELECT for the
 * current firm, fills the table and commits. The column layout is restored from a profile on
 * create and saved back on destroy, both under the same two keys. The shared Var.Statics SQL
 * strings carry the table names into the query text.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using C1.Win.C1Ribbon;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;

namespace Pelsaria.ProFI.Fibuabgl
{
	public class dlgFiSkontoSteuerAufteilung : clsGlobalDialog
	{
		private const int SAM_Click = 8198;

		private const int SAM_CreateComplete = 8248;

		private const int UMSG_Create = 16393;

		private const int UMSG_Destroy = 16394;

		/// <summary>
		/// Private message code that the radio handlers send to the table and that the table's
		/// WindowActions handler listens for, so both sides must use the same value.
		/// </summary>
		private const int PM_Populate = 16585;

		private IContainer components;

		public clsGlobalAktion mlAktion;

		public SalRadioButton rbInitInvisible;

		public clsGlobalRadio rbDebitoren;

		public clsGlobalRadio rbKreditoren;

		public ctDanebeneSkontoVorgängeTableWindow ctDanebeneSkontoVorgänge;

		public dlgFiSkontoSteuerAufteilung()
		{
			// Publishes this instance globally; Dispose clears the reference only while it still
			// points at this instance.
			App.Statics.dlgFiSkontoSteuerAufteilung = this;
			InitializeComponent();
			// Must run after InitializeComponent, because it aliases the inherited dfsAktion field
			// as mlAktion.
			InitializeComponentEx();
		}

		public static SalNumber ModalDialog(Control owner)
		{
			return new dlgFiSkontoSteuerAufteilung().ShowDialog(owner);
		}

		[DebuggerStepThrough]
		public new static dlgFiSkontoSteuerAufteilung FromHandle(SalWindowHandle handle)
		{
			return (dlgFiSkontoSteuerAufteilung)SalWindow.FromHandle(handle, typeof(dlgFiSkontoSteuerAufteilung));
		}

		private void dlgFiSkontoSteuerAufteilung_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
			// Any other action types fall through unhandled.
			case UMSG_Create:
				dlgFiSkontoSteuerAufteilung_OnUMSG_Create(sender, e);
				break;
			case SAM_CreateComplete:
				dlgFiSkontoSteuerAufteilung_OnSAM_CreateComplete(sender, e);
				break;
			case UMSG_Destroy:
				dlgFiSkontoSteuerAufteilung_OnUMSG_Destroy(sender, e);
				break;
			}
		}

		private void dlgFiSkontoSteuerAufteilung_OnUMSG_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The wait cursor turned on here is switched off again when creation completes.
			Sal.WaitCursor(true);
			CenterWindow();
			Int.ProfileRekonstruiereSpalten("Abgleich", "SkontoSteuerAufteilung", ctDanebeneSkontoVorgänge);
			// Puts the firm's currency into the ##1 placeholder of the translated caption.
			mlAktion.Text = (string)Int.NLSStrReplaceX(Int.NLSTranslate("Korrektur der Zahlungen in ##1 auf EUR-OPs."), Var.Statics.gsFirmaWährung);
		}

		private void dlgFiSkontoSteuerAufteilung_OnSAM_CreateComplete(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(false);
		}

		private void dlgFiSkontoSteuerAufteilung_OnUMSG_Destroy(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(false);
			Int.ProfileSpeichereSpalten("Abgleich", "SkontoSteuerAufteilung", ctDanebeneSkontoVorgänge);
		}

		private void rbDebitoren_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == SAM_Click)
			{
				rbDebitoren_OnSAM_Click(sender, e);
			}
		}

		private void rbDebitoren_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Both radio buttons trigger the same reload, and the table handler reads which one is
			// checked.
			ctDanebeneSkontoVorgänge.SendMessage(PM_Populate, 0, 0);
		}

		private void rbKreditoren_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == SAM_Click)
			{
				rbKreditoren_OnSAM_Click(sender, e);
			}
		}

		private void rbKreditoren_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			ctDanebeneSkontoVorgänge.SendMessage(PM_Populate, 0, 0);
		}

		private void ctDanebeneSkontoVorgänge_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == PM_Populate)
			{
				ctDanebeneSkontoVorgänge_OnPM_Populate(sender, e);
			}
		}

		private void ctDanebeneSkontoVorgänge_OnPM_Populate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(true);
			// If neither radio is checked, it beeps, returns false and runs no query.
			if (rbDebitoren.Checked)
			{
				// gsSqlString briefly holds the posting table name and gsSqlColumns the open-item
				// table name, and both are spliced into the full statement below.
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
				Sal.MessageBeep(-1);
				e.Return = false;
				return;
			}
			// Joins postings to open items on the open-item ID, restricts both to the current
			// firm, keeps only rows whose net equals the euro net, sorts by open item, document
			// and line, and binds the results into the table columns of the same names. The
			// Buchungswährung column is not filled.
			Var.Statics.gsSqlString = "SELECT v.i_op_refid, v.i_beleg_refid, v.si_zeilen_refid, v.c_vorgang, v.dec_nettobetrag, v.dec_steuerbetrag, v.eur_nettobetrag, v.eur_steuerbetrag, v.dec_fremdbetrag,\r\n\to.i_personenkonto, o.c_waehrung, o.c_urbelegid, o.d_valuta\r\nFROM " + Var.Statics.gsSqlString + " v, " + Var.Statics.gsSqlColumns + " o\r\n" + $"WHERE v.i_firm_refid={Var.Statics.gsFirmRefID} AND o.i_firm_refid={Var.Statics.gsFirmRefID}\r\n" + "\tAND v.i_op_refid=o.i_op_refid\r\n" + "\tAND v.dec_nettobetrag=v.eur_nettobetrag\r\n" + "ORDER BY v.i_op_refid, v.i_beleg_refid, v.si_zeilen_refid\r\n" + "INTO :cnOpRefID, :cnBelegRefID, :cnZeilenRefID, :cVorgang, :cnEigenNettobetrag, :cnEigenSteuerbetrag, :cnEuroNettobetrag, :cnEuroSteuerbetrag, :cnFremdbetrag,\r\n" + "\t:cnPersonenkonto, :csOpWährung, :csRechnungID, :cdValutadatum";
			ctDanebeneSkontoVorgänge.Populate(Var.Statics.ghSqlGlobal, Var.Statics.gsSqlString, 1);
			// Commits on the global SQL handle once the table is filled.
			Int.GlobalSqlCommit(Var.Statics.ghSqlGlobal);
			Sal.WaitCursor(false);
		}

		private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == SAM_Click)
			{
				pbOk_OnSAM_Click(sender, e);
			}
		}

		private void pbOk_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Only resets the wait cursor and marks the click handled.
			Sal.WaitCursor(false);
		}

		private void InitializeComponent()
		{
			rbInitInvisible = new Pelsaria.PPJ.Runtime.Windows.SalRadioButton();
			rbDebitoren = new Pelsaria.ProFI.Basis.clsGlobalRadio();
			rbKreditoren = new Pelsaria.ProFI.Basis.clsGlobalRadio();
			ctDanebeneSkontoVorgänge = (Pelsaria.ProFI.Fibuabgl.dlgFiSkontoSteuerAufteilung.ctDanebeneSkontoVorgängeTableWindow)CreateTableWindow(typeof(Pelsaria.ProFI.Fibuabgl.dlgFiSkontoSteuerAufteilung.ctDanebeneSkontoVorgängeTableWindow));
			frame1.SuspendLayout();
			base.ClientArea.SuspendLayout();
			ctDanebeneSkontoVorgänge.SuspendLayout();
			SuspendLayout();
			frame1.Controls.Add(ctDanebeneSkontoVorgänge);
			frame1.Controls.Add(rbKreditoren);
			frame1.Controls.Add(rbDebitoren);
			frame1.Size = new System.Drawing.Size(819, 370);
			frame1.TabIndex = 3;
			frame1.Controls.SetChildIndex(dfsAktion, 0);
			frame1.Controls.SetChildIndex(rbDebitoren, 0);
			frame1.Controls.SetChildIndex(rbKreditoren, 0);
			frame1.Controls.SetChildIndex(ctDanebeneSkontoVorgänge, 0);
			dfsAktion.Size = new System.Drawing.Size(797, 33);
			pbOk.Location = new System.Drawing.Point(641, 385);
			pbOk.WindowActions += new WindowActionsEventHandler(pbOk_WindowActions);
			pbEsc.Location = new System.Drawing.Point(727, 385);
			pbEsc.Size = new System.Drawing.Size(84, 25);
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
			rbDebitoren.WindowActions += rbDebitoren_WindowActions;
			rbKreditoren.Location = new System.Drawing.Point(106, 46);
			rbKreditoren.Name = "rbKreditoren";
			rbKreditoren.TabIndex = 2;
			rbKreditoren.Text = "&Kreditoren";
			rbKreditoren.WindowActions += rbKreditoren_WindowActions;
			ctDanebeneSkontoVorgänge.cdValutadatum.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.DateTime;
			ctDanebeneSkontoVorgänge.cdValutadatum.Enabled = false;
			ctDanebeneSkontoVorgänge.cdValutadatum.Format = "d";
			ctDanebeneSkontoVorgänge.cdValutadatum.Name = "cdValutadatum";
			ctDanebeneSkontoVorgänge.cdValutadatum.Position = 14;
			ctDanebeneSkontoVorgänge.cdValutadatum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ctDanebeneSkontoVorgänge.cdValutadatum.Title = "Valutadatum";
			ctDanebeneSkontoVorgänge.cnBelegRefID.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			ctDanebeneSkontoVorgänge.cnBelegRefID.Enabled = false;
			ctDanebeneSkontoVorgänge.cnBelegRefID.Format = "0";
			ctDanebeneSkontoVorgänge.cnBelegRefID.Name = "cnBelegRefID";
			ctDanebeneSkontoVorgänge.cnBelegRefID.Position = 2;
			ctDanebeneSkontoVorgänge.cnBelegRefID.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ctDanebeneSkontoVorgänge.cnBelegRefID.Title = "Beleg-ID";
			ctDanebeneSkontoVorgänge.cnBelegRefID.Width = 54;
			ctDanebeneSkontoVorgänge.cnEigenNettobetrag.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			ctDanebeneSkontoVorgänge.cnEigenNettobetrag.Enabled = false;
			ctDanebeneSkontoVorgänge.cnEigenNettobetrag.Format = "N";
			ctDanebeneSkontoVorgänge.cnEigenNettobetrag.Name = "cnEigenNettobetrag";
			ctDanebeneSkontoVorgänge.cnEigenNettobetrag.Position = 5;
			ctDanebeneSkontoVorgänge.cnEigenNettobetrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ctDanebeneSkontoVorgänge.cnEigenNettobetrag.Title = "Netto";
			ctDanebeneSkontoVorgänge.cnEigenNettobetrag.Width = 60;
			ctDanebeneSkontoVorgänge.cnEigenSteuerbetrag.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			ctDanebeneSkontoVorgänge.cnEigenSteuerbetrag.Enabled = false;
			ctDanebeneSkontoVorgänge.cnEigenSteuerbetrag.Format = "N";
			ctDanebeneSkontoVorgänge.cnEigenSteuerbetrag.Name = "cnEigenSteuerbetrag";
			ctDanebeneSkontoVorgänge.cnEigenSteuerbetrag.Position = 6;
			ctDanebeneSkontoVorgänge.cnEigenSteuerbetrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ctDanebeneSkontoVorgänge.cnEigenSteuerbetrag.Title = "Steuer";
			ctDanebeneSkontoVorgänge.cnEigenSteuerbetrag.Width = 60;
			ctDanebeneSkontoVorgänge.cnEuroNettobetrag.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			ctDanebeneSkontoVorgänge.cnEuroNettobetrag.Enabled = false;
			ctDanebeneSkontoVorgänge.cnEuroNettobetrag.Format = "N";
			ctDanebeneSkontoVorgänge.cnEuroNettobetrag.Name = "cnEuroNettobetrag";
			ctDanebeneSkontoVorgänge.cnEuroNettobetrag.Position = 7;
			ctDanebeneSkontoVorgänge.cnEuroNettobetrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ctDanebeneSkontoVorgänge.cnEuroNettobetrag.Title = "Netto [EUR]";
			ctDanebeneSkontoVorgänge.cnEuroNettobetrag.Width = 60;
			ctDanebeneSkontoVorgänge.cnEuroSteuerbetrag.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			ctDanebeneSkontoVorgänge.cnEuroSteuerbetrag.Enabled = false;
			ctDanebeneSkontoVorgänge.cnEuroSteuerbetrag.Format = "N";
			ctDanebeneSkontoVorgänge.cnEuroSteuerbetrag.Name = "cnEuroSteuerbetrag";
			ctDanebeneSkontoVorgänge.cnEuroSteuerbetrag.Position = 8;
			ctDanebeneSkontoVorgänge.cnEuroSteuerbetrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ctDanebeneSkontoVorgänge.cnEuroSteuerbetrag.Title = "Steuer [EUR]";
			ctDanebeneSkontoVorgänge.cnEuroSteuerbetrag.Width = 60;
			ctDanebeneSkontoVorgänge.cnFremdbetrag.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			ctDanebeneSkontoVorgänge.cnFremdbetrag.Enabled = false;
			ctDanebeneSkontoVorgänge.cnFremdbetrag.Format = "N";
			ctDanebeneSkontoVorgänge.cnFremdbetrag.MaxLength = 1;
			ctDanebeneSkontoVorgänge.cnFremdbetrag.Name = "cnFremdbetrag";
			ctDanebeneSkontoVorgänge.cnFremdbetrag.Position = 9;
			ctDanebeneSkontoVorgänge.cnFremdbetrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ctDanebeneSkontoVorgänge.cnFremdbetrag.Title = "fremd";
			ctDanebeneSkontoVorgänge.cnOpRefID.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			ctDanebeneSkontoVorgänge.cnOpRefID.Enabled = false;
			ctDanebeneSkontoVorgänge.cnOpRefID.Format = "0";
			ctDanebeneSkontoVorgänge.cnOpRefID.Name = "cnOpRefID";
			ctDanebeneSkontoVorgänge.cnOpRefID.Position = 1;
			ctDanebeneSkontoVorgänge.cnOpRefID.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ctDanebeneSkontoVorgänge.cnOpRefID.Title = "OP-RefID";
			ctDanebeneSkontoVorgänge.cnOpRefID.Width = 54;
			ctDanebeneSkontoVorgänge.cnPersonenkonto.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			ctDanebeneSkontoVorgänge.cnPersonenkonto.Enabled = false;
			ctDanebeneSkontoVorgänge.cnPersonenkonto.Format = "0";
			ctDanebeneSkontoVorgänge.cnPersonenkonto.Name = "cnPersonenkonto";
			ctDanebeneSkontoVorgänge.cnPersonenkonto.Position = 13;
			ctDanebeneSkontoVorgänge.cnPersonenkonto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ctDanebeneSkontoVorgänge.cnPersonenkonto.Title = "Personenkonto";
			ctDanebeneSkontoVorgänge.cnPersonenkonto.Width = 60;
			ctDanebeneSkontoVorgänge.cnZeilenRefID.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			ctDanebeneSkontoVorgänge.cnZeilenRefID.Enabled = false;
			ctDanebeneSkontoVorgänge.cnZeilenRefID.Format = "0";
			ctDanebeneSkontoVorgänge.cnZeilenRefID.Name = "cnZeilenRefID";
			ctDanebeneSkontoVorgänge.cnZeilenRefID.Position = 3;
			ctDanebeneSkontoVorgänge.cnZeilenRefID.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ctDanebeneSkontoVorgänge.cnZeilenRefID.Title = "Zeile";
			ctDanebeneSkontoVorgänge.cnZeilenRefID.Width = 54;
			ctDanebeneSkontoVorgänge.csOpWährung.Enabled = false;
			ctDanebeneSkontoVorgänge.csOpWährung.Name = "csOpWährung";
			ctDanebeneSkontoVorgänge.csOpWährung.Position = 10;
			ctDanebeneSkontoVorgänge.csOpWährung.Title = "OP-Währung";
			ctDanebeneSkontoVorgänge.csOpWährung.Width = 30;
			ctDanebeneSkontoVorgänge.csRechnungID.Enabled = false;
			ctDanebeneSkontoVorgänge.csRechnungID.Name = "csRechnungID";
			ctDanebeneSkontoVorgänge.csRechnungID.Position = 12;
			ctDanebeneSkontoVorgänge.csRechnungID.Title = "Rechnungsnr.";
			ctDanebeneSkontoVorgänge.csRechnungID.Width = 60;
			ctDanebeneSkontoVorgänge.csZahlungWährung.Enabled = false;
			ctDanebeneSkontoVorgänge.csZahlungWährung.Name = "csZahlungWährung";
			ctDanebeneSkontoVorgänge.csZahlungWährung.Position = 11;
			ctDanebeneSkontoVorgänge.csZahlungWährung.Title = "Buchungswährung";
			ctDanebeneSkontoVorgänge.csZahlungWährung.Width = 30;
			ctDanebeneSkontoVorgänge.cVorgang.Enabled = false;
			ctDanebeneSkontoVorgänge.cVorgang.Name = "cVorgang";
			ctDanebeneSkontoVorgänge.cVorgang.Position = 4;
			ctDanebeneSkontoVorgänge.cVorgang.Title = "Vorgang";
			ctDanebeneSkontoVorgänge.cVorgang.Width = 12;
			ctDanebeneSkontoVorgänge.Location = new System.Drawing.Point(10, 70);
			ctDanebeneSkontoVorgänge.Name = "ctDanebeneSkontoVorgänge";
			ctDanebeneSkontoVorgänge.Size = new System.Drawing.Size(797, 286);
			ctDanebeneSkontoVorgänge.TabIndex = 3;
			ctDanebeneSkontoVorgänge.WindowActions += ctDanebeneSkontoVorgänge_WindowActions;
			base.ClientSize = new System.Drawing.Size(819, 422);
			Name = "dlgFiSkontoSteuerAufteilung";
			Text = "Zahlungen auf EUR-OPs";
			base.WindowActions += dlgFiSkontoSteuerAufteilung_WindowActions;
			frame1.ResumeLayout(false);
			frame1.PerformLayout();
			base.ClientArea.ResumeLayout(false);
			ctDanebeneSkontoVorgänge.ResumeLayout(false);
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
			// A dialog that is no longer the registered instance leaves the global reference
			// untouched.
			if (Object.ReferenceEquals(App.Statics.dlgFiSkontoSteuerAufteilung, this))
			{
				App.Statics.dlgFiSkontoSteuerAufteilung = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Result table whose columns match the INTO bind names of the populate query.
		/// </summary>
		public class ctDanebeneSkontoVorgängeTableWindow : clsGlobalChildTbl
		{
			private dlgFiSkontoSteuerAufteilung _dlgFiSkontoSteuerAufteilung;

			public clsColSpr cnOpRefID;

			public clsColSpr cnBelegRefID;

			public clsColSpr cnZeilenRefID;

			public clsColSpr cVorgang;

			public clsColSpr cnEigenNettobetrag;

			public clsColSpr cnEigenSteuerbetrag;

			public clsColSpr cnEuroNettobetrag;

			public clsColSpr cnEuroSteuerbetrag;

			public clsColSpr cnFremdbetrag;

			public clsColSpr csOpWährung;

			public clsColSpr csZahlungWährung;

			public clsColSpr csRechnungID;

			public clsColSpr cnPersonenkonto;

			public clsColSpr cdValutadatum;

			private dlgFiSkontoSteuerAufteilung dlgFiSkontoSteuerAufteilung
			{
				[DebuggerStepThrough]
				get
				{
					// Finds the owning dialog lazily through FindForm on first use and caches it
					// after that.
					if (_dlgFiSkontoSteuerAufteilung == null)
					{
						_dlgFiSkontoSteuerAufteilung = (dlgFiSkontoSteuerAufteilung)FindForm();
					}
					return _dlgFiSkontoSteuerAufteilung;
				}
			}

			public ctDanebeneSkontoVorgängeTableWindow()
			{
				InitializeComponent();
			}

			[DebuggerStepThrough]
			public new static ctDanebeneSkontoVorgängeTableWindow FromHandle(SalWindowHandle handle)
			{
				return (ctDanebeneSkontoVorgängeTableWindow)SalWindow.FromHandle(handle, typeof(ctDanebeneSkontoVorgängeTableWindow));
			}

			private void InitializeComponent()
			{
				cnOpRefID = new Pelsaria.ProFI.Basis.clsColSpr();
				cnBelegRefID = new Pelsaria.ProFI.Basis.clsColSpr();
				cnZeilenRefID = new Pelsaria.ProFI.Basis.clsColSpr();
				cVorgang = new Pelsaria.ProFI.Basis.clsColSpr();
				cnEigenNettobetrag = new Pelsaria.ProFI.Basis.clsColSpr();
				cnEigenSteuerbetrag = new Pelsaria.ProFI.Basis.clsColSpr();
				cnEuroNettobetrag = new Pelsaria.ProFI.Basis.clsColSpr();
				cnEuroSteuerbetrag = new Pelsaria.ProFI.Basis.clsColSpr();
				cnFremdbetrag = new Pelsaria.ProFI.Basis.clsColSpr();
				csOpWährung = new Pelsaria.ProFI.Basis.clsColSpr();
				csZahlungWährung = new Pelsaria.ProFI.Basis.clsColSpr();
				csRechnungID = new Pelsaria.ProFI.Basis.clsColSpr();
				cnPersonenkonto = new Pelsaria.ProFI.Basis.clsColSpr();
				cdValutadatum = new Pelsaria.ProFI.Basis.clsColSpr();
				SuspendLayout();
				cnOpRefID.Name = "cnOpRefID";
				cnBelegRefID.Name = "cnBelegRefID";
				cnZeilenRefID.Name = "cnZeilenRefID";
				cVorgang.Name = "cVorgang";
				cnEigenNettobetrag.Name = "cnEigenNettobetrag";
				cnEigenSteuerbetrag.Name = "cnEigenSteuerbetrag";
				cnEuroNettobetrag.Name = "cnEuroNettobetrag";
				cnEuroSteuerbetrag.Name = "cnEuroSteuerbetrag";
				cnFremdbetrag.Name = "cnFremdbetrag";
				csOpWährung.Name = "csOpWährung";
				csZahlungWährung.Name = "csZahlungWährung";
				csRechnungID.Name = "csRechnungID";
				cnPersonenkonto.Name = "cnPersonenkonto";
				cdValutadatum.Name = "cdValutadatum";
				Controls.Add(cnOpRefID);
				Controls.Add(cnBelegRefID);
				Controls.Add(cnZeilenRefID);
				Controls.Add(cVorgang);
				Controls.Add(cnEigenNettobetrag);
				Controls.Add(cnEigenSteuerbetrag);
				Controls.Add(cnEuroNettobetrag);
				Controls.Add(cnEuroSteuerbetrag);
				Controls.Add(cnFremdbetrag);
				Controls.Add(csOpWährung);
				Controls.Add(csZahlungWährung);
				Controls.Add(csRechnungID);
				Controls.Add(cnPersonenkonto);
				Controls.Add(cdValutadatum);
				Name = "ctDanebeneSkontoVorgänge";
				ResumeLayout(false);
			}
		}
	}
}
