// Jobs of Finanzbuchhaltung / Periodisch: Saldenabgleich (1202), unbebuchte Geschäftsjahre schließen (1207),
// fehlende Kategorien nachtragen (1204), Saldenabgleich Ford./Verb. aus Deb./Kred. (1210).
using System.Linq;
using C1.Win.C1Ribbon;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Fibuabgl;
using Pelsaria.ProFI.Fibuabgl.Forms;
using Pelsaria.ProFI.General;
using Xunit;

namespace Abgleich.Tests
{
    /// <summary>
    /// Each test resets the database through Db.Reset, directly or via a helper, and seeds firm 1
    /// with SQL. It then runs a job inside Program.Run, from its ribbon button or Program.Aktion.
    /// Dialog handlers are registered with Program.OnDialog before the job opens the dialog.
    /// Results are read back from the tables and from Program.Messages.
    /// </summary>
    public class PeriodischTests
    {
        /// <summary>
        /// Gives the account a current balance of 999, so an account the job leaves alone still
        /// shows 999 and can be told apart from a recalculated one. klasse defaults to 1.
        /// </summary>
        static void Konto(int konto, string art, int klasse = 1) =>
            Db.Exec("INSERT INTO fibu_konto (i_firm_refid, i_konto, c_kontoart, si_klasse, dec_aktuellersaldo) VALUES (1, @p0, @p1, @p2, 999)", konto, art, klasse);

        static void Zeile(int beleg, int zeile, int konto, string sh, decimal betrag, string kennung = null, int jahr = 2024, int belegart = 1) =>
            Db.Exec("INSERT INTO fibu_belegzeile (i_firm_refid, i_beleg_refid, i_zeilen_refid, i_konto, c_sollhabenkz, dec_betrag, eur_betrag, c_kennung, "
                + "si_jahr, si_rel_periode, si_belegart) VALUES (1, @p0, @p1, @p2, @p3, @p4, @p4, @p5, @p6, 1, @p7)", beleg, zeile, konto, sh, betrag, kennung, jahr, belegart);

        /// <summary>The job's ribbon button (its tag carries the action id).</summary>
        static RibbonItem Knopf(mdiMain m, int id) => m.RibbonBar.Tabs.Cast<RibbonTab>().SelectMany(t => t.Groups.Cast<RibbonGroup>())
            .SelectMany(g => g.Items.OfType<RibbonItem>()).First(i => i.Tag is ClickEventData d && (int)d.WParam == id);

        /// <summary>
        /// Returns the current balance boxed as object, so asserts compare it with decimal literals
        /// such as 999m, the untouched start value from Konto.
        /// </summary>
        static object Saldo(int konto) => Db.Scalar("SELECT dec_aktuellersaldo FROM fibu_konto WHERE i_konto = @p0", konto);

        /// <summary>Runs 1202 with the actions (list indices), the account list and cbOhneAbfragen; returns the closing text.</summary>
        static string Saldenabgleich(bool ohneAbfragen, string konten, params int[] aktionen)
        {
            // Stays null if the dialog never opens, for example when the job refuses before
            // showing it.
            string text = null;
            Program.Run(m =>
            {
                // Registered before the ribbon click, so the handler runs as soon as the job shows
                // the dialog. It selects list entries by index, sets the no-questions box and the
                // account range, and presses OK. The text is read once OK has returned.
                Program.OnDialog<dlgFiSaldenabgleich>(d =>
                {
                    foreach (int a in aktionen) d.lbAuswahl.SetSelected(a, true);
                    d.cbOhneAbfragen.Checked = ohneAbfragen;
                    d.dfsKonto.Text = konten;
                    d.pbOk.PerformClick();
                    text = d.dfsText.Text;
                });
                // The button is found by its tag carrying 1202, not by its caption.
                Knopf(m, 1202).PerformClick();
            });
            return text;
        }

