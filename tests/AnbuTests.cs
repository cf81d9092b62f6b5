// Jobs of Anlagenbuchhaltung: 1216 AfA-Methoden ändern, 1217 kalkulatorische AfA, 1219 Buchungsabgleich, 1220 Abstimmung Anlagenkonto.
using System;
using System.Collections.Generic;
using System.Linq;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Fibuabgl;
using Xunit;

namespace Abgleich.Tests
{
    /// <summary>
    /// Each test resets the database, runs the program with Program.Run, registers a handler with
    /// Program.OnDialog for the job's dialog before Program.Aktion opens that job, and drives the
    /// dialog inside it. It then checks the rows in the database and the texts collected in
    /// Program.Messages. Captured values are copied into locals inside the callbacks and asserted
    /// only after Program.Run returns.
    /// </summary>
    public class AnbuTests
    {
        /// <summary>Firm 1 with fixed assets: si_mit_anbu and its an19_einstellung row (setting kalk, last imputed run).</summary>
        static void Reset(int kalk = 2, string letzteKalk = "2023-12-31")
        {
            // Db.Reset comes first, so every row inserted below is added to the fresh database.
            Db.Reset();
            // Turning on si_mit_anbu for the firm is what enables the ribbon buttons checked in
            // RibbonButtonsOnlyWithFixedAssets.
            Db.Exec("UPDATE firm SET si_mit_anbu = 1");
            // The date goes in as text and is cast with ::date, so callers pass ISO strings such
            // as "2024-01-31". With the defaults, setting 2 is used and the last imputed run is
            // 2023-12-31; KalkulatorischeAfA_Refused passes other values to get each refusal.
            Db.Exec("INSERT INTO an19_einstellung (i_firmid, d_beginn, d_letzte_kalk, si_afakalk_12) VALUES (1, DATE '2020-01-01', @p0::date, @p1)", letzteKalk, kalk);
        }

        /// <summary>
        /// Every asset made here starts depreciation on 2022-03-01, with 300 accumulated and 700
        /// remaining, and zero imputed accumulated and remaining values. Only the status, the end
        /// date, the imputed start and the imputed life vary. Null for ende, kalkBeginn or
        /// kalkDauer leaves those columns empty.
        /// </summary>
        static void Stamm(int id, int status, string ende, string kalkBeginn, int? kalkDauer)
            => Db.Exec("INSERT INTO an19_stamm (i_firmid, i_inv_refid, c_inv_refid, si_unternr, si_status, d_afa_beginn, d_afa_ende, dec_afa_kum, dec_afa_rest, "
                + "dec_kalk_kum, dec_kalk_rest, d_kalk_beginn, si_kalk_dauer) VALUES (1, @p0, @p1, 0, @p2, DATE '2022-03-01', @p3::date, 300, 700, 0, 0, @p4::date, @p5)",
                id, "INV" + id, status, ende, kalkBeginn, kalkDauer);

        /// <summary>
        /// Reads the imputed fields as one string. format's %s prints NULL as an empty text, so an
        /// asset without imputed start shows two spaces in a row, as in "0 0  48". An emptied life
        /// leaves a trailing space, as in "300 700 2022-03-01 ".
        /// </summary>
        static object Kalk(int id)
            => Db.Scalar("SELECT format('%s %s %s %s', dec_kalk_kum, dec_kalk_rest, d_kalk_beginn, si_kalk_dauer) FROM an19_stamm WHERE i_inv_refid = @p0", id);

        // The four buttons of the Anlagenbuchhaltung tab are enabled only with fixed-asset settings; a click opens the job's dialog
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void RibbonButtonsOnlyWithFixedAssets(bool anbu)
        {
            // Without Reset, si_mit_anbu stays unset and no an19_einstellung row exists, which is
            // the case where the buttons must be disabled.
            if (anbu) Reset(); else Db.Reset();
            // Both values are set inside the Program.Run callback and are only asserted once Run
            // has returned.
            string an = null;
            bool offen = false;
            Program.Run(m =>
            {
                // Collects every ribbon button across all tabs and groups whose Tag is a
                // ClickEventData. Each is keyed by its WParam, the job number used with
                // Program.Aktion. ToDictionary throws if two buttons share a WParam, so the test
                // also fails on a duplicate job number.
                var buttons = m.RibbonBar.Tabs.Cast<C1.Win.C1Ribbon.RibbonTab>().SelectMany(t => t.Groups.Cast<C1.Win.C1Ribbon.RibbonGroup>())
                    .SelectMany(g => g.Items.OfType<C1.Win.C1Ribbon.RibbonButton>()).Where(b => b.Tag is Pelsaria.ProFI.General.ClickEventData)
                    .ToDictionary(b => (int)((Pelsaria.ProFI.General.ClickEventData)b.Tag).WParam);
                // bool.ToString gives "True" or "False". That makes this string directly
                // comparable with the expected string built from Enumerable.Repeat at the
                // assertion.
                an = string.Join(" ", new[] { 1216, 1217, 1219, 1220 }.Select(i => buttons[i].Enabled));
                // The handler must be registered before the click, because the dialog opens during
                // PerformClick; offen records whether dlgAbstimmungAG appeared at all.
                Program.OnDialog<dlgAbstimmungAG>(d => offen = true);
                // Only button 1220 is clicked; the other three are checked through their Enabled
                // state alone.
                buttons[1220].PerformClick();
            });
            // For anbu = false the expected text is "False False False False".
            Assert.Equal(string.Join(" ", Enumerable.Repeat(anbu, 4)), an);
            // No dialog may open when the firm has no fixed-asset settings.
            Assert.Equal(anbu, offen);
        }

        /// <summary>Methods 0 "Keine AfA", 1 linear, 2 declining (factor 2, at most 25 %), 7 a special method; assets 1..n with method 1
        /// (ROWID, the table's order, A1..An).</summary>
        static void Anlagen(params int[] nutzdauer)
        {
            // The method rows fix what the dialogs offer: 0 no depreciation, 1 linear, 2 declining
            // with factor 2 and a cap of 0.25, and 7 a second linear method of art 1. Worked cap
            // for a 48-month life: linear is 12/48 = 25 %, twice that is 50 %, cut to 25 %. For
            // 120 months: 10 % doubled is 20 %, below the cap.
            Db.Exec("INSERT INTO an19_afaart (i_firmid, si_afa_refid, si_art, c_name, si_methode, dec_faktor, dec_hoechstsatz) VALUES "
                + "(1, 0, 0, 'Keine AfA', 0, 0, 0), (1, 1, 0, 'linear', 1, 0, 0), (1, 2, 0, 'degressiv', 2, 2, 0.25), (1, 7, 1, 'Sonder', 1, 0, 0)");
            // Each asset is inserted with method 1 and percent 0.2, whatever its life. So a life
            // of 48 months is stored with 0.2, not the linear 12/48 = 0.25. Its cost is 1200, its
            // base 1200, its book value 1000, with 200 already written off. The rowid 'A' || id
            // fixes the table's row order A1, A2, ….
            for (int i = 0; i < nutzdauer.Length; i++)
                Db.Exec("INSERT INTO an19_stamm (rowid, i_firmid, i_inv_refid, c_inv_refid, si_unternr, si_status, c_name, si_afa, si_afaid, si_nutzdauer, "
                    + "dec_afa_proz, dec_ahk, dec_buchwert, dec_schrottwert, dec_afa_basis, dec_afa_kum, dec_afa_rest, d_afa_beginn, si_sonderid, i_buchungskreis) "
                    + "VALUES ('A' || @p0, 1, @p0, @p1, 0, 1, @p2, 1, 1, @p3, 0.2, 1200, 1000, 0, 1200, 200, 1000, DATE '2023-01-01', 0, 0)",
                    i + 1, "INV" + (i + 1), "Anlage " + (i + 1), nutzdauer[i]);
        }

