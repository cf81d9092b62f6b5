using System;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using SC = Pelsaria.PPJ.Runtime.Constants;
using Int = Pelsaria.ProFI.Basis.Int;
using BasisVar = Pelsaria.ProFI.Basis.Var;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;

namespace Pelsaria.ProFI.Fibuabgl
{
  public partial class dlgAbgleichKoreNachKontoart : clsDlgSpr
  {
    private System.ComponentModel.IContainer components = null;
    protected clsGlobalFrame frame1;
    public  clsGlobalRadio rbSpesenUndGebühren;
    public  clsGlobalRadio rbSkontokonten;
    public  clsGlobalRadio rbWährungsgewinnkonten;
    public  clsGlobalRadio rbWährungsverlustkonten;
    protected clsGlobalGroup groupBox1;
    protected clsGlobalLabel label1;
    public  clsGlobalEditDatePick dfdKoreBuchungVon;
    protected clsGlobalLabel label2;
    public  clsGlobalEditDatePick dfdKoreBuchungBis;
    protected clsGlobalGroup groupBox2;
    protected clsGlobalLabel label4;
    public  clsGlobalCombo cmbKontoVon;
    protected clsGlobalLabel label5;
    public  clsGlobalCombo cmbKontoBis;
    protected clsGlobalLabel label6;
    public  ctBuchungenTableWindow ctBuchungen;
    protected clsGlobalAnzText label7;
    public  clsGlobalAnzNumber dfnAnzahlFehlenderKostenbuchungen;
    public  clsGlobalPushbutton pbBuchungenSuchen;
    public  clsGlobalPushbutton pbKostenbuchungErfassen;
    public  clsGlobalPbDlgEsc pbEsc;
    private clsGlobalPeriode cmbPeriodeVon;
    private clsGlobalPeriode cmbPeriodeBis;

    public class ctBuchungenTableWindow : clsGlobalChildTbl
    {
      private dlgAbgleichKoreNachKontoart _dlgAbgleichKoreNachKontoart;

      public clsColSpr cnBelegRefID;
      public clsColSpr cnZeilenRefID;
      public clsColSpr csUrbelegID;
      public clsColSpr csKennung;
      public clsColSpr csSollHabenKz;
      public clsColSpr cnSollKonto;
      public clsColSpr cnHabenKonto;
      public clsColSpr cnKoArtNr;
      public clsColSpr csKoArtSchablone;
      public clsColSpr cnEuroBetrag;
      public clsColSpr cnEigenBetrag;
      public clsColSpr cnFremdBetrag;
      public clsColSpr csWährung;
      public clsColSpr cdBelegdatum;
      public clsColSpr cnJahr;
      public clsColSpr cnPeriode;
      public clsColSpr cdBuchungsdatum;
      public clsColSpr csBuchungstext;
      public clsColSpr csKategorie;
      public clsColSpr cnBuchkreis;

      public ctBuchungenTableWindow()
      {
        this.InitializeComponent();
      }

      #region WindowFunctions

      private dlgAbgleichKoreNachKontoart dlgAbgleichKoreNachKontoart
      {
        [global::System.Diagnostics.DebuggerStepThrough]
        get
        {
          if (this._dlgAbgleichKoreNachKontoart == null)
            this._dlgAbgleichKoreNachKontoart = (dlgAbgleichKoreNachKontoart)this.FindForm();
          return this._dlgAbgleichKoreNachKontoart;
        }
      }

      [global::System.Diagnostics.DebuggerStepThrough]
      public new static ctBuchungenTableWindow FromHandle(SalWindowHandle handle)
      {
        return (ctBuchungenTableWindow)SalWindow.FromHandle(handle, typeof(ctBuchungenTableWindow));
      }

      #endregion

      private void cnEuroBetrag_WindowActions(object sender, WindowActionsEventArgs e)
      {
        if (e.ActionType == SC.SAM_CREATE)
          this.cnEuroBetrag_OnSAM_Create(sender, e);
      }

      private void cnEuroBetrag_OnSAM_Create(object sender, WindowActionsEventArgs e)
      {
        e.Handled = true;

        if (!Int.GlobalFirmaIsEWSTeilnehmer())                   
        {
          /*Spalte "Eurobetrag" nur anzeigen, wenn Firma dem EWS angehört*/
          this.cnEuroBetrag.HideWindow();
        }
      }

