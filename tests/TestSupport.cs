// Test support: a database of the tests' own (abgleich_test, the schema loaded fresh), the program
// started through App.Run as the user starts it, and dialogs driven from the message loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Npgsql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Fibuabgl;
using Pelsaria.ProFI.Fibuabgl.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Abgleich.Tests
{
    public static class Db
    {
        public static readonly string Name = Environment.GetEnvironmentVariable("ABGLEICH_TEST_DB") ?? "abgleich_test";
        static bool schemaLoaded;

        static Db()
        {
            // the shipped settings file, pointed at the tests' own database
            string ini = Pelsaria.ProFI.Basis.Int.SettingsPath;
            File.WriteAllText(ini, File.ReadAllText(ini).Replace("Database=abgleich\n", "Database=" + Name + "\n").Replace("Database=abgleich\r\n", "Database=" + Name + "\r\n"));
        }

        public static NpgsqlConnection Open()
        {
            var c = new NpgsqlConnection("Host=localhost;Username=abgleich;Password=abgleich;Database=" + Name);
            c.Open();
            return c;
        }

        public static void Exec(string sql, params object[] args)
        {
            using (var c = Open())
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
                cmd.ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (var c = Open())
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
                var v = cmd.ExecuteScalar();
                return v is DBNull ? null : v;
            }
        }

        /// <summary>Empties every table (the schema loaded once per run) and inserts firm 1, its user with the
        /// given rights and the firm's values.</summary>
        public static void Reset(int rechte3 = 0x400000, string waehrung = "EUR")
        {
            if (!schemaLoaded)
            {
                string dir = Path.GetDirectoryName(typeof(Db).Assembly.Location);
                while (dir != null && !File.Exists(Path.Combine(dir, "db", "schema.sql"))) dir = Path.GetDirectoryName(dir);
                dir = dir ?? Environment.GetEnvironmentVariable("ABGLEICH_ROOT");
                Exec(File.ReadAllText(Path.Combine(dir, "db", "schema.sql")));
                schemaLoaded = true;
            }
            Exec("DO $$ DECLARE t text; BEGIN FOR t IN SELECT schemaname||'.'||tablename FROM pg_tables WHERE schemaname IN ('public','dbo','kw') LOOP EXECUTE 'TRUNCATE ' || t; END LOOP; END $$");
            Exec("INSERT INTO firm (i_firm_refid, c_name, d_start) VALUES (1, 'Testfirma', DATE '2020-01-01')");
            Exec("INSERT INTO fibu_benutzerrechte (i_firm_refid, c_name, i_rechte1, i_rechte2, i_rechte3) VALUES (1, 'abgleich', -1, -1, @p0)", rechte3);
            Exec("INSERT INTO fibu_firmenwerte (i_firm_refid, si_jahr, d_jahr, c_waehrung, d_letzter_abschluss, d_periode_von, d_periode_bis, si_periode) "
                + "VALUES (1, 2024, DATE '2024-01-01', @p0, DATE '2023-12-31', DATE '2024-01-01', DATE '2024-01-31', 1)", waehrung);
        }
    }

    /// <summary>Starts the program as its user does (App.Main's App.Run) and runs a body once the main window
    /// stands; message boxes are answered by the test.</summary>
    public static class Program
    {
        public static readonly List<string> Messages = new List<string>();
        /// <summary>The answer the next message boxes get (IDOK = 1, IDYES = 6, IDNO = 7).</summary>
        public static int Answer = 1;

        /// <summary>Runs the program; the body gets the main window once it stands. False when no main window opened.</summary>
        public static bool Run(Action<mdiMain> body)
        {
            Messages.Clear();
            SalMessageBox.TestAnswer = (text, caption, style) => { Messages.Add(text); return Answer; };
            Exception error = null;
            bool done = false;
            EventHandler idle = null;
            idle = (s, e) =>
            {
                var m = App.Statics.mdiMain;
                if (done || m == null || !m.Visible) return;
                done = true;
                Application.Idle -= idle;
                try { body?.Invoke(m); } catch (Exception ex) { error = ex; }
                finally { m.Close(); }
            };
            Application.Idle += idle;
            // a watchdog on the message loop: a job that doesn't end closes its windows after 90 s and fails
            var started = DateTime.Now;
            bool timedOut = false;
            var watchdog = new Timer { Interval = 1000 };
            watchdog.Tick += (s, e) =>
            {
                if ((DateTime.Now - started).TotalSeconds < 90) return;
                timedOut = true;
                foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToArray()) f.Close();
            };
            watchdog.Start();
            try { new App().Run(new string[0]); }
            finally
            {
                Application.Idle -= idle; Answer = 1; watchdog.Dispose();
                foreach (var d in pending) Application.Idle -= d;
                pending.Clear();
            }
            if (dialogError != null) { var d = dialogError; dialogError = null; throw new Exception("in a dialog: " + d.Message, d); }
            if (timedOut) throw new TimeoutException("the program did not end: " + string.Join(" | ", Messages));
            if (error != null) throw new Exception("in the program: " + error.Message, error);
            if (body != null && !done) throw new Exception("no main window: " + string.Join(" | ", Messages));
            return done;
        }

        /// <summary>Runs the action on the first open form of type T once it shows (from inside its modal loop),
        /// then closes it if the action left it open.</summary>
        static readonly List<EventHandler> pending = new List<EventHandler>();
        static Exception dialogError;

        public static void OnDialog<T>(Action<T> action) where T : Form
        {
            EventHandler idle = null;
            idle = (s, e) =>
            {
                var f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (f == null) return;
                Application.Idle -= idle;
                pending.Remove(idle);
                try { action(f); }
                catch (Exception ex) { dialogError = dialogError ?? ex; }
                finally { if (!f.IsDisposed && f.Visible) f.Close(); }
            };
            pending.Add(idle);
            Application.Idle += idle;
        }

        /// <summary>Sends the ribbon's action message 16585 with the action id to the main window.</summary>
        public static void Aktion(mdiMain m, int id) => m.SendMessage(16585, id, 0);

        /// <summary>Types the text into a field that has the focus, as the keyboard does.</summary>
        public static void Tippen(TextBox f, string text)
        {
            f.Focus(); f.Text = text; f.Modified = true;
        }

        /// <summary>Clicks the row's cell of the column (else its first shown cell) with the mouse, twice for a double-click (the
        /// pointer on the cell, as the table reads it there).</summary>
        public static void Klicken(DataGridView t, int row, string col = null, bool doppelt = false)
        {
            var r = t.GetCellDisplayRectangle(col != null ? t.Columns[col].Index : t.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index, row, false);
            Klicken(t, r.X + 2, r.Y + 2, doppelt);
        }

        /// <summary>Clicks the control at (x, y) with the mouse: the pointer there and the button's window messages (down, up; down
        /// again as a double-click), as the mouse sends them.</summary>
        public static void Klicken(Control c, int x = 2, int y = 2, bool doppelt = false)
        {
            Pump();
            Cursor.Position = c.PointToScreen(new System.Drawing.Point(x, y));
            foreach (int m in doppelt ? new[] { 0x201, 0x202, 0x203, 0x202 } : new[] { 0x201, 0x202 })
                typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(c, new object[] { Message.Create(c.Handle, m, (IntPtr)(m == 0x202 ? 0 : 1), (IntPtr)(y << 16 | x)) });
        }

        /// <summary>Presses the key in the form, as the keyboard does when no field takes it.</summary>
        public static void Taste(Form f, Keys k)
            => typeof(Form).GetMethod("ProcessDialogKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(f, new object[] { k });

        /// <summary>Runs the action with the message boxes shown for real (modal, as the user sees them); each is answered with Answer
        /// (an OK box with OK) once it stands, its text goes to Messages.</summary>
        public static void MitBoxen(Action action)
        {
            var hook = SalMessageBox.TestAnswer;
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            EventHandler idle = (s, e) =>
            {
                var b = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                if (b == null) return;
                Messages.Add((string)b.GetType().GetField("msgbox_text", flags).GetValue(b));
                b.DialogResult = (MessageBoxButtons)b.GetType().GetField("msgbox_buttons", flags).GetValue(b) == MessageBoxButtons.OK ? DialogResult.OK : (DialogResult)Answer;
                b.Close();
            };
            SalMessageBox.TestAnswer = null;
            Application.Idle += idle;
            try { action(); }
            finally { Application.Idle -= idle; SalMessageBox.TestAnswer = hook; }
        }

        /// <summary>The check boxes of the column as the table paints them, a row each: 1 ticked, 0 not (a dark point inside the box).</summary>
        public static string Häkchen(DataGridView t, string col)
        {
            using (var b = new System.Drawing.Bitmap(t.Width, t.Height))
            {
                t.DrawToBitmap(b, new System.Drawing.Rectangle(0, 0, t.Width, t.Height));
                return string.Join(" ", Enumerable.Range(0, t.RowCount).Where(r => t.Rows[r].Displayed).Select(r =>
                {
                    var c = t.GetCellDisplayRectangle(t.Columns[col].Index, r, false);
                    int x = c.X + (c.Width - 13) / 2 + 3, y = c.Y + (c.Height - 13) / 2 + 3;
                    return Enumerable.Range(0, 49).Any(i => b.GetPixel(x + i % 7, y + i / 7).GetBrightness() < 0.5) ? "1" : "0";
                }));
            }
        }

        public static void Pump()
        {
            for (int i = 0; i < 20; i++) Application.DoEvents();
        }
    }
}
