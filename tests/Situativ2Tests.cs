/*
 * Drives the jobs 1208, 1209, 1227 and 1228 inside Program.Run: each test resets and seeds the
 * database by SQL, registers handlers with Program.OnDialog before starting the job, and asserts
 * on table windows, rows and Program.Messages. Lines reads a table window row by row for
 * comparison as text. AzFall and JaNichtAnsehen prepare the advance-payment case and its answers
 * for the 1228 tests. A handler may register further handlers for dialogs the job opens next.
 */
using System.Collections.Generic;
using System.Linq;
using C1.Win.C1Ribbon;
using Pelsaria.ProFI.Fibuabgl.Forms;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Fibuabgl;
using Xunit;

namespace Abgleich.Tests
{
    /// <summary>Jobs 1208 EW-Zahlungen auf EUR-OPs, 1209 Archiv-Flags, 1227 verwaiste OPs Sachkonten,
    /// 1228 AZ-Fälle ohne FW-Steuerbetrag.</summary>
    public class Situativ2Tests
    {
        /// <summary>The table's lines, the given columns joined by '|'.</summary>
        static List<string> Lines(SalTableWindow t, params SalTableColumn[] cols)
        {
            var l = new List<string>();
            // SetContextRow makes each column's Text show row r. The trimmed values are joined,
            // e.g. "X|KO|2".
            for (int r = 0; r < t.RowCount; r++) { t.SetContextRow(r); l.Add(string.Join("|", cols.Select(c => c.Text.Trim()))); }
            return l;
        }

        /// <summary>
        /// Finds a button by its caption. Single throws if no button, or more than one, has that
        /// text.
        /// </summary>
        static RibbonButton Knopf(mdiMain m, string text) => m.RibbonBar.Tabs.Cast<RibbonTab>().SelectMany(t => t.Groups.Cast<RibbonGroup>())
            .SelectMany(g => g.Items.OfType<RibbonButton>()).Single(b => b.Text == text);

        [Fact]
        public void ArchivFlagsListsUnknownFlagsAndSetsThemToNull()
        {
            Db.Reset();
            Db.Exec("INSERT INTO fibu_archivkennzeichen VALUES ('A')");
            // Firm 1 has the known flag A, X on 1001 and 1002, and Y on debtor 10000. Firm 2's
            // 1003 also has X.
            Db.Exec("INSERT INTO fibu_konto (i_firm_refid, i_konto, c_kontoart, c_archiv) VALUES (1,1000,'KO','A'),(1,1001,'KO','X'),(1,1002,'KO','X'),(1,10000,'DE','Y'),(2,1003,'KO','X')");
            List<string> lines = null;
            Program.Run(m =>
            {
                Program.OnDialog<dlgFiArchivFlags>(d =>
                {
                    // Pump lets the dialog fill its table before it is read.
                    Program.Pump();
                    var t = d.ctVerwendeteArchivFlags;
                    lines = Lines(t, t.csArchivFlag, t.csKontoart, t.cnAnzahl);
                    d.pbOk.PerformClick();
                });
                Program.Aktion(m, 1209);
            });
            // Only firm 1 is counted, so X shows 2 for KO. Row order is not relied on.
            Assert.Equal(new[] { "X|KO|2", "Y|DE|1" }, lines.OrderBy(x => x));
            Assert.Contains("Es wurden 3 Konten-Archiv-Flags auf NULL gesetzt!", Program.Messages);
            // The flags of 1001, 1002 and 10000 are cleared, while 1000 and firm 2's 1003 keep
            // theirs.
            Assert.Equal(3L, Db.Scalar("SELECT COUNT(*) FROM fibu_konto WHERE c_archiv IS NULL"));
        }

