/*
 * A modal dialog that shows installed versions on four tab pages and can print them as a report.
 * When creation completes, the dialog sends PM_Populate to three tables. Row 0 of the database
 * table prepares two SQL statements on the global handles, and each later module row executes them
 * and adds install and user file rows to the file table. The print button finds a report file,
 * defines the header and data record layouts, and sends message 8207 to itself. The 8207 handler
 * fills the header and writes one text line per row of all four tables.
 */
using System;
using System.Windows.Forms;
using Pelsaria.ProFI.Basis;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Vis;
using Pelsaria.PPJ.Runtime.Windows;
using static Pelsaria.ProFI.Basis.Var.Statics;

namespace Pelsaria.ProFI.Ap_instrw
{
  /// <summary>
  /// The constructor registers the instance in App.Statics.dlgVersionen, and Dispose removes it
  /// again.
  /// </summary>
  public class dlgVersionen : clsDlgQTSpr
  {

    // eigene globale Variable
    public SalNumber nX = 0;
    /// <summary>
    /// Used as a scratch string by the report-start handler: it receives tab labels and is the INTO
    /// target of the database-name queries.
    /// </summary>
    public SalString sX = "";
    /// <summary>
    /// Set only when the report is shown in a view window, so that the next print click can destroy
    /// that view first.
    /// </summary>
    public SalWindowHandle hRep_Wnd = SalWindowHandle.Null;
    /// <summary>
    /// Report handle from Int.RSOpen, set through the ref argument of FindRS. addDataRecord and the
    /// RS calls use it.
    /// </summary>
    public SalNumber nRep_Wnd = 0;
    public SalString sRep_File = "";
    public SalString sRep_ID = "";
    public SalString sRep_Name = "";
    /// <summary>
    /// Header layout with seven character fields, created on each print click and filled in
    /// pbDrucken_OnSAM_ReportStart.
    /// </summary>
    public clsRSDataRecord oRep_Header = new clsRSDataRecord();
    /// <summary>
    /// Single-field data record that is reused for every line written by addDataRecord.
    /// </summary>
    public clsRSDataRecord oRep_Data = new clsRSDataRecord();

    // eigene Prozeduren
    public dlgVersionen()
    {
      // The instance is registered before the controls are built. Any code reached through the
      // static can therefore find this dialog while InitializeComponent runs.
      App.Statics.dlgVersionen = this;
      InitializeComponent();
    }

    public static SalNumber ModalDialog(Control owner)
    {
      // The dialog result of ShowDialog is returned to the caller as a SalNumber.
      return new dlgVersionen().ShowDialog(owner);
    }

    public static new dlgVersionen FromHandle(SalWindowHandle handle)
    {
      return (dlgVersionen)SalWindow.FromHandle(handle, typeof(dlgVersionen));
    }

    /// <summary>
    /// Writes one text line to the open report. It only works after oRep_Data has been defined and
    /// nRep_Wnd opened, which is the case during the 8207 handler.
    /// </summary>
    public SalNumber addDataRecord(SalString sPar_String)
    {
      using (SalContext context = new SalContext(this))
      {
        oRep_Data.SetCharField(1, sPar_String);
        return Int.RSAddRecord(nRep_Wnd, oRep_Data);
      }
    }

    /// <summary>
    /// Searches for the report file first in the current directory, then in each subdirectory in
    /// reverse enumeration order. It returns 1 as soon as a file both opens and yields a nonzero
    /// RSOpen handle, which is written to rpnRepWnd. Example with three subdirectories: it tries
    /// .\file, then sDirs[2], sDirs[1] and sDirs[0]. If none succeeds it returns 0.
    /// </summary>
    public SalNumber FindRS(SalString psReportFile, SalString psReportID, ref SalNumber rpnRepWnd)
    {
      SalString sFilePath = "";
      SalFileHandle hFP = SalFileHandle.Null;
      // This local nX hides the dialog field of the same name, so the search does not disturb the
      // field.
      SalNumber nX = 0;
      SalArray<SalString> sDirs = new SalArray<SalString>();

      using (SalContext context = new SalContext(this))
      {
        // Any nonzero non-positive start value makes the first pass enumerate the directories.
        // That pass still tries the current-directory path set just below.
        nX = -5;
        sFilePath = ".\\" + psReportFile;
        while (nX != 0)
        {
          if (nX > 0)
          {
            nX--;
            sFilePath = ".\\" + sDirs[(int)(nX)] + "\\" + psReportFile;
          }
          else
          {
            // Fills sDirs and sets the countdown. If there are no subdirectories, the loop ends
            // after this pass.
            nX = Vis.DosEnumDirs(".\\*", sDirs);
          }
          // The open only checks that the file exists and can be read. The handle is closed again
          // before RSOpen opens the file itself.
          if (hFP.Open(sFilePath, 16384))
          {
            hFP.Close();
            rpnRepWnd = Int.RSOpen(sFilePath, psReportID);
            // If a file opens but RSOpen fails, the search goes on with the next directory instead
            // of giving up.
            if ((int)(rpnRepWnd) != 0)
            {
              return 1;
            }
          }
        }

        return 0;
      }
    }

    private void dlgVersionen_WindowActions(object sender, WindowActionsEventArgs e)
    {
      switch (e.ActionType)
      {
        case Const.UMSG_Create:
          this.dlgVersionen_OnUMSG_Create(sender, e);
          break;
        case Sys.SAM_CreateComplete:
          this.dlgVersionen_OnSAM_CreateComplete(sender, e);
          break;
      }
    }

    private void dlgVersionen_OnUMSG_Create(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      // The wait cursor stays on until the SAM_CreateComplete handler has populated all tables.
      Sal.WaitCursor(true);

      this.CenterWindow();
    }