        [Fact]
        public void SaldenabgleichBuildsPeriodBalancesAndCurrentBalances()
        {
            Db.Reset();
            Konto(1000, "KO"); Konto(8400, "KO", 8);
            Zeile(1, 1, 1000, "S", 500m); Zeile(1, 2, 8400, "H", 500m);
            Zeile(2, 1, 8400, "S", 200m); Zeile(2, 2, 1000, "H", 200m);
            // Voucher 3 is of type 2 and has no counter line.
            Zeile(3, 1, 1000, "S", 100m, belegart: 2);
            Program.Answer = 6;
            Assert.Equal("Abgleich beendet", Saldenabgleich(false, "", 1, 3));
            // The 2024 period debit of 1000 is 500, so voucher 3's 100 of type 2 is not part of
            // dec_soll_1.
            Assert.Equal(500m, Db.Scalar("SELECT dec_soll_1 FROM fibu_periodensaldo WHERE i_konto = 1000 AND si_jahr = 2024"));
            // The current balance of 1000 is 500 + 100 − 200 = 400, so the type-2 line does count
            // here and 999 is replaced. For 8400 it is 200 − 500 = −300.
            Assert.Equal(400m, Saldo(1000));
            Assert.Equal(-300m, Saldo(8400));
            // The credit sum of 1000 holds only voucher 2's 200.
            Assert.Equal(200m, Db.Scalar("SELECT dec_habensumme FROM fibu_konto WHERE i_konto = 1000"));
        }

        [Fact]
        public void SaldenabgleichAsksPerStepUnlessOhneAbfragenAndNeedsAnAction()
        {
            Db.Reset();
            Konto(1000, "KO"); Konto(10000, "DE");
            Zeile(1, 1, 1000, "S", 50m); Zeile(1, 2, 10000, "H", 50m, "DE");
            // Answer 7 means No to every question.
            Program.Answer = 7;
            Saldenabgleich(false, "", 1, 3);
            // With questions on and two actions chosen, one question is asked per action.
            // Declining both leaves no period rows and keeps 1000 at 999.
            Assert.Equal(2, Program.Messages.Count);
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM fibu_periodensaldo"));
            Assert.Equal(999m, Saldo(1000));
            // With no action chosen only the prompt is shown, and Messages holds just this run's
            // texts.
            Saldenabgleich(false, "");
            Assert.Equal(new[] { "Bitte wählen Sie eine Aktion aus." }, Program.Messages);
            Program.Answer = 6;
            // With cbOhneAbfragen checked and action 4 added, debtor 10000 gets −50 besides 1000's
            // 50. Two messages are still recorded.
            Saldenabgleich(true, "", 1, 3, 4);
            Assert.Equal(2, Program.Messages.Count);
            Assert.Equal(50m, Saldo(1000));
            Assert.Equal(-50m, Saldo(10000));
        }

        // "abbrechen" clicked during a run and the question answered No: the run goes on and the dialog stays open
        [Fact]
        public void SaldenabgleichGoesOnWhenTheInterruptionIsDeclined()
        {
            Db.Reset();
            Konto(1000, "KO"); Konto(8400, "KO", 8);
            Zeile(1, 1, 1000, "S", 500m); Zeile(1, 2, 8400, "H", 500m);
            bool offen = false;
            Program.Run(m =>
            {
                // Only the interruption question gets No (7) and every other question Yes (6).
                // Each text is recorded so the question can be checked afterwards.
                SalMessageBox.TestAnswer = (text, caption, style) => { Program.Messages.Add(text); return text.StartsWith("Soll der Abgleich") ? 7 : 6; };
                Program.OnDialog<dlgFiSaldenabgleich>(d =>
                {
                    d.lbAuswahl.SetSelected(1, true); d.lbAuswahl.SetSelected(3, true);
                    d.cbOhneAbfragen.Checked = true;
                    // BeginInvoke queues the Esc click, so it is handled from the message loop
                    // while OK's run is in progress rather than before OK.
                    d.BeginInvoke((System.Windows.Forms.MethodInvoker)(() => d.pbEsc.PerformClick()));
                    d.pbOk.PerformClick();
                    // Pump handles anything still queued, so DialogResult is read after the Esc
                    // click has been dealt with.
                    Program.Pump();
                    offen = d.DialogResult == System.Windows.Forms.DialogResult.None;
                });
                Knopf(m, 1202).PerformClick();
            });
            Assert.Contains("Soll der Abgleich unterbrochen werden?", Program.Messages);
            Assert.True(offen);
            // The run was not broken off, so 1000 got its full 500.
            Assert.Equal(500m, Saldo(1000));
        }

