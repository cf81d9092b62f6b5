// Jobs 1201 Buchungskorrektur, 1203 Buchungsabgleich, 1205 Steuerinfos in OP-Vorgänge, 1206 Netto-Skonti.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using Pelsaria.ProFI.General;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Fibuabgl;
using Xunit;

namespace Abgleich.Tests
{
    public class SituativTests
    {
        /// <summary>
        /// Each database named by Db.Name gets its own temp folder, so runs against different test
        /// databases do not share log files.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "situativ-" + Db.Name);

        /// <summary>Firm 1 with its own error (log) folder.</summary>
        static void Reset()
        {
            // Reset the database first; the UPDATE below then gives the firm rows of the fresh
            // data this folder as the place for error and log files.
            Db.Reset();
            Directory.CreateDirectory(Dir);
            Db.Exec("UPDATE firm SET c_verzeichnis = @p0", Dir);
        }

        /// <summary>Voucher v of 2024 (header amount kopfEur) with its lines (code, S/H, account, amount in all currencies but foreign).</summary>
        static void Beleg(int v, string datum, decimal kopfEur, params (string kz, string sh, int konto, decimal betrag)[] zeilen)
        {
            // The header stores kopfEur as both its own-currency and euro amount and always 0 as
            // foreign amount, period 1 of 2024, so the jobs see equal own and euro values unless a
            // test changes them.
            Db.Exec("INSERT INTO fibu_belegkopf (i_firm_refid, i_beleg_refid, si_jahr, si_periode, d_beleg, dec_betrag, eur_betrag, dec_fremdbetrag) "
                + "VALUES (1, @p0, 2024, 1, @p1::date, @p2, @p2, 0)", v, datum, kopfEur);
            // Lines are numbered 1, 2, 3 in the order given, so a test can name a line by its
            // position in the call.
            int z = 1;
            foreach (var l in zeilen)
                Db.Exec("INSERT INTO fibu_belegzeile (i_firm_refid, i_beleg_refid, i_zeilen_refid, si_jahr, si_periode, d_beleg, c_kennung, c_sollhabenkz, "
                    + "i_konto, dec_betrag, eur_betrag, dec_fremdbetrag) VALUES (1, @p0, @p1, 2024, 1, @p2::date, @p3, @p4, @p5, @p6, @p6, 0)",
                    v, z++, datum, l.kz, l.sh, l.konto, l.betrag);
        }

        /// <summary>
        /// Null when the voucher has no header row; the tests compare it with decimals such as
        /// 110m.
        /// </summary>
        static decimal? KopfEur(int v) => (decimal?)Db.Scalar("SELECT eur_betrag FROM fibu_belegkopf WHERE i_beleg_refid = @p0", v);

        // 1203: the header's EUR amount set to the sum of the debit lines (without the DB lines), the log written; only vouchers with a line in the account range
        [Fact]
        public void Buchungsabgleich_SetsHeaderEuroToTheLines()
        {
            Reset();
            Beleg(1, "2024-01-10", 100, ("SK", "S", 4000, 60), ("SK", "S", 4100, 50), ("DB", "S", 1400, 7), ("SK", "H", 1200, 110));
            // Voucher 2 already matches its debit sum of 30, so it stays unchanged.
            Beleg(2, "2024-01-11", 30, ("SK", "S", 4000, 30), ("SK", "H", 1200, 30));
            // Voucher 3 lies after the end date of 2024-01-31 set below, so its 10 stays although
            // its lines sum to 20.
            Beleg(3, "2024-03-01", 10, ("SK", "S", 4000, 20), ("SK", "H", 1200, 20));
            // Voucher 4 has its only debit line on 4500, outside the range 4000 to 4100, so its
            // header keeps 5.
            Beleg(4, "2024-01-12", 5, ("SK", "S", 4500, 20), ("SK", "H", 1200, 20));
            // The canned reply to message boxes; with this value the job goes ahead and later
            // offers to show the error file.
            Program.Answer = 6;
            string log = null;
            Program.Run(m =>
            {
                Program.OnDialog<dlgFiBuchungsabgleich>(d =>
                {
                    // Choosing entry 1 picks the action to run; without a selection OK only shows
                    // a hint, as the other 1203 test checks.
                    d.lbAuswahl.SetSelected(1, true);
                    d.dfdBuchungBis.DateTime = new DateTime(2024, 1, 31);
                    d.dfnAbKonto.Number = 4000;
                    d.dfnBisKonto.Number = 4100;
                    d.pbOk.PerformClick();
                });
                Program.Aktion(m, 1203);
                // Single throws unless exactly one open form has a title ending in the log name,
                // so the assertion fails loudly if the log is not shown.
                var zeige = Application.OpenForms.Cast<Form>().Single(f => f.Text.EndsWith("fi_abgl.txt"));
                // The log text is taken from the form's first control before the form is closed,
                // so the run can end.
                log = zeige.Controls[0].Text;
                zeige.Close();
            });
            Assert.Equal(110m, KopfEur(1));
            Assert.Equal(30m, KopfEur(2));
            Assert.Equal(10m, KopfEur(3));
            Assert.Equal(5m, KopfEur(4));
            Assert.Contains("1: 100.00 --> 110.00", log);
            Assert.Contains(Program.Messages, t => t.StartsWith("Möchten Sie die Fehlerdatei ansehen?"));
        }

