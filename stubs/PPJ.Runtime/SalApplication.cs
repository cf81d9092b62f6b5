// Stand-in for the runtime library (Pelsaria.PPJ.Runtime): SalApplication, the application object
// (startup, message loop, exit, SQL error and unhandled exception hooks).
using System;
using System.Threading;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PPJ.Runtime
{
	public class SalApplication
	{
		public static bool VisualStyles;
		public static bool UseCompatibleTextRendering;
		/// <summary>The running application (for the SQL error hook).</summary>
		public static SalApplication Current { get; private set; }

		/// <summary>Startup, the message loop while a form exists, then exit; returns OnAppExit's code.</summary>
		public int Run(string[] args)
		{
			Current = this;
			quit = false;
			var a = new SalArray<SalString>();
			a[0] = Application.ExecutablePath;
			for (int i = 0; i < args.Length; i++) a[i + 1] = args[i];
			Sys.strArgArray = a;
			if (VisualStyles) Application.EnableVisualStyles();
			try { Application.SetCompatibleTextRenderingDefault(UseCompatibleTextRendering); } catch (InvalidOperationException) { }
			try { Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException); } catch (InvalidOperationException) { }
			ThreadExceptionEventHandler onError = (s, e) => OnUnhandledException(Thread.CurrentThread, e);
			Application.ThreadException += onError;
			try
			{
				OnAppCreateAutomaticForms();
				OnAppStartup();
				if (!quit && AnyForm())
				{
					var ctx = new ApplicationContext();
					EventHandler idle = (s, e) => { if (quit || !AnyForm()) ctx.ExitThread(); };
					Application.Idle += idle;
					try { Application.Run(ctx); } finally { Application.Idle -= idle; }
				}
				return OnAppExit();
			}
			finally { Application.ThreadException -= onError; Sql.SalSqlHandle.EndApplication(); }
		}

		/// <summary>Whether a form is still shown (hidden forms do not keep the application alive).</summary>
		static bool AnyForm() { foreach (Form f in Application.OpenForms) if (f.Visible && !f.IsDisposed) return true; return false; }

		static bool quit;
		/// <summary>Sal.Quit: closes all forms and ends the message loop.</summary>
		internal static void Quit()
		{
			quit = true;
			for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
				if (i < Application.OpenForms.Count) Application.OpenForms[i].Close();
		}

		protected virtual void OnAppStartup() { }
		protected virtual int OnAppExit() { return 0; }
		protected virtual void OnAppCreateAutomaticForms() { }
		protected virtual void OnSqlError(SalSqlError sqlError) { }
		protected virtual void OnUnhandledException(Thread thread, ThreadExceptionEventArgs args) { MessageBox.Show(args.Exception.ToString()); }

		/// <summary>Called by the SQL part when a statement fails and no WhenSqlErrorHandler took it; returns the
		/// SalSqlError's Return (false = the failing call reports false). Without an application: false.</summary>
		public static bool RaiseSqlError(SalSqlError err)
		{
			if (Current == null) return false;
			Current.OnSqlError(err);
			return (bool)err.Return;
		}
	}
}