        [Fact]
        public void EwZahlungenListsTheLinesOfOpsWithPaymentsWithoutForeignAmount()
        {
            Db.Reset(waehrung: "CHF");
            Db.Exec("INSERT INTO fibu_belegkopf (i_firm_refid, i_beleg_refid, c_waehrung, c_urbelegid, d_beleg) VALUES (1,10,'EUR','R1','2024-01-05'),(1,11,'CHF','Z1','2024-01-20')");
            Db.Exec("INSERT INTO op_debitor (i_firm_refid, i_op_refid, i_personenkonto, c_waehrung) VALUES (1,1,10000,'EUR'),(1,2,10001,'EUR')");
            // OP 1 has an invoice of 100 (60 foreign) and a payment of 50 with foreign amount 0.
            // OP 2's payment of 30 carries 20 foreign.
            Db.Exec("INSERT INTO op_vorgang_deb (i_firm_refid, i_op_refid, i_beleg_refid, si_zeilen_refid, c_vorgang, dec_nettobetrag, dec_fremdbetrag) VALUES "
                + "(1,1,10,1,'R',100,60),(1,1,11,1,'Z',50,0),(1,2,10,2,'R',80,50),(1,2,11,2,'Z',30,20)");
            List<string> lines = null;
            Program.Run(m =>
            {
                Program.OnDialog<dlgFiZahlungenAufEurOPs>(d =>
                {
                    d.rbDebitoren.PerformClick();
                    var t = d.ctDanebeneOPs;
                    lines = Lines(t, t.cnOpRefID, t.cnBelegRefID, t.cVorgang, t.cnNettobetrag, t.cnFremdbetrag, t.csZahlungWährung, t.cnPersonenkonto);
                    // Row flag 8 is appended as "!".
                    for (int r = 0; r < lines.Count; r++) lines[r] += t.QueryRowFlags(r, 8) ? "|!" : "";
                });
                Knopf(m, "EW-Zahlungen auf EUR-OPs").PerformClick();
            });
            // Only OP 1's two lines are listed, and only the payment without a foreign amount is
            // marked. The currency column shows each voucher header's currency. OP 2 is left out.
            Assert.Equal(new[] { "1|10|R|100.00|60.00|EUR|10000", "1|11|Z|50.00|0.00|CHF|10000|!" }, lines);
        }

        [Fact]
        public void VerwaisteOPsListsAccountsAndDeletesTheSelectedOnesItems()
        {
            Db.Reset();
            Db.Exec("INSERT INTO fibu_konto (i_firm_refid, i_konto, i_kennung) VALUES (1,1200,0),(1,1300,111),(1,1400,0),(1,1500,256)");
            Db.Exec("INSERT INTO fibu_sopkopf (i_firm_refid, i_beleg_refid, i_konto) VALUES (1,1,1200),(1,2,1200),(1,3,1300),(1,4,1400)");
            Db.Exec("INSERT INTO fibu_sopzeile (i_firm_refid, i_beleg_refid) VALUES (1,1),(1,2),(1,3),(1,4)");
            Db.Exec("INSERT INTO op_wechseltransit (i_firm_refid, i_transitkonto, c_typ) VALUES (1,1200,'T'),(1,1500,'T'),(1,1400,'W')");
            List<string> before = null, after = null;
            bool wait = true;
            Program.Run(m =>
            {
                Program.OnDialog<dlgFiVerwaisteOPSaKo>(d =>
                {
                    // Read when the dialog appears: the wait cursor must already be off.
                    wait = System.Windows.Forms.Application.UseWaitCursor;
                    var t = d.ctVerwaisteOPs;
                    d.pbTabelleFüllen.PerformClick();
                    before = Lines(t, t.cnKontonummer, t.cnAnzahlSaKoOPs, t.cnAnzahlTransitOPs);
                    // Row flag 2 on the 1200 row selects it for Löschen.
                    t.SetRowFlags(before.FindIndex(l => l.StartsWith("1200")), 2, true);
                    d.pbLöschen.PerformClick();
                    after = Lines(t, t.cnKontonummer, t.cnAnzahlSaKoOPs, t.cnAnzahlTransitOPs);
                });
                Program.Aktion(m, 1227);
            });
            // 1400's 'W' row is not counted as transit. 1300 and 1500, with other i_kennung
            // values, are not listed.
            Assert.Equal(new[] { "1200|2|1", "1400|1|0" }, before.OrderBy(x => x));
            Assert.Equal(new[] { "1400|1|0" }, after);
            Assert.False(wait);
            // Vouchers 1 and 2 on 1200 are removed from header and line tables, together with
            // 1200's transit row. The transit rows of 1400 and 1500 stay.
            Assert.Equal("3,4", Db.Scalar("SELECT string_agg(i_beleg_refid::text, ',' ORDER BY i_beleg_refid) FROM fibu_sopkopf"));
            Assert.Equal("3,4", Db.Scalar("SELECT string_agg(i_beleg_refid::text, ',' ORDER BY i_beleg_refid) FROM fibu_sopzeile"));
            Assert.Equal("1400,1500", Db.Scalar("SELECT string_agg(i_transitkonto::text, ',' ORDER BY i_transitkonto) FROM op_wechseltransit"));
        }

