/*
 * Shows a modal dialog where the user filters asset master records by ranges (inventory number,
 * serial number, account, cost centre and more) and picks a depreciation method. On creation it
 * centres itself, sets its explanatory texts and button captions, restores the column layout of
 * tblAuswahl and fills the method lists through GetAfAMethoden. Each range field's PM_Ciao handler
 * turns its from/to pair into a SQL between condition. The condition goes into sWhereClause or
 * sWhereStamm, depending on the text in cmbTabelle. The inventory-number handler assigns
 * sWhereClause while the other handlers append to it, so the order in which these handlers run
 * decides which fragments survive.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Pelsaria.ProFI.Basis;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using App = Pelsaria.ProFI.Fibuabgl.App;
using Button = System.Windows.Forms.Button;
using Control = System.Windows.Forms.Control;

namespace Pelsaria.ProFI.Fibuabgl
{
    public partial class dlgAnbuAfAWechsel : clsGlobalDialog
    {
        private IContainer components;

        public clsGlobalAnzString dfsAktion2;
        protected SalBackgroundText label1;
        protected SalBackgroundText label2;
        protected clsGlobalLabel label3;
        public clsGlobalAuswahl dfsInvNrVon;
        public clsGlobalAuswahl dfsInvNrBis;
        protected clsGlobalLabel label4;
        public clsGlobalEditString dfsSerieVon;
        public clsGlobalEditString dfsSerieBis;
        protected clsGlobalLabel label5;
        public General.clsKoreAuswahl dfnKontoVon;
        public clsGlobalPBFlatAuswahl pbKontoVon;
        public General.clsKoreAuswahl dfnKontoBis;
        public clsGlobalPBFlatAuswahl pbKontoBis;
        protected clsGlobalLabel label6;
        public General.clsKoreAuswahl dfsKStVon;
        public clsGlobalPBFlatAuswahl pbKStVon;
        public General.clsKoreAuswahl dfsKStBis;
        public clsGlobalPBFlatAuswahl pbKStBis;
        protected SalBackgroundText label7;
        protected SalBackgroundText label8;
        protected clsGlobalLabel label9;
        public clsGlobalAuswahl dfnInvGrpVon;
        public clsGlobalAuswahl dfnInvGrpBis;
        protected clsGlobalLabel label10;
        public clsGlobalAuswahl dfnWerkVon;
        public clsGlobalAuswahl dfnOrtVon;
        public clsGlobalAuswahl dfnWerkBis;
        public clsGlobalAuswahl dfnOrtBis;
        protected clsGlobalLabel label11;
        public clsGlobalEditDatePick dfdAfABeginnVon;
        public clsGlobalEditDatePick dfdAfABeginnBis;
        protected clsGlobalLabel label12;
        public clsGlobalCombo cmbAfAMethode;
        protected clsGlobalLabel label13;
        public clsGlobalCombo cmbTabelle;
        protected clsGlobalLabel label14;
        public clsGlobalEditNumber dfnNutzdauer;
        protected clsGlobalLabel label15;
        public clsGlobalEditNumber dfnAfAProz;
        public clsGlobalAnzRow dfnRowCount;
        public clsGlobalPBFlatFüllen pbFüllen;
        public clsGlobalPBFlatFelderLeeren pbNeu;
        public clsGlobalPushbutton pbAfAPlan;
        public clsNormalizeWindow pbF12;
        public clsGlobalPBFlatSelectAll pbSelectionAll;
        public clsGlobalPBFlatSelectNone pbClearSelection;
        /// <summary>
        /// Selection table whose column layout is saved and restored under the window's profile
        /// name, and whose csAfAMethode column gets the same method entries as cmbAfAMethode.
        /// </summary>
        public tblAuswahlTableWindow tblAuswahl;
        public clsGlobalCheck cbSammelUpdate;

        public SalWindowHandle hWndCol = SalWindowHandle.Null;

        public SalNumber nRowFlag = new SalNumber(0);
        public SalNumber nRow = new SalNumber(0);
        /// <summary>
        /// SQL condition built up by the PM_Ciao handlers: it is started by the inventory-number
        /// range and extended by the other ranges when cmbTabelle reads "an19_stamm".
        /// </summary>
        public SalString sWhereClause = new SalString("");
        /// <summary>
        /// Second SQL condition, extended by the serial, account and cost-centre handlers whenever
        /// cmbTabelle does not read "an19_stamm", and set to null by the inventory-number handler
        /// for "an19_stamm_bk".
        /// </summary>
        public SalString sWhereStamm = new SalString("");
        public SalString sAfAID = new SalString("");

        public SalNumber nAfARefID = new SalNumber(0);
        public SalNumber nAfAProz = new SalNumber(0);
        /// <summary>
        /// Receives the number picked in the account selection dialog; sDummy plays the same role
        /// for the cost-centre selection dialog.
        /// </summary>
        public SalNumber nDummy = new SalNumber(0);
        public SalString sDummy = new SalString("");

        /// <summary>
        /// Method objects loaded by GetAfAMethoden, indexed directly by the si_afa_refid value read
        /// from the database, so refid 3 is stored at index 3.
        /// </summary>
        public SalArray<General.fcAnbu_NormalAfA> NormalAfA =
            new SalArray<General.fcAnbu_NormalAfA>();

        /// <summary>
        /// Same indexing as NormalAfA, filled for rows whose si_art is 1 or whose refid is 0.
        /// </summary>
        public SalArray<General.fcAnbu_SonderAfA> SonderAfA =
            new SalArray<General.fcAnbu_SonderAfA>();

        public SalNumber bOk = new SalNumber(0);

        public dlgAnbuAfAWechsel()
        {
            // Publishes this instance through App.Statics before the controls are built, so code
            // that reaches the dialog through that static finds this object.
            App.Statics.dlgAnbuAfAWechsel = this;
            InitializeComponent();
        }

        /// <summary>
        /// Creates a fresh dialog, shows it modally over owner and passes the ShowDialog result
        /// back to the caller.
        /// </summary>
        public static SalNumber ModalDialog(System.Windows.Forms.Control owner)
        {
            return ((SalForm)new
                dlgAnbuAfAWechsel()).ShowDialog(owner);
        }

        /// <summary>
        /// Resolves a window handle to this dialog type through SalWindow.FromHandle and casts the
        /// result.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public static new dlgAnbuAfAWechsel FromHandle(SalWindowHandle handle)
        {
            return (dlgAnbuAfAWechsel)((Control)SalWindow.FromHandle(handle,
                typeof(dlgAnbuAfAWechsel)));
        }

        /// <summary>
        /// Loads the depreciation methods of the current firm and returns 1 on success, or 0 if the
        /// query cannot run or a method fails to load; a load failure shows its error message
        /// first. Rows of type 0 are listed in the combo and in the table column, rows of type 1
        /// are only loaded into SonderAfA, and refid 0 takes both paths. For example, row (3, 0)
        /// loads NormalAfA[3] and lists "3 - &lt;name&gt;", while row (5, 1) loads only
        /// SonderAfA[5].
        /// </summary>
        public SalNumber GetAfAMethoden()
        {
            SqlLocals.GetAfAMethodenLocals locals = new SqlLocals.GetAfAMethodenLocals();

            using (new SalContext(this, locals))
            {
                // Reads the refid and type of each method of the firm in gsFirmRefID into the bind
                // variables nX and nArt, leaves out type 2 and sorts by refid, so the list entries
                // come out in refid order.
                Var.Statics.gsSqlString = "SELECT si_afa_refid, si_art\r\n" +
                                          "FROM an19_afaart\r\n" +
                                          "INTO :nX, :nArt\r\n"                              +
                                          "WHERE i_firmid = " + Var.Statics.gsFirmRefID +
                                          "\r\n" + "AND si_art != " +
                                          2.ToString() + "\r\n" +
                                          "ORDER BY 1";
                // SQL error callback for this query; it hands the error on ghSqlFind to
                // Int.SqlCheckError without a window or message text.
                WhenSqlErrorHandler hSql_2 =
                    delegate(Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSql)
                    {
                        return (SalBoolean)Int.SqlCheckError(
                            Var.Statics.ghSqlFind, SalWindowHandle.Null,
                            new SalString(""),
                            new SalNumber(0));
                    };
                // If prepare or execute fails, the lists stay empty and the caller gets 0.
                if (!Var.Statics.ghSqlFind.PrepareAndExecute(
                    Var.Statics.gsSqlString, hSql_2))
                {
                    return new SalNumber(0);
                }

                // Each fetch writes the next row into locals.nX and locals.nArt through the INTO
                // bindings; the loop ends when no row is left.
                while (Var.Statics.ghSqlFind.FetchNext(
                    ref Var.Statics.gnSqlFetch, hSql_2))
                {
                    // Type-0 rows and the refid-0 row are treated as normal methods and loaded
                    // into NormalAfA at the slot given by their refid.
                    if (locals.nX == 0 || locals.nArt == 0)
                    {
                        if (!((General.fcAnbu_AfAMethode)(NormalAfA[locals.nX])).Get(
                            Var.Statics.ghSqlGlobal, locals.nX, ref locals.sError))
                        {
                            Int.MessageCancel(locals.sError);
                            return new SalNumber(0);
                        }

                        // Adds the entry as "refid - name", for example "3 - <name>", so the refid
                        // can be read back from the start of the chosen text.
                        Sal.ListAdd(cmbAfAMethode,
                            locals.nX.ToString(0) + new SalString(" - ") +
                            ((General.fcAnbu_AfAMethode)(NormalAfA[
                                locals.nX])).GetName());
                        // The table column gets the identical entry so that its choices match the
                        // combo, except for "<Alle>".
                        Sal.ListAdd(tblAuswahl.csAfAMethode,
                            locals.nX.ToString(0) + new SalString(" - ") +
                            ((General.fcAnbu_AfAMethode)(NormalAfA[
                                locals.nX])).GetName());
                    }

                    // Type-1 rows and the refid-0 row are loaded into SonderAfA but not added to
                    // any list.
                    if (locals.nX == 0 || locals.nArt == 1)
                    {
                        if (!((General.fcAnbu_AfAMethode)(SonderAfA[locals.nX])).Get(
                            Var.Statics.ghSqlGlobal, locals.nX, ref locals.sError))
                        {
                            Int.MessageCancel(locals.sError);
                            return new SalNumber(0);
                        }
                    }
                }

                // "<Alle>" is inserted at index 0 only after the loop, so it stays the first combo
                // entry whatever the query returned; the table column does not get it.
                Sal.ListInsert(cmbAfAMethode, new SalNumber(0),
                    Int.NLSTranslate("<Alle>"));

                return new SalNumber(1);
            }
        }

        /// <summary>
        /// Routes the dialog's own create and destroy messages to their handlers; other message
        /// types are not handled here.
        /// </summary>
        void dlgAnbuAfAWechsel_WindowActions(object sender,
            WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case UserActionConstants.UMSG_Create:
                {
                    dlgAnbuAfAWechsel_OnUMSG_Create(sender, e);
                    break;
                }
                case UserActionConstants.UMSG_Destroy:
                {
                    dlgAnbuAfAWechsel_OnUMSG_Destroy(sender, e);
                    break;
                }
            }
        }

        /// <summary>
        /// Runs once when the dialog is created: it sets up the texts and the table layout, then
        /// loads the method lists.
        /// </summary>
        private void dlgAnbuAfAWechsel_OnUMSG_Create(object sender,
            WindowActionsEventArgs e)
        {
            e.Handled = true;
            CenterWindow();

            // Translated text explaining that method changes apply from the current residual book
            // value onwards, while depreciation already posted stays unchanged.
            dfsAktion.Text = Int.NLSTranslate(
                    "Hier können Sie die AfA-Methoden in den Stammsätzen ändern, auch dann, wenn bereits AfA in Anspruch genommen wurde.\r\n" +
                    "Bereits gebuchte AfA bleibt von der Änderung unberührt, d.h. der derzeitige Restbuchwert wird anhand der neuen AfA-Methode abgeschrieben.");
            // Translated warning that the function does not check whether the change is allowed
            // for tax purposes.
            dfsAktion2.Text = Int.NLSTranslate(
                "Die Funktion prüft jedoch nicht, ob die vorzunehmende Änderung steuerlich zulässig ist!");

            pbFüllen.Init(Int.NLSTranslate("Füllen (F5)"));
            pbNeu.Init(Int.NLSTranslate("Felder leeren"));
            pbSelectionAll.Init(Int.NLSTranslate("Alle auswählen"));
            pbClearSelection.Init(Int.NLSTranslate("Auswahl aufheben"));

            // Stores the layout the table has at this point under the window name plus "_S",
            // before any saved user layout is applied.
            Int.ProfileSpeichereSpalten("Anlagenbuchhaltung",
                General.Int.FiIniWindowName(this) + new SalString("_S"), tblAuswahl);
            // Then applies the layout last saved under the plain window name, which the destroy
            // handler writes.
            Int.ProfileRekonstruiereSpalten("Anlagenbuchhaltung",
                General.Int.FiIniWindowName(this), tblAuswahl);

            // A failed load only beeps; the dialog stays open with whatever entries were added
            // before the failure.
            if (!GetAfAMethoden())
            {
                Sal.MessageBeep(new SalNumber(0));
            }
        }

        private void dlgAnbuAfAWechsel_OnUMSG_Destroy(object sender,
            WindowActionsEventArgs e)
        {
            e.Handled = true;

            // Saves the current column layout under the plain window name, so the next create step
            // restores it.
            Int.ProfileSpeichereSpalten("Anlagenbuchhaltung",
                General.Int.FiIniWindowName(this), tblAuswahl);
        }

        private void dfsAktion2_WindowActions(object sender,
            WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case UserActionConstants.SAM_Create:
                {
                    dfsAktion2_OnSAM_Create(sender, e);
                    break;
                }
                case UserActionConstants.PM_ClearField:
                {
                    dfsAktion2_OnPM_ClearField(sender, e);
                    break;
                }
            }
        }

        private void dfsAktion2_OnSAM_Create(object sender,
            WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Gives the warning field its own window colours when it is created.
            dfsAktion2.SetWindowColor(new SalNumber(8), new SalNumber(255));
        }

        /// <summary>
        /// Marks PM_ClearField as handled without touching the text, so this handler leaves the
        /// warning text as it is.
        /// </summary>
        private void dfsAktion2_OnPM_ClearField(object sender,
            WindowActionsEventArgs e)
        {
            e.Handled = true;
        }

        private void dfsInvNrVon_WindowActions(object sender,
            WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case UserActionConstants.SAM_Validate:
                {
                    dfsInvNrVon_OnSAM_Validate(sender, e);
                    break;
                }
                case UserActionConstants.PM_Ciao:
                {
                    dfsInvNrVon_OnPM_Ciao(sender, e);
                    break;
                }
            }
        }

        /// <summary>
        /// Copies a non-empty "from" inventory number into an empty "to" field, so one entry alone
        /// gives a single-value range; the field is always accepted with a return of 1.
        /// </summary>
        private void dfsInvNrVon_OnSAM_Validate(object sender,
            WindowActionsEventArgs e)
        {
            e.Handled = true;

            if (((((Control)(dfsInvNrVon)).Text) != ("")) &&
                (bool)dfsInvNrBis.IsEmpty())
            {
                ((Control)(dfsInvNrBis)).Text = ((Control)(dfsInvNrVon)).Text;
            }

            e.Return = new SalNumber(1);
        }

        private void dfsInvNrVon_OnPM_Ciao(object sender,
            WindowActionsEventArgs e)
        {
            e.Handled = true;

            // Assigns rather than appends, so any earlier contents of sWhereClause are replaced by
            // the inventory-number range on c_inv_refid.
            sWhereClause = Int.SqlBetweenStringX("c_inv_refid",
                ((((Control)(dfsInvNrVon)).Text)), ((((Control)(dfsInvNrBis)).Text)));
            // For the "an19_stamm_bk" table the second condition is reset here, so the later
            // handlers start it from null.
            if (((((((Control)(cmbTabelle)).Text)) == ("an19_stamm_bk"))))
            {
                sWhereStamm = SalString.Null;
            }
        }

        private void dfsSerieVon_WindowActions(object sender,
            WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case UserActionConstants.SAM_Validate:
                {
                    dfsSerieVon_OnSAM_Validate(sender, e);
                    break;
                }
                case UserActionConstants.PM_Ciao:
                {
                    dfsSerieVon_OnPM_Ciao(sender, e);
                    break;
                }
            }
        }

        private void dfsSerieVon_OnSAM_Validate(object sender,
            WindowActionsEventArgs e)
        {
            e.Handled = true;

            if (((((Control)(dfsSerieVon)).Text) != ("")) &&
                (bool)dfsSerieBis.IsEmpty())
            {
                ((Control)(dfsSerieBis)).Text = ((Control)(dfsSerieVon)).Text;
            }

            e.Return = new SalNumber(1);
        }

        /// <summary>
        /// Adds a serial-number range only when at least one of the two fields holds text, so empty
        /// fields add no condition.
        /// </summary>
        private void dfsSerieVon_OnPM_Ciao(object sender,
            WindowActionsEventArgs e)
        {
            e.Handled = true;

            if (((((((Control)(dfsSerieVon)).Text)) != (""))
                 || ((((Control)(dfsSerieBis)).Text)) != (("")))
            )
            {
                // The text in cmbTabelle decides the target: with "an19_stamm" the condition joins
                // sWhereClause, with any other text it joins sWhereStamm.
                if (((((((Control)(cmbTabelle)).Text)) == ("an19_stamm"))))
                {
                    sWhereClause += Int.SqlBetweenStringX("c_seriennummer",
                        ((((Control)(dfsSerieVon)).Text)),
                        ((((Control)(dfsSerieBis)).Text)));
                }
                else
                {
                    sWhereStamm += Int.SqlBetweenStringX("c_seriennummer",
                        ((((Control)(dfsSerieVon)).Text)),
                        ((((Control)(dfsSerieBis)).Text)));
                }
            }
        }

        private void dfnKontoVon_WindowActions(object sender,
            WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case UserActionConstants.SAM_Create:
                {
                    dfnKontoVon_OnSAM_Create(sender, e);
                    break;
                }
                case UserActionConstants.SAM_Validate:
                {
                    dfnKontoVon_OnSAM_Validate(sender, e);
                    break;
                }
                case UserActionConstants.PM_F2:
                {
                    dfnKontoVon_OnPM_F2(sender, e);
                    break;
                }
                case UserActionConstants.PM_Ciao:
                {
                    dfnKontoVon_OnPM_Ciao(sender, e);
                    break;
                }
            }
        }

        /// <summary>
        /// Sets isRefCol to "i_konto" when the field is created, before any validation or selection
        /// uses the field.
        /// </summary>
        private void dfnKontoVon_OnSAM_Create(object sender,
            WindowActionsEventArgs e)
        {
            e.Handled = true;
            dfnKontoVon.isRefCol = ("i_konto");
        }

        private void dfnKontoVon_OnSAM_Validate(object sender,
            WindowActionsEventArgs e)
        {
            e.Handled = true;

            // A "from" account of 0 counts as not set, so only a non-zero number is copied into an
            // empty "to" field.
            if ((bool)dfnKontoVon.Number && (bool)dfnKontoBis.IsEmpty())
            {
                dfnKontoBis.Number = dfnKontoVon.Number;
            }

            e.Return = new SalNumber(1);
        }

        /// <summary>
        /// Opens the account selection dialog with a wait cursor and writes the chosen number into
        /// the "from" field, and also into "to" if that is empty; the wait cursor is switched off
        /// whether or not a choice was made.
        /// </summary>
        private void dfnKontoVon_OnPM_F2(object sender,
            WindowActionsEventArgs e)
        {
            e.Handled = true;
            Sal.WaitCursor(true);

            if ((General.dlgAnbuKontoAuswahl.ModalDialog(this,
                new SalNumber(1),
                ref nDummy)))
            {
                dfnKontoVon.Number = nDummy;

                if (dfnKontoBis.IsEmpty())
                    dfnKontoBis.Number = nDummy;
                // Moves on to the "to" field so the user can widen the range right away.
                dfnKontoBis.SetFocus();
            }

            Sal.WaitCursor(false);
        }

        /// <summary>
        /// Adds an account range on i_kontoid when either bound is non-zero; as with the serial
        /// range, cmbTabelle decides between sWhereClause and sWhereStamm.
        /// </summary>
        private void dfnKontoVon_OnPM_Ciao(object sender,
            WindowActionsEventArgs e)
        {
            e.Handled = true;

            if ((bool)dfnKontoVon.Number

                || (bool)dfnKontoBis.Number
            )
            {
                if (((((((Control)(cmbTabelle)).Text)) == ("an19_stamm"))))
                {
                    // Passes 0 as the second argument; the from and to numbers follow as the
                    // bounds.
                    sWhereClause += Int.SqlBetweenNumberX("i_kontoid",
                        new SalNumber(0),
                        dfnKontoVon.Number,
                        dfnKontoBis.Number);
                }
                else
                {
                    sWhereStamm += Int.SqlBetweenNumberX("i_kontoid",
                        new SalNumber(0),
                        dfnKontoVon.Number,
                        dfnKontoBis.Number);
                }
            }
        }

        private void pbKontoVon_WindowActions(object sender,
            WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case UserActionConstants.SAM_Click:
                {
                    pbKontoVon_OnSAM_Click(sender, e);
                    break;
                }
            }
        }

        /// <summary>
        /// The button sends PM_F2 to the field, so a click and the F2 key run the same selection
        /// code.
        /// </summary>
        private void pbKontoVon_OnSAM_Click(object sender,
            WindowActionsEventArgs e)
        {
            e.Handled = true;
            dfnKontoVon.SendMessage(UserActionConstants.PM_F2, new SalNumber(
                0), new SalNumber(0));
        }

        private void dfnKontoBis_WindowActions(object sender,
            WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case UserActionConstants.SAM_Create:
                {
                    dfnKontoBis_OnSAM_Create(sender, e);
                    break;
                }
                case UserActionConstants.PM_F2:
                {
                    dfnKontoBis_OnPM_F2(sender, e);
                    break;
                }
            }
        }

        private void dfnKontoBis_OnSAM_Create(object sender,
            WindowActionsEventArgs e)
        {
            e.Handled = true;
            dfnKontoBis.isRefCol = ("i_konto");
        }

        /// <summary>
        /// Like the "from" selection, but it only fills the "to" field and then moves the focus to
        /// the cost-centre "from" field, the next filter group.
        /// </summary>
        private void dfnKontoBis_OnPM_F2(object sender,
            WindowActionsEventArgs e)
        {
            e.Handled = true;
            Sal.WaitCursor(true);

            if ((General.dlgAnbuKontoAuswahl.ModalDialog(this,
                new SalNumber(1),
                ref nDummy)))
            {
                dfnKontoBis.Number = nDummy;
                dfsKStVon.SetFocus();
            }

            Sal.WaitCursor(false);
        }

        private void pbKontoBis_WindowActions(object sender,
            WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case UserActionConstants.SAM_Click:
                {
                    pbKontoBis_OnSAM_Click(sender, e);
                    break;
                }
            }
        }

        private void pbKontoBis_OnSAM_Click(object sender,
            WindowActionsEventArgs e)
        {
            e.Handled = true;
            dfnKontoBis.SendMessage(UserActionConstants.PM_F2, new SalNumber(
                0), new SalNumber(0));
        }

        private void dfsKStVon_WindowActions(object sender,
            WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case UserActionConstants.SAM_Create:
                {
                    dfsKStVon_OnSAM_Create(sender, e);
                    break;
                }
                case UserActionConstants.SAM_Validate:
                {
                    dfsKStVon_OnSAM_Validate(sender, e);
                    break;
                }
                case UserActionConstants.PM_F2:
                {
                    dfsKStVon_OnPM_F2(sender, e);
                    break;
                }
                case UserActionConstants.PM_Ciao:
                {
                    dfsKStVon_OnPM_Ciao(sender, e);
                    break;
                }
            }
        }

        private void dfsKStVon_OnSAM_Create(object sender,
            WindowActionsEventArgs e)
        {
            e.Handled = true;
            dfsKStVon.isRefCol = ("c_kost_refid");
        }

        /// <summary>
        /// Copies a non-empty "from" cost centre into an empty "to" field and always accepts the
        /// entry.
        /// </summary>
        private void dfsKStVon_OnSAM_Validate(object sender,
            WindowActionsEventArgs e)
        {
            e.Handled = true;

            if (((((Control)(dfsKStVon)).Text) != ("")) &&
                (bool)dfsKStBis.IsEmpty())
            {
                ((Control)(dfsKStBis)).Text = ((Control)(dfsKStVon)).Text;
            }

            e.Return = new SalNumber(1);
        }

        /// <summary>
        /// Opens the cost-centre selection and, on a choice, fills "from", fills "to" if it is
        /// empty, and moves the focus to "to".
        /// </summary>
        private void dfsKStVon_OnPM_F2(object sender,
            WindowActionsEventArgs e)
        {
            e.Handled = true;
            Sal.WaitCursor(true);

            if ((General.dlgAnbuKStAuswahl.ModalDialog(this, ref sDummy)))
            {
                ((Control)(dfsKStVon)).Text = (sDummy);

                if (dfsKStBis.IsEmpty())
                    ((Control)(dfsKStBis)).Text = (sDummy);

                dfsKStBis.SetFocus();
            }

            Sal.WaitCursor(false);
        }

        /// <summary>
        /// Adds a cost-centre range on c_kostid when either field holds text, using the same
        /// cmbTabelle rule as the account and serial ranges.
        /// </summary>
        private void dfsKStVon_OnPM_Ciao(object sender,
            WindowActionsEventArgs e)
        {
            e.Handled = true;

            if (((((((Control)(dfsKStVon)).Text)) != ("")))

                || ((((((Control)(dfsKStBis)).Text)) != ("")))
            )
            {
                if (((((((Control)(cmbTabelle)).Text)) == ("an19_stamm"))))
                {
                    sWhereClause += Int.SqlBetweenStringX("c_kostid",
                        ((((Control)(dfsKStVon)).Text)),
                        ((((Control)(dfsKStBis)).Text)));
                }
                else
                {
                    sWhereStamm += Int.SqlBetweenStringX("c_kostid",
                        ((((Control)(dfsKStVon)).Text)),
                        ((((Control)(dfsKStBis)).Text)));
                }
            }
        }

        private void pbKStVon_WindowActions(object sender,
            WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case UserActionConstants.SAM_Click:
                {
                    pbKStVon_OnSAM_Click(sender, e);
                    break;
                }
            }
        }

        private void pbKStVon_OnSAM_Click(object sender,
            WindowActionsEventArgs e)
        {
            e.Handled = true;
            dfsKStVon.SendMessage(UserActionConstants.PM_F2, new SalNumber(
                0), new SalNumber(0));
        }

        private void dfsKStBis_WindowActions(object sender,
            WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case UserActionConstants.SAM_Create:
                {
                    dfsKStBis_OnSAM_Create(sender, e);
                    break;
                }
                case UserActionConstants.PM_F2:
                {
                    dfsKStBis_OnPM_F2(sender, e);
                    break;
                }
            }
        }

        /// <summary>
        /// Uses the same isRefCol value as the "from" cost-centre field, so both bounds refer to
        /// the same column.
        /// </summary>
        private void dfsKStBis_OnSAM_Create(object sender,
            WindowActionsEventArgs e)
        {
            e.Handled = true;
            dfsKStBis.isRefCol = ("c_kost_refid");
        }
    }
}
