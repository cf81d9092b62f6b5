/*
 * Finds ledger lines on accounts of one account kind that have no matching kr_beleg entry, and
 * creates the missing cost bookings for them. The kind is chosen with four radio buttons. Each
 * click re-runs the SAM_CREATECOMPLETE handler, which refills the von/bis account combos. The
 * search button builds one SQL statement from the period or date range, the account range and the
 * kind, and fills ctBuchungen, whose fetch handler sets the Soll/Haben accounts of each row. The
 * create button then walks the table rows, posting one booking per row and stopping at the first
 * failure. nX, nSuGKonto, nPekoKonto and sDummy are scratch fields shared by these steps, two of
 * them also bound as SQL INTO targets, so the order search, fetch, create matters.
 */
using System;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PPJ.Runtime.Vis;
using Int = Pelsaria.ProFI.Basis.Int;
using BasisVar = Pelsaria.ProFI.Basis.Var;
using GeneralInt = Pelsaria.ProFI.General.Int;
using GeneralVar = Pelsaria.ProFI.General.Var;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;

namespace Pelsaria.ProFI.Fibuabgl
{
  public partial class dlgAbgleichKoreNachKontoart : clsDlgSpr
  {
    #region WindowFunctions

    /// <summary>
    /// Creates a fresh instance on every call and shows it modally under owner; the dialog's end
    /// value (1 from pbEsc) is returned.
    /// </summary>
    public static SalNumber ModalDialog(System.Windows.Forms.Control owner)
    {
      return new dlgAbgleichKoreNachKontoart().ShowDialog(owner);
    }

    [global::System.Diagnostics.DebuggerStepThrough]
    public static dlgAbgleichKoreNachKontoart FromHandle(SalWindowHandle handle)
    {
      return (dlgAbgleichKoreNachKontoart)SalWindow.FromHandle(handle, typeof(dlgAbgleichKoreNachKontoart));
    }

    #endregion

    /// <summary>
    /// Window whose text receives the translated "Kontoart: ##1" caption when the account kind
    /// changes.
    /// </summary>
    public SalWindowHandle hWndFrameText = SalWindowHandle.Null;
    public SalString sDummy = "";
    /// <summary>
    /// SQL fragment restricting the search to the chosen periods or dates; rebuilt from empty on
    /// each search.
    /// </summary>
    public SalString sZeitraum = "";
    public SalNumber nBuchkreis = 0;
    /// <summary>
    /// INTO target for the DE/KE line's account during the search, then reused to hold the booking
    /// amount while creating bookings.
    /// </summary>
    public SalNumber nPekoKonto = 0;
    /// <summary>
    /// INTO target for the account list and for each searched row's account, but also briefly holds
    /// the upper bound of the account range before the search query binds it again.
    /// </summary>
    public SalNumber nSuGKonto = 0;
    /// <summary>
    /// General scratch value: last combo insert result, lower account bound, result count, and the
    /// current row index in the create loop.
    /// </summary>
    public SalNumber nX = 0;

    /// <summary>
    /// Registers the instance in App.Statics before the controls exist; Dispose clears the slot
    /// only if it still points at this instance.
    /// </summary>
    public dlgAbgleichKoreNachKontoart()
    {
      App.Statics.dlgAbgleichKoreNachKontoart = this;
      this.InitializeComponent();
    }

    /// <summary>
    /// Checks the radio buttons in a fixed order and returns the code of the first checked one as
    /// text, for splicing into SQL. The values match the lParam each button's click handler sends.
    /// With none checked it returns -999999999, still a numeric literal, so the SQL stays
    /// well-formed.
    /// </summary>
    public SalString HoleAktuelleKennungX()
    {
      using (new SalContext(this))
      {
        int x;

        if (rbSpesenUndGebühren.Checked)
        {
          x = 7;
          return x.ToString();
        }
        else if (rbSkontokonten.Checked)
        {
          x = 4096;
          return x.ToString();
        }
        else if (rbWährungsgewinnkonten.Checked)
        {
          x = 65536;
          return x.ToString();
        }
        else if (rbWährungsverlustkonten.Checked)
        {
          x = 131072;
          return x.ToString();
        }

        return "-999999999";
      }
    }

