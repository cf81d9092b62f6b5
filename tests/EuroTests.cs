// Jobs of the Euro selection: fehlende Euro-Werte, 1224 Euro-Rundungsdifferenzen, 1225 Euro-Periodensalden, 1226 Euro in Personenkonten.
using System;
using System.Linq;
using System.Windows.Forms;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.Fibuabgl;
using Xunit;

namespace Abgleich.Tests
{
    public class EuroTests
    {
        /// <summary>A DEM firm (since 1997, fiscal year 2001, euro from 2002-01-01, rate 1.95583; exchange gain 2700, loss 2150) with DEM and FRF
        /// as EWS currencies.</summary>
        static void Reset()
        {
            Db.Reset(waehrung: "DEM");
            Db.Exec("UPDATE fibu_firmenwerte SET si_jahr = 2001, d_jahr = DATE '2001-01-01', d_ineuro = DATE '2002-01-01', d_letzter_abschluss = DATE '2000-12-31', "
                + "d_periode_von = DATE '2001-01-01', d_periode_bis = DATE '2001-01-31', i_kursgewinnkonto = 2700, i_kursverlustkonto = 2150");
            Db.Exec("UPDATE firm SET d_start = DATE '1997-01-01'");
            Db.Exec("INSERT INTO fibu_eurokurs VALUES ('DEM', 1.95583, 1, DATE '1999-01-01', NULL), ('FRF', 6.55957, 1, DATE '1999-01-01', NULL)");
            Db.Exec("INSERT INTO fibu_ewswaehrung (c_waehrung) VALUES ('DEM'), ('FRF')");
        }

        static void Konto(int konto, string art, string waehrung)
            => Db.Exec("INSERT INTO fibu_konto (i_firm_refid, i_konto, c_kontoart, c_waehrung) VALUES (1, @p0, @p1, @p2)", konto, art, waehrung);

        /// <summary>Voucher v (fiscal year of its date, period 3, type 1) with lines (kennung, S/H, konto, dec, eur); the first line carries 16 % tax of 16 DEM, no euro tax.</summary>
        static void Beleg(int v, string datum, params (string kz, string sh, int konto, decimal dec, decimal eur)[] zeilen)
        {
            int z = 1;
            foreach (var l in zeilen)
                Db.Exec("INSERT INTO fibu_belegzeile (i_firm_refid, i_beleg_refid, i_zeilen_refid, si_jahr, si_rel_periode, si_belegart, d_beleg, c_kennung, c_sollhabenkz, "
                    + "i_konto, dec_betrag, eur_betrag, dec_steuer, dec_steuerbetrag, eur_steuerbetrag) VALUES (1, @p0, @p1, EXTRACT(YEAR FROM @p2::date), 3, 1, @p2::date, @p3, @p4, @p5, @p6, @p7, @p8, @p8, 0)",
                    v, z, datum, l.kz, l.sh, l.konto, l.dec, l.eur, z++ == 1 ? 16m : 0m);
        }

        static decimal? Eur(int v, string kz) => (decimal?)Db.Scalar("SELECT SUM(eur_betrag) FROM fibu_belegzeile WHERE i_beleg_refid = @p0 AND c_kennung = @p1", v, kz);

        static string Zeilen(int v) => (string)Db.Scalar("SELECT string_agg(c_kennung || c_sollhabenkz || i_konto || ':' || dec_betrag || '/' || eur_betrag, ' ' "
            + "ORDER BY i_zeilen_refid) FROM fibu_belegzeile WHERE i_beleg_refid = @p0", v);

        static string Währung(int konto) => (string)Db.Scalar("SELECT c_waehrung FROM fibu_konto WHERE i_konto = @p0", konto);