        /// <summary>Types the text into the row's cell of the column as the user does: a click on the cell, its editor, then the edit
        /// ended; a list cell gets the item picked from its list.</summary>
        static void Tippe(SalTableWindow t, int r, string col, string text)
        {
            // The click makes the cell current, as the user's mouse would, before any editing.
            Program.Klicken(t, r, col);
            // BeginEdit runs only when the cell isn't already in edit mode, because ||
            // short-circuits. The column name is the failure message, so a refused edit names its
            // column.
            Assert.True(t.IsCurrentCellInEditMode || t.BeginEdit(true), col);
            // The method column edits through a ComboBox. FindStringExact returns -1 for an
            // unknown text, which leaves the list without a selection instead of failing here.
            if (col == "csAfAMethode") { var l = Assert.IsAssignableFrom<System.Windows.Forms.ComboBox>(t.EditingControl); l.SelectedIndex = l.FindStringExact(text); }
            else t.EditingControl.Text = text;
            // EndEdit ends the edit the way leaving the cell does.
            t.EndEdit();
        }

        /// <summary>
        /// Gives method id, percent and life of one asset as "si_afaid dec_afa_proz si_nutzdauer",
        /// for example "1 0.2 60" for an untouched asset from Anlagen.
        /// </summary>
        static object Afa(int id) => Db.Scalar("SELECT format('%s %s %s', si_afaid, dec_afa_proz, si_nutzdauer) FROM an19_stamm WHERE i_inv_refid = @p0", id);

