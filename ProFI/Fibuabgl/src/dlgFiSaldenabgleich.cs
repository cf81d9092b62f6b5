/*
 * Runs balance reconciliation for the financial accounting. The user picks actions in a list, a
 * fiscal year or year range, and an optional account restriction. pbOk then computes period
 * balances from the vouchers through PerSaldo.Abgleich, and current account balances from
 * fibu_periodensaldo through AbgleichKonten. The year combo's create handler builds the year items
 * and the range strings sOffeneGJahre and sGesamtGJahre, which pbOk compares with the combo text
 * to choose between one year and a loop over years. The flag bAbgleichFortsetzen is set by pbOk,
 * cleared by pbEsc during Yield, and tested by every account loop in AbgleichKonten. The field
 * dfnLfdNr is both the progress display and the SQL bind variable that ties each sum query to the
 * current account.
 */
using System;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PPJ.Runtime.Vis;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;
using static Pelsaria.PPJ.Runtime.Sal;
using static Pelsaria.PPJ.Runtime.Windows.SalWindow;
using static Pelsaria.PPJ.Runtime.Vis.Vis;
using static Pelsaria.ProFI.Basis.Int;
using static Pelsaria.ProFI.Basis.Var.Statics;
using static Pelsaria.ProFI.Fibuabgl.Var.Statics;
using static Pelsaria.ProFI.General.Int;

