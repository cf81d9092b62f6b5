// Stand-in for the runtime library (Pelsaria.PPJ.Runtime): the window functions of SalWindowHandle
// (messages, list, table and column functions called on a handle).
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PPJ.Runtime
{
	public partial struct SalWindowHandle
	{
		/// <summary>The table (for a column: its table).</summary>
		SalTableWindow Tbl => c as SalTableWindow ?? (c as SalTableColumn)?.Table;
		SalTableColumn Col => c as SalTableColumn;

		public SalNumber SendMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Send(c, msg, wParam, lParam);
		public SalBoolean PostMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Post(c, msg, wParam, lParam);
		public SalBoolean DestroyWindow() => c.DestroyWindow();
		public SalBoolean HideWindow() => c.HideWindow();
		public SalBoolean ShowWindow() => c.ShowWindow();
		public SalBoolean EnableWindow() => c.EnableWindow();
		public SalBoolean DisableWindow() => c.DisableWindow();
		public SalBoolean IsEnabled() => c.IsEnabled();
		public SalBoolean SetFocus() => c.SetFocus();
		public SalBoolean SetText(SalString s) => c.SetWindowText(s);
		public SalString GetText() => c.GetWindowText();
		public SalBoolean SetWindowColor(SalNumber index, SalNumber color) => c.SetWindowColor(index, color);
		public SalWindowHandle GetNextChild(SalNumber types) => c.GetNextChild(types);
		public SalWindowHandle GetFirstChild(SalNumber types) => c.GetFirstChild(types);

		// list functions (combo and list boxes, drop-down list of a table column)
		public SalNumber AddListItem(SalString s) => c is SalComboBox cb ? cb.AddListItem(s) : c is SalListBox lb ? lb.AddListItem(s) : c is SalTableColumn tc ? tc.AddListItem(s) : -1;
		public SalNumber InsertListItem(SalNumber i, SalString s) => c is SalComboBox cb ? cb.InsertListItem(i, s) : c is SalListBox lb ? lb.InsertListItem(i, s) : -1;
		public SalBoolean ClearList() => c is SalComboBox cb ? cb.ClearList() : c is SalListBox lb ? lb.ClearList() : (SalBoolean)false;
		public SalNumber GetListSelectedIndex() => c is ListControl l ? l.SelectedIndex : -1;
		public SalString GetListItemText(SalNumber i) => c is SalComboBox cb ? cb.GetListItemText(i) : c is SalListBox lb ? lb.GetListItemText(i) : (SalString)"";

		// table functions
		public SalBoolean SetRowFlags(SalNumber row, SalNumber flags, SalBoolean set) => Tbl != null && (bool)Tbl.SetRowFlags(row, flags, set);
		public SalNumber GetRowFlags(SalNumber row) => Tbl == null ? 0 : Tbl.GetRowFlags(row);
		public SalBoolean QueryRowFlags(SalNumber row, SalNumber flags) => Tbl != null && (bool)Tbl.QueryRowFlags(row, flags);
		public SalBoolean SetContextRow(SalNumber row) => Tbl != null && (bool)Tbl.SetContextRow(row);
		public SalNumber InsertRow(SalNumber row) => Tbl == null ? Sys.TBL_Error : Tbl.InsertRow(row);
		public SalNumber ColumnSum(SalNumber col, SalNumber on, SalNumber off) => Tbl == null ? 0 : Tbl.ColumnSum(col, on, off);
		public SalBoolean QuerySplitWindow(ref SalNumber rows, ref SalBoolean drag) => Tbl != null && (bool)Tbl.QuerySplitWindow(ref rows, ref drag);
		public SalBoolean DefineSplitWindow(SalNumber rows, SalBoolean drag) => Tbl != null && (bool)Tbl.DefineSplitWindow(rows, drag);
		public SalNumber GetColumnID() => Col == null ? 0 : Col.GetColumnID();
		public SalBoolean SetColumnPosition(SalNumber pos) => Col != null && (bool)Col.SetColumnPosition(pos);
	}
}