        /// <summary>Opens the Euro selection (ribbon action 1222), clicks its button knopf and runs the action in the dialog it opens
        /// (from inside that dialog's modal loop), then closes it if the action left it open.</summary>
        static void Job<T>(string knopf, Action<T> action) where T : Form
            => Program.Run(m =>
            {
                Program.OnDialog<dlgAuswahlEuroAbgleich>(a =>
                {
                    EventHandler idle = null;
                    idle = (s, e) =>
                    {
                        var d = Application.OpenForms.OfType<T>().FirstOrDefault(x => x != a && x.Visible);
                        if (d == null) return;
                        Application.Idle -= idle;
                        try { action(d); } finally { if (!d.IsDisposed && d.Visible) d.Close(); }
                    };
                    Application.Idle += idle;
                    ((Button)a.Controls.Find(knopf, true)[0]).PerformClick();
                    Application.Idle -= idle;
                });
                Program.Aktion(m, 1222);
            });

        static void FehlendeEuroWerte(Action<dlgEuFehlendeEuroWerte> action) => Job("pbFehlendeEuroWerte", action);

        static void Kopf(int v, int jahr, decimal dec, decimal? eur)
            => Db.Exec("INSERT INTO fibu_belegkopf (i_firm_refid, i_beleg_refid, si_jahr, si_belegart, d_beleg, c_waehrung, dec_betrag, eur_betrag) "
                + "VALUES (1, @p0, @p1, 1, make_date(@p1, 3, 10), 'DEM', @p2, @p3)", v, jahr, dec, eur);

        static decimal? KopfEur(int v) => (decimal?)Db.Scalar("SELECT eur_betrag FROM fibu_belegkopf WHERE i_beleg_refid = @p0", v);

        // fehlende Euro-Werte: headers and lines of the chosen year without euro amounts get them at the fixed rate
        [Fact]
        public void FehlendeEuroWerte_FillsMissingEuroOfHeadersAndLinesOfTheYear()
        {
            Reset();
            Kopf(1, 2001, 195.58m, null); Kopf(2, 2001, 195.58m, 50); Kopf(3, 2000, 195.58m, null);
            Db.Exec("INSERT INTO fibu_belegzeile (i_firm_refid, i_beleg_refid, i_zeilen_refid, si_jahr, si_belegart, d_beleg, c_kennung, c_sollhabenkz, i_konto, "
                + "dec_betrag, dec_steuerbetrag) VALUES (1, 1, 1, 2001, 1, DATE '2001-03-10', 'SK', 'S', 4000, 195.58, 31.29)");
            Program.Answer = 6;
            FehlendeEuroWerte(d =>
            {
                d.lbAuswahl.SetSelected(1, true); d.lbAuswahl.SetSelected(2, true);
                d.cmbGeschäftsjahr.Text = "2001";
                d.pbOk.PerformClick();
            });
            Assert.Equal(new decimal?[] { 100m, 50m, null }, new[] { 1, 2, 3 }.Select(KopfEur));
            Assert.Equal("100.00/16.00", Db.Scalar("SELECT eur_betrag || '/' || eur_steuerbetrag FROM fibu_belegzeile"));
            Assert.Contains("Die Aktionen wurden erfolgreich ausgeführt.", Program.Messages);
        }

        // 1224 Teil 1: the euro tax line missing, its amount booked as rounding difference: the tax line gets it, the
        // ER line goes, the creditor's posting gets its euro amounts; vouchers after the date range stay
        [Fact]
        public void Rundungsdifferenzen_MovesMissingTaxFromTheErLineToTheTaxLine()
        {
            Reset();
            foreach (var (v, datum) in new[] { (1, "2001-03-10"), (2, "2001-06-01") })
            {
                Beleg(v, datum, ("SK", "S", 4000, 100, 51.13m), ("ST", "S", 1576, 16, 0), ("KE", "H", 70000, 116, 59.31m), ("ER", "S", 2400, 0, 8.18m));
                Db.Exec("INSERT INTO op_vorgang_kred (i_firm_refid, i_op_refid, c_vorgang, dt_datum, dec_nettobetrag, dec_steuerbetrag, eur_nettobetrag, eur_steuerbetrag) "
                    + "VALUES (1, @p0, 'P', @p1::timestamp, 100, 16, 0, 0)", v, datum);
            }
            Program.Answer = 6;
            Job<dlgEuEuroRundungsdifferenzen>("pbEuroRundungsdifferenzen", d =>
            {
                d.dfdDatumVon.DateTime = new DateTime(2001, 1, 1); d.dfdDatumBis.DateTime = new DateTime(2001, 4, 30);
                d.pbOk.PerformClick();
            });
            Assert.Equal((8.18m, null), (Eur(1, "ST"), Eur(1, "ER")));
            Assert.Equal((0m, 8.18m), (Eur(2, "ST"), Eur(2, "ER")));
            Assert.Equal("51.13/8.18 0/0", Db.Scalar("SELECT string_agg(eur_nettobetrag || '/' || eur_steuerbetrag, ' ' ORDER BY i_op_refid) FROM op_vorgang_kred"));
            Assert.Contains("Die Aktion wurde erfolgreich ausgeführt.", Program.Messages);
        }

