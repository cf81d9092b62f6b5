// Stand-in for the runtime library (Pelsaria.PPJ.Runtime): message boxes, shown as real modal
// Windows Forms message boxes; a test may answer them through its own hook.
using System;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows
{
	public static class SalMessageBox
	{
		/// <summary>Test hook: when a test sets it, the box is not shown; the hook gets (text, caption, SAL style)
		/// and returns the answer (Sys.IDYES, Sys.IDOK ...). Only tests set it; the product never does.</summary>
		public static Func<string, string, int, int> TestAnswer;

		/// <summary>Shows a modal box with SAL style flags (MB_*); returns the button id (IDOK, IDYES ...).</summary>
		public static int Show(string text, string caption, int style)
		{
			var hook = TestAnswer;
			if (hook != null) return hook(text ?? "", caption ?? "", style);
			var buttons = (MessageBoxButtons)(style & 7);
			int ic = style & 0xF0;
			var icon = ic == 16 ? MessageBoxIcon.Error : ic == 32 ? MessageBoxIcon.Question : ic == 48 ? MessageBoxIcon.Warning : ic == 64 ? MessageBoxIcon.Information : MessageBoxIcon.None;
			int db = style & 0xF00;
			var def = db == 256 ? MessageBoxDefaultButton.Button2 : db == 512 ? MessageBoxDefaultButton.Button3 : MessageBoxDefaultButton.Button1;
			Form owner = Form.ActiveForm;
			if (owner != null && owner.IsMdiContainer && owner.ActiveMdiChild != null) owner = owner.ActiveMdiChild;
			Cursor.Current = Cursors.Default;
			// the control that has the focus gets it back after the box (Mono without a window manager leaves it nowhere)
			Control focus = null;
			foreach (Form f in Application.OpenForms) focus = Focused(f) ?? focus;
			var r = owner != null && owner.Visible && !owner.InvokeRequired
				? MessageBox.Show(owner, text, caption, buttons, icon, def)
				: MessageBox.Show(text, caption, buttons, icon, def);
			if (focus != null && !focus.IsDisposed && focus.Visible) focus.Focus();
			return (int)r;
		}
		static Control Focused(Control c)
		{
			if (c.Focused) return c;
			foreach (Control x in c.Controls) if (x.ContainsFocus) return Focused(x);
			return null;
		}
	}
}
