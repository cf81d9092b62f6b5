/*
 * Compares, for one fiscal year and a chosen range of periods, the balances of profit-and-loss
 * accounts from financial accounting with the amounts of primary cost types from cost accounting,
 * with one table row per account or cost type number. The year and period combos fill themselves
 * when created, and F5 (pbOk) posts PM_Populate to the table. That handler reads both number lists
 * in ascending order and merges them: an account and a cost type with the same number share a row,
 * and an unmatched one gets a red "<nicht vorhanden>" partner. Per-period amounts come from two
 * statements prepared once per fill on hSqlKonto and hSqlKoArt, which are connected on UMSG_Create
 * and disconnected on UMSG_Destroy, and the table's GetPeriodensaldo sums them over the range. A
 * totals row is built afterwards; cbHide can then hide rows with equal amounts, and the table can
 * be copied to the clipboard or passed on to the Excel button.
 */
using System;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Vis;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;

namespace Pelsaria.ProFI.Fibuabgl
{
  /// <summary>
  /// Abstimmung GuV-Konten/Kostenarten
  /// </summary>
  public partial class dlgAbstimmungGuV : clsGlobalDialog
  {
    #region "Fields"
    /// <summary>
    /// Statement for the 13 period balances of one account, bound to :nKonto; the populate handler
    /// prepares it once per fill and executes it once per account.
    /// </summary>
    public SalSqlHandle hSqlKonto = SalSqlHandle.Null;
    /// <summary>
    /// Statement for the per-period cost-accounting sums of one cost type, bound to :nKoArt; the
    /// populate handler prepares it once per fill and executes it once per cost type shown.
    /// </summary>
    public SalSqlHandle hSqlKoArt = SalSqlHandle.Null;
    /// <summary>
    /// Scratch counter shared by several handlers: the relative period number while the period
    /// combos are filled, and the bis index that matches the von selection in the click handlers.
    /// No handler relies on a value left behind by another.
    /// </summary>
    public SalNumber nHilfe = 0;
    public SalNumber bCopy = 0;
    #endregion

    public dlgAbstimmungGuV()
    {
      // Registers the instance before the controls are built; Dispose clears this slot only if it
      // still points at this instance, so a newer dialog's registration survives.
      App.Statics.dlgAbstimmungGuV = this;
      InitializeComponent();
    }

    #region "Main"
    /// <summary>
    /// Builds a fresh dialog for each call and shows it modally over owner, returning the dialog's
    /// result.
    /// </summary>
    public static SalNumber ModalDialog(Control owner)
    {
      return ((SalForm)new dlgAbstimmungGuV()).ShowDialog(owner);
    }

    [System.Diagnostics.DebuggerStepThrough]
    new public static dlgAbstimmungGuV FromHandle(SalWindowHandle handle)
    {
      return (dlgAbstimmungGuV)SalWindow.FromHandle(handle, typeof(dlgAbstimmungGuV));
    }
    #endregion

    #region "Code"
    /// <summary>
    /// Fills the fiscal-year combo with one entry per year, from the later of cost-accounting start
    /// and firm start (archive years excluded) up to the year of the current fiscal-year beginning,
    /// and preselects the year of the firm's current period.
    /// </summary>
    public SalNumber InitGJ()
    {
      SalNumber lnGeJahr = 0;
      SalNumber lnBeginn = 0;

      using (new SalContext(this))
      {
        // Works on the current item; its only caller is cmbJahr's create handler, so this clears
        // the year list.
        Sys.hWndItem.ClearList();
        lnGeJahr = Basis.Int.DateTimeMax(Basis.Var.Statics.gdtKore_Start, Basis.Prop.FirmaStartOhneArchivjahre).Year();
        lnBeginn = Basis.Var.Statics.gdtGeschäftsjahresbeginn.Year();
        // Example: a first year of Y and a beginning year of Y+2 give three entries, Y to Y+2; if
        // the first year lies after the beginning year the list stays empty.
        while (lnGeJahr <= lnBeginn)
        {
          Sys.hWndItem.AddListItem(General.Int.FiPeriode_GeJahr(lnGeJahr));
          lnGeJahr += 1;
        }
        // The populate handler later reads the year back from the first four characters of this
        // text.
        this.cmbJahr.Text = General.Int.FiPeriode_GeJahr(Basis.Int.GlobalErmJahr(Basis.Var.Statics.gdtFirmaAktuellePeriodeVon));
      }
      return 0;
    }
    #endregion

    #region Event handlers
    private void dlgAbstimmungGuV_WindowActions(object sender, WindowActionsEventArgs e)
    {
      switch (e.ActionType)
      {
        case Const.UMSG_Create:
          this.dlgAbstimmungGuV_OnUMSG_Create(sender, e);
          break;
        case Const.UMSG_Destroy:
          this.dlgAbstimmungGuV_OnUMSG_Destroy(sender, e);
          break;
      }//end_switch
    }