        /// <summary>
        /// The table name is spliced into the SQL so both debtor and creditor tables can be filled;
        /// a null line number is stored as NULL and every row gets person account 10000.
        /// </summary>
        static void Vorgang(string tab, int op, string vorgang, int beleg, int? zeile, int stKonto) =>
            Db.Exec($"INSERT INTO {tab} (i_firm_refid, i_op_refid, i_beleg_refid, si_zeilen_refid, i_personenkonto, i_steuerkonto, c_vorgang) "
                + "VALUES (1, @p0, @p1, @p2, 10000, @p3, @p4)", op, beleg, zeile, stKonto, vorgang);

        /// <summary>
        /// Only key and tax columns are filled; dec_steuer holds the rate as a percentage, e.g. 19,
        /// which the job stores as 0.19.
        /// </summary>
        static void Zeile(int beleg, int zeile, int stKonto, int stRef, decimal proz) =>
            Db.Exec("INSERT INTO fibu_belegzeile (i_firm_refid, i_beleg_refid, i_zeilen_refid, i_steuerkonto, i_steuer_refid, dec_steuer) "
                + "VALUES (1, @p0, @p1, @p2, @p3, @p4)", beleg, zeile, stKonto, stRef, proz);

        /// <summary>
        /// concat_ws skips NULL columns, so a row the job did not touch yields only its line
        /// number, e.g. "1", while a filled row yields "2,7,0.19".
        /// </summary>
        static string Steuer(string tab, int op) =>
            string.Join("|", Db.Scalar($"SELECT concat_ws(',', si_zeilen_refid, i_steuer_refid, dec_steuerproz) FROM {tab} WHERE i_op_refid = @p0", op));

        // 1205: tax reference and rate of the booking line copied into the 'P' rows (by line, or by tax account), the rest logged
        [Fact]
        public void OpVorgaenge_CopiesTaxInfoFromTheBookingLines()
        {
            Reset();
            Db.Exec("INSERT INTO op_debitor (i_firm_refid, i_op_refid, i_personenkonto) VALUES (1, 1, 10000), (1, 2, 10000), (1, 3, 10000), (1, 4, 10000)");
            Vorgang("op_vorgang_deb", 1, "P", 5, 2, 3800);
            Vorgang("op_vorgang_deb", 2, "p", 5, null, 3806);
            // Voucher 6 has no lines, so OP 3 stays "1" and lands in the error file.
            Vorgang("op_vorgang_deb", 3, "P", 6, 1, 3800);
            // OP 4 is a "Z" row and is left out of the scan, so it keeps "2".
            Vorgang("op_vorgang_deb", 4, "Z", 5, 2, 3800);
            Zeile(5, 2, 3800, 7, 19);
            Zeile(5, 3, 3806, 8, 7);
            decimal[] zähler = null;
            string datei = Path.Combine(Dir, "op.txt");
            Program.Run(m =>
            {
                Program.OnDialog<dlgFiOpVorgängeAktualisieren>(d =>
                {
                    d.rbDebitoren.Checked = true;
                    d.dfsFehlerdatei.Text = datei;
                    d.pbOk.PerformClick();
                    // The counters are read right after OK returns; 3 found (OPs 1, 2, 3), 2
                    // adjusted and 1 not adjustable.
                    zähler = new[] { d.dfnGefundeneVorgänge, d.dfnVorgängeAngepaßt, d.dfnNichtAnpassbareVorgänge }.Select(f => (decimal)f.Number).ToArray();
                });
                Program.Aktion(m, 1205);
            });
            Assert.Equal("2,7,0.19", Steuer("op_vorgang_deb", 1));
            Assert.Equal("3,8,0.07", Steuer("op_vorgang_deb", 2));
            Assert.Equal("1", Steuer("op_vorgang_deb", 3));
            Assert.Equal("2", Steuer("op_vorgang_deb", 4));
            Assert.Equal(new[] { 3m, 2m, 1m }, zähler);
            Assert.Contains("Keine Belegzeile gefunden: Peko=10000, OP=3, Beleg=6, Zeile=1", File.ReadAllText(datei));
        }

