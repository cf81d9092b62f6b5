// Pelsaria.ProFI.General: the Fibu/Kore input controls: date field, account field, selection field, fiscal year and period
// combos, company code combo, Kore parameter column, print button, voucher header table.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using BInt = Pelsaria.ProFI.Basis.Int;
using BVar = Pelsaria.ProFI.Basis.Var;

namespace Pelsaria.ProFI.General;

/// <summary>Date field; its class SAM_Validate answers 1 for an empty or valid date, else warns and answers 0.</summary>
public class clsFi_dfdDatum : SalDataField
{
    public clsFi_dfdDatum() { DataType = DataType.Date; MaxLength = 10; }
    protected override void OnClassWindowActions(WindowActionsEventArgs e)
    {
        if (e.ActionType != Sys.SAM_Validate) { base.OnClassWindowActions(e); return; }
        e.Handled = true;
        bool ok = Text.Trim() == "" || !DateTime.IsNull;
        if (!ok) Int.FiBeep(BInt.NLSStrReplaceX(BInt.NLSTranslate("'##1' ist kein gültiges Datum."), Text));
        else if (!DateTime.IsNull) DateTime = DateTime;
        e.Return = ok ? 1 : 0;
    }
}

/// <summary>Account number field (digits only, up to 9).</summary>
public class clsFi_Edit4Number : SalDataField
{
    public clsFi_Edit4Number() { DataType = DataType.Number; MaxLength = 9; TextAlign = HorizontalAlignment.Right; }
    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)) e.Handled = true;
        base.OnKeyPress(e);
    }
}

/// <summary>Selection field of the cost accounting: F2 sends PM_F2 (the form opens its selection dialog); its class SAM_Validate
/// checks that a value exists in the column isRefCol (i_konto: fibu_konto, c_kost_refid: kr_kostenstelle).</summary>
public class clsKoreAuswahl : SalDataField
{
    public SalString isRefCol = "";
    public SalBoolean IsEmpty() => Text.Trim() == "";
    protected override void OnKeyDown(KeyEventArgs e)
    {
        if (e.KeyCode == Keys.F2) { SendMessage(Basis.Const.PM_F2, 0, 0); e.Handled = true; }
        base.OnKeyDown(e);
    }
    protected override void OnClassWindowActions(WindowActionsEventArgs e)
    {
        if (e.ActionType == Basis.Const.PM_ClearField) { e.Handled = true; this.ClearField(); return; }
        if (e.ActionType != Sys.SAM_Validate) { base.OnClassWindowActions(e); return; }
        e.Handled = true;
        e.Return = 1;
        string col = (string)isRefCol ?? "";
        if (IsEmpty() || (col != "i_konto" && col != "c_kost_refid")) return;
        var p = new FiSql.P { sWert = Text.Trim() };
        var r = col == "i_konto"
            ? FiSql.Row(null, "SELECT COUNT(*) FROM fibu_konto WHERE i_firm_refid = :nFirm AND CAST(i_konto AS VARCHAR(20)) = :sWert", p)
            : FiSql.Row(null, "SELECT COUNT(*) FROM kr_kostenstelle WHERE i_firmid = :nFirm AND c_kost_refid = :sWert", p);
        if (r != null && FiSql.N(r[0]) == 0)
        {
            Int.FiBeep(BInt.NLSStrReplaceX(BInt.NLSTranslate("'##1' ist nicht vorhanden."), Text));
            e.Return = 0;
        }
    }
}

/// <summary>First, last and chosen fiscal year of a clsFi_cmbGeJahr.</summary>
public class fcFi_Periode { public SalNumber nErstesGeJahr = 0, nLetztesGeJahr = 0, nGeJahr = 0; }

/// <summary>Fiscal year combo: Init fills the years i_Periode.nErstesGeJahr .. nLetztesGeJahr and selects the last;
/// the choice is in i_Periode.nGeJahr.</summary>
public class clsFi_cmbGeJahr : SalComboBox
{
    public fcFi_Periode i_Periode = new fcFi_Periode();
    readonly List<int> jahre = new List<int>();
    public clsFi_cmbGeJahr() { DropDownStyle = ComboBoxStyle.DropDownList; }

