/*
 * Switches the currency of person accounts to EUR: debtors (c_kontoart "DE") and creditors ("KE")
 * of the company whose currency appears in fibu_ewswaehrung, optionally limited to an
 * account-number range. On UMSG_Create the dialog opens its own SQL handle hSqlUpdate, and on
 * UMSG_Destroy it disconnects it; the two display fields show the company's euro date and old home
 * currency. Clicking OK requires single-user mode and a confirmation. It then runs the debtor
 * UPDATE and the creditor UPDATE in that order on hSqlUpdate, each committed on its own, with the
 * range clause from KonteneinschränkungX appended. Each update's modified-row count is written to
 * its result field.
 */
using System;
using System.Runtime;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;
using Pelsaria.ProFI.Fibuabgl;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pelsaria.ProFI.Fibuabgl
{
	/// <summary>
	///  Summary description for DlgEuroInPeko.
	/// </summary>
	public class dlgEuEuroInPeko : clsGlobalDialog
	{
		private IContainer components;

		/// <summary>
		/// Set in InitializeComponentEx to the inherited dfsAktion control, so it names that same
		/// control rather than a new one.
		/// </summary>
		public clsGlobalAktion mlAktion;
		protected clsGlobalLabel label1;
		public clsGlobalAnzDate dfdInEuro;
		protected clsGlobalLabel label2;
		public clsGlobalAnzString dfsAlteHauswährung;
		protected clsGlobalGroup groupBox1;
		protected clsGlobalLabel label3;
		public clsGlobalKontonummer dfnKontoVon;
		protected clsGlobalLabel label4;
		public clsGlobalKontonummer dfnKontoBis;
		public clsGlobalAnzNumber dfnDebitorenUmgestellt;
		protected clsGlobalAnzText label5;
		public clsGlobalAnzNumber dfnKreditorenUmgestellt;
		protected clsGlobalAnzText label6;

		/// <summary>
		/// Both UPDATEs, their commits and rollbacks run on this handle alone; it is valid between
		/// UMSG_Create and UMSG_Destroy.
		/// </summary>
		public SalSqlHandle hSqlUpdate = SalSqlHandle.Null;

		public dlgEuEuroInPeko()
		{
			/// <summary>
			/// Set the single instance pointer before InitializeComponent() is called
			/// so that controls in this dialog can access the instance, if needed.
			/// </summary>
			App.Statics.dlgEuEuroInPeko = this;

			InitializeComponent();

			/// <summary>
			/// Perform additional initialize steps after InitializeComponent() is
			/// called in the following method.
			/// </summary>
			InitializeComponentEx();
		}

		/// <summary>
		/// Shows a new instance modally and returns the ShowDialog result converted to SalNumber.
		/// </summary>
		public static /* virtual */ SalNumber ModalDialog(System.Windows.Forms.Control owner)
		{
			return (SalNumber) (new dlgEuEuroInPeko()).ShowDialog(owner);
		}

		public static /* virtual */ dlgEuEuroInPeko FromHandle(SalWindowHandle handle)
		{
			return (dlgEuEuroInPeko) SalWindow.FromHandle(handle, typeof(dlgEuEuroInPeko));
		}

		/// <summary>
		/// Returns an SQL fragment that starts with " AND" so it can be appended after the last
		/// WHERE condition. Only the bounds that test true are used. With From 10000 and To 9000,
		/// Min/Max reorder them into " AND i_konto BETWEEN 9000 AND 10000". With only From set, the
		/// result is " AND i_konto&gt;=10000".
		/// </summary>
		public /* virtual */ SalString KonteneinschränkungX()
		{ // Function body

			using (new SalContext(this)) {

				if (dfnKontoVon.Number) {
					if (dfnKontoBis.Number) {
						// Equal bounds, e.g. 12000 and 12000, yield " AND i_konto=12000" instead
						// of a BETWEEN.
						if ((SalNumber) dfnKontoVon.Number == (SalNumber) dfnKontoBis.Number) {
							return (SalString) " AND i_konto="
							+ Sal.NumberToStrX((SalNumber) dfnKontoVon.Number, 0);
						} else {
							return (SalString) " AND i_konto BETWEEN "
							+ SalNumber.Min((SalNumber) dfnKontoVon.Number, (SalNumber) dfnKontoBis.Number).ToString(0)
							+ (SalString) " AND "
							+ SalNumber.Max((SalNumber) dfnKontoVon.Number, (SalNumber) dfnKontoBis.Number).ToString(0);
						}
					} else {
						return (SalString) " AND i_konto>=" + Sal.NumberToStrX((SalNumber) dfnKontoVon.Number, 0);
					}
				} else if (dfnKontoBis.Number) {
					return (SalString) " AND i_konto<=" + Sal.NumberToStrX((SalNumber) dfnKontoBis.Number, 0);
				} else {
					// With no bounds a single space is returned, so the appended text leaves the
					// statement unchanged.
					return (SalString) " ";
				}
			} // using
		}


		private void dlgEuEuroInPeko_WindowActions(Object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
			case (int) WindowActionsTypes.EventType.UMSG_Create: this.dlgEuEuroInPeko_OnUMSG_Create(sender, e); break;
			case (int) WindowActionsTypes.EventType.UMSG_Destroy: this.dlgEuEuroInPeko_OnUMSG_Destroy(sender, e); break;
			}
		}

		private void dlgEuEuroInPeko_OnUMSG_Create(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			Sal.WaitCursor(true);

			this.CenterWindow();

			pbEsc.SetDefaultButton();

			mlAktion.Text = (string) Int.NLSTranslate("Hier kann die Währung der Debitoren und Kreditoren (mit alter Hauswährung) an die neue Hauswährung EUR angepasst werden.\r\nBei Bedarf können die Konten eingeschränkt werden.");

			// The second argument is 1 only when gnDatabaseBrand equals 8, otherwise 0.
			Int.SqlConnectAndPreserve(ref this.hSqlUpdate, (SalNumber) (Var.Statics.gnDatabaseBrand == 8));

			dfnKontoVon.SetFocus();
		}

		private void dlgEuEuroInPeko_OnUMSG_Destroy(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			// Releases the connection opened on UMSG_Create.
			this.hSqlUpdate.Disconnect();
			Sal.WaitCursor(SalBoolean.False);
		}

		private void dfdInEuro_WindowActions(Object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
			case (int) WindowActionsTypes.EventType.SAM_Create: this.dfdInEuro_OnSAM_Create(sender, e); break;
			}
		}

		private void dfdInEuro_OnSAM_Create(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			// Display only: the date comes from the global gdtFirmaInEuro.
			dfdInEuro.DateTime = Var.Statics.gdtFirmaInEuro;
		}

		private void dfsAlteHauswährung_WindowActions(Object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
			case (int) WindowActionsTypes.EventType.SAM_Create: this.dfsAlteHauswährung_OnSAM_Create(sender, e); break;
			}
		}

		private void dfsAlteHauswährung_OnSAM_Create(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			// Shows the company's current currency from gsFirmaWährung.
			dfsAlteHauswährung.Text = (string) Var.Statics.gsFirmaWährung;
		}

		private void pbOk_WindowActions(Object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
			case (int) WindowActionsTypes.EventType.SAM_Click:
				this.pbOk_OnSAM_Click(sender, e);
				// Escape and the cursor come back however the run ends, a failed update included.
				pbEsc.EnableWindow();
				Sal.WaitCursor(SalBoolean.False);
				break;
			}
		}

		/// <summary>
		/// Steps run in a fixed order: the single-user check, the user's confirmation, the debtor
		/// update, then the creditor update. Any refusal or failure sets e.Return to false and
		/// stops.
		/// </summary>
		private void pbOk_OnSAM_Click(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			//Prüfung Multiuser
			if (!Int.__SingleUser(Var.Statics.ghSqlGlobal, /* pszTitle = */ (SalString) "Euro")) {
				Int.FiBeep(Int.NLSTranslate("Eine Aktion kann nur erfolgen, wenn im gleichen Mandanten keine anderen Benutzer angemeldet sind und außer dem Abgleich kein anderes Modul geöffnet ist."));
				e.Return = (SalNumber) false;
				return;
			} // if (....)

			if (!Int.FiFrage(Int.NLSTranslate("Möchten Sie die Währung der Personenkonten aller EWS-Teilnehmer auf EUR umstellen?"))) {
				e.Return = (SalNumber) false;
				return;
			} // if (....)

			// Cursor
			Sal.WaitCursor(SalBoolean.True);

			// KeinEsc
			pbEsc.DisableWindow();

			Var.Statics.gsSqlString = (SalString) "SELECT c_waehrung, d_tag, eur_kurs\r\n" +
			                          "FROM fibu_ewswaehrung\r\n" +
			                          " INTO :sEWSWährung, :dtTag, :nEuroKurs ";

			// Debtor update. The account-range fragment is concatenated directly after the
			// c_kontoart condition.
			Var.Statics.gsSqlString = (SalString) "UPDATE fibu_konto\r\n" +
			                          "SET \tc_waehrung = " + Int.SqlFormatNullString((SalString) "EUR") + " \r\n" +
			                          "WHERE \ti_firm_refid = " + Var.Statics.gsFirmPersonenRefID + "\r\n" +
			                          "\tAND \tc_waehrung IN ( SELECT DISTINCT( c_waehrung ) FROM fibu_ewswaehrung )\r\n" +
			                          "\tAND\tc_kontoart = " + Int.SqlFormatNullString((SalString) "DE") + " " +
			                          KonteneinschränkungX();

			if ((bool) this.hSqlUpdate.PrepareAndExecute(Var.Statics.gsSqlString)) {

				// Rows are read from the handle before the commit, so the field shows how many
				// debtor accounts this statement changed.
				this.dfnDebitorenUmgestellt.Number = this.hSqlUpdate.GetModifiedRows();
				// Committed before the creditor update starts. If the creditor update later fails,
				// its rollback leaves the committed debtor changes in place.
				Int.GlobalSqlCommit(this.hSqlUpdate);
			} else {
				// On failure the method returns; pbOk_WindowActions enables pbEsc again and
				// resets the wait cursor.
				Int.GlobalSqlRollback(this.hSqlUpdate);
				e.Return = (SalNumber) false;
				return;
			} // if (....)

			// Same statement as the debtor update, but for c_kontoart "KE". It uses the same range
			// clause, evaluated again from the fields.
			Var.Statics.gsSqlString = (SalString) "UPDATE fibu_konto\r\n" +
			                          "SET \tc_waehrung = " + Int.SqlFormatNullString((SalString) "EUR") + " \r\n" +
			                          "WHERE \ti_firm_refid = " + Var.Statics.gsFirmPersonenRefID + "\r\n" +
			                          "\tAND \tc_waehrung IN ( SELECT DISTINCT( c_waehrung ) FROM fibu_ewswaehrung )\r\n" +
			                          "\tAND\tc_kontoart = " + Int.SqlFormatNullString((SalString) "KE") + " " +
			                          this.KonteneinschränkungX();

			if ((bool) this.hSqlUpdate.PrepareAndExecute(Var.Statics.gsSqlString)) {

				// Creditor count comes from the second statement only.
				this.dfnKreditorenUmgestellt.Number = this.hSqlUpdate.GetModifiedRows();
				Int.GlobalSqlCommit(this.hSqlUpdate);
			} else {
				Int.GlobalSqlRollback(this.hSqlUpdate);
				e.Return = (SalNumber) false;
				return;
			} // if (....)

			//Dialog Weiter möglich;
			pbEsc.EnableWindow();

			// On success the cursor is reset here and again by pbOk_WindowActions after this
			// method returns.
			Sal.WaitCursor(SalBoolean.False);

			Int.FiBeep(Int.NLSTranslate("Die Personenkonten wurden erfolgreich auf EUR umgestellt."));
		}


		#region Vom Designer generierter Code
		/// <summary>
		///  Required method for Designer support - do not modify
		///  the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new clsGlobalLabel();
			this.dfdInEuro = new clsGlobalAnzDate();
			this.label2 = new clsGlobalLabel();
			this.dfsAlteHauswährung = new clsGlobalAnzString();
			this.groupBox1 = new clsGlobalGroup();
			this.dfnKontoBis = new clsGlobalKontonummer();
			this.dfnKontoVon = new clsGlobalKontonummer();
			this.label4 = new clsGlobalLabel();
			this.label3 = new clsGlobalLabel();
			this.dfnDebitorenUmgestellt = new clsGlobalAnzNumber();
			this.label5 = new clsGlobalAnzText();
			this.dfnKreditorenUmgestellt = new clsGlobalAnzNumber();
			this.label6 = new clsGlobalAnzText();
			this.frame1.SuspendLayout();
			this.ClientArea.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			//
			// frame1
			//
			this.frame1.Controls.Add(this.dfnKreditorenUmgestellt);
			this.frame1.Controls.Add(this.dfnDebitorenUmgestellt);
			this.frame1.Controls.Add(this.dfsAlteHauswährung);
			this.frame1.Controls.Add(this.dfdInEuro);
			this.frame1.Controls.Add(this.label6);
			this.frame1.Controls.Add(this.label5);
			this.frame1.Controls.Add(this.label2);
			this.frame1.Controls.Add(this.label1);
			this.frame1.Controls.Add(this.groupBox1);
			this.frame1.Size = new System.Drawing.Size(374, 260);
			this.frame1.TabIndex = 2;
			this.frame1.Controls.SetChildIndex(this.groupBox1, 0);
			this.frame1.Controls.SetChildIndex(this.label1, 0);
			this.frame1.Controls.SetChildIndex(this.label2, 0);
			this.frame1.Controls.SetChildIndex(this.label5, 0);
			this.frame1.Controls.SetChildIndex(this.label6, 0);
			this.frame1.Controls.SetChildIndex(this.dfsAktion, 0);
			this.frame1.Controls.SetChildIndex(this.dfdInEuro, 0);
			this.frame1.Controls.SetChildIndex(this.dfsAlteHauswährung, 0);
			this.frame1.Controls.SetChildIndex(this.dfnDebitorenUmgestellt, 0);
			this.frame1.Controls.SetChildIndex(this.dfnKreditorenUmgestellt, 0);
			//
			// dfsAktion
			//
			this.dfsAktion.Size = new System.Drawing.Size(354, 61);
			//
			// pbOk
			//
			this.pbOk.Location = new System.Drawing.Point(196, 275);
			this.pbOk.TabIndex = 0;
			this.pbOk.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbOk_WindowActions);
			//
			// pbEsc
			//
			this.pbEsc.Location = new System.Drawing.Point(282, 275);
			this.pbEsc.TabIndex = 1;
			//
			// ClientArea
			//
			this.ClientArea.Size = new System.Drawing.Size(374, 312);
			//
			// label1
			//
			this.label1.Location = new System.Drawing.Point(23, 81);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(98, 14);
			this.label1.TabIndex = 1;
			this.label1.Text = "Firma in Euro:";
			//
			// dfdInEuro
			//
			this.dfdInEuro.Location = new System.Drawing.Point(126, 81);
			this.dfdInEuro.Name = "dfdInEuro";
			this.dfdInEuro.Size = new System.Drawing.Size(90, 22);
			this.dfdInEuro.TabIndex = 2;
			this.dfdInEuro.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfdInEuro_WindowActions);
			//
			// label2
			//
			this.label2.Location = new System.Drawing.Point(23, 106);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(98, 14);
			this.label2.TabIndex = 3;
			this.label2.Text = "alte Hauswährung:";
			//
			// dfsAlteHauswährung
			//
			this.dfsAlteHauswährung.Location = new System.Drawing.Point(126, 106);
			this.dfsAlteHauswährung.Name = "dfsAlteHauswährung";
			this.dfsAlteHauswährung.Size = new System.Drawing.Size(90, 22);
			this.dfsAlteHauswährung.TabIndex = 4;
			this.dfsAlteHauswährung.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfsAlteHauswährung_WindowActions);
			//
			// groupBox1
			//
			this.groupBox1.Controls.Add(this.dfnKontoBis);
			this.groupBox1.Controls.Add(this.dfnKontoVon);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Location = new System.Drawing.Point(13, 140);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(344, 57);
			this.groupBox1.TabIndex = 9;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Einschränkung";
			//
			// dfnKontoBis
			//
			this.dfnKontoBis.Location = new System.Drawing.Point(257, 21);
			this.dfnKontoBis.Name = "dfnKontoBis";
			this.dfnKontoBis.Size = new System.Drawing.Size(78, 22);
			this.dfnKontoBis.TabIndex = 3;
			//
			// dfnKontoVon
			//
			this.dfnKontoVon.Location = new System.Drawing.Point(110, 21);
			this.dfnKontoVon.Name = "dfnKontoVon";
			this.dfnKontoVon.Size = new System.Drawing.Size(78, 22);
			this.dfnKontoVon.TabIndex = 1;
			//
			// label4
			//
			this.label4.Location = new System.Drawing.Point(207, 25);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(45, 17);
			this.label4.TabIndex = 2;
			this.label4.Text = "&bis:";
			//
			// label3
			//
			this.label3.Location = new System.Drawing.Point(10, 25);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(89, 17);
			this.label3.TabIndex = 0;
			this.label3.Text = "Konto &von:";
			//
			// dfnDebitorenUmgestellt
			//
			this.dfnDebitorenUmgestellt.Location = new System.Drawing.Point(126, 207);
			this.dfnDebitorenUmgestellt.Name = "dfnDebitorenUmgestellt";
			this.dfnDebitorenUmgestellt.TabIndex = 5;
			this.dfnDebitorenUmgestellt.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			//
			// label5
			//
			this.label5.Location = new System.Drawing.Point(220, 207);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(138, 14);
			this.label5.TabIndex = 6;
			this.label5.Text = "Debitoren umgestellt";
			//
			// dfnKreditorenUmgestellt
			//
			this.dfnKreditorenUmgestellt.Location = new System.Drawing.Point(126, 228);
			this.dfnKreditorenUmgestellt.Name = "dfnKreditorenUmgestellt";
			this.dfnKreditorenUmgestellt.TabIndex = 7;
			this.dfnKreditorenUmgestellt.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			//
			// label6
			//
			this.label6.Location = new System.Drawing.Point(220, 228);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(138, 14);
			this.label6.TabIndex = 8;
			this.label6.Text = "Kreditoren umgestellt";
			//
			// dlgEuEuroInPeko
			//
			this.ClientSize = new System.Drawing.Size(374, 312);
			this.Name = "dlgEuEuroInPeko";
			this.Text = "Euro in Personenkonten eintragen";
			this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dlgEuEuroInPeko_WindowActions);
			this.frame1.ResumeLayout(false);
			this.frame1.PerformLayout();
			this.ClientArea.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Must run after InitializeComponent, because dfsAktion has to exist before it is aliased.
		/// Renaming it to "mlAktion" changes the Name of the shared control.
		/// </summary>
		private void InitializeComponentEx()
		{
			this.mlAktion = this.dfsAktion;
			this.mlAktion.Name = "mlAktion";
		}
		#endregion Vom Designer generierter Code


		protected override void Dispose(bool disposing)
		{
			// Only the components container is disposed here; the child controls are left to
			// base.Dispose.
			if (disposing) {
				if (components != null)
					components.Dispose();
			}

			/// <summary>
			/// Clear the single instance pointer if necessary.
			/// </summary>
			if (App.Statics.dlgEuEuroInPeko == this)
				App.Statics.dlgEuEuroInPeko = null;

			// Before this call the static instance pointer is cleared, but only if it still refers
			// to this object, so a newer dialog's pointer stays intact.
			base.Dispose(disposing);
		}
	}
}
