// Stand-in for the runtime library (Pelsaria.PPJ.Runtime): the Sal window, message, list and table functions.
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PPJ.Runtime
{
	public static partial class Sal
	{
		public const int SAM_Create = Sys.SAM_Create, SAM_Click = Sys.SAM_Click, SAM_SetFocus = Sys.SAM_SetFocus,
			SAM_KillFocus = Sys.SAM_KillFocus, SAM_DoubleClick = Sys.SAM_DoubleClick, SAM_Validate = Sys.SAM_Validate,
			SAM_CreateComplete = Sys.SAM_CreateComplete, SAM_Close = Sys.SAM_Close, SAM_FetchRowDone = Sys.SAM_FetchRowDone;

		/// <summary>Switches the wait cursor on or off (not counted: FALSE always switches it off).</summary>
		public static SalNumber WaitCursor(SalBoolean on)
		{
			bool b = (bool)on;
			if (Application.UseWaitCursor != b) Application.UseWaitCursor = b;
			Cursor.Current = b ? Cursors.WaitCursor : Cursors.Default;
			return 1;
		}
		public static SalNumber WaitCursor(bool on) => WaitCursor((SalBoolean)on);

		/// <summary>Runs the class processing of the message for the window whose handler is running, without
		/// that handler itself; returns the class processing's Return.</summary>
		public static SalNumber SendClassMessage(SalNumber msg, SalNumber wParam, SalNumber lParam) => SalWindow.SendClass(msg, wParam, lParam);
		public static SalNumber SendMsg(SalWindowHandle w, SalNumber msg, SalNumber wParam, SalNumber lParam) => SalWindow.Send(w, msg, wParam, lParam);
		public static SalBoolean PostMsg(SalWindowHandle w, SalNumber msg, SalNumber wParam, SalNumber lParam) => SalWindow.Post(w, msg, wParam, lParam);

		/// <summary>
		/// The type argument is ignored here, so every call plays the system Beep sound;
		/// SalMessageBeep in SAL plays the Windows sound that matches the given beep type.
		/// </summary>
		public static SalBoolean MessageBeep(SalNumber type) { System.Media.SystemSounds.Beep.Play(); return true; }
		/// <summary>Shows a modal message box (SAL style flags); returns the button id (see SalMessageBox.TestAnswer).</summary>
		public static SalNumber MessageBox(SalString text, SalString caption, SalNumber style) => SalMessageBox.Show(text, caption, (int)style);
		public static SalBoolean Quit() { SalApplication.Quit(); return true; }

		public static SalBoolean DisableWindow(SalWindowHandle w) => w.Control.DisableWindow();
		public static SalBoolean EnableWindow(SalWindowHandle w) => w.Control.EnableWindow();
		public static SalBoolean HideWindow(SalWindowHandle w) => w.Control.HideWindow();
		public static SalBoolean ShowWindow(SalWindowHandle w) => w.Control.ShowWindow();
		public static SalBoolean SetWindowText(SalWindowHandle w, SalString s) => w.Control.SetWindowText(s);
		public static SalBoolean ClearField(SalWindowHandle w) => w.Control.ClearField();

		public static SalNumber ListAdd(SalWindowHandle w, SalString s) => w.AddListItem(s);
		public static SalNumber ListInsert(SalWindowHandle w, SalNumber i, SalString s) => w.InsertListItem(i, s);
		public static SalBoolean ListClear(SalWindowHandle w) => w.ClearList();
		public static SalNumber ListQuerySelection(SalWindowHandle w) => w.GetListSelectedIndex();
		public static SalNumber ListQueryText(SalWindowHandle w, SalNumber i, ref SalString s) { s = w.GetListItemText(i); return s.Length; }

		public static SalBoolean TblQueryRowFlags(SalWindowHandle t, SalNumber row, SalNumber flags) => t.Control is SalTableWindow tw && (bool)tw.QueryRowFlags(row, flags);
		public static SalBoolean TblSetCellTextColor(SalWindowHandle col, SalNumber color, SalBoolean discardable) => col.Control is SalTableColumn c && (bool)c.SetCellTextColor(color, discardable);

		static bool enterToTab;
		/// <summary>Makes Enter move the focus like Tab in data fields.</summary>
		public static SalBoolean MapEnterToTab(SalNumber on)
		{
			if ((bool)on && !enterToTab) Application.AddMessageFilter(new EnterFilter());
			enterToTab = (bool)on;
			return true;
		}
		class EnterFilter : IMessageFilter
		{
			public bool PreFilterMessage(ref Message m)
			{
				if (!enterToTab || m.Msg != 0x100 || (int)m.WParam != 13) return false;
				var c = Control.FromHandle(m.HWnd);
				if (!(c is TextBoxBase) || (c is TextBox t && t.Multiline) || c.Parent is DataGridView) return false;
				c.FindForm()?.SelectNextControl(c, true, true, true, true);
				return true;
			}
		}

		public static SalBoolean EditCopyString(SalString s)
		{
			try { if (string.IsNullOrEmpty(s)) Clipboard.Clear(); else Clipboard.SetText(s); return true; } catch (Exception) { return false; }
		}

		/// <summary>Starts a program (SalLoadApp); false when it cannot be started.</summary>
		public static SalBoolean LoadApp(SalString app, SalString parameters)
		{
			try { Process.Start(new ProcessStartInfo((string)app, (string)parameters ?? "") { UseShellExecute = true }); return true; }
			catch (Exception) { return false; }
		}
	}
}