      private void cnBuchkreis_WindowActions(object sender, WindowActionsEventArgs e)
      {
        if (e.ActionType == SC.SAM_CREATE)
          this.cnBuchkreis_OnSAM_Create(sender, e);
      }

      private void cnBuchkreis_OnSAM_Create(object sender, WindowActionsEventArgs e)
      {
        e.Handled = true;

        /*Spalte "Buchkreis" nur anzeigen, wenn ...*/
        if ((bool)BasisVar.Statics.gListBuchungskreisAll.NurStandardBuchungskreis() ||
          BasisVar.Statics.gListBuchungskreisAll.CountFührend() == 1)
        {
          this.cnBuchkreis.HideWindow();
        }
      }

      private void InitializeComponent()
      {
        this.cnBelegRefID = new Pelsaria.ProFI.Basis.clsColSpr();
        this.cnZeilenRefID = new Pelsaria.ProFI.Basis.clsColSpr();
        this.csUrbelegID = new Pelsaria.ProFI.Basis.clsColSpr();
        this.csKennung = new Pelsaria.ProFI.Basis.clsColSpr();
        this.csSollHabenKz = new Pelsaria.ProFI.Basis.clsColSpr();
        this.cnSollKonto = new Pelsaria.ProFI.Basis.clsColSpr();
        this.cnHabenKonto = new Pelsaria.ProFI.Basis.clsColSpr();
        this.cnKoArtNr = new Pelsaria.ProFI.Basis.clsColSpr();
        this.csKoArtSchablone = new Pelsaria.ProFI.Basis.clsColSpr();
        this.cnEuroBetrag = new Pelsaria.ProFI.Basis.clsColSpr();
        this.cnEigenBetrag = new Pelsaria.ProFI.Basis.clsColSpr();
        this.cnFremdBetrag = new Pelsaria.ProFI.Basis.clsColSpr();
        this.csWährung = new Pelsaria.ProFI.Basis.clsColSpr();
        this.cdBelegdatum = new Pelsaria.ProFI.Basis.clsColSpr();
        this.cnJahr = new Pelsaria.ProFI.Basis.clsColSpr();
        this.cnPeriode = new Pelsaria.ProFI.Basis.clsColSpr();
        this.cdBuchungsdatum = new Pelsaria.ProFI.Basis.clsColSpr();
        this.csBuchungstext = new Pelsaria.ProFI.Basis.clsColSpr();
        this.csKategorie = new Pelsaria.ProFI.Basis.clsColSpr();
        this.cnBuchkreis = new Pelsaria.ProFI.Basis.clsColSpr();
        this.SuspendLayout();
        // 
        // cnBelegRefID
        // 
        this.cnBelegRefID.Name = "cnBelegRefID";
        // 
        // cnZeilenRefID
        // 
        this.cnZeilenRefID.Name = "cnZeilenRefID";
        // 
        // csUrbelegID
        // 
        this.csUrbelegID.Name = "csUrbelegID";
        // 
        // csKennung
        // 
        this.csKennung.Name = "csKennung";
        // 
        // csSollHabenKz
        // 
        this.csSollHabenKz.Name = "csSollHabenKz";
        // 
        // cnSollKonto
        // 
        this.cnSollKonto.Name = "cnSollKonto";
        // 
        // cnHabenKonto
        // 
        this.cnHabenKonto.Name = "cnHabenKonto";
        // 
        // cnKoArtNr
        // 
        this.cnKoArtNr.Name = "cnKoArtNr";
        // 
        // csKoArtSchablone
        // 
        this.csKoArtSchablone.Name = "csKoArtSchablone";
        // 
        // cnEuroBetrag
        // 
        this.cnEuroBetrag.Name = "cnEuroBetrag";
        this.cnEuroBetrag.WindowActions += new WindowActionsEventHandler(this.cnEuroBetrag_WindowActions);
        // 
        // cnEigenBetrag
        // 
        this.cnEigenBetrag.Name = "cnEigenBetrag";
        // 
        // cnFremdBetrag
        // 
        this.cnFremdBetrag.Name = "cnFremdBetrag";
        // 
        // csWährung
        // 
        this.csWährung.Name = "csWährung";
        // 
        // cdBelegdatum
        // 
        this.cdBelegdatum.Name = "cdBelegdatum";
        // 
        // cnJahr
        // 
        this.cnJahr.Name = "cnJahr";
        // 
        // cnPeriode
        // 
        this.cnPeriode.Name = "cnPeriode";
        // 
        // cdBuchungsdatum
        // 
        this.cdBuchungsdatum.Name = "cdBuchungsdatum";
        // 
        // csBuchungstext
        // 
        this.csBuchungstext.Name = "csBuchungstext";
        // 
        // csKategorie
        // 
        this.csKategorie.Name = "csKategorie";
        // 
        // cnBuchkreis
        // 
        this.cnBuchkreis.Name = "cnBuchkreis";
        this.cnBuchkreis.WindowActions += new WindowActionsEventHandler(this.cnBuchkreis_WindowActions);
        // 
        // ctBuchungen
        // 
        this.Controls.Add(this.cnBelegRefID);
        this.Controls.Add(this.cnZeilenRefID);
        this.Controls.Add(this.csUrbelegID);
        this.Controls.Add(this.csKennung);
        this.Controls.Add(this.csSollHabenKz);
        this.Controls.Add(this.cnSollKonto);
        this.Controls.Add(this.cnHabenKonto);
        this.Controls.Add(this.cnKoArtNr);
        this.Controls.Add(this.csKoArtSchablone);
        this.Controls.Add(this.cnEuroBetrag);
        this.Controls.Add(this.cnEigenBetrag);
        this.Controls.Add(this.cnFremdBetrag);
        this.Controls.Add(this.csWährung);
        this.Controls.Add(this.cdBelegdatum);
        this.Controls.Add(this.cnJahr);
        this.Controls.Add(this.cnPeriode);
        this.Controls.Add(this.cdBuchungsdatum);
        this.Controls.Add(this.csBuchungstext);
        this.Controls.Add(this.csKategorie);
        this.Controls.Add(this.cnBuchkreis);
        this.Name = "ctBuchungen";
        this.ResumeLayout(false);

      }