        /// <summary>A firm with an advance-payment case: versions 11000100 (2024-01-01) and 11000204 (2024-06-01) of the
        /// program, account 1518 (kennung 5) and voucher 1 booked in between (2024-03-01 10:00) with a line of 119 USD at 19 % tax, but no tax amount.</summary>
        static void AzFall()
        {
            Db.Reset();
            // A debtor OP of type 'b' makes the firm use advance payments; later code switches it
            // to 'R' to see the refusal.
            Db.Exec("INSERT INTO op_debitor (i_firm_refid, i_op_refid, c_typ) VALUES (1,1,'b')");
            Db.Exec("INSERT INTO fibu_version (si_modulid, i_build, dt_einsatz) VALUES (21,11000100,'2024-01-01'),(21,11000204,'2024-06-01')");
            Db.Exec("INSERT INTO fibu_eurokurs (c_waehrung, dec_kurs) VALUES ('USD',1.1)");
            Db.Exec("INSERT INTO fibu_konto (i_firm_refid, i_konto, i_kennung) VALUES (1,1518,5)");
            Db.Exec("INSERT INTO fibu_steuertabelle (i_firm_refid, i_steuer_refid, i_steuerart_refid) VALUES (1,3,1)");
            Db.Exec("INSERT INTO fibu_steuerart (i_firm_refid, i_steuerart_refid, si_eg_erwerb) VALUES (1,1,0)");
            Db.Exec("INSERT INTO fibu_belegkopf (i_firm_refid, i_beleg_refid, si_jahr, d_gebucht) VALUES (1,1,2024,'2024-03-01')");
            Db.Exec("INSERT INTO fibu_belegzeile (i_firm_refid, i_beleg_refid, i_zeilen_refid, si_jahr, si_periode, si_rel_periode, si_belegart, i_buchungskreis, "
                + "c_sollhabenkz, i_konto, i_steuerkonto, i_steuer_refid, dec_steuer, dec_steuerbetrag, dec_fremdbetrag, c_waehrung, d_beleg, d_gebucht, c_urbelegid) "
                + "VALUES (1,1,1,2024,3,3,1,0,'S',1518,1776,3,19,0,119,'USD','2024-03-01','2024-03-01 10:00','AZ1'),(1,1,2,2024,3,3,1,0,'H',1200,NULL,NULL,0,0,119,'USD','2024-03-01','2024-03-01 10:00','AZ1')");
        }

        /// <summary>Yes to every question but the one whether to show the log.</summary>
        static void JaNichtAnsehen() => SalMessageBox.TestAnswer = (text, caption, style) => { Program.Messages.Add(text); return text.Contains("ansehen") ? 7 : 6; };

        [Fact]
        public void AzFaelleInsertsTheMissingTaxLinesAndOpensTheBalanceReconciliation()
        {
            AzFall();
            int salden = 0;
            Program.Run(m =>
            {
                JaNichtAnsehen();
                Program.OnDialog<dlgFiAZFaelleOhneFWSteuerbetrag>(d =>
                {
                    d.lbAuswahl.SetSelected(1, true);
                    // Both dates are 1 March 2024, so voucher 1 falls in the range.
                    d.dfdBuchungVon.DateTime = d.dfdBuchungBis.DateTime = new System.DateTime(2024, 3, 1);
                    d.pbOk.PerformClick();
                    // Set between OK and Esc. The inner handler would count a second opening of
                    // the balance dialog.
                    Program.OnDialog<dlgFiSaldenabgleich>(s => { salden++; Program.OnDialog<dlgFiSaldenabgleich>(z => salden++); });
                    d.pbEsc.PerformClick();
                });
                Program.Aktion(m, 1228);
            });
            Assert.Equal(new[] { "3|KO|1518|S|-19.00|-17.27|19.00|17.27|19.00", "4|KO|1776|S|19.00|17.27|0|0|0" },
                ((string)Db.Scalar("SELECT string_agg(concat_ws('|', i_zeilen_refid, c_kennung, i_konto, c_sollhabenkz, dec_fremdbetrag, eur_betrag, dec_fremdsteuerbetrag, eur_steuerbetrag, dec_steuer), ';' ORDER BY i_zeilen_refid) FROM fibu_belegzeile WHERE i_zeilen_refid > 2")).Split(';'));
            // The balance reconciliation opened exactly once.
            Assert.Equal(1, salden);
            Assert.Single(Program.Messages, t => t.StartsWith("!!! WICHTIGER HINWEIS"));
            // The log written to the error directory counts one corrected case.
            Assert.Contains("Anzahl:  1", System.IO.File.ReadAllText(System.IO.Path.Combine(Pelsaria.ProFI.Basis.Var.Statics.gsFehlerVerzeichnis, "fi_abgl_azz.txt")));
        }