        static void Skontozeile(int beleg, int zeile, string kz, string sh, int konto, int stKonto, decimal steuer, decimal betrag) =>
            Db.Exec("INSERT INTO fibu_belegzeile (i_firm_refid, i_beleg_refid, i_zeilen_refid, si_jahr, d_beleg, c_urbelegid, c_kennung, c_sollhabenkz, "
                + "i_konto, i_steuerkonto, dec_steuer, dec_betrag, eur_betrag, dec_fremdbetrag, dec_steuerbetrag, eur_steuerbetrag) "
                + "VALUES (1, @p0, @p1, 2024, DATE '2024-01-15', 'RE1', @p2, @p3, @p4, @p5, @p6, @p7, @p7, 0, 0, 0)", beleg, zeile, kz, sh, konto, stKonto, steuer, betrag);

        /// <summary>
        /// Each record starts as a discount row with rate 0.19, discount account 8736, tax account
        /// 3806, the whole gross amount as net and tax 0, the state the job splits again.
        /// </summary>
        static void Skontovorgang(string tab, int op, int beleg, decimal brutto) =>
            Db.Exec($"INSERT INTO {tab} (i_firm_refid, i_op_refid, i_beleg_refid, c_vorgang, dec_steuerproz, i_skontokonto, i_steuerkonto, "
                + "dec_nettobetrag, dec_steuerbetrag, dec_fremdbetrag, eur_nettobetrag, eur_steuerbetrag) VALUES (1, @p0, @p1, 'S', 0.19, 8736, 3806, @p2, 0, 0, @p2, 0)", op, beleg, brutto);

        /// <summary>
        /// Wraps a one-column query, casts each value to text and joins them with "|" in the order
        /// of the inner query's ORDER BY.
        /// </summary>
        static string Werte(string sql, params object[] args) => (string)Db.Scalar("SELECT string_agg(x::text, '|') FROM (" + sql + ") t(x)", args);