        // 1216: the selected assets get the new method, life and percent at once (bulk mode), each change logged in the history;
        // the table is filled again
        [Fact]
        public void AfAMethoden_BulkChange()
        {
            // The default settings are needed: setting 2 and the last imputed run 2023-12-31.
            Reset();
            // Three identical assets, so only the row selection decides which ones change.
            Anlagen(60, 60, 60);
            // Every message box is answered with 6 here. This also confirms the question asked
            // before the change is carried out.
            Program.Answer = 6;
            int zeilen = 0;
            string nachher = null;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAnbuAfAWechsel>(d =>
                {
                    // tblAuswahl stays empty until pbFüllen fills it, so the fill comes first.
                    var t = d.tblAuswahl;
                    d.pbFüllen.PerformClick();
                    zeilen = t.RowCount;
                    // Flag 2 is set on rows 0 and 2 only. Refusals shows that without it OK asks
                    // the user to select rows first, so asset 2 must stay unchanged.
                    t.SetRowFlags(0, 2, true); t.SetRowFlags(2, 2, true);
                    // The list's index is set first, then message 8198 is sent to the list, so the
                    // dialog's handlers for the new method run as they do after the user's pick.
                    d.cmbAfAMethode.SetListSelectedIndex(2); d.cmbAfAMethode.SendMessage(8198, 0, 0);
                    // 0.25 is exactly the declining cap, and 72 months replaces the old life of
                    // 60.
                    d.dfnAfAProz.Number = 0.25m; d.dfnNutzdauer.Number = 72;
                    d.pbOk.PerformClick();
                    // After OK the table has been filled again. Reading row 0 shows the stored new
                    // values and flags 0, meaning the selection was cleared by the refill.
                    t.SetContextRow(0);
                    // ToString(0) prints the life with no decimals, which gives "72".
                    nachher = t.csAfAMethode.Text + "|" + t.cnNutzdauer.Number.ToString(0) + "|" + (int)t.GetRowFlags(0);
                });
                Program.Aktion(m, 1216);
            });
            // The fill found all three assets of Anlagen.
            Assert.Equal(3, zeilen);
            Assert.Equal("2 - degressiv|72|0", nachher);
            // Assets 1 and 3, the selected rows, get method 2, 0.25 and 72 months, while asset 2
            // keeps "1 0.2 60".
            Assert.Equal("2 0.25 72", Afa(1));
            Assert.Equal("1 0.2 60", Afa(2));
            Assert.Equal("2 0.25 72", Afa(3));
            Assert.Contains("Die Änderung der AfA-Methode(n) wurde durchgeführt.", Program.Messages);
            // One history row per changed field. Ordering by c_feld <> 'si_afaid' puts the method
            // change first (false sorts before true), then the rest by name: dec_afa_proz before
            // si_nutzdauer. The three changed fields of asset 1 come out before those of asset 3.
            Assert.Equal("1:si_afaid:1:2 1:dec_afa_proz:0.2:0.25 1:si_nutzdauer:60:72 3:si_afaid:1:2 3:dec_afa_proz:0.2:0.25 3:si_nutzdauer:60:72",
                Db.Scalar("SELECT string_agg(concat_ws(':', i_inv_refid, c_feld, c_alt, c_neu), ' ' ORDER BY i_inv_refid, c_feld <> 'si_afaid', c_feld) FROM an19_stammhistorie"));
        }

        // 1216 per row: with the bulk mode off, the method picked from the cell's list presets life and percent. The rows and cells are
        // checked as the user leaves them: a row without percent keeps the focus on it, a percent above the method's cap is lowered to
        // it, a life typed on a linear row gives its percent. The edited rows are written, each change logged; the other row stays
        [Fact]
        public void AfAMethoden_PerRow()
        {
            // The assets' lives are 60, 48 and 60, so table row 1 is asset 2 with 48 months.
            Reset();
            Anlagen(60, 48, 60);
            Program.Answer = 6;
            string vorbelegt = null, verweigert = null, leer = null;
            bool zurück = false;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAnbuAfAWechsel>(d =>
                {
                    var t = d.tblAuswahl;
                    // Unchecking cbSammelUpdate and sending 8198 switches the dialog to per-row
                    // editing, so changes are made in the table cells.
                    d.cbSammelUpdate.Checked = false; d.cbSammelUpdate.SendMessage(8198, 0, 0);
                    // Picking declining on row 1 presets life and percent: vorbelegt becomes
                    // "48.00|". The life of 48 is kept and the percent left empty, which the
                    // following steps rely on.
                    Tippe(t, 1, "csAfAMethode", "2 - degressiv");
                    vorbelegt = t.cnNutzdauer.Text + "|" + t.cnAfAProz.Text;
                    // The new life of 72 makes the linear rate 12/72 = 16.67 %, twice 33.33 %, so
                    // the cap of 25 % still applies.
                    Tippe(t, 1, "cnNutzdauer", "72");
                    // The row still has no percent. Leaving it for row 2 is refused, and the
                    // current cell stays on row 1, column cnAfAProz.
                    Program.Klicken(t, 2, "csAfAMethode");
                    verweigert = t.CurrentCell.RowIndex + " " + t.CurrentCell.OwningColumn.Name;
                    // the rate emptied: with the boxes shown, the cell's message gives the focus back to the table, and each click on another
                    // row or on a filter field is refused with one message
                    Tippe(t, 1, "cnAfAProz", "0.1"); Tippe(t, 1, "cnAfAProz", "");
                    // Messages are counted from here, so only the three refusals inside MitBoxen
                    // are measured.
                    int vor = Program.Messages.Count;
                    Program.MitBoxen(() =>
                    {
                        // Pump lets the queued work run. Only then has the focus gone back to the
                        // table, which is checked with ContainsFocus.
                        Program.Klicken(t, 2, "csAfAMethode");
                        Program.Pump();
                        zurück = t.ContainsFocus;
                        Program.Klicken(t, 2, "csAfAMethode");
                        // A click on the filter field dfsInvNrVon is refused as well, giving the
                        // third message in the count.
                        Program.Klicken(d.dfsInvNrVon);
                    });
                    leer = Program.Messages.Count - vor + " " + t.CurrentCell.RowIndex + " " + t.CurrentCell.OwningColumn.Name;
                    // 0.9 lies above the cap of 25 %. The row is kept with the rate lowered to
                    // 0.25, as Afa(2) later shows.
                    Tippe(t, 1, "cnAfAProz", "0.9");
                    // On row 2 the method is picked first. The typed life of 36 then gives the
                    // linear percent 12/36 = 0.3333.
                    Tippe(t, 2, "csAfAMethode", "1 - linear"); Tippe(t, 2, "cnNutzdauer", "36");
                    // Clicking another cell of row 2 leaves the life cell, so its check runs
                    // before OK is pressed.
                    Program.Klicken(t, 2, "cnAfAProz");
                    d.pbOk.PerformClick();
                });
                Program.Aktion(m, 1216);
            });
            Assert.Equal("48.00|", vorbelegt);
            Assert.Equal("1 cnAfAProz", verweigert);
            Assert.True(zurück);
            // Three refusals were counted, and the current cell stayed on row 1, cnAfAProz,
            // throughout.
            Assert.Equal("3 1 cnAfAProz", leer);
            Assert.Contains("Bitte geben Sie den %-Satz für die AfA-Methode an, die Sie für den selektierten Stammsatz verwenden möchten.", Program.Messages);
            // The message names the cap "(=25.00%)" that the typed 0.9 exceeded.
            Assert.Contains(Program.Messages, x => x.StartsWith("Der Prozentsatz der gewählten AfA-Methode darf das 2-fache des linearen Satzes (=25.00%)"));
            // Asset 1, never edited, keeps its values.
            Assert.Equal("1 0.2 60", Afa(1));
            Assert.Equal("2 0.25 72", Afa(2));
            Assert.Equal("1 0.3333 36", Afa(3));
            // Asset 3 kept method 1. Its history therefore has no si_afaid line, only percent and
            // life.
            Assert.Equal("2:si_afaid:1:2 2:dec_afa_proz:0.2:0.25 2:si_nutzdauer:48:72 3:dec_afa_proz:0.2:0.3333 3:si_nutzdauer:60:36",
                Db.Scalar("SELECT string_agg(concat_ws(':', i_inv_refid, c_feld, c_alt, c_neu), ' ' ORDER BY i_inv_refid, c_feld <> 'si_afaid', c_feld) FROM an19_stammhistorie"));
            // The closing message lists the changed field names, each on its own line after CR LF.
            Assert.Contains("Geänderte Stammdaten:\r\nsi_afaid\r\ndec_afa_proz\r\nsi_nutzdauer", Program.Messages);
        }

        // 1216 a refused row (percent above twice the linear rate, not taken over) is rolled back and marked X; the rows before and
        // after it keep their change and the table is not refilled
        [Fact]
        public void AfAMethoden_RefusedRowRolledBack()
        {
            // Lives 36, 120 and 36. Declining at 0.25 is allowed for 36 months (twice 33.33 %,
            // capped to 25 %). For 120 months twice the linear 10 % is 20 %, so 0.25 is too high
            // only for asset 2.
            Reset();
            Anlagen(36, 120, 36);
            string flags = null;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAnbuAfAWechsel>(d =>
                {
                    var t = d.tblAuswahl;
                    // The percent warning gets answer 7 and every other box answers 6. Per the
                    // test's heading, this refuses only asset 2's change while the general
                    // question is still confirmed.
                    SalMessageBox.TestAnswer = (text, caption, style) => { Program.Messages.Add(text); return text.StartsWith("Der Prozentsatz") ? 7 : 6; };
                    d.pbFüllen.PerformClick();
                    // SetFlagsAnyRows sets flag 2 on every row, so all three assets are selected
                    // in one call.
                    t.SetFlagsAnyRows(2, true, 0, 0);
                    d.cmbAfAMethode.SetListSelectedIndex(2); d.cmbAfAMethode.SendMessage(8198, 0, 0);
                    d.dfnAfAProz.Number = 0.25m;
                    d.pbOk.PerformClick();
                    // Flag 32 marks rows that could not be changed. For each such row the context
                    // row is set, and its inventory number is read.
                    flags = string.Join(" ", Enumerable.Range(0, t.RowCount).Where(r => t.GetRowFlags(r, 32)).Select(r => { t.SetContextRow(r); return t.csInvNr.Text; }));
                });
                Program.Aktion(m, 1216);
            });
            // Asset 1, processed before the refused row, keeps its change.
            Assert.Equal("2 0.25 36", Afa(1));
            // Asset 2 is rolled back to its old values.
            Assert.Equal("1 0.2 120", Afa(2));
            // Asset 3, after the refused row, is still changed, so processing goes on after a
            // refusal.
            Assert.Equal("2 0.25 36", Afa(3));
            Assert.Equal("INV2", flags);
            // (=20.00%) is twice the linear 10 % of the 120-month life.
            Assert.Contains(Program.Messages, t => t.StartsWith("Der Prozentsatz der gewählten AfA-Methode darf das 2-fache des linearen Satzes (=20.00%) nicht überschreiten."));
            Assert.Contains(Program.Messages, t => t.StartsWith("Es konnten nicht alle Änderungen durchgeführt werden."));
        }

        // 1216 refused: no selected row (bulk), method 0 for an asset already depreciated, no edited row (per row); nothing changes
        [Fact]
        public void AfAMethoden_Refusals()
        {
            // A single asset with 200 already written off, which makes method 0 impossible for it.
            Reset();
            Anlagen(60);
            Program.Answer = 6;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAnbuAfAWechsel>(d =>
                {
                    // The first OK comes after a fill but with no row selected, and gives the
                    // first expected message.
                    d.pbFüllen.PerformClick();
                    d.pbOk.PerformClick();
                    d.tblAuswahl.SetRowFlags(0, 2, true);
                    // Index 0 picks "0 - Keine AfA". For an asset with accumulated depreciation
                    // this gives the second message and then the general "not all changes" one.
                    d.cmbAfAMethode.SetListSelectedIndex(0); d.cmbAfAMethode.SendMessage(8198, 0, 0);
                    d.pbOk.PerformClick();
                    d.cbSammelUpdate.Checked = false; d.cbSammelUpdate.SendMessage(8198, 0, 0);
                    // In per-row mode with no edited row, OK gives the fourth message.
                    d.pbOk.PerformClick();
                });
                Program.Aktion(m, 1216);
            });
            // None of the three attempts changed the asset.
            Assert.Equal("1 0.2 60", Afa(1));
            // The order of the four messages is asserted. Questions starting "Sie können" or "Sind
            // Sie" are dropped, and each remaining text is cut at its first CR to keep its first
            // line only.
            Assert.Equal(new[] { "Bitte selektieren Sie zuerst diejenigen Stammsätze, deren AfA-Methode geändert werden soll.",
                "Einem Anlagegut, das bisher abgeschrieben wurde, kann nicht mehr die Methode '0 - Keine AfA' zugewiesen werden.",
                "Es konnten nicht alle Änderungen durchgeführt werden.", "Sie haben bisher keine Änderungen an den angezeigten Stammsätzen vorgenommen." },
                Program.Messages.Where(t => !t.StartsWith("Sie können") && !t.StartsWith("Sind Sie")).Select(t => t.Split('\r')[0]));
        }

        // 1216 F5 with filters: inventory numbers, the account and the cost centre chosen from their F2 lists (the upper bounds
        // follow); ended assets never show
        [Fact]
        public void AfAMethoden_Filter()
        {
            // Five assets, so each filter has someone to exclude.
            Reset();
            Anlagen(60, 60, 60, 60, 60);
            // Accounts: asset 1 is on 100, asset 5 on 300, the rest on 200. Cost centres: A for
            // assets 1 and 2, B for 3 to 5. Only asset 4 gets an end date, so it drops out as an
            // ended asset.
            Db.Exec("UPDATE an19_stamm SET i_kontoid = CASE i_inv_refid WHEN 1 THEN 100 WHEN 5 THEN 300 ELSE 200 END, c_kostid = CASE WHEN i_inv_refid < 3 THEN 'A' ELSE 'B' END, "
                + "d_afa_ende = CASE WHEN i_inv_refid = 4 THEN DATE '2023-12-31' END");
            // Both cost centres must exist for the F2 list to offer them.
            Db.Exec("INSERT INTO kr_kostenstelle VALUES (1, 'A'), (1, 'B')");
            string zeilen = null;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAnbuAfAWechsel>(d =>
                {
                    // The inventory range INV2 to INV5 already excludes asset 1.
                    d.dfsInvNrVon.Text = "INV2"; d.dfsInvNrBis.Text = "INV5";
                    // Each dlgFiAuswahl handler is registered just before the button that opens
                    // that list. Each picks the list's entry at index 1 and confirms it.
                    Program.OnDialog<Pelsaria.ProFI.General.dlgFiAuswahl>(a => { a.lbAuswahl.SelectedIndex = 1; a.pbOk.PerformClick(); });
                    d.pbKontoVon.PerformClick();
                    Program.OnDialog<Pelsaria.ProFI.General.dlgFiAuswahl>(a => { a.lbAuswahl.SelectedIndex = 1; a.pbOk.PerformClick(); });
                    d.pbKStVon.PerformClick();
                    d.pbFüllen.PerformClick();
                    var t = d.tblAuswahl;
                    // dfnKontoBis shows the upper account bound that followed the pick, and
                    // dfsKStVon the chosen cost centre, before the shown inventory numbers.
                    zeilen = d.dfnKontoBis.Number.ToString(0) + " " + d.dfsKStVon.Text + ": " + string.Join(" ", Enumerable.Range(0, t.RowCount).Select(r => { t.SetContextRow(r); return t.csInvNr.Text; }));
                });
                Program.Aktion(m, 1216);
            });
            // Only INV3 passes: INV2 has cost centre A, INV4 has ended and INV5 is on account 300.
            Assert.Equal("200 B: INV3", zeilen);
        }

        // 1216 F5 with the master data filters: serial number, group, site and location, start of depreciation (only its "bis"
        // date: the range open below), method; each asset but the first fails one of them
        [Fact]
        public void AfAMethoden_FilterStammdaten()
        {
            // Seven assets: asset 1 matches every filter and each of assets 2 to 7 fails exactly
            // one.
            Reset();
            Anlagen(60, 60, 60, 60, 60, 60, 60);
            // The deviations are: asset 2 serial S2, asset 3 group 6, asset 4 si_ortid 9, asset 5
            // si_standort 9, asset 6 start 2023-07-01, asset 7 si_afaid 2. Every other asset keeps
            // S1, 5, 3, 4, 2023-01-01 and 1.
            Db.Exec("UPDATE an19_stamm SET c_seriennummer = CASE i_inv_refid WHEN 2 THEN 'S2' ELSE 'S1' END, si_invgrpid = CASE i_inv_refid WHEN 3 THEN 6 ELSE 5 END, "
                + "si_ortid = CASE i_inv_refid WHEN 4 THEN 9 ELSE 3 END, si_standort = CASE i_inv_refid WHEN 5 THEN 9 ELSE 4 END, "
                + "d_afa_beginn = CASE i_inv_refid WHEN 6 THEN DATE '2023-07-01' ELSE DATE '2023-01-01' END, si_afaid = CASE i_inv_refid WHEN 7 THEN 2 ELSE 1 END");
            string zeilen = null;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAnbuAfAWechsel>(d =>
                {
                    // Both bounds are set to one value, so each of these filters matches exactly
                    // that value.
                    d.dfsSerieVon.Text = d.dfsSerieBis.Text = "S1";
                    d.dfnInvGrpVon.Number = d.dfnInvGrpBis.Number = 5;
                    d.dfnWerkVon.Number = d.dfnWerkBis.Number = 3;
                    d.dfnOrtVon.Number = d.dfnOrtBis.Number = 4;
                    // Only the "bis" bound of the start is set. The range stays open below, so the
                    // 2023-01-01 assets pass and asset 6, starting 2023-07-01, does not.
                    d.dfdAfABeginnBis.DateTime = new DateTime(2023, 6, 30);
                    // The method filter is set through the list's index without any message.
                    d.cmbAfAMethode.SetListSelectedIndex(2);
                    d.pbFüllen.PerformClick();
                    var t = d.tblAuswahl;
                    zeilen = string.Join(" ", Enumerable.Range(0, t.RowCount).Select(r => { t.SetContextRow(r); return t.csInvNr.Text; }));
                    // "Felder leeren" empties the filter fields
                    d.pbNeu.PerformClick();
                    // The four texts are concatenated. The empty result after "|" proves the date
                    // range, the serial and the group fields were all emptied by pbNeu.
                    zeilen += "|" + d.dfdAfABeginnVon.Text + d.dfdAfABeginnBis.Text + d.dfsSerieVon.Text + d.dfnInvGrpBis.Text;
                });
                Program.Aktion(m, 1216);
            });
            Assert.Equal("INV1|", zeilen);
        }

        // 1216 the flat buttons (fill, clear fields, select all/none, account and cost-centre choice) cover no other control; the table
        // shows its columns in the order of their positions
        [Fact]
        public void AfAMethoden_FlatButtonsCoverNothing()
        {
            // Only the dialog's layout is examined, so no assets are needed.
            Reset();
            var über = new List<string>();
            List<int> spalten = null;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAnbuAfAWechsel>(d =>
                {
                    // The list grows while it is walked: each control's children are appended, and
                    // the loop bound alle.Count is read anew on every pass. It ends when all
                    // nested controls have been visited, parents before their children.
                    var alle = d.Controls.Cast<System.Windows.Forms.Control>().ToList();
                    for (int i = 0; i < alle.Count; i++) alle.AddRange(alle[i].Controls.Cast<System.Windows.Forms.Control>());
                    // Every visible flat button is compared with every other visible control of
                    // the same parent. Controls in different containers use different coordinate
                    // spaces, so only siblings are compared. Each overlap is recorded as
                    // "button/control" for the failure output.
                    über.AddRange(from b in alle.OfType<Pelsaria.ProFI.Basis.clsGlobalPBFlat>() from c in alle
                                  where c != b && c.Visible && b.Visible && c.Parent == b.Parent && b.Bounds.IntersectsWith(c.Bounds) select b.Name + "/" + c.Name);
                    var t = d.tblAuswahl;
                    // The visible columns are sorted by their on-screen X and mapped to their
                    // SalTableColumn's Position. The display order matches the positions exactly
                    // when this list is already sorted.
                    spalten = t.Columns.Cast<System.Windows.Forms.DataGridViewColumn>().Where(c => c.Visible)
                        .OrderBy(c => t.GetColumnDisplayRectangle(c.Index, false).X).Select(c => ((SalTableColumn)c.Tag).Position).ToList();
                });
                Program.Aktion(m, 1216);
            });
            Assert.Empty(über);
            // OrderBy is stable and yields the same sequence only if spalten was already in
            // ascending order.
            Assert.Equal(spalten.OrderBy(p => p), spalten);
        }

        // 1216 a double-click on a row opens its depreciation plan once (tblAfAPlan): a line per fiscal year until the book value is written off
        [Fact]
        public void AfAMethoden_DoubleClickOpensPlan()
        {
            // Row 1 is asset 2 with 48 months, the one whose plan is checked.
            Reset();
            Anlagen(60, 48);
            List<string> plan = null;
            int fenster = 0;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAnbuAfAWechsel>(d =>
                {
                    // doppelt: true gives a double-click. On a table this comes from the cell's
                    // double-click, with the row, not from the control's own event.
                    Program.Klicken(d.tblAuswahl, 1, doppelt: true);
                    // Counting the open tblAfAPlan forms catches a plan opened twice by one
                    // double-click.
                    fenster = System.Windows.Forms.Application.OpenForms.OfType<tblAfAPlan>().Count();
                    // With ?. the plan stays null if no plan window was registered, and the
                    // assertion then fails on null rather than with an exception here.
                    plan = App.Statics.tblAfAPlan?.tblPlan.Rows.Cast<System.Windows.Forms.DataGridViewRow>()
                        .Select(r => string.Join("|", r.Cells.Cast<System.Windows.Forms.DataGridViewCell>().Select(c => c.Value))).ToList();
                });
                Program.Aktion(m, 1216);
            });
            Assert.Equal(1, fenster);
            // Cost 1200 from 2023 at the method-1 percent of a 48-month life, 12/48 = 25 %, gives
            // 300 a year. The value falls 1200, 900, 600, 300, 0, so the plan ends in 2026 when
            // the value reaches zero.
            Assert.Equal(new[] { "2023|1200.00|300.00|0.00|900.00", "2024|900.00|300.00|0.00|600.00", "2025|600.00|300.00|0.00|300.00",
                "2026|300.00|300.00|0.00|0.00" }, plan);
        }

        // 1216 context menu of a selected row: "Abschreibungsplan" opens the plan, "Rückgängig" undoes the row's edit (per-row mode)
        [Fact]
        public void AfAMethoden_ContextMenu()
        {
            Reset();
            Anlagen(60, 48);
            string zeile = null;
            bool plan = false;
            // Each time the context menu is shown, the next queued item is chosen: first the plan,
            // then the undo.
            var wahl = new Queue<string>(new[] { "&Abschreibungsplan...", "&Rückgängig" });
            // TestChoice is static. The finally clears it so that later tests don't take choices
            // from this queue.
            SalPopupMenu.TestChoice = () => wahl.Dequeue();
            try
            {
                Program.Run(m =>
                {
                    Program.OnDialog<dlgAnbuAfAWechsel>(d =>
                    {
                        var t = d.tblAuswahl;
                        d.cbSammelUpdate.Checked = false; d.cbSammelUpdate.SendMessage(8198, 0, 0);
                        Tippe(t, 1, "csAfAMethode", "2 - degressiv");
                        // 8198 is sent to the table with 1 as lParam, and row 1 gets flag 2, so
                        // the context menu works on that row.
                        t.SendMessage(8198, 0, 1); t.SetRowFlags(1, 2, true);
                        // The first menu opens the plan, which is checked through
                        // App.Statics.tblAfAPlan.
                        t.SendMessage(8264, 0, 0);
                        plan = App.Statics.tblAfAPlan != null;
                        // The second menu undoes row 1's edit.
                        t.SendMessage(8264, 0, 0);
                        t.SetContextRow(1);
                        // After the undo the row again shows method 1, 48 months and the stored
                        // 0.20. The 0.20 comes from Anlagen, not the linear 12/48, so this proves
                        // the values came back from the stored record. Flag 2 stays set.
                        zeile = t.csAfAMethode.Text + "|" + t.cnNutzdauer.Number.ToString(0) + "|" + t.cnAfAProz.Number.ToString(2) + "|" + (int)t.GetRowFlags(1);
                        d.pbOk.PerformClick();
                    });
                    Program.Aktion(m, 1216);
                });
            }
            finally { SalPopupMenu.TestChoice = null; }
            Assert.True(plan);
            Assert.Equal("1 - linear|48|0.20|2", zeile);
            // With the only edit undone, OK finds no edited row.
            Assert.Equal("Sie haben bisher keine Änderungen an den angezeigten Stammsätzen vorgenommen.", Program.Messages.Last());
            // The database row of asset 2 was never written.
            Assert.Equal("1 0.2 48", Afa(2));
        }

        // 1216 with a company code of its own asset ledger: table an19_stamm_bk is offered; its rows show the master record's name
        // and the bulk change goes into that table
        [Fact]
        public void AfAMethoden_TabelleBuchungskreis()
        {
            Reset();
            Anlagen(60, 60);
            // Company code 0 is marked si_fuehrend 1 and company code 2 is not, and both have
            // their own asset ledger. This makes an19_stamm_bk selectable in cmbTabelle.
            Db.Exec("INSERT INTO fibu_buchungskreis (i_firm_refid, i_buchungskreis, si_fuehrend, si_mit_anbu) VALUES (1, 0, 1, 1), (1, 2, 0, 1)");
            // The copy into an19_stamm_bk carries no name column. The names in the table must
            // therefore come from the master record in an19_stamm, and every copied row gets
            // company code 2.
            Db.Exec("INSERT INTO an19_stamm_bk (rowid, i_firmid, i_inv_refid, c_inv_refid, si_unternr, i_buchungskreis, si_afa, si_afaid, si_nutzdauer, "
                + "dec_afa_proz, d_afa_beginn) SELECT 'B' || i_inv_refid, i_firmid, i_inv_refid, c_inv_refid, si_unternr, 2, si_afa, si_afaid, si_nutzdauer, "
                + "dec_afa_proz, d_afa_beginn FROM an19_stamm");
            Program.Answer = 6;
            string zeilen = null;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAnbuAfAWechsel>(d =>
                {
                    var t = d.tblAuswahl;
                    // Index 1 of cmbTabelle is an19_stamm_bk, as the asserted text shows.
                    d.cmbTabelle.SetListSelectedIndex(1);
                    d.pbFüllen.PerformClick();
                    zeilen = d.cmbTabelle.Text + ": " + string.Join(" ", Enumerable.Range(0, t.RowCount).Select(r => { t.SetContextRow(r); return t.csName.Text + "/" + t.cnBuchkreis.Number.ToString(0); }));
                    t.SetRowFlags(1, 2, true);
                    // Only row 1, asset 2, is selected for the bulk change to declining at 0.25.
                    // No life is typed, so 60 months stays.
                    d.cmbAfAMethode.SetListSelectedIndex(2); d.cmbAfAMethode.SendMessage(8198, 0, 0);
                    d.dfnAfAProz.Number = 0.25m;
                    d.pbOk.PerformClick();
                });
                Program.Aktion(m, 1216);
            });
            Assert.Equal("an19_stamm_bk: Anlage 1/2 Anlage 2/2", zeilen);
            // Only the second an19_stamm_bk row changed.
            Assert.Equal("1 0.2 60|2 0.25 60", Db.Scalar("SELECT string_agg(format('%s %s %s', si_afaid, dec_afa_proz, si_nutzdauer), '|' ORDER BY i_inv_refid) FROM an19_stamm_bk"));
            // The asset in an19_stamm keeps its values, so the change went only into the selected
            // table.
            Assert.Equal("1 0.2 60", Afa(2));
        }

        // 1217: the depreciation values copied into the imputed ones of the active, not yet fully depreciated assets
        [Fact]
        public void KalkulatorischeAfA_CopiesValues()
        {
            Reset();
            // Asset 1 is active and has an imputed start; asset 2 is active without one; asset 3
            // has status 0; asset 4 ended on 2023-12-31. Only the first two should change.
            Stamm(1, 1, null, "2021-01-01", 60);
            Stamm(2, 1, null, null, 48);
            Stamm(3, 0, null, null, 48);
            Stamm(4, 1, "2023-12-31", null, 48);
            Program.Answer = 6;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAbgleichAnbuKalk>(d =>
                {
                    // Füllen sets the imputed start to the depreciation start 2022-03-01. ND
                    // leeren empties the imputed life.
                    d.cbKalkDatumFüllen.Checked = true; d.cbKalkDatumFüllen.SendMessage(8198, 0, 0);
                    d.cbNDLeeren.Checked = true; d.cbNDLeeren.SendMessage(8198, 0, 0);
                    d.pbOk.PerformClick();
                });
                Program.Aktion(m, 1217);
            });
            // Accumulated 300 and remaining 700 are copied into the imputed fields, the start
            // becomes 2022-03-01 and the life is empty.
            Assert.Equal("300 700 2022-03-01 ", Kalk(1));
            Assert.Equal("300 700 2022-03-01 ", Kalk(2));
            // The status-0 asset keeps zero values, no start and 48 months.
            Assert.Equal("0 0  48", Kalk(3));
            Assert.Equal("0 0  48", Kalk(4));
            Assert.Contains("Der Abgleich der Anlagenstammsätze wurde durchgeführt.", Program.Messages);
            // No row is left in fibu_benutzer after the job has finished.
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM fibu_benutzer"));
        }

        // 1217 "Ändern" sets the start only where one was set and unchecks "Füllen"; without "ND leeren" the life stays
        [Fact]
        public void KalkulatorischeAfA_AendernOnlyWhereStartSet()
        {
            // One asset with an imputed start and one without, to show where Ändern applies.
            Reset();
            Stamm(1, 1, null, "2021-01-01", 60);
            Stamm(2, 1, null, null, 48);
            Program.Answer = 6;
            bool füllen = true;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAbgleichAnbuKalk>(d =>
                {
                    d.cbKalkDatumFüllen.Checked = true; d.cbKalkDatumFüllen.SendMessage(8198, 0, 0);
                    // Checking Ändern and sending 8198 also clears Füllen, as read into füllen
                    // below.
                    d.cbKalkDatumÄndern.Checked = true; d.cbKalkDatumÄndern.SendMessage(8198, 0, 0);
                    füllen = d.cbKalkDatumFüllen.Checked;
                    d.pbOk.PerformClick();
                });
                Program.Aktion(m, 1217);
            });
            // The existing start 2021-01-01 is replaced by 2022-03-01 and the life of 60 stays.
            Assert.Equal("300 700 2022-03-01 60", Kalk(1));
            // The asset without an imputed start is untouched, because Füllen had been cleared.
            Assert.Equal("0 0  48", Kalk(2));
            Assert.False(füllen);
        }

        // 1217 refused: setting 0/1 (the message names the settings), imputed costs already run in the year (last run after the
        // closing month, or an automatic batch of type 4 in the next year)
        [Theory]
        [InlineData(0, "2023-12-31", false, "Sie haben in den Einstellungen für die Anlagenbuchhaltung die Option 'Stammdaten' gewählt.")]
        [InlineData(1, "2023-12-31", false, "Sie haben in den Einstellungen für die Anlagenbuchhaltung die Option 'normal' gewählt.")]
        [InlineData(2, "2024-01-31", false, "In dem als nächstes abzuschließenden Geschäftsjahr wurden bereits kalkulatorische Kosten verbucht.")]
        [InlineData(2, "2023-12-31", true, "In dem als nächstes abzuschließenden Geschäftsjahr wurden bereits kalkulatorische Kosten verbucht.")]
        public void KalkulatorischeAfA_Refused(int kalk, string letzteKalk, bool stapel, string meldung)
        {
            // kalk and letzteKalk vary per case. With setting 2, a last run of 2024-01-31, or a
            // 2023-12-31 run together with a batch, each blocks the job.
            Reset(kalk, letzteKalk);
            // A batch of si_autoart 4 in 2024 counts as imputed costs already booked, even with
            // the last run still 2023-12-31.
            if (stapel) Db.Exec("INSERT INTO fibu_stapel (i_firm_refid, i_stapel_refid, si_jahr, si_autoart) VALUES (1, 7, 2024, 4)");
            bool offen = false;
            Program.Run(m =>
            {
                // The dialog must not open, and offen stays false.
                Program.OnDialog<dlgAbgleichAnbuKalk>(d => offen = true);
                Program.Aktion(m, 1217);
            });
            Assert.False(offen);
            // Single also requires that exactly one message was shown.
            Assert.StartsWith(meldung, Program.Messages.Single());
            // Only the refusals for settings 0 and 1 ask the user to set the option 'AfA-Plan'
            // again.
            if (kalk < 2) Assert.Contains("die Option 'AfA-Plan' neu eingestellt", Program.Messages[0]);
        }

        // 1217 refused while another user works in the asset accounting: nothing changes
        [Fact]
        public void KalkulatorischeAfA_OtherUserInAnbu()
        {
            // An asset with an imputed start, so a run would visibly change it.
            Reset();
            Stamm(1, 1, null, "2021-01-01", 60);
            // The fibu_benutzer row stands for another logged-in user in the asset accounting,
            // which blocks the job.
            Db.Exec("INSERT INTO fibu_benutzer (c_name, c_programm, dt_login, si_modul, i_firm_refid) VALUES ('kollege', 'Anbu', now(), 1021, 1)");
            Program.Answer = 6;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAbgleichAnbuKalk>(d => d.pbOk.PerformClick());
                Program.Aktion(m, 1217);
            });
            // The imputed values and the start are unchanged.
            Assert.Equal("0 0 2021-01-01 60", Kalk(1));
            Assert.Contains(Program.Messages, t => t.StartsWith("Während des Abgleichs der Anlagenstammsätze darf kein weiterer Benutzer"));
        }

        /// <summary>Asset account 300 in 2024: vouchers 10 (equal), 11 (amounts differ), 12 (Anbu only), 13 (Fibu only, credit),
        /// 14 (a transfer, Anbu only: not shown), 15 (Anbu, disposal: left out).</summary>
        static void Anlagenkonto()
        {
            // Account 300 is marked as an asset account through i_kennung 1, unlike 4000. That
            // makes it an entry of cmbKonto.
            Db.Exec("INSERT INTO fibu_konto (i_firm_refid, i_konto, c_kontoart, i_kennung) VALUES (1, 300, 'KO', 1), (1, 4000, 'KO', 0)");
            // Movement type 31 carries flag 1, and its vouchers are not shown. Type 2 of voucher
            // 15 has no an19_bewegart row at all.
            Db.Exec("INSERT INTO an19_bewegart VALUES (10, 'Zugang', 0), (31, 'Umbuchung', 1)");
            // Each tuple is voucher, movement type and amount. Every voucher is booked with debit
            // 300 in year 2024, period 1.
            foreach (var (v, art, betrag) in new[] { (10, 10, 1000m), (11, 10, 500m), (12, 10, 200m), (14, 31, 70m), (15, 2, 90m) })
                Db.Exec("INSERT INTO an19_beleg (i_firmid, i_beleg_refid, si_zeilen_refid, i_bewegart, c_inventarid, si_unternr, i_sollkonto, i_habenkonto, "
                    + "si_jahr, si_rel_periode, dec_betrag) VALUES (1, @p0, 1, @p1, 'A' || @p0, 0, 300, 1200, 2024, 1, @p2)", v, art, betrag);
            // Fibu lines for vouchers 10 (debit 1000), 11 (debit 400) and 13 (credit 50). Voucher
            // 12 has no Fibu line and 13 no Anbu voucher.
            foreach (var (v, sh, betrag) in new[] { (10, "S", 1000m), (11, "S", 400m), (13, "H", 50m) })
                Db.Exec("INSERT INTO fibu_belegzeile (i_firm_refid, i_beleg_refid, i_zeilen_refid, si_jahr, si_rel_periode, c_sollhabenkz, i_konto, dec_betrag, eur_betrag) "
                    + "VALUES (1, @p0, 1, 2024, 1, @p1, 300, @p2, @p2)", v, sh, betrag);
        }

        /// <summary>The visible lines of the table, then the totals row (split row, the grid's last); " rot": number in red (unmatched).</summary>
        static List<string> Lines(dlgAbstimmungAG.ctPeriodensaldenTableWindow t)
        {
            // Every visible row of the grid is read through SalTableWindow's context row, then the
            // totals.
            var l = new List<string>();
            // The loop stops at the first row number for which SetContextRow returns false.
            for (int r = 0; t.SetContextRow(r); r++)
                if (t.Rows[r].Visible) l.Add(Line(t, r));
            // If the context can be set to this row number, the totals are read from the grid's
            // last row.
            if (t.SetContextRow(-2147423630)) l.Add(Line(t, t.RowCount - 1));
            return l;
        }

        /// <summary>
        /// The cells are trimmed and joined with "|". " rot" is added when the voucher cell's text
        /// color has a red part of 255, which marks a row found on one side only.
        /// </summary>
        static string Line(dlgAbstimmungAG.ctPeriodensaldenTableWindow t, int i)
            => string.Join("|", new SalTableColumn[] { t.cnBelegRefID, t.csBewegart, t.csInvNr, t.cnAnbuBetrag, t.cbGleich, t.cnFibuBetrag, t.cnDiff }
                .Select(c => c.Text.Trim())) + (t.Rows[i].Cells["cnBelegRefID"].Style.ForeColor.R == 255 ? " rot" : "");

        // 1220: Anbu vouchers beside the ledger lines of the asset account with "=" (a tick) or the difference and a totals row
        [Fact]
        public void AbstimmungAnlagenkonto_ListsBothSides()
        {
            // The data from Anlagenkonto: account 300, 2024, period 1.
            Reset();
            Anlagenkonto();
            List<string> lines = null, summe = null;
            string häkchen = null;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAbstimmungAG>(d =>
                {
                    // Index 0 is account 300, the only asset account.
                    d.cmbKonto.SetListSelectedIndex(0);
                    d.pbOk.PerformClick();
                    lines = Lines(d.ctPeriodensalden);
                    // The tick column reads "1 0 0 0 0": only voucher 10 matches, and the totals
                    // row also has no tick.
                    häkchen = Program.Häkchen(d.ctPeriodensalden, "cbGleich");
                });
                Program.Aktion(m, 1220);
            });
            Assert.Equal("1 0 0 0 0", häkchen);
            // The difference is Fibu minus Anbu: voucher 11 gives 400 − 500 = −100. The totals are
            // 1000 + 500 + 200 = 1,700 for Anbu and 1000 + 400 − 50 = 1,350 for Fibu, a difference
            // of −350. Vouchers 14 and 15 are absent, and only the one-sided rows 12 and 13 are
            // red.
            Assert.Equal(new[] { "10|Zugang|A10/0|1,000.00|1|1,000.00|0.00", "11|Zugang|A11/0|500.00|0|400.00|-100.00", "12|Zugang|A12/0|200.00|0||-200.00 rot",
                "13||||0|-50.00|-50.00 rot", "|Summen:||1,700.00|0|1,350.00|-350.00" }, lines);
        }

        // 1220 "nur Differenzen" hides the equal rows (the totals follow the shown rows); a new fill shows all again with one totals row
        [Fact]
        public void AbstimmungAnlagenkonto_NurDifferenzen()
        {
            // The same data as ListsBothSides.
            Reset();
            Anlagenkonto();
            List<string> hidden = null, again = null;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAbstimmungAG>(d =>
                {
                    d.cmbKonto.SetListSelectedIndex(0);
                    d.pbOk.PerformClick();
                    // cbHide hides the equal rows of the table already filled.
                    d.cbHide.Checked = true; d.cbHide.SendMessage(8198, 0, 0);
                    hidden = Lines(d.ctPeriodensalden);
                    d.pbOk.PerformClick();
                    again = Lines(d.ctPeriodensalden);
                });
                Program.Aktion(m, 1220);
            });
            // Without voucher 10 the totals become 700 for Anbu and 350 for Fibu (400 − 50); the
            // difference stays −350.
            Assert.Equal(new[] { "11|Zugang|A11/0|500.00|0|400.00|-100.00", "12|Zugang|A12/0|200.00|0||-200.00 rot", "13||||0|-50.00|-50.00 rot",
                "|Summen:||700.00|0|350.00|-350.00" }, hidden);
            // The new fill shows all four vouchers again with one totals row, not two.
            Assert.Equal(5, again.Count);
            Assert.Equal("|Summen:||1,700.00|0|1,350.00|-350.00", again[4]);
        }

        // 1220 refused without an account; a period range without bookings says so
        [Fact]
        public void AbstimmungAnlagenkonto_OhneKontoOderBuchungen()
        {
            // All bookings lie in period 1, so period 2 and later has none.
            Reset();
            Anlagenkonto();
            List<string> lines = null;
            bool hide = true;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAbstimmungAG>(d =>
                {
                    // The first OK, with no account chosen yet, gives the first message.
                    d.pbOk.PerformClick();
                    d.cmbKonto.SetListSelectedIndex(0);
                    // Periods from index 2 have no bookings, so the second OK reports an empty
                    // result.
                    d.cmbPeriodeVon.SetListSelectedIndex(2); d.cmbPeriodeVon.SendMessage(8198, 0, 0);
                    d.cmbPeriodeBis.SetListSelectedIndex(2);
                    d.pbOk.PerformClick();
                    lines = Lines(d.ctPeriodensalden);
                    hide = d.cbHide.Enabled;
                });
                Program.Aktion(m, 1220);
            });
            Assert.Equal(new[] { "Bitte wählen Sie zuerst ein Anlagenkonto aus.", "Für das gewählte Anlagenkonto und den gewählten Zeitraum liegen keine Buchungen vor." },
                Program.Messages);
            // The table only holds a totals row of zeros. Its tick is 1 because 0 equals 0.
            Assert.Equal(new[] { "|Summen:||0.00|1|0.00|0.00" }, lines);
            // cbHide is disabled when there are no rows to hide.
            Assert.False(hide);
        }

        // 1220 on account 210: Anbu-only 706 between Fibu-only 705 and 708 (both sides), Anbu-only 710 after Fibu-only 709 (all in the
        // whole year); each Anbu row fetched while passing a Fibu-only row is shown in its turn, for May–July and for the year
        [Fact]
        public void AbstimmungAnlagenkonto_AnbuRowAfterFibuOnlyRow()
        {
            // Account 210 with Anbu vouchers in periods 6, 7 and 9 and Fibu lines in periods 5, 7
            // and 8. Only 708 is on both sides.
            Reset();
            Db.Exec("INSERT INTO fibu_konto (i_firm_refid, i_konto, c_kontoart, i_kennung) VALUES (1, 210, 'KO', 1)");
            Db.Exec("INSERT INTO an19_bewegart VALUES (10, 'Zugang', 0)");
            foreach (var (v, p, betrag) in new[] { (706, 6, 450m), (708, 7, 600m), (710, 9, 80m) })
                Db.Exec("INSERT INTO an19_beleg (i_firmid, i_beleg_refid, si_zeilen_refid, i_bewegart, c_inventarid, si_unternr, i_sollkonto, i_habenkonto, "
                    + "si_jahr, si_rel_periode, dec_betrag) VALUES (1, @p0, 1, 10, 'A' || @p0, 0, 210, 1200, 2024, @p1, @p2)", v, p, betrag);
            foreach (var (v, p, betrag) in new[] { (705, 5, 100m), (708, 7, 600m), (709, 8, 50m) })
                Db.Exec("INSERT INTO fibu_belegzeile (i_firm_refid, i_beleg_refid, i_zeilen_refid, si_jahr, si_rel_periode, c_sollhabenkz, i_konto, dec_betrag, eur_betrag) "
                    + "VALUES (1, @p0, 1, 2024, @p1, 'S', 210, @p2, @p2)", v, p, betrag);
            List<string> mai = null, jahr = null;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAbstimmungAG>(d =>
                {
                    d.cmbKonto.SetListSelectedIndex(0);
                    // The list indexes 5 and 6 give May to July per the heading. That covers 705,
                    // 706 and 708 but not 709 and 710.
                    d.cmbPeriodeVon.SetListSelectedIndex(5); d.cmbPeriodeVon.SendMessage(8198, 0, 0);
                    d.cmbPeriodeBis.SetListSelectedIndex(6);
                    d.pbOk.PerformClick();
                    mai = Lines(d.ctPeriodensalden);
                    // Index 0 widens the range from the start of the year, adding 709 and 710.
                    d.cmbPeriodeVon.SetListSelectedIndex(0); d.cmbPeriodeVon.SendMessage(8198, 0, 0);
                    d.pbOk.PerformClick();
                    jahr = Lines(d.ctPeriodensalden);
                });
                Program.Aktion(m, 1220);
            });
            // Rows come in voucher order: the Fibu-only 705 precedes the Anbu-only 706, which is
            // shown before the matched 708.
            var z = new[] { "705||||0|100.00|100.00 rot", "706|Zugang|A706/0|450.00|0||-450.00 rot", "708|Zugang|A708/0|600.00|1|600.00|0.00" };
            // May to July: Anbu 450 + 600 = 1,050, Fibu 100 + 600 = 700, difference −350.
            Assert.Equal(z.Append("|Summen:||1,050.00|0|700.00|-350.00"), mai);
            // The year adds 709 (Fibu 50) and 710 (Anbu 80): 1,130 against 750, a difference of
            // −380.
            Assert.Equal(z.Concat(new[] { "709||||0|50.00|50.00 rot", "710|Zugang|A710/0|80.00|0||-80.00 rot", "|Summen:||1,130.00|0|750.00|-380.00" }), jahr);
        }

        // 1219: the voucher category of fibu_belegkopf copied into the an19_beleg rows without one
        [Fact]
        public void Buchungsabgleich_CopiesCategory()
        {
            Reset();
            // Firm parameter 2 set to 1 enables the category option; see
            // Buchungsabgleich_WithoutParameter.
            Db.Exec("INSERT INTO fibu_einstellung (i_firm_refid, si_nr, dec_wert) VALUES (1, 2, 1)");
            // Voucher 12 has no category in fibu_belegkopf, so there is nothing to copy for it.
            Db.Exec("INSERT INTO fibu_belegkopf (i_firm_refid, i_beleg_refid, c_kategorie) VALUES (1, 10, 'AB'), (1, 11, 'CD'), (1, 12, NULL)");
            // Voucher 11 already has XY, which must be kept.
            Db.Exec("INSERT INTO an19_beleg (i_firmid, i_beleg_refid, c_kategorie) VALUES (1, 10, NULL), (1, 11, 'XY'), (1, 12, NULL)");
            Program.Answer = 6;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAbgleichAnbuBeleg>(d => d.pbOk.PerformClick());
                Program.Aktion(m, 1219);
            });
            // Only the empty category of voucher 10 is filled, from fibu_belegkopf.
            Assert.Equal("AB", Db.Scalar("SELECT c_kategorie FROM an19_beleg WHERE i_beleg_refid = 10"));
            // An existing category is not overwritten.
            Assert.Equal("XY", Db.Scalar("SELECT c_kategorie FROM an19_beleg WHERE i_beleg_refid = 11"));
            // A source without category leaves the target empty.
            Assert.Null(Db.Scalar("SELECT c_kategorie FROM an19_beleg WHERE i_beleg_refid = 12"));
            Assert.Contains("Der Abgleich der Anbu-Belege wurde durchgeführt.", Program.Messages);
        }
        // 1219 without firm parameter 2: the check box and OK are disabled, nothing changes
        [Fact]
        public void Buchungsabgleich_WithoutParameter()
        {
            // No fibu_einstellung row is inserted, so parameter 2 is missing.
            Reset();
            Db.Exec("INSERT INTO fibu_belegkopf (i_firm_refid, i_beleg_refid, c_kategorie) VALUES (1, 10, 'AB')");
            // The voucher has no category and would get AB if the copy ran.
            Db.Exec("INSERT INTO an19_beleg (i_firmid, i_beleg_refid) VALUES (1, 10)");
            bool an = true;
            Program.Run(m =>
            {
                Program.OnDialog<dlgAbgleichAnbuBeleg>(d =>
                {
                    // an turns true if the check box or OK is enabled or the box is checked.
                    an = d.cbKategorie.Enabled || d.pbOk.Enabled || d.cbKategorie.Checked;
                    // The click is made anyway, and the unchanged category below shows it had no
                    // effect.
                    d.pbOk.PerformClick();
                });
                Program.Aktion(m, 1219);
            });
            // Single unfiltered Scalar: the only an19_beleg row still has no category.
            Assert.Null(Db.Scalar("SELECT c_kategorie FROM an19_beleg"));
            Assert.False(an);
        }
    }
}