        [Fact]
        public void ArchivFlagsWithoutUnknownFlagsLeavesOkDisabled()
        {
            Db.Reset();
            Db.Exec("INSERT INTO fibu_archivkennzeichen VALUES ('A')");
            Db.Exec("INSERT INTO fibu_konto (i_firm_refid, i_konto, c_kontoart, c_archiv) VALUES (1,1000,'KO','A'),(1,1001,'KO',NULL)");
            bool enabled = true;
            int rows = -1;
            Program.Run(m =>
            {
                Program.OnDialog<dlgFiArchivFlags>(d =>
                {
                    Program.Pump();
                    // Without unknown flags the table is empty and OK stays disabled, so its click
                    // leaves no message and no change.
                    rows = d.ctVerwendeteArchivFlags.RowCount;
                    enabled = d.pbOk.Enabled;
                    d.pbOk.PerformClick();
                });
                Program.Aktion(m, 1209);
            });
            Assert.Equal(0, rows);
            Assert.False(enabled);
            Assert.Empty(Program.Messages);
            Assert.Equal("A", Db.Scalar("SELECT c_archiv FROM fibu_konto WHERE i_konto = 1000"));
        }

        [Theory]
        [InlineData("EUR", 0)]
        [InlineData("DEM", 1)]
        public void EwZahlungenIsRefusedForEuroFirmsAndCurrencyUnionMembers(string waehrung, int teilnehmer)
        {
            Db.Reset(waehrung: waehrung);
            // DEM is listed in the euro table; the second case marks it as a participant and makes
            // it the firm currency.
            Db.Exec("INSERT INTO fibu_eurokurs (c_waehrung, dec_kurs, si_teilnehmer) VALUES ('DEM',1.95583,@p0)", teilnehmer);
            bool enabled = true;
            // The button state is read before the action is called directly.
            Program.Run(m => { enabled = Knopf(m, "EW-Zahlungen auf EUR-OPs").Enabled; Program.Aktion(m, 1208); });
            Assert.False(enabled);
            Assert.Equal(new[] { "Sie haben kein Recht, EW-Zahlungen auf EUR-OPs aufzurufen." }, Program.Messages);
        }

        [Fact]
        public void EwZahlungenForCreditorsReadsTheCreditorTables()
        {
            Db.Reset(waehrung: "CHF");
            Db.Exec("INSERT INTO fibu_belegkopf (i_firm_refid, i_beleg_refid, c_waehrung) VALUES (1,10,'CHF')");
            Db.Exec("INSERT INTO op_kreditor (i_firm_refid, i_op_refid, i_personenkonto, c_waehrung) VALUES (1,5,70000,'EUR')");
            // A debtor OP with the same id 5 and a payment of 30 must not show up.
            Db.Exec("INSERT INTO op_debitor (i_firm_refid, i_op_refid, i_personenkonto, c_waehrung) VALUES (1,5,10000,'EUR')");
            Db.Exec("INSERT INTO op_vorgang_kred (i_firm_refid, i_op_refid, i_beleg_refid, si_zeilen_refid, c_vorgang, dec_nettobetrag, dec_fremdbetrag) VALUES (1,5,10,1,'z',-40,0)");
            Db.Exec("INSERT INTO op_vorgang_deb (i_firm_refid, i_op_refid, i_beleg_refid, si_zeilen_refid, c_vorgang, dec_nettobetrag, dec_fremdbetrag) VALUES (1,5,10,1,'Z',30,0)");
            List<string> lines = null;
            Program.Run(m =>
            {
                Program.OnDialog<dlgFiZahlungenAufEurOPs>(d =>
                {
                    d.rbKreditoren.PerformClick();
                    lines = Lines(d.ctDanebeneOPs, d.ctDanebeneOPs.cnPersonenkonto, d.ctDanebeneOPs.cnNettobetrag);
                });
                Program.Aktion(m, 1208);
            });
            // Only the creditor line is listed, with its negative amount unchanged.
            Assert.Equal(new[] { "70000|-40.00" }, lines);
        }

