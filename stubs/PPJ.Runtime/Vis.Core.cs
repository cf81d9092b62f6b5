// Stand-in for the runtime library (Pelsaria.PPJ.Runtime.Vis): Vis, core part - the string and file functions of the
// Vis library the code calls (list and table functions are in Vis.Windows.cs).
using System;
using System.IO;
using System.Linq;

namespace Pelsaria.PPJ.Runtime.Vis
{
    public static partial class Vis
    {
        /// <summary>VisStrScanReverse: last position of the text at or before nStart (-1 = from the end); -1 when absent.</summary>
        public static SalNumber StrScanReverse(SalString s, SalNumber nStart, SalString find)
        {
            string t = s.Value, f = find.Value;
            if (t.Length == 0 || f.Length == 0) return -1;
            int st = (int)nStart < 0 || (int)nStart >= t.Length ? t.Length - 1 : (int)nStart;
            return t.LastIndexOf(f, st, StringComparison.Ordinal);
        }
        /// <summary>VisDosEnumDirs: the names of the directories matching the pattern (e.g. ".\*"), sorted; returns their count.</summary>
        public static SalNumber DosEnumDirs(SalString pattern, SalArray<SalString> names)
        {
            string p = SalFileHandle.MapPath(pattern), dir = Path.GetDirectoryName(p), pat = Path.GetFileName(p);
            if (string.IsNullOrEmpty(dir)) dir = ".";
            names.SetUpperBound(1, -1);
            if (!Directory.Exists(dir)) return 0;
            var l = Directory.GetDirectories(dir, pat == "" ? "*" : pat).Select(Path.GetFileName).OrderBy(x => x, StringComparer.OrdinalIgnoreCase).ToList();
            for (int i = 0; i < l.Count; i++) names[i] = l[i];
            return l.Count;
        }
        /// <summary>VisFileOpen: opens the file into h (flags as SalFileOpen; 0 = read); returns 0 when it worked, else -1.</summary>
        public static SalNumber FileOpen(ref SalFileHandle h, SalString path, SalNumber flags)
        {
            if (h == null) h = new SalFileHandle();
            return h.Open(path, flags) ? 0 : -1;
        }
        /// <summary>VisFileSeek: moves the position (origin 0 start, 1 current, 2 end); returns the new position.</summary>
        public static SalNumber FileSeek(SalFileHandle h, SalNumber offset, SalNumber origin) => h?.Seek(offset, origin) ?? -1;
        /// <summary>VisFileRead: reads up to n bytes into s; returns the number read.</summary>
        public static SalNumber FileRead(SalFileHandle h, ref SalString s, SalNumber n) => h?.Read(ref s, n) ?? 0;
        public static SalNumber FileClose(SalFileHandle h) => h != null && h.Close() ? 0 : -1;
    }
}
