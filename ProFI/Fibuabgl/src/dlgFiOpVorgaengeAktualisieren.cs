/*
 * Fills in missing tax details on open-item transactions, debtor or creditor, by copying them from
 * the matching posting-document lines. On OK, one select gathers the candidate transactions. For
 * each row, the matching document line is found either by its line number or by its tax account. A
 * prepared UPDATE then writes the tax data back by ROWID and commits. The SQL text and handles are
 * shared globals in Basis.Var.Statics and Var.Statics, and the statements bind to this form's
 * public number and string fields by name. Counters are shown on the form, and rows that cannot be
 * fixed are written to an error file whose path is kept in the profile between runs.
 */
using System;
using System.Reflection;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Sql = Pelsaria.PPJ.Runtime.Sql.Sql;
using System.Windows.Forms;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.Basis.Enums;


namespace Pelsaria.ProFI.Fibuabgl
{
  /// <summary>
  /// Steuerinformationen in OP-Vorgänge übernehmen 
  /// </summary>
  public class dlgFiOpVorgängeAktualisieren:clsGlobalDialog
  {
    private System.ComponentModel.IContainer components;
    public clsGlobalAktion mlAktion;
		public clsGlobalRadio rbDebitoren;
		public clsGlobalRadio rbKreditoren;
		public clsGlobalCheck cbMitHistorischen;
		protected clsGlobalLabel label1;
		public clsGlobalEditString dfsPersonenkonto;
		protected clsGlobalLabel label2;
		public clsGlobalEditString dfsFehlerdatei;
		public clsGlobalPBFlat pbFehlerdateiEinsehen;
		protected clsGlobalAnzText label3;
		public clsGlobalAnzNumber dfnGefundeneVorgänge;
		protected clsGlobalAnzText label4;
		public clsGlobalAnzNumber dfnVorgängeAngepaßt;
		protected clsGlobalAnzText label5;
		public clsGlobalAnzNumber dfnNichtAnpassbareVorgänge;
		protected clsGlobalLabel label6;
		public SalDataField dfnExecutesExecuted;
		protected clsGlobalLabel label7;
		public SalDataField dfnExistsExecuted;

    // Member-Funktionen und -variablen

    public SalNumber nOpRefID=0;
    /// <summary>
    /// With nOpRefID above, these fields are the INTO and bind variables named in the SQL of
    /// pbOk_OnSAM_Click, so renaming one breaks that binding.
    /// </summary>
    public SalNumber nPersonenkonto=0;
    public SalString sRowID="";
    public SalNumber nBelegRefID=0;
    public SalNumber nZeilenRefID=0;
    public SalNumber nSteuerRefID=0;
    public SalNumber nSteuerProz=0;
    public SalNumber nSteuerkonto=0;
    /// <summary>
    /// Error log, opened at the start of each OK run and closed at its end.
    /// </summary>
    public fcFi_TextDatei Fehlerprotokoll=new fcFi_TextDatei();

    #region Hilfsmethode für den modalen Dialogaufruf

    
    /// <summary>
    /// Steuerinformationen in OP-Vorgänge übernehmen
    /// </summary>
    public dlgFiOpVorgängeAktualisieren()
    {
      // Registers this instance globally so other code can reach it, and Dispose clears the entry
      // only while it still points here.
      App.Statics.dlgFiOpVorgängeAktualisieren=this;
      InitializeComponent();
      InitializeComponentEx();
    }
    
    /// <summary>
    /// Steuerinformationen in OP-Vorgänge übernehmen modal starten
    /// </summary>
    /// <param name="owner">
    /// Besitzer des Dialogs
    /// </param>
    public static SalNumber ModalDialog(Control owner)
    {
      // The dialog result is returned as a SalNumber.
      return((SalNumber)(new dlgFiOpVorgängeAktualisieren()).ShowDialog(owner));
    }
    