    /// <summary>
    /// Same button order as HoleAktuelleKennungX, but returns the two-letter line code compared
    /// against bz_sug.c_kennung; with none checked "&lt;n.n.&gt;" is quoted into the query instead.
    /// </summary>
    public SalString HoleAktuelleBuchungskennungX()
    {
      using (new SalContext(this))
      {
        if (rbSpesenUndGebühren.Checked)
        {
          return "KO";
        }
        else if (rbSkontokonten.Checked)
        {
          return "SK";
        }
        else if (rbWährungsgewinnkonten.Checked)
        {
          return "WG";
        }
        else if (rbWährungsverlustkonten.Checked)
        {
          return "WV";
        }

        return "<n.n.>";
      }
    }

    /// <summary>
    /// Routes window messages to the creation handlers and to the handler for custom message 17084.
    /// </summary>
    private void dlgAbgleichKoreNachKontoart_WindowActions(object sender, WindowActionsEventArgs e)
    {
      switch (e.ActionType)
      {
      case Const.UMSG_Create:
        this.dlgAbgleichKoreNachKontoart_OnUMSG_Create(sender, e);
        break;
      case Constants.SAM_CREATECOMPLETE:
        this.dlgAbgleichKoreNachKontoart_OnSAM_CreateComplete(sender, e);
        break;
      case 17084:
        this.dlgAbgleichKoreNachKontoart_OnPM_KoBu(sender, e);
        break;
      };
    }

    /// <summary>
    /// Switches the wait cursor on; it is switched off at the end of the SAM_CREATECOMPLETE
    /// handler. The date range defaults to the first of the current month through today.
    /// </summary>
    private void dlgAbgleichKoreNachKontoart_OnUMSG_Create(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;

      Sal.WaitCursor(true);
      this.CenterWindow();

      dfdKoreBuchungVon.InitDate(SalDateTime.Current.MonthBegin());
      dfdKoreBuchungBis.InitDate(SalDateTime.Current);

      dfdKoreBuchungVon.SetFocus();
    }

    /// <summary>
    /// Runs once after creation and again whenever a radio button sends SAM_CREATECOMPLETE with
    /// wParam 99 and the kind value in lParam. Only in that resend case are the combos cleared and
    /// the caption replaced, so a kind change never appends to the old list.
    /// </summary>
    private void dlgAbgleichKoreNachKontoart_OnSAM_CreateComplete(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;

      /*Kontenliste zusammenstellen*/
      if ((Sys.wParam == 99) && (Sys.lParam > 0))
      {
        cmbKontoVon.ClearList();
        cmbKontoBis.ClearList();

        this.hWndFrameText = base.GetFirstChild(256).GetNextChild(256);
        // Builds the caption by replacing ##1 with the description of the kind passed in lParam;
        // the result lands in sDummy through the ref argument.
        nX = Int.StrFullEx(Int.NLSStrReplaceX(Int.NLSTranslate("Kontoart: ##1"), GeneralVar.Statics.FiKtoKennung.GetBeschreibung(Sys.lParam)), ref sDummy);
        BasisVar.Statics.gnSqlFetch = (SalNumber)this.hWndFrameText.SetText(sDummy);
      }//END OF IF

      // Lists every account of the current firm whose kind code matches the checked button and
      // that has a positive cost kind number, in ascending order, fetched one at a time into
      // nSuGKonto.
      BasisVar.Statics.gsSqlString =
        "SELECT i_konto FROM fibu_konto INTO :nSuGKonto\r\n" +
          "WHERE i_firm_refid=" + BasisVar.Statics.gsFirmRefID +
            " AND i_kennung=" + HoleAktuelleKennungX() +
            " AND i_koartnr>0\r\n" +
        "ORDER BY i_konto ";

      if ((bool)Var.Statics.ghSqlFibuAbgleich.PrepareAndExecute((string)BasisVar.Statics.gsSqlString))
      {
        // Reset so that an empty result leaves nX at 0; otherwise it keeps what the last insert
        // into cmbKontoBis returned.
        nX = 0;

        while ((bool)Var.Statics.ghSqlFibuAbgleich.FetchNext(ref BasisVar.Statics.gnSqlFetch))
        {
          // Each account number is shown with no decimals and stored as the item value, so the
          // search later reads the number back with Vis.ListGetValue rather than parsing the text.
          sDummy = nSuGKonto.ToString(0);

          Vis.ListAddValue(cmbKontoVon, sDummy, nSuGKonto);
          nX = Vis.ListAddValue(cmbKontoBis, sDummy, nSuGKonto);
        }

        Int.GlobalSqlCommit(Var.Statics.ghSqlFibuAbgleich);

        // With entries present, "<alle>" is put at index 0 with value 0 in both combos, shifting
        // the accounts to index 1 and up; the search treats index 0 as no bound.
        if (nX > 0)
        {
          Vis.ListInsertValue(cmbKontoVon, 0, Int.NLSTranslate("<alle>"), 0);
          Vis.ListInsertValue(cmbKontoBis, 0, Int.NLSTranslate("<alle>"), 0);
        }
        else
        {
          cmbKontoVon.SetListSelectedIndex(0);
          cmbKontoBis.SetListSelectedIndex(0);
        }//END OF IF
      }

      Sal.WaitCursor(false);
    }