namespace Pelsaria.ProFI.Fibuabgl
{
    /// <summary>
    /// Dialog built on clsGlobalDialog. The inherited frame1, ClientArea, pbOk, pbEsc and dfsAktion
    /// controls are laid out in InitializeComponent, and every behaviour is reached through the
    /// WindowActions handlers wired there.
    /// </summary>
    public class dlgFiSaldenabgleich: clsGlobalDialog
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Run flag: 1 while pbOk works through the chosen actions, 0 otherwise. pbEsc reads it to
        /// choose between asking to interrupt and closing the dialog.
        /// </summary>
        public SalNumber bAbgleichFortsetzen=0;
        /// <summary>
        /// Date cursor used only while the year combo is filled; each pass of that loop moves it on
        /// by one year.
        /// </summary>
        public SalDateTime dtDatum=SalDateTime.Null;
        /// <summary>
        /// Holds the index returned by the last AddListItem in the year loop; it is the fallback
        /// selection when the default year text cannot be set.
        /// </summary>
        public SalNumber nX=0;
        /// <summary>
        /// Receives the result flag of the booking count query in the combo click handler.
        /// </summary>
        public SalNumber w_bOk=0;
        /// <summary>
        /// List indices of the actions chosen in lbAuswahl. It is rebuilt on every OK click, and
        /// Exists(1), Exists(3), Exists(4) and Exists(5) decide which actions run.
        /// </summary>
        public fcFi_ListNum Ausgewählt=new fcFi_ListNum();
        /// <summary>
        /// Scratch text that carries an action's list text from lbAuswahl to dfsText in the
        /// PM_Hallo handler.
        /// </summary>
        public SalString sHilf="";
        /// <summary>
        /// Does the period balance work. Its bKeineMeldung is set before each call, and pbEsc
        /// clears its bAbgleichFortsetzen to stop it.
        /// </summary>
        public fcFi_PerSaldo PerSaldo=new fcFi_PerSaldo();
        /// <summary>
        /// Stays Null until dfnLfdNr has handled SAM_Create; it is passed to every
        /// PerSaldo.Abgleich call.
        /// </summary>
        public SalWindowHandle hWndLfdNr=SalWindowHandle.Null;
        /// <summary>
        /// Text "first - last" of all years from the company start to the fiscal year start when
        /// closed years are included, otherwise empty. pbOk matches it against the combo text.
        /// </summary>
        public SalString sGesamtGJahre="";
        /// <summary>
        /// Text of the open year range, from the year after the last closing to the current fiscal
        /// year. It is empty when only one year is open.
        /// </summary>
        public SalString sOffeneGJahre="";
        /// <summary>
        /// First year of the whole range, taken from the company start without archive years. The
        /// whole-range loops in pbOk start here.
        /// </summary>
        public SalNumber nErstesGJahr=0;
        /// <summary>
        /// Year of the fiscal year start; every year loop in pbOk runs up to and including it.
        /// </summary>
        public SalNumber nLetztesGJahr=0;
        /// <summary>
        /// Loop counter for the year loops in pbOk; each pass hands it to PerSaldo.Abgleich as a
        /// formatted number.
        /// </summary>
        public SalNumber nGeJahr=0;
        public SalNumber nHilfe=0;
        public dlgFiSaldenabgleich()
        {
            // The static reference makes the open dialog reachable from elsewhere. Dispose clears
            // it only if it still points to this instance.
            App.Statics.dlgFiSaldenabgleich=this;
            InitializeComponent();
            InitializeComponentEx();
        }
        /// <summary>
        /// Creates a new instance on each call, which the constructor registers in App.Statics, and
        /// returns the ShowDialog result.
        /// </summary>
        public static SalNumber ModalDialog(Control owner)
        {
            return (new dlgFiSaldenabgleich()).ShowDialog(owner);
        }
        /// <summary>
        /// Maps a window handle back to the dialog object, cast to this type.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public new static dlgFiSaldenabgleich FromHandle(SalWindowHandle handle)
        {
            return (dlgFiSaldenabgleich)SalWindow.FromHandle(handle,typeof(dlgFiSaldenabgleich));
        }
        /// <summary>
        /// Holds the local variables of AbgleichKonten in an object, so that SalContext can bind
        /// them by name in its SQL.
        /// </summary>
        private class SqlLocals
        {
            public SqlLocals()
            {
            }
            /// <summary>
            /// Every name written with a colon in AbgleichKonten's SQL (sRowID, nEigSollSum,
            /// nEigSaldo and so on) matches one of these fields.
            /// </summary>
            public class AbgleichKontenLocals
            {
                /// <summary>
                /// Receives the fetch status from every FetchNext call in AbgleichKonten.
                /// </summary>
                public SalNumber nX=0;
                /// <summary>
                /// The eight fields from here through nEurAbschluß receive one fetched row of the
                /// sum query: debit, credit, opening and closing, first in the Eig columns (dec_*)
                /// and then in the Eur columns (eur_*).
                /// </summary>
                public SalNumber nEigSollSum=0;
                public SalNumber nEigHabenSum=0;
                public SalNumber nEigEroeff=0;
                public SalNumber nEigAbschluß=0;
                public SalNumber nEurSollSum=0;
                public SalNumber nEurHabenSum=0;
                public SalNumber nEurEroeff=0;
                public SalNumber nEurAbschluß=0;
                /// <summary>
                /// The two balances are written to dec_aktuellersaldo and eur_aktuellersaldo by
                /// each UPDATE.
                /// </summary>
                public SalNumber nEigSaldo=0;
                public SalNumber nEurSaldo=0;
                /// <summary>
                /// The running totals below are used only in the first branch of AbgleichKonten,
                /// where they are reset for each account and then summed over the fetched rows.
                /// </summary>
                public SalNumber nEigGesamtSoll=0;
                public SalNumber nEigGesamtHaben=0;
                public SalNumber nEigGesamtEroeff=0;
                public SalNumber nEigGesamtAnschluß=0;
                public SalNumber nEurGesamtSoll=0;
                public SalNumber nEurGesamtHaben=0;
                public SalNumber nEurGesamtEroeff=0;
                public SalNumber nEurGesamtAnschluß=0;
                /// <summary>
                /// Row id of the account fetched last. The UPDATE's WHERE clause binds it, so each
                /// write goes to exactly the account just read.
                /// </summary>
                public SalString sRowID="";
                public SalString sLetztesGeJahr="";
                public SalString psKennung="";
            }
        }
        /// <summary>
        /// Recomputes the debit and credit sums and the current balances of every account of kind
        /// psKennung ("KO", "DE" or "KE" from pbOk) that matches the dfsKonto restriction. It walks
        /// the accounts with ghSqlFind, sums their period balances with ghSqlFibuAbgleich, and
        /// writes the result with ghSqlGlobal. It always returns 0.
        /// </summary>
        public SalNumber AbgleichKonten(SalString psKennung)
        {
            var e=new SqlLocals.AbgleichKontenLocals();
            // While this block runs, SalContext makes the fields of e the target of the
            // colon-named bind variables.
            using(new SalContext(this,e))
            {
                e.psKennung=psKennung;
                // The year of the current fiscal year start, as text, is the only year whose
                // period balances are read in the first two parts below.
                e.sLetztesGeJahr=gdtGeschäftsjahresbeginn.Year().ToString(0);
                // When the personal-accounts firm differs from the booking firm, debtor and
                // creditor accounts are read under gsFirmPersonenRefID. Their period balances are
                // matched by year and account number only, so rows from several firms can add up.
                if(!gsFirmPersonenRefID.Equals(gsFirmRefID)&&!e.psKennung.Equals("KO"))
                {
                    // Selects the account's row id and number. The number is fetched straight into
                    // the dialog field dfnLfdNr, so it is shown on screen and the sum query binds
                    // it.
                    gsSqlString="SELECT ROWID, i_konto \r\n\tINTO :sRowID, :dlgFiSaldenabgleich.dfnLfdNr \r\n\t"
                        +"FROM fibu_konto\r\n\tWHERE i_firm_refid = "+gsFirmPersonenRefID+" \r\n"
                        +"\tAND c_kontoart = "+SqlFormatNullString(e.psKennung)+SqlZerlegeAufzählungX("i_konto",SalString.Null,dfsKonto.Text);
                    // sRowID takes the same blob flag as ROWID so that the bound row id in the
                    // UPDATE fits the selected one.
                    e.sRowID.IsBlob=ROWID.IsBlob;
                    // Opens the account cursor. The rows are fetched one by one in the loop below,
                    // after the UPDATE and sum statements are prepared on the other two cursors.
                    ghSqlFind.PrepareAndExecute(gsSqlString);
                    // This statement is prepared once and run once per account; its bind variables
                    // are read from the locals at each Execute.
                    gsSqlString="UPDATE fibu_konto SET\r\n\tdec_sollsumme=:nEigGesamtSoll,\r\n\tdec_habensumme=:nEigGesamtHaben,"
                        +"\r\n\tdec_aktuellersaldo=:nEigSaldo, \r\n\teur_aktuellersaldo=:nEurSaldo\r\nWHERE ROWID="+SqlBindRowID(":sRowID");
                    ghSqlGlobal.Prepare(gsSqlString);
                    // With gbFirmaPeriodenBestimmt, period 13 joins each sum. Either branch of
                    // StringIFF closes the SUM, so the column list stays well formed.
                    gsSqlString="SELECT\tSUM( dec_soll_1+dec_soll_2+dec_soll_3+dec_soll_4+dec_soll_5+dec_soll_6+dec_soll_7+"
                        +"\r\n\t\tdec_soll_8+dec_soll_9+dec_soll_10+dec_soll_11+dec_soll_12"+StringIFF(gbFirmaPeriodenBestimmt,"+dec_soll_13), ","),")+"\r\n"
                        +"\t\tSUM( dec_haben_1+dec_haben_2+dec_haben_3+dec_haben_4+dec_haben_5+dec_haben_6+dec_haben_7+\r\n"
                        +"\t\tdec_haben_8+dec_haben_9+dec_haben_10+dec_haben_11+dec_haben_12"+StringIFF(gbFirmaPeriodenBestimmt,"+dec_haben_13),","),")+" \r\n"
                        +"\t\tSUM( dec_eroeff ), SUM( dec_abschluss ), \r\n"
                        +"\t\tSUM( eur_soll_1+eur_soll_2+eur_soll_3+eur_soll_4+eur_soll_5+eur_soll_6+eur_soll_7+\r\n"
                        +"\t\teur_soll_8+eur_soll_9+eur_soll_10+eur_soll_11+eur_soll_12"+StringIFF(gbFirmaPeriodenBestimmt,"+eur_soll_13), ","),")+"\r\n"
                        +"\t\tSUM( eur_haben_1+eur_haben_2+eur_haben_3+eur_haben_4+eur_haben_5+eur_haben_6+eur_haben_7+\r\n"
                        +"\t\teur_haben_8+eur_haben_9+eur_haben_10+eur_haben_11+eur_haben_12"+StringIFF(gbFirmaPeriodenBestimmt,"+eur_haben_13 ),","),")+" \r\n"
                        +"\t\tSUM( eur_eroeff ), SUM( eur_abschluss )\r\n"
                        +"\tINTO \t:nEigSollSum, :nEigHabenSum, :nEigEroeff, :nEigAbschluß, \r\n\t\t:nEurSollSum, :nEurHabenSum, :nEurEroeff, :nEurAbschluß \r\n"
                        +"FROM fibu_periodensaldo\r\n"
                        +"WHERE si_jahr="+e.sLetztesGeJahr+" AND i_konto=:dlgFiSaldenabgleich.dfnLfdNr ";
                    // dfnLfdNr is filled by each fetch of ghSqlFind and bound here, which ties the
                    // sum query to the current account.
                    ghSqlFibuAbgleich.Prepare(gsSqlString);
                    // Yield lets a click on pbEsc run during the loop. That handler can clear
                    // bAbgleichFortsetzen, which is tested before each account is fetched.
                    Yield(pbEsc);
                    // Stops when the accounts run out or when pbEsc has cleared the flag. Accounts
                    // already written stay updated.
                    while(bAbgleichFortsetzen&&ghSqlFind.FetchNext(ref e.nX))
                    {
                        // Totals restart for each account, because the inner loop adds up every
                        // row the sum query returns.
                        e.nEigGesamtSoll=0;
                        e.nEigGesamtHaben=0;
                        e.nEigGesamtEroeff=0;
                        e.nEigGesamtAnschluß=0;
                        e.nEurGesamtSoll=0;
                        e.nEurGesamtHaben=0;
                        e.nEurGesamtEroeff=0;
                        e.nEurGesamtAnschluß=0;
                        // Runs the sum query again with the account number that the fetch above
                        // has just placed in dfnLfdNr.
                        ghSqlFibuAbgleich.Execute();
                        while(ghSqlFibuAbgleich.FetchNext(ref e.nX))
                        {
                            e.nEigGesamtSoll+=e.nEigSollSum;
                            e.nEigGesamtHaben+=e.nEigHabenSum;
                            e.nEigGesamtEroeff+=e.nEigEroeff;
                            e.nEigGesamtAnschluß+=e.nEigAbschluß;
                            e.nEurGesamtSoll+=e.nEurSollSum;
                            e.nEurGesamtHaben+=e.nEurHabenSum;
                            e.nEurGesamtEroeff+=e.nEurEroeff;
                            e.nEurGesamtAnschluß+=e.nEurAbschluß;
                        }
                        // Balance = debit - credit + opening. For example, 500 - 200 + 100 gives
                        // 400. Closing sums are fetched but do not enter the balance.
                        e.nEigSaldo=e.nEigGesamtSoll-e.nEigGesamtHaben+e.nEigGesamtEroeff;
                        e.nEurSaldo=e.nEurGesamtSoll-e.nEurGesamtHaben+e.nEurGesamtEroeff;
                        // Writes the totals and both balances to the account row named by sRowID.
                        ghSqlGlobal.Execute();
                        // Lets a pending cancel click be handled before the next account is
                        // fetched.
                        Yield(pbEsc);
                    }
                }
                else
                {
                    // For ledger accounts ("KO"), class 4 is left out here and handled in a
                    // separate pass below over several years.
                    if(e.psKennung.Equals("KO"))
                    {
                        // Selects only the ledger accounts outside class 4. Class 4 accounts are
                        // picked up in the third query below.
                        gsSqlString="SELECT ROWID, i_konto \r\n\tINTO :sRowID, :dlgFiSaldenabgleich.dfnLfdNr \r\n\t"
                            +"FROM fibu_konto\r\n\tWHERE i_firm_refid = "+gsFirmRefID+" \r\n"
                            +"\tAND si_klasse != "+SqlFormatNumber(4)+" \r\n"
                            +"\tAND c_kontoart = "+SqlFormatNullString(e.psKennung)+SqlZerlegeAufzählungX("i_konto",SalString.Null,dfsKonto.Text);
                    }
                    else
                    {
                        // Debtor and creditor accounts when the personal-accounts firm equals the
                        // booking firm, so they are read under gsFirmRefID.
                        gsSqlString="SELECT ROWID, i_konto \r\n\tINTO :sRowID, :dlgFiSaldenabgleich.dfnLfdNr \r\n\t"
                            +"FROM fibu_konto\r\n\tWHERE i_firm_refid = "+gsFirmRefID+" \r\n"
                            +"\tAND c_kontoart = "+SqlFormatNullString(e.psKennung)+SqlZerlegeAufzählungX("i_konto",SalString.Null,dfsKonto.Text);
                    }
                    e.sRowID.IsBlob=ROWID.IsBlob;
                    // The account cursor is opened before the other two statements are prepared,
                    // as in the first branch.
                    ghSqlFind.PrepareAndExecute(gsSqlString);
                    // Unlike the first branch, this branch writes the single-row sums directly,
                    // with no accumulation.
                    gsSqlString="UPDATE fibu_konto SET\r\n\tdec_sollsumme=:nEigSollSum,\r\n\tdec_habensumme=:nEigHabenSum,\r\n\t"
                        +"dec_aktuellersaldo=:nEigSaldo, \r\n\teur_aktuellersaldo=:nEurSaldo\r\nWHERE ROWID="+SqlBindRowID(":sRowID");
                    ghSqlGlobal.Prepare(gsSqlString);
                    // Unlike the first branch, this sum query also filters by gsFirmRefID, so only
                    // this firm's rows for the current year are summed.
                    gsSqlString="SELECT\tSUM( dec_soll_1+dec_soll_2+dec_soll_3+dec_soll_4+dec_soll_5+dec_soll_6+dec_soll_7+\r\n\t\tdec_soll_8+dec_soll_9+dec_soll_10+dec_soll_11+dec_soll_12"+StringIFF(gbFirmaPeriodenBestimmt,"+dec_soll_13), ","),")+"\r\n"
                        +"\t\tSUM( dec_haben_1+dec_haben_2+dec_haben_3+dec_haben_4+dec_haben_5+dec_haben_6+dec_haben_7+\r\n"
                        +"\t\tdec_haben_8+dec_haben_9+dec_haben_10+dec_haben_11+dec_haben_12"+StringIFF(gbFirmaPeriodenBestimmt,"+dec_haben_13),","),")+" \r\n"
                        +"\t\tSUM(dec_eroeff) , SUM(dec_abschluss), \r\n"
                        +"\t\tSUM( eur_soll_1+eur_soll_2+eur_soll_3+eur_soll_4+eur_soll_5+eur_soll_6+eur_soll_7+\r\n"
                        +"\t\teur_soll_8+eur_soll_9+eur_soll_10+eur_soll_11+eur_soll_12"+StringIFF(gbFirmaPeriodenBestimmt,"+eur_soll_13), ","),")+"\r\n"
                        +"\t\tSUM( eur_haben_1+eur_haben_2+eur_haben_3+eur_haben_4+eur_haben_5+eur_haben_6+eur_haben_7+\r\n"
                        +"\t\teur_haben_8+eur_haben_9+eur_haben_10+eur_haben_11+eur_haben_12"+StringIFF(gbFirmaPeriodenBestimmt,"+eur_haben_13),","),")+" \r\n"
                        +"\t\tSUM(eur_eroeff) , SUM(eur_abschluss)\r\n"
                        +"\tINTO \t:nEigSollSum, :nEigHabenSum, :nEigEroeff, :nEigAbschluß, \r\n\t\t:nEurSollSum, :nEurHabenSum, :nEurEroeff, :nEurAbschluß  \r\n"
                        +"FROM fibu_periodensaldo\r\n"
                        +"WHERE i_firm_refid="+gsFirmRefID+" AND si_jahr="+e.sLetztesGeJahr+" AND i_konto=:dlgFiSaldenabgleich.dfnLfdNr ";
                    ghSqlFibuAbgleich.Prepare(gsSqlString);
                    Yield(pbEsc);
                    // Same stop rule as the first branch: no more accounts, or the flag cleared
                    // through pbEsc.
                    while(bAbgleichFortsetzen&&ghSqlFind.FetchNext(ref e.nX))
                    {
                        // Binds the current account number from dfnLfdNr. At most the first
                        // fetched row is used below.
                        ghSqlFibuAbgleich.Execute();
                        // Accounts with no matching period balance row get zero totals and a zero
                        // balance, so old values are overwritten.
                        if(ghSqlFibuAbgleich.FetchNext(ref e.nX))
                        {
                            e.nEigSollSum+=0;
                            e.nEigHabenSum+=0;
                            e.nEigSaldo=e.nEigSollSum-e.nEigHabenSum+e.nEigEroeff+0;
                            e.nEurSaldo=e.nEurSollSum-e.nEurHabenSum+e.nEurEroeff+0;
                        }
                        else
                        {
                            e.nEigSollSum=0;
                            e.nEigHabenSum=0;
                            e.nEigSaldo=0;
                            e.nEurSollSum=0;
                            e.nEurHabenSum=0;
                            e.nEurSaldo=0;
                        }
                        // Each account is written in both cases: with the fetched sums or with the
                        // zeros from the else block.
                        ghSqlGlobal.Execute();
                        Yield(pbEsc);
                    }
                    // Class 4 ledger accounts take their balance from every year after the last
                    // closing, not only from the current year.
                    if(e.psKennung.Equals("KO"))
                    {
                        // Second pass for ledger accounts, restricted to class 4 with the same
                        // kind and account restriction.
                        gsSqlString="SELECT ROWID, i_konto \r\n\tINTO :sRowID, :dlgFiSaldenabgleich.dfnLfdNr \r\n\t"
                            +"FROM fibu_konto\r\n\tWHERE i_firm_refid = "+gsFirmRefID+" \r\n"
                            +"\tAND si_klasse = "+SqlFormatNumber(4)+" \r\n"
                            +"\tAND c_kontoart = "+SqlFormatNullString(e.psKennung)+SqlZerlegeAufzählungX("i_konto",SalString.Null,dfsKonto.Text);
                        // The row-id flag is set again before the cursor is reused with a new
                        // statement.
                        e.sRowID.IsBlob=ROWID.IsBlob;
                        ghSqlFind.PrepareAndExecute(gsSqlString);
                        gsSqlString="UPDATE fibu_konto SET\r\n\tdec_sollsumme=:nEigSollSum,\r\n\tdec_habensumme=:nEigHabenSum,\r\n\t"
                            +"dec_aktuellersaldo=:nEigSaldo, \r\n\teur_aktuellersaldo=:nEurSaldo\r\nWHERE ROWID="+SqlBindRowID(":sRowID");
                        ghSqlGlobal.Prepare(gsSqlString);
                        // Class 4 sums cover every year from the year after the last closing
                        // onwards. For example, a last closing on 31.12.2021 plus one day gives
                        // 1.1.2022, so si_jahr>=2022 is summed.
                        gsSqlString="SELECT\tSUM(dec_soll_1+dec_soll_2+dec_soll_3+dec_soll_4+dec_soll_5+dec_soll_6+dec_soll_7+\r\n\t\tdec_soll_8+dec_soll_9+dec_soll_10+dec_soll_11+dec_soll_12"+StringIFF(gbFirmaPeriodenBestimmt,"+dec_soll_13","")+"),\r\n"
                            +"\t\tSUM( dec_haben_1+dec_haben_2+dec_haben_3+dec_haben_4+dec_haben_5+dec_haben_6+dec_haben_7+\r\n"
                            +"\t\tdec_haben_8+dec_haben_9+dec_haben_10+dec_haben_11+dec_haben_12"+StringIFF(gbFirmaPeriodenBestimmt,"+dec_haben_13","")+"),\r\n"
                            +"\t\tSUM(dec_eroeff) , SUM(dec_abschluss),\r\n"
                            +"\t\tSUM(eur_soll_1+eur_soll_2+eur_soll_3+eur_soll_4+eur_soll_5+eur_soll_6+eur_soll_7+\r\n"
                            +"\t\teur_soll_8+eur_soll_9+eur_soll_10+eur_soll_11+eur_soll_12"+StringIFF(gbFirmaPeriodenBestimmt,"+eur_soll_13","")+" ),\r\n"
                            +"\t\tSUM(eur_haben_1+eur_haben_2+eur_haben_3+eur_haben_4+eur_haben_5+eur_haben_6+eur_haben_7+\r\n"
                            +"\t\teur_haben_8+eur_haben_9+eur_haben_10+eur_haben_11+eur_haben_12"+StringIFF(gbFirmaPeriodenBestimmt,"+eur_haben_13","")+"),\r\n"
                            +"\t\tSUM(eur_eroeff) , SUM(eur_abschluss)\r\n"
                            +"\tINTO \t:nEigSollSum, :nEigHabenSum, :nEigEroeff, :nEigAbschluß,\r\n\t\t:nEurSollSum, :nEurHabenSum, :nEurEroeff, :nEurAbschluß\r\n"
                            +"FROM fibu_periodensaldo\r\n"
                            +"WHERE i_firm_refid="+gsFirmRefID+" AND si_jahr>="+(gdtFirmaLetzterAbschluß+1).Year().ToString(0)+" AND i_konto=:dlgFiSaldenabgleich.dfnLfdNr ";
                        ghSqlFibuAbgleich.Prepare(gsSqlString);
                        Yield(pbEsc);
                        // This loop uses the same single-row handling as the loop above, but with
                        // the multi-year sum query.
                        while(bAbgleichFortsetzen&&ghSqlFind.FetchNext(ref e.nX))
                        {
                            ghSqlFibuAbgleich.Execute();
                            if(ghSqlFibuAbgleich.FetchNext(ref e.nX))
                            {
                                // Same balance formula as above, applied to the sums across the
                                // open years.
                                e.nEigSaldo=e.nEigSollSum-e.nEigHabenSum+e.nEigEroeff+0;
                                e.nEurSaldo=e.nEurSollSum-e.nEurHabenSum+e.nEurEroeff+0;
                                e.nEigSollSum+=0;
                                e.nEigHabenSum+=0;
                            }
                            else
                            {
                                e.nEigSollSum=0;
                                e.nEigHabenSum=0;
                                e.nEigSaldo=0;
                                e.nEurSollSum=0;
                                e.nEurHabenSum=0;
                                e.nEurSaldo=0;
                            }
                            // Writes the class 4 account, with zeros when it has no period balance
                            // row in the open years.
                            ghSqlGlobal.Execute();
                            Yield(pbEsc);
                        }
                    }
                }
                // All three cursors are committed only after every part has run, including after a
                // cancel.
                GlobalSqlCommit(ghSqlFind);
                GlobalSqlCommit(ghSqlGlobal);
                GlobalSqlCommit(ghSqlFibuAbgleich);
                // The only return value of this method is 0; callers in pbOk ignore it.
                return 0;
            }
        }
        /// <summary>
        /// Routes the dialog's own create, create-complete and destroy messages to the handlers
        /// below; other messages are not handled here.
        /// </summary>
        private void dlgFiSaldenabgleich_WindowActions(object sender,WindowActionsEventArgs e)
        {
            switch(e.ActionType)
            {
                case Const.UMSG_Create:
                    dlgFiSaldenabgleich_OnUMSG_Create(sender,e);
                    break;
                case Sys.SAM_CreateComplete:
                    dlgFiSaldenabgleich_OnSAM_CreateComplete(sender,e);
                    break;
                case Const.UMSG_Destroy:
                    dlgFiSaldenabgleich_OnUMSG_Destroy(sender,e);
                    break;
            }
        }
        /// <summary>
        /// Shows the wait cursor from creation until SAM_CreateComplete turns it off.
        /// </summary>
        private void dlgFiSaldenabgleich_OnUMSG_Create(object sender,WindowActionsEventArgs e)
        {
            e.Handled=true;
            WaitCursor(true);
            CenterWindow();
            mlAktion.Text=NLSTranslate("Sie können die Periodensalden für ein Geschäftsjahr (aus den Belegen) und die"
                +" aktuellen Salden der Konten (aus den Periodensalden des letzten Geschäftsjahres) bestimmen.").ToString();
            // Starts idle, so that pbEsc closes the dialog until pbOk starts a run.
            bAbgleichFortsetzen=0;
            // Both checkboxes are restyled on create, before the dialog is shown.
            WinSetStyle(cbOhneAbfragen,544,true);
            WinSetStyle(cbMitAbgeschlossenenGJs,544,true);
        }
        private void dlgFiSaldenabgleich_OnSAM_CreateComplete(object sender,WindowActionsEventArgs e)
        {
            e.Handled=true;
            // Ends the wait cursor started in the create handler once the dialog is fully built.
            WaitCursor(false);
        }
        private void dlgFiSaldenabgleich_OnUMSG_Destroy(object sender,WindowActionsEventArgs e)
        {
            e.Handled=true;
            // Resets the cursor when the dialog is destroyed, which also covers a close while a
            // run still shows the wait cursor.
            WaitCursor(false);
        }
        /// <summary>
        /// Only SAM_Create is handled for the action list.
        /// </summary>
        private void lbAuswahl_WindowActions(object sender,WindowActionsEventArgs e)
        {
            if(e.ActionType==Sys.SAM_Create)
            {
                lbAuswahl_OnSAM_Create(sender,e);
            }
        }
        /// <summary>
        /// Indices 1, 3, 4 and 5 are the actions tested in pbOk. Indices 0 and 2 are blank
        /// separator rows.
        /// </summary>
        private void lbAuswahl_OnSAM_Create(object sender,WindowActionsEventArgs e)
        {
            e.Handled=true;
            lbAuswahl.InsertListItem(0,"");
            // The texts are shown again in dfsText through GetListItemText(wParam), and the
            // confirmation prompts in pbOk insert them for ##1.
            lbAuswahl.InsertListItem(1,NLSTranslate("Periodensalden aus den Belegen ermitteln"));
            lbAuswahl.InsertListItem(2,"");
            lbAuswahl.InsertListItem(3,NLSTranslate("Aktuelle Salden der Sachkonten bestimmen"));
            lbAuswahl.InsertListItem(4,NLSTranslate("Aktuelle Salden der Debitoren bestimmen"));
            lbAuswahl.InsertListItem(5,NLSTranslate("Aktuelle Salden der Kreditoren bestimmen"));
        }
        /// <summary>
        /// Only a click on the closed-years checkbox is handled.
        /// </summary>
        private void cbMitAbgeschlossenenGJs_WindowActions(object sender,WindowActionsEventArgs e)
        {
            if(e.ActionType==Sys.SAM_Click)
            {
                cbMitAbgeschlossenenGJs_OnSAM_Click(sender,e);
            }
        }
        private void cbMitAbgeschlossenenGJs_OnSAM_Click(object sender,WindowActionsEventArgs e)
        {
            e.Handled=true;
            // Re-sending SAM_Create rebuilds the year list, so the choice of closed years takes
            // effect right away.
            cmbGeschäftsjahr.SendMessage(Sys.SAM_Create,0,0);
        }
        /// <summary>
        /// Create fills the year list; a click counts the bookings for the chosen entry.
        /// </summary>
        private void cmbGeschäftsjahr_WindowActions(object sender,WindowActionsEventArgs e)
        {
            switch(e.ActionType)
            {
                case Sys.SAM_Create:
                    cmbGeschäftsjahr_OnSAM_Create(sender,e);
                    break;
                case Sys.SAM_Click:
                    cmbGeschäftsjahr_OnSAM_Click(sender,e);
                    break;
            }
        }
        /// <summary>
        /// ComboBox ausfüllen
        /// </summary>
        private void cmbGeschäftsjahr_OnSAM_Create(object sender,WindowActionsEventArgs e)
        {
            e.Handled=true;
            // Clearing first lets this handler be re-sent from the checkbox without duplicating
            // items.
            cmbGeschäftsjahr.ClearList();
            if(cbMitAbgeschlossenenGJs.Checked)
            {
                // With closed years, the list starts at the company start without archive years;
                // otherwise it starts on the day after the last closing.
                dtDatum=Prop.FirmaStartOhneArchivjahre;
            }
            else
            {
                dtDatum=gdtFirmaLetzterAbschluß+1;
            }
            // Each pass adds one year: 365 days plus the leap-year day, then back to the month
            // start. For example, 1.1.2021 + 365 gives 1.1.2022.
            while(dtDatum<=gdtGeschäftsjahresbeginn)
            {
                // nX keeps the index of the latest year added, which is used as the fallback
                // selection below.
                nX=cmbGeschäftsjahr.AddListItem((dtDatum.Year()).ToString(0));
                dtDatum=(dtDatum+365+DateLeapYear(dtDatum.Year())).MonthBegin();
            }
            // The default is the earlier of the fiscal year start and today, so a future fiscal
            // year is not preselected.
            cmbGeschäftsjahr.Text=DateTimeMin(gdtGeschäftsjahresbeginn,SalDateTime.Current).Year().ToString(0);
            // If that text could not be set, the last added year is selected instead.
            if(cmbGeschäftsjahr.Text.Equals(""))
            {
                cmbGeschäftsjahr.SetListSelectedIndex(nX);
            }
            // The whole-range bounds are set in both checkbox states; the whole-range loops in
            // pbOk use them only when the combo text matches sGesamtGJahre.
            nErstesGJahr=Prop.FirmaStartOhneArchivjahre.Year();
            nLetztesGJahr=gdtGeschäftsjahresbeginn.Year();
            if(cbMitAbgeschlossenenGJs.Checked)
            {
                // The whole range is added as an extra item. pbOk recognises it by exact text
                // match with sGesamtGJahre.
                sGesamtGJahre=SqlFormatNumber(nErstesGJahr)+" - "+SqlFormatNumber(nLetztesGJahr);
                cmbGeschäftsjahr.AddListItem(sGesamtGJahre);
                // Selects the whole range for now; a later selection of the open range below
                // replaces it when several years are open.
                cmbGeschäftsjahr.SetListSelectedText(-1,sGesamtGJahre);
            }
            else
            {
                sGesamtGJahre="";
            }
            // With only one open year there is no open-years range, and sOffeneGJahre stays empty.
            if(gdtGeschäftsjahresbeginn==gdtFirmaLetzterAbschluß+1)
            {
                sOffeneGJahre="";
                // Example: last closing 31.12.2022 and fiscal year start 1.1.2023 are one day
                // apart, so only one year is open and the single year stays selected.
                cmbGeschäftsjahr.Text=DateTimeMin(gdtGeschäftsjahresbeginn,SalDateTime.Current).Year().ToString(0);
            }
            else
            {
                sOffeneGJahre=SqlFormatNumber(GlobalErmJahr(gdtFirmaLetzterAbschluß)+1)+" - "
                    +SqlFormatNumber(GlobalErmJahr(gdtGeschäftsjahresbeginn));
                // When the open range equals the whole range it is not added twice; it is still
                // selected.
                if(!sOffeneGJahre.Equals(sGesamtGJahre))
                {
                    cmbGeschäftsjahr.AddListItem(sOffeneGJahre);
                }
                // With several open years this selection is the last one made, so the open range
                // becomes the preselected entry even when the whole range is also listed.
                cmbGeschäftsjahr.SetListSelectedText(-1,sOffeneGJahre);
            }
        }
        /// <summary>
        /// Anzahl Buchungen ermitteln
        /// </summary>
        private void cmbGeschäftsjahr_OnSAM_Click(object sender,WindowActionsEventArgs e)
        {
            // The booking count is shown in dfnAnzahlBuchungen, which is formatted as a number
            // followed by the word Buchungen.
            e.Handled=true;
            WaitCursor(true);
            // The count follows the combo text, which can be a single year or a range string.
            SqlFind(
                "SELECT COUNT(*) FROM fibu_belegkopf WHERE i_firm_refid="+gsFirmRefID+SqlZerlegeAufzählungX("si_jahr",SalString.Null,cmbGeschäftsjahr.Text)+"\r\n"
                +"INTO :dlgFiSaldenabgleich.dfnAnzahlBuchungen",ref w_bOk);
            // Commits on the shared find cursor once the count has been read.
            GlobalSqlCommit(ghSqlFind);
            WaitCursor(false);
        }
        /// <summary>
        /// Only PM_Hallo is handled; pbOk sends it with the action index as wParam.
        /// </summary>
        private void dfsText_WindowActions(object sender,WindowActionsEventArgs e)
        {
            if(e.ActionType==Const.PM_Hallo)
            {
                dfsText_OnPM_Hallo(sender,e);
            }
        }
        /// <summary>
        /// wParam is the list index of the running action. Its text is shown, and 0 clears the
        /// display.
        /// </summary>
        private void dfsText_OnPM_Hallo(object sender,WindowActionsEventArgs e)
        {
            e.Handled=true;
            if(Sys.wParam!=0)
            {
                // pbOk sends 1, 3, 4 or 5, which are the indices of the action texts inserted in
                // lbAuswahl.
                sHilf=lbAuswahl.GetListItemText(Sys.wParam);
                dfsText.Text=sHilf.ToString();
            }
            else
            {
                dfsText.Text="";
            }
            // dfnLfdNr is the account number bound by the sum queries and shown as progress. It is
            // reset at each step.
            dfnLfdNr.Number=Sys.NUMBER_Null;
        }
        private void dfnLfdNr_WindowActions(object sender,WindowActionsEventArgs e)
        {
            if(e.ActionType==Sys.SAM_Create)
            {
                dfnLfdNr_OnSAM_Create(sender,e);
            }
        }
        /// <summary>
        /// Runs when the field is created, before any click on pbOk can pass the handle on.
        /// </summary>
        private void dfnLfdNr_OnSAM_Create(object sender,WindowActionsEventArgs e)
        {
            e.Handled=true;
            // The handle is passed to PerSaldo.Abgleich so that it can show the current number in
            // this field.
            hWndLfdNr=dfnLfdNr;
        }
        private void pbOk_WindowActions(object sender,WindowActionsEventArgs e)
        {
            if(e.ActionType==Sys.SAM_Click)
            {
                pbOk_OnSAM_Click(sender,e);
            }
        }
        /// <summary>
        /// Collects the selected actions, asks for confirmation unless the no-questions mode is
        /// chosen, and then runs the period balance action before the three account actions. pbEsc
        /// serves as the cancel button for the whole run.
        /// </summary>
        private void pbOk_OnSAM_Click(object sender,WindowActionsEventArgs e)
        {
            e.Handled=true;
            // Clearing first ensures that only the current selection counts, not one left from an
            // earlier run.
            Ausgewählt.Clear();
            // Only selected indices whose text can be read are kept as actions.
            SalNumber i=lbAuswahl.GetListSelectedItemsCount();
            if(i!=0)
            {
                SalArray<SalNumber> nSelected=new SalArray<SalNumber>();
                lbAuswahl.GetListSelectedItems(nSelected);
                // Walks the count reported by the list box. gsSqlString serves only as the target
                // for the item text here.
                for(int n=0;n<i;n++)
                {
                    if(lbAuswahl.GetListItemText(nSelected[n],ref gsSqlString))
                    {
                        Ausgewählt.Add(nSelected[n]);
                    }
                }
            }
            // With no action kept, the dialog beeps with a message and nothing runs.
            if(Ausgewählt.ItemCount()==0)
            {
                e.Return=FiBeep(NLSTranslate("Bitte wählen Sie eine Aktion aus."));
                return;
            }
            // Two confirmations are needed before all later per-step questions are skipped.
            if(cbOhneAbfragen.Checked)
            {
                if(!FiFrage(NLSTranslate("Bitte beachten Sie, dass die Aktionen ohne"+" weitere Abfragen ausgeführt werden!")))
                {
                    e.Return=false;
                    return;
                }
                if(!FiSicherFrage(NLSTranslate("Sind Sie sicher, dass die Aktionen ohne weitere Abfragen ausgeführt werden?")))
                {
                    e.Return=false;
                    return;
                }
            }
            // From here on, pbEsc is focused, is the default button, and reads "abbrechen", so
            // Enter or a click reaches the interrupt question.
            WaitCursor(true);
            pbEsc.SetFocus();
            pbEsc.SetDefaultButton();
            pbEsc.SetText(NLSTranslate("abbr&echen"));
            // Set before any work starts; each fetch loop stops as soon as pbEsc clears it.
            bAbgleichFortsetzen=1;
            // The order is fixed: period balances come first, because the current balances below
            // are computed from them.
            if(Ausgewählt.Exists(1))
            {
                // Shows the period balance action text and clears the account display before the
                // work starts.
                dfsText.SendMessage(Const.PM_Hallo,1,0);
                if(cbOhneAbfragen.Checked)
                {
                    // Requiring sOffeneGJahre to be non-empty stops an empty combo text from
                    // matching an empty range string.
                    if(!sOffeneGJahre.Equals("")&&cmbGeschäftsjahr.Text.Equals(sOffeneGJahre))
                    {
                        WaitCursor(true);
                        PerSaldo.bKeineMeldung=1;
                        // Years run one at a time, from the first year after the last closing up
                        // to the fiscal year start.
                        nGeJahr=GlobalErmJahr(gdtFirmaLetzterAbschluß)+1;
                        // Example: if GlobalErmJahr gives 2021 and nLetztesGJahr is 2023, then
                        // Abgleich runs for 2022 and then for 2023.
                        while(nGeJahr<=nLetztesGJahr)
                        {
                            // bKeineMeldung=1 above suppresses PerSaldo's own messages in this
                            // mode.
                            PerSaldo.Abgleich(ghSqlGlobal,ghSqlFind,SqlFormatNumber(nGeJahr),SqlZerlegeAufzählungX("i_konto",SalString.Null,dfsKonto.Text),hWndLfdNr,(SalNumber)FI_PeriodenSaldo.FIBElegE,true);
                            nGeJahr+=1;
                        }
                    }
                    else if(cmbGeschäftsjahr.Text.Equals(sGesamtGJahre))
                    {
                        PerSaldo.bKeineMeldung=1;
                        nGeJahr=nErstesGJahr;
                        // Every year from the first company year to the current fiscal year is
                        // recomputed, closed years included.
                        while(nGeJahr<=nLetztesGJahr)
                        {
                            PerSaldo.Abgleich(ghSqlGlobal,ghSqlFind,SqlFormatNumber(nGeJahr),SqlZerlegeAufzählungX("i_konto",SalString.Null,dfsKonto.Text),hWndLfdNr,(SalNumber)FI_PeriodenSaldo.FIBElegE,true);
                            nGeJahr+=1;
                        }
                    }
                    else
                    {
                        WaitCursor(true);
                        PerSaldo.bKeineMeldung=1;
                        // A single year is passed as the combo text itself.
                        PerSaldo.Abgleich(ghSqlGlobal,ghSqlFind,cmbGeschäftsjahr.Text,SqlZerlegeAufzählungX("i_konto",SalString.Null,dfsKonto.Text),hWndLfdNr,(SalNumber)FI_PeriodenSaldo.FIBElegE,true);
                    }
                }
                else
                {
                    // Interactive mode asks one question per action, and bKeineMeldung=0 lets
                    // PerSaldo show its own messages.
                    if(!sOffeneGJahre.Equals("")&&cmbGeschäftsjahr.Text.Equals(sOffeneGJahre))
                    {
                        // ##1 and ##2 are replaced by the two "~"-separated values: the action
                        // text and the chosen years.
                        if(FiFrage(NLSStrReplaceX(NLSTranslate("Möchten Sie die ##1?\r\nSie haben alle offene Geschäftsjahre (##2) gewählt."),dfsText.Text+"~"+cmbGeschäftsjahr.Text)))
                        {
                            WaitCursor(true);
                            PerSaldo.bKeineMeldung=0;
                            nGeJahr=GlobalErmJahr(gdtFirmaLetzterAbschluß)+1;
                            while(nGeJahr<=nLetztesGJahr)
                            {
                                PerSaldo.Abgleich(ghSqlGlobal,ghSqlFind,SqlFormatNumber(nGeJahr),SqlZerlegeAufzählungX("i_konto",SalString.Null,dfsKonto.Text),hWndLfdNr,(SalNumber)FI_PeriodenSaldo.FIBElegE,true);
                                nGeJahr+=1;
                            }
                        }
                    }
                    else
                    {
                        // One question covers both a single year and the whole range, and shows
                        // the combo text as ##2.
                        if(FiFrage(NLSStrReplaceX(NLSTranslate("Möchten Sie die ##1?\r\nSie haben das Geschäftsjahr ##2 gewählt."),dfsText.Text+"~"+cmbGeschäftsjahr.Text)))
                        {
                            // After the confirmation, the whole range is recognised by the same
                            // exact text match as in the no-questions branch.
                            if(cmbGeschäftsjahr.Text.Equals(sGesamtGJahre))
                            {
                                PerSaldo.bKeineMeldung=0;
                                nGeJahr=nErstesGJahr;
                                while(nGeJahr<=nLetztesGJahr)
                                {
                                    PerSaldo.Abgleich(ghSqlGlobal,ghSqlFind,SqlFormatNumber(nGeJahr),SqlZerlegeAufzählungX("i_konto",SalString.Null,dfsKonto.Text),hWndLfdNr,(SalNumber)FI_PeriodenSaldo.FIBElegE,true);
                                    nGeJahr+=1;
                                }
                            }
                            else
                            {
                                WaitCursor(true);
                                PerSaldo.bKeineMeldung=0;
                                PerSaldo.Abgleich(ghSqlGlobal,ghSqlFind,cmbGeschäftsjahr.Text,SqlZerlegeAufzählungX("i_konto",SalString.Null,dfsKonto.Text),hWndLfdNr,(SalNumber)FI_PeriodenSaldo.FIBElegE,true);
                            }
                        }
                    }
                }
            }
            // Actions 3 to 5 run independently. Each runs if selected, even after a cancel earlier
            // in this run.
            if(Ausgewählt.Exists(3))
            {
                dfsText.SendMessage(Const.PM_Hallo,3,0);
                if(cbOhneAbfragen.Checked)
                {
                    WaitCursor(true);
                    // Each account action passes its account kind to AbgleichKonten; "KO" also
                    // triggers the separate pass for class 4.
                    AbgleichKonten("KO");
                }
                else
                {
                    // Declining skips only this action; the actions checked after it still run.
                    if(FiFrage(NLSStrReplaceX(NLSTranslate("Möchten Sie die ##1?"),dfsText.Text)))
                    {
                        WaitCursor(true);
                        AbgleichKonten("KO");
                    }
                }
            }
            if(Ausgewählt.Exists(4))
            {
                // Debtor balances, run the same way as the ledger action above but with kind "DE".
                dfsText.SendMessage(Const.PM_Hallo,4,0);
                if(cbOhneAbfragen.Checked)
                {
                    WaitCursor(true);
                    AbgleichKonten("DE");
                }
                else
                {
                    if(FiFrage(NLSStrReplaceX(NLSTranslate("Möchten Sie die ##1?"),dfsText.Text)))
                    {
                        WaitCursor(true);
                        AbgleichKonten("DE");
                    }
                }
            }
            if(Ausgewählt.Exists(5))
            {
                // Creditor balances, run the same way with kind "KE".
                dfsText.SendMessage(Const.PM_Hallo,5,0);
                if(cbOhneAbfragen.Checked)
                {
                    WaitCursor(true);
                    AbgleichKonten("KE");
                }
                else
                {
                    if(FiFrage(NLSStrReplaceX(NLSTranslate("Möchten Sie die ##1?"),dfsText.Text)))
                    {
                        WaitCursor(true);
                        AbgleichKonten("KE");
                    }
                }
            }
            // Restores the idle state, so pbEsc closes the dialog again.
            dfsText.SendMessage(Const.PM_Hallo,0,0);
            bAbgleichFortsetzen=0;
            pbEsc.SetText(NLSTranslate("Schli&eßen"));
            // Replaces the text just cleared by the PM_Hallo message above, so the end message
            // stays visible.
            dfsText.Text=NLSTranslate("Abgleich beendet");
            WaitCursor(false);
        }
        private void pbEsc_WindowActions(object sender,WindowActionsEventArgs e)
        {
            if(e.ActionType==Sys.SAM_Click)
            {
                pbEsc_OnSAM_Click(sender,e);
            }
        }
        /// <summary>
        /// While a run is active, Esc asks whether to interrupt. Both this dialog's flag and
        /// PerSaldo's flag are cleared so that both loops stop.
        /// </summary>
        private void pbEsc_OnSAM_Click(object sender,WindowActionsEventArgs e)
        {
            // The same button either interrupts a run or closes the dialog, depending on
            // bAbgleichFortsetzen.
            e.Handled=true;
            if(bAbgleichFortsetzen)
            {
                if(GlobalFrage(NLSTranslate("Soll der Abgleich unterbrochen werden?")))
                {
                    // The dialog's loops stop at their next test of the flag. pbOk then goes on to
                    // the remaining selected actions.
                    bAbgleichFortsetzen=0;
                    PerSaldo.bAbgleichFortsetzen=0;
                    return;
                }
                // Declining the interruption keeps the run going and restores the wait cursor.
                WaitCursor(true);
                return;
            }
            // With no run active, the click closes the dialog through WM_CLOSE.
            base.SendMessage(Const.WM_CLOSE,0,0);
        }
        #region FormEditorInitialize
        /// <summary>
        /// Builds and lays out the controls, adds them to frame1 and the two group boxes, and wires
        /// every WindowActions handler above. lbAuswahl uses MultiSimple selection, so several
        /// actions can be chosen for one run.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1=new clsGlobalGroup();
            lbAuswahl=new SalListBox();
            groupBox2=new clsGlobalGroup();
            cbOhneAbfragen=new clsGlobalCheck();
            dfsKonto=new clsGlobalEditString();
            dfnAnzahlBuchungen=new clsGlobalAnzNumber();
            cmbGeschäftsjahr=new clsGlobalCombo();
            cbMitAbgeschlossenenGJs=new clsGlobalCheck();
            label2=new clsGlobalLabel();
            label1=new clsGlobalLabel();
            dfsText=new clsGlobalAnzString();
            dfnLfdNr=new clsGlobalAnzNumber();
            frame1.SuspendLayout();
            ClientArea.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            SuspendLayout();
            // 
            // frame1
            // 
            frame1.Controls.Add(this.dfnLfdNr);
            frame1.Controls.Add(this.dfsText);
            frame1.Controls.Add(this.groupBox2);
            frame1.Controls.Add(this.groupBox1);
            frame1.Size=new System.Drawing.Size(504,400);
            frame1.TabIndex=2;
            frame1.Controls.SetChildIndex(this.groupBox1,0);
            frame1.Controls.SetChildIndex(this.groupBox2,0);
            frame1.Controls.SetChildIndex(this.dfsAktion,0);
            frame1.Controls.SetChildIndex(this.dfsText,0);
            frame1.Controls.SetChildIndex(this.dfnLfdNr,0);
            // 
            // dfsAktion
            // 
            dfsAktion.Size=new System.Drawing.Size(482,33);
            // 
            // pbOk
            // 
            pbOk.Location=new System.Drawing.Point(326,415);
            pbOk.TabIndex=0;
            this.pbOk.WindowActions+=new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbOk_WindowActions);
            // 
            // pbEsc
            // 
            pbEsc.Location=new System.Drawing.Point(412,415);
            pbEsc.TabIndex=1;
            pbEsc.Text="Schli&eßen";
            this.pbEsc.WindowActions+=new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbEsc_WindowActions);
            // 
            // ClientArea
            // 
            ClientArea.Size=new System.Drawing.Size(504,452);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.lbAuswahl);
            groupBox1.Location=new System.Drawing.Point(10,55);
            groupBox1.Name="groupBox1";
            groupBox1.Size=new System.Drawing.Size(480,138);
            groupBox1.TabIndex=3;
            groupBox1.TabStop=false;
            groupBox1.Text="Auswahl";
            // 
            // lbAuswahl
            // 
            lbAuswahl.ItemHeight=14;
            lbAuswahl.Location=new System.Drawing.Point(13,24);
            lbAuswahl.Name="lbAuswahl";
            lbAuswahl.SelectionMode=System.Windows.Forms.SelectionMode.MultiSimple;
            lbAuswahl.Size=new System.Drawing.Size(453,102);
            lbAuswahl.TabIndex=0;
            lbAuswahl.UseCustomTabOffsets=true;
            this.lbAuswahl.WindowActions+=new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.lbAuswahl_WindowActions);
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(this.cbOhneAbfragen);
            groupBox2.Controls.Add(this.dfsKonto);
            groupBox2.Controls.Add(this.dfnAnzahlBuchungen);
            groupBox2.Controls.Add(this.cmbGeschäftsjahr);
            groupBox2.Controls.Add(this.cbMitAbgeschlossenenGJs);
            groupBox2.Controls.Add(this.label2);
            groupBox2.Controls.Add(this.label1);
            groupBox2.Location=new System.Drawing.Point(10,205);
            groupBox2.Name="groupBox2";
            groupBox2.Size=new System.Drawing.Size(480,146);
            groupBox2.TabIndex=4;
            groupBox2.TabStop=false;
            groupBox2.Text="Einschränkung";
            // 
            // cbOhneAbfragen
            // 
            cbOhneAbfragen.BackColor=System.Drawing.Color.Transparent;
            cbOhneAbfragen.CheckAlign=System.Drawing.ContentAlignment.MiddleRight;
            cbOhneAbfragen.Location=new System.Drawing.Point(13,119);
            cbOhneAbfragen.Name="cbOhneAbfragen";
            cbOhneAbfragen.Size=new System.Drawing.Size(450,21);
            cbOhneAbfragen.TabIndex=6;
            cbOhneAbfragen.Text="Aktionen ohne Abfragen ausführen";
            cbOhneAbfragen.TextAlign=System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dfsKonto
            // 
            dfsKonto.Location=new System.Drawing.Point(260,91);
            dfsKonto.Name="dfsKonto";
            dfsKonto.Size=new System.Drawing.Size(205,22);
            dfsKonto.TabIndex=5;
            // 
            // dfnAnzahlBuchungen
            // 
            dfnAnzahlBuchungen.Format="#,##0 'Buchungen'";
            dfnAnzahlBuchungen.Location=new System.Drawing.Point(262,64);
            dfnAnzahlBuchungen.Name="dfnAnzahlBuchungen";
            dfnAnzahlBuchungen.Size=new System.Drawing.Size(202,17);
            dfnAnzahlBuchungen.TabIndex=3;
            dfnAnzahlBuchungen.TextAlign=System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // cmbGeschäftsjahr
            // 
            cmbGeschäftsjahr.DropDownHeight=457;
            cmbGeschäftsjahr.Location=new System.Drawing.Point(260,38);
            cmbGeschäftsjahr.Name="cmbGeschäftsjahr";
            cmbGeschäftsjahr.Size=new System.Drawing.Size(205,22);
            cmbGeschäftsjahr.TabIndex=2;
            this.cmbGeschäftsjahr.WindowActions+=new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cmbGeschäftsjahr_WindowActions);
            // 
            // cbMitAbgeschlossenenGJs
            // 
            cbMitAbgeschlossenenGJs.BackColor=System.Drawing.Color.Transparent;
            cbMitAbgeschlossenenGJs.CheckAlign=System.Drawing.ContentAlignment.MiddleRight;
            cbMitAbgeschlossenenGJs.Location=new System.Drawing.Point(13,17);
            cbMitAbgeschlossenenGJs.Name="cbMitAbgeschlossenenGJs";
            cbMitAbgeschlossenenGJs.Size=new System.Drawing.Size(450,21);
            cbMitAbgeschlossenenGJs.TabIndex=0;
            cbMitAbgeschlossenenGJs.Text="Mit abgeschlossenen Geschäftsjahren";
            cbMitAbgeschlossenenGJs.TextAlign=System.Drawing.ContentAlignment.MiddleRight;
            this.cbMitAbgeschlossenenGJs.WindowActions+=new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cbMitAbgeschlossenenGJs_WindowActions);
            // 
            // label2
            // 
            label2.Location=new System.Drawing.Point(13,96);
            label2.Name="label2";
            label2.Size=new System.Drawing.Size(234,14);
            label2.TabIndex=4;
            label2.Text="&Kontoeinschränkung:";
            // 
            // label1
            // 
            label1.Location=new System.Drawing.Point(13,43);
            label1.Name="label1";
            label1.Size=new System.Drawing.Size(234,14);
            label1.TabIndex=1;
            label1.Text="Geschäfts&jahr für den Periodensaldenabgleich:";
            // 
            // dfsText
            // 
            dfsText.Location=new System.Drawing.Point(10,365);
            dfsText.Name="dfsText";
            dfsText.Size=new System.Drawing.Size(288,17);
            dfsText.TabIndex=1;
            this.dfsText.WindowActions+=new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfsText_WindowActions);
            // 
            // dfnLfdNr
            // 
            dfnLfdNr.Location=new System.Drawing.Point(298,365);
            dfnLfdNr.Name="dfnLfdNr";
            dfnLfdNr.Size=new System.Drawing.Size(192,17);
            dfnLfdNr.TabIndex=2;
            dfnLfdNr.TextAlign=System.Windows.Forms.HorizontalAlignment.Left;
            this.dfnLfdNr.WindowActions+=new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfnLfdNr_WindowActions);
            // 
            // dlgFiSaldenabgleich
            ClientSize=new System.Drawing.Size(504,452);
            Name="dlgFiSaldenabgleich";
            Text="Saldenabgleich";
            this.WindowActions+=new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dlgFiSaldenabgleich_WindowActions);
            frame1.ResumeLayout(false);
            frame1.PerformLayout();
            ClientArea.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            ResumeLayout(false);
        }
        /// <summary>
        /// Runs after InitializeComponent in the constructor, because the inherited dfsAktion
        /// control must already exist when it is aliased.
        /// </summary>
        private void InitializeComponentEx()
        {
            // mlAktion is another name for the inherited dfsAktion control, and the create handler
            // sets its text.
            mlAktion=dfsAktion;
            mlAktion.Name="mlAktion";
        }
        /// <summary>
        /// Set only by InitializeComponentEx; the create handler writes the explanation text
        /// through it.
        /// </summary>
        public clsGlobalAktion mlAktion;
        protected clsGlobalGroup groupBox1;
        /// <summary>
        /// Its list indices must stay in line with the indices that pbOk and the PM_Hallo handler
        /// use.
        /// </summary>
        public SalListBox lbAuswahl;
        protected clsGlobalGroup groupBox2;
        public clsGlobalCheck cbMitAbgeschlossenenGJs;
        protected clsGlobalLabel label1;
        public clsGlobalCombo cmbGeschäftsjahr;
        public clsGlobalAnzNumber dfnAnzahlBuchungen;
        protected clsGlobalLabel label2;
        public clsGlobalEditString dfsKonto;
        public clsGlobalCheck cbOhneAbfragen;
        public clsGlobalAnzString dfsText;
        /// <summary>
        /// Also read by the SQL as :dlgFiSaldenabgleich.dfnLfdNr, and written by each account fetch
        /// in AbgleichKonten.
        /// </summary>
        public clsGlobalAnzNumber dfnLfdNr;
        #endregion FormEditorInitialize
        /// <summary>
        /// Disposes the container, then clears the static reference set in the constructor, but
        /// only if it still points to this instance.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing&&components!=null)
            {
                components.Dispose();
            }
            if(App.Statics.dlgFiSaldenabgleich==this)
            {
                App.Statics.dlgFiSaldenabgleich=null;
            }
            base.Dispose(disposing);
        }
    }
}