    private void dlgVersionen_OnSAM_CreateComplete(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      // The database table must be populated here: its rows also fill ctDateiVersionen, which has
      // no populate message of its own.
      this.ctDBversionen.SendMessage(Const.PM_Populate, 0, 0);
      this.ctAPDversionen.SendMessage(Const.PM_Populate, 0, 0);
      this.ctHistorischeVersionen.SendMessage(Const.PM_Populate, 0, 0);

      // Both global handles are committed once all populate queries have run on them.
      Int.GlobalSqlCommit(Var.Statics.ghSqlFind);
      Int.GlobalSqlCommit(Var.Statics.ghSqlGlobal);

      Sal.WaitCursor(false);
    }

    private void ctDBversionen_WindowActions(object sender, WindowActionsEventArgs e)
    {
      switch (e.ActionType)
      {
        case Const.PM_Populate:
          this.ctDBversionen_OnPM_Populate(sender, e);
          break;
      }
    }

    private void ctDBversionen_OnPM_Populate(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      // Row ID 0 inserts no row. It prepares the two statements that every later NewRow call
      // executes, so it must come first.
      this.ctDBversionen.NewRow((SalNumber)(0));
      this.ctDBversionen.NewRow((SalNumber)(21));
      this.ctDBversionen.NewRow(1035);
      this.ctDBversionen.NewRow((SalNumber)(1021));
      this.ctDBversionen.NewRow((SalNumber)(1037));
      this.ctDBversionen.NewRow((SalNumber)(1057));
      this.ctDBversionen.NewRow((SalNumber)(1036));
      this.ctDBversionen.NewRow((SalNumber)(1044));
      this.ctDBversionen.NewRow((SalNumber)(380));

      // The file table is sized and styled here because the NewRow calls above have just filled
      // it.
      Vis.TblAutoSizeColumn(this.ctDBversionen, Sys.hWndNULL);

      this.ctDBversionen.DefineRowHeader("", 0, 0, Sys.hWndNULL);
      this.ctDBversionen.SetTableFlags(2048, true);

      Vis.TblAutoSizeColumn(this.ctDateiVersionen, Sys.hWndNULL);

      this.ctDateiVersionen.DefineRowHeader("", 0, 0, Sys.hWndNULL);
      this.ctDateiVersionen.SetTableFlags(2048, true);
    }

    private void ctAPDversionen_WindowActions(object sender, WindowActionsEventArgs e)
    {
      switch (e.ActionType)
      {
        case Const.PM_Populate:
          this.ctAPDversionen_OnPM_Populate(sender, e);
          break;
      }
    }

    private void ctAPDversionen_OnPM_Populate(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;

      // One row for the first command-line argument, with a version number that FormatWithDotsX
      // formats.
      this.ctAPDversionen.NewRow(Sys.strArgArray[0], 14000204);

      Vis.TblAutoSizeColumn(this.ctAPDversionen, Sys.hWndNULL);

      this.ctAPDversionen.DefineRowHeader("", 0, 0, Sys.hWndNULL);
      this.ctAPDversionen.SetTableFlags(2048, true);
    }

    private void ctHistorischeVersionen_WindowActions(object sender, WindowActionsEventArgs e)
    {
      switch (e.ActionType)
      {
        case Const.PM_Populate:
          this.ctHistorischeVersionen_OnPM_Populate(sender, e);
          break;
      }
    }

    private void ctHistorischeVersionen_OnPM_Populate(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;

      // The columns are filled by name through the INTO list, newest entry first because of the
      // descending sort on dt_einsatz.
      Var.Statics.gsSqlString = $@"SELECT si_modulid, i_build, dt_einsatz, c_manipulator
FROM fibu_version
ORDER BY dt_einsatz DESC
INTO :cnModulID, :cnVersion, :cdtEinsatz, :csManipulator";

      this.ctHistorischeVersionen.Populate(Var.Statics.ghSqlGlobal, Var.Statics.gsSqlString, 1);
      Vis.TblAutoSizeColumn(this.ctHistorischeVersionen, Sys.hWndNULL);

      this.ctHistorischeVersionen.DefineRowHeader("", 0, 0, Sys.hWndNULL);
      this.ctHistorischeVersionen.SetTableFlags(2048, true);
    }

    private void pbDrucken_WindowActions(object sender, WindowActionsEventArgs e)
    {
      switch (e.ActionType)
      {
        case Sys.SAM_Click:
          this.pbDrucken_OnSAM_Click(sender, e);
          break;
        // 8207 is the message that pbDrucken_OnSAM_Click sends to this button. Its e.Return tells
        // the click handler whether the records were written.
        case 8207:
          this.pbDrucken_OnSAM_ReportStart(sender, e);
          break;
      }
    }

