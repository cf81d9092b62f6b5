/*
 * Tests the dlgVersionen dialog opened modally from the main window. OnDialog is registered before
 * ModalDialog so that its action runs inside the dialog's modal loop once the dialog is visible.
 * The dialog is closed afterwards if the action left it open.
 */
using System.Collections.Generic;
using Pelsaria.ProFI.Ap_instrw;
using Xunit;

namespace Abgleich.Tests
{
    public class VersionenTests
    {
        [Fact]
        public void HistoryHoldsTheVersionRowsNewestFirst()
        {
            Db.Reset();
            // The rows are inserted out of order; the expected order follows the timestamps
            // descending, across both module ids.
            Db.Exec("INSERT INTO fibu_version VALUES (21, 14010200, '2024-03-01 10:00', 'setup'), "
                + "(1035, 14010304, '2024-06-01 09:30', 'update'), (21, 14009000, '2023-11-15 08:00', 'alt')");
            var zeilen = new List<string>();
            Program.Run(m =>
            {
                Program.OnDialog<dlgVersionen>(d =>
                {
                    var t = d.ctHistorischeVersionen;
                    // SetContextRow returns false past the last row, which ends the loop.
                    for (int i = 0; t.SetContextRow(i); i++)
                        zeilen.Add(t.cnModulID.Number.ToString(0) + " " + t.cnVersion.Number.ToString(0) + " " + t.csManipulator.Text);
                });
                dlgVersionen.ModalDialog(m);
            });
            Assert.Equal(new[] { "1035 14010304 update", "21 14010200 setup", "21 14009000 alt" }, zeilen);
        }

        // Escape clicks the dialog's Abbrechen button (its class ends the dialog) once
        [Fact]
        public void EscapeClosesTheDialogOnce()
        {
            Db.Reset();
            int klicks = 0;
            bool offen = true;
            Program.Run(m =>
            {
                Program.OnDialog<dlgVersionen>(d =>
                {
                    // Counts action 8198 on the Abbrechen button, so the test sees how often
                    // Escape reached it.
                    d.pbEsc.WindowActions += (s, e) => { if (e.ActionType == 8198) klicks++; };
                    Program.Taste(d, System.Windows.Forms.Keys.Escape);
                    // A DialogResult still at None means the dialog stayed open.
                    offen = d.DialogResult == System.Windows.Forms.DialogResult.None;
                });
                dlgVersionen.ModalDialog(m);
            });
            Assert.False(offen);
            Assert.Equal(1, klicks);
        }
    }
}