        [Fact]
        public void VerwaisteOPsIgnoresDeletedItemsAndDeletesOnlySelectedRows()
        {
            Db.Reset();
            Db.Exec("INSERT INTO fibu_konto (i_firm_refid, i_konto, i_kennung) VALUES (1,1200,0)");
            // Voucher 2 and the transit row below carry a deletion date, so they are not counted.
            Db.Exec("INSERT INTO fibu_sopkopf (i_firm_refid, i_beleg_refid, i_konto, dt_geloescht) VALUES (1,1,1200,NULL),(1,2,1200,'2024-01-01')");
            Db.Exec("INSERT INTO fibu_sopzeile (i_firm_refid, i_beleg_refid) VALUES (1,1),(1,2)");
            Db.Exec("INSERT INTO op_wechseltransit (i_firm_refid, i_transitkonto, c_typ, dt_geloescht) VALUES (1,1200,'T','2024-01-01')");
            List<string> lines = null;
            long unselected = 0;
            Program.Run(m =>
            {
                Program.OnDialog<dlgFiVerwaisteOPSaKo>(d =>
                {
                    var t = d.ctVerwaisteOPs;
                    d.pbTabelleFüllen.PerformClick();
                    lines = Lines(t, t.cnKontonummer, t.cnAnzahlSaKoOPs, t.cnAnzahlTransitOPs);
                    // Löschen without a selected row deletes nothing, as the count read next
                    // shows.
                    d.pbLöschen.PerformClick();
                    unselected = (long)Db.Scalar("SELECT COUNT(*) FROM fibu_sopkopf");
                    // Selecting all and deleting empties the table, but the items already marked
                    // deleted stay in the tables.
                    d.pbAlleSelektieren.PerformClick();
                    d.pbLöschen.PerformClick();
                    lines.Add(t.RowCount.ToString());
                });
                Program.Aktion(m, 1227);
            });
            Assert.Equal(new[] { "1200|1|0", "0" }, lines);
            Assert.Equal(2L, unselected);
            Assert.Equal(2, Db.Scalar("SELECT i_beleg_refid FROM fibu_sopkopf"));
            Assert.Equal(2, Db.Scalar("SELECT i_beleg_refid FROM fibu_sopzeile"));
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM op_wechseltransit"));
        }

        [Fact]
        public void AzFaelleOpensOnlyWithAdvancePaymentOpsAndBookingsOfTheFaultyVersion()
        {
            AzFall();
            // With the debtor OP no longer 'b', the job refuses at once.
            Db.Exec("UPDATE op_debitor SET c_typ = 'R'");
            Program.Run(m => Program.Aktion(m, 1228));
            Assert.Equal(new[] { "Da Sie die Anzahlungsfall-Systematik nicht verwenden, sind keine zu korrigierenden Daten vorhanden." }, Program.Messages);
            // A creditor OP of type 'B' restores the advance-payment case. The booking moves to 1
            // July, after version 11000204 went in on 1 June, so nothing is left to correct.
            Db.Exec("INSERT INTO op_kreditor (i_firm_refid, i_op_refid, c_typ) VALUES (1,1,'B')");
            Db.Exec("UPDATE fibu_belegkopf SET d_gebucht = '2024-07-01'");
            Program.Run(m => Program.Aktion(m, 1228));
            Assert.Equal(new[] { "Es sind keine zu korrigierenden Daten vorhanden." }, Program.Messages);
            // Without that version's row the install date cannot be found: a message is shown, and
            // still nothing is corrected.
            Db.Exec("DELETE FROM fibu_version WHERE i_build = 11000204");
            Program.Run(m => Program.Aktion(m, 1228));
            Assert.Equal(new[] { "Ermittlung Installationsdatum Version 11000204 oder neuer fehlgeschlagen", "Es sind keine zu korrigierenden Daten vorhanden." }, Program.Messages);
        }

