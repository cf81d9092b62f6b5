// Jobs of Kostenrechnung: 1211 Saldenabgleich, 1212 Buchungsabgleich, 1213 fehlende Kostenbuchungen,
// 1223/1214 fehlende Kostenbuchungen nach Kontoart, 1215 Abstimmung GuV-Konten.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Pelsaria.ProFI.Fibuabgl;
using Xunit;

namespace Abgleich.Tests
{
    /// <summary>
    /// Each test starts from Reset, or from a helper built on it, and then drives the main form
    /// through Program.Run. Dialog handlers are registered with Program.OnDialog before
    /// Program.Aktion opens the dialog, so they run once it shows. Results are then checked against
    /// table contents read back as strings and against Program.Messages.
    /// </summary>
    public class KoreTests
    {
        /// <summary>Firm 1 with cost accounting (si_mit_kore 257) and its settings (document numbers and texts kept).</summary>
        static void Reset()
        {
            Db.Reset();
            // The si_mit_kore value 257 is what the five cost-accounting actions check.
            // OnlyWithCostAccounting skips Reset and so runs without this update or the settings
            // row below.
            Db.Exec("UPDATE firm SET si_mit_kore = 257");
            // The last calculation date 2023-12-31 is what makes the range 12/2023 to 01/2024 in
            // FehlendeKostenbuchungen_PeriodsAskBeforeClosedRange reach into the closed
            // calculation. si_mit_beleg 1 keeps the document-number box usable, and
            // Buchungsabgleich_NumbersLockedWhenNotKept switches it to 0.
            Db.Exec("INSERT INTO kr_einstellung (i_firmid, d_letzte_kalk, si_kategorie, si_mit_beleg, si_mit_text, si_periode13) VALUES (1, DATE '2023-12-31', 0, 1, 1, 0)");
        }

        /// <summary>
        /// Writes one cost posting for voucher v, line z, with si_lfd_nr 1 and dec_menge 0. The
        /// period is written to both si_periode and si_rel_periode. Without arguments it posts 10
        /// on cost type 4000 with no cost centre in 2024/1.
        /// </summary>
        static void KrBeleg(int v, int z, string urbeleg, string text, string kost = null, int koart = 4000, decimal betrag = 10, int jahr = 2024, int periode = 1)
            => Db.Exec("INSERT INTO kr_beleg (i_firmid, i_beleg_refid, si_zeilen_refid, si_lfd_nr, i_koartid, si_bewegart, si_jahr, si_periode, si_rel_periode, "
                + "c_urbelegid, c_buchtext, c_kostid, dec_betrag, dec_menge) VALUES (1, @p0, @p1, 1, @p2, 1, @p3, @p4, @p4, @p5, @p6, @p7, @p8, 0)",
                v, z, koart, jahr, periode, urbeleg, text, kost, betrag);

        /// <summary>
        /// Returns column col for every line of voucher v, ordered by line number and joined by
        /// commas, with NULL shown as '-'. For example, a first line 'RE-7' and a NULL second line
        /// give "RE-7,-".
        /// </summary>
        static string Kr(string col, int v) => (string)Db.Scalar("SELECT string_agg(COALESCE(" + col + ", '-'), ',' ORDER BY si_zeilen_refid) FROM kr_beleg WHERE i_beleg_refid = @p0", v);

        // A firm without cost accounting: the five buttons are disabled and the actions refused without opening a dialog
        [Fact]
        public void OnlyWithCostAccounting()
        {
            // Only Db.Reset is called, not Reset, so the firm keeps no si_mit_kore setting and has
            // no kr_einstellung row.
            Db.Reset();
            var offen = new List<string>();
            string aktiv = null;
            // On every idle pass, each visible modal form is recorded by name and closed. A dialog
            // opened despite the refusal therefore cannot stall the run and would appear in offen.
            EventHandler idle = (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList()) { offen.Add(f.Name); f.Close(); }
            };
            // The handler is static application state, so the finally block below must remove it
            // or it would keep closing dialogs in later tests.
            Application.Idle += idle;
            try
            {
                Program.Run(m =>
                {
                    // The five ribbon buttons are private instance fields of mdiMain, so they are
                    // read by reflection. Their Enabled values are joined in this order.
                    aktiv = string.Join(",", new[] { "rbKoreSaldenabgleich", "rbKoreBuchungsabgleich", "rbFehlendeKostenbuchung", "rbFehlendeKostenbuchungenKontoart", "rbAbstimmungGuvKonten" }
                        .Select(n => ((C1.Win.C1Ribbon.RibbonButton)typeof(Pelsaria.ProFI.Fibuabgl.Forms.mdiMain).GetField(n, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(m)).Enabled));
                    // The ids run in a different order from the buttons. The expected messages at
                    // the end follow this id order, with GuV (1215) before nach Kontoart (1223),
                    // so changing one order means changing the other.
                    foreach (int id in new[] { 1211, 1212, 1213, 1215, 1223 }) Program.Aktion(m, id);
                });
            }
            finally { Application.Idle -= idle; }
            Assert.Equal("False,False,False,False,False", aktiv);
            Assert.Empty(offen);
            // Assert.Equal compares whole sequences, so Program.Messages must hold exactly these
            // five refusals in this order and nothing else.
            Assert.Equal(new[] { "Saldenabgleich", "Buchungsabgleich", "fehlende Kostenbuchungen", "Abstimmung GuV-Konten", "fehlende Kostenbuchungen nach Kontoart" }
                .Select(n => "Sie haben kein Recht, " + n + " aufzurufen."), Program.Messages);
        }

