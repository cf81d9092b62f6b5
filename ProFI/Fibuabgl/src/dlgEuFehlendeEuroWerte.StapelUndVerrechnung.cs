/*
 * Fills in missing euro amounts in a company's booking data and handles the dialog's create and
 * destroy events. EuroInStapel and OpVerrechnung prepare update statements on handles the caller
 * supplies. They then run a selecting cursor whose INTO list writes each row into the same locals
 * fields the updates bind, and execute the updates row by row. At the first failure they roll back
 * and return 0; otherwise they commit and return 1. Callers narrow each selection with an SQL
 * fragment appended after the company filter, such as the one EuroBelegartEinschränkung builds.
 * EuroSteuerOp chains per-open-item lookups and passes each voucher it finds to EuroInBK, EuroInBZ
 * and EuroERZeile.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;

namespace Pelsaria.ProFI.Fibuabgl
{
	public partial class dlgEuFehlendeEuroWerte : clsGlobalDialog
	{
		/// <summary>
		/// Writes euro amount and euro tax into fibu_stapel rows of the current company.
		/// sParEinschränkung is appended verbatim after the company filter, so it must be empty or
		/// start with AND. Returns 0 after a rollback if preparing or executing the update fails.
		/// Returns 1 otherwise, including when the selecting statement cannot be executed.
		/// </summary>
		public SalNumber EuroInStapel(SalSqlHandle hParSqlUpdate, SalSqlHandle hParSqlFind, SalString sParEinschränkung)
		{
			// The bind names in both statements (:Betrag.nEur, :nStapelRefID, :nLfdNr and the
			// rest) match fields of this locals object, which is registered with the SalContext
			// below.
			SqlLocals.EuroInStapelLocals locals = new SqlLocals.EuroInStapelLocals();
			using (new SalContext(this, locals))
			{
				locals.hParSqlUpdate = hParSqlUpdate;
				locals.hParSqlFind = hParSqlFind;
				locals.sParEinschränkung = sParEinschränkung;
				General.Var.Statics.FiHinweis.Oben(Int.NLSTranslate("Stapel"));
				General.Var.Statics.FiHinweis.Text("");
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate("initialisieren"));
				// Prepared once and executed per fetched row. Its key values are whatever the last
				// fetch wrote into the key fields.
				Basis.Var.Statics.gsSqlString = (" UPDATE	fibu_stapel" + SalConstant.cmcCrLf + "		SET 	eur_betrag = :Betrag.nEur, " + SalConstant.cmcCrLf + "			eur_steuerbetrag = :Steuer.nEur" + SalConstant.cmcCrLf + "		WHERE	i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + SalConstant.cmcCrLf + "		AND	i_stapel_refid = :nStapelRefID" + SalConstant.cmcCrLf + "		AND	i_lfdnr = :nLfdNr " + SalConstant.cmcCrLf + "		AND	si_zeilenr = :nZeilenNr ");
				if (!locals.hParSqlUpdate.Prepare(Basis.Var.Statics.gsSqlString))
				{
					Int.GlobalSqlRollback(locals.hParSqlUpdate);
					return 0;
				}
				// The INTO list fills the same key fields the update binds, so each fetch sets the
				// row that the following Execute changes.
				Basis.Var.Statics.gsSqlString = (" SELECT i_stapel_refid, i_lfdnr, si_zeilenr, dec_eigenbetrag, dec_eigensteuer, si_jahr, d_beleg" + SalConstant.cmcCrLf + "		INTO	:nStapelRefID, :nLfdNr, :nZeilenNr, :Betrag.nEig, :Steuer.nEig, :nGeJahr, :dtBeleg" + SalConstant.cmcCrLf + "		FROM	fibu_stapel" + SalConstant.cmcCrLf + "		WHERE	i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + SalConstant.cmcCrLf + "		" + locals.sParEinschränkung);
				if (locals.hParSqlFind.PrepareAndExecute(Basis.Var.Statics.gsSqlString))
				{
					General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate("wird angepasst"));
					// Fetch status goes to the shared gnSqlFetch; the loop ends when no further
					// row is returned.
					while (locals.hParSqlFind.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
					{
						General.Var.Statics.FiHinweis.Text(nBelegRefID.ToString(0));
						// A row gets converted amounts if its business year is after 1998 or its
						// voucher date is on or after the euro start. For example, year 1999
						// converts. Year 1998 with a date before the euro start gets zeros.
						if (nGeJahr > 1998M || dtBeleg >= Basis.Var.Statics.FIEU_dtEuroStart)
						{
							// Converts the own-currency amount Betrag.nEig as of the euro start
							// date into Betrag.nEur. If the conversion reports failure, the euro
							// amount becomes 0 and the row is still updated.
							if (!Int.EuroEigenBetrag(Basis.Var.Statics.gsFirmaWährung, Basis.Var.Statics.FIEU_dtEuroStart, 0M, 0M, ref locals.Betrag.nFre, locals.Betrag.nEig, ref locals.Betrag.nEur))
							{
								locals.Betrag.nEur = 0M;
							}
							locals.Betrag.nEur += 0M;
							// A zero own-currency tax counts as false here, so the euro tax is set
							// to 0 without calling the conversion.
							if (locals.Steuer.nEig)
							{
								if (!Int.EuroEigenBetrag(Basis.Var.Statics.gsFirmaWährung, Basis.Var.Statics.FIEU_dtEuroStart, 0M, 0M, ref locals.Steuer.nFre, locals.Steuer.nEig, ref locals.Steuer.nEur))
								{
									locals.Steuer.nEur = 0M;
								}
								locals.Steuer.nEur += 0M;
							}
							else
							{
								locals.Steuer.nEur = 0M;
							}
						}
						else
						{
							locals.Betrag.nEur = 0M;
							locals.Steuer.nEur = 0M;
						}
						// Nothing is committed inside the loop, so a failing row rolls back every
						// row already updated in this run.
						if (!locals.hParSqlUpdate.Execute())
						{
							Int.GlobalSqlRollback(locals.hParSqlUpdate);
							return 0;
						}
					}
					// A single commit after the last row makes the whole run one transaction.
					Int.GlobalSqlCommit(locals.hParSqlUpdate);
				}
				return 1;
			}
		}
		/// <summary>
		/// Builds a restriction fragment that excludes document types 32, 2 and 17. Because it
		/// starts with AND, it can be passed directly as the restriction argument of the methods
		/// here, where it is appended after the company filter.
		/// </summary>
		public SalString EuroBelegartEinschränkung()
		{
			using (new SalContext(this))
			{
				return " 	AND	si_belegart != " + Int.SqlFormatNumber(32, 0) + SalConstant.cmcCrLf + "	AND	si_belegart != " + Int.SqlFormatNumber(2, 0) + SalConstant.cmcCrLf + "	AND	si_belegart != " + Int.SqlFormatNumber(17, 0);
			}
		}
		/// <summary>
		/// Rewrites amounts on voucher lines and voucher headers from open-item transactions, first
		/// for the debtor table and then for the creditor table. When pbVorERDiff is set, the
		/// own-currency and euro amounts written are replaced by 0.01. Returns 0 on the first
		/// failure and 1 after both passes.
		/// </summary>
		public SalNumber OpVerrechnung(SalSqlHandle hParSqlUpZeile, SalSqlHandle hParSqlUpKopf, SalSqlHandle hParSqlFind, SalString sParEinschränkung, SalNumber pbVorERDiff)
		{
			SqlLocals.OpVerrechnungLocals locals = new SqlLocals.OpVerrechnungLocals();
			using (new SalContext(this, locals))
			{
				locals.hParSqlUpZeile = hParSqlUpZeile;
				locals.hParSqlUpKopf = hParSqlUpKopf;
				locals.hParSqlFind = hParSqlFind;
				locals.sParEinschränkung = sParEinschränkung;
				locals.pbVorERDiff = pbVorERDiff;
				General.Var.Statics.FiHinweis.Oben(Int.NLSTranslate("Belegzeile"));
				General.Var.Statics.FiHinweis.Text("");
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate("NULL-Werte"));
				// The line update is keyed by the fetched voucher line, the header update by the
				// voucher alone.
				Basis.Var.Statics.gsSqlString = (" UPDATE	fibu_belegzeile" + SalConstant.cmcCrLf + "		SET 	dec_betrag = :Betrag.nEig," + SalConstant.cmcCrLf + "			eur_betrag = :Betrag.nEur," + SalConstant.cmcCrLf + "			dec_fremdbetrag = :Betrag.nFre," + SalConstant.cmcCrLf + "			dec_steuerbetrag = :Steuer.nEig," + SalConstant.cmcCrLf + "			eur_steuerbetrag = :Steuer.nEur" + SalConstant.cmcCrLf + "		WHERE	i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + SalConstant.cmcCrLf + "		AND	i_beleg_refid = :nBelegRefID" + SalConstant.cmcCrLf + "		AND	i_zeilen_refid = :nZeilenRefID");
				if (!locals.hParSqlUpZeile.Prepare(Basis.Var.Statics.gsSqlString))
				{
					Int.GlobalSqlRollback(locals.hParSqlUpZeile);
					return 0;
				}
				Basis.Var.Statics.gsSqlString = (" UPDATE	fibu_belegkopf" + SalConstant.cmcCrLf + "		SET 	dec_betrag = :Betrag.nEig," + SalConstant.cmcCrLf + "			eur_betrag = :Betrag.nEur," + SalConstant.cmcCrLf + "			dec_fremdbetrag = :Betrag.nFre" + SalConstant.cmcCrLf + "		WHERE	i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + SalConstant.cmcCrLf + "		AND	i_beleg_refid = :nBelegRefID");
				if (!locals.hParSqlUpKopf.Prepare(Basis.Var.Statics.gsSqlString))
				{
					Int.GlobalSqlRollback(locals.hParSqlUpKopf);
					return 0;
				}
				// Selects debtor transactions of type "e" whose remark is not "Euro-Umstellung" or
				// is null, and whose item id differs from the voucher id. Each must have a voucher
				// line on the same voucher booked to the transaction's person account.
				Basis.Var.Statics.gsSqlString = (" 	SELECT	op_vorgang_deb.i_op_refid, op_vorgang_deb.i_beleg_refid, op_vorgang_deb.dec_nettobetrag, op_vorgang_deb.dec_fremdbetrag, op_vorgang_deb.eur_nettobetrag, op_vorgang_deb.si_zeilen_refid" + SalConstant.cmcCrLf + "		INTO	:nOpRefID, :nBelegRefID, :Betrag.nEig, :Betrag.nFre, :Betrag.nEur, :nZeilenRefID" + SalConstant.cmcCrLf + "		FROM	op_vorgang_deb, fibu_belegzeile" + SalConstant.cmcCrLf + "		WHERE	op_vorgang_deb.i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + SalConstant.cmcCrLf + "	 	AND	op_vorgang_deb.c_vorgang = " + Int.SqlFormatNullString("e") + SalConstant.cmcCrLf + "		AND	( op_vorgang_deb.c_bemerkung != " + Int.SqlFormatNullString("Euro-Umstellung") + " Or op_vorgang_deb.c_bemerkung IS NULL )" + SalConstant.cmcCrLf + "		AND 	op_vorgang_deb.i_op_refid !=  op_vorgang_deb.i_beleg_refid" + SalConstant.cmcCrLf + "		AND	fibu_belegzeile.i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + SalConstant.cmcCrLf + "		AND	fibu_belegzeile.i_beleg_refid = op_vorgang_deb.i_beleg_refid" + SalConstant.cmcCrLf + "		AND	fibu_belegzeile.i_konto = op_vorgang_deb.i_personenkonto" + SalConstant.cmcCrLf + "		" + locals.sParEinschränkung);
				// A failed select is rolled back through the line handle, the same handle used for
				// the commits.
				if (!locals.hParSqlFind.PrepareAndExecute(Basis.Var.Statics.gsSqlString))
				{
					Int.GlobalSqlRollback(locals.hParSqlUpZeile);
					return 0;
				}
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate("wird angepasst"));
				while (locals.hParSqlFind.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
				{
					General.Var.Statics.FiHinweis.Text(Int.SqlFormatNumber(locals.nBelegRefID, 0));
					// Tax fields are zeroed so the line update writes zero tax. The amounts stay
					// as fetched from the open-item row.
					locals.Betrag.nEig += 0M;
					locals.Betrag.nEur += 0M;
					locals.Betrag.nFre += 0M;
					locals.Steuer.nEig = 0M;
					locals.Steuer.nEur = 0M;
					// Example: a fetched row with own amount 250.00 and euro amount 127.82 is
					// written as 0.01 and 0.01. The foreign amount keeps its fetched value.
					if (locals.pbVorERDiff)
					{
						locals.Betrag.nEig = 0.01M;
						locals.Betrag.nEur = 0.01M;
						if (!locals.hParSqlUpZeile.Execute())
						{
							Int.GlobalSqlRollback(locals.hParSqlUpZeile);
							return 0;
						}
						// The header update uses the current row's amounts. When a voucher yields
						// several rows, the header ends up with the values of the last row
						// fetched.
						if (!locals.hParSqlUpKopf.Execute())
						{
							Int.GlobalSqlRollback(locals.hParSqlUpKopf);
							return 0;
						}
					}
					else
					{
						if (!locals.hParSqlUpZeile.Execute())
						{
							Int.GlobalSqlRollback(locals.hParSqlUpZeile);
							return 0;
						}
						if (!locals.hParSqlUpKopf.Execute())
						{
							Int.GlobalSqlRollback(locals.hParSqlUpKopf);
							return 0;
						}
					}
				}
				// The debtor pass is committed before the creditor pass starts, so a failure in
				// the creditor pass cannot undo debtor changes.
				Int.GlobalSqlCommit(locals.hParSqlUpZeile);
				// Same selection as the debtor pass, run against the creditor transaction table.
				Basis.Var.Statics.gsSqlString = (" 	SELECT	op_vorgang_kred.i_op_refid, op_vorgang_kred.i_beleg_refid, op_vorgang_kred.dec_nettobetrag, op_vorgang_kred.dec_fremdbetrag, op_vorgang_kred.eur_nettobetrag, op_vorgang_kred.si_zeilen_refid" + SalConstant.cmcCrLf + "		INTO	:nOpRefID, :nBelegRefID, :Betrag.nEig, :Betrag.nFre, :Betrag.nEur, :nZeilenRefID" + SalConstant.cmcCrLf + "		FROM	op_vorgang_kred, fibu_belegzeile" + SalConstant.cmcCrLf + "		WHERE	op_vorgang_kred.i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + SalConstant.cmcCrLf + "	 	AND	op_vorgang_kred.c_vorgang = " + Int.SqlFormatNullString("e") + SalConstant.cmcCrLf + "		AND	( op_vorgang_kred.c_bemerkung != " + Int.SqlFormatNullString("Euro-Umstellung") + " Or op_vorgang_kred.c_bemerkung IS NULL )" + SalConstant.cmcCrLf + "		AND 	op_vorgang_kred.i_op_refid !=  op_vorgang_kred.i_beleg_refid" + SalConstant.cmcCrLf + "		AND	fibu_belegzeile.i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + SalConstant.cmcCrLf + "		AND	fibu_belegzeile.i_beleg_refid = op_vorgang_kred.i_beleg_refid" + SalConstant.cmcCrLf + "		AND	fibu_belegzeile.i_konto = op_vorgang_kred.i_personenkonto" + SalConstant.cmcCrLf + "		" + locals.sParEinschränkung);
				if (!locals.hParSqlFind.PrepareAndExecute(Basis.Var.Statics.gsSqlString))
				{
					Int.GlobalSqlRollback(locals.hParSqlUpZeile);
					return 0;
				}
				General.Var.Statics.FiHinweis.Unten(Int.NLSTranslate("wird angepasst"));
				while (locals.hParSqlFind.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
				{
					General.Var.Statics.FiHinweis.Text(Int.SqlFormatNumber(locals.nBelegRefID, 0));
					locals.Betrag.nEig += 0M;
					locals.Betrag.nEur += 0M;
					locals.Betrag.nFre += 0M;
					locals.Steuer.nEig = 0M;
					locals.Steuer.nEur = 0M;
					if (locals.pbVorERDiff)
					{
						locals.Betrag.nEig = 0.01M;
						locals.Betrag.nEur = 0.01M;
						if (!locals.hParSqlUpZeile.Execute())
						{
							Int.GlobalSqlRollback(locals.hParSqlUpZeile);
							return 0;
						}
						if (!locals.hParSqlUpKopf.Execute())
						{
							Int.GlobalSqlRollback(locals.hParSqlUpKopf);
							return 0;
						}
					}
					else
					{
						if (!locals.hParSqlUpZeile.Execute())
						{
							Int.GlobalSqlRollback(locals.hParSqlUpZeile);
							return 0;
						}
						if (!locals.hParSqlUpKopf.Execute())
						{
							Int.GlobalSqlRollback(locals.hParSqlUpKopf);
							return 0;
						}
					}
				}
				Int.GlobalSqlCommit(locals.hParSqlUpZeile);
				return 1;
			}
		}
		/// <summary>
		/// Finds open items of one side (nParArt 1 for debtors, any other value for creditors) that
		/// carry a nonzero euro tax. For each item whose currency is the company currency or EUR,
		/// it reprocesses every voucher of that item. Returns 0 if a statement cannot be prepared
		/// or the search fails, without a rollback. Otherwise returns 1; the results of the three
		/// called methods are not checked.
		/// </summary>
		public SalNumber EuroSteuerOp(SalNumber nParArt, SalSqlHandle hSqlPar_FindOP, SalSqlHandle hSqlPar_OPKopf, SalSqlHandle hSqlPar_OPZeile)
		{
			SqlLocals.EuroSteuerOpLocals locals = new SqlLocals.EuroSteuerOpLocals();
			using (new SalContext(this, locals))
			{
				locals.nParArt = nParArt;
				locals.hSqlPar_FindOP = hSqlPar_FindOP;
				locals.hSqlPar_OPKopf = hSqlPar_OPKopf;
				locals.hSqlPar_OPZeile = hSqlPar_OPZeile;
				if (locals.nParArt == 1)
				{
					locals.sHilf = "op_debitor";
				}
				else
				{
					locals.sHilf = "op_kreditor";
				}
				// Reads the item's currency into sWährung. :nOpRefID is the value the outer cursor
				// fetches, so this must be executed after each fetch.
				Basis.Var.Statics.gsSqlString = (" SELECT  	c_waehrung" + SalConstant.cmcCrLf + "		INTO	:sWährung" + SalConstant.cmcCrLf + "		FROM	" + locals.sHilf + SalConstant.cmcCrLf + "		WHERE	i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + " " + SalConstant.cmcCrLf + "		AND	i_op_refid = :nOpRefID");
				if (!locals.hSqlPar_OPKopf.Prepare(Basis.Var.Statics.gsSqlString))
				{
					return 0;
				}
				if (locals.nParArt == 1)
				{
					locals.sHilf = "op_vorgang_deb";
				}
				else
				{
					locals.sHilf = "op_vorgang_kred";
				}
				// Lists each voucher of the current item once, filling nBelegRefID for the calls
				// below.
				Basis.Var.Statics.gsSqlString = (" SELECT  	DISTINCT( i_beleg_refid )" + SalConstant.cmcCrLf + "		INTO	:nBelegRefID" + SalConstant.cmcCrLf + "		FROM	" + locals.sHilf + SalConstant.cmcCrLf + "		WHERE	i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + " " + SalConstant.cmcCrLf + "		AND	i_op_refid = :nOpRefID");
				if (!locals.hSqlPar_OPZeile.Prepare(Basis.Var.Statics.gsSqlString))
				{
					return 0;
				}
				if (locals.nParArt == 1)
				{
					locals.sHilf = "op_vorgang_deb";
				}
				else
				{
					locals.sHilf = "op_vorgang_kred";
				}
				// Selects items whose euro tax is set and nonzero, and whose own-currency tax is
				// nonzero or null.
				Basis.Var.Statics.gsSqlString = (" SELECT  	DISTINCT( i_op_refid )" + SalConstant.cmcCrLf + "		INTO	:nOpRefID" + SalConstant.cmcCrLf + "		FROM	" + locals.sHilf + SalConstant.cmcCrLf + "		WHERE	i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + " " + SalConstant.cmcCrLf + "		AND	eur_steuerbetrag != 0 AND eur_steuerbetrag IS NOT NULL" + SalConstant.cmcCrLf + "		AND	( dec_steuerbetrag != 0 OR dec_steuerbetrag IS NULL ) ");
				if (!locals.hSqlPar_FindOP.PrepareAndExecute(Basis.Var.Statics.gsSqlString))
				{
					return 0;
				}
				while (locals.hSqlPar_FindOP.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
				{
					// Short-circuit order matters: the currency is only compared after the lookup
					// has executed and fetched a row. The voucher list is only run for an accepted
					// currency; other items are skipped silently.
					if ((locals.hSqlPar_OPKopf.Execute() && locals.hSqlPar_OPKopf.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
						&& (locals.sWährung == Basis.Var.Statics.gsFirmaWährung || locals.sWährung == "EUR")
						&& locals.hSqlPar_OPZeile.Execute())
					{
						while (locals.hSqlPar_OPZeile.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
						{
							// Each call is limited to one voucher by the restriction fragment and
							// runs on the global handles ghSqlGlobal and ghSqlFind, not on this
							// dialog's handles.
							EuroInBK(Basis.Var.Statics.ghSqlGlobal, Basis.Var.Statics.ghSqlFind, " AND i_beleg_refid =  " + Int.SqlFormatNumber(locals.nBelegRefID, 0));
							EuroInBZ(Basis.Var.Statics.ghSqlGlobal, Basis.Var.Statics.ghSqlFind, " AND i_beleg_refid =  " + Int.SqlFormatNumber(locals.nBelegRefID, 0));
							EuroERZeile(Basis.Var.Statics.ghSqlGlobal, Basis.Var.Statics.ghSqlFind, " AND i_beleg_refid =  " + Int.SqlFormatNumber(locals.nBelegRefID, 0), 1);
						}
					}
				}
				return 1;
			}
		}
		/// <summary>
		/// Routes the dialog's create and destroy messages to their handlers; other messages are
		/// not marked handled here.
		/// </summary>
		private void dlgEuFehlendeEuroWerte_WindowActions(Object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Const.UMSG_Create:
				{
					this.dlgEuFehlendeEuroWerte_OnUMSG_Create(sender, e);
					break;
				}
				case Const.UMSG_Destroy:
				{
					this.dlgEuFehlendeEuroWerte_OnUMSG_Destroy(sender, e);
					break;
				}
			}
		}
		/// <summary>
		/// The wait cursor switched on here stays on until the destroy handler turns it off. The
		/// six connections opened here all receive the same flag derived from gnDatabaseBrand.
		/// </summary>
		private void dlgEuFehlendeEuroWerte_OnUMSG_Create(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(true);
			this.CenterWindow();
			pbEsc.SetDefaultButton();
			mlAktion.Text = Int.NLSTranslate("Es müssen für Buchungen, die ohne Euro erzeugt wurden, die fehlenden Euro-Werte ermittelt werden.");
			Int.SqlConnectAndPreserve(ref hSql1, Basis.Var.Statics.gnDatabaseBrand == 8);
			Int.SqlConnectAndPreserve(ref hSql2, Basis.Var.Statics.gnDatabaseBrand == 8);
			Int.SqlConnectAndPreserve(ref hSql3, Basis.Var.Statics.gnDatabaseBrand == 8);
			Int.SqlConnectAndPreserve(ref hSql4, Basis.Var.Statics.gnDatabaseBrand == 8);
			Int.SqlConnectAndPreserve(ref hSql5, Basis.Var.Statics.gnDatabaseBrand == 8);
			Int.SqlConnectAndPreserve(ref hSql6, Basis.Var.Statics.gnDatabaseBrand == 8);
			lbAuswahl.SetFocus();
		}
		/// <summary>
		/// Counterpart of the create handler: disconnects each of the six handles opened there and
		/// restores the cursor.
		/// </summary>
		private void dlgEuFehlendeEuroWerte_OnUMSG_Destroy(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			hSql1.Disconnect();
			hSql2.Disconnect();
			hSql3.Disconnect();
			hSql4.Disconnect();
			hSql5.Disconnect();
			hSql6.Disconnect();
			Sal.WaitCursor(false);
		}
		/// <summary>
		/// Forwards only SAM_Create to the list box's create handler.
		/// </summary>
		private void lbAuswahl_WindowActions(Object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
				{
					this.lbAuswahl_OnSAM_Create(sender, e);
					break;
				}
			}
		}
	}
}
