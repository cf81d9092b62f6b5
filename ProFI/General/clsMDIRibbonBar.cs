// Pelsaria.ProFI.General.clsMDIRibbonBar: the MDI frame of the ProFI programs: ribbon with its own tab "Allgemein", status bar,
// MDI tabs, shortcuts; each ribbon button's Tag (ClickEventData) sends its message with the action id to the frame.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Basis;
using BInt = Pelsaria.ProFI.Basis.Int;

namespace Pelsaria.ProFI.General;

public class clsMDIRibbonBar : SalMDIForm
{
    /// <summary>Message of the ribbon buttons (wParam = action id) and the rights query (wParam = action id, return 1/0).</summary>
    public const int PM_Aktion = 16585, PM_CheckRecht = 16724;
    /// <summary>Action ids of the frame's own buttons (entries of fcGlobal_ListWindow.Window).</summary>
    public const int AKT_DateiEditieren = 1, AKT_Rechner = 2, AKT_Zusatzprogramm1 = 3, AKT_ModulAbi = 11, AKT_ModulAnbu = 12, AKT_ModulChefinfo = 13,
        AKT_ModulFibu = 14, AKT_ModulKore = 15, AKT_ModulOPos = 16, AKT_ModulRebu = 17, AKT_ModulSQLDex = 18, AKT_ModulSQLGDPdU = 19,
        AKT_Ueberlappend = 21, AKT_Nebeneinander = 22, AKT_SymboleAnordnen = 23, AKT_MaximiertTabs = 24, AKT_SuchStart = 25;
    /// <summary>Module buttons: action id and the module's name (its program is set in profi.ini, section [Module]).</summary>
    public static readonly Dictionary<int, string> Module = new Dictionary<int, string>
    {
        { AKT_ModulAbi, "Abi" }, { AKT_ModulAnbu, "Anbu" }, { AKT_ModulChefinfo, "Chefinfo" }, { AKT_ModulFibu, "Fibu" }, { AKT_ModulKore, "Kore" },
        { AKT_ModulOPos, "OPos" }, { AKT_ModulRebu, "Rebu" }, { AKT_ModulSQLDex, "SQLDex" }, { AKT_ModulSQLGDPdU, "SQLGDPdU" }
    };

    public C1Ribbon RibbonBar = new C1Ribbon();
    public C1StatusBar StatusBar = new C1StatusBar();
    public Panel ToolBar = new Panel { Dock = DockStyle.Top, Height = 0, Visible = false };
    public TabbedMdiLeiste TabbedMdi;
    protected RibbonLabel lblStatus = new RibbonLabel();
    protected RibbonTab rtAllgemein = new RibbonTab { Name = "rtAllgemein", Text = "Allgemein" };
    protected RibbonButton rbModulAbi, rbModulAnbu, rbModulChefinfo, rbModulFibu, rbModulKore, rbModulOPos, rbModulRebu, rbModulSQLDex, rbModulSQLGDPdU,
        rbDateiEditieren, rbRechner, rbZusatzprogramm1, rbZusatzprogramm2, rbZusatzprogramm3,
        rbUeberlappend, rbNebeneinander, rbSymboleAnordnen, rbMaximiertTabs, rbSuchStart;
    readonly HashSet<RibbonItem> verbunden = new HashSet<RibbonItem>();
    Shortcuts shortcuts;
    string iconName = "";