        /// <summary>Runs 1211 for the booking parameter at index nParam and the years von..bis.</summary>
        static void Saldenabgleich(int nParam, string von, string bis)
        {
            // Program.Answer is set to 1 before the run. The other runs in this class use 6, or 7
            // then 6.
            Program.Answer = 1;
            Program.Run(m =>
            {
                // The handler must be registered before Aktion, because Aktion is what shows
                // dlgKoreAbgleich.
                Program.OnDialog<dlgKoreAbgleich>(d =>
                {
                    // Index 1 selects the second parameter; the success message at the end names
                    // it 'Region'.
                    d.cmbBuchParam.SelectedIndex = nParam; d.cmbJahrVon.Text = von; d.cmbJahrBis.Text = bis;
                    d.pbOk.PerformClick();
                });
                Program.Aktion(m, 1211);
            });
        }

        /// <summary>
        /// Lists every kr_parsaldo row as "param key cost-type year/period amount", ordered by
        /// parameter, year, period and key. This lets a single string show both the rebuilt and the
        /// untouched balances.
        /// </summary>
        static string Salden() => (string)Db.Scalar("SELECT string_agg(si_param || ' ' || c_param_refid || ' ' || i_koartid || ' ' || si_jahr || '/' || si_periode || ' ' || dec_betrag, ', ' "
            + "ORDER BY si_param, si_jahr, si_periode, c_param_refid) FROM kr_parsaldo");

        static void SaldenReset()
        {
            Reset();
            // Parameter 1 is Projekt and parameter 2 is Region. The postings carry their keys in
            // c_kotr1 and c_kotr2.
            Db.Exec("INSERT INTO kr_buchparam VALUES (1, 1, 'Projekt', 'c_projekt', 'kr_projekt', NULL), (1, 2, 'Region', 'c_region', 'kr_region', NULL)");
            // Postings: voucher 1 posts 10 in 2023/1, voucher 2 posts 5 and 7 in 2024/1, voucher 3
            // posts 3 in 2024/2, and voucher 4 posts 100 in 2024/1.
            KrBeleg(1, 1, "x", "x", betrag: 10, jahr: 2023); KrBeleg(2, 1, "x", "x", betrag: 5); KrBeleg(2, 2, "x", "x", betrag: 7);
            KrBeleg(3, 1, "x", "x", betrag: 3, periode: 2); KrBeleg(4, 1, "x", "x", betrag: 100);
            Db.Exec("UPDATE kr_beleg SET c_kotr2 = CASE WHEN i_beleg_refid = 4 THEN NULL WHEN si_zeilen_refid = 2 THEN 'Süd' ELSE 'Nord' END, c_kotr1 = 'P1'");
            // These balances are deliberately stale: project P1 in 2024/1, Nord in 2023/1, and a
            // key 'alt' in 2024/5 that no posting carries.
            Db.Exec("INSERT INTO kr_parsaldo (i_firmid, si_param, c_param_refid, i_koartid, si_jahr, si_periode, dec_betrag) "
                + "VALUES (1, 1, 'P1', 4000, 2024, 1, 1), (1, 2, 'Nord', 4000, 2023, 1, 2), (1, 2, 'alt', 4000, 2024, 5, 9)");
        }

        // 1211: the period balances of the parameter picked rebuilt from the cost postings of the years picked
        [Fact]
        public void Saldenabgleich_RebuildsPeriodBalances()
        {
            SaldenReset();
            Saldenabgleich(1, "2024", "2024");
            Assert.Equal("1 P1 4000 2024/1 1.00, 2 Nord 4000 2023/1 2.00, 2 Nord 4000 2024/1 5.00, 2 Süd 4000 2024/1 7.00, 2 Nord 4000 2024/2 3.00", Salden());
            Assert.Contains("Die Periodensalden für den Buchungsparameter 'Region' wurden für die Geschäftsjahre 2024 bis 2024 abgeglichen.", Program.Messages);
        }

        // 1211: years in the wrong order are refused, nothing changes
        [Fact]
        public void Saldenabgleich_RefusesYearsReversed()
        {
            SaldenReset();
            // A snapshot of all balances is taken before the run, so any change at all shows up as
            // a mismatch.
            string before = Salden();
            Saldenabgleich(1, "2024", "2023");
            Assert.Equal(before, Salden());
            Assert.Contains("Das Geschäftsjahr bis liegt vor dem Geschäftsjahr von.", Program.Messages);
        }

