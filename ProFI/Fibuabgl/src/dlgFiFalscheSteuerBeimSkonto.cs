/*
 * Finds Skonto (cash discount) transactions in op_vorgang_kred whose stored net and tax amounts do
 * not split the way their tax rate implies, lists the affected documents, and corrects them on
 * request. Filling the table runs a query over S transactions and checks each with
 * CheckSkNettoSteuer against the P transactions of the same OP. Each mismatched document goes
 * through ctBuchungsListeTableWindow.InsertRow, which also counts SK lines lacking a following ST
 * line. The OK button walks the flagged rows and sends message 16716 per row; that handler may
 * first add a missing tax line with SteuerBelegZeileAnlegen, then rewrites transaction,
 * booking-line and cost-accounting amounts with OpSkontiKorrigieren, logging every outcome. BK,
 * BZ, the SQL handles and the global gsSqlString are shared across these steps, so each statement
 * is prepared right after it is built.
 */
#nullable enable
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PPJ.Runtime.Vis;
using System;

using Pelsaria.ProFI.General;

namespace Pelsaria.ProFI.Fibuabgl
{
	
	public partial class dlgFiFalscheSteuerBeimSkonto : Pelsaria.ProFI.Basis.clsGlobalDialog
	{
		/// <summary>
		/// Summary description for ctBuchungsListeTableWindow.
		/// </summary>
		public partial class ctBuchungsListeTableWindow : Pelsaria.ProFI.Basis.clsGlobalChildTbl
		{
			/// <summary>
			/// Cached owning dialog, filled on first use through FindForm by the property below, so
			/// use it only once the table is placed inside the dialog.
			/// </summary>
			dlgFiFalscheSteuerBeimSkonto? _dlgFiFalscheSteuerBeimSkonto;
			dlgFiFalscheSteuerBeimSkonto dlgFiFalscheSteuerBeimSkonto => _dlgFiFalscheSteuerBeimSkonto ??= (dlgFiFalscheSteuerBeimSkonto)FindForm();
			public Pelsaria.ProFI.Basis.clsColSpr cnBelegRefID = null!;
			public Pelsaria.ProFI.Basis.clsColSpr cnGeschäftsjahr = null!;
			public Pelsaria.ProFI.Basis.clsColSpr cnRelativePeriode = null!;
			public Pelsaria.ProFI.Basis.clsColSpr csUrbelegID = null!;
			public Pelsaria.ProFI.Basis.clsColSpr cnBetrag = null!;
			public Pelsaria.ProFI.Basis.clsColSpr csWährung = null!;
			public Pelsaria.ProFI.Basis.clsColSpr csKontoArt = null!;
			public Pelsaria.ProFI.Basis.clsColSpr cnAnzFehlendenSteuerZeilen = null!;
			public Pelsaria.ProFI.Basis.clsColSpr cnSkontoZeileOhneSteuer = null!;

			/// <summary>
			/// Booking window opened by the last double click; the double-click handler closes it
			/// before opening another, so a new double click replaces it rather than stacking
			/// windows.
			/// </summary>
			public SalWindowHandle l_hWndBuchung = SalWindowHandle.Null;
			/// <summary>
			/// Control-key state recorded by the caption double-click handler before the class
			/// handler runs; only its sign is tested afterwards.
			/// </summary>
			public SalNumber nKeyState = 0;

			/// <summary>
			/// Sums of own-currency net and tax over the P/p transactions of the current OP at the
			/// same tax rate, filled by hSqlSumme during population and passed to
			/// CheckSkNettoSteuer as the reference ratio.
			/// </summary>
			public Pelsaria.ProFI.Basis.fcGlobal_dsBetrag PVorgangNetto = new Pelsaria.ProFI.Basis.fcGlobal_dsBetrag();
			public Pelsaria.ProFI.Basis.fcGlobal_dsBetrag PVorgangSteuer = new Pelsaria.ProFI.Basis.fcGlobal_dsBetrag();

			/// <summary>
			/// Amounts of the current S transaction as fetched by the population query;
			/// CheckSkNettoSteuer compares them with a recomputed split.
			/// </summary>
			public Pelsaria.ProFI.Basis.fcGlobal_dsBetrag SVorgangNetto = new Pelsaria.ProFI.Basis.fcGlobal_dsBetrag();
			public Pelsaria.ProFI.Basis.fcGlobal_dsBetrag SVorgangSteuer = new Pelsaria.ProFI.Basis.fcGlobal_dsBetrag();

			/// <summary>
			/// Scalar columns of the current S transaction from the same query; nBelegRefID is
			/// compared with BK.nBelegRefID to notice when the fetch moves on to another document.
			/// </summary>
			public SalNumber nVorgangSteuerproz = 0;
			public SalNumber nVorgangSkontokonto = 0;
			public SalNumber nVorgangSteuerkonto = 0;
			public SalNumber nVorgangEGKonto = 0;
			public SalNumber nBelegRefID = 0;
			public SalNumber nOpRefID = 0;

			/// <summary>
			/// sVorgangRowID receives the ROWID; sKontoArt receives the literal 'KE' selected as
			/// column 13 and is copied into csKontoArt by InsertRow.
			/// </summary>
			public SalString sVorgangRowID = "";
			public SalString sKontoArt = "";

			public ctBuchungsListeTableWindow()
			{
				// This call is required by the Windows.SalTableWindow. (SalTable_Methods_SalTableWindow.mth)
				InitializeComponent();
			}

			[System.Diagnostics.DebuggerStepThrough] public static new dlgFiFalscheSteuerBeimSkonto.ctBuchungsListeTableWindow? FromHandle(SalWindowHandle handle)
				=> (dlgFiFalscheSteuerBeimSkonto.ctBuchungsListeTableWindow?)SalWindow.FromHandle(handle, typeof(dlgFiFalscheSteuerBeimSkonto.ctBuchungsListeTableWindow));

			/// <summary>
			/// Adds one row for the document currently held in the dialog's BK (the populate
			/// handler passes that same object) and classifies its booking lines. Returns 0 when
			/// the row cannot be created or BZ.Execute fails for the document, otherwise 1.
			/// </summary>
			public SalNumber InsertRow(Pelsaria.ProFI.General.fcFi_tBelegkopf p_BK)
			{
				SalNumber l_nZeile = 0;
				SalNumber nRow = 0;

				using (new SalContext(this))
				{
					// dfnAnzahl is cleared at the start of population and raised here once per
					// listed document.
					dlgFiFalscheSteuerBeimSkonto.dfnAnzahl.Number = dlgFiFalscheSteuerBeimSkonto.dfnAnzahl.Number + 1;

					// base.InsertRow returns the new row index; the value checked below means no
					// row was created, in which case nothing is filled.
					nRow = base.InsertRow(2147423632);
					if (nRow == 2147423633)
						return 0;

					// Header columns come from the document in BK; csKontoArt takes the table's
					// sKontoArt, which the population query sets for each fetched transaction.
					cnBelegRefID.Number = dlgFiFalscheSteuerBeimSkonto.BK.nBelegRefID;
					cnGeschäftsjahr.Number = dlgFiFalscheSteuerBeimSkonto.BK.BelegDat.nGeJahr;
					cnRelativePeriode.Number = dlgFiFalscheSteuerBeimSkonto.BK.BelegDat.nRelPeriode;
					csUrbelegID.Text = dlgFiFalscheSteuerBeimSkonto.BK.sUrbelegID;
					cnBetrag.Number = dlgFiFalscheSteuerBeimSkonto.BK.Betrag.nFre;
					csWährung.Text = dlgFiFalscheSteuerBeimSkonto.BK.Betrag.sWährung;
					csKontoArt.Text = this.sKontoArt;

					// The check below treats the line fetched right after an SK line as its tax
					// line, so it depends on the order in which BZ returns the document's lines.
					if (!dlgFiFalscheSteuerBeimSkonto.BZ.Execute(dlgFiFalscheSteuerBeimSkonto.BK.nBelegRefID))
						return 0;
					cnAnzFehlendenSteuerZeilen.Number = 0;
					while (dlgFiFalscheSteuerBeimSkonto.BZ.Fetch())
					{
						// Only SK lines with a non-zero tax percentage need a tax line. The inner
						// Fetch consumes the following line; if there is none or it is not ST, one
						// missing line is counted. Example: SK(19%), ST, SK(19%), SK(0%) gives one
						// missing line.
						if (dlgFiFalscheSteuerBeimSkonto.BZ.sKennung == "SK" && (bool)dlgFiFalscheSteuerBeimSkonto.BZ.nSteuerProzent)
						{
							l_nZeile = dlgFiFalscheSteuerBeimSkonto.BZ.nZeilenRefID;
							if (!dlgFiFalscheSteuerBeimSkonto.BZ.Fetch() || dlgFiFalscheSteuerBeimSkonto.BZ.sKennung != "ST")
							{
								cnAnzFehlendenSteuerZeilen.Number = cnAnzFehlendenSteuerZeilen.Number + 1;
								// A single missing tax line that passes the BZ.nBelegRefID test
								// keeps its SK line number in the hidden column so pbOk_OnPM_Enter
								// can insert the tax line. Otherwise the number is cleared and the
								// row gets flag 0x80 (128) and a row colour; the OK handler
								// refuses rows with flag 128.
								if (cnAnzFehlendenSteuerZeilen.Number == 1 && !dlgFiFalscheSteuerBeimSkonto.BZ.nBelegRefID)
								{
									cnSkontoZeileOhneSteuer.Number = l_nZeile;
								}
								else
								{
									cnSkontoZeileOhneSteuer.Number = Sys.NUMBER_Null;
									Sys.hWndItem.SetRowFlags(nRow, 0x80, true);
									Pelsaria.PPJ.Runtime.Vis.Vis.TblSetRowColor((System.Windows.Forms.Control)Sys.hWndItem, nRow, 255);
								}
							}
						}
					}

					Sys.hWndItem.SetRowFlags(nRow, 8, false);

					return 1;
				}
			}
		} // end of ctBuchungsListeTableWindow