        // 1206: the discount booked gross is split into net and tax again: SK and ST lines, the OP row and the cost postings
        [Fact]
        public void NettoSkonti_SplitsDiscountIntoNetAndTax()
        {
            Reset();
            // The discount line is booked gross: 119 with 19 % tax, to be split into net 100 and
            // tax 19.
            Skontozeile(1, 2, "SK", "S", 8736, 3806, 19, 119);
            // The tax line starts at 0 and must take the tax amount of 19.
            Skontozeile(1, 3, "ST", "S", 3806, 0, 0, 0);
            Skontovorgang("op_vorgang_deb", 1, 1, 119);
            // Voucher 9 lies outside the range "1 - 5" chosen below, so this record keeps its 119.
            Skontovorgang("op_vorgang_deb", 2, 9, 119);
            Db.Exec("INSERT INTO kr_beleg (i_firmid, i_beleg_refid, si_zeilen_refid, si_lfd_nr, dec_betrag) VALUES (1, 1, 2, 1, -40), (1, 1, 2, 2, -40), (1, 1, 2, 3, -39)");
            string datei = Path.Combine(Dir, "skonto.txt"), log = null;
            // Confirms the question asked before the dialog opens, so Messages[0] is that question
            // and the two result messages follow as Messages[1] and [2].
            Program.Answer = 6;
            Program.Run(m =>
            {
                Program.OnDialog<dlgFiOpNettoSkonti>(d =>
                {
                    d.dfsBelege.Text = "1 - 5";
                    d.dfsProtokolldatei.Text = datei;
                    d.cbDebitoren.Checked = true;
                    d.pbOk.PerformClick();
                    // The log is read after the debtor run, so the "OK" assertion sees that run's
                    // entry before the creditor run writes its own result.
                    log = File.ReadAllText(datei);
                    // The second run covers creditors only; none of them match, so its message
                    // reports no vouchers adjusted but a log file written.
                    d.cbDebitoren.Checked = false;
                    d.cbKreditoren.Checked = true;
                    d.pbOk.PerformClick();
                });
                Program.Aktion(m, 1206);
            });
            Assert.Equal("100.00,100.00,19.00,19.00|19.00,19.00,0,0", Werte("SELECT concat_ws(',', dec_betrag, eur_betrag, dec_steuerbetrag, eur_steuerbetrag) FROM fibu_belegzeile ORDER BY i_zeilen_refid"));
            Assert.Equal("2,100.00,19.00,100.00,19.00", Werte("SELECT concat_ws(',', si_zeilen_refid, dec_nettobetrag, dec_steuerbetrag, eur_nettobetrag, eur_steuerbetrag) FROM op_vorgang_deb WHERE i_op_refid = 1"));
            Assert.Equal("119", Werte("SELECT dec_nettobetrag FROM op_vorgang_deb WHERE i_op_refid = 2"));
            // Scaling by 100/119 gives -33.61 for each -40; the last posting takes the rest, -100
            // + 67.22 = -32.78, instead of the rounded -32.77, so the postings still sum to -100.
            Assert.Equal("-33.61|-33.61|-32.78", Werte("SELECT dec_betrag FROM kr_beleg ORDER BY si_lfd_nr"));
            Assert.Contains("OK:\t1, 2,\t1", log);
            Assert.StartsWith("Es wurden insgesamt 1 Belege angepasst.", Program.Messages[1]);
            Assert.Equal("Es wurden keine Belege angepasst. Eine Protokolldatei wurde trotzdem angelegt.", Program.Messages[2]);
        }

        /// <summary>The table's lines (account:amount), the split rows (sums) after the others.</summary>
        static string Zeilen(SalTableWindow t, SalTableColumn konto, SalTableColumn betrag)
        {
            var l = new System.Collections.Generic.List<string>();
            // Rows from 0 upward are read until SetContextRow fails, giving "account:amount" with
            // two decimals per row.
            for (int r = 0; t.SetContextRow(r); r++) l.Add(konto.Text + ":" + betrag.Number.ToString(2));
            // The second loop starts at a fixed row number and collects the sum rows the table
            // yields there, so they appear after the plain lines.
            for (int r = -2147423630; t.SetContextRow(r); r++) l.Add(konto.Text + ":" + betrag.Number.ToString(2));
            return string.Join(" ", l);
        }

