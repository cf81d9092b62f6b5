/*
 * Checks how the program starts, through the test harness. Each test first empties the test
 * database with Db.Reset. Program.Run then starts the application and hands the main window to a
 * body once it is visible, closing the window afterwards. Message box texts are collected in
 * Program.Messages, so a start that fails is checked by Run returning false and by the message it
 * left.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using C1.Win.C1Ribbon;
using Pelsaria.ProFI.Fibuabgl;
using Xunit;

namespace Abgleich.Tests
{
    public class StartTests
    {
        [Fact]
        public void ProgramStartsWithRibbonTabsAndLabelledButtons()
        {
            Db.Reset();
            // The body fills these inside the message loop, and the asserts read them once Run has
            // returned.
            string[] tabs = null;
            RibbonButton[] fibu = null;
            Program.Run(m =>
            {
                tabs = m.RibbonBar.Tabs.Cast<RibbonTab>().Select(t => t.Text).ToArray();
                fibu = m.RibbonBar.Tabs.Cast<RibbonTab>().First(t => t.Text == "Finanzbuchhaltung")
                    .Groups.Cast<RibbonGroup>().SelectMany(g => g.Items.OfType<RibbonButton>()).ToArray();
            });
            Assert.Contains("Finanzbuchhaltung", tabs);
            Assert.Contains("Kostenrechnung", tabs);
            Assert.Contains("Anlagenbuchhaltung", tabs);
            // Single fails if the button is missing, or if it appears in more than one of the
            // tab's groups.
            var korr = fibu.Single(b => b.Text == "Buchungskorrektur");
            Assert.True(korr.Enabled);
            // the product's name is saved in the profile
            Assert.Contains("[ABGLEICH]", File.ReadAllLines(Pelsaria.ProFI.Basis.Int.ProfilePfad("REWE-Module", false)));
        }

        [Fact]
        public void UserWithoutTheRightGetsNoMainWindow()
        {
            // A rechte3 of 0 withholds the right that the default value 0x400000 grants.
            Db.Reset(rechte3: 0);
            Assert.False(Program.Run(null));
            Assert.Contains(Program.Messages, t => t.StartsWith("Sie haben kein Recht den ProFI-Abgleich aufzurufen!"));
        }

        [Fact]
        public void WrongPasswordOrUnreachableDatabaseGivesAMessageAndNoMainWindow()
        {
            Db.Reset();
            // A password stored on every user row should make the login fail with a message about
            // the Kennwort.
            Db.Exec("UPDATE fibu_benutzerrechte SET c_passwort = 'geheim'");
            Assert.False(Program.Run(null));
            Assert.Contains(Program.Messages, t => t.Contains("Kennwort"));

            // The program reads a copy of the settings with port 1 through PROFI_INI, so no
            // connection can be made; the finally block restores the variable so later tests use
            // the shipped settings.
            string ini = Path.GetTempFileName();
            File.WriteAllText(ini, File.ReadAllText(Pelsaria.ProFI.Basis.Int.SettingsPath).Replace("Port=5432", "Port=1"));
            Environment.SetEnvironmentVariable("PROFI_INI", ini);
            try { Assert.False(Program.Run(null)); }
            finally { Environment.SetEnvironmentVariable("PROFI_INI", null); File.Delete(ini); }
            Assert.Contains(Program.Messages, t => t.Contains("Keine Verbindung"));
        }

        [Fact]
        public void WindowPositionIsSavedOnCloseAndRestoredAtTheNextStart()
        {
            Db.Reset();
            // Closing the window at the end of this first run stores these bounds, and the second
            // run reads them back.
            Program.Run(m => m.Bounds = new Rectangle(40, 30, 700, 500));
            Rectangle restored = Rectangle.Empty;
            Program.Run(m => restored = m.Bounds);
            Assert.Equal(new Rectangle(40, 30, 700, 500), restored);
        }
    }
}
