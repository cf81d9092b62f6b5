/*
 * Lists accounts that still have undeleted entries in fibu_sopkopf, where the joined fibu_konto
 * kennung is not 111, or transit entries in op_wechseltransit, where it is not 256, and deletes
 * those entries for the rows the user marks. The fill button sends PM_Populate to the table, whose
 * handler runs FülleListe to count entries per account into verwaisteKonten and then FülleTabelle
 * to copy that list into the table. Select-all sets row flag 2, which LöscheMarkierte searches
 * for. The delete button runs LöscheMarkierte and repopulates the table on success. All SQL shares
 * Var.Statics.ghSqlGlobal and Var.Statics.gsSqlString.
 */
using System.Windows.Forms;
using Pelsaria.ProFI.Basis;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.General;
using System.Collections.Generic;
using C1.Win.C1Ribbon;

namespace Pelsaria.ProFI.Fibuabgl
{
	public class dlgFiVerwaisteOPSaKo : Pelsaria.ProFI.Basis.clsDlgSpr
	{
		private System.ComponentModel.IContainer components;

		public Pelsaria.ProFI.Basis.clsNormalizeWindow pbF12;

		protected Pelsaria.ProFI.Basis.clsGlobalFrame frame1;

		public clsGlobalPBFlatFüllen pbTabelleFüllen;

		public clsGlobalPBFlatSelectAll pbAlleSelektieren;

		public clsGlobalPBFlatSelectNone pbKeinenSelektieren;

		public clsGlobalPBFlatDrucken pbListeDrucken;

		public Pelsaria.ProFI.Basis.clsGlobalAktion mlAktion;

		public ctVerwaisteOPsTableWindow ctVerwaisteOPs;

		public clsGlobalPbLöschen pbLöschen;

		public clsGlobalPbDlgEsc pbEsc;




		/// <summary>
		/// Row index shared by FülleTabelle, LöscheMarkierte and the select-all handler; each of
		/// them resets it before use, so it carries no meaning between calls.
		/// </summary>
		private SalNumber counter;
		/// <summary>
		/// One entry per account number, built by FülleListe; it stays null until the UMSG_Create
		/// handler creates it, so populating must not happen earlier.
		/// </summary>
		private List<VerwaistesKonto> verwaisteKonten;


		/// <summary>
		/// Per-account tally: anzahlSaKoOPs counts fetched fibu_sopkopf rows, anzahlTransit counts
		/// fetched op_wechseltransit rows; FülleListe always passes 0 for belegRefID.
		/// </summary>
		public class VerwaistesKonto
		{
			public int kontoNr;
			public int belegRefID;
			public int anzahlSaKoOPs;
			public int anzahlTransit;

			public VerwaistesKonto(int kontoNr, int belegRefID, int anzahlSaKoOPs, int anzahlTransit)
			{
				this.kontoNr = kontoNr;
				this.belegRefID = belegRefID;
				this.anzahlSaKoOPs = anzahlSaKoOPs;
				this.anzahlTransit = anzahlTransit;
			}
		}

		public dlgFiVerwaisteOPSaKo()
		{
			// Registered before InitializeComponent; Dispose clears this reference again.
			App.Statics.dlgFiVerwaisteOPSaKo = this;
			InitializeComponent();
		}

		public static SalNumber ModalDialog(Control owner)
		{
			// The dialog's end value, 0 when closed through pbEsc, becomes the returned SalNumber.
			return (SalNumber)(new dlgFiVerwaisteOPSaKo()).ShowDialog(owner);
		}

		public static dlgFiVerwaisteOPSaKo FromHandle(SalWindowHandle handle)
		{
			return ((dlgFiVerwaisteOPSaKo)(SalWindow.FromHandle(handle, typeof(dlgFiVerwaisteOPSaKo))));
		}