        // 1201: the faulty vouchers found and shown one by one (header, lines with sums, errors); Löschen and Korrigieren written
        [Fact]
        public void Buchungskorrektur_FindsShowsDeletesAndCorrectsVouchers()
        {
            Reset();
            // Voucher 1 is unbalanced (100 debit, 90 credit) and is shown first with both errors.
            Beleg(1, "2024-01-10", 100, ("SK", "S", 4000, 100), ("SK", "H", 1200, 90));
            Beleg(2, "2024-01-11", 30, ("SK", "S", 4000, 30), ("SK", "H", 1200, 30));
            // Voucher 3 (20 against 10) is the second faulty one; voucher 2 balances, so the count
            // reads "3/2".
            Beleg(3, "2024-02-01", 10, ("SK", "S", 4000, 20), ("SK", "H", 1200, 10));
            string erster = null, zweiter = null, korrigiert = null;
            Program.Run(m =>
            {
                Program.OnDialog<dlgFiBuchungskorrektur>(d =>
                {
                    d.dfdBuchungVon.DateTime = new DateTime(2024, 1, 1);
                    d.dfdBuchungBis.DateTime = new DateTime(2024, 12, 31);
                    d.pbOk.PerformClick();
                    // Builds one text of header id, debit table, credit table and error list, so
                    // the same view can be compared before and after each button.
                    string Anzeige() => d.ctBelegKopf.cnBelegRefID.Number.ToString(0) + " " + Zeilen(d.ctSollseite, d.ctSollseite.cnKonto, d.ctSollseite.cnEigBetrag)
                        + " / " + Zeilen(d.ctHabenseite, d.ctHabenseite.cnKonto, d.ctHabenseite.cnEigBetrag) + " / " + string.Join(";", d.lbFehler.Items.Cast<object>());
                    erster = d.dfnAnzahlBuchungenProGeschäftsjahr.Number.ToString(0) + "/" + d.dfnFehlerhafteBuchungen.Number.ToString(0) + ": " + Anzeige();
                    d.pbNachfolgende.PerformClick();
                    zweiter = Anzeige();
                    // Deleting voucher 3 removes its header and lines; the assertions below find
                    // no lines for it and two headers left.
                    d.pbLöschen.PerformClick();
                    zweiter += " / " + d.dfnGesamtanzahl.Text;
                    // Steps back to voucher 1 so its credit line can be edited.
                    d.pbVorhergehende.PerformClick();
                    d.ctHabenseite.SetContextRow(0);
                    d.ctHabenseite.cnEigBetrag.Number = 100;
                    d.ctHabenseite.cnEurBetrag.Number = 100;
                    // Marks the edited amount as changed; after the correction the credit line
                    // holds 100 and the error list is empty.
                    d.ctHabenseite.cnEigBetrag.SetModified(true);
                    d.pbKorrigieren.PerformClick();
                    korrigiert = Anzeige();
                });
                Program.Aktion(m, 1201);
            });
            Assert.Equal("3/2: 1 4000:100.00 Sollsumme:100.00 / 1200:90.00 Habensumme:90.00 / "
                + "Sollbeträge ungleich Habenbeträge (Eigen);Sollbeträge ungleich Habenbeträge (Euro)", erster);
            Assert.StartsWith("3 4000:20.00", zweiter);
            Assert.EndsWith(" / 1 Belegkopf gelöscht", zweiter);
            Assert.Equal("1 4000:100.00 Sollsumme:100.00 / 1200:100.00 Habensumme:100.00 / ", korrigiert);
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM fibu_belegzeile WHERE i_beleg_refid = 3"));
            Assert.Equal(2L, Db.Scalar("SELECT COUNT(*) FROM fibu_belegkopf"));
            Assert.Equal("100", Werte("SELECT eur_betrag FROM fibu_belegzeile WHERE i_beleg_refid = 1 AND c_sollhabenkz = 'H'"));
        }

        // 1203: without a chosen action only the hint; a "no" to the question changes nothing
        [Fact]
        public void Buchungsabgleich_NeedsAnActionAndTheConfirmation()
        {
            Reset();
            Beleg(1, "2024-01-10", 100, ("SK", "S", 4000, 60), ("SK", "H", 1200, 60));
            Program.Answer = 7;
            Program.Run(m =>
            {
                Program.OnDialog<dlgFiBuchungsabgleich>(d =>
                {
                    d.pbOk.PerformClick();
                    d.lbAuswahl.SetSelected(1, true);
                    d.pbOk.PerformClick();
                });
                Program.Aktion(m, 1203);
            });
            Assert.Equal(100m, KopfEur(1));
            Assert.Equal("Bitte wählen Sie eine Aktion aus.", Program.Messages[0]);
            Assert.StartsWith("Möchten Sie die EUR-Werte im Belegkopf kontrollieren und korrigieren?", Program.Messages[1]);
            Assert.Equal(2, Program.Messages.Count);
        }

        static string Fehler(dlgFiBuchungskorrektur d) => d.ctBelegKopf.cnBelegRefID.Number.ToString(0) + ": " + string.Join(";", d.lbFehler.Items.Cast<object>());