    /// <summary>
    /// Handles message 17084: re-enables the dialog, then posts the global booking when wParam is
    /// true or just beeps when it is false. On failure the booking is rolled back, a cancel message
    /// is shown and its result is returned.
    /// </summary>
    private void dlgAbgleichKoreNachKontoart_OnPM_KoBu(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;

      base.EnableWindow();

      if ((bool)Sys.wParam)
      {
        /*Globale Variable für Anwahl der Soll-/Habenseiten zurücksetzen*/
        GeneralVar.Statics.gnKoSatz_Anzahl = ctBuchungen.cnZeilenRefID.Number + 1;

        /*Verdichtung durchführen*/
        if (!GeneralInt.KoreVerbucheGlobalenBeleg(Var.Statics.ghSqlFibuAbgleich, ctBuchungen.cnBelegRefID.Number, 1, 1))
        {
          Int.GlobalSqlRollback(Var.Statics.ghSqlFibuAbgleich);
          e.Return = Int.MessageCancel(Int.NLSTranslate("Die Kostenbuchung kann nicht erzeugt werden."));
          return;
        }
        else
        {
          Int.GlobalSqlCommit(Var.Statics.ghSqlFibuAbgleich);
        }//END OF IF
      }
      else
      {
        Sal.MessageBeep(0);
      }//END OF IF

      Sal.WaitCursor(false);
    }

    private void rbSpesenUndGebühren_WindowActions(object sender, WindowActionsEventArgs e)
    {
      if (e.ActionType == Constants.SAM_CLICK)
        this.rbSpesenUndGebühren_OnSAM_Click(sender, e);
    }

    /// <summary>
    /// The list is rebuilt from HoleAktuelleKennungX, which reads the Checked states; lParam only
    /// chooses which description goes into the caption.
    /// </summary>
    private void rbSpesenUndGebühren_OnSAM_Click(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      base.SendMessage(Constants.SAM_CREATECOMPLETE, 99, 7);
    }

    private void rbSkontokonten_WindowActions(object sender, WindowActionsEventArgs e)
    {
      if (e.ActionType == Constants.SAM_CLICK)
        this.rbSkontokonten_OnSAM_Click(sender, e);
    }

    private void rbSkontokonten_OnSAM_Click(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      base.SendMessage(Constants.SAM_CREATECOMPLETE, 99, 4096);
    }

