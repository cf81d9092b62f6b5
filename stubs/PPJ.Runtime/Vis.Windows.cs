// Stand-in for the runtime library (Pelsaria.PPJ.Runtime): the Vis list and table functions.
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PPJ.Runtime.Vis
{
	public static partial class Vis
	{
		static System.Collections.IList Items(Control c) => c is ComboBox cb ? (System.Collections.IList)cb.Items : c is ListBox lb ? lb.Items : null;
		static SalListItem Item(Control c, int i) { var l = Items(c); return l != null && i >= 0 && i < l.Count ? l[i] as SalListItem : null; }

		/// <summary>Adds an item with a data value; returns its index.</summary>
		public static SalNumber ListAddValue(SalWindowHandle w, SalString text, SalNumber value)
		{
			var l = Items(w); if (l == null) return -1;
			return l.Add(new SalListItem { Text = text, Value = value });
		}
		public static SalNumber ListInsertValue(SalWindowHandle w, SalNumber i, SalString text, SalNumber value)
		{
			var l = Items(w); if (l == null) return -1;
			int k = (int)i; var it = new SalListItem { Text = text, Value = value };
			if (k < 0 || k >= l.Count) return l.Add(it);
			l.Insert(k, it); return k;
		}
		/// <summary>The data value of an item (Null when it has none).</summary>
		public static SalNumber ListGetValue(SalWindowHandle w, SalNumber i) => Item(w, (int)i)?.Value is SalNumber n ? n : SalNumber.Null;
		public static SalString ListGetText(SalWindowHandle w, SalNumber i) => Item(w, (int)i)?.Text ?? "";
		public static SalBoolean ListSetText(SalWindowHandle w, SalNumber i, SalString text)
		{
			var l = Items(w); var it = Item(w, (int)i); if (it == null) return false;
			it.Text = text; l[(int)i] = it; return true;
		}

		public static SalBoolean TblSetRowColor(SalWindowHandle t, SalNumber row, SalNumber color) => t.Control is SalTableWindow tw && (bool)tw.SetRowColor(row, color);
		/// <summary>Sizes a column (hWndNULL: every column) to its widest cell.</summary>
		public static SalBoolean TblAutoSizeColumn(SalWindowHandle t, SalWindowHandle col)
		{
			if (col.IsNull && t.Control is SalTableWindow all) { all.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells); return true; }
			if (!(t.Control is SalTableWindow tw) || !(col.Control is SalTableColumn c)) return false;
			if (c.GridColumn == null || c.Table != tw) return false;
			tw.AutoResizeColumn(c.GridColumn.Index, DataGridViewAutoSizeColumnMode.AllCells);
			return true;
		}
		/// <summary>Sets or clears window style bits; for check boxes and radio buttons 0x20 puts the box on the
		/// right (text left) and 0x200 aligns the text right.</summary>
		public static SalBoolean WinSetStyle(SalWindowHandle w, SalNumber style, SalBoolean set)
		{
			int st = (int)style; bool on = (bool)set;
			if (!(w.Control is ButtonBase b)) return false;
			var cb = b as CheckBox; var rb = b as RadioButton;
			var box = on && (st & 0x20) != 0 ? System.Drawing.ContentAlignment.MiddleRight : System.Drawing.ContentAlignment.MiddleLeft;
			if ((st & 0x20) != 0) { if (cb != null) cb.CheckAlign = box; if (rb != null) rb.CheckAlign = box; }
			if ((st & 0x200) != 0) b.TextAlign = on ? System.Drawing.ContentAlignment.MiddleRight : System.Drawing.ContentAlignment.MiddleLeft;
			return true;
		}
		public static SalBoolean WinIsWindow(SalWindowHandle w) => !w.IsNull;
	}
}