        // 1225: the euro balances of the chosen pre-euro year from its lines, carried into the next year
        [Fact]
        public void Periodensalden_SetsEuroBalancesOfTheYearAndCarriesThemForward()
        {
            Reset();
            Konto(4000, "KO", "DEM"); Konto(10000, "DE", "DEM");
            foreach (var k in new[] { 4000, 10000 })
                Db.Exec("INSERT INTO fibu_periodensaldo (i_firm_refid, si_jahr, i_konto, i_buchungskreis, dec_soll_3) VALUES (1, 1998, @p0, 0, 195.58)", k);
            Beleg(1, "1998-03-10", ("SK", "S", 4000, 195.58m, 100), ("DE", "H", 10000, 195.58m, 100));
            string[] jahre = null;
            Program.Answer = 6;
            Job<dlgEuPeriodensalden>("pbPeriodensalden", d =>
            {
                jahre = d.lbAuswahl.Items.Cast<object>().Select(x => x.ToString()).ToArray();
                d.lbAuswahl.SetSelected(1, true);
                d.pbOk.PerformClick();
            });
            Assert.Equal(new[] { "1997", "1998" }, jahre);
            decimal E(string spalte, int jahr, int konto) => (decimal)Db.Scalar($"SELECT {spalte} FROM fibu_periodensaldo WHERE si_jahr = @p0 AND i_konto = @p1", jahr, konto);
            Assert.Equal((100m, 100m, 100m), (E("eur_soll_3", 1998, 4000), E("eur_abschluss", 1998, 4000), E("eur_eroeff", 1999, 4000)));
            Assert.Equal((100m, -100m), (E("eur_haben_3", 1998, 10000), E("eur_eroeff", 1999, 10000)));
            Assert.Contains("Die Euro-Periodensalden wurden erfolgreich bestimmt.", Program.Messages);
        }

        // 1226: debtors and creditors in the range whose currency is an EWS currency are switched to EUR
        [Fact]
        public void EuroInPeko_SwitchesEwsPersonalAccountsInRangeToEur()
        {
            Reset();
            Konto(10000, "DE", "DEM"); Konto(10001, "DE", "USD"); Konto(70000, "KE", "FRF"); Konto(90000, "KE", "DEM"); Konto(12000, "KO", "DEM");
            decimal deb = -1, kred = -1;
            Program.Answer = 6;
            Job<dlgEuEuroInPeko>("pbEURPeko", d =>
            {
                d.dfnKontoVon.Number = 10000; d.dfnKontoBis.Number = 80000;
                d.pbOk.PerformClick();
                deb = (decimal)d.dfnDebitorenUmgestellt.Number; kred = (decimal)d.dfnKreditorenUmgestellt.Number;
            });
            Assert.Equal(new[] { "EUR", "USD", "EUR", "DEM", "DEM" }, new[] { 10000, 10001, 70000, 90000, 12000 }.Select(Währung));
            Assert.Equal((1m, 1m), (deb, kred));
            Assert.Contains("Die Personenkonten wurden erfolgreich auf EUR umgestellt.", Program.Messages);
        }