    private void rbWährungsgewinnkonten_WindowActions(object sender, WindowActionsEventArgs e)
    {
      if (e.ActionType == Constants.SAM_CLICK)
        this.rbWährungsgewinnkonten_OnSAM_Click(sender, e);
    }

    private void rbWährungsgewinnkonten_OnSAM_Click(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      base.SendMessage(Constants.SAM_CREATECOMPLETE, 99, 65536);
    }

    private void rbWährungsverlustkonten_WindowActions(object sender, WindowActionsEventArgs e)
    {
      if (e.ActionType == Constants.SAM_CLICK)
        this.rbWährungsverlustkonten_OnSAM_Click(sender, e);
    }

    private void rbWährungsverlustkonten_OnSAM_Click(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      base.SendMessage(Constants.SAM_CREATECOMPLETE, 99, 131072);
    }

    private void cmbPeriodeVon_WindowActions(object sender, WindowActionsEventArgs e)
    {
      if (e.ActionType == Constants.SAM_CREATE)
        this.cmbPeriodeVon_OnSAM_Create(sender, e);
    }

    /// <summary>
    /// Handles creation for both period combos. When the firm uses periods, the group is renamed
    /// "Periode" and default creation continues; otherwise both are hidden, leaving visible the
    /// date pickers that share their positions.
    /// </summary>
    private void cmbPeriodeVon_OnSAM_Create(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;

      if ((bool)BasisVar.Statics.gbFirmaPeriodenBestimmt)
      {
        groupBox1.Text = (string)Int.NLSTranslate("Periode");
        Sal.SendClassMessage(Constants.SAM_CREATE, Sys.wParam, Sys.lParam);
      }
      else
      {
        cmbPeriodeVon.HideWindow();
        cmbPeriodeBis.HideWindow();
      }
    }

    private void ctBuchungen_WindowActions(object sender, WindowActionsEventArgs e)
    {
      switch (e.ActionType)
      {
      case Constants.SAM_FETCHROWDONE:
        this.ctBuchungen_OnSAM_FetchRowDone(sender, e);
        break;
      case Constants.SAM_DOUBLECLICK:
        this.ctBuchungen_OnSAM_DoubleClick(sender, e);
        break;
      };
    }

    /// <summary>
    /// Runs per fetched row while nSuGKonto and nPekoKonto still hold that row's accounts. With "S"
    /// the line's account is Soll and the DE/KE account is Haben; with "H" they swap and all three
    /// amounts are negated, so 150.00 shows as -150.00. Any other flag marks both accounts as -1.
    /// </summary>
    private void ctBuchungen_OnSAM_FetchRowDone(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;

      if (ctBuchungen.csSollHabenKz.Text == "S")
      {
        ctBuchungen.cnSollKonto.Number = nSuGKonto;
        ctBuchungen.cnHabenKonto.Number = nPekoKonto;
        ctBuchungen.cnSollKonto.SetWindowColor(100, 176);
      }
      else if (ctBuchungen.csSollHabenKz.Text == "H")
      {
        ctBuchungen.cnSollKonto.Number = nPekoKonto;
        ctBuchungen.cnHabenKonto.Number = nSuGKonto;
        ctBuchungen.cnHabenKonto.SetWindowColor(100, 176);

        ctBuchungen.cnEigenBetrag.Number = -ctBuchungen.cnEigenBetrag.Number;
        ctBuchungen.cnFremdBetrag.Number = -ctBuchungen.cnFremdBetrag.Number;

        ctBuchungen.cnEuroBetrag.Number = -ctBuchungen.cnEuroBetrag.Number;
      }
      else
      {
        ctBuchungen.cnSollKonto.Number = -1;
        ctBuchungen.cnHabenKonto.Number = -1;
      }
    }

