using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using Pelsaria.ProFI.Basis;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.ProFI.Fibuabgl
{
	public partial class dlgFiVertauschteSkontobuchungen : clsGlobalDialog
	{
		private System.ComponentModel.IContainer components;

		public clsGlobalPBFlatExcel pbAusgabeNachExcel;

		public clsGlobalPBFlatKopieren pbZwischenablage;

		public clsGlobalAktion mlAktion;

		public clsGlobalPBFlatFüllen pbTabelleNeuFüllen;

		public clsGlobalCheck cbMitAbgeschlossenenGJs;

		public dlgFiVertauschteSkontobuchungen.ctVertauschteBuchungenTableWindow ctVertauschteBuchungen;

        /// <summary>
        /// Row cursor for the OK loop; FindNextRow moves it on from its start value.
        /// </summary>
        public SalNumber nX = 0;


		/// <summary>
		/// sKennung, nZeile and oBetrag are the INTO targets of the currency-difference query in
		/// the OK handler.
		/// </summary>
		public SalString sKennung = "";

		public SalNumber nZeile = 0;

		/// <summary>
		/// Accumulates the folded difference of one document in own, euro and foreign currency.
		/// </summary>
		public fcGlobal_dsBetrag oBetrag = new fcGlobal_dsBetrag();

		public fcGlobal_dsBetrag oWährungsdifferenz = new fcGlobal_dsBetrag();

		/// <summary>
		/// sWDKennungNeu and nWDKontoNeu hold the swapped identifier and its company gain or loss
		/// account for the UPDATE.
		/// </summary>
		public SalString sWDKennungNeu = "";

		public SalNumber nWDKontoNeu = 0;

		/// <summary>
		/// nZeileWD and nZeileRD hold the line numbers found for the WG/WV and RD lines; 0 means
		/// none was found.
		/// </summary>
		public SalNumber nZeileWD = 0;

		public SalNumber nZeileRD = 0;



        public dlgFiVertauschteSkontobuchungen()
        {
            // The global reference is set before the controls exist. Dispose clears it only if it
            // still points here.
            App.Statics.dlgFiVertauschteSkontobuchungen = this;
            InitializeComponent();
            // Must follow InitializeComponent, because it aliases the action field that the
            // designer code has already laid out.
            InitializeComponentEx();
        }



        public static SalNumber ModalDialog(Control owner)
		{
			// Builds a new dialog each time and returns the ShowDialog result.
			return new dlgFiVertauschteSkontobuchungen().ShowDialog(owner);
		}



		[System.Diagnostics.DebuggerStepThrough]
		public static dlgFiVertauschteSkontobuchungen FromHandle(SalWindowHandle handle)
		{
			return (dlgFiVertauschteSkontobuchungen)SalWindow.FromHandle(handle, typeof(dlgFiVertauschteSkontobuchungen));
		}




        private void dlgFiVertauschteSkontobuchungen_OnUMSG_Create(object sender, PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            base.CenterWindow();
            // The message lands in the base dialog's action field through the mlAktion alias.
            mlAktion.Text = "Bei den folgenden Buchungen muss Soll- und Habenseite korrigiert werden";
        }

        private void dlgFiVertauschteSkontobuchungen_OnSAM_CreateComplete(object sender, PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Posted rather than sent so that filling the table waits until the dialog has
            // finished creating.
            ctVertauschteBuchungen.PostMessage(Const.PM_Populate, 0, 0);
        }
        private void pbAusgabeNachExcel_OnSAM_Click(object sender, PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // The clipboard button's click handler is sent synchronously and returns true after
            // copying the rows. Only then does the class's default click handling for the Excel
            // button run.
            if ((bool) pbZwischenablage.SendMessage(Sys.SAM_Click, PPJ.Runtime.Sys.wParam, PPJ.Runtime.Sys.lParam))
            {
                Sal.SendClassMessage(Sys.SAM_Click, PPJ.Runtime.Sys.wParam, PPJ.Runtime.Sys.lParam);
            }
        }
        private void pbZwischenablage_OnSAM_Click(object sender, PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            Sal.WaitCursor(true);
            // Passes the table and the dialog's window text to the shared copy routine, with the
            // wait cursor shown around it.
            Int.FiTblCopyRows(ctVertauschteBuchungen, Int.GlobalWindowTextX(this));
            Sal.WaitCursor(false);
            // Returning true tells the Excel button that the rows were copied, so its own export
            // may go on.
            e.Return = true;
        }
        private void pbTabelleNeuFüllen_OnSAM_Create(object sender, PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // The class default runs first, then the table is filled at once; on create this means
            // a second fill besides the one posted on create-complete.
            Sal.SendClassMessage(Sys.SAM_Create, PPJ.Runtime.Sys.wParam, PPJ.Runtime.Sys.lParam);
            ctVertauschteBuchungen.SendMessage(Const.PM_Populate, 0, 0);
        }
        private void pbTabelleNeuFüllen_OnSAM_Click(object sender, PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Sent, not posted, so the table is refilled before the click handler returns.
            ctVertauschteBuchungen.SendMessage(Const.PM_Populate, 0, 0);
        }
        private void ctVertauschteBuchungen_OnSAM_Create(object sender, PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // The class default create runs first. Then the two check statements are prepared,
            // each on its own connection, because the fetch handler executes them while Populate
            // is still fetching through ghSqlGlobal.
            Sal.SendClassMessage(Sys.SAM_Create, PPJ.Runtime.Sys.wParam, PPJ.Runtime.Sys.lParam);
            // Row flag 0x2000 marks rows whose check sums net to zero; clearing this table
            // flag first lets those rows be flagged.
            ctVertauschteBuchungen.SetTableFlags(0x1000, false);
            //hSqlPrüfeDebitoren
            if (Int.SqlConnectAndPreserve(ref ctVertauschteBuchungen.hSqlPrüfeDebitoren, 1) != 0)
            {
                // Brand 1 in the low byte selects the @DECODE dialect; every other brand gets
                // standard CASE syntax, and both forms must stay equal in meaning.
                if ((Var.Statics.gnDatabaseBrand & 255) == 1)
                {
                    // For receivables a debit side counts negative and a credit side positive.
                    // Example: ledger line S 100 gives -100, which nets to zero against an open
                    // item of +100. Any other flag yields NULL and drops the line from the sum.
                    Var.Statics.gsSqlString = "@DECODE(c_sollhabenkz, 'S',-1.0, 'H',+1.0)*";
                }
                else
                {
                    // Standard form of the same sign factor. With no ELSE, any other flag gives
                    // NULL, as in the decode form.
                    Var.Statics.gsSqlString = "CASE c_sollhabenkz WHEN 'S' THEN -1.0 WHEN 'H' THEN +1.0 END*";
                }
                // Both branches of the UNION ALL return three sums in the same order, foreign, own
                // and euro, so fetching and adding every row gives the ledger total minus, in
                // effect, the open-item total. A NULL tax amount counts as 0.0 so the net amount
                // alone is kept.
                Var.Statics.gsSqlString = string.Concat(new object[]
                {
                    "SELECT	SUM(",
                    Var.Statics.gsSqlString,
                    "dec_fremdbetrag),\r\n\tSUM(",
                    Var.Statics.gsSqlString,
                    "dec_betrag),\r\n\tSUM(",
                    Var.Statics.gsSqlString,
                    "eur_betrag)\r\n",
                    "FROM fibu_belegzeile\r\n",
                    "WHERE i_firm_refid=",
                    Var.Statics.gsFirmRefID,
                    "\r\n",
                    "	AND i_beleg_refid=",
                    Int.SqlConvertToInteger(":cnBelegRefID"),
                    "\r\n",
                    "	AND c_kennung='",
                    "DE",
                    "'\r\n",
                    "UNION ALL\r\n",
                    "SELECT SUM(dec_fremdbetrag),\r\n",
                    "	SUM(dec_nettobetrag+",
                    Int.SqlIsNULL("dec_steuerbetrag", "0.0", ""),
                    "),\r\n",
                    "	SUM(eur_nettobetrag+",
                    Int.SqlIsNULL("eur_steuerbetrag", "0.0", ""),
                    ")\r\n",
                    "FROM op_vorgang_deb\r\n",
                    "WHERE i_firm_refid=",
                    Var.Statics.gsFirmRefID,
                    "\r\n",
                    "	AND i_personenkonto=",
                    Int.SqlConvertToInteger(":nPersonenkonto"),
                    "\r\n",
                    "	AND i_beleg_refid=",
                    Int.SqlConvertToInteger(":cnBelegRefID"),
                    "\r\n",
                    "INTO :oZeile.inFremd, :oZeile.inEigen, :oZeile.inEuro"
                });
                // The bind names are read when the statement is executed. Preparing once here
                // therefore serves every fetched row, as long as nPersonenkonto and the current
                // row are set first.
                ctVertauschteBuchungen.hSqlPrüfeDebitoren.Prepare(Var.Statics.gsSqlString);
            }
            //hSqlPrüfeKreditoren
            if (Int.SqlConnectAndPreserve(ref ctVertauschteBuchungen.hSqlPrüfeKreditoren, 1) != 0)
            {
                // The same dialect test as for the receivables statement, so both checks always
                // use the same syntax.
                if ((Var.Statics.gnDatabaseBrand & 255) == 1)
                {
                    // The sign is the reverse of the receivables check: for payables a debit
                    // counts positive and a credit negative.
                    Var.Statics.gsSqlString = "@DECODE(c_sollhabenkz, 'S',+1.0, 'H',-1.0)*";
                }
                else
                {
                    Var.Statics.gsSqlString = "CASE c_sollhabenkz WHEN 'S' THEN +1.0 WHEN 'H' THEN -1.0 END*";
                }
                // The payables statement matches the receivables one except for the sign, the KE
                // filter and the payables open-item table.
                Var.Statics.gsSqlString = string.Concat(new object[]
                {
                    "SELECT	SUM(",
                    Var.Statics.gsSqlString,
                    "dec_fremdbetrag),\r\n\tSUM(",
                    Var.Statics.gsSqlString,
                    "dec_betrag),\r\n\tSUM(",
                    Var.Statics.gsSqlString,
                    "eur_betrag)\r\n",
                    "FROM fibu_belegzeile\r\n",
                    "WHERE i_firm_refid=",
                    Var.Statics.gsFirmRefID,
                    "\r\n",
                    "	AND i_beleg_refid=",
                    Int.SqlConvertToInteger(":cnBelegRefID"),
                    "\r\n",
                    "	AND c_kennung='",
                    "KE",
                    "'\r\n",
                    "UNION ALL\r\n",
                    "SELECT	SUM(dec_fremdbetrag),\r\n",
                    "	SUM(dec_nettobetrag+",
                    Int.SqlIsNULL("dec_steuerbetrag", "0.0", ""),
                    "),\r\n",
                    "	SUM(eur_nettobetrag+",
                    Int.SqlIsNULL("eur_steuerbetrag", "0.0", ""),
                    ")\r\n",
                    "FROM op_vorgang_kred\r\n",
                    "WHERE i_firm_refid=",
                    Var.Statics.gsFirmRefID,
                    "\r\n",
                    "	AND i_personenkonto=",
                    Int.SqlConvertToInteger(":nPersonenkonto"),
                    "\r\n",
                    "	AND i_beleg_refid=",
                    Int.SqlConvertToInteger(":cnBelegRefID"),
                    "\r\n",
                    "INTO :oZeile.inFremd, :oZeile.inEigen, :oZeile.inEuro"
                });
                // Prepared only when the connection above succeeded; otherwise the handle stays
                // unprepared.
                ctVertauschteBuchungen.hSqlPrüfeKreditoren.Prepare(Var.Statics.gsSqlString);
            }
        }

        /// <summary>
        /// Lists documents that hold two lines on the same receivable or payable account whose
        /// signs disagree with their debit/credit flags. Only documents whose lines 1 to 3 are laid
        /// out as KO, DE/KE, DB or DE/KE, DB, KO are listed.
        /// </summary>
        private void ctVertauschteBuchungen_OnPM_Populate(object sender, PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(true);
			// The fiscal-year filter is spliced into the statement; an empty string means closed
			// years are included.
			if (cbMitAbgeschlossenenGJs.Checked)
			{
				Var.Statics.gsSqlString = "";
			}
			else
			{
				// Only years after the year of the company's last closing are kept unless the box
				// is checked.
				Var.Statics.gsSqlString = "\r\n\tAND li.si_jahr>" + Int.GlobalErmJahr(Var.Statics.gdtFirmaLetzterAbschluß).ToString(0);
			}
			// The brand-1 statement uses comma joins over fixed line ids 1 to 3; the other
			// statement uses scalar subqueries. Both must return the same 14 columns in the column
			// order of the table.
			if ((Var.Statics.gnDatabaseBrand & 255) == 1)
			{
				// li and re are two different lines of one document on the same account, both DE
				// or both KE. A pair qualifies when the amounts have opposite signs but equal
				// flags, or equal signs but different flags. Example: li +50 S and re -20 S give a
				// product of -1000, which is below 0 with equal flags, so the document is listed.
				// A zero amount gives a product of 0 and matches neither test. DISTINCT reduces
				// every qualifying pair of one document to a single row, and ORDER BY 2, 3 sorts
				// by year, then relative period.
				Var.Statics.gsSqlString = string.Concat(new string[]
				{
					"SELECT DISTINCT li.i_beleg_refid, li.si_jahr, li.si_rel_periode, li.si_periode, li.c_waehrung,\r\n",
					"	z1.i_konto, z1.c_kennung, z1.c_sollhabenkz,\r\n",
					"	z2.i_konto, z2.c_kennung, z2.c_sollhabenkz,\r\n",
					"	z3.i_konto, z3.c_kennung, z3.c_sollhabenkz\r\n",
					"FROM fibu_belegzeile li, fibu_belegzeile re,\r\n",
					"	fibu_belegzeile z1, fibu_belegzeile z2, fibu_belegzeile z3\r\n",
					"WHERE li.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND re.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND li.i_beleg_refid=re.i_beleg_refid\r\n",
					"	AND z1.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND z1.i_beleg_refid=li.i_beleg_refid AND z1.i_zeilen_refid=1\r\n",
					"	AND z2.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND z2.i_beleg_refid=li.i_beleg_refid AND z2.i_zeilen_refid=2\r\n",
					"	AND z3.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND z3.i_beleg_refid=li.i_beleg_refid AND z3.i_zeilen_refid=3\r\n",
					"	AND li.i_konto=re.i_konto\r\n",
					"	AND li.i_zeilen_refid!=re.i_zeilen_refid",
					Var.Statics.gsSqlString,
					"\r\n",
					"	AND ((li.c_kennung='",
					"DE",
					"' AND re.c_kennung='",
					"DE",
					"')\r\n",
					"		OR (li.c_kennung='",
					"KE",
					"' AND re.c_kennung='",
					"KE",
					"'))\r\n",
					"	AND ((li.dec_betrag*re.dec_betrag<0.0 AND li.c_sollhabenkz=re.c_sollhabenkz)\r\n",
					"		OR (li.dec_betrag*re.dec_betrag>0.0 AND li.c_sollhabenkz!=re.c_sollhabenkz))\r\n",
					"AND ((EXISTS (SELECT 1 FROM fibu_belegzeile x WHERE x.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND x.i_beleg_refid=li.i_beleg_refid AND x.i_zeilen_refid=1 AND c_kennung='",
					"KO",
					"')\r\n",
					"	AND EXISTS (SELECT 1 FROM fibu_belegzeile x WHERE x.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND x.i_beleg_refid=li.i_beleg_refid AND x.i_zeilen_refid=2 AND c_kennung IN ('",
					"DE",
					"','",
					"KE",
					"'))\r\n",
					"	AND EXISTS (SELECT 1 FROM fibu_belegzeile x WHERE x.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND x.i_beleg_refid=li.i_beleg_refid AND x.i_zeilen_refid=3 AND c_kennung ='",
					"DB",
					"'))\r\n",
					"OR\r\n",
					"	(EXISTS (SELECT 1 FROM fibu_belegzeile x WHERE x.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND x.i_beleg_refid=li.i_beleg_refid AND x.i_zeilen_refid=1 AND c_kennung IN ('",
					"DE",
					"','",
					"KE",
					"'))\r\n",
					"		AND EXISTS (SELECT 1 FROM fibu_belegzeile x WHERE x.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND x.i_beleg_refid=li.i_beleg_refid AND x.i_zeilen_refid=2 AND c_kennung='",
					"DB",
					"')\r\n",
					"		AND EXISTS (SELECT 1 FROM fibu_belegzeile x WHERE x.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND x.i_beleg_refid=li.i_beleg_refid AND x.i_zeilen_refid=3 AND c_kennung ='",
					"KO",
					"'))\r\n",
					")\r\n",
					"ORDER BY 2, 3"
				});
			}
			else
			{
				Var.Statics.gsSqlString = string.Concat(new string[]
				{
					"SELECT DISTINCT li.i_beleg_refid, li.si_jahr, li.si_rel_periode, li.si_periode, li.c_waehrung,\r\n",
					"	(SELECT i_konto FROM fibu_belegzeile x WHERE x.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND x.i_beleg_refid=li.i_beleg_refid AND x.i_zeilen_refid=1) AS Kto1,\r\n",
					"	(SELECT c_kennung FROM fibu_belegzeile x WHERE x.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND x.i_beleg_refid=li.i_beleg_refid AND x.i_zeilen_refid=1) AS Kenn1,\r\n",
					"	(SELECT c_sollhabenkz FROM fibu_belegzeile x WHERE x.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND x.i_beleg_refid=li.i_beleg_refid AND x.i_zeilen_refid=1) AS SH1,\r\n",
					"	(SELECT i_konto FROM fibu_belegzeile x WHERE x.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND x.i_beleg_refid=li.i_beleg_refid AND x.i_zeilen_refid=2) AS Kto2,\r\n",
					"	(SELECT c_kennung FROM fibu_belegzeile x WHERE x.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND x.i_beleg_refid=li.i_beleg_refid AND x.i_zeilen_refid=2) AS Kenn2,\r\n",
					"	(SELECT c_sollhabenkz FROM fibu_belegzeile x WHERE x.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND x.i_beleg_refid=li.i_beleg_refid AND x.i_zeilen_refid=2) AS SH2,\r\n",
					"	(SELECT i_konto FROM fibu_belegzeile x WHERE x.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND x.i_beleg_refid=li.i_beleg_refid AND x.i_zeilen_refid=3) AS Kto3,\r\n",
					"	(SELECT c_kennung FROM fibu_belegzeile x WHERE x.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND x.i_beleg_refid=li.i_beleg_refid AND x.i_zeilen_refid=3) AS Kenn3,\r\n",
					"	(SELECT c_sollhabenkz FROM fibu_belegzeile x WHERE x.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND x.i_beleg_refid=li.i_beleg_refid AND x.i_zeilen_refid=3) AS SH3\r\n",
					"FROM fibu_belegzeile li INNER JOIN fibu_belegzeile re\r\n",
					"	ON li.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND re.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND li.i_beleg_refid=re.i_beleg_refid\r\n",
					"		AND li.i_konto=re.i_konto\r\n",
					"		AND li.i_zeilen_refid!=re.i_zeilen_refid\r\n",
					"		AND ((li.c_kennung='",
					"DE",
					"' AND re.c_kennung='",
					"DE",
					"')\r\n",
					"			OR (li.c_kennung='",
					"KE",
					"' AND re.c_kennung='",
					"KE",
					"'))\r\n",
					"WHERE ((li.dec_betrag*re.dec_betrag<0.0 AND li.c_sollhabenkz=re.c_sollhabenkz)\r\n",
					"	OR (li.dec_betrag*re.dec_betrag>0.0 AND li.c_sollhabenkz!=re.c_sollhabenkz))",
					Var.Statics.gsSqlString,
					"\r\n",
					"AND ((EXISTS (SELECT 1 FROM fibu_belegzeile x WHERE x.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND x.i_beleg_refid=li.i_beleg_refid AND x.i_zeilen_refid=1 AND c_kennung='",
					"KO",
					"')\r\n",
					"	AND EXISTS (SELECT 1 FROM fibu_belegzeile x WHERE x.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND x.i_beleg_refid=li.i_beleg_refid AND x.i_zeilen_refid=2 AND c_kennung IN ('",
					"DE",
					"','",
					"KE",
					"'))\r\n",
					"	AND EXISTS (SELECT 1 FROM fibu_belegzeile x WHERE x.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND x.i_beleg_refid=li.i_beleg_refid AND x.i_zeilen_refid=3 AND c_kennung ='",
					"DB",
					"'))\r\n",
					"OR\r\n",
					"	(EXISTS (SELECT 1 FROM fibu_belegzeile x WHERE x.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND x.i_beleg_refid=li.i_beleg_refid AND x.i_zeilen_refid=1 AND c_kennung IN ('",
					"DE",
					"','",
					"KE",
					"'))\r\n",
					"		AND EXISTS (SELECT 1 FROM fibu_belegzeile x WHERE x.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND x.i_beleg_refid=li.i_beleg_refid AND x.i_zeilen_refid=2 AND c_kennung='",
					"DB",
					"')\r\n",
					"		AND EXISTS (SELECT 1 FROM fibu_belegzeile x WHERE x.i_firm_refid=",
					Var.Statics.gsFirmRefID,
					" AND x.i_beleg_refid=li.i_beleg_refid AND x.i_zeilen_refid=3 AND c_kennung ='",
					"KO",
					"'))\r\n",
					")\r\n",
					"ORDER BY 2, 3"
				});
			}
			// Fills the table from ghSqlGlobal. SAM_FetchRowDone fires for each row as it arrives,
			// so the marking happens during this call.
			ctVertauschteBuchungen.Populate(Var.Statics.ghSqlGlobal, Var.Statics.gsSqlString, 1);
			// The wait cursor is turned off only after the fill and all per-row checks have
			// finished.
			Sal.WaitCursor(false);
		}
		/// <summary>
		/// Chooses the check statement from the first of lines 1 to 3 flagged DE or KE. When none
		/// matches, a null handle is used and Execute is expected to fail, so the row keeps its
		/// flags.
		/// </summary>
		private void ctVertauschteBuchungen_OnSAM_FetchRowDone(object sender, PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			if (ctVertauschteBuchungen.csKennung1.Text == "DE")
			{
				ctVertauschteBuchungen.nKennung = -1;
				ctVertauschteBuchungen.nPersonenkonto = ctVertauschteBuchungen.cnKonto1.Number;
				ctVertauschteBuchungen.hSQL = ctVertauschteBuchungen.hSqlPrüfeDebitoren;
			}
			else if (ctVertauschteBuchungen.csKennung1.Text == "KE")
			{
				ctVertauschteBuchungen.nKennung = -2;
				ctVertauschteBuchungen.nPersonenkonto = ctVertauschteBuchungen.cnKonto1.Number;
				ctVertauschteBuchungen.hSQL = ctVertauschteBuchungen.hSqlPrüfeKreditoren;
			}
			else if (ctVertauschteBuchungen.csKennung2.Text == "DE")
			{
				ctVertauschteBuchungen.nKennung = -1;
				ctVertauschteBuchungen.nPersonenkonto = ctVertauschteBuchungen.cnKonto2.Number;
				ctVertauschteBuchungen.hSQL = ctVertauschteBuchungen.hSqlPrüfeDebitoren;
			}
			else if (ctVertauschteBuchungen.csKennung2.Text == "KE")
			{
				ctVertauschteBuchungen.nKennung = -2;
				ctVertauschteBuchungen.nPersonenkonto = ctVertauschteBuchungen.cnKonto2.Number;
				ctVertauschteBuchungen.hSQL = ctVertauschteBuchungen.hSqlPrüfeKreditoren;
			}
			else if (ctVertauschteBuchungen.csKennung3.Text == "DE")
			{
				ctVertauschteBuchungen.nKennung = -1;
				ctVertauschteBuchungen.nPersonenkonto = ctVertauschteBuchungen.cnKonto3.Number;
				ctVertauschteBuchungen.hSQL = ctVertauschteBuchungen.hSqlPrüfeDebitoren;
			}
			else if (ctVertauschteBuchungen.csKennung3.Text == "KE")
			{
				ctVertauschteBuchungen.nKennung = -2;
				ctVertauschteBuchungen.nPersonenkonto = ctVertauschteBuchungen.cnKonto3.Number;
				ctVertauschteBuchungen.hSQL = ctVertauschteBuchungen.hSqlPrüfeKreditoren;
			}
			else
			{
				ctVertauschteBuchungen.nKennung = 0;
				ctVertauschteBuchungen.hSQL = Int.SQLNULL();
			}
			// A failed Execute skips the summing, so the row stays unmarked and counts as one to
			// correct.
			if ((bool) ctVertauschteBuchungen.hSQL.Execute())
			{
				// The sum is reset for each row; without it totals from earlier rows would carry
				// over.
				ctVertauschteBuchungen.oSumme.Setze(0.0);
				// The UNION ALL yields one row with the ledger sums and one with the open-item
				// sums, and both are added into oSumme.
				while ((bool) ctVertauschteBuchungen.hSQL.FetchNext(ref Var.Statics.gnSqlFetch))
				{
					ctVertauschteBuchungen.oSumme.Add(ctVertauschteBuchungen.oZeile);
				}
				// A zero net (Wert false) means the lines reconcile with the open items, and the
				// row is marked with 0x2000 so that OK skips it.
				if (!ctVertauschteBuchungen.oSumme.Wert())
				{
					// lParam carries the row number being fetched, so the flag goes to the row
					// just filled.
					ctVertauschteBuchungen.SetRowFlags(PPJ.Runtime.Sys.lParam, 0x2000, true);
				}
			}
		}
		private void ctVertauschteBuchungen_OnSAM_Destroy(object sender, PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Releases the two connections opened in the table's create handler.
			ctVertauschteBuchungen.hSqlPrüfeDebitoren.Disconnect();
			ctVertauschteBuchungen.hSqlPrüfeKreditoren.Disconnect();
		}
		/// <summary>
		/// Processes the selected rows (flag 2) that are not marked 0x2000. If no row is selected,
		/// every unmarked row is selected first.
		/// </summary>
		private void pbOk_OnSAM_Click(object sender, PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Asks whether any row is selected (flag 2) without also carrying 0x2000.
			if (!ctVertauschteBuchungen.AnyRows(2, 0x2000))
			{
				ctVertauschteBuchungen.SetFlagsAnyRows(2, true, 0, 0x2000);
			}
			this.nX = -1;
			// Each call returns the next row after nX that is selected and not marked 0x2000, and
			// writes its index back into nX.
			while ((bool) ctVertauschteBuchungen.FindNextRow(ref this.nX, 2, 0x2000))
			{
				// Makes the column values below refer to row nX.
				ctVertauschteBuchungen.SetContextRow(this.nX);
				// Documents in the company currency skip the currency-difference step and go
				// straight to the flag swap.
				if (!(ctVertauschteBuchungen.csWährung.Text == Var.Statics.gsFirmaWährung))
				{
					// Currency difference lines are handled only for foreign-currency documents.
					// EUR counts as foreign only for years before the company changed to euro.
					if (!(ctVertauschteBuchungen.csWährung.Text == "EUR") || !(ctVertauschteBuchungen.cnGeschäftsjahr.Number >= Int.GlobalErmJahr(Var.Statics.gdtFirmaInEuro)))
					{
						// Reads the WG, WV and RD lines of the document in line order, which the
						// merge below depends on.
						Var.Statics.gsSqlString = string.Concat(new object[]
						{
							"SELECT c_kennung, i_zeilen_refid, dec_betrag, eur_betrag, dec_fremdbetrag\r\n",
							"FROM fibu_belegzeile\r\n",
							"WHERE i_firm_refid=",
							Var.Statics.gsFirmRefID,
							"\r\n",
							"	AND i_beleg_refid=",
							ctVertauschteBuchungen.cnBelegRefID.Number.ToString(0),
							"\r\n",
							"	AND c_kennung IN ('",
							"WG",
							"','",
							"WV",
							"','RD')\r\n",
							"ORDER BY i_zeilen_refid\r\n",
							"INTO :sKennung, :nZeile, :oBetrag.inEigen, :oBetrag.inEuro, :oBetrag.inFremd"
						});
						// When this query fails, the difference step is skipped and the flag swap
						// still runs for the document.
						if ((bool) Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString))
						{
							// The accumulator, both line numbers and the new identifier are reset
							// for each document. sWDKennungNeu is not reset, so with no WG or WV
							// line the RD handling uses the value left by the last document.
							this.oWährungsdifferenz.Setze(0.0);
							this.nZeileRD = 0;
							this.nZeileWD = 0;
							while ((bool) Var.Statics.ghSqlGlobal.FetchNext(ref Var.Statics.gnSqlFetch))
							{
								// A gain line turns into a loss line and a loss line into a gain
								// line. The fetched RD amount is folded into the new difference:
								// minus when the new kind is WG, plus when it is WV. Example: WG
								// 10 with RD 3 gives WV 13.
								if (sKennung == "WG")
								{
									this.nZeileWD = nZeile;
									sWDKennungNeu = "WV";
									nWDKontoNeu = Var.Statics.gnFirmaWährungsverlustkonto;
									this.oWährungsdifferenz.Add(oBetrag);
								}
								else if (sKennung == "WV")
								{
									this.nZeileWD = nZeile;
									sWDKennungNeu = "WG";
									nWDKontoNeu = Var.Statics.gnFirmaWährungsgewinnkonto;
									this.oWährungsdifferenz.Add(oBetrag);
								}
								else
								{
									// The merge relies on ORDER BY i_zeilen_refid putting the
									// WG/WV line before the RD line; an RD line read first is not
									// added.
									this.nZeileRD = nZeile;
									// Folding RD depends on the kind chosen by the WG/WV line read
									// before it.
									if (sWDKennungNeu == "WG")
									{
										this.oWährungsdifferenz.Sub(oBetrag);
									}
									else if (sWDKennungNeu == "WV")
									{
										this.oWährungsdifferenz.Add(oBetrag);
									}
								}
							}
							// The RD line is deleted and the WG/WV line is rewritten with the
							// summed amounts. A failed statement leaves the whole loop, so later
							// rows stay unprocessed and nothing is committed here.
							if (this.nZeileWD > 0)
							{
								// The RD line is removed before the difference line is rewritten,
								// so both changes share one commit.
								if (this.nZeileRD > 0)
								{
									Var.Statics.gsSqlString = string.Concat(new string[]
									{
										"DELETE FROM fibu_belegzeile\r\n",
										"WHERE i_firm_refid=",
										Var.Statics.gsFirmRefID,
										"\r\n",
										"	AND i_beleg_refid=",
										ctVertauschteBuchungen.cnBelegRefID.Number.ToString(0),
										"\r\n",
										"	AND i_zeilen_refid=",
										this.nZeileRD.ToString(0)
									});
									if (!Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString))
									{
										break;
									}
								}
								// Writes the swapped identifier, the matching company account and
								// the folded amounts, each rounded to two decimals.
								Var.Statics.gsSqlString = string.Concat(new string[]
								{
									"UPDATE fibu_belegzeile SET\r\n",
									"	c_kennung='",
									this.sWDKennungNeu,
									"',\r\n",
									"	i_konto=",
									this.nWDKontoNeu.ToString(0),
									",\r\n",
									"	dec_betrag=",
									Int.SqlFormatNumber(this.oWährungsdifferenz.inEigen, 2),
									",\r\n",
									"	eur_betrag=",
									Int.SqlFormatNumber(this.oWährungsdifferenz.inEuro, 2),
									",\r\n",
									"	dec_fremdbetrag=",
									Int.SqlFormatNumber(this.oWährungsdifferenz.inFremd, 2),
									"\r\n",
									"WHERE i_firm_refid=",
									Var.Statics.gsFirmRefID,
									"\r\n",
									"	AND i_beleg_refid=",
									ctVertauschteBuchungen.cnBelegRefID.Number.ToString(0),
									"\r\n",
									"	AND i_zeilen_refid=",
									this.nZeileWD.ToString(0)
								});
								if (!Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString))
								{
									break;
								}
							}
						}
					}
				}
				// Only lines above 3 are flipped between S and H; lines 1 to 3 are the ones the
				// list shows and are not touched. The CASE form turns any other flag into NULL.
				if ((Var.Statics.gnDatabaseBrand & 255) == 1)
				{
					// Decode form of the flag swap: S becomes H and H becomes S.
					Var.Statics.gsSqlString = string.Concat(new string[]
					{
						"UPDATE fibu_belegzeile SET\r\n",
						"	c_sollhabenkz=@DECODE(c_sollhabenkz, 'S','H', 'H','S')\r\n",
						"WHERE i_firm_refid=",
						Var.Statics.gsFirmRefID,
						"\r\n",
						"	AND i_beleg_refid=",
						ctVertauschteBuchungen.cnBelegRefID.Number.ToString(0),
						"\r\n",
						"	AND i_zeilen_refid>3"
					});
				}
				else
				{
					// Standard CASE form of the same swap, which must stay equal in meaning to the
					// decode form.
					Var.Statics.gsSqlString = string.Concat(new string[]
					{
						"UPDATE fibu_belegzeile SET\r\n",
						"	c_sollhabenkz=CASE WHEN c_sollhabenkz='S' THEN 'H' WHEN c_sollhabenkz='H' THEN 'S' END\r\n",
						"WHERE i_firm_refid=",
						Var.Statics.gsFirmRefID,
						"\r\n",
						"	AND i_beleg_refid=",
						ctVertauschteBuchungen.cnBelegRefID.Number.ToString(0),
						"\r\n",
						"	AND i_zeilen_refid>3"
					});
				}
				// The commit comes only after the flip succeeds, and it also covers the difference
				// changes above. The row is then unselected and marked 0x2000 so that a second OK
				// does not flip it back.
				if ((bool) Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString))
				{
					// The commit is issued on ghSqlGlobal, so it covers every statement run on it
					// for this document.
					Int.GlobalSqlCommit(Var.Statics.ghSqlGlobal);
					ctVertauschteBuchungen.SetRowFlags(nX, 2, false);
					ctVertauschteBuchungen.SetRowFlags(nX, 0x2000, true);
				}
			}
		}
        /// <summary>
        /// The table is created through CreateTableWindow so that its nested columns exist before
        /// their positions 1 to 14 are set here. Those positions follow the column order of both
        /// populate statements.
        /// </summary>
        private void InitializeComponent()
		{
			pbAusgabeNachExcel = new global::Pelsaria.ProFI.Basis.clsGlobalPBFlatExcel();
			pbZwischenablage = new global::Pelsaria.ProFI.Basis.clsGlobalPBFlatKopieren();
			pbTabelleNeuFüllen = new global::Pelsaria.ProFI.Basis.clsGlobalPBFlatFüllen();
			cbMitAbgeschlossenenGJs = new global::Pelsaria.ProFI.Basis.clsGlobalCheck();
			ctVertauschteBuchungen = (ctVertauschteBuchungenTableWindow) CreateTableWindow(typeof(ctVertauschteBuchungenTableWindow));
			frame1.SuspendLayout();
			ClientArea.SuspendLayout();
			ctVertauschteBuchungen.SuspendLayout();
			base.SuspendLayout();
			frame1.Controls.Add(ctVertauschteBuchungen);
			frame1.Controls.Add(cbMitAbgeschlossenenGJs);
			frame1.Controls.Add(pbTabelleNeuFüllen);
			frame1.Controls.Add(pbZwischenablage);
			frame1.Controls.Add(pbAusgabeNachExcel);
			frame1.Size = new System.Drawing.Size(709, 545);
			frame1.Controls.SetChildIndex(pbAusgabeNachExcel, 0);
			frame1.Controls.SetChildIndex(pbZwischenablage, 0);
			frame1.Controls.SetChildIndex(dfsAktion, 0);
			frame1.Controls.SetChildIndex(pbTabelleNeuFüllen, 0);
			frame1.Controls.SetChildIndex(cbMitAbgeschlossenenGJs, 0);
			frame1.Controls.SetChildIndex(ctVertauschteBuchungen, 0);
			dfsAktion.Size = new System.Drawing.Size(687, 33);
			dfsAktion.TabIndex = 2;
			pbOk.Location = new System.Drawing.Point(531, 560);
			pbOk.WindowActions += new PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbOk_WindowActions);
			pbEsc.Location = new System.Drawing.Point(617, 560);
			ClientArea.Size = new System.Drawing.Size(709, 597);
			pbAusgabeNachExcel.Location = new System.Drawing.Point(626, 46);
			pbAusgabeNachExcel.Name = "pbAusgabeNachExcel";
			pbAusgabeNachExcel.Size = new System.Drawing.Size(24, 22);
			pbAusgabeNachExcel.TabIndex = 0;
			pbAusgabeNachExcel.WindowActions += new PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbAusgabeNachExcel_WindowActions);
			pbZwischenablage.Location = new System.Drawing.Point(650, 46);
			pbZwischenablage.Name = "pbZwischenablage";
			pbZwischenablage.Size = new System.Drawing.Size(24, 22);
			pbZwischenablage.TabIndex = 1;
			pbZwischenablage.WindowActions += new PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbZwischenablage_WindowActions);
			pbTabelleNeuFüllen.Location = new System.Drawing.Point(674, 46);
			pbTabelleNeuFüllen.Name = "pbTabelleNeuFüllen";
			pbTabelleNeuFüllen.Size = new System.Drawing.Size(24, 22);
			pbTabelleNeuFüllen.TabIndex = 3;
			pbTabelleNeuFüllen.WindowActions += new PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbTabelleNeuFüllen_WindowActions);
			cbMitAbgeschlossenenGJs.BackColor = System.Drawing.Color.Transparent;
			cbMitAbgeschlossenenGJs.Location = new System.Drawing.Point(11, 47);
			cbMitAbgeschlossenenGJs.Name = "cbMitAbgeschlossenenGJs";
			cbMitAbgeschlossenenGJs.Size = new System.Drawing.Size(318, 21);
			cbMitAbgeschlossenenGJs.TabIndex = 4;
			cbMitAbgeschlossenenGJs.Text = "Mit abgeschlossenen Geschäftsjahren";
			ctVertauschteBuchungen.cnBelegRefID.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			ctVertauschteBuchungen.cnBelegRefID.Enabled = false;
			ctVertauschteBuchungen.cnBelegRefID.Format = "0";
			ctVertauschteBuchungen.cnBelegRefID.Name = "cnBelegRefID";
			ctVertauschteBuchungen.cnBelegRefID.Position = 1;
			ctVertauschteBuchungen.cnBelegRefID.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ctVertauschteBuchungen.cnBelegRefID.Title = "Beleg-ID";
			ctVertauschteBuchungen.cnGeschäftsjahr.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			ctVertauschteBuchungen.cnGeschäftsjahr.Enabled = false;
			ctVertauschteBuchungen.cnGeschäftsjahr.Format = "0";
			ctVertauschteBuchungen.cnGeschäftsjahr.Name = "cnGeschäftsjahr";
			ctVertauschteBuchungen.cnGeschäftsjahr.Position = 2;
			ctVertauschteBuchungen.cnGeschäftsjahr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ctVertauschteBuchungen.cnGeschäftsjahr.Title = "Geschäftsjahr";
			ctVertauschteBuchungen.cnGeschäftsjahr.Width = 48;
			ctVertauschteBuchungen.cnKalendermonat.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			ctVertauschteBuchungen.cnKalendermonat.Enabled = false;
			ctVertauschteBuchungen.cnKalendermonat.Format = "0";
			ctVertauschteBuchungen.cnKalendermonat.Name = "cnKalendermonat";
			ctVertauschteBuchungen.cnKalendermonat.Position = 4;
			ctVertauschteBuchungen.cnKalendermonat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ctVertauschteBuchungen.cnKalendermonat.Title = "Kalendermonat";
			ctVertauschteBuchungen.cnKonto1.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			ctVertauschteBuchungen.cnKonto1.Enabled = false;
			ctVertauschteBuchungen.cnKonto1.Format = "0";
			ctVertauschteBuchungen.cnKonto1.Name = "cnKonto1";
			ctVertauschteBuchungen.cnKonto1.Position = 6;
			ctVertauschteBuchungen.cnKonto1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ctVertauschteBuchungen.cnKonto1.Title = "Konto 1";
			ctVertauschteBuchungen.cnKonto1.Width = 59;
			ctVertauschteBuchungen.cnKonto2.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			ctVertauschteBuchungen.cnKonto2.Enabled = false;
			ctVertauschteBuchungen.cnKonto2.Format = "0";
			ctVertauschteBuchungen.cnKonto2.Name = "cnKonto2";
			ctVertauschteBuchungen.cnKonto2.Position = 9;
			ctVertauschteBuchungen.cnKonto2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ctVertauschteBuchungen.cnKonto2.Title = "Konto 2";
			ctVertauschteBuchungen.cnKonto2.Width = 59;
			ctVertauschteBuchungen.cnKonto3.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			ctVertauschteBuchungen.cnKonto3.Enabled = false;
			ctVertauschteBuchungen.cnKonto3.Format = "0";
			ctVertauschteBuchungen.cnKonto3.Name = "cnKonto3";
			ctVertauschteBuchungen.cnKonto3.Position = 12;
			ctVertauschteBuchungen.cnKonto3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ctVertauschteBuchungen.cnKonto3.Title = "Konto 3";
			ctVertauschteBuchungen.cnKonto3.Width = 59;
			ctVertauschteBuchungen.cnRelativePeriode.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			ctVertauschteBuchungen.cnRelativePeriode.Enabled = false;
			ctVertauschteBuchungen.cnRelativePeriode.Format = "0";
			ctVertauschteBuchungen.cnRelativePeriode.Name = "cnRelativePeriode";
			ctVertauschteBuchungen.cnRelativePeriode.Position = 3;
			ctVertauschteBuchungen.cnRelativePeriode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ctVertauschteBuchungen.cnRelativePeriode.Title = "rel. Periode";
			ctVertauschteBuchungen.cnRelativePeriode.Width = 29;
			ctVertauschteBuchungen.csKennung1.Enabled = false;
			ctVertauschteBuchungen.csKennung1.Name = "csKennung1";
			ctVertauschteBuchungen.csKennung1.Position = 7;
			ctVertauschteBuchungen.csKennung1.Title = "Kennung 1";
			ctVertauschteBuchungen.csKennung1.Width = 38;
			ctVertauschteBuchungen.csKennung2.Enabled = false;
			ctVertauschteBuchungen.csKennung2.Name = "csKennung2";
			ctVertauschteBuchungen.csKennung2.Position = 10;
			ctVertauschteBuchungen.csKennung2.Title = "Kennung 2";
			ctVertauschteBuchungen.csKennung2.Width = 38;
			ctVertauschteBuchungen.csKennung3.Enabled = false;
			ctVertauschteBuchungen.csKennung3.Name = "csKennung3";
			ctVertauschteBuchungen.csKennung3.Position = 13;
			ctVertauschteBuchungen.csKennung3.Title = "Kennung 3";
			ctVertauschteBuchungen.csKennung3.Width = 38;
			ctVertauschteBuchungen.csSH1.Enabled = false;
			ctVertauschteBuchungen.csSH1.Name = "csSH1";
			ctVertauschteBuchungen.csSH1.Position = 8;
			ctVertauschteBuchungen.csSH1.Title = "S/H 1";
			ctVertauschteBuchungen.csSH1.Width = 20;
			ctVertauschteBuchungen.csSH2.Enabled = false;
			ctVertauschteBuchungen.csSH2.Name = "csSH2";
			ctVertauschteBuchungen.csSH2.Position = 11;
			ctVertauschteBuchungen.csSH2.Title = "S/H 2";
			ctVertauschteBuchungen.csSH2.Width = 20;
			ctVertauschteBuchungen.csSH3.Enabled = false;
			ctVertauschteBuchungen.csSH3.Name = "csSH3";
			ctVertauschteBuchungen.csSH3.Position = 14;
			ctVertauschteBuchungen.csSH3.Title = "S/H 3";
			ctVertauschteBuchungen.csSH3.Width = 20;
			ctVertauschteBuchungen.csWährung.Enabled = false;
			ctVertauschteBuchungen.csWährung.Name = "csWährung";
			ctVertauschteBuchungen.csWährung.Position = 5;
			ctVertauschteBuchungen.csWährung.Title = "Währung";
			ctVertauschteBuchungen.Location = new System.Drawing.Point(10, 74);
			ctVertauschteBuchungen.Name = "ctVertauschteBuchungen";
			ctVertauschteBuchungen.Size = new System.Drawing.Size(688, 461);
			ctVertauschteBuchungen.TabIndex = 5;
			ctVertauschteBuchungen.WindowActions += new PPJ.Runtime.Windows.WindowActionsEventHandler(this.ctVertauschteBuchungen_WindowActions);
			ClientSize = new System.Drawing.Size(709, 597);
			base.Name = "dlgFiVertauschteSkontobuchungen";
			Text = "Skontobuchungen mit vertauschter Soll- und Habenseite";
			base.WindowActions += new PPJ.Runtime.Windows.WindowActionsEventHandler(this.dlgFiVertauschteSkontobuchungen_WindowActions);
			frame1.ResumeLayout(false);
			frame1.PerformLayout();
			ClientArea.ResumeLayout(false);
			ctVertauschteBuchungen.ResumeLayout(false);
			base.ResumeLayout(false);
        }
        private void InitializeComponentEx()
		{
			// The base dialog's action field is reused under this name, so the text set on create
			// lands in dfsAktion.
			mlAktion = dfsAktion;
			mlAktion.Name = "mlAktion";
		}
		/// <summary>
		/// Releases the designer container when disposing, clears the global reference when it is
		/// this dialog, then lets the base dialog dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			// The global reference is cleared only when it still points to this instance, so a
			// newer dialog that is open keeps its own reference.
			if (App.Statics.dlgFiVertauschteSkontobuchungen == this)
			{
				App.Statics.dlgFiVertauschteSkontobuchungen = null;
			}
			base.Dispose(disposing);
		}
        /// <summary>
        /// Routes only create-complete and UMSG_Create to their handlers.
        /// </summary>
        private void dlgFiVertauschteSkontobuchungen_WindowActions(object sender, PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            if (e.ActionType == Sys.SAM_CreateComplete)
            {
                this.dlgFiVertauschteSkontobuchungen_OnSAM_CreateComplete(sender, e);
                return;
            }
            // All other actions pass through unhandled.
            if (e.ActionType != Const.UMSG_Create)
            {
                return;
            }
            this.dlgFiVertauschteSkontobuchungen_OnUMSG_Create(sender, e);
        }

        /// <summary>
        /// Only a click reaches the Excel handler.
        /// </summary>
        private void pbAusgabeNachExcel_WindowActions(object sender, PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            if (e.ActionType != Sys.SAM_Click)
            {
                return;
            }
            this.pbAusgabeNachExcel_OnSAM_Click(sender, e);
        }

        /// <summary>
        /// Only a click reaches the copy handler, and that handler's return value is what the Excel
        /// handler tests.
        /// </summary>
        private void pbZwischenablage_WindowActions(object sender, PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            if (e.ActionType != Sys.SAM_Click)
            {
                return;
            }
            this.pbZwischenablage_OnSAM_Click(sender, e);
        }

        /// <summary>
        /// Create and click both refill the table; all other actions are left unhandled.
        /// </summary>
        private void pbTabelleNeuFüllen_WindowActions(object sender, PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
            case Sys.SAM_Create:
                this.pbTabelleNeuFüllen_OnSAM_Create(sender, e);
                // Create goes on to the end of the switch; click returns; both leave the method
                // the same way.
                break;
            case Sys.SAM_Click:
                this.pbTabelleNeuFüllen_OnSAM_Click(sender, e);
                return;
            default:
                return;
            }
        }
        /// <summary>
        /// Routes create, destroy, fetch-row-done and populate to the table handlers above; all
        /// other actions fall through.
        /// </summary>
        private void ctVertauschteBuchungen_WindowActions(object sender, PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
            case Sys.SAM_Create:
                this.ctVertauschteBuchungen_OnSAM_Create(sender, e);
                return;
            case Sys.SAM_Destroy:
                this.ctVertauschteBuchungen_OnSAM_Destroy(sender, e);
                return;
            default:
                if (e.ActionType == Sys.SAM_FetchRowDone)
                {
                    this.ctVertauschteBuchungen_OnSAM_FetchRowDone(sender, e);
                    return;
                }
                if (e.ActionType != Const.PM_Populate)
                {
                    return;
                }
                this.ctVertauschteBuchungen_OnPM_Populate(sender, e);
                return;
            }
        }


        /// <summary>
        /// Only a click on OK starts the correction loop.
        /// </summary>
        private void pbOk_WindowActions(object sender, PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            if (e.ActionType != Sys.SAM_Click)
            {
                return;
            }
            this.pbOk_OnSAM_Click(sender, e);
        }
    }
}