    public clsMDIRibbonBar()
    {
        TabbedMdi = new TabbedMdiLeiste(this);
        var gModule = Gruppe("rgModule", "Module");
        var gExtras = Gruppe("rgExtras", "Extras");
        var gFenster = Gruppe("rgFenster", "Fenster");
        rbModulAbi = Knopf(gModule, "rbModulAbi", AKT_ModulAbi); rbModulAnbu = Knopf(gModule, "rbModulAnbu", AKT_ModulAnbu);
        rbModulChefinfo = Knopf(gModule, "rbModulChefinfo", AKT_ModulChefinfo); rbModulFibu = Knopf(gModule, "rbModulFibu", AKT_ModulFibu);
        rbModulKore = Knopf(gModule, "rbModulKore", AKT_ModulKore); rbModulOPos = Knopf(gModule, "rbModulOPos", AKT_ModulOPos);
        rbModulRebu = Knopf(gModule, "rbModulRebu", AKT_ModulRebu); rbModulSQLDex = Knopf(gModule, "rbModulSQLDex", AKT_ModulSQLDex);
        rbModulSQLGDPdU = Knopf(gModule, "rbModulSQLGDPdU", AKT_ModulSQLGDPdU);
        rbDateiEditieren = Knopf(gExtras, "rbDateiEditieren", AKT_DateiEditieren); rbRechner = Knopf(gExtras, "rbRechner", AKT_Rechner);
        rbZusatzprogramm1 = Knopf(gExtras, "rbZusatzprogramm1", AKT_Zusatzprogramm1); rbZusatzprogramm2 = Knopf(gExtras, "rbZusatzprogramm2", AKT_Zusatzprogramm1 + 1);
        rbZusatzprogramm3 = Knopf(gExtras, "rbZusatzprogramm3", AKT_Zusatzprogramm1 + 2);
        rbUeberlappend = Knopf(gFenster, "rbUeberlappend", AKT_Ueberlappend); rbNebeneinander = Knopf(gFenster, "rbNebeneinander", AKT_Nebeneinander);
        rbSymboleAnordnen = Knopf(gFenster, "rbSymboleAnordnen", AKT_SymboleAnordnen); rbMaximiertTabs = Knopf(gFenster, "rbMaximiertTabs", AKT_MaximiertTabs);
        rbSuchStart = Knopf(gFenster, "rbSuchStart", AKT_SuchStart);
        var beenden = new RibbonButton { Name = "rbBeenden", Text = BInt.NLSTranslate("Beenden") };
        beenden.Click += (s, e) => Close();
        RibbonBar.ApplicationMenu.LeftPaneItems.Add(beenden);
        RibbonBar.Name = "RibbonBar";
        RibbonBar.Tabs.Add(rtAllgemein);
        StatusBar.Name = "StatusBar";
        StatusBar.LeftPaneItems.Add(lblStatus);
        Controls.Add(TabbedMdi);
        Controls.Add(ToolBar);
        Controls.Add(RibbonBar);
        Controls.Add(StatusBar);
    }

    RibbonGroup Gruppe(string name, string text)
    {
        var g = new RibbonGroup { Name = name, Text = BInt.NLSTranslate(text) };
        rtAllgemein.Groups.Add(g);
        return g;
    }

    RibbonButton Knopf(RibbonGroup g, string name, int aktion)
    {
        var b = new RibbonButton { Name = name, Tag = new ClickEventData(PM_Aktion, aktion, 0) };
        g.Items.Add(b);
        return b;
    }

    public RibbonApplicationMenu RibbonApplicationMenu => RibbonBar.ApplicationMenu;