		/// <summary>
		/// Field holders for the two SQL-heavy methods; each method passes an instance to
		/// SalContext, and the bind and INTO names in its statements match these field names.
		/// </summary>
		private class SqlLocals
		{
			public class OpSkontiKorrigierenLocals
			{
				/// <summary>
				/// Remember the last SK line corrected, so a line is rewritten only once even when
				/// several transactions resolve to it.
				/// </summary>
				public SalNumber nAlteBelegRefID = 0;
				public SalNumber nAlteZeilenRefID = 0;
				public SalString sVorgangRowID = "";
				public SalNumber nOpRefID = 0;
				public SalNumber nEGBelegRefID = 0;
				public SalNumber nZeilenRefID = 0;
				public SalString cSollHabenKz = "";
				public SalNumber nVorgangSteuerproz = 0;
				public Pelsaria.ProFI.Basis.fcGlobal_dsBetrag VorgangNetto = new Pelsaria.ProFI.Basis.fcGlobal_dsBetrag();
				public Pelsaria.ProFI.Basis.fcGlobal_dsBetrag VorgangSteuer = new Pelsaria.ProFI.Basis.fcGlobal_dsBetrag();
				public SalNumber nVorgangSkontokonto = 0;
				public SalNumber nVorgangSteuerkonto = 0;
				public SalNumber nVorgangEGKonto = 0;
				public Pelsaria.ProFI.Basis.fcGlobal_dsBetrag BuchungSkonto = new Pelsaria.ProFI.Basis.fcGlobal_dsBetrag();
				public Pelsaria.ProFI.Basis.fcGlobal_dsBetrag BuchungSteuer = new Pelsaria.ProFI.Basis.fcGlobal_dsBetrag();
				public Pelsaria.ProFI.Basis.fcGlobal_dsBetrag BuchungAltSteuer = new Pelsaria.ProFI.Basis.fcGlobal_dsBetrag();
				public SalNumber nGeschäftsjahr = 0;
				public SalNumber nKoreBetrag = 0;
				public SalDateTime dBelegdatum = SalDateTime.Null;
				public SalString sUrbelegid = "";
				public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSqlHoleVorgang = SalSqlHandle.Null;
				public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSqlHoleSkontoBelegzeile = SalSqlHandle.Null;
				public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSqlHoleSteuerBelegzeile = SalSqlHandle.Null;
				public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSqlKorrigiereVorgang = SalSqlHandle.Null;
				public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSqlKorrigiereBuchungSkontozeile = SalSqlHandle.Null;
				public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSqlKorrigiereBuchungSteuerzeile = SalSqlHandle.Null;
				public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSqlHoleBuchungEGSteuerzeile = SalSqlHandle.Null;
				public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSqlKorrigiereBuchungEGSteuerzeile = SalSqlHandle.Null;
				public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSqlHoleKore = SalSqlHandle.Null;
				public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSqlKorrigiereKore = SalSqlHandle.Null;
				public Pelsaria.ProFI.Basis.fcFi_TextDatei p_Protokoll = new Pelsaria.ProFI.Basis.fcFi_TextDatei();
				public SalNumber p_nBelegRefID = 0;
				public SalString p_sPkKennung = "";
				public SalNumber p_bMitAllenBelegen = 0;
				/// <summary>
				/// Copies of the ref parameters; OpSkontiKorrigieren writes them back to the caller
				/// in its finally block.
				/// </summary>
				public SalString sRPar_Fehlermeldung = "";
				public SalNumber nPar_Anzahl = 0;
			}

			public class SteuerBelegZeileAnlegenLocals
			{
				public SalNumber l_nZeile = 0;
				public Pelsaria.ProFI.Basis.fcFi_TextDatei p_Protokoll = new Pelsaria.ProFI.Basis.fcFi_TextDatei();
				public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle p_hSql = SalSqlHandle.Null;
				public SalNumber p_nBelegRefID = 0;
				public SalNumber p_nSkontoZeileOhneSteuer = 0;
			}
		}

		/// <summary>
		/// Log file opened and closed by the OK handler and written by the per-row handler,
		/// OpSkontiKorrigieren and SteuerBelegZeileAnlegen.
		/// </summary>
		public Pelsaria.ProFI.Basis.fcFi_TextDatei w_Protokoll = new Pelsaria.ProFI.Basis.fcFi_TextDatei();
		/// <summary>
		/// Row cursor for FindNextRow; -1 starts the search before the first row.
		/// </summary>
		public SalNumber w_nRow = 0;
		/// <summary>
		/// Error text of the last row correction; empty means the row succeeded.
		/// </summary>
		public SalString w_sError = "";
		/// <summary>
		/// Number of transactions corrected in one OK run; OpSkontiKorrigieren adds to it by
		/// reference and the OK handler tests it for zero.
		/// </summary>
		public SalNumber w_nCount = 0;

		/// <summary>
		/// Ten handles connected on creation and handed in this order to OpSkontiKorrigieren, where
		/// they become its fetch, update and cost-accounting statement handles.
		/// </summary>
		public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSql1 = SalSqlHandle.Null;
		public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSql2 = SalSqlHandle.Null;
		public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSql3 = SalSqlHandle.Null;
		public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSql4 = SalSqlHandle.Null;
		public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSql5 = SalSqlHandle.Null;
		public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSql6 = SalSqlHandle.Null;
		public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSql7 = SalSqlHandle.Null;
		public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSql8 = SalSqlHandle.Null;
		public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSql9 = SalSqlHandle.Null;
		public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSql10 = SalSqlHandle.Null;
		/// <summary>
		/// Handle for the per-OP sum of P transactions, prepared once per population and executed
		/// for each fetched row.
		/// </summary>
		public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSqlSumme = SalSqlHandle.Null;

		/// <summary>
		/// Document header and line cursors shared by population, InsertRow and
		/// SteuerBelegZeileAnlegen.
		/// </summary>
		public Pelsaria.ProFI.General.fcFi_tBelegkopf BK = new Pelsaria.ProFI.General.fcFi_tBelegkopf();
		public Pelsaria.ProFI.General.fcFi_Belegzeile BZ = new Pelsaria.ProFI.General.fcFi_Belegzeile();

		public dlgFiFalscheSteuerBeimSkonto()
		{
			// Registers the instance in App.Statics before the controls exist; Dispose clears the
			// entry only while it still points to this instance.
			App.Statics.dlgFiFalscheSteuerBeimSkonto = this;
			InitializeComponent();
			InitializeComponentEx();
		}

		public static SalNumber ModalDialog(System.Windows.Forms.Control owner)
			=> new dlgFiFalscheSteuerBeimSkonto().ShowDialog(owner);

		[System.Diagnostics.DebuggerStepThrough] public static new dlgFiFalscheSteuerBeimSkonto? FromHandle(SalWindowHandle handle)
			=> (dlgFiFalscheSteuerBeimSkonto?)SalWindow.FromHandle(handle, typeof(dlgFiFalscheSteuerBeimSkonto));

		/// <summary>
		/// Tells whether an S transaction's stored net and tax already fit the split its tax rate
		/// implies; returns 1 for a fit, 0 otherwise. Three tests run in turn: equality as judged
		/// by IstGleich, a 0.01 tolerance per currency, and equality of the rounded tax/net ratio
		/// with that of the P transactions.
		/// </summary>
		public SalNumber CheckSkNettoSteuer(Pelsaria.ProFI.Basis.fcGlobal_dsBetrag p_SNetto, Pelsaria.ProFI.Basis.fcGlobal_dsBetrag p_SSteuer, SalNumber p_nSteuersatz, SalNumber p_bEGErwerbsmodus, Pelsaria.ProFI.Basis.fcGlobal_dsBetrag p_PNetto, Pelsaria.ProFI.Basis.fcGlobal_dsBetrag p_PSteuer)
		{
			Pelsaria.ProFI.Basis.fcGlobal_dsBetrag Netto = new Pelsaria.ProFI.Basis.fcGlobal_dsBetrag();
			Pelsaria.ProFI.Basis.fcGlobal_dsBetrag Steuer = new Pelsaria.ProFI.Basis.fcGlobal_dsBetrag();

			using (new SalContext(this))
			{
				// Works on copies, so the caller's amounts stay untouched. Foreign tax is zeroed
				// before the split and folded back into the foreign net after it, matching the
				// single dec_fremdbetrag column the transaction row stores.
				Netto.Neu(p_SNetto);
				Steuer.Neu(p_SSteuer);

				Steuer.inFremd = 0.00M;
				Int.ZerlegeBeträgeNeu(Netto, Steuer, p_nSteuersatz, p_bEGErwerbsmodus);

				Netto.inFremd = Netto.inFremd + Steuer.inFremd;
				Steuer.inFremd = 0.00M;

				if (Netto.IstGleich(p_SNetto, 1) && Steuer.IstGleich(p_SSteuer, 1))
				{
					return 1;
				}

				// Absolute values are compared, so signs are ignored. Example: a recomputed tax of
				// 19.00 against a stored -19.01 gives |19.00 - 19.01| = 0.01 and still passes.
				if (((Netto.inEigen.Abs() - p_SNetto.inEigen.Abs()).Abs() <= 0.01M)
						&& ((Netto.inFremd.Abs() - p_SNetto.inFremd.Abs()).Abs() <= 0.01M)
						&& ((Netto.inEuro.Abs() - p_SNetto.inEuro.Abs()).Abs() <= 0.01M)
						&& ((Steuer.inEigen.Abs() - p_SSteuer.inEigen.Abs()).Abs() <= 0.01M)
						&& ((Steuer.inFremd.Abs() - p_SSteuer.inFremd.Abs()).Abs() <= 0.01M)
						&& ((Steuer.inEuro.Abs() - p_SSteuer.inEuro.Abs()).Abs() <= 0.01M))
				{
					return 1;
				}

				// A zero own-currency net on either side would leave the ratio undefined, so that
				// case counts as a mismatch.
				if (!p_SNetto.inEigen || !p_PNetto.inEigen)
					return 0;

				// Example: S net 50.00 with tax 9.50 gives 0.19; P net 1000.00 with tax 190.00
				// also gives 0.19, so the transaction counts as consistent although the split test
				// failed.
				return (SalNumber)(Pelsaria.ProFI.Basis.Int.NumberRound(p_SSteuer.inEigen / p_SNetto.inEigen, 2).Abs() == Pelsaria.ProFI.Basis.Int.NumberRound(p_PSteuer.inEigen / p_PNetto.inEigen, 2).Abs());
			}
		}