        [Fact]
        public void AzFaelleSkipsLinesWithALaterTaxLineOrADeletedAdvancePaymentAndBooksEgAcquisitionsOnTheEgAccounts()
        {
            AzFall();
            // A later line on tax account 1776 makes voucher 1 count as already corrected.
            Db.Exec("INSERT INTO fibu_belegzeile (i_firm_refid, i_beleg_refid, i_zeilen_refid, i_konto) VALUES (1,1,3,1776)");
            Db.Exec("INSERT INTO fibu_belegzeile (i_firm_refid, i_beleg_refid, i_zeilen_refid, si_jahr, si_periode, si_rel_periode, si_belegart, i_buchungskreis, c_sollhabenkz, i_konto, "
                + "i_steuerkonto, i_steuer_refid, dec_steuer, dec_steuerbetrag, dec_fremdbetrag, c_waehrung, d_beleg, d_gebucht) SELECT 1,3,1,2024,3,3,1,0,'S',1518,1776,3,19,0,119,'USD',d_beleg,d_gebucht FROM fibu_belegzeile WHERE i_zeilen_refid = 1");
            Db.Exec("INSERT INTO fibu_belegzusatz (i_firm_refid, i_beleg_refid, i_zusatz, i_verweis_refid) VALUES (1,3,1,9)");
            Db.Exec("INSERT INTO fibu_anzahlung VALUES (1,9,'2024-04-01')");
            // Tax key 4 of kind 2 brings the accounts 1774, 1775, 1574 and 1575.
            Db.Exec("INSERT INTO fibu_steuertabelle VALUES (1,4,2,1774,1775,1574,1575)");
            // Kind 2 is marked as an EG acquisition.
            Db.Exec("INSERT INTO fibu_steuerart (i_firm_refid, i_steuerart_refid, si_eg_erwerb) VALUES (1,2,1)");
            Db.Exec("INSERT INTO fibu_belegzeile (i_firm_refid, i_beleg_refid, i_zeilen_refid, si_jahr, si_belegart, c_sollhabenkz, i_konto, i_steuerkonto, i_steuer_refid, "
                + "dec_steuer, dec_steuerbetrag, dec_fremdbetrag, c_waehrung, d_beleg, d_gebucht, si_periode, si_rel_periode, i_buchungskreis) VALUES (1,2,1,2024,1,'S',1518,1774,4,19,0,100,'USD','2024-03-02','2024-03-02',3,3,0)");
            Program.Run(m =>
            {
                Program.OnDialog<dlgFiAZFaelleOhneFWSteuerbetrag>(d =>
                {
                    d.lbAuswahl.SetSelected(1, true);
                    JaNichtAnsehen();
                    d.pbOk.PerformClick();
                    Program.OnDialog<dlgFiSaldenabgleich>(s => { });
                });
                Program.Aktion(m, 1228);
            });
            // Vouchers 1 and 3 keep their three and one lines.
            Assert.Equal(4L, Db.Scalar("SELECT COUNT(*) FROM fibu_belegzeile WHERE i_beleg_refid IN (1,3)"));
            // 100 USD at 19 % gives 19, and 19 / 1.1 = 17.27 EUR. It is debited to 1774 and
            // credited to 1574, both lines marked EG.
            Assert.Equal("2|EG|1774|S|19.00|17.27;3|EG|1574|H|19.00|17.27",
                Db.Scalar("SELECT string_agg(concat_ws('|', i_zeilen_refid, c_kennung, i_konto, c_sollhabenkz, dec_fremdbetrag, eur_betrag), ';' ORDER BY i_zeilen_refid) FROM fibu_belegzeile WHERE i_beleg_refid = 2 AND i_zeilen_refid > 1"));
        }

        [Fact]
        public void AzFaelleRefusesWithoutActionAndForAdvancePaymentAccountsWithCostType()
        {
            AzFall();
            bool offen = true;
            Program.Run(m =>
            {
                Program.OnDialog<dlgFiAZFaelleOhneFWSteuerbetrag>(d =>
                {
                    // The wait cursor must be off once the dialog shows.
                    offen = System.Windows.Forms.Application.UseWaitCursor;
                    // OK without an action only prompts; the following Esc must close the dialog.
                    d.pbOk.PerformClick();
                    d.pbEsc.PerformClick();
                    offen |= d.DialogResult == System.Windows.Forms.DialogResult.None;
                });
                Program.Aktion(m, 1228);
            });
            Assert.Equal(new[] { "Bitte wählen Sie eine Aktion aus." }, Program.Messages);
            Assert.False(offen);
            // Giving the advance-payment account a cost type makes the job refuse, so only the two
            // seeded lines remain.
            Db.Exec("UPDATE fibu_konto SET i_koartnr = 4711");
            Program.Run(m =>
            {
                Program.OnDialog<dlgFiAZFaelleOhneFWSteuerbetrag>(d =>
                {
                    d.lbAuswahl.SetSelected(1, true);
                    JaNichtAnsehen();
                    d.pbOk.PerformClick();
                });
                Program.Aktion(m, 1228);
            });
            Assert.Contains(Program.Messages, t => t.StartsWith("Es gibt Anzahlungskonten als Kostenkonten."));
            Assert.Equal(2L, Db.Scalar("SELECT COUNT(*) FROM fibu_belegzeile"));
        }
    }
}
