// Pelsaria.ProFI.Basis: the product's window bases (clsGlobalDialog, clsDlgSpr, clsDlgQTSpr, clsFrmSpr) and their parts (tab strip, tool bar).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.ProFI.Basis
{
    /// <summary>A dialog of the product: a client area filling the window.</summary>
    public class clsDlgSpr : SalForm
    {
        public Panel ClientArea;
        public clsDlgSpr()
        {
            ClientArea = new Panel { Name = "ClientArea", Dock = DockStyle.Fill };
            Controls.Add(ClientArea);
            FormBorderStyle = FormBorderStyle.FixedDialog; MaximizeBox = false; MinimizeBox = false; ShowInTaskbar = false;
            BackColor = Var.Statics.GlobalFarbe.Form;
        }
        /// <summary>Shows a text in the status bar of the MDI frame.</summary>
        public void SetStatusBarText(SalString s)
        {
            Control m = Sys.hWndMDI;
            m?.GetType().GetMethod("SetStatusBarText", new[] { typeof(SalString) })?.Invoke(m, new object[] { s });
        }
        public new SalNumber ShowDialog(Control owner) => base.ShowDialog(owner);
        public void UpdateWindow() => Update();
        // the window functions on the dialog itself (called unqualified or through base.)
        public SalBoolean EnableWindow() => SalWindowFunctions.EnableWindow(this);
        public SalBoolean DisableWindow() => SalWindowFunctions.DisableWindow(this);
        public SalWindowHandle GetFirstChild(SalNumber nTypes) => SalWindowFunctions.GetFirstChild(this, nTypes);
        public SalBoolean SendMessageToChildren(SalNumber nMsg, SalNumber w = default(SalNumber), SalNumber l = default(SalNumber))
            => SalWindowFunctions.SendMessageToChildren(this, nMsg, w, l);
        public SalBoolean SetWindowColor(SalNumber nIndex, SalNumber nColor) => SalWindowFunctions.SetWindowColor(this, nIndex, nColor);
        public SalBoolean SetWindowColor(SalNumber nIndex, Color c) => SalWindowFunctions.SetWindowColor(this, nIndex, ColorTranslator.ToWin32(c));
    }

    /// <summary>The standard dialog: a frame with the action text (dfsAktion) and the buttons OK and Cancel below it.
    /// Cancel closes the dialog unless its own handler does something else.</summary>
    public class clsGlobalDialog : clsDlgSpr
    {
        public clsGlobalFrame frame1;
        public clsGlobalAktion dfsAktion;
        public clsGlobalPbOk pbOk;
        public clsGlobalPbDlgEsc pbEsc;
        // where the class puts the frame and the buttons (a dialog of 330 x 302)
        static readonly Size frameStd = new Size(330, 250);
        static readonly Point okStd = new Point(151, 265), escStd = new Point(237, 265);
        /// <summary>Identification of the dialog for the product's window list and help.</summary>
        public bool FillEohList { get; set; } = true;
        public string MyGuid { get; set; } = "";
        public string ClassName { get; set; } = "";
        public string WindowName { get; set; } = "";
        public clsGlobalDialog()
        {
            ClientArea.SuspendLayout();
            frame1 = new clsGlobalFrame { Name = "frame1", Location = new Point(0, 0), Size = frameStd, TabIndex = 0 };
            dfsAktion = new clsGlobalAktion { Name = "dfsAktion", Location = new Point(11, 12), Size = new Size(307, 33), TabIndex = 0 };
            frame1.Controls.Add(dfsAktion);
            pbOk = new clsGlobalPbOk { Name = "pbOk", Text = "&OK", Location = okStd, Size = new Size(78, 25), TabIndex = 1 };
            pbEsc = new clsGlobalPbDlgEsc { Name = "pbEsc", Location = escStd, Size = new Size(78, 25), TabIndex = 2 };
            ClientArea.Controls.Add(frame1); ClientArea.Controls.Add(pbOk); ClientArea.Controls.Add(pbEsc);
            ClientArea.ResumeLayout(false);
            AcceptButton = pbOk;
        }
        /// <summary>A dialog whose designer leaves the frame and the buttons where the class puts them gets them laid out
        /// for its size: the frame above, OK and Cancel at the bottom right.</summary>
        protected override void OnLoad(EventArgs e)
        {
            Size c = ClientSize;
            if (frame1.Size == frameStd) frame1.Size = new Size(c.Width, c.Height - 52);
            if (pbOk.Location == okStd) pbOk.Location = new Point(c.Width - 178, c.Height - 37);
            if (pbEsc.Location == escStd) pbEsc.Location = new Point(c.Width - 92, c.Height - 37);
            base.OnLoad(e);
        }
    }

    /// <summary>A tabbed dialog: tab strip picTabs and a tool bar.</summary>
    public class clsDlgQTSpr : clsDlgSpr
    {
        public clsTabs picTabs;
        public clsToolBar ToolBar;
        public clsDlgQTSpr()
        {
            picTabs = new clsTabs { Name = "picTabs", Location = new Point(2, 6), Size = new Size(380, 337) };
            ToolBar = new clsToolBar { Name = "ToolBar", Dock = DockStyle.Top, Height = 0 };
            ClientArea.Controls.Add(picTabs); Controls.Add(ToolBar);
        }
    }

    /// <summary>A form window (MDI child) with a tool bar and a client area.</summary>
    public class clsFrmSpr : SalForm
    {
        public clsToolBar ToolBar;
        public Panel ClientArea;
        public clsFrmSpr()
        {
            ClientArea = new Panel { Name = "ClientArea", Dock = DockStyle.Fill };
            ToolBar = new clsToolBar { Name = "ToolBar", Dock = DockStyle.Top, Height = 30 };
            Controls.Add(ClientArea); Controls.Add(ToolBar);
        }
        public Size ClientAreaSize => ClientArea.ClientSize;
        /// <summary>Creates the window of type T as child of owner (the MDI frame) and shows it.</summary>
        public static T CreateWindow<T>(Control owner) where T : clsFrmSpr, new()
        {
            var f = new T();
            f.CreateWindow(owner);
            return f;
        }
    }

    /// <summary>The tool bar of a window; Create false: the window has none.</summary>
    public class clsToolBar : Panel
    {
        bool create = true;
        public bool Create { get => create; set { create = value; if (!value) Visible = false; } }
    }

    /// <summary>Tab strip: pages named by TabSetup ("{Name=tab1;Label=Text}..."); each control set with SetControlTabPages shows on its page only.</summary>
    public class clsTabs : TabControl
    {
        readonly Dictionary<Control, string> seiten = new Dictionary<Control, string>();
        string setup = "";
        public clsTabs() { SelectedIndexChanged += (s, e) => Zeigen(); }
        public string TabSetup
        {
            get => setup;
            set
            {
                setup = value ?? ""; TabPages.Clear();
                foreach (Match m in Regex.Matches(setup, @"\{([^}]*)\}"))
                {
                    var p = m.Groups[1].Value.Split(';').Select(x => x.Split(new[] { '=' }, 2)).Where(x => x.Length == 2)
                        .ToDictionary(x => x[0].Trim(), x => x[1], StringComparer.OrdinalIgnoreCase);
                    string name = p.TryGetValue("Name", out var n) ? n : "tab" + TabPages.Count;
                    TabPages.Add(new TabPage((p.TryGetValue("Label", out var l) ? l : name).Trim()) { Name = name });
                }
                Zeigen();
            }
        }
        /// <summary>Puts control c on page sPage ("" = on every page).</summary>
        public void SetControlTabPages(Control c, SalString sPage) { if ((string)sPage != "") { seiten[c] = sPage; Zeigen(); } }
        public bool GetLabel(SalNumber i, ref SalString s)
        {
            if ((int)i < 0 || (int)i >= TabPages.Count) return false;
            s = TabPages[(int)i].Text; return true;
        }
        void Zeigen()
        {
            string akt = SelectedTab?.Name ?? "";
            foreach (var kv in seiten) kv.Key.Visible = kv.Value == akt;
        }
    }

    /// <summary>The dialog that shows an SQL error (number, text, statement).</summary>
    public class dlgSqlError : SalForm
    {
        /// <summary>Shows the error of the last SQL call (App.OnSqlError: window of the error, position low/high word).</summary>
        public static SalNumber ModalDialog(SalWindowHandle hWndForm, SalWindowHandle hWnd, SalNumber nLow, SalNumber nHigh)
        {
            Zeige(Pelsaria.PPJ.Runtime.Sql.Sql.LastError, SalString.Null);
            return 1;
        }
        /// <summary>Message box with the error's number and text and, if given, a text of the caller.</summary>
        public static void Zeige(Pelsaria.PPJ.Runtime.Sql.SalSqlError e, SalString sText)
        {
            string t = e == null ? "Datenbankfehler." : "Datenbankfehler " + e.Error.ToString() + " (" + e.SqlState + "):\r\n" + e.ErrorText;
            if (e != null && !string.IsNullOrEmpty(e.Statement)) t += "\r\n\r\n" + e.Statement;
            if ((string)sText != "") t = sText + "\r\n\r\n" + t;
            SalMessageBox.Show(t, "ProFI - SQL-Fehler", Sys.MB_Ok | Sys.MB_IconStop);
        }
    }

    /// <summary>The dialog for an unexpected error: Abort ends the program, Ignore goes on.</summary>
    public class __dlgGlobalException
    {
        public static SalNumber ModalDialog(Control owner, Exception ex)
        {
            int r = SalMessageBox.Show("Ein unerwarteter Fehler ist aufgetreten:\r\n" + ex?.Message + "\r\n\r\n" + ex?.StackTrace
                + "\r\n\r\nProgramm beenden?", "ProFI - Fehler", Sys.MB_YesNo | Sys.MB_IconStop | Sys.MB_DefButton2);
            return r == Sys.IDYES ? (SalNumber)DialogResult.Abort : (SalNumber)DialogResult.Ignore;
        }
    }
}
