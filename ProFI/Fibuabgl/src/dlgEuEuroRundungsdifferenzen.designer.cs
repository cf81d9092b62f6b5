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
		public SalNumber nBelegRefID = (SalNumber)(0);
		public SalNumber nEigBetrag = (SalNumber)(0);
		public SalNumber nEigNetto = (SalNumber)(0);
		public SalNumber nEigSteuer = (SalNumber)(0);
		public SalNumber nEurBetrag = (SalNumber)(0);
		public SalNumber nEurNetto = (SalNumber)(0);
		public SalNumber nEurSteuer = (SalNumber)(0);
		public SalNumber nFreBetrag = (SalNumber)(0);
		public SalNumber nFremd = (SalNumber)(0);
		public SalNumber nZeilenRefID = (SalNumber)(0);
		public SalDateTime dtVorgang = SalDateTime.Null;
		public SalNumber nVorSteuerProzent = (SalNumber)(0);
		public SalNumber nVorEigSteuer = (SalNumber)(0);
		public SalNumber nVorEurSteuer = (SalNumber)(0);
		public SalNumber nVorEurBetrag = (SalNumber)(0);
		public SalNumber nAltEurBetrag = (SalNumber)(0);
		public SalNumber nAltEurSteuer = (SalNumber)(0);
		public SalNumber nIndex = (SalNumber)(0);
		public fcFi_ListNum ErrBeleg = new fcFi_ListNum();
		public fcFi_Belegzeile BZ = new fcFi_Belegzeile();
		public SalString sEinschränkung = (SalString)("");
		public SalDateTime dtVon = SalDateTime.Null;
		public SalDateTime dtBis = SalDateTime.Null;
		public SalNumber nAnzahl = (SalNumber)(0);
		public SalNumber nSumEurBetrag = (SalNumber)(0);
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
		public SalNumber bSteuerNull = (SalNumber)(0);
		public SalNumber bDebitor = (SalNumber)(0);
		public SalNumber bKreditor = (SalNumber)(0);
		public SalString sKennung = (SalString)("");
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
			Sal.WaitCursor((SalBoolean)(true));
			CenterWindow();
			pbEsc.SetDefaultButton();
			dfsAktion.Text = Int.NLSTranslate((SalString)("Es werden Buchungen, bei denen die Euro-Rundungs-" + "Differenz falsch gebucht wurde, gesucht und korrigiert.\r\n" + "Danach müssen Sie die Periodensalden abgleichen."));
			Int.SqlConnectAndPreserve(ref hSql_DeleteER, (SalNumber)(Var.Statics.gnDatabaseBrand == 8));
			Int.SqlConnectAndPreserve(ref hSql_UpdateBZ, (SalNumber)(Var.Statics.gnDatabaseBrand == 8));
			Int.SqlConnectAndPreserve(ref hSql_SelectBZ, (SalNumber)(Var.Statics.gnDatabaseBrand == 8));
			Int.SqlConnectAndPreserve(ref hSql_SelectVorBZ, (SalNumber)(Var.Statics.gnDatabaseBrand == 8));
			Int.SqlConnectAndPreserve(ref hSql_UpdateVorgangDeb, (SalNumber)(Var.Statics.gnDatabaseBrand == 8));
			Int.SqlConnectAndPreserve(ref hSql_UpdateDeb, (SalNumber)(Var.Statics.gnDatabaseBrand == 8));
			Int.SqlConnectAndPreserve(ref hSql_SelectVorgangDeb, (SalNumber)(Var.Statics.gnDatabaseBrand == 8));
			Int.SqlConnectAndPreserve(ref hSql_UpdateVorgangKred, (SalNumber)(Var.Statics.gnDatabaseBrand == 8));
			Int.SqlConnectAndPreserve(ref hSql_UpdateKred, (SalNumber)(Var.Statics.gnDatabaseBrand == 8));
			Int.SqlConnectAndPreserve(ref hSql_SelectVorgangKred, (SalNumber)(Var.Statics.gnDatabaseBrand == 8));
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
			Sal.WaitCursor((SalBoolean)(false));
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
			if (Sal.SendClassMessage((SalNumber)(8204), (SalNumber)(0), (SalNumber)(0)) == 1) {
				if (dfdDatumVon.DateTime > dfdDatumBis.DateTime && (SalBoolean)(dfdDatumBis.DateTime) == true) {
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
			if (Sal.SendClassMessage((SalNumber)(8204), (SalNumber)(0), (SalNumber)(0)) == 1) {
				if (dfdDatumBis.DateTime < dfdDatumVon.DateTime && (SalBoolean)(dfdDatumVon.DateTime) == true) {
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
					Sal.WaitCursor((SalBoolean)(false));
					break;
			}
		}
		#region WindowActions for pbOk
		private void pbOk_OnSAM_Click(object sender, WindowActionsEventArgs e) {
			e.Handled = true;
			if ((SalBoolean)(!(Int.__SingleUser((SalSqlHandle)Var.Statics.ghSqlGlobal, (SalString)("Euro"))))) {
				General.Int.FiBeep(Int.NLSTranslate((SalString)("Eine Aktion kann nur erfolgen, wenn im gleichen " + "Mandanten keine anderen Benutzer angemeldet " + "sind und außer dem Abgleich kein anderes Modul " + "geöffnet ist.")));
				e.Return = (SalNumber)(false);
				return;
			}
			if ((SalBoolean)(!(General.Int.FiFrage(Int.NLSTranslate((SalString)("Möchten Sie die Euro-Differenz-" + "Buchungen kontrollieren?")))))) {
				e.Return = (SalNumber)(false);
				return;
			}
			Sal.WaitCursor((SalBoolean)(true));
			pbEsc.DisableWindow();
			// clear
			sEinschränkung = (SalString)("");
			if ((SalBoolean)(dfdDatumVon.DateTime) == true && 
					(SalBoolean)(dfdDatumBis.DateTime) == true) {
				if (dfdDatumVon.DateTime > dfdDatumBis.DateTime) {
					dfdDatumBis.DateTime = dfdDatumVon.DateTime;
				}
			}
			sEinschränkung = (SalString)("");
			dtVon = Var.Statics.FIEU_dtEuroStart;
			dtBis = SalDateTime.Null;
			if (dfdDatumVon.DateTime > Var.Statics.FIEU_dtEuroStart) {
				dtVon = dfdDatumVon.DateTime;
			}
			if ((SalBoolean)(dfdDatumBis.DateTime) == true) {
				if (dfdDatumBis.DateTime > dtVon || dfdDatumBis.DateTime == dtVon) {
					dtBis = dfdDatumBis.DateTime;
				}
			}
			if ((SalBoolean)(dtBis)) {
				if (dtBis == dtVon) {
					sEinschränkung = (SalString)(" AND d_beleg = " + Int.SqlFormatDate(dtVon) + " ");
				}
				else {
					sEinschränkung = (SalString)(" AND d_beleg BETWEEN " + Int.SqlFormatDate(dtVon) + " "
						+ "AND  " + Int.SqlFormatDate(dtBis) + " ");
				}
			}
			else {
				sEinschränkung = (SalString)(" AND d_beleg > " + Int.SqlFormatDate(dtVon - 1) + " ");
			}
			sEinschränkung = sEinschränkung + (SalString)(" AND si_jahr > " + Int.SqlFormatNumber(Int.GlobalErmJahr(Var.Statics.gdtFirmaLetzterAbschluß), (SalNumber)(0)) + " ");
			// clear
			ErrBeleg.Clear();
			General.Var.Statics.FiHinweis.Oben(Int.NLSTranslate((SalString)("Euro-Differenz-Buchungen Teil 1")));
			General.Var.Statics.FiHinweis.Text((SalString)(""));
			General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate((SalString)("initialisieren")));
			Var.Statics.gsSqlString = (SalString)(" SELECT i_beleg_refid, i_zeilen_refid, dec_betrag, dec_steuerbetrag\r\n" + "\t\tINTO\t:nBelegRefID, :nZeilenRefID, :nEigBetrag, :nEigSteuer\r\n" + "\t\tFROM\tfibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + " " + sEinschränkung + "\r\n" + "\t\tAND\t( eur_betrag > " + Int.SqlFormatNumber((SalNumber)(0.05), (SalNumber)(2)) + "  OR eur_betrag < " + Int.SqlFormatNumber((SalNumber)(-0.05), (SalNumber)(2)) + " )\r\n" + "\t\tAND\tc_kennung = " + Int.SqlFormatNullString((SalString)("ER")));
			if ((SalBoolean)(!Var.Statics.ghSqlFind.PrepareAndExecute((string)(Var.Statics.gsSqlString)))) {
				e.Return = (SalNumber)(false);
				return;
			}
			while ((SalBoolean)(Var.Statics.ghSqlFind.FetchNext(ref Var.Statics.gnSqlFetch)) == true) {
				General.Var.Statics.FiHinweis.Text(Int.SqlFormatNumber(nBelegRefID, (SalNumber)(0)));
				ErrBeleg.Add(nBelegRefID);
			}
			if ((SalBoolean)(ErrBeleg.ItemCount())) {
				General.Var.Statics.FiHinweis.Text((SalString)(""));
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate((SalString)("Vorbereitung")));
				Var.Statics.gsSqlString = (SalString)("\tDELETE FROM fibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID\r\n" + "\t\tAND\tc_kennung = " + Int.SqlFormatNullString((SalString)("ER")));
				if ((SalBoolean)(!hSql_DeleteER.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				Var.Statics.gsSqlString = (SalString)(" UPDATE\tfibu_belegzeile\r\n" + "\t\tSET \teur_betrag = :nEurBetrag,\r\n" + "\t\t\teur_steuerbetrag = :nEurSteuer\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID\r\n" + "\t\tAND\ti_zeilen_refid = :nZeilenRefID ");
				if ((SalBoolean)(!hSql_UpdateBZ.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				Var.Statics.gsSqlString = (SalString)(" SELECT i_beleg_refid, i_zeilen_refid, dec_betrag\r\n" + "\t\tINTO\t:nBelegRefID, :nZeilenRefID, :nEigBetrag\r\n" + "\t\tFROM\tfibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID\r\n" + "\t\tAND\t( eur_betrag = 0 Or eur_betrag IS NULL )\r\n" + "\t\tAND\tc_kennung = " + Int.SqlFormatNullString((SalString)("ST")));
				if ((SalBoolean)(!hSql_SelectBZ.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				Var.Statics.gsSqlString = (SalString)(" SELECT dec_steuer, dec_steuerbetrag, eur_steuerbetrag, eur_betrag\r\n" + "\t\tINTO\t:nVorSteuerProzent, :nVorEigSteuer, :nVorEurSteuer, :nVorEurBetrag\r\n" + "\t\tFROM\tfibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID\r\n" + "\t\tAND\ti_zeilen_refid = :nZeilenRefID - 1 ");
				if ((SalBoolean)(!hSql_SelectVorBZ.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				Var.Statics.gsSqlString = (SalString)(" UPDATE op_vorgang_deb\r\n" + "\t\tSET \teur_nettobetrag = :nEurNetto,\r\n" + "\t\t\teur_steuerbetrag = :nEurSteuer\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tdt_datum = :dtVorgang\r\n" + "\t\tAND\tdec_nettobetrag = :nEigNetto\r\n" + "\t\tAND\tdec_steuerbetrag = :nEigSteuer");
				if ((SalBoolean)(!hSql_UpdateVorgangDeb.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				Var.Statics.gsSqlString = (SalString)(" SELECT dec_nettobetrag, dec_steuerbetrag, dec_fremdbetrag, dt_datum\r\n" + "\t\tINTO\t:nEigNetto, :nEigSteuer, :nFreBetrag, :dtVorgang\r\n" + "\t\tFROM\top_vorgang_deb\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tc_vorgang = " + Int.SqlFormatNullString((SalString)("P")));
				if ((SalBoolean)(!hSql_SelectVorgangDeb.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				Var.Statics.gsSqlString = (SalString)(" UPDATE op_vorgang_kred\r\n" + "\t\tSET \teur_nettobetrag = :nEurNetto,\r\n" + "\t\t\teur_steuerbetrag = :nEurSteuer\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tdt_datum = :dtVorgang\r\n" + "\t\tAND\tdec_nettobetrag = :nEigNetto\r\n" + "\t\tAND\tdec_steuerbetrag = :nEigSteuer");
				if ((SalBoolean)(!hSql_UpdateVorgangKred.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				Var.Statics.gsSqlString = (SalString)(" SELECT dec_nettobetrag, dec_steuerbetrag, dec_fremdbetrag, dt_datum\r\n" + "\t\tINTO\t:nEigNetto, :nEigSteuer, :nFreBetrag, :dtVorgang\r\n" + "\t\tFROM\top_vorgang_kred\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tc_vorgang = " + Int.SqlFormatNullString((SalString)("P")));
				if ((SalBoolean)(!hSql_SelectVorgangKred.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				General.Var.Statics.FiHinweis.Text((SalString)(""));
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate((SalString)("Beleg kontrollieren")));
				for (nIndex = (SalNumber)(0); nIndex < ErrBeleg.ItemCount(); nIndex = nIndex + 1) {
					nBelegRefID = ErrBeleg.Item(nIndex);
					General.Var.Statics.FiHinweis.Text(Int.SqlFormatNumber(nBelegRefID, (SalNumber)(0)));
					bSteuerNull = (SalNumber)(0);
					if ((SalBoolean)(!hSql_SelectBZ.Execute())) {
						e.Return = (SalNumber)(false);
						return;
					}
					while ((SalBoolean)(hSql_SelectBZ.FetchNext(ref Var.Statics.gnSqlFetch)) == true) {
						if ((SalBoolean)(!Int.EuroEigenBetrag((SalString)(Var.Statics.gsFirmaWährung), Var.Statics.FIEU_dtEuroStart, (SalNumber)(0), (SalNumber)(0), ref nFreBetrag, nEigBetrag, ref nEurBetrag))) {
							nEurBetrag = (SalNumber)(0);
						}
						nEurBetrag = nEurBetrag + (SalNumber)(0);
						nEurSteuer = (SalNumber)(0);
						if ((SalBoolean)(hSql_SelectVorBZ.Execute()) == true && (SalBoolean)(hSql_SelectVorBZ.FetchNext(ref Var.Statics.gnSqlFetch)) == true && nVorEigSteuer == nEigBetrag && (SalBoolean)(!nVorEurSteuer) == true && (SalBoolean)(nVorSteuerProzent) == true && (SalBoolean)(nVorEurBetrag) == true) {
							nVorEurSteuer = Int.__EuroRunde(nVorEurBetrag * nVorSteuerProzent / 100);
						}
						if ((SalBoolean)(!hSql_UpdateBZ.Execute())) {
							e.Return = (SalNumber)(false);
							return;
						}
						bSteuerNull = (SalNumber)(1);
					}
					if (bSteuerNull == 1) {
						if ((SalBoolean)(!hSql_DeleteER.Execute())) {
							e.Return = (SalNumber)(false);
							return;
						}
						if ((SalBoolean)(!hSql_SelectVorgangDeb.Execute())) {
							e.Return = (SalNumber)(false);
							return;
						}
						while ((SalBoolean)(hSql_SelectVorgangDeb.FetchNext(ref Var.Statics.gnSqlFetch)) == true) {
							if ((SalBoolean)(!Int.EuroEigenBetrag((SalString)(Var.Statics.gsFirmaWährung), Var.Statics.FIEU_dtEuroStart, (SalNumber)(0), (SalNumber)(0), ref nFreBetrag, nEigNetto, ref nEurNetto))) {
								nEurNetto = (SalNumber)(0);
							}
							nEurNetto = nEurNetto + (SalNumber)(0);
							if ((SalBoolean)(!Int.EuroEigenBetrag((SalString)(Var.Statics.gsFirmaWährung), Var.Statics.FIEU_dtEuroStart, (SalNumber)(0), (SalNumber)(0), ref nFreBetrag, nEigSteuer, ref nEurSteuer))) {
								nEurSteuer = (SalNumber)(0);
							}
							nEurSteuer = nEurSteuer + (SalNumber)(0);
							if ((SalBoolean)(!hSql_UpdateVorgangDeb.Execute())) {
								e.Return = (SalNumber)(false);
								return;
							}
						}
						if ((SalBoolean)(!hSql_SelectVorgangKred.Execute())) {
							e.Return = (SalNumber)(false);
							return;
						}
						while ((SalBoolean)(hSql_SelectVorgangKred.FetchNext(ref Var.Statics.gnSqlFetch)) == true) {
							if ((SalBoolean)(!Int.EuroEigenBetrag((SalString)(Var.Statics.gsFirmaWährung), Var.Statics.FIEU_dtEuroStart, (SalNumber)(0), (SalNumber)(0), ref nFreBetrag, nEigNetto, ref nEurNetto))) {
								nEurNetto = (SalNumber)(0);
							}
							nEurNetto = nEurNetto + (SalNumber)(0);
							if ((SalBoolean)(!Int.EuroEigenBetrag((SalString)(Var.Statics.gsFirmaWährung), Var.Statics.FIEU_dtEuroStart, (SalNumber)(0), (SalNumber)(0), ref nFreBetrag, nEigSteuer, ref nEurSteuer))) {
								nEurSteuer = (SalNumber)(0);
							}
							nEurSteuer = nEurSteuer + (SalNumber)(0);
							if ((SalBoolean)(!hSql_UpdateVorgangKred.Execute())) {
								e.Return = (SalNumber)(false);
								return;
							}
						}
						if ((SalBoolean)(BZ.KorrEuroDifferenz((SalSqlHandle)(Var.Statics.ghSqlGlobal), (SalNumber)(nBelegRefID)))) {
							Int.GlobalSqlCommit((SalSqlHandle)(Var.Statics.ghSqlGlobal));
						}
					}
				}
			}
			ErrBeleg.Clear();
			General.Var.Statics.FiHinweis.Oben(Int.NLSTranslate((SalString)("Euro-Differenz-Buchungen Teil 2")));
			General.Var.Statics.FiHinweis.Text((SalString)(""));
			General.Var.Statics.FiHinweis.Unten((SalString)("initialisieren"));
			Var.Statics.gsSqlString = (SalString)(" SELECT i_beleg_refid\r\n" + "\t\tINTO\t:nBelegRefID\r\n" + "\t\tFROM\tfibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + " " + sEinschränkung + "\r\n" + "\t\tAND\t( eur_betrag > " + Int.SqlFormatNumber((SalNumber)(0.05), (SalNumber)(2)) + "  OR eur_betrag < " + Int.SqlFormatNumber((SalNumber)(-0.05), (SalNumber)(2)) + " )\r\n" + "\t\tAND\tc_kennung = " + Int.SqlFormatNullString((SalString)("ER")));
			if ((SalBoolean)(!Var.Statics.ghSqlFind.PrepareAndExecute((string)(Var.Statics.gsSqlString)))) {
				e.Return = (SalNumber)(false);
				return;
			}
			while ((SalBoolean)(Var.Statics.ghSqlFind.FetchNext(ref Var.Statics.gnSqlFetch)) == true) {
				General.Var.Statics.FiHinweis.Text(Int.SqlFormatNumber(nBelegRefID, (SalNumber)(0)));
				ErrBeleg.Add(nBelegRefID);
			}
			if ((SalBoolean)(ErrBeleg.ItemCount())) {
				General.Var.Statics.FiHinweis.Text((SalString)(""));
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate((SalString)("Vorbereitung")));
				Var.Statics.gsSqlString = (SalString)("\tDELETE FROM fibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID\r\n" + "\t\tAND\tc_kennung = " + Int.SqlFormatNullString((SalString)("ER")));
				if ((SalBoolean)(!hSql_DeleteER.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				Var.Statics.gsSqlString = (SalString)(" UPDATE\tfibu_belegzeile\r\n" + "\t\tSET \teur_betrag = :nEurBetrag,\r\n" + "\t\t\teur_steuerbetrag = :nEurSteuer\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID\r\n" + "\t\tAND\ti_zeilen_refid = :nZeilenRefID ");
				if ((SalBoolean)(!hSql_UpdateBZ.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				Var.Statics.gsSqlString = (SalString)(" SELECT i_beleg_refid, i_zeilen_refid, dec_betrag, c_kennung, eur_betrag\r\n" + "\t\tINTO\t:nBelegRefID, :nZeilenRefID, :nEigBetrag, :sKennung, :nAltEurBetrag\r\n" + "\t\tFROM\tfibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID\r\n" + "\t\tAND\tc_kennung IN ( " + Int.SqlFormatNullString((SalString)("DB")) + ", " + Int.SqlFormatNullString((SalString)("DE")) + ", " + Int.SqlFormatNullString((SalString)("KE")) + " )");
				if ((SalBoolean)(!hSql_SelectBZ.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				Var.Statics.gsSqlString = (SalString)(" UPDATE op_debitor\r\n" + "\t\tSET \teur_bruttobetrag = :nSumEurBetrag\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID ");
				if ((SalBoolean)(!hSql_UpdateDeb.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				Var.Statics.gsSqlString = (SalString)(" UPDATE op_vorgang_deb\r\n" + "\t\tSET \teur_nettobetrag = :nEurNetto,\r\n" + "\t\t\teur_steuerbetrag = :nEurSteuer\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tdt_datum = :dtVorgang\r\n" + "\t\tAND\tdec_nettobetrag = :nEigNetto\r\n" + "\t\tAND\tdec_steuerbetrag = :nEigSteuer");
				if ((SalBoolean)(!hSql_UpdateVorgangDeb.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				Var.Statics.gsSqlString = (SalString)(" SELECT dec_nettobetrag, dec_steuerbetrag, dec_fremdbetrag, dt_datum\r\n" + "\t\tINTO\t:nEigNetto, :nEigSteuer, :nFreBetrag, :dtVorgang\r\n" + "\t\tFROM\top_vorgang_deb\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tc_vorgang = " + Int.SqlFormatNullString((SalString)("P")));
				if ((SalBoolean)(!hSql_SelectVorgangDeb.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				Var.Statics.gsSqlString = (SalString)(" UPDATE op_kreditor\r\n" + "\t\tSET \teur_bruttobetrag = :nSumEurBetrag\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID ");
				if ((SalBoolean)(!hSql_UpdateKred.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				Var.Statics.gsSqlString = (SalString)(" UPDATE op_vorgang_kred\r\n" + "\t\tSET \teur_nettobetrag = :nEurNetto,\r\n" + "\t\t\teur_steuerbetrag = :nEurSteuer\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tdt_datum = :dtVorgang\r\n" + "\t\tAND\tdec_nettobetrag = :nEigNetto\r\n" + "\t\tAND\tdec_steuerbetrag = :nEigSteuer");
				if ((SalBoolean)(!hSql_UpdateVorgangKred.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				Var.Statics.gsSqlString = (SalString)(" SELECT dec_nettobetrag, dec_steuerbetrag, dec_fremdbetrag, dt_datum\r\n" + "\t\tINTO\t:nEigNetto, :nEigSteuer, :nFreBetrag, :dtVorgang\r\n" + "\t\tFROM\top_vorgang_kred\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tc_vorgang = " + Int.SqlFormatNullString((SalString)("P")));
				if ((SalBoolean)(!hSql_SelectVorgangKred.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				General.Var.Statics.FiHinweis.Text((SalString)(""));
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate((SalString)("Belege kontrollieren")));
				for (nIndex = (SalNumber)(0); nIndex < ErrBeleg.ItemCount(); nIndex = nIndex + 1) {
					nBelegRefID = ErrBeleg.Item(nIndex);
					General.Var.Statics.FiHinweis.Text(Int.SqlFormatNumber(nBelegRefID, (SalNumber)(0)));
					bKreditor = (SalNumber)(0);
					bDebitor = (SalNumber)(0);
					if ((SalBoolean)(!hSql_SelectBZ.Execute())) {
						e.Return = (SalNumber)(false);
						return;
					}
					while ((SalBoolean)(hSql_SelectBZ.FetchNext(ref Var.Statics.gnSqlFetch)) == true) {
						if ((SalBoolean)(!Int.EuroEigenBetrag((SalString)(Var.Statics.gsFirmaWährung), Var.Statics.FIEU_dtEuroStart, (SalNumber)(0), (SalNumber)(0), ref nFreBetrag, nEigBetrag, ref nEurBetrag))) {
							nEurBetrag = (SalNumber)(0);
						}
						nEurBetrag = nEurBetrag + (SalNumber)(0);
						nEurSteuer = (SalNumber)(0);
						if (nEurBetrag != nAltEurBetrag) {
							if ((SalBoolean)(!hSql_UpdateBZ.Execute())) {
								e.Return = (SalNumber)(false);
								return;
							}
							if (sKennung == "DE") {
								bDebitor = (SalNumber)(1);
							}
							else if (sKennung == "KE") {
								bKreditor = (SalNumber)(1);
							}
						}
					}
					if ((SalBoolean)(bDebitor) || (SalBoolean)(bKreditor)) {
						if ((SalBoolean)(!hSql_DeleteER.Execute())) {
							e.Return = (SalNumber)(false);
							return;
						}
					}
					if ((SalBoolean)(bDebitor)) {
						nSumEurBetrag = (SalNumber)(0);
						if ((SalBoolean)(!hSql_SelectVorgangDeb.Execute())) {
							e.Return = (SalNumber)(false);
							return;
						}
						while ((SalBoolean)(hSql_SelectVorgangDeb.FetchNext(ref Var.Statics.gnSqlFetch)) == true) {
							if ((SalBoolean)(!Int.EuroEigenBetrag((SalString)(Var.Statics.gsFirmaWährung), Var.Statics.FIEU_dtEuroStart, (SalNumber)(0), (SalNumber)(0), ref nFreBetrag, nEigNetto, ref nEurNetto))) {
								nEurNetto = (SalNumber)(0);
							}
							nEurNetto = nEurNetto + (SalNumber)(0);
							if ((SalBoolean)(!Int.EuroEigenBetrag((SalString)(Var.Statics.gsFirmaWährung), Var.Statics.FIEU_dtEuroStart, (SalNumber)(0), (SalNumber)(0), ref nFreBetrag, nEigSteuer, ref nEurSteuer))) {
								nEurSteuer = (SalNumber)(0);
							}
							nEurSteuer = nEurSteuer + (SalNumber)(0);
							if ((SalBoolean)(!hSql_UpdateVorgangDeb.Execute())) {
								e.Return = (SalNumber)(false);
								return;
							}
							nSumEurBetrag = nSumEurBetrag + nEurNetto + nEurSteuer;
						}
						if ((SalBoolean)(nSumEurBetrag)) {
							if ((SalBoolean)(!hSql_UpdateDeb.Execute())) {
								e.Return = (SalNumber)(false);
								return;
							}
						}
					}
					if ((SalBoolean)(bKreditor)) {
						nSumEurBetrag = (SalNumber)(0);
						if ((SalBoolean)(!hSql_SelectVorgangKred.Execute())) {
							e.Return = (SalNumber)(false);
							return;
						}
						while ((SalBoolean)(hSql_SelectVorgangKred.FetchNext(ref Var.Statics.gnSqlFetch)) == true) {
							if ((SalBoolean)(!Int.EuroEigenBetrag((SalString)(Var.Statics.gsFirmaWährung), Var.Statics.FIEU_dtEuroStart, (SalNumber)(0), (SalNumber)(0), ref nFreBetrag, nEigNetto, ref nEurNetto))) {
								nEurNetto = (SalNumber)(0);
							}
							nEurNetto = nEurNetto + (SalNumber)(0);
							if ((SalBoolean)(!Int.EuroEigenBetrag((SalString)(Var.Statics.gsFirmaWährung), Var.Statics.FIEU_dtEuroStart, (SalNumber)(0), (SalNumber)(0), ref nFreBetrag, nEigSteuer, ref nEurSteuer))) {
								nEurSteuer = (SalNumber)(0);
							}
							nEurSteuer = nEurSteuer + (SalNumber)(0);
							if ((SalBoolean)(!hSql_UpdateVorgangKred.Execute())) {
								e.Return = (SalNumber)(false);
								return;
							}
							nSumEurBetrag = nSumEurBetrag + nEurNetto + nEurSteuer;
						}
						if ((SalBoolean)(nSumEurBetrag)) {
							if ((SalBoolean)(!hSql_UpdateKred.Execute())) {
								e.Return = (SalNumber)(false);
								return;
							}
						}
					}
					if ((SalBoolean)(bDebitor) || (SalBoolean)(bKreditor)) {
						if ((SalBoolean)(BZ.KorrEuroDifferenz((SalSqlHandle)(Var.Statics.ghSqlGlobal), (SalNumber)(nBelegRefID)))) {
							Int.GlobalSqlCommit((SalSqlHandle)(Var.Statics.ghSqlGlobal));
						}
					}
				}
			}
			ErrBeleg.Clear();
			General.Var.Statics.FiHinweis.Oben(Int.NLSTranslate((SalString)("Euro-Differenz-Buchungen Teil 3")));
			General.Var.Statics.FiHinweis.Text((SalString)(""));
			General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate((SalString)("initialisieren")));
			Var.Statics.gsSqlString = (SalString)(" SELECT i_beleg_refid\r\n" + "\t\tINTO\t:nBelegRefID\r\n" + "\t\tFROM\tfibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + " " + sEinschränkung + "\r\n" + "\t\tAND\t( eur_betrag > " + Int.SqlFormatNumber((SalNumber)(0.05), (SalNumber)(2)) + "  OR eur_betrag < " + Int.SqlFormatNumber((SalNumber)(-0.05), (SalNumber)(2)) + " )\r\n" + "\t\tAND\tc_kennung = " + Int.SqlFormatNullString((SalString)("ER")));
			if ((SalBoolean)(!Var.Statics.ghSqlFind.PrepareAndExecute((string)(Var.Statics.gsSqlString)))) {
				e.Return = (SalNumber)(false);
				return;
			}
			while ((SalBoolean)(Var.Statics.ghSqlFind.FetchNext(ref Var.Statics.gnSqlFetch)) == true) {
				General.Var.Statics.FiHinweis.Text(Int.SqlFormatNumber(nBelegRefID, (SalNumber)(0)));
				ErrBeleg.Add(nBelegRefID);
			}
			if ((SalBoolean)(ErrBeleg.ItemCount())) {
				General.Var.Statics.FiHinweis.Text((SalString)(""));
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate((SalString)("Vorbereitung")));
				Var.Statics.gsSqlString = (SalString)("\tDELETE FROM fibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID\r\n" + "\t\tAND\tc_kennung = " + Int.SqlFormatNullString((SalString)("ER")));
				if ((SalBoolean)(!hSql_DeleteER.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				Var.Statics.gsSqlString = (SalString)(" UPDATE\tfibu_belegzeile\r\n" + "\t\tSET \teur_betrag = :nEurBetrag,\r\n" + "\t\t\teur_steuerbetrag = :nEurSteuer\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID\r\n" + "\t\tAND\ti_zeilen_refid = :nZeilenRefID ");
				if ((SalBoolean)(!hSql_UpdateBZ.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				Var.Statics.gsSqlString = (SalString)(" SELECT i_beleg_refid, i_zeilen_refid, dec_betrag, dec_steuerbetrag, c_kennung, eur_betrag,  eur_steuerbetrag\r\n" + "\t\tINTO\t:nBelegRefID, :nZeilenRefID, :nEigBetrag, :nEigSteuer, :sKennung, :nAltEurBetrag, :nAltEurSteuer\r\n" + "\t\tFROM\tfibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID ");
				if ((SalBoolean)(!hSql_SelectBZ.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				Var.Statics.gsSqlString = (SalString)(" UPDATE op_debitor\r\n" + "\t\tSET \teur_bruttobetrag = :nSumEurBetrag\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID ");
				if ((SalBoolean)(!hSql_UpdateDeb.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				Var.Statics.gsSqlString = (SalString)(" UPDATE op_vorgang_deb\r\n" + "\t\tSET \teur_nettobetrag = :nEurNetto,\r\n" + "\t\t\teur_steuerbetrag = :nEurSteuer\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tdt_datum = :dtVorgang\r\n" + "\t\tAND\tdec_nettobetrag = :nEigNetto\r\n" + "\t\tAND\tdec_steuerbetrag = :nEigSteuer");
				if ((SalBoolean)(!hSql_UpdateVorgangDeb.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				Var.Statics.gsSqlString = (SalString)(" SELECT dec_nettobetrag, dec_steuerbetrag, dec_fremdbetrag, dt_datum\r\n" + "\t\tINTO\t:nEigNetto, :nEigSteuer, :nFreBetrag, :dtVorgang\r\n" + "\t\tFROM\top_vorgang_deb\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tc_vorgang = " + Int.SqlFormatNullString((SalString)("P")));
				if ((SalBoolean)(!hSql_SelectVorgangDeb.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				Var.Statics.gsSqlString = (SalString)(" UPDATE op_kreditor\r\n" + "\t\tSET \teur_bruttobetrag = :nSumEurBetrag\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID ");
				if ((SalBoolean)(!hSql_UpdateKred.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				Var.Statics.gsSqlString = (SalString)(" UPDATE op_vorgang_kred\r\n" + "\t\tSET \teur_nettobetrag = :nEurNetto,\r\n" + "\t\t\teur_steuerbetrag = :nEurSteuer\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tdt_datum = :dtVorgang\r\n" + "\t\tAND\tdec_nettobetrag = :nEigNetto\r\n" + "\t\tAND\tdec_steuerbetrag = :nEigSteuer");
				if ((SalBoolean)(!hSql_UpdateVorgangKred.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				Var.Statics.gsSqlString = (SalString)(" SELECT dec_nettobetrag, dec_steuerbetrag, dec_fremdbetrag, dt_datum\r\n" + "\t\tINTO\t:nEigNetto, :nEigSteuer, :nFreBetrag, :dtVorgang\r\n" + "\t\tFROM\top_vorgang_kred\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_op_refid = :nBelegRefID\r\n" + "\t\tAND\tc_vorgang = " + Int.SqlFormatNullString((SalString)("P")));
				if ((SalBoolean)(!hSql_SelectVorgangKred.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				General.Var.Statics.FiHinweis.Text((SalString)(""));
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate((SalString)("Belege kontrollieren")));
				for (nIndex = (SalNumber)(0); nIndex < ErrBeleg.ItemCount(); nIndex = nIndex + 1) {
					nBelegRefID = ErrBeleg.Item(nIndex);
					General.Var.Statics.FiHinweis.Text(Int.SqlFormatNumber(nBelegRefID, (SalNumber)(0)));
					bKreditor = (SalNumber)(0);
					bDebitor = (SalNumber)(0);
					if ((SalBoolean)(!hSql_SelectBZ.Execute())) {
						e.Return = (SalNumber)(false);
						return;
					}
					while ((SalBoolean)(hSql_SelectBZ.FetchNext(ref Var.Statics.gnSqlFetch)) == true) {
						if ((SalBoolean)(!Int.EuroEigenBetrag((SalString)(Var.Statics.gsFirmaWährung), Var.Statics.FIEU_dtEuroStart, (SalNumber)(0), (SalNumber)(0), ref nFreBetrag, nEigBetrag, ref nEurBetrag))) {
							nEurBetrag = (SalNumber)(0);
						}
						nEurBetrag = nEurBetrag + (SalNumber)(0);
						if ((SalBoolean)(!Int.EuroEigenBetrag((SalString)(Var.Statics.gsFirmaWährung), Var.Statics.FIEU_dtEuroStart, (SalNumber)(0), (SalNumber)(0), ref nFreBetrag, nEigSteuer, ref nEurSteuer))) {
							nEurSteuer = (SalNumber)(0);
						}
						nEurSteuer = nEurSteuer + (SalNumber)(0);
						if (nEurBetrag != nAltEurBetrag) {
							if ((SalBoolean)(!hSql_UpdateBZ.Execute())) {
								e.Return = (SalNumber)(false);
								return;
							}
							if (sKennung == "DE") {
								bDebitor = (SalNumber)(1);
							}
							else if (sKennung == "KE") {
								bKreditor = (SalNumber)(1);
							}
						}
					}
					if ((SalBoolean)(!hSql_DeleteER.Execute())) {
						e.Return = (SalNumber)(false);
						return;
					}
					if ((SalBoolean)(bDebitor)) {
						nSumEurBetrag = (SalNumber)(0);
						if ((SalBoolean)(!hSql_SelectVorgangDeb.Execute())) {
							e.Return = (SalNumber)(false);
							return;
						}
						while ((SalBoolean)(hSql_SelectVorgangDeb.FetchNext(ref Var.Statics.gnSqlFetch)) == true) {
							if ((SalBoolean)(!Int.EuroEigenBetrag((SalString)(Var.Statics.gsFirmaWährung), Var.Statics.FIEU_dtEuroStart, (SalNumber)(0), (SalNumber)(0), ref nFreBetrag, nEigNetto, ref nEurNetto))) {
								nEurNetto = (SalNumber)(0);
							}
							nEurNetto = nEurNetto + (SalNumber)(0);
							if ((SalBoolean)(!Int.EuroEigenBetrag((SalString)(Var.Statics.gsFirmaWährung), Var.Statics.FIEU_dtEuroStart, (SalNumber)(0), (SalNumber)(0), ref nFreBetrag, nEigSteuer, ref nEurSteuer))) {
								nEurSteuer = (SalNumber)(0);
							}
							nEurSteuer = nEurSteuer + (SalNumber)(0);
							if ((SalBoolean)(!hSql_UpdateVorgangDeb.Execute())) {
								e.Return = (SalNumber)(false);
								return;
							}
							nSumEurBetrag = nSumEurBetrag + nEurNetto + nEurSteuer;
						}
						if ((SalBoolean)(nSumEurBetrag)) {
							if ((SalBoolean)(!hSql_UpdateDeb.Execute())) {
								e.Return = (SalNumber)(false);
								return;
							}
						}
					}
					if ((SalBoolean)(bKreditor)) {
						nSumEurBetrag = (SalNumber)(0);
						if ((SalBoolean)(!hSql_SelectVorgangKred.Execute())) {
							e.Return = (SalNumber)(false);
							return;
						}
						while ((SalBoolean)(hSql_SelectVorgangKred.FetchNext(ref Var.Statics.gnSqlFetch)) == true) {
							if ((SalBoolean)(!Int.EuroEigenBetrag((SalString)(Var.Statics.gsFirmaWährung), Var.Statics.FIEU_dtEuroStart, (SalNumber)(0), (SalNumber)(0), ref nFreBetrag, nEigNetto, ref nEurNetto))) {
								nEurNetto = (SalNumber)(0);
							}
							nEurNetto = nEurNetto + (SalNumber)(0);
							if ((SalBoolean)(!Int.EuroEigenBetrag((SalString)(Var.Statics.gsFirmaWährung), Var.Statics.FIEU_dtEuroStart, (SalNumber)(0), (SalNumber)(0), ref nFreBetrag, nEigSteuer, ref nEurSteuer))) {
								nEurSteuer = (SalNumber)(0);
							}
							nEurSteuer = nEurSteuer + (SalNumber)(0);
							if ((SalBoolean)(!hSql_UpdateVorgangKred.Execute())) {
								e.Return = (SalNumber)(false);
								return;
							}
							nSumEurBetrag = nSumEurBetrag + nEurNetto + nEurSteuer;
						}
						if ((SalBoolean)(nSumEurBetrag)) {
							if ((SalBoolean)(!hSql_UpdateKred.Execute())) {
								e.Return = (SalNumber)(false);
								return;
							}
						}
					}
					if ((SalBoolean)(BZ.KorrEuroDifferenz((SalSqlHandle)(Var.Statics.ghSqlGlobal), (SalNumber)(nBelegRefID)))) {
						Int.GlobalSqlCommit((SalSqlHandle)(Var.Statics.ghSqlGlobal));
					}
				}
			}
			ErrBeleg.Clear();
			General.Var.Statics.FiHinweis.Oben(Int.NLSTranslate((SalString)("Euro-Differenz-Buchungen Teil 4")));
			General.Var.Statics.FiHinweis.Text((SalString)(""));
			General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate((SalString)("initialisieren")));
			Var.Statics.gsSqlString = (SalString)(" SELECT i_beleg_refid\r\n" + "\t\tINTO\t:nBelegRefID\r\n" + "\t\tFROM\tfibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + " " + sEinschränkung + "\r\n" + "\t\tAND\teur_betrag != 0 AND dec_betrag != 0\r\n" + "\t\tAND\tc_kennung = " + Int.SqlFormatNullString((SalString)("ER")));
			if ((SalBoolean)(!Var.Statics.ghSqlFind.PrepareAndExecute((string)(Var.Statics.gsSqlString)))) {
				e.Return = (SalNumber)(false);
				return;
			}
			while ((SalBoolean)(Var.Statics.ghSqlFind.FetchNext(ref Var.Statics.gnSqlFetch)) == true) {
				General.Var.Statics.FiHinweis.Text(Int.SqlFormatNumber(nBelegRefID, (SalNumber)(0)));
				ErrBeleg.Add(nBelegRefID);
			}
			if ((SalBoolean)(ErrBeleg.ItemCount())) {
				General.Var.Statics.FiHinweis.Text((SalString)(""));
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate((SalString)("Vorbereitung")));
				Var.Statics.gsSqlString = (SalString)("\tDELETE FROM fibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID\r\n" + "\t\tAND\tc_kennung = " + Int.SqlFormatNullString((SalString)("ER")));
				if ((SalBoolean)(!hSql_DeleteER.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				General.Var.Statics.FiHinweis.Text((SalString)(""));
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate((SalString)("Belege kontrollieren")));
				for (nIndex = (SalNumber)(0); nIndex < ErrBeleg.ItemCount(); nIndex = nIndex + 1) {
					nBelegRefID = ErrBeleg.Item(nIndex);
					General.Var.Statics.FiHinweis.Text(Int.SqlFormatNumber(nBelegRefID, (SalNumber)(0)));
					if ((SalBoolean)(!hSql_DeleteER.Execute())) {
						e.Return = (SalNumber)(false);
						return;
					}
					if ((SalBoolean)(BZ.KorrEuroDifferenz((SalSqlHandle)(Var.Statics.ghSqlGlobal), (SalNumber)(nBelegRefID)))) {
						Int.GlobalSqlCommit((SalSqlHandle)(Var.Statics.ghSqlGlobal));
					}
					if ((SalBoolean)(BZ.KorrEigenDifferenz((SalSqlHandle)(Var.Statics.ghSqlGlobal), (SalNumber)(nBelegRefID)))) {
						Int.GlobalSqlCommit((SalSqlHandle)(Var.Statics.ghSqlGlobal));
					}
				}
			}
			ErrBeleg.Clear();
			General.Var.Statics.FiHinweis.Oben(Int.NLSTranslate((SalString)("Euro-Differenz-Buchungen Teil 5")));
			General.Var.Statics.FiHinweis.Text((SalString)(""));
			General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate((SalString)("initialisieren")));
			Var.Statics.gsSqlString = (SalString)(" SELECT i_beleg_refid\r\n" + "\t\tINTO\t:nBelegRefID\r\n" + "\t\tFROM\tfibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + " " + sEinschränkung + "\r\n" + "\t\tAND\teur_betrag = 0 AND dec_betrag = 0\r\n" + "\t\tAND\tc_kennung = " + Int.SqlFormatNullString((SalString)("ER")));
			if ((SalBoolean)(!Var.Statics.ghSqlFind.PrepareAndExecute((string)(Var.Statics.gsSqlString)))) {
				e.Return = (SalNumber)(false);
				return;
			}
			while ((SalBoolean)(Var.Statics.ghSqlFind.FetchNext(ref Var.Statics.gnSqlFetch)) == true) {
				General.Var.Statics.FiHinweis.Text(Int.SqlFormatNumber(nBelegRefID, (SalNumber)(0)));
				ErrBeleg.Add(nBelegRefID);
			}
			if ((SalBoolean)(ErrBeleg.ItemCount())) {
				General.Var.Statics.FiHinweis.Text((SalString)(""));
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate((SalString)("Vorbereitung")));
				Var.Statics.gsSqlString = (SalString)("\tDELETE FROM fibu_belegzeile\r\n" + "\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\t\tAND\ti_beleg_refid = :nBelegRefID\r\n" + "\t\tAND\tc_kennung = " + Int.SqlFormatNullString((SalString)("ER")));
				if ((SalBoolean)(!hSql_DeleteER.Prepare((string)(Var.Statics.gsSqlString)))) {
					e.Return = (SalNumber)(false);
					return;
				}
				General.Var.Statics.FiHinweis.Text((SalString)(""));
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate((SalString)("Belege kontrollieren")));
				for (nIndex = (SalNumber)(0); nIndex < ErrBeleg.ItemCount(); nIndex = nIndex + 1) {
					nBelegRefID = ErrBeleg.Item(nIndex);
					General.Var.Statics.FiHinweis.Text(Int.SqlFormatNumber(nBelegRefID, (SalNumber)(0)));
					if ((SalBoolean)(!hSql_DeleteER.Execute())) {
						e.Return = (SalNumber)(false);
						return;
					}
					if ((SalBoolean)(BZ.KorrEuroDifferenz((SalSqlHandle)(Var.Statics.ghSqlGlobal), (SalNumber)(nBelegRefID)))) {
						Int.GlobalSqlCommit((SalSqlHandle)(Var.Statics.ghSqlGlobal));
					}
					if ((SalBoolean)(BZ.KorrEigenDifferenz((SalSqlHandle)(Var.Statics.ghSqlGlobal), (SalNumber)(nBelegRefID)))) {
						Int.GlobalSqlCommit((SalSqlHandle)(Var.Statics.ghSqlGlobal));
					}
				}
			}
			General.Var.Statics.FiHinweis.Ende();
			pbEsc.EnableWindow();
			Sal.WaitCursor((SalBoolean)(false));
			General.Int.FiBeep(Int.NLSTranslate((SalString)("Die Aktion wurde erfolgreich ausgeführt.")));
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
