// Stand-in for the runtime library (Pelsaria.PPJ.Runtime): the child window controls (data fields,
// buttons, check/radio buttons, combo and list boxes, texts, frames, pictures) on Windows Forms.
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PPJ.Runtime.Windows
{
	/// <summary>
	/// Maps SAL window types onto Windows Forms controls and lets SAL code drive them through the
	/// SalWindow message layer: most constructors register the control with SalWindow.Hook, each
	/// class exposes its WindowActions event as ISalWindow.ActionHandlers, routes class actions to
	/// a virtual OnClassWindowActions, and sends or posts messages through SalWindow.Send and
	/// SalWindow.Post. SalValue converts between a field's text and a typed SalNumber, SalDateTime
	/// or SalString; numbers parse with the current culture and fall back to the invariant culture.
	/// Data fields, check boxes, radio buttons and combo boxes implement ISqlBindable, so SQL
	/// binding reads and writes them through GetBindValue and SetBindValue. Combo and list boxes
	/// keep their items as SalListItem through SalList, which also fills a list from the first
	/// column of a SELECT.
	/// </summary>
	public enum DataType { String, Number, DateTime, Date, Time, Long, Integer, LongString, Boolean }
	public enum CellType { Standard, CheckBox, DropDownList, PopupEdit, Enum }

	/// <summary>Conversions between a field's text and its typed value.</summary>
	public static class SalValue
	{
		public static bool IsNumber(DataType t) => t == DataType.Number || t == DataType.Long || t == DataType.Integer || t == DataType.Boolean;
		public static bool IsDate(DataType t) => t == DataType.DateTime || t == DataType.Date || t == DataType.Time;

		public static SalNumber ToNumber(string text)
		{
			if (string.IsNullOrWhiteSpace(text)) return SalNumber.Null;
			decimal d;
			if (decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out d) ||
				decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out d)) return d;
			return SalNumber.Null;
		}

		public static SalDateTime ToDate(string text)
		{
			DateTime d;
			if (!string.IsNullOrWhiteSpace(text) && DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) return d;
			return SalDateTime.Null;
		}

		public static string Format(SalNumber n, string format) =>
			n.IsNull ? "" : ((decimal)n).ToString(string.IsNullOrEmpty(format) ? "G" : format, CultureInfo.CurrentCulture);
		public static string Format(SalDateTime d, string format, DataType t) =>
			d.IsNull ? "" : ((DateTime)d).ToString(!string.IsNullOrEmpty(format) ? format : t == DataType.Date ? "d" : t == DataType.Time ? "T" : "G", CultureInfo.CurrentCulture);

		/// <summary>A field's bind value: SalNumber, SalDateTime or SalString by data type.</summary>
		public static object Get(DataType t, string text)
		{
			if (IsNumber(t)) return ToNumber(text);
			if (IsDate(t)) return ToDate(text);
			return (SalString)(text ?? "");
		}

		/// <summary>Formats a value (Sal type, .NET type, null or DBNull) for a field of the data type.</summary>
		public static string Text(object v, DataType t, string format)
		{
			if (v == null || v is DBNull) return "";
			if (v is SalNumber sn) return Format(sn, format);
			if (v is SalDateTime sd) return Format(sd, format, t);
			if (v is DateTime dt) return Format((SalDateTime)dt, format, t);
			if (v is bool b) return b ? "1" : "0";
			if (v is SalBoolean sb) return (bool)sb ? "1" : "0";
			if (v is decimal || v is int || v is long || v is double || v is short || v is float)
				return Format((SalNumber)Convert.ToDecimal(v, CultureInfo.InvariantCulture), format);
			if (IsNumber(t) && v is string s0 && !string.IsNullOrEmpty(s0)) return Format(ToNumber(s0), format);
			return v.ToString().TrimEnd('\0');
		}
	}

	/// <summary>List items (combo and list boxes) with an optional data value.</summary>
	public class SalListItem
	{
		public string Text; public object Value;
		public override string ToString() => Text;
	}

	/// <summary>List functions shared by combo and list boxes.</summary>
	internal static class SalList
	{
		public static SalNumber Add(IList items, string s) => items.Add(new SalListItem { Text = s });
		public static SalNumber Insert(IList items, int i, string s)
		{
			if (i < 0 || i >= items.Count) return items.Add(new SalListItem { Text = s });
			items.Insert(i, new SalListItem { Text = s }); return i;
		}
		public static SalBoolean Delete(IList items, int i) { if (i < 0 || i >= items.Count) return false; items.RemoveAt(i); return true; }
		/// <summary>Fills the list with the first column of each row of the SELECT; returns the item count (-1 on error).</summary>
		public static SalNumber Populate(IList items, SalSqlHandle hSql, string sql)
		{
			items.Clear();
			if ((!string.IsNullOrEmpty(sql) && !hSql.Prepare(sql)) || !hSql.Execute()) return -1;
			var n = (SalNumber)0;
			while (hSql.FetchNext(ref n) && (int)n == 0)
				items.Add(new SalListItem { Text = SalValue.Text(hSql.ColumnCount > 0 ? hSql.GetColumnValue(0) : null, DataType.String, null) });
			return items.Count;
		}
		public static SalString Text(IList items, int i) => i >= 0 && i < items.Count ? items[i].ToString() : "";
		public static int Find(IList items, int start, string s)
		{
			for (int i = Math.Max(0, start); i < items.Count; i++)
				if (string.Equals(items[i].ToString(), s, StringComparison.OrdinalIgnoreCase)) return i;
			return -1;
		}
	}

	public class SalDataField : TextBox, ISalWindow, ISqlBindable
	{
		public event WindowActionsEventHandler WindowActions;
		WindowActionsEventHandler ISalWindow.ActionHandlers => WindowActions;
		/// <summary>A class without validation of its own accepts a value that is valid for the field's data type.</summary>
		void ISalWindow.ClassActions(WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Validate)
				e.Return = IsEmpty() || (SalValue.IsNumber(DataType) ? !Number.IsNull : !SalValue.IsDate(DataType) || !DateTime.IsNull) ? Sys.VALIDATE_Ok : Sys.VALIDATE_Cancel;
			OnClassWindowActions(e);
		}
		protected virtual void OnClassWindowActions(WindowActionsEventArgs e) { }
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Send(this, msg, wParam, lParam);
		public SalBoolean PostMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Post(this, msg, wParam, lParam);

		public SalDataField() { SalWindow.Hook(this, false); }
		public DataType DataType { get; set; }
		public string Format { get; set; }
		public string EditMask { get; set; }
		// the value set last, kept exactly while the text still shows it (the text is formatted)
		object typed; string shown;
		object Typed => typed != null && Text == shown ? typed : null;
		void Show(object v, string text) { typed = v; Text = shown = text; }
		public SalNumber Number { get { return Typed is SalNumber n ? n : SalValue.ToNumber(Text); } set { Show(value, SalValue.Format(value, Format)); } }
		public SalDateTime DateTime { get { return Typed is SalDateTime d ? d : SalValue.ToDate(Text); } set { Show(value, SalValue.Format(value, Format, DataType)); } }
		public virtual object GetBindValue() => SalValue.IsNumber(DataType) ? (object)Number : SalValue.IsDate(DataType) ? DateTime : (SalString)Text;
		public virtual void SetBindValue(object value)
		{
			if (SalValue.IsNumber(DataType)) Number = SalValue.ToNumber(SalValue.Text(value, DataType.Number, null));
			else if (SalValue.IsDate(DataType)) DateTime = value is DateTime d ? d : value is SalDateTime sd ? sd : SalValue.ToDate(SalValue.Text(value, DataType, null));
			else Text = SalValue.Text(value, DataType, Format);
		}

		public SalBoolean SetFormat(SalString f) { var n = Number; var d = DateTime; Format = f; if (SalValue.IsNumber(DataType)) Number = n; else if (SalValue.IsDate(DataType)) DateTime = d; return true; }
		public SalBoolean IsEmpty() => Text.Trim().Length == 0;
		public SalBoolean SetModified(SalBoolean on) { Modified = (bool)on; return true; }

		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); if (Focused) SalWindow.Send(this, Sys.SAM_AnyEdit, 0, 0); }
		protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
		{
			base.OnValidating(e);
			if (!Modified) return;
			var r = SalWindow.SendArgs(this, Sys.SAM_Validate);
			if (r.ReturnSet && !(bool)r.Return) e.Cancel = true; else Modified = false;
		}
	}

	public class SalMultilineField : SalDataField
	{
		public SalMultilineField() { Multiline = true; ScrollBars = ScrollBars.Vertical; }
	}

	public class SalPushbutton : Button, ISalWindow
	{
		public event WindowActionsEventHandler WindowActions;
		WindowActionsEventHandler ISalWindow.ActionHandlers => WindowActions;
		void ISalWindow.ClassActions(WindowActionsEventArgs e) => OnClassWindowActions(e);
		protected virtual void OnClassWindowActions(WindowActionsEventArgs e) { }
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Send(this, msg, wParam, lParam);
		public SalBoolean PostMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Post(this, msg, wParam, lParam);
		public SalPushbutton() { SalWindow.Hook(this, true); }
		/// <summary>Arrow keys go to the button's handlers (WM_KEYUP), not to the dialog's focus navigation.</summary>
		protected override bool IsInputKey(Keys k) { var c = k & Keys.KeyCode; return c == Keys.Up || c == Keys.Down || c == Keys.Left || c == Keys.Right || base.IsInputKey(k); }
		/// <summary>A key that clicks the button when pressed in its form.</summary>
		public Keys AcceleratorKey { get; set; }
		/// <summary>Makes this the form's default (Enter) button.</summary>
		public SalBoolean SetDefaultButton() { var f = FindForm(); if (f == null) return false; f.AcceptButton = this; return true; }
	}

	public class SalCheckbox : CheckBox, ISalWindow, ISqlBindable
	{
		public event WindowActionsEventHandler WindowActions;
		WindowActionsEventHandler ISalWindow.ActionHandlers => WindowActions;
		void ISalWindow.ClassActions(WindowActionsEventArgs e) => OnClassWindowActions(e);
		protected virtual void OnClassWindowActions(WindowActionsEventArgs e) { }
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Send(this, msg, wParam, lParam);
		public SalBoolean PostMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Post(this, msg, wParam, lParam);
		public SalCheckbox() { SalWindow.Hook(this, true); }
		public object GetBindValue() => (SalBoolean)Checked;
		public void SetBindValue(object v) { Checked = v != null && !(v is DBNull) && SalValue.Text(v, DataType.Number, null) is string s && s != "" && s != "0"; }
	}

	public class SalRadioButton : RadioButton, ISalWindow, ISqlBindable
	{
		public event WindowActionsEventHandler WindowActions;
		WindowActionsEventHandler ISalWindow.ActionHandlers => WindowActions;
		void ISalWindow.ClassActions(WindowActionsEventArgs e) => OnClassWindowActions(e);
		protected virtual void OnClassWindowActions(WindowActionsEventArgs e) { }
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Send(this, msg, wParam, lParam);
		public SalBoolean PostMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Post(this, msg, wParam, lParam);
		public SalRadioButton() { SalWindow.Hook(this, true); }
		public object GetBindValue() => (SalBoolean)Checked;
		public void SetBindValue(object v) { Checked = SalValue.Text(v, DataType.Number, null) is string s && s != "" && s != "0"; }
	}

	public class SalComboBox : ComboBox, ISalWindow, ISqlBindable
	{
		public event WindowActionsEventHandler WindowActions;
		WindowActionsEventHandler ISalWindow.ActionHandlers => WindowActions;
		void ISalWindow.ClassActions(WindowActionsEventArgs e) => OnClassWindowActions(e);
		protected virtual void OnClassWindowActions(WindowActionsEventArgs e) { }
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Send(this, msg, wParam, lParam);
		public SalBoolean PostMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Post(this, msg, wParam, lParam);
		public SalComboBox() { SalWindow.Hook(this, false); }
		protected override void OnSelectionChangeCommitted(EventArgs e) { base.OnSelectionChangeCommitted(e); SalWindow.Send(this, Sys.SAM_Click, 0, 0); }

		public DataType DataType { get; set; }
		public SalNumber AddListItem(SalString s) => SalList.Add(Items, s);
		public SalNumber InsertListItem(SalNumber i, SalString s) => SalList.Insert(Items, (int)i, s);
		public SalBoolean DeleteListItem(SalNumber i) => SalList.Delete(Items, (int)i);
		public SalBoolean ClearList() { Items.Clear(); Text = ""; return true; }
		public SalString GetListItemText(SalNumber i) => SalList.Text(Items, (int)i);
		public SalBoolean GetListItemText(SalNumber i, ref SalString s) { s = SalList.Text(Items, (int)i); return (int)i >= 0 && (int)i < Items.Count; }
		public SalNumber GetListItemsCount() => Items.Count;
		public SalNumber GetListSelectedIndex() => SelectedIndex;
		public SalBoolean SetListSelectedIndex(SalNumber i) { SelectedIndex = (int)i < Items.Count ? (int)i : -1; return SelectedIndex == (int)i; }
		public SalNumber SetListSelectedText(SalNumber start, SalString s)
		{
			int i = SalList.Find(Items, (int)start + 1, s);
			if (i >= 0) SelectedIndex = i; else if (DropDownStyle != ComboBoxStyle.DropDownList) Text = s;
			return i;
		}
		public SalNumber PopulateList(SalSqlHandle hSql, SalString sql) { Text = ""; return SalList.Populate(Items, hSql, sql); }
		public object GetBindValue() => SalValue.Get(DataType, Text);
		public void SetBindValue(object v)
		{
			string s = SalValue.Text(v, DataType, null);
			int i = SalList.Find(Items, 0, s);
			if (i >= 0) SelectedIndex = i; else { SelectedIndex = -1; if (DropDownStyle != ComboBoxStyle.DropDownList) Text = s; }
		}
	}

	public class SalListBox : ListBox, ISalWindow
	{
		public event WindowActionsEventHandler WindowActions;
		WindowActionsEventHandler ISalWindow.ActionHandlers => WindowActions;
		void ISalWindow.ClassActions(WindowActionsEventArgs e) => OnClassWindowActions(e);
		protected virtual void OnClassWindowActions(WindowActionsEventArgs e) { }
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Send(this, msg, wParam, lParam);
		public SalBoolean PostMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Post(this, msg, wParam, lParam);
		public SalListBox() { SalWindow.Hook(this, false); IntegralHeight = false; }
		protected override void OnSelectedIndexChanged(EventArgs e) { base.OnSelectedIndexChanged(e); if (Focused) SalWindow.Send(this, Sys.SAM_Click, 0, 0); }

		public SalNumber AddListItem(SalString s) => SalList.Add(Items, s);
		public SalNumber InsertListItem(SalNumber i, SalString s) => SalList.Insert(Items, (int)i, s);
		public SalBoolean DeleteListItem(SalNumber i) => SalList.Delete(Items, (int)i);
		public SalBoolean ClearList() { Items.Clear(); return true; }
		public SalString GetListItemText(SalNumber i) => SalList.Text(Items, (int)i);
		public SalBoolean GetListItemText(SalNumber i, ref SalString s) { s = SalList.Text(Items, (int)i); return (int)i >= 0 && (int)i < Items.Count; }
		public SalNumber GetListItemsCount() => Items.Count;
		public SalNumber GetListSelectedIndex() => SelectedIndex;
		public SalBoolean SetListSelectedIndex(SalNumber i) { SelectedIndex = (int)i < Items.Count ? (int)i : -1; return SelectedIndex == (int)i; }
		public SalNumber GetListSelectedItemsCount() => SelectedIndices.Count;
		public SalBoolean GetListItemState(SalNumber i) => (int)i >= 0 && (int)i < Items.Count && GetSelected((int)i);
		public SalBoolean SetListSelectedItems(SalNumber i, SalBoolean on) { if ((int)i < 0 || (int)i >= Items.Count) return false; SetSelected((int)i, (bool)on); return true; }
		public SalNumber PopulateList(SalSqlHandle hSql, SalString sql) => SalList.Populate(Items, hSql, sql);
		/// <summary>Fills the array with the selected indexes (from 0); returns their count.</summary>
		public SalNumber GetListSelectedItems(SalArray<SalNumber> a)
		{
			a.SetUpperBound(1, -1);
			for (int i = 0; i < SelectedIndices.Count; i++) a[i] = SelectedIndices[i];
			return SelectedIndices.Count;
		}
	}

	public class SalBackgroundText : Label, ISalWindow
	{
		public event WindowActionsEventHandler WindowActions;
		WindowActionsEventHandler ISalWindow.ActionHandlers => WindowActions;
		void ISalWindow.ClassActions(WindowActionsEventArgs e) => OnClassWindowActions(e);
		protected virtual void OnClassWindowActions(WindowActionsEventArgs e) { }
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Send(this, msg, wParam, lParam);
		public SalBoolean PostMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Post(this, msg, wParam, lParam);
	}

	public class SalGroupBox : GroupBox, ISalWindow
	{
		public event WindowActionsEventHandler WindowActions;
		WindowActionsEventHandler ISalWindow.ActionHandlers => WindowActions;
		void ISalWindow.ClassActions(WindowActionsEventArgs e) => OnClassWindowActions(e);
		protected virtual void OnClassWindowActions(WindowActionsEventArgs e) { }
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Send(this, msg, wParam, lParam);
		public SalBoolean PostMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Post(this, msg, wParam, lParam);
	}

	public class SalFrame : Panel, ISalWindow
	{
		public event WindowActionsEventHandler WindowActions;
		WindowActionsEventHandler ISalWindow.ActionHandlers => WindowActions;
		void ISalWindow.ClassActions(WindowActionsEventArgs e) => OnClassWindowActions(e);
		protected virtual void OnClassWindowActions(WindowActionsEventArgs e) { }
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Send(this, msg, wParam, lParam);
		public SalBoolean PostMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Post(this, msg, wParam, lParam);
		public SalFrame() { BorderStyle = BorderStyle.FixedSingle; }
	}

	public class SalPicture : PictureBox, ISalWindow
	{
		public event WindowActionsEventHandler WindowActions;
		WindowActionsEventHandler ISalWindow.ActionHandlers => WindowActions;
		void ISalWindow.ClassActions(WindowActionsEventArgs e) => OnClassWindowActions(e);
		protected virtual void OnClassWindowActions(WindowActionsEventArgs e) { }
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Send(this, msg, wParam, lParam);
		public SalBoolean PostMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Post(this, msg, wParam, lParam);
		public SalPicture() { SalWindow.Hook(this, true); SizeMode = PictureBoxSizeMode.Zoom; }
	}
}
