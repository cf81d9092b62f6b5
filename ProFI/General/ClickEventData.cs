// Pelsaria.ProFI.General: ClickEventData (what a ribbon button sends when clicked), Shortcuts (keys of the frame's actions)
// and ActiveUserTask (keeps the list of users logged on to the firm current).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.ProFI.General;

/// <summary>Tag of a ribbon button: the message and its parameters sent to the frame on a click.</summary>
public class ClickEventData
{
    public SalNumber Message, WParam, LParam;
    public ClickEventData(SalNumber message, SalNumber wParam, SalNumber lParam) { Message = message; WParam = wParam; LParam = lParam; }
}

/// <summary>Keys of the frame's actions: a key sends clsMDIRibbonBar.PM_Aktion with the action id.</summary>
public class Shortcuts
{
    public readonly Dictionary<Keys, int> Tasten = new Dictionary<Keys, int>
    {
        { Keys.Shift | Keys.F5, clsMDIRibbonBar.AKT_Ueberlappend }, { Keys.Shift | Keys.F4, clsMDIRibbonBar.AKT_Nebeneinander },
        { Keys.Control | Keys.F, clsMDIRibbonBar.AKT_SuchStart }
    };

    /// <summary>The shortcuts of the reconciliation program: those of the frame.</summary>
    public class FibuAbglShortcuts : Shortcuts { }
}

/// <summary>Reads the users logged on to the firm (fibu_benutzer) now and then every minute.</summary>
public class ActiveUserTask
{
    public static ActiveUserTask Instance { get; } = new ActiveUserTask();
    readonly Timer timer = new Timer { Interval = 60000 };
    /// <summary>Name and program of each logged-on session.</summary>
    public List<string> Benutzer { get; private set; } = new List<string>();
    public event EventHandler Aktualisiert;

    ActiveUserTask() { timer.Tick += (s, e) => Refresh(); }

    public void StartRefreshingFibuBenutzer()
    {
        if (Refresh()) timer.Start();
    }
    public void StopRefreshingFibuBenutzer() => timer.Stop();

    public bool Refresh()
    {
        var l = FiSql.Rows(null, "SELECT c_name, c_programm FROM fibu_benutzer WHERE i_firm_refid = :nFirm ORDER BY dt_login", new FiSql.P());
        if (l == null) { timer.Stop(); return false; }
        var b = new List<string>();
        foreach (var r in l) b.Add(FiSql.S(r[0]) + " (" + FiSql.S(r[1]) + ")");
        Benutzer = b;
        Aktualisiert?.Invoke(this, EventArgs.Empty);
        return true;
    }
}
