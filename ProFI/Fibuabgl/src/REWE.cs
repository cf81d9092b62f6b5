/*
 * Declares part of a modal dialog class: its constructor, a static launcher, a handle-to-instance
 * lookup, and its control and working-state fields. ModalDialog builds a fresh instance, and the
 * constructor registers it in App.Statics before the two initialization calls run. The result of
 * ShowDialog is returned to the caller as a SalNumber. FromHandle lets code holding only a
 * SalWindowHandle get back the typed dialog object.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;

namespace Pelsaria.ProFI.Fibuabgl
    {
    //##################################################
    //####### Definition of class dlgEuFehlendeEuroWerte ###############
    //##################################################
    public partial class dlgEuFehlendeEuroWerte : clsGlobalDialog
        {
        //************************************************
        //******* Constructor of class dlgEuFehlendeEuroWerte ****************
        //************************************************
        public dlgEuFehlendeEuroWerte() : base ()
            {
            //##### Register this Window as PrimaryWindow in AppStatics object ####
            App.Statics.dlgEuFehlendeEuroWerte = this;
            //##### The following call is needed for Designer support ####
            InitializeComponent();
            //##### The following call contains the initialization of the Control and the CodeBehind objects. ####
            InitializeComponentEx();
            }

        //***********************************************
        //***** Method ModalDialog
        //***********************************************
        public static new SalNumber ModalDialog
            (
            System.Windows.Forms.Control owner
            )
            {
            // Each call builds a new instance, so App.Statics.dlgEuFehlendeEuroWerte ends up
            // pointing at the most recently constructed dialog. The `new` modifier hides any
            // inherited ModalDialog, so the member that runs depends on the static type the call
            // is made through.
            return (SalNumber)((SalForm)new dlgEuFehlendeEuroWerte()).ShowDialog(owner);
            }

        //**********************************************
        //**** Translation method FromHandle **********
        //**********************************************
        [System.Diagnostics.DebuggerStepThrough]
        public static dlgEuFehlendeEuroWerte FromHandle(SalWindowHandle handle)
            {
            // The lookup is typed to this class. The explicit cast passes a null result through as
            // null, but throws InvalidCastException if a non-null object of another type comes
            // back.
            return (dlgEuFehlendeEuroWerte)SalWindow.FromHandle(handle, typeof(dlgEuFehlendeEuroWerte));
            }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Because this field is declared with `new`, it hides an inherited member of the same
        /// name. Code reaching it through a base-class reference sees that inherited member, not
        /// this field.
        /// </summary>
        public new clsGlobalAktion mlAktion;
        protected clsGlobalGroup groupBox1;
        protected clsGlobalMussfeld label1;
        public cbcGlobal_Buchungskreis cmbBuchungskreis;
        public clsGlobalListBox lbAuswahl;
        protected clsGlobalGroup groupBox2;
        protected clsGlobalLabel label2;
        public clsGlobalCombo cmbGeschäftsjahr;
        protected clsGlobalLabel label3;
        public clsFi_dfdDatum dfdDatumVon;
        protected clsGlobalLabel label4;
        public clsFi_dfdDatum dfdDatumBis;

        /// <summary>
        /// These public numeric fields all start at zero and can be read or set by any code holding
        /// the dialog instance.
        /// </summary>
        public SalNumber nBelegRefID = 0;
        public SalNumber nZeilenRefID = 0;
        public SalNumber nStapelRefID = 0;
        public SalNumber nBuchungskreis = 0;
        public SalNumber nEigBetrag1 = 0;
        public SalNumber nEigBetrag2 = 0;
        public SalNumber nEigBetrag3 = 0;
        public SalNumber nEigBetrag4 = 0;
        public SalNumber nEigBetrag5 = 0;
        public SalNumber nEurBetrag1 = 0;
        public SalNumber nEurBetrag2 = 0;
        public SalNumber nEurBetrag3 = 0;
        public SalNumber nEurBetrag4 = 0;
        public SalNumber nEurBetrag5 = 0;
        public SalNumber nFreBetrag = 0;
        public SalNumber nIndex = 0;
        /// <summary>
        /// These list and row objects are created once per dialog instance, so the same objects
        /// persist for as long as that instance lives.
        /// </summary>
        public SalArray<SalNumber> naAusgewählt = new SalArray<SalNumber>();
        public fcFi_ListNum Ausgewählt = new fcFi_ListNum();
        public fcFi_ListNum ErrBeleg = new fcFi_ListNum();
        public fcFi_Belegzeile BZ = new fcFi_Belegzeile();
        public SalString sEinschränkung = "";
        /// <summary>
        /// The date fields start as SalDateTime.Null, not as a real date, so code reading them must
        /// allow for the null value.
        /// </summary>
        public SalDateTime dtVon = SalDateTime.Null;
        public SalDateTime dtBis = SalDateTime.Null;
        public SalNumber nAnzahl = 0;
        public SalNumber nGeJahr = 0;
        public SalDateTime dtBeleg = SalDateTime.Null;
        /// <summary>
        /// The six SQL handles all start as SalSqlHandle.Null and must be assigned before any
        /// statement can run on them.
        /// </summary>
        public SalSqlHandle hSql1 = SalSqlHandle.Null;
        public SalSqlHandle hSql2 = SalSqlHandle.Null;
        public SalSqlHandle hSql3 = SalSqlHandle.Null;
        public SalSqlHandle hSql4 = SalSqlHandle.Null;
        public SalSqlHandle hSql5 = SalSqlHandle.Null;
        public SalSqlHandle hSql6 = SalSqlHandle.Null;
        public SalString sGeschäftjahr = "";
        public fcFi_PerSaldo PerSaldo = new fcFi_PerSaldo();
        public SalWindowHandle hWndLfdNr = SalWindowHandle.Null;
        public SalDateTime dtDatum = SalDateTime.Null;
        public SalNumber nErstesGJahr = 0;
        public SalNumber nLetztesGJahr = 0;
        public SalString sGesamtGJahre = "";
        public SalNumber nHilfe = 0;
        public SalString sDatumEinschränkung = "";
        public SalString sOpEinschränkung = "";
        } //End of class dlgEuFehlendeEuroWerte

    } //End of namespace Pelsaria.ProFI.Fibuabgl
