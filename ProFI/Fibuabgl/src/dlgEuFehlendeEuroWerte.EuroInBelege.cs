/*
 * Recalculates missing euro amounts for booking headers (fibu_belegkopf) and booking lines
 * (fibu_belegzeile), then corrects rounding differences per booking. EuroInBK and EuroInBZ follow
 * the same pattern. First they run bulk UPDATEs that zero the euro columns and commit them. Then
 * they prepare a parameterized UPDATE on hParSqlUpdate, walk a SELECT on hParSqlFind row by row,
 * compute the euro value into locals, execute the update, and commit once at the end. Every
 * statement text is built in the shared static gsSqlString, and each caller-supplied restriction
 * string is appended verbatim to the WHERE clauses. Each method returns 1 on success and 0 after a
 * rollback on the first failed statement.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Basis;
using Bas = Pelsaria.ProFI.Basis;
using Gen = Pelsaria.ProFI.General;

namespace Pelsaria.ProFI.Fibuabgl
{
   public partial class dlgEuFehlendeEuroWerte : clsGlobalDialog
   {
      /// <summary>
      /// Fills eur_betrag of the headers selected by EuroBelegartEinschränkung() and
      /// sParEinschränkung. It needs two handles because the SELECT cursor on hParSqlFind stays
      /// open while hParSqlUpdate executes once per fetched row.
      /// </summary>
      public SalNumber EuroInBK( SalSqlHandle hParSqlUpdate, 
                                 SalSqlHandle hParSqlFind, 
                                 SalString sParEinschränkung)

      { 
         // The :nBelegRefID and :Betrag.* names in the SQL below refer to fields of locals inside
         // this SalContext. Values fetched by INTO can therefore be read in the loop, and the
         // UPDATE picks up whatever the loop last wrote there.
         SqlLocals.EuroInBKLocals locals = new SqlLocals.EuroInBKLocals();
         using (new SalContext(this, locals)) {
               // Belegkopfzeilen bei denen der Euro-Wert fehlt
            Gen.Var.Statics.FiHinweis.Oben(Bas.Int.NLSTranslate("Belegkopf"));
            Gen.Var.Statics.FiHinweis.Text("");
            Gen.Var.Statics.FiHinweis.Unten(Bas.Int.NLSTranslate("NULL-Werte"));
            // Zeroes every matched header and commits immediately, so rows left NULL are cleared.
            // This reset survives even if the recalculation loop later rolls back.
            Bas.Var.Statics.gsSqlString = @"	UPDATE	fibu_belegkopf
		SET 	eur_betrag = 0
		WHERE	i_firm_refid = " + Bas.Var.Statics.gsFirmRefID + @"
		" + EuroBelegartEinschränkung() + @"
		" + sParEinschränkung/*string*/;
            if (!hParSqlUpdate.PrepareAndExecute(Bas.Var.Statics.gsSqlString)) {
               Bas.Int.GlobalSqlRollback(hParSqlUpdate);
               return 0;
            }
            Bas.Int.GlobalSqlCommit(hParSqlUpdate);

            // Independent of EuroBelegartEinschränkung, this zeroes type 32 headers kept in the
            // firm's own currency, whether or not that filter includes them.
            Bas.Var.Statics.gsSqlString = @"	UPDATE	fibu_belegkopf
		SET 	eur_betrag = 0
		WHERE	i_firm_refid = " + Bas.Var.Statics.gsFirmRefID + @"
" + @"		AND	si_belegart = " + Bas.Int.SqlFormatNumber(32, 0) + @"
" + @"		AND	c_waehrung = " + Bas.Int.SqlFormatNullString(Bas.Var.Statics.gsFirmaWährung) + @"
		" + sParEinschränkung/*string*/;
            if (!hParSqlUpdate.PrepareAndExecute(Bas.Var.Statics.gsSqlString)) {
               Bas.Int.GlobalSqlRollback(hParSqlUpdate);
               return 0;
            }
            Bas.Int.GlobalSqlCommit(hParSqlUpdate);

            // Belegkopfzeilen
            Gen.Var.Statics.FiHinweis.Oben(Bas.Int.NLSTranslate("Belegkopf"));
            Gen.Var.Statics.FiHinweis.Unten(Bas.Int.NLSTranslate("initialisieren"));
            // Prepared only, not executed. The bind values are read from locals at each Execute
            // inside the fetch loop.
            Bas.Var.Statics.gsSqlString = @" UPDATE	fibu_belegkopf
		SET 	eur_betrag = :Betrag.nEur
		WHERE	i_firm_refid = " + Bas.Var.Statics.gsFirmRefID + @"
