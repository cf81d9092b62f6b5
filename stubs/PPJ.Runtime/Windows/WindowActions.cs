// Stand-in for the runtime library (Pelsaria.PPJ.Runtime): the window message model
// (WindowActions events, SendMessage/PostMessage, class messages, creation messages).
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows
{
	public delegate void WindowActionsEventHandler(object sender, WindowActionsEventArgs e);

	/// <summary>One message sent to a window.</summary>
	public class WindowActionsEventArgs : EventArgs
	{
		public int ActionType;
		public bool Handled;
		SalNumber ret;
		internal bool ReturnSet;
		public SalNumber Return { get { return ret; } set { ret = value; ReturnSet = true; } }
		public SalNumber WParam, LParam;
		public WindowActionsEventArgs(int actionType, SalNumber w, SalNumber l) { ActionType = actionType; WParam = w; LParam = l; ret = 0; }
		public WindowActionsEventArgs() : this(0, 0, 0) { }

		/// <summary>Message numbers under the names some handlers use.</summary>
		public static class Action
		{
			public const int UMSG_Create = Sys.UMSG_CREATE, UMSG_Destroy = Sys.UMSG_DESTROY, WM_KEYUP = Sys.WM_KEYUP,
				SAM_GotFocus = Sys.SAM_SetFocus, SAM_Click = Sys.SAM_Click, SAM_Create = Sys.SAM_Create;
		}
	}

	/// <summary>What every runtime window offers.</summary>
	public interface ISalWindow
	{
		event WindowActionsEventHandler WindowActions;
		SalNumber SendMessage(SalNumber msg, SalNumber wParam, SalNumber lParam);
		SalBoolean PostMessage(SalNumber msg, SalNumber wParam, SalNumber lParam);
		/// <summary>The instance handlers, for the dispatcher.</summary>
		WindowActionsEventHandler ActionHandlers { get; }
		/// <summary>The class (default) processing, run when no handler set Handled.</summary>
		void ClassActions(WindowActionsEventArgs e);
	}

	/// <summary>Dispatches messages to windows.</summary>
	public static class SalWindow
	{
		class Frame { public ISalWindow W; public Delegate[] List; public int Index; public SalContext Ctx; }
		[ThreadStatic] static Stack<Frame> frames;
		static Stack<Frame> Frames => frames ?? (frames = new Stack<Frame>());

		/// <summary>The window object behind a handle, if it has the given type.</summary>
		public static object FromHandle(SalWindowHandle handle, Type type)
		{
			Control c = handle;
			return c != null && type.IsInstanceOfType(c) ? c : null;
		}

		/// <summary>The window whose handler is running (Sys.hWndItem).</summary>
		internal static Control Current => Frames.Count > 0 ? Frames.Peek().W as Control : null;
		/// <summary>The SalContext opened by the running handler (or outside any handler); null when the innermost
		/// context belongs to a caller further out (e.g. the handler that opened this modal dialog).</summary>
		internal static SalContext ContextInForce
		{
			get { var c = SalContext.Current; return c == null || Frames.Count == 0 || c != Frames.Peek().Ctx ? c : null; }
		}
		/// <summary>The form of the running handler's window (Sys.hWndForm).</summary>
		internal static Control CurrentForm
		{
			get
			{
				if (ContextInForce?.Owner is Control o && !o.IsDisposed)
					return o is Form || o is SalTableWindow ? o : o.FindForm();
				for (Control c = Current; c != null; c = c.Parent)
					if (c is Form || (c is SalTableWindow && c.Parent == null)) return c;
				return null;
			}
		}

		/// <summary>Wires the Windows Forms events of a control to messages (focus, keys, clicks).</summary>
		internal static void Hook(Control c, bool click)
		{
			c.Enter += (s, e) => Send(c, Sys.SAM_SetFocus, 0, 0);
			c.Leave += (s, e) => Send(c, Sys.SAM_KillFocus, 0, 0);
			c.KeyUp += (s, e) => { if (SendArgs(c, Sys.WM_KEYUP, (int)e.KeyCode, 0).Handled) e.Handled = true; };
			if (click) c.Click += (s, e) => Send(c, Sys.SAM_Click, 0, 0);
			// a table sends SAM_DoubleClick from its cell's double-click (with the row)
			if (!(c is SalTableWindow)) c.DoubleClick += (s, e) => Send(c, Sys.SAM_DoubleClick, 0, 0);
		}

		/// <summary>Sends a message: sets Sys.wParam/lParam/hWndItem for the handlers and restores them afterwards.</summary>
		public static SalNumber Send(Control target, SalNumber msg, SalNumber w, SalNumber l)
		{
			var win = target as ISalWindow;
			if (win == null || target.IsDisposed) return 0;
			var e = SendArgs(target, (int)msg, w, l);
			// SAM_Close (WM_CLOSE) sent to a form closes it unless a handler returned FALSE, as the window's default processing does
			if ((int)msg == Sys.SAM_Close && target is SalForm f && !(e.ReturnSet && !(bool)e.Return)) f.CloseBySend();
			return e.Return;
		}

		/// <summary>Sends a message and returns its event data (Handled, Return).</summary>
		internal static WindowActionsEventArgs SendArgs(Control target, int msg, SalNumber w = default(SalNumber), SalNumber l = default(SalNumber))
		{
			var win = target as ISalWindow;
			if (win == null || target.IsDisposed) return new WindowActionsEventArgs(msg, w, l);
			var h = win.ActionHandlers;
			return Run(win, h == null ? new Delegate[0] : h.GetInvocationList(), 0, msg, w, l);
		}

		static WindowActionsEventArgs Run(ISalWindow win, Delegate[] list, int start, int msg, SalNumber w, SalNumber l)
		{
			var e = new WindowActionsEventArgs(msg, w, l);
			SalNumber ow = Sys.wParam, ol = Sys.lParam;
			var f = new Frame { W = win, List = list, Ctx = SalContext.Current };
			Frames.Push(f);
			try
			{
				// the last subscribed handler (the most derived class / the instance) runs first
				for (int i = list.Length - 1 - start; i >= 0 && !e.Handled; i--)
				{
					f.Index = i;
					Sys.wParam = w; Sys.lParam = l;
					((WindowActionsEventHandler)list[i])(win, e);
				}
				if (!e.Handled)
				{
					f.Index = -1;
					Sys.wParam = w; Sys.lParam = l;
					win.ClassActions(e);
				}
			}
			finally { Frames.Pop(); Sys.wParam = ow; Sys.lParam = ol; }
			return e;
		}

		/// <summary>Sal.SendClassMessage: the processing of the running handler's window that comes after it
		/// (class handlers subscribed earlier, then ClassActions), without the running handler itself.</summary>
		internal static SalNumber SendClass(SalNumber msg, SalNumber w, SalNumber l)
		{
			if (Frames.Count == 0) return 0;
			var f = Frames.Peek();
			if (f.Index < 0) return 0;
			return Run(f.W, f.List, f.List.Length - f.Index, (int)msg, w, l).Return;
		}

		/// <summary>Queues a message; it is sent from the message loop.</summary>
		public static SalBoolean Post(Control target, SalNumber msg, SalNumber w, SalNumber l)
		{
			if (target == null || target.IsDisposed) return false;
			Control host = target.IsHandleCreated ? target : (target.FindForm() is Form fm && fm.IsHandleCreated ? (Control)fm : null);
			if (host == null) host = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
			if (host == null) { Send(target, msg, w, l); return true; }
			host.BeginInvoke((MethodInvoker)(() => { if (!target.IsDisposed) Send(target, msg, w, l); }));
			return true;
		}

		/// <summary>Creation messages for a form that is being shown: UMSG_Create on the form, SAM_Create on each
		/// child (in tab order, depth first) and on the form, then SAM_CreateComplete on the form.</summary>
		internal static void Create(Control form)
		{
			Send(form, Sys.UMSG_CREATE, 0, 0);
			CreateChildren(form);
			Send(form, Sys.SAM_Create, 0, 0);
			Send(form, Sys.SAM_CreateComplete, 0, 0);
		}

		/// <summary>SAM_Destroy to each child window (depth first) of a form that is being destroyed.</summary>
		internal static void DestroyChildren(Control parent)
		{
			foreach (Control c in Ordered(parent))
				if (!(c is Form)) { DestroyChildren(c); if (c is ISalWindow) Send(c, Sys.SAM_Destroy, 0, 0); }
		}

		internal static void CreateChildren(Control parent)
		{
			foreach (Control c in Ordered(parent))
			{
				if (c is Form) continue;
				CreateChildren(c);
				if (c is ISalWindow) Send(c, Sys.SAM_Create, 0, 0);
				if (c is SalTableWindow t) Send(t, Sys.SAM_CreateComplete, 0, 0);
			}
		}

		/// <summary>Children in the order SAL sees them (tab order, then the collection order).</summary>
		internal static List<Control> Ordered(Control parent)
		{
			var l = new List<Control>();
			foreach (Control c in parent.Controls) l.Add(c);
			var idx = new Dictionary<Control, int>();
			for (int i = 0; i < l.Count; i++) idx[l[i]] = i;
			l.Sort((a, b) => a.TabIndex != b.TabIndex ? a.TabIndex.CompareTo(b.TabIndex) : idx[b].CompareTo(idx[a]));
			return l;
		}
	}
}
