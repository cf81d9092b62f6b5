namespace Pelsaria.ProFI.Fibuabgl {
	using Pelsaria.PPJ.Runtime;
	using Pelsaria.PPJ.Runtime.Sql;
	using Pelsaria.PPJ.Runtime.Windows;
	using Pelsaria.ProFI.Basis;
	using System.Windows.Forms;
	using Pelsaria.ProFI.General.Var;
	using Pelsaria.ProFI.General;
	/// <summary>
	/// Summary description for dlgEuEuroRundungsdifferenzen.
	/// </summary>
	public class dlgEuEuroRundungsdifferenzen : Pelsaria.ProFI.Basis.clsGlobalDialog {
		private System.ComponentModel.IContainer components = null;
		protected Pelsaria.ProFI.Basis.clsGlobalGroup groupBox1;
		protected Pelsaria.ProFI.Basis.clsGlobalLabel label1;
		public Pelsaria.ProFI.General.clsFi_dfdDatum dfdDatumVon;
		protected Pelsaria.ProFI.Basis.clsGlobalLabel label2;
		public Pelsaria.ProFI.General.clsFi_dfdDatum dfdDatumBis;
		public SalNumber nBelegRefID = 0;
		public SalNumber nEigBetrag = 0;
		public SalNumber nEigNetto = 0;
		public SalNumber nEigSteuer = 0;
		public SalNumber nEurBetrag = 0;
		public SalNumber nEurNetto = 0;
		public SalNumber nEurSteuer = 0;
		public SalNumber nFreBetrag = 0;
		public SalNumber nFremd = 0;
		public SalNumber nZeilenRefID = 0;
		public SalDateTime dtVorgang = SalDateTime.Null;
		public SalNumber nVorSteuerProzent = 0;
		public SalNumber nVorEigSteuer = 0;
		public SalNumber nVorEurSteuer = 0;
		public SalNumber nVorEurBetrag = 0;
		public SalNumber nAltEurBetrag = 0;
		public SalNumber nAltEurSteuer = 0;
		public SalNumber nIndex = 0;
		public fcFi_ListNum ErrBeleg = new fcFi_ListNum();
		public fcFi_Belegzeile BZ = new fcFi_Belegzeile();
		public SalString sEinschränkung = "";
		public SalDateTime dtVon = SalDateTime.Null;
		public SalDateTime dtBis = SalDateTime.Null;
		public SalNumber nAnzahl = 0;
		public SalNumber nSumEurBetrag = 0;
		public SalSqlHandle hSql_DeleteER = SalSqlHandle.Null;
		public SalSqlHandle hSql_UpdateBZ = SalSqlHandle.Null;
		public SalSqlHandle hSql_SelectBZ = SalSqlHandle.Null;
		public SalSqlHandle hSql_SelectVorBZ = SalSqlHandle.Null;
		public SalSqlHandle hSql_UpdateVorgangDeb = SalSqlHandle.Null;
		public SalSqlHandle hSql_UpdateDeb = SalSqlHandle.Null;
		public SalSqlHandle hSql_SelectVorgangDeb = SalSqlHandle.Null;
		public SalSqlHandle hSql_UpdateVorgangKred = SalSqlHandle.Null;
		public SalSqlHandle hSql_UpdateKred = SalSqlHandle.Null;
		public SalSqlHandle hSql_SelectVorgangKred = SalSqlHandle.Null;
		public SalNumber bSteuerNull = 0;
		public SalNumber bDebitor = 0;
		public SalNumber bKreditor = 0;
		public SalString sKennung = "";
		public dlgEuEuroRundungsdifferenzen() : 
				base() {
			//
			// Required for Windows Form Designer support
			//
			App.Statics.dlgEuEuroRundungsdifferenzen = this;
			InitializeComponent();
		}
		public static SalNumber ModalDialog(System.Windows.Forms.Control owner) {
			dlgEuEuroRundungsdifferenzen dialog = new dlgEuEuroRundungsdifferenzen();
			SalNumber nReturn;
			nReturn = dialog.ShowDialog(owner);
			return nReturn;
		}
		[System.Diagnostics.DebuggerStepThrough]
		public static dlgEuEuroRundungsdifferenzen FromHandle(SalWindowHandle handle) {
			dlgEuEuroRundungsdifferenzen window = (dlgEuEuroRundungsdifferenzen)(SalWindow.FromHandle(handle, typeof(dlgEuEuroRundungsdifferenzen)));
			return window;
		}
		private void dlgEuEuroRundungsdifferenzen_WindowActions(object sender, WindowActionsEventArgs e) {
			switch (e.ActionType) {
				case Const.UMSG_Create:
					dlgEuEuroRundungsdifferenzen_OnUMSG_Create(sender, e);
					break;
				case Const.UMSG_Destroy:
					dlgEuEuroRundungsdifferenzen_OnUMSG_Destroy(sender, e);
					break;
			}
		}
		#region WindowActions for dlgEuEuroRundungsdifferenzen
		private void dlgEuEuroRundungsdifferenzen_OnUMSG_Create(object sender, WindowActionsEventArgs e) {
			e.Handled = true;
			Sal.WaitCursor(true);
			CenterWindow();
			pbEsc.SetDefaultButton();
			dfsAktion.Text = Int.NLSTranslate("Es werden Buchungen, bei denen die Euro-Rundungs-" + "Differenz falsch gebucht wurde, gesucht und korrigiert.\r\n" + "Danach müssen Sie die Periodensalden abgleichen.");
			Int.SqlConnectAndPreserve(ref hSql_DeleteER, Var.Statics.gnDatabaseBrand == 8);
			Int.SqlConnectAndPreserve(ref hSql_UpdateBZ, Var.Statics.gnDatabaseBrand == 8);
			Int.SqlConnectAndPreserve(ref hSql_SelectBZ, Var.Statics.gnDatabaseBrand == 8);
			Int.SqlConnectAndPreserve(ref hSql_SelectVorBZ, Var.Statics.gnDatabaseBrand == 8);
			Int.SqlConnectAndPreserve(ref hSql_UpdateVorgangDeb, Var.Statics.gnDatabaseBrand == 8);
			Int.SqlConnectAndPreserve(ref hSql_UpdateDeb, Var.Statics.gnDatabaseBrand == 8);
			Int.SqlConnectAndPreserve(ref hSql_SelectVorgangDeb, Var.Statics.gnDatabaseBrand == 8);
			Int.SqlConnectAndPreserve(ref hSql_UpdateVorgangKred, Var.Statics.gnDatabaseBrand == 8);
			Int.SqlConnectAndPreserve(ref hSql_UpdateKred, Var.Statics.gnDatabaseBrand == 8);
			Int.SqlConnectAndPreserve(ref hSql_SelectVorgangKred, Var.Statics.gnDatabaseBrand == 8);
			dfdDatumVon.SetFocus();
		}
		private void dlgEuEuroRundungsdifferenzen_OnUMSG_Destroy(object sender, WindowActionsEventArgs e) {
			e.Handled = true;
			hSql_DeleteER.Disconnect();
			hSql_UpdateBZ.Disconnect();
			hSql_SelectBZ.Disconnect();
			hSql_SelectVorBZ.Disconnect();
			hSql_UpdateVorgangDeb.Disconnect();
			hSql_UpdateDeb.Disconnect();
			hSql_SelectVorgangDeb.Disconnect();
			hSql_UpdateVorgangKred.Disconnect();
			hSql_UpdateKred.Disconnect();
			hSql_SelectVorgangKred.Disconnect();
			Sal.WaitCursor(false);
		}
		#endregion
		private void dfdDatumVon_WindowActions(object sender, WindowActionsEventArgs e) {
			switch (e.ActionType) {
				case Sys.SAM_Validate:
					dfdDatumVon_OnSAM_Validate(sender, e);
					break;
			}
		}
		#region WindowActions for dfdDatumVon
		private void dfdDatumVon_OnSAM_Validate(object sender, WindowActionsEventArgs e) {
			e.Handled = true;
			if (Sal.SendClassMessage(Sys.SAM_Validate, 0, 0) == 1) {
				if (dfdDatumVon.DateTime > dfdDatumBis.DateTime && dfdDatumBis.DateTime) {
					dfdDatumBis.DateTime = dfdDatumVon.DateTime;
				}
			}
			else {
				dfdDatumVon.SetFocus();
			}
		}
		#endregion
		private void dfdDatumBis_WindowActions(object sender, WindowActionsEventArgs e) {
			switch (e.ActionType) {
				case Sys.SAM_Validate:
					dfdDatumBis_OnSAM_Validate(sender, e);
					break;
			}
		}
		#region WindowActions for dfdDatumBis
		private void dfdDatumBis_OnSAM_Validate(object sender, WindowActionsEventArgs e) {
			e.Handled = true;
			if (Sal.SendClassMessage(Sys.SAM_Validate, 0, 0) == 1) {
				if (dfdDatumBis.DateTime < dfdDatumVon.DateTime && dfdDatumVon.DateTime) {
					dfdDatumVon.DateTime = dfdDatumBis.DateTime;
				}
			}
			else {
				dfdDatumBis.SetFocus();
			}
		}
		#endregion
		private void pbOk_WindowActions(object sender, WindowActionsEventArgs e) {
			switch (e.ActionType) {
				case Sys.SAM_Click:
					pbOk_OnSAM_Click(sender, e);
					// Escape and the cursor come back however the run ends, a failed step included.
					pbEsc.EnableWindow();
					Sal.WaitCursor(false);
					break;
			}
		}
		#region WindowActions for pbOk
		private void pbOk_OnSAM_Click(object sender, WindowActionsEventArgs e) {
			e.Handled = true;
			if (!(Int.__SingleUser(Var.Statics.ghSqlGlobal, "Euro"))) {
				General.Int.FiBeep(Int.NLSTranslate("Eine Aktion kann nur erfolgen, wenn im gleichen " + "Mandanten keine anderen Benutzer angemeldet " + "sind und außer dem Abgleich kein anderes Modul " + "geöffnet ist."));
				e.Return = false;
				return;
			}
			if (!(General.Int.FiFrage(Int.NLSTranslate("Möchten Sie die Euro-Differenz-" + "Buchungen kontrollieren?")))) {
				e.Return = false;
				return;
			}
			Sal.WaitCursor(true);
			pbEsc.DisableWindow();
			// clear
			sEinschränkung = "";
			if (dfdDatumVon.DateTime && 
					dfdDatumBis.DateTime) {
				if (dfdDatumVon.DateTime > dfdDatumBis.DateTime) {
					dfdDatumBis.DateTime = dfdDatumVon.DateTime;
				}
			}
			sEinschränkung = "";
			dtVon = Var.Statics.FIEU_dtEuroStart;
			dtBis = SalDateTime.Null;
			if (dfdDatumVon.DateTime > Var.Statics.FIEU_dtEuroStart) {
				dtVon = dfdDatumVon.DateTime;
			}
			if (dfdDatumBis.DateTime) {
				if (dfdDatumBis.DateTime > dtVon || dfdDatumBis.DateTime == dtVon) {
					dtBis = dfdDatumBis.DateTime;
				}
			}
			if (dtBis) {
				if (dtBis == dtVon) {
					sEinschränkung = " AND d_beleg = " + Int.SqlFormatDate(dtVon) + " ";
				}
				else {
					sEinschränkung = " AND d_beleg BETWEEN " + Int.SqlFormatDate(dtVon) + " "
						+ "AND  " + Int.SqlFormatDate(dtBis) + " ";
				}
			}
			else {
				sEinschränkung = " AND d_beleg > " + Int.SqlFormatDate(dtVon - 1) + " ";
			}
			sEinschränkung = sEinschränkung + (" AND si_jahr > " + Int.SqlFormatNumber(Int.GlobalErmJahr(Var.Statics.gdtFirmaLetzterAbschluß), 0) + " ");
			// clear
			ErrBeleg.Clear();
			General.Var.Statics.FiHinweis.Oben(Int.NLSTranslate("Euro-Differenz-Buchungen Teil 1"));
			General.Var.Statics.FiHinweis.Text("");
			General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate("initialisieren"));
			Var.Statics.gsSqlString = " SELECT i_beleg_refid, i_zeilen_refid, dec_betrag, dec_steuerbetrag\r\n" + "\t\tINTO\t:nBelegRefID, :nZeilenRefID, :nEigBetrag, :nEigSteuer\r\n" + "\t\tFROM\tfibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + " " + sEinschränkung + "\r\n" + "\t\tAND\t( eur_betrag > " + Int.SqlFormatNumber(0.05, 2) + "  OR eur_betrag < " + Int.SqlFormatNumber(-0.05, 2) + " )\r\n" + "\t\tAND\tc_kennung = " + Int.SqlFormatNullString("ER");
			if (!Var.Statics.ghSqlFind.PrepareAndExecute(Var.Statics.gsSqlString)) {
				e.Return = false;
				return;
			}
			while (Var.Statics.ghSqlFind.FetchNext(ref Var.Statics.gnSqlFetch)) {
				General.Var.Statics.FiHinweis.Text(Int.SqlFormatNumber(nBelegRefID, 0));
				ErrBeleg.Add(nBelegRefID);
			}
			if (ErrBeleg.ItemCount()) {
				General.Var.Statics.FiHinweis.Text("");
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate("Vorbereitung"));
				Var.Statics.gsSqlString = "\tDELETE FROM fibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID\r\n" + "\t\tAND\tc_kennung = " + Int.SqlFormatNullString("ER");
				if (!hSql_DeleteER.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				Var.Statics.gsSqlString = " UPDATE\tfibu_belegzeile\r\n" + "\t\tSET \teur_betrag = :nEurBetrag,\r\n" + "\t\t\teur_steuerbetrag = :nEurSteuer\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID\r\n" + "\t\tAND\ti_zeilen_refid = :nZeilenRefID ";
				if (!hSql_UpdateBZ.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				Var.Statics.gsSqlString = " SELECT i_beleg_refid, i_zeilen_refid, dec_betrag\r\n" + "\t\tINTO\t:nBelegRefID, :nZeilenRefID, :nEigBetrag\r\n" + "\t\tFROM\tfibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID\r\n" + "\t\tAND\t( eur_betrag = 0 Or eur_betrag IS NULL )\r\n" + "\t\tAND\tc_kennung = " + Int.SqlFormatNullString("ST");
				if (!hSql_SelectBZ.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				Var.Statics.gsSqlString = " SELECT dec_steuer, dec_steuerbetrag, eur_steuerbetrag, eur_betrag\r\n" + "\t\tINTO\t:nVorSteuerProzent, :nVorEigSteuer, :nVorEurSteuer, :nVorEurBetrag\r\n" + "\t\tFROM\tfibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID\r\n" + "\t\tAND\ti_zeilen_refid = :nZeilenRefID - 1 ";
				if (!hSql_SelectVorBZ.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				Var.Statics.gsSqlString = " UPDATE op_vorgang_deb\r\n" + "\t\tSET \teur_nettobetrag = :nEurNetto,\r\n" + "\t\t\teur_steuerbetrag = :nEurSteuer\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tdt_datum = :dtVorgang\r\n" + "\t\tAND\tdec_nettobetrag = :nEigNetto\r\n" + "\t\tAND\tdec_steuerbetrag = :nEigSteuer";
				if (!hSql_UpdateVorgangDeb.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				Var.Statics.gsSqlString = " SELECT dec_nettobetrag, dec_steuerbetrag, dec_fremdbetrag, dt_datum\r\n" + "\t\tINTO\t:nEigNetto, :nEigSteuer, :nFreBetrag, :dtVorgang\r\n" + "\t\tFROM\top_vorgang_deb\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tc_vorgang = " + Int.SqlFormatNullString("P");
				if (!hSql_SelectVorgangDeb.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				Var.Statics.gsSqlString = " UPDATE op_vorgang_kred\r\n" + "\t\tSET \teur_nettobetrag = :nEurNetto,\r\n" + "\t\t\teur_steuerbetrag = :nEurSteuer\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tdt_datum = :dtVorgang\r\n" + "\t\tAND\tdec_nettobetrag = :nEigNetto\r\n" + "\t\tAND\tdec_steuerbetrag = :nEigSteuer";
				if (!hSql_UpdateVorgangKred.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				Var.Statics.gsSqlString = " SELECT dec_nettobetrag, dec_steuerbetrag, dec_fremdbetrag, dt_datum\r\n" + "\t\tINTO\t:nEigNetto, :nEigSteuer, :nFreBetrag, :dtVorgang\r\n" + "\t\tFROM\top_vorgang_kred\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tc_vorgang = " + Int.SqlFormatNullString("P");
				if (!hSql_SelectVorgangKred.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				General.Var.Statics.FiHinweis.Text("");
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate("Beleg kontrollieren"));
				for (nIndex = 0; nIndex < ErrBeleg.ItemCount(); nIndex = nIndex + 1) {
					nBelegRefID = ErrBeleg.Item(nIndex);
					General.Var.Statics.FiHinweis.Text(Int.SqlFormatNumber(nBelegRefID, 0));
					bSteuerNull = 0;
					if (!hSql_SelectBZ.Execute()) {
						e.Return = false;
						return;
					}
					while (hSql_SelectBZ.FetchNext(ref Var.Statics.gnSqlFetch)) {
						if (!Int.EuroEigenBetrag(Var.Statics.gsFirmaWährung, Var.Statics.FIEU_dtEuroStart, 0, 0, ref nFreBetrag, nEigBetrag, ref nEurBetrag)) {
							nEurBetrag = 0;
						}
						nEurBetrag = nEurBetrag + 0;
						nEurSteuer = 0;
						if (hSql_SelectVorBZ.Execute() && hSql_SelectVorBZ.FetchNext(ref Var.Statics.gnSqlFetch) && nVorEigSteuer == nEigBetrag && !nVorEurSteuer && nVorSteuerProzent && nVorEurBetrag) {
							nVorEurSteuer = Int.__EuroRunde(nVorEurBetrag * nVorSteuerProzent / 100);
						}
						if (!hSql_UpdateBZ.Execute()) {
							e.Return = false;
							return;
						}
						bSteuerNull = 1;
					}
					if (bSteuerNull == 1) {
						if (!hSql_DeleteER.Execute()) {
							e.Return = false;
							return;
						}
						if (!hSql_SelectVorgangDeb.Execute()) {
							e.Return = false;
							return;
						}
						while (hSql_SelectVorgangDeb.FetchNext(ref Var.Statics.gnSqlFetch)) {
							if (!Int.EuroEigenBetrag(Var.Statics.gsFirmaWährung, Var.Statics.FIEU_dtEuroStart, 0, 0, ref nFreBetrag, nEigNetto, ref nEurNetto)) {
								nEurNetto = 0;
							}
							nEurNetto = nEurNetto + 0;
							if (!Int.EuroEigenBetrag(Var.Statics.gsFirmaWährung, Var.Statics.FIEU_dtEuroStart, 0, 0, ref nFreBetrag, nEigSteuer, ref nEurSteuer)) {
								nEurSteuer = 0;
							}
							nEurSteuer = nEurSteuer + 0;
							if (!hSql_UpdateVorgangDeb.Execute()) {
								e.Return = false;
								return;
							}
						}
						if (!hSql_SelectVorgangKred.Execute()) {
							e.Return = false;
							return;
						}
						while (hSql_SelectVorgangKred.FetchNext(ref Var.Statics.gnSqlFetch)) {
							if (!Int.EuroEigenBetrag(Var.Statics.gsFirmaWährung, Var.Statics.FIEU_dtEuroStart, 0, 0, ref nFreBetrag, nEigNetto, ref nEurNetto)) {
								nEurNetto = 0;
							}
							nEurNetto = nEurNetto + 0;
							if (!Int.EuroEigenBetrag(Var.Statics.gsFirmaWährung, Var.Statics.FIEU_dtEuroStart, 0, 0, ref nFreBetrag, nEigSteuer, ref nEurSteuer)) {
								nEurSteuer = 0;
							}
							nEurSteuer = nEurSteuer + 0;
							if (!hSql_UpdateVorgangKred.Execute()) {
								e.Return = false;
								return;
							}
						}
						if (BZ.KorrEuroDifferenz(Var.Statics.ghSqlGlobal, nBelegRefID)) {
							Int.GlobalSqlCommit(Var.Statics.ghSqlGlobal);
						}
					}
				}
			}
			ErrBeleg.Clear();
			General.Var.Statics.FiHinweis.Oben(Int.NLSTranslate("Euro-Differenz-Buchungen Teil 2"));
			General.Var.Statics.FiHinweis.Text("");
			General.Var.Statics.FiHinweis.Unten("initialisieren");
			Var.Statics.gsSqlString = " SELECT i_beleg_refid\r\n" + "\t\tINTO\t:nBelegRefID\r\n" + "\t\tFROM\tfibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + " " + sEinschränkung + "\r\n" + "\t\tAND\t( eur_betrag > " + Int.SqlFormatNumber(0.05, 2) + "  OR eur_betrag < " + Int.SqlFormatNumber(-0.05, 2) + " )\r\n" + "\t\tAND\tc_kennung = " + Int.SqlFormatNullString("ER");
			if (!Var.Statics.ghSqlFind.PrepareAndExecute(Var.Statics.gsSqlString)) {
				e.Return = false;
				return;
			}
			while (Var.Statics.ghSqlFind.FetchNext(ref Var.Statics.gnSqlFetch)) {
				General.Var.Statics.FiHinweis.Text(Int.SqlFormatNumber(nBelegRefID, 0));
				ErrBeleg.Add(nBelegRefID);
			}
			if (ErrBeleg.ItemCount()) {
				General.Var.Statics.FiHinweis.Text("");
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate("Vorbereitung"));
				Var.Statics.gsSqlString = "\tDELETE FROM fibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID\r\n" + "\t\tAND\tc_kennung = " + Int.SqlFormatNullString("ER");
				if (!hSql_DeleteER.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				Var.Statics.gsSqlString = " UPDATE\tfibu_belegzeile\r\n" + "\t\tSET \teur_betrag = :nEurBetrag,\r\n" + "\t\t\teur_steuerbetrag = :nEurSteuer\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID\r\n" + "\t\tAND\ti_zeilen_refid = :nZeilenRefID ";
				if (!hSql_UpdateBZ.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				Var.Statics.gsSqlString = " SELECT i_beleg_refid, i_zeilen_refid, dec_betrag, c_kennung, eur_betrag\r\n" + "\t\tINTO\t:nBelegRefID, :nZeilenRefID, :nEigBetrag, :sKennung, :nAltEurBetrag\r\n" + "\t\tFROM\tfibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID\r\n" + "\t\tAND\tc_kennung IN ( " + Int.SqlFormatNullString("DB") + ", " + Int.SqlFormatNullString("DE") + ", " + Int.SqlFormatNullString("KE") + " )";
				if (!hSql_SelectBZ.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				Var.Statics.gsSqlString = " UPDATE op_debitor\r\n" + "\t\tSET \teur_bruttobetrag = :nSumEurBetrag\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID ";
				if (!hSql_UpdateDeb.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				Var.Statics.gsSqlString = " UPDATE op_vorgang_deb\r\n" + "\t\tSET \teur_nettobetrag = :nEurNetto,\r\n" + "\t\t\teur_steuerbetrag = :nEurSteuer\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tdt_datum = :dtVorgang\r\n" + "\t\tAND\tdec_nettobetrag = :nEigNetto\r\n" + "\t\tAND\tdec_steuerbetrag = :nEigSteuer";
				if (!hSql_UpdateVorgangDeb.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				Var.Statics.gsSqlString = " SELECT dec_nettobetrag, dec_steuerbetrag, dec_fremdbetrag, dt_datum\r\n" + "\t\tINTO\t:nEigNetto, :nEigSteuer, :nFreBetrag, :dtVorgang\r\n" + "\t\tFROM\top_vorgang_deb\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tc_vorgang = " + Int.SqlFormatNullString("P");
				if (!hSql_SelectVorgangDeb.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				Var.Statics.gsSqlString = " UPDATE op_kreditor\r\n" + "\t\tSET \teur_bruttobetrag = :nSumEurBetrag\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID ";
				if (!hSql_UpdateKred.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				Var.Statics.gsSqlString = " UPDATE op_vorgang_kred\r\n" + "\t\tSET \teur_nettobetrag = :nEurNetto,\r\n" + "\t\t\teur_steuerbetrag = :nEurSteuer\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tdt_datum = :dtVorgang\r\n" + "\t\tAND\tdec_nettobetrag = :nEigNetto\r\n" + "\t\tAND\tdec_steuerbetrag = :nEigSteuer";
				if (!hSql_UpdateVorgangKred.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				Var.Statics.gsSqlString = " SELECT dec_nettobetrag, dec_steuerbetrag, dec_fremdbetrag, dt_datum\r\n" + "\t\tINTO\t:nEigNetto, :nEigSteuer, :nFreBetrag, :dtVorgang\r\n" + "\t\tFROM\top_vorgang_kred\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tc_vorgang = " + Int.SqlFormatNullString("P");
				if (!hSql_SelectVorgangKred.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				General.Var.Statics.FiHinweis.Text("");
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate("Belege kontrollieren"));
				for (nIndex = 0; nIndex < ErrBeleg.ItemCount(); nIndex = nIndex + 1) {
					nBelegRefID = ErrBeleg.Item(nIndex);
					General.Var.Statics.FiHinweis.Text(Int.SqlFormatNumber(nBelegRefID, 0));
					bKreditor = 0;
					bDebitor = 0;
					if (!hSql_SelectBZ.Execute()) {
						e.Return = false;
						return;
					}
					while (hSql_SelectBZ.FetchNext(ref Var.Statics.gnSqlFetch)) {
						if (!Int.EuroEigenBetrag(Var.Statics.gsFirmaWährung, Var.Statics.FIEU_dtEuroStart, 0, 0, ref nFreBetrag, nEigBetrag, ref nEurBetrag)) {
							nEurBetrag = 0;
						}
						nEurBetrag = nEurBetrag + 0;
						nEurSteuer = 0;
						if (nEurBetrag != nAltEurBetrag) {
							if (!hSql_UpdateBZ.Execute()) {
								e.Return = false;
								return;
							}
							if (sKennung == "DE") {
								bDebitor = 1;
							}
							else if (sKennung == "KE") {
								bKreditor = 1;
							}
						}
					}
					if (bDebitor || bKreditor) {
						if (!hSql_DeleteER.Execute()) {
							e.Return = false;
							return;
						}
					}
					if (bDebitor) {
						nSumEurBetrag = 0;
						if (!hSql_SelectVorgangDeb.Execute()) {
							e.Return = false;
							return;
						}
						while (hSql_SelectVorgangDeb.FetchNext(ref Var.Statics.gnSqlFetch)) {
							if (!Int.EuroEigenBetrag(Var.Statics.gsFirmaWährung, Var.Statics.FIEU_dtEuroStart, 0, 0, ref nFreBetrag, nEigNetto, ref nEurNetto)) {
								nEurNetto = 0;
							}
							nEurNetto = nEurNetto + 0;
							if (!Int.EuroEigenBetrag(Var.Statics.gsFirmaWährung, Var.Statics.FIEU_dtEuroStart, 0, 0, ref nFreBetrag, nEigSteuer, ref nEurSteuer)) {
								nEurSteuer = 0;
							}
							nEurSteuer = nEurSteuer + 0;
							if (!hSql_UpdateVorgangDeb.Execute()) {
								e.Return = false;
								return;
							}
							nSumEurBetrag = nSumEurBetrag + nEurNetto + nEurSteuer;
						}
						if (nSumEurBetrag) {
							if (!hSql_UpdateDeb.Execute()) {
								e.Return = false;
								return;
							}
						}
					}
					if (bKreditor) {
						nSumEurBetrag = 0;
						if (!hSql_SelectVorgangKred.Execute()) {
							e.Return = false;
							return;
						}
						while (hSql_SelectVorgangKred.FetchNext(ref Var.Statics.gnSqlFetch)) {
							if (!Int.EuroEigenBetrag(Var.Statics.gsFirmaWährung, Var.Statics.FIEU_dtEuroStart, 0, 0, ref nFreBetrag, nEigNetto, ref nEurNetto)) {
								nEurNetto = 0;
							}
							nEurNetto = nEurNetto + 0;
							if (!Int.EuroEigenBetrag(Var.Statics.gsFirmaWährung, Var.Statics.FIEU_dtEuroStart, 0, 0, ref nFreBetrag, nEigSteuer, ref nEurSteuer)) {
								nEurSteuer = 0;
							}
							nEurSteuer = nEurSteuer + 0;
							if (!hSql_UpdateVorgangKred.Execute()) {
								e.Return = false;
								return;
							}
							nSumEurBetrag = nSumEurBetrag + nEurNetto + nEurSteuer;
						}
						if (nSumEurBetrag) {
							if (!hSql_UpdateKred.Execute()) {
								e.Return = false;
								return;
							}
						}
					}
					if (bDebitor || bKreditor) {
						if (BZ.KorrEuroDifferenz(Var.Statics.ghSqlGlobal, nBelegRefID)) {
							Int.GlobalSqlCommit(Var.Statics.ghSqlGlobal);
						}
					}
				}
			}
			ErrBeleg.Clear();
			General.Var.Statics.FiHinweis.Oben(Int.NLSTranslate("Euro-Differenz-Buchungen Teil 3"));
			General.Var.Statics.FiHinweis.Text("");
			General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate("initialisieren"));
			Var.Statics.gsSqlString = " SELECT i_beleg_refid\r\n" + "\t\tINTO\t:nBelegRefID\r\n" + "\t\tFROM\tfibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + " " + sEinschränkung + "\r\n" + "\t\tAND\t( eur_betrag > " + Int.SqlFormatNumber(0.05, 2) + "  OR eur_betrag < " + Int.SqlFormatNumber(-0.05, 2) + " )\r\n" + "\t\tAND\tc_kennung = " + Int.SqlFormatNullString("ER");
			if (!Var.Statics.ghSqlFind.PrepareAndExecute(Var.Statics.gsSqlString)) {
				e.Return = false;
				return;
			}
			while (Var.Statics.ghSqlFind.FetchNext(ref Var.Statics.gnSqlFetch)) {
				General.Var.Statics.FiHinweis.Text(Int.SqlFormatNumber(nBelegRefID, 0));
				ErrBeleg.Add(nBelegRefID);
			}
			if (ErrBeleg.ItemCount()) {
				General.Var.Statics.FiHinweis.Text("");
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate("Vorbereitung"));
				Var.Statics.gsSqlString = "\tDELETE FROM fibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID\r\n" + "\t\tAND\tc_kennung = " + Int.SqlFormatNullString("ER");
				if (!hSql_DeleteER.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				Var.Statics.gsSqlString = " UPDATE\tfibu_belegzeile\r\n" + "\t\tSET \teur_betrag = :nEurBetrag,\r\n" + "\t\t\teur_steuerbetrag = :nEurSteuer\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID\r\n" + "\t\tAND\ti_zeilen_refid = :nZeilenRefID ";
				if (!hSql_UpdateBZ.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				Var.Statics.gsSqlString = " SELECT i_beleg_refid, i_zeilen_refid, dec_betrag, dec_steuerbetrag, c_kennung, eur_betrag,  eur_steuerbetrag\r\n" + "\t\tINTO\t:nBelegRefID, :nZeilenRefID, :nEigBetrag, :nEigSteuer, :sKennung, :nAltEurBetrag, :nAltEurSteuer\r\n" + "\t\tFROM\tfibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID ";
				if (!hSql_SelectBZ.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				Var.Statics.gsSqlString = " UPDATE op_debitor\r\n" + "\t\tSET \teur_bruttobetrag = :nSumEurBetrag\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID ";
				if (!hSql_UpdateDeb.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				Var.Statics.gsSqlString = " UPDATE op_vorgang_deb\r\n" + "\t\tSET \teur_nettobetrag = :nEurNetto,\r\n" + "\t\t\teur_steuerbetrag = :nEurSteuer\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tdt_datum = :dtVorgang\r\n" + "\t\tAND\tdec_nettobetrag = :nEigNetto\r\n" + "\t\tAND\tdec_steuerbetrag = :nEigSteuer";
				if (!hSql_UpdateVorgangDeb.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				Var.Statics.gsSqlString = " SELECT dec_nettobetrag, dec_steuerbetrag, dec_fremdbetrag, dt_datum\r\n" + "\t\tINTO\t:nEigNetto, :nEigSteuer, :nFreBetrag, :dtVorgang\r\n" + "\t\tFROM\top_vorgang_deb\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tc_vorgang = " + Int.SqlFormatNullString("P");
				if (!hSql_SelectVorgangDeb.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				Var.Statics.gsSqlString = " UPDATE op_kreditor\r\n" + "\t\tSET \teur_bruttobetrag = :nSumEurBetrag\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID ";
				if (!hSql_UpdateKred.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				Var.Statics.gsSqlString = " UPDATE op_vorgang_kred\r\n" + "\t\tSET \teur_nettobetrag = :nEurNetto,\r\n" + "\t\t\teur_steuerbetrag = :nEurSteuer\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tdt_datum = :dtVorgang\r\n" + "\t\tAND\tdec_nettobetrag = :nEigNetto\r\n" + "\t\tAND\tdec_steuerbetrag = :nEigSteuer";
				if (!hSql_UpdateVorgangKred.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				Var.Statics.gsSqlString = " SELECT dec_nettobetrag, dec_steuerbetrag, dec_fremdbetrag, dt_datum\r\n" + "\t\tINTO\t:nEigNetto, :nEigSteuer, :nFreBetrag, :dtVorgang\r\n" + "\t\tFROM\top_vorgang_kred\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tc_vorgang = " + Int.SqlFormatNullString("P");
				if (!hSql_SelectVorgangKred.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				General.Var.Statics.FiHinweis.Text("");
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate("Belege kontrollieren"));
				for (nIndex = 0; nIndex < ErrBeleg.ItemCount(); nIndex = nIndex + 1) {
					nBelegRefID = ErrBeleg.Item(nIndex);
					General.Var.Statics.FiHinweis.Text(Int.SqlFormatNumber(nBelegRefID, 0));
					bKreditor = 0;
					bDebitor = 0;
					if (!hSql_SelectBZ.Execute()) {
						e.Return = false;
						return;
					}
					while (hSql_SelectBZ.FetchNext(ref Var.Statics.gnSqlFetch)) {
						if (!Int.EuroEigenBetrag(Var.Statics.gsFirmaWährung, Var.Statics.FIEU_dtEuroStart, 0, 0, ref nFreBetrag, nEigBetrag, ref nEurBetrag)) {
							nEurBetrag = 0;
						}
						nEurBetrag = nEurBetrag + 0;
						if (!Int.EuroEigenBetrag(Var.Statics.gsFirmaWährung, Var.Statics.FIEU_dtEuroStart, 0, 0, ref nFreBetrag, nEigSteuer, ref nEurSteuer)) {
							nEurSteuer = 0;
						}
						nEurSteuer = nEurSteuer + 0;
						if (nEurBetrag != nAltEurBetrag) {
							if (!hSql_UpdateBZ.Execute()) {
								e.Return = false;
								return;
							}
							if (sKennung == "DE") {
								bDebitor = 1;
							}
							else if (sKennung == "KE") {
								bKreditor = 1;
							}
						}
					}
					if (!hSql_DeleteER.Execute()) {
						e.Return = false;
						return;
					}
					if (bDebitor) {
						nSumEurBetrag = 0;
						if (!hSql_SelectVorgangDeb.Execute()) {
							e.Return = false;
							return;
						}
						while (hSql_SelectVorgangDeb.FetchNext(ref Var.Statics.gnSqlFetch)) {
							if (!Int.EuroEigenBetrag(Var.Statics.gsFirmaWährung, Var.Statics.FIEU_dtEuroStart, 0, 0, ref nFreBetrag, nEigNetto, ref nEurNetto)) {
								nEurNetto = 0;
							}
							nEurNetto = nEurNetto + 0;
							if (!Int.EuroEigenBetrag(Var.Statics.gsFirmaWährung, Var.Statics.FIEU_dtEuroStart, 0, 0, ref nFreBetrag, nEigSteuer, ref nEurSteuer)) {
								nEurSteuer = 0;
							}
							nEurSteuer = nEurSteuer + 0;
							if (!hSql_UpdateVorgangDeb.Execute()) {
								e.Return = false;
								return;
							}
							nSumEurBetrag = nSumEurBetrag + nEurNetto + nEurSteuer;
						}
						if (nSumEurBetrag) {
							if (!hSql_UpdateDeb.Execute()) {
								e.Return = false;
								return;
							}
						}
					}
					if (bKreditor) {
						nSumEurBetrag = 0;
						if (!hSql_SelectVorgangKred.Execute()) {
							e.Return = false;
							return;
						}
						while (hSql_SelectVorgangKred.FetchNext(ref Var.Statics.gnSqlFetch)) {
							if (!Int.EuroEigenBetrag(Var.Statics.gsFirmaWährung, Var.Statics.FIEU_dtEuroStart, 0, 0, ref nFreBetrag, nEigNetto, ref nEurNetto)) {
								nEurNetto = 0;
							}
							nEurNetto = nEurNetto + 0;
							if (!Int.EuroEigenBetrag(Var.Statics.gsFirmaWährung, Var.Statics.FIEU_dtEuroStart, 0, 0, ref nFreBetrag, nEigSteuer, ref nEurSteuer)) {
								nEurSteuer = 0;
							}
							nEurSteuer = nEurSteuer + 0;
							if (!hSql_UpdateVorgangKred.Execute()) {
								e.Return = false;
								return;
							}
							nSumEurBetrag = nSumEurBetrag + nEurNetto + nEurSteuer;
						}
						if (nSumEurBetrag) {
							if (!hSql_UpdateKred.Execute()) {
								e.Return = false;
								return;
							}
						}
					}
					if (BZ.KorrEuroDifferenz(Var.Statics.ghSqlGlobal, nBelegRefID)) {
						Int.GlobalSqlCommit(Var.Statics.ghSqlGlobal);
					}
				}
			}
			ErrBeleg.Clear();
			General.Var.Statics.FiHinweis.Oben(Int.NLSTranslate("Euro-Differenz-Buchungen Teil 4"));
			General.Var.Statics.FiHinweis.Text("");
			General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate("initialisieren"));
			Var.Statics.gsSqlString = " SELECT i_beleg_refid\r\n" + "\t\tINTO\t:nBelegRefID\r\n" + "\t\tFROM\tfibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + " " + sEinschränkung + "\r\n" + "\t\tAND\teur_betrag != 0 AND dec_betrag != 0\r\n" + "\t\tAND\tc_kennung = " + Int.SqlFormatNullString("ER");
			if (!Var.Statics.ghSqlFind.PrepareAndExecute(Var.Statics.gsSqlString)) {
				e.Return = false;
				return;
			}
			while (Var.Statics.ghSqlFind.FetchNext(ref Var.Statics.gnSqlFetch)) {
				General.Var.Statics.FiHinweis.Text(Int.SqlFormatNumber(nBelegRefID, 0));
				ErrBeleg.Add(nBelegRefID);
			}
			if (ErrBeleg.ItemCount()) {
				General.Var.Statics.FiHinweis.Text("");
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate("Vorbereitung"));
				Var.Statics.gsSqlString = "\tDELETE FROM fibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID\r\n" + "\t\tAND\tc_kennung = " + Int.SqlFormatNullString("ER");
				if (!hSql_DeleteER.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				General.Var.Statics.FiHinweis.Text("");
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate("Belege kontrollieren"));
				for (nIndex = 0; nIndex < ErrBeleg.ItemCount(); nIndex = nIndex + 1) {
					nBelegRefID = ErrBeleg.Item(nIndex);
					General.Var.Statics.FiHinweis.Text(Int.SqlFormatNumber(nBelegRefID, 0));
					if (!hSql_DeleteER.Execute()) {
						e.Return = false;
						return;
					}
					if (BZ.KorrEuroDifferenz(Var.Statics.ghSqlGlobal, nBelegRefID)) {
						Int.GlobalSqlCommit(Var.Statics.ghSqlGlobal);
					}
					if (BZ.KorrEigenDifferenz(Var.Statics.ghSqlGlobal, nBelegRefID)) {
						Int.GlobalSqlCommit(Var.Statics.ghSqlGlobal);
					}
				}
			}
			ErrBeleg.Clear();
			General.Var.Statics.FiHinweis.Oben(Int.NLSTranslate("Euro-Differenz-Buchungen Teil 5"));
			General.Var.Statics.FiHinweis.Text("");
			General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate("initialisieren"));
			Var.Statics.gsSqlString = " SELECT i_beleg_refid\r\n" + "\t\tINTO\t:nBelegRefID\r\n" + "\t\tFROM\tfibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + " " + sEinschränkung + "\r\n" + "\t\tAND\teur_betrag = 0 AND dec_betrag = 0\r\n" + "\t\tAND\tc_kennung = " + Int.SqlFormatNullString("ER");
			if (!Var.Statics.ghSqlFind.PrepareAndExecute(Var.Statics.gsSqlString)) {
				e.Return = false;
				return;
			}
			while (Var.Statics.ghSqlFind.FetchNext(ref Var.Statics.gnSqlFetch)) {
				General.Var.Statics.FiHinweis.Text(Int.SqlFormatNumber(nBelegRefID, 0));
				ErrBeleg.Add(nBelegRefID);
			}
			if (ErrBeleg.ItemCount()) {
				General.Var.Statics.FiHinweis.Text("");
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate("Vorbereitung"));
				Var.Statics.gsSqlString = "\tDELETE FROM fibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID\r\n" + "\t\tAND\tc_kennung = " + Int.SqlFormatNullString("ER");
				if (!hSql_DeleteER.Prepare(Var.Statics.gsSqlString)) {
					e.Return = false;
					return;
				}
				General.Var.Statics.FiHinweis.Text("");
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate("Belege kontrollieren"));
				for (nIndex = 0; nIndex < ErrBeleg.ItemCount(); nIndex = nIndex + 1) {
					nBelegRefID = ErrBeleg.Item(nIndex);
					General.Var.Statics.FiHinweis.Text(Int.SqlFormatNumber(nBelegRefID, 0));
					if (!hSql_DeleteER.Execute()) {
						e.Return = false;
						return;
					}
					if (BZ.KorrEuroDifferenz(Var.Statics.ghSqlGlobal, nBelegRefID)) {
						Int.GlobalSqlCommit(Var.Statics.ghSqlGlobal);
					}
					if (BZ.KorrEigenDifferenz(Var.Statics.ghSqlGlobal, nBelegRefID)) {
						Int.GlobalSqlCommit(Var.Statics.ghSqlGlobal);
					}
				}
			}
			General.Var.Statics.FiHinweis.Ende();
			pbEsc.EnableWindow();
			Sal.WaitCursor(false);
			General.Int.FiBeep(Int.NLSTranslate("Die Aktion wurde erfolgreich ausgeführt."));
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			if (App.Statics.dlgEuEuroRundungsdifferenzen == this) {
				App.Statics.dlgEuEuroRundungsdifferenzen = null;
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			this.groupBox1 = new Pelsaria.ProFI.Basis.clsGlobalGroup();
			this.dfdDatumBis = new Pelsaria.ProFI.General.clsFi_dfdDatum();
			this.dfdDatumVon = new Pelsaria.ProFI.General.clsFi_dfdDatum();
			this.label2 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
			this.label1 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
			this.frame1.SuspendLayout();
			this.ClientArea.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// frame1
			// 
			this.frame1.Controls.Add(this.groupBox1);
			this.frame1.Size = new System.Drawing.Size(409, 200);
			this.frame1.Controls.SetChildIndex(this.groupBox1, 0);
			this.frame1.Controls.SetChildIndex(this.dfsAktion, 0);
			// 
			// dfsAktion
			// 
			this.dfsAktion.Size = new System.Drawing.Size(387, 55);
			// 
			// pbOk
			// 
			this.pbOk.Location = new System.Drawing.Point(231, 215);
			this.pbOk.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbOk_WindowActions);
			// 
			// pbEsc
			// 
			this.pbEsc.Location = new System.Drawing.Point(317, 215);
			// 
			// ClientArea
			// 
			this.ClientArea.Size = new System.Drawing.Size(409, 252);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.dfdDatumBis);
			this.groupBox1.Controls.Add(this.dfdDatumVon);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(10, 100);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(385, 80);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Einschränkung";
			// 
			// dfdDatumBis
			// 
			this.dfdDatumBis.Location = new System.Drawing.Point(167, 47);
			this.dfdDatumBis.Name = "dfdDatumBis";
			this.dfdDatumBis.Size = new System.Drawing.Size(132, 21);
			this.dfdDatumBis.TabIndex = 3;
			this.dfdDatumBis.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfdDatumBis_WindowActions);
			// 
			// dfdDatumVon
			// 
			this.dfdDatumVon.Location = new System.Drawing.Point(167, 20);
			this.dfdDatumVon.Name = "dfdDatumVon";
			this.dfdDatumVon.Size = new System.Drawing.Size(132, 21);
			this.dfdDatumVon.TabIndex = 1;
			this.dfdDatumVon.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfdDatumVon_WindowActions);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(65, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(97, 17);
			this.label2.TabIndex = 2;
			this.label2.Text = "Belegdatum &bis:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(65, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(97, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "Belegdatum &von:";
			// 
			// dlgEuEuroRundungsdifferenzen
			// 
			this.ClientSize = new System.Drawing.Size(409, 252);
			this.Name = "dlgEuEuroRundungsdifferenzen";
			this.Text = "Euro-Rundungsdifferenzen-Problematik";
			this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dlgEuEuroRundungsdifferenzen_WindowActions);
			this.frame1.ResumeLayout(false);
			this.frame1.PerformLayout();
			this.ClientArea.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
