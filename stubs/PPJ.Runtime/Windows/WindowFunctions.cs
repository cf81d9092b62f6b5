// Stand-in for the runtime library (Pelsaria.PPJ.Runtime): window functions callable on every window
// (controls, forms, table windows and columns).
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PPJ.Runtime
{
	public static class SalWindowFunctions
	{
		public static SalBoolean EnableWindow(this Control c) { if (c == null) return false; c.Enabled = true; return true; }
		public static SalBoolean DisableWindow(this Control c) { if (c == null) return false; c.Enabled = false; return true; }
		public static SalBoolean IsEnabled(this Control c) => c != null && c.Enabled;
		public static SalBoolean IsVisible(this Control c) => c is SalTableColumn t ? t.Visible : c != null && c.Visible;
		public static SalBoolean ShowWindow(this Control c)
		{
			if (c == null) return false;
			if (c is SalTableColumn t) t.Visible = true; else c.Visible = true;
			return true;
		}
		public static SalBoolean HideWindow(this Control c)
		{
			if (c == null) return false;
			if (c is SalTableColumn t) t.Visible = false; else c.Visible = false;
			return true;
		}
		/// <summary>Shows/hides the window and its label (the background text right before it in tab order).</summary>
		public static SalBoolean ShowWindowAndLabel(this Control c) { c.ShowWindow(); Label(c)?.ShowWindow(); return true; }
		public static SalBoolean HideWindowAndLabel(this Control c) { c.HideWindow(); Label(c)?.HideWindow(); return true; }
		static Control Label(Control c)
		{
			if (c?.Parent == null) return null;
			Control best = null;
			foreach (Control o in c.Parent.Controls)
				if (o is Label && o.TabIndex < c.TabIndex && (best == null || o.TabIndex > best.TabIndex)) best = o;
			return best;
		}
		public static SalBoolean SetFocus(this Control c) { if (c == null || !c.CanFocus) return false; return c.Focus(); }
		public static SalBoolean SetWindowText(this Control c, SalString s) { if (c == null) return false; c.Text = s; return true; }
		public static SalString GetWindowText(this Control c) => c?.Text ?? "";
		/// <summary>Empties a field (data field: Null value; list: no selection).</summary>
		public static SalBoolean ClearField(this Control c)
		{
			if (c is ComboBox cb) { cb.SelectedIndex = -1; if (cb.DropDownStyle != ComboBoxStyle.DropDownList) cb.Text = ""; }
			else if (c is ListBox lb) lb.ClearSelected();
			else if (c is CheckBox ch) ch.Checked = false;
			else if (c != null) c.Text = "";
			return c != null;
		}
		/// <summary>Sets a window color from a COLORREF number (0x10000000 = default): index 8 text, 5 background,
		/// 100 the cell text of a table column.</summary>
		public static SalBoolean SetWindowColor(this Control c, SalNumber index, SalNumber color)
		{
			if (c == null) return false;
			int n = (int)color, i = (int)index;
			var col = SalTableWindow.SalColor(n);
			if (c is SalTableColumn t) { t.SetColor(i == 5, col); return true; }
			if (c is SalTableWindow tw) return tw.SetWindowColor(index, color);
			if (i == 5) c.BackColor = col; else c.ForeColor = col;
			return true;
		}
		/// <summary>Destroys (closes) a window.</summary>
		public static SalBoolean DestroyWindow(this Control c)
		{
			if (c == null || c.IsDisposed) return false;
			if (c is Form f) f.Close(); else c.Dispose();
			return true;
		}
		public static SalBoolean BringWindowToTop(this Control c) { if (c == null) return false; c.BringToFront(); (c as Form)?.Activate(); return true; }

		/// <summary>Shows the popup menu class of that name (found by reflection) for the window.</summary>
		public static SalBoolean TrackPopupMenu(this Control c, SalString menuName, SalNumber flags, SalNumber x, SalNumber y)
		{
			var m = SalPopupMenu.Find(menuName);
			if (m == null) return false;
			m.Track(c, (int)x, (int)y);
			return true;
		}

		/// <summary>Sends a message to all child windows (recursively).</summary>
		public static SalBoolean SendMessageToChildren(this Control c, SalNumber msg, SalNumber w, SalNumber l)
		{
			foreach (Control o in SalWindow.Ordered(c))
			{
				if (o is ISalWindow) SalWindow.Send(o, msg, w, l);
				if (!(o is Form)) o.SendMessageToChildren(msg, w, l);
			}
			return true;
		}

		/// <summary>The next window after c (in SAL's flat child order of its form) of the TYPE_* flags.</summary>
		public static SalWindowHandle GetNextChild(this Control c, SalNumber types)
		{
			var all = new System.Collections.Generic.List<Control>();
			Control top = c?.FindForm() ?? c?.Parent;
			if (top == null) return SalWindowHandle.Null;
			Flat(top, all);
			for (int i = all.IndexOf(c) + 1; i > 0 && i < all.Count; i++)
				if ((int)types == 0 || (TypeOf(all[i]) & (int)types) != 0) return all[i];
			return SalWindowHandle.Null;
		}
		/// <summary>The first child window of the TYPE_* flags (flat order).</summary>
		public static SalWindowHandle GetFirstChild(this Control parent, SalNumber types)
		{
			var all = new System.Collections.Generic.List<Control>();
			if (parent != null) Flat(parent, all);
			foreach (var o in all) if ((int)types == 0 || (TypeOf(o) & (int)types) != 0) return o;
			return SalWindowHandle.Null;
		}
		static void Flat(Control p, System.Collections.Generic.List<Control> l)
		{
			foreach (Control o in SalWindow.Ordered(p)) { if (o is Form || o is SalTableColumn) continue; l.Add(o); if (!(o is SalTableWindow)) Flat(o, l); }
		}
		/// <summary>The TYPE_* of a window.</summary>
		public static int TypeOf(Control c) =>
			c is SalTableColumn ? Sys.TYPE_Column : c is DataGridView ? Sys.TYPE_TableWindow : c is Form ? Sys.TYPE_FormWindow :
			c is Label ? Sys.TYPE_BkgdText : c is GroupBox ? Sys.TYPE_GroupBox : c is TextBox t ? (t.Multiline ? Sys.TYPE_MultilineText : Sys.TYPE_DataField) :
			c is RadioButton ? Sys.TYPE_RadioButton : c is CheckBox ? Sys.TYPE_CheckBox : c is ButtonBase ? Sys.TYPE_PushButton :
			c is ComboBox ? Sys.TYPE_ComboBox : c is ListBox ? Sys.TYPE_ListBox : c is PictureBox ? Sys.TYPE_Picture : c is Panel ? Sys.TYPE_Frame : 0;
	}
}
