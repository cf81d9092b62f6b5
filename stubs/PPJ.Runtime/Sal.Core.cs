// Stand-in for the runtime library (Pelsaria.PPJ.Runtime): Sal, core part - the SAL string, number, date and file
// functions the code calls (the window functions are in Sal.Windows.cs).
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace Pelsaria.PPJ.Runtime
{
    public static partial class Sal
    {
        /// <summary>SalNumberToStrX: the number with the given decimals.</summary>
        public static SalString NumberToStrX(SalNumber n, SalNumber decimals) => n.ToString(decimals);
        public static SalNumber DateYear(SalDateTime d) => d.Year();
        public static SalNumber DateMonth(SalDateTime d) => d.Month();
        /// <summary>SalStrLop: removes the first character and returns its code (0 when empty).</summary>
        public static SalNumber StrLop(ref SalString s)
        {
            string t = s.Value;
            if (t.Length == 0) return 0;
            s = t.Substring(1);
            return t[0];
        }
        /// <summary>SalStrSetBufferLength: .NET strings need no buffer; the text is kept.</summary>
        public static SalBoolean StrSetBufferLength(ref SalString s, SalNumber n) { s = s.Value; return true; }
        /// <summary>SalStrScan: first position of the pattern (% any text, _ one character), case-insensitive; -1 when absent.</summary>
        public static SalNumber StrScan(SalString s, SalString pattern)
        {
            string rx = Regex.Escape(pattern.Value).Replace("%", ".*?").Replace("_", ".");
            var m = Regex.Match(s.Value, rx, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return m.Success ? m.Index : -1;
        }
        /// <summary>SalFileGetDateTime: the file's last write time; FALSE when there is no such file.</summary>
        public static SalBoolean FileGetDateTime(SalString path, ref SalDateTime dt)
        {
            string p = SalFileHandle.MapPath(path);
            if (!File.Exists(p) && !Directory.Exists(p)) return false;
            dt = File.GetLastWriteTime(p);
            return true;
        }
    }
}
