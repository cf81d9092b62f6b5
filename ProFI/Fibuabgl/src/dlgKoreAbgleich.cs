/*
 * Rebuilds the cost-accounting period balances in kr_parsaldo for one booking parameter over a
 * range of fiscal years. ModalDialog creates the dialog with the caller's SQL handle and the
 * preselections. On UMSG_Create, the dialog fills the parameter combo from the configured names
 * and fills both year combos from the years found in kr_beleg. The OK click checks the choice,
 * deletes the matching balances and inserts new sums from kr_beleg, then commits or rolls back on
 * that same handle. The public number fields have the names of the statements' placeholders and
 * INTO target, and each is set before its statement runs.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Basis;

namespace Pelsaria.ProFI.Fibuabgl
{
	/// <summary>
	/// Saldenabgleich der Kostenrechnung (action 1211): rebuilds the period balances (kr_parsaldo)
	/// of one booking parameter (c_kotr1..5 of kr_beleg) from the cost postings for the fiscal
	/// years picked, on the caller's handle, and commits.
	/// </summary>
	public class dlgKoreAbgleich : clsGlobalDialog
	{
		/// <summary>
		/// Only the constructor sets this handle. Its commit and rollback in pbOk_OnSAM_Click
		/// therefore act on the caller's handle.
		/// </summary>
		public SalSqlHandle hSql = SalSqlHandle.Null;
		/// <summary>
		/// nVorgabeParam selects the matching slot number 1..5 in cmbBuchParam. A non-empty
		/// sVorgabeJahr is written into both year combos.
		/// </summary>
		public SalNumber nVorgabeParam = 0;
		public SalString sVorgabeJahr = "";
		// bind variables
		public SalNumber nFirmID = 0;
		/// <summary>
		/// These fields carry the same names as the :nParam, :nJahr, :nJahrVon and :nJahrBis
		/// placeholders and the INTO :nJahr target.
		/// </summary>
		public SalNumber nParam = 0;
		public SalNumber nJahr = 0;
		public SalNumber nJahrVon = 0;
		public SalNumber nJahrBis = 0;
		/// <summary>
		/// nFetch receives the status of each FetchNext.
		/// </summary>
		public SalNumber nFetch = 0;
		/// <summary>Parameter number (1..5) of each entry of cmbBuchParam.</summary>
		private List<int> naParam = new List<int>();

		/// <summary>
		/// The arguments are stored before InitializeComponent runs.
		/// </summary>
		public dlgKoreAbgleich(SalSqlHandle hPar_Sql, SalNumber nPar_BuchParam, SalString sPar_GeJahr)
		{
			hSql = hPar_Sql;
			nVorgabeParam = nPar_BuchParam;
			sVorgabeJahr = sPar_GeJahr;
			InitializeComponent();
		}

		/// <summary>
		/// nPar_BuchParam preselects a parameter (0: none), sPar_GeJahr a fiscal year ("": none).
		/// </summary>
		public static SalNumber ModalDialog(Control owner, SalSqlHandle hPar_Sql, SalNumber nPar_BuchParam, SalString sPar_GeJahr)
		{
			// The DialogResult of ShowDialog is cast to SalNumber and returned to the caller.
			return (SalNumber)new dlgKoreAbgleich(hPar_Sql, nPar_BuchParam, sPar_GeJahr).ShowDialog(owner);
		}

		private void dlgKoreAbgleich_WindowActions(object sender, WindowActionsEventArgs e)
		{
			// Only UMSG_Create is handled here; every other action passes through untouched.
			if (e.ActionType == Const.UMSG_Create)
				dlgKoreAbgleich_OnUMSG_Create(sender, e);
		}

		/// <summary>
		/// Fills the configured booking parameters and the fiscal years that have cost postings.
		/// </summary>
		private void dlgKoreAbgleich_OnUMSG_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			dfsAktion.Text = Int.NLSTranslate("Die Periodensalden der Kostenrechnung werden für den gewählten Buchungsparameter und die gewählten Geschäftsjahre aus den Kostenbuchungen neu ermittelt.");
			cmbBuchParam.ClearList();
			naParam.Clear();
			// Slots 1 to 5 are checked, and a slot whose name equals KORE_BuchParam_Leerstring is
			// skipped. Combo index and slot number can therefore differ, and naParam maps one to
			// the other. Example: if only slots 2 and 4 are named, naParam is [2, 4] and combo
			// index 1 means parameter 4.
			for (int i = 1; i <= 5; i++)
				if (General.Var.Statics.gsaKore_BuchParam[i] != Var.Statics.KORE_BuchParam_Leerstring)
				{
					naParam.Add(i);
					SalNumber nX = cmbBuchParam.AddListItem(General.Var.Statics.gsaKore_BuchParam[i]);
					// The first listed slot is selected at once, and a later slot equal to
					// nVorgabeParam replaces that selection. The result is the preset if it is
					// listed, else the first entry.
					if (i == nVorgabeParam || naParam.Count == 1)
						cmbBuchParam.SetListSelectedIndex(nX);
				}
			cmbJahrVon.ClearList();
			cmbJahrBis.ClearList();
			// nFirmID is set before the query because the statement binds :nFirmID.
			nFirmID = Var.Statics.gsFirmRefID.ToNumber();
			using (new SalContext(this))
			{
				// Years arrive in ascending order through INTO :nJahr. Each fetched row overwrites
				// nJahr before both combos receive it as text with no decimals.
				if ((bool)hSql.PrepareAndExecute("SELECT DISTINCT si_jahr FROM kr_beleg WHERE i_firmid = :nFirmID ORDER BY 1 INTO :nJahr"))
					while ((bool)hSql.FetchNext(ref nFetch))
					{
						cmbJahrVon.AddListItem(nJahr.ToString(0));
						cmbJahrBis.AddListItem(nJahr.ToString(0));
					}
			}
			// By default the range spans the whole list, from the first (smallest) year to the
			// last (largest).
			cmbJahrVon.SetListSelectedIndex(0);
			cmbJahrBis.SetListSelectedIndex(cmbJahrBis.GetListItemsCount() - 1);
			// A preset year goes into both ends, so the range covers only that year.
			if (sVorgabeJahr != "")
			{
				cmbJahrVon.Text = sVorgabeJahr;
				cmbJahrBis.Text = sVorgabeJahr;
			}
		}

		private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
				pbOk_OnSAM_Click(sender, e);
		}

		/// <summary>
		/// Deletes the parameter's balances of the years and inserts them again, summed by
		/// parameter value, cost type, year and period from kr_beleg; commits, or rolls back.
		/// </summary>
		private void pbOk_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			int nIndex = (int)cmbBuchParam.GetListSelectedIndex();
			// The index must lie inside naParam, which guards the lookup below, and both years
			// must be chosen. Otherwise a message appears and nothing is changed.
			if (nIndex < 0 || nIndex >= naParam.Count || cmbJahrVon.Text == "" || cmbJahrBis.Text == "")
			{
				Int.MessageCancel(Int.NLSTranslate("Bitte wählen Sie den Buchungsparameter und die Geschäftsjahre."));
				return;
			}
			nParam = naParam[nIndex];
			nJahrVon = ((SalString)cmbJahrVon.Text).ToNumber();
			nJahrBis = ((SalString)cmbJahrBis.Text).ToNumber();
			// An empty or reversed range is refused, but equal years are allowed.
			if (nJahrBis < nJahrVon)
			{
				Int.MessageCancel(Int.NLSTranslate("Das Geschäftsjahr bis liegt vor dem Geschäftsjahr von."));
				return;
			}
			nFirmID = Var.Statics.gsFirmRefID.ToNumber();
			// The column name is built into the SQL text because it cannot be a bind variable.
			// nParam comes only from naParam, so the name is one of c_kotr1 to c_kotr5.
			string sCol = "c_kotr" + nParam.ToString(0);
			bool bOk;
			Sal.WaitCursor(true);
			using (new SalContext(this))
			{
				// The && means the INSERT runs only after the DELETE succeeded. Both statements
				// use the same year range, so exactly the deleted years are refilled. Rows with a
				// NULL parameter column are skipped, and each group of value, cost type, year and
				// period becomes one row with summed amount and quantity.
				bOk = (bool)hSql.PrepareAndExecute("DELETE FROM kr_parsaldo WHERE i_firmid = :nFirmID AND si_param = :nParam AND si_jahr BETWEEN :nJahrVon AND :nJahrBis")
					&& (bool)hSql.PrepareAndExecute("INSERT INTO kr_parsaldo (i_firmid, si_param, c_param_refid, i_koartid, si_jahr, si_periode, dec_betrag, dec_menge)\r\n" +
						"SELECT i_firmid, :nParam, " + sCol + ", i_koartid, si_jahr, si_periode, SUM(dec_betrag), SUM(dec_menge)\r\n" +
						"FROM kr_beleg\r\n" +
						"WHERE i_firmid = :nFirmID AND si_jahr BETWEEN :nJahrVon AND :nJahrBis AND " + sCol + " IS NOT NULL\r\n" +
						"GROUP BY i_firmid, " + sCol + ", i_koartid, si_jahr, si_periode");
			}
			// One commit or rollback covers both statements on the same handle.
			if (bOk)
				Int.GlobalSqlCommit(hSql);
			else
				Int.GlobalSqlRollback(hSql);
			Sal.WaitCursor(false);
			// The message's ##1 to ##3 are filled from one string joined with ~, in order:
			// parameter name, first year, last year.
			if (bOk)
				Int.MessageInfo(Int.NLSStrReplaceX(Int.NLSTranslate("Die Periodensalden für den Buchungsparameter '##1' wurden für die Geschäftsjahre ##2 bis ##3 abgeglichen."),
					(SalString)cmbBuchParam.Text + "~" + nJahrVon.ToString(0) + "~" + nJahrBis.ToString(0)));
		}

		/// <summary>
		/// Besides laying out the controls, this connects pbOk and the dialog's own WindowActions
		/// to the handlers above. Those handlers are how the create and click steps are reached.
		/// </summary>
		private void InitializeComponent()
		{
			groupBox1 = new clsGlobalGroup();
			label1 = new clsGlobalLabel();
			cmbBuchParam = new clsGlobalCombo();
			label2 = new clsGlobalLabel();
			cmbJahrVon = new clsGlobalCombo();
			label3 = new clsGlobalLabel();
			cmbJahrBis = new clsGlobalCombo();
			frame1.SuspendLayout();
			groupBox1.SuspendLayout();
			SuspendLayout();
			frame1.Controls.Add(groupBox1);
			frame1.Size = new System.Drawing.Size(504, 180);
			frame1.Controls.SetChildIndex(groupBox1, 0);
			dfsAktion.Size = new System.Drawing.Size(482, 40);
			pbOk.Location = new System.Drawing.Point(326, 195);
			pbOk.WindowActions += new WindowActionsEventHandler(pbOk_WindowActions);
			pbEsc.Location = new System.Drawing.Point(412, 195);
			ClientArea.Size = new System.Drawing.Size(504, 232);
			groupBox1.Controls.Add(label1);
			groupBox1.Controls.Add(cmbBuchParam);
			groupBox1.Controls.Add(label2);
			groupBox1.Controls.Add(cmbJahrVon);
			groupBox1.Controls.Add(label3);
			groupBox1.Controls.Add(cmbJahrBis);
			groupBox1.Location = new System.Drawing.Point(10, 55);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(480, 110);
			groupBox1.Text = "Auswahl";
			label1.Location = new System.Drawing.Point(13, 26);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(200, 14);
			label1.Text = "&Buchungsparameter:";
			cmbBuchParam.Location = new System.Drawing.Point(260, 22);
			cmbBuchParam.Name = "cmbBuchParam";
			cmbBuchParam.Size = new System.Drawing.Size(205, 22);
			cmbBuchParam.TabIndex = 1;
			label2.Location = new System.Drawing.Point(13, 53);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(200, 14);
			label2.Text = "Geschäftsjahr &von:";
			cmbJahrVon.Location = new System.Drawing.Point(260, 49);
			cmbJahrVon.Name = "cmbJahrVon";
			cmbJahrVon.Size = new System.Drawing.Size(205, 22);
			cmbJahrVon.TabIndex = 2;
			label3.Location = new System.Drawing.Point(13, 80);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(200, 14);
			label3.Text = "Geschäftsjahr &bis:";
			cmbJahrBis.Location = new System.Drawing.Point(260, 76);
			cmbJahrBis.Name = "cmbJahrBis";
			cmbJahrBis.Size = new System.Drawing.Size(205, 22);
			cmbJahrBis.TabIndex = 3;
			ClientSize = new System.Drawing.Size(504, 232);
			Name = "dlgKoreAbgleich";
			Text = "Saldenabgleich Kostenrechnung";
			WindowActions += new WindowActionsEventHandler(dlgKoreAbgleich_WindowActions);
			frame1.ResumeLayout(false);
			groupBox1.ResumeLayout(false);
			ResumeLayout(false);
		}

		protected clsGlobalGroup groupBox1;
		protected clsGlobalLabel label1;
		public clsGlobalCombo cmbBuchParam;
		protected clsGlobalLabel label2;
		public clsGlobalCombo cmbJahrVon;
		protected clsGlobalLabel label3;
		public clsGlobalCombo cmbJahrBis;
	}
}