" + @"		AND	i_beleg_refid = :nBelegRefID ";
            if (!hParSqlUpdate.Prepare(Bas.Var.Statics.gsSqlString)) {
               Bas.Int.GlobalSqlRollback(hParSqlUpdate);
               return 0;
            }

            // Uses the same restriction as the first reset, so every header zeroed there is
            // revisited and given its computed value.
            Bas.Var.Statics.gsSqlString = @" SELECT i_beleg_refid, dec_betrag, c_waehrung, dec_fremdbetrag
		INTO	:nBelegRefID, :Betrag.nEig, :Betrag.sWährung, :Betrag.nFre
		FROM	fibu_belegkopf
		WHERE	i_firm_refid = " + Bas.Var.Statics.gsFirmRefID + @"
		" + EuroBelegartEinschränkung() + @"
		" + sParEinschränkung/*string*/;
            // On a failed SELECT the rollback goes to the update handle. The two reset commits
            // above stay in effect.
            if (!hParSqlFind.PrepareAndExecute(Bas.Var.Statics.gsSqlString)) {
               Bas.Int.GlobalSqlRollback(hParSqlUpdate);
               return 0;
            }
            Gen.Var.Statics.FiHinweis.Unten(Bas.Int.NLSTranslate("wird angepasst"));
            // Each FetchNext overwrites nBelegRefID and the Betrag fields in locals. The fetch
            // status lands in the shared gnSqlFetch.
            while (hParSqlFind.FetchNext(ref Bas.Var.Statics.gnSqlFetch)) {
               Gen.Var.Statics.FiHinweis.Text(Bas.Int.SqlFormatNumber(locals.nBelegRefID, 0));
               // For a EUR header the foreign amount already is the euro amount. For example,
               // dec_fremdbetrag 100.00 becomes eur_betrag 100.00.
               if ((bool)(locals.Betrag.sWährung == "EUR")) {
                  locals.Betrag.nEur = locals.Betrag.nFre;
               } else if (!Bas.Int.EuroEigenBetrag(Bas.Var.Statics.gsFirmaWährung,
                                                   Bas.Var.Statics.FIEU_dtEuroStart,
                                                   0, 0,
                                                   ref locals.Betrag.nFre, locals.Betrag.nEig, 
                                                   ref locals.Betrag.nEur)) {
                 // EuroEigenBetrag receives the firm currency, the euro start date and the foreign
                 // and own amounts, and writes nEur by reference. When it reports failure, 0 is
                 // stored instead.
                 locals.Betrag.nEur = 0;
               }
               locals.Betrag.nEur = locals.Betrag.nEur + 0;
               // Writes nEur for the current nBelegRefID. The first failure rolls back every row
               // updated since the last commit and returns 0.
               if (!hParSqlUpdate.Execute()) {
                  Bas.Int.GlobalSqlRollback(hParSqlUpdate);
                  return 0;
               }
            }
            // All per-row updates are committed together, only after the whole cursor has been
            // read.
            Bas.Int.GlobalSqlCommit(hParSqlUpdate);
         }
         return 1;
      }

      /// <summary>
      /// Same scheme as EuroInBK for booking lines, updating both eur_betrag and eur_steuerbetrag.
      /// Each line is identified by booking and line refid together.
      /// </summary>
      public SalNumber EuroInBZ( SalSqlHandle hParSqlUpdate, 
                                SalSqlHandle hParSqlFind, 
                                SalString sParEinschränkung)
      { 
         SqlLocals.EuroInBZLocals locals = new SqlLocals.EuroInBZLocals();
         using (new SalContext(this, locals)) {
               // Belegzeilen bei denen der Euro-Wert fehlt
            Gen.Var.Statics.FiHinweis.Oben(Bas.Int.NLSTranslate("Belegzeile"));
            Gen.Var.Statics.FiHinweis.Text("");
            Gen.Var.Statics.FiHinweis.Unten(Bas.Int.NLSTranslate("NULL-Werte"));
            // Zeroes both euro columns of the matched lines and commits. The loop below runs over
            // a differently filtered set, so lines outside it keep these zeros.
            Bas.Var.Statics.gsSqlString = @" UPDATE	fibu_belegzeile
		SET 	eur_betrag = 0, eur_steuerbetrag = 0
		WHERE	i_firm_refid = " + Bas.Var.Statics.gsFirmRefID + @"
		" + EuroBelegartEinschränkung() + @"
		" + sParEinschränkung/*string*/;
            if (!hParSqlUpdate.PrepareAndExecute(Bas.Var.Statics.gsSqlString)) {
               Bas.Int.GlobalSqlRollback(hParSqlUpdate);
               return 0;
            }
            Bas.Int.GlobalSqlCommit(hParSqlUpdate);

            // Skipped for a EUR firm, where lines of type 32 in the firm currency are already euro
            // lines.
            if ((bool)(Bas.Var.Statics.gsFirmaWährung != "EUR")) {
               Bas.Var.Statics.gsSqlString = @" UPDATE	fibu_belegzeile
		SET 	eur_betrag = 0, eur_steuerbetrag = 0
		WHERE	i_firm_refid = " + Bas.Var.Statics.gsFirmRefID + @"
" + @"		AND	si_belegart = " + Bas.Int.SqlFormatNumber(32, 0) + @"
" + @"		AND	c_waehrung = " + Bas.Int.SqlFormatNullString(Bas.Var.Statics.gsFirmaWährung) + @"
		" + sParEinschränkung/*string*/;
               if (!hParSqlUpdate.PrepareAndExecute(Bas.Var.Statics.gsSqlString)) {
                  Bas.Int.GlobalSqlRollback(hParSqlUpdate);
                  return 0;
               }
               Bas.Int.GlobalSqlCommit(hParSqlUpdate);
            }

            // Fremd-Firma für Euro zu Fremdwährung
            if ((Bas.Var.Statics.gsFirmaWährung != "EUR")) {
               // For a non-EUR firm, type 2 lines in the firm currency dated after the firm's
               // start year get euro values of 0.
               Bas.Var.Statics.gsSqlString = @" UPDATE	fibu_belegzeile
		SET 	eur_betrag = 0, eur_steuerbetrag = 0
		WHERE	i_firm_refid = " + Bas.Var.Statics.gsFirmRefID + @"
" + @"		AND	si_belegart = " + Bas.Int.SqlFormatNumber(2, 0) + @"
" + @"		AND	c_waehrung = " + Bas.Int.SqlFormatNullString(Bas.Var.Statics.gsFirmaWährung) + @"
" + @"		AND	si_jahr > " + Bas.Int.SqlFormatNumber(Bas.Var.Statics.gdtFirmaStart.Year(), 0) + @"
		" + sParEinschränkung/*string*/;
               if (!hParSqlUpdate.PrepareAndExecute(Bas.Var.Statics.gsSqlString)) {
                  Bas.Int.GlobalSqlRollback(hParSqlUpdate);
                  return 0;
               }
               Bas.Int.GlobalSqlCommit(hParSqlUpdate);
            }

            // Runs for every firm. Type 2 lines booked in EUR after the start year take their
            // foreign amount as eur_betrag, with tax set to 0.
            Bas.Var.Statics.gsSqlString = @" UPDATE	fibu_belegzeile
		SET 	eur_betrag = dec_fremdbetrag, eur_steuerbetrag = 0
		WHERE	i_firm_refid = " + Bas.Var.Statics.gsFirmRefID + @"
" + @"		AND	si_belegart = " + Bas.Int.SqlFormatNumber(2, 0) + @"
" + @"		AND	c_waehrung = " + Bas.Int.SqlFormatNullString("EUR") + @"
" + @"		AND	si_jahr > " + Bas.Int.SqlFormatNumber(Bas.Var.Statics.gdtFirmaStart.Year(), 0) + @"
		" + sParEinschränkung/*string*/;
            if (!hParSqlUpdate.PrepareAndExecute(Bas.Var.Statics.gsSqlString)) {
               Bas.Int.GlobalSqlRollback(hParSqlUpdate);
               return 0;
            }
            Bas.Int.GlobalSqlCommit(hParSqlUpdate);

            // Belegzeilen
            Gen.Var.Statics.FiHinweis.Oben(Bas.Int.NLSTranslate("Belegzeile"));
            Gen.Var.Statics.FiHinweis.Text("");
            Gen.Var.Statics.FiHinweis.Unten(Bas.Int.NLSTranslate("initialisieren"));

            // The key includes i_zeilen_refid because a booking has many lines. Without it, one
            // execute would overwrite every line of the booking.
            Bas.Var.Statics.gsSqlString = @" UPDATE	fibu_belegzeile
		SET 	eur_betrag = :Betrag.nEur,
			eur_steuerbetrag = :Steuer.nEur
		WHERE	i_firm_refid = " + Bas.Var.Statics.gsFirmRefID + @"
" + @"		AND	i_beleg_refid = :nBelegRefID
" + @"		AND	i_zeilen_refid = :nZeilenRefID ";
            if (!hParSqlUpdate.Prepare(Bas.Var.Statics.gsSqlString)) {
               Bas.Int.GlobalSqlRollback(hParSqlUpdate);
               return 0;
            }

            // Excludes types 32 and 17 directly rather than applying EuroBelegartEinschränkung. It
            // also fetches si_jahr and si_belegart for the branch in the loop.
            Bas.Var.Statics.gsSqlString = @" SELECT i_beleg_refid, i_zeilen_refid, dec_betrag, dec_steuerbetrag, c_waehrung, dec_fremdbetrag, si_jahr, si_belegart
		INTO	:nBelegRefID, :nZeilenRefID, :Betrag.nEig, :Steuer.nEig, :Betrag.sWährung, :Betrag.nFre, :nGJahr, :nBelegArt
		FROM	fibu_belegzeile
		WHERE	i_firm_refid = " + Bas.Var.Statics.gsFirmRefID + @"
" + @"	 	AND	si_belegart != " + Bas.Int.SqlFormatNumber(32, 0) + @"
" + @"		AND	si_belegart != " + Bas.Int.SqlFormatNumber(17, 0) + @"
		" + sParEinschränkung/*string*/;
            if (!hParSqlFind.PrepareAndExecute(Bas.Var.Statics.gsSqlString)) {
               Bas.Int.GlobalSqlRollback(hParSqlUpdate);
               return 0;
            }
            Gen.Var.Statics.FiHinweis.Unten(Bas.Int.NLSTranslate("wird angepasst"));
            while (hParSqlFind.FetchNext(ref Bas.Var.Statics.gnSqlFetch)) {
               Gen.Var.Statics.FiHinweis.Text(Bas.Int.SqlFormatNumber(locals.nBelegRefID, 0));
               // Example with a start year of 2020: a type 2 line from 2021 in USD gets 0, and in
               // EUR with 100.00 foreign it gets 100.00. The same USD line from 2020 falls through
               // to EuroEigenBetrag.
               if (((locals.nGJahr > Bas.Var.Statics.gdtFirmaStart.Year()) && (locals.nBelegArt == 2))) {
                  // bestehende EUR-Zeilen im GJ zu 0,00 erzwingen
                  if ((bool)(locals.Betrag.sWährung == "EUR")) {
                     locals.Betrag.nEur = locals.Betrag.nFre;
                  } else {
                     locals.Betrag.nEur = 0;
                  }
               } else if ((bool)(locals.Betrag.sWährung == "EUR")) {
                  locals.Betrag.nEur = locals.Betrag.nFre;
               } else if (!Bas.Int.EuroEigenBetrag(Bas.Var.Statics.gsFirmaWährung,
                                                   Bas.Var.Statics.FIEU_dtEuroStart,
                                                   0, 0,
                                                   ref locals.Betrag.nFre, locals.Betrag.nEig, 
                                                   ref locals.Betrag.nEur)) {
                  locals.Betrag.nEur = 0;
               }
               locals.Betrag.nEur = locals.Betrag.nEur + 0;
               // A tax amount of 0 stores 0 without calling the conversion. A nonzero own tax is
               // converted like the line amount, with 0 on failure.
               if (locals.Steuer.nEig) { // Steuer auf die Zeile nur bei Steuerbetrag <> 0,0 konvertieren
                  if (!Bas.Int.EuroEigenBetrag(Bas.Var.Statics.gsFirmaWährung,
                                               Bas.Var.Statics.FIEU_dtEuroStart,
                                               0, 0,
                                               ref locals.Steuer.nFre, locals.Steuer.nEig, 
                                               ref locals.Steuer.nEur)) {
                     locals.Steuer.nEur = 0;
                  }
                  locals.Steuer.nEur = locals.Steuer.nEur + 0;
               } else {
                  locals.Steuer.nEur = 0;
               }
               // One failed execute rolls back all line updates of this loop and returns 0.
               if (!hParSqlUpdate.Execute()) {
                  Bas.Int.GlobalSqlRollback(hParSqlUpdate);
                  return 0;
               }
            }
            // Single commit after the cursor is exhausted, as in EuroInBK.
            Bas.Int.GlobalSqlCommit(hParSqlUpdate);
         }
         return 1;
      }

      /// <summary>
      /// Repairs rounding differences per booking through the helper object locals.BZ. When
      /// bParAlles is nonzero, it first deletes lines marked ER within the restriction.
      /// </summary>
      public SalNumber EuroERZeile( SalSqlHandle hParSqlUpdate, 
                                    SalSqlHandle hParSqlFind, 
                                    SalString sParEinschränkung, 
                                    SalNumber bParAlles)
      { 
         SqlLocals.EuroERZeileLocals locals = new SqlLocals.EuroERZeileLocals();
         using (new SalContext(this, locals)) {
               // Belegzeilen Rundungs-Differenz
            Gen.Var.Statics.FiHinweis.Oben(Bas.Int.NLSTranslate("Belegzeilen Rundungs-Differenz"));
            Gen.Var.Statics.FiHinweis.Text("");
            Gen.Var.Statics.FiHinweis.Unten(Bas.Int.NLSTranslate("initialisieren"));
                                 
            // The delete is committed before the searches run, so the difference searches no
            // longer see any existing ER lines.
            if (bParAlles) {
               // nicht erkannte ER-Zeilen aufräumen
               Bas.Var.Statics.gsSqlString = @" 	DELETE FROM fibu_belegzeile
		WHERE	i_firm_refid = " + Bas.Var.Statics.gsFirmRefID + @"
" + @"		AND 	c_kennung = " + Bas.Int.SqlFormatNullString("ER") + @" 
		" + sParEinschränkung/*string*/;
               if (!hParSqlUpdate.PrepareAndExecute(Bas.Var.Statics.gsSqlString)) {
                  Bas.Int.GlobalSqlRollback(hParSqlUpdate);
                  return 0;
               }
               Bas.Int.GlobalSqlCommit(hParSqlUpdate);
            }

            // für ER-Korrektur vorbereiten - wg. Rundung Ergebnis-Zeile anpassen
            if (locals.BZ.SucheEuroDifferenz(hParSqlFind, sParEinschränkung, locals.ErrBeleg)) {
               if ((bool)(((clsGlobalNumberList)locals.ErrBeleg).ItemCount())) {
                  for (locals.nIndex = 0; locals.nIndex < ((clsGlobalNumberList)locals.ErrBeleg).ItemCount(); locals.nIndex = locals.nIndex + 1) {
                     Gen.Var.Statics.FiHinweis.Text(Bas.Int.SqlFormatNumber(((clsGlobalNumberList)locals.ErrBeleg).Item(locals.nIndex), 0));
                     // Each booking is committed on its own, and only when KorrEuroDifferenz
                     // returns true. On false, nothing is committed or rolled back and the loop
                     // moves on to the next id.
                     if ((bool)locals.BZ.KorrEuroDifferenz(hParSqlUpdate, ((clsGlobalNumberList)locals.ErrBeleg).Item(locals.nIndex))) {
                        Bas.Int.GlobalSqlCommit(hParSqlUpdate);
                     }
                  }
               }
            }
            
            // für ER-Korrektur vorbereiten - wg. Rundung Ergebnis-Zeile anpassen
            if (locals.BZ.SucheEigenDifferenz(hParSqlFind, sEinschränkung, locals.ErrBeleg)) {
               if ((bool)(((clsGlobalNumberList)locals.ErrBeleg).ItemCount())) {
                  for (locals.nIndex = 0; locals.nIndex < ((clsGlobalNumberList)locals.ErrBeleg).ItemCount(); locals.nIndex = locals.nIndex + 1) {
                     Gen.Var.Statics.FiHinweis.Text(Bas.Int.SqlFormatNumber(((clsGlobalNumberList)locals.ErrBeleg).Item(locals.nIndex), 0));
                     // Commits per booking only when KorrEigenDifferenz succeeds, mirroring the
                     // euro pass above.
                     if ((bool)locals.BZ.KorrEigenDifferenz(hParSqlUpdate, ((clsGlobalNumberList)locals.ErrBeleg).Item(locals.nIndex))) {
                        Bas.Int.GlobalSqlCommit(hParSqlUpdate);
                     }
                  }
               }
            }
         }
         // Returns 1 even if individual corrections failed. Only a failed ER delete yields 0.
         return 1;
      }
   }
}