		/// <summary>
		/// Rewrites the S transactions of one document and their SK, ST or EG booking lines to the
		/// recomputed split, and corrects the cost-accounting amount through Int.KoreKorrektur. All
		/// statements are prepared on the passed handles first, then the transactions are looped.
		/// Errors go to sRPar_Fehlermeldung, each corrected transaction raises nPar_Anzahl, and a
		/// failed cost-accounting correction rolls back and stops.
		/// </summary>
		public SalNumber OpSkontiKorrigieren(Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSqlHoleVorgang, Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSqlHoleSkontoBelegzeile, Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSqlHoleSteuerBelegzeile, Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSqlKorrigiereVorgang, Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSqlKorrigiereBuchungSkontozeile, Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSqlKorrigiereBuchungSteuerzeile, Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSqlHoleBuchungEGSteuerzeile, Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSqlKorrigiereBuchungEGSteuerzeile, Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSqlHoleKore, Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSqlKorrigiereKore, Pelsaria.ProFI.Basis.fcFi_TextDatei p_Protokoll, SalNumber p_nBelegRefID, SalString p_sPkKennung, SalNumber p_bMitAllenBelegen, ref SalString sRPar_Fehlermeldung, ref SalNumber nPar_Anzahl)
		{
			SqlLocals.OpSkontiKorrigierenLocals locals = new SqlLocals.OpSkontiKorrigierenLocals();

			using (new SalContext(this, locals))
			{
				try
				{
					// Parameters are copied into locals because the bind names in the statements
					// below refer to its fields.
					locals.hSqlHoleVorgang = hSqlHoleVorgang;
					locals.hSqlHoleSkontoBelegzeile = hSqlHoleSkontoBelegzeile;
					locals.hSqlHoleSteuerBelegzeile = hSqlHoleSteuerBelegzeile;
					locals.hSqlKorrigiereVorgang = hSqlKorrigiereVorgang;
					locals.hSqlKorrigiereBuchungSkontozeile = hSqlKorrigiereBuchungSkontozeile;
					locals.hSqlKorrigiereBuchungSteuerzeile = hSqlKorrigiereBuchungSteuerzeile;
					locals.hSqlHoleBuchungEGSteuerzeile = hSqlHoleBuchungEGSteuerzeile;
					locals.hSqlKorrigiereBuchungEGSteuerzeile = hSqlKorrigiereBuchungEGSteuerzeile;
					locals.hSqlHoleKore = hSqlHoleKore;
					locals.hSqlKorrigiereKore = hSqlKorrigiereKore;
					locals.p_Protokoll = p_Protokoll;
					locals.p_nBelegRefID = p_nBelegRefID;
					locals.p_sPkKennung = p_sPkKennung;
					locals.p_bMitAllenBelegen = p_bMitAllenBelegen;
					locals.sRPar_Fehlermeldung = sRPar_Fehlermeldung;
					locals.nPar_Anzahl = nPar_Anzahl;

					// p_sPkKennung selects the transaction table; the update writes the recomputed
					// amounts back to the row identified by the fetched ROWID.
					Pelsaria.ProFI.Basis.Var.Statics.gsSqlString = "UPDATE " + Pelsaria.ProFI.Basis.Int.StringIFF((SalNumber)(p_sPkKennung == "DE"), "op_vorgang_deb", "op_vorgang_kred") + " SET" + "\r\n" +
						"	dec_nettobetrag=:VorgangNetto.inEigen," + "\r\n" +
						"	dec_steuerbetrag=:VorgangSteuer.inEigen," + "\r\n" +
						"	eur_nettobetrag=:VorgangNetto.inEuro," + "\r\n" +
						"	eur_steuerbetrag=:VorgangSteuer.inEuro," + "\r\n" +
						"	dec_fremdbetrag=:VorgangNetto.inFremd" + "\r\n" +
						"WHERE ROWID=:sVorgangRowID";
					hSqlKorrigiereVorgang.Prepare(Pelsaria.ProFI.Basis.Var.Statics.gsSqlString);

					// The SK line is addressed by document and line id; the EG path runs this
					// after adding the tax back into BuchungSkonto.
					Pelsaria.ProFI.Basis.Var.Statics.gsSqlString = "UPDATE fibu_belegzeile SET" + "\r\n" + "	dec_betrag=:BuchungSkonto.inEigen,"  + "\r\n" +
							"	eur_betrag=:BuchungSkonto.inEuro," + "\r\n" +
							"	dec_fremdbetrag=:BuchungSkonto.inFremd," + "\r\n" +
							"	dec_steuerbetrag=:BuchungSteuer.inEigen," + "\r\n" +
							"	eur_steuerbetrag=:BuchungSteuer.inEuro" + "\r\n" +
							"WHERE i_firm_refid=" + Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID + "\r\n" +
							"	AND i_beleg_refid=" + Pelsaria.ProFI.Basis.Int.SqlConvertToInteger(":p_nBelegRefID") + " AND i_zeilen_refid=" + Pelsaria.ProFI.Basis.Int.SqlConvertToInteger(":nZeilenRefID");
					hSqlKorrigiereBuchungSkontozeile.Prepare(Pelsaria.ProFI.Basis.Var.Statics.gsSqlString);
					// The ST line is taken to be the line directly after its SK line, the same
					// rule SteuerBelegZeileAnlegen enforces when it adds a missing tax line.
					Pelsaria.ProFI.Basis.Var.Statics.gsSqlString = "UPDATE fibu_belegzeile SET" + "\r\n" + "	dec_betrag=:BuchungSteuer.inEigen," + "\r\n" + "	eur_betrag=:BuchungSteuer.inEuro," + "\r\n" + "	dec_fremdbetrag=:BuchungSteuer.inFremd" + "\r\n" + "WHERE i_firm_refid=" + Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID + " AND c_kennung='" + "ST" + "'" + "\r\n" + "	AND i_beleg_refid=" + Pelsaria.ProFI.Basis.Int.SqlConvertToInteger(":p_nBelegRefID") + " AND i_zeilen_refid=1+" + Pelsaria.ProFI.Basis.Int.SqlConvertToInteger(":nZeilenRefID");
					hSqlKorrigiereBuchungSteuerzeile.Prepare(Pelsaria.ProFI.Basis.Var.Statics.gsSqlString);

					// EG statements are prepared only for KE. Only the KE query fetches
					// i_eg_konto, and nVorgangEGKonto stays 0 otherwise, so a DE run never reaches
					// the EG path.
					if (p_sPkKennung == "KE")
					{
						Pelsaria.ProFI.Basis.Var.Statics.gsSqlString = "UPDATE fibu_belegzeile SET" + "\r\n" + "	dec_betrag=:BuchungSteuer.inEigen," + "\r\n" + "	eur_betrag=:BuchungSteuer.inEuro," + "\r\n" + "	dec_fremdbetrag=:BuchungSteuer.inFremd" + "\r\n" + "WHERE i_firm_refid=" + Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID + " AND c_kennung='" + "EG" + "'" + "\r\n" + "	AND i_beleg_refid=" + Pelsaria.ProFI.Basis.Int.SqlConvertToInteger(":nEGBelegRefID") + " ";
						hSqlKorrigiereBuchungEGSteuerzeile.Prepare(Pelsaria.ProFI.Basis.Var.Statics.gsSqlString);

						// Looks for the EG line in a later document: an EG line directly after
						// another line, the pair on the tax and EG accounts in either order, with
						// the old tax amount, the same document date and the same original
						// document id. The lowest document id comes first, and only that row is
						// used.
						Pelsaria.ProFI.Basis.Var.Statics.gsSqlString = "SELECT b1.i_beleg_refid INTO :nEGBelegRefID" + "\r\n" + "FROM 	fibu_belegzeile b1, fibu_belegzeile b2" + "\r\n" + "WHERE 	b1.i_firm_refid=" + Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID + " AND b2.i_firm_refid=" + Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID + "\r\n" + "	AND	b1.i_beleg_refid = b2.i_beleg_refid AND b1.i_zeilen_refid = b2.i_zeilen_refid + 1" + "\r\n" + "	AND	b1.i_beleg_refid > " + Pelsaria.ProFI.Basis.Int.SqlConvertToInteger(":p_nBelegRefID") + " " + "\r\n" + "	AND	( ( b1.i_konto = " + Pelsaria.ProFI.Basis.Int.SqlConvertToInteger(":nVorgangSteuerkonto") + " AND b2.i_konto = " + Pelsaria.ProFI.Basis.Int.SqlConvertToInteger(":nVorgangEGKonto") + " ) " + "\r\n" + "		OR (b1.i_konto = " + Pelsaria.ProFI.Basis.Int.SqlConvertToInteger(":nVorgangEGKonto") + " AND b2.i_konto = " + Pelsaria.ProFI.Basis.Int.SqlConvertToInteger(":nVorgangSteuerkonto") + " ) )" + "\r\n" + "	AND	b1.dec_betrag = :BuchungAltSteuer.inEigen AND b1.eur_betrag = :BuchungAltSteuer.inEuro" + "\r\n" + "	AND 	b1.d_beleg = :dBelegdatum " + "\r\n" + "	AND 	b1.c_urbelegid = :sUrbelegid" + "\r\n" + "	AND 	b1.c_kennung=" + Pelsaria.ProFI.Basis.Int.SqlFormatNullString("EG") + "\r\n" + "ORDER BY b1.i_beleg_refid ";
						hSqlHoleBuchungEGSteuerzeile.Prepare(Pelsaria.ProFI.Basis.Var.Statics.gsSqlString);
					}

					// aus der Belegzeile des Skontos (ST zu SK) Zeilen-Refid sowie alle weiteren relevanten Felder holen
					Pelsaria.ProFI.Basis.Var.Statics.gsSqlString = "SELECT i_zeilen_refid, c_sollhabenkz, si_jahr, d_beleg," + "\r\n" + "	dec_betrag, dec_fremdbetrag, eur_betrag, dec_steuerbetrag, eur_steuerbetrag, c_urbelegid " + "\r\n" + "FROM fibu_belegzeile" + "\r\n" + "WHERE i_firm_refid=" + Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID + " AND c_kennung='" + "SK" + "'" + "\r\n" + "	AND i_beleg_refid=" + Pelsaria.ProFI.Basis.Int.SqlConvertToInteger(":p_nBelegRefID") + "\r\n" + "	AND i_konto=" + Pelsaria.ProFI.Basis.Int.SqlConvertToInteger(":nVorgangSkontokonto") + " AND i_steuerkonto=" + Pelsaria.ProFI.Basis.Int.SqlConvertToInteger(":nVorgangSteuerkonto") + "\r\n" + "	AND (dec_steuer=0.0 OR dec_steuer/100.0=:nVorgangSteuerproz)" + "\r\n" + "ORDER BY i_beleg_refid, i_zeilen_refid" + "\r\n" + "INTO :nZeilenRefID, :cSollHabenKz, :nGeschäftsjahr, :dBelegdatum," + "\r\n" + "	:BuchungSkonto.inEigen, :BuchungSkonto.inFremd, :BuchungSkonto.inEuro, :BuchungAltSteuer.inEigen, :BuchungAltSteuer.inEuro, :sUrbelegid ";
					// Matches the SK line by the transaction's Skonto and tax accounts and accepts
					// a line with no tax or the transaction's rate. dec_steuer holds a percentage
					// while nVorgangSteuerproz is a fraction, hence the division by 100.
					hSqlHoleSkontoBelegzeile.Prepare(Pelsaria.ProFI.Basis.Var.Statics.gsSqlString);

					// zusätzlich aus der Belegzeile der Steuer zu SK Belegzeilennummer Beträge holen
					Pelsaria.ProFI.Basis.Var.Statics.gsSqlString = "SELECT dec_betrag, dec_fremdbetrag, eur_betrag" + "\r\n" + "FROM fibu_belegzeile" + "\r\n" + "WHERE i_firm_refid=" + Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID + " AND c_kennung='" + "ST" + "'" + "\r\n" + "	AND i_beleg_refid=" + Pelsaria.ProFI.Basis.Int.SqlConvertToInteger(":p_nBelegRefID") + " AND i_zeilen_refid=1+" + Pelsaria.ProFI.Basis.Int.SqlConvertToInteger(":nZeilenRefID") + "\r\n" + "INTO :BuchungSteuer.inEigen, :BuchungSteuer.inFremd, :BuchungSteuer.inEuro ";

					hSqlHoleSteuerBelegzeile.Prepare(Pelsaria.ProFI.Basis.Var.Statics.gsSqlString);

					// gsSqlColumns and gsSqlIntoVars are globals spliced into the next query, so
					// they must be set here, right before it is built.
					SalString gsSqlTabelle;
					if (p_sPkKennung == "DE")
					{
						gsSqlTabelle = "op_vorgang_deb";
						Pelsaria.ProFI.Basis.Var.Statics.gsSqlIntoVars = SalString.Null;
						Pelsaria.ProFI.Basis.Var.Statics.gsSqlColumns = SalString.Null;
					}
					else if (p_sPkKennung == "KE")
					{
						gsSqlTabelle = "op_vorgang_kred";
						Pelsaria.ProFI.Basis.Var.Statics.gsSqlIntoVars = ", :nVorgangEGKonto";
						Pelsaria.ProFI.Basis.Var.Statics.gsSqlColumns = ", i_eg_konto";
					}
					else
					{
						// Any other value stops before data is touched, with a translated message
						// naming the given value.
						locals.sRPar_Fehlermeldung = Pelsaria.ProFI.Basis.Int.NLSStrReplaceX(Pelsaria.ProFI.Basis.Int.NLSTranslate("falsches Peko-Kürzel: ##1"), p_sPkKennung);
						return 0;
					}

					// Reset so that a DE run, whose query fetches no EG account, takes the non-EG
					// path.
					locals.nVorgangEGKonto = 0;
					// With p_bMitAllenBelegen zero, only transactions without a line id are taken,
					// the same filter the population query uses; the ORDER BY fixes the order in
					// which transactions meet their SK lines.
					Pelsaria.ProFI.Basis.Var.Statics.gsSqlString = "SELECT ROWID, i_op_refid, dec_steuerproz, i_skontokonto, i_steuerkonto," + "\r\n" + "	dec_nettobetrag, dec_steuerbetrag, dec_fremdbetrag, eur_nettobetrag, eur_steuerbetrag " + Pelsaria.ProFI.Basis.Var.Statics.gsSqlColumns + "\r\n" + "FROM " + gsSqlTabelle + "\r\n" + "WHERE i_firm_refid=" + Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID + "\r\n" + "	AND i_beleg_refid = " + Pelsaria.ProFI.Basis.Int.SqlFormatInteger(p_nBelegRefID) + "\r\n" + "	AND c_vorgang='" + "S" + "'" + "\r\n" + "	AND dec_steuerproz>0.0 " + Pelsaria.ProFI.Basis.Int.StringIFF(p_bMitAllenBelegen, "", "AND si_zeilen_refid IS NULL") + "\r\n" + "ORDER BY i_beleg_refid, i_skontokonto, dec_fremdbetrag" + "\r\n" + "INTO :sVorgangRowID, :nOpRefID, :nVorgangSteuerproz, :nVorgangSkontokonto, :nVorgangSteuerkonto," + "\r\n" + "	:VorgangNetto.inEigen, :VorgangSteuer.inEigen, :VorgangNetto.inFremd, :VorgangNetto.inEuro, :VorgangSteuer.inEuro " + Pelsaria.ProFI.Basis.Var.Statics.gsSqlIntoVars + " ";

					locals.sVorgangRowID.IsBlob = Pelsaria.ProFI.Basis.ROWID.IsBlob;
					if (hSqlHoleVorgang.PrepareAndExecute(Pelsaria.ProFI.Basis.Var.Statics.gsSqlString))
					{
						while (hSqlHoleVorgang.FetchNext(ref Pelsaria.ProFI.Basis.Var.Statics.gnSqlFetch))
						{
							// Recomputes the transaction's own split with its tax rate and folds
							// foreign tax into the foreign net, as CheckSkNettoSteuer does.
							locals.VorgangSteuer.inFremd = 0.00M;
							Int.ZerlegeBeträgeNeu(locals.VorgangNetto, locals.VorgangSteuer, locals.nVorgangSteuerproz, locals.nVorgangEGKonto);
							locals.VorgangNetto.inFremd = locals.VorgangNetto.inFremd + locals.VorgangSteuer.inFremd;

							// Skontobelegzeile suchen, die nur für diesen Op bebucht worden ist
							hSqlHoleSkontoBelegzeile.Execute();
							// The number of matching SK lines chooses the path: none is logged and
							// skipped, exactly one is corrected once per distinct line, and more
							// than one falls through to the loop after the switch, which corrects
							// each line.
							Pelsaria.ProFI.Basis.Var.Statics.gnSqlFetch = hSqlHoleSkontoBelegzeile.GetResultSetCount();
							switch ((int)Pelsaria.ProFI.Basis.Var.Statics.gnSqlFetch)
							{
								case 0:
								{
									p_Protokoll.WriteLine(Pelsaria.ProFI.Basis.Int.NLSStrReplaceX(Pelsaria.ProFI.Basis.Int.NLSTranslate(" >>> Fehler: keine BZ zu (BelegRefID=##1), (SkKto=##2), (StKto=##3), (StSatz=##4%) gefunden!"), p_nBelegRefID.ToString(0) + "~" + locals.nVorgangSkontokonto.ToString(0) + "~" + locals.nVorgangSteuerkonto.ToString(0) + "~" + (100.00M * locals.nVorgangSteuerproz).ToString(2)));
									continue;
								}

								case 1:
								{
									if (hSqlHoleSkontoBelegzeile.FetchNext(ref Pelsaria.ProFI.Basis.Var.Statics.gnSqlFetch))
									{
										// A missing ST line counts as zero tax, so the split still
										// yields amounts.
										hSqlHoleSteuerBelegzeile.Execute();
										if (!hSqlHoleSteuerBelegzeile.FetchNext(ref Pelsaria.ProFI.Basis.Var.Statics.gnSqlFetch))
										{
											// kann der Steuertext fehlen?
											locals.BuchungSteuer.Setze(0.00M);
										}
									}
									if ((locals.nAlteBelegRefID != p_nBelegRefID) || (locals.nAlteZeilenRefID != locals.nZeilenRefID))
									{
										locals.nAlteBelegRefID = p_nBelegRefID;
										locals.nAlteZeilenRefID = locals.nZeilenRefID;
										// Steuerwert umrechnen
										Int.ZerlegeBeträgeNeu(locals.BuchungSkonto, locals.BuchungSteuer, locals.nVorgangSteuerproz, locals.nVorgangEGKonto);
										// With an EG account, the tax is added back into the
										// Skonto line, and the EG tax line in the later document
										// is corrected instead of the adjacent ST line.
										if ((bool)locals.nVorgangEGKonto)
										{
											locals.BuchungSkonto.Add(locals.BuchungSteuer);
											hSqlKorrigiereBuchungSkontozeile.Execute();
											hSqlHoleBuchungEGSteuerzeile.Execute();
											if (hSqlHoleBuchungEGSteuerzeile.FetchNext(ref Pelsaria.ProFI.Basis.Var.Statics.gnSqlFetch))
											{
												hSqlKorrigiereBuchungEGSteuerzeile.Execute();
											}
										}
										else
										{
											hSqlKorrigiereBuchungSkontozeile.Execute();
											hSqlKorrigiereBuchungSteuerzeile.Execute();
										}

										// The cost-accounting amount is the negated Skonto amount,
										// in euro or own currency depending on FiIsEuroHauswährung
										// for the line's year and date, with the sign flipped back
										// for H lines. Example: inEigen 50.00 gives -50.00, or
										// 50.00 for an H line.
										if (Pelsaria.ProFI.Basis.Int.FiIsEuroHauswährung(locals.nGeschäftsjahr, locals.dBelegdatum))
										{
											locals.nKoreBetrag = -locals.BuchungSkonto.inEuro;
										}
										else
										{
											locals.nKoreBetrag = -locals.BuchungSkonto.inEigen;
										}
										if (locals.cSollHabenKz == "H")
										{
											locals.nKoreBetrag = -locals.nKoreBetrag;
										}
										// A failed cost-accounting correction rolls back through
										// hSqlKorrigiereVorgang and abandons the rest of the
										// document.
										if (!Int.KoreKorrektur(hSqlHoleKore, hSqlKorrigiereKore, p_nBelegRefID, locals.nZeilenRefID, locals.nKoreBetrag, ref locals.sRPar_Fehlermeldung))
										{
											Pelsaria.ProFI.Basis.Int.GlobalSqlRollback(hSqlKorrigiereVorgang);
											return 0;
										}
									}
									// On this path the transaction row is updated for each
									// transaction, then the three update handles are committed.
									hSqlKorrigiereVorgang.Execute();

									Pelsaria.ProFI.Basis.Int.GlobalSqlCommit(hSqlKorrigiereVorgang);
									Pelsaria.ProFI.Basis.Int.GlobalSqlCommit(hSqlKorrigiereBuchungSkontozeile);
									Pelsaria.ProFI.Basis.Int.GlobalSqlCommit(hSqlKorrigiereBuchungSteuerzeile);

									if ((bool)locals.nVorgangEGKonto)
									{
										// Log lines give document, line and OP id; the EG form
										// also names the later EG document.
										p_Protokoll.WriteLine("      OK(E: " + locals.nEGBelegRefID.ToString(0) + "):\t" + p_nBelegRefID.ToString(0) + ", " + locals.nZeilenRefID.ToString(0) + ",\t" + locals.nOpRefID.ToString(0));
									}
									else
									{
										p_Protokoll.WriteLine("      OK:\t" + p_nBelegRefID.ToString(0) + ", " + locals.nZeilenRefID.ToString(0) + ",\t" + locals.nOpRefID.ToString(0));
									}
									locals.nPar_Anzahl = locals.nPar_Anzahl + 1;
									continue;
								}
							}
							// Multi-line path: each SK line gets the transaction update, the
							// booking updates and cost accounting, committed line by line; there
							// is no check for an already corrected line here.
							while (hSqlHoleSkontoBelegzeile.FetchNext(ref Pelsaria.ProFI.Basis.Var.Statics.gnSqlFetch))
							{
								// das Steuertext kann auch fehlen
								hSqlHoleSteuerBelegzeile.Execute();
								if (!hSqlHoleSteuerBelegzeile.FetchNext(ref Pelsaria.ProFI.Basis.Var.Statics.gnSqlFetch))
								{
									locals.BuchungSteuer.Setze(0.00M);
								}

								Int.ZerlegeBeträgeNeu(locals.BuchungSkonto, locals.BuchungSteuer, locals.nVorgangSteuerproz, locals.nVorgangEGKonto);

								hSqlKorrigiereVorgang.Execute();
								if ((bool)locals.nVorgangEGKonto)
								{
									locals.BuchungSkonto.Add(locals.BuchungSteuer);
									hSqlKorrigiereBuchungSkontozeile.Execute();

									hSqlHoleBuchungEGSteuerzeile.Execute();
									if (hSqlHoleBuchungEGSteuerzeile.FetchNext(ref Pelsaria.ProFI.Basis.Var.Statics.gnSqlFetch))
									{
										hSqlKorrigiereBuchungEGSteuerzeile.Execute();
									}
								}
								else
								{
									hSqlKorrigiereBuchungSkontozeile.Execute();
									hSqlKorrigiereBuchungSteuerzeile.Execute();
								}

								if (Pelsaria.ProFI.Basis.Int.FiIsEuroHauswährung(locals.nGeschäftsjahr, locals.dBelegdatum))
								{
									locals.nKoreBetrag = -locals.BuchungSkonto.inEuro;
								}
								else
								{
									locals.nKoreBetrag = -locals.BuchungSkonto.inEigen;
								}
								if (locals.cSollHabenKz == "H")
								{
									locals.nKoreBetrag = -locals.nKoreBetrag;
								}
								if (Int.KoreKorrektur(hSqlHoleKore, hSqlKorrigiereKore, p_nBelegRefID, locals.nZeilenRefID, locals.nKoreBetrag, ref locals.sRPar_Fehlermeldung))
								{
									Pelsaria.ProFI.Basis.Int.GlobalSqlCommit(hSqlKorrigiereVorgang);
									Pelsaria.ProFI.Basis.Int.GlobalSqlCommit(hSqlKorrigiereBuchungSkontozeile);
									Pelsaria.ProFI.Basis.Int.GlobalSqlCommit(hSqlKorrigiereBuchungSteuerzeile);
								}
								else
								{
									Pelsaria.ProFI.Basis.Int.GlobalSqlRollback(hSqlKorrigiereVorgang);
									return 0;
								}

								if ((bool)locals.nVorgangEGKonto)
								{
									p_Protokoll.WriteLine("       ok(e: " + locals.nEGBelegRefID.ToString(0) + "):\t" + p_nBelegRefID.ToString(0) + ", " + locals.nZeilenRefID.ToString(0) + ",\t" + locals.nOpRefID.ToString(0));
								}
								else
								{
									p_Protokoll.WriteLine("       ok:\t" + p_nBelegRefID.ToString(0) + ", " + locals.nZeilenRefID.ToString(0) + ",\t" + locals.nOpRefID.ToString(0));
								}
								locals.nPar_Anzahl = locals.nPar_Anzahl + 1;
							}
						}
					}
					else
					{
						locals.sRPar_Fehlermeldung = Pelsaria.ProFI.Basis.Int.NLSTranslate("SQL-Kommando fehlerhaft");
						return 0;
					}
					return 0;
				}
				finally
				{
					// Runs on every exit, early returns included, so the caller receives the error
					// text and count.
					sRPar_Fehlermeldung = locals.sRPar_Fehlermeldung;
					nPar_Anzahl = locals.nPar_Anzahl;
				}
			}
		}