    public void Init()
    {
        Items.Clear(); jahre.Clear();
        for (int j = (int)i_Periode.nErstesGeJahr; j <= (int)i_Periode.nLetztesGeJahr; j++) { jahre.Add(j); AddListItem(Int.FiPeriode_GeJahr(j)); }
        SelectedIndex = Items.Count - 1;
        i_Periode.nGeJahr = SelectedIndex < 0 ? 0 : jahre[SelectedIndex];
    }
    protected override void OnSelectedIndexChanged(EventArgs e)
    {
        if (SelectedIndex >= 0 && SelectedIndex < jahre.Count) i_Periode.nGeJahr = jahre[SelectedIndex];
        base.OnSelectedIndexChanged(e);
    }
}

/// <summary>Period combo ("MM/GeJahr"): its class SAM_Create fills the periods of the fiscal years from the firm's start to the
/// current one (period 13 with gbFirmaPeriodenBestimmt); inJahr and inPeriode (calendar month, 13) give the choice.</summary>
public class clsGlobalPeriode : SalComboBox
{
    readonly List<(int Jahr, int Periode)> werte = new List<(int, int)>();
    public clsGlobalPeriode() { DropDownStyle = ComboBoxStyle.DropDownList; }

    public SalNumber inJahr => SelectedIndex >= 0 && SelectedIndex < werte.Count ? werte[SelectedIndex].Jahr : 0;
    public SalNumber inPeriode => SelectedIndex >= 0 && SelectedIndex < werte.Count ? werte[SelectedIndex].Periode : 0;

    protected override void OnClassWindowActions(WindowActionsEventArgs e)
    {
        if (e.ActionType != Sys.SAM_Create) { base.OnClassWindowActions(e); return; }
        e.Handled = true;
        Items.Clear(); werte.Clear();
        SalDateTime start = BVar.Statics.gdtBebuchbarePeriodeVon.IsNull ? BVar.Statics.gdtFirmaStart : BVar.Statics.gdtBebuchbarePeriodeVon;
        int von = start.IsNull ? (int)BVar.Statics.gdtGeschäftsjahresbeginn.Year() : (int)BInt.GlobalErmJahr(start);
        int bis = (int)BVar.Statics.gdtGeschäftsjahresbeginn.Year();
        int letzte = (bool)BVar.Statics.gbFirmaPeriodenBestimmt ? 13 : 12;
        for (int j = von; j <= bis; j++)
            for (int p = 1; p <= letzte; p++)
            {
                int abs = (int)Int.FiPeriode_GetAbs(p);
                werte.Add((j, abs));
                AddListItem(abs.ToString("00") + "/" + Int.FiPeriode_GeJahr(j));
            }
    }
}

/// <summary>Company code combo: the firm's company codes (fibu_buchungskreis), the first one chosen.</summary>
public class cbcGlobal_Buchungskreis : SalComboBox
{
    readonly List<int> kreise = new List<int>();
    public cbcGlobal_Buchungskreis() { DropDownStyle = ComboBoxStyle.DropDownList; }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        if (kreise.Count > 0) return;
        var l = FiSql.Rows(null, "SELECT i_buchungskreis FROM fibu_buchungskreis WHERE i_firm_refid = :nFirm ORDER BY 1", new FiSql.P());
        foreach (var r in l ?? new List<object[]>()) kreise.Add((int)FiSql.N(r[0]));
        if (kreise.Count == 0) kreise.Add(0);
        foreach (var k in kreise) AddListItem(k.ToString());
        SelectedIndex = 0;
    }

    /// <summary>The chosen company code; false if none is chosen.</summary>
    public bool GetSelectedItem(ref SalNumber n)
    {
        if (SelectedIndex < 0 || SelectedIndex >= kreise.Count) return false;
        n = kreise[SelectedIndex];
        return true;
    }
}

/// <summary>Column of a cost accounting booking parameter (cost object 1..5).</summary>
public class clsKoreColBuchparam : SalTableColumn
{
    public clsKoreColBuchparam() { DataType = DataType.String; MaxLength = 30; Width = 90; }
}

/// <summary>Flat "print list" button: its class SAM_Create labels it, its class click sends PM_RS (17886) to itself.</summary>
public class clsGlobalPBFlatDrucken : SalPushbutton
{
    public const int PM_RS = 17886;
    protected override void OnClassWindowActions(WindowActionsEventArgs e)
    {
        if (e.ActionType == Sys.SAM_Create)
        {
            e.Handled = true;
            if (Text == "") Text = BInt.NLSTranslate("Drucken");
        }
        else if (e.ActionType == Sys.SAM_Click) { e.Handled = true; e.Return = SendMessage(PM_RS, Sys.wParam, Sys.lParam); }
        else base.OnClassWindowActions(e);
    }
}
