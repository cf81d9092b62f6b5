// Pelsaria.ProFI.Basis.Int, profile part: INI files of the user (window places, column layouts, last inputs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.ProFI.Basis
{
    public partial class Int
    {
        /// <summary>The user's INI file sFile (e.g. "REWE-Module") in his application data, or beside the program for bGlobal.</summary>
        public static string ProfilePfad(string sFile, bool bGlobal)
        {
            // bGlobal takes the program's base directory; otherwise the file lives in a "ProFI"
            // folder under the user's application data.
            string dir = bGlobal ? AppDomain.CurrentDomain.BaseDirectory
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ProFI");
            // CreateDirectory does nothing when the folder exists and makes sure the later
            // File.WriteAllText in IniWrite finds its folder.
            Directory.CreateDirectory(dir);
            // A null or empty sFile falls back to ProFI.ini; "REWE-Module" becomes
            // REWE-Module.ini.
            return Path.Combine(dir, (string.IsNullOrEmpty(sFile) ? "ProFI" : sFile) + ".ini");
        }

        internal static Dictionary<string, Dictionary<string, string>> IniRead(string path)
        {
            // Section and key names compare case-insensitively, so "[Optionen]" and "[OPTIONEN]"
            // are one section.
            var d = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, string> sec = null;
            // A missing file yields an empty dictionary, so readers get their defaults.
            if (File.Exists(path))
                foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
                {
                    // Lines before the first section header are dropped because sec is still null,
                    // as are blank lines and lines starting with ';' or '#'.
                    string l = raw.Trim();
                    if (l.StartsWith("[") && l.EndsWith("]"))
                    {
                        // The name between the brackets, trimmed: "[ Fenster ]" gives "Fenster".
                        string n = l.Substring(1, l.Length - 2).Trim();
                        // A repeated section continues the first one; a repeated key keeps its
                        // last value. Only the first '=' splits a line, so "a=b=c" stores key "a"
                        // with value "b=c".
                        if (!d.TryGetValue(n, out sec)) d[n] = sec = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    }
                    else if (sec != null && l.Length > 0 && l[0] != ';' && l[0] != '#' && l.Contains("="))
                    { int i = l.IndexOf('='); sec[l.Substring(0, i).Trim()] = l.Substring(i + 1).Trim(); }
                }
            return d;
        }

        static void IniWrite(string path, Dictionary<string, Dictionary<string, string>> d)
        {
            var sb = new StringBuilder();
            // The whole file is rebuilt from the dictionary, so comment lines dropped by IniRead
            // do not survive a write.
            foreach (var s in d) { sb.Append('[').Append(s.Key).AppendLine("]"); foreach (var kv in s.Value) sb.Append(kv.Key).Append('=').AppendLine(kv.Value); sb.AppendLine(); }
            File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
        }

        /// <summary>Reads a value; sDefault when missing. True when the key exists.</summary>
        public static bool ProfileReadString(SalString sSection, SalString sKey, SalString sDefault, ref SalString sValue, SalString sFile, bool bGlobal)
        {
            // Every call reads the file anew; nothing is cached between calls.
            var d = IniRead(ProfilePfad(sFile, bGlobal));
            // Both the section and the key must exist; a key with an empty value counts as found
            // and yields "".
            bool ok = d.TryGetValue(sSection, out var s) && s.TryGetValue(sKey, out var v);
            sValue = ok ? d[sSection][sKey] : (string)sDefault;
            return ok;
        }

        /// <summary>Writes a value; a Null value deletes the key, a Null key writes the section alone (e.g. the product's name).</summary>
        public static bool ProfileWriteString(SalString sSection, SalString sKey, SalString sValue, SalString sFile, bool bGlobal)
        {
            string p = ProfilePfad(sFile, bGlobal);
            var d = IniRead(p);
            // Read, change, write back: the whole file is rewritten for each value.
            string sec = sSection;
            if (!d.TryGetValue(sec, out var s)) d[sec] = s = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // A Null or empty key writes only the section, which is created above if it is
            // missing.
            if (!sKey.IsNull && (string)sKey != "")
            {
                // CR is removed and LF becomes a blank so that the value stays on one line:
                // "a\r\nb" is stored as "a b".
                if (sValue.IsNull) s.Remove(sKey); else s[sKey] = ((string)sValue).Replace("\r", "").Replace("\n", " ");
            }
            // Only an IOException turns into false; other exceptions from the write reach the
            // caller.
            try { IniWrite(p, d); return true; } catch (IOException) { return false; }
        }

        /// <summary>
        /// Both helpers use the user's ProFI.ini in application data; Read gives "" for a missing
        /// key.
        /// </summary>
        static SalString Read(string sec, string key) { SalString v = ""; ProfileReadString(sec, key, "", ref v, "ProFI", false); return v; }
        static void Write(string sec, string key, string v) => ProfileWriteString(sec, key, v, "ProFI", false);

        /// <summary>Puts a window back where it was saved; false when nothing was saved.</summary>
        public static bool ProfileRestoreLocation(SalString sSection, SalString sName, Form f, ref SalNumber nState, ref SalString sStamp)
        {
            // The text has the form "X,Y,Width,Height,state,stamp", as written by
            // ProfileSaveLocation.
            string[] a = ((string)Read(sSection, sName)).Split(',');
            if (a.Length < 6 || !a.Take(5).All(x => int.TryParse(x, out _))) return false;
            int[] n = a.Take(5).Select(int.Parse).ToArray();
            // The size is at least 100 by 80: "10,20,50,30,0,x" gives a 100x80 window at 10,20.
            var r = new System.Drawing.Rectangle(n[0], n[1], Math.Max(100, n[2]), Math.Max(80, n[3]));
            // A rectangle that meets no screen's working area is not restored, so the window
            // cannot open out of sight.
            if (!Screen.AllScreens.Any(s => s.WorkingArea.IntersectsWith(r))) return false;
            // Manual is needed, otherwise the form picks its own start position when shown.
            f.StartPosition = FormStartPosition.Manual; f.Bounds = r;
            nState = n[4]; sStamp = a[5];
            // Maximising after setting the bounds keeps r as the size the window returns to; state
            // 1 is only handed back in nState.
            if (n[4] == 2) f.WindowState = FormWindowState.Maximized;
            return true;
        }

        /// <summary>Saves the window's place and state (0 normal, 1 minimised, 2 maximised).</summary>
        public static void ProfileSaveLocation(SalString sSection, SalString sName, Form f, SalNumber nState, SalString sStamp)
        {
            // When maximised or minimised, Bounds is not the normal rectangle; RestoreBounds is.
            var r = f.WindowState == FormWindowState.Normal ? f.Bounds : f.RestoreBounds;
            Write(sSection, sName, string.Join(",", r.X, r.Y, r.Width, r.Height, (int)nState, (string)sStamp));
        }

        static List<SalTableColumn> Spalten(Control tbl) => tbl.Controls.OfType<SalTableColumn>().ToList();

        /// <summary>Saves the positions, widths and visibility of a table's columns.</summary>
        public static void ProfileSpeichereSpalten(SalString sSection, SalString sKey, SalTableWindow tbl)
            => Write(sSection, sKey, string.Join(";", Spalten(tbl).Select(c => c.Name + ":" + (int)c.Position + ":" + c.Width + ":" + (c.Visible ? 1 : 0))));

        /// <summary>Restores what ProfileSpeichereSpalten saved; columns not named stay as they are.</summary>
        public static void ProfileRekonstruiereSpalten(SalString sSection, SalString sKey, SalTableWindow tbl)
        {
            // ToDictionary throws an ArgumentException if two columns share a name.
            var cols = Spalten(tbl).ToDictionary(c => c.Name, c => c);
            foreach (string e in ((string)Read(sSection, sKey)).Split(';'))
            {
                string[] a = e.Split(':');
                // Each entry is "name:position:width:visible"; short entries and unknown names are
                // skipped.
                if (a.Length < 4 || !cols.TryGetValue(a[0], out var c)) continue;
                if (int.TryParse(a[2], out int w) && w > 0) c.Width = w;
                // Only a positive position is applied; zero or text leaves the column where it is.
                if (int.TryParse(a[1], out int i) && i > 0) c.Position = i;
            }
        }
    }
}
