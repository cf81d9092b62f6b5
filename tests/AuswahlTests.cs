/*
 * Tests that drive the main program through ribbon actions into the selection dialogs and the jobs
 * behind them, then check dialog state, table rows and database rows. Each test resets the
 * database, seeds rows through small insert helpers and calls Program.Run with a callback on the
 * main form. Program.OnDialog registers what to do once a dialog of a type shows, and
 * Program.Aktion then fires the ribbon action, so each handler is registered before the action
 * that opens its dialog. Öffne and Job nest these calls: the selection's handler clicks a button,
 * and the job dialog opens and is handled inside the selection's modal loop. Results are collected
 * into locals inside the callbacks and asserted after Program.Run returns.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.Fibuabgl;
using Xunit;

namespace Abgleich.Tests
{
    /// <summary>The selection dialogs (Fibu, Kore, Euro) from the ribbon, and the jobs only they open.</summary>
    public class AuswahlTests
    {
        /// <summary>Opens the selection dialog of the ribbon action, clicks its button, returns the type name of the dialog it opened.</summary>
        static string Öffne(int id, string knopf)
        {
            // Stays null if no new visible form appears during the click; a test relies on that
            // null to show that a job did not open.
            string name = null;
            Program.Run(m =>
            {
                // Registered before Program.Aktion below fires the action, so the handler is in
                // place when the selection shows.
                Program.OnDialog<clsGlobalDialog>(a =>
                {
                    // Declared as null first so the lambda can unsubscribe itself by name.
                    EventHandler idle = null;
                    idle = (s, e) =>
                    {
                        // The last open form is the newest one; while that is still the selection,
                        // or the new form is not yet visible, the handler returns and waits for
                        // the next idle.
                        var g = Application.OpenForms.Cast<Form>().Last();
                        if (g == a || !g.Visible) return;
                        // Unsubscribing first makes the handler run only once; closing the opened
                        // dialog ends its modal loop, so the PerformClick below can return.
                        Application.Idle -= idle; name = g.GetType().Name; g.Close();
                    };
                    Application.Idle += idle;
                    ((Button)a.Controls.Find(knopf, true)[0]).PerformClick();
                    // Also removes the handler when no dialog opened, so it cannot fire later in
                    // another test's message loop.
                    Application.Idle -= idle;
                });
                Program.Aktion(m, id);
            });
            return name;
        }

        /// <summary>Runs the job dialog T from the Fibu selection (ribbon action 1218, then the selection's button).</summary>
        static void Job<T>(Func<dlgAuswahlFibuAbgleich, Button> knopf, Action<T> body) where T : Form
        {
            Program.Run(m =>
            {
                // The handler for T is registered inside the selection's handler, before the click
                // that opens T, so it is ready when the job dialog shows.
                Program.OnDialog<dlgAuswahlFibuAbgleich>(a => { Program.OnDialog<T>(body); knopf(a).PerformClick(); });
                Program.Aktion(m, 1218);
            });
        }

        /// <summary>
        /// Each row gives the ribbon action id, the button name in the selection dialog, and the
        /// type name of the dialog that button must open.
        /// </summary>
        [Theory]
        [InlineData(1218, "pbZink", "dlgSkontoSteuerRundungen")]
        [InlineData(1221, "pbFehlendeKobuNachKoart", "dlgAbgleichKoreNachKontoart")]
        [InlineData(1222, "pbFehlendeEuroWerte", "dlgEuFehlendeEuroWerte")]
        public void RibbonActionOpensSelectionWhoseButtonOpensItsDialog(int id, string knopf, string dialog)
        {
            Db.Reset();
            // Marks the firm as using Kore; after a plain reset the Kore selection button is
            // disabled, as the next test asserts.
            Db.Exec("UPDATE firm SET si_mit_kore = 1");
            Assert.Equal(dialog, Öffne(id, knopf));
        }

        [Fact]
        public void RibbonButtonsOfTheSelectionsFollowTheirRights()
        {
            Db.Reset();
            RibbonButton[] b = null;
            // Collects the rbAuswahl buttons in tab, group and item order; the asserts below
            // depend on that order.
            Program.Run(m => b = m.RibbonBar.Tabs.SelectMany(t => t.Groups).SelectMany(g => g.Items).OfType<RibbonButton>()
                .Where(x => x.Name.StartsWith("rbAuswahl")).ToArray());
            Assert.Equal(new[] { "Auswahl Fibu-Abgleich", "Auswahl Euro-Abgleich", "Auswahl Kore-Abgleich" }, b.Select(x => x.Text));
            Assert.Equal(new[] { true, true, false }, b.Select(x => x.Enabled));   // Kore only for a firm with Kore
        }

        [Fact]
        public void FibuSelectionDisablesCurrencyButtonsForEuroFirmAndArrowsSkipThem()
        {
            Db.Reset();
            // Both start as true so that Assert.False fails if the handler never ran.
            bool aufteilung = true, zahlung = true;
            string status = null;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAuswahlFibuAbgleich>(a =>
                {
                    aufteilung = a.pbSkontoSteuerAufteilung.Enabled; zahlung = a.pbHWZahlungAufEuroOP.Enabled;
                    a.pbFalscheSteuerBeimSkonto.Focus();
                    a.pbFalscheSteuerBeimSkonto.SendMessage(257, 38, 0);   // WM_KEYUP, cursor up
                    // Pump lets the key message be processed before focus is read; status takes
                    // the status bar text only if focus reached pbOpNettoSkonti.
                    Program.Pump();
                    status = a.pbOpNettoSkonti.Focused ? m.StatusBarText : "focus elsewhere";
                });
                Program.Aktion(m, 1218);
            });
            Assert.False(aufteilung);
            Assert.False(zahlung);
            Assert.Equal("Korrigiert Netto-Skontobelege.", status);
        }
        /// <summary>
        /// Inserts one voucher line for firm 1 with a fixed voucher date, booking time and year;
        /// urbeleg defaults to R1.
        /// </summary>
        static void Zeile(int beleg, int zeile, string kennung, decimal betrag, decimal steuer, string urbeleg = "R1") =>
            Db.Exec("INSERT INTO fibu_belegzeile (i_firm_refid, i_beleg_refid, i_zeilen_refid, c_kennung, dec_betrag, dec_steuerbetrag, c_urbelegid, d_beleg, d_gebucht, si_jahr) "
                + "VALUES (1, @p0, @p1, @p2, @p3, @p4, @p5, DATE '2024-01-10', TIMESTAMP '2024-01-11 10:00', 2024)", beleg, zeile, kennung, betrag, steuer, urbeleg);

        [Fact]
        public void SkontoSteuerRundungenListsVouchersWhoseSkLinesHaveOpposedSigns()
        {
            Db.Reset();
            // The listed row must show R7, which is the SK line's urbeleg and not the KE line's
            // default.
            Zeile(7, 1, "KE", 119m, 0m); Zeile(7, 2, "SK", 10m, -1.9m, "R7");   // opposed: listed
            Zeile(8, 1, "SK", 10m, 1.9m); Zeile(9, 1, "ST", 10m, -1.9m);       // same signs / no SK line
            var lines = new System.Collections.Generic.List<string>();
            Job<dlgSkontoSteuerRundungen>(a => a.pbZink, d =>
            {
                d.pbTabelleFüllen.PerformClick();
                var t = d.ctFalscheBuchungen;
                // The loop runs for as long as SetContextRow(r) returns true, and each row is read
                // through the table's column members.
                for (int r = 0; t.SetContextRow(r); r++)
                    lines.Add(t.cnBelegRefID.Number + "|" + t.csUrbelegID.Text + "|" + t.cdBelegdatum.DateTime.ToString("dd.MM.yyyy"));
            });
            Assert.Equal(new[] { "7|R7|10.01.2024" }, lines);
        }

        /// <summary>A DEM firm taking part in the currency union (the currency jobs are enabled for it).</summary>
        static void DemFirma()
        {
            Db.Reset(waehrung: "DEM");
            Db.Exec("INSERT INTO fibu_eurokurs (c_waehrung, dec_kurs, si_teilnehmer, d_ab) VALUES ('DEM', 1.95583, 1, DATE '1999-01-01')");
        }

        static void Vorgang(string art, int op, int beleg, string vorgang, decimal netto, decimal eurNetto) =>
            Db.Exec("INSERT INTO op_vorgang_" + art + " (i_firm_refid, i_op_refid, i_beleg_refid, si_zeilen_refid, c_vorgang, dec_nettobetrag, dec_steuerbetrag, eur_nettobetrag, eur_steuerbetrag, dec_fremdbetrag) "
                + "VALUES (1, @p0, @p1, 2, @p2, @p3, 1.9, @p4, 1.9, 0)", op, beleg, vorgang, netto, eurNetto);

        [Fact]
        public void SkontoSteuerAufteilungListsRecordsWithNetEqualToEuroNet()
        {
            DemFirma();
            Db.Exec("INSERT INTO op_debitor (i_firm_refid, i_op_refid, i_personenkonto, c_waehrung, c_urbelegid, d_valuta) VALUES (1, 5, 10000, 'DEM', 'RE5', DATE '2024-02-01')");
            Db.Exec("INSERT INTO op_kreditor (i_firm_refid, i_op_refid, i_personenkonto, c_waehrung, c_urbelegid) VALUES (1, 6, 70000, 'DEM', 'ER6')");
            // Record 5/50 is an S record with a net of 10 and a euro net of 10, so it is listed.
            // The Z record has 100 against 51.13 and is not listed. The creditor record 6/60 also
            // matches, but only debtors are shown after rbDebitoren.
            Vorgang("deb", 5, 50, "S", 10m, 10m); Vorgang("deb", 5, 51, "Z", 100m, 51.13m); Vorgang("kred", 6, 60, "S", 4m, 4m);
            var lines = new System.Collections.Generic.List<string>();
            bool vorher = true;
            Job<dlgFiSkontoSteuerAufteilung>(a => a.pbSkontoSteuerAufteilung, d =>
            {
                var t = d.ctDanebeneSkontoVorgänge;
                // Read before any radio button is clicked; the assert expects the table to be
                // empty when the dialog opens.
                vorher = t.RowCount > 0;
                d.rbDebitoren.PerformClick();
                for (int r = 0; t.SetContextRow(r); r++)
                    lines.Add(t.cnOpRefID.Number + "|" + t.cnBelegRefID.Number + "|" + t.cVorgang.Text + "|" + t.cnPersonenkonto.Number + "|" + t.csRechnungID.Text);
            });
            Assert.False(vorher);
            Assert.Equal(new[] { "5|50|S|10000|RE5" }, lines);
        }

        [Fact]
        public void SkontoSteuerAufteilungListsCreditorsAndKeepsTheColumnLayout()
        {
            DemFirma();
            Db.Exec("INSERT INTO op_kreditor (i_firm_refid, i_op_refid, i_personenkonto, c_waehrung, c_urbelegid) VALUES (1, 6, 70000, 'DEM', 'ER6')");
            Vorgang("kred", 6, 60, "S", 4m, 4m);
            var lines = new System.Collections.Generic.List<string>();
            Job<dlgFiSkontoSteuerAufteilung>(a => a.pbSkontoSteuerAufteilung, d =>
            {
                d.rbKreditoren.PerformClick();
                var t = d.ctDanebeneSkontoVorgänge;
                for (int r = 0; t.SetContextRow(r); r++) lines.Add(t.cnOpRefID.Number + "|" + t.cnPersonenkonto.Number + "|" + t.csRechnungID.Text);
                // The second Job call below opens the dialog again and expects this width, 77, to
                // be kept.
                t.cnOpRefID.Width = 77;
            });
            Job<dlgFiSkontoSteuerAufteilung>(a => a.pbSkontoSteuerAufteilung, d => lines.Add(d.ctDanebeneSkontoVorgänge.cnOpRefID.Width.ToString()));
            Assert.Equal(new[] { "6|70000|ER6", "77" }, lines);
        }

        static void Bz(int beleg, int zeile, string kennung, int konto, string sh, decimal betrag, string währung = "EUR") =>
            Db.Exec("INSERT INTO fibu_belegzeile (i_firm_refid, i_beleg_refid, i_zeilen_refid, c_kennung, i_konto, c_sollhabenkz, dec_betrag, eur_betrag, dec_fremdbetrag, c_waehrung, si_jahr, si_rel_periode, si_periode) "
                + "VALUES (1, @p0, @p1, @p2, @p3, @p4, @p5, @p5, 0, @p6, 2024, 1, 1)", beleg, zeile, kennung, konto, sh, betrag, währung);

        /// <summary>A debtor payment of 97 with a discount of 3 (2.52 + 0.48 tax) whose discount lines 4-6 carry swapped debit/credit flags;
        /// the open items give the payment and the discount (opSkonto: the discount record's net).</summary>
        static void VertauschterBeleg(int beleg, decimal opSkonto, string währung = "EUR")
        {
            Bz(beleg, 1, "KO", 1200, "S", 97, währung); Bz(beleg, 2, "DE", 10000, "H", 97, währung); Bz(beleg, 3, "DB", 8400, "S", 0, währung);
            Bz(beleg, 4, "DE", 10000, "S", 3, währung); Bz(beleg, 5, "SK", 8736, "H", 2.52m, währung); Bz(beleg, 6, "ST", 1776, "H", 0.48m, währung);
            // Two items for op 1: payment Z of -97, and discount S with net opSkonto and a tax of
            // 0.48 whose sign follows opSkonto.
            Db.Exec("INSERT INTO op_vorgang_deb (i_firm_refid, i_op_refid, i_beleg_refid, i_personenkonto, c_vorgang, dec_nettobetrag, eur_nettobetrag, dec_steuerbetrag, eur_steuerbetrag, dec_fremdbetrag) "
                + "VALUES (1, 1, @p0, 10000, 'Z', -97, -97, 0, 0, 0), (1, 1, @p0, 10000, 'S', @p1, @p1, @p2, @p2, 0)", beleg, opSkonto, opSkonto < 0 ? -0.48m : 0.48m);
        }

        /// <summary>
        /// Joins kennung and the debit/credit flag of each line in line order, for example "DEH",
        /// separated by spaces.
        /// </summary>
        static string SollHaben(int beleg) => (string)Db.Scalar("SELECT string_agg(c_kennung || c_sollhabenkz, ' ' ORDER BY i_zeilen_refid) FROM fibu_belegzeile WHERE i_beleg_refid = @p0", beleg);

        [Fact]
        public void VertauschteSkontobuchungenSwapsDebitCreditOfVouchersNotMatchingTheirOpenItems()
        {
            Db.Reset();
            VertauschterBeleg(20, -2.52m);   // the open items hold the discount as a credit: the ledger is wrong
            VertauschterBeleg(21, 2.52m);    // the open items agree with the ledger: flagged by the check, left alone
            var belege = new System.Collections.Generic.List<string>();
            Job<dlgFiVertauschteSkontobuchungen>(a => a.pbVertauschteSkontobuchungen, d =>
            {
                Program.Pump();
                var t = d.ctVertauschteBuchungen;
                // Appends " geprüft" when row r has flag 0x2000; after Ok the second loop reads
                // that flag again for every row.
                for (int r = 0; t.SetContextRow(r); r++) belege.Add(t.cnBelegRefID.Number + (t.GetRowFlags(r, 0x2000) ? " geprüft" : ""));
                d.pbOk.PerformClick();
                for (int r = 0; r < t.RowCount; r++) belege.Add(((bool)t.GetRowFlags(r, 0x2000)).ToString());
            });
            Assert.Equal(new[] { "20", "21 geprüft", "True", "True" }, belege);
            Assert.Equal("KOS DEH DBS DEH SKS STS", SollHaben(20));
            Assert.Equal("KOS DEH DBS DES SKH STH", SollHaben(21));
        }

        [Fact]
        public void VertauschteForeignCurrencyVoucherTurnsGainWithRoundingIntoLossAndDoubleClickShowsTheBooking()
        {
            Db.Reset();
            // Sets the loss account to 2150 and the gain account to 2650, which the WG and RD
            // lines below use.
            Db.Exec("UPDATE fibu_firmenwerte SET i_kursverlustkonto = 2150, i_kursgewinnkonto = 2650");
            VertauschterBeleg(22, -2.52m, "USD");
            Bz(22, 7, "WG", 2650, "H", 1.5m, "USD"); Bz(22, 8, "RD", 2650, "H", 0.2m, "USD");
            string gezeigt = null;
            Job<dlgFiVertauschteSkontobuchungen>(a => a.pbVertauschteSkontobuchungen, d =>
            {
                Program.Pump();
                var t = d.ctVertauschteBuchungen;
                t.SetContextRow(0);
                // Sent while row 0 is the context row, so the booking shown is voucher 22's, read
                // before Ok corrects anything.
                t.cnBelegRefID.SendMessage(8201, 0, 0);   // double click on the voucher id
                var f = Application.OpenForms.OfType<Pelsaria.ProFI.General.frmOpZeigeBuchung>().Single();
                gezeigt = f.Text + " " + f.tblZeilen.RowCount;
                f.Close();
                d.pbOk.PerformClick();
            });
            Assert.Equal("Buchung 22 (Debitoren) 8", gezeigt);
            Assert.Equal("KOS DEH DBS DEH SKS STS WVS", SollHaben(22));
            Assert.Equal("2150|1.70", Db.Scalar("SELECT i_konto || '|' || round(dec_betrag, 2) FROM fibu_belegzeile WHERE i_beleg_refid = 22 AND i_zeilen_refid = 7"));
        }

        /// <summary>A discount line (19 %) of a creditor payment; its tax fields hold what a missing tax line would get.</summary>
        static void Sk(int beleg, int zeile, int konto, decimal betrag) =>
            Db.Exec("INSERT INTO fibu_belegzeile (i_firm_refid, i_beleg_refid, i_zeilen_refid, c_kennung, i_konto, i_steuerkonto, c_sollhabenkz, dec_betrag, eur_betrag, dec_fremdbetrag, dec_steuer, dec_steuerbetrag, eur_steuerbetrag, c_waehrung, si_jahr, si_rel_periode, si_periode, d_beleg, c_urbelegid) "
                + "VALUES (1, @p0, @p1, 'SK', @p2, 1576, 'H', @p3, @p3, 0, 19, 0, 0, 'EUR', 2024, 1, 1, DATE '2024-01-15', 'Z1')", beleg, zeile, konto, betrag);

        /// <summary>A creditor discount record at 19 % booked wholly as net (its split is wrong).</summary>
        static void SkontoVorgang(int op, int beleg, int konto, decimal netto) =>
            Db.Exec("INSERT INTO op_vorgang_kred (i_firm_refid, i_op_refid, i_beleg_refid, c_vorgang, si_jahr, dec_steuerproz, i_skontokonto, i_steuerkonto, dec_nettobetrag, dec_steuerbetrag, eur_nettobetrag, eur_steuerbetrag, dec_fremdbetrag) "
                + "VALUES (1, @p0, @p1, 'S', 2024, 0.19, @p2, 1576, @p3, 0, @p3, 0, 0)", op, beleg, konto, netto);

        [Fact]
        public void FalscheSteuerBeimSkontoAddsTheMissingTaxLineAndSplitsTheDiscounts()
        {
            Db.Reset();
            // Voucher 30 has creditor 100 debit and bank 95 credit, so the discounts below total 5
            // = 2 + 3.
            Bz(30, 1, "KE", 70000, "S", 100); Bz(30, 2, "KO", 1200, "H", 95);
            Sk(30, 3, 3400, 2m); Bz(30, 4, "ST", 1576, "H", 0); Sk(30, 5, 3401, 3m);   // line 5 lacks its tax line
            SkontoVorgang(1, 30, 3400, 2m); SkontoVorgang(2, 30, 3401, 3m);
            Db.Exec("INSERT INTO fibu_belegkopf (i_firm_refid, i_beleg_refid, si_jahr, si_rel_periode, c_urbelegid, c_waehrung, dec_fremdbetrag) VALUES (1, 30, 2024, 1, 'Z1', 'EUR', 100)");
            Db.Exec("INSERT INTO kr_beleg (i_firmid, i_beleg_refid, si_zeilen_refid, si_lfd_nr, dec_betrag) VALUES (1, 30, 3, 1, 1.5), (1, 30, 3, 2, 0.5)");   // cost template of line 3
            int vorher = 0, nachher = -1;
            // Answer 6 is set before the job, so the question is answered with it.
            Program.Answer = 6;   // the DBO question
            Job<dlgFiFalscheSteuerBeimSkonto>(a => a.pbFalscheSteuerBeimSkonto, d =>
            {
                Program.Pump();
                var t = d.ctBuchungsListe;
                vorher = t.RowCount;
                // Row 0, the only listed voucher, is chosen before Ok.
                Program.Klicken(t, 0);
                d.pbOk.PerformClick();
                nachher = t.RowCount;
            });
            Assert.Equal(1, vorher);
            Assert.Equal(0, nachher);   // refilled: the voucher is right now
            Assert.Equal("SK3:1.68/0.32 ST4:0.32 SK5:2.52/0.48 ST6:0.48", Db.Scalar("SELECT string_agg(c_kennung || i_zeilen_refid || ':' || round(dec_betrag, 2) "
                + "|| CASE WHEN c_kennung = 'SK' THEN '/' || round(dec_steuerbetrag, 2) ELSE '' END, ' ' ORDER BY i_zeilen_refid) FROM fibu_belegzeile WHERE i_zeilen_refid > 2"));
            Assert.Equal("1.26 0.42", Db.Scalar("SELECT string_agg(round(dec_betrag, 2)::text, ' ' ORDER BY si_lfd_nr) FROM kr_beleg"));   // 1.68 in the template's 3:1
            Assert.Equal("1.68/0.32 2.52/0.48", Db.Scalar("SELECT string_agg(round(dec_nettobetrag, 2) || '/' || round(dec_steuerbetrag, 2), ' ' ORDER BY i_op_refid) FROM op_vorgang_kred"));
        }

        [Fact]
        public void FalscheSteuerBeimSkontoRefusesRedAndUnselectedRowsAndNeedsTheDboAnswer()
        {
            Db.Reset();
            Bz(31, 1, "KE", 70000, "S", 100); Bz(31, 2, "KO", 1200, "H", 95);
            // Voucher 32 has an ST line after each SK line, unlike voucher 31.
            Sk(31, 3, 3400, 2m); Bz(31, 4, "KO", 1201, "H", 0); Sk(31, 5, 3401, 3m); Bz(31, 6, "ST", 1576, "H", 0);   // line 3's tax line can't be added
            Bz(32, 1, "KE", 70000, "S", 100); Sk(32, 2, 3400, 2m); Bz(32, 3, "ST", 1576, "H", 0); Sk(32, 4, 3401, 3m); Bz(32, 5, "ST", 1576, "H", 0);
            // One discount record for each voucher, both with a net of 2, so the assert at the end
            // shows which voucher was corrected.
            SkontoVorgang(1, 31, 3400, 2m); SkontoVorgang(2, 32, 3400, 2m);
            Db.Exec("INSERT INTO fibu_belegkopf (i_firm_refid, i_beleg_refid, si_jahr, si_rel_periode, c_urbelegid, c_waehrung, dec_fremdbetrag) VALUES (1, 31, 2024, 1, 'Z1', 'EUR', 100), (1, 32, 2024, 1, 'Z2', 'EUR', 100)");
            Program.Answer = 7;
            // With answer 7 no job dialog appears, so Öffne returns null.
            Assert.Null(Öffne(1218, "pbFalscheSteuerBeimSkonto"));
            bool rot = false;
            Program.Answer = 6;
            Job<dlgFiFalscheSteuerBeimSkonto>(a => a.pbFalscheSteuerBeimSkonto, d =>
            {
                Program.Pump();
                var t = d.ctBuchungsListe;
                // rot is true only when row 0 has flag 0x80 and row 1 lacks it.
                rot = t.GetRowFlags(0, 0x80) && !t.GetRowFlags(1, 0x80);
                // No row is selected yet; this Ok gives the first message of the expected list.
                d.pbOk.PerformClick();
                // Sets flag 2 on all rows, so this Ok sees both vouchers, including the red one.
                t.SetFlagsAnyRows(2, true, 0, 0);
                d.pbOk.PerformClick();   // the red voucher is left out, the other one corrected
                t.SetRowFlags(0, 2, true);
                d.pbOk.PerformClick();   // only the red one: nothing corrected
            });
            Assert.True(rot);
            string rotText = "Rot markierte Buchungen können nicht automatisch korrigiert werden.";
            Assert.Equal(new[] { "Bitte wählen Sie zuerst zu korrigierende Buchungen aus.", rotText, rotText,
                "Es wurden keine Belege angepasst. Eine Protokolldatei wurde trotzdem angelegt." }, Program.Messages.Skip(1));
            // Only voucher 32's record changed, from 2 to 1.68; voucher 31's record keeps 2.00.
            Assert.Equal("2.00 1.68", Db.Scalar("SELECT string_agg(round(dec_nettobetrag, 2)::text, ' ' ORDER BY i_op_refid) FROM op_vorgang_kred"));
        }

    }
}