        // 1201: the account checks against fibu_konto and the collective account (DB) checks, each voucher with its errors
        [Fact]
        public void Buchungskorrektur_ChecksAccountsAndCollectiveLines()
        {
            Reset();
            // 10000 is a debtor account; 1400 and 1410 are of kind KO, 1400 with i_kennung 512 and
            // 1410 with 0, and only 1410 is later rejected as DB account.
            Db.Exec("INSERT INTO fibu_konto (i_firm_refid, i_konto, c_kontoart, i_kennung) VALUES (1, 10000, 'DE', 0), (1, 4000, 'KO', 0), (1, 1400, 'KO', 512), (1, 1410, 'KO', 0)");
            // Voucher 1 passes every check (debtor account, DB line on 1400 matching its 50), so
            // it is not among the four found.
            Beleg(1, "2024-01-10", 50, ("DE", "S", 10000, 50), ("DB", "S", 1400, 50), ("SK", "H", 4000, 50));
            Beleg(2, "2024-01-11", 50, ("DE", "S", 4000, 50), ("SK", "H", 4000, 50));
            Beleg(3, "2024-01-12", 50, ("SK", "S", 4711, 50), ("SK", "H", 4000, 50));
            // Voucher 4 fails twice: its DB account 1410 is rejected and its DB amount 40 differs
            // from the 50.
            Beleg(4, "2024-01-13", 50, ("DE", "S", 10000, 50), ("DB", "S", 1410, 40), ("SK", "H", 4000, 50));
            Beleg(5, "2024-01-14", 50, ("SK", "S", 4000, 50), ("SK", "H", 0, 50));
            var gefunden = new System.Collections.Generic.List<string>();
            Program.Run(m =>
            {
                Program.OnDialog<dlgFiBuchungskorrektur>(d =>
                {
                    // Null dates leave the scan unlimited by date, so all five vouchers are
                    // checked.
                    d.dfdBuchungVon.DateTime = SalDateTime.Null;
                    d.dfdBuchungBis.DateTime = SalDateTime.Null;
                    // Entries 0 to 3 are selected so that all the checks asserted below run.
                    for (int i = 0; i < 4; i++) d.lbAuswahl.SetSelected(i, true);
                    d.pbOk.PerformClick();
                    // Reads the errors of the voucher shown, then moves on, so the list follows
                    // the order 2, 3, 4, 5.
                    for (int i = 0; i < 4; i++) { gefunden.Add(Fehler(d)); d.pbNachfolgende.PerformClick(); }
                });
                Program.Aktion(m, 1201);
            });
            Assert.Equal(new[] {
                "2: Konto 4000 ist kein Debitor;Fehlerhafter DB-Betrag (Eigen);Fehlerhafter DB-Betrag (Euro)",
                "3: Konto 4711 existiert nicht",
                "4: DB-Konto 1410 kein FordKto;Fehlerhafter DB-Betrag (Eigen);Fehlerhafter DB-Betrag (Euro)",
                "5: Konto 0 existiert nicht" }, gefunden);
        }

        // 1201: date kind (booking date) and range limit the scan; nothing found, no check chosen and Esc during the scan
        [Fact]
        public void Buchungskorrektur_DateRangeNothingFoundAndStops()
        {
            Reset();
            Beleg(1, "2024-01-10", 100, ("SK", "S", 4000, 100), ("SK", "H", 1200, 90));
            // The booking date lies in March while the voucher date is in January, so only the
            // date kind decides whether voucher 1 is in the range.
            Db.Exec("UPDATE fibu_belegzeile SET d_gebucht = TIMESTAMP '2024-03-05 10:00'");
            string[] gefunden = new string[3];
            Program.Answer = 6;
            Program.Run(m =>
            {
                Program.OnDialog<dlgFiBuchungskorrektur>(d =>
                {
                    d.dfdBuchungVon.DateTime = new DateTime(2024, 3, 1);
                    d.dfdBuchungBis.DateTime = new DateTime(2024, 3, 5);
                    d.pbOk.PerformClick();
                    // With the default date kind the March range matches no voucher date, so the
                    // field shows the "nothing found" text.
                    gefunden[0] = d.dfnFehlerhafteBuchungen.Text;
                    // Entry 1 switches to the booking date, so the same range now finds voucher 1.
                    d.cmbDatum.SetListSelectedIndex(1);
                    d.pbOk.PerformClick();
                    gefunden[1] = Fehler(d);
                    // The Esc click is queued to the dialog's message loop, so it runs during the
                    // scan started by the next OK; with Answer 6 the stop is confirmed and no
                    // voucher is shown, giving ": ".
                    d.BeginInvoke(new Action(() => d.pbEsc.PerformClick()));
                    d.pbOk.PerformClick();
                    gefunden[2] = Fehler(d);
                    // Unselecting entry 3 makes OK show only the hint to choose actions, the last
                    // message checked.
                    d.lbAuswahl.SetSelected(3, false);
                    d.pbOk.PerformClick();
                });
                Program.Aktion(m, 1201);
            });
            Assert.Equal(new[] { "KEINE falsche Buchung gefunden", "1: Sollbeträge ungleich Habenbeträge (Eigen);Sollbeträge ungleich Habenbeträge (Euro)", ": " }, gefunden);
            Assert.Contains("Soll die Suche nach zwielichtigen Buchungen abgebrochen werden?", Program.Messages);
            Assert.Equal("Bitte wählen Sie eine oder mehrere durchzuführende Aktionen aus.", Program.Messages.Last());
        }

