// Pelsaria.ProFI.General.fcFi_Hinweis: the progress window of long runs (Var.Statics.FiHinweis): a heading, a current value, a step.
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.ProFI.General;

public class fcFi_Hinweis
{
    Form frm;
    Label lOben, lText, lUnten;

    public void Oben(SalString s) { Zeige(); lOben.Text = s; Aktualisiere(); }
    public void Text(SalString s) { Zeige(); lText.Text = s; Aktualisiere(); }
    public void Unten(SalString s) { Zeige(); lUnten.Text = s; Aktualisiere(); }

    /// <summary>Closes the window.</summary>
    public void Ende()
    {
        if (frm != null && !frm.IsDisposed) frm.Close();
        frm = null;
    }

    /// <summary>The texts shown (empty when the window is closed).</summary>
    public string Anzeige => frm == null ? "" : lOben.Text + "|" + lText.Text + "|" + lUnten.Text;

    void Zeige()
    {
        if (frm != null && !frm.IsDisposed) return;
        frm = new Form { Text = "ProFI", FormBorderStyle = FormBorderStyle.FixedDialog, ControlBox = false, ShowInTaskbar = false,
            StartPosition = FormStartPosition.CenterScreen, ClientSize = new Size(320, 96), TopMost = true };
        lOben = Neu(8); lText = Neu(36); lUnten = Neu(64);
        frm.Show();
    }

    Label Neu(int y)
    {
        var l = new Label { Location = new Point(12, y), Size = new Size(296, 22), TextAlign = ContentAlignment.MiddleCenter };
        frm.Controls.Add(l);
        return l;
    }

    void Aktualisiere() => frm.Refresh();
}