    private void dlgAbstimmungGuV_OnUMSG_Create(Object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      this.CenterWindow();
      // The hint text is rebuilt on every create; the period-13 note below is added only when both
      // flags hold, the same condition under which the bis list shows period 13 merged into the
      // last month.
      this.dfsAktion.Text = Basis.Int.NLSTranslate("Es werden die Salden aller vorhanden GuV-Konten sowie aller vorhandenen Primärkostenarten innerhalb eines Geschäftsjahres gegenübergestellt.");
      if (Basis.Var.Statics.gbFirmaPeriodenBestimmt && General.Var.Statics.gbKore_Periode13)
      {
        this.dfsAktion.Text = ((SalString)(this.dfsAktion.Text + "\r\n")) + Basis.Int.NLSTranslate("!!! Hinweis: Der letzte Geschäftsjahresmonat und die 13. Periode lassen sich nicht getrennt voneinander abstimmen, da in der Kostenrechnung die 13. Periode mit in den letzten Geschäftsjahresmonat einfließt.");
      }//end_if
      // Both handles must be connected here because the populate handler prepares its per-row
      // statements on them without connecting.
      Basis.Int.SqlConnectAndPreserve(ref this.hSqlKonto, Basis.Var.Statics.gnDatabaseBrand == 8);
      Basis.Int.SqlConnectAndPreserve(ref this.hSqlKoArt, Basis.Var.Statics.gnDatabaseBrand == 8);
    }

    private void dlgAbstimmungGuV_OnUMSG_Destroy(Object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      // Each handle is disconnected only if it holds a connection, so a connect that failed at
      // create is not followed by a disconnect.
      if (this.hSqlKonto)
        this.hSqlKonto.Disconnect();

      if (this.hSqlKoArt)
        this.hSqlKoArt.Disconnect();
    }

    private void cmbJahr_WindowActions(object sender, WindowActionsEventArgs e)
    {
      switch (e.ActionType)
      {
        case Sys.SAM_Create:
          this.cmbJahr_OnSAM_Create(sender, e);
          break;
      }//end_switch
    }

    private void cmbJahr_OnSAM_Create(Object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      // The year list is built when the combo is created, before the user can press F5.
      this.InitGJ();
    }

    private void cmbPeriodeVon_WindowActions(object sender, WindowActionsEventArgs e)
    {
      switch (e.ActionType)
      {
        case Sys.SAM_Create:
          this.cmbPeriodeVon_OnSAM_Create(sender, e);
          break;
        case Sys.SAM_Click:
          this.cmbPeriodeVon_OnSAM_Click(sender, e);
          break;
      }//end_switch
    }