        [Fact]
        public void SaldenabgleichKeepsToTheAccountListOverTheOpenYears()
        {
            Db.Reset();
            // With the last closing at the end of 2022, both 2023 and 2024 are open years for the
            // run.
            Db.Exec("UPDATE fibu_firmenwerte SET d_letzter_abschluss = DATE '2022-12-31'");
            Konto(1000, "KO"); Konto(4000, "KO", 4); Konto(8400, "KO", 8);
            Zeile(1, 1, 4000, "S", 30m, jahr: 2023); Zeile(1, 2, 8400, "H", 30m, jahr: 2023);
            Zeile(2, 1, 4000, "S", 70m); Zeile(2, 2, 1000, "H", 70m);
            Program.Answer = 6;
            // The range "1000-4999" takes 1000 and 4000 but leaves out 8400.
            Saldenabgleich(true, "1000-4999", 1, 3);
            // Three period rows result: 4000 in 2023 and in 2024, and 1000 in 2024.
            Assert.Equal(3L, Db.Scalar("SELECT COUNT(*) FROM fibu_periodensaldo"));
            // The balance of 4000 sums both open years, 30 + 70 = 100, while 8400, outside the
            // range, keeps 999.
            Assert.Equal(100m, Saldo(4000));
            Assert.Equal(-70m, Saldo(1000));
            Assert.Equal(999m, Saldo(8400));
        }

        /// <summary>Firm values moved on to 2026 with the current period still in 2024; rows of 2024-2026 in saldo and periods.</summary>
        static void OffeneJahre()
        {
            Db.Reset();
            Db.Exec("UPDATE fibu_firmenwerte SET si_jahr = 2026, d_jahr = DATE '2026-01-01'");
            // All three years get a period row and a period balance row for 1000, but no voucher
            // lines.
            foreach (int j in new[] { 2024, 2025, 2026 })
            {
                Db.Exec("INSERT INTO fibu_periode (i_firm_refid, si_jahr) VALUES (1, @p0)", j);
                Db.Exec("INSERT INTO fibu_periodensaldo (i_firm_refid, i_konto, si_jahr) VALUES (1, 1000, @p0)", j);
            }
        }

        /// <summary>Opens 1207; with offen its dialog is expected to stand: its years are read and OK is pressed.</summary>
        static string[] Unbebuchte(bool offen)
        {
            // Stays null when offen is false, because no handler is registered and the dialog is
            // not expected to open.
            string[] jahre = null;
            Program.Run(m =>
            {
                if (offen)
                    Program.OnDialog<dlgFiUnbebuchteGeschäftsjahre>(d =>
                    {
                        // The years are taken in the order lbGeJahre shows them.
                        jahre = d.lbGeJahre.Items.Cast<object>().Select(x => x.ToString()).ToArray();
                        // OK and Abbrechen stand inside the dialog, where the mouse reaches them
                        foreach (var b in new System.Windows.Forms.Control[] { d.pbOk, d.pbEsc })
                            Assert.Same(b, d.ClientArea.GetChildAtPoint(new System.Drawing.Point(b.Left + b.Width / 2, b.Top + b.Height / 2)));
                        // Not only Esc's centre but its whole rectangle must lie inside the client
                        // area.
                        Assert.True(d.ClientArea.ClientRectangle.Contains(d.pbEsc.Bounds));
                        d.pbOk.PerformClick();
                    });
                Knopf(m, 1207).PerformClick();
            });
            return jahre;
        }

        /// <summary>
        /// Returns the years of all rows of a table joined by commas in ascending order, e.g.
        /// "2024,2025,2026", or null for an empty table.
        /// </summary>
        static object Jahre(string tabelle) => Db.Scalar("SELECT string_agg(si_jahr::text, ',' ORDER BY si_jahr) FROM " + tabelle);

