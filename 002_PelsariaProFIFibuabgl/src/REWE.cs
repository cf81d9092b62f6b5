using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Visual;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PPJ.Runtime.SALLib;
using Pelsaria.PPJ.Runtime.Visual.SALLib;
using Pelsaria.PPJ.Runtime.Visual.DataItems;
using Pelsaria.PPJ.Runtime.SALLib.CoreLib;
using Pelsaria.PPJ.Runtime.SALLib.HttpLib;
using Pelsaria.PPJ.Runtime.SALLib.NetLib;
using Pelsaria.PPJ.Runtime.SALLib.OleLib;
using Pelsaria.PPJ.Runtime.SALLib.XmlLib;
using Pelsaria.PPJ.Runtime.NetCompatibility;
using App = Pelsaria.PPJ.Runtime.AppStatics;
using Pelsaria.PPJ.Resources;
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
            // Each call builds a new dialog, and its constructor re-registers it in AppStatics, so
            // the registered instance is always the one opened last. The ShowDialog result is cast
            // to SalNumber for SAL-style callers.
            return (SalNumber)((SalForm)new dlgEuFehlendeEuroWerte()).ShowDialog(owner);
            }

        //**********************************************
        //**** Translation method FromHandle **********
        //**********************************************
        [System.Diagnostics.DebuggerStepThrough]
        public static dlgEuFehlendeEuroWerte FromHandle(SalWindowHandle handle)
            {
            // The direct cast throws InvalidCastException if the window found for the handle is of
            // another type; a null result passes through as null.
            return (dlgEuFehlendeEuroWerte)SalWindow.FromHandle(handle, typeof(dlgEuFehlendeEuroWerte));
            }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This field hides the base member of the same name, and the form's Menu is taken from its
        /// AssociatedMenu, so code reaching the base member sees a different action list.
        /// </summary>
        public new clsGlobalAktion mlAktion;
        protected clsGlobalGroup groupBox1;
        protected clsGlobalMussfeld label1;
        /// <summary>
        /// Required field: its group is captioned "(*)" and its caption is a clsGlobalMussfeld.
        /// </summary>
        public cbcGlobal_Buchungskreis cmbBuchungskreis;
        /// <summary>
        /// The designer seeds this list with a separator row and the hint about entering rates for
        /// changed currencies under "Waehrung WB". It allows single selection only and is skipped
        /// when tabbing.
        /// </summary>
        public clsGlobalListBox lbAuswahl;
        protected clsGlobalGroup groupBox2;
        protected clsGlobalLabel label2;
        /// <summary>
        /// The fiscal year and the two posting dates below only narrow the check and sit in the
        /// "Einschränkung" group, which is not marked as required.
        /// </summary>
        public clsGlobalCombo cmbGeschäftsjahr;
        protected clsGlobalLabel label3;
        public clsFi_dfdDatum dfdDatumVon;
        protected clsGlobalLabel label4;
        public clsFi_dfdDatum dfdDatumBis;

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
        public SalArray<SalNumber> naAusgewählt = new SalArray<SalNumber>();
        public fcFi_ListNum Ausgewählt = new fcFi_ListNum();
        public fcFi_ListNum ErrBeleg = new fcFi_ListNum();
        public fcFi_Belegzeile BZ = new fcFi_Belegzeile();
        public SalString sEinschränkung = "";
        public SalDateTime dtVon = SalDateTime.Null;
        public SalDateTime dtBis = SalDateTime.Null;
        public SalNumber nAnzahl = 0;
        public SalNumber nGeJahr = 0;
        public SalDateTime dtBeleg = SalDateTime.Null;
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

#region Visual Studio Designer generated Code

