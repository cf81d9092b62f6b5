// Pelsaria.ProFI.General.fcFi_ListWindow: the action list of the Fibu programs: the entries of the frame's own ribbon actions.
using System.IO;
using Pelsaria.PPJ.Runtime;
using Pelsaria.ProFI.Basis;
using BInt = Pelsaria.ProFI.Basis.Int;
using F = Pelsaria.ProFI.General.clsMDIRibbonBar;

namespace Pelsaria.ProFI.General;

public class fcFi_ListWindow : fcGlobal_ListWindow
{
    /// <summary>Names and rights of the frame's actions (clsMDIRibbonBar.AKT_*): a program button is usable when its program is set.</summary>
    protected override void _Init()
    {
        base._Init();
        Eintrag(F.AKT_DateiEditieren, "Datei editieren", () => true);
        Eintrag(F.AKT_Rechner, "Rechner", () => F.Programm("Rechner", "calc.exe") != "");
        for (int i = 0; i < 3; i++)
        {
            string key = "Zusatzprogramm" + (i + 1);
            Eintrag(F.AKT_Zusatzprogramm1 + i, key, () => F.Programm(key, "") != "");
        }
        foreach (var m in F.Module)
        {
            string name = m.Value;
            Eintrag(m.Key, name, () => ModulVorhanden(name));
        }
        Eintrag(F.AKT_Ueberlappend, "Überlappend", () => true);
        Eintrag(F.AKT_Nebeneinander, "Nebeneinander", () => true);
        Eintrag(F.AKT_SymboleAnordnen, "Symbole anordnen", () => true);
        Eintrag(F.AKT_MaximiertTabs, "Maximiert (Tabs)", () => true);
        Eintrag(F.AKT_SuchStart, "Suche starten", () => true);
    }

    static void Eintrag(int id, string name, System.Func<bool> recht)
    {
        var w = Window[id];
        w.sName = BInt.NLSTranslate(name);
        w.CheckRecht = () => recht();
    }

    /// <summary>The module's program is set in profi.ini ([Module]) and exists.</summary>
    static bool ModulVorhanden(string name)
    {
        string p = BInt.Setting("Module", name, "");
        return p != "" && File.Exists(Path.IsPathRooted(p) ? p : Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, p));
    }

    /// <summary>The frame's own actions are not opened here: they go to the frame's class processing.</summary>
    protected override bool _IsAktion(SalNumber nAktion) => nAktion > F.AKT_SuchStart && base._IsAktion(nAktion);
}