		/// <summary>
		/// Adds the missing ST line after a given SK line of a document, copying its fields from
		/// that SK line, and returns 1. Returns 0 after a message or a rollback when the line
		/// cannot be added.
		/// </summary>
		public SalNumber SteuerBelegZeileAnlegen(Pelsaria.ProFI.Basis.fcFi_TextDatei p_Protokoll, Pelsaria.PPJ.Runtime.Sql.SalSqlHandle p_hSql, SalNumber p_nBelegRefID, SalNumber p_nSkontoZeileOhneSteuer)
		{
			SqlLocals.SteuerBelegZeileAnlegenLocals locals = new SqlLocals.SteuerBelegZeileAnlegenLocals();

			using (new SalContext(this, locals))
			{
				locals.p_Protokoll = p_Protokoll;
				locals.p_hSql = p_hSql;
				locals.p_nBelegRefID = p_nBelegRefID;
				locals.p_nSkontoZeileOhneSteuer = p_nSkontoZeileOhneSteuer;

				// BZ is re-prepared with a FROM/WHERE fragment that selects exactly the SK line,
				// then executed without a document id and fetched into its fields.
				Pelsaria.ProFI.Basis.Var.Statics.gsSqlString = " FROM fibu_belegzeile" + "\r\n" + "WHERE i_firm_refid = " + Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID + "\r\n" + "	AND i_beleg_refid = " + Pelsaria.ProFI.Basis.Int.SqlFormatInteger(locals.p_nBelegRefID) + "\r\n" + "	AND i_zeilen_refid = " + Pelsaria.ProFI.Basis.Int.SqlFormatInteger(locals.p_nSkontoZeileOhneSteuer);
				if (BZ.Prepare(Pelsaria.ProFI.Basis.Var.Statics.gsSqlString) && BZ.Execute(SalNumber.Null) && BZ.Fetch())
				{
					Pelsaria.ProFI.Basis.Var.Statics.gsSqlString = "SELECT MAX( i_zeilen_refid )" + "\r\n" + "INTO :l_nZeile" + "\r\n" + "FROM fibu_belegzeile" + "\r\n" + "WHERE i_firm_refid = " + Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID + "\r\n" + "	AND i_beleg_refid = " + Pelsaria.ProFI.Basis.Int.SqlFormatInteger(locals.p_nBelegRefID);
					WhenSqlErrorHandler sqlErrorHandler = hSql => (SalBoolean)Pelsaria.ProFI.Basis.Int.SqlCheckError(locals.p_hSql, SalWindowHandle.Null, "", 0);
					if (!locals.p_hSql.PrepareAndExecute(Pelsaria.ProFI.Basis.Var.Statics.gsSqlString, sqlErrorHandler) || !locals.p_hSql.FetchNext(ref Pelsaria.ProFI.Basis.Var.Statics.gnSqlFetch, sqlErrorHandler))
						return 0;

					if (locals.l_nZeile == locals.p_nSkontoZeileOhneSteuer)
					{
						locals.l_nZeile = locals.l_nZeile + 1;
					}
					else
					{
						Pelsaria.ProFI.Basis.Int.MessageStop(Pelsaria.ProFI.Basis.Int.NLSTranslate("Die fehlende Belegzeile kann nicht hinzugefügt werden."));
						return 0;
					}

					// Kennung ST on the SK line's tax account, with the SK line's tax amounts as
					// line amounts in own, foreign and euro currency, tax refid 0, and the other
					// fields copied from the SK line.
					Pelsaria.ProFI.Basis.Var.Statics.gsSqlString = "INSERT INTO fibu_belegzeile" + "\r\n" + "	( i_firm_refid, si_jahr," + "\r\n" + "	si_periode, si_rel_periode," + "\r\n" + "	i_beleg_refid, i_zeilen_refid," + "\r\n" + "	c_kennung, i_konto," + "\r\n" +
							"	c_sollhabenkz, i_steuer_refid," + "\r\n" + "	i_gegenkonto, dec_betrag, c_waehrung," + "\r\n" + "	dec_fremdbetrag, eur_betrag," + "\r\n" + "	d_beleg, d_gebucht, c_urbelegid," + "\r\n" + "	si_belegart, c_buchtext," + "\r\n" + "	i_buchungskreis )" + "\r\n" + "VALUES (  " + Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID + ", " + Pelsaria.ProFI.Basis.Int.SqlFormatInteger(BZ.nGeJahr) + "," + "\r\n" + "	" + Pelsaria.ProFI.Basis.Int.SqlFormatNumber(BZ.nAbsPeriode, 0) + ", " + Pelsaria.ProFI.Basis.Int.SqlFormatInteger(BZ.nRelPeriode) + " ," + "\r\n" + "	" + Pelsaria.ProFI.Basis.Int.SqlFormatNumber(BZ.nBelegRefID, 0) + ", " + Pelsaria.ProFI.Basis.Int.SqlFormatNumber(locals.l_nZeile, 0) + "," + "\r\n" + "	" + Pelsaria.ProFI.Basis.Int.SqlFormatNullString("ST") + ", " + Pelsaria.ProFI.Basis.Int.SqlFormatNumber(BZ.nSteuerKonto, 0) + "," + "\r\n" + "	" + Pelsaria.ProFI.Basis.Int.SqlFormatNullString(BZ.sSollHabenKz) + ", " + Pelsaria.ProFI.Basis.Int.SqlFormatInteger(0) + "," + "\r\n" + "	" + Pelsaria.ProFI.Basis.Int.SqlFormatNumber(BZ.nGegenKonto, 0) + ", " + Pelsaria.ProFI.Basis.Int.SqlFormatNumber((BZ.nEigSteuerBetrag) + 0, 2) + ", " + Pelsaria.ProFI.Basis.Int.SqlFormatNullString(BZ.sWährung) + "," + "\r\n" + "	" + Pelsaria.ProFI.Basis.Int.SqlFormatNumber((BZ.nFreSteuerBetrag) + 0, 2) + ", " + Pelsaria.ProFI.Basis.Int.SqlFormatNumber((BZ.nEurSteuerBetrag) + 0, 2) + "," + "\r\n" + "	" + Pelsaria.ProFI.Basis.Int.SqlFormatDate(BZ.dtBeleg) + ", " + Pelsaria.ProFI.Basis.Int.SqlFormatDate(BZ.dtGebucht) + ", " + Pelsaria.ProFI.Basis.Int.SqlFormatNullString(BZ.sUrbelegID) + "," + "\r\n" + "	" + Pelsaria.ProFI.Basis.Int.SqlFormatNumber(BZ.nBelegArt, 0) + ", " + Pelsaria.ProFI.Basis.Int.SqlFormatNullString(BZ.sBuchText) + "," + "\r\n" + "	" + Pelsaria.ProFI.Basis.Int.SqlFormatNumber(BZ.nBuchungskreis, 2) + " )";
					// p_hSql is ghSqlGlobal when called from pbOk_OnPM_Enter, so the insert
					// becomes permanent only with the OK handler's commit for that row.
					if (!locals.p_hSql.PrepareAndExecute(Pelsaria.ProFI.Basis.Var.Statics.gsSqlString, sqlErrorHandler))
					{
						Pelsaria.ProFI.Basis.Int.GlobalSqlRollback(locals.p_hSql);
						return 0;
					}

					// Logs only when the insert reports affected rows.
					if (locals.p_hSql.GetModifiedRows(ref Pelsaria.ProFI.Basis.Var.Statics.gnSqlFetch) && (Pelsaria.ProFI.Basis.Var.Statics.gnSqlFetch > 0))
					{
						locals.p_Protokoll.WriteLine(Pelsaria.ProFI.Basis.Int.NLSStrReplaceX("--\t##1, Steuerzeile (Zeilen-RefID ##2) hinzugefügt.", locals.p_nBelegRefID.ToString(0) + "~" + locals.l_nZeile.ToString(0)));
					}
					return 1;
				}
				else
				{
					Pelsaria.ProFI.Basis.Int.MessageStop(Pelsaria.ProFI.Basis.Int.NLSStrReplaceX(Pelsaria.ProFI.Basis.Int.NLSTranslate("Die Belegzeile ##1 (Beleg ##2) kann nicht bestimmt werden."), locals.p_nBelegRefID.ToString(0) + "~" + locals.p_nSkontoZeileOhneSteuer.ToString(0)));
					return 0;
				}
			}
		}