    /// <summary>
    /// Spezifische Instanz-Referenz dieser Klasse auf ein SalForm-Objekt holen, die zu einem bestimmten betriebssystem-spezifischen Objekt zugeordnet ist.
    /// </summary>
    /// <param name="handle">
    /// Instanz-Referenz auf das betriebssystem-spezifische Objekt
    /// </param>
    [System.Diagnostics.DebuggerStepThrough]
    public static dlgFiOpVorgängeAktualisieren FromHandle(SalWindowHandle handle)
    {
      return((dlgFiOpVorgängeAktualisieren)SalWindow.FromHandle(handle,typeof(dlgFiOpVorgängeAktualisieren)));
    }
    #endregion
   
    #region Action Handlers für eigene selektierte Events
    #region Action Handlers für das Window-Event
    private void dlgFiOpVorgängeAktualisieren_WindowActions(Object sender,WindowActionsEventArgs e)
    {
      switch(e.ActionType)
      {
        // Custom create and destroy messages are routed here, and they load and save the error
        // file path.
        case 0x4009:   //UMSG_Create
        dlgFiOpVorgängeAktualisieren_OnUMSG_Create(sender,e);
        break;
        
        case 0x400A:   //UMSG_Destroy
        dlgFiOpVorgängeAktualisieren_OnUMSG_Destroy(sender,e);
        break;
        
      }
    }

    /// <summary>
    /// OnUMSG_Create
    /// </summary>
    private void dlgFiOpVorgängeAktualisieren_OnUMSG_Create(Object sender,WindowActionsEventArgs e)
    {
      e.Handled=true;
      Sal.WaitCursor(true);
      CenterWindow();
      mlAktion.Text="Hier können Sie fehlende Steuerinformationen aus den Buchungsbelegen in die OP-Vorgänge übernehmen.".NLSTranslate();
      pbFehlerdateiEinsehen.Init("Fehlerdatei einsehen".NLSTranslate(),"Fehlerdatei einsehen".NLSTranslate());
      Int.ProfileWriteString("Abgleich","Steuer-Vorgänge",SalString.Null,"REWE-Module",false);
      // sProfVal starts as the field's current text. If the profile has no entry, the path
      // defaults to the global error directory plus OP_Vorgänge.txt.
      SalString sProfVal=dfsFehlerdatei.Text;
      if(!Int.ProfileReadString("Abgleich","Fehler-SteuerVorgänge","",ref sProfVal,"REWE-Module",false))
        dfsFehlerdatei.Text=Basis.Var.Statics.gsFehlerVerzeichnis+"OP_Vorgänge.txt";
      else
        dfsFehlerdatei.Text=sProfVal;
    }

    /// <summary>
    /// OnUMSG_Destroy
    /// </summary>
    private void dlgFiOpVorgängeAktualisieren_OnUMSG_Destroy(Object sender,WindowActionsEventArgs e)
    {
      e.Handled=true;
      // Saves the path, possibly edited by the user, so the next open starts from it.
      Int.ProfileWriteString("Abgleich","Fehler-SteuerVorgänge",dfsFehlerdatei.Text,"REWE-Module",false);
      Sal.WaitCursor(false);
    }
    #endregion
    
    #region Action Handlers für das Control-Event
    private void pbFehlerdateiEinsehen_WindowActions(Object sender,WindowActionsEventArgs e)
    {
      switch(e.ActionType)
      {
        case 0x2001:   //SAM_Create
        pbFehlerdateiEinsehen_OnSAM_Create(sender,e);
        break;
        
        case 0x2006:   //SAM_Click
        pbFehlerdateiEinsehen_OnSAM_Click(sender,e);
        break;
        
      }
    }

    /// <summary>
    /// OnSAM_Create
    /// </summary>
    private void pbFehlerdateiEinsehen_OnSAM_Create(Object sender,WindowActionsEventArgs e)
    {
      e.Handled=true;
      pbFehlerdateiEinsehen.Init("Fehlerdatei einsehen".NLSTranslate());
      pbFehlerdateiEinsehen.ImageId=PIC_ID.FI_VORGANG_EINSEHEN;
      // Forwards SAM_Create to the class so the base button's own create handling still runs after
      // the text and image are set here.
      Sal.SendClassMessage((SalNumber)SalMessage.SAM_Create,Sys.wParam,Sys.lParam);
    }