    private void pbDrucken_OnSAM_Click(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      Sal.WaitCursor(true);

      // Any previous report view is closed before a new report is opened.
      if (this.hRep_Wnd)
      {
        this.hRep_Wnd.DestroyWindow();
      }
      this.sRep_File = "fi_aufb.rs";
      this.sRep_ID = "sqlFIBUAUFB1.0";
      if (this.FindRS(this.sRep_File, this.sRep_ID, ref nRep_Wnd))
      {
        this.sRep_Name = Var.Statics.PRODUKT_Name;

        // If either record cannot be created, the button is hidden. The code still goes on to send
        // 8207.
        if (oRep_Header.Create(0, 380, 7))
        {
          oRep_Header.DefineFirstField(1, 41);
          oRep_Header.DefineFieldOnPrec(2, 1, 21);
          oRep_Header.DefineFieldOnPrec(3, 1, 6);
          oRep_Header.DefineFieldOnPrec(4, 1, 51);
          oRep_Header.DefineFieldOnPrec(5, 1, 51);
          oRep_Header.DefineFieldOnPrec(6, 1, 51);
          oRep_Header.DefineFieldOnPrec(7, 1, 151);

          if (oRep_Data.Create(1, 260, 1))
          {
            oRep_Data.DefineFirstField(1, 255);
          }
          else
          {
            pbDrucken.HideWindow();
          }
        }
        else
        {
          pbDrucken.HideWindow();
        }

        // A true result means the header record was added. Otherwise the report is closed without
        // output.
        if (this.pbDrucken.SendMessage(8207, 0, 0))
        {
          // When wParam is 1, the report is shown in a view window whose handle is kept. Otherwise
          // it is printed directly, and a failed print shows a cancel message.
          if (Sys.wParam == 1)
          {
            this.hRep_Wnd = Int.RSView(nRep_Wnd, sRep_Name, this);
          }
          else if (!Int.RSPrint(nRep_Wnd, sRep_Name))
          {
            Int.MessageCancel(Int.NLSTranslate("Der Druckvorgang wurde abgebrochen."));
          }
        }
        else
        {
          Int.RSClose(nRep_Wnd);
        }

        Sal.WaitCursor(false);
        return;
      }
      // Reached only when FindRS finds no usable file. The file name and gsFirmaVerzeichnis are
      // joined with "~" as the argument to NLSStrReplaceX.
      e.Return = Int.MessageCancel(Int.NLSStrReplaceX(Int.NLSTranslate("Der Report '##1' konnte nicht gefunden werden."), this.sRep_File + "~" + gsFirmaVerzeichnis));
    }