        // 1212: the empty document numbers and texts of the cost postings filled from the voucher header
        [Fact]
        public void Buchungsabgleich_FillsNumberAndText()
        {
            Reset();
            Db.Exec("INSERT INTO fibu_belegkopf (i_firm_refid, i_beleg_refid, c_urbelegid, c_buchtext) VALUES (1, 7, 'RE-7', 'Miete'), (1, 8, 'RE-8', 'Strom')");
            KrBeleg(7, 1, null, null); KrBeleg(7, 2, "alt", null); KrBeleg(8, 1, null, "eigen");
            Program.Answer = 6;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAbgleichKoreBeleg>(d =>
                {
                    // Both boxes are ticked, each followed by SendMessage(8198, 0, 0) on the same
                    // box, before OK is pressed.
                    d.cbUrbelegID.Checked = true; d.cbUrbelegID.SendMessage(8198, 0, 0);
                    d.cbBuchtext.Checked = true; d.cbBuchtext.SendMessage(8198, 0, 0);
                    d.pbOk.PerformClick();
                });
                Program.Aktion(m, 1212);
            });
            // Only empty values are filled from the header: 'alt' survives, while the empty number
            // becomes RE-7 and both empty texts become Miete. Voucher 8 keeps its text 'eigen' and
            // gains only RE-8.
            Assert.Equal("RE-7,alt", Kr("c_urbelegid", 7));
            Assert.Equal("Miete,Miete", Kr("c_buchtext", 7));
            Assert.Equal("RE-8", Kr("c_urbelegid", 8));
            Assert.Equal("eigen", Kr("c_buchtext", 8));
            Assert.Contains("Der Abgleich der Kostenbuchungen wurde durchgeführt.", Program.Messages);
        }

        // 1212 without document numbers in cost accounting: their box is locked, the texts alone are filled
        [Fact]
        public void Buchungsabgleich_NumbersLockedWhenNotKept()
        {
            Reset();
            Db.Exec("UPDATE kr_einstellung SET si_mit_beleg = 0");
            Db.Exec("INSERT INTO fibu_belegkopf (i_firm_refid, i_beleg_refid, c_urbelegid, c_buchtext) VALUES (1, 7, 'RE-7', 'Miete')");
            KrBeleg(7, 1, null, null);
            bool gesperrt = false;
            Program.Answer = 6;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAbgleichKoreBeleg>(d =>
                {
                    // The state is read as the dialog opens, before any box is ticked. At that
                    // point both the number box and OK must be disabled.
                    gesperrt = !d.cbUrbelegID.Enabled && !d.pbOk.Enabled;
                    d.cbBuchtext.Checked = true; d.cbBuchtext.SendMessage(8198, 0, 0);
                    d.pbOk.PerformClick();
                });
                Program.Aktion(m, 1212);
            });
            Assert.True(gesperrt);
            // The number stays NULL, which Kr shows as '-', while the text is filled.
            Assert.Equal("-", Kr("c_urbelegid", 7));
            Assert.Equal("Miete", Kr("c_buchtext", 7));
        }

        /// <summary>Runs 1212 with the truncated cost centre '1234567890' posted (centre and parameter 1, whose master table is
        /// kr_kostenstelle too) and presses "KoSt/KoTr ergänzen"; returns whether the button was shown.</summary>
        static bool ParamUpdate()
        {
            // The master table holds the full key '1234567890AB', of which the posted '1234567890'
            // is a prefix, and the key '99', which is already complete.
            Db.Exec("INSERT INTO kr_kostenstelle VALUES (1, '1234567890AB'), (1, '99')");
            Db.Exec("INSERT INTO kr_buchparam VALUES (1, 1, 'Projekt', 'c_kost_refid', 'kr_kostenstelle', 'i_firmid')");
            KrBeleg(7, 1, "x", "x", "1234567890"); KrBeleg(7, 2, "x", "x", "99");
            // Copies the cost centre into c_kotr1, so parameter 1's column holds the same
            // truncated key and is completed as well.
            Db.Exec("UPDATE kr_beleg SET c_kotr1 = c_kostid");
            bool shown = false;
            Program.Answer = 6;
            Program.Run(m =>
            {
                // Visibility is read before the click, so the result reports whether the button
                // was offered, not what the click did.
                Program.OnDialog<dlgAbgleichKoreBeleg>(d => { shown = d.pbParamUpdate.Visible; d.pbParamUpdate.PerformClick(); });
                Program.Aktion(m, 1212);
            });
            return shown;
        }

        // 1212 pbParamUpdate: the truncated keys replaced by the full ones of the master tables, the counts reported
        [Fact]
        public void Buchungsabgleich_ParamUpdateCompletesKeys()
        {
            Reset();
            Assert.True(ParamUpdate());
            // Both the cost centre and the parameter column become '1234567890AB'. '99' stays as
            // it is, so the message counts one changed cost centre.
            Assert.Equal("1234567890AB,99", Kr("c_kostid", 7));
            Assert.Equal("1234567890AB,99", Kr("c_kotr1", 7));
            Assert.Contains("Es wurde(n) 1 Kostenstelle(n) verändert.", Program.Messages);
        }

        // 1212 pbParamUpdate: refused while another user works on the firm
        [Fact]
        public void Buchungsabgleich_ParamUpdateOnlySingleUser()
        {
            Reset();
            // A second session on firm 1 is registered here. The button is still shown, but the
            // keys stay truncated.
            Db.Exec("INSERT INTO fibu_benutzer (c_name, c_programm, si_modul, i_firm_refid) VALUES ('anna', 'Fibu', 21, 1)");
            Assert.True(ParamUpdate());
            Assert.Equal("1234567890,99", Kr("c_kostid", 7));
            Assert.Contains(Program.Messages, t => t.StartsWith("An dem Mandanten 1 sind weitere Benutzer angemeldet."));
        }

        /// <summary>Cost account 4000 (cost type 4400) and bank 1200; vouchers 10 (4000 S 100, 4000 H 30, 1200 H 70), 11 (4000 with its
        /// cost posting), 12 (4000 in February).</summary>
        static void Buchungen()
        {
            // Account 4000 maps to cost type 4400 through i_koartnr. The bank account 1200 has
            // neither a kennung nor a cost type.
            Db.Exec("INSERT INTO fibu_konto (i_firm_refid, i_konto, i_kennung, i_koartnr, si_klasse, c_kontoart, c_name) VALUES "
                + "(1, 4000, 7, 4400, 4, 'KO', 'Gebühren'), (1, 1200, 0, 0, 1, 'KO', 'Bank')");
            // Three headers, all with category K1: vouchers 10 and 11 in January and voucher 12 in
            // February.
            foreach (var (v, tag) in new[] { (10, "2024-01-10"), (11, "2024-01-11"), (12, "2024-02-05") })
                Db.Exec("INSERT INTO fibu_belegkopf (i_firm_refid, i_beleg_refid, c_urbelegid, c_kategorie, d_beleg) VALUES (1, @p0, @p1, 'K1', @p2::date)", v, "RE-" + v, tag);
            // Each line is a debit (S) or credit (H) with its amount. Voucher 10 debits 100 and
            // credits 30 on 4000; vouchers 11 and 12 each post one 4000 line against the bank.
            foreach (var (v, z, kto, sh, betrag) in new[] { (10, 1, 4000, "S", 100m), (10, 2, 4000, "H", 30m), (10, 3, 1200, "H", 70m),
                (11, 1, 4000, "S", 50m), (11, 2, 1200, "H", 50m), (12, 1, 4000, "S", 20m), (12, 2, 1200, "H", 20m) })
                Db.Exec("INSERT INTO fibu_belegzeile (i_firm_refid, i_beleg_refid, i_zeilen_refid, i_buchungskreis, i_konto, i_gegenkonto, si_jahr, si_periode, "
                    + "si_rel_periode, c_kennung, c_sollhabenkz, c_urbelegid, c_buchtext, d_beleg, dec_betrag, eur_betrag) SELECT 1, @p0, @p1, 0, @p2, 1200, 2024, "
                    + "EXTRACT(MONTH FROM d_beleg), EXTRACT(MONTH FROM d_beleg), 'KO', @p3, c_urbelegid, 'Text ' || @p0, d_beleg, @p4, @p4 FROM fibu_belegkopf WHERE i_beleg_refid = @p0",
                    v, z, kto, sh, betrag);
            // Voucher 11's cost line already has its cost posting, so only voucher 10's two 4000
            // lines lack one in January.
            KrBeleg(11, 1, "RE-11", "x", "K100", 4400, 50);
        }

        // 1213: the lines on cost accounts without cost postings found for the date range and posted through frmKBuchen
        [Fact]
        public void FehlendeKostenbuchungen_FindsAndPosts()
        {
            Reset();
            Buchungen();
            string[] erste = null;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAbgleichKoreBuchen>(d =>
                {
                    d.dfdKoreBuchungVon.DateTime = new DateTime(2024, 1, 1); d.dfdKoreBuchungBis.DateTime = new DateTime(2024, 1, 31);
                    d.dfnKontoVon.Number = 4000; d.dfnKontoBis.Number = 4999;
                    d.pbFehlendeKoBusSuchen.PerformClick();
                    // The first hit is 10/1. The grid then holds 3 rows, as many lines as voucher
                    // 10 has.
                    erste = new[] { d.dfnFehlerhafteBuchungen.Text, d.dfnBelegRefID.Text, d.dfnZeilenRefID.Text, d.dfsUrbelegID.Text, d.dfnKoArtNr.Text, d.dfsKategorie.Text,
                        d.ctBuchung.Rows.Count.ToString() };
                    // Moves to the next hit, 10/2, before frmKBuchen is opened, so it is that
                    // credit line that gets posted.
                    d.pbNachfolgende.PerformClick();
                    d.pbBuchungNacherfassen.PerformClick();
                    var k = Application.OpenForms.OfType<Pelsaria.ProFI.General.frmKBuchen>().Single();
                    k.dfsKostID.Text = "K100";
                    k.pbBuchen.PerformClick();
                });
                Program.Aktion(m, 1213);
            });
            Assert.Equal(new[] { "2 fehlende Kostenbuchung(en) gefunden", "10", "1", "RE-10", "4400", "K1", "3" }, erste);
            Assert.Equal("RE-10 4400 K100 -30.00 2024/1", KrZeile(10, 2));
            Assert.Equal(2L, Db.Scalar("SELECT COUNT(*) FROM kr_beleg"));
        }

        // 1213 counts only lines of a leading company code with an amount
        [Fact]
        public void FehlendeKostenbuchungen_OnlyLeadingCodesWithAmount()
        {
            Reset();
            Buchungen();
            // Company code 0 is marked leading and code 2 is not.
            Db.Exec("INSERT INTO fibu_buchungskreis (i_firm_refid, i_buchungskreis, c_name, si_fuehrend) VALUES (1, 0, 'Haupt', 1), (1, 2, 'Neben', 0)");
            Db.Exec("UPDATE fibu_belegzeile SET i_buchungskreis = 2 WHERE i_beleg_refid = 10 AND i_zeilen_refid = 2");
            Db.Exec("UPDATE fibu_belegzeile SET dec_betrag = 0, eur_betrag = 0 WHERE i_beleg_refid = 10 AND i_zeilen_refid = 1");
            // Only the line's date moves into January; its period stays 2. The hit 12/1 therefore
            // shows that the date range is matched on the line date.
            Db.Exec("UPDATE fibu_belegzeile SET d_beleg = DATE '2024-01-20' WHERE i_beleg_refid = 12");
            string gefunden = null;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAbgleichKoreBuchen>(d =>
                {
                    d.dfdKoreBuchungVon.DateTime = new DateTime(2024, 1, 1); d.dfdKoreBuchungBis.DateTime = new DateTime(2024, 1, 31);
                    // No account range is set here, and still only 12/1 is found.
                    d.pbFehlendeKoBusSuchen.PerformClick();
                    gefunden = d.dfnFehlerhafteBuchungen.Text + " " + d.dfnBelegRefID.Text + "/" + d.dfnZeilenRefID.Text;
                });
                Program.Aktion(m, 1213);
            });
            Assert.Equal("1 fehlende Kostenbuchung(en) gefunden 12/1", gefunden);
        }

        // 1213 with fixed periods: a range reaching into the closed cost calculation is searched only after a Yes
        [Fact]
        public void FehlendeKostenbuchungen_PeriodsAskBeforeClosedRange()
        {
            Reset();
            Buchungen();
            // With fixed periods set, the dialog offers the period combos cmbPeriodeVon and
            // cmbPeriodeBis, which are searched for by name below.
            Db.Exec("UPDATE fibu_firmenwerte SET si_perioden_bestimmt = 1");
            var gefunden = new List<string>();
            Program.Run(m =>
            {
                Program.OnDialog<dlgAbgleichKoreBuchen>(d =>
                {
                    foreach (var (name, periode) in new[] { ("cmbPeriodeVon", "12/2023"), ("cmbPeriodeBis", "01/2024") })
                    {
                        // The combos are found by a recursive Controls.Find and set to the exact
                        // item text.
                        var c = (ComboBox)d.Controls.Find(name, true)[0];
                        c.SelectedIndex = c.FindStringExact(periode);
                    }
                    // The same search runs twice. With answer 7 the count field stays empty; with
                    // answer 6 it finds voucher 10's two lines.
                    foreach (int antwort in new[] { 7, 6 })
                    {
                        Program.Answer = antwort;
                        d.pbFehlendeKoBusSuchen.PerformClick();
                        gefunden.Add(d.dfnFehlerhafteBuchungen.Text);
                    }
                });
                Program.Aktion(m, 1213);
            });
            Assert.Equal(new[] { "", "2 fehlende Kostenbuchung(en) gefunden" }, gefunden);
            Assert.Contains(Program.Messages, t => t.StartsWith("Sie haben einen Zeitraum zur Überprüfung ausgewählt, der in der Kostenrechnung bereits"));
        }

        /// <summary>Voucher v of customer 10000 (DE line on side de) with a line of kind kz on account kto (S, betrag); its open item carries cost centre K200.</summary>
        static void KundenBeleg(int v, string kz, int kto, decimal betrag, string de = "H")
        {
            // The header gets category K2 and the document number "AR-" followed by v.
            Db.Exec("INSERT INTO fibu_belegkopf (i_firm_refid, i_beleg_refid, c_urbelegid, c_kategorie) VALUES (1, @p0, @p1, 'K2')", v, "AR-" + v);
            foreach (var (z, k, konto, sh, b) in new[] { (1, "DE", 10000, de, betrag), (2, kz, kto, "S", betrag) })
                Db.Exec("INSERT INTO fibu_belegzeile (i_firm_refid, i_beleg_refid, i_zeilen_refid, i_buchungskreis, i_konto, si_jahr, si_periode, si_rel_periode, "
                    + "c_kennung, c_sollhabenkz, c_urbelegid, c_buchtext, d_beleg, d_gebucht, dec_betrag, eur_betrag, dec_fremdbetrag, c_waehrung) "
                    + "VALUES (1, @p0, @p1, 0, @p2, 2024, 1, 1, @p3, @p4, @p5, 'Gebühr', DATE '2024-01-15', DATE '2024-01-16', @p6, @p6, 0, 'EUR')", v, z, konto, k, sh, "AR-" + v, b);
            // The open item takes voucher v's number as its id and carries cost centre K200, which
            // NachKontoart_ListsAndPostsFees expects on the posting.
            Db.Exec("INSERT INTO op_debitor (i_firm_refid, i_op_refid, i_personenkonto, c_kostid) VALUES (1, @p0, 10000, 'K200')", v);
            Db.Exec("INSERT INTO op_vorgang_deb (i_firm_refid, i_op_refid, i_beleg_refid, si_zeilen_refid, c_vorgang) VALUES (1, @p0, @p0, 1, 'P')", v);
        }

        /// <summary>Runs action id (1223 or 1214) for the kind button rb in January 2024; the account list, the heading and the table lines
        /// (voucher/line debit an credit amount); the first line is then selected and posted.</summary>
        static string[] NachKontoart(int id, Func<dlgAbgleichKoreNachKontoart, RadioButton> rb)
        {
            string[] r = null;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAbgleichKoreNachKontoart>(d =>
                {
                    // The chosen radio button is checked and then sent message 8198. For that call
                    // it is cast to SalRadioButton.
                    rb(d).Checked = true; ((Pelsaria.PPJ.Runtime.Windows.SalRadioButton)rb(d)).SendMessage(8198, 0, 0);
                    d.dfdKoreBuchungVon.DateTime = new DateTime(2024, 1, 1); d.dfdKoreBuchungBis.DateTime = new DateTime(2024, 1, 31);
                    d.pbBuchungenSuchen.PerformClick();
                    // The snapshot is taken before anything is posted. r therefore shows the list
                    // as found, while the posting from the first row happens afterwards.
                    var t = d.ctBuchungen;
                    r = new[] { string.Join(",", d.cmbKontoVon.Items.Cast<object>()), d.Controls.Find("groupBox2", true)[0].Text, d.dfnAnzahlFehlenderKostenbuchungen.Text + ": "
                        + string.Join("; ", Enumerable.Range(0, t.Rows.Count).Select(z =>
                        {
                            // The column objects read the current context row, so the row must be
                            // set before each read.
                            t.SetContextRow(z);
                            return t.cnBelegRefID.Text + "/" + t.cnZeilenRefID.Text + " " + t.cnSollKonto.Text + " an " + t.cnHabenKonto.Text + " " + t.cnEuroBetrag.Number.ToString(2);
                        })) };
                    // Selects row 0, the only row in every call here, and posts it through
                    // pbKostenbuchungErfassen.
                    Program.Klicken(t, 0);
                    d.pbKostenbuchungErfassen.PerformClick();
                });
                Program.Aktion(m, id);
            });
            return r;
        }

        static void NachKontoartReset()
        {
            Reset();
            Buchungen();
            // Accounts 4960 and 4970 share kennung 4096 and serve as the two discount accounts
            // that produce "<alle>" in the 1214 test.
            Db.Exec("INSERT INTO fibu_konto (i_firm_refid, i_konto, i_kennung, i_koartnr, c_kontoart) VALUES (1, 4960, 4096, 4960, 'KO'), (1, 4970, 4096, 4970, 'KO')");
            // Fee lines on 4000 come from vouchers 20 (5), 21 (7) and 23 (2); voucher 23 has its
            // customer line on the debit side. Voucher 22 posts 3 on the discount account 4960.
            KundenBeleg(20, "KO", 4000, 5); KundenBeleg(21, "KO", 4000, 7); KundenBeleg(22, "SK", 4960, 3); KundenBeleg(23, "KO", 4000, 2, "S");
            Db.Exec("INSERT INTO fibu_konto (i_firm_refid, i_konto, i_kennung, i_koartnr, c_kontoart) VALUES (1, 4840, 65536, 4840, 'KO')");
            // Voucher 24 posts 4 on account 4840 (kennung 65536), with its customer line on the
            // debit side.
            KundenBeleg(24, "WG", 4840, 4, "S");
            // Gives voucher 21's fee line a cost posting, so of the fee lines only 20/2 is missing
            // one.
            KrBeleg(21, 2, "AR-21", "x", "K100", 4400, 7);
        }

        /// <summary>
        /// Formats one cost posting as "number cost-type centre amount year/period", with the
        /// amount rounded to 2 places.
        /// </summary>
        static string KrZeile(int v, int z) => (string)Db.Scalar("SELECT c_urbelegid || ' ' || i_koartid || ' ' || c_kostid || ' ' || round(dec_betrag, 2) || ' ' || si_jahr || '/' || si_periode "
            + "FROM kr_beleg WHERE i_beleg_refid = @p0 AND si_zeilen_refid = @p1", v, z);

        // 1223: the fee lines without cost postings listed (account on the debit side) and the selected one posted; the same when
        // the firm keeps its personal accounts in firm 2 (the G/L accounts and cost types stay firm 1's)
        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void NachKontoart_ListsAndPostsFees(int personenFirma)
        {
            NachKontoartReset();
            // Moves the firm's personal accounts to firm personenFirma. With 2, customer data is
            // read there while the G/L accounts and cost types stay with firm 1.
            Db.Exec("UPDATE firm SET i_personen_refid = @p0", personenFirma);
            // Only 20/2 is listed: 21 has a cost posting, 22 is a discount line and 23's customer
            // line is on the debit side. The account list holds only 4000, so there is no
            // "<alle>".
            Assert.Equal(new[] { "4000", "Kontoart: Spesen und Gebühren", "1: 20/2 4000 an 10000 5.00" }, NachKontoart(1223, d => d.rbSpesenUndGebühren));
            // The cost type 4400 comes from account 4000 and the cost centre K200 from the open
            // item.
            Assert.Equal("AR-20 4400 K200 5.00 2024/1", KrZeile(20, 2));
        }

        // 1214 opens the same dialog; with two accounts of the kind the list starts with "<alle>"; the discount line is posted
        [Fact]
        public void NachKontoart_SkontoThroughAction1214()
        {
            NachKontoartReset();
            // Action 1214 opens the same dialog. Because two accounts share the kind, "<alle>"
            // leads the list, and 22/2 is the only hit.
            Assert.Equal(new[] { "<alle>,4960,4970", "Kontoart: Skontokonten", "1: 22/2 4960 an 10000 3.00" }, NachKontoart(1214, d => d.rbSkontokonten));
            Assert.Equal("AR-22 4960 K200 3.00 2024/1", KrZeile(22, 2));
        }

        /// <summary>The lines of the GuV table (account, its sum, cost type, its sum, difference; hidden lines left out), then the sums line.</summary>
        static string GuVZeilen(dlgAbstimmungGuV d)
        {
            // zeile sets the context row and then reads the columns. The same function also reads
            // the sums line, at the fixed index -2147423630, after the visible rows.
            var t = d.ctPeriodensalden;
            Func<int, string> zeile = r => { t.SetContextRow(r); return t.cnKonto.Text + " " + t.csKonto.Text + " " + t.cnKontoBetrag.Text + " | " + t.cnKoArt.Text + " " + t.cnKoArtBetrag.Text + " | " + t.cnDiff.Text; };
            // Rows for which QueryRowFlags(r, 8192) is true are skipped.
            return string.Join("; ", Enumerable.Range(0, t.Rows.Count).Where(r => (bool)t.SetContextRow(r) && !(bool)t.QueryRowFlags(r, 8192)).Select(zeile)) + " = " + zeile(-2147423630);
        }

        // 1215: the GuV accounts beside the primary cost types of the same number, with both sums for the year and the difference
        [Fact]
        public void AbstimmungGuV_ListsAccountsBesideCostTypes()
        {
            Reset();
            // Account 1200 is class 1 and never appears, unlike the class-4 accounts. 4050 and
            // 4500 have no cost type of the same number.
            Db.Exec("INSERT INTO fibu_konto (i_firm_refid, i_konto, c_kontoart, si_klasse, c_name) VALUES (1, 4000, 'KO', 4, 'Miete'), (1, 4200, 'KO', 4, 'Strom'), "
                + "(1, 4050, 'KO', 4, 'Pacht'), (1, 4500, 'KO', 4, 'Porto'), (1, 1200, 'KO', 1, 'Bank')");
            // 4300 is the only cost type whose third value is 1, and it never appears. 4100 and
            // 4600 have no matching account.
            Db.Exec("INSERT INTO kr_kostenart VALUES (1, 4000, 0, 'Miete'), (1, 4100, 0, 'Gas'), (1, 4200, 0, 'Strom'), (1, 4600, 0, 'Zinsen'), (1, 4300, 1, 'Umlage')");
            // The 2024 balances are: 4000 = 100 in period 1 + 50 in period 2 = 150, 4200 = 30 and
            // 4500 = 20. The 2023 row of 999 is left out of every sum.
            Db.Exec("INSERT INTO fibu_periodensaldo (i_firm_refid, i_konto, i_buchungskreis, si_jahr, dec_soll_1, dec_soll_2, dec_haben_2) VALUES "
                + "(1, 4000, 0, 2024, 100, 50, 0), (1, 4200, 0, 2024, 30, 0, 0), (1, 4500, 0, 2024, 20, 0, 0), (1, 4000, 0, 2023, 999, 0, 0)");
            // The euro columns are copied from the amounts, so both carry the same figures.
            Db.Exec("UPDATE fibu_periodensaldo SET eur_soll_1 = dec_soll_1, eur_soll_2 = dec_soll_2");
            // Cost totals for 2024: 4000 = 100 (period 1) + 40 (period 2) = 140, 4200 = 30, 4100 =
            // 5 and 4600 = 7. The 2023 posting of 1 is ignored.
            KrBeleg(1, 1, "x", "x", koart: 4000, betrag: 100); KrBeleg(2, 1, "x", "x", koart: 4000, betrag: 40, periode: 2); KrBeleg(3, 1, "x", "x", koart: 4200, betrag: 30);
            KrBeleg(4, 1, "x", "x", koart: 4100, betrag: 5); KrBeleg(5, 1, "x", "x", koart: 4600, betrag: 7); KrBeleg(6, 1, "x", "x", koart: 4000, betrag: 1, jahr: 2023);
            var r = new List<string>();
            Program.Run(m =>
            {
                Program.OnDialog<dlgAbstimmungGuV>(d =>
                {
                    d.pbOk.PerformClick();
                    r.Add(GuVZeilen(d));
                    // Ticking cbHide drops only the 4200 line, whose difference is 0.00. The 4050
                    // line stays, though it also shows 0.00, and dfnRowCount reports the 5
                    // remaining lines.
                    d.cbHide.Checked = true; d.cbHide.SendMessage(8198, 0, 0);
                    r.Add(d.dfnRowCount.Text + ": " + GuVZeilen(d));
                    // From index 2 and to index 1 give period 2 alone. cbHide stays ticked for
                    // this third run.
                    d.cmbPeriodeVon.SelectedIndex = 2; d.cmbPeriodeVon.SendMessage(8198, 0, 0); d.cmbPeriodeBis.SelectedIndex = 1;
                    d.pbOk.PerformClick();
                    r.Add(GuVZeilen(d));
                });
                Program.Aktion(m, 1215);
            });
            // Lines are ordered by account, and a line without an account sits at its cost type's
            // number: 0000/4100 comes between 4050 and 4200, and 0000/4600 comes last.
            const string z4000 = "4000 Miete 150.00 | 4000 140.00 | 10.00; 4050 Pacht  | 0000  | 0.00; 0000 <nicht vorhanden>  | 4100 5.00 | -5.00; ",
                rest = "4500 Porto 20.00 | 0000  | 20.00; 0000 <nicht vorhanden>  | 4600 7.00 | -7.00 =  Summen: ";
            // Sums: 150 + 30 + 20 = 200 against 140 + 30 + 5 + 7 = 182, a difference of 18.
            Assert.Equal(z4000 + "4200 Strom 30.00 | 4200 30.00 | 0.00; " + rest + "200.00 |  182.00 | 18.00", r[0]);
            // With 4200's 30 hidden on both sides, the sums become 170 against 152, and the
            // difference is still 18.
            Assert.Equal("5: " + z4000 + rest + "170.00 |  152.00 | 18.00", r[1]);   // equal lines hidden
            // In period 2, 4000 has a balance of 50 against a posting of 40, and these are the
            // only amounts in the sums.
            Assert.StartsWith("4000 Miete 50.00 | 4000 40.00 | 10.00; ", r[2]);   // period 2 alone
            Assert.EndsWith("Summen: 50.00 |  40.00 | 10.00", r[2]);
        }

        // 1213: closing frmKBuchen without booking posts nothing; an account range without such lines finds none
        [Fact]
        public void FehlendeKostenbuchungen_NothingPostedOrFound()
        {
            Reset();
            Buchungen();
            string keine = null;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAbgleichKoreBuchen>(d =>
                {
                    d.dfdKoreBuchungVon.DateTime = new DateTime(2024, 1, 1); d.dfdKoreBuchungBis.DateTime = new DateTime(2024, 1, 31);
                    d.pbFehlendeKoBusSuchen.PerformClick();
                    d.pbBuchungNacherfassen.PerformClick();
                    // pbEsc closes frmKBuchen without booking, so the hit 10/1 gets no cost
                    // posting.
                    Application.OpenForms.OfType<Pelsaria.ProFI.General.frmKBuchen>().Single().pbEsc.PerformClick();
                    // From account 5000 with no upper bound set lies above every cost account
                    // created, so the second search finds nothing.
                    d.dfnKontoVon.Number = 5000;
                    d.pbFehlendeKoBusSuchen.PerformClick();
                    keine = d.dfnFehlerhafteBuchungen.Text + "|" + d.pbBuchungNacherfassen.Enabled + "|" + d.ctBuchung.Rows.Count;
                });
                Program.Aktion(m, 1213);
            });
            // Only voucher 11's posting from Buchungen exists.
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM kr_beleg"));
            Assert.Equal("KEINE fehlenden Kostenbuchungen gefunden|False|0", keine);
        }

        // 1223: without a cost centre on the voucher's open item the posting stops with its reason
        [Fact]
        public void NachKontoart_StopsWithoutCostCentre()
        {
            NachKontoartReset();
            // Removes the cost centre from every open item, including voucher 20's.
            Db.Exec("UPDATE op_debitor SET c_kostid = NULL");
            NachKontoart(1223, d => d.rbSpesenUndGebühren);
            // The only row at voucher 20 or above is 21/2 from NachKontoartReset, so 20/2 was not
            // posted.
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM kr_beleg WHERE i_beleg_refid >= 20"));
            Assert.Contains("Für den Offenen Posten ist keine Kostenstelle hinterlegt.", Program.Messages);
        }

        // 1223 with a fiscal year from April: the cost posting gets the calendar month (period 1), as 1213 posts it, not the line's relative period 10
        [Fact]
        public void NachKontoart_PostsCalendarMonth()
        {
            NachKontoartReset();
            // The fiscal year 2023 now starts on 2023-04-01, which makes January 2024 its tenth
            // period.
            Db.Exec("UPDATE fibu_firmenwerte SET si_jahr = 2023, d_jahr = DATE '2023-04-01'");
            Db.Exec("UPDATE fibu_belegzeile SET si_jahr = 2023, si_rel_periode = 10");
            NachKontoart(1223, d => d.rbSpesenUndGebühren);
            // Year 2023 comes from the line, and period 1 is the calendar month of the date rather
            // than the relative period 10.
            Assert.Equal("AR-20 4400 K200 5.00 2023/1", KrZeile(20, 2));
        }

        // 1223 currency gains: the line is listed with the customer line on either side (fees and discounts only on the other side, voucher 23)
        [Fact]
        public void NachKontoart_CurrencyGainOnAnySide()
        {
            NachKontoartReset();
            // 24/2 is listed although its customer line is on the debit side, which excludes
            // voucher 23 from the fee list.
            Assert.Equal(new[] { "4840", "Kontoart: Währungsgewinnkonten", "1: 24/2 4840 an 10000 4.00" }, NachKontoart(1223, d => d.rbWährungsgewinnkonten));
        }
    }
}