    /// <summary>
    /// OnSAM_Click
    /// </summary>
    private void pbFehlerdateiEinsehen_OnSAM_Click(Object sender,WindowActionsEventArgs e)
    {
      e.Handled=true;
      // The path is wrapped in quotes so a path with spaces reaches notepad as one argument.
      Sal.LoadApp("notepad","\"" + dfsFehlerdatei.Text + "\"");
    }
    
		private void pbOk_WindowActions(Object sender,WindowActionsEventArgs e)
    {
			// Only clicks are handled, and any other action leaves e.Handled unset for default
			// processing.
			if(e.ActionType==0x2006)   //SAM_Click
				pbOk_OnSAM_Click(sender,e);
	  }

    /// <summary>
    /// OnSAM_Click
    /// </summary>
    private void pbOk_OnSAM_Click(Object sender,WindowActionsEventArgs e)
    {
      e.Handled=true;
      Sal.WaitCursor(true);
      // each run counts afresh
      dfnVorgängeAngepaßt.Number=dfnNichtAnpassbareVorgänge.Number=dfnExecutesExecuted.Number=dfnExistsExecuted.Number=0;
      if(rbKreditoren.Checked)
      {
        // gsSqlColumns carries the table name for the later UPDATE, and gsSqlString briefly holds
        // only the FROM list, which the select below reads.
        Basis.Var.Statics.gsSqlColumns="op_vorgang_kred";
        Basis.Var.Statics.gsSqlString=@"op_vorgang_kred v, op_kreditor x";
      }
      else
      {
        Basis.Var.Statics.gsSqlColumns="op_vorgang_deb";
        Basis.Var.Statics.gsSqlString=@"op_vorgang_deb v, op_debitor x";
      }
      // If the error file cannot be opened, the click returns false before any SQL runs.
      Fehlerprotokoll.Init("Fehlerdatei",dfsFehlerdatei.Text,1);
      if(Fehlerprotokoll.Open())
      {
        Sal.WaitCursor(true);
        Fehlerprotokoll.WriteStartProtokoll();
      }
      else
      {
        e.Return=false;
        return;
      }
      // The select finds transactions of type P or p whose tax reference or tax percentage is null
      // and whose tax account is above 0, restricted to the current firm on both tables. Unless
      // historic OPs are ticked, rows with a deletion date are excluded. The personal-account
      // field text adds a further filter on x.i_personenkonto.
      Basis.Var.Statics.gsSqlString="SELECT v.ROWID, v.i_beleg_refid, v.si_zeilen_refid, v.i_steuerkonto,"+"\r\n"
                                               +"\tv.i_op_refid, v.i_personenkonto"+"\r\n"
                                               +"FROM " + Basis.Var.Statics.gsSqlString + "\r\n"
                                               +"WHERE v.i_firm_refid=" + Basis.Var.Statics.gsFirmRefID + " AND x.i_firm_refid=" + Basis.Var.Statics.gsFirmRefID + "\r\n"
                                               +"\tAND v.i_op_refid=x.i_op_refid " + Int.StringIFF(cbMitHistorischen.Checked, " ", " AND x.dt_geloescht IS NULL ") + "\r\n"
                                               +"\tAND c_vorgang IN ('"+"P"+"','"+"p"+"')" + "\r\n"
                                               +"\tAND (i_steuer_refid IS NULL OR dec_steuerproz IS NULL) AND i_steuerkonto>0 " + Int.SqlZerlegeAufzählungX("x.i_personenkonto",SalString.Null,dfsPersonenkonto.Text) + "\r\n"
                                               +"INTO :sRowID, :nBelegRefID, :nZeilenRefID, :nSteuerkonto,"+"\r\n"
                                               +"\t:nOpRefID, :nPersonenkonto ";
      // Gives sRowID the same blob setting as ROWID, so the fetched row id can be bound unchanged
      // into WHERE ROWID=:sRowID.
      sRowID.IsBlob=ROWID.IsBlob;
      if(Basis.Var.Statics.ghSqlGlobal.PrepareAndExecute(Basis.Var.Statics.gsSqlString))
      {
        // This lookup by document and line is prepared once on ghSqlFind and executed again for
        // each fetched row, reading the current bind values each time.
        Basis.Var.Statics.gsSqlString="SELECT i_steuer_refid, dec_steuer FROM fibu_belegzeile"+"\r\n"
                              +"WHERE i_firm_refid=" + Basis.Var.Statics.gsFirmRefID + " AND i_beleg_refid="+Int.SqlConvertToInteger(":nBelegRefID")+" AND i_zeilen_refid="+Int.SqlConvertToInteger(":nZeilenRefID")+"\r\n"
                              +"INTO :nSteuerRefID, :nSteuerProz ";
        // Set only when the select succeeds, so after a failed select the value from the previous
        // run stays.
        dfnGefundeneVorgänge.Number=Basis.Var.Statics.ghSqlGlobal.GetResultSetCount();
        if(Basis.Var.Statics.ghSqlFind.Prepare(Basis.Var.Statics.gsSqlString))
        {
          // Also sets si_zeilen_refid, so in the tax-account path the line number found is written
          // back with the tax data.
          Basis.Var.Statics.gsSqlString="UPDATE " + Basis.Var.Statics.gsSqlColumns + " SET" + "\r\n"
                                  +"\tsi_zeilen_refid=:nZeilenRefID," + "\r\n"
                                  +"\ti_steuer_refid=:nSteuerRefID," + "\r\n"
                                  +"\tdec_steuerproz=:nSteuerProz" + "\r\n"
                                  +"WHERE ROWID=:sRowID ";
          if(Var.Statics.ghSqlFibuAbgleich.Prepare(Basis.Var.Statics.gsSqlString))
          {
            // Each fetch loads the bind fields for one transaction, and gnSqlFetch receives the
            // fetch status.
            while(Basis.Var.Statics.ghSqlGlobal.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
            {
              // There are three cases. Without a document reference the row is only logged. With a
              // line reference above 0 the exact line is looked up. Otherwise a line of the same
              // document with the same tax account is searched.
              if(nBelegRefID>0)
              {
                if(nZeilenRefID>0)
                {
                  if(Basis.Var.Statics.ghSqlFind.Execute())
                  {
                    if(Basis.Var.Statics.ghSqlFind.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
                    {
                      // The line holds the rate as a percentage and the transaction as a fraction,
                      // so for example 19 is stored as 0.19.
                      nSteuerProz/=100;
                      if(Var.Statics.ghSqlFibuAbgleich.Execute())
                      {
                        // gnSqlFetch is reused to hold the number of changed rows, which is added
                        // to the counter after a commit on the update handle for each row.
                        Basis.Var.Statics.gnSqlFetch=Var.Statics.ghSqlFibuAbgleich.GetModifiedRows();
                        Int.GlobalSqlCommit(Var.Statics.ghSqlFibuAbgleich);
                        dfnVorgängeAngepaßt.Number=dfnVorgängeAngepaßt.Number+Basis.Var.Statics.gnSqlFetch;
                      }
                    }
                    else
                    {
                      // The values are joined with ~ to fill the ##1 to ##4 placeholders in the
                      // log text.
                      Sal.MessageBeep(-1);
                      dfnNichtAnpassbareVorgänge.Number=dfnNichtAnpassbareVorgänge.Number+1;
                      Fehlerprotokoll.WriteLine(@"Keine Belegzeile gefunden: Peko=##1, OP=##2, Beleg=##3, Zeile=##4".NLSTranslate().NLSStrReplaceX(nPersonenkonto.ToString(0) + "~" + nOpRefID.ToString(0) + "~" + nBelegRefID.ToString(0) + "~" + nZeilenRefID.ToString(0)));
                    }
                  }
                  // Counts every row that took the line-number path, whether or not a line was
                  // found or updated.
                  dfnExecutesExecuted.Number=dfnExecutesExecuted.Number+1;
                }
                else
                {
                  // bExists starts from the last fetch status and is overwritten by reference by
                  // Sql.Exists. Its INTO fills nZeilenRefID, nSteuerRefID and nSteuerProz before
                  // the shared UPDATE runs.
                  SalBoolean bExists=(SalBoolean)Basis.Var.Statics.gnSqlFetch;
                  // Unlike the prepared lookup, the document and tax-account values are written
                  // into the SQL text as literals.
                  Sql.Exists(@"SELECT i_zeilen_refid, i_steuer_refid, dec_steuer FROM fibu_belegzeile"+"\r\n"
                                                    +"WHERE i_firm_refid=" + Basis.Var.Statics.gsFirmRefID + " AND i_beleg_refid=" + nBelegRefID.ToString(0) + "\r\n"
                                                    +"\tAND i_steuerkonto=" + nSteuerkonto.ToString(0) + "\r\n"
                                                    +"INTO :nZeilenRefID, :nSteuerRefID, :nSteuerProz",ref bExists);
                  Basis.Var.Statics.gnSqlFetch=(SalNumber)bExists;
                  if(Basis.Var.Statics.gnSqlFetch)
                  {
                    nSteuerProz/=100;
                    if(Var.Statics.ghSqlFibuAbgleich.Execute())
                    {
                      Basis.Var.Statics.gnSqlFetch=Var.Statics.ghSqlFibuAbgleich.GetModifiedRows();
                      Int.GlobalSqlCommit(Var.Statics.ghSqlFibuAbgleich);
                      dfnVorgängeAngepaßt.Number=dfnVorgängeAngepaßt.Number+Basis.Var.Statics.gnSqlFetch;
                    }
                  }
                  else
                  {
                    Sal.MessageBeep(-1);
                    dfnNichtAnpassbareVorgänge.Number=dfnNichtAnpassbareVorgänge.Number+1;
                    Fehlerprotokoll.WriteLine(@"Keine Belegzeile gefunden: Peko=##1, OP=##2, Beleg=##3, St-Kto=##4".NLSTranslate().NLSStrReplaceX(nPersonenkonto.ToString(0) + "~" + nOpRefID.ToString(0) + "~" + nBelegRefID.ToString(0) + "~" + nSteuerkonto.ToString(0)));
                  }
                  // Counts every row that took the tax-account path.
                  dfnExistsExecuted.Number=dfnExistsExecuted.Number+1;
                }
              }
              else
              {
                Sal.MessageBeep(-1);
                dfnNichtAnpassbareVorgänge.Number=dfnNichtAnpassbareVorgänge.Number+1;
                Fehlerprotokoll.WriteLine(@"OP ohne BelegRefID gefunden: Peko=##1, OP=##2".NLSTranslate().NLSStrReplaceX(nPersonenkonto.ToString(0) + "~" + nOpRefID.ToString(0)));
              }
            }
          }
        }
      }
      // These final commits and the closing of the log also run when one of the prepares above
      // failed.
      Int.GlobalSqlCommit(Basis.Var.Statics.ghSqlGlobal);
      Int.GlobalSqlCommit(Basis.Var.Statics.ghSqlFind);
      Fehlerprotokoll.WriteEndeProtokoll();
      Fehlerprotokoll.Close();
      Sal.WaitCursor(false);
    }
    #endregion
    #endregion
    #region Windows Form Designer generated code
    private void InitializeComponent()
		{
			this.rbDebitoren = new Pelsaria.ProFI.Basis.clsGlobalRadio();
			this.rbKreditoren = new Pelsaria.ProFI.Basis.clsGlobalRadio();
			this.cbMitHistorischen = new Pelsaria.ProFI.Basis.clsGlobalCheck();
			this.label1 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
			this.dfsPersonenkonto = new Pelsaria.ProFI.Basis.clsGlobalEditString();
			this.label2 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
			this.dfsFehlerdatei = new Pelsaria.ProFI.Basis.clsGlobalEditString();
			this.pbFehlerdateiEinsehen = new Pelsaria.ProFI.Basis.clsGlobalPBFlat();
			this.label3 = new Pelsaria.ProFI.Basis.clsGlobalAnzText();
			this.dfnGefundeneVorgänge = new Pelsaria.ProFI.Basis.clsGlobalAnzNumber();
			this.label4 = new Pelsaria.ProFI.Basis.clsGlobalAnzText();
			this.dfnVorgängeAngepaßt = new Pelsaria.ProFI.Basis.clsGlobalAnzNumber();
			this.label5 = new Pelsaria.ProFI.Basis.clsGlobalAnzText();
			this.dfnNichtAnpassbareVorgänge = new Pelsaria.ProFI.Basis.clsGlobalAnzNumber();
			this.label6 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
			this.dfnExecutesExecuted = new Pelsaria.PPJ.Runtime.Windows.SalDataField();
			this.label7 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
			this.dfnExistsExecuted = new Pelsaria.PPJ.Runtime.Windows.SalDataField();
			this.frame1.SuspendLayout();
			this.ClientArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// frame1
			// 
			this.frame1.Controls.Add(this.dfnExistsExecuted);
			this.frame1.Controls.Add(this.dfnExecutesExecuted);
			this.frame1.Controls.Add(this.dfnNichtAnpassbareVorgänge);
			this.frame1.Controls.Add(this.dfnVorgängeAngepaßt);
			this.frame1.Controls.Add(this.dfnGefundeneVorgänge);
			this.frame1.Controls.Add(this.pbFehlerdateiEinsehen);
			this.frame1.Controls.Add(this.dfsFehlerdatei);
			this.frame1.Controls.Add(this.dfsPersonenkonto);
			this.frame1.Controls.Add(this.cbMitHistorischen);
			this.frame1.Controls.Add(this.rbKreditoren);
			this.frame1.Controls.Add(this.rbDebitoren);
			this.frame1.Controls.Add(this.label7);
			this.frame1.Controls.Add(this.label6);
			this.frame1.Controls.Add(this.label5);
			this.frame1.Controls.Add(this.label4);
			this.frame1.Controls.Add(this.label3);
			this.frame1.Controls.Add(this.label2);
			this.frame1.Controls.Add(this.label1);
			this.frame1.Size = new System.Drawing.Size(471, 275);
			this.frame1.Controls.SetChildIndex(this.label1, 0);
			this.frame1.Controls.SetChildIndex(this.label2, 0);
			this.frame1.Controls.SetChildIndex(this.label3, 0);
			this.frame1.Controls.SetChildIndex(this.label4, 0);
			this.frame1.Controls.SetChildIndex(this.label5, 0);
			this.frame1.Controls.SetChildIndex(this.label6, 0);
			this.frame1.Controls.SetChildIndex(this.label7, 0);
			this.frame1.Controls.SetChildIndex(this.dfsAktion, 0);
			this.frame1.Controls.SetChildIndex(this.rbDebitoren, 0);
			this.frame1.Controls.SetChildIndex(this.rbKreditoren, 0);
			this.frame1.Controls.SetChildIndex(this.cbMitHistorischen, 0);
			this.frame1.Controls.SetChildIndex(this.dfsPersonenkonto, 0);
			this.frame1.Controls.SetChildIndex(this.dfsFehlerdatei, 0);
			this.frame1.Controls.SetChildIndex(this.pbFehlerdateiEinsehen, 0);
			this.frame1.Controls.SetChildIndex(this.dfnGefundeneVorgänge, 0);
			this.frame1.Controls.SetChildIndex(this.dfnVorgängeAngepaßt, 0);
			this.frame1.Controls.SetChildIndex(this.dfnNichtAnpassbareVorgänge, 0);
			this.frame1.Controls.SetChildIndex(this.dfnExecutesExecuted, 0);
			this.frame1.Controls.SetChildIndex(this.dfnExistsExecuted, 0);
			// 
			// dfsAktion
			// 
			this.dfsAktion.Location = new System.Drawing.Point(9, 10);
			this.dfsAktion.Size = new System.Drawing.Size(449, 46);
			// 
			// pbOk
			// 
			this.pbOk.Location = new System.Drawing.Point(293, 290);
			this.pbOk.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbOk_WindowActions);
			// 
			// pbEsc
			// 
			this.pbEsc.Location = new System.Drawing.Point(379, 290);
			// 
			// ClientArea
			// 
			this.ClientArea.Size = new System.Drawing.Size(471, 327);
			// 
			// rbDebitoren
			// 
			this.rbDebitoren.Location = new System.Drawing.Point(123, 59);
			this.rbDebitoren.Name = "rbDebitoren";
			this.rbDebitoren.Size = new System.Drawing.Size(96, 21);
			this.rbDebitoren.TabIndex = 1;
			this.rbDebitoren.Text = "&Debitoren";
			// 
			// rbKreditoren
			// 
			this.rbKreditoren.Location = new System.Drawing.Point(267, 59);
			this.rbKreditoren.Name = "rbKreditoren";
			this.rbKreditoren.Size = new System.Drawing.Size(96, 21);
			this.rbKreditoren.TabIndex = 2;
			this.rbKreditoren.Text = "&Kreditoren";
			// 
			// cbMitHistorischen
			// 
			this.cbMitHistorischen.BackColor = System.Drawing.Color.Transparent;
			this.cbMitHistorischen.Location = new System.Drawing.Point(123, 90);
			this.cbMitHistorischen.Name = "cbMitHistorischen";
			this.cbMitHistorischen.Size = new System.Drawing.Size(221, 21);
			this.cbMitHistorischen.TabIndex = 3;
			this.cbMitHistorischen.Text = "Mit &Historischen OPs";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(13, 127);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(111, 14);
			this.label1.TabIndex = 4;
			this.label1.Text = "&Personenkonto:";
			// 
			// dfsPersonenkonto
			// 
			this.dfsPersonenkonto.Location = new System.Drawing.Point(123, 122);
			this.dfsPersonenkonto.Name = "dfsPersonenkonto";
			this.dfsPersonenkonto.Size = new System.Drawing.Size(305, 22);
			this.dfsPersonenkonto.TabIndex = 5;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(13, 155);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(111, 14);
			this.label2.TabIndex = 6;
			this.label2.Text = "Pfad &Fehlerdatei:";
			// 
			// dfsFehlerdatei
			// 
			this.dfsFehlerdatei.Location = new System.Drawing.Point(123, 150);
			this.dfsFehlerdatei.Name = "dfsFehlerdatei";
			this.dfsFehlerdatei.Size = new System.Drawing.Size(306, 22);
			this.dfsFehlerdatei.TabIndex = 7;
			// 
			// pbFehlerdateiEinsehen
			// 
			this.pbFehlerdateiEinsehen.ImageName = "notebook_edit.png";
			this.pbFehlerdateiEinsehen.Location = new System.Drawing.Point(435, 150);
			this.pbFehlerdateiEinsehen.Name = "pbFehlerdateiEinsehen";
			this.pbFehlerdateiEinsehen.Size = new System.Drawing.Size(24, 22);
			this.pbFehlerdateiEinsehen.TabIndex = 8;
			this.pbFehlerdateiEinsehen.TransparentColor = System.Drawing.Color.Red;
			this.pbFehlerdateiEinsehen.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbFehlerdateiEinsehen_WindowActions);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(13, 190);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(111, 14);
			this.label3.TabIndex = 9;
			this.label3.Text = "gefundene Vorgänge:";
			// 
			// dfnGefundeneVorgänge
			// 
			this.dfnGefundeneVorgänge.Location = new System.Drawing.Point(126, 190);
			this.dfnGefundeneVorgänge.Name = "dfnGefundeneVorgänge";
			this.dfnGefundeneVorgänge.Size = new System.Drawing.Size(77, 17);
			this.dfnGefundeneVorgänge.TabIndex = 10;
			this.dfnGefundeneVorgänge.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(13, 218);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(111, 14);
			this.label4.TabIndex = 11;
			this.label4.Text = "Vorgänge angepasst:";
			// 
			// dfnVorgängeAngepaßt
			// 
			this.dfnVorgängeAngepaßt.Location = new System.Drawing.Point(126, 218);
			this.dfnVorgängeAngepaßt.Name = "dfnVorgängeAngepaßt";
			this.dfnVorgängeAngepaßt.Size = new System.Drawing.Size(78, 17);
			this.dfnVorgängeAngepaßt.TabIndex = 12;
			this.dfnVorgängeAngepaßt.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(13, 243);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(111, 14);
			this.label5.TabIndex = 13;
			this.label5.Text = "Nicht anpassbar:";
			// 
			// dfnNichtAnpassbareVorgänge
			// 
			this.dfnNichtAnpassbareVorgänge.Location = new System.Drawing.Point(126, 243);
			this.dfnNichtAnpassbareVorgänge.Name = "dfnNichtAnpassbareVorgänge";
			this.dfnNichtAnpassbareVorgänge.Size = new System.Drawing.Size(78, 17);
			this.dfnNichtAnpassbareVorgänge.TabIndex = 14;
			this.dfnNichtAnpassbareVorgänge.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(249, 205);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(40, 14);
			this.label6.TabIndex = 15;
			this.label6.Text = "# P&&X:";
			// 
			// dfnExecutesExecuted
			// 
			this.dfnExecutesExecuted.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			this.dfnExecutesExecuted.Location = new System.Drawing.Point(291, 202);
			this.dfnExecutesExecuted.Name = "dfnExecutesExecuted";
			this.dfnExecutesExecuted.ReadOnly = true;
			this.dfnExecutesExecuted.Size = new System.Drawing.Size(60, 21);
			this.dfnExecutesExecuted.TabIndex = 16;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(249, 237);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(40, 14);
			this.label7.TabIndex = 17;
			this.label7.Text = "# x:";
			// 
			// dfnExistsExecuted
			// 
			this.dfnExistsExecuted.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			this.dfnExistsExecuted.Location = new System.Drawing.Point(291, 234);
			this.dfnExistsExecuted.Name = "dfnExistsExecuted";
			this.dfnExistsExecuted.ReadOnly = true;
			this.dfnExistsExecuted.Size = new System.Drawing.Size(60, 21);
			this.dfnExistsExecuted.TabIndex = 18;
			// 
			// dlgFiOpVorgängeAktualisieren
			// 
			this.ClientSize = new System.Drawing.Size(471, 327);
			this.Name = "dlgFiOpVorgängeAktualisieren";
			this.Text = "Steuer-Informationen in OP-Vorgänge übernehmen";
			this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dlgFiOpVorgängeAktualisieren_WindowActions);
			this.frame1.ResumeLayout(false);
			this.frame1.PerformLayout();
			this.ClientArea.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void InitializeComponentEx()
		{
			// mlAktion is another name for the base dialog's dfsAktion, whose text is set on
			// create.
			this.mlAktion = dfsAktion;
			this.mlAktion.Name="mlAktion";
		}
		protected override void Dispose( bool disposing )
    {
      if(disposing && components != null)
        components.Dispose();
      // Clears the global reference only if it still refers to this instance, so a newer dialog
      // registered there is left in place.
      if(App.Statics.dlgFiOpVorgängeAktualisieren==this)
        App.Statics.dlgFiOpVorgängeAktualisieren=null;
      base.Dispose( disposing );
    }
    #endregion
  }
}
