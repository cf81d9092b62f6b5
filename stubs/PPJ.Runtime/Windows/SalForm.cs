// Stand-in for the runtime library (Pelsaria.PPJ.Runtime): SalForm (dialogs, form windows, MDI children)
// and SalMDIForm (the MDI frame) on Windows Forms.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows
{
	/// <summary>A dialog box or form window.</summary>
	public class SalForm : Form, ISalWindow
	{
		public event WindowActionsEventHandler WindowActions;
		WindowActionsEventHandler ISalWindow.ActionHandlers => WindowActions;
		void ISalWindow.ClassActions(WindowActionsEventArgs e) => OnClassWindowActions(e);
		/// <summary>Class default processing; runs when no WindowActions handler set Handled (and for Sal.SendClassMessage).</summary>
		protected virtual void OnClassWindowActions(WindowActionsEventArgs e) { }
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Send(this, msg, wParam, lParam);
		public SalBoolean PostMessage(SalNumber msg, SalNumber wParam = default(SalNumber), SalNumber lParam = default(SalNumber)) => SalWindow.Post(this, msg, wParam, lParam);

		bool created, ended;
		SalNumber endNumber;

		public SalForm() { KeyPreview = true; StartPosition = FormStartPosition.CenterParent; }

		/// <summary>Creates a child table window of the given class (designer code).</summary>
		public SalTableWindow CreateTableWindow(Type type) => (SalTableWindow)Activator.CreateInstance(type);

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (!created) { created = true; SalWindow.Create(this); }
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (e.Cancel || ended || closeSent || e.CloseReason == CloseReason.ApplicationExitCall) return;
			var r = SalWindow.SendArgs(this, Sys.SAM_Close);
			if (r.ReturnSet && !(bool)r.Return) e.Cancel = true;
		}

		bool closeSent;
		/// <summary>A SAM_Close sent to the form was not refused: it closes without asking its handlers again.</summary>
		internal void CloseBySend() { if (IsDisposed) return; closeSent = true; if (Modal) DialogResult = DialogResult.Cancel; else Close(); }

		bool destroyed;
		void Destroy() { if (created && !destroyed) { destroyed = true; SalWindow.Send(this, Sys.UMSG_DESTROY, 0, 0); SalWindow.DestroyChildren(this); } }
		/// <summary>Destroyed with the windows it owns (e.g. a table window a dialog opened).</summary>
		protected override void OnFormClosed(FormClosedEventArgs e) { Destroy(); foreach (var f in OwnedForms) f.Close(); base.OnFormClosed(e); }
		protected override void Dispose(bool disposing) { if (disposing && !IsDisposed) Destroy(); base.Dispose(disposing); }

		/// <summary>Shows the form modally; returns the number given to EndDialog as a DialogResult
		/// (closed without EndDialog: 0).</summary>
		public DialogResult ShowDialog(Control owner)
		{
			Form o = owner?.TopLevelControl as Form ?? owner?.FindForm();
			if (o != null && (!o.Visible || o.IsDisposed || o == this)) o = null;
			ended = false;
			var r = o == null ? base.ShowDialog() : base.ShowDialog(o);
			if (ended) return (DialogResult)(int)(decimal)endNumber;
			return r == DialogResult.Cancel ? DialogResult.None : r;
		}

		/// <summary>Ends a modal dialog; ShowDialog/ModalDialog returns the number.</summary>
		public SalBoolean EndDialog(SalNumber result)
		{
			ended = true; endNumber = result;
			if (Modal) DialogResult = DialogResult.OK; else Close();
			return true;
		}

		/// <summary>Shows the form modelessly: as an MDI child when the owner is (in) the MDI frame.</summary>
		public void CreateWindow(Control owner)
		{
			Form o = owner as Form ?? owner?.FindForm();
			if (o != null && o.IsMdiContainer && !IsMdiContainer) { MdiParent = o; Show(); }
			else if (o != null && o.MdiParent != null && !IsMdiContainer && !Modal) { MdiParent = o.MdiParent; Show(); }
			else if (o != null && o.Visible) Show(o); else Show();
		}

		public SalNumber GetWindowState()
		{
			if (!Visible) return Sys.Window_NotVisible;
			return WindowState == FormWindowState.Minimized ? Sys.Window_Minimized : WindowState == FormWindowState.Maximized ? Sys.Window_Maximized : Sys.Window_Normal;
		}

		/// <summary>Centers the form over its owner/MDI frame or the screen.</summary>
		public SalBoolean CenterWindow()
		{
			Control p = MdiParent ?? Owner;
			var area = p != null ? p.RectangleToScreen(p.ClientRectangle) : Screen.FromControl(this).WorkingArea;
			var loc = new Point(area.Left + (area.Width - Width) / 2, area.Top + (area.Height - Height) / 2);
			if (MdiParent != null) loc = Point.Empty + new Size(Math.Max(0, (p.ClientSize.Width - Width) / 2), Math.Max(0, (p.ClientSize.Height - Height) / 2));
			StartPosition = FormStartPosition.Manual;
			Location = loc;
			return true;
		}

		/// <summary>Clicks the push button whose AcceleratorKey was pressed.</summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (!e.Handled && e.KeyCode != Keys.None && Accelerator(this, e.KeyData) is SalPushbutton b) { e.Handled = true; b.PerformClick(); }
		}
		static Control Accelerator(Control p, Keys k)
		{
			foreach (Control c in p.Controls)
			{
				if (c is SalPushbutton b && b.AcceleratorKey == k && b.Enabled && b.Visible) return b;
				if (!(c is Form) && Accelerator(c, k) is Control r) return r;
			}
			return null;
		}
	}

	/// <summary>The MDI frame.</summary>
	public class SalMDIForm : SalForm
	{
		public SalMDIForm() { IsMdiContainer = true; Sys.hWndMDI = this; StartPosition = FormStartPosition.WindowsDefaultLocation; }
		protected override void Dispose(bool disposing)
		{
			if (Sys.hWndMDI.Control == this) Sys.hWndMDI = SalWindowHandle.Null;
			base.Dispose(disposing);
		}
	}
}
