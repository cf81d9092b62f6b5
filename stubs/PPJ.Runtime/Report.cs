// Stand-in for the report engine of the runtime library (Pelsaria.PPJ.Runtime) that Basis' RS* functions drive:
// a plain renderer that collects the records' lines and writes them to a text file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime
{
    /// <summary>An open report: its definition file and the lines of the records added.</summary>
    public class Report
    {
        static readonly Dictionary<int, Report> offen = new Dictionary<int, Report>();
        static int nächste = 1;
        public string Datei, ReportID;
        public readonly List<string> Zeilen = new List<string>();

        public static SalNumber Open(SalString sFile, SalString sID)
        {
            string f = ((string)sFile).Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(f)) return 0;
            // a definition file with sections must hold the report's section [id]
            var secs = File.ReadAllLines(f).Select(l => l.Trim()).Where(l => l.StartsWith("[")).ToList();
            if (secs.Count > 0 && !secs.Contains("[" + (string)sID + "]")) return 0;
            offen[nächste] = new Report { Datei = f, ReportID = sID };
            return nächste++;
        }
        public static Report Get(SalNumber n) => offen.TryGetValue((int)n, out var r) ? r : null;
        public static void Close(SalNumber n) => offen.Remove((int)n);
        public bool Add(string zeile) { Zeilen.Add(zeile); return true; }

        /// <summary>Writes the report to ProFI-Reports/&lt;name&gt;.txt in the temp folder; returns the file's path.</summary>
        public string Write(SalString sName)
        {
            string dir = Path.Combine(Path.GetTempPath(), "ProFI-Reports");
            Directory.CreateDirectory(dir);
            string n = string.Concat(((string)sName ?? "Report").Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c));
            string p = Path.Combine(dir, (n == "" ? "Report" : n) + ".txt");
            try { File.WriteAllText(p, Text(sName), Encoding.UTF8); return p; } catch (IOException) { return null; }
        }
        string Text(string sName) => (sName ?? "") + Environment.NewLine + "(" + Path.GetFileName(Datei) + " " + ReportID + ")"
            + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, Zeilen) + Environment.NewLine;

        /// <summary>Writes the file and shows the report's text in a window.</summary>
        public SalWindowHandle View(SalString sName, Control owner)
        {
            Write(sName);
            var f = new Form { Text = sName, Width = 800, Height = 600, StartPosition = FormStartPosition.CenterScreen };
            f.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill,
                Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9), Text = Text(sName).Replace("\n", "\r\n").Replace("\r\r", "\r") });
            f.Show(owner?.FindForm());
            return f;
        }
    }
}