        [Fact]
        public void UnbebuchteGeschäftsjahreAreClosedBackToTheBookedYear()
        {
            OffeneJahre();
            // One line in 2024 makes 2024 the last booked year.
            Zeile(1, 1, 1000, "S", 10m);
            // Unbooked years are listed newest first, and OK closes all of them.
            Assert.Equal(new[] { "2026", "2025" }, Unbebuchte(true));
            Assert.Equal("2024", Jahre("fibu_periode"));
            Assert.Equal("2024", Jahre("fibu_periodensaldo"));
            // The firm values fall back to 2024, with d_jahr on 1 January 2024.
            Assert.Equal("2024", Jahre("fibu_firmenwerte"));
            Assert.Equal(new System.DateTime(2024, 1, 1), Db.Scalar("SELECT d_jahr FROM fibu_firmenwerte"));
            Assert.Equal(new[] { "Es wurden alle unbebuchten Geschäftsjahre geschlossen." }, Program.Messages);
        }

        [Fact]
        public void UnbebuchteGeschäftsjahreStopAtBatchesAndNeedTheOnlyUser()
        {
            OffeneJahre();
            // A batch in 2025 keeps 2025 open. Only 2026 is offered, and the firm year goes back
            // to 2025 rather than 2024.
            Db.Exec("INSERT INTO fibu_stapel (i_firm_refid, i_stapel_refid, si_jahr) VALUES (1, 1, 2025)");
            Assert.Equal(new[] { "2026" }, Unbebuchte(true));
            Assert.Equal("2024,2025", Jahre("fibu_periode"));
            Assert.Equal("2025", Jahre("fibu_firmenwerte"));
            // A second run finds nothing left to close and shows only a message.
            Unbebuchte(false);
            Assert.Equal(new[] { "Es existieren keine unbebuchten Geschäftsjahre." }, Program.Messages);
            OffeneJahre();
            // Another user logged into the same firm blocks the job, so it refuses and all three
            // years remain.
            Db.Exec("INSERT INTO fibu_benutzer (c_name, c_programm, si_modul, i_firm_refid) VALUES ('meier', 'Fibu', 21, 1)");
            Unbebuchte(false);
            Assert.StartsWith("Eine Aktion kann nur erfolgen, wenn im gleichen Mandanten keine anderen Benutzer", Program.Messages[0]);
            Assert.Equal("2024,2025,2026", Jahre("fibu_periode"));
        }

        /// <summary>
        /// Writes a voucher header in 2024, period 1, with amount 100. datum is cast from text to
        /// date, and a null kategorie means no category.
        /// </summary>
        static void Kopf(int beleg, string datum, string kategorie = null) =>
            Db.Exec("INSERT INTO fibu_belegkopf (i_firm_refid, i_beleg_refid, si_jahr, si_periode, si_belegart, d_beleg, dec_betrag, c_kategorie) "
                + "VALUES (1, @p0, 2024, 1, 1, CAST(@p1 AS date), 100, @p2)", beleg, datum, kategorie);

        /// <summary>1204 with the category parameter (2) set to nPara: search in the current period, then OK with the category.</summary>
        static (decimal gefunden, decimal beleg) Kategorien(int nPara, string kategorie, bool kore = false)
        {
            // Setting si_nr 2 carries nPara. Without this row the job is refused, and value 2
            // makes an empty category unacceptable on OK.
            Db.Exec("INSERT INTO fibu_einstellung (i_firm_refid, si_nr, dec_wert, c_wert) VALUES (1, 2, @p0, 'STD')", nPara);
            decimal gefunden = 0, beleg = 0;
            Program.Run(m =>
            {
                // In cost accounting mode, the opening of dlgKoreAbgleich is only recorded in
                // Messages, after whatever the category run added.
                if (kore) Program.OnDialog<dlgKoreAbgleich>(k => Program.Messages.Add("dlgKoreAbgleich"));
                Program.OnDialog<dlgFiKategorienNachtragen>(d =>
                {
                    // The second entry of cmbWelcheBuchungen is chosen, and a window message is
                    // sent to the box before searching.
                    if (kore) { d.cmbWelcheBuchungen.SelectedIndex = 1; d.cmbWelcheBuchungen.SendMessage(8198, 0, 0); }
                    // a typed date is taken and the focus goes on to "bis"
                    Program.Tippen(d.dfdBelegdatVon, new System.DateTime(2024, 1, 10).ToString("d"));
                    d.dfdBelegdatBis.Focus();
                    Assert.Same(d.dfdBelegdatBis, d.ActiveControl);
                    d.pbSuchen.PerformClick();
                    // The count of faulty vouchers and the current voucher's id are read after the
                    // search and before OK.
                    gefunden = (decimal)d.dfnFehlerhafteBuchungen.Number;
                    beleg = (decimal)d.dfnBelegRefID.Number;
                    d.cmbKategorie.Text = kategorie;
                    d.pbOk.PerformClick();
                });
                Knopf(m, 1204).PerformClick();
            });
            return (gefunden, beleg);
        }

