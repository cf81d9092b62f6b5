// Jobs of Finanzbuchhaltung / Periodisch: Saldenabgleich (1202), unbebuchte Geschäftsjahre schließen (1207),
// fehlende Kategorien nachtragen (1204), Saldenabgleich Ford./Verb. aus Deb./Kred. (1210).
using System.Linq;
using Pelsaria.ProFI.Fibuabgl;
using Xunit;

namespace Abgleich.Tests
{
    public class PeriodischTests
    {
        static void Konto(int konto, string art, int klasse = 1) =>
            Db.Exec("INSERT INTO fibu_konto (i_firm_refid, i_konto, c_kontoart, si_klasse, dec_aktuellersaldo) VALUES (1, @p0, @p1, @p2, 999)", konto, art, klasse);

        static void Zeile(int beleg, int zeile, int konto, string sh, decimal betrag, string kennung = null, int jahr = 2024, int belegart = 1) =>
            Db.Exec("INSERT INTO fibu_belegzeile (i_firm_refid, i_beleg_refid, i_zeilen_refid, i_konto, c_sollhabenkz, dec_betrag, eur_betrag, c_kennung, "
                + "si_jahr, si_rel_periode, si_belegart) VALUES (1, @p0, @p1, @p2, @p3, @p4, @p4, @p5, @p6, 1, @p7)", beleg, zeile, konto, sh, betrag, kennung, jahr, belegart);

        static object Saldo(int konto) => Db.Scalar("SELECT dec_aktuellersaldo FROM fibu_konto WHERE i_konto = @p0", konto);

