// Stand-in for the runtime library (Pelsaria.PPJ.Runtime): table windows (a grid with columns, rows,
// a context row, row flags and Populate from SQL) on a Windows Forms DataGridView.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PPJ.Runtime.Windows
{
	/// <summary>A table window. Rows are numbered from 0; split rows (in the lower part, InsertRow with a number
	/// below -1) are numbered from TBL_MinRow + 2 and stay through ResetTable. Each row keeps its SAL flags; the
	/// column objects (SalTableColumn children) read and write the cells of the context row.</summary>
	public class SalTableWindow : DataGridView, ISalWindow
	{
		public event WindowActionsEventHandler WindowActions;
		WindowActionsEventHandler ISalWindow.ActionHandlers => WindowActions;
		void ISalWindow.ClassActions(WindowActionsEventArgs e) => OnClassWindowActions(e);
		protected virtual void OnClassWindowActions(WindowActionsEventArgs e) { }
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Send(this, msg, wParam, lParam);
		public SalBoolean PostMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Post(this, msg, wParam, lParam);

		internal readonly List<SalTableColumn> SalColumns = new List<SalTableColumn>();
		const int SplitBase = Sys.TBL_MinRow + 2;
		int ctx = -1, loading, tableFlags, splitCount, splitRows; bool splitDrag;

		public SalTableWindow()
		{
			AllowUserToAddRows = false; AllowUserToDeleteRows = false; AllowUserToResizeRows = false;
			RowHeadersWidth = 24; SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2; BackgroundColor = SystemColors.Window;
			// a binding context of its own: Mono's grid resets its current cell when it first asks its form for one (a list cell's editor does)
			BindingContext = new BindingContext();
			SalWindow.Hook(this, false);
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control is SalTableColumn c && !SalColumns.Contains(c))
			{
				SalColumns.Add(c); c.Table = this; c.Visible = c.Visible;
				c.GridColumn = new DataGridViewTextBoxColumn { ValueType = typeof(object), SortMode = DataGridViewColumnSortMode.NotSortable };
				Columns.Add(c.GridColumn); c.Sync();
			}
		}

		/// <summary>Columns in position order (Position, then creation order).</summary>
		internal List<SalTableColumn> ByPosition()
		{
			var l = new List<SalTableColumn>(SalColumns);
			l.Sort((a, b) => a.Position != b.Position ? (a.Position <= 0 ? int.MaxValue : a.Position).CompareTo(b.Position <= 0 ? int.MaxValue : b.Position) : SalColumns.IndexOf(a) - SalColumns.IndexOf(b));
			return l;
		}
		/// <summary>Puts the grid columns in position order (moving the grid columns; their cell values move along), as they are shown.</summary>
		internal void ApplyPositions()
		{
			var l = ByPosition();
			for (int i = 0; i < l.Count; i++)
			{
				var g = l[i].GridColumn;
				if (g == null || g.DataGridView != this || g.Index == i) continue;
				var v = new object[Rows.Count];
				for (int r = 0; r < v.Length; r++) v[r] = Rows[r].Cells[g.Index].Value;
				Quiet(() =>
				{
					Columns.Remove(g); Columns.Insert(i, g);
					for (int r = 0; r < v.Length; r++) Rows[r].Cells[i].Value = v[r];
				});
			}
			// Mono's grid shows the columns in their display order
			foreach (DataGridViewColumn c in Columns) c.DisplayIndex = c.Index;
		}

		protected override void OnColumnHeaderMouseDoubleClick(DataGridViewCellMouseEventArgs e)
		{
			base.OnColumnHeaderMouseDoubleClick(e);
			if (e.ColumnIndex < 0 || !(Columns[e.ColumnIndex].Tag is SalTableColumn c)) return;
			SalWindow.Send(c, Sys.SAM_CaptionDoubleClick, new SalWindowHandle(c).ToNumber(), 0);
			SalWindow.Send(this, Sys.SAM_CaptionDoubleClick, new SalWindowHandle(c).ToNumber(), 0);
		}

		/// <summary>Normal (not split) rows.</summary>
		int N => Rows.Count - splitCount;
		/// <summary>Grid index of a SAL row number, -1 if there is no such row.</summary>
		int Idx(int r) => r >= 0 ? (r < N ? r : -1) : (r - SplitBase >= 0 && r - SplitBase < splitCount ? N + r - SplitBase : -1);
		int Num(int i) => i < N ? i : SplitBase + i - N;
		bool Valid(SalNumber r) => !r.IsNull && Idx((int)r) >= 0;
		DataGridViewRow Row(SalNumber r) => Rows[Idx((int)r)];
		void Quiet(Action a) { loading++; try { a(); } finally { loading--; } }

		/// <summary>The row the columns read and write.</summary>
		public SalBoolean SetContextRow(SalNumber row) { if (!Valid(row)) return false; ctx = (int)row; return true; }
		public SalNumber GetContextRow() => ctx;
		internal int ContextRowIndex => Idx(ctx);
		internal object Cell(int col) => Idx(ctx) >= 0 ? Rows[Idx(ctx)].Cells[col].Value : null;
		internal void SetCell(int col, object v) { int i = Idx(ctx); if (i >= 0) Quiet(() => Rows[i].Cells[col].Value = v); }

		/// <summary>Inserts a row before row r (at the end for TBL_MaxRow or a too large number; a split row for a
		/// number below -1); it becomes the context row. Returns its number.</summary>
		public SalNumber InsertRow(SalNumber row)
		{
			int r = (int)row, i;
			loading++;
			try
			{
				if (r < -1) { int k = Math.Max(0, Math.Min(splitCount, r - SplitBase)); i = N + k; Rows.Insert(i, 1); splitCount++; r = SplitBase + k; }
				else { i = r < 0 || r > N ? N : r; Rows.Insert(i, 1); r = i; }
				Rows[i].Tag = Sys.ROW_New;
				foreach (var c in SalColumns) Rows[i].Cells[c.GridColumn.Index].Value = c.EmptyValue();
			}
			finally { loading--; }
			ctx = r;
			return r;
		}

		public SalBoolean DeleteRow(SalNumber row, SalNumber mode = default(SalNumber))
		{
			if (!Valid(row)) return false;
			int i = Idx((int)row);
			Quiet(() => Rows.RemoveAt(i));
			if (i >= N + 1) splitCount--;
			if (Idx(ctx) < 0) ctx = N - 1;
			return true;
		}

		/// <summary>Deletes all (not split) rows.</summary>
		public SalBoolean ResetTable() { Quiet(() => { while (N > 0) Rows.RemoveAt(0); }); before.Clear(); ctx = -1; return true; }

		/// <summary>The row's flags; ROW_Selected is kept here and shown as the grid's selection.</summary>
		public SalNumber GetRowFlags(SalNumber row)
		{
			if (!Valid(row)) return 0;
			var x = Row(row);
			int f = (x.Tag is int t ? t : 0) & ~Sys.ROW_Hidden;
			if (!x.Visible) f |= Sys.ROW_Hidden;
			return f;
		}
		/// <summary>Whether the row has any of the flags.</summary>
		public SalBoolean GetRowFlags(SalNumber row, SalNumber flags) => QueryRowFlags(row, flags);
		public SalBoolean QueryRowFlags(SalNumber row, SalNumber flags) => ((int)GetRowFlags(row) & (int)flags) != 0;

		public SalBoolean SetRowFlags(SalNumber row, SalNumber flags, SalBoolean set)
		{
			if (!Valid(row)) return false;
			int fl = (int)flags, f = (int)GetRowFlags(row);
			f = (bool)set ? f | fl : f & ~fl;
			var x = Row(row);
			x.Tag = f;
			if ((fl & Sys.ROW_Selected) != 0) Quiet(() => x.Selected = (f & Sys.ROW_Selected) != 0);
			if ((fl & Sys.ROW_Hidden) != 0)
			{
				if (CurrentCell != null && CurrentCell.RowIndex == x.Index && (f & Sys.ROW_Hidden) != 0) CurrentCell = null;
				x.Visible = (f & Sys.ROW_Hidden) == 0;
			}
			return true;
		}

		bool Match(int r, int on, int off) { int f = (int)GetRowFlags(r); return (on == 0 || (f & on) == on) && (f & off) == 0; }

		public SalBoolean AnyRows(SalNumber flagsOn, SalNumber flagsOff)
		{
			for (int r = 0; r < N; r++) if (Match(r, (int)flagsOn, (int)flagsOff)) return true;
			return false;
		}

		/// <summary>The next matching row after row (TBL_MinRow or -1: from the start); false at the end.</summary>
		public SalBoolean FindNextRow(ref SalNumber row, SalNumber flagsOn, SalNumber flagsOff)
		{
			for (int r = row.IsNull || (int)row < -1 ? 0 : (int)row + 1; r < N; r++)
				if (Match(r, (int)flagsOn, (int)flagsOff)) { row = r; return true; }
			return false;
		}

		public SalBoolean FindPrevRow(ref SalNumber row, SalNumber flagsOn, SalNumber flagsOff)
		{
			for (int r = row.IsNull || (int)row > N ? N - 1 : (int)row - 1; r >= 0; r--)
				if (Match(r, (int)flagsOn, (int)flagsOff)) { row = r; return true; }
			return false;
		}

		public SalBoolean SetFlagsAnyRows(SalNumber flags, SalBoolean set, SalNumber flagsOn, SalNumber flagsOff)
		{
			bool any = false;
			for (int r = 0; r < N; r++) if (Match(r, (int)flagsOn, (int)flagsOff)) { SetRowFlags(r, flags, set); any = true; }
			return any;
		}

		public new SalBoolean ClearSelection() { SetFlagsAnyRows(Sys.ROW_Selected, false, 0, 0); Quiet(() => base.ClearSelection()); return true; }

		// The grid selects rows by itself (e.g. the current row when shown); only the user's selection changes ROW_Selected.
		bool userSel;
		protected override void OnMouseDown(MouseEventArgs e) { userSel = true; try { base.OnMouseDown(e); } finally { userSel = false; } }
		protected override void OnKeyDown(KeyEventArgs e) { userSel = true; try { base.OnKeyDown(e); } finally { userSel = false; } }
		protected override void OnSelectionChanged(EventArgs e)
		{
			if (loading == 0)
				Quiet(() =>
				{
					foreach (DataGridViewRow x in Rows)
					{
						int f = x.Tag is int t ? t : 0;
						if (userSel) x.Tag = x.Selected ? f | Sys.ROW_Selected : f & ~Sys.ROW_Selected;
						else if (x.Selected != ((f & Sys.ROW_Selected) != 0)) x.Selected = (f & Sys.ROW_Selected) != 0;
					}
				});
			// while rows are put in, the grid selects the current row by itself (e.g. the first row of a table being filled)
			else if (CurrentRow is DataGridViewRow c && c.Selected && !(c.Tag is int t && (t & Sys.ROW_Selected) != 0)) c.Selected = false;
			base.OnSelectionChanged(e);
		}
		protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); ApplyPositions(); }

		/// <summary>Sum of a column (ID) over the rows with flagsOn and without flagsOff.</summary>
		public SalNumber ColumnSum(SalNumber colId, SalNumber flagsOn, SalNumber flagsOff)
		{
			var c = ColumnById((int)colId);
			decimal s = 0;
			if (c == null) return 0;
			for (int r = 0; r < N; r++)
				if (Match(r, (int)flagsOn, (int)flagsOff))
				{
					var n = SalValue.ToNumber(SalValue.Text(Rows[r].Cells[c.GridColumn.Index].Value, DataType.Number, null));
					if (!n.IsNull) s += (decimal)n;
				}
			return s;
		}

		internal SalTableColumn ColumnById(int id) => id >= 1 && id <= SalColumns.Count ? SalColumns[id - 1] : null;

		public SalBoolean SetFocusRow(SalNumber row)
		{
			if (!Valid(row)) return false;
			ctx = (int)row;
			var x = Row(row);
			int col = CurrentCell != null ? CurrentCell.ColumnIndex : FirstVisible();
			if (col >= 0 && x.Visible) CurrentCell = x.Cells[col];
			return true;
		}

		int FirstVisible() { foreach (DataGridViewColumn c in Columns) if (c.Visible) return c.Index; return -1; }

		public SalBoolean SetFocusCell(SalNumber row, SalWindowHandle column, SalNumber editStart = default(SalNumber), SalNumber editEnd = default(SalNumber))
		{
			var c = column.Control as SalTableColumn;
			if (!Valid(row) || c == null || !c.GridColumn.Visible) return false;
			ctx = (int)row; CurrentCell = Row(row).Cells[c.GridColumn.Index];
			Focus(); BeginEdit(true);
			return true;
		}

		public SalBoolean QueryFocusCell(ref SalNumber row, ref SalWindowHandle column)
		{
			var cc = CurrentCell;
			if (cc == null) return false;
			row = Num(cc.RowIndex);
			column = SalColumns.Find(c => c.GridColumn.Index == cc.ColumnIndex);
			return true;
		}

		public SalBoolean KillEdit() { EndEdit(); return true; }
		/// <summary>Ends editing and removes the focus row.</summary>
		public SalBoolean KillFocusRow() { EndEdit(); CurrentCell = null; return true; }
		public SalBoolean DefineRowHeader(SalString title, SalNumber width, SalNumber flags, SalWindowHandle col)
		{
			RowHeadersVisible = (int)width > 0; if ((int)width > 0) RowHeadersWidth = Math.Max(4, (int)width);
			TopLeftHeaderCell.Value = (string)title; return true;
		}

		/// <summary>Table flags (SetTableFlags(TBL_Flag_SingleSelection = 0x1000, ...)).</summary>
		public SalBoolean SetTableFlags(SalNumber flags, SalBoolean set)
		{
			tableFlags = (bool)set ? tableFlags | (int)flags : tableFlags & ~(int)flags;
			MultiSelect = (tableFlags & Sys.TBL_Flag_SingleSelection) == 0;
			return true;
		}
		public SalBoolean QueryTableFlags(SalNumber flags) => (tableFlags & (int)flags) != 0;

		/// <summary>The split (lower) part: the number of rows it shows; its rows come from InsertRow(below -1). Defining it
		/// (anew) empties it: 0 removes it with its rows, a caller that fills its sum row after each populate defines it each time.</summary>
		public SalBoolean DefineSplitWindow(SalNumber rows, SalBoolean drag)
		{
			splitRows = (int)rows; splitDrag = (bool)drag;
			Quiet(() => { while (splitCount > 0) { Rows.RemoveAt(Rows.Count - 1); splitCount--; } });
			return true;
		}
		public SalBoolean QuerySplitWindow(ref SalNumber rows, ref SalBoolean drag) { rows = splitRows; drag = splitDrag; return true; }

		// the values a row had before the user's first edit of it
		readonly Dictionary<DataGridViewRow, object[]> before = new Dictionary<DataGridViewRow, object[]>();
		protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
		{
			base.OnCellBeginEdit(e);
			var x = Rows[e.RowIndex];
			// the list of an Enum cell: the column's items
			if (x.Cells[e.ColumnIndex] is DataGridViewComboBoxCell cb) { cb.Items.Clear(); foreach (var i in ((SalTableColumn)Columns[e.ColumnIndex].Tag).ComboBox.Items) cb.Items.Add(i.ToString()); }
			if (!before.ContainsKey(x)) { var v = new object[Columns.Count]; for (int i = 0; i < v.Length; i++) v[i] = x.Cells[i].Value; before[x] = v; }
		}
		/// <summary>Undoes the user's edits of the focus row (else the context row): its values from before the
		/// first edit come back and the edited flag goes.</summary>
		public SalBoolean TblUndoEdit()
		{
			CancelEdit(); EndEdit();
			int i = CurrentCell?.RowIndex ?? Idx(ctx);
			if (i < 0) return false;
			var x = Rows[i];
			object[] v;
			if (before.TryGetValue(x, out v)) Quiet(() => { for (int k = 0; k < v.Length && k < Columns.Count; k++) x.Cells[k].Value = v[k]; });
			before.Remove(x);
			SetRowFlags(Num(i), Sys.ROW_Edited, false);
			return true;
		}

		/// <summary>Sorts the (not split) rows by a column (ID).</summary>
		public SalBoolean SortRows(SalNumber colId, SalNumber order)
		{
			var c = ColumnById((int)colId);
			if (c == null) return false;
			int ci = c.GridColumn.Index;
			var rows = new List<DataGridViewRow>();
			for (int r = 0; r < N; r++) rows.Add(Rows[r]);
			var sorted = new List<DataGridViewRow>(rows);
			sorted.Sort((a, b) => { int x = Compare(a.Cells[ci].Value, b.Cells[ci].Value); if (x == 0) x = rows.IndexOf(a) - rows.IndexOf(b); return (int)order == Sys.TBL_SortDecreasing ? -x : x; });
			Quiet(() => { for (int r = N - 1; r >= 0; r--) Rows.RemoveAt(r); for (int r = 0; r < sorted.Count; r++) Rows.Insert(r, sorted[r]); });
			return true;
		}
		public SalBoolean SortTable(SalNumber colId, SalNumber order) => SortRows(colId, order);

		static int Compare(object a, object b)
		{
			if (a is SalNumber na && b is SalNumber nb) return na.IsNull ? (nb.IsNull ? 0 : -1) : nb.IsNull ? 1 : ((decimal)na).CompareTo((decimal)nb);
			if (a is SalDateTime da && b is SalDateTime db) return da.IsNull ? (db.IsNull ? 0 : -1) : db.IsNull ? 1 : ((DateTime)da).CompareTo((DateTime)db);
			return string.Compare(SalValue.Text(a, DataType.String, null), SalValue.Text(b, DataType.String, null), StringComparison.CurrentCultureIgnoreCase);
		}

		/// <summary>Colors the text of a row (COLORREF number).</summary>
		public SalBoolean SetRowColor(SalNumber row, SalNumber color)
		{
			if (!Valid(row)) return false;
			Row(row).DefaultCellStyle.ForeColor = SalColor((int)color);
			return true;
		}

		/// <summary>A COLORREF number as a color; numbers with high bits (COLOR_Default, system colors) give Color.Empty.</summary>
		internal static Color SalColor(int c) => (c & unchecked((int)0xFF000000)) != 0 ? Color.Empty : Color.FromArgb(c & 255, (c >> 8) & 255, (c >> 16) & 255);

		public SalBoolean SetWindowColor(SalNumber index, Color color) => SetWindowColor(index, ColorTranslator.ToWin32(color));
		/// <summary>Index 5: the background of the cells; else the text color.</summary>
		public SalBoolean SetWindowColor(SalNumber index, SalNumber color)
		{
			var c = SalColor((int)color);
			if ((int)index == 5) { DefaultCellStyle.BackColor = c.IsEmpty ? SystemColors.Window : c; BackgroundColor = DefaultCellStyle.BackColor; }
			else DefaultCellStyle.ForeColor = c.IsEmpty ? SystemColors.WindowText : c;
			return true;
		}

		/// <summary>Fills the table from a SELECT (sql empty: the statement hSql has prepared): each row fetched into
		/// a new row (through the INTO targets, else column by column in order), with SAM_FetchRowDone (lParam = row).</summary>
		public SalNumber Populate(SalSqlHandle hSql, SalString sql, SalNumber method, WhenSqlErrorHandler when = null)
		{
			ResetTable();
			string s = sql;
			// binds and INTO names resolve against this table first (its columns), then the caller's locals and form
			using (new SalContext(this, SalWindow.ContextInForce?.Locals))
			{
				if (!string.IsNullOrEmpty(s) && !hSql.Prepare(s, when)) return false;
				if (!hSql.Execute(when)) return false;
				bool into = hSql.HasInto;
				SuspendLayout();
				try
				{
					var n = (SalNumber)0;
					while (true)
					{
						int r = (int)InsertRow(Sys.TBL_MaxRow);
						if (!hSql.FetchNext(ref n, when) || (int)n != 0) { Quiet(() => Rows.RemoveAt(r)); ctx = N - 1; break; }
						ctx = r;
						if (!into)
						{
							var cols = ByPosition();
							for (int i = 0; i < hSql.ColumnCount && i < cols.Count; i++) cols[i].SetBindValue(hSql.GetColumnValue(i));
						}
						Rows[r].Tag = 0;
						SalWindow.Send(this, Sys.SAM_FetchRowDone, 0, r);
						ctx = r;
					}
				}
				finally { ResumeLayout(); }
			}
			return true;
		}

		/// <summary>Makes the row the context row: TBL_RowFetched (1), or TBL_NoMoreRows (3) past the end.</summary>
		public SalNumber FetchRow(SalNumber row) => SetContextRow(row) ? Sys.TBL_RowFetched : Sys.TBL_NoMoreRows;
		/// <summary>Sets the context row's cell of the column (ID) to the text as given (a number column shows it too, e.g. a sum row's label).</summary>
		public SalBoolean SetColumnText(SalNumber colId, SalString text)
		{
			var c = ColumnById((int)colId);
			if (c == null || ContextRowIndex < 0) return false;
			SetCell(c.GridColumn.Index, text); return true;
		}

		/// <summary>Runs the prepared statement of hSql (an UPDATE with binds to the columns) for each edited
		/// row as context row; clears the edited flag when clearFlags.</summary>
		public SalBoolean DoUpdates(SalSqlHandle hSql, SalBoolean clearFlags)
		{
			int keep = ctx;
			using (new SalContext(this, SalWindow.ContextInForce?.Locals))
			try
			{
				for (int r = 0; r < N; r++)
				{
					int f = (int)GetRowFlags(r);
					if ((f & Sys.ROW_Edited) == 0 || (f & Sys.ROW_New) != 0) continue;
					ctx = r;
					if (!hSql.Execute()) return false;
					if ((bool)clearFlags) SetRowFlags(r, Sys.ROW_Edited, false);
				}
			}
			finally { ctx = keep; }
			return true;
		}

		protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
		{
			base.OnCellValueChanged(e);
			if (loading == 0 && e.RowIndex >= 0)
			{
				ctx = Num(e.RowIndex); SetRowFlags(ctx, Sys.ROW_Edited, true); edited = Rows[e.RowIndex].Cells[e.ColumnIndex];
				// the user's edit of a cell: SAM_AnyEdit to its column
				if (e.ColumnIndex >= 0 && Columns[e.ColumnIndex].Tag is SalTableColumn c) SalWindow.Send(c, Sys.SAM_AnyEdit, 0, 0);
			}
		}

		protected override void OnCurrentCellChanged(EventArgs e)
		{
			base.OnCurrentCellChanged(e);
			if (CurrentCell != null && loading == 0) ctx = Num(CurrentCell.RowIndex);
		}

		protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
		{
			base.OnCellFormatting(e);
			var c = e.ColumnIndex >= 0 && e.ColumnIndex < Columns.Count ? Columns[e.ColumnIndex].Tag as SalTableColumn : null;
			if (c == null) return;
			string t = SalValue.Text(e.Value, c.DataType, c.Format);
			e.Value = c.CellType == CellType.CheckBox ? (object)(t == c.CheckBox.CheckedValue) : t;
			e.FormattingApplied = true;
		}

		// Mono's check box cell ticks only a bool value: a check box column's cell shows the tick of its checked value
		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			base.OnCellPainting(e);
			var c = e.RowIndex >= 0 && e.ColumnIndex >= 0 ? Columns[e.ColumnIndex].Tag as SalTableColumn : null;
			if (e.Handled || c == null || c.CellType != CellType.CheckBox) return;
			e.Paint(e.ClipBounds, e.PaintParts & ~DataGridViewPaintParts.ContentForeground);
			bool on = SalValue.Text(e.Value, c.DataType, c.Format) == c.CheckBox.CheckedValue;
			CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(e.CellBounds.X + (e.CellBounds.Width - 13) / 2, e.CellBounds.Y + (e.CellBounds.Height - 13) / 2),
				on ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
			e.Handled = true;
		}

		protected override void OnCellParsing(DataGridViewCellParsingEventArgs e)
		{
			base.OnCellParsing(e);
			var c = e.ColumnIndex >= 0 ? Columns[e.ColumnIndex].Tag as SalTableColumn : null;
			if (c == null) return;
			e.Value = c.CellType == CellType.CheckBox ? (e.Value is bool b && b ? c.CheckBox.CheckedValue : c.CheckBox.UncheckedValue) : SalValue.Get(c.DataType, e.Value as string);
			e.ParsingApplied = true;
		}

		protected override void OnCellClick(DataGridViewCellEventArgs e)
		{
			base.OnCellClick(e);
			if (e.RowIndex < 0) return;
			ctx = Num(e.RowIndex);
			SalWindow.Send(this, Sys.SAM_Click, 0, ctx);
			if (e.ColumnIndex >= 0 && Columns[e.ColumnIndex].Tag is SalTableColumn c) SalWindow.Send(c, Sys.SAM_Click, 0, ctx);
		}

		protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
		{
			base.OnCellDoubleClick(e);
			if (e.RowIndex < 0) return;
			ctx = Num(e.RowIndex);
			if (e.ColumnIndex >= 0 && Columns[e.ColumnIndex].Tag is SalTableColumn c) SalWindow.Send(c, Sys.SAM_DoubleClick, 0, ctx);
			SalWindow.Send(this, Sys.SAM_DoubleClick, 0, ctx);
		}

		// the cell the user edited and has not left yet
		DataGridViewCell edited; bool leaving;
		/// <summary>A move of the user (with the mouse, or while the table has the focus; not the program's own) leaves the current cell only when its checks pass.</summary>
		protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
			=> (loading > 0 || !(ContainsFocus || throughMouseClick) || Disposing || LeaveCell(rowIndex, columnIndex)) && base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
		// Mono validates twice for one click on a text field (the field takes the focus, then the click selects it): one refusal, one message
		bool refused;
		protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
		{
			base.OnValidating(e);
			if (!refused && !LeaveCell(-1, -1)) { refused = true; BeginInvoke((Action)(() => refused = false)); }
			e.Cancel |= refused;
		}

		/// <summary>The user leaves the current cell for (row, col), -1: the table. A cell they edited gets SAM_Validate to its column;
		/// an edited or new row that they leave gets SAM_RowValidate (lParam = row). False when one is refused: the cell stays.</summary>
		bool LeaveCell(int row, int col)
		{
			var cc = CurrentCell;
			if (cc == null || leaving || (cc.RowIndex == row && cc.ColumnIndex == col)) return true;
			leaving = true;
			try
			{
				EndEdit();
				ctx = Num(cc.RowIndex);
				if (edited == cc && Refused(SalWindow.SendArgs(cc.OwningColumn.Tag as Control, Sys.SAM_Validate))) return false;
				edited = null;
				return cc.RowIndex == row || ((int)GetRowFlags(ctx) & (Sys.ROW_Edited | Sys.ROW_New)) == 0 || !Refused(SalWindow.SendArgs(this, Sys.SAM_RowValidate, 0, ctx));
			}
			finally { leaving = false; }
		}
		static bool Refused(WindowActionsEventArgs a) => a.ReturnSet && !(bool)a.Return;

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Right) { var p = PointToScreen(e.Location); SalWindow.Send(this, Sys.SAM_ContextMenu, p.X, p.Y); }
		}
	}

	/// <summary>Check box cell values of a column.</summary>
	public class SalCheckBoxCell { public string CheckedValue = "1", UncheckedValue = "0"; }

	/// <summary>A table window column: a hidden child control whose value is the cell in the table's context row.</summary>
	public class SalTableColumn : Control, ISalWindow, ISqlBindable
	{
		public event WindowActionsEventHandler WindowActions;
		WindowActionsEventHandler ISalWindow.ActionHandlers => WindowActions;
		void ISalWindow.ClassActions(WindowActionsEventArgs e) => OnClassWindowActions(e);
		protected virtual void OnClassWindowActions(WindowActionsEventArgs e) { }
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Send(this, msg, wParam, lParam);
		public SalBoolean PostMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Post(this, msg, wParam, lParam);

		internal SalTableWindow Table;
		internal DataGridViewColumn GridColumn;
		string title = "", format; int position; bool visible = true;
		DataType dataType; CellType cellType; HorizontalAlignment textAlign, titleAlign;

		public SalTableColumn() { base.Visible = false; Width = 80; }

		public string Title { get { return title; } set { title = value ?? ""; Sync(); } }
		public int Position { get { return position; } set { position = value; Sync(); } }
		public DataType DataType { get { return dataType; } set { dataType = value; Sync(); } }
		public string Format { get { return format; } set { format = value; Sync(); } }
		public HorizontalAlignment TextAlign { get { return textAlign; } set { textAlign = value; Sync(); } }
		public HorizontalAlignment TitleAlign { get { return titleAlign; } set { titleAlign = value; Sync(); } }
		public int MaxLength { get; set; }
		public string EditMask { get; set; }
		public SalCheckBoxCell CheckBox { get; } = new SalCheckBoxCell();
		public CellType CellType { get { return cellType; } set { cellType = value; Sync(); } }
		/// <summary>Column visibility (the control itself always stays hidden).</summary>
		public new bool Visible { get { return visible; } set { visible = value; base.Visible = false; Sync(); } }

		protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); Sync(); }
		protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); Sync(); }

		/// <summary>Carries the properties over to the grid column.</summary>
		internal void Sync()
		{
			if (GridColumn == null || Table == null) return;
			// a check box column shows check boxes, an Enum column its list in the cell
			var kind = cellType == CellType.CheckBox ? typeof(DataGridViewCheckBoxColumn) : cellType == CellType.Enum ? typeof(DataGridViewComboBoxColumn) : GridColumn.GetType();
			if (GridColumn.GetType() != kind)
			{
				int i = GridColumn.Index;
				Table.Columns.RemoveAt(i);
				GridColumn = (DataGridViewColumn)Activator.CreateInstance(kind);
				GridColumn.ValueType = typeof(object); GridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
				Table.Columns.Insert(i, GridColumn);
			}
			GridColumn.Tag = this;
			GridColumn.Name = Name;
			GridColumn.HeaderText = title;
			GridColumn.Width = Math.Max(Width, 5);
			GridColumn.Visible = visible;
			GridColumn.ReadOnly = !base.Enabled && (colFlags & 2) == 0;
			var al = textAlign == HorizontalAlignment.Right ? DataGridViewContentAlignment.MiddleRight : textAlign == HorizontalAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
			GridColumn.DefaultCellStyle.Alignment = al;
			GridColumn.HeaderCell.Style.Alignment = titleAlign == HorizontalAlignment.Right ? DataGridViewContentAlignment.MiddleRight : titleAlign == HorizontalAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
			Table.ApplyPositions();
		}

		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); }

		internal object EmptyValue() => SalValue.Get(dataType, "");
		object Value { get { return Table == null ? null : Table.Cell(GridColumn.Index); } set { Table?.SetCell(GridColumn.Index, value); } }

		/// <summary>The text of the context row's cell.</summary>
		public override string Text { get { return Table == null ? base.Text : SalValue.Text(Value, dataType, format); } set { if (Table == null) base.Text = value; else Value = SalValue.Get(dataType, value); } }
		public SalNumber Number { get { var v = Value; return v is SalNumber n ? n : SalValue.ToNumber(SalValue.Text(v, DataType.Number, null)); } set { Value = SalValue.IsNumber(dataType) ? (object)value : SalValue.Get(dataType, SalValue.Format(value, null)); } }
		public SalDateTime DateTime { get { var v = Value; return v is SalDateTime d ? d : SalValue.ToDate(SalValue.Text(v, dataType, null)); } set { Value = SalValue.IsDate(dataType) ? (object)value : SalValue.Get(dataType, SalValue.Format(value, null, DataType.DateTime)); } }
		public bool Checked { get { return Text == CheckBox.CheckedValue; } set { Value = SalValue.Get(dataType, value ? CheckBox.CheckedValue : CheckBox.UncheckedValue); } }

		public object GetBindValue() => Value ?? EmptyValue();
		public void SetBindValue(object v)
		{
			if (v is SalNumber || v is SalDateTime || v is SalString) { if (SalValue.IsNumber(dataType) == v is SalNumber && SalValue.IsDate(dataType) == v is SalDateTime) { Value = v; return; } }
			if (v is DateTime dt && SalValue.IsDate(dataType)) { Value = (SalDateTime)dt; return; }
			Value = SalValue.Get(dataType, SalValue.Text(v, dataType, SalValue.IsNumber(dataType) ? null : format));
		}

		internal void SetColor(bool back, Color c) { if (GridColumn == null) return; if (back) GridColumn.DefaultCellStyle.BackColor = c; else GridColumn.DefaultCellStyle.ForeColor = c; }

		int colFlags;
		/// <summary>Column flags; flag 2 (editable) lets the cells be typed in even where the column is disabled.</summary>
		public SalBoolean SetColumnFlags(SalNumber flags, SalBoolean set) { colFlags = (bool)set ? colFlags | (int)flags : colFlags & ~(int)flags; Sync(); return true; }
		public SalBoolean QueryColumnFlags(SalNumber flags) => (colFlags & (int)flags) != 0;
		public SalBoolean SetFormat(SalString f) { Format = f; Table?.InvalidateColumn(GridColumn.Index); return true; }
		public SalBoolean IsEmpty() => Text.Trim().Length == 0;
		/// <summary>Marks the context row as edited (or not).</summary>
		public SalBoolean SetModified(SalBoolean on) => Table != null && (bool)Table.SetRowFlags(Table.GetContextRow(), Sys.ROW_Edited, on);

		/// <summary>The drop-down list of an Enum/DropDownList column (its items; the cell holds the text).</summary>
		public ComboBox ComboBox { get; } = new ComboBox();
		public SalNumber AddListItem(SalString s) => SalList.Add(ComboBox.Items, s);
		public SalBoolean ClearList() { ComboBox.Items.Clear(); return true; }
		/// <summary>Sets the context row's cell to the first list item from start that equals s; returns its index.</summary>
		public SalNumber ListSelectString(SalNumber start, SalString s)
		{
			int i = SalList.Find(ComboBox.Items, (int)start, s);
			if (i >= 0) Text = ComboBox.Items[i].ToString();
			return i;
		}
		public SalNumber SetListSelectedText(SalNumber start, SalString s) => ListSelectString(start, s);

		/// <summary>The column's ID (1-based creation order).</summary>
		public SalNumber GetColumnID() => Table == null ? 0 : Table.SalColumns.IndexOf(this) + 1;
		public SalBoolean SetColumnTitle(SalString t) { Title = t; return true; }
		public SalBoolean SetColumnText(SalNumber row, SalString t) { var o = Table.GetContextRow(); if (!Table.SetContextRow(row)) return false; Text = t; Table.SetContextRow(o); return true; }
		public SalBoolean SetColumnPosition(SalNumber pos) { Position = (int)pos; return true; }
		/// <summary>Colors the text of the context row's cell (COLORREF number).</summary>
		public SalBoolean SetCellTextColor(SalNumber color, SalBoolean discardable)
		{
			if (Table == null || Table.ContextRowIndex < 0) return false;
			Table.Rows[Table.ContextRowIndex].Cells[GridColumn.Index].Style.ForeColor = SalTableWindow.SalColor((int)color);
			return true;
		}
	}
}
