/*
 * Recomputes the euro amounts of deleted open items (rows of the debtor or creditor open-item
 * table with dt_geloescht set) and of their transaction rows, then books the remaining euro
 * difference as a new transaction of type "E". One method does the work: it picks the tables from
 * nPar_Art, can first remove earlier "E" rows, prepares the caller's SQL handles in a fixed order,
 * and then walks each open item and its transactions. The :name bind variables in the SQL text are
 * fields of the locals object, so each fetch fills them and each execute reads them back. The
 * global gsSqlString is reused for every statement, and progress is shown through FiHinweis.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General.Var;
using System.Windows.Forms;
using Var = Pelsaria.ProFI.Basis.Var;


namespace Pelsaria.ProFI.Fibuabgl
{
	public partial class dlgEuFehlendeEuroWerte : clsGlobalDialog
	{
		/// <summary>
		/// Returns 1 when all open items were processed and 0 for an unknown nPar_Art or any failed
		/// prepare, execute or query. sParDatumEinschränkung is appended verbatim after "AND
		/// d_rechnung", so it must start with a comparison operator; an empty string adds no date
		/// filter.
		/// </summary>
		public SalNumber GelöschteOPs(SalNumber nPar_Art, SalSqlHandle hSqlPar_FindKopf, SalSqlHandle hSqlPar_UpdateKopf, 
			SalSqlHandle hSqlPar_FindVorgang, SalSqlHandle hSqlPar_UpdateVorgang, SalSqlHandle hSqlPar_InsertVorgang, 
			SalSqlHandle hSqlPar_KursDifferenz, SalString sParDatumEinschränkung, SalNumber bParAlle)
		{
			SqlLocals.GelöschteOPsLocals locals = new SqlLocals.GelöschteOPsLocals();
			// The SQL texts name these locals fields as bind variables, so they must be set and
			// read through this object while the context is open.
			using (new SalContext(this, locals))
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
				SalNumber result;
				// 14 selects the debtor tables and 15 the creditor tables. Any other value returns
				// 0 before any database work.
				if (locals.nPar_Art == 14)
				{
					locals.sTabOP = (SalString)"op_debitor";
					locals.sTabVorgang = (SalString)"op_vorgang_deb";
					locals.sHilfDB = (SalString)"i_forderungskonto";
				}
				else
				{
					if (locals.nPar_Art != 15)
					{
						result = (SalNumber)0;
						return result;
					}
					locals.sTabOP = (SalString)"op_kreditor";
					locals.sTabVorgang = (SalString)"op_vorgang_kred";
					locals.sHilfDB = (SalString)"i_verbindlichkonto";
				}
				// nPar_Art is also used as the list index, so the matching list entry's text
				// becomes the progress heading.
				Sal.ListQueryText(lbAuswahl, locals.nPar_Art, ref locals.sHilf);
				Statics.FiHinweis.Oben(locals.sHilf);
				Statics.FiHinweis.Text((SalString)"");
				Statics.FiHinweis.Unten(Int.NLSTranslate((SalString)"initialisieren"));
				locals.sEWS = (SalString)"";
				// EuroInfo fills parallel arrays. The loop starts at index 1 and stops at the
				// first empty code. It collects each code whose flag is non-zero and that is not
				// the company currency, quoted and separated by ", ". Example: A(1), company(1),
				// B(0) gives only A.
				if ((bool)Int.EuroInfo(ref locals.sWährung, ref locals.nTeilnehmer, locals.saTest, locals.naTest, locals.dtaTest1, locals.dtaTest2))
				{
					locals.nHilf = (SalNumber)1;
					while ((bool)locals.saTest[(int)locals.nHilf])
					{
						if ((bool)locals.naTest[(int)locals.nHilf] && (SalString)locals.saTest[(int)locals.nHilf] != Var.Statics.gsFirmaWährung)
						{
							if ((bool)locals.sEWS)
							{
								locals.sEWS += (SalString)", ";
							}
							locals.sEWS += Int.SqlFormatNullString(locals.saTest[(int)locals.nHilf]);
						}
						locals.nHilf += 1;
					}
				}
				// This delete is prepared on the insert handle because that handle is re-prepared
				// with the INSERT later. Its :nOPRefID is filled by each fetch of the SELECT INTO
				// below, so it runs once per deleted open item. Each delete is committed on its
				// own and stays committed if a later step fails.
				if ((bool)locals.bParAlle)
				{
					Var.Statics.gsSqlString = (SalString)" \tDELETE FROM " + locals.sTabVorgang + (SalString)"\r\n" + (SalString)"\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + (SalString)"\r\n" + (SalString)"\t\tAND\ti_op_refid = :nOPRefID\r\n" + (SalString)"\t\tAND \tc_vorgang = " + Int.SqlFormatNullString((SalString)"E");
					if (!locals.hSqlPar_InsertVorgang.Prepare((SalString)Var.Statics.gsSqlString))
					{
						result = (SalNumber)0;
						return result;
					}
					// This uses the same deleted-row and date filter as the main query, which has
					// no zero-amount filter when bParAlle is set. So exactly the items processed
					// below lose their old "E" rows.
					Var.Statics.gsSqlString = (SalString)" SELECT \ti_op_refid\r\n\t\tINTO\t:nOPRefID\r\n\t\tFROM\t" + locals.sTabOP + (SalString)" \r\n" + (SalString)"\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + (SalString)"\r\n" + (SalString)"\t\tAND\tdt_geloescht IS NOT NULL ";
					if ((bool)locals.sParDatumEinschränkung)
					{
						Var.Statics.gsSqlString += (SalString)"\r\n" + (SalString)"\t\tAND\td_rechnung " + locals.sParDatumEinschränkung;
					}
					if (!locals.hSqlPar_FindKopf.PrepareAndExecute((SalString)Var.Statics.gsSqlString))
					{
						result = (SalNumber)0;
						return result;
					}
					while ((bool)locals.hSqlPar_FindKopf.FetchNext(ref Var.Statics.gnSqlFetch))
					{
						if (!locals.hSqlPar_InsertVorgang.Execute())
						{
							result = (SalNumber)0;
							return result;
						}
						Int.GlobalSqlCommit(locals.hSqlPar_InsertVorgang);
					}
				}
				// Writes the converted header amounts at indexes 1–5. dec_eigenzahlung receives
				// naEigBetrag[2], the own-currency payment as fetched, not a euro value.
				Var.Statics.gsSqlString = (SalString)" UPDATE " + locals.sTabOP + (SalString)"\r\n" + (SalString)"\t\tSET \teur_bruttobetrag = :naEurBetrag[1],\r\n" + (SalString)"\t\t\teur_zahlung = :naEurBetrag[2],\r\n" + (SalString)"\t\t\tdec_eigenzahlung = :naEigBetrag[2],\r\n" + (SalString)"\t\t\teur_restbetrag = :naEurBetrag[3],\r\n" + (SalString)"\t\t\teur_stpl_betrag = :naEurBetrag[4],\r\n" + (SalString)"\t\t\teur_stpl_skonto = :naEurBetrag[5]\r\n" + (SalString)"\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + (SalString)"\r\n" + (SalString)"\t\tAND\ti_op_refid = :nOPRefID ";
				if (!locals.hSqlPar_UpdateKopf.Prepare((SalString)Var.Statics.gsSqlString))
				{
					result = (SalNumber)0;
				}
				else
				{
					// Rows are addressed by the ROWID from the last FindVorgang fetch, so each
					// execute must follow a fetch of that row.
					Var.Statics.gsSqlString = (SalString)" UPDATE " + locals.sTabVorgang + (SalString)"\r\n" + (SalString)"\t\tSET \teur_nettobetrag = :naEurBetrag[6],\r\n" + (SalString)"\t\t\teur_steuerbetrag = :naEurBetrag[7]\r\n" + (SalString)"\t\tWHERE\tROWID = :sRowID ";
					if (!locals.hSqlPar_UpdateVorgang.Prepare((SalString)Var.Statics.gsSqlString))
					{
						result = (SalNumber)0;
					}
					else
					{
						// sVorgang and sBemerkung are formatted into the INSERT as literals when
						// it is prepared. Later fetches into :sVorgang therefore do not change
						// what is inserted. nGeJahr and nRelPeriode are overwritten by each
						// transaction fetch.
						locals.sVorgang = (SalString)"E";
						locals.sBemerkung = Int.NLSTranslate((SalString)"Euro-Umstellung");
						locals.dtDatum = Var.Statics.FIEU_dtEuroStart;
						locals.nGeJahr = (SalNumber)1999;
						locals.nRelPeriode = (SalNumber)1;
						// i_op_refid and i_beleg_refid both take :nOPRefID. All own-currency
						// amounts and the tax amount are 0; only eur_nettobetrag carries the
						// computed difference nEurVorgang.
						Var.Statics.gsSqlString = (SalString)"INSERT INTO " + locals.sTabVorgang + (SalString)" ( i_firm_refid, i_op_refid,\r\n" + (SalString)"\ti_beleg_refid, d_beleg,\r\n" + (SalString)"\tsi_rel_periode, si_jahr,\r\n" + (SalString)"\tc_vorgang, i_personenkonto,\r\n" + (SalString)"\ti_steuerkonto, i_skontokonto,\r\n" + (SalString)"\tdec_nettobetrag, dec_steuerbetrag, dec_fremdbetrag, eur_nettobetrag, eur_steuerbetrag,\r\n" + (SalString)"\tc_bemerkung,  dt_datum, c_benutzer)\r\nVALUES (" + Var.Statics.gsFirmRefID + (SalString)", :nOPRefID,\r\n" + (SalString)"\t:nOPRefID, :dtOPBeleg,\r\n" + (SalString)"\t:nOPRelPeriode, :nOPGeJahr, " + Int.SqlFormatNullString(locals.sVorgang) + (SalString)", :nPekoKto,\r\n" + (SalString)"\t0, 0,\r\n" + (SalString)"\t0, 0, 0, :nEurVorgang, 0, " + Int.SqlFormatNullString(locals.sBemerkung) + (SalString)", :dtVorgang, " + Int.SqlFormatNullString(Var.Statics.gsFibuBenutzer) + (SalString)" )";
						if (!locals.hSqlPar_InsertVorgang.Prepare((SalString)Var.Statics.gsSqlString))
						{
							result = (SalNumber)0;
						}
						else
						{
							// Ordering by dt_datum lets the earliest usable row supply the receipt
							// date, period and year used for the new "E" row.
							Var.Statics.gsSqlString = (SalString)" SELECT \tc_vorgang, dec_nettobetrag, dec_steuerbetrag, dec_fremdbetrag, dt_datum, ROWID,\r\n\t\t\tsi_rel_periode, si_jahr, d_beleg\r\n\t\tINTO\t:sVorgang, :naEigBetrag[6], :naEigBetrag[7], :naFreBetrag[8], :dtVorgang, :sRowID,\r\n\t\t\t:nRelPeriode, :nGeJahr, :dtBeleg\r\n\t\tFROM\t" + locals.sTabVorgang + (SalString)"\r\n" + (SalString)"\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + (SalString)"\r\n" + (SalString)"\t\tAND\ti_op_refid = :nOPRefID\r\n" + (SalString)"\t\tORDER BY dt_datum ";
							// The fetched row id must keep ROWID's blob flag so it binds back
							// correctly in the UPDATE ... WHERE ROWID.
							locals.sRowID.IsBlob = (bool)ROWID.IsBlob;
							if (!locals.hSqlPar_FindVorgang.Prepare((SalString)Var.Statics.gsSqlString))
							{
								result = (SalNumber)0;
							}
							else
							{
								Var.Statics.gsSqlString = (SalString)" SELECT \ti_op_refid, i_personenkonto, c_urbelegid, " + locals.sHilfDB + (SalString)" , c_waehrung, d_rechnung,\r\n" + (SalString)"\t\t\tdec_eigenbrutto, dec_eigenzahlung, dec_ew_restbetrag, dec_stpl_ew_betrag, dec_stpl_ew_skonto\r\n" + (SalString)"\t\tINTO\t:nOPRefID, :nPekoKto, :sUrBelegID, :nPekoDB, :sWährung, :dtRechnung,\r\n" + (SalString)"\t\t\t:naEigBetrag[1], :naEigBetrag[2], :naEigBetrag[3], :naEigBetrag[4], :naEigBetrag[5]\r\n\t\tFROM\t" + locals.sTabOP + (SalString)"\r\n" + (SalString)"\t\tWHERE\ti_firm_refid = " + Var.Statics.gsFirmRefID + (SalString)"\r\n" + (SalString)"\t\tAND\tdt_geloescht IS NOT NULL";
								if ((bool)locals.sParDatumEinschränkung)
								{
									Var.Statics.gsSqlString += (SalString)"\r\n" + (SalString)"\t\tAND\td_rechnung " + locals.sParDatumEinschränkung;
								}
								// Without bParAlle, only items whose euro gross and euro payment
								// are both 0 or NULL are picked up.
								if (!locals.bParAlle)
								{
									Var.Statics.gsSqlString += (SalString)"\r\n" + (SalString)"\t\tAND\t( eur_bruttobetrag = 0 OR eur_bruttobetrag IS NULL )\r\n" + (SalString)"\t\tAND\t( eur_zahlung = 0 OR eur_zahlung IS NULL ) ";
								}
								if (!locals.hSqlPar_FindKopf.PrepareAndExecute((SalString)Var.Statics.gsSqlString))
								{
									result = (SalNumber)0;
								}
								else
								{
									Statics.FiHinweis.Unten(Int.NLSTranslate((SalString)"wird angepasst"));
									while ((bool)locals.hSqlPar_FindKopf.FetchNext(ref Var.Statics.gnSqlFetch))
									{
										Statics.FiHinweis.Text(Int.SqlFormatNumber(locals.nOPRefID, (SalNumber)0));
										// Indexes 1–5 are gross, payment, rest, stpl amount and
										// stpl skonto. Each is converted from the company currency
										// at the euro start date. A zero or NULL source, or a
										// failed conversion, yields 0. naFreBetrag[0] is only
										// passed as an output slot.
										if ((bool)locals.naEigBetrag[1])
										{
											if (!Int.EuroEigenBetrag(Var.Statics.gsFirmaWährung, Var.Statics.FIEU_dtEuroStart, (SalNumber)0, (SalNumber)0, ref locals.naFreBetrag.GetArray(0)[0], locals.naEigBetrag[1], ref locals.naEurBetrag.GetArray(1)[1]))
											{
												locals.naEurBetrag[1] = (SalNumber)0;
											}
										}
										else
										{
											locals.naEurBetrag[1] = (SalNumber)0;
										}
										if ((bool)locals.naEigBetrag[2])
										{
											if (!Int.EuroEigenBetrag(Var.Statics.gsFirmaWährung, Var.Statics.FIEU_dtEuroStart, (SalNumber)0, (SalNumber)0, ref locals.naFreBetrag.GetArray(0)[0], locals.naEigBetrag[2], ref locals.naEurBetrag.GetArray(2)[2]))
											{
												locals.naEurBetrag[2] = (SalNumber)0;
											}
										}
										else
										{
											locals.naEurBetrag[2] = (SalNumber)0;
										}
										if ((bool)locals.naEigBetrag[3])
										{
											if (!Int.EuroEigenBetrag(Var.Statics.gsFirmaWährung, Var.Statics.FIEU_dtEuroStart, (SalNumber)0, (SalNumber)0, ref locals.naFreBetrag.GetArray(0)[0], locals.naEigBetrag[3], ref locals.naEurBetrag.GetArray(3)[3]))
											{
												locals.naEurBetrag[3] = (SalNumber)0;
											}
										}
										else
										{
											locals.naEurBetrag[3] = (SalNumber)0;
										}
										if ((bool)locals.naEigBetrag[4])
										{
											if (!Int.EuroEigenBetrag(Var.Statics.gsFirmaWährung, Var.Statics.FIEU_dtEuroStart, (SalNumber)0, (SalNumber)0, ref locals.naFreBetrag.GetArray(0)[0], locals.naEigBetrag[4], ref locals.naEurBetrag.GetArray(4)[4]))
											{
												locals.naEurBetrag[4] = (SalNumber)0;
											}
										}
										else
										{
											locals.naEurBetrag[4] = (SalNumber)0;
										}
										if ((bool)locals.naEigBetrag[5])
										{
											if (!Int.EuroEigenBetrag(Var.Statics.gsFirmaWährung, Var.Statics.FIEU_dtEuroStart, (SalNumber)0, (SalNumber)0, ref locals.naFreBetrag.GetArray(0)[0], locals.naEigBetrag[5], ref locals.naEurBetrag.GetArray(5)[5]))
											{
												locals.naEurBetrag[5] = (SalNumber)0;
											}
										}
										else
										{
											locals.naEurBetrag[5] = (SalNumber)0;
										}
										// Per-item totals are reset here: index 9 collects "P"
										// rows and index 10 all other rows. The date, period and
										// year are cleared so that the fallback below takes them
										// from this item's own rows.
										locals.naEigBetrag[9] = (SalNumber)0;
										locals.naEigBetrag[10] = (SalNumber)0;
										locals.naEurBetrag[9] = (SalNumber)0;
										locals.naEurBetrag[10] = (SalNumber)0;
										locals.naHilfBetrag[9] = (SalNumber)0;
										locals.naHilfBetrag[10] = (SalNumber)0;
										locals.naHilfBetrag[11] = (SalNumber)0;
										locals.naHilfBetrag[12] = (SalNumber)0;
										locals.dtOPBeleg = SalDateTime.Null;
										locals.nOPRelPeriode = (SalNumber)0;
										locals.nOPGeJahr = (SalNumber)0;
										// Runs with the current nOPRefID, so it returns only this
										// item's transactions.
										if (!locals.hSqlPar_FindVorgang.Execute())
										{
											result = (SalNumber)0;
											return result;
										}
										while ((bool)locals.hSqlPar_FindVorgang.FetchNext(ref Var.Statics.gnSqlFetch))
										{
											locals.naHilfBetrag[6] = (SalNumber)0;
											locals.naHilfBetrag[7] = (SalNumber)0;
											// Net (6) and tax (7) follow the same rule as the
											// header amounts: 0 when the source is 0 or NULL, or
											// when conversion fails.
											if ((bool)locals.naEigBetrag[6])
											{
												if (!Int.EuroEigenBetrag(Var.Statics.gsFirmaWährung, Var.Statics.FIEU_dtEuroStart, (SalNumber)0, (SalNumber)0, ref locals.naFreBetrag.GetArray(0)[0], locals.naEigBetrag[6], ref locals.naEurBetrag.GetArray(6)[6]))
												{
													locals.naEurBetrag[6] = (SalNumber)0;
												}
											}
											else
											{
												locals.naEurBetrag[6] = (SalNumber)0;
											}
											if ((bool)locals.naEigBetrag[7])
											{
												if (!Int.EuroEigenBetrag(Var.Statics.gsFirmaWährung, Var.Statics.FIEU_dtEuroStart, (SalNumber)0, (SalNumber)0, ref locals.naFreBetrag.GetArray(0)[0], locals.naEigBetrag[7], ref locals.naEurBetrag.GetArray(7)[7]))
												{
													locals.naEurBetrag[7] = (SalNumber)0;
												}
											}
											else
											{
												locals.naEurBetrag[7] = (SalNumber)0;
											}
											// The converted row is written before it is added to
											// the totals. A failure returns 0 with this item only
											// partly updated.
											if (!locals.hSqlPar_UpdateVorgang.Execute())
											{
												result = (SalNumber)0;
												return result;
											}
											// Rows of type "P" or "p" add net plus tax to index 9;
											// every other type, including existing "E" rows, adds
											// to index 10.
											if ((SalString)locals.sVorgang == (SalString)"P" || (SalString)locals.sVorgang == (SalString)"p")
											{
												locals.naEurBetrag[9] += locals.naEurBetrag[6];
												locals.naEurBetrag[9] += locals.naEurBetrag[7];
												locals.naEigBetrag[9] += locals.naEigBetrag[6];
												locals.naEigBetrag[9] += locals.naEigBetrag[7];
												locals.naHilfBetrag[9] += locals.naHilfBetrag[6];
												locals.naHilfBetrag[9] += locals.naHilfBetrag[7];
												locals.naHilfBetrag[11] += locals.naHilfBetrag[6];
												locals.naHilfBetrag[12] += locals.naHilfBetrag[7];
											}
											else
											{
												locals.naEurBetrag[10] += locals.naEurBetrag[6];
												locals.naEurBetrag[10] += locals.naEurBetrag[7];
												locals.naEigBetrag[10] += locals.naEigBetrag[6];
												locals.naEigBetrag[10] += locals.naEigBetrag[7];
												locals.naHilfBetrag[10] += locals.naHilfBetrag[6];
												locals.naHilfBetrag[10] += locals.naHilfBetrag[7];
											}
											// The values are copied while any of the three is
											// still missing. Example: if the first row has no
											// d_beleg, the second row's values replace all three.
											if (locals.dtOPBeleg == SalDateTime.Null || !locals.nOPRelPeriode || !locals.nOPGeJahr)
											{
												locals.nOPRelPeriode = locals.nRelPeriode;
												locals.nOPGeJahr = locals.nGeJahr;
												locals.dtOPBeleg = locals.dtBeleg;
											}
										}
										// Writes naEurBetrag[1..5] for this item, which were
										// computed before the transaction loop.
										if (!locals.hSqlPar_UpdateKopf.Execute())
										{
											result = (SalNumber)0;
											return result;
										}
										locals.nEurVorgang = (SalNumber)0;
										// The difference is (gross − P total) − (other total −
										// payment). Example: 100.00 − 99.99 = 0.01 and 50.00 −
										// 50.01 = −0.01, giving 0.02. When both totals match, it
										// stays 0.
										if (locals.naEurBetrag[9] != locals.naEurBetrag[1] || locals.naEurBetrag[10] != locals.naEurBetrag[2])
										{
											locals.nEurVorgang = locals.naEurBetrag[1] - locals.naEurBetrag[9] - (locals.naEurBetrag[10] - locals.naEurBetrag[2]) + (SalNumber)0;
										}
										// The new row's dt_datum is the current time, while its
										// d_beleg comes from the item's rows.
										locals.dtVorgang = SalDateTime.Current;
										// An item without usable transaction rows falls back to
										// the euro start date.
										if (locals.dtOPBeleg == SalDateTime.Null)
										{
											locals.dtOPBeleg = Var.Statics.FIEU_dtEuroStart;
										}
										// The period is derived from the euro start month through
										// FiPeriode_GetRel, and the year from the euro start date.
										if (!locals.nOPRelPeriode || !locals.nOPGeJahr)
										{
											locals.nOPRelPeriode = General.Int.FiPeriode_GetRel(Var.Statics.FIEU_dtEuroStart.Month());
											locals.nOPGeJahr = (SalNumber)Var.Statics.FIEU_dtEuroStart.Year();
										}
										// An "E" row is inserted for every processed item, even
										// when nEurVorgang is 0.
										if (!locals.hSqlPar_InsertVorgang.Execute())
										{
											result = (SalNumber)0;
											return result;
										}
									}
									// Commits once after all items are done. Every failure above
									// returns 0 before reaching this commit.
									Int.GlobalSqlCommit(locals.hSqlPar_UpdateKopf);
									result = (SalNumber)1;
								}
							}
						}
					}
				}
				// Here result is 0 from a failed prepare or query in the chain above, or 1 after
				// the commit.
				return result;
			}
		}
	}
}