    private void pbDrucken_OnSAM_ReportStart(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      oRep_Header.SetCharField(1, Int.RsModulBezeichnungX());
      oRep_Header.SetCharField(2, this.sRep_File);
      // Field 3 gets the current time formatted with the pattern "hhhh:mm".
      oRep_Header.SetCharField(3, SalDateTime.Current.ToString("hhhh:mm"));
      oRep_Header.SetCharField(4, Sql.Database);
      oRep_Header.SetCharField(5, this.sRep_Name);
      // Only the low byte of gnDatabaseBrand selects the query that reads the actual database name
      // into sX. For any other value no query runs, and sX keeps whatever it held before.
      switch ((int)(Var.Statics.gnDatabaseBrand & 255))
      {
        case 8:
          Var.Statics.gsSqlString = "SELECT db_name() INTO :sX";
          // gnSqlFetch is copied into a local SalBoolean for the ref parameter and then written
          // back.
          SalBoolean bFetchMs = Var.Statics.gnSqlFetch;
          Sql.Exists(Var.Statics.gsSqlString, ref bFetchMs);
          gnSqlFetch = bFetchMs;
          break;
        case 28:
          Var.Statics.gsSqlString = "SELECT name FROM v$database INTO :sX";
          SalBoolean bFetchOra = Var.Statics.gnSqlFetch;
          Sql.Exists(Var.Statics.gsSqlString, ref bFetchOra);
          gnSqlFetch = bFetchOra;
          break;
      }
      oRep_Header.SetCharField(6, Int.NLSStrReplaceX(Int.NLSTranslate("Datenbank: ##1"), sX));
      oRep_Header.SetCharField(7, Sys.strArgArray[0]);

      // Data lines are written only if the header was accepted. Each of the four sections is its
      // tab label, then one line per table row, and sections are separated by a blank line.
      if (Int.RSAddRecord(nRep_Wnd, oRep_Header))
      {
        if (this.picTabs.GetLabel(0, ref sX))
        {
          this.addDataRecord(sX);
        }
        nX = 0;
        // SetContextRow returns false past the last row, which ends the walk. Rows are read from
        // index 0 upward.
        while (this.ctDBversionen.SetContextRow(nX))
        {
          this.addDataRecord((this.ctDBversionen.csProFImodul.Text + ": " + this.ctDBversionen.csProFIversion.Text + "        " + this.ctDBversionen.csName.Text + " - " + this.ctDBversionen.csVersion.Text));
          nX += 1;
        }
        this.addDataRecord("");
        if (this.picTabs.GetLabel(1, ref sX))
        {
          this.addDataRecord(sX);
        }
        nX = 0;
        while (this.ctAPDversionen.SetContextRow(nX))
        {
          this.addDataRecord(this.ctAPDversionen.csAPD.Text + ": " + this.ctAPDversionen.csVersion.Text);
          nX += 1;
        }

        this.addDataRecord("");
        if (this.picTabs.GetLabel(2, ref sX))
        {
          this.addDataRecord(sX);
        }
        nX = 0;
        while (this.ctHistorischeVersionen.SetContextRow(nX))
        {
          // The module ID is formatted with zero decimals and the version through FormatWithDotsX
          // with 3. The date uses the global gsDateTimeFormat.
          this.addDataRecord(this.ctHistorischeVersionen.cnModulID.Number.ToString(0) + "   " + Int.FormatWithDotsX(this.ctHistorischeVersionen.cnVersion.Number, 3) + "  " + this.ctHistorischeVersionen.cdtEinsatz.DateTime.ToString(gsDateTimeFormat) + "   " + this.ctHistorischeVersionen.csManipulator.Text);
          nX += 1;
        }
        this.addDataRecord("");
        if (picTabs.GetLabel(3, ref sX))
        {
          addDataRecord(sX);
        }
        nX = 0;
        while (this.ctDateiVersionen.SetContextRow(nX))
        {
          this.addDataRecord(this.ctDateiVersionen.csDatei.Text + "   " + this.ctDateiVersionen.cdtDatum.DateTime.ToString(gsDateTimeFormat) + "   " + this.ctDateiVersionen.csVersion.Text);
          nX += 1;
        }
        e.Return = true;
        return;
      }
      e.Return = false;
    }
    #region Vom Designer generiert

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    public Pelsaria.ProFI.Basis.clsGlobalPbDrucken pbDrucken;
    public Pelsaria.ProFI.Basis.clsGlobalPbDlgEsc pbEsc;
    /// <summary>
    /// The four tables share the same location and size. The tab pages in picTabs decide which one
    /// is visible.
    /// </summary>
    public ctDBversionenTableWindow ctDBversionen;
    public ctAPDversionenTableWindow ctAPDversionen;
    public ctHistorischeVersionenTableWindow ctHistorischeVersionen;
    public ctDateiVersionenTableWindow ctDateiVersionen;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      // The static is cleared only if it still points to this instance. Disposing an older dialog
      // therefore does not unregister a newer one.
      if (App.Statics.dlgVersionen == this)
      {
        App.Statics.dlgVersionen = null;
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// NOTE: The following procedure is required by the Windows SAL Designer
    /// It can be modified using the Windows SAL Designer.  
    /// Do not modify it using the code editor.
    /// </summary>    
    private void InitializeComponent()
    {
      this.pbDrucken = new Pelsaria.ProFI.Basis.clsGlobalPbDrucken();
      this.pbEsc = new Pelsaria.ProFI.Basis.clsGlobalPbDlgEsc();
      this.ctDBversionen = (ctDBversionenTableWindow)this.CreateTableWindow(typeof(ctDBversionenTableWindow));
      this.ctAPDversionen = (ctAPDversionenTableWindow)this.CreateTableWindow(typeof(ctAPDversionenTableWindow));
      this.ctHistorischeVersionen = (ctHistorischeVersionenTableWindow)this.CreateTableWindow(typeof(ctHistorischeVersionenTableWindow));
      this.ctDateiVersionen = (ctDateiVersionenTableWindow)this.CreateTableWindow(typeof(ctDateiVersionenTableWindow));
      this.ClientArea.SuspendLayout();
      this.ctDBversionen.SuspendLayout();
      this.ctAPDversionen.SuspendLayout();
      this.ctHistorischeVersionen.SuspendLayout();
      this.ctDateiVersionen.SuspendLayout();
      this.SuspendLayout();
      // 
      // ToolBar
      // 
      this.ToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
      // 
      // ClientArea
      // 
      this.ClientArea.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.ClientArea.Controls.Add(this.pbEsc);
      this.ClientArea.Controls.Add(this.ctDateiVersionen);
      this.ClientArea.Controls.Add(this.pbDrucken);
      this.ClientArea.Controls.Add(this.ctHistorischeVersionen);
      this.ClientArea.Controls.Add(this.ctAPDversionen);
      this.ClientArea.Controls.Add(this.ctDBversionen);
      this.ClientArea.Size = new System.Drawing.Size(382, 401);
      this.ClientArea.Controls.SetChildIndex(this.picTabs, 0);
      this.ClientArea.Controls.SetChildIndex(this.ctDBversionen, 0);
      this.ClientArea.Controls.SetChildIndex(this.ctAPDversionen, 0);
      this.ClientArea.Controls.SetChildIndex(this.ctHistorischeVersionen, 0);
      this.ClientArea.Controls.SetChildIndex(this.pbDrucken, 0);
      this.ClientArea.Controls.SetChildIndex(this.ctDateiVersionen, 0);
      this.ClientArea.Controls.SetChildIndex(this.pbEsc, 0);
      // 
      // picTabs
      // 
      this.picTabs.Location = new System.Drawing.Point(2, 6);
      this.picTabs.Size = new System.Drawing.Size(380, 337);
      this.picTabs.TabSetup = "{Name=tabDBversionen;Label= DB-Versionen}{Name=tabAPDversionen;Label= APD-Version" +
    "en}{Name=tabHistorische;Label= historische}{Name=tabDateien;Label= Dateien}";
      //
      // pbDrucken
      this.picTabs.SetControlTabPages(this.pbDrucken, "");
      this.pbDrucken.Location = new System.Drawing.Point(206, 362);
      this.pbDrucken.Name = "pbDrucken";
      this.pbDrucken.Size = new System.Drawing.Size(78, 25);
      this.pbDrucken.TabIndex = 0;
      this.pbDrucken.TabStop = false;
      this.pbDrucken.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbDrucken_WindowActions);
      // 
      // pbEsc
      // 
      this.picTabs.SetControlTabPages(this.pbEsc, "");
      this.pbEsc.Location = new System.Drawing.Point(290, 362);
      this.pbEsc.Name = "pbEsc";
      this.pbEsc.Size = new System.Drawing.Size(78, 25);
      this.pbEsc.TabIndex = 1;
      this.pbEsc.TabStop = false;
      // 
      // ctDBversionen
      // 
      this.picTabs.SetControlTabPages(this.ctDBversionen, "tabDBversionen");
      this.picTabs.SetControlTabPages(this.ctDBversionen.csName, "");
      this.ctDBversionen.csName.Enabled = false;
      this.ctDBversionen.csName.Name = "csName";
      this.ctDBversionen.csName.Position = 3;
      this.ctDBversionen.csName.Title = "Name";
      this.picTabs.SetControlTabPages(this.ctDBversionen.csProFImodul, "");
      this.ctDBversionen.csProFImodul.Enabled = false;
      this.ctDBversionen.csProFImodul.Name = "csProFImodul";
      this.ctDBversionen.csProFImodul.Position = 1;
      this.ctDBversionen.csProFImodul.Title = "Modul";
      this.picTabs.SetControlTabPages(this.ctDBversionen.csProFIversion, "");
      this.ctDBversionen.csProFIversion.Enabled = false;
      this.ctDBversionen.csProFIversion.Name = "csProFIversion";
      this.ctDBversionen.csProFIversion.Position = 2;
      this.ctDBversionen.csProFIversion.Title = "Version";
      this.picTabs.SetControlTabPages(this.ctDBversionen.csVersion, "");
      this.ctDBversionen.csVersion.Enabled = false;
      this.ctDBversionen.csVersion.Name = "csVersion";
      this.ctDBversionen.csVersion.Position = 4;
      this.ctDBversionen.csVersion.Title = "Version";
      this.ctDBversionen.csVersion.Width = 99;
      this.ctDBversionen.Location = new System.Drawing.Point(12, 45);
      this.ctDBversionen.Name = "ctDBversionen";
      this.ctDBversionen.Size = new System.Drawing.Size(354, 286);
      this.ctDBversionen.TabIndex = 1;
      this.ctDBversionen.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.ctDBversionen_WindowActions);
      // 
      // ctAPDversionen
      // 
      this.picTabs.SetControlTabPages(this.ctAPDversionen, "tabAPDversionen");
      this.picTabs.SetControlTabPages(this.ctAPDversionen.csAPD, "");
      this.ctAPDversionen.csAPD.Enabled = false;
      this.ctAPDversionen.csAPD.Name = "csAPD";
      this.ctAPDversionen.csAPD.Position = 1;
      this.ctAPDversionen.csAPD.Title = "APD-Name";
      this.ctAPDversionen.csAPD.Width = 138;
      this.picTabs.SetControlTabPages(this.ctAPDversionen.csVersion, "");
      this.ctAPDversionen.csVersion.Enabled = false;
      this.ctAPDversionen.csVersion.Name = "csVersion";
      this.ctAPDversionen.csVersion.Position = 2;
      this.ctAPDversionen.csVersion.Title = "APD-Version";
      this.ctAPDversionen.csVersion.Width = 159;
      this.ctAPDversionen.Location = new System.Drawing.Point(12, 45);
      this.ctAPDversionen.Name = "ctAPDversionen";
      this.ctAPDversionen.Size = new System.Drawing.Size(354, 286);
      this.ctAPDversionen.TabIndex = 2;
      this.ctAPDversionen.Visible = false;
      this.ctAPDversionen.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.ctAPDversionen_WindowActions);
      // 
      // ctHistorischeVersionen
      // 
      this.picTabs.SetControlTabPages(this.ctHistorischeVersionen.cdtEinsatz, "");
      this.ctHistorischeVersionen.cdtEinsatz.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.DateTime;
      this.ctHistorischeVersionen.cdtEinsatz.Enabled = false;
      this.ctHistorischeVersionen.cdtEinsatz.Format = "G";
      this.ctHistorischeVersionen.cdtEinsatz.Name = "cdtEinsatz";
      this.ctHistorischeVersionen.cdtEinsatz.Position = 3;
      this.ctHistorischeVersionen.cdtEinsatz.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.ctHistorischeVersionen.cdtEinsatz.Title = "Einsatz";
      this.picTabs.SetControlTabPages(this.ctHistorischeVersionen.cnModulID, "");
      this.ctHistorischeVersionen.cnModulID.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
      this.ctHistorischeVersionen.cnModulID.Enabled = false;
      this.ctHistorischeVersionen.cnModulID.Format = "#,##0";
      this.ctHistorischeVersionen.cnModulID.Name = "cnModulID";
      this.ctHistorischeVersionen.cnModulID.Position = 1;
      this.ctHistorischeVersionen.cnModulID.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.ctHistorischeVersionen.cnModulID.Title = "Modul";
      this.picTabs.SetControlTabPages(this.ctHistorischeVersionen.cnVersion, "");
      this.ctHistorischeVersionen.cnVersion.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
      this.ctHistorischeVersionen.cnVersion.Enabled = false;
      this.ctHistorischeVersionen.cnVersion.Format = "#,##0";
      this.ctHistorischeVersionen.cnVersion.Name = "cnVersion";
      this.ctHistorischeVersionen.cnVersion.Position = 2;
      this.ctHistorischeVersionen.cnVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.ctHistorischeVersionen.cnVersion.Title = "Version";
      this.picTabs.SetControlTabPages(this.ctHistorischeVersionen.csManipulator, "");
      this.ctHistorischeVersionen.csManipulator.Enabled = false;
      this.ctHistorischeVersionen.csManipulator.Name = "csManipulator";
      this.ctHistorischeVersionen.csManipulator.Position = 4;
      this.ctHistorischeVersionen.csManipulator.Title = "Manipulator";
      this.ctHistorischeVersionen.Location = new System.Drawing.Point(12, 45);
      this.ctHistorischeVersionen.Name = "ctHistorischeVersionen";
      this.picTabs.SetControlTabPages(this.ctHistorischeVersionen, "tabHistorische");
      this.ctHistorischeVersionen.Size = new System.Drawing.Size(354, 286);
      this.ctHistorischeVersionen.TabIndex = 3;
      this.ctHistorischeVersionen.Visible = false;
      this.ctHistorischeVersionen.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.ctHistorischeVersionen_WindowActions);
      // 
      // ctDateiVersionen
      // 
      this.picTabs.SetControlTabPages(this.ctDateiVersionen.cdtDatum, "");
      this.ctDateiVersionen.cdtDatum.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.DateTime;
      this.ctDateiVersionen.cdtDatum.Enabled = false;
      this.ctDateiVersionen.cdtDatum.Format = "G";
      this.ctDateiVersionen.cdtDatum.Name = "cdtDatum";
      this.ctDateiVersionen.cdtDatum.Position = 2;
      this.ctDateiVersionen.cdtDatum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.ctDateiVersionen.cdtDatum.Title = "Datum";
      this.ctDateiVersionen.cdtDatum.Width = 121;
      this.picTabs.SetControlTabPages(this.ctDateiVersionen, "tabDateien");
      this.picTabs.SetControlTabPages(this.ctDateiVersionen.csDatei, "");
      this.ctDateiVersionen.csDatei.Enabled = false;
      this.ctDateiVersionen.csDatei.Name = "csDatei";
      this.ctDateiVersionen.csDatei.Position = 1;
      this.ctDateiVersionen.csDatei.Title = "Datei";
      this.ctDateiVersionen.csDatei.Width = 101;
      this.picTabs.SetControlTabPages(this.ctDateiVersionen.csVersion, "");
      this.ctDateiVersionen.csVersion.Enabled = false;
      this.ctDateiVersionen.csVersion.Name = "csVersion";
      this.ctDateiVersionen.csVersion.Position = 3;
      this.ctDateiVersionen.csVersion.Title = "Version";
      this.ctDateiVersionen.csVersion.Width = 99;
      this.ctDateiVersionen.Location = new System.Drawing.Point(12, 45);
      this.ctDateiVersionen.Name = "ctDateiVersionen";
      this.ctDateiVersionen.Size = new System.Drawing.Size(354, 286);
      this.ctDateiVersionen.TabIndex = 4;
      this.ctDateiVersionen.Visible = false;
      // 
      // dlgVersionen
      // 
      this.ClientSize = new System.Drawing.Size(382, 401);
      this.Name = "dlgVersionen";
      this.Text = "aktuell installierte Versionen";
      this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dlgVersionen_WindowActions);
      this.ClientArea.ResumeLayout(false);
      this.ctDBversionen.ResumeLayout(false);
      this.ctAPDversionen.ResumeLayout(false);
      this.ctHistorischeVersionen.ResumeLayout(false);
      this.ctDateiVersionen.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
    public class ctDBversionenTableWindow : clsGlobalChildTbl
    {
      private dlgVersionen _dlgVersionen;
      /// <summary>
      /// Finds the containing form on first use and caches it. The cast requires that this table
      /// lives inside a dlgVersionen.
      /// </summary>
      private dlgVersionen dlgVersionen
      {
        get
        {
          if (_dlgVersionen == null)
          {
            _dlgVersionen = (dlgVersionen)this.FindForm();
          }
          return _dlgVersionen;
        }
      }

      public clsColSpr csProFImodul;
      public clsColSpr csProFIversion;
      public clsColSpr csName;
      public clsColSpr csVersion;

      public ctDBversionenTableWindow()
      {
        InitializeComponent();
      }

      public static new ctDBversionenTableWindow FromHandle(SalWindowHandle handle)
      {
        return (ctDBversionenTableWindow)SalWindow.FromHandle(handle, typeof(ctDBversionenTableWindow));
      }

      /// <summary>
      /// An ID of 0 prepares the statements. Any other ID adds a module row, runs the prepared
      /// statements and adds file rows.
      /// </summary>
      public SalNumber NewRow(SalNumber bPar_ModulID)
      {
        SqlLocals.NewRowLocals locals = new SqlLocals.NewRowLocals();
        using (SalContext context = new SalContext(this, locals))
        {

          // The ID is kept in the locals object handed to the SalContext. The :bPar_ModulID bind
          // in the ghSqlFind statement refers to this name.
          locals.bPar_ModulID = bPar_ModulID;
          if (locals.bPar_ModulID)
          {
            SetRowFlags(InsertRow(2147423632), 8, false);
            csProFImodul.Text = Int.GlobalModulNameX(locals.bPar_ModulID, 1);

            // Maps the module ID to the c_parameter key bound as :gsSqlIntoVars in the prepared
            // statement. For an unknown ID the code beeps, and the key left from the previous call
            // is used.
            switch ((int)locals.bPar_ModulID)
            {
              case 21:
                Var.Statics.gsSqlIntoVars = "Version";
                break;
              case 1057:
                Var.Statics.gsSqlIntoVars = "ABI-Version";
                break;
              case 1021:
                Var.Statics.gsSqlIntoVars = "AnbuVersion";
                break;
              case 1037:
                Var.Statics.gsSqlIntoVars = "CifVersion";
                break;
              case 1036:
                Var.Statics.gsSqlIntoVars = "DATEV-Export";
                break;
              case 1044:
                Var.Statics.gsSqlIntoVars = "GDPdU-Export";
                break;
              case 1035:
                Var.Statics.gsSqlIntoVars = "KoreVersion";
                break;
              case 380:
                Var.Statics.gsSqlIntoVars = "RechnungseingangsbuchVersion";
                break;
              default:
                Sal.MessageBeep((SalNumber)(-1));
                break;
            }

            if (Var.Statics.ghSqlGlobal.Execute())
            {
              // A fetched row puts the c_wert value into csProFIversion through the INTO clause.
              // Only then are the versions table and the installation files read.
              if (Var.Statics.ghSqlGlobal.FetchNext(ref Var.Statics.gnSqlFetch))
              {
                if (Var.Statics.ghSqlFind.Execute())
                {
                  // The fetch result is ignored. If no row comes back, csName and csVersion are
                  // simply not filled from the versions table.
                  _ = Var.Statics.ghSqlFind.FetchNext(ref Var.Statics.gnSqlFetch);
                }
                // Adds the file rows to the sibling file table, reached through the cached parent
                // dialog.
                dlgVersionen.ctDateiVersionen.SucheDateien(locals.bPar_ModulID.ToString(0));
              }
              else
              {
                csProFIversion.Text = Int.NLSTranslate("nicht installiert");
              }
            }
          }
          else
          {

            Var.Statics.gsSqlString = $@"SELECT c_wert INTO :ctDBversionen.csProFIversion
FROM fibu_systemdatum
WHERE c_parameter=:gsSqlIntoVars";
            Var.Statics.ghSqlGlobal.Prepare(Var.Statics.gsSqlString);

            // gsSqlString briefly holds the schema prefix chosen by the database brand, for
            // example "dbo" with brand 8. The next statement concatenates it into the FROM clause.
            switch ((int)(Var.Statics.gnDatabaseBrand & 255))
            {
              case 8:
                Var.Statics.gsSqlString = "dbo";
                break;
              case 28:
                Var.Statics.gsSqlString = "kw";
                break;
            }
            Var.Statics.gsSqlString = $@"SELECT modul, version
INTO :ctDBversionen.csName, :ctDBversionen.csVersion
FROM " + Var.Statics.gsSqlString + ".versions" + $@"
WHERE id=" + Int.SqlConvertToInteger(":bPar_ModulID") + "";
            // Only prepared here. Each NewRow call for a nonzero ID executes it again.
            Var.Statics.ghSqlFind.Prepare(Var.Statics.gsSqlString);
          }
          return 0;
        } // using context
      } // NewRow
      #region Vom Designer generiert

      private void InitializeComponent()
      {
        this.csProFImodul = new Pelsaria.ProFI.Basis.clsColSpr();
        this.csProFIversion = new Pelsaria.ProFI.Basis.clsColSpr();
        this.csName = new Pelsaria.ProFI.Basis.clsColSpr();
        this.csVersion = new Pelsaria.ProFI.Basis.clsColSpr();
        this.SuspendLayout();
        // 
        // csProFImodul
        // 
        this.csProFImodul.Name = "csProFImodul";
        // 
        // csProFIversion
        // 
        this.csProFIversion.Name = "csProFIversion";
        // 
        // csName
        // 
        this.csName.Name = "csName";
        // 
        // csVersion
        // 
        this.csVersion.Name = "csVersion";
        // 
        // ctDBversionen
        // 
        this.Controls.Add(this.csProFImodul);
        this.Controls.Add(this.csProFIversion);
        this.Controls.Add(this.csName);
        this.Controls.Add(this.csVersion);
        this.Name = "ctDBversionen";
        this.ResumeLayout(false);
      }

      #endregion
      /// <summary>
      /// Holds the NewRow parameter so that it can be found by its bind name while the SQL runs.
      /// </summary>
      private class SqlLocals
      {
        public class NewRowLocals
        {
          public SalNumber bPar_ModulID = 0;
        }

      }
    } // Class ctDBversionenTableWindow

    public class ctAPDversionenTableWindow : clsGlobalChildTbl
    {
      private dlgVersionen _dlgVersionen;
      /// <summary>
      /// Same lazy lookup of the containing dialog as in the other table classes.
      /// </summary>
      private dlgVersionen dlgVersionen
      {
        get
        {
          if (_dlgVersionen == null)
          {
            _dlgVersionen = (dlgVersionen)this.FindForm();
          }
          return _dlgVersionen;
        }
      }

      public clsColSpr csAPD;
      public clsColSpr csVersion;

      public ctAPDversionenTableWindow()
      {
        InitializeComponent();
      }

      public static new ctAPDversionenTableWindow FromHandle(SalWindowHandle handle)
      {
        return (ctAPDversionenTableWindow)SalWindow.FromHandle(handle, typeof(ctAPDversionenTableWindow));
      }

      /// <summary>
      /// Inserts one read-only row. The version number goes through FormatWithDotsX with 3.
      /// </summary>
      public SalNumber NewRow(SalString sPar_APD, SalNumber nPar_Version)
      {
        using (SalContext context = new SalContext(this))
        {

          SetRowFlags(InsertRow(2147423632), 8, false);
          this.csAPD.Text = sPar_APD;
          this.csVersion.Text = Int.FormatWithDotsX(nPar_Version, 3);
        }
        return 0;
      }
      #region Vom Designer generiert

      private void InitializeComponent()
      {
        this.csAPD = new Pelsaria.ProFI.Basis.clsColSpr();
        this.csVersion = new Pelsaria.ProFI.Basis.clsColSpr();
        this.SuspendLayout();
        // 
        // csAPD
        // 
        this.csAPD.Name = "csAPD";
        // 
        // csVersion
        // 
        this.csVersion.Name = "csVersion";
        // 
        // ctAPDversionen
        // 
        this.Controls.Add(this.csAPD);
        this.Controls.Add(this.csVersion);
        this.Name = "ctAPDversionen";
        this.ResumeLayout(false);
      }
      #endregion
    }

    public class ctHistorischeVersionenTableWindow : clsGlobalChildTbl
    {
      private dlgVersionen _dlgVersionen;
      /// <summary>
      /// Cached lookup of the parent dialog; the cast requires that this table sits in a
      /// dlgVersionen.
      /// </summary>
      private dlgVersionen dlgVersionen
      {
        get
        {
          if (_dlgVersionen == null)
          {
            _dlgVersionen = (dlgVersionen)this.FindForm();
          }
          return _dlgVersionen;
        }
      }

      public clsColSpr cnModulID;
      public clsColSpr cnVersion;
      public clsColSpr cdtEinsatz;
      public clsColSpr csManipulator;

      public ctHistorischeVersionenTableWindow()
      {
        InitializeComponent();
      }

      public static new ctHistorischeVersionenTableWindow FromHandle(SalWindowHandle handle)
      {
        return (ctHistorischeVersionenTableWindow)SalWindow.FromHandle(handle, typeof(ctHistorischeVersionenTableWindow));
      }
      #region Vom Designer generiert

      private void InitializeComponent()
      {
        this.cnModulID = new Pelsaria.ProFI.Basis.clsColSpr();
        this.cnVersion = new Pelsaria.ProFI.Basis.clsColSpr();
        this.cdtEinsatz = new Pelsaria.ProFI.Basis.clsColSpr();
        this.csManipulator = new Pelsaria.ProFI.Basis.clsColSpr();
        this.SuspendLayout();
        // 
        // cnModulID
        // 
        this.cnModulID.Name = "cnModulID";
        // 
        // cnVersion
        // 
        this.cnVersion.Name = "cnVersion";
        // 
        // cdtEinsatz
        // 
        this.cdtEinsatz.Name = "cdtEinsatz";
        // 
        // csManipulator
        // 
        this.csManipulator.Name = "csManipulator";
        // 
        // ctHistorischeVersionen
        // 
        this.Controls.Add(this.cnModulID);
        this.Controls.Add(this.cnVersion);
        this.Controls.Add(this.cdtEinsatz);
        this.Controls.Add(this.csManipulator);
        this.Name = "ctHistorischeVersionen";
        this.ResumeLayout(false);
      }
      #endregion
    }
    public class ctDateiVersionenTableWindow : clsGlobalChildTbl
    {
      private dlgVersionen _dlgVersionen;
      /// <summary>
      /// Cached lookup of the parent dialog, as in the other table classes.
      /// </summary>
      private dlgVersionen dlgVersionen
      {
        get
        {
          if (_dlgVersionen == null)
          {
            _dlgVersionen = (dlgVersionen)this.FindForm();
          }
          return _dlgVersionen;
        }
      }

      public clsColSpr csDatei;
      public clsColSpr cdtDatum;
      public clsColSpr csVersion;

      public ctDateiVersionenTableWindow()
      {
        InitializeComponent();
      }

      public static new ctDateiVersionenTableWindow FromHandle(SalWindowHandle handle)
      {
        return (ctDateiVersionenTableWindow)SalWindow.FromHandle(handle, typeof(ctDateiVersionenTableWindow));
      }

      /// <summary>
      /// Adds two rows, "&lt;id&gt;_Install" and "&lt;id&gt;_User", with file dates from the WTS
      /// directory. Only the install row gets a version, read from the last tag at the end of its
      /// .WTS file.
      /// </summary>
      public SalNumber SucheDateien(SalString sPar_ModulID)
      {
        SalFileHandle hFP = SalFileHandle.Null;
        SalString sData = "";
        SalNumber nX = 0;

        using (SalContext context = new SalContext(this))
        {
          this.InsertRow(2147423632);
          this.csDatei.Text = sPar_ModulID + "_Install";
          // The version is read only if the file date was found and Vis.FileOpen returns 0 for the
          // .WTS file.
          if (GetFileDate(this.csDatei.Text) && (0 == Vis.FileOpen(ref hFP, "WTS\\" + this.csDatei.Text + ".WTS", 0)))
          {
            Sal.StrSetBufferLength(ref sData, 1001);
            // Seeks to 1000 bytes before the end and reads up to 1000 bytes. The buffer is sized
            // one larger first.
            nX = Vis.FileSeek(hFP, -1000, 2);
            nX = Vis.FileRead(hFP, ref sData, 1000);
            Vis.FileClose(hFP);
            // nX becomes the position just after the last "<". The Mid length is the position of
            // the last ">" minus nX, which gives the text between them, and it is trimmed back
            // into sData.
            nX = Vis.StrScanReverse(sData, -1, "<") + 1;
            nX = sData.Mid(nX, Vis.StrScanReverse(sData, -1, ">") - nX).Trim(ref sData);
            SalString sVersion = this.csVersion.Text;
            // Drops the first five characters of the tag text. For example, "abcde1.2" becomes
            // "1.2" in csVersion.
            nX = sData.Replace(0, 5, "", ref sVersion);
            this.csVersion.Text = sVersion;
          }
          this.SetRowFlags(InsertRow(2147423632), 8, false);
          this.csDatei.Text = sPar_ModulID + "_User";
          GetFileDate(this.csDatei.Text);
        }
        return 0;
      }

      /// <summary>
      /// Writes the modification date of WTS\&lt;name&gt;.wts into cdtDatum of the current row. It
      /// returns whether the date could be read, and SucheDateien uses that result to decide
      /// whether to open the file.
      /// </summary>
      public SalNumber GetFileDate(SalString sPar_File)
      {

        using (SalContext context = new SalContext(this))
        {
          SalDateTime _DateTimeLocal = this.cdtDatum.DateTime;
          // The column value is copied to a local for the ref argument and written back to the
          // column afterwards.
          SalBoolean bFound = Sal.FileGetDateTime("WTS\\" + sPar_File + ".wts", ref _DateTimeLocal);
          this.cdtDatum.DateTime = _DateTimeLocal;
          return bFound;
        }
      }
      #region Vom Designer generiert

      private void InitializeComponent()
      {
        this.csDatei = new Pelsaria.ProFI.Basis.clsColSpr();
        this.cdtDatum = new Pelsaria.ProFI.Basis.clsColSpr();
        this.csVersion = new Pelsaria.ProFI.Basis.clsColSpr();
        this.SuspendLayout();
        // 
        // csDatei
        // 
        this.csDatei.Name = "csDatei";
        // 
        // cdtDatum
        // 
        this.cdtDatum.Name = "cdtDatum";
        // 
        // csVersion
        // 
        this.csVersion.Name = "csVersion";
        // 
        // ctDateiVersionen
        // 
        this.Controls.Add(this.csDatei);
        this.Controls.Add(this.cdtDatum);
        this.Controls.Add(this.csVersion);
        this.Name = "ctDateiVersionen";
        this.ResumeLayout(false);
      }

      #endregion
    }
  }




}
