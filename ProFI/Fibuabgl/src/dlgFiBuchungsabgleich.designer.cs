namespace Pelsaria.ProFI.Fibuabgl
{
  using Pelsaria.ProFI.Basis;
  using Pelsaria.ProFI.General;
  using Pelsaria.PPJ.Runtime;
  using Pelsaria.PPJ.Runtime.Windows;
  using Pelsaria.PPJ.Runtime.Sql;
  using System;
  using System.Windows.Forms;
  using System.Drawing;

public class dlgFiBuchungsabgleich: clsGlobalDialog
  {
    private System.ComponentModel.IContainer components = null;
        public dlgFiBuchungsabgleich()
    {
      App.Statics.dlgFiBuchungsabgleich = this;
      InitializeComponent();
    }
    /// <summary> 
    /// Shows the dialog modally
    /// </summary> 
    public static SalNumber ModalDialog(Control owner)
    {

      dlgFiBuchungsabgleich __Frm = new dlgFiBuchungsabgleich();
      SalNumber __res = __Frm.ShowDialog(owner);
      return __res;
    }
    /// <summary>
    /// get the form from another dll with a SalWindowHandle
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    public static dlgFiBuchungsabgleich FromHandle(SalWindowHandle handle)
    {
      return (dlgFiBuchungsabgleich)SalWindow.FromHandle(handle, typeof(dlgFiBuchungsabgleich));
    }

      private void dlgFiBuchungsabgleich_WindowActions(object sender, WindowActionsEventArgs e)
      {
    switch (e.ActionType)
    {
      case UMSG_CREATE:
        this.dlgFiBuchungsabgleich_OnUMSG_Create(sender, e);
        break;
      case UMSG_DESTROY:
        this.dlgFiBuchungsabgleich_OnUMSG_Destroy(sender, e);
        break;
    }
      }
      private void lbAuswahl_WindowActions(object sender, WindowActionsEventArgs e)
      {
    switch (e.ActionType)
    {
      case SAM_CREATE:
        this.lbAuswahl_OnSAM_Create(sender, e);
        break;
    }
      }
      private void cmbGeschäftsjahr_WindowActions(object sender, WindowActionsEventArgs e)
      {
    switch (e.ActionType)
    {
      case SAM_CREATE:
        this.cmbGeschäftsjahr_OnSAM_Create(sender, e);
        break;
    }
      }
      private void dfsText_WindowActions(object sender, WindowActionsEventArgs e)
      {
    switch (e.ActionType)
    {
      case PM_HALLO:
        this.dfsText_OnPM_Hallo(sender, e);
        break;
    }
      }
      private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
      {
    switch (e.ActionType)
    {
      case SAM_CLICK:
        this.pbOk_OnSAM_Click(sender, e);
        break;
    }
      }
      private void pbEsc_WindowActions(object sender, WindowActionsEventArgs e)
      {
    switch (e.ActionType)
    {
      case SAM_CLICK:
        this.pbEsc_OnSAM_Click(sender, e);
        break;
    }
      }


    void InitializeComponent()
    {

      groupBox1 = new Pelsaria.ProFI.Basis.clsGlobalGroup();
      lbAuswahl = new Pelsaria.PPJ.Runtime.Windows.SalListBox();
      groupBox2 = new Pelsaria.ProFI.Basis.clsGlobalGroup();
      dfdBuchungBis = new Pelsaria.ProFI.Basis.clsGlobalEditDate();
      dfdBuchungVon = new Pelsaria.ProFI.Basis.clsGlobalEditDate();
      dfnBisKonto = new Pelsaria.ProFI.General.clsFi_Edit4Number();
      dfnAbKonto = new Pelsaria.ProFI.General.clsFi_Edit4Number();
      cmbGeschäftsjahr = new Pelsaria.ProFI.Basis.clsGlobalCombo();
      label5 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
      label4 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
      label3 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
      label2 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
      label1 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
      dfsText = new Pelsaria.ProFI.Basis.clsGlobalAnzString();
      dfnLfdNr = new Pelsaria.ProFI.Basis.clsGlobalAnzNumber();
      this.frame1.SuspendLayout();
      this.ClientArea.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.SuspendLayout();
      //
      // frame1
      //
      this.frame1.Controls.Add(this.dfnLfdNr);
      this.frame1.Controls.Add(this.dfsText);
      this.frame1.Controls.Add(this.groupBox2);
      this.frame1.Controls.Add(this.groupBox1);
      this.frame1.Size = new System.Drawing.Size(524, 385);
      this.frame1.TabIndex = 2;
      this.frame1.Controls.SetChildIndex(this.groupBox1, 0);
      this.frame1.Controls.SetChildIndex(this.groupBox2, 0);
      this.frame1.Controls.SetChildIndex(this.dfsAktion, 0);
      this.frame1.Controls.SetChildIndex(this.dfsText, 0);
      this.frame1.Controls.SetChildIndex(this.dfnLfdNr, 0);
      //
      // dfsAktion
      //
      this.dfsAktion.Size = new System.Drawing.Size(502, 33);
      //
      // pbOk
      //
      this.pbOk.Location = new System.Drawing.Point(346, 400);
      this.pbOk.TabIndex = 0;
      this.pbOk.WindowActions += new WindowActionsEventHandler(this.pbOk_WindowActions);
      //
      // pbEsc
      //
      this.pbEsc.Location = new System.Drawing.Point(432, 400);
      this.pbEsc.TabIndex = 1;
      this.pbEsc.Text = "Schli&eßen";
      this.pbEsc.WindowActions += new WindowActionsEventHandler(this.pbEsc_WindowActions);
      //
      // ClientArea
      //
      this.ClientArea.Size = new System.Drawing.Size(524, 437);
      //
      // groupBox1
      //
      this.groupBox1.Controls.Add(this.lbAuswahl);
      this.groupBox1.Location = new System.Drawing.Point(10, 55);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(500, 145);
      this.groupBox1.TabIndex = 3;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Auswahl";
      //
      // lbAuswahl
      //
      this.lbAuswahl.ItemHeight = 14;
      this.lbAuswahl.Location = new System.Drawing.Point(10, 20);
      this.lbAuswahl.Name = "lbAuswahl";
      this.lbAuswahl.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
      this.lbAuswahl.Size = new System.Drawing.Size(480, 116);
      this.lbAuswahl.TabIndex = 0;
      this.lbAuswahl.UseCustomTabOffsets = true;
      this.lbAuswahl.WindowActions += new WindowActionsEventHandler(this.lbAuswahl_WindowActions);
      //
      // groupBox2
      //
      this.groupBox2.Controls.Add(this.dfdBuchungBis);
      this.groupBox2.Controls.Add(this.dfdBuchungVon);
      this.groupBox2.Controls.Add(this.dfnBisKonto);
      this.groupBox2.Controls.Add(this.dfnAbKonto);
      this.groupBox2.Controls.Add(this.cmbGeschäftsjahr);
      this.groupBox2.Controls.Add(this.label5);
      this.groupBox2.Controls.Add(this.label4);
      this.groupBox2.Controls.Add(this.label3);
      this.groupBox2.Controls.Add(this.label2);
      this.groupBox2.Controls.Add(this.label1);
      this.groupBox2.Location = new System.Drawing.Point(10, 215);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(500, 115);
      this.groupBox2.TabIndex = 4;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Einschränkung";
      //
      // dfdBuchungBis
      //
      this.dfdBuchungBis.Location = new System.Drawing.Point(288, 75);
      this.dfdBuchungBis.Name = "dfdBuchungBis";
      this.dfdBuchungBis.Size = new System.Drawing.Size(90, 22);
      this.dfdBuchungBis.TabIndex = 9;
      //
      // dfdBuchungVon
      //
      this.dfdBuchungVon.Location = new System.Drawing.Point(108, 75);
      this.dfdBuchungVon.Name = "dfdBuchungVon";
      this.dfdBuchungVon.Size = new System.Drawing.Size(90, 22);
      this.dfdBuchungVon.TabIndex = 7;
      //
      // dfnBisKonto
      //
      this.dfnBisKonto.Location = new System.Drawing.Point(288, 50);
      this.dfnBisKonto.Name = "dfnBisKonto";
      this.dfnBisKonto.Size = new System.Drawing.Size(90, 22);
      this.dfnBisKonto.TabIndex = 5;
      //
      // dfnAbKonto
      //
      this.dfnAbKonto.Location = new System.Drawing.Point(108, 50);
      this.dfnAbKonto.Name = "dfnAbKonto";
      this.dfnAbKonto.Size = new System.Drawing.Size(90, 22);
      this.dfnAbKonto.TabIndex = 3;
      //
      // cmbGeschäftsjahr
      //
      this.cmbGeschäftsjahr.Location = new System.Drawing.Point(108, 24);
      this.cmbGeschäftsjahr.Name = "cmbGeschäftsjahr";
      this.cmbGeschäftsjahr.Size = new System.Drawing.Size(90, 22);
      this.cmbGeschäftsjahr.TabIndex = 1;
      this.cmbGeschäftsjahr.WindowActions += new WindowActionsEventHandler(this.cmbGeschäftsjahr_WindowActions);
      //
      // label5
      //
      this.label5.Location = new System.Drawing.Point(215, 79);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(71, 14);
      this.label5.TabIndex = 8;
      this.label5.Text = "Datum b&is:";
      //
      // label4
      //
      this.label4.Location = new System.Drawing.Point(23, 79);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(83, 14);
      this.label4.TabIndex = 6;
      this.label4.Text = "&Datum von:";
      //
      // label3
      //
      this.label3.Location = new System.Drawing.Point(215, 54);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(71, 14);
      this.label3.TabIndex = 4;
      this.label3.Text = "Konto &bis:";
      //
      // label2
      //
      this.label2.Location = new System.Drawing.Point(23, 54);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(83, 14);
      this.label2.TabIndex = 2;
      this.label2.Text = "Konto &von:";
      //
      // label1
      //
      this.label1.Location = new System.Drawing.Point(23, 28);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(83, 14);
      this.label1.TabIndex = 0;
      this.label1.Text = "Geschäfts&jahr:";
      //
      // dfsText
      //
      this.dfsText.Location = new System.Drawing.Point(10, 345);
      this.dfsText.Name = "dfsText";
      this.dfsText.Size = new System.Drawing.Size(288, 17);
      this.dfsText.TabIndex = 1;
      this.dfsText.WindowActions += new WindowActionsEventHandler(this.dfsText_WindowActions);
      //
      // dfnLfdNr
      //
      this.dfnLfdNr.Location = new System.Drawing.Point(298, 345);
      this.dfnLfdNr.Name = "dfnLfdNr";
      this.dfnLfdNr.Size = new System.Drawing.Size(192, 17);
      this.dfnLfdNr.TabIndex = 2;
      this.dfnLfdNr.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      //
      // dlgFiBuchungsabgleich
      //
      this.ClientSize = new System.Drawing.Size(524, 437);
      this.Name = "dlgFiBuchungsabgleich";
      this.Text = "Buchungsabgleich";
      this.WindowActions += new WindowActionsEventHandler(this.dlgFiBuchungsabgleich_WindowActions);
      this.frame1.ResumeLayout(false);
      this.frame1.PerformLayout();
      this.ClientArea.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.groupBox2.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    protected clsGlobalGroup groupBox1;
    public SalListBox lbAuswahl;
    protected clsGlobalGroup groupBox2;
    protected clsGlobalLabel label1;
    public clsGlobalCombo cmbGeschäftsjahr;
    protected clsGlobalLabel label2;
    public clsFi_Edit4Number dfnAbKonto;
    protected clsGlobalLabel label3;
    public clsFi_Edit4Number dfnBisKonto;
    protected clsGlobalLabel label4;
    public clsGlobalEditDate dfdBuchungVon;
    protected clsGlobalLabel label5;
    public clsGlobalEditDate dfdBuchungBis;
    public clsGlobalAnzString dfsText;
    public clsGlobalAnzNumber dfnLfdNr;
    protected override void Dispose(bool disposing)
    {
      if(disposing && (components != null))
      {
        components.Dispose();
      }
  if(object.ReferenceEquals(App.Statics.dlgFiBuchungsabgleich, this))
  {
    App.Statics.dlgFiBuchungsabgleich = null;
  }
      base.Dispose(disposing);
    }
  
    #region  statics
    private const int SAM_CREATE = 8193;
    private const int SAM_CLICK = 8198;
    private const int UMSG_CREATE = 16393;
    private const int UMSG_DESTROY = 16394;
    private const int PM_HALLO = 16686;
    private const int WM_CLOSE = 16;
    #endregion
  
    #region  locals
    public SalNumber bAbgleichFortsetzen = 0;
    public SalNumber nKennungGewinnkonto = 0;
    public SalNumber nGewinnkonto = 0;
    public SalDateTime dtDatum=SalDateTime.Null;
    public SalNumber nX = 0;
    public fcFi_ListNum Ausgewählt = new fcFi_ListNum();
    public SalNumber nIndex = 0;
    public SalArray<SalNumber> naAusgewählt=new SalArray<SalNumber>();
    public SalString sHilf = "";
    #endregion
  
    #region  functions
    public SalString KonteneinschränkungX()
    {
    using(new SalContext(this))
    {
      if((bool)dfnAbKonto.Number)
      {
        if((bool)dfnBisKonto.Number)
        {
          if(dfnAbKonto.Number==dfnBisKonto.Number)
          {
            return " AND i_konto=" + Sal.NumberToStrX(dfnAbKonto.Number, 0);
          }
          return " AND i_konto BETWEEN " + SalNumber.Min(dfnAbKonto.Number,dfnBisKonto.Number).ToString(0) + " AND " + SalNumber.Max(dfnAbKonto.Number,dfnBisKonto.Number).ToString(0);
        }
        return " AND i_konto>=" + Sal.NumberToStrX(dfnAbKonto.Number, 0);
      }
      else
      {
        if((bool)dfnBisKonto.Number)
        {
          return " AND i_konto<=" + Sal.NumberToStrX(dfnBisKonto.Number, 0);
        }
      }
      return "";
    }
    }
    public SalString DatumseinschränkungX()
    {
    using(new SalContext(this))
    {
      if((bool)dfdBuchungVon.DateTime)
      {
        if((bool)dfdBuchungBis.DateTime)
        {
          if(dfdBuchungVon.DateTime==dfdBuchungBis.DateTime)
          {
            return " AND d_beleg=" + Basis.Int.SqlFormatDate(dfdBuchungVon.DateTime);
          }
          return " AND d_beleg BETWEEN " + Basis.Int.SqlFormatDate(dfdBuchungVon.DateTime) + " AND " + Basis.Int.SqlFormatDate(dfdBuchungBis.DateTime);
        }
        return " AND d_beleg >=" + Basis.Int.SqlFormatDate(dfdBuchungVon.DateTime);
      }
      else
      {
        if((bool)dfdBuchungBis.DateTime)
        {
          return " AND d_beleg<=" + Basis.Int.SqlFormatDate(dfdBuchungBis.DateTime);
        }
      }
      return "";
    }
    }
    public SalNumber AbgleichEurBK()
    {
    SqlLocals.AbgleichEurBKLocals locals = new SqlLocals.AbgleichEurBKLocals();
    using(new SalContext(this, locals))
    {
      locals.Protokoll.Init((SalString)"Protokolldatei",Var.Statics.gsFehlerVerzeichnis + "fi_abgl.txt",1);
      if((bool)locals.Protokoll.Open())
      {
        locals.Protokoll.WriteStartProtokoll();
      }
      locals.Protokoll.WriteLine("");
      locals.Protokoll.WriteLine(dfsText.Text);
      locals.Protokoll.WriteLine("");
      locals.Protokoll.WriteLine("Beleg: alter Wert --> korrigierter Wert");
      locals.Protokoll.WriteLine("");
      locals.nCount = 0;
      locals.nError = 0;
      locals.BK.Connect();
      locals.BZ.Connect();
      General.Int.FiConnect(ref locals.hSqlUpdate);
      Var.Statics.gsSqlString = "UPDATE fibu_belegkopf\r\n\tSET \tdec_betrag = :BK.Betrag.nEig,\r\n\t\tdec_fremdbetrag = :BK.Betrag.nFre, \r\n\t\teur_betrag = :Zeilen.nEur\r\n\tWHERE \ti_firm_refid = "
      + Var.Statics.gsFirmRefID +"\r\n" + "\t\tAND\ti_beleg_refid = " + Basis.Int.SqlConvertToInteger(":BK.nBelegRefID");
      locals.hSqlUpdate.Prepare(Var.Statics.gsSqlString);
      locals.BZ.Prepare("");
      int nJahr;
      int.TryParse(cmbGeschäftsjahr.Text, out nJahr);
      Var.Statics.gsSqlString = "FROM fibu_belegkopf\r\n\tWHERE i_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + "\tAND\tsi_jahr = " + nJahr.ToString()
      +" \r\n\t" + (KonteneinschränkungX() == "" ? SalString.Null : "AND i_beleg_refid IN (SELECT i_beleg_refid FROM fibu_belegzeile WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + KonteneinschränkungX() + ")") + " \r\n\t" + DatumseinschränkungX() + " \r\n" + "\tORDER BY i_beleg_refid ";
      locals.BK.Prepare(Var.Statics.gsSqlString);
      locals.BK.Execute(0);
      Basis.Int.Yield(pbEsc);
      while((bool)locals.BK.Fetch() && (bool)bAbgleichFortsetzen)
      {
        locals.nCount = locals.nCount+1;
        dfnLfdNr.Number = locals.BK.nBelegRefID;
        locals.BZ.Execute(locals.BK.nBelegRefID);
        if((bool)locals.BK.Betrag.nEur)
        {
          locals.Zeilen.Clear();
          while((bool)locals.BZ.Fetch())
          {
            if(locals.BZ.sSollHabenKz=="S" && locals.BZ.sKennung!="DB")
            {
              locals.Zeilen.nEig = locals.Zeilen.nEig + locals.BZ.nEigBetrag;
              locals.Zeilen.nEur = locals.Zeilen.nEur + locals.BZ.nEurBetrag;
              locals.Zeilen.nFre = locals.Zeilen.nFre + locals.BZ.nFreBetrag;
            }
          }
          if(locals.Zeilen.nEur!=locals.BK.Betrag.nEur)
          {
            locals.hSqlUpdate.Execute();
            Basis.Int.GlobalSqlCommit(locals.hSqlUpdate);
            locals.nError = locals.nError + 1;
            locals.Protokoll.WriteLine(Basis.Int.SqlFormatNumber(locals.BK.nBelegRefID, 0) + ": " + Basis.Int.SqlFormatNumber(locals.BK.Betrag.nEur, 2) + " --> " + Basis.Int.SqlFormatNumber(locals.Zeilen.nEur, 2) );
          }
        }
        Basis.Int.Yield(pbEsc);
      }
      locals.BK.Disconnect();
      locals.BZ.Disconnect();
      locals.hSqlUpdate.Disconnect();
      locals.Protokoll.WriteLine("");
      locals.Protokoll.WriteLine("Anzahl:  " + Basis.Int.SqlFormatNumber(locals.nCount, 0));
      if((bool)locals.nError)
      {
        locals.Protokoll.WriteLine("Fehler:  " + Basis.Int.SqlFormatNumber(locals.nError, 0));
      }
      locals.Protokoll.WriteLine("");
      Basis.Int.Yield(pbEsc);
      if(!bAbgleichFortsetzen)
      {
        locals.Protokoll.WriteLine("");
        locals.Protokoll.WriteLine("Abbruch " + dfsText.Text);
        locals.Protokoll.WriteLine("");
      }
      locals.Protokoll.WriteLine("");
      locals.Protokoll.WriteLine("Ende " + dfsText.Text);
      locals.Protokoll.WriteLine("");
      locals.Protokoll.WriteEndeProtokoll();
      locals.Protokoll.Close();
      if((bool)locals.nError && (bool)General.Int.FiFrage(Basis.Int.NLSTranslate("Möchten Sie die Fehlerdatei ansehen?")))
      {
        locals.Protokoll.ZeigeDatei();
      }
      return 0;
    }
    }
    #endregion
  
    #region  handler
    private void dlgFiBuchungsabgleich_OnUMSG_Create(object sender,WindowActionsEventArgs e)
    {
      //SST#401INFO// Ereignis-Handler fuer das Ereignis UMSG_CREATE.
      e.Handled=true;
      Sal.WaitCursor(true);
      CenterWindow();
      dfsAktion.Text = Basis.Int.NLSTranslate("Hier können Sie Buchungen abgleichen.");
      bAbgleichFortsetzen = 0;
      return;
    }
    private void dlgFiBuchungsabgleich_OnUMSG_Destroy(object sender,WindowActionsEventArgs e)
    {
      //SST#401INFO// Ereignis-Handler fuer das Ereignis UMSG_DESTROY.
      e.Handled=true;
      Sal.WaitCursor(false);
    }
    private void lbAuswahl_OnSAM_Create(object sender,WindowActionsEventArgs e)
    {
      //SST#401INFO// Ereignis-Handler fuer das Ereignis SAM_CREATE.
      e.Handled=true;
      nIndex = lbAuswahl.InsertListItem(0, "");
      nIndex = lbAuswahl.InsertListItem(1, Basis.Int.NLSTranslate("EUR-Werte im Belegkopf kontrollieren und korrigieren"));
    }
    private void cmbGeschäftsjahr_OnSAM_Create(object sender,WindowActionsEventArgs e)
    {
      //SST#401INFO// Ereignis-Handler fuer das Ereignis SAM_CREATE.
      e.Handled=true;
      dtDatum = Prop.FirmaStartOhneArchivjahre;
      while(dtDatum<=Var.Statics.gdtGeschäftsjahresbeginn)
      {
        nX = cmbGeschäftsjahr.AddListItem(dtDatum.Year().ToString(0));
        dtDatum = (dtDatum + 365 + Basis.Int.DateLeapYear(dtDatum.Year())).MonthBegin();
      }
      cmbGeschäftsjahr.Text = Basis.Int.DateTimeMin(Var.Statics.gdtGeschäftsjahresbeginn,SalDateTime.Current).Year().ToString(0);
      if(cmbGeschäftsjahr.Text == "")
      {
        cmbGeschäftsjahr.SetListSelectedIndex(nX);
      }
    }
    private void dfsText_OnPM_Hallo(object sender,WindowActionsEventArgs e)
    {
      //SST#401INFO// Ereignis-Handler fuer das Ereignis PM_HALLO.
      e.Handled=true;
      if((bool)Sys.wParam)
      {
        sHilf = lbAuswahl.GetListItemText(Sys.wParam);
        dfsText.Text = sHilf ;
      }
      else
      {
        dfsText.Text = "";
      }
      dfnLfdNr.Number = Sys.NUMBER_Null;
    }
    private void pbOk_OnSAM_Click(object sender,WindowActionsEventArgs e)
    {
      //SST#401INFO// Ereignis-Handler fuer das Ereignis SAM_CLICK.
      e.Handled=true;
      Ausgewählt.Clear();
      naAusgewählt.SetUpperBound(1,-1);
      if((bool)lbAuswahl.GetListSelectedItems(naAusgewählt))
      {
        Var.Statics.gnSqlFetch = lbAuswahl.GetListSelectedItemsCount();
      }
      else Var.Statics.gnSqlFetch = 0;
      nIndex = 0;
      while(nIndex < Var.Statics.gnSqlFetch)
      {
        if((bool)lbAuswahl.GetListItemText(naAusgewählt[(int)nIndex],ref Var.Statics.gsSqlString))
        {
          Ausgewählt.Add(naAusgewählt[(int)nIndex]);
        }
        nIndex = nIndex+1;
      }
      if(!Ausgewählt.ItemCount())
      {
        General.Int.FiBeep(Basis.Int.NLSTranslate("Bitte wählen Sie eine Aktion aus."));
        e.Return = false;
        return;
      }
      Sal.WaitCursor(true);
      pbEsc.SetFocus();
      pbEsc.SetDefaultButton();
      pbEsc.SetText(Basis.Int.NLSTranslate("abbr&echen"));
      Basis.Int.Yield(pbEsc);
      bAbgleichFortsetzen = 1;
      if((bool)Ausgewählt.Exists(1))
      {
        dfsText.SendMessage(PM_HALLO,(SalNumber)1,0);
        if((bool)General.Int.FiFrage(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(
        "Möchten Sie die ##1?\r\nSie haben das Geschäftsjahr ##2 gewählt."),dfsText.Text + "~" + cmbGeschäftsjahr.Text)))
        {
          Sal.WaitCursor(true);
          this.AbgleichEurBK();
        }
      }
      dfsText.SendMessage(PM_HALLO,(SalNumber)0,0);
      bAbgleichFortsetzen = 0;
      pbEsc.SetText(Basis.Int.NLSTranslate("Schli&eßen"));
      dfsText.Text = Basis.Int.NLSTranslate("Abgleich beendet");
      Sal.WaitCursor(false);
      return;
    }
    private void pbEsc_OnSAM_Click(object sender,WindowActionsEventArgs e)
    {
      //SST#401INFO// Ereignis-Handler fuer das Ereignis SAM_CLICK.
      e.Handled=true;
      if((bool)bAbgleichFortsetzen)
      {
        if((bool)Basis.Int.GlobalFrage(Basis.Int.NLSTranslate("Soll der Abgleich unterbrochen werden?")))
        {
          bAbgleichFortsetzen = 0;
          return;
        }
        Sal.WaitCursor(true);
        return;
      }
      this.SendMessage(WM_CLOSE,0,0);
    }
    #endregion

    private class SqlLocals
    {
      public class AbgleichEurBKLocals
      {
        public fcFi_tBelegkopf BK = new fcFi_tBelegkopf();
        public fcFi_Belegzeile BZ = new fcFi_Belegzeile();
        public fcFi_dsBetrag Zeilen = new fcFi_dsBetrag();
        public SalSqlHandle hSqlUpdate = SalSqlHandle.Null;
        public fcFi_TextDatei Protokoll = new fcFi_TextDatei();
        public SalNumber nCount = 0;
        public SalNumber nError = 0;
      }
    }
  }
}
