/*
 * OPos fills the euro columns of open items in op_debitor (selections 5 to 7) or op_kreditor (8 to
 * 10) and of their booking rows, then writes one balancing row per open item. It first builds a
 * list of currencies from EuroInfo. When all items are recalculated, it deletes earlier "E" rows.
 * It then prepares four statements on the caller's handles: header update, row update by ROWID,
 * row insert and row select. A header query drives the loop: each item's five header amounts are
 * converted, each booking row is converted, written back and summed, and the insert records the
 * remaining euro difference. Selections 6 and 9 convert from foreign amounts and also book a rate
 * gain or loss; any failed step returns 0 before the final commit.
 */
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Vis;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;
using C1.Win.C1Ribbon;

namespace Pelsaria.ProFI.Fibuabgl
{
    public partial class dlgEuFehlendeEuroWerte : clsGlobalDialog
    {
        /// <summary>
        /// Returns 1 on success and 0 on an unsupported nPar_Art or any failed SQL or booking step.
        /// The seven handles belong to the caller, and this method prepares each of them itself.
        /// sParDatumEinschränkung is appended directly after "AND d_rechnung ", so it must carry
        /// its own comparison operator and operand. For selections 6 and 9 the main header query
        /// ignores both the date fragment and bParAlle.
        /// </summary>
        public SalNumber OPos(SalNumber nPar_Art, SalSqlHandle hSqlPar_FindKopf, SalSqlHandle hSqlPar_UpdateKopf, SalSqlHandle hSqlPar_FindVorgang, SalSqlHandle hSqlPar_UpdateVorgang, SalSqlHandle hSqlPar_InsertVorgang, SalSqlHandle hSqlPar_KursDifferenz, SalString sParDatumEinschränkung, SalNumber bParAlle)
        {
            SqlLocals.OPosLocals locals = new SqlLocals.OPosLocals();
            // The INTO and bind names in the statements below (:nOPRefID, :naEurBetrag[1] and so
            // on) match fields of locals. Locals is handed to this context, so every Execute and
            // FetchNext reads and writes those fields.
            using(new SalContext(this, locals))
            {
                locals.nPar_Art = nPar_Art;
                locals.hSqlPar_FindKopf = hSqlPar_FindKopf;
                locals.hSqlPar_UpdateKopf = hSqlPar_UpdateKopf;
                locals.hSqlPar_FindVorgang = hSqlPar_FindVorgang;
                locals.hSqlPar_UpdateVorgang = hSqlPar_UpdateVorgang;
                locals.hSqlPar_InsertVorgang = hSqlPar_InsertVorgang;
                locals.hSqlPar_KursDifferenz = hSqlPar_KursDifferenz;
                locals.sParDatumEinschränkung = sParDatumEinschränkung;
                locals.bParAlle = bParAlle;
                // Only the six selections 5 to 10 are handled; any other value returns 0 before
                // any display or SQL work.
                if(locals.nPar_Art != 5 && locals.nPar_Art != 6 && locals.nPar_Art != 7 && locals.nPar_Art != 8 && locals.nPar_Art != 9 && locals.nPar_Art != 10) { 
                    return(0); 
                }
                // nPar_Art is used directly as the list index, so the lbAuswahl entry at that
                // position becomes the progress heading.
                Sal.ListQueryText(this.lbAuswahl, locals.nPar_Art, ref locals.sHilf);
                General.Var.Statics.FiHinweis.Oben(locals.sHilf);
                General.Var.Statics.FiHinweis.Text("");
                General.Var.Statics.FiHinweis.Unten(Basis.Int.NLSTranslate("initialisieren"));
                // sEWS collects the currencies from EuroInfo whose naTest entry is nonzero and
                // that differ from the firm currency. Each one is formatted by
                // SqlFormatNullString, and the entries are joined with ", " so the result can go
                // inside a SQL IN list.
                locals.sEWS = "";
                if(Basis.Int.EuroInfo(ref locals.sWährung, ref locals.nTeilnehmer, locals.saTest, locals.naTest, locals.dtaTest1, locals.dtaTest2))
                {
                    locals.nHilf = 1;
                    // The arrays are read from index 1 until the first empty currency string.
                    while(locals.saTest[locals.nHilf]) {
                        if(locals.naTest[locals.nHilf] != 0 && locals.saTest[locals.nHilf] != Basis.Var.Statics.gsFirmaWährung) {
                            // A separator is added only when something is already in the list, so
                            // two qualifying currencies give "first, second" with no leading
                            // comma.
                            if(locals.sEWS) { locals.sEWS = locals.sEWS + ", "; }
                            locals.sEWS = locals.sEWS + Basis.Int.SqlFormatNullString(locals.saTest[locals.nHilf]);
                        }
                        locals.nHilf = locals.nHilf + 1;
                    }
                }
                // Selections 6 and 9 work only on the currencies in sEWS. With an empty list there
                // is nothing to select, and the method reports success without touching the
                // database.
                if(locals.nPar_Art == 6 || locals.nPar_Art == 9) {
                    if(!locals.sEWS) { 
                        return(1); 
                    }
                }
                // Selections 5 to 7 use the op_debitor tables and 8 to 10 the op_kreditor tables.
                // The same split is repeated below for each statement.
                if(locals.nPar_Art == 5 || locals.nPar_Art == 6 || locals.nPar_Art == 7) {
                    locals.sTabVorgang = "op_vorgang_deb";
                    locals.sTabOP = "op_debitor";
                }
                else {
                    locals.sTabVorgang = "op_vorgang_kred";
                    locals.sTabOP = "op_kreditor";
                }
                //-Neuberechnung-//
                if(locals.bParAlle != 0) {
                    // The delete runs only when bParAlle is nonzero and only for selections 5, 7,
                    // 8 and 10. Selections 6 and 9 never remove earlier rows here.
                    if(locals.nPar_Art == 5 || locals.nPar_Art == 7 || locals.nPar_Art == 8 || locals.nPar_Art == 10) {
                        Basis.Var.Statics.gsSqlString = " 	DELETE FROM " + locals.sTabVorgang + "\r\n" +
                                "		WHERE	i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
                                "		AND	i_op_refid = :nOPRefID\r\n" +
                                "		AND 	c_vorgang = " + Basis.Int.SqlFormatNullString("E");
                        if(!locals.hSqlPar_InsertVorgang.Prepare(Basis.Var.Statics.gsSqlString)) { 
                            return(0); 
                        }
                        // The deletion scope matches the main selection below: firm-currency items
                        // for 5 and 8, other currencies for 7 and 10.
                        if(locals.nPar_Art == 5 || locals.nPar_Art == 8) {
                            Basis.Var.Statics.gsSqlString = " SELECT 	i_op_refid\r\n" +
                                    "		INTO	:nOPRefID\r\n" +
                                    "		FROM	" + locals.sTabOP + " \r\n" +
                                    "		WHERE	i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
                                    "		AND	dt_geloescht IS NULL\r\n" +
                                    "		AND	c_waehrung = " + Basis.Int.SqlFormatNullString(Basis.Var.Statics.gsFirmaWährung);
                        }
                        else if(locals.nPar_Art == 7 || locals.nPar_Art == 10) {
                            // An empty sEWS would leave a trailing comma inside NOT IN and make
                            // the statement invalid, so a plain inequality against the firm
                            // currency is used instead.
                            if(!locals.sEWS) {
                                Basis.Var.Statics.gsSqlString = " SELECT i_op_refid\r\n" +
                                        "		INTO	:nOPRefID\r\n" +
                                        "		FROM	" + locals.sTabOP + " \r\n" +
                                        "		WHERE	i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
                                        "		AND	dt_geloescht IS NULL\r\n" +
                                        "		AND	c_waehrung != " + Basis.Int.SqlFormatNullString(Basis.Var.Statics.gsFirmaWährung);
                            }
                            else {
                                Basis.Var.Statics.gsSqlString = " SELECT i_op_refid\r\n" +
                                        "		INTO	:nOPRefID\r\n" +
                                        "		FROM	" + locals.sTabOP + " \r\n" +
                                        "		WHERE	i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
                                        "		AND	dt_geloescht IS NULL\r\n" +
                                        "		AND	c_waehrung NOT IN ( " + Basis.Int.SqlFormatNullString(Basis.Var.Statics.gsFirmaWährung) + ", " + locals.sEWS + " ) ";
                            }
                        }
                        // The fragment restricts the deletion to items whose d_rechnung matches
                        // the caller's date condition.
                        if(locals.sParDatumEinschränkung) {
                            Basis.Var.Statics.gsSqlString = Basis.Var.Statics.gsSqlString + "\r\n" +
                                    "		AND	d_rechnung " + locals.sParDatumEinschränkung;
                        }

                        if(!locals.hSqlPar_FindKopf.PrepareAndExecute(Basis.Var.Statics.gsSqlString)) { 
                            return(0); 
                        }
                        // Each fetch writes an item id into nOPRefID. The prepared delete then
                        // removes that item's "E" rows, and the change is committed at once, one
                        // item at a time.
                        while(locals.hSqlPar_FindKopf.FetchNext(ref Basis.Var.Statics.gnSqlFetch)) {
                            if(!locals.hSqlPar_InsertVorgang.Execute()) { 
                                return(0); 
                            }
                            Basis.Int.GlobalSqlCommit(locals.hSqlPar_InsertVorgang);
                        }
                    }
                }
                if(locals.nPar_Art == 5 || locals.nPar_Art == 6 || locals.nPar_Art == 7) {
                    locals.sHilf = "op_debitor";
                }
                else {
                    locals.sHilf = "op_kreditor";
                }
                Basis.Var.Statics.gsSqlString = " UPDATE " + locals.sHilf + " \r\n" +
                        "		SET 	eur_bruttobetrag = :naEurBetrag[1], \r\n" +
                        "			eur_zahlung = :naEurBetrag[2], \r\n" +
                        "			dec_eigenzahlung = :naEigBetrag[2], \r\n" +
                        "			eur_restbetrag = :naEurBetrag[3], \r\n" +
                        "			eur_stpl_betrag = :naEurBetrag[4], \r\n" +
                        "			eur_stpl_skonto = :naEurBetrag[5]\r\n" +
                        "		WHERE	i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
                        "		AND	i_op_refid = :nOPRefID ";
                if(!locals.hSqlPar_UpdateKopf.Prepare(Basis.Var.Statics.gsSqlString)) { 
                    return(0); 
                }
                if(locals.nPar_Art == 5 || locals.nPar_Art == 6 || locals.nPar_Art == 7) {
                    locals.sHilf = "op_vorgang_deb";
                }
                else {
                    locals.sHilf = "op_vorgang_kred";
                }
                // Booking rows are updated by the ROWID fetched through the row select. Each
                // execute therefore changes exactly the row that was just read.
                Basis.Var.Statics.gsSqlString = " UPDATE " + locals.sHilf + "\r\n" +
                        "		SET 	eur_nettobetrag = :naEurBetrag[6],\r\n" +
                        "			eur_steuerbetrag = :naEurBetrag[7]\r\n" +
                        "		WHERE	ROWID = :sRowID ";
                if(!locals.hSqlPar_UpdateVorgang.Prepare(Basis.Var.Statics.gsSqlString)) { 
                    return(0); 
                }
                if(locals.nPar_Art == 5 || locals.nPar_Art == 6 || locals.nPar_Art == 7) {
                    locals.sHilf = "op_vorgang_deb";
                }
                else {
                    locals.sHilf = "op_vorgang_kred";
                }
                // Selections 5, 7, 8 and 10 insert an "E" row whose i_beleg_refid is the item id
                // itself. The row's dec amounts are zero, and only eur_nettobetrag carries the
                // euro difference.
                if(locals.nPar_Art == 5 || locals.nPar_Art == 7 || locals.nPar_Art == 8 || locals.nPar_Art == 10) {
                    locals.sVorgang = "E";
                    locals.sBemerkung = Basis.Int.NLSTranslate("Euro-Umstellung");
                    locals.dtDatum = Basis.Var.Statics.FIEU_dtEuroStart;
                    locals.nGeJahr = 1999;
                    locals.nRelPeriode = 1;
                    // The default date is FIEU_dtEuroStart with year 1999 and period 1. If the
                    // current period starts later, that start date is used instead, with its year
                    // from GlobalErmJahr and its relative period from FiPeriode_GetRel.
                    if(locals.dtDatum < Basis.Var.Statics.gdtFirmaAktuellePeriodeVon) {
                        locals.dtDatum = Basis.Var.Statics.gdtFirmaAktuellePeriodeVon;
                        locals.nGeJahr = Basis.Int.GlobalErmJahr(Basis.Var.Statics.gdtFirmaAktuellePeriodeVon);
                        locals.nRelPeriode = General.Int.FiPeriode_GetRel(Basis.Var.Statics.gnFirmaAktuellePeriode);
                    }
                    Basis.Var.Statics.gsSqlString = "INSERT INTO " + locals.sHilf + " ( i_firm_refid, i_op_refid,\r\n" +
                            "	i_beleg_refid, d_beleg, \r\n" +
                            "	si_rel_periode, si_jahr,\r\n" +
                            "	c_vorgang, i_personenkonto, \r\n" +
                            "	i_steuerkonto, i_skontokonto, \r\n" +
                            "	dec_nettobetrag, dec_steuerbetrag, dec_fremdbetrag, eur_nettobetrag, eur_steuerbetrag,\r\n" +
                            "	c_bemerkung,  dt_datum, c_benutzer)\r\n" +
                            "VALUES (" + Basis.Var.Statics.gsFirmRefID + ", :nOPRefID,  \r\n" +
                            "	:nOPRefID, :dtDatum, \r\n" +
                            "	:nRelPeriode, :nGeJahr, " + Basis.Int.SqlFormatNullString(locals.sVorgang) + ", :nPekoKto, \r\n" +
                            "	0, 0, \r\n" +
                            "	0, 0, 0, :nEurVorgang, 0, " + Basis.Int.SqlFormatNullString(locals.sBemerkung) + ", :dtVorgang, " + Basis.Int.SqlFormatNullString(Basis.Var.Statics.gsFibuBenutzer) + " )";
                }
                else if(locals.nPar_Art == 6 || locals.nPar_Art == 9) {
                    // Selections 6 and 9 insert a "D" row. Because of the second assignments, its
                    // date, year and relative period always come from the current period. This row
                    // references nBelegRefID and stores nGewinnVerlust in dec_nettobetrag.
                    locals.sVorgang = "D";
                    locals.sBemerkung = Basis.Int.NLSTranslate("Euro-Umstellung");
                    locals.dtDatum = Basis.Var.Statics.FIEU_dtEuroStart;
                    locals.dtDatum = Basis.Var.Statics.gdtFirmaAktuellePeriodeVon;
                    locals.nGeJahr = 1999;
                    locals.nGeJahr = Basis.Int.GlobalErmJahr(Basis.Var.Statics.gdtFirmaAktuellePeriodeVon);
                    locals.nRelPeriode = 1;
                    locals.nRelPeriode = General.Int.FiPeriode_GetRel(Basis.Var.Statics.gnFirmaAktuellePeriode);
                    Basis.Var.Statics.gsSqlString = "INSERT INTO " + locals.sHilf + " ( i_firm_refid, i_op_refid,\r\n" +
                            "	i_beleg_refid, d_beleg, \r\n" +
                            "	si_rel_periode, si_jahr,\r\n" +
                            "	c_vorgang, i_personenkonto, \r\n" +
                            "	i_steuerkonto, i_skontokonto,\r\n" +
                            "	dec_nettobetrag, dec_steuerbetrag, dec_fremdbetrag, eur_nettobetrag, eur_steuerbetrag,\r\n" +
                            "	c_bemerkung,  dt_datum, c_benutzer)\r\n" +
                            "VALUES (" + Basis.Var.Statics.gsFirmRefID + ", :nOPRefID,  \r\n" +
                            "	:nBelegRefID, :dtDatum, \r\n" +
                            "	:nRelPeriode, :nGeJahr, " + Basis.Int.SqlFormatNullString(locals.sVorgang) + ", :nPekoKto, \r\n" +
                            "	0, 0, \r\n" +
                            "	:nGewinnVerlust, 0, 0, :nEurVorgang, 0, " + Basis.Int.SqlFormatNullString(locals.sBemerkung) + ", :dtVorgang, " + Basis.Int.SqlFormatNullString(Basis.Var.Statics.gsFibuBenutzer) + " )";
                }
                // This prepare replaces the earlier DELETE on the same handle, so each later
                // Execute on it inserts one row.
                if(!locals.hSqlPar_InsertVorgang.Prepare(Basis.Var.Statics.gsSqlString)) { 
                    return(0); 
                }

                if(locals.nPar_Art == 5 || locals.nPar_Art == 6 || locals.nPar_Art == 7) {
                    locals.sHilf = "op_vorgang_deb";
                }
                else {
                    locals.sHilf = "op_vorgang_kred";
                }
                // Each row of the current item delivers its own-currency net and tax into
                // naEigBetrag[6] and [7] and its foreign amount into naFreBetrag[8]. It also
                // delivers c_vorgang and the ROWID that the update by ROWID needs.
                Basis.Var.Statics.gsSqlString = " SELECT c_vorgang, dec_nettobetrag, dec_steuerbetrag, dec_fremdbetrag, dt_datum, ROWID\r\n" +
                        "		INTO	:sVorgang, :naEigBetrag[6], :naEigBetrag[7], :naFreBetrag[8], :dtVorgang, :sRowID\r\n" +
                        "		FROM	" + locals.sHilf + "\r\n" +
                        "		WHERE	i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
                        "		AND	i_op_refid = :nOPRefID ";
                // sRowID takes the same IsBlob setting as ROWID before the select that fills it is
                // prepared.
                locals.sRowID.IsBlob = ROWID.IsBlob;
                if(!locals.hSqlPar_FindVorgang.Prepare(Basis.Var.Statics.gsSqlString)) { 
                    return(0); 
                }

                // sHilfDB names the account column that is read into nPekoDB. It is
                // i_forderungskonto for the debitor table and i_verbindlichkonto for the creditor
                // table.
                if(locals.nPar_Art == 5 || locals.nPar_Art == 6 || locals.nPar_Art == 7) {
                    locals.sHilf = "op_debitor";
                    locals.sHilfDB = "i_forderungskonto";
                }
                else {
                    locals.sHilf = "op_kreditor";
                    locals.sHilfDB = "i_verbindlichkonto";
                }
                // Selections 5 and 8 read only the own-currency header amounts of items kept in
                // the firm currency.
                if(locals.nPar_Art == 5 || locals.nPar_Art == 8) {
                    Basis.Var.Statics.gsSqlString = " SELECT i_op_refid, i_personenkonto, c_urbelegid, " + locals.sHilfDB + " , \r\n" +
                            "			dec_eigenbrutto, dec_eigenzahlung, dec_ew_restbetrag, dec_stpl_ew_betrag, dec_stpl_ew_skonto\r\n" +
                            "		INTO	:nOPRefID, :nPekoKto, :sUrBelegID, :nPekoDB, \r\n" +
                            "			:naEigBetrag[1], :naEigBetrag[2], :naEigBetrag[3], :naEigBetrag[4], :naEigBetrag[5]\r\n" +
                            "		FROM	" + locals.sHilf + " \r\n" +
                            "		WHERE	i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
                            "		AND	dt_geloescht IS NULL\r\n" +
                            "		AND	c_waehrung = " + Basis.Int.SqlFormatNullString(Basis.Var.Statics.gsFirmaWährung);
                    if(locals.sParDatumEinschränkung) {
                        Basis.Var.Statics.gsSqlString = Basis.Var.Statics.gsSqlString + "\r\n" +
                                "		AND	d_rechnung " + locals.sParDatumEinschränkung;
                    }
                    // Without bParAlle, only items whose euro gross and euro payment are both zero
                    // or NULL are picked, so items already converted are skipped.
                    if(locals.bParAlle == 0) {
                        Basis.Var.Statics.gsSqlString = Basis.Var.Statics.gsSqlString + "\r\n" +
                                "		AND	( eur_bruttobetrag = 0 OR eur_bruttobetrag IS NULL )\r\n" +
                                "		AND	( eur_zahlung = 0 OR eur_zahlung IS NULL ) ";
                    }
                }
                else if(locals.nPar_Art == 6 || locals.nPar_Art == 9) {
                    // Selections 6 and 9 also read the item currency and the five foreign amounts.
                    // They always limit the query to unconverted items in the sEWS currencies.
                    Basis.Var.Statics.gsSqlString = " SELECT i_op_refid, i_personenkonto, c_urbelegid, " + locals.sHilfDB + ", c_waehrung, \r\n" +
                            "			dec_eigenbrutto, dec_eigenzahlung, dec_ew_restbetrag, dec_stpl_ew_betrag, dec_stpl_ew_skonto,\r\n" +
                            "			dec_fremdbrutto, dec_fremdzahlung, dec_fw_restbetrag, dec_stpl_fw_betrag, dec_stpl_fw_skonto\r\n" +
                            "		INTO	:nOPRefID, :nPekoKto, :sUrBelegID, :nPekoDB, :sWährung, \r\n" +
                            "			:naEigBetrag[1], :naEigBetrag[2], :naEigBetrag[3], :naEigBetrag[4], :naEigBetrag[5], \r\n" +
                            "			:naFreBetrag[1], :naFreBetrag[2], :naFreBetrag[3], :naFreBetrag[4], :naFreBetrag[5]\r\n" +
                            "		FROM	" + locals.sHilf + " \r\n" +
                            "		WHERE	i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
                            "		AND	dt_geloescht IS NULL\r\n" +
                            "		AND	( eur_bruttobetrag = 0 OR eur_bruttobetrag IS NULL )\r\n" +
                            "		AND	( eur_zahlung = 0 OR eur_zahlung IS NULL )\r\n" +
                            "		AND	c_waehrung IN ( " + locals.sEWS + " ) ";
                }
                else if(locals.nPar_Art == 7 || locals.nPar_Art == 10) {
                    // The empty-list case again avoids an invalid NOT IN, as in the deletion query
                    // above.
                    if(!locals.sEWS) {
                        Basis.Var.Statics.gsSqlString = " SELECT i_op_refid, i_personenkonto, c_urbelegid, " + locals.sHilfDB + ", \r\n" +
                                "			dec_eigenbrutto, dec_eigenzahlung, dec_ew_restbetrag, dec_stpl_ew_betrag, dec_stpl_ew_skonto\r\n" +
                                "		INTO	:nOPRefID, :nPekoKto, :sUrBelegID, :nPekoDB, \r\n" +
                                "			:naEigBetrag[1], :naEigBetrag[2], :naEigBetrag[3], :naEigBetrag[4], :naEigBetrag[5]\r\n" +
                                "		FROM	" + locals.sHilf + " \r\n" +
                                "		WHERE	i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
                                "		AND	dt_geloescht IS NULL\r\n" +
                                "		AND	c_waehrung != " + Basis.Int.SqlFormatNullString(Basis.Var.Statics.gsFirmaWährung);
                    }
                    else {
                        Basis.Var.Statics.gsSqlString = " SELECT i_op_refid, i_personenkonto, c_urbelegid, " + locals.sHilfDB + ", \r\n" +
                                "			dec_eigenbrutto, dec_eigenzahlung, dec_ew_restbetrag, dec_stpl_ew_betrag, dec_stpl_ew_skonto\r\n" +
                                "		INTO	:nOPRefID, :nPekoKto, :sUrBelegID, :nPekoDB, \r\n" +
                                "			:naEigBetrag[1], :naEigBetrag[2], :naEigBetrag[3], :naEigBetrag[4], :naEigBetrag[5]\r\n" +
                                "		FROM	" + locals.sHilf + " \r\n" +
                                "		WHERE	i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
                                "		AND	dt_geloescht IS NULL\r\n" +
                                "		AND	c_waehrung NOT IN ( " + Basis.Int.SqlFormatNullString(Basis.Var.Statics.gsFirmaWährung) + ", " + locals.sEWS + " ) ";
                    }
                    if(locals.sParDatumEinschränkung) {
                        Basis.Var.Statics.gsSqlString = Basis.Var.Statics.gsSqlString + "\r\n" +
                                "		AND	d_rechnung " + locals.sParDatumEinschränkung;
                    }
                    if(locals.bParAlle == 0) {
                        Basis.Var.Statics.gsSqlString = Basis.Var.Statics.gsSqlString + "\r\n" +
                                "		AND	( eur_bruttobetrag = 0 OR eur_bruttobetrag IS NULL )\r\n" +
                                "		AND	( eur_zahlung = 0 OR eur_zahlung IS NULL ) ";
                    }
                }
                // Each fetch below loads one item's id, account fields and amounts into locals,
                // and the rest of the loop body works on that item.
                if(!locals.hSqlPar_FindKopf.PrepareAndExecute(Basis.Var.Statics.gsSqlString)) { 
                    return(0); 
                }
                General.Var.Statics.FiHinweis.Unten(Basis.Int.NLSTranslate("wird angepasst"));
                while(locals.hSqlPar_FindKopf.FetchNext(ref Basis.Var.Statics.gnSqlFetch)) {
                    // The current item id is shown as progress text.
                    General.Var.Statics.FiHinweis.Text(Basis.Int.SqlFormatNumber(locals.nOPRefID, 0));
                    if(locals.nPar_Art == 6 || locals.nPar_Art == 9) {
                        // The rate date is the dtaTest1 entry of the first nonzero EuroInfo entry
                        // whose currency equals the item currency. After a match the index jumps
                        // to nTeilnehmer + 1. If nothing matches, dtDatum stays null.
                        locals.dtDatum = SalDateTime.Null;
                        locals.nHilf = 1;
                        while(locals.saTest[locals.nHilf]) {
                            if(locals.naTest[locals.nHilf] != 0 && locals.saTest[locals.nHilf] == locals.sWährung) {
                                locals.dtDatum = locals.dtaTest1[locals.nHilf];
                                locals.nHilf = locals.nTeilnehmer;
                            }
                            locals.nHilf = locals.nHilf + 1;
                        }
                        // EuroFremdBetrag returns two results for each foreign amount: an
                        // own-currency value in naHilfBetrag and a euro value in naEurBetrag. A
                        // zero amount or a failed conversion sets both to 0. GetArray(n)[n] passes
                        // element n by reference.
                        if(locals.naFreBetrag[1]) {
                            if(!Basis.Int.EuroFremdBetrag(locals.sWährung, locals.dtDatum, 0, 0, locals.naFreBetrag[1], ref locals.naHilfBetrag.GetArray(1)[1], ref locals.naEurBetrag.GetArray(1)[1])) {
                                locals.naEurBetrag[1] = 0;
                                locals.naHilfBetrag[1] = 0;
                            }
                        }
                        else {
                            locals.naEurBetrag[1] = 0;
                            locals.naHilfBetrag[1] = 0;
                        }
                        if(locals.naFreBetrag[2]) {
                            if(!Basis.Int.EuroFremdBetrag(locals.sWährung, locals.dtDatum, 0, 0, locals.naFreBetrag[2], ref locals.naHilfBetrag.GetArray(2)[2], ref locals.naEurBetrag.GetArray(2)[2])) {
                                locals.naEurBetrag[2] = 0;
                                locals.naHilfBetrag[2] = 0;
                            }
                        }
                        else {
                            locals.naEurBetrag[2] = 0;
                            locals.naHilfBetrag[2] = 0;
                        }
                        if(locals.naFreBetrag[3]) {
                            if(!Basis.Int.EuroFremdBetrag(locals.sWährung, locals.dtDatum, 0, 0, locals.naFreBetrag[3], ref locals.naHilfBetrag.GetArray(3)[3], ref locals.naEurBetrag.GetArray(3)[3])) {
                                locals.naEurBetrag[3] = 0;
                                locals.naHilfBetrag[3] = 0;
                            }
                        }
                        else {
                            locals.naEurBetrag[3] = 0;
                            locals.naHilfBetrag[3] = 0;
                        }
                        if(locals.naFreBetrag[4]) {
                            if(!Basis.Int.EuroFremdBetrag(locals.sWährung, locals.dtDatum, 0, 0, locals.naFreBetrag[4], ref locals.naHilfBetrag.GetArray(4)[4], ref locals.naEurBetrag.GetArray(4)[4])) {
                                locals.naEurBetrag[4] = 0;
                                locals.naHilfBetrag[4] = 0;
                            }
                        }
                        else {
                            locals.naEurBetrag[4] = 0;
                            locals.naHilfBetrag[4] = 0;
                        }
                        if(locals.naFreBetrag[5]) {
                            if(!Basis.Int.EuroFremdBetrag(locals.sWährung, locals.dtDatum, 0, 0, locals.naFreBetrag[5], ref locals.naHilfBetrag.GetArray(5)[5], ref locals.naEurBetrag.GetArray(5)[5])) {
                                locals.naEurBetrag[5] = 0;
                                locals.naHilfBetrag[5] = 0;
                            }
                        }
                        else {
                            locals.naEurBetrag[5] = 0;
                            locals.naHilfBetrag[5] = 0;
                        }
                    }
                    else {
                        // Items in the other selections are converted from their own-currency
                        // amounts at FIEU_dtEuroStart. naFreBetrag[0] only receives an unused
                        // output, and a zero amount or a failed conversion leaves a euro value of
                        // 0.
                        if(locals.naEigBetrag[1]) {
                            if(!Basis.Int.EuroEigenBetrag(Basis.Var.Statics.gsFirmaWährung, Basis.Var.Statics.FIEU_dtEuroStart, 0, 0, ref locals.naFreBetrag.GetArray(0)[0], locals.naEigBetrag[1], ref locals.naEurBetrag.GetArray(1)[1])) {
                                locals.naEurBetrag[1] = 0;
                            }
                        }
                        else {
                            locals.naEurBetrag[1] = 0;
                        }
                        if(locals.naEigBetrag[2]) {
                            if(!Basis.Int.EuroEigenBetrag(Basis.Var.Statics.gsFirmaWährung, Basis.Var.Statics.FIEU_dtEuroStart, 0, 0, ref locals.naFreBetrag.GetArray(0)[0], locals.naEigBetrag[2], ref locals.naEurBetrag.GetArray(2)[2])) {
                                locals.naEurBetrag[2] = 0;
                            }
                        }
                        else {
                            locals.naEurBetrag[2] = 0;
                        }
                        if(locals.naEigBetrag[3]) {
                            if(!Basis.Int.EuroEigenBetrag(Basis.Var.Statics.gsFirmaWährung, Basis.Var.Statics.FIEU_dtEuroStart, 0, 0, ref locals.naFreBetrag.GetArray(0)[0], locals.naEigBetrag[3], ref locals.naEurBetrag.GetArray(3)[3])) {
                                locals.naEurBetrag[3] = 0;
                            }
                        }
                        else {
                            locals.naEurBetrag[3] = 0;
                        }
                        if(locals.naEigBetrag[4]) {
                            if(!Basis.Int.EuroEigenBetrag(Basis.Var.Statics.gsFirmaWährung, Basis.Var.Statics.FIEU_dtEuroStart, 0, 0, ref locals.naFreBetrag.GetArray(0)[0], locals.naEigBetrag[4], ref locals.naEurBetrag.GetArray(4)[4])) {
                                locals.naEurBetrag[4] = 0;
                            }
                        }
                        else {
                            locals.naEurBetrag[4] = 0;
                        }
                        if(locals.naEigBetrag[5]) {
                            if(!Basis.Int.EuroEigenBetrag(Basis.Var.Statics.gsFirmaWährung, Basis.Var.Statics.FIEU_dtEuroStart, 0, 0, ref locals.naFreBetrag.GetArray(0)[0], locals.naEigBetrag[5], ref locals.naEurBetrag.GetArray(5)[5])) {
                                locals.naEurBetrag[5] = 0;
                            }
                        }
                        else {
                            locals.naEurBetrag[5] = 0;
                        }
                    }
                    // These slots accumulate per item, so they are cleared before its booking rows
                    // are read. Index 9 collects "P" rows, index 10 all other rows, and
                    // naHilfBetrag[11] and [12] collect net and tax of "P" rows.
                    locals.naEigBetrag[9] = 0;
                    locals.naEigBetrag[10] = 0;
                    locals.naEurBetrag[9] = 0;
                    locals.naEurBetrag[10] = 0;
                    locals.naHilfBetrag[9] = 0;
                    locals.naHilfBetrag[10] = 0;
                    locals.naHilfBetrag[11] = 0;
                    locals.naHilfBetrag[12] = 0;
                    // The row select uses the current nOPRefID, so it returns only the booking
                    // rows of this item.
                    if(!locals.hSqlPar_FindVorgang.Execute()) { 
                        return(0); 
                    }
                    while(locals.hSqlPar_FindVorgang.FetchNext(ref Basis.Var.Statics.gnSqlFetch)) {
                        // The recomputed net and tax slots are cleared for each row, so a row
                        // without a foreign amount adds nothing from the previous row.
                        locals.naHilfBetrag[6] = 0;
                        locals.naHilfBetrag[7] = 0;
                        if(locals.nPar_Art == 6 || locals.nPar_Art == 9) {
                            locals.naEurBetrag[6] = 0;
                            locals.naEurBetrag[7] = 0;
                            // The row's foreign amount is converted the same way as the header
                            // amounts, giving a euro total in slot 8 and an own-currency total in
                            // slot 8.
                            if(locals.naFreBetrag[8]) {
                                if(!Basis.Int.EuroFremdBetrag(locals.sWährung, locals.dtDatum, 0, 0, locals.naFreBetrag[8], ref locals.naHilfBetrag.GetArray(8)[8], ref locals.naEurBetrag.GetArray(8)[8])) {
                                    locals.naEurBetrag[8] = 0;
                                    locals.naHilfBetrag[8] = 0;
                                }
                            }
                            else {
                                locals.naEurBetrag[8] = 0;
                                locals.naHilfBetrag[8] = 0;
                            }
                            // The euro total is split in the ratio of the stored net to net plus
                            // tax. Only the net part is rounded by __EuroRunde, and tax is the
                            // remainder so both always add up to the total. Example: total 100,
                            // net 300, tax 57 gives 100·300/357 = 84.03… for net before rounding,
                            // and 100 minus that for tax. A zero net plus tax puts the whole total
                            // into tax.
                            if(locals.naEurBetrag[8]) {
                                if(locals.naEigBetrag[6] + locals.naEigBetrag[7]) {
                                    locals.naEurBetrag[6] = Basis.Int.__EuroRunde(locals.naEurBetrag[8] * locals.naEigBetrag[6] / (locals.naEigBetrag[6] + locals.naEigBetrag[7]));
                                }
                                else {
                                    locals.naEurBetrag[6] = 0;
                                }
                                locals.naEurBetrag[7] = locals.naEurBetrag[8] - locals.naEurBetrag[6];
                            }
                            // The own-currency total in slot 8 is split by the same ratio. It
                            // feeds the gain or loss calculated after the row loop.
                            if(locals.naHilfBetrag[8]) {
                                if(locals.naEigBetrag[6] + locals.naEigBetrag[7]) {
                                    locals.naHilfBetrag[6] = Basis.Int.__EuroRunde(locals.naHilfBetrag[8] * locals.naEigBetrag[6] / (locals.naEigBetrag[6] + locals.naEigBetrag[7]));
                                }
                                else {
                                    locals.naHilfBetrag[6] = 0;
                                }
                                locals.naHilfBetrag[7] = locals.naHilfBetrag[8] - locals.naHilfBetrag[6];
                            }
                        }
                        else {
                            // Other selections convert the stored net and tax of each row
                            // directly. A zero or failed conversion gives 0.
                            if(locals.naEigBetrag[6]) {
                                if(!Basis.Int.EuroEigenBetrag(Basis.Var.Statics.gsFirmaWährung, Basis.Var.Statics.FIEU_dtEuroStart, 0, 0, ref locals.naFreBetrag.GetArray(0)[0], locals.naEigBetrag[6], ref locals.naEurBetrag.GetArray(6)[6])) {
                                    locals.naEurBetrag[6] = 0;
                                }
                            }
                            else {
                                locals.naEurBetrag[6] = 0;
                            }
                            if(locals.naEigBetrag[7]) {
                                if(!Basis.Int.EuroEigenBetrag(Basis.Var.Statics.gsFirmaWährung, Basis.Var.Statics.FIEU_dtEuroStart, 0, 0, ref locals.naFreBetrag.GetArray(0)[0], locals.naEigBetrag[7], ref locals.naEurBetrag.GetArray(7)[7])) {
                                    locals.naEurBetrag[7] = 0;
                                }
                            }
                            else {
                                locals.naEurBetrag[7] = 0;
                            }
                        }
                        // The converted net and tax are written to the row identified by sRowID
                        // before the totals are updated.
                        if(!locals.hSqlPar_UpdateVorgang.Execute()) { 
                            return(0); 
                        }
                        // Rows with c_vorgang "P" or "p" are summed into index 9 and all others
                        // into index 10. Both compare later against header slots 1 and 2.
                        if(locals.sVorgang == "P" || locals.sVorgang == "p") {
                            locals.naEurBetrag[9] = locals.naEurBetrag[9] + locals.naEurBetrag[6] + locals.naEurBetrag[7];
                            locals.naEigBetrag[9] = locals.naEigBetrag[9] + locals.naEigBetrag[6] + locals.naEigBetrag[7];
                            locals.naHilfBetrag[9] = locals.naHilfBetrag[9] + locals.naHilfBetrag[6] + locals.naHilfBetrag[7];
                            locals.naHilfBetrag[11] = locals.naHilfBetrag[11] + locals.naHilfBetrag[6];
                            locals.naHilfBetrag[12] = locals.naHilfBetrag[12] + locals.naHilfBetrag[7];
                        }
                        else {
                            locals.naEurBetrag[10] = locals.naEurBetrag[10] + locals.naEurBetrag[6] + locals.naEurBetrag[7];
                            locals.naEigBetrag[10] = locals.naEigBetrag[10] + locals.naEigBetrag[6] + locals.naEigBetrag[7];
                            locals.naHilfBetrag[10] = locals.naHilfBetrag[10] + locals.naHilfBetrag[6] + locals.naHilfBetrag[7];
                        }
                    }
                    // Only selections 6 and 9 book a rate difference. The posting area comes from
                    // the current cmbBuchungskreis selection.
                    if(locals.nPar_Art == 6 || locals.nPar_Art == 9) {
                        this.cmbBuchungskreis.GetSelectedItem(ref nBuchungskreis);
                        // The difference is the stored own-currency total of all rows minus the
                        // total recomputed from the foreign amounts. Example: stored 1000,
                        // recomputed 980 gives 20. A zero difference books nothing.
                        locals.nGewinnVerlust = locals.naEigBetrag[9] + locals.naEigBetrag[10] - (locals.naHilfBetrag[9] + locals.naHilfBetrag[10]) + 0;
                        if(locals.nGewinnVerlust != 0) {
                            // For selection 6 the account key is -1 and "DE". A negative
                            // difference books a gain and a positive one a loss, and both receive
                            // the negated value. A returned reference of 0 aborts with 0.
                            if(locals.nPar_Art == 6) {
                                locals.nPekoKennung = -1;
                                locals.sPekoKennung = "DE";
                                if(locals.nGewinnVerlust < 0) {
                                    if(!(locals.nBelegRefID = General.Var.Statics.FiBuchBeleg.KursGewinn(locals.hSqlPar_KursDifferenz, locals.dtDatum, locals.sUrBelegID, -locals.nGewinnVerlust, locals.nPekoKto, locals.nPekoKennung, locals.sPekoKennung, locals.nPekoDB, nBuchungskreis))) {
                                        return(0);
                                    }
                                }
                                else {
                                    if(!(locals.nBelegRefID = General.Var.Statics.FiBuchBeleg.KursVerlust(locals.hSqlPar_KursDifferenz, locals.dtDatum, locals.sUrBelegID, -locals.nGewinnVerlust, locals.nPekoKto, locals.nPekoKennung, locals.sPekoKennung, locals.nPekoDB, nBuchungskreis))) {
                                        return(0);
                                    }
                                }
                            }
                            else {
                                // For selection 9 the account key is -2 and "KE". A positive
                                // difference books a gain and any other nonzero value a loss, and
                                // both receive the value unchanged.
                                locals.nPekoKennung = -2;
                                locals.sPekoKennung = "KE";
                                if(locals.nGewinnVerlust > 0) {
                                    if(!(locals.nBelegRefID = General.Var.Statics.FiBuchBeleg.KursGewinn(locals.hSqlPar_KursDifferenz, locals.dtDatum, locals.sUrBelegID, locals.nGewinnVerlust, locals.nPekoKto, locals.nPekoKennung, locals.sPekoKennung, locals.nPekoDB, nBuchungskreis))) {
                                        return(0);
                                    }
                                }
                                else {
                                    if(!(locals.nBelegRefID = General.Var.Statics.FiBuchBeleg.KursVerlust(locals.hSqlPar_KursDifferenz, locals.dtDatum, locals.sUrBelegID, locals.nGewinnVerlust, locals.nPekoKto, locals.nPekoKennung, locals.sPekoKennung, locals.nPekoDB, nBuchungskreis))) {
                                        return(0);
                                    }
                                }
                            }
                            // The booked difference is taken off the own-currency payment before
                            // the header update writes it back. For a difference of 20,
                            // dec_eigenzahlung drops by 20.
                            locals.naEigBetrag[2] = locals.naEigBetrag[2] - locals.nGewinnVerlust;
                        }
                    }
                    // This writes the header's converted euro amounts for the current item.
                    if(!locals.hSqlPar_UpdateKopf.Execute()) { 
                        return(0); 
                    }
                    // The sign is flipped before the insert, so the "D" row stores the opposite
                    // sign of the difference that was booked.
                    locals.nGewinnVerlust = -locals.nGewinnVerlust;
                    locals.nEurVorgang = 0;
                    // nEurVorgang is the euro amount that reconciles header and rows: (gross minus
                    // "P" rows) minus (other rows minus payment). Example: gross 500, "P" rows
                    // 499.99, other rows 200, payment 200 gives 0.01. If both pairs already match,
                    // it stays 0.
                    if(locals.naEurBetrag[9] != locals.naEurBetrag[1] || locals.naEurBetrag[10] != locals.naEurBetrag[2]) {
                        locals.nEurVorgang = locals.naEurBetrag[1] - locals.naEurBetrag[9] - (locals.naEurBetrag[10] - locals.naEurBetrag[2]) + 0;
                    }
                    locals.dtVorgang = SalDateTime.Current;
                    // The balancing row is inserted for every fetched item, even when nEurVorgang
                    // is 0.
                    if(!locals.hSqlPar_InsertVorgang.Execute()) { 
                        return(0); 
                    }
                }
                // The work of the main loop is committed only here, so an early return of 0 leaves
                // it uncommitted by this method.
                Basis.Int.GlobalSqlCommit(locals.hSqlPar_UpdateKopf);
                return(1);
            }
        }
    }
}