        [Fact]
        public void KategorienNachtragenWritesTheCategoryOfTheVoucherFound()
        {
            Db.Reset();
            // Only voucher 7 is found: 9 already has category X, and 8, dated 15 February, keeps
            // no category after OK.
            Kopf(7, "2024-01-15"); Kopf(8, "2024-02-15"); Kopf(9, "2024-01-20", "X");
            Assert.Equal((1m, 7m), Kategorien(1, "A"));
            Assert.Equal("A", Db.Scalar("SELECT c_kategorie FROM fibu_belegkopf WHERE i_beleg_refid = 7"));
            Assert.Null(Db.Scalar("SELECT c_kategorie FROM fibu_belegkopf WHERE i_beleg_refid = 8"));
        }

        [Fact]
        public void KategorienNachtragenRefusesWithoutItsParameterAndAnEmptyMandatoryCategory()
        {
            Db.Reset();
            Kopf(7, "2024-01-15");
            // Without the setting the button is disabled, and calling action 1204 directly gives a
            // single refusal message.
            Program.Run(m => { Assert.False(Knopf(m, 1204).Enabled); Program.Aktion(m, 1204); });
            Assert.StartsWith("Sie haben kein Recht", Program.Messages.Single());
            // With value 2 the search still finds voucher 7, but OK with an empty category is
            // refused and nothing is written.
            Assert.Equal((1m, 7m), Kategorien(2, ""));
            Assert.Equal(new[] { "Die Kategorie muss angegeben werden." }, Program.Messages);
            Assert.Null(Db.Scalar("SELECT c_kategorie FROM fibu_belegkopf"));
        }

        [Fact]
        public void KategorienNachtragenInCostAccountingThenOpensItsReconciliation()
        {
            Db.Reset();
            // Cost accounting is switched on. kr_einstellung sets category parameter 2, and
            // kr_buchparam names it 'Kategorie'.
            Db.Exec("UPDATE firm SET si_mit_kore = 257");
            Db.Exec("INSERT INTO kr_einstellung (i_firmid, d_letzte_kalk, si_kategorie, si_mit_beleg, si_mit_text, si_periode13) VALUES (1, DATE '2023-12-31', 2, 1, 1, 0)");
            Db.Exec("INSERT INTO kr_buchparam VALUES (1, 2, 'Kategorie', 'c_kat', 'kr_kat', NULL)");
            // Voucher 5 has two lines without category; voucher 6 has one line already holding
            // 'B'.
            Db.Exec("INSERT INTO kr_beleg (i_firmid, i_beleg_refid, si_zeilen_refid, si_lfd_nr, i_koartid, si_bewegart, si_jahr, si_periode, d_belegdat, c_kotr2) "
                + "VALUES (1, 5, 1, 1, 4000, 1, 2024, 1, DATE '2024-01-10', NULL), (1, 5, 2, 1, 4000, 1, 2024, 1, DATE '2024-01-10', NULL), (1, 6, 1, 1, 4000, 1, 2024, 1, DATE '2024-01-11', 'B')");
            // Voucher 5 is found and both of its lines get K1. A notice naming 'Kategorie' comes
            // first, then dlgKoreAbgleich opens.
            Assert.Equal((1m, 5m), Kategorien(1, "K1", kore: true));
            Assert.Equal(2L, Db.Scalar("SELECT COUNT(*) FROM kr_beleg WHERE c_kotr2 = 'K1'"));
            Assert.StartsWith("!!! WICHTIGER HINWEIS", Program.Messages[0]);
            Assert.Contains("'Kategorie'", Program.Messages[0]);
            Assert.Equal("dlgKoreAbgleich", Program.Messages[1]);
        }