        // every job refuses to run while another user works in the firm, before it asks anything
        [Theory]
        [InlineData("pbFehlendeEuroWerte")] [InlineData("pbEuroRundungsdifferenzen")] [InlineData("pbPeriodensalden")] [InlineData("pbEURPeko")]
        public void Jobs_RefuseWhileOtherUsersAreLoggedOn(string knopf)
        {
            Reset();
            Konto(10000, "DE", "DEM");
            Db.Exec("INSERT INTO fibu_benutzer (i_firm_refid, c_name, si_modul) VALUES (1, 'meier', 21)");
            Program.Answer = 6;
            Job<clsGlobalDialog>(knopf, d => { (d.Controls.Find("lbAuswahl", true).FirstOrDefault() as ListBox)?.SetSelected(1, true); d.pbOk.PerformClick(); });
            Assert.Equal(new[] { "Eine Aktion kann nur erfolgen, wenn im gleichen Mandanten keine anderen Benutzer angemeldet sind und außer dem Abgleich "
                + "kein anderes Modul geöffnet ist." }, Program.Messages);
            Assert.Equal("DEM", Währung(10000));
        }

        // without a chosen action or year the job asks for one and does nothing else
        [Theory]
        [InlineData("pbFehlendeEuroWerte", "Bitte wählen Sie eine Aktion aus.")] [InlineData("pbPeriodensalden", "Bitte wählen Sie ein Geschäftsjahr aus.")]
        public void Jobs_WithoutSelectionAskForOne(string knopf, string text)
        {
            Reset();
            Job<clsGlobalDialog>(knopf, d => d.pbOk.PerformClick());
            Assert.Equal(new[] { text }, Program.Messages);
        }

        // the selection's button for 1226 only for a firm in an EWS currency with a changeover date
        [Theory]
        [InlineData("DEM", "2002-01-01", true)] [InlineData("DEM", null, false)] [InlineData("USD", "2002-01-01", false)]
        public void EuroSelection_PekoButtonOnlyForEwsFirmWithChangeover(string währung, string inEuro, bool enabled)
        {
            Reset();
            Db.Exec("UPDATE fibu_firmenwerte SET c_waehrung = @p0, d_ineuro = CAST(@p1 AS date)", währung, inEuro);
            bool? b = null;
            Program.Run(m => { Program.OnDialog<dlgAuswahlEuroAbgleich>(a => b = a.pbEURPeko.Enabled); Program.Aktion(m, 1222); });
            Assert.Equal(enabled, b);
        }

        // 1224-1226 are also registered actions: message 16585 with the id opens the job's dialog
        [Theory]
        [InlineData(1224, "dlgEuEuroRundungsdifferenzen")] [InlineData(1225, "dlgEuPeriodensalden")] [InlineData(1226, "dlgEuEuroInPeko")]
        public void RegisteredActionsOpenTheirDialogs(int id, string dialog)
        {
            Reset();
            string name = null;
            Program.Run(m => { Program.OnDialog<clsGlobalDialog>(d => name = d.GetType().Name); Program.Aktion(m, id); });
            Assert.Equal(dialog, name);
        }