    private void cmbPeriodeVon_OnSAM_Create(Object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      // The whole-year entry takes index 0, so list index n stands for relative period n; the
      // populate and click handlers depend on this offset.
      this.cmbPeriodeVon.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_PeriodeGeschäftsjahr_Str));
      this.nHilfe = 1;
      do
      {
        // The relative period is turned into an absolute one to pick the label, so the months
        // appear in fiscal-year order; e.g. if relative period 1 maps to absolute period 7, the
        // first month entry is the period-7 label.
        switch ((int)General.Int.FiPeriode_GetAbs(nHilfe))
        {
          case 1:
            this.cmbPeriodeVon.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode1_Str));
            break;
          case 2:
            this.cmbPeriodeVon.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode2_Str));
            break;
          case 3:
            this.cmbPeriodeVon.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode3_Str));
            break;
          case 4:
            this.cmbPeriodeVon.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode4_Str));
            break;
          case 5:
            this.cmbPeriodeVon.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode5_Str));
            break;
          case 6:
            this.cmbPeriodeVon.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode6_Str));
            break;
          case 7:
            this.cmbPeriodeVon.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode7_Str));
            break;
          case 8:
            this.cmbPeriodeVon.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode8_Str));
            break;
          case 9:
            this.cmbPeriodeVon.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode9_Str));
            break;
          case 10:
            this.cmbPeriodeVon.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode10_Str));
            break;
          case 11:
            this.cmbPeriodeVon.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode11_Str));
            break;
          case 12:
            this.cmbPeriodeVon.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode12_Str));
            break;
          // Any absolute period outside 1 to 12 discards the months already added and leaves only
          // the whole-year entry; this path returns before index 0 is selected below.
          default:
            this.cmbPeriodeVon.ClearList();
            this.cmbPeriodeVon.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_PeriodeGeschäftsjahr_Str));
            e.Return = 0;
            return;
        }//end_switch
        nHilfe += 1;
      }
      while (!(nHilfe > 12));
      // Starting on the whole-year entry matches the bis combo, which disables itself on create.
      this.cmbPeriodeVon.SetListSelectedIndex(0);
      return;
    }

    private void cmbPeriodeVon_OnSAM_Click(Object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      if (this.cmbPeriodeVon.Text == Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_PeriodeGeschäftsjahr_Str))
      {
        // A whole-year choice needs no end period, so bis is cleared and disabled; the clipboard
        // title also omits the range while bis is disabled.
        this.cmbPeriodeBis.SetListSelectedIndex((-1));
        this.cmbPeriodeBis.SendMessage(Const.PM_Disable, 0, 0);
      }
      else
      {
        this.cmbPeriodeBis.SendMessage(Const.PM_Enable, 0, 0);
        // The bis list has no whole-year entry, so von index minus one is the bis index of the
        // same month; e.g. von index 4 gives bis index 3.
        nHilfe = this.cmbPeriodeVon.GetListSelectedIndex() - 1;
        // This also catches bis index -1 (no selection), so bis is never left before von.
        if (this.cmbPeriodeBis.GetListSelectedIndex() < nHilfe)
        {
          this.cmbPeriodeBis.SetListSelectedIndex(nHilfe);
        }//end_if
      }//end_if
      return;
    }

    private void cmbPeriodeBis_WindowActions(object sender, WindowActionsEventArgs e)
    {
      switch (e.ActionType)
      {
        case Sys.SAM_Create:
          this.cmbPeriodeBis_OnSAM_Create(sender, e);
          break;
        case Sys.SAM_Click:
          this.cmbPeriodeBis_OnSAM_Click(sender, e);
          break;
      }//end_switch
    }

    private void cmbPeriodeBis_OnSAM_Create(Object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      // Unlike the von list there is no whole-year entry here, so index 0 is relative period 1 and
      // index 11 is relative period 12.
      nHilfe = 1;
      do
      {
        switch ((int)General.Int.FiPeriode_GetAbs(nHilfe))
        {
          case 1:
            this.cmbPeriodeBis.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode1_Str));
            break;
          case 2:
            this.cmbPeriodeBis.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode2_Str));
            break;
          case 3:
            this.cmbPeriodeBis.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode3_Str));
            break;
          case 4:
            this.cmbPeriodeBis.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode4_Str));
            break;
          case 5:
            this.cmbPeriodeBis.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode5_Str));
            break;
          case 6:
            this.cmbPeriodeBis.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode6_Str));
            break;
          case 7:
            this.cmbPeriodeBis.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode7_Str));
            break;
          case 8:
            this.cmbPeriodeBis.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode8_Str));
            break;
          case 9:
            this.cmbPeriodeBis.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode9_Str));
            break;
          case 10:
            this.cmbPeriodeBis.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode10_Str));
            break;
          case 11:
            this.cmbPeriodeBis.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode11_Str));
            break;
          case 12:
            this.cmbPeriodeBis.AddListItem(Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode12_Str));
            break;
          // Period 13 gets no entry of its own; its label is appended to the item at index 11, the
          // last month, because the populate handler extends a range ending there to period 13.
          case 13:
            if (Basis.Var.Statics.gbFirmaPeriodenBestimmt && General.Var.Statics.gbKore_Periode13)
            {
              Vis.ListSetText(this.cmbPeriodeBis, 11, Vis.ListGetText(this.cmbPeriodeBis, 11) + " (+ " + Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_Periode13_Str) + ")");
            }//end_if
            break;
        }//end_switch
        nHilfe += 1;
      }
      while (!(nHilfe > 13));
      // Disabled at start because von starts on the whole-year entry; the von click handler
      // enables it again.
      this.cmbPeriodeBis.SendMessage(Const.PM_Disable, 0, 0);

      return;
    }

    private void cmbPeriodeBis_OnSAM_Click(Object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      // Same index shift as in the von click handler; a bis choice before von is refused with a
      // beep and reset to von's month.
      nHilfe = this.cmbPeriodeVon.GetListSelectedIndex() - 1;
      if (this.cmbPeriodeBis.GetListSelectedIndex() < nHilfe)
      {
        Sal.MessageBeep(0);
        this.cmbPeriodeBis.SetListSelectedIndex(nHilfe);
      }//end_if
      return;
    }

    private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
    {
      switch (e.ActionType)
      {
        case Sys.SAM_Click:
          this.pbOk_OnSAM_Click(sender, e);
          break;
      }//end_switch
    }

    private void pbOk_OnSAM_Click(Object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      // F5 and the button both end here; all the work happens in the table's PM_Populate handler.
      this.ctPeriodensalden.SendMessage(Const.PM_Populate, 0, 0);
    }

    private void ctPeriodensalden_WindowActions(object sender, WindowActionsEventArgs e)
    {
      switch (e.ActionType)
      {
        case Const.PM_Populate:
          this.ctPeriodensalden_OnPM_Populate(sender, e);
          break;
        // Message 16709 is sent by the populate handler to append one row, 16710 by cbHide with
        // its checked state in wParam.
        case 16709:
          this.ctPeriodensalden_OnPM_Edit(sender, e);
          break;
        case 16710:
          this.ctPeriodensalden_OnPM_Upd(sender, e);
          break;
      }//end_switch
    }

    private void ctPeriodensalden_OnPM_Populate(Object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      // Defines a split area of zero rows, dropping the totals row that SummenzeileAnlegen added
      // on a previous fill; if that fails, the fill is abandoned.
      if (!this.ctPeriodensalden.DefineSplitWindow(0, false))
      {
        e.Return = 0;
        return;
      }//end_if

      Sal.WaitCursor(true);

      // The table is emptied and the row count reset, because the append handler uses dfnRowCount
      // as the row number of each new row.
      this.ctPeriodensalden.ResetTable();

      // Unchecking cbHide makes the fresh fill start with all rows counted and none hidden.
      this.cbHide.Checked = false;
      this.dfnRowCount.Number = 0;
      // Notify the children table windows
      this.ctPeriodensalden.nJahr = ((SalString)this.cmbJahr.Text).Left(4).ToNumber();
      this.ctPeriodensalden.SendMessageToChildren(Const.PM_Waehrung
          , this.ctPeriodensalden.nJahr < Basis.Int.GlobalErmJahr(Basis.Var.Statics.gdtFirmaInEuro), 0);

      if (this.cmbPeriodeVon.Text == Basis.Int.NLSTranslate(Basis.Var.Statics.BUCH_PeriodeGeschäftsjahr_Str))
      {
        // A whole-year choice covers relative periods 1 to 13 when the firm's periods are
        // determined, otherwise 1 to 12.
        this.ctPeriodensalden.nPeriodeVon = 1;
        if (Basis.Var.Statics.gbFirmaPeriodenBestimmt)
          this.ctPeriodensalden.nPeriodeBis = 13;
        else
          this.ctPeriodensalden.nPeriodeBis = 12;
      }
      else
      {
        // With the whole-year entry at index 0, the von index is already the relative period
        // number.
        this.ctPeriodensalden.nPeriodeVon = this.cmbPeriodeVon.GetListSelectedIndex();
        // The bis index is one lower than its period, so one is added; a range ending at period 12
        // is widened to 13, e.g. bis index 11 gives 12 and then 13, so period 13 is always summed
        // with the last month.
        this.ctPeriodensalden.nPeriodeBis = this.cmbPeriodeBis.GetListSelectedIndex() + 1;
        if (this.ctPeriodensalden.nPeriodeBis == 12)
          this.ctPeriodensalden.nPeriodeBis = 13;
      }//end_if

      // Reads the firm's accounts of kind KO in class 4, ascending by number; the ordering is what
      // the merge below relies on.
      Basis.Var.Statics.gsSqlString = "SELECT i_konto, c_name\r\n"
                         + "FROM fibu_konto"
                         + Basis.Int.SqlTableHint()
                         + "\r\n"
                         + "WHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n"
                         + "AND c_kontoart = '" + "KO" + "'\r\n"
                         + "AND si_klasse = " + ((int)4).ToString() + "\r\n"
                         + "INTO :nKonto, :sKonto\r\n"
                         + "ORDER BY i_konto";

      WhenSqlErrorHandler onError = (SalSqlHandle hSql) =>
      {
        return Basis.Int.SqlCheckError(Basis.Var.Statics.ghSqlGlobal, SalWindowHandle.Null, "", 0);
      };

      // This query runs on the global handle, and its fetches drive the outer merge loop.
      if (!Basis.Var.Statics.ghSqlGlobal.PrepareAndExecute(Basis.Var.Statics.gsSqlString, onError))
      {
        e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die GuV-Konten können nicht geholt werden."));
        return;
      }//end_if

      // ACHTUNG!!! Keine doppelte / falsch negative Buchung bei Euro-Umstellung => KLAUSEL gsAnbu_InEuro ---- Firma allg. in Euro umstellungsabhängig (Zeitstufen)
      if (Basis.Int.GlobalFirmaIsEWSTeilnehmer() && this.ctPeriodensalden.nJahr >= Basis.Int.GlobalErmJahr(Basis.Var.Statics.gdtFirmaInEuro))
      {
        // For a euro-participating firm from the euro year on, the euro columns are summed;
        // otherwise the standard amount columns. Each sum is debit minus credit for one of the 13
        // periods.
        Basis.Var.Statics.gsSqlString = "SELECT SUM(eur_soll_1 - eur_haben_1), SUM(eur_soll_2 - eur_haben_2), SUM(eur_soll_3 - eur_haben_3),\r\n"
                           + "\tSUM(eur_soll_4 - eur_haben_4), SUM(eur_soll_5 - eur_haben_5), SUM(eur_soll_6 - eur_haben_6),\r\n"
                           + "\tSUM(eur_soll_7 - eur_haben_7), SUM(eur_soll_8 - eur_haben_8), SUM(eur_soll_9 - eur_haben_9),\r\n"
                           + "\tSUM(eur_soll_10 - eur_haben_10), SUM(eur_soll_11 - eur_haben_11), SUM(eur_soll_12 - eur_haben_12),\r\n"
                           + "\tSUM(eur_soll_13 - eur_haben_13)";
      }
      else
      {
        Basis.Var.Statics.gsSqlString = "SELECT SUM(dec_soll_1 - dec_haben_1), SUM(dec_soll_2 - dec_haben_2), SUM(dec_soll_3 - dec_haben_3),\r\n"
                           + "\tSUM(dec_soll_4 - dec_haben_4), SUM(dec_soll_5 - dec_haben_5), SUM(dec_soll_6 - dec_haben_6),\r\n"
                           + "\tSUM(dec_soll_7 - dec_haben_7), SUM(dec_soll_8 - dec_haben_8), SUM(dec_soll_9 - dec_haben_9),\r\n"
                           + "\tSUM(dec_soll_10 - dec_haben_10), SUM(dec_soll_11 - dec_haben_11), SUM(dec_soll_12 - dec_haben_12),\r\n"
                           + "\tSUM(dec_soll_13 - dec_haben_13)";
      }//end_if

      // The account number is bound as :nKonto and the 13 results go straight into naKtoBetrag, so
      // one execute and fetch fills a whole row of period values.
      Basis.Var.Statics.gsSqlString = Basis.Var.Statics.gsSqlString + "\r\n"
                         + "FROM fibu_periodensaldo\r\n"
                         + "WHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID
                         + Basis.Var.Statics.gListBuchungskreisAll.SqlFormatListFührend("")
                         + "\r\n"
                         + "AND si_jahr = " + this.ctPeriodensalden.nJahr.ToString(0) + "\r\n"
                         + "AND i_konto = " + Basis.Int.SqlConvertToInteger(":nKonto") + "\r\n"
                         + "INTO :naKtoBetrag[1], :naKtoBetrag[2], :naKtoBetrag[3],\r\n"
                         + "\t:naKtoBetrag[4], :naKtoBetrag[5], :naKtoBetrag[6],\r\n"
                         + "\t:naKtoBetrag[7], :naKtoBetrag[8], :naKtoBetrag[9],\r\n"
                         + "\t:naKtoBetrag[10], :naKtoBetrag[11], :naKtoBetrag[12],\r\n"
                         + "\t:naKtoBetrag[13]";

      WhenSqlErrorHandler onError1 = (SalSqlHandle hSql) =>
      {
        return Basis.Int.SqlCheckError(this.hSqlKonto, SalWindowHandle.Null, "", 0);
      };

      // Only prepared here; it is executed once per account inside the merge loop.
      if (!this.hSqlKonto.Prepare(Basis.Var.Statics.gsSqlString, onError1))
      {
        e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die Periodensalden der GuV-Konten können nicht geholt werden."));
        return;
      }//end_if

      // Reads the primary cost types (si_art 0) of the firm, ascending by number, on the find
      // handle; this cursor is advanced inside the merge.
      Basis.Var.Statics.gsSqlString = "SELECT i_koart_refid, c_name\r\n"
                         + "FROM kr_kostenart\r\n"
                         + "WHERE i_firmid = " + Basis.Var.Statics.gsFirmRefID + "\r\n"
                         + "AND si_art = " + ((int)0).ToString() + "\r\n"
                         + "INTO :nKoArt, :sKoArt\r\n"
                         + "ORDER BY i_koart_refid";

      WhenSqlErrorHandler onError2 = (SalSqlHandle hSql) =>
      {
        return Basis.Int.SqlCheckError(Basis.Var.Statics.ghSqlFind, SalWindowHandle.Null, "", 0);
      };

      if (!Basis.Var.Statics.ghSqlFind.PrepareAndExecute(Basis.Var.Statics.gsSqlString, onError2))
      {
        e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die Primär-Kostenarten können nicht geholt werden."));
        return;
      }//end_if

      // Sums cost-accounting postings of movement type 1 per period for one cost type and year;
      // each result row yields a period number in nX and its sum in nKoreBetrag.
      Basis.Var.Statics.gsSqlString = "SELECT si_periode, SUM(dec_betrag)\r\n"
                         + "FROM kr_beleg\r\n"
                         + "WHERE i_firmid = " + Basis.Var.Statics.gsFirmRefID + "\r\n"
                         + "AND si_bewegart = " + ((int)1).ToString() + "\r\n"
                         + "AND si_jahr = " + this.ctPeriodensalden.nJahr.ToString(0) + "\r\n"
                         + "AND i_koartid = " + Basis.Int.SqlConvertToInteger(":nKoArt") + "\r\n"
                         + "GROUP BY si_periode\r\n"
                         + "ORDER BY si_periode\r\n"
                         + "INTO :nX, :nKoreBetrag";

      WhenSqlErrorHandler onError3 = (SalSqlHandle hSql) =>
      {
        return Basis.Int.SqlCheckError(this.hSqlKoArt, SalWindowHandle.Null, "", 0);
      };

      if (!this.hSqlKoArt.Prepare(Basis.Var.Statics.gsSqlString, onError3))
      {
        e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die Periodenwerte der Kostenarten können nicht ermittelt werden."));
        return;
      }//end_if

      // No cost type has been read yet when the merge starts.
      this.ctPeriodensalden.nKoArt = SalNumber.Null;
      bool bKoArtOffen = false;  // a cost type fetched beyond the last account and not yet shown
      // Merges two ascending lists. Example: accounts 4000 and 4100, cost types 4000, 4050 and
      // 4200 give rows 4000/4000, a missing account for 4050, 4100 with a missing cost type, and
      // finally a missing account for 4200 from the trailing loop.
      while ((bool)Basis.Var.Statics.ghSqlGlobal.FetchNext(ref Basis.Var.Statics.gnSqlFetch, onError3))
      {
        #region "Konto komplett ist nicht als Kostenart vorhanden"
        // Emits every cost type numbered below the current account as a row without an account.
        while ((this.ctPeriodensalden.nKoArt < this.ctPeriodensalden.nKonto))
        {
          // A cost type kept pending from the previous account is used without fetching; when the
          // cursor is exhausted the loop ends and nKoArt keeps its last, lower value, so later
          // accounts find no match.
          if (!bKoArtOffen && !(bool)Basis.Var.Statics.ghSqlFind.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
            break;
          bKoArtOffen = false;

          // Checked again after the fetch, since the new cost type may equal or exceed the account
          // number and then belongs to the account row.
          if (this.ctPeriodensalden.nKoArt < this.ctPeriodensalden.nKonto)
          {
            // Appends a row and makes it the context row, so the column assignments that follow
            // fill that row.
            this.ctPeriodensalden.SendMessage(16709, 0, 0);
            this.ctPeriodensalden.cnKonto.Number = 0;
            this.ctPeriodensalden.cnKonto.SetCellTextColor(255, true);
            this.ctPeriodensalden.csKonto.Text = Basis.Int.NLSTranslate("<nicht vorhanden>");
            this.ctPeriodensalden.csKonto.SetCellTextColor(255, true);

            // KoArt-Werte holen
            this.ctPeriodensalden.cnKoArt.Number = this.ctPeriodensalden.nKoArt;
            this.ctPeriodensalden.csKoArt.Text = this.ctPeriodensalden.sKoArt;
            // Resetting all 13 slots to null keeps sums from the previous cost type out of this
            // one; periods without postings stay null and GetPeriodensaldo skips them.
            this.ctPeriodensalden.InitBetrag(this.ctPeriodensalden.naKoreBetrag);
            if (!this.hSqlKoArt.Execute())
            {
              e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die Periodenwerte der Kostenarten können nicht ermittelt werden."));
              return;
            }//end_if
            while ((bool)this.hSqlKoArt.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
            {
              // The period number from si_periode is used directly as the index into the 1-to-13
              // array.
              this.ctPeriodensalden.naKoreBetrag[this.ctPeriodensalden.nX] = this.ctPeriodensalden.nKoreBetrag;
            }

            // KoArt-Salden in die Zelle
            this.ctPeriodensalden.cnKoArtBetrag.Number = this.ctPeriodensalden.GetPeriodensaldo(this.ctPeriodensalden.naKoreBetrag, this.ctPeriodensalden.nPeriodeVon, this.ctPeriodensalden.nPeriodeBis);

            // With no account, the difference is account (nothing) minus cost type, hence the
            // negated amount.
            this.ctPeriodensalden.cbGleich.Number = 0;
            if ((bool)this.ctPeriodensalden.cnKoArtBetrag.Number)
            {
              this.ctPeriodensalden.cnDiff.Number = -(this.ctPeriodensalden.cnKoArtBetrag.Number);
              this.ctPeriodensalden.cnDiff.SetCellTextColor(255, true);
            }
            else
            {
              this.ctPeriodensalden.cnDiff.Number = 0;
            }//end_if
          }//end_if
        }//end_inner_Fetchschleife

        #endregion "Konto komplett ist nicht als Kostenart vorhanden"
        // A cost type read beyond the current account is kept pending so that it can be matched
        // against, or shown before, later accounts or the trailing loop.
        bKoArtOffen = this.ctPeriodensalden.nKoArt > this.ctPeriodensalden.nKonto;
        // Salden Konto holen
        this.ctPeriodensalden.SendMessage(16709, 0, 0);
        this.ctPeriodensalden.cnKonto.Number = this.ctPeriodensalden.nKonto;
        this.ctPeriodensalden.csKonto.Text = this.ctPeriodensalden.sKonto;
        // Null slots keep amounts of the previous account out of this row.
        this.ctPeriodensalden.InitBetrag(this.ctPeriodensalden.naKtoBetrag);
        if (!this.hSqlKonto.Execute())
        {
          e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die Periodenwerte der GuV-Konten können nicht ermittelt werden."));
          return;
        }//end_if

        // The query aggregates without GROUP BY, so a single fetch returns all 13 values.
        Basis.Var.Statics.gnSqlFetch = this.hSqlKonto.FetchNext();
        this.ctPeriodensalden.cnKontoBetrag.Number = this.ctPeriodensalden.GetPeriodensaldo(this.ctPeriodensalden.naKtoBetrag, this.ctPeriodensalden.nPeriodeVon, this.ctPeriodensalden.nPeriodeBis);

        // Salden Kostenart holen, falls vorhanden
        if (this.ctPeriodensalden.nKoArt == this.ctPeriodensalden.nKonto)
        {
          // Only when the numbers match does the cost type share this row; it is then consumed and
          // not kept pending.
          this.ctPeriodensalden.cnKoArt.Number = this.ctPeriodensalden.nKoArt;
          this.ctPeriodensalden.csKoArt.Text = this.ctPeriodensalden.sKoArt;
          this.ctPeriodensalden.InitBetrag(this.ctPeriodensalden.naKoreBetrag);
          if (!this.hSqlKoArt.Execute())
          {
            e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die Periodenwerte der Kostenarten können nicht ermittelt werden."));
            return;
          }//end_if
          while ((bool)this.hSqlKoArt.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
          {
            this.ctPeriodensalden.naKoreBetrag[this.ctPeriodensalden.nX] = this.ctPeriodensalden.nKoreBetrag;
          }

          this.ctPeriodensalden.cnKoArtBetrag.Number = this.ctPeriodensalden.GetPeriodensaldo(this.ctPeriodensalden.naKoreBetrag, this.ctPeriodensalden.nPeriodeVon, this.ctPeriodensalden.nPeriodeBis);

          // The check column holds 1 exactly when both range sums are equal; cbHide and the totals
          // row rely on it.
          this.ctPeriodensalden.cbGleich.Number = (this.ctPeriodensalden.cnKontoBetrag.Number == this.ctPeriodensalden.cnKoArtBetrag.Number);
        }
        else
        {
          // No cost type has this number, so the cost-type side is marked red as missing and the
          // row never counts as equal.
          this.ctPeriodensalden.cnKoArt.Number = 0;
          this.ctPeriodensalden.cnKoArt.SetCellTextColor(255, true);
          this.ctPeriodensalden.csKoArt.Text = Basis.Int.NLSTranslate("<nicht vorhanden>");
          this.ctPeriodensalden.csKoArt.SetCellTextColor(255, true);
          this.ctPeriodensalden.cbGleich.Number = 0;
        }//end_if
        // Difference is account sum minus cost-type sum; any non-zero result is shown in red.
        this.ctPeriodensalden.cnDiff.Number = this.ctPeriodensalden.cnKontoBetrag.Number - this.ctPeriodensalden.cnKoArtBetrag.Number;
        if ((bool)this.ctPeriodensalden.cnDiff.Number)
        {
          this.ctPeriodensalden.cnDiff.SetCellTextColor(255, true);
        }//end_if
      }//end_outer_Fetchschleife

      #region "aber Kostenart ist vorhanden"
      // Takes the pending cost type first and then any not yet fetched, since all of them lie
      // above the last account.
      while (bKoArtOffen || (bool)Basis.Var.Statics.ghSqlFind.FetchNext(ref Basis.Var.Statics.gnSqlFetch, onError3))
      {
        bKoArtOffen = false;
        this.ctPeriodensalden.SendMessage(16709, 0, 0);
        this.ctPeriodensalden.cnKonto.Number = 0;
        this.ctPeriodensalden.cnKonto.SetCellTextColor(255, true);
        this.ctPeriodensalden.csKonto.Text = Basis.Int.NLSTranslate("<nicht vorhanden>");
        this.ctPeriodensalden.csKonto.SetCellTextColor(255, true);

        // KoArt-Werte holen
        this.ctPeriodensalden.cnKoArt.Number = this.ctPeriodensalden.nKoArt;
        this.ctPeriodensalden.csKoArt.Text = this.ctPeriodensalden.sKoArt;
        this.ctPeriodensalden.InitBetrag(this.ctPeriodensalden.naKoreBetrag);
        if (!this.hSqlKoArt.Execute())
        {
          e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die Periodenwerte der Kostenarten können nicht ermittelt werden."));
          return;
        }//end_if
        while ((bool)this.hSqlKoArt.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
        {
          this.ctPeriodensalden.naKoreBetrag[this.ctPeriodensalden.nX] = this.ctPeriodensalden.nKoreBetrag;
        }

        // KoArt-Salden in die Zelle
        this.ctPeriodensalden.cnKoArtBetrag.Number = this.ctPeriodensalden.GetPeriodensaldo(this.ctPeriodensalden.naKoreBetrag, this.ctPeriodensalden.nPeriodeVon, this.ctPeriodensalden.nPeriodeBis);

        this.ctPeriodensalden.cbGleich.Number = 0;
        if ((bool)this.ctPeriodensalden.cnKoArtBetrag.Number)
        {
          this.ctPeriodensalden.cnDiff.Number = -(this.ctPeriodensalden.cnKoArtBetrag.Number);
          this.ctPeriodensalden.cnDiff.SetCellTextColor(255, true);
        }
        else
        {
          this.ctPeriodensalden.cnDiff.Number = 0;
        }//end_if
      }//end_while
      #endregion "aber Kostenart ist vorhanden"

      // Adds or refreshes the split totals row over all columns, after the last data row exists.
      this.ctPeriodensalden.SummenzeileAnlegen();
      // cbHide stays disabled from create until a fill has run.
      Sal.EnableWindow(this.cbHide);
      Sal.WaitCursor(false);
      return;
    }

    private void ctPeriodensalden_OnPM_Edit(Object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      // The inserted row becomes the context row used by the following assignments in the populate
      // handler.
      this.ctPeriodensalden.InsertRow(2147423632);
      // Before the increment, dfnRowCount equals the new row's number, which holds because rows
      // are appended one by one after ResetTable.
      this.ctPeriodensalden.SetRowFlags(this.dfnRowCount.Number, 8, false);
      this.dfnRowCount.Number = this.dfnRowCount.Number + 1;
    }

    private void ctPeriodensalden_OnPM_Upd(Object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      Sal.WaitCursor(true);
      this.dfnRowCount.Number = 0;
      // Starting at -1 lets FindNextRow return the first row.
      this.ctPeriodensalden.nX = (-1);
      while (this.ctPeriodensalden.FindNextRow(ref this.ctPeriodensalden.nX, 0, 0))
      {
        this.ctPeriodensalden.SetContextRow(this.ctPeriodensalden.nX);
        // Only rows whose amounts agree can be hidden; rows with a difference are always counted.
        if (this.ctPeriodensalden.cbGleich.Number == 1)
        {
          // Flag 8192 is the one SummenzeileAnlegen leaves out of its sums while cbHide is
          // checked, so hiding and the totals stay in step.
          this.ctPeriodensalden.SetRowFlags(this.ctPeriodensalden.nX, 8192, Sys.wParam != 0);
          // While hiding, equal rows are left out of the count, so dfnRowCount shows the visible
          // rows.
          if (Sys.wParam == 0)
          {
            this.dfnRowCount.Number = this.dfnRowCount.Number + 1;
          }//end_if
        }
        else
        {
          this.dfnRowCount.Number = this.dfnRowCount.Number + 1;
        }//end_if
      }//end_while

      // The totals are recomputed so they cover only the rows now counted.
      this.ctPeriodensalden.SummenzeileAnlegen();
      Sal.WaitCursor(false);
    }

    private void cbHide_WindowActions(object sender, WindowActionsEventArgs e)
    {
      switch (e.ActionType)
      {
        case Sys.SAM_Create:
          this.cbHide_OnSAM_Create(sender, e);
          break;
        case Sys.SAM_Click:
          this.cbHide_OnSAM_Click(sender, e);
          break;
      }//end_switch
    }

    private void cbHide_OnSAM_Create(Object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      // Disabled until the first fill, when the populate handler enables it.
      Sal.DisableWindow(this.cbHide);
      return;
    }

    private void cbHide_OnSAM_Click(Object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      // The checked state travels in wParam, and the table's 16710 handler reads it from there.
      this.ctPeriodensalden.SendMessage(16710, this.cbHide.Checked, 0);
    }

    private void pbClipboard_WindowActions(object sender, WindowActionsEventArgs e)
    {
      switch (e.ActionType)
      {
        case Sys.SAM_Click:
          this.pbClipboard_OnSAM_Click(sender, e);
          break;
      }//end_switch
    }

    private void pbClipboard_OnSAM_Click(Object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      // With an empty table the handler only beeps and returns 0, which the Excel button treats as
      // failure.
      if (this.ctPeriodensalden.AnyRows(0, 0))
      {
        Sal.WaitCursor(true);
        // Empties the clipboard before copying, so a failed copy leaves no old content behind.
        Sal.EditCopyString(SalString.Null);
        // Sets flag 2 on every row lacking flag 8192, so rows hidden via cbHide stay unmarked.
        this.ctPeriodensalden.SetFlagsAnyRows(2, true, 0, 8192);
        // The title carries the year and, only while bis is enabled (a period range rather than
        // the whole year), the chosen range.
        if (Basis.Int.CopyTableToClip(this.ctPeriodensalden, Basis.Int.NLSTranslate("Abstimmung der GuV-Konten GJ ##1", this.cmbJahr.Text) + Basis.Int.StringIFF(this.cmbPeriodeBis.IsEnabled(), " ( " + this.cmbPeriodeVon.Text + " - " + this.cmbPeriodeBis.Text + " )", "")))
        {
          // On success the flag is cleared again and true is returned, which the Excel button
          // checks.
          this.ctPeriodensalden.SetFlagsAnyRows(2, false, 0, 8192);
          e.Return = true;
        }
        else
        {
          // On failure the clipboard is emptied again and the user is shown a cancel message.
          Sal.EditCopyString(SalString.Null);
          e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Der Tabelleninhalt kann nicht in die Zwischenablage übernommen werden."));
          return;
        }//end_if
      }
      else
      {
        Sal.MessageBeep(0);
        e.Return = 0;
        return;
      }//end_if
      return;
    }

    private void pbCopyToExcel_WindowActions(object sender, WindowActionsEventArgs e)
    {
      switch (e.ActionType)
      {
        case Sys.SAM_Click:
          this.pbCopyToExcel_OnSAM_Click(sender, e);
          break;
      }//end_switch
    }

    private void pbCopyToExcel_OnSAM_Click(Object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;

      // Reuses the clipboard copy through a click message; only when it returns true is the click
      // passed on to the button's class handler.
      if (this.pbClipboard.SendMessage(Sys.SAM_Click, 0, 0))
      {
        Sal.SendClassMessage(Sys.SAM_Click, 0, 0);
      }//end_if
    }
    #endregion
  }
}