    /// <summary>
    /// Opens the posting viewer for the row's document ID: -1 for a DE line, -2 for a KE line, Null
    /// for anything else.
    /// </summary>
    private void ctBuchungen_OnSAM_DoubleClick(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;

      sDummy = ctBuchungen.cnBelegRefID.Number.ToString(0);

      if (ctBuchungen.csKennung.Text == "DE")
      {
        nX = -1;
      }
      else if (ctBuchungen.csKennung.Text == "KE")
      {
        nX = -2;
      }
      else
      {
        nX = SalNumber.Null;
      }

      frmOpZeigeBuchung.CreateWindow(this, BasisVar.Statics.ghSqlFind, sDummy, nX);
    }

    private void dfnAnzahlFehlenderKostenbuchungen_WindowActions(object sender, WindowActionsEventArgs e)
    {
      if (e.ActionType == Constants.SAM_CREATE)
        this.dfnAnzahlFehlenderKostenbuchungen_OnSAM_Create(sender, e);
    }

    private void dfnAnzahlFehlenderKostenbuchungen_OnSAM_Create(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;

      /*disable window, darf nicht vom anwender editiert werden...*/
      dfnAnzahlFehlenderKostenbuchungen.DisableWindow();
    }

    private void pbBuchungenSuchen_WindowActions(object sender, WindowActionsEventArgs e)
    {
      if (e.ActionType == Constants.SAM_CLICK)
        this.pbBuchungenSuchen_OnSAM_Click(sender, e);
    }