        // overwrite (17) asks first: yes overwrites an existing euro amount, no leaves everything; with the differences (3)
        // each line of an offsetting voucher (a debtor's two items against a creditor's two) takes its own item's amounts
        [Theory]
        [InlineData(6, 100)] [InlineData(7, 50)]
        public void FehlendeEuroWerte_OverwriteOnlyAfterItsQuestion(int antwort, decimal eur)
        {
            Reset();
            Kopf(2, 2001, 195.58m, 50);
            Beleg(4, "2001-03-15", ("DE", "H", 10000, 100, 50), ("DE", "H", 10000, 16, 50), ("KE", "S", 70000, 100, 50), ("KE", "S", 70000, 16, 50));
            foreach (var (tabelle, op, zeile, konto, dec, eurOp) in new[] { ("deb", 3, 1, 10000, 100, 51.13m), ("deb", 5, 2, 10000, 16, 8.18m), ("kred", 8, 3, 70000, 100, 51.13m), ("kred", 9, 4, 70000, 16, 8.18m) })
                Db.Exec($"INSERT INTO op_vorgang_{tabelle} (i_firm_refid, i_op_refid, i_beleg_refid, si_zeilen_refid, i_personenkonto, c_vorgang, dt_datum, dec_nettobetrag, eur_nettobetrag) "
                    + "VALUES (1, @p0, 4, @p1, @p2, 'e', now(), @p3, @p4)", op, zeile, konto, dec, eurOp);
            Program.Answer = antwort;
            FehlendeEuroWerte(d => { foreach (var i in new[] { 1, 3, 17 }) d.lbAuswahl.SetSelected(i, true); d.cmbGeschäftsjahr.Text = "2001"; d.pbOk.PerformClick(); });
            Assert.Equal(eur, KopfEur(2));
            Assert.Equal(antwort == 6 ? "DEH10000:100/51.13 DEH10000:16/8.18 KES70000:100/51.13 KES70000:16/8.18" : "DEH10000:100/50 DEH10000:16/50 KES70000:100/50 KES70000:16/50", Zeilen(4));
            Assert.StartsWith("Das Überschrieben der Eurowerte", Program.Messages[0]);
        }

        // a closed year: a warning and a question before the work goes on
        [Fact]
        public void FehlendeEuroWerte_ClosedYearOnlyAfterWarningAndQuestion()
        {
            Reset();
            Kopf(3, 2000, 195.58m, null);
            Program.Answer = 6;
            FehlendeEuroWerte(d => { d.lbAuswahl.SetSelected(1, true); d.cmbGeschäftsjahr.Text = "2000"; d.pbOk.PerformClick(); });
            Assert.Equal(100m, KopfEur(3));
            Assert.Equal(new[] { "Das gewählte Geschäftsjahr ist schon abgeschlossen.", "Möchten Sie dennoch die  Eurowerte ermitteln lassen?" }, Program.Messages.Skip(1).Take(2));
        }

        // open items in an EWS currency (6 debtors, 9 creditors; GRD, in the euro from 2001): euro from the foreign amount, the
        // difference in own currency booked on GRD's changeover day as exchange gain (debtor: receivable up) or loss (creditor: liability up)
        [Theory]
        [InlineData(6, "op_debitor", "2001-01-01 DES10000:0.04/0.02 WGH2700:0.04/0.02")]
        [InlineData(9, "op_kreditor", "2001-01-01 KEH10000:0.04/0.02 WVS2150:0.04/0.02")]
        public void FehlendeEuroWerte_EwsOpenItemsBookTheExchangeDifference(int aktion, string tabelle, string beleg)
        {
            Reset();
            Db.Exec("INSERT INTO fibu_eurokurs VALUES ('GRD', 340.75, 1, DATE '2001-01-01', NULL)");
            Db.Exec($"INSERT INTO {tabelle} (i_firm_refid, i_op_refid, i_personenkonto, c_waehrung, d_rechnung, dec_eigenbrutto, dec_fremdbrutto) "
                + "VALUES (1, 7, 10000, 'GRD', DATE '2001-03-10', 391.13, 68150)");
            Db.Exec($"INSERT INTO op_vorgang_{(aktion == 6 ? "deb" : "kred")} (i_firm_refid, i_op_refid, c_vorgang, dt_datum, dec_nettobetrag, dec_steuerbetrag, dec_fremdbetrag) "
                + "VALUES (1, 7, 'P', now(), 337.18, 53.95, 68150)");
            Program.Answer = 6;
            FehlendeEuroWerte(d => { d.lbAuswahl.SetSelected(aktion, true); d.cmbGeschäftsjahr.Text = "2001"; d.pbOk.PerformClick(); });
            Assert.Equal(200m, Db.Scalar($"SELECT eur_bruttobetrag FROM {tabelle}"));
            Assert.Equal(beleg, Db.Scalar("SELECT MIN(d_beleg) || ' ' || string_agg(c_kennung || c_sollhabenkz || i_konto || ':' || dec_betrag || '/' || eur_betrag, ' ' "
                + "ORDER BY i_zeilen_refid) FROM fibu_belegzeile WHERE i_konto IS NOT NULL"));
        }