namespace Pelsaria.ProFI.Fibuabgl
    {
    //##################################################
    //####### Definition of class dlgEuFehlendeEuroWerte ###############
    //##################################################
    partial class dlgEuFehlendeEuroWerte
        {
        //************************************************
        //** Method InitializeComponent **
        //************************************************
        private void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("---------------------------------------------------------------------------------------" +
                    "---------------------------------");
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Veränderte Waehrung in eine Waehrung, für welche kein Kurs erfasst ist, sind in d" +
                    "er Aktion \"Waehrung WB\" zu ergänzen!");
            this.mlAktion = new Pelsaria.ProFI.Basis.clsGlobalAktion();
            this.groupBox1 = new Pelsaria.ProFI.Basis.clsGlobalGroup();
            this.label1 = new Pelsaria.ProFI.Basis.clsGlobalMussfeld();
            this.cmbBuchungskreis = new Pelsaria.ProFI.Basis.cbcGlobal_Buchungskreis();
            this.lbAuswahl = new Pelsaria.ProFI.Basis.clsGlobalListBox();
            this.groupBox2 = new Pelsaria.ProFI.Basis.clsGlobalGroup();
            this.label2 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
            this.cmbGeschäftsjahr = new Pelsaria.ProFI.Basis.clsGlobalCombo();
            this.label3 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
            this.dfdDatumVon = new Pelsaria.ProFI.General.clsFi_dfdDatum();
            this.label4 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
            this.dfdDatumBis = new Pelsaria.ProFI.General.clsFi_dfdDatum();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // mlAktion
            // 
            this.mlAktion.Contextmenu = null;
            this.mlAktion.Displayname = "Aktion";
            this.mlAktion.Exitname = "mlAktion";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchored = ((Pelsaria.PPJ.Runtime.Visual.nAnchor)(((Pelsaria.PPJ.Runtime.Visual.nAnchor.Left | Pelsaria.PPJ.Runtime.Visual.nAnchor.Right)
                        | Pelsaria.PPJ.Runtime.Visual.nAnchor.Bottom)));
            this.groupBox1.BorderWidth = ((short)(1));
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmbBuchungskreis);
            this.groupBox1.Displayname = "Buchungskreis";
            this.groupBox1.Exitname = "";
            this.groupBox1.Flatstyle = true;
            this.groupBox1.Image = null;
            this.groupBox1.LayoutManagerChildWidget = true;
            this.groupBox1.Location = new System.Drawing.Point(6, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabIndex = 1;
            this.groupBox1.Text = "Buchungskreis (*)";
            // 
            // label1
            // 
            this.label1.Displayname = "";
            this.label1.Exitname = "";
            this.label1.Image = null;
            this.label1.Location = new System.Drawing.Point(102, 22);
            this.label1.Name = "label1";
            this.label1.Text = "Buchungskreis";
            // 
            // cmbBuchungskreis
            // 
            this.cmbBuchungskreis.Displayname = "";
            this.cmbBuchungskreis.Exitname = "";
            this.cmbBuchungskreis.ListDataValue = "";
            this.cmbBuchungskreis.Location = new System.Drawing.Point(212, 16);
            this.cmbBuchungskreis.Name = "cmbBuchungskreis";
            this.cmbBuchungskreis.TabIndex = 1;
            // 
            // lbAuswahl
            // 
            this.lbAuswahl.Anchored = ((Pelsaria.PPJ.Runtime.Visual.nAnchor)((((Pelsaria.PPJ.Runtime.Visual.nAnchor.Top | Pelsaria.PPJ.Runtime.Visual.nAnchor.Left)
                        | Pelsaria.PPJ.Runtime.Visual.nAnchor.Right)
                        | Pelsaria.PPJ.Runtime.Visual.nAnchor.Bottom)));
            this.lbAuswahl.Displayname = "";
            this.lbAuswahl.Exitname = "";
            this.lbAuswahl.InternalDataValue = new string[] {
        "---------------------------------------------------------------------------------" +
            "-------------------------------------",
        "Veränderte Waehrung in eine Waehrung, für welche kein Kurs erfasst ist, sind in " +
            "der Aktion \"Waehrung WB\" zu ergänzen!"};
            this.lbAuswahl.Location = new System.Drawing.Point(6, 150);
            this.lbAuswahl.Name = "lbAuswahl";
            this.lbAuswahl.NomultiSelect = true;
            this.lbAuswahl.RowData = new System.Windows.Forms.ListViewItem[] {
        listViewItem1,
        listViewItem2};
            this.lbAuswahl.Size = new System.Drawing.Size(722, 172);
            this.lbAuswahl.TabIndex = 4;
            this.lbAuswahl.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchored = ((Pelsaria.PPJ.Runtime.Visual.nAnchor)((Pelsaria.PPJ.Runtime.Visual.nAnchor.Left | Pelsaria.PPJ.Runtime.Visual.nAnchor.Right)));
            this.groupBox2.BorderWidth = ((short)(1));
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.cmbGeschäftsjahr);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.dfdDatumVon);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.dfdDatumBis);
            this.groupBox2.Displayname = "Einschränkung";
            this.groupBox2.Exitname = "";
            this.groupBox2.Flatstyle = true;
            this.groupBox2.Image = null;
            this.groupBox2.LayoutManagerChildWidget = true;
            this.groupBox2.Location = new System.Drawing.Point(6, 52);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabIndex = 2;
            this.groupBox2.Text = "Einschränkung";
            // 
            // label2
            // 
            this.label2.Displayname = "";
            this.label2.Exitname = "";
            this.label2.Image = null;
            this.label2.Location = new System.Drawing.Point(102, 22);
            this.label2.Name = "label2";
            this.label2.Text = "Geschäftsjahr";
            // 
            // cmbGeschäftsjahr
            // 
            this.cmbGeschäftsjahr.Displayname = "";
            this.cmbGeschäftsjahr.Exitname = "";
            this.cmbGeschäftsjahr.ListDataValue = "";
            this.cmbGeschäftsjahr.Location = new System.Drawing.Point(196, 16);
            this.cmbGeschäftsjahr.Name = "cmbGeschäftsjahr";
            this.cmbGeschäftsjahr.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.Displayname = "";
            this.label3.Exitname = "";
            this.label3.Image = null;
            this.label3.Location = new System.Drawing.Point(102, 46);
            this.label3.Name = "label3";
            this.label3.Text = "Buchungsdatum von";
            // 
            // dfdDatumVon
            // 
            this.dfdDatumVon.Displayname = "";
            this.dfdDatumVon.Exitname = "";
            this.dfdDatumVon.Location = new System.Drawing.Point(196, 40);
            this.dfdDatumVon.Name = "dfdDatumVon";
            this.dfdDatumVon.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.Displayname = "";
            this.label4.Exitname = "";
            this.label4.Image = null;
            this.label4.Location = new System.Drawing.Point(102, 70);
            this.label4.Name = "label4";
            this.label4.Text = "Buchungsdatum bis";
            // 
            // dfdDatumBis
            // 
            this.dfdDatumBis.Displayname = "";
            this.dfdDatumBis.Exitname = "";
            this.dfdDatumBis.Location = new System.Drawing.Point(196, 64);
            this.dfdDatumBis.Name = "dfdDatumBis";
            this.dfdDatumBis.TabIndex = 3;
            // 
            // dlgEuFehlendeEuroWerte
            // 
            this.AcceptButton = null;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(2, 2);
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(737, 325);
            this.Controls.Add(this.lbAuswahl);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Displayname = "Fehlende EWG-Euro-Werte prüfen";
            this.Exitname = "dlgEuFehlendeEuroWerte";
            this.Menu = this.mlAktion.AssociatedMenu;
            this.Name = "dlgEuFehlendeEuroWerte";
            this.Text = "Fehlende EWG-Euro-Werte prüfen";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        } //End of method InitializeComponent

        } //End of class dlgEuFehlendeEuroWerte

    } //End of namespace Pelsaria.ProFI.Fibuabgl

#endregion