    /// <summary>
    /// Builds and runs the search for lines that still lack a cost booking and fills ctBuchungen
    /// with them. A non-empty result enables the create button; an empty one beeps, clears the
    /// table and disables it.
    /// </summary>
    private void pbBuchungenSuchen_OnSAM_Click(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;

      Sal.WaitCursor(true);

      /*Zeitraum erfassen*/
      sZeitraum = "";
      if ((bool)BasisVar.Statics.gbFirmaPeriodenBestimmt)
      {
        /*von*/
        if (cmbPeriodeVon.Text != "")
        {
          // Lower bound on (year, period). From period 3 of year J it keeps rows in year J with
          // period 3 or later, and every row in any later year.
          sZeitraum +=
            "AND (\r\n" +
              "( bz_sug.si_jahr = " + Int.SqlFormatNumber(cmbPeriodeVon.inJahr, 0) +
                " AND bz_sug.si_periode >= " + Int.SqlFormatNumber(cmbPeriodeVon.inPeriode, 0) + ")" +
              "OR (bz_sug.si_jahr > " + Int.SqlFormatNumber(cmbPeriodeVon.inJahr, 0) + ")\r\n" +
            ")";
        }

        /*bis*/
        if (cmbPeriodeBis.Text != "")
        {
          // The test on sZeitraum only decides whether a line break separates the bis clause from
          // a preceding one; it does not change the SQL logic.
          if ((bool)sZeitraum)
          {
            sZeitraum += "\r\n";
          }
          sZeitraum +=
            "AND (\r\n" +
              "( bz_sug.si_jahr = " + Int.SqlFormatNumber(cmbPeriodeBis.inJahr, 0) +
                " AND bz_sug.si_periode <= " + Int.SqlFormatNumber(cmbPeriodeBis.inPeriode, 0) + ")" +
              "OR ( bz_sug.si_jahr < " + Int.SqlFormatNumber(cmbPeriodeBis.inJahr, 0) + ")\r\n" +
            ")";
        }

        // Unless period 13 is enabled for cost accounting, rows in period 13 are excluded even
        // when the range would include them.
        if (!GeneralVar.Statics.gbKore_Periode13)
        {
          sZeitraum += " AND bz_sug.si_periode!=13";
        }
      }
      else
      {
        // Without periods, the date pickers bound bz_sug.d_beleg instead, and the period clauses
        // above are not used.
        sZeitraum =
          Int.SqlBetweenDateX("bz_sug.d_beleg", dfdKoreBuchungVon.DateTime, dfdKoreBuchungBis.DateTime, 0);
      }

      /*fehlende Kostenbuchungen, spezielle Kostenbuchung auslesen...*/
      dfnAnzahlFehlenderKostenbuchungen.SetText(Int.NLSTranslate("SQL-Suchkommando ausführen"));

      /*von*/
      nX = cmbKontoVon.GetListSelectedIndex();
      // Index 0 is "<alle>" or nothing selected, so the bound stays Null; a real entry is replaced
      // by the account number stored as its item value.
      if (nX > 0)
      {
        nX = Vis.ListGetValue(cmbKontoVon, nX);
      }
      else
      {
        nX = SalNumber.Null;
      }

      /*bis*/
      nSuGKonto = cmbKontoBis.GetListSelectedIndex();
      if (nSuGKonto > 0)
      {
        nSuGKonto = Vis.ListGetValue(cmbKontoBis, nSuGKonto);
      }
      else
      {
        nSuGKonto = SalNumber.Null;
      }

      // For expenses and discounts the account line must sit on the opposite Soll/Haben side from
      // the customer or vendor line; currency kinds get no such filter.
      if (rbSpesenUndGebühren.Checked || rbSkontokonten.Checked)
      {
        BasisVar.Statics.gsSqlString = " AND bz_sug.c_sollhabenkz!=bz_peko.c_sollhabenkz";
      }
      else
      {
        BasisVar.Statics.gsSqlString = SalString.Null;
      }

      // The right side reads the filter just stored in gsSqlString before the full query
      // overwrites it. The query pairs each matching account line with a DE or KE line of the same
      // document, limits it to cost accounts of the chosen kind and account range within
      // sZeitraum, and drops lines already present in kr_beleg. The INTO list binds in SELECT
      // order, so the two lists must be changed together.
      BasisVar.Statics.gsSqlString =
        "SELECT bz_sug.i_beleg_refid, bz_sug.i_zeilen_refid, fk.i_koartnr, fk.c_schablone,\r\n" +
          "\tbz_sug.c_sollhabenkz, bz_sug.dec_betrag, bz_sug.eur_betrag, bz_sug.dec_fremdbetrag, bz_sug.c_waehrung,\r\n" +
          "\tbz_sug.i_konto, bz_peko.c_kennung, bz_peko.i_konto,\r\n" +
          "\tbz_sug.c_urbelegid, bz_sug.c_buchtext,\r\n" +
          "\tbz_sug.d_beleg, bz_sug.d_gebucht,\r\n" +
          "\tbz_sug.si_jahr, bz_sug.si_rel_periode, bk.c_kategorie,\r\n" +
          "\tbz_sug.i_buchungskreis\r\n" +
        "FROM fibu_belegzeile bz_sug, fibu_konto fk, fibu_belegzeile bz_peko, fibu_belegkopf bk\r\n" +
        "WHERE bk.i_firm_refid=" + BasisVar.Statics.gsFirmRefID +
          " AND bk.i_beleg_refid=bz_sug.i_beleg_refid" + BasisVar.Statics.gListBuchungskreisAll.SqlFormatListFührend("bz_sug") + "\r\n" +
          "\tAND bz_sug.i_firm_refid=" + BasisVar.Statics.gsFirmRefID + " AND fk.i_firm_refid=" + BasisVar.Statics.gsFirmRefID + "\r\n" +
          "\tAND bz_peko.i_firm_refid=" + BasisVar.Statics.gsFirmRefID + " AND bz_sug.i_beleg_refid=bz_peko.i_beleg_refid" + BasisVar.Statics.gsSqlString + "\r\n" +
          "\tAND bz_peko.c_kennung IN ('DE', 'KE')\r\n" +
          "\tAND bz_sug.i_konto=fk.i_konto\r\n" +
          "\tAND bz_sug.c_kennung='" + this.HoleAktuelleBuchungskennungX() + "'\r\n" +
          "\tAND fk.c_kontoart='KO'\r\n" +
          "\tAND fk.i_koartnr IS NOT NULL\r\n" +
          "\tAND fk.i_kennung=" + this.HoleAktuelleKennungX() + "\r\n" +
          "\tAND fk.i_koartnr <> 0 " + Int.SqlBetweenNumberX("fk.i_konto", 0, nX, nSuGKonto) + "\r\n\t" + sZeitraum + "\r\n" +
          "\tAND NOT EXISTS( SELECT 1 FROM kr_beleg kr\r\n" +
          "\t\tWHERE kr.i_firmid=" + BasisVar.Statics.gsFirmRefID + "\r\n" +
            "\t\t\tAND kr.i_beleg_refid=bz_sug.i_beleg_refid\r\n" +
            "\t\t\tAND kr.si_zeilen_refid=bz_sug.i_zeilen_refid )\r\n" +
        "ORDER BY bz_sug.i_beleg_refid, bz_sug.i_zeilen_refid\r\n" +
        "INTO :ctBuchungen.cnBelegRefID, :ctBuchungen.cnZeilenRefID, :ctBuchungen.cnKoArtNr, :ctBuchungen.csKoArtSchablone,\r\n" +
          "\t:ctBuchungen.csSollHabenKz, :ctBuchungen.cnEigenBetrag, :ctBuchungen.cnEuroBetrag, :ctBuchungen.cnFremdBetrag, :ctBuchungen.csWährung,\r\n" +
          "\t:nSuGKonto, :ctBuchungen.csKennung, :nPekoKonto,\r\n" +
          "\t:ctBuchungen.csUrbelegID, :ctBuchungen.csBuchungstext,\r\n" +
          "\t:ctBuchungen.cdBelegdatum, :ctBuchungen.cdBuchungsdatum,\r\n" +
          "\t:ctBuchungen.cnJahr, :ctBuchungen.cnPeriode, :ctBuchungen.csKategorie,\r\n" +
          "\t:ctBuchungen.cnBuchkreis ";

      // The row count is read from the global cursor before the commit.
      if ((bool)ctBuchungen.Populate(BasisVar.Statics.ghSqlGlobal, BasisVar.Statics.gsSqlString, 1))
      {
        nX = BasisVar.Statics.ghSqlGlobal.GetResultSetCount();
        Int.GlobalSqlCommit(BasisVar.Statics.ghSqlGlobal);

        if (nX > 0)
        {
          dfnAnzahlFehlenderKostenbuchungen.Number = nX;
          pbKostenbuchungErfassen.EnableWindow();

          ctBuchungen.SetTableFlags(4096, false);
        }
        else
        {
          Sal.MessageBeep(0);
          dfnAnzahlFehlenderKostenbuchungen.SetText(Int.NLSTranslate("KEINE fehlenden Kostenbuchungen gefunden"));
          ctBuchungen.ResetTable();
          pbKostenbuchungErfassen.DisableWindow();
        }//END OF IF
      }

      Sal.WaitCursor(false);
    }

