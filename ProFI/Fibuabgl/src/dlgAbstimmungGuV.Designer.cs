using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;
using System.ComponentModel;

namespace Pelsaria.ProFI.Fibuabgl
{
  /// <summary>
  /// Abstimmung GuV-Konten/Kostenarten
  /// </summary>
  public partial class dlgAbstimmungGuV : clsGlobalDialog
  {
    private System.ComponentModel.IContainer components;
    protected clsGlobalLabel label1;
    public clsGlobalCombo cmbJahr;
    protected clsGlobalLabel label2;
    public clsGlobalCombo cmbPeriodeVon;
    protected clsGlobalLabel label3;
    public clsGlobalCombo cmbPeriodeBis;
    public dlgAbstimmungGuV.ctPeriodensaldenTableWindow ctPeriodensalden;
    public clsGlobalCheck cbHide;
    public clsGlobalAnzRow dfnRowCount;
    public clsGlobalPBFlatKopieren pbClipboard;
    public clsGlobalPBFlatExcel pbCopyToExcel;

    private void InitializeComponent()
    {
      this.label1 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
      this.cmbJahr = new Pelsaria.ProFI.Basis.clsGlobalCombo();
      this.label2 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
      this.cmbPeriodeVon = new Pelsaria.ProFI.Basis.clsGlobalCombo();
      this.label3 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
      this.cmbPeriodeBis = new Pelsaria.ProFI.Basis.clsGlobalCombo();
      this.ctPeriodensalden = (dlgAbstimmungGuV.ctPeriodensaldenTableWindow)this.CreateTableWindow(typeof(dlgAbstimmungGuV.ctPeriodensaldenTableWindow));
      this.cbHide = new Pelsaria.ProFI.Basis.clsGlobalCheck();
      this.dfnRowCount = new Pelsaria.ProFI.Basis.clsGlobalAnzRow();
      this.pbClipboard = new Pelsaria.ProFI.Basis.clsGlobalPBFlatKopieren();
      this.pbCopyToExcel = new Pelsaria.ProFI.Basis.clsGlobalPBFlatExcel();
      this.frame1.SuspendLayout();
      this.ClientArea.SuspendLayout();
      this.ctPeriodensalden.SuspendLayout();
      this.SuspendLayout();

      // 
      // frame1
      // 
      this.frame1.Controls.Add(this.pbCopyToExcel);
      this.frame1.Controls.Add(this.pbClipboard);
      this.frame1.Controls.Add(this.dfnRowCount);
      this.frame1.Controls.Add(this.cbHide);
      this.frame1.Controls.Add(this.ctPeriodensalden);
      this.frame1.Controls.Add(this.cmbPeriodeBis);
      this.frame1.Controls.Add(this.cmbPeriodeVon);
      this.frame1.Controls.Add(this.cmbJahr);
      this.frame1.Controls.Add(this.label3);
      this.frame1.Controls.Add(this.label2);
      this.frame1.Controls.Add(this.label1);
      this.frame1.Controls.Add(this.pbOk);
      this.frame1.Size = new System.Drawing.Size(814, 495);
      this.frame1.Controls.SetChildIndex(this.pbOk, 0);
      this.frame1.Controls.SetChildIndex(this.label1, 0);
      this.frame1.Controls.SetChildIndex(this.label2, 0);
      this.frame1.Controls.SetChildIndex(this.label3, 0);
      this.frame1.Controls.SetChildIndex(this.dfsAktion, 0);
      this.frame1.Controls.SetChildIndex(this.cmbJahr, 0);
      this.frame1.Controls.SetChildIndex(this.cmbPeriodeVon, 0);
      this.frame1.Controls.SetChildIndex(this.cmbPeriodeBis, 0);
      this.frame1.Controls.SetChildIndex(this.ctPeriodensalden, 0);
      this.frame1.Controls.SetChildIndex(this.cbHide, 0);
      this.frame1.Controls.SetChildIndex(this.dfnRowCount, 0);
      this.frame1.Controls.SetChildIndex(this.pbClipboard, 0);
      this.frame1.Controls.SetChildIndex(this.pbCopyToExcel, 0);

      // 
      // dfsAktion
      // 
      this.dfsAktion.Size = new System.Drawing.Size(792, 33);

      // 
      // pbOk
      // 
      this.pbOk.AcceleratorKey = System.Windows.Forms.Keys.F5;
      this.pbOk.Location = new System.Drawing.Point(722, 57);
      this.pbOk.Size = new System.Drawing.Size(80, 22);
      this.pbOk.TabIndex = 7;
      this.pbOk.Text = "&Füllen (F5)";
      this.pbOk.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbOk_WindowActions);