      #region AutoGenerated Methods
      #endregion
    }

    private void InitializeComponent()
    {
      this.frame1 = new Pelsaria.ProFI.Basis.clsGlobalFrame();
      this.dfnAnzahlFehlenderKostenbuchungen = new clsGlobalAnzNumber();
      this.ctBuchungen = (ctBuchungenTableWindow)this.CreateTableWindow(typeof(ctBuchungenTableWindow));
      this.rbWährungsverlustkonten = new Pelsaria.ProFI.Basis.clsGlobalRadio();
      this.rbWährungsgewinnkonten = new Pelsaria.ProFI.Basis.clsGlobalRadio();
      this.rbSkontokonten = new Pelsaria.ProFI.Basis.clsGlobalRadio();
      this.rbSpesenUndGebühren = new Pelsaria.ProFI.Basis.clsGlobalRadio();
      this.label7 = new Pelsaria.ProFI.Basis.clsGlobalAnzText();
      this.label6 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
      this.groupBox2 = new Pelsaria.ProFI.Basis.clsGlobalGroup();
      this.cmbKontoBis = new Pelsaria.ProFI.Basis.clsGlobalCombo();
      this.cmbKontoVon = new Pelsaria.ProFI.Basis.clsGlobalCombo();
      this.label5 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
      this.label4 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
      this.groupBox1 = new Pelsaria.ProFI.Basis.clsGlobalGroup();
      this.cmbPeriodeBis = new Pelsaria.ProFI.General.clsGlobalPeriode();
      this.cmbPeriodeVon = new Pelsaria.ProFI.General.clsGlobalPeriode();
      this.dfdKoreBuchungBis = new Pelsaria.ProFI.Basis.clsGlobalEditDatePick();
      this.dfdKoreBuchungVon = new Pelsaria.ProFI.Basis.clsGlobalEditDatePick();
      this.label2 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
      this.label1 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
      this.pbBuchungenSuchen = new Pelsaria.ProFI.Basis.clsGlobalPushbutton();
      this.pbKostenbuchungErfassen = new Pelsaria.ProFI.Basis.clsGlobalPushbutton();
      this.pbEsc = new Pelsaria.ProFI.Basis.clsGlobalPbDlgEsc();
      this.ClientArea.SuspendLayout();
      this.frame1.SuspendLayout();
      this.ctBuchungen.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // ClientArea
      // 
      this.ClientArea.Controls.Add(this.pbEsc);
      this.ClientArea.Controls.Add(this.pbKostenbuchungErfassen);
      this.ClientArea.Controls.Add(this.pbBuchungenSuchen);
      this.ClientArea.Controls.Add(this.frame1);
      this.ClientArea.Size = new System.Drawing.Size(714, 502);
      // 
      // frame1
      // 
      this.frame1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
      this.frame1.Controls.Add(this.dfnAnzahlFehlenderKostenbuchungen);
      this.frame1.Controls.Add(this.ctBuchungen);
      this.frame1.Controls.Add(this.rbWährungsverlustkonten);
      this.frame1.Controls.Add(this.rbWährungsgewinnkonten);
      this.frame1.Controls.Add(this.rbSkontokonten);
      this.frame1.Controls.Add(this.rbSpesenUndGebühren);
      this.frame1.Controls.Add(this.label7);
      this.frame1.Controls.Add(this.label6);
      this.frame1.Controls.Add(this.groupBox2);
      this.frame1.Controls.Add(this.groupBox1);
      this.frame1.Name = "frame1";
      this.frame1.Size = new System.Drawing.Size(714, 450);
      this.frame1.TabIndex = 0;
      // 
      // dfnAnzahlFehlenderKostenbuchungen
      // 
      this.dfnAnzahlFehlenderKostenbuchungen.Format = "0";
      this.dfnAnzahlFehlenderKostenbuchungen.Location = new System.Drawing.Point(231, 429);
      this.dfnAnzahlFehlenderKostenbuchungen.Name = "dfnAnzahlFehlenderKostenbuchungen";
      this.dfnAnzahlFehlenderKostenbuchungen.Size = new System.Drawing.Size(84, 17);
      this.dfnAnzahlFehlenderKostenbuchungen.TabIndex = 7;
      this.dfnAnzahlFehlenderKostenbuchungen.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.dfnAnzahlFehlenderKostenbuchungen.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfnAnzahlFehlenderKostenbuchungen_WindowActions);
      // 
      // ctBuchungen
      // 
      this.ctBuchungen.cdBelegdatum.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.DateTime;
      this.ctBuchungen.cdBelegdatum.Enabled = false;
      this.ctBuchungen.cdBelegdatum.Format = "d";
      this.ctBuchungen.cdBelegdatum.Name = "cdBelegdatum";
      this.ctBuchungen.cdBelegdatum.Position = 14;
      this.ctBuchungen.cdBelegdatum.TextAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cdBelegdatum.Title = "Belegdat.";
      this.ctBuchungen.cdBelegdatum.TitleAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cdBelegdatum.Width = 63;
      this.ctBuchungen.cdBuchungsdatum.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.DateTime;
      this.ctBuchungen.cdBuchungsdatum.Enabled = false;
      this.ctBuchungen.cdBuchungsdatum.Format = "d";
      this.ctBuchungen.cdBuchungsdatum.Name = "cdBuchungsdatum";
      this.ctBuchungen.cdBuchungsdatum.Position = 17;
      this.ctBuchungen.cdBuchungsdatum.TextAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cdBuchungsdatum.Title = "BuchDat";
      this.ctBuchungen.cdBuchungsdatum.TitleAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cdBuchungsdatum.Width = 60;
      this.ctBuchungen.cnBelegRefID.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
      this.ctBuchungen.cnBelegRefID.Enabled = false;
      this.ctBuchungen.cnBelegRefID.Format = "0";
      this.ctBuchungen.cnBelegRefID.Name = "cnBelegRefID";
      this.ctBuchungen.cnBelegRefID.Position = 1;
      this.ctBuchungen.cnBelegRefID.TextAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cnBelegRefID.Title = "BuchNr";
      this.ctBuchungen.cnBelegRefID.TitleAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cnBelegRefID.Width = 50;
      this.ctBuchungen.cnBuchkreis.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
      this.ctBuchungen.cnBuchkreis.Enabled = false;
      this.ctBuchungen.cnBuchkreis.Name = "cnBuchkreis";
      this.ctBuchungen.cnBuchkreis.Position = 20;
      this.ctBuchungen.cnBuchkreis.TextAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cnBuchkreis.Title = "BuKreis";
      this.ctBuchungen.cnBuchkreis.TitleAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cnBuchkreis.Width = 39;
      this.ctBuchungen.cnEigenBetrag.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
      this.ctBuchungen.cnEigenBetrag.Enabled = false;
      this.ctBuchungen.cnEigenBetrag.Format = "N";
      this.ctBuchungen.cnEigenBetrag.Name = "cnEigenBetrag";
      this.ctBuchungen.cnEigenBetrag.Position = 11;
      this.ctBuchungen.cnEigenBetrag.TextAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cnEigenBetrag.Title = "Betrag";
      this.ctBuchungen.cnEigenBetrag.TitleAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cnEigenBetrag.Width = 73;
      this.ctBuchungen.cnEuroBetrag.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
      this.ctBuchungen.cnEuroBetrag.Enabled = false;
      this.ctBuchungen.cnEuroBetrag.Format = "N";
      this.ctBuchungen.cnEuroBetrag.Name = "cnEuroBetrag";
      this.ctBuchungen.cnEuroBetrag.Position = 10;
      this.ctBuchungen.cnEuroBetrag.TextAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cnEuroBetrag.Title = "Betrag [EUR]";
      this.ctBuchungen.cnEuroBetrag.TitleAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cnEuroBetrag.Width = 73;
      this.ctBuchungen.cnFremdBetrag.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
      this.ctBuchungen.cnFremdBetrag.Enabled = false;
      this.ctBuchungen.cnFremdBetrag.Format = "N";
      this.ctBuchungen.cnFremdBetrag.Name = "cnFremdBetrag";
      this.ctBuchungen.cnFremdBetrag.Position = 12;
      this.ctBuchungen.cnFremdBetrag.TextAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cnFremdBetrag.Title = "Betrag [W]";
      this.ctBuchungen.cnFremdBetrag.TitleAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cnHabenKonto.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
      this.ctBuchungen.cnHabenKonto.Enabled = false;
      this.ctBuchungen.cnHabenKonto.Format = "#0000";
      this.ctBuchungen.cnHabenKonto.Name = "cnHabenKonto";
      this.ctBuchungen.cnHabenKonto.Position = 7;
      this.ctBuchungen.cnHabenKonto.TextAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cnHabenKonto.Title = "Haben";
      this.ctBuchungen.cnHabenKonto.TitleAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cnHabenKonto.Width = 59;
      this.ctBuchungen.cnJahr.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
      this.ctBuchungen.cnJahr.Enabled = false;
      this.ctBuchungen.cnJahr.Format = "0";
      this.ctBuchungen.cnJahr.Name = "cnJahr";
      this.ctBuchungen.cnJahr.Position = 15;
      this.ctBuchungen.cnJahr.TextAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cnJahr.Title = "Jahr";
      this.ctBuchungen.cnJahr.TitleAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cnJahr.Width = 48;
      this.ctBuchungen.cnKoArtNr.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
      this.ctBuchungen.cnKoArtNr.Enabled = false;
      this.ctBuchungen.cnKoArtNr.Name = "cnKoArtNr";
      this.ctBuchungen.cnKoArtNr.Position = 8;
      this.ctBuchungen.cnKoArtNr.TextAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cnKoArtNr.Title = "KoArt";
      this.ctBuchungen.cnKoArtNr.TitleAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cnKoArtNr.Width = 46;
      this.ctBuchungen.cnPeriode.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
      this.ctBuchungen.cnPeriode.Enabled = false;
      this.ctBuchungen.cnPeriode.Format = "0";
      this.ctBuchungen.cnPeriode.Name = "cnPeriode";
      this.ctBuchungen.cnPeriode.Position = 16;
      this.ctBuchungen.cnPeriode.TextAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cnPeriode.Title = "Periode";
      this.ctBuchungen.cnPeriode.TitleAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cnPeriode.Width = 52;
      this.ctBuchungen.cnSollKonto.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
      this.ctBuchungen.cnSollKonto.Enabled = false;
      this.ctBuchungen.cnSollKonto.Format = "#0000";
      this.ctBuchungen.cnSollKonto.Name = "cnSollKonto";
      this.ctBuchungen.cnSollKonto.Position = 6;
      this.ctBuchungen.cnSollKonto.TextAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cnSollKonto.Title = "Soll";
      this.ctBuchungen.cnSollKonto.TitleAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cnSollKonto.Width = 62;
      this.ctBuchungen.cnZeilenRefID.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
      this.ctBuchungen.cnZeilenRefID.Enabled = false;
      this.ctBuchungen.cnZeilenRefID.Format = "0";
      this.ctBuchungen.cnZeilenRefID.Name = "cnZeilenRefID";
      this.ctBuchungen.cnZeilenRefID.Position = 2;
      this.ctBuchungen.cnZeilenRefID.TextAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cnZeilenRefID.Title = "Zeile";
      this.ctBuchungen.cnZeilenRefID.TitleAlign = HorizontalAlignment.Right;
      this.ctBuchungen.cnZeilenRefID.Width = 37;
      this.ctBuchungen.csBuchungstext.Enabled = false;
      this.ctBuchungen.csBuchungstext.Name = "csBuchungstext";
      this.ctBuchungen.csBuchungstext.Position = 18;
      this.ctBuchungen.csBuchungstext.Title = "Buchungstext";
      this.ctBuchungen.csBuchungstext.Width = 100;
      this.ctBuchungen.csKategorie.Enabled = false;
      this.ctBuchungen.csKategorie.Name = "csKategorie";
      this.ctBuchungen.csKategorie.Position = 19;
      this.ctBuchungen.csKategorie.Title = "Kategorie";
      this.ctBuchungen.csKennung.Enabled = false;
      this.ctBuchungen.csKennung.Name = "csKennung";
      this.ctBuchungen.csKennung.Position = 4;
      this.ctBuchungen.csKennung.Title = "Kennung";
      this.ctBuchungen.csKennung.Width = 51;
      this.ctBuchungen.csKoArtSchablone.Enabled = false;
      this.ctBuchungen.csKoArtSchablone.Name = "csKoArtSchablone";
      this.ctBuchungen.csKoArtSchablone.Position = 9;
      this.ctBuchungen.csKoArtSchablone.Title = "KoSchablone";
      this.ctBuchungen.csKoArtSchablone.Width = 79;
      this.ctBuchungen.csSollHabenKz.Enabled = false;
      this.ctBuchungen.csSollHabenKz.Name = "csSollHabenKz";
      this.ctBuchungen.csSollHabenKz.Position = 5;
      this.ctBuchungen.csSollHabenKz.Title = "S/H";
      this.ctBuchungen.csSollHabenKz.Width = 31;
      this.ctBuchungen.csUrbelegID.Enabled = false;
      this.ctBuchungen.csUrbelegID.Name = "csUrbelegID";
      this.ctBuchungen.csUrbelegID.Position = 3;
      this.ctBuchungen.csUrbelegID.Title = "Belegnr.";
      this.ctBuchungen.csUrbelegID.Width = 72;
      this.ctBuchungen.csWährung.Enabled = false;
      this.ctBuchungen.csWährung.Name = "csWährung";
      this.ctBuchungen.csWährung.Position = 13;
      this.ctBuchungen.csWährung.Title = "[W]";
      this.ctBuchungen.Location = new System.Drawing.Point(20, 120);
      this.ctBuchungen.Name = "ctBuchungen";
      this.ctBuchungen.Size = new System.Drawing.Size(678, 304);
      this.ctBuchungen.TabIndex = 5;
      this.ctBuchungen.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.ctBuchungen_WindowActions);
      // 
      // rbWährungsverlustkonten
      // 
      this.rbWährungsverlustkonten.Location = new System.Drawing.Point(488, 14);
      this.rbWährungsverlustkonten.Name = "rbWährungsverlustkonten";
      this.rbWährungsverlustkonten.Size = new System.Drawing.Size(150, 21);
      this.rbWährungsverlustkonten.TabIndex = 3;
      this.rbWährungsverlustkonten.Text = "Währungsverlust";
      this.rbWährungsverlustkonten.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.rbWährungsverlustkonten_WindowActions);
      // 
      // rbWährungsgewinnkonten
      // 
      this.rbWährungsgewinnkonten.Location = new System.Drawing.Point(334, 14);
      this.rbWährungsgewinnkonten.Name = "rbWährungsgewinnkonten";
      this.rbWährungsgewinnkonten.Size = new System.Drawing.Size(150, 21);
      this.rbWährungsgewinnkonten.TabIndex = 2;
      this.rbWährungsgewinnkonten.Text = "Währungsgewinn";
      this.rbWährungsgewinnkonten.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.rbWährungsgewinnkonten_WindowActions);
      // 
      // rbSkontokonten
      // 
      this.rbSkontokonten.Location = new System.Drawing.Point(180, 14);
      this.rbSkontokonten.Name = "rbSkontokonten";
      this.rbSkontokonten.Size = new System.Drawing.Size(150, 21);
      this.rbSkontokonten.TabIndex = 1;
      this.rbSkontokonten.Text = "Skonti";
      this.rbSkontokonten.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.rbSkontokonten_WindowActions);
      // 
      // rbSpesenUndGebühren
      // 
      this.rbSpesenUndGebühren.Location = new System.Drawing.Point(20, 14);
      this.rbSpesenUndGebühren.Name = "rbSpesenUndGebühren";
      this.rbSpesenUndGebühren.Size = new System.Drawing.Size(150, 21);
      this.rbSpesenUndGebühren.TabIndex = 0;
      this.rbSpesenUndGebühren.Text = "Spesen und Gebühren";
      this.rbSpesenUndGebühren.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.rbSpesenUndGebühren_WindowActions);
      // 
      // label7
      // 
      this.label7.Location = new System.Drawing.Point(20, 429);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(195, 14);
      this.label7.TabIndex = 6;
      this.label7.Text = "Anzahl fehlender Kostenbuchungen:";
      // 
      // label6
      // 
      this.label6.Location = new System.Drawing.Point(20, 103);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(155, 14);
      this.label6.TabIndex = 4;
      this.label6.Text = "Fibu-Belegzeilen";
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.cmbKontoBis);
      this.groupBox2.Controls.Add(this.cmbKontoVon);
      this.groupBox2.Controls.Add(this.label5);
      this.groupBox2.Controls.Add(this.label4);
      this.groupBox2.Location = new System.Drawing.Point(414, 39);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(286, 54);
      this.groupBox2.TabIndex = 9;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Kontoart: Spesen und Gebühren";
      // 
      // cmbKontoBis
      // 
      this.cmbKontoBis.DropDownHeight = 458;
      this.cmbKontoBis.Location = new System.Drawing.Point(180, 21);
      this.cmbKontoBis.Name = "cmbKontoBis";
      this.cmbKontoBis.Size = new System.Drawing.Size(95, 22);
      this.cmbKontoBis.TabIndex = 3;
      // 
      // cmbKontoVon
      // 
      this.cmbKontoVon.DropDownHeight = 444;
      this.cmbKontoVon.Location = new System.Drawing.Point(43, 21);
      this.cmbKontoVon.Name = "cmbKontoVon";
      this.cmbKontoVon.Size = new System.Drawing.Size(95, 22);
      this.cmbKontoVon.TabIndex = 1;
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point(146, 26);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(30, 14);
      this.label5.TabIndex = 2;
      this.label5.Text = "b&is:";
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(7, 26);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(30, 14);
      this.label4.TabIndex = 0;
      this.label4.Text = "vo&n:";
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.cmbPeriodeBis);
      this.groupBox1.Controls.Add(this.cmbPeriodeVon);
      this.groupBox1.Controls.Add(this.dfdKoreBuchungBis);
      this.groupBox1.Controls.Add(this.dfdKoreBuchungVon);
      this.groupBox1.Controls.Add(this.label2);
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Location = new System.Drawing.Point(20, 39);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(381, 54);
      this.groupBox1.TabIndex = 8;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Belegdatum";
      // 
      // cmbPeriodeBis
      // 
      this.cmbPeriodeBis.FormattingEnabled = true;
      this.cmbPeriodeBis.Location = new System.Drawing.Point(225, 21);
      this.cmbPeriodeBis.Name = "cmbPeriodeBis";
      this.cmbPeriodeBis.TabIndex = 8;
      // 
      // cmbPeriodeVon
      // 
      this.cmbPeriodeVon.FormattingEnabled = true;
      this.cmbPeriodeVon.Location = new System.Drawing.Point(36, 21);
      this.cmbPeriodeVon.Name = "cmbPeriodeVon";
      this.cmbPeriodeVon.TabIndex = 7;
      this.cmbPeriodeVon.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cmbPeriodeVon_WindowActions);
      // 
      // dfdKoreBuchungBis
      // 
      this.dfdKoreBuchungBis.Location = new System.Drawing.Point(225, 21);
      this.dfdKoreBuchungBis.Name = "dfdKoreBuchungBis";
      this.dfdKoreBuchungBis.Size = new System.Drawing.Size(89, 22);
      this.dfdKoreBuchungBis.TabIndex = 3;
      // 
      // dfdKoreBuchungVon
      // 
      this.dfdKoreBuchungVon.Location = new System.Drawing.Point(36, 21);
      this.dfdKoreBuchungVon.Name = "dfdKoreBuchungVon";
      this.dfdKoreBuchungVon.Size = new System.Drawing.Size(89, 22);
      this.dfdKoreBuchungVon.TabIndex = 1;
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(192, 26);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(27, 14);
      this.label2.TabIndex = 2;
      this.label2.Text = "&bis:";
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(8, 26);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(27, 14);
      this.label1.TabIndex = 0;
      this.label1.Text = "&von:";
      // 
      // pbBuchungenSuchen
      // 
      this.pbBuchungenSuchen.AcceleratorKey = System.Windows.Forms.Keys.F5;
      this.pbBuchungenSuchen.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
      this.pbBuchungenSuchen.Location = new System.Drawing.Point(20, 465);
      this.pbBuchungenSuchen.Name = "pbBuchungenSuchen";
      this.pbBuchungenSuchen.Size = new System.Drawing.Size(162, 25);
      this.pbBuchungenSuchen.TabIndex = 1;
      this.pbBuchungenSuchen.Text = "Buchungen &suchen (F5)";
      this.pbBuchungenSuchen.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbBuchungenSuchen_WindowActions);
      // 
      // pbKostenbuchungErfassen
      // 
      this.pbKostenbuchungErfassen.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
      this.pbKostenbuchungErfassen.Location = new System.Drawing.Point(188, 465);
      this.pbKostenbuchungErfassen.Name = "pbKostenbuchungErfassen";
      this.pbKostenbuchungErfassen.Size = new System.Drawing.Size(162, 25);
      this.pbKostenbuchungErfassen.TabIndex = 2;
      this.pbKostenbuchungErfassen.Text = "K&ostenbuchung erfassen...";
      this.pbKostenbuchungErfassen.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbKostenbuchungErfassen_WindowActions);
      // 
      // pbEsc
      // 
      this.pbEsc.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
      this.pbEsc.Location = new System.Drawing.Point(622, 465);
      this.pbEsc.Name = "pbEsc";
      this.pbEsc.TabIndex = 3;
      this.pbEsc.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbEsc_WindowActions);
      // 
      // dlgAbgleichKoreNachKontoart
      // 
      this.ClientSize = new System.Drawing.Size(714, 502);
      this.Location = new System.Drawing.Point(149, 126);
      this.Name = "dlgAbgleichKoreNachKontoart";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "fehlende Kostenbuchungen: Suche nach Kontoart";
      this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dlgAbgleichKoreNachKontoart_WindowActions);
      this.ClientArea.ResumeLayout(false);
      this.frame1.ResumeLayout(false);
      this.ctBuchungen.ResumeLayout(false);
      this.groupBox2.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
        this.components.Dispose();

      if (App.Statics.dlgAbgleichKoreNachKontoart == this)
        App.Statics.dlgAbgleichKoreNachKontoart = null;

      base.Dispose(disposing);
    }

    #region AutoGenerated Methods
    #endregion
  }
}