    private void pbKostenbuchungErfassen_WindowActions(object sender, WindowActionsEventArgs e)
    {
      switch (e.ActionType)
      {
      case Constants.SAM_CREATE:
        this.pbKostenbuchungErfassen_OnSAM_Create(sender, e);
        break;
      case Constants.SAM_CLICK:
        this.pbKostenbuchungErfassen_OnSAM_Click(sender, e);
        break;
      };
    }

    private void pbKostenbuchungErfassen_OnSAM_Create(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;

      pbKostenbuchungErfassen.DisableWindow();
    }

    /// <summary>
    /// Creates one cost booking per row returned by FindNextRow, starting before the first row
    /// (-1). Each success is committed and its row gets flag 8192. The first failure stops the
    /// loop, leaving earlier rows committed.
    /// </summary>
    private void pbKostenbuchungErfassen_OnSAM_Click(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      nX = -1;

      while ((bool)ctBuchungen.FindNextRow(ref nX, 2, 0))
      {
        ctBuchungen.SetContextRow(nX);

        // Clears the global document so each row's booking starts empty.
        GeneralInt.KoreLeereGlobalenBeleg();

        /*Kostenbuchung anlegen*/
        BasisVar.Statics.gsSqlString =
          " IN(SELECT i_op_refid FROM " + Int.StringIFF(ctBuchungen.csKennung.Text == "DE", "op_vorgang_deb", "op_vorgang_kred") + "\r\n" +
            "WHERE i_firm_refid=" + BasisVar.Statics.gsFirmRefID + "\r\n" +
            "\tAND i_beleg_refid=" + ctBuchungen.cnBelegRefID.Number.ToString(0) + ")";

        /*Buchungssatz erzeugen*/
        if (ctBuchungen.csSollHabenKz.Text == "S")
        {
          // The account shown on the row's own side, set in the fetch handler, becomes the line's
          // account.
          nSuGKonto = ctBuchungen.cnSollKonto.Number;
        }
        else
        {
          nSuGKonto = ctBuchungen.cnHabenKonto.Number;
        }

        // Documents dated before the firm's euro changeover use the own-currency amount; later
        // ones use the euro amount.
        if (ctBuchungen.cdBelegdatum.DateTime < BasisVar.Statics.gdtFirmaInEuro)
        {
          nPekoKonto = ctBuchungen.cnEigenBetrag.Number;
        }
        else
        {
          nPekoKonto = ctBuchungen.cnEuroBetrag.Number;
        }

        // gsSqlString goes in as the subquery and also comes back through the ref parameter; on
        // failure its returned content is shown as the message.
        if ((bool)GeneralInt.__OpLegeKostenbuchungAn(
          Var.Statics.ghSqlFibuAbgleich, GeneralVar.Statics.FiBuchBeleg,
          ctBuchungen.cnBuchkreis.Number,
          BasisVar.Statics.gsSqlString,
          nSuGKonto, nPekoKonto,
          ctBuchungen.cdBelegdatum.DateTime, ctBuchungen.cnJahr.Number, ctBuchungen.cnPeriode.Number,
          ctBuchungen.csUrbelegID.Text, ctBuchungen.csBuchungstext.Text, ctBuchungen.csKategorie.Text,
          ref BasisVar.Statics.gsSqlString))
        {
          /*benutzte Zeilennummern merken*/
          BasisVar.Statics.gnSqlFetch = 0;

          // Writes the row's line ID into every slot from 0 through gnKoSatz_Anzahl inclusive;
          // with a count of 2, slots 0, 1 and 2 are filled.
          while (BasisVar.Statics.gnSqlFetch <= GeneralVar.Statics.gnKoSatz_Anzahl)
          {
            GeneralVar.Statics.gnKoSatz_ZeilenNr[(int)BasisVar.Statics.gnSqlFetch] = ctBuchungen.cnZeilenRefID.Number;
            BasisVar.Statics.gnSqlFetch += 1;
          }

          /*Verdichtung durchführen*/
          if ((bool)GeneralInt.KoreVerbucheGlobalenBeleg(Var.Statics.ghSqlFibuAbgleich, ctBuchungen.cnBelegRefID.Number, 1, 1))
          {
            Int.GlobalSqlCommit(Var.Statics.ghSqlFibuAbgleich);
            ctBuchungen.SetRowFlags(nX, 8192, true);
          }
          else
          {
            Int.GlobalBeep("Die Kostenbuchung kann nicht erzeugt werden.",
              Var.Statics.ghSqlFibuAbgleich);

            e.Return = false;
            break;
          }
        }
        else
        {
          Int.GlobalSqlRollback(Var.Statics.ghSqlFibuAbgleich);
          Int.MessageCancel(BasisVar.Statics.gsSqlString);
          e.Return = false;
          break;
        }/*END OF IF*/
      }
    }

    private void pbEsc_WindowActions(object sender, WindowActionsEventArgs e)
    {
      if (e.ActionType == Constants.SAM_CLICK)
        this.pbEsc_OnSAM_Click(sender, e);
    }

    /// <summary>
    /// Closes the dialog with 1 as its result, which ModalDialog passes back to the caller.
    /// </summary>
    private void pbEsc_OnSAM_Click(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      base.EndDialog(1);
    }
  }
}