        /// <summary>Receivables 1400 and payables 1600 with a debtor's and a creditor's lines (one debtor line without its DB line),
        /// and a stale balance of 1400.</summary>
        static void Personenkonten()
        {
            Db.Reset();
            Db.Exec("INSERT INTO fibu_konto (i_firm_refid, i_konto, c_kontoart, i_kennung) VALUES (1, 1400, 'KO', 512), (1, 1600, 'KO', 16384)");
            // In 2023 debtor 10000 has 119 in debit, with its DB line on 1400.
            Zeile(1, 1, 10000, "S", 119m, "DE", 2023); Zeile(1, 2, 1400, "S", 119m, "DB", 2023); Zeile(1, 3, 8400, "H", 119m, null, 2023);
            // In 2024 debtor 10001 has 50 in debit, without a DB line.
            Zeile(2, 1, 10001, "S", 50m, "DE"); Zeile(2, 2, 8400, "H", 50m);
            // Creditor 70000 has 30 in credit, with its DB line on 1600.
            Zeile(3, 1, 70000, "H", 30m, "KE"); Zeile(3, 2, 1600, "H", 30m, "DB"); Zeile(3, 3, 4000, "S", 30m);
            Db.Exec("INSERT INTO fibu_periodensaldo (i_firm_refid, i_konto, i_buchungskreis, si_jahr, dec_soll_1) VALUES (1, 1400, 0, 2024, 999)");
        }

        /// <summary>
        /// Lists every period balance row as "konto/jahr:soll−haben", ordered by account and year.
        /// </summary>
        static string Periodensalden() => (string)Db.Scalar("SELECT string_agg(i_konto || '/' || si_jahr || ':' || (dec_soll_1 - dec_haben_1), ' ' ORDER BY i_konto, si_jahr) FROM fibu_periodensaldo");

        [Fact]
        public void SaldenabgleichFordVerbRebuildsTheCollectiveAccountsFromThePersonalLines()
        {
            Personenkonten();
            Program.Run(m => Knopf(m, 1210).PerformClick());
            Assert.Equal(new[] { "Der Abgleich war erfolgreich." }, Program.Messages);
            // 1400 is rebuilt from the DE lines: 119 in 2023 and 50 in 2024, including the line
            // without a DB line, which replaces the stale 999. 1600 gets −30 from the KE credit.
            // No other account gets a row.
            Assert.Equal("1400/2023:119 1400/2024:50 1600/2024:-30", Periodensalden());
        }

        [Fact]
        public void SaldenabgleichFordVerbOnlyWithItsSettingAndRollsBackOnAnError()
        {
            Personenkonten();
            // PeriodensaldoDK '0' switches the job off.
            Db.Exec("INSERT INTO fibu_systemdatum (i_firm_refid, c_parameter, c_wert) VALUES (1, 'PeriodensaldoDK', '0')");
            Program.Run(m => { Assert.False(Knopf(m, 1210).Enabled); Program.Aktion(m, 1210); });
            Assert.StartsWith("Sie haben kein Recht", Program.Messages.Single());
            Db.Exec("UPDATE fibu_systemdatum SET c_wert = '1'");
            // The trigger makes every insert into fibu_periodensaldo fail.
            Db.Exec("CREATE FUNCTION per_fehler() RETURNS trigger AS $$ BEGIN RAISE EXCEPTION 'gesperrt'; END $$ LANGUAGE plpgsql; "
                + "CREATE TRIGGER per_fehler BEFORE INSERT ON fibu_periodensaldo FOR EACH ROW EXECUTE FUNCTION per_fehler()");
            // finally drops the trigger even if the run throws, so later tests start without it.
            try { Program.Run(m => Knopf(m, 1210).PerformClick()); }
            finally { Db.Exec("DROP TRIGGER per_fehler ON fibu_periodensaldo; DROP FUNCTION per_fehler()"); }
            Assert.Equal("Der Abgleich schlug fehl.", Program.Messages.Last());
            // The stale 999 row is still there, so the whole change was rolled back.
            Assert.Equal("1400/2024:999", Periodensalden());
        }
    }
}