        // differences (3), own-currency debtor items (5), batches (13) and period balances (18) in one run
        [Fact]
        public void FehlendeEuroWerte_DifferencesOpenItemsBatchesAndBalances()
        {
            Reset();
            Beleg(1, "2001-03-10", ("SK", "S", 4000, 100, 51.13m), ("KE", "H", 70000, 100, 51.12m));
            Db.Exec("INSERT INTO op_debitor (i_firm_refid, i_op_refid, i_personenkonto, c_waehrung, d_rechnung, dec_eigenbrutto) VALUES (1, 5, 10000, 'DEM', DATE '2001-03-10', 116)");
            Db.Exec("INSERT INTO op_vorgang_deb (i_firm_refid, i_op_refid, c_vorgang, dt_datum, dec_nettobetrag, dec_steuerbetrag) VALUES (1, 5, 'P', now(), 100, 16)");
            Db.Exec("INSERT INTO fibu_stapel (i_firm_refid, i_stapel_refid, i_lfdnr, si_zeilenr, si_jahr, d_beleg, dec_eigenbetrag, dec_eigensteuer) VALUES (1, 1, 1, 1, 2001, DATE '2001-03-10', 116, 16)");
            Program.Answer = 6;
            FehlendeEuroWerte(d =>
            {
                foreach (var i in new[] { 3, 5, 13, 18 }) d.lbAuswahl.SetSelected(i, true);
                d.cmbGeschäftsjahr.Text = "2001"; d.pbOk.PerformClick();
            });
            Assert.Equal("SKS4000:100/51.13 KEH70000:100/51.12 ERH2700:0/0.01", Zeilen(1));
            Assert.Equal("59.31 P:51.13/8.18 E:0/0", Db.Scalar("SELECT d.eur_bruttobetrag || ' ' || string_agg(v.c_vorgang || ':' || v.eur_nettobetrag || '/' || v.eur_steuerbetrag, ' ' "
                + "ORDER BY v.c_vorgang DESC) FROM op_debitor d JOIN op_vorgang_deb v ON v.i_op_refid = d.i_op_refid GROUP BY d.eur_bruttobetrag"));
            Assert.Equal("59.31/8.18", Db.Scalar("SELECT eur_betrag || '/' || eur_steuerbetrag FROM fibu_stapel"));
            Assert.Equal("-0.01 51.13 -51.12", Db.Scalar("SELECT string_agg(eur_abschluss::text, ' ' ORDER BY i_konto) FROM fibu_periodensaldo"));
        }

        // unbooked years (12): an empty year after the current period's year is removed, the firm goes back one year
        [Fact]
        public void FehlendeEuroWerte_ClosesUnbookedYears()
        {
            Reset();
            Db.Exec("UPDATE fibu_firmenwerte SET si_jahr = 2002, d_jahr = DATE '2002-01-01', d_ineuro = DATE '2003-01-01', d_periode_von = DATE '2001-12-01', si_periode = 12");
            Db.Exec("INSERT INTO fibu_periodensaldo (i_firm_refid, si_jahr, i_konto, i_buchungskreis) VALUES (1, 2002, 4000, 0), (1, 2001, 4000, 0)");
            Db.Exec("INSERT INTO fibu_stapel (i_firm_refid, i_stapel_refid, si_jahr) VALUES (1, 5, 2002)");
            Program.Answer = 6;
            FehlendeEuroWerte(d => { d.lbAuswahl.SetSelected(12, true); d.cmbGeschäftsjahr.Text = "2001"; d.pbOk.PerformClick(); });
            Assert.Equal("2001 2001-01-01", Db.Scalar("SELECT si_jahr || ' ' || d_jahr FROM fibu_firmenwerte"));
            Assert.Equal("2001", Db.Scalar("SELECT string_agg(si_jahr::text, ' ') FROM fibu_periodensaldo"));
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM fibu_stapel"));
        }

