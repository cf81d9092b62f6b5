/*
 * Ribbon main window of the reconciliation program, derived from clsMDIRibbonBar.
 * mdiMain_WindowActions receives window messages and hands create, create-complete, close,
 * end-session, rights-check and populate messages to one handler each, and each of those handlers
 * marks the message as handled. The create handler prepares the list window gFiAbListWindow,
 * restores the window position, reads the asset settings for the firm into shared globals and only
 * then tags the ribbon buttons with their action ids. Populate and rights-check messages carry an
 * action id in wParam and are answered through gFiAbListWindow. AnbuAbgleichKalkulatorischeAfA
 * reads the globals the create handler filled, and AnbuDummyBenutzerEintragen writes through the
 * shared cursor ghSqlGlobal.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;

namespace Pelsaria.ProFI.Fibuabgl.Forms;

/// <summary>
/// Main ribbon frame of the reconciliation tool. It loads the asset settings on create, connects to
/// the database on create-complete and saves the window position on close.
/// </summary>
public class mdiMain : Pelsaria.ProFI.General.clsMDIRibbonBar
{
    /// <summary>
    /// Set to 1 only when the create handler fetched a settings row from an19_einstellung. It stays
    /// 0 when the firm has no asset accounting, when the query fails or when the firm has no row.
    /// </summary>
    public SalNumber bMitAnbu = 0;
    public mdiMain()
    {
        // Registers this instance globally; the finalizer clears the reference again.
        App.Statics.mdiMain = this;

        //<design_manager>
        InitializeComponent(); // OHNE Parameter(n) aufrufen!
        //</design_manager>

        //<code_manager>
        // Aktivierung der aus MDIRibbonBar ererbten Shortcuts
        MenuShortcuts = new Pelsaria.ProFI.General.Shortcuts.FibuAbglShortcuts();

        // Initialisierung der Ribbon-Anwendung
        ShowRibbonTab(rtAllgemein);

        // Immer aktive Arbeitsplätze auslesen
        ActiveUserTask.Instance.StartRefreshingFibuBenutzer();
        //</code_manager>
    }
    /// <summary>
    /// Runs only when the object is garbage-collected, not when the window closes, so
    /// App.Statics.mdiMain keeps referring to the closed form until collection.
    /// </summary>
    ~mdiMain()
    {
        App.Statics.mdiMain = null;
    }

    /// <summary>
    /// The constructor registers the new frame in App.Statics.mdiMain and sets up the ribbon, and
    /// then the frame is shown modelessly with the given owner.
    /// </summary>
    public static mdiMain CreateWindow(System.Windows.Forms.Control owner)
    {
        mdiMain rFrm = new mdiMain();
        rFrm.Show(owner);
        return rFrm;
    }

    /// <summary>
    /// The explicit cast throws InvalidCastException if the object found for the handle is of
    /// another type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    public static mdiMain FromHandle(SalWindowHandle handle)
    {
        return (mdiMain)SalWindow.FromHandle(handle, typeof(mdiMain));
    }

    /// <summary>
    /// Starts the reconciliation of asset master records against imputed depreciation. The result
    /// is 0 on every path, whether the dialog ran or a message refused the run, so callers cannot
    /// tell the outcomes apart from it.
    /// </summary>
    public SalNumber AnbuAbgleichKalkulatorischeAfA()
    {
        // Receives the display text of the current setting for the refusal message. It stays empty
        // on the path that opens the dialog.
        SalString strAfAKalk = "";

        using (new SalContext(this))
        {
            Sal.WaitCursor(true);
            // Only setting value 2 allows the asset master reconciliation; 0 and 1 get the
            // explanatory message below that names the chosen setting and the one it is meant for.
            if (General.Var.Statics.gbAnbu_AfAKalk == 2)
            {
                // The dialog opens only if the last imputed-cost run falls in the same month as
                // the company's last closing and no automatic batch of type 4 exists yet;
                // otherwise costs were already posted for the next year to close and the run is
                // refused.
                if (General.Var.Statics.gdtAnbu_LetzteKalk.Month() == Basis.Var.Statics.gdtFirmaLetzterAbschluß.Month() && !General.Int.AnbuCheckAutoStapel(4, out General.Var.Statics.gnStapelID))
                {
                    // Because && short-circuits, AnbuCheckAutoStapel runs only when the months
                    // match, and only then does its out argument refresh gnStapelID. Only the
                    // months are compared, not the years: a December in one year and a December in
                    // another year both give 12 and pass.
                    dlgAbgleichAnbuKalk.ModalDialog(this);
                    // The dialog is modal, so the wait cursor stays on until the user closes it.
                    Sal.WaitCursor(false);
                }
                else
                {
                    Int.MessageCancel(Int.NLSTranslate("In dem als nächstes abzuschließenden Geschäftsjahr wurden bereits kalkulatorische Kosten verbucht."
                    + "\r\n" + "Der Abgleich der Anlagenstammsätze ist nur möglich, wenn für das Geschäftsjahr noch keine kalkulatorischen Kosten abgerechnet wurden."));
                    return 0;
                }
            }
            else
            {
                // Only 0 selects the master-data text. Any other value apart from 2 gets the
                // normal-depreciation text.
                if (General.Var.Statics.gbAnbu_AfAKalk == 0)
                {
                    strAfAKalk = Basis.Var.Statics.ANBU_AfAKalk_Stamm_Str;
                }
                else
                {
                    strAfAKalk = Basis.Var.Statics.ANBU_AfAKalk_Normal_Str;
                }
                // The two placeholders are filled from one '~'-separated list: '##1' gets the
                // current setting text, '##2' gets the planned-depreciation setting text.
                Int.MessageCancel(Int.NLSStrReplaceX(Int.NLSTranslate("Sie haben in den Einstellungen für die Anlagenbuchhaltung die Option '##1' gewählt."
                + "\r\n" + "Der Abgleich der Anlagenstammsätze ist nur dafür gedacht, wenn Sie die Option '##2' neu eingestellt"
                + " und zuvor anders abgeschrieben haben."), strAfAKalk + "~" + Basis.Var.Statics.ANBU_AfAKalk_Plan_Str));
                return 0;
            }
        }

        // Reached only after the dialog path, because both refusal branches return earlier.
        return 0;
    }

    /// <summary>
    /// Passing a nonzero value inserts a session row into fibu_benutzer; passing zero deletes it.
    /// Returns the commit result, or 0 if the statement fails.
    /// </summary>
    public SalNumber AnbuDummyBenutzerEintragen(SalNumber bPar_Eintragen)
    {
        // The locals object is attached to the SalContext together with the form. Its nested
        // static class keeps the login time from one call to the next.
        SqlLocals.AnbuDummyBenutzerEintragenLocals locals = new SqlLocals.AnbuDummyBenutzerEintragenLocals();
        using (new SalContext(this, locals))
        {
            locals.bPar_Eintragen = bPar_Eintragen;
            // Both branches only build gsSqlString, and one execution below runs whichever
            // statement was built. The workstation value 291098 written to i_rechner must stay the
            // same as in the DELETE filter, or the inserted row is never matched. si_modul is not
            // part of the DELETE filter.
            if ((bool)locals.bPar_Eintragen)
            {
                // The timestamp is taken once and reused by the INSERT and by the later DELETE. A
                // second insert in the same process overwrites it. The first row is then removed
                // only once it is older than one day before the newer timestamp.
                SqlLocals.AnbuDummyBenutzerEintragenLocals.Statics.dtStatic = SalDateTime.Current;
                // The login time is kept in a static so the later delete call can match this exact
                // row; deleting before any insert in this process leaves it null.
                Basis.Var.Statics.gsSqlString = "INSERT INTO fibu_benutzer(c_name, dt_login, c_programm, si_modul, i_rechner, i_firm_refid)" + "\r\n"
                                        + "VALUES ('" + Int.SqlFormatString(Basis.Var.Statics.gsFibuBenutzer) + "', " + Int.SqlFormatDateTime(SqlLocals.AnbuDummyBenutzerEintragenLocals.Statics.dtStatic) + ", 'Anbu-Abgleich', "
                                        + 1021.ToString() + ", "
                                        + ((SalNumber)291098).ToString(0) + ", " + Basis.Var.Statics.gsFirmRefID + ")";
            }
            else
            {
                // Removes this session's own row (same login time) and also any older
                // 'Anbu-Abgleich' rows for the same firm and workstation id dated before the
                // previous day, so rows left behind by crashed sessions do not pile up.
                Basis.Var.Statics.gsSqlString = "DELETE FROM fibu_benutzer" + "\r\n"
                                        + "WHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n"
                                        + "\t" + "AND c_programm = 'Anbu-Abgleich'" + "\r\n"
                                        + "\t" + "AND (dt_login = " + Int.SqlFormatDateTime(SqlLocals.AnbuDummyBenutzerEintragenLocals.Statics.dtStatic)
                                        + " OR dt_login <= " + Int.SqlFormatDateAsDateTimeX(SqlLocals.AnbuDummyBenutzerEintragenLocals.Statics.dtStatic - 1, 0) + ")" + "\r\n"
                                        + "\t" + "AND i_rechner = " + ((SalNumber)291098).ToString(0);
            }
            // The handler ignores the hSql it receives and always checks the error on ghSqlGlobal,
            // with no window and no message text.
            WhenSqlErrorHandler whenSqlErrorOf_ghSqlGlobal = (SalSqlHandle hSql) => (SalBoolean)Int.SqlCheckError(Basis.Var.Statics.ghSqlGlobal, SalWindowHandle.Null, SalString.Null, 0);
            // When PrepareAndExecute fails, no commit is issued and the method falls through to
            // return 0.
            if ((bool)Basis.Var.Statics.ghSqlGlobal.PrepareAndExecute(Basis.Var.Statics.gsSqlString, whenSqlErrorOf_ghSqlGlobal))
            {
                // The result is the commit's return value; a failed statement falls through and
                // returns 0.
                return (SalNumber)Int.GlobalSqlCommit(Basis.Var.Statics.ghSqlGlobal);
            }
        }

        return 0;
    }

    /// <summary>
    /// Used by the rights-check handler. The answer comes entirely from gFiAbListWindow.Recht for
    /// the given action id.
    /// </summary>
    public bool AktionIstZulässig(SalNumber aktion)
    {
        using (new SalContext(this))
        {
            return Var.Statics.gFiAbListWindow.Recht(aktion);
        }
    }

    protected override void InitRibbonBar()
    {
        // Each button's Tag carries the message number handled by mdiMain_OnPM_Populate together
        // with its action id, so a click is routed back through WindowActions to the list window.
        rbSaldenabgleich.Tag = new ClickEventData(PM_Aktion, 1202, 0);
        // The grouping here does not follow the ribbon groups. rbBuchungsabgleich sits in
        // rgFibuSituativ, and rbFehlerndeKategorienNachtragen sits in rgFibuPeriodisch in
        // InitializeComponent. The inline selection buttons get their ids 1218, 1222 and 1221
        // there, not here. Across both places, each action id is used once.
        rbBuchungsabgleich.Tag = new ClickEventData(PM_Aktion, 1203, 0);
        rbUnbebuchteGJahreSchliessen.Tag = new ClickEventData(PM_Aktion, 1207, 0);
        rbSaldenabgleichFordVerbDebKred.Tag = new ClickEventData(PM_Aktion, 1210, 0);

        // Action ids for the remaining financial-accounting buttons.
        rbBuchungskorrektur.Tag = new ClickEventData(PM_Aktion, 1201, 0);
        rbFehlerndeKategorienNachtragen.Tag = new ClickEventData(PM_Aktion, 1204, 0);
        rbSteuerinfosInOpVorgaenge.Tag = new ClickEventData(PM_Aktion, 1205, 0);
        rbNettoSkonti.Tag = new ClickEventData(PM_Aktion, 1206, 0);
        rbEwZahlungenAufEurOps.Tag = new ClickEventData(PM_Aktion, 1208, 0);
        rbArchivFlags.Tag = new ClickEventData(PM_Aktion, 1209, 0);
        rbVerwaisteOPSaKo.Tag = new ClickEventData(PM_Aktion, 1227, 0);
        rbAZFaelleOhneFWSteuerbetrag.Tag = new ClickEventData(PM_Aktion, 1228, 0);

        // Action ids for the cost-accounting buttons of the periodic group, plus
        // rbKoreBuchungsabgleich, which the designer places in the situative group.
        rbKoreSaldenabgleich.Tag = new ClickEventData(PM_Aktion, 1211, 0);
        rbKoreBuchungsabgleich.Tag = new ClickEventData(PM_Aktion, 1212, 0);
        rbAbstimmungGuvKonten.Tag = new ClickEventData(PM_Aktion, 1215, 0);

        rbFehlendeKostenbuchung.Tag = new ClickEventData(PM_Aktion, 1213, 0);
        rbFehlendeKostenbuchungenKontoart.Tag = new ClickEventData(PM_Aktion, 1223, 0);

        // Action ids for the asset-accounting buttons.
        rbAnbuBuchungsabgleich.Tag = new ClickEventData(PM_Aktion, 1219, 0);

        rbAfaMethodenAendern.Tag = new ClickEventData(PM_Aktion, 1216, 0);
        rbKalkulatorischeAfa.Tag = new ClickEventData(PM_Aktion, 1217, 0);
        rbAbstimmungAnlagenkonto.Tag = new ClickEventData(PM_Aktion, 1220, 0);

        // Key tips are set before the base initialisation so that the base class sees the tab
        // letters.
        SetKeyTips();

        // The base implementation runs last, after this class has set its tags and key tips.
        base.InitRibbonBar();
    }
    /// <summary>
    /// Gives each of the three module tabs a one-letter key tip and then lets the base class set
    /// its own. InitRibbonBar calls this before the base initialisation.
    /// </summary>
    public override void SetKeyTips()
    {
       rtAnlagenbuchhaltung.KeyTip = "N";
       rtFinanzbuchhaltung.KeyTip = "I";
       rtKostenrechnung.KeyTip = "K";
        base.SetKeyTips();
   }

    /// <summary>
    /// Message types not listed fall through without setting e.Handled here.
    /// </summary>
    void mdiMain_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
    {
        // The action codes map to create, create-complete, close, end-session, rights check and
        // the populate message used by the ribbon buttons.
        switch (e.ActionType)
        {
            case Const.UMSG_Create:
                {
                    mdiMain_OnUMSG_Create(sender, e);
                    break;
                }
            case Sys.SAM_CreateComplete:
                {
                    mdiMain_OnSAM_CreateComplete(sender, e);
                    break;
                }
            case Sys.SAM_Close:
                {
                    mdiMain_OnSAM_Close(sender, e);
                    break;
                }
            // Routed to the end-session handler, which turns the message into a normal close.
            case 22:
                {
                    mdiMain_OnWM_ENDSESSION(sender, e);
                    break;
                }
            // Rights query: the handler writes the answer into e.Return.
            case 16724:
                {
                    mdiMain_OnPM_CheckRecht(sender, e);
                    break;
                }
            case Const.PM_Populate:
                {
                    mdiMain_OnPM_Populate(sender, e);
                    break;
                }
        }
    }

    /// <summary>
    /// wParam carries the action id and lParam an extra argument. Both are passed on unchanged,
    /// either to the list window or as a class message.
    /// </summary>
    void mdiMain_OnPM_Populate(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
    {
        e.Handled = true;
        // Action ids unknown to the list window are passed on as a class message so the base
        // ribbon class can handle them.
        if (Var.Statics.gFiAbListWindow.IsAktion(Sys.wParam))
        {
            Var.Statics.gFiAbListWindow.Open(Sys.wParam, this, Sys.lParam);
        }
        else
        {
            Sal.SendClassMessage(Const.PM_Populate, Sys.wParam, Sys.lParam);
        }
    }

    /// <summary>
    /// Answers the rights query directly through e.Return, using the action id taken from wParam.
    /// </summary>
    void mdiMain_OnPM_CheckRecht(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
    {
        e.Handled = true;
        // Returns whether the action is permitted for the current user, as reported by the list
        // window.
        e.Return = (SalNumber)AktionIstZulässig(Sys.wParam);
        //ob Programm für den Benutzer freigegeben ist
    }

    /// <summary>
    /// The order matters. The list window is initialised first, the global prefixes and firm values
    /// are loaded before the asset settings are read, and InitRibbonBar runs only after the
    /// settings load.
    /// </summary>
    void mdiMain_OnUMSG_Create(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
    {
        e.Handled = true;
        // Not switched off in this handler. The create-complete handler resets the cursor at its
        // end.
        Sal.WaitCursor(true);

        Var.Statics.gFiAbListWindow.Init();

        // Produktname in Profile speichern
        Int.ProfileWriteString(Basis.Var.Statics.PRODUKT_Name, SalString.Null, SalString.Null, "REWE-Module", false);

        // If no saved position can be restored, the window is centred instead.
        if (!(bool)Int.ProfileRestoreLocation("Abgleich", Int.StrGetItemNameX(this), this, ref Basis.Var.Statics.gnSqlFetch,
            ref Basis.Var.Statics.gsSqlString))
        {
            // The restore call above passes gnSqlFetch and gsSqlString by reference, so both
            // globals may change there. Both are set again before their next use further down.
            CenterWindow();
        }

        Int.GlobalTitelzeile(this);

        // Globale Praefixe holen
        General.Int.FiGlobaleWerteHolen();
        General.Int.FiGlobaleWerteSetzen();

        // The same firm flag decides whether the start-date globals are set or cleared and, below,
        // whether the settings query runs.
        if ((bool)Basis.Var.Statics.gbFirmaMitAnbu)
        {
            General.Int.AnbuGlobalesStartdatumSetzen();
        }
        else
        {
            General.Int.AnbuGlobalesStartdatumLeeren();
        }
        // Reset before the settings query so that a failed query or a missing settings row leaves
        // the asset features marked as unavailable.
        bMitAnbu = 0;
        if ((bool)Basis.Var.Statics.gbFirmaMitAnbu)
        {
            // The INTO clause binds the ten selected columns to the ten named globals by position,
            // so the column list and the bind list must keep the same order and count. For
            // example, d_letzte_kalk goes to gdtAnbu_LetzteKalk and si_afakalk_12 goes to the bind
            // named gbAnbu_AfAKalk, which AnbuAbgleichKalkulatorischeAfA later tests.
            Basis.Var.Statics.gsSqlString = "SELECT d_beginn, d_letzte_kalk, si_afakalk_12," + "\r\n"
            + "\t" + "si_afatotal, si_volledm, si_bw_glatt, si_wbupdate," + "\r\n"
            + "\t" + "si_afabisabgang," + "\r\n"
            + "\t" + "si_datum_ab, si_datum_zu" + "\r\n"
            + "FROM an19_einstellung" + "\r\n"
            + "WHERE i_firmid = " + Basis.Var.Statics.gsFirmRefID + "\r\n"
            + "INTO :gdtAnbu_Start, :gdtAnbu_LetzteKalk, :gbAnbu_AfAKalk," + "\r\n"
            + "\t" + ":gbAnbu_AfATotal, :gbAnbu_VolleDM, :gbAnbu_BWGlatt, :gbAnbu_WBUpdate," + "\r\n"
            + "\t" + ":gbAnbu_AfABisAbgang," + "\r\n"
            + "\t" + ":gbAnbu_AbgangAmEnde, :gbAnbu_ZugangAmAnfang";
            WhenSqlErrorHandler whenSqlErrorOf_ghSqlFind = (SalSqlHandle hSql) => (SalBoolean)Int.SqlCheckError(Basis.Var.Statics.ghSqlFind, SalWindowHandle.Null, SalString.Null, 0);
            if ((bool)Basis.Var.Statics.ghSqlFind.PrepareAndExecute(Basis.Var.Statics.gsSqlString, whenSqlErrorOf_ghSqlFind))
            {
                // No row for this firm leaves bMitAnbu at 0 and the asset globals untouched,
                // without any message.
                if ((bool)Basis.Var.Statics.ghSqlFind.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
                {
                    bMitAnbu = 1;
                    // Only the year of the start date is kept for the closing-year comparison
                    // below.
                    General.Var.Statics.gnAnbu_Start = Basis.Var.Statics.gdtAnbu_Start.Year();
                    // The next asset closing year is the later of the asset start year and the
                    // year of the current period, so a start year in the future takes precedence.
                    if (General.Var.Statics.gnAnbu_Start <= Int.GlobalErmJahr(Basis.Var.Statics.gdtFirmaAktuellePeriodeVon))
                    {
                        // If the start year is two years before the period year, the period year
                        // is used. If the start year is one year after it, the start year is used.
                        // Equal years give that year.
                        Basis.Var.Statics.gnAnbu_NächsterAbschluß = Int.GlobalErmJahr(Basis.Var.Statics.gdtFirmaAktuellePeriodeVon);
                    }
                    else
                    {
                        Basis.Var.Statics.gnAnbu_NächsterAbschluß = General.Var.Statics.gnAnbu_Start;
                    }
                    // '<' statt '<=', weil der Abschluß des Jahres in dem umgestellt wurde erst in '1 Jahr' stattfinden kann
                    if ((bool)Int.GlobalFirmaIsEWSTeilnehmer())
                    {
                        // nur für Firmen die die Folgejahre in EUR bilanzieren
                        General.Var.Statics.gbAnbu_InEuro = Int.GlobalErmJahr(Basis.Var.Statics.gdtFirmaInEuro);
                        // The euro year is kept only if it is not later than the next closing
                        // year; otherwise it is reset to 0, as it is for companies outside the
                        // currency union.
                        if (Basis.Var.Statics.gnAnbu_NächsterAbschluß < General.Var.Statics.gbAnbu_InEuro)
                        {
                            // gbAnbu_InEuro holds a year number here, not a flag. If the next
                            // closing year is one year before the euro year, the value is reset to
                            // 0. If the closing year is equal or later, the year is kept.
                            General.Var.Statics.gbAnbu_InEuro = 0;
                        }
                    }
                    else
                    {
                        General.Var.Statics.gbAnbu_InEuro = 0;
                    }

                    // Read only when the settings row exists.
                    General.Var.Statics.gbAnbu_OptionLeasing = General.Int.AnbuGetLeasingOption();
                }
            }
            else
            {
                // No return follows this message, so InitRibbonBar still runs and bMitAnbu stays
                // 0.
                Int.MessageStop(Int.NLSTranslate("Die erforderlichen Einstellungen der Anlagenbuchhaltung können nicht geholt werden." + "\r\n"
                + "Die Abgleichfunktionen für die ANBU werden gesperrt."));
            }
        }

        // Runs after the settings load so that the button tags and key tips are set once the asset
        // state is known.
        InitRibbonBar();
    }

    /// <summary>
    /// Opens the session cursor ghSqlFibuAbgleich and commits the two global cursors. It then
    /// applies the finance settings and the Enter-key mapping, and finally shows the start screen.
    /// </summary>
    void mdiMain_OnSAM_CreateComplete(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
    {
        e.Handled = true;
        Sal.WaitCursor(true);
        // Pruefung Exklusivbetrieb oder sequentieller Zugriff
        if ((Basis.Var.Statics.gnDatabaseBrand & 255) == 28)
        {
            // The two branches differ only in the second argument passed to SqlConnectAndPreserve.
            // Only the low byte of gnDatabaseBrand is compared, so a brand value of 284 (256 + 28)
            // also takes this branch.
            if (!(bool)Int.SqlConnectAndPreserve(ref Var.Statics.ghSqlFibuAbgleich, 0))
            {
                Int.MessageStop(Int.NLSTranslate("Kein Verbindungsaufbau zur Datenbank möglich." + "\r\n" + "Die Anwendung wird beendet."));
                Sal.Quit();
            }
        }
        else
        {
            if (!(bool)Int.SqlConnectAndPreserve(ref Var.Statics.ghSqlFibuAbgleich, 1))
            {
                Int.MessageStop(Int.NLSTranslate("Kein Verbindungsaufbau zur Datenbank möglich." + "\r\n" + "Die Anwendung wird beendet."));
                Sal.Quit();
            }
        }
        // Commits both global cursors so that reads made during create, such as the settings
        // query, do not keep open transactions once the session connection exists.
        Int.GlobalSqlCommit(Basis.Var.Statics.ghSqlFind);
        Int.GlobalSqlCommit(Basis.Var.Statics.ghSqlGlobal);

        General.Int.FiEinstellung(2);
        // The Enter-to-Tab mapping follows the global setting gbEnterToTab read earlier.
        Sal.MapEnterToTab(Basis.Var.Statics.gbEnterToTab);

        // The start screen is created with this frame as its parent and shown through
        // ZeigeFenster. It is the last step before the wait cursor, switched on in the create
        // handler, is reset.
        Int.ZeigeFenster(clsFrmSpr.CreateWindow<frmStartbildschirm>(this), this);

        Sal.WaitCursor(false);
    }

    /// <summary>
    /// Disconnects the session cursor if it is valid, saves the window location, and sets the wait
    /// cursor around both steps.
    /// </summary>
    void mdiMain_OnSAM_Close(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
    {
        e.Handled = true;
        Sal.WaitCursor(true);
        // Disconnects only if a valid cursor exists, because the connect in create-complete may
        // have failed before Sal.Quit took effect.
        if ((bool)Int.SqlCursorIsValid(Var.Statics.ghSqlFibuAbgleich))
        {
            Var.Statics.ghSqlFibuAbgleich.Disconnect();
        }
        // Position des Windows ermitteln und speichern.
        Int.ProfileSaveLocation("Abgleich", Int.StrGetItemNameX(this), this, GetWindowState(), SalDateTime.Current.ToString("sshhhhmm"));
        // The section "Abgleich" and the item name used in the save above are the same pair the
        // create handler restores from. Changing one side means the saved position is no longer
        // found.
        Sal.WaitCursor(false);
    }

    void mdiMain_OnWM_ENDSESSION(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
    {
        e.Handled = true;
        // Ending the Windows session is turned into the regular close message, so the disconnect
        // and position save in mdiMain_OnSAM_Close also run at logoff.
        SendMessage(Sys.WM_CLOSE, 0, 0); // Skript-CloseMsg pruefen
    }

    /// <summary>
    /// The designer container is disposed only when disposing is true. The base Dispose is called
    /// in both cases.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    //Required by the Forms Designer
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// The tab and group fields are created and filled in InitializeComponent. The button fields
    /// get their action tags in InitRibbonBar.
    /// </summary>
    private C1.Win.C1Ribbon.RibbonTab rtFinanzbuchhaltung;
    private C1.Win.C1Ribbon.RibbonTab rtKostenrechnung;
    private C1.Win.C1Ribbon.RibbonTab rtAnlagenbuchhaltung;
    private C1.Win.C1Ribbon.RibbonGroup rgFibuPeriodisch;
    private C1.Win.C1Ribbon.RibbonButton rbSaldenabgleich;
    private C1.Win.C1Ribbon.RibbonButton rbBuchungsabgleich;
    private C1.Win.C1Ribbon.RibbonButton rbUnbebuchteGJahreSchliessen;
    private C1.Win.C1Ribbon.RibbonButton rbSaldenabgleichFordVerbDebKred;
    private C1.Win.C1Ribbon.RibbonGroup rgFibuSituativ;
    private C1.Win.C1Ribbon.RibbonButton rbBuchungskorrektur;
    private C1.Win.C1Ribbon.RibbonButton rbFehlerndeKategorienNachtragen;
    private C1.Win.C1Ribbon.RibbonButton rbSteuerinfosInOpVorgaenge;
    private C1.Win.C1Ribbon.RibbonButton rbNettoSkonti;
    private C1.Win.C1Ribbon.RibbonButton rbEwZahlungenAufEurOps;
    private C1.Win.C1Ribbon.RibbonButton rbArchivFlags;
    private C1.Win.C1Ribbon.RibbonButton rbVerwaisteOPSaKo;
    private C1.Win.C1Ribbon.RibbonGroup rgKorePeriodisch;
    private C1.Win.C1Ribbon.RibbonButton rbKoreSaldenabgleich;
    private C1.Win.C1Ribbon.RibbonButton rbKoreBuchungsabgleich;
    private C1.Win.C1Ribbon.RibbonButton rbAbstimmungGuvKonten;
    private C1.Win.C1Ribbon.RibbonGroup rgKoreSituativ;
    private C1.Win.C1Ribbon.RibbonButton rbFehlendeKostenbuchung;
    private C1.Win.C1Ribbon.RibbonButton rbFehlendeKostenbuchungenKontoart;
    private C1.Win.C1Ribbon.RibbonGroup rgAnbuPeriodisch;
    private C1.Win.C1Ribbon.RibbonButton rbAnbuBuchungsabgleich;
    private C1.Win.C1Ribbon.RibbonGroup rgAnbuSituativ;
    private C1.Win.C1Ribbon.RibbonButton rbAfaMethodenAendern;
    private C1.Win.C1Ribbon.RibbonButton rbKalkulatorischeAfa;
    private C1.Win.C1Ribbon.RibbonButton rbAbstimmungAnlagenkonto;
    /// <summary>
    /// Declared last, but added to rgFibuSituativ in InitializeComponent and tagged with 1228 in
    /// InitRibbonBar.
    /// </summary>
    private C1.Win.C1Ribbon.RibbonButton rbAZFaelleOhneFWSteuerbetrag;
    /// <summary>
    /// Holds storage classes for method locals, one nested class per routine.
    /// </summary>
    private class SqlLocals
    {
        /// <summary>
        /// Plain fields for a correction routine. The amount array la_nBetrag is created with the
        /// bounds string "1:13".
        /// </summary>
        public class AbgangsperiodenwerteKorrigierenLocals
        {
            public SalNumber l_nBuchkreis = 0;
            public SalNumber l_nJahr = 0;
            public SalNumber l_nBelegRefID = 0;
            public SalNumber l_nStapelID = 0;
            public SalNumber l_nLfdNr = 0;
            public SalNumber l_nAnlagekonto = 0;
            public SalNumber l_nAfAkonto = 0;
            public SalString l_sInventarID = "";
            public SalNumber l_nUnterNr = 0;
            public SalNumber l_nPeriodeAb = 0;
            public SalArray<SalNumber> la_nBetrag = new SalArray<SalNumber>("1:13");
            public SalNumber l_nAfAAbgang = 0;
        }
        /// <summary>
        /// Locals of AnbuDummyBenutzerEintragen. The parameter field lives for one call, while the
        /// login time sits in the nested static class so that it outlives the call.
        /// </summary>
        public class AnbuDummyBenutzerEintragenLocals
        {
            public SalNumber bPar_Eintragen = 0;
            public static class Statics
            {
                /// <summary>
                /// Starts as SalDateTime.Null and is set only by the insert branch. Being static,
                /// the value is shared by all mdiMain instances in the process.
                /// </summary>
                public static SalDateTime dtStatic = SalDateTime.Null;
            }
        }
    }

    //
    //<design_manager res_class="Pelsaria.ProFI.Fibuabgl.mdiMain" res_ns="Pelsaria.ProFI.Fibuabgl.Forms">
    // NOTE: The following procedure is required by the Design Manager
    // It can be modified using the Design Manager.
    // Do not modify it using the code editor.
    void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mdiMain));
        this.rtFinanzbuchhaltung = new C1.Win.C1Ribbon.RibbonTab();
        this.rgFibuPeriodisch = new C1.Win.C1Ribbon.RibbonGroup();
        this.rbSaldenabgleich = new C1.Win.C1Ribbon.RibbonButton();
        this.rbBuchungsabgleich = new C1.Win.C1Ribbon.RibbonButton();
        this.rbUnbebuchteGJahreSchliessen = new C1.Win.C1Ribbon.RibbonButton();
        this.rbSaldenabgleichFordVerbDebKred = new C1.Win.C1Ribbon.RibbonButton();
        this.rgFibuSituativ = new C1.Win.C1Ribbon.RibbonGroup();
        this.rbBuchungskorrektur = new C1.Win.C1Ribbon.RibbonButton();
        this.rbFehlerndeKategorienNachtragen = new C1.Win.C1Ribbon.RibbonButton();
        this.rbSteuerinfosInOpVorgaenge = new C1.Win.C1Ribbon.RibbonButton();
        this.rbNettoSkonti = new C1.Win.C1Ribbon.RibbonButton();
        this.rbEwZahlungenAufEurOps = new C1.Win.C1Ribbon.RibbonButton();
        this.rbArchivFlags = new C1.Win.C1Ribbon.RibbonButton();
        this.rbVerwaisteOPSaKo = new C1.Win.C1Ribbon.RibbonButton();
        this.rtKostenrechnung = new C1.Win.C1Ribbon.RibbonTab();
        this.rgKorePeriodisch = new C1.Win.C1Ribbon.RibbonGroup();
        this.rbKoreSaldenabgleich = new C1.Win.C1Ribbon.RibbonButton();
        this.rbKoreBuchungsabgleich = new C1.Win.C1Ribbon.RibbonButton();
        this.rbAbstimmungGuvKonten = new C1.Win.C1Ribbon.RibbonButton();
        this.rgKoreSituativ = new C1.Win.C1Ribbon.RibbonGroup();
        this.rbFehlendeKostenbuchung = new C1.Win.C1Ribbon.RibbonButton();
        this.rbFehlendeKostenbuchungenKontoart = new C1.Win.C1Ribbon.RibbonButton();
        this.rtAnlagenbuchhaltung = new C1.Win.C1Ribbon.RibbonTab();
        this.rgAnbuPeriodisch = new C1.Win.C1Ribbon.RibbonGroup();
        this.rbAnbuBuchungsabgleich = new C1.Win.C1Ribbon.RibbonButton();
        this.rgAnbuSituativ = new C1.Win.C1Ribbon.RibbonGroup();
        this.rbAfaMethodenAendern = new C1.Win.C1Ribbon.RibbonButton();
        this.rbKalkulatorischeAfa = new C1.Win.C1Ribbon.RibbonButton();
        this.rbAbstimmungAnlagenkonto = new C1.Win.C1Ribbon.RibbonButton();
        this.rbAZFaelleOhneFWSteuerbetrag = new C1.Win.C1Ribbon.RibbonButton();
        ((System.ComponentModel.ISupportInitialize)(this.RibbonBar)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.StatusBar)).BeginInit();
        this.SuspendLayout();
        //
        // Images
        //
        this.rbModulAbi.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbModulAbi.LargeImage")));
        this.rbModulAbi.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbModulAbi.SmallImage")));
        this.rbModulAnbu.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbModulAnbu.LargeImage")));
        this.rbModulAnbu.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbModulAnbu.SmallImage")));
        this.rbModulChefinfo.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbModulChefinfo.LargeImage")));
        this.rbModulChefinfo.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbModulChefinfo.SmallImage")));
        this.rbModulFibu.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbModulFibu.LargeImage")));
        this.rbModulFibu.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbModulFibu.SmallImage")));
        this.rbModulKore.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbModulKore.LargeImage")));
        this.rbModulKore.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbModulKore.SmallImage")));
        this.rbModulOPos.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbModulOPos.LargeImage")));
        this.rbModulOPos.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbModulOPos.SmallImage")));
        this.rbModulRebu.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbModulRebu.LargeImage")));
        this.rbModulRebu.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbModulRebu.SmallImage")));
        this.rbModulSQLDex.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbModulSQLDex.LargeImage")));
        this.rbModulSQLDex.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbModulSQLDex.SmallImage")));
        this.rbModulSQLGDPdU.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbModulSQLGDPdU.LargeImage")));
        this.rbModulSQLGDPdU.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbModulSQLGDPdU.SmallImage")));
        this.rbDateiEditieren.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbDateiEditieren.LargeImage")));
        this.rbDateiEditieren.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbDateiEditieren.SmallImage")));
        this.rbRechner.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbRechner.LargeImage")));
        this.rbRechner.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbRechner.SmallImage")));
        this.rbZusatzprogramm1.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbZusatzprogramm1.LargeImage")));
        this.rbZusatzprogramm1.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbZusatzprogramm1.SmallImage")));
        this.rbZusatzprogramm2.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbZusatzprogramm2.LargeImage")));
        this.rbZusatzprogramm2.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbZusatzprogramm2.SmallImage")));
        this.rbZusatzprogramm3.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbZusatzprogramm3.LargeImage")));
        this.rbZusatzprogramm3.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbZusatzprogramm3.SmallImage")));
        this.rbUeberlappend.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbUeberlappend.SmallImage")));
        this.rbNebeneinander.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbNebeneinander.SmallImage")));
        this.rbSymboleAnordnen.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbSymboleAnordnen.SmallImage")));
        this.rbMaximiertTabs.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbMaximiertTabs.SmallImage")));
        this.rbSuchStart.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbSuchStart.SmallImage")));
        //
        // RibbonBar
        //
        this.RibbonBar.Tabs.Add(this.rtFinanzbuchhaltung);
        this.RibbonBar.Tabs.Add(this.rtKostenrechnung);
        this.RibbonBar.Tabs.Add(this.rtAnlagenbuchhaltung);
        //
        // RibbonApplicationMenu
        //
        this.RibbonApplicationMenu.Text = "Abgleichprogramm";
        //
        // rtFinanzbuchhaltung
        //
        this.rtFinanzbuchhaltung.Groups.Add(this.rgFibuPeriodisch);
        this.rtFinanzbuchhaltung.Groups.Add(this.rgFibuSituativ);
        this.rtFinanzbuchhaltung.Name = "rtFinanzbuchhaltung";
        this.rtFinanzbuchhaltung.Text = "Finanzbuchhaltung";
        //
        // rgFibuPeriodisch
        //
        this.rgFibuPeriodisch.Items.Add(this.rbSaldenabgleich);
        this.rgFibuPeriodisch.Items.Add(this.rbUnbebuchteGJahreSchliessen);
        this.rgFibuPeriodisch.Items.Add(this.rbFehlerndeKategorienNachtragen);
        this.rgFibuPeriodisch.Items.Add(this.rbSaldenabgleichFordVerbDebKred);
        this.rgFibuPeriodisch.Name = "rgFibuPeriodisch";
        this.rgFibuPeriodisch.Text = "Periodisch";
        //
        // rbSaldenabgleich
        //
        this.rbSaldenabgleich.Name = "rbSaldenabgleich";
        this.rbSaldenabgleich.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbSaldenabgleich.SmallImage")));
        //
        // rbBuchungsabgleich
        //
        this.rbBuchungsabgleich.Name = "rbBuchungsabgleich";
        this.rbBuchungsabgleich.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbBuchungsabgleich.SmallImage")));
        //
        // rbUnbebuchteGJahreSchliessen
        //
        this.rbUnbebuchteGJahreSchliessen.Name = "rbUnbebuchteGJahreSchliessen";
        this.rbUnbebuchteGJahreSchliessen.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbUnbebuchteGJahreSchliessen.SmallImage")));
        //
        // rbSaldenabgleichFordVerbDebKred
        //
        this.rbSaldenabgleichFordVerbDebKred.Name = "rbSaldenabgleichFordVerbDebKred";
        this.rbSaldenabgleichFordVerbDebKred.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbSaldenabgleichFordVerbDebKred.SmallImage")));
        //
        // rgFibuSituativ
        //
        this.rgFibuSituativ.Items.Add(this.rbBuchungskorrektur);
        this.rgFibuSituativ.Items.Add(this.rbNettoSkonti);
        this.rgFibuSituativ.Items.Add(this.rbSteuerinfosInOpVorgaenge);
        this.rgFibuSituativ.Items.Add(this.rbBuchungsabgleich);
        this.rgFibuSituativ.Items.Add(this.rbEwZahlungenAufEurOps);
        this.rgFibuSituativ.Items.Add(this.rbArchivFlags);
        this.rgFibuSituativ.Items.Add(this.rbVerwaisteOPSaKo);
        this.rgFibuSituativ.Items.Add(this.rbAZFaelleOhneFWSteuerbetrag);
        this.rgFibuSituativ.Items.Add(new C1.Win.C1Ribbon.RibbonButton { Name = "rbAuswahlFibuAbgleich", Tag = new ClickEventData(PM_Aktion, 1218, 0) });
        this.rgFibuSituativ.Items.Add(new C1.Win.C1Ribbon.RibbonButton { Name = "rbAuswahlEuroAbgleich", Tag = new ClickEventData(PM_Aktion, 1222, 0) });
        this.rgFibuSituativ.Name = "rgFibuSituativ";
        this.rgFibuSituativ.Text = "Situativ";
        //
        // rbBuchungskorrektur
        //
        this.rbBuchungskorrektur.Name = "rbBuchungskorrektur";
        this.rbBuchungskorrektur.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbBuchungskorrektur.SmallImage")));
        //
        // rbFehlerndeKategorienNachtragen
        //
        this.rbFehlerndeKategorienNachtragen.Name = "rbFehlerndeKategorienNachtragen";
        this.rbFehlerndeKategorienNachtragen.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbFehlerndeKategorienNachtragen.SmallImage")));
        //
        // rbSteuerinfosInOpVorgaenge
        //
        this.rbSteuerinfosInOpVorgaenge.Name = "rbSteuerinfosInOpVorgaenge";
        this.rbSteuerinfosInOpVorgaenge.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbSteuerinfosInOpVorgaenge.SmallImage")));
        //
        // rbNettoSkonti
        //
        this.rbNettoSkonti.Name = "rbNettoSkonti";
        this.rbNettoSkonti.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbNettoSkonti.SmallImage")));
        //
        // rbEwZahlungenAufEurOps
        //
        this.rbEwZahlungenAufEurOps.Name = "rbEwZahlungenAufEurOps";
        this.rbEwZahlungenAufEurOps.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbEwZahlungenAufEurOps.SmallImage")));
        //
        // rbArchivFlags
        //
        this.rbArchivFlags.Name = "rbArchivFlags";
        this.rbArchivFlags.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbArchivFlags.SmallImage")));
        //
        // rbVerwaisteOPSaKo
        //
        this.rbVerwaisteOPSaKo.Name = "rbVerwaisteOPSaKo";
        this.rbVerwaisteOPSaKo.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbVerwaisteOPSaKo.SmallImage")));
        //
        //  rtKostenrechnung
        //
        this.rtKostenrechnung.Groups.Add(this.rgKorePeriodisch);
        this.rtKostenrechnung.Groups.Add(this.rgKoreSituativ);
        this.rtKostenrechnung.Name = "rtKostenrechnung";
        this.rtKostenrechnung.Text = "Kostenrechnung";
        //
        // rgKorePeriodisch
        //
        this.rgKorePeriodisch.Items.Add(this.rbAbstimmungGuvKonten);
        this.rgKorePeriodisch.Items.Add(this.rbKoreSaldenabgleich);
        this.rgKorePeriodisch.Name = "rgKorePeriodisch";
        this.rgKorePeriodisch.Text = "Periodisch";
        //
        // rbKoreSaldenabgleich
        //
        this.rbKoreSaldenabgleich.Name = "rbKoreSaldenabgleich";
        this.rbKoreSaldenabgleich.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbKoreSaldenabgleich.SmallImage")));
        //
        // rbKoreBuchungsabgleich
        //
        this.rbKoreBuchungsabgleich.Name = "rbKoreBuchungsabgleich";
        this.rbKoreBuchungsabgleich.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbKoreBuchungsabgleich.SmallImage")));
        //
        // rbAbstimmungGuvKonten
        //
        this.rbAbstimmungGuvKonten.Name = "rbAbstimmungGuvKonten";
        this.rbAbstimmungGuvKonten.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbAbstimmungGuvKonten.SmallImage")));
        //
        // rgKoreSituativ
        //
        this.rgKoreSituativ.Items.Add(this.rbFehlendeKostenbuchung);
        this.rgKoreSituativ.Items.Add(this.rbFehlendeKostenbuchungenKontoart);
        this.rgKoreSituativ.Items.Add(this.rbKoreBuchungsabgleich);
        this.rgKoreSituativ.Items.Add(new C1.Win.C1Ribbon.RibbonButton { Name = "rbAuswahlKoreAbgleich", Tag = new ClickEventData(PM_Aktion, 1221, 0) });
        this.rgKoreSituativ.Name = "rgKoreSituativ";
        this.rgKoreSituativ.Text = "Situativ";
        //
        // rbFehlendeKostenbuchung
        //
        this.rbFehlendeKostenbuchung.Name = "rbFehlendeKostenbuchung";
        this.rbFehlendeKostenbuchung.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbFehlendeKostenbuchung.SmallImage")));
        //
        // rbFehlendeKostenbuchungenKontoart
        //
        this.rbFehlendeKostenbuchungenKontoart.Name = "rbFehlendeKostenbuchungenKontoart";
        this.rbFehlendeKostenbuchungenKontoart.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbFehlendeKostenbuchungenKontoart.SmallImage")));
        //
        // rtAnlagenbuchhaltung
        //
        this.rtAnlagenbuchhaltung.Groups.Add(this.rgAnbuPeriodisch);
        this.rtAnlagenbuchhaltung.Groups.Add(this.rgAnbuSituativ);
        this.rtAnlagenbuchhaltung.Name = "rtAnlagenbuchhaltung";
        this.rtAnlagenbuchhaltung.Text = "Anlagenbuchhaltung";
        //
        // rgAnbuPeriodisch
        //
        this.rgAnbuPeriodisch.Items.Add(this.rbAbstimmungAnlagenkonto);
        this.rgAnbuPeriodisch.Name = "rgAnbuPeriodisch";
        this.rgAnbuPeriodisch.Text = "Periodisch";
        //
        // rbAnbuBuchungsabgleich
        //
        this.rbAnbuBuchungsabgleich.Name = "rbAnbuBuchungsabgleich";
        this.rbAnbuBuchungsabgleich.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbAnbuBuchungsabgleich.SmallImage")));
        //
        // rgAnbuSituativ
        //
        this.rgAnbuSituativ.Items.Add(this.rbAfaMethodenAendern);
        this.rgAnbuSituativ.Items.Add(this.rbKalkulatorischeAfa);
        this.rgAnbuSituativ.Items.Add(this.rbAnbuBuchungsabgleich);
        this.rgAnbuSituativ.Name = "rgAnbuSituativ";
        this.rgAnbuSituativ.Text = "Situativ";
        //
        // rbAfaMethodenAendern
        //
        this.rbAfaMethodenAendern.Name = "rbAfaMethodenAendern";
        this.rbAfaMethodenAendern.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbAfaMethodenAendern.SmallImage")));
        //
        // rbKalkulatorischeAfa
        //
        this.rbKalkulatorischeAfa.Name = "rbKalkulatorischeAfa";
        this.rbKalkulatorischeAfa.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbKalkulatorischeAfa.SmallImage")));
        //
        // rbAbstimmungAnlagenkonto
        //
        this.rbAbstimmungAnlagenkonto.Name = "rbAbstimmungAnlagenkonto";
        this.rbAbstimmungAnlagenkonto.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbAbstimmungAnlagenkonto.SmallImage")));
        //
        // rbAZFaelleOhneFWSteuerbetrag
        //
        this.rbAZFaelleOhneFWSteuerbetrag.Name = "rbAZFaelleOhneFWSteuerbetrag";
        this.rbAZFaelleOhneFWSteuerbetrag.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbAZFaelleOhneFWSteuerbetrag.SmallImage")));
        //
        // AutoScaleMode
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        //
        // ClientSize
        //
        this.ClientSize = new System.Drawing.Size(864, 637);
        //
        //
        // Name
        //
        this.Name = "mdiMain";
        //
        // TabbedMdi
        //
        this.TabbedMdi.MaxWidth = 270;
        //
        // Text
        //
        this.Text = "mdiMain";
        //
        // IconName
        //
        this.IconName = "fibuabgl.ico";
        //
        // Events
        //
        this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.mdiMain_WindowActions);
        //
        // mdiMain
        //
        this.Controls.SetChildIndex(this.StatusBar, 0);
        this.Controls.SetChildIndex(this.RibbonBar, 0);
        this.Controls.SetChildIndex(this.ToolBar, 0);
        ((System.ComponentModel.ISupportInitialize)(this.RibbonBar)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.StatusBar)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    //</design_manager>
}