        /// <summary>Saldenabgleich: the period balances of 2024 from the lines, then the ledger accounts' current balances.</summary>
        static string Saldenabgleich(bool ohneAbfragen, string konten, params int[] aktionen)
        {
            string text = null;
            Program.Run(m =>
            {
                Program.OnDialog<dlgFiSaldenabgleich>(d =>
                {
                    foreach (int a in aktionen) d.lbAuswahl.SetSelected(a, true);
                    d.cbOhneAbfragen.Checked = ohneAbfragen;
                    d.dfsKonto.Text = konten;
                    d.pbOk.PerformClick();
                    text = d.dfsText.Text;
                });
                Program.Aktion(m, 1202);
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
            Zeile(3, 1, 1000, "S", 100m, belegart: 2);
            Program.Answer = 6;
            Assert.Equal("Abgleich beendet", Saldenabgleich(false, "", 1, 3));
            Assert.Equal(500m, Db.Scalar("SELECT dec_soll_1 FROM fibu_periodensaldo WHERE i_konto = 1000 AND si_jahr = 2024"));
            Assert.Equal(400m, Saldo(1000));
            Assert.Equal(-300m, Saldo(8400));
            Assert.Equal(200m, Db.Scalar("SELECT dec_habensumme FROM fibu_konto WHERE i_konto = 1000"));
        }
        [Fact]
        public void SaldenabgleichAsksPerStepUnlessOhneAbfragenAndNeedsAnAction()
        {
            Db.Reset();
            Konto(1000, "KO"); Konto(10000, "DE");
            Zeile(1, 1, 1000, "S", 50m); Zeile(1, 2, 10000, "H", 50m, "DE");
            Program.Answer = 7;
            Saldenabgleich(false, "", 1, 3);
            Assert.Equal(2, Program.Messages.Count);
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM fibu_periodensaldo"));
            Assert.Equal(999m, Saldo(1000));
            Saldenabgleich(false, "");
            Assert.Equal(new[] { "Bitte wählen Sie eine Aktion aus." }, Program.Messages);
            Program.Answer = 6;
            Saldenabgleich(true, "", 1, 3, 4);
            Assert.Equal(2, Program.Messages.Count);
            Assert.Equal(50m, Saldo(1000));
            Assert.Equal(-50m, Saldo(10000));
        }

        [Fact]
        public void SaldenabgleichKeepsToTheAccountListOverTheOpenYears()
        {
            Db.Reset();
            Db.Exec("UPDATE fibu_firmenwerte SET d_letzter_abschluss = DATE '2022-12-31'");
            Konto(1000, "KO"); Konto(4000, "KO", 4); Konto(8400, "KO", 8);
            Zeile(1, 1, 4000, "S", 30m, jahr: 2023); Zeile(1, 2, 8400, "H", 30m, jahr: 2023);
            Zeile(2, 1, 4000, "S", 70m); Zeile(2, 2, 1000, "H", 70m);
            Program.Answer = 6;
            Saldenabgleich(true, "1000-4999", 1, 3);
            Assert.Equal(3L, Db.Scalar("SELECT COUNT(*) FROM fibu_periodensaldo"));
            Assert.Equal(100m, Saldo(4000));
            Assert.Equal(-70m, Saldo(1000));
            Assert.Equal(999m, Saldo(8400));
        }
        /// <summary>Firm values moved on to 2026 with the current period still in 2024; rows of 2024-2026 in saldo and periods.</summary>
        static void OffeneJahre()
        {
            Db.Reset();
            Db.Exec("UPDATE fibu_firmenwerte SET si_jahr = 2026, d_jahr = DATE '2026-01-01'");
            foreach (int j in new[] { 2024, 2025, 2026 })
            {
                Db.Exec("INSERT INTO fibu_periode (i_firm_refid, si_jahr) VALUES (1, @p0)", j);
                Db.Exec("INSERT INTO fibu_periodensaldo (i_firm_refid, i_konto, si_jahr) VALUES (1, 1000, @p0)", j);
            }
        }

        /// <summary>Opens 1207; with offen its dialog is expected to stand: its years are read and OK is pressed.</summary>
        static string[] Unbebuchte(bool offen)
        {
            string[] jahre = null;
            Program.Run(m =>
            {
                if (offen)
                    Program.OnDialog<dlgFiUnbebuchteGeschäftsjahre>(d =>
                    {
                        jahre = d.lbGeJahre.Items.Cast<object>().Select(x => x.ToString()).ToArray();
                        d.pbOk.PerformClick();
                    });
                Program.Aktion(m, 1207);
            });
            return jahre;
        }

        static object Jahre(string tabelle) => Db.Scalar("SELECT string_agg(si_jahr::text, ',' ORDER BY si_jahr) FROM " + tabelle);

        [Fact]
        public void UnbebuchteGeschäftsjahreAreClosedBackToTheBookedYear()
        {
            OffeneJahre();
            Zeile(1, 1, 1000, "S", 10m);
            Assert.Equal(new[] { "2026", "2025" }, Unbebuchte(true));
            Assert.Equal("2024", Jahre("fibu_periode"));
            Assert.Equal("2024", Jahre("fibu_periodensaldo"));
            Assert.Equal("2024", Jahre("fibu_firmenwerte"));
            Assert.Equal(new System.DateTime(2024, 1, 1), Db.Scalar("SELECT d_jahr FROM fibu_firmenwerte"));
            Assert.Equal(new[] { "Es wurden alle unbebuchten Geschäftsjahre geschlossen." }, Program.Messages);
        }

        [Fact]
        public void UnbebuchteGeschäftsjahreStopAtBatchesAndNeedTheOnlyUser()
        {
            OffeneJahre();
            Db.Exec("INSERT INTO fibu_stapel (i_firm_refid, i_stapel_refid, si_jahr) VALUES (1, 1, 2025)");
            Assert.Equal(new[] { "2026" }, Unbebuchte(true));
            Assert.Equal("2024,2025", Jahre("fibu_periode"));
            Assert.Equal("2025", Jahre("fibu_firmenwerte"));
            Unbebuchte(false);
            Assert.Equal(new[] { "Es existieren keine unbebuchten Geschäftsjahre." }, Program.Messages);
            OffeneJahre();
            Db.Exec("INSERT INTO fibu_benutzer (c_name, c_programm, si_modul, i_firm_refid) VALUES ('meier', 'Fibu', 21, 1)");
            Unbebuchte(false);
            Assert.StartsWith("Eine Aktion kann nur erfolgen, wenn im gleichen Mandanten keine anderen Benutzer", Program.Messages[0]);
            Assert.Equal("2024,2025,2026", Jahre("fibu_periode"));
        }
    }
}
