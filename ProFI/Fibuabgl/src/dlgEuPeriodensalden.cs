/*
 * Lets the user pick one or more fiscal years that began before the euro start date and,
 * optionally, a from/to account range. It then has fcFi_JahrAbschluß compute and carry forward
 * euro period balances for each chosen year. The window's create action centres the dialog and
 * opens hSql1, the connection shared by the count query and every JahrAbschluß call; the destroy
 * action closes it. The year list fills itself on creation by stepping yearly from the company
 * start date. Clicking OK checks the selection, single-user mode and a confirmation, then
 * processes and commits the years one at a time, stopping at the first failure.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;

using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;

namespace Pelsaria.ProFI.Fibuabgl
{
    #pragma warning disable CS0436
    /// <summary>
    /// Modal dialog on top of clsGlobalDialog. The class is not partial and does not declare
    /// frame1, ClientArea, dfsAktion, pbOk or pbEsc, so those come from the base. This class adds
    /// the year list and the two account number fields.
    /// </summary>
    public class dlgEuPeriodensalden : clsGlobalDialog
    #pragma warning restore CS0436
    {
        private System.ComponentModel.IContainer components;
        protected clsGlobalGroup groupBox1;
        protected clsGlobalLabel label1;
        public clsGlobalListBox lbAuswahl;
        protected clsGlobalLabel label2;
        public clsGlobalKontonummer dfnKontoVon;
        protected clsGlobalLabel label3;
        public clsGlobalKontonummer dfnKontoBis;

        /// <summary>
        /// Date cursor used only while the year list is filled. It walks from the company start
        /// date up to the start of the current fiscal year.
        /// </summary>
        public SalDateTime dtDatum = SalDateTime.Null;
        /// <summary>
        /// Shared counter with three uses: the index returned when a year is added to the list, the
        /// loop counter over selected items and chosen years, and the bind target of the SELECT
        /// COUNT(*) INTO :nIndex query. Each for loop in the OK handler resets it to 0, so the
        /// count written there does not disturb the year loop that follows.
        /// </summary>
        public SalNumber nIndex = 0;
        /// <summary>
        /// Account restriction fragment built by KonteneinschränkungX when OK is pressed. The OK
        /// handler only uses it to decide whether the account count query runs.
        /// </summary>
        public SalString sEinschränkung = "";
        /// <summary>
        /// Receives the indexes of the selected list items from GetListSelectedItems. It is emptied
        /// before each read so that no indexes from an earlier click remain.
        /// </summary>
        public SalArray<SalNumber> naAusgewählt = new SalArray<SalNumber>();
        /// <summary>
        /// Fiscal years parsed from the selected list entries. Only nonzero numbers are added, and
        /// the processing loop walks this list in its stored order.
        /// </summary>
        public fcFi_ListNum Ausgewählt = new fcFi_ListNum();
        /// <summary>
        /// Does the per-year work: determining the euro balances and carrying balances forward for
        /// Sako and Peko accounts, all on hSql1.
        /// </summary>
        public fcFi_JahrAbschluß JahrAbschluß = new fcFi_JahrAbschluß();
        /// <summary>
        /// Connection opened in the create action and disconnected in the destroy action. Every SQL
        /// statement and JahrAbschluß call in the OK run goes through it, and the per-year commit
        /// is issued on it as well.
        /// </summary>
        public SalSqlHandle hSql1 = SalSqlHandle.Null;
        public SalNumber nGeJahr = 0;
        public SalNumber nVon = 0;
        public SalNumber nBis = 0;
        /// <summary>
        /// Decides whether the Sako carry-forward steps run for each year. It starts true on every
        /// click and is cleared only when an account restriction exists and the count of matching
        /// KO accounts comes back as 0.
        /// </summary>
        public SalNumber bMitSako = 0;

        public dlgEuPeriodensalden() : base()
        {
            // The static reference is set before InitializeComponent, so code reached during
            // control creation can already find this instance. Dispose clears it again.
            App.Statics.dlgEuPeriodensalden = this;

            InitializeComponent();
        }

        /// <summary>
        /// Builds a new instance, shows it modally over owner and returns the dialog result cast to
        /// SalNumber.
        /// </summary>
        public static SalNumber ModalDialog(Control owner)
        {
            return (SalNumber) (new dlgEuPeriodensalden()).ShowDialog(owner);
        }

        [DebuggerStepThrough()]
        public new static dlgEuPeriodensalden FromHandle(SalWindowHandle handle)
        {
            // Casts the window looked up for handle to this dialog type.
            return (dlgEuPeriodensalden) SalWindow.FromHandle(handle, typeof(dlgEuPeriodensalden));
        }
        /// <summary>
        /// Turns the two account fields into an SQL fragment on i_konto that starts with " AND ",
        /// ready to append to a WHERE clause. A field counts as set when its number is nonzero.
        /// Both set gives equality or a BETWEEN range, only one set gives an open bound, and
        /// neither set gives an empty string.
        /// </summary>
        public SalString KonteneinschränkungX()
        {                                                                                                                                                               // FIBUABGL.00048
            using(SalContext CONTEXT = new SalContext(this))                                                                                                            // FIBUABGL.00049
            {
                // A zero or empty "from" field is treated as unset, so only the "to" branch below
                // can then add a bound.
                if(dfnKontoVon.Number)                                                                                                                                  // FIBUABGL.00050
                {
                    if(dfnKontoBis.Number)                                                                                                                              // FIBUABGL.00051
                    {    
                        // Equal bounds collapse to a single equality test. For example, from 4400
                        // and to 4400 give " AND i_konto=4400".
                        if(dfnKontoVon.Number == dfnKontoBis.Number)                                                                                                    // FIBUABGL.00052
                            return " AND i_konto=" + Sal.NumberToStrX(dfnKontoVon.Number, 0);                                                                           // FIBUABGL.00053
                        else   
                            return " AND i_konto BETWEEN " + SalNumber.Min(dfnKontoVon.Number, dfnKontoBis.Number).ToString(0) + " AND " +                              // FIBUABGL.00054
                                                             SalNumber.Max(dfnKontoVon.Number, dfnKontoBis.Number).ToString(0);                                         // FIBUABGL.00055
                    }
                    else                                                                                                                                                // FIBUABGL.00056
                        return " AND i_konto>=" + Sal.NumberToStrX(dfnKontoVon.Number, 0);                                                                              // FIBUABGL.00057
                }
                else if(dfnKontoBis.Number)                                                                                                                             // FIBUABGL.00058
                    return " AND i_konto<=" + Sal.NumberToStrX(dfnKontoBis.Number, 0);                                                                                  // FIBUABGL.00059
                
                // Neither field set. The empty result is falsy, so the OK handler skips the
                // account count query and leaves bMitSako true.
                return "";                                                                                                                                              // FIBUABGL.00060
            }
        }                                                                                                                                                               // FIBUABGL.00061

        /// <summary>
        /// Routes the dialog's own create and destroy messages to their handlers. Other action
        /// types fall through without being marked handled.
        /// </summary>
        private void dlgEuPeriodensalden_WindowActions(object sender, WindowActionsEventArgs e)
        {
            switch(e.ActionType)
            {
                case Const.UMSG_Create:
                    this.dlgEuPeriodensalden_OnUMSG_Create(sender, e);
                    return;
                case Const.UMSG_Destroy:
                    this.dlgEuPeriodensalden_OnUMSG_Destroy(sender, e);
                    return;
            }
        }
        private void dlgEuPeriodensalden_OnUMSG_Create(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            // The wait cursor turned on here is only turned off by the destroy handler or at the
            // end of an OK run.
            Sal.WaitCursor(true);
            
            this.CenterWindow();

            this.dfsAktion.Text = Basis.Int.NLSTranslate("Sie können für ausgewählte Geschäftsjahre vor dem Eurostart die Euro-Periodensalden ermitteln.\r\nBei Bedarf können Sie die Konten einschränken.");
            // Opens hSql1 for this dialog. The second argument is true only when gnDatabaseBrand
            // equals 8.
            Basis.Int.SqlConnectAndPreserve(ref hSql1, Basis.Var.Statics.gnDatabaseBrand == 8);

            // With Escape as the default button, Enter does not start the run; the user has to
            // choose OK explicitly.
            pbEsc.SetDefaultButton();
            lbAuswahl.SetFocus();
        }

        private void dlgEuPeriodensalden_OnUMSG_Destroy(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            // Releases the connection opened in the create handler. Nothing in this dialog uses
            // hSql1 after this point.
            hSql1.Disconnect();
            Sal.WaitCursor(false);
        }

        private void lbAuswahl_WindowActions(object sender, WindowActionsEventArgs e)
        {
            switch(e.ActionType)
            {
                case Sys.SAM_Create:
                    this.lbAuswahl_OnSAM_Create(sender, e);
                    return;
            }
        }
        private void lbAuswahl_OnSAM_Create(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            // Filling starts at the company start date. The loop adds one entry per yearly step
            // until the date passes the start of the current fiscal year.
            dtDatum = Basis.Var.Statics.gdtFirmaStart;

            while(dtDatum <= Basis.Var.Statics.gdtGeschäftsjahresbeginn)                                                                                                    // FIBUABGL.00001
            {
                // Only years that start before the euro start date are listed. Later steps still
                // advance the cursor but add nothing. The entry text is the year from
                // GlobalErmJahr, formatted with no decimals.
                if(dtDatum < Basis.Var.Statics.FIEU_dtEuroStart)
                    nIndex = lbAuswahl.AddListItem(Basis.Int.SqlFormatNumber(Basis.Int.GlobalErmJahr(dtDatum), 0));
                // Adds 365 days plus the value DateLeapYear returns for the cursor's year, then
                // snaps the result to the first of its month. When the sum lands mid-month, for
                // example on the 2nd, MonthBegin pulls it back to day 1, which keeps the cursor on
                // month starts.
                dtDatum = (dtDatum + (SalNumber) 365 + Basis.Int.DateLeapYear(dtDatum.Year())).MonthBegin();
            }
        }

        private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
        {
            switch(e.ActionType)
            {
                case Sys.SAM_Click:
                    // The handler's own result is ignored here. Escape and the cursor are restored
                    // afterwards on every path, even when the handler returned early before
                    // disabling anything.
                    this.pbOk_OnSAM_Click(sender, e);
                    // Escape and the cursor come back however the run ends, a failed year included.
                    pbEsc.EnableWindow();
                    Sal.WaitCursor(false);
                    return;
            }
        }
        private void pbOk_OnSAM_Click(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            // Both the year list and the index array are emptied first, so a second click starts
            // from only the current selection.
            Ausgewählt.Clear();                                                                                                                                             // FIBUABGL.00016
            naAusgewählt.SetUpperBound(1, -1);                                                                                                                              // FIBUABGL.00017
            lbAuswahl.GetListSelectedItems(naAusgewählt);                                                                                                                   // FIBUABGL.00018

            // nIndex counts selected items and is used as a position into naAusgewählt, which
            // holds the list indexes of those items.
            for(nIndex = 0; nIndex < lbAuswahl.GetListSelectedItemsCount(); nIndex++)                                                                                       // FIBUABGL.00019
            {
                // The entry text is turned back into a number. A result of zero fails the test
                // below and is not added.
                nGeJahr = lbAuswahl.GetListItemText(naAusgewählt[(int) nIndex]).ToNumber();                                                                                 // FIBUABGL.00020
                if(nGeJahr)                                                                                                                                                 // FIBUABGL.00021
                    Ausgewählt.Add(nGeJahr);                                                                                                                                // FIBUABGL.00022
            }

            // No valid year selected. The handler beeps and ends without touching the database.
            if(Ausgewählt.ItemCount() == 0)                                                                                                                                 // FIBUABGL.00023
            {
                General.Int.FiBeep(Basis.Int.NLSTranslate("Bitte wählen Sie ein Geschäftsjahr aus."));                                                                      // FIBUABGL.00024
                e.Return = false;                                                                                                                                           // FIBUABGL.00025
                return;                                                                                                                                                     // FIBUABGL.00026
            }
            
            // The run requires that no other user is logged into the same client and that no other
            // module is open. This is checked through the global connection, not through hSql1.
            if(Int.__SingleUser(Basis.Var.Statics.ghSqlGlobal, "Euro") == false)                                                                                            // FIBUABGL.00027
            {                                                                                                                                                               // FIBUABGL.00028
                General.Int.FiBeep(Basis.Int.NLSTranslate("Eine Aktion kann nur erfolgen, wenn im gleichen Mandanten keine anderen Benutzer angemeldet sind und außer dem Abgleich kein anderes Modul geöffnet ist."));// FIBUABGL.00029
                e.Return = false;                                                                                                                                           // FIBUABGL.00030
                return;                                                                                                                                                     // FIBUABGL.00031
            }                                                                                                                                                               // FIBUABGL.00032

            // The user can still cancel at this point, before anything has been changed.
            if(General.Int.FiFrage(Basis.Int.NLSTranslate("Möchten Sie die Euro-Periodensalden bestimmen?")) == false)                                                      // FIBUABGL.00033
            {                                                                                                                                                               // FIBUABGL.00034
                e.Return = false;                                                                                                                                           // FIBUABGL.00035
                return;                                                                                                                                                     // FIBUABGL.00036
            }                                                                                                                                                               // FIBUABGL.00037

            Sal.WaitCursor(true);
            // Escape stays disabled while the years are processed and is enabled again when the
            // run ends, whether it succeeds or fails.
            pbEsc.DisableWindow();                                                                                                                                          // FIBUABGL.00038

            // The restriction is built once here to test whether one exists. The calls inside the
            // year loop rebuild it from the same fields.
            sEinschränkung = KonteneinschränkungX();                                                                                                                        // FIBUABGL.00039
            bMitSako       = true;                                                                                                                                          // FIBUABGL.00040

            if(sEinschränkung)                                                                                                                                              // FIBUABGL.00041
            {                                                                                                                                                               // FIBUABGL.00042
                // Counts the KO accounts of the current firm that fall inside the account
                // restriction, and writes the count into nIndex.
                Basis.Var.Statics.gsSqlString = "SELECT COUNT(*) INTO :nIndex"                                                                                              // FIBUABGL.00043
                                        + "\r\nFROM fibu_konto"                                                                                                             // FIBUABGL.00044
                                        + "\r\nWHERE " +
                                        "\ti_firm_refid = " + Basis.Var.Statics.gsFirmPersonenRefID + " \r\n" +                                                              // FIBUABGL.00045SA
                                        "\tAND\tc_kontoart = " + Basis.Int.SqlFormatNullString("KO") + " " + sEinschränkung;                                             // FIBUABGL.00045SA
                // If the prepare or the fetch fails, bMitSako stays true and the Sako steps still
                // run. Only a successful count of 0 clears it.
                if(hSql1.PrepareAndExecute(Basis.Var.Statics.gsSqlString))                                                                                                  // FIBUABGL.00046
                    if(hSql1.FetchNext(ref Basis.Var.Statics.gnSqlFetch))                                                                                                   // FIBUABGL.00047
                        if(nIndex == 0)                                                                                                                                         // FIBUABGL.00048// FIBUALLG.06275
                            bMitSako = false;                                                                                                                                   // FIBUABGL.00049
            }                                                                                                                                                               // FIBUABGL.00050

            // Years are processed and committed one after another. The first failure stops the
            // loop, and any later years are not started.
            for(nIndex = 0; nIndex < Ausgewählt.ItemCount(); nIndex++)                                                                                                      // FIBUABGL.00051
            {                                                                                                                                                               // FIBUABGL.00052
                // Determines the euro balances for this year within the account restriction. Like
                // every failure branch below, a false result ends the progress notice and returns
                // false.
                if((bool) JahrAbschluß.EuroBestimmen(hSql1, Ausgewählt.Item(nIndex), KonteneinschränkungX()) == false)                                                     // FIBUABGL.00053
                {                                                                                                                                                           // FIBUABGL.00054
                    General.Var.Statics.FiHinweis.Ende();                                                                                                                   // FIBUABGL.00055
                    e.Return = false;                                                                                                                                       // FIBUABGL.00056
                    return;                                                                                                                                                 // FIBUABGL.00057
                }                                                                                                                                                           // FIBUABGL.00058
                
                if(bMitSako)                                                                                                                                                // FIBUABGL.00059
                {                                                                                                                                                           // FIBUABGL.00060
                    // Sako carry-forward runs once for the euro period balance and once for the
                    // JEUEROOHNÖKOREU balance. It always receives 0 as its third argument and does
                    // not get the account restriction.
                    if((bool) JahrAbschluß.SakoSaldenVortrag(hSql1, Ausgewählt.Item(nIndex), 0, (SalNumber) FI_PeriodenSaldo.FI_PERIODENSALDO_EURO) == false)           // FIBUABGL.00061
                    {                                                                                                                                                       // FIBUABGL.00062
                        General.Var.Statics.FiHinweis.Ende();                                                                                                               // FIBUABGL.00063
                        e.Return = false;                                                                                                                                   // FIBUABGL.00064
                        return;                                                                                                                                             // FIBUABGL.00065
                    }                                                                                                                                                       // FIBUABGL.00066

                    if((bool) JahrAbschluß.SakoSaldenVortrag(hSql1, Ausgewählt.Item(nIndex), 0, (SalNumber) FI_PeriodenSaldo.FI_PERIODENSALDO_JEUEROOHNÖKOREU) == false)// FIBUABGL.00067
                    {                                                                                                                                                       // FIBUABGL.00068
                        General.Var.Statics.FiHinweis.Ende();                                                                                                               // FIBUABGL.00069
                        e.Return = false;                                                                                                                                   // FIBUABGL.00070
                        return;                                                                                                                                             // FIBUABGL.00071
                    }                                                                                                                                                       // FIBUABGL.00072
                }                                                                                                                                                           // FIBUABGL.00073
                
                // Peko carry-forward covers the same two balance kinds as the Sako steps, but it
                // does receive the account restriction and runs regardless of bMitSako.
                if((bool) JahrAbschluß.PekoSaldenVortrag(hSql1, Ausgewählt.Item(nIndex), KonteneinschränkungX(), (SalNumber) FI_PeriodenSaldo.FI_PERIODENSALDO_EURO) == false)// FIBUABGL.00074
                {                                                                                                                                                           // FIBUABGL.00075
                    General.Var.Statics.FiHinweis.Ende();                                                                                                                   // FIBUABGL.00076
                    e.Return = false;                                                                                                                                       // FIBUABGL.00077
                    return;                                                                                                                                                 // FIBUABGL.00078
                }                                                                                                                                                           // FIBUABGL.00079
                
                if((bool) JahrAbschluß.PekoSaldenVortrag(hSql1, Ausgewählt.Item(nIndex), KonteneinschränkungX(), (SalNumber) FI_PeriodenSaldo.FI_PERIODENSALDO_JEUEROOHNÖKOREU) == false)// FIBUABGL.00080
                {                                                                                                                                                           // FIBUABGL.00081
                    General.Var.Statics.FiHinweis.Ende();                                                                                                                   // FIBUABGL.00082
                    e.Return = false;                                                                                                                                       // FIBUABGL.00083
                    return;                                                                                                                                                 // FIBUABGL.00084
                }                                                                                                                                                           // FIBUABGL.00085

                // The commit is issued after each year. For example, with three years selected and
                // the second one failing, the first year has already been committed when the
                // handler returns. A failed commit ends the progress notice, reports the failure
                // and stops.
                if(!Basis.Int.GlobalSqlCommit(hSql1, delegate(Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSql)                                                                      // FIBUABGL.00086
                                                       {
                                                            return false;                                                                                                   // FIBUABGL.00087
                                                       }
                                       ))                                                                                                                                   // FIBUABGL.00087SA
                {                                                                                                                                                           // FIBUABGL.00088
                    General.Var.Statics.FiHinweis.Ende();                                                                                                                   // FIBUABGL.00089
                    General.Int.FiBeep(Basis.Int.NLSTranslate("Die Euro-Periodensalden wurden nicht bestimmt. Das Commit schlug fehl."));                                  // FIBUABGL.00090
                    e.Return = false;                                                                                                                                       // FIBUABGL.00091
                    return;                                                                                                                                                 // FIBUABGL.00092
                }                                                                                                                                                           // FIBUABGL.00093
            }                                                                                                                                                               // FIBUABGL.00094

            // Reached only after every chosen year has been committed. pbOk_WindowActions then
            // enables Escape and clears the cursor a second time.
            General.Var.Statics.FiHinweis.Ende();                                                                                                                           // FIBUABGL.00095
            pbEsc.EnableWindow();                                                                                                                                           // FIBUABGL.00096
            Sal.WaitCursor(false);
            General.Int.FiBeep(Basis.Int.NLSTranslate("Die Euro-Periodensalden wurden erfolgreich bestimmt."));                                                             // FIBUABGL.00129
        }

		/// <summary>
		/// Builds the account restriction group inside frame1 and wires pbOk, lbAuswahl and the
		/// dialog itself to their WindowActions handlers. lbAuswahl uses MultiExtended selection so
		/// several years can be chosen. Sorting is off, so the years keep the order in which the
		/// fill loop added them.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBox1 = new Pelsaria.ProFI.Basis.clsGlobalGroup();
            this.dfnKontoBis = new Pelsaria.ProFI.Basis.clsGlobalKontonummer();
            this.dfnKontoVon = new Pelsaria.ProFI.Basis.clsGlobalKontonummer();
            this.lbAuswahl = new Pelsaria.ProFI.Basis.clsGlobalListBox();
            this.label3 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
            this.label2 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
            this.label1 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
            this.frame1.SuspendLayout();
            this.ClientArea.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // frame1
            // 
            this.frame1.Controls.Add(this.groupBox1);
            this.frame1.Size = new System.Drawing.Size(494, 200);
            this.frame1.Controls.SetChildIndex(this.groupBox1, 0);
            this.frame1.Controls.SetChildIndex(this.dfsAktion, 0);
            // 
            // pbOk
            // 
            this.pbOk.Location = new System.Drawing.Point(316, 215);
            this.pbOk.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbOk_WindowActions);
            // 
            // pbEsc
            // 
            this.pbEsc.Location = new System.Drawing.Point(402, 215);
            // 
            // ClientArea
            // 
            this.ClientArea.Size = new System.Drawing.Size(494, 252);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dfnKontoBis);
            this.groupBox1.Controls.Add(this.dfnKontoVon);
            this.groupBox1.Controls.Add(this.lbAuswahl);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(10, 55);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(471, 130);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Einschränkung";
            // 
            // dfnKontoBis
            // 
            this.dfnKontoBis.Location = new System.Drawing.Point(347, 43);
            this.dfnKontoBis.Name = "dfnKontoBis";
            this.dfnKontoBis.Size = new System.Drawing.Size(114, 22);
            this.dfnKontoBis.TabIndex = 5;
            // 
            // dfnKontoVon
            // 
            this.dfnKontoVon.Location = new System.Drawing.Point(347, 19);
            this.dfnKontoVon.Name = "dfnKontoVon";
            this.dfnKontoVon.Size = new System.Drawing.Size(114, 22);
            this.dfnKontoVon.TabIndex = 3;
            // 
            // lbAuswahl
            // 
            this.lbAuswahl.ItemHeight = 14;
            this.lbAuswahl.Location = new System.Drawing.Point(107, 19);
            this.lbAuswahl.Name = "lbAuswahl";
            this.lbAuswahl.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbAuswahl.Size = new System.Drawing.Size(120, 102);
            this.lbAuswahl.Sorted = false;
            this.lbAuswahl.TabIndex = 1;
            this.lbAuswahl.UseCustomTabOffsets = true;
            this.lbAuswahl.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.lbAuswahl_WindowActions);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(269, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 17);
            this.label3.TabIndex = 4;
            this.label3.Text = "Konto &bis:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(269, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "Konto &von:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Geschäfts&jahr:";
            // 
            // dlgEuPeriodensalden
            // 
            this.ClientSize = new System.Drawing.Size(494, 252);
            this.Name = "dlgEuPeriodensalden";
            this.Text = "Euro-Periodensalden";
            this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dlgEuPeriodensalden_WindowActions);
            this.frame1.ResumeLayout(false);
            this.frame1.PerformLayout();
            this.ClientArea.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        /// <summary>
        /// Disposes the designer components, then clears the static reference only if it still
        /// points to this instance. This keeps a newer dialog's registration intact.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
                components.Dispose();

            if(App.Statics.dlgEuPeriodensalden == this)
                App.Statics.dlgEuPeriodensalden = null;

            base.Dispose(disposing);
        }
    }
}
