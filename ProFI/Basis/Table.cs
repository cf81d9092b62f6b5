// Pelsaria.ProFI.Basis: the product's table window (clsGlobalChildTbl) and its columns (clsColSpr, clsGlobalSpalteGeldbetrag).
using System;
using System.Linq;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.ProFI.Basis
{
    /// <summary>Child table of the product: a click on a column title sorts by it; rows alternate colour.</summary>
    public class clsGlobalChildTbl : SalTableWindow
    {
        public bool AllowFiltering { get; set; }
        public bool PelsariaAllowGrouping { get; set; }
        bool absteigend; SalTableColumn sortiert;
        protected override void OnClassWindowActions(WindowActionsEventArgs e)
        {
            if (e.ActionType == Sys.SAM_CaptionDoubleClick)
            {
                Control c = Sys.wParam.ToWindowHandle();
                if (c is SalTableColumn col)
                {
                    absteigend = sortiert == col && !absteigend; sortiert = col;
                    SortTable(col.GetColumnID(), absteigend ? Sys.TBL_SortDecreasing : Sys.TBL_SortIncreasing);
                    e.Handled = true;
                }
            }
            else if (e.ActionType == Sys.SAM_Create) RefreshBackColorAnyRow();
        }
        /// <summary>Rows alternate between white and the list colour of the options.</summary>
        public void RefreshBackColorAnyRow()
        {
            SalNumber o = Var.Statics.GlobalOption.GetNumber(24);
            System.Drawing.Color c = o == 805306368 || o.IsNull ? System.Drawing.Color.FromArgb(240, 244, 250) : System.Drawing.ColorTranslator.FromWin32((int)o);
            AlternatingRowsDefaultCellStyle.BackColor = c;
        }
    }

    /// <summary>Column of the product's tables.</summary>
    public class clsColSpr : SalTableColumn
    {
        public SalBoolean IsEmpty() => ((string)Text).Trim() == "";
        public SalBoolean Clear() { Text = ""; return true; }
        /// <summary>Is the number a valid decimal with at most nDigits digits, nDec of them after the point?</summary>
        public SalBoolean IsValidDecimal(SalNumber nDigits, SalNumber nDec)
        {
            if (IsEmpty()) return true;
            SalNumber n = Number; if (n.IsNull) return false;
            decimal d = Math.Abs(n.Value);
            return decimal.Round(d, (int)nDec) == d && decimal.Truncate(d).ToString("0").Length <= (int)nDigits - (int)nDec;
        }
    }

    /// <summary>Money column: the firm's currency format; PM_Waehrung (wParam 1: the pre-euro currency) switches it.</summary>
    public class clsGlobalSpalteGeldbetrag : clsColSpr
    {
        public clsGlobalSpalteGeldbetrag() { DataType = DataType.Number; TextAlign = HorizontalAlignment.Right; Format = "#,##0.00"; }
        public void SetWährungsformat(SalString s) => SetFormat((string)s == "" ? "#,##0.00" : (string)s);
        /// <summary>bEuro: the euro format, else the firm's currency format.</summary>
        public void SetWährungsformat_Standard(SalBoolean bEuro) => SetWährungsformat(bEuro ? Var.Statics.gsFirmaEuroformat : Var.Statics.gsFirmaWährungsformat);
        protected override void OnClassWindowActions(WindowActionsEventArgs e)
        {
            if (e.ActionType == Sys.SAM_Create) SetWährungsformat_Standard(false);
            else if (e.ActionType == Const.PM_Waehrung) { SetWährungsformat_Standard(Sys.wParam != 1); e.Handled = true; }
        }
    }
}
