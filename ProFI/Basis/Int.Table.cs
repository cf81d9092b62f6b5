// Pelsaria.ProFI.Basis.Int, table part: copying table windows to the clipboard, table messages, Anbu movement types.
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.ProFI.Basis
{
    public partial class Int
    {
        /// <summary>Copies the title, the column titles and the rows having all of nOn and none of nOff as tab-separated text to the clipboard.</summary>
        static bool TabelleKopieren(SalTableWindow t, string sTitel, int nOn, int nOff)
        {
            if (t == null) return false;
            var cols = t.Controls.OfType<SalTableColumn>().Where(c => c.Visible).OrderBy(c => c.Position <= 0 ? int.MaxValue : c.Position).ToList();
            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(sTitel)) sb.AppendLine(sTitel).AppendLine();
            sb.AppendLine(string.Join("\t", cols.Select(c => ((string)c.Title ?? "").Replace("\r\n", " ").Replace("&", ""))));
            SalNumber r = -2147483647 - 1, keep = t.GetContextRow();
            while (t.FindNextRow(ref r, nOn, nOff))
            {
                t.SetContextRow(r);
                sb.AppendLine(string.Join("\t", cols.Select(c => (string)c.Text)));
            }
            t.SetContextRow(keep);
            try { Clipboard.SetText(sb.ToString()); return true; }
            catch (Exception) { return false; }
        }
        /// <summary>All rows but the marked (flag 2) or hidden ones; the callers mark the rows to leave out.</summary>
        public static bool CopyTableToClip(SalTableWindow t, SalString sTitel) => TabelleKopieren(t, sTitel, 0, Sys.ROW_Selected | Sys.ROW_Hidden);
        /// <summary>The selected rows, or all rows when none is selected.</summary>
        public static bool FiTblCopyRows(SalWindowHandle hTbl, SalString sTitel)
        {
            var t = (Control)hTbl as SalTableWindow;
            if (t == null) return false;
            SalNumber r = -2147483647 - 1;
            return TabelleKopieren(t, sTitel, t.FindNextRow(ref r, Sys.ROW_Selected, Sys.ROW_Hidden) ? Sys.ROW_Selected : 0, Sys.ROW_Hidden);
        }
        /// <summary>A row could not be added to the table: says so, returns FALSE.</summary>
        public static SalNumber __Fehler_Tabelle() { MessageStop(NLSTranslate("Die Zeile kann nicht in die Tabelle eingefügt werden.")); return 0; }
        /// <summary>Name of an Anbu movement type (an19_bewegart).</summary>
        public static SalString AnbuGetBewegart(SalNumber n)
        {
            var r = SqlRow("SELECT c_bezeichnung FROM an19_bewegart WHERE i_bewegart = " + SqlFormatNumber(n, 0));
            return r != null ? S(r[0]) : ((int)n).ToString();
        }
    }

    /// <summary>SQL pieces of the asset accounting (Anbu).</summary>
    public static class IntAnbu
    {
        /// <summary>Condition for assets that are not deactivated (an19_stamm.si_status 1 = active).</summary>
        public static SalString IsNotDeaktivSql() => "si_status = 1";
    }

    /// <summary>Fixed Anbu movement types excluded from the reconciliation.</summary>
    public enum AnbuBewegarten { Anfang = 1, Abgang = 2, Rest = 3 }
}