      // 
      // pbEsc
      // 
      this.pbEsc.Location = new System.Drawing.Point(722, 510);
      this.pbEsc.TabIndex = 13;
      this.pbEsc.Text = "Schli&eßen";

      // 
      // ClientArea
      // 
      this.ClientArea.Size = new System.Drawing.Size(814, 547);

      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(21, 61);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(89, 14);
      this.label1.TabIndex = 1;
      this.label1.Text = "Geschäfts&jahr:";

      // 
      // cmbJahr
      // 
      this.cmbJahr.Location = new System.Drawing.Point(113, 57);
      this.cmbJahr.Name = "cmbJahr";
      this.cmbJahr.Size = new System.Drawing.Size(81, 22);
      this.cmbJahr.TabIndex = 2;
      this.cmbJahr.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cmbJahr_WindowActions);

      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(204, 61);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(96, 14);
      this.label2.TabIndex = 3;
      this.label2.Text = "&Periodenzeitraum:";

      // 
      // cmbPeriodeVon
      // 
      this.cmbPeriodeVon.DropDownHeight = 234;
      this.cmbPeriodeVon.Location = new System.Drawing.Point(303, 57);
      this.cmbPeriodeVon.Name = "cmbPeriodeVon";
      this.cmbPeriodeVon.Size = new System.Drawing.Size(155, 22);
      this.cmbPeriodeVon.TabIndex = 4;
      this.cmbPeriodeVon.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cmbPeriodeVon_WindowActions);

      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(465, 61);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(30, 14);
      this.label3.TabIndex = 5;
      this.label3.Text = "&bis:";

      // 
      // cmbPeriodeBis
      // 
      this.cmbPeriodeBis.DropDownHeight = 220;
      this.cmbPeriodeBis.Location = new System.Drawing.Point(497, 57);
      this.cmbPeriodeBis.Name = "cmbPeriodeBis";
      this.cmbPeriodeBis.Size = new System.Drawing.Size(155, 22);
      this.cmbPeriodeBis.TabIndex = 6;
      this.cmbPeriodeBis.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cmbPeriodeBis_WindowActions);

      // 
      // ctPeriodensalden.cbGleich
      // 
      this.ctPeriodensalden.cbGleich.CellType = CellType.CheckBox;
      this.ctPeriodensalden.cbGleich.CheckBox.CheckedValue = "1";
      this.ctPeriodensalden.cbGleich.CheckBox.UncheckedValue = "0";
      this.ctPeriodensalden.cbGleich.DataType = DataType.Number;
      this.ctPeriodensalden.cbGleich.Enabled = false;
      this.ctPeriodensalden.cbGleich.Name = "cbGleich";
      this.ctPeriodensalden.cbGleich.Position = 4;
      this.ctPeriodensalden.cbGleich.Title = "=";
      this.ctPeriodensalden.cbGleich.Width = 13;

      // 
      // ctPeriodensalden.cnDiff
      // 
      this.ctPeriodensalden.cnDiff.Enabled = false;
      this.ctPeriodensalden.cnDiff.Name = "cnDiff";
      this.ctPeriodensalden.cnDiff.Position = 8;
      this.ctPeriodensalden.cnDiff.Title = "Differenz";

      // 
      // ctPeriodensalden.cnKoArt
      // 
      this.ctPeriodensalden.cnKoArt.DataType = DataType.Number;
      this.ctPeriodensalden.cnKoArt.Enabled = false;
      this.ctPeriodensalden.cnKoArt.Format = "#0000";
      this.ctPeriodensalden.cnKoArt.MaxLength = 9;
      this.ctPeriodensalden.cnKoArt.Name = "cnKoArt";
      this.ctPeriodensalden.cnKoArt.Position = 6;
      this.ctPeriodensalden.cnKoArt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.ctPeriodensalden.cnKoArt.Title = "Kostenart";
      this.ctPeriodensalden.cnKoArt.Width = 60;

      // 
      // ctPeriodensalden.cnKoArtBetrag
      // 
      this.ctPeriodensalden.cnKoArtBetrag.Enabled = false;
      this.ctPeriodensalden.cnKoArtBetrag.Name = "cnKoArtBetrag";
      this.ctPeriodensalden.cnKoArtBetrag.Position = 5;
      this.ctPeriodensalden.cnKoArtBetrag.Title = "Kore-Betrag";
      this.ctPeriodensalden.cnKoArtBetrag.Width = 96;

      // 
      // ctPeriodensalden.cnKonto
      // 
      this.ctPeriodensalden.cnKonto.DataType = DataType.Number;
      this.ctPeriodensalden.cnKonto.Enabled = false;
      this.ctPeriodensalden.cnKonto.Format = "#0000";
      this.ctPeriodensalden.cnKonto.MaxLength = 9;
      this.ctPeriodensalden.cnKonto.Name = "cnKonto";
      this.ctPeriodensalden.cnKonto.Position = 1;
      this.ctPeriodensalden.cnKonto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.ctPeriodensalden.cnKonto.Title = "GuV-Konto";
      this.ctPeriodensalden.cnKonto.Width = 60;

      // 
      // ctPeriodensalden.cnKontoBetrag
      // 
      this.ctPeriodensalden.cnKontoBetrag.Enabled = false;
      this.ctPeriodensalden.cnKontoBetrag.Name = "cnKontoBetrag";
      this.ctPeriodensalden.cnKontoBetrag.Position = 3;
      this.ctPeriodensalden.cnKontoBetrag.Title = "Betrag";
      this.ctPeriodensalden.cnKontoBetrag.Width = 96;

      // 
      // ctPeriodensalden.csKoArt
      // 
      this.ctPeriodensalden.csKoArt.Enabled = false;
      this.ctPeriodensalden.csKoArt.MaxLength = 50;
      this.ctPeriodensalden.csKoArt.Name = "csKoArt";
      this.ctPeriodensalden.csKoArt.Position = 7;
      this.ctPeriodensalden.csKoArt.Title = "Bezeichnung";
      this.ctPeriodensalden.csKoArt.Width = 174;

      // 
      // ctPeriodensalden.csKonto
      // 
      this.ctPeriodensalden.csKonto.Enabled = false;
      this.ctPeriodensalden.csKonto.MaxLength = 50;
      this.ctPeriodensalden.csKonto.Name = "csKonto";
      this.ctPeriodensalden.csKonto.Position = 2;
      this.ctPeriodensalden.csKonto.Title = "Bezeichnung";
      this.ctPeriodensalden.csKonto.Width = 174;

      // 
      // ctPeriodensalden
      // 
      this.ctPeriodensalden.Location = new System.Drawing.Point(9, 83);
      this.ctPeriodensalden.Name = "ctPeriodensalden";
      this.ctPeriodensalden.Size = new System.Drawing.Size(796, 365);
      this.ctPeriodensalden.TabIndex = 8;
      this.ctPeriodensalden.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.ctPeriodensalden_WindowActions);

      // 
      // cbHide
      // 
      this.cbHide.BackColor = System.Drawing.Color.Transparent;
      this.cbHide.Location = new System.Drawing.Point(362, 462);
      this.cbHide.Name = "cbHide";
      this.cbHide.Size = new System.Drawing.Size(167, 21);
      this.cbHide.TabIndex = 9;
      this.cbHide.Text = "Nur &Differenzen zeigen";
      this.cbHide.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cbHide_WindowActions);

      // 
      // dfnRowCount
      // 
      this.dfnRowCount.Location = new System.Drawing.Point(92, 465);
      this.dfnRowCount.Name = "dfnRowCount";
      this.dfnRowCount.Size = new System.Drawing.Size(174, 17);
      this.dfnRowCount.TabIndex = 10;
      this.dfnRowCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;

      // 
      // pbClipboard
      // 
      this.pbClipboard.Location = new System.Drawing.Point(530, 461);
      this.pbClipboard.Name = "pbClipboard";
      this.pbClipboard.Size = new System.Drawing.Size(24, 22);
      this.pbClipboard.TabIndex = 11;
      this.pbClipboard.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbClipboard_WindowActions);

      // 
      // pbCopyToExcel
      // 
      this.pbCopyToExcel.Location = new System.Drawing.Point(554, 461);
      this.pbCopyToExcel.Name = "pbCopyToExcel";
      this.pbCopyToExcel.Size = new System.Drawing.Size(24, 22);
      this.pbCopyToExcel.TabIndex = 12;
      this.pbCopyToExcel.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbCopyToExcel_WindowActions);

      // 
      // dlgAbstimmungGuV
      // 
      this.ClientSize = new System.Drawing.Size(814, 547);
      this.Name = "dlgAbstimmungGuV";
      this.Text = "Abstimmung der GuV-Konten mit den Kostenarten";
      this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dlgAbstimmungGuV_WindowActions);
      this.frame1.ResumeLayout(false);
      this.frame1.PerformLayout();
      this.ClientArea.ResumeLayout(false);
      this.ctPeriodensalden.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      if (object.ReferenceEquals(App.Statics.dlgAbstimmungGuV, this))
      {
        App.Statics.dlgAbstimmungGuV = null;
      }
      base.Dispose(disposing);
    }

    public class ctPeriodensaldenTableWindow : clsGlobalChildTbl
    {
      public clsColSpr cnKonto;
      public clsColSpr csKonto;
      public clsGlobalSpalteGeldbetrag cnKontoBetrag;
      public clsColSpr cbGleich;
      public clsGlobalSpalteGeldbetrag cnKoArtBetrag;
      public clsColSpr cnKoArt;
      public clsColSpr csKoArt;
      public clsGlobalSpalteGeldbetrag cnDiff;

      public SalNumber nJahr = 0;
      public SalNumber nPeriodeVon = 0;
      public SalNumber nPeriodeBis = 0;
      public SalNumber nKonto = 0;
      public SalArray<SalNumber> naKtoBetrag = new SalArray<SalNumber>("1:13");
      public SalNumber nKoArt = 0;
      public SalArray<SalNumber> naKoreBetrag = new SalArray<SalNumber>("1:13");
      public SalNumber nKoreBetrag = 0;

      public SalNumber nX = 0;
      public SalString sKonto = "";
      public SalString sKoArt = "";
      private dlgAbstimmungGuV _dlgAbstimmungGuV;

      public ctPeriodensaldenTableWindow()
      {
        InitializeComponent();
      }

      private dlgAbstimmungGuV dlgAbstimmungGuV
      {
        [System.Diagnostics.DebuggerStepThrough]
        get
        {
          if (_dlgAbstimmungGuV == null)
            _dlgAbstimmungGuV = (dlgAbstimmungGuV)this.FindForm();
          return _dlgAbstimmungGuV;
        }
      }
      #region Custom Methods
      /// <summary>
      /// Methode für den Zugriff auf das Window vom aWindowHandle
      /// </summary>
      [System.Diagnostics.DebuggerStepThrough]
      public static new ctPeriodensaldenTableWindow FromHandle(SalWindowHandle handle)
      {
        return (ctPeriodensaldenTableWindow)SalWindow.FromHandle(handle,
            typeof(ctPeriodensaldenTableWindow));
      }
      #endregion

      #region Event handlers
      public SalNumber InitBetrag(SalArray<SalNumber> naRPar_Betrag)
      {
        SalNumber i = 0;

        using (new SalContext(this))
        {
          for (i = 1; i <= 13; i += ((System.Int32)(1)))
          {
            naRPar_Betrag[i] = SalNumber.Null;
          }//end_for
        }//end_using
        return 0;
      }

      public SalNumber GetPeriodensaldo(SalArray<SalNumber> naPar_Betrag, SalNumber nPar_PeriodeVon, SalNumber nPar_PeriodeBis)
      {
        SalNumber nPeriode = 0;
        SalNumber nReturn = 0;

        using (new SalContext(this))
        {
          nReturn = SalNumber.Null;
          if (nPar_PeriodeVon)
          {
            nPeriode = General.Int.FiPeriode_GetAbs(nPar_PeriodeVon);
            while (true)
            {
              if (naPar_Betrag[nPeriode])
                nReturn += naPar_Betrag[nPeriode];

              if (nPeriode == General.Int.FiPeriode_GetAbs(nPar_PeriodeBis))
                break;

              nPeriode = General.Int.FiPeriode_GetAbs(General.Int.FiPeriode_GetRel(nPeriode) + 1);
            }//end_while
          }//end_if
          return nReturn;
        }//end_using
      }//end_Funktion

      public SalNumber SummenzeileAnlegen()
      {
        SalNumber lnRow = 0;
        SalBoolean lbReadOnly = false;


        using (new SalContext(this))
        {
          if (!Sys.hWndForm.QuerySplitWindow(ref lnRow
              , ref lbReadOnly))
          {
            return 0;
          }//end_if

          if (!lnRow)
          {
            if (! Sys.hWndForm.DefineSplitWindow(1, false))
            {
              return 0;
            }//end_if

            lnRow = Sys.hWndForm.InsertRow(-2147423630);
            Sys.hWndForm.SetRowFlags(lnRow
                , 8
                , false);

            this.csKonto.Text = Basis.Int.NLSTranslate("Summen:");
          }
          else
          {
            lnRow = -2147423630;
            Sys.hWndForm.SetContextRow(lnRow);
          }//end_if

          if (this.dlgAbstimmungGuV.cbHide.Checked)
            lnRow = 8192;
          else
            lnRow = 0;
          this.cnKontoBetrag.Number = Sys.hWndForm.ColumnSum(3, 0, lnRow);
          this.cnKoArtBetrag.Number = Sys.hWndForm.ColumnSum(5, 0, lnRow);
          this.cnDiff.Number = Sys.hWndForm.ColumnSum(8, 0, lnRow);
          if (this.cnDiff.Number)
          {
            this.cbGleich.Number = 0;
            Sal.TblSetCellTextColor(this.cnDiff, 255, true);
          }
          else
          {
            this.cbGleich.Number = 1;
          }//end_if
        }//end_using

        return 0;
      }//end_of_function


      private void cnKontoBetrag_WindowActions(object sender, WindowActionsEventArgs e)
      {
        switch (e.ActionType)
        {
          case Sys.SAM_Create:
            this.cnKontoBetrag_OnSAM_Create(sender, e);
            break;
        }//end_switch
      }

      private void cnKontoBetrag_OnSAM_Create(object sender, WindowActionsEventArgs e)
      {
        e.Handled = true;
        {
          // startOfUserCode: cnKontoBetrag.OnSAM_Create()

          // Setzt des Standardwährungsformat für die Spalte in die aktuell gültige Währung
          this.cnKontoBetrag.SetWährungsformat_Standard(General.Var.Statics.gbAnbu_InEuro);
          // endOfUserCode: cnKontoBetrag.OnSAM_Create()
        }//end_block

        Sal.SendClassMessage(Sys.SAM_Create, 1, 0);
      }//end_Event

      private void cnKoArtBetrag_WindowActions(object sender, WindowActionsEventArgs e)
      {
        switch (e.ActionType)
        {
          case Sys.SAM_Create:
            this.cnKoArtBetrag_OnSAM_Create(sender, e);
            break;
        }//end_switch
      }

      private void cnKoArtBetrag_OnSAM_Create(object sender, WindowActionsEventArgs e)
      {
        e.Handled = true;
        {
          // startOfUserCode: cnKoArtBetrag.OnSAM_Create()

          // Setzt des Standardwährungsformat für die Spalte in die aktuell gültige Währung
          this.cnKoArtBetrag.SetWährungsformat_Standard(General.Var.Statics.gbAnbu_InEuro);
          // endOfUserCode: cnKoArtBetrag.OnSAM_Create()
        }//end_block

        Sal.SendClassMessage(Sys.SAM_Create, 1, 0);
      }//end_Event

      private void cnDiff_WindowActions(object sender, WindowActionsEventArgs e)
      {
        switch (e.ActionType)
        {
          case Sys.SAM_Create:
            this.cnDiff_OnSAM_Create(sender, e);
            break;
        }//end_switch
      }

      private void cnDiff_OnSAM_Create(object sender, WindowActionsEventArgs e)
      {
        e.Handled = true;
        {
          // startOfUserCode: cnDiff.OnSAM_Create()

          // Setzt des Standardwährungsformat für die Spalte in die aktuell gültige Währung
          this.cnDiff.SetWährungsformat_Standard(General.Var.Statics.gbAnbu_InEuro);
          // endOfUserCode: cnDiff.OnSAM_Create()
        }//end_block

        Sal.SendClassMessage(Sys.SAM_Create, 1, 0);
      }//end_Event
      #endregion

      private void InitializeComponent()
      {
        this.cnKonto = new Pelsaria.ProFI.Basis.clsColSpr();
        this.csKonto = new Pelsaria.ProFI.Basis.clsColSpr();
        this.cnKontoBetrag = new Pelsaria.ProFI.Basis.clsGlobalSpalteGeldbetrag();
        this.cbGleich = new Pelsaria.ProFI.Basis.clsColSpr();
        this.cnKoArtBetrag = new Pelsaria.ProFI.Basis.clsGlobalSpalteGeldbetrag();
        this.cnKoArt = new Pelsaria.ProFI.Basis.clsColSpr();
        this.csKoArt = new Pelsaria.ProFI.Basis.clsColSpr();
        this.cnDiff = new Pelsaria.ProFI.Basis.clsGlobalSpalteGeldbetrag();

        this.SuspendLayout();

        // 
        // cnKonto
        // 
        this.cnKonto.Name = "cnKonto";

        // 
        // csKonto
        // 
        this.csKonto.Name = "csKonto";

        // 
        // cnKontoBetrag
        // 
        this.cnKontoBetrag.Name = "cnKontoBetrag";
        this.cnKontoBetrag.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnKontoBetrag_WindowActions);

        // 
        // cbGleich
        // 
        this.cbGleich.Name = "cbGleich";

        // 
        // cnKoArtBetrag
        // 
        this.cnKoArtBetrag.Name = "cnKoArtBetrag";
        this.cnKoArtBetrag.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnKoArtBetrag_WindowActions);

        // 
        // cnKoArt
        // 
        this.cnKoArt.Name = "cnKoArt";

        // 
        // csKoArt
        // 
        this.csKoArt.Name = "csKoArt";

        // 
        // cnDiff
        // 
        this.cnDiff.Name = "cnDiff";
        this.cnDiff.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnDiff_WindowActions);

        // 
        // ctPeriodensalden
        // 
        this.Controls.Add(this.cnKonto);
        this.Controls.Add(this.csKonto);
        this.Controls.Add(this.cnKontoBetrag);
        this.Controls.Add(this.cbGleich);
        this.Controls.Add(this.cnKoArtBetrag);
        this.Controls.Add(this.cnKoArt);
        this.Controls.Add(this.csKoArt);
        this.Controls.Add(this.cnDiff);
        this.Name = "ctPeriodensalden";
        this.ResumeLayout(false);


      }

    }//end_subform_ctPeriodensaldenTableWindow
  }
}