    /// <summary>File name of the frame's icon (next to the program); a missing file leaves the default icon.</summary>
    public string IconName
    {
        get => iconName;
        set
        {
            iconName = value ?? "";
            string p = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, iconName);
            try { if (iconName != "" && File.Exists(p)) Icon = new Icon(p); } catch (ArgumentException) { }
        }
    }

    /// <summary>Keyboard shortcuts of the frame: a key sends the frame the action message of its action id.</summary>
    public Shortcuts MenuShortcuts { get => shortcuts; set => shortcuts = value; }

    public void ShowRibbonTab(RibbonTab tab) => RibbonBar.SelectedTab = tab;

    public void SetStatusBarText(SalString s) => lblStatus.Text = (string)s ?? "";
    public string StatusBarText => lblStatus.Text ?? "";

    /// <summary>Labels every ribbon button with a ClickEventData tag from its action (fcGlobal_ListWindow.Window[id]: sNameRibbonButton,
    /// else sName), gives it a blank image if it has none, enables it by the rights query (PM_CheckRecht) and routes its click.</summary>
    protected virtual void InitRibbonBar()
    {
        foreach (var tab in RibbonBar.Tabs)
            foreach (var g in tab.Groups)
                foreach (var it in g.Items)
                {
                    if (!(it.Tag is ClickEventData d)) continue;
                    int id = (int)d.WParam;
                    var w = id >= 0 && id < fcGlobal_ListWindow.Window.Length ? fcGlobal_ListWindow.Window[id] : null;
                    string text = w == null ? "" : (string)w.sNameRibbonButton ?? "";
                    if (text == "" && w != null) text = (string)w.sName ?? "";
                    if (text != "") it.Text = text;
                    if (it is RibbonButton b && b.SmallImage == null && b.LargeImage == null) b.SmallImage = new Bitmap(16, 16);
                    if (verbunden.Add(it)) it.Click += RibbonItem_Click;
                }
        RechtePrüfen();
    }

    /// <summary>Enables each ribbon button with an action by the rights query (PM_CheckRecht).</summary>
    void RechtePrüfen()
    {
        foreach (var tab in RibbonBar.Tabs)
            foreach (var g in tab.Groups)
                foreach (var it in g.Items)
                    if (it.Tag is ClickEventData d) it.Enabled = SendMessage(PM_CheckRecht, d.WParam, 0) != 0;
    }

    /// <summary>Key tips of the frame's own tab and buttons.</summary>
    public virtual void SetKeyTips()
    {
        rtAllgemein.KeyTip = "A";
        rbRechner.KeyTip = "R"; rbDateiEditieren.KeyTip = "D"; rbSuchStart.KeyTip = "S";
    }

    /// <summary>The rights are asked again once the frame is created: its SAM_CreateComplete loads settings that some rights
    /// depend on (FiEinstellung: the Fibu parameters), after InitRibbonBar ran in UMSG_Create.</summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        RechtePrüfen();
    }

    void RibbonItem_Click(object sender, EventArgs e)
    {
        if (((RibbonItem)sender).Tag is ClickEventData d) SendMessage(d.Message, d.WParam, d.LParam);
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        if (shortcuts != null && shortcuts.Tasten.TryGetValue(keyData, out int id)) { SendMessage(PM_Aktion, id, 0); return true; }
        return base.ProcessCmdKey(ref msg, keyData);
    }

    /// <summary>Class processing: the rights of the frame's own actions, and the frame's own actions; other ids are ignored.</summary>
    protected override void OnClassWindowActions(WindowActionsEventArgs e)
    {
        if (e.ActionType == PM_CheckRecht)
        {
            int id = (int)Sys.wParam;
            var w = id >= 0 && id < fcGlobal_ListWindow.Window.Length ? fcGlobal_ListWindow.Window[id] : null;
            e.Return = w != null && (w.CheckRecht == null || w.CheckRecht()) ? 1 : 0;
            e.Handled = true;
        }
        else if (e.ActionType == PM_Aktion)
        {
            e.Handled = true;
            e.Return = Aktion((int)Sys.wParam) ? 1 : 0;
        }
        else base.OnClassWindowActions(e);
    }

    /// <summary>Runs one of the frame's own actions; false for an unknown id.</summary>
    protected virtual bool Aktion(int id)
    {
        switch (id)
        {
            case AKT_Ueberlappend: LayoutMdi(MdiLayout.Cascade); return true;
            case AKT_Nebeneinander: LayoutMdi(MdiLayout.TileVertical); return true;
            case AKT_SymboleAnordnen: LayoutMdi(MdiLayout.ArrangeIcons); return true;
            case AKT_MaximiertTabs:
                TabbedMdi.Visible = !TabbedMdi.Visible;
                if (TabbedMdi.Visible && ActiveMdiChild != null) ActiveMdiChild.WindowState = FormWindowState.Maximized;
                return true;
            case AKT_SuchStart: return Suchen();
            case AKT_DateiEditieren:
                using (var dlg = new OpenFileDialog { Filter = BInt.NLSTranslate("Textdateien") + " (*.txt;*.ini;*.log)|*.txt;*.ini;*.log|*.*|*.*" })
                    return dlg.ShowDialog(this) == DialogResult.OK && Starte(Programm("Editor", "notepad.exe"), "\"" + dlg.FileName + "\"");
            case AKT_Rechner: return Starte(Programm("Rechner", "calc.exe"), "");
        }
        if (id >= AKT_Zusatzprogramm1 && id < AKT_Zusatzprogramm1 + 3) return Starte(Programm("Zusatzprogramm" + (id - AKT_Zusatzprogramm1 + 1), ""), "");
        if (Module.TryGetValue(id, out string modul)) return Starte(BInt.Setting("Module", modul, ""), "");
        return false;
    }

    /// <summary>A program set in profi.ini, section [Programme].</summary>
    public static string Programm(string key, string def) => BInt.Setting("Programme", key, def);

    bool Starte(string programm, string args)
    {
        if (string.IsNullOrEmpty(programm)) { BInt.MessageInfo(BInt.NLSTranslate("Für diese Schaltfläche ist kein Programm eingestellt.")); return false; }
        try { Process.Start(new ProcessStartInfo(programm, args) { UseShellExecute = true }); return true; }
        catch (Exception ex) { BInt.MessageStop(BInt.NLSStrReplaceX(BInt.NLSTranslate("Das Programm ##1 kann nicht gestartet werden:\r\n##2"), programm + "~" + ex.Message)); return false; }
    }

    /// <summary>Asks for a word and runs the first enabled ribbon action whose label contains it.</summary>
    bool Suchen()
    {
        string s = Eingabe(BInt.NLSTranslate("Aktion suchen"), BInt.NLSTranslate("Name der Aktion:"));
        if (string.IsNullOrWhiteSpace(s)) return false;
        var it = RibbonBar.Tabs.SelectMany(t => t.Groups).SelectMany(g => g.Items)
            .FirstOrDefault(i => i.Enabled && i.Tag is ClickEventData && (i.Text ?? "").IndexOf(s.Trim(), StringComparison.OrdinalIgnoreCase) >= 0);
        if (it == null) { BInt.MessageInfo(BInt.NLSStrReplaceX(BInt.NLSTranslate("Keine Aktion enthält '##1'."), s)); return false; }
        it.PerformClick();
        return true;
    }

    static string Eingabe(string titel, string frage)
    {
        using (var f = new Form { Text = titel, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent,
            ClientSize = new Size(300, 84), MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
        {
            var tb = new TextBox { Location = new Point(10, 28), Width = 280 };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(134, 54) };
            var esc = new Button { Text = BInt.NLSTranslate("Abbrechen"), DialogResult = DialogResult.Cancel, Location = new Point(214, 54) };
            f.Controls.AddRange(new Control[] { new Label { Text = frage, Location = new Point(10, 8), AutoSize = true }, tb, ok, esc });
            f.AcceptButton = ok; f.CancelButton = esc;
            return f.ShowDialog() == DialogResult.OK ? tb.Text : "";
        }
    }

    /// <summary>A tab per MDI child below the ribbon (shown by "Maximiert (Tabs)"); a tab's text is cut to MaxWidth pixels.</summary>
    public class TabbedMdiLeiste : TabControl
    {
        readonly Form frame;
        public int MaxWidth { get; set; } = 200;
        public TabbedMdiLeiste(Form f)
        {
            frame = f; Dock = DockStyle.Top; Height = 22; Visible = false;
            f.MdiChildActivate += (s, e) => Aktualisiere();
            SelectedIndexChanged += (s, e) => { if (SelectedTab?.Tag is Form c && frame.ActiveMdiChild != c) c.Activate(); };
        }
        void Aktualisiere()
        {
            TabPages.Clear();
            foreach (var c in frame.MdiChildren)
            {
                string t = c.Text;
                while (t.Length > 3 && TextRenderer.MeasureText(t, Font).Width > MaxWidth) t = t.Substring(0, t.Length - 4) + "…";
                var p = new TabPage(t) { Tag = c };
                TabPages.Add(p);
                if (c == frame.ActiveMdiChild) SelectedTab = p;
            }
        }
    }
}