        // 1205: the error file must open first; creditors, historic OPs only when checked, the account filter, OPs without voucher logged
        [Fact]
        public void OpVorgaenge_CreditorsHistoricAccountFilterAndErrorFile()
        {
            Reset();
            // OP 1 is deleted and counts only with historic OPs; OP 3 belongs to 70001 and is
            // filtered out by the account field.
            Db.Exec("INSERT INTO op_kreditor (i_firm_refid, i_op_refid, i_personenkonto, dt_geloescht) VALUES (1, 1, 70000, now()), (1, 2, 70000, NULL), (1, 3, 70001, NULL)");
            Vorgang("op_vorgang_kred", 1, "P", 5, 2, 3800);
            // Voucher 0 marks OP 2 as having no voucher, which is logged.
            Vorgang("op_vorgang_kred", 2, "P", 0, 2, 3800);
            Vorgang("op_vorgang_kred", 3, "P", 5, 2, 3800);
            Zeile(5, 2, 3800, 7, 19);
            string datei = Path.Combine(Dir, "op.txt"), log = null;
            decimal[] zähler = null;
            Program.Run(m =>
            {
                Program.OnDialog<dlgFiOpVorgängeAktualisieren>(d =>
                {
                    // Creating the file makes the path below point beneath a plain file, where no
                    // file can be opened, so the first OK fails with the "Die Datei" message.
                    File.WriteAllText(datei, "");
                    d.rbKreditoren.Checked = true;
                    d.dfsPersonenkonto.Text = "70000";
                    d.dfsFehlerdatei.Text = Path.Combine(datei, "x.txt");
                    d.pbOk.PerformClick();
                    d.dfsFehlerdatei.Text = datei;
                    d.pbOk.PerformClick();
                    // The log is read before the historic run, so it holds the run that found OP 2
                    // without voucher.
                    log = File.ReadAllText(datei);
                    d.cbMitHistorischen.Checked = true;
                    // With historic OPs the deleted OP 1 is updated; counters: 2 found (OPs 1 and
                    // 2), 1 adjusted, 1 not adjustable, while OP 3 keeps "2".
                    d.pbOk.PerformClick();
                    zähler = new[] { d.dfnGefundeneVorgänge, d.dfnVorgängeAngepaßt, d.dfnNichtAnpassbareVorgänge }.Select(f => (decimal)f.Number).ToArray();
                });
                Program.Aktion(m, 1205);
            });
            Assert.StartsWith("Die Datei ", Program.Messages[0]);
            Assert.Contains("OP ohne BelegRefID gefunden: Peko=10000, OP=2", log);
            Assert.Equal("2,7,0.19", Steuer("op_vorgang_kred", 1));
            Assert.Equal("2", Steuer("op_vorgang_kred", 3));
            Assert.Equal(new[] { 2m, 1m, 1m }, zähler);
        }

        // 1206: "no" to the DBO question opens nothing
        [Fact]
        public void NettoSkonti_OnlyAfterTheDboQuestion()
        {
            Reset();
            bool offen = false;
            // The DBO question is declined, so the dialog must never open.
            Program.Answer = 7;
            Program.Run(m =>
            {
                // Runs on every idle moment and closes the dialog if it ever appears, so a wrong
                // result is recorded without the test hanging on an open form.
                EventHandler h = (s, e) => { var f = Application.OpenForms.OfType<dlgFiOpNettoSkonti>().FirstOrDefault(); if (f != null) { offen = true; f.Close(); } };
                Application.Idle += h;
                Program.Aktion(m, 1206);
                Application.Idle -= h;
            });
            Assert.False(offen);
            Assert.StartsWith("Diese Funktion kann nur von einem ProFI-User, der DBO-Rechte hat", Program.Messages.Single());
        }