		/// <summary>
		/// Returns 1 when both queries ran, 0 after a failure message; on the second failure the
		/// list keeps the entries from the first query.
		/// </summary>
		public SalNumber FülleListe()
		{
			SqlLocals.FülleTabelleLocals locals = new SqlLocals.FülleTabelleLocals();
			// SqlContext binds the INTO variable :kontoNr to locals.kontoNr, so every FetchNext
			// refreshes locals.kontoNr.
			using (new SqlContext(this, locals))
			{
				// Cleared so a repeated populate recounts from scratch instead of adding to the
				// old counts.
				verwaisteKonten.Clear();
				Var.Statics.gsSqlString = "SELECT s.i_konto FROM fibu_sopkopf s, fibu_konto k\r\n" +
					"WHERE s.i_firm_refid = " + Var.Statics.gnFirmRefID + "\r\n" +
					"AND s.i_firm_refid = k.i_firm_refid\r\n" +
					"AND s.dt_geloescht IS NULL AND k.i_kennung != 111\r\n" +
					"AND s.i_konto = k.i_konto\r\n" +
					"INTO :kontoNr";

				if (Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString))
				{
					while (Var.Statics.ghSqlGlobal.FetchNext(ref Var.Statics.gnSqlFetch))
					{
						// Linear search per fetched row; fetched accounts 4000, 4000, 4711 give
						// the entries {4000: 1 then 2} and {4711: 1}.
						if (verwaisteKonten.Exists(x => x.kontoNr == locals.kontoNr))
							verwaisteKonten.Find(x => x.kontoNr == locals.kontoNr).anzahlSaKoOPs++;
						else
							verwaisteKonten.Add(new VerwaistesKonto((int)locals.kontoNr, 0, 1, 0));
					}
				}
				else
				{
					Int.MessageCancel(Int.NLSTranslate("Die Konten aus fibu_sopkopf konnten nicht geholt werden."));
					return 0;
				}

				Var.Statics.gsSqlString = "SELECT w.i_transitkonto FROM op_wechseltransit w, fibu_konto k\r\n" +
					" WHERE w.i_firm_refid = " + Var.Statics.gnFirmRefID + "\r\n" +
					"AND w.i_firm_refid = k.i_firm_refid\r\n" +
					"AND w.dt_geloescht IS NULL\r\n" +
					"AND k.i_kennung != 256\r\n" +
					"AND w.i_transitkonto = k.i_konto\r\n" +
					"AND c_typ = 'T'\r\n" +
					"INTO :kontoNr";

				if (Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString))
				{
					while (Var.Statics.ghSqlGlobal.FetchNext(ref Var.Statics.gnSqlFetch))
					{
						// Same merge as the first loop, so an account found by both queries ends
						// with both counts, e.g. 4000 with 2 SaKo-OPs and 1 transit entry.
						if (verwaisteKonten.Exists(x => x.kontoNr == locals.kontoNr))
							verwaisteKonten.Find(x => x.kontoNr == locals.kontoNr).anzahlTransit++;
						else
							verwaisteKonten.Add(new VerwaistesKonto((int)locals.kontoNr, 0, 0, 1));
					}
				}
				else {
					Int.MessageCancel(Int.NLSTranslate("Die Konten aus op_wechseltransit konnten nicht geholt werden."));
					return 0;
				}
				return 1;
			}
		}

		/// <summary>
		/// Rebuilds the table from verwaisteKonten in list order; row n holds list entry n.
		/// </summary>
		public SalNumber FülleTabelle()
		{
			this.ctVerwaisteOPs.ResetTable();
			this.counter = 0;
			foreach (VerwaistesKonto x in verwaisteKonten)
			{
				ctVerwaisteOPs.InsertRow(counter);
				ctVerwaisteOPs.cnKontonummer.Number = x.kontoNr;
				ctVerwaisteOPs.cnAnzahlSaKoOPs.Number = x.anzahlSaKoOPs;
				ctVerwaisteOPs.cnAnzahlTransitOPs.Number = x.anzahlTransit;
				// Row flag 8 is cleared on each new row; the select-all and delete code work with
				// flags 8192 and 2, not 8.
				ctVerwaisteOPs.SetRowFlags(counter, 8, false);
				counter++;
			}
			return 1;
		}

		/// <summary>
		/// Three passes over the rows marked with flag 2 share one transaction: any failed Execute
		/// rolls back, shows a message and returns 0, and only success reaches the single Commit.
		/// </summary>
		public SalNumber LöscheMarkierte()
		{
			// The bind variable is read from the table's context row, so each Execute deletes for
			// the account of the row set just before it.
			Var.Statics.gsSqlString = "DELETE FROM fibu_sopzeile\r\n" +
				"WHERE i_firm_refid = " + Var.Statics.gnFirmRefID + "\r\n" +
				"AND i_beleg_refid IN\r\n" +
				"(SELECT i_beleg_refid FROM fibu_sopkopf\r\n" +
				"WHERE i_firm_refid = " + Var.Statics.gnFirmRefID + "\r\n" +
				"AND dt_geloescht IS NULL\r\n" +
				"AND i_konto = :ctVerwaisteOPs.cnKontonummer)\r\n";

			Var.Statics.ghSqlGlobal.Prepare(Var.Statics.gsSqlString);

			// The same start value is set before each pass so every pass scans all marked rows
			// again from the beginning.
			counter = -2147423632;

			while (this.ctVerwaisteOPs.FindNextRow(ref counter, 2, 0))
			{
				this.ctVerwaisteOPs.SetContextRow(counter);

				// Rows with a zero count skip the statement; a row with only transit entries is
				// touched only in the third pass.
				if (ctVerwaisteOPs.cnAnzahlSaKoOPs.Number > 0)
				{
					if (!Var.Statics.ghSqlGlobal.Execute())
					{
						Var.Statics.ghSqlGlobal.Rollback();
						Int.MessageCancel(Int.NLSTranslate("Die betroffenen Zeilen in fibu_sopzeile konnten nicht gelöscht werden"));
						return 0;
					}
				}
			}

			// Headers are deleted after their lines, because the first statement finds the lines
			// through these header rows and would match nothing once they are gone.
			Var.Statics.gsSqlString = "DELETE FROM fibu_sopkopf\r\n" +
				"WHERE i_firm_refid = " + Var.Statics.gnFirmRefID + "\r\n" +
				"AND i_konto = :ctVerwaisteOPs.cnKontonummer\r\n" +
				"AND dt_geloescht IS NULL";

			Var.Statics.ghSqlGlobal.Prepare(Var.Statics.gsSqlString);

			counter = -2147423632;

			while (this.ctVerwaisteOPs.FindNextRow(ref counter, 2, 0))
			{
				this.ctVerwaisteOPs.SetContextRow(counter);
				if (ctVerwaisteOPs.cnAnzahlSaKoOPs.Number > 0)
				{
					if (!Var.Statics.ghSqlGlobal.Execute())
					{
						Var.Statics.ghSqlGlobal.Rollback();
						Int.MessageCancel(Int.NLSTranslate("Die betroffenen Zeilen in fibu_sopkopf konnten nicht gelöscht werden"));
						return 0;
					}
				}
			}

			Var.Statics.gsSqlString = "DELETE FROM op_wechseltransit\r\n" +
				"WHERE i_firm_refid = " + Var.Statics.gnFirmRefID + "\r\n" +
				"AND i_transitkonto = :ctVerwaisteOPs.cnKontonummer\r\n" +
				"AND c_typ = 'T'\r\n" +
				"AND dt_geloescht IS NULL";

			Var.Statics.ghSqlGlobal.Prepare(Var.Statics.gsSqlString);

			counter = -2147423632;

			while (this.ctVerwaisteOPs.FindNextRow(ref counter, 2, 0))
			{
				this.ctVerwaisteOPs.SetContextRow(counter);

				if (ctVerwaisteOPs.cnAnzahlTransitOPs.Number > 0)
				{
					if (!Var.Statics.ghSqlGlobal.Execute())
					{
						Var.Statics.ghSqlGlobal.Rollback();
						Int.MessageCancel(Int.NLSTranslate("Die betroffenen Zeilen in op_wechseltransit konnten nicht gelöscht werden"));
						return 0;
					}
				}
			}

			// Also reached when no row is marked; then nothing was executed and the method still
			// returns 1.
			Var.Statics.ghSqlGlobal.Commit();

			return 1;
		}


		private void dlgFiVerwaisteOPSaKo_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Const.UMSG_Create:
					dlgFiVerwaisteOPSaKo_OnUMSG_Create(sender, e);
					break;
			}
		}

		private void dlgFiVerwaisteOPSaKo_OnUMSG_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			Sal.WaitCursor(true);

			// Created here, before any populate can run.
			verwaisteKonten = new List<VerwaistesKonto>();

			this.mlAktion.Text = Int.NLSTranslate("Wenn bei Sachkonten die Kennung \"Finanzkonto (Transit-OPs)\" oder \"Sachkonten-OP\" nachträglich entfernt oder geändert wurde, bleiben ggf. verwaiste OPs zurück.\r\nMit dieser Funktion können Sie betroffene Konten anzeigen und die verwaisten OPs entfernen.\r\nZum Start der Prüfung klicken Sie auf das Füllen-Symbol oder nutzen Sie die F5-Taste.\r\nZum Löschen können einzelne, mehrere oder alle gefundenen Konten markiert werden.");
			Sal.WaitCursor(false);
		}




		private void pbF12_WindowActions(object sender, WindowActionsEventArgs e)
        {
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					pbF12_OnSAM_Click(sender, e);
					break;
			}
		}

        private void pbF12_OnSAM_Click(object sender, WindowActionsEventArgs e)
        {
			e.Handled = true;
			// Passes the click on to the class's own handling.
			Sal.SendClassMessage(Sys.SAM_Click, Sys.wParam, Sys.lParam);
		}

		private void ctVerwaisteOPs_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					ctVerwaisteOPs_OnSAM_Create(sender, e);
					break;
				case Const.PM_Populate:
					ctVerwaisteOPs_OnPM_Populate(sender, e);
					break;
			}
		}

		private void ctVerwaisteOPs_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			// Clears table flag 4096 once, when the table is created.
			this.ctVerwaisteOPs.SetTableFlags(4096, false);
		}

		private void ctVerwaisteOPs_OnPM_Populate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// FülleTabelle runs only when FülleListe returned 1, so a failed query leaves the
			// previous rows in the table.
			if (FülleListe())
				FülleTabelle();
		}

		private void pbListeDrucken_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					pbListeDrucken_OnSAM_Create(sender, e);
					break;
				case Sys.SAM_Click:
					pbListeDrucken_OnSAM_Click(sender, e);
					break;
				case 17886:
					pbListeDrucken_OnPM_RS(sender, e);
					break;
			}
		}

		private void pbListeDrucken_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);
			// Starts disabled; the click handler disables it around the 17886 message and enables
			// it afterwards.
			this.pbListeDrucken.DisableWindow();
		}

		private void pbListeDrucken_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			this.pbListeDrucken.DisableWindow();
			this.pbListeDrucken.SendMessage(17886, Sys.wParam, Sys.lParam);
			this.pbListeDrucken.EnableWindow();
		}

		private void pbListeDrucken_OnPM_RS(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
		}

		private void pbKeinenSelektieren_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					pbKeinenSelektieren_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbKeinenSelektieren_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(true);
			// Clears flag 6 through SetFlagsAnyRows, then sends the table a SAM_Click, as the
			// select-all handler also does.
			this.ctVerwaisteOPs.SetFlagsAnyRows(6, false, 0, 0);
			this.ctVerwaisteOPs.SendMessage(Sys.SAM_Click, 0, 0);
			Sal.WaitCursor(false);
		}

		private void pbAlleSelektieren_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					pbAlleSelektieren_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbAlleSelektieren_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(true);
			counter = 0;
			// Walks rows from 0 until FetchRow stops returning 1; rows carrying flag 8192 are left
			// unmarked, all others get flag 2, the flag LöscheMarkierte searches for.
			while (this.ctVerwaisteOPs.FetchRow(counter) == 1)
			{
				if (!this.ctVerwaisteOPs.GetRowFlags(counter, 8192))
				{
					this.ctVerwaisteOPs.SetRowFlags(counter, 2, true);
				}
				counter++;
			}
			this.ctVerwaisteOPs.SendMessage(Sys.SAM_Click, 0, 0);
			Sal.WaitCursor(false);
		}

		private void pbTabelleFüllen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					pbTabelleFüllen_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbTabelleFüllen_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			this.ctVerwaisteOPs.SendMessage(Const.PM_Populate, 0, 0);
		}

		private void pbLöschen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					pbLöschen_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbLöschen_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Repopulates only after a committed delete, so the counts shown match the database;
			// after a rollback the marks stay for another try.
			if (LöscheMarkierte())
            {
				this.ctVerwaisteOPs.SendMessage(Const.PM_Populate, 0, 0);
			}
			return;
		}

		private void pbEsc_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					pbEsc_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbEsc_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			EndDialog(0);
		}


		private void InitializeComponent()
		{
			this.pbF12 = new Pelsaria.ProFI.Basis.clsNormalizeWindow();
			this.frame1 = new Pelsaria.ProFI.Basis.clsGlobalFrame();
			this.ctVerwaisteOPs = (ctVerwaisteOPsTableWindow)base.CreateTableWindow(typeof(ctVerwaisteOPsTableWindow));
			this.mlAktion = new Pelsaria.ProFI.Basis.clsGlobalAktion();
			this.pbListeDrucken = new Pelsaria.ProFI.General.clsGlobalPBFlatDrucken();
			this.pbKeinenSelektieren = new Pelsaria.ProFI.Basis.clsGlobalPBFlatSelectNone();
			this.pbAlleSelektieren = new Pelsaria.ProFI.Basis.clsGlobalPBFlatSelectAll();
			this.pbTabelleFüllen = new Pelsaria.ProFI.Basis.clsGlobalPBFlatFüllen();
			this.pbLöschen = new Pelsaria.ProFI.Basis.clsGlobalPbLöschen();
			this.pbEsc = new Pelsaria.ProFI.Basis.clsGlobalPbDlgEsc();
			this.ClientArea.SuspendLayout();
			this.frame1.SuspendLayout();
			this.ctVerwaisteOPs.SuspendLayout();
			this.SuspendLayout();
			// 
			// ClientArea
			// 
			this.ClientArea.Controls.Add((System.Windows.Forms.Control)(this.pbEsc));
			this.ClientArea.Controls.Add((System.Windows.Forms.Control)(this.pbLöschen));
			this.ClientArea.Controls.Add((System.Windows.Forms.Control)this.frame1);
			this.ClientArea.Controls.Add((System.Windows.Forms.Control)this.pbF12);
			this.ClientArea.Size = new System.Drawing.Size(690, 547);
			// 
			// pbF12
			// 
			this.pbF12.Name = "pbF12";
			this.pbF12.TabIndex = 0;
			this.pbF12.TabStop = false;
			this.pbF12.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbF12_WindowActions);
			// 
			// frame1
			// 
			this.frame1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this.frame1.Controls.Add((System.Windows.Forms.Control)this.ctVerwaisteOPs);
			this.frame1.Controls.Add((System.Windows.Forms.Control)this.mlAktion);
			this.frame1.Controls.Add((System.Windows.Forms.Control)this.pbListeDrucken);
			this.frame1.Controls.Add((System.Windows.Forms.Control)this.pbKeinenSelektieren);
			this.frame1.Controls.Add((System.Windows.Forms.Control)this.pbAlleSelektieren);
			this.frame1.Controls.Add((System.Windows.Forms.Control)this.pbTabelleFüllen);
			this.frame1.Name = "frame1";
			this.frame1.Size = new System.Drawing.Size(690, 495);
			this.frame1.TabIndex = 0;
			// 
			// ctVerwaisteOPs
			// 
			this.ctVerwaisteOPs.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this.ctVerwaisteOPs.Location = new System.Drawing.Point(12, 109);
			this.ctVerwaisteOPs.Name = "ctTransitOPs";
			this.ctVerwaisteOPs.Size = new System.Drawing.Size(666, 248);
			this.ctVerwaisteOPs.TabIndex = 7;
			this.ctVerwaisteOPs.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.ctVerwaisteOPs_WindowActions);
			// 
			// csRowID
			//
			this.ctVerwaisteOPs.csRowID.Enabled = false;
			this.ctVerwaisteOPs.csRowID.Name = "csRowID";
			this.ctVerwaisteOPs.csRowID.Position = 1;
			this.ctVerwaisteOPs.csRowID.Title = "ROWID";
			this.ctVerwaisteOPs.csRowID.Visible = false;
			// 
			// cnKontonummer
			// 
			this.ctVerwaisteOPs.cnKontonummer.Enabled = false;
			this.ctVerwaisteOPs.cnKontonummer.Name = "cnKontonummer";
			this.ctVerwaisteOPs.cnKontonummer.Position = 2;
			this.ctVerwaisteOPs.cnKontonummer.Title = "Kontonummer";
			this.ctVerwaisteOPs.cnKontonummer.Visible = true;
			// 
			// cnAnzahlSaKoOPs
			// 
			this.ctVerwaisteOPs.cnAnzahlSaKoOPs.Enabled = false;
			this.ctVerwaisteOPs.cnAnzahlSaKoOPs.Name = "cnAnzahlSaKoOPs";
			this.ctVerwaisteOPs.cnAnzahlSaKoOPs.Position = 3;
			this.ctVerwaisteOPs.cnAnzahlSaKoOPs.Title = "Anz SaKo-OPs";
			this.ctVerwaisteOPs.cnAnzahlSaKoOPs.Visible = true;
			// 
			// cnAnzahlTransitOPs
			// 
			this.ctVerwaisteOPs.cnAnzahlTransitOPs.Enabled = false;
			this.ctVerwaisteOPs.cnAnzahlTransitOPs.Name = "cnAnzahlTransitOPs";
			this.ctVerwaisteOPs.cnAnzahlTransitOPs.Position = 4;
			this.ctVerwaisteOPs.cnAnzahlTransitOPs.Title = "Anz. Transit-OPs";
			this.ctVerwaisteOPs.cnAnzahlTransitOPs.Visible = true;
			// 
			// mlAktion
			// 
			this.mlAktion.Name = "mlAktion";
			this.mlAktion.Location = new System.Drawing.Point(12, 30);
			this.mlAktion.Size = new System.Drawing.Size(666, 75);
			this.mlAktion.TabIndex = 0;
			this.mlAktion.TabStop = false;
			// 
			// pbListeDrucken
			// 
			this.pbListeDrucken.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.pbListeDrucken.Location = new System.Drawing.Point(624, 4);
			this.pbListeDrucken.Name = "pbListeDrucken";
			this.pbListeDrucken.Size = new System.Drawing.Size(24, 22);
			this.pbListeDrucken.TabIndex = 4;
			this.pbListeDrucken.Visible = false;
			this.pbListeDrucken.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbListeDrucken_WindowActions);
			// 
			// pbKeinenSelektieren
			// 
			this.pbKeinenSelektieren.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.pbKeinenSelektieren.Location = new System.Drawing.Point(600, 4);
			this.pbKeinenSelektieren.Name = "pbKeinenSelektieren";
			this.pbKeinenSelektieren.Size = new System.Drawing.Size(24, 22);
			this.pbKeinenSelektieren.TabIndex = 3;
			this.pbKeinenSelektieren.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbKeinenSelektieren_WindowActions);
			// 
			// pbAlleSelektieren
			// 
			this.pbAlleSelektieren.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.pbAlleSelektieren.Location = new System.Drawing.Point(576, 4);
			this.pbAlleSelektieren.Name = "pbAlleSelektieren";
			this.pbAlleSelektieren.Size = new System.Drawing.Size(24, 22);
			this.pbAlleSelektieren.TabIndex = 2;
			this.pbAlleSelektieren.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbAlleSelektieren_WindowActions);
			// 
			// pbTabelleFüllen
			// 
			this.pbTabelleFüllen.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.pbTabelleFüllen.Location = new System.Drawing.Point(552, 4);
			this.pbTabelleFüllen.Name = "pbTabelleFüllen";
			this.pbTabelleFüllen.Size = new System.Drawing.Size(24, 22);
			this.pbTabelleFüllen.TabIndex = 1;
			this.pbTabelleFüllen.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbTabelleFüllen_WindowActions);
			// 
			// pbLöschen
			// 
			this.pbLöschen.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.pbLöschen.Location = new System.Drawing.Point(372, 510);
			this.pbLöschen.Name = "pbLöschen";
			this.pbLöschen.Size = new System.Drawing.Size(150, 25);
			this.pbLöschen.TabIndex = 5;
			this.pbLöschen.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbLöschen_WindowActions);
			// 
			// pbEsc
			// 
			this.pbEsc.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.pbEsc.Location = new System.Drawing.Point(528, 510);
			this.pbEsc.Name = "pbEsc";
			this.pbEsc.Size = new System.Drawing.Size(150, 25);
			this.pbEsc.TabIndex = 6;
			this.pbEsc.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbEsc_WindowActions);
			// 
			// dlgOpTransitOPsBearbeiten
			//
			this.ClientSize = new System.Drawing.Size(690, 547);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.MinimumSize = new System.Drawing.Size(706, 585);
			this.Name = "dlgOpTransitOPsBearbeiten";
			this.Text = "Verwaiste OPs zu Sachkonten bereinigen";
			this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dlgFiVerwaisteOPSaKo_WindowActions);
			this.ClientArea.ResumeLayout(false);
			this.frame1.ResumeLayout(false);
			this.ctVerwaisteOPs.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
        {
			if (disposing && (components != null))
            {
				components.Dispose();
            }
			// Cleared only when the static still points to this instance, so a later dialog's
			// registration is kept.
			if (App.Statics.dlgFiVerwaisteOPSaKo == this)
				App.Statics.dlgFiVerwaisteOPSaKo = null;

			base.Dispose(disposing);
		}

		private class SqlLocals
		{
			/// <summary>
			/// Holds the values bound by SqlContext in FülleListe; kontoNr receives each fetched
			/// account number.
			/// </summary>
			public class FülleTabelleLocals
			{
				public SalNumber kontoNr = 0;
				public SalNumber beleg = 0;
			}
		}

		public class ctVerwaisteOPsTableWindow : Pelsaria.ProFI.Basis.clsGlobalChildTbl
        {
			public Pelsaria.ProFI.Basis.clsColSpr csRowID;

			public Pelsaria.ProFI.Basis.clsColSpr cnKontonummer;

			public Pelsaria.ProFI.Basis.clsColSpr cnAnzahlSaKoOPs;

			public Pelsaria.ProFI.Basis.clsColSpr cnAnzahlTransitOPs;

			private Pelsaria.ProFI.General.dlgOpTransitOPsBearbeiten _dlgOpTransitOPsBearbeiten;

			public ctVerwaisteOPsTableWindow()
			{
				this.InitializeComponent();
				// Set after InitializeComponent, which creates csRowID.
				csRowID.DataType = Pelsaria.ProFI.Basis.ROWID.DataType;
			}

			private Pelsaria.ProFI.General.dlgOpTransitOPsBearbeiten dlgOpTransitOPsBearbeiten
			{
				get
				{
					// Looked up once from the containing form and cached in the field.
					if ((object)_dlgOpTransitOPsBearbeiten == null)
					{
						_dlgOpTransitOPsBearbeiten = (Pelsaria.ProFI.General.dlgOpTransitOPsBearbeiten)this.FindForm();
					}
					return _dlgOpTransitOPsBearbeiten;
				}
			}

			public static new ctVerwaisteOPsTableWindow FromHandle(SalWindowHandle handle)
			{
				return (ctVerwaisteOPsTableWindow)(SalWindow.FromHandle(handle, typeof(ctVerwaisteOPsTableWindow)));
			}


			private void InitializeComponent()
			{
				this.csRowID = new Pelsaria.ProFI.Basis.clsColSpr();
				this.cnKontonummer = new Pelsaria.ProFI.Basis.clsColSpr();
				this.cnAnzahlSaKoOPs = new Pelsaria.ProFI.Basis.clsColSpr();
				this.cnAnzahlTransitOPs = new Pelsaria.ProFI.Basis.clsColSpr();
				this.SuspendLayout();
				//
				// csRowID
				//
				this.csRowID.Name = "csRowID";
				//
				// cnTransitRefID
				//
				this.cnKontonummer.Name = "cnTransitRefID";
				//
				// cnPersonenkonto
				//
				this.cnAnzahlSaKoOPs.Name = "cnPersonenkonto";
				//
				// csPekoKürzel
				//
				this.cnAnzahlTransitOPs.Name = "csPekoKürzel";
				//
				// ctTransitOPs
				//
				this.Controls.Add((System.Windows.Forms.Control)this.csRowID);
				this.Controls.Add((System.Windows.Forms.Control)this.cnKontonummer);
				this.Controls.Add((System.Windows.Forms.Control)this.cnAnzahlSaKoOPs);
				this.Controls.Add((System.Windows.Forms.Control)this.cnAnzahlTransitOPs);
				this.Name = "ctTransitOPs";
				this.ResumeLayout(false);
			}
		}
	}
}
