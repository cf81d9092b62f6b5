// Stand-in for the report engine that RS* drive: a plain renderer that collects the records and writes them to a text file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.ProFI.Basis
{
    /// <summary>A record of the report: type, length and numbered character fields.</summary>
    public class clsRSDataRecord
    {
        public int nTyp, nLänge;
        readonly SortedDictionary<int, int> längen = new SortedDictionary<int, int>();
        readonly Dictionary<int, string> werte = new Dictionary<int, string>();
        public bool Create(SalNumber nTyp, SalNumber nLänge, SalNumber nFelder)
        {
            this.nTyp = (int)nTyp; this.nLänge = (int)nLänge; längen.Clear(); werte.Clear();
            for (int i = 1; i <= (int)nFelder; i++) längen[i] = 0;
            return nFelder > 0;
        }
        public bool DefineFirstField(SalNumber nFeld, SalNumber nLänge) { längen[(int)nFeld] = (int)nLänge; return true; }
        /// <summary>Field nFeld follows field nFeld-nAbstand, nLänge long.</summary>
        public bool DefineFieldOnPrec(SalNumber nFeld, SalNumber nAbstand, SalNumber nLänge) { längen[(int)nFeld] = (int)nLänge; return true; }
        public bool SetCharField(SalNumber nFeld, SalString s)
        {
            if (!längen.TryGetValue((int)nFeld, out int l)) return false;
            string v = (string)s; werte[(int)nFeld] = l > 1 && v.Length > l - 1 ? v.Substring(0, l - 1) : v;
            return true;
        }
        /// <summary>The record as one line: its fields separated by " | ".</summary>
        public string Zeile() => string.Join(" | ", längen.Keys.Select(k => werte.TryGetValue(k, out var v) ? v : ""));
    }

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
        public bool Add(clsRSDataRecord rec) { Zeilen.Add(rec.Zeile()); return true; }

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