        // 1224 Teil 2: a debtor line with a wrong euro amount, the ER line absorbing it: the line and the item's euro amounts
        // recomputed, the ER line gone; Teil 5: an empty ER line goes; a closed year stays; a voucher of Teil 3 stays out of Teil 4
        [Fact]
        public void Rundungsdifferenzen_RecomputesPersonalLinesAndDropsEmptyErLines()
        {
            Reset();
            Beleg(3, "2001-03-12", ("DE", "S", 10000, 116, 50), ("SK", "H", 8400, 116, 59.31m), ("ER", "S", 2150, 0, 9.31m));
            Db.Exec("INSERT INTO op_debitor (i_firm_refid, i_op_refid, eur_bruttobetrag) VALUES (1, 3, 50)");
            Db.Exec("INSERT INTO op_vorgang_deb (i_firm_refid, i_op_refid, c_vorgang, dt_datum, dec_nettobetrag, dec_steuerbetrag) VALUES (1, 3, 'P', now(), 100, 16)");
            Beleg(4, "2001-03-13", ("SK", "S", 4000, 10, 5.11m), ("SK", "H", 1200, 10, 5.11m), ("ER", "S", 2150, 0, 0));
            Beleg(5, "2000-03-13", ("SK", "S", 4000, 10, 5.11m), ("SK", "H", 1200, 10, 5.11m), ("ER", "S", 2150, 0, 0));
            Beleg(6, "2001-03-14", ("SK", "S", 4000, 10, 5.11m), ("SK", "H", 1200, 9, 4.60m), ("ER", "H", 2700, 0, 1));
            Program.Answer = 6;
            Job<dlgEuEuroRundungsdifferenzen>("pbEuroRundungsdifferenzen", d => d.pbOk.PerformClick());
            Assert.Equal("DES10000:116/59.31 SKH8400:116/59.31", Zeilen(3));
            Assert.Equal(59.31m, Db.Scalar("SELECT eur_bruttobetrag FROM op_debitor"));
            Assert.Equal((null, 0m), (Eur(4, "ER"), Eur(5, "ER")));
            Assert.Equal("SKS4000:10/5.11 SKH1200:9/4.60 ERH2700:0/0.51", Zeilen(6));
        }

        // 1225 with an account range holding no general ledger account: only the personal accounts in the range are worked on
        [Fact]
        public void Periodensalden_AccountRangeWithoutLedgerAccountsCarriesOnlyPersonalAccounts()
        {
            Reset();
            Konto(4000, "KO", "DEM"); Konto(10000, "DE", "DEM"); Konto(20000, "DE", "DEM");
            foreach (var k in new[] { 4000, 10000, 20000 })
            {
                Db.Exec("INSERT INTO fibu_periodensaldo (i_firm_refid, si_jahr, i_konto, i_buchungskreis) VALUES (1, 1998, @p0, 0)", k);
                Beleg(k, "1998-03-10", ("SK", "S", k, 195.58m, 100));
            }
            Program.Answer = 6;
            Job<dlgEuPeriodensalden>("pbPeriodensalden", d => { d.lbAuswahl.SetSelected(1, true); d.dfnKontoVon.Number = 10000; d.dfnKontoBis.Number = 19999; d.pbOk.PerformClick(); });
            Assert.Equal("1998:4000:0 1998:10000:100 1998:20000:0 1999:10000:100", Db.Scalar("SELECT string_agg(si_jahr || ':' || i_konto || ':' || "
                + "CASE si_jahr WHEN 1998 THEN eur_abschluss ELSE eur_eroeff END, ' ' ORDER BY si_jahr, i_konto) FROM fibu_periodensaldo"));
        }
    }
}
