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
            var korr = fibu.Single(b => b.Text == "Buchungskorrektur");
            Assert.True(korr.Enabled);
        }

        [Fact]
        public void UserWithoutTheRightGetsNoMainWindow()
        {
            Db.Reset(rechte3: 0);
            Assert.False(Program.Run(null));
            Assert.Contains(Program.Messages, t => t.StartsWith("Sie haben kein Recht den ProFI-Abgleich aufzurufen!"));
        }
    }
}
