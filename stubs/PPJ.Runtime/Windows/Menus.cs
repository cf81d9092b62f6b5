// Stand-in for the runtime library (Pelsaria.PPJ.Runtime): popup menus (named menu classes shown
// with TrackPopupMenu) on Windows Forms context menus.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows
{
	public delegate SalNumber SalMenuActionsHandler();
	public delegate bool SalMenuEnabledWhenHandler();

	public class SalMenuItem
	{
		public string Text, StatusText;
		public event SalMenuActionsHandler MenuActions;
		public event SalMenuEnabledWhenHandler EnabledWhen;
		internal virtual ToolStripItem Build()
		{
			var it = new ToolStripMenuItem(Text) { ToolTipText = StatusText };
			if (EnabledWhen != null) it.Enabled = EnabledWhen();
			it.Click += (s, e) => MenuActions?.Invoke();
			return it;
		}
	}

	public class SalMenuSeparator : SalMenuItem
	{
		internal override ToolStripItem Build() => new ToolStripSeparator();
	}

	/// <summary>A popup menu class; derived classes fill MenuItems in OnInitializeMenu.</summary>
	public class SalPopupMenu
	{
		public string Text;
		public readonly List<SalMenuItem> MenuItems = new List<SalMenuItem>();
		/// <summary>TEST HOOK: when set, Track shows no menu but runs the entry with the returned text (if enabled). Only tests set it.</summary>
		public static Func<string> TestChoice;
		protected virtual void OnInitializeMenu() { }

		/// <summary>Shows the menu at the screen point (or at the mouse position when x/y are 0) and runs the
		/// chosen item's MenuActions.</summary>
		public void Track(Control owner, int x, int y)
		{
			MenuItems.Clear();
			OnInitializeMenu();
			if (TestChoice != null)
			{
				// the test picks an entry by its text instead of the user
				string t = TestChoice();
				var it = MenuItems.Find(m => m.Text == t)?.Build();
				if (it != null && it.Enabled) it.PerformClick();
				return;
			}
			var cm = new ContextMenuStrip();
			foreach (var m in MenuItems) cm.Items.Add(m.Build());
			var p = x == 0 && y == 0 ? Cursor.Position : new Point(x, y);
			cm.Closed += (s, e) => owner?.BeginInvoke((MethodInvoker)cm.Dispose);
			cm.Show(p);
		}

		/// <summary>Finds a menu class by name (App.NamedMenus.x etc.) in the loaded assemblies.</summary>
		public static SalPopupMenu Find(string name)
		{
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (var t in types)
					if (t != null && t.Name == name && typeof(SalPopupMenu).IsAssignableFrom(t) && !t.IsAbstract)
						return (SalPopupMenu)Activator.CreateInstance(t, true);
			}
			return null;
		}
	}
}
