// Stand-in for the runtime library (Pelsaria.PPJ.Runtime): SalFileHandle, a SAL file handle over a real file.
// Paths written with '\' and in any letter case are mapped to the file system (Linux/Mono).
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Pelsaria.PPJ.Runtime
{
    public class SalFileHandle
    {
        public static SalFileHandle Null => new SalFileHandle();
        // SAL open flags
        const int OF_Create = 4096, OF_Exist = 16384, OF_Append = 32768;
        internal FileStream Stream;

        /// <summary>Opens the file (SalFileOpen flags); OF_Exist only tests that it exists. FALSE when it cannot be opened.</summary>
        public SalBoolean Open(SalString path, SalNumber flags)
        {
            Close();
            int f = (int)flags;
            string p = MapPath(path);
            try
            {
                if ((f & OF_Exist) != 0) return File.Exists(p);
                if ((f & OF_Create) != 0) Stream = new FileStream(p, FileMode.Create, FileAccess.ReadWrite);
                else if ((f & OF_Append) != 0) { Stream = new FileStream(p, FileMode.OpenOrCreate, FileAccess.ReadWrite); Stream.Seek(0, SeekOrigin.End); }
                else Stream = new FileStream(p, FileMode.Open, (f & 3) == 0 ? FileAccess.Read : FileAccess.ReadWrite, FileShare.ReadWrite);
                return true;
            }
            catch (Exception) { Stream = null; return false; }
        }
        public SalBoolean Close() { if (Stream == null) return false; Stream.Dispose(); Stream = null; return true; }
        /// <summary>Moves the position (origin 0 = start, 1 = current, 2 = end), clamped to the file; returns the new position.</summary>
        public SalNumber Seek(SalNumber offset, SalNumber origin)
        {
            if (Stream == null) return -1;
            long b = (int)origin == 2 ? Stream.Length : (int)origin == 1 ? Stream.Position : 0;
            Stream.Position = Math.Max(0, Math.Min(Stream.Length, b + (long)offset));
            return Stream.Position;
        }
        /// <summary>Reads up to n bytes as text (Windows-1252); returns the number read.</summary>
        public SalNumber Read(ref SalString s, SalNumber n)
        {
            if (Stream == null) return 0;
            var buf = new byte[Math.Max(0, (int)n)];
            int k = Stream.Read(buf, 0, buf.Length);
            s = Enc.GetString(buf, 0, k);
            return k;
        }

        internal static readonly Encoding Enc = GetEnc();
        static Encoding GetEnc() { try { return Encoding.GetEncoding(1252); } catch (Exception) { return Encoding.GetEncoding(28591); } }

        /// <summary>A SAL path as a path of this system: '\' becomes the separator, and each part that does not exist
        /// as written is matched case-insensitively.</summary>
        public static string MapPath(string path)
        {
            char sep = Path.DirectorySeparatorChar;
            string p = (path ?? "").Replace('\\', sep);
            if (sep == '\\' || File.Exists(p) || Directory.Exists(p)) return p;
            var parts = p.Split(sep);
            for (int i = 0; i < parts.Length; i++)
            {
                string dir = i == 0 ? "." : i == 1 && parts[0] == "" ? "/" : string.Join(sep.ToString(), parts, 0, i);
                string full = Path.Combine(dir, parts[i]);
                if (parts[i] == "" || parts[i] == "." || parts[i] == ".." || File.Exists(full) || Directory.Exists(full) || !Directory.Exists(dir)) continue;
                parts[i] = Directory.EnumerateFileSystemEntries(dir).Select(Path.GetFileName).FirstOrDefault(e => string.Equals(e, parts[i], StringComparison.OrdinalIgnoreCase)) ?? parts[i];
            }
            return string.Join(sep.ToString(), parts);
        }
    }
}