		private void dlgFiFalscheSteuerBeimSkonto_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Const.UMSG_Create:
					dlgFiFalscheSteuerBeimSkonto_OnUMSG_Create(sender, e);
					return;
				case Sys.SAM_CreateComplete:
					dlgFiFalscheSteuerBeimSkonto_OnSAM_CreateComplete(sender, e);
					return;
				case Const.UMSG_Destroy:
					dlgFiFalscheSteuerBeimSkonto_OnUMSG_Destroy(sender, e);
					return;
			}
		}

		/// <summary>
		/// Connects BK, BZ and the eleven handles that population and correction use; UMSG_Destroy
		/// disconnects the same set.
		/// </summary>
		private void dlgFiFalscheSteuerBeimSkonto_OnUMSG_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(true);
			CenterWindow();
			mlAktion.Text = Pelsaria.ProFI.Basis.Int.NLSTranslate("Bei den folgenden Buchungen müssen die Steuerbeträge korrigiert werden");
			((Pelsaria.ProFI.Basis.fcGlobal_SqlHandle)BK).Connect();
			BZ.Connect();
			Pelsaria.ProFI.General.Int.FiConnect(ref hSql1);
			Pelsaria.ProFI.General.Int.FiConnect(ref hSql2);
			Pelsaria.ProFI.General.Int.FiConnect(ref hSql3);
			Pelsaria.ProFI.General.Int.FiConnect(ref hSql4);
			Pelsaria.ProFI.General.Int.FiConnect(ref hSql5);
			Pelsaria.ProFI.General.Int.FiConnect(ref hSql6);
			Pelsaria.ProFI.General.Int.FiConnect(ref hSql7);
			Pelsaria.ProFI.General.Int.FiConnect(ref hSql8);
			Pelsaria.ProFI.General.Int.FiConnect(ref hSql9);
			Pelsaria.ProFI.General.Int.FiConnect(ref hSql10);
			Pelsaria.ProFI.General.Int.FiConnect(ref hSqlSumme);
		}

		private void dlgFiFalscheSteuerBeimSkonto_OnSAM_CreateComplete(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			SalString sProtokolldatei = dfsProtokolldatei.Text;
			// Reads the log path from the profile under a key made of the window's item name plus
			// 'Protokoll'; when nothing is found, a file in gsFehlerVerzeichnis is used.
			SalNumber nGefunden = Pelsaria.ProFI.Basis.Int.ProfileReadString("Abgleich", Pelsaria.ProFI.Basis.Int.StrGetItemNameX((SalWindowHandle)this) + "Protokoll", "", ref sProtokolldatei, "REWE-Module", false);
			dfsProtokolldatei.Text = sProtokolldatei;
			if (!nGefunden)
			{
				dfsProtokolldatei.Text = Pelsaria.ProFI.Basis.Var.Statics.gsFehlerVerzeichnis + "Abgleich_Steuer.txt";
			}
			// Posting instead of sending lets the first fill run after creation has finished.
			ctBuchungsListe.PostMessage(Const.PM_Populate, 0, 0);
		}

		private void dlgFiFalscheSteuerBeimSkonto_OnUMSG_Destroy(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			((Pelsaria.ProFI.Basis.fcGlobal_SqlHandle)BK).Disconnect();
			BZ.Disconnect();
			hSql1.Disconnect();
			hSql2.Disconnect();
			hSql3.Disconnect();
			hSql4.Disconnect();
			hSql5.Disconnect();
			hSql6.Disconnect();
			hSql7.Disconnect();
			hSql8.Disconnect();
			hSql9.Disconnect();
			hSql10.Disconnect();
			hSqlSumme.Disconnect();
			// Stores the current log path under the key read at creation, so the next opening
			// starts with it.
			Pelsaria.ProFI.Basis.Int.ProfileWriteString("Abgleich", Pelsaria.ProFI.Basis.Int.StrGetItemNameX((SalWindowHandle)this) + "Protokoll", dfsProtokolldatei.Text, "REWE-Module", false);
			Sal.WaitCursor(false);
		}

		private void pbAusgabeNachExcel_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				pbAusgabeNachExcel_OnSAM_Click(sender, e);
			}
		}

		private void pbAusgabeNachExcel_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Copies the rows through the clipboard button first and hands the click to the class
			// handler only if that copy returned true.
			if ((bool)pbZwischenablage.SendMessage(Sys.SAM_Click, Sys.wParam, Sys.lParam))
			{
				Sal.SendClassMessage(Sys.SAM_Click, Sys.wParam, Sys.lParam);
			}
		}

		private void pbZwischenablage_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				pbZwischenablage_OnSAM_Click(sender, e);
			}
		}

		private void pbZwischenablage_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(true);
			Pelsaria.ProFI.Basis.Int.FiTblCopyRows((SalWindowHandle)ctBuchungsListe, Pelsaria.ProFI.Basis.Int.GlobalWindowTextX((SalWindowHandle)this));
			Sal.WaitCursor(false);
			// The true return tells pbAusgabeNachExcel_OnSAM_Click that the copy ran.
			e.Return = (SalNumber)true;
		}

		private void pbTabelleFüllen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				pbTabelleFüllen_OnSAM_Click(sender, e);
			}
		}

		private void pbTabelleFüllen_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Sent synchronously, so the table is refilled before the click returns;
			// pbOk_OnSAM_Click relies on this to show the state after correction.
			ctBuchungsListe.SendMessage(Const.PM_Populate, 0, 0);
		}

		private void ctBuchungsListe_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					ctBuchungsListe_OnSAM_Create(sender, e);
					return;
				case Const.PM_Populate:
					ctBuchungsListe_OnPM_Populate(sender, e);
					return;
				case Sys.SAM_CaptionDoubleClick:
					ctBuchungsListe_OnSAM_CaptionDoubleClick(sender, e);
					return;
				case Sys.SAM_DoubleClick:
					ctBuchungsListe_OnSAM_DoubleClick(sender, e);
					return;
			}
		}

		private void ctBuchungsListe_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);
			ctBuchungsListe.SetTableFlags(4096, false);
		}

		/// <summary>
		/// Refills the table. It prepares the multi-SK check and the P-sum statement, runs the
		/// S-transaction query, and loads each document with a failing transaction into BK. A
		/// document is listed once, and only when it has more than one SK line.
		/// </summary>
		private void ctBuchungsListe_OnPM_Populate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(true);
			ctBuchungsListe.ResetTable();
			dfnAnzahl.Clear();

			// Returns a row only when the document in BK has more than one SK line; it is bound to
			// BK.nBelegRefID, so it must run before BK is loaded with the next document.
			Pelsaria.ProFI.Basis.Var.Statics.gsSqlString = "\r\nSELECT i_beleg_refid FROM fibu_belegzeile\r\nWHERE i_firm_refid = " + Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID + "\r\n" +
				"	AND i_beleg_refid = " + Pelsaria.ProFI.Basis.Int.SqlConvertToInteger(":BK.nBelegRefID") + "\r\n" +
				"	AND c_kennung = " + Pelsaria.ProFI.Basis.Int.SqlFormatNullString("SK") + "\r\n" +
				"GROUP BY i_beleg_refid\r\n" +
				"HAVING COUNT(*) > 1\r\n" +
				"ORDER BY i_beleg_refid";
			if (!Pelsaria.ProFI.Basis.Var.Statics.ghSqlFind.Prepare(Pelsaria.ProFI.Basis.Var.Statics.gsSqlString))
			{
				e.Return = (SalNumber)false;
				return;
			}

			// Sums net and tax of the P/p transactions of the same OP at the same tax rate;
			// CheckSkNettoSteuer takes its reference ratio from these sums.
			Pelsaria.ProFI.Basis.Var.Statics.gsSqlString = "\r\nSELECT SUM( " + Pelsaria.ProFI.Basis.Int.SqlIsNULL("dec_nettobetrag", "0.0", "") + " ), SUM( " + Pelsaria.ProFI.Basis.Int.SqlIsNULL("dec_steuerbetrag", "0.0", "") + " )\r\n" +
				"FROM op_vorgang_kred\r\n" +
				"WHERE i_firm_refid=" + Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID + "\r\n" +
				"	AND i_op_refid=" + Pelsaria.ProFI.Basis.Int.SqlConvertToInteger(":nOpRefID") + "\r\n" +
				"	AND c_vorgang IN( " + Pelsaria.ProFI.Basis.Int.SqlFormatNullString("P") + ", " + Pelsaria.ProFI.Basis.Int.SqlFormatNullString("p") + " )\r\n" +
				"	AND dec_steuerproz=:nVorgangSteuerproz\r\n" +
				"INTO :PVorgangNetto.inEigen, :PVorgangSteuer.inEigen";
			if (!hSqlSumme.Prepare(Pelsaria.ProFI.Basis.Var.Statics.gsSqlString))
			{
				e.Return = (SalNumber)false;
				return;
			}

			// gsSqlString briefly holds the year filter and is spliced into the next statement.
			// When the box is checked, all years are taken; otherwise only years after the year of
			// the last closing.
			if (cbMitAbgeschlossenenGJs.Checked)
			{
				Pelsaria.ProFI.Basis.Var.Statics.gsSqlString = "";
			}
			else
			{
				Pelsaria.ProFI.Basis.Var.Statics.gsSqlString = "\r\n	AND si_jahr>" + Pelsaria.ProFI.Basis.Int.SqlFormatInteger(Pelsaria.ProFI.Basis.Int.GlobalErmJahr(Pelsaria.ProFI.Basis.Var.Statics.gdtFirmaLetzterAbschluß));
			}
			// ORDER BY 13, 3, 5, 9 sorts by the 'KE' literal, document id, Skonto account and
			// foreign amount, so the transactions of one document arrive together, which the
			// loop's document-change check needs.
			Pelsaria.ProFI.Basis.Var.Statics.gsSqlString = "\r\nSELECT ROWID, i_op_refid, i_beleg_refid, dec_steuerproz, i_skontokonto, i_steuerkonto,\r\n	dec_nettobetrag, dec_steuerbetrag, dec_fremdbetrag, eur_nettobetrag, eur_steuerbetrag, i_eg_konto, " + Pelsaria.ProFI.Basis.Int.SqlFormatNullString("KE") + "\r\n" +
				"FROM op_vorgang_kred\r\n" +
				"WHERE i_firm_refid=" + Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID + Pelsaria.ProFI.Basis.Var.Statics.gsSqlString + "\r\n" +
				"	AND c_vorgang=" + Pelsaria.ProFI.Basis.Int.SqlFormatNullString("S") + "\r\n" +
				"	AND dec_steuerproz>0.0\r\n" +
				"	AND si_zeilen_refid IS NULL\r\n" +
				"ORDER BY 13, 3, 5, 9\r\n" +
				"INTO :sVorgangRowID, :nOpRefID, :nBelegRefID, :nVorgangSteuerproz, :nVorgangSkontokonto, :nVorgangSteuerkonto,\r\n" +
				"	:SVorgangNetto.inEigen, :SVorgangSteuer.inEigen, :SVorgangNetto.inFremd, :SVorgangNetto.inEuro, :SVorgangSteuer.inEuro, :nVorgangEGKonto, :sKontoArt";

			if (Pelsaria.ProFI.Basis.Var.Statics.ghSqlGlobal.PrepareAndExecute(Pelsaria.ProFI.Basis.Var.Statics.gsSqlString))
			{
				BK.Clear();
				if (!BK.Prepare(""))
				{
					e.Return = (SalNumber)false;
					return;
				}
				// BZ is prepared again on each fill because SteuerBelegZeileAnlegen may have left
				// it prepared for a single line.
				if (!BZ.Prepare(""))
				{
					e.Return = (SalNumber)false;
					return;
				}

				while (Pelsaria.ProFI.Basis.Var.Statics.ghSqlGlobal.FetchNext(ref Pelsaria.ProFI.Basis.Var.Statics.gnSqlFetch))
				{
					// A transaction counts only when its P sum was fetched, it fails
					// CheckSkNettoSteuer, and it belongs to a document other than the one in BK.
					// Example: failing transactions of documents 10, 10, 12 load 10, skip the
					// second 10, list 10 when 12 arrives, and list 12 after the loop.
					if (hSqlSumme.Execute() && hSqlSumme.FetchNext(ref Pelsaria.ProFI.Basis.Var.Statics.gnSqlFetch)
						&& !CheckSkNettoSteuer(ctBuchungsListe.SVorgangNetto, ctBuchungsListe.SVorgangSteuer, ctBuchungsListe.nVorgangSteuerproz, ctBuchungsListe.nVorgangEGKonto, ctBuchungsListe.PVorgangNetto, ctBuchungsListe.PVorgangSteuer)
						&& BK.nBelegRefID != ctBuchungsListe.nBelegRefID)
					{
						// While BK.nBelegRefID is zero, no document is pending and nothing is
						// listed yet.
						if ((bool)BK.nBelegRefID)
						{
							if (Pelsaria.ProFI.Basis.Var.Statics.ghSqlFind.Execute() && Pelsaria.ProFI.Basis.Var.Statics.ghSqlFind.FetchNext(ref Pelsaria.ProFI.Basis.Var.Statics.gnSqlFetch) && !ctBuchungsListe.InsertRow(BK))
							{
								e.Return = (SalNumber)Pelsaria.ProFI.Basis.Int.__Fehler_Tabelle();
								return;
							}
						}
						// Loads the new document into BK; it stays pending until the next document
						// change or the end of the fetch.
						if (BK.Execute(ctBuchungsListe.nBelegRefID))
						{
							BK.Fetch();
						}
					}
				}

				// Lists the last pending document, which the loop itself never reaches.
				if ((bool)BK.nBelegRefID)
				{
					if (Pelsaria.ProFI.Basis.Var.Statics.ghSqlFind.Execute() && Pelsaria.ProFI.Basis.Var.Statics.ghSqlFind.FetchNext(ref Pelsaria.ProFI.Basis.Var.Statics.gnSqlFetch) && !ctBuchungsListe.InsertRow(BK))
					{
						e.Return = (SalNumber)Pelsaria.ProFI.Basis.Int.__Fehler_Tabelle();
						return;
					}
				}
			}
			else
			{
				e.Return = Pelsaria.ProFI.Basis.Int.MessageStop(Pelsaria.ProFI.Basis.Int.NLSTranslate("SQL-Kommando fehlerhaft."));
				return;
			}
			ctBuchungsListe.SetFocus();
			Sal.WaitCursor(false);
		}

		private void ctBuchungsListe_OnSAM_CaptionDoubleClick(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The Control state is read before the class handler runs; its sign then decides
			// whether colours, selection and the context row are reset.
			ctBuchungsListe.nKeyState = Pelsaria.ProFI.Basis.Ext.GetKeyStateReplacement(Pelsaria.ProFI.Basis.Ext.KeyStateEnum.VK_CONTROL);
			Sal.SendClassMessage(Sys.SAM_CaptionDoubleClick, Sys.wParam, Sys.lParam);
			Sal.WaitCursor(true);
			if (ctBuchungsListe.nKeyState >= 0)
			{
				ctBuchungsListe.RefreshBackColorAnyRow();
				ctBuchungsListe.ClearSelection();
				ctBuchungsListe.SetContextRow(0);
				ctBuchungsListe.SetFocusRow(0);
			}
			Sal.WaitCursor(false);
		}

		private void ctBuchungsListe_OnSAM_DoubleClick(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Only one booking window is kept open; the previous one is closed first.
			if (Pelsaria.PPJ.Runtime.Vis.Vis.WinIsWindow(ctBuchungsListe.l_hWndBuchung))
			{
				ctBuchungsListe.l_hWndBuchung.SendMessage(Sys.WM_CLOSE, 0, 0);
			}
			if (ctBuchungsListe.csKontoArt.Text == "DE")
			{
				ctBuchungsListe.l_hWndBuchung = (SalWindowHandle)Pelsaria.ProFI.General.frmOpZeigeBuchung.CreateWindow(ctBuchungsListe, Pelsaria.ProFI.Basis.Var.Statics.ghSqlFind, ctBuchungsListe.cnBelegRefID.Number.ToString(0), -1);
				return;
			}
			if (ctBuchungsListe.csKontoArt.Text == "KE")
			{
				ctBuchungsListe.l_hWndBuchung = (SalWindowHandle)Pelsaria.ProFI.General.frmOpZeigeBuchung.CreateWindow(ctBuchungsListe, Pelsaria.ProFI.Basis.Var.Statics.ghSqlFind, ctBuchungsListe.cnBelegRefID.Number.ToString(0), -2);
				return;
			}
			ctBuchungsListe.l_hWndBuchung = (SalWindowHandle)Pelsaria.ProFI.General.frmOpZeigeBuchung.CreateWindow(ctBuchungsListe, Pelsaria.ProFI.Basis.Var.Statics.ghSqlFind, ctBuchungsListe.cnBelegRefID.Number.ToString(0), 0);
		}

		private void pbProtokollEditieren_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					pbProtokollEditieren_OnSAM_Create(sender, e);
					return;
				case Sys.SAM_Click:
					pbProtokollEditieren_OnSAM_Click(sender, e);
					return;
			}
		}

		private void pbProtokollEditieren_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			pbProtokollEditieren.ImageId = Pelsaria.ProFI.Basis.Enums.PIC_ID.NotebookEdit;
			Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);
		}

		private void pbProtokollEditieren_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Quotes are stripped from the path, and it is wrapped in one pair, so a path with
			// spaces reaches notepad as one argument.
			Sal.LoadApp("notepad", "\"" + dfsProtokolldatei.Text.Replace("\"", "") + "\"");
		}

		private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					pbOk_OnSAM_Click(sender, e);
					return;
				// Message 16716 is the per-row correction request that pbOk_OnSAM_Click sends to
				// pbOk.
				case 16716:
					pbOk_OnPM_Enter(sender, e);
					return;
			}
		}

		/// <summary>
		/// Corrects the rows carrying flag 2 one at a time through message 16716, committing per
		/// row until one fails, writes a log file, and then refills the table.
		/// </summary>
		private void pbOk_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(true);
			// Nothing runs without a row carrying flag 2; the message asks the user to choose rows
			// first.
			if (ctBuchungsListe.AnyRows(2, 0))
			{
				w_nCount = 0; w_nRow = -1;
				// One message covers all rows with flag 128, those InsertRow could not repair;
				// SetFlagsAnyRows handles them in a single call, so the scan stops at the first
				// such row.
				while (ctBuchungsListe.FindNextRow(ref w_nRow, 2, 0))
				{
					if (ctBuchungsListe.GetRowFlags(w_nRow, 128))
					{
						Pelsaria.ProFI.Basis.Int.MessageCancel(Pelsaria.ProFI.Basis.Int.NLSTranslate("Rot markierte Buchungen können nicht automatisch korrigiert werden."));
						ctBuchungsListe.SetFlagsAnyRows(2, false, 128, 0);
						break;
					}
				}

				// The log must open before any row is processed; if it cannot, the run ends
				// without changes.
				w_Protokoll.Init("Protokolldatei", dfsProtokolldatei.Text, 1);
				if (w_Protokoll.Open())
				{
					Sal.WaitCursor(true);
				}
				else
				{
					e.Return = (SalNumber)false;
					return;
				}
				w_Protokoll.WriteStartProtokoll();
				w_Protokoll.WriteLine(Pelsaria.ProFI.Basis.Int.NLSStrReplaceX(Pelsaria.ProFI.Basis.Int.NLSTranslate("-- Mandant ##1: ##2"), Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID + "~" + Pelsaria.ProFI.Basis.Var.Statics.gsFirmaMandantenname));
				w_Protokoll.WriteLine("-- " + Pelsaria.ProFI.Basis.Int.GlobalWindowTextX((SalWindowHandle)this));
				w_Protokoll.WriteLine("--");
				w_Protokoll.WriteLine("--\t" + Pelsaria.ProFI.Basis.Int.NLSTranslate("Beleg") + "\t" + Pelsaria.ProFI.Basis.Int.NLSTranslate("Zeile") + "\t" + Pelsaria.ProFI.Basis.Int.NLSTranslate("OP-RefID"));

				w_nRow = -1;
				while (ctBuchungsListe.FindNextRow(ref w_nRow, 2, 0))
				{
					// Setting the context row makes the column values read in pbOk_OnPM_Enter
					// refer to this row.
					ctBuchungsListe.SetContextRow(w_nRow);
					// Each row is its own transaction on ghSqlGlobal: success commits it and moves
					// the row from flag 2 to flag 8192; failure rolls back, names the document and
					// ends the run, leaving later rows untouched.
					if ((bool)pbOk.SendMessage(16716, 0, 0))
					{
						Pelsaria.ProFI.Basis.Int.GlobalSqlCommit(Pelsaria.ProFI.Basis.Var.Statics.ghSqlGlobal);
						ctBuchungsListe.SetRowFlags(w_nRow, 2, false);
						ctBuchungsListe.SetRowFlags(w_nRow, 8192, true);
					}
					else
					{
						Pelsaria.ProFI.Basis.Int.GlobalSqlRollback(Pelsaria.ProFI.Basis.Var.Statics.ghSqlGlobal);
						Pelsaria.ProFI.Basis.Int.MessageStop(Pelsaria.ProFI.Basis.Int.NLSStrReplaceX(Pelsaria.ProFI.Basis.Int.NLSTranslate("Die Buchung ##1 kann nicht korrigiert werden."), ctBuchungsListe.cnBelegRefID.Number.ToString(0)));
						break;
					}
				}
				// w_nCount counts transactions corrected by OpSkontiKorrigieren; the log is
				// written even when it stays zero.
				if (!(bool)w_nCount)
				{
					Pelsaria.ProFI.General.Int.FiBeep(Pelsaria.ProFI.Basis.Int.NLSTranslate("Es wurden keine Belege angepasst. Eine Protokolldatei wurde trotzdem angelegt."));
				}
				w_Protokoll.WriteLine("");
				w_Protokoll.WriteEndeProtokoll();
				w_Protokoll.Close();
				// The refill lists only documents that still fail the check, so corrected ones
				// drop out.
				pbTabelleFüllen.SendMessage(Sys.SAM_Click, 0, 0);
			}
			else
			{
				Pelsaria.ProFI.Basis.Int.MessageCancel(Pelsaria.ProFI.Basis.Int.NLSTranslate("Bitte wählen Sie zuerst zu korrigierende Buchungen aus."));
			}
			Sal.WaitCursor(false);
		}

		private void pbOk_OnPM_Enter(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// A non-zero hidden column carries the SK line that InsertRow stored for a single
			// missing tax line. That line is added first on ghSqlGlobal, so the OK handler's
			// commit or rollback covers it.
			if ((bool)ctBuchungsListe.cnSkontoZeileOhneSteuer.Number && !SteuerBelegZeileAnlegen(w_Protokoll, Pelsaria.ProFI.Basis.Var.Statics.ghSqlGlobal, ctBuchungsListe.cnBelegRefID.Number, ctBuchungsListe.cnSkontoZeileOhneSteuer.Number))
			{
				e.Return = (SalNumber)false;
				return;
			}
			// Its return value is not checked. The row fails when adding the tax line failed or
			// the correction reports an error, which goes to the log.
			w_sError = "";
			// Passes the row's csKontoArt as table selector and 0, so only transactions without a
			// line id are corrected, as in the population query; w_nCount accumulates across rows.
			OpSkontiKorrigieren(hSql1, hSql2, hSql3, hSql4, hSql5, hSql6, hSql7, hSql8, hSql9, hSql10, w_Protokoll, ctBuchungsListe.cnBelegRefID.Number, ctBuchungsListe.csKontoArt.Text, 0, ref w_sError, ref w_nCount);
			if (w_sError != "")
				w_Protokoll.WriteLine(" >>> " + w_sError);
			w_Protokoll.WriteLine("");
			e.Return = (SalNumber)(w_sError == "");
		}
	}
}