        // 1206: creditors with an EG account (the tax on the EG line of a later voucher), records without a discount line logged,
        // records that already name their line left out
        [Fact]
        public void NettoSkonti_CreditorsEgLineAndUnmatchedRecords()
        {
            Reset();
            Skontozeile(1, 2, "SK", "S", 8736, 3806, 19, 100);
            // The discount line starts with a tax of 10, which is to be replaced by 19.
            Db.Exec("UPDATE fibu_belegzeile SET dec_steuerbetrag = 10, eur_steuerbetrag = 10");
            Skontozeile(2, 1, "KO", "S", 1588, 0, 0, 10);
            // The EG line of voucher 2 on tax account 3806 takes the tax 19, while the KO line
            // keeps its 10.
            Skontozeile(2, 2, "EG", "H", 3806, 0, 0, 10);
            Skontovorgang("op_vorgang_kred", 1, 1, 100);
            // No discount line exists for voucher 3, so this record stays at 50 and the "keine BZ"
            // error is logged.
            Skontovorgang("op_vorgang_kred", 2, 3, 50);
            Skontovorgang("op_vorgang_kred", 3, 1, 100);
            Db.Exec("UPDATE op_vorgang_kred SET i_eg_konto = 1588, si_zeilen_refid = CASE WHEN i_op_refid = 3 THEN 2 END");
            string datei = Path.Combine(Dir, "skonto.txt");
            Program.Answer = 6;
            Program.Run(m =>
            {
                Program.OnDialog<dlgFiOpNettoSkonti>(d =>
                {
                    d.dfsBelege.Text = "1 - 5";
                    d.dfsProtokolldatei.Text = datei;
                    d.cbKreditoren.Checked = true;
                    d.pbOk.PerformClick();
                });
                Program.Aktion(m, 1206);
            });
            Assert.Equal("100.00,19.00|10|19.00", Werte("SELECT concat_ws(',', dec_betrag, NULLIF(dec_steuerbetrag, 0)) FROM fibu_belegzeile ORDER BY i_beleg_refid, i_zeilen_refid"));
            Assert.Equal("81.00,19.00|50|100", Werte("SELECT concat_ws(',', dec_nettobetrag, NULLIF(dec_steuerbetrag, 0)) FROM op_vorgang_kred ORDER BY i_op_refid"));
            string log = File.ReadAllText(datei);
            Assert.Contains("OK(E: 2):\t1, 2,\t1", log);
            Assert.Contains(" >>> Fehler: keine BZ zu (BelegRefID=3), (SkKto=8736), (StKto=3806), (StSatz=19.00%) gefunden!", log);
            Assert.Contains(Program.Messages, t => t.StartsWith("Es wurden insgesamt 1 Belege angepasst."));
        }

        // the ribbon buttons of the four jobs open their dialogs (Netto-Skonti after the DBO question)
        [Fact]
        public void RibbonButtonsOpenTheDialogs()
        {
            Reset();
            var offen = new System.Collections.Generic.List<string>();
            Program.Answer = 6;
            Program.Run(m =>
            {
                // Collects every ribbon button whose Tag is click data, keyed by its WParam;
                // ToDictionary throws if two buttons share a key.
                var knöpfe = m.RibbonBar.Tabs.Cast<RibbonTab>().SelectMany(t => t.Groups.Cast<RibbonGroup>()).SelectMany(g => g.Items.OfType<RibbonButton>())
                    .Where(b => b.Tag is ClickEventData).ToDictionary(b => (int)((ClickEventData)b.Tag).WParam);
                // The dialog hook is set before the click, so the name is recorded when that
                // button's dialog opens.
                void Klick<T>(int id) where T : Form { Program.OnDialog<T>(d => offen.Add(d.GetType().Name)); knöpfe[id].PerformClick(); }
                Klick<dlgFiBuchungskorrektur>(1201);
                Klick<dlgFiBuchungsabgleich>(1203);
                Klick<dlgFiOpVorgängeAktualisieren>(1205);
                Klick<dlgFiOpNettoSkonti>(1206);
            });
            Assert.Equal(new[] { "dlgFiBuchungskorrektur", "dlgFiBuchungsabgleich", "dlgFiOpVorgängeAktualisieren", "dlgFiOpNettoSkonti" }, offen);
        }
    }
}
