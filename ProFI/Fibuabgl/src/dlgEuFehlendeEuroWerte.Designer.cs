namespace Pelsaria.ProFI.Fibuabgl
{
    using System;
    using Pelsaria.PPJ.Runtime;
    using Pelsaria.PPJ.Runtime.Sql;
    using Pelsaria.PPJ.Runtime.Windows;
    using SystemQuery=System.Linq.Enumerable;
    using Pelsaria.ProFI.Basis;
    using Pelsaria.ProFI.General;
    using System.Windows.Forms;
    using System.Drawing;
    /// <summary>
    /// Class which contains all global variables for the dialog.
    /// </summary>
    // SALCONV0: Konvertierung aus Pelsaria.ProFI.Fibuabgl._dlgEuFehlendeEuroWerte klassisch SAL
    public partial class dlgEuFehlendeEuroWerte : clsGlobalDialog
    {
        #region Initialize-Component mit aktualisiert und Control-Initialisierung

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new clsGlobalGroup();
            this.lbAuswahl = new clsGlobalListBox();
            this.cmbBuchungskreis = new cbcGlobal_Buchungskreis();
            this.label1 = new clsGlobalMussfeld();
            this.groupBox2 = new clsGlobalGroup();
            this.dfdDatumBis = new clsFi_dfdDatum();
            this.dfdDatumVon = new clsFi_dfdDatum();
            this.cmbGeschäftsjahr = new clsGlobalCombo();
            this.label4 = new clsGlobalLabel();
            this.label3 = new clsGlobalLabel();
            this.label2 = new clsGlobalLabel();
            this.frame1.SuspendLayout();
            this.ClientArea.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // frame1
            // 
            this.frame1.Controls.Add(this.groupBox2);
            this.frame1.Controls.Add(this.groupBox1);
            this.frame1.Size = new System.Drawing.Size(504, 480);
            this.frame1.Controls.SetChildIndex(this.groupBox1, 0);
            this.frame1.Controls.SetChildIndex(this.groupBox2, 0);
            this.frame1.Controls.SetChildIndex(this.dfsAktion, 0);
            // 
            // dfsAktion
            // 
            this.dfsAktion.Size = new System.Drawing.Size(482, 33);
            // 
            // pbOk
            // 
            this.pbOk.Location = new System.Drawing.Point(326, 495);
            this.pbOk.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbOk_WindowActions);
            // 
            // pbEsc
            // 
            this.pbEsc.Location = new System.Drawing.Point(412, 495);
            // 
            // ClientArea
            // 
            this.ClientArea.Size = new System.Drawing.Size(504, 532);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbAuswahl);
            this.groupBox1.Controls.Add(this.cmbBuchungskreis);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(10, 55);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(480, 290);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Auswahl";
            // 
            // lbAuswahl
            // 
            this.lbAuswahl.ItemHeight = 14;
            this.lbAuswahl.Location = new System.Drawing.Point(6, 63);
            this.lbAuswahl.Name = "lbAuswahl";
            this.lbAuswahl.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbAuswahl.Size = new System.Drawing.Size(469, 214);
            this.lbAuswahl.Sorted = false;
            this.lbAuswahl.TabIndex = 2;
            this.lbAuswahl.UseCustomTabOffsets = true;
            this.lbAuswahl.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.lbAuswahl_WindowActions);
            // 
            // cmbBuchungskreis
            // 
            this.cmbBuchungskreis.DropDownHeight = 499;
            this.cmbBuchungskreis.Location = new System.Drawing.Point(134, 25);
            this.cmbBuchungskreis.Name = "cmbBuchungskreis";
            this.cmbBuchungskreis.Size = new System.Drawing.Size(171, 22);
            this.cmbBuchungskreis.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "Buchungskreis:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dfdDatumBis);
            this.groupBox2.Controls.Add(this.dfdDatumVon);
            this.groupBox2.Controls.Add(this.cmbGeschäftsjahr);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new System.Drawing.Point(10, 360);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(480, 105);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Einschränkung";
            // 
            // dfdDatumBis
            // 
            this.dfdDatumBis.Location = new System.Drawing.Point(134, 70);
            this.dfdDatumBis.Name = "dfdDatumBis";
            this.dfdDatumBis.Size = new System.Drawing.Size(172, 22);
            this.dfdDatumBis.TabIndex = 5;
            this.dfdDatumBis.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfdDatumBis_WindowActions);
            // 
            // dfdDatumVon
            // 
            this.dfdDatumVon.Location = new System.Drawing.Point(134, 46);
            this.dfdDatumVon.Name = "dfdDatumVon";
            this.dfdDatumVon.Size = new System.Drawing.Size(172, 22);
            this.dfdDatumVon.TabIndex = 3;
            this.dfdDatumVon.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfdDatumVon_WindowActions);
            // 
            // cmbGeschäftsjahr
            // 
            this.cmbGeschäftsjahr.Location = new System.Drawing.Point(134, 21);
            this.cmbGeschäftsjahr.Name = "cmbGeschäftsjahr";
            this.cmbGeschäftsjahr.Size = new System.Drawing.Size(171, 22);
            this.cmbGeschäftsjahr.TabIndex = 1;
            this.cmbGeschäftsjahr.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cmbGeschäftsjahr_WindowActions);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 75);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 17);
            this.label4.TabIndex = 4;
            this.label4.Text = "Belegdatum &bis:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "Belegdatum &von:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "Geschäfts&jahr:";
            // 
            // dlgEuFehlendeEuroWerte
            // 
            this.ClientSize = new System.Drawing.Size(504, 532);
            this.Name = "dlgEuFehlendeEuroWerte";
            this.Text = "fehlende Eurowerte nachtragen";
            this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dlgEuFehlendeEuroWerte_WindowActions);
            this.frame1.ResumeLayout(false);
            this.frame1.PerformLayout();
            this.ClientArea.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Speicherung der Designer-Pointer
        /// </summary>
        private void InitializeComponentEx()
        {
            // mlAktion and dfsAktion now point to the same control. Code that writes through
            // mlAktion changes the action field shown in frame1. dfsAktion is not created in
            // InitializeComponent, so this must run only after the base class has set it.
            // Otherwise mlAktion would stay null.
            this.mlAktion = this.dfsAktion;

            //
            // mlAktion
            //
            this.mlAktion.Name = "mlAktion";
        }
        #endregion
        #region "Aufräumen"

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true. On the finalizer path
            // (disposing false) other managed objects may already be finalized and must not be
            // touched. The null check covers a form whose designer never created a components
            // container.
            if (disposing && components != null)
            {
                // Disposing the container also disposes every component registered in it. Anything
                // added to components must not be disposed again elsewhere.
                components.Dispose();
            }
            // Clear the shared App.Statics slot only when it still points at this instance. If
            // another dialog of this type has since been stored there, disposing this one leaves
            // that newer registration in place. This runs whether disposing is true or false, so
            // the finalizer path clears the slot as well.
            if (App.Statics.dlgEuFehlendeEuroWerte == this)
            {
                // After this, code that looks up the dialog through App.Statics finds null instead
                // of a disposed form. Callers must check for null before using the slot.
                App.Statics.dlgEuFehlendeEuroWerte = null;
            }
            // The base class is disposed last, so the frame, the buttons and dfsAktion inherited
            // from it remain valid while this override runs.
            base.Dispose(disposing);
        }
        #endregion
        #region "Lokale Variablen der Prozeduren"

        /// <summary>
        /// Diese Klasse enthält alle nicht deklarierten Variablen der Prozeduren
        /// </summary>
        // SALCONV0: Konvertierung aus .._sqlallelocal klassisch SAL
        private class SqlLocals
        {
            #region "OpenPosten"
            /// <summary>
            /// Diese Klasse enthält alle nicht deklarierten Variablen der Prozeduren
            /// </summary>
            // SALCONV0: Konvertierung aus .._opossqlall klassisch SAL
            public class OPosLocals
            {
                /// <summary>
                /// Lokale Variable für prg_wkn_varrech.opsprobl<br/>
                /// Konvertiert aus prg_wkn_varrech.opsprobl.nOPRefID<br/>
                /// Originalbeschreibung: OPs in Verrechnung
                /// </summary>
                // SALCONV0: Konvertierung aus prg_wkn_varrech.opsprobl.nOPRefID
                public SalNumber nOPRefID = 0;
                /// <summary>
                /// Lokale Variable für prg_euro_oppos.opposkorr<br/>
                /// Konvertiert aus prg_euro_oppos.opposkorr.naEigBetrag<br/>
                /// Originalbeschreibung: Array mit Eigen-Forderungsbeträge der OPs
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_oppos.opposkorr.naEigBetrag
                public SalArray<SalNumber> naEigBetrag = new SalArray<SalNumber>(//  Eigen-Forderungsbeträge
                11);
                /// <summary>
                /// Lokale Variable für prg_euro_varrech.opsprobl_g<br/>
                /// Konvertiert aus prg_euro_varrech.opsprobl_g.naEigBetrag<br/>
                /// Originalbeschreibung: Array mit Eigen-Forderungsbeträge der OPs
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_varrech.opsprobl_g.naEigBetrag
                public SalArray<SalNumber> naEurBetrag = new SalArray<SalNumber>(//  Eigen-Forderungsbeträge
                11);
                /// <summary>
                /// Lokale Variable für prg_euro_varrech.opsprobl_g<br/>
                /// Konvertiert aus prg_euro_varrech.opsprobl_g.naFreBetrag<br/>
                /// Originalbeschreibung: Array mit Freier Forderungsbeträge der OPs
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_varrech.opsprobl_g.naFreBetrag
                public SalArray<SalNumber> naFreBetrag = new SalArray<SalNumber>(//  Freien Forderungsbeträge
                11);
                /// <summary>
                /// Lokale Variable für prg_euro_varrech.opsprobl_g<br/>
                /// Konvertiert aus prg_euro_varrech.opsprobl_g.naHilfBetrag<br/>
                /// Originalbeschreibung: Hilfsarray für Forderungsbeträge
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_varrech.opsprobl_g.naHilfBetrag
                public SalArray<SalNumber> naHilfBetrag = new SalArray<SalNumber>(//  Array für Beträge
                13);
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_pkto<br/>
                /// Konvertiert aus frsProblOPs.paedt_pkto.nPekoKto<br/>
                /// Originalbeschreibung: Personenkonto
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_pkto.nPekoKto
                public SalNumber nPekoKto = 0;
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_pkto<br/>
                /// Konvertiert aus frsProblOPs.paedt_pkto.nPekoDB<br/>
                /// Originalbeschreibung: Sollbetrag?
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_pkto.nPekoDB
                public SalNumber nPekoDB = 0;
                /// <summary>
                /// Lokale Variable für prg_en_email.peko<br/>
                /// Konvertiert aus prg_en_email.peko.nPekoKennung<br/>
                /// Originalbeschreibung: Nummernkennung - Numerisch
                /// </summary>
                // SALCONV0: Konvertierung aus prg_en_email.peko.nPekoKennung
                public SalNumber nPekoKennung = 0;
                /// <summary>
                /// Lokale Variable für prg_fcautopay.peko<br/>
                /// Konvertiert aus prg_fcautopay.peko.sPekoKennung<br/>
                /// Originalbeschreibung: Personenkonto IBAN
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fcautopay.peko.sPekoKennung
                public SalString sPekoKennung = "";
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_vorgang<br/>
                /// Konvertiert aus frsProblOPs.paedt_vorgang.dtDatum<br/>
                /// Originalbeschreibung: Original- und Fremdwährungsbeítrag
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_vorgang.dtDatum
                public SalDateTime dtDatum = SalDateTime.Null;
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_pkto<br/>
                /// Konvertiert aus frsProblOPs.paedt_pkto.nRelPeriode<br/>
                /// Originalbeschreibung: Relative Periode
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_pkto.nRelPeriode
                public SalNumber nRelPeriode = 0;
                /// <summary>
                /// Lokale Variable für paedt_vorgang.paedt_vorgang<br/>
                /// Konvertiert aus paedt_vorgang.paedt_vorgang.nGeJahr
                /// </summary>
                // SALCONV0: Konvertierung aus paedt_vorgang.paedt_vorgang.nGeJahr
                public SalNumber nGeJahr = 0;
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_vorgang<br/>
                /// Konvertiert aus frsProblOPs.paedt_vorgang.sVorgang<br/>
                /// Originalbeschreibung: Skontioverwaltung: Vorgang
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_vorgang.sVorgang
                public SalString sVorgang = "";
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_vorgang<br/>
                /// Konvertiert aus frsProblOPs.paedt_vorgang.sBemerkung<br/>
                /// Originalbeschreibung: Skontioverwaltung: Bemerkung
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_vorgang.sBemerkung
                public SalString sBemerkung = "";
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_vorgang<br/>
                /// Konvertiert aus frsProblOPs.paedt_vorgang.dtVorgang<br/>
                /// Originalbeschreibung: Skontioverwaltung: Vorgangsdatum
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_vorgang.dtVorgang
                public SalDateTime dtVorgang = SalDateTime.Null;
                /// <summary>
                /// Lokale Variable für prg_en_email.waeh<br/>
                /// Konvertiert aus prg_en_email.waeh.sWährung<br/>
                /// Originalbeschreibung: Währung (3-stellige - Numerisch)
                /// </summary>
                // SALCONV0: Konvertierung aus prg_en_email.waeh.sWährung
                public SalString sWährung = "";
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_vorgang<br/>
                /// Konvertiert aus frsProblOPs.paedt_vorgang.sUrBelegID<br/>
                /// Originalbeschreibung: BelegID
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_vorgang.sUrBelegID
                public SalString sUrBelegID = "";
                /// <summary>
                /// Lokale Variable für prg_euro_oppos.paedt_vorgang<br/>
                /// Konvertiert aus prg_euro_oppos.paedt_vorgang.nGewinnVerlust<br/>
                /// Originalbeschreibung: Gewinn
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_oppos.paedt_vorgang.nGewinnVerlust
                public SalNumber nGewinnVerlust = 0;
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_vorgang<br/>
                /// Konvertiert aus frsProblOPs.paedt_vorgang.nEurVorgang<br/>
                /// Originalbeschreibung: Eurobetrag im Vorgang enthalten?
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_vorgang.nEurVorgang
                public SalNumber nEurVorgang = 0;
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_vorgang<br/>
                /// Konvertiert aus frsProblOPs.paedt_vorgang.sRowID<br/>
                /// Originalbeschreibung: dbs_auto_unique-Feld
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_vorgang.sRowID
                public SalString sRowID = "";
                /// <summary>
                /// Lokale Variable für prg_euro_varrech.paedt_pkto<br/>
                /// Konvertiert aus prg_euro_varrech.paedt_pkto.sHilf<br/>
                /// Originalbeschreibung: Hilfsfeld für prg_euro_varrech
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_varrech.paedt_pkto.sHilf@phpkto=prg_euro_varrech.peko.peko
                public SalString sHilf = "";
                /// <summary>
                /// Lokale Variable für prg_euro_varrech.paedt_pkto<br/>
                /// Konvertiert aus prg_euro_varrech.paedt_pkto.sHilfDB<br/>
                /// Originalbeschreibung: Hilfsfeld für prg_euro_varrech
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_varrech.paedt_pkto.sHilfDB@phpkto=prg_euro_varrech.peko.peko
                public SalString sHilfDB = "";
                /// <summary>
                /// Lokale Variable für prg_euro_varrech_g.paedt_pkto<br/>
                /// Konvertiert aus prg_euro_varrech_g.paedt_pkto.sEWS<br/>
                /// Originalbeschreibung: Einschränkung Sollseite, Habenseite
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_varrech_g.paedt_pkto.sEWS
                public SalString sEWS = "";
                /// <summary>
                /// Lokale Variable für prg_euro_varrech.paedt_pkto<br/>
                /// Konvertiert aus prg_euro_varrech.paedt_pkto.nHilf<br/>
                /// Originalbeschreibung: Hilfsfeld für prg_euro_varrech
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_varrech.paedt_pkto.nHilf@phpkto=prg_euro_varrech.peko.peko
                public SalNumber nHilf = 0;
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_pkto<br/>
                /// Konvertiert aus frsProblOPs.paedt_pkto.nTeilnehmer<br/>
                /// Originalbeschreibung: 0=ausgeglichen, 1=teilausgeglichen, 2=nicht ausgeglichen, Eingabe nicht möglich
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_pkto.nTeilnehmer
                public SalNumber nTeilnehmer = 0;
                /// <summary>
                /// Lokale Variable für prg_euro_oppos.opposkorr<br/>
                /// Konvertiert aus prg_euro_oppos.opposkorr.saTest<br/>
                /// Originalbeschreibung: Prüfarray für Text
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_oppos.opposkorr.saTest
                public SalArray<SalString> saTest = new SalArray<SalString>();
                /// <summary>
                /// Lokale Variable für prg_euro_oppos.opposkorr<br/>
                /// Konvertiert aus prg_euro_oppos.opposkorr.naTest<br/>
                /// Originalbeschreibung: Prüfarray für numerische Felder
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_oppos.opposkorr.naTest
                public SalArray<SalNumber> naTest = new SalArray<SalNumber>();
                /// <summary>
                /// Lokale Variable für prg_euro_oppos.opposkorr<br/>
                /// Konvertiert aus prg_euro_oppos.opposkorr.dtaTest1<br/>
                /// Originalbeschreibung: Prüfarray für Datumsfeldern
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_oppos.opposkorr.dtaTest1
                public SalArray<SalDateTime> dtaTest1 = new SalArray<SalDateTime>();
                /// <summary>
                /// Lokale Variable für prg_euro_oppos.opposkorr<br/>
                /// Konvertiert aus prg_euro_oppos.opposkorr.dtaTest2<br/>
                /// Originalbeschreibung: Prüfarray für Datumsfeldern
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_oppos.opposkorr.dtaTest2
                public SalArray<SalDateTime> dtaTest2 = new SalArray<SalDateTime>();
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_vorgang<br/>
                /// Konvertiert aus frsProblOPs.paedt_vorgang.nBelegRefID<br/>
                /// Originalbeschreibung: BelegRefID
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_vorgang.nBelegRefID
                public SalNumber nBelegRefID = 0;
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_vorgang<br/>
                /// Konvertiert aus frsProblOPs.paedt_vorgang.sTabVorgang<br/>
                /// Originalbeschreibung: Tabellenname
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_vorgang.sTabVorgang
                public SalString sTabVorgang = "";
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_pkto<br/>
                /// Konvertiert aus frsProblOPs.paedt_pkto.sTabOP<br/>
                /// Originalbeschreibung: Tabellenname
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_pkto.sTabOP
                public SalString sTabOP = "";
                /// <summary>
                /// Lokale Variable für prg_en_avo.par<br/>
                /// Konvertiert aus prg_en_avo.par.nPar_Art<br/>
                /// Originalbeschreibung: Parameter_Art: 0=Deb,1=Kred,2=Sac
                /// </summary>
                // SALCONV0: Konvertierung aus prg_en_avo.par.nPar_Art
                public SalNumber nPar_Art = 0;
                /// <summary>
                /// Lokale Variable für prg_dta_se.par
                /// </summary>
                public SalSqlHandle hSqlPar_FindKopf = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_dta_se.par
                /// </summary>
                public SalSqlHandle hSqlPar_UpdateKopf = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_dta_se.par
                /// </summary>
                public SalSqlHandle hSqlPar_FindVorgang = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_dta_se.par
                /// </summary>
                public SalSqlHandle hSqlPar_UpdateVorgang = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_dta_se.par
                /// </summary>
                public SalSqlHandle hSqlPar_InsertVorgang = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_dta_se.par
                /// </summary>
                public SalSqlHandle hSqlPar_KursDifferenz = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_euro_varrech.par<br/>
                /// Konvertiert aus prg_euro_varrech.par.sParDatumEinschränkung<br/>
                /// Originalbeschreibung: Datumseinschränkung
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_varrech.par.sParDatumEinschränkung
                public SalString sParDatumEinschränkung = "";
                /// <summary>
                /// Lokale Variable für prg_euro_oppos.par<br/>
                /// Konvertiert aus prg_euro_oppos.par.bParAlle<br/>
                /// Originalbeschreibung: Alle Personenkonten?
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_oppos.par.bParAlle
                public SalNumber bParAlle = 0;
            }
            #endregion
            #region "Gelöschte OPs"
            /// <summary>
            /// Diese Klasse enthält alle nicht deklarierten Variablen der Prozeduren
            /// </summary>
            // SALCONV0: Konvertierung aus .._fehleopresqlall klassisch SAL
            public class GelöschteOPsLocals
            {
                /// <summary>
                /// Lokale Variable für prg_wkn_varrech.opsprobl<br/>
                /// Konvertiert aus prg_wkn_varrech.opsprobl.nOPRefID<br/>
                /// Originalbeschreibung: OPs in Verrechnung
                /// </summary>
                // SALCONV0: Konvertierung aus prg_wkn_varrech.opsprobl.nOPRefID
                public SalNumber nOPRefID = 0;
                /// <summary>
                /// Lokale Variable für prg_euro_oppos.opposkorr<br/>
                /// Konvertiert aus prg_euro_oppos.opposkorr.naEigBetrag<br/>
                /// Originalbeschreibung: Array mit Eigen-Forderungsbeträge der OPs
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_oppos.opposkorr.naEigBetrag
                public SalArray<SalNumber> naEigBetrag = new SalArray<SalNumber>(//  Eigen-Forderungsbeträge
                11);
                /// <summary>
                /// Lokale Variable für prg_euro_varrech.opsprobl_g<br/>
                /// Konvertiert aus prg_euro_varrech.opsprobl_g.naEigBetrag<br/>
                /// Originalbeschreibung: Array mit Eigen-Forderungsbeträge der OPs
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_varrech.opsprobl_g.naEigBetrag
                public SalArray<SalNumber> naEurBetrag = new SalArray<SalNumber>(//  Eigen-Forderungsbeträge
                11);
                /// <summary>
                /// Lokale Variable für prg_euro_varrech.opsprobl_g<br/>
                /// Konvertiert aus prg_euro_varrech.opsprobl_g.naFreBetrag<br/>
                /// Originalbeschreibung: Array mit Freier Forderungsbeträge der OPs
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_varrech.opsprobl_g.naFreBetrag
                public SalArray<SalNumber> naFreBetrag = new SalArray<SalNumber>(//  Freien Forderungsbeträge
                11);
                /// <summary>
                /// Lokale Variable für prg_euro_varrech.opsprobl_g<br/>
                /// Konvertiert aus prg_euro_varrech.opsprobl_g.naHilfBetrag<br/>
                /// Originalbeschreibung: Hilfsarray für Forderungsbeträge
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_varrech.opsprobl_g.naHilfBetrag
                public SalArray<SalNumber> naHilfBetrag = new SalArray<SalNumber>(//  Array für Beträge
                13);
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_pkto<br/>
                /// Konvertiert aus frsProblOPs.paedt_pkto.nPekoKto<br/>
                /// Originalbeschreibung: Personenkonto
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_pkto.nPekoKto
                public SalNumber nPekoKto = 0;
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_pkto<br/>
                /// Konvertiert aus frsProblOPs.paedt_pkto.nPekoDB<br/>
                /// Originalbeschreibung: Sollbetrag?
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_pkto.nPekoDB
                public SalNumber nPekoDB = 0;
                /// <summary>
                /// Lokale Variable für prg_en_email.peko<br/>
                /// Konvertiert aus prg_en_email.peko.nPekoKennung<br/>
                /// Originalbeschreibung: Nummernkennung - Numerisch
                /// </summary>
                // SALCONV0: Konvertierung aus prg_en_email.peko.nPekoKennung
                public SalNumber nPekoKennung = 0;
                /// <summary>
                /// Lokale Variable für prg_fcautopay.peko<br/>
                /// Konvertiert aus prg_fcautopay.peko.sPekoKennung<br/>
                /// Originalbeschreibung: Personenkonto IBAN
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fcautopay.peko.sPekoKennung
                public SalString sPekoKennung = "";
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_vorgang<br/>
                /// Konvertiert aus frsProblOPs.paedt_vorgang.dtDatum<br/>
                /// Originalbeschreibung: Original- und Fremdwährungsbeítrag
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_vorgang.dtDatum
                public SalDateTime dtDatum = SalDateTime.Null;
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_pkto<br/>
                /// Konvertiert aus frsProblOPs.paedt_pkto.nRelPeriode<br/>
                /// Originalbeschreibung: Relative Periode
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_pkto.nRelPeriode
                public SalNumber nRelPeriode = 0;
                /// <summary>
                /// Lokale Variable für paedt_vorgang.paedt_vorgang<br/>
                /// Konvertiert aus paedt_vorgang.paedt_vorgang.nGeJahr
                /// </summary>
                // SALCONV0: Konvertierung aus paedt_vorgang.paedt_vorgang.nGeJahr
                public SalNumber nGeJahr = 0;
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_vorgang<br/>
                /// Konvertiert aus frsProblOPs.paedt_vorgang.sVorgang<br/>
                /// Originalbeschreibung: Skontioverwaltung: Vorgang
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_vorgang.sVorgang
                public SalString sVorgang = "";
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_vorgang<br/>
                /// Konvertiert aus frsProblOPs.paedt_vorgang.sBemerkung<br/>
                /// Originalbeschreibung: Skontioverwaltung: Bemerkung
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_vorgang.sBemerkung
                public SalString sBemerkung = "";
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_vorgang<br/>
                /// Konvertiert aus frsProblOPs.paedt_vorgang.dtVorgang<br/>
                /// Originalbeschreibung: Skontioverwaltung: Vorgangsdatum
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_vorgang.dtVorgang
                public SalDateTime dtVorgang = SalDateTime.Null;
                /// <summary>
                /// Lokale Variable für prg_en_email.waeh<br/>
                /// Konvertiert aus prg_en_email.waeh.sWährung<br/>
                /// Originalbeschreibung: Währung (3-stellige - Numerisch)
                /// </summary>
                // SALCONV0: Konvertierung aus prg_en_email.waeh.sWährung
                public SalString sWährung = "";
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_vorgang<br/>
                /// Konvertiert aus frsProblOPs.paedt_vorgang.sUrBelegID<br/>
                /// Originalbeschreibung: BelegID
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_vorgang.sUrBelegID
                public SalString sUrBelegID = "";
                /// <summary>
                /// Lokale Variable für prg_euro_oppos.paedt_vorgang<br/>
                /// Konvertiert aus prg_euro_oppos.paedt_vorgang.nGewinnVerlust<br/>
                /// Originalbeschreibung: Gewinn
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_oppos.paedt_vorgang.nGewinnVerlust
                public SalNumber nGewinnVerlust = 0;
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_vorgang<br/>
                /// Konvertiert aus frsProblOPs.paedt_vorgang.nEurVorgang<br/>
                /// Originalbeschreibung: Eurobetrag im Vorgang enthalten?
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_vorgang.nEurVorgang
                public SalNumber nEurVorgang = 0;
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_vorgang<br/>
                /// Konvertiert aus frsProblOPs.paedt_vorgang.sRowID<br/>
                /// Originalbeschreibung: dbs_auto_unique-Feld
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_vorgang.sRowID
                public SalString sRowID = "";
                /// <summary>
                /// Lokale Variable für prg_euro_varrech.paedt_pkto<br/>
                /// Konvertiert aus prg_euro_varrech.paedt_pkto.sHilf<br/>
                /// Originalbeschreibung: Hilfsfeld für prg_euro_varrech
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_varrech.paedt_pkto.sHilf@phpkto=prg_euro_varrech.peko.peko
                public SalString sHilf = "";
                /// <summary>
                /// Lokale Variable für prg_euro_varrech.paedt_pkto<br/>
                /// Konvertiert aus prg_euro_varrech.paedt_pkto.sHilfDB<br/>
                /// Originalbeschreibung: Hilfsfeld für prg_euro_varrech
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_varrech.paedt_pkto.sHilfDB@phpkto=prg_euro_varrech.peko.peko
                public SalString sHilfDB = "";
                /// <summary>
                /// Lokale Variable für prg_euro_varrech_g.paedt_pkto<br/>
                /// Konvertiert aus prg_euro_varrech_g.paedt_pkto.sEWS<br/>
                /// Originalbeschreibung: Einschränkung Sollseite, Habenseite
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_varrech_g.paedt_pkto.sEWS
                public SalString sEWS = "";
                /// <summary>
                /// Lokale Variable für prg_euro_varrech.paedt_pkto<br/>
                /// Konvertiert aus prg_euro_varrech.paedt_pkto.nHilf<br/>
                /// Originalbeschreibung: Hilfsfeld für prg_euro_varrech
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_varrech.paedt_pkto.nHilf@phpkto=prg_euro_varrech.peko.peko
                public SalNumber nHilf = 0;
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_pkto<br/>
                /// Konvertiert aus frsProblOPs.paedt_pkto.nTeilnehmer<br/>
                /// Originalbeschreibung: 0=ausgeglichen, 1=teilausgeglichen, 2=nicht ausgeglichen, Eingabe nicht möglich
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_pkto.nTeilnehmer
                public SalNumber nTeilnehmer = 0;
                /// <summary>
                /// Lokale Variable für prg_euro_oppos.opposkorr<br/>
                /// Konvertiert aus prg_euro_oppos.opposkorr.saTest<br/>
                /// Originalbeschreibung: Prüfarray für Text
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_oppos.opposkorr.saTest
                public SalArray<SalString> saTest = new SalArray<SalString>();
                /// <summary>
                /// Lokale Variable für prg_euro_oppos.opposkorr<br/>
                /// Konvertiert aus prg_euro_oppos.opposkorr.naTest<br/>
                /// Originalbeschreibung: Prüfarray für numerische Felder
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_oppos.opposkorr.naTest
                public SalArray<SalNumber> naTest = new SalArray<SalNumber>();
                /// <summary>
                /// Lokale Variable für prg_euro_oppos.opposkorr<br/>
                /// Konvertiert aus prg_euro_oppos.opposkorr.dtaTest1<br/>
                /// Originalbeschreibung: Prüfarray für Datumsfeldern
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_oppos.opposkorr.dtaTest1
                public SalArray<SalDateTime> dtaTest1 = new SalArray<SalDateTime>();
                /// <summary>
                /// Lokale Variable für prg_euro_oppos.opposkorr<br/>
                /// Konvertiert aus prg_euro_oppos.opposkorr.dtaTest2<br/>
                /// Originalbeschreibung: Prüfarray für Datumsfeldern
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_oppos.opposkorr.dtaTest2
                public SalArray<SalDateTime> dtaTest2 = new SalArray<SalDateTime>();
                /// <summary>
                /// Lokale Variable für frsProblOPs.paedt_vorgang<br/>
                /// Konvertiert aus frsProblOPs.paedt_vorgang.nBelegRefID<br/>
                /// Originalbeschreibung: BelegRefID
                /// </summary>
                // SALCONV0: Konvertierung aus frsProblOPs.paedt_vorgang.nBelegRefID
                public SalNumber nBelegRefID = 0;
                /// <summary>
                /// Lokale Variable für prg_fe_bgl_sel.qu_jo_opfi<br/>
                /// Konvertiert aus prg_fe_bgl_sel.qu_jo_opfi.sTabOP<br/>
                /// Originalbeschreibung: Tabellenname
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fe_bgl_sel.qu_jo_opfi.sTabOP
                public SalString sTabOP = "";
                /// <summary>
                /// Lokale Variable für prg_fe_bgl_sel.qu_jo_opfi<br/>
                /// Konvertiert aus prg_fe_bgl_sel.qu_jo_opfi.sTabVorgang<br/>
                /// Originalbeschreibung: Tabellenname
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fe_bgl_sel.qu_jo_opfi.sTabVorgang
                public SalString sTabVorgang = "";
                /// <summary>
                /// Lokale Variable für prg_filter_excel.qu_jo_opfi<br/>
                /// Konvertiert aus prg_filter_excel.qu_jo_opfi.nOPRelPeriode<br/>
                /// Originalbeschreibung: OPMonat
                /// </summary>
                // SALCONV0: Konvertierung aus prg_filter_excel.qu_jo_opfi.nOPRelPeriode
                public SalNumber nOPRelPeriode = 0;
                /// <summary>
                /// Lokale Variable für prg_filter_excel.qu_jo_opfi<br/>
                /// Konvertiert aus prg_filter_excel.qu_jo_opfi.nOPGeJahr<br/>
                /// Originalbeschreibung: OPGJahr
                /// </summary>
                // SALCONV0: Konvertierung aus prg_filter_excel.qu_jo_opfi.nOPGeJahr
                public SalNumber nOPGeJahr = 0;
                /// <summary>
                /// Lokale Variable für prg_filter_excel.qu_jo_opfi<br/>
                /// Konvertiert aus prg_filter_excel.qu_jo_opfi.dtOPBeleg<br/>
                /// Originalbeschreibung: OPBelegdatum
                /// </summary>
                // SALCONV0: Konvertierung aus prg_filter_excel.qu_jo_opfi.dtOPBeleg
                public SalDateTime dtOPBeleg = SalDateTime.Null;
                /// <summary>
                /// Lokale Variable für prg_filter_excel.qu_jo_opfi<br/>
                /// Konvertiert aus prg_filter_excel.qu_jo_opfi.dtBeleg<br/>
                /// Originalbeschreibung: Vorgangsbelegdatum
                /// </summary>
                // SALCONV0: Konvertierung aus prg_filter_excel.qu_jo_opfi.dtBeleg
                public SalDateTime dtBeleg = SalDateTime.Null;
                /// <summary>
                /// Lokale Variable für prg_filter_excel.qu_jo_opfi<br/>
                /// Konvertiert aus prg_filter_excel.qu_jo_opfi.dtRechnung<br/>
                /// Originalbeschreibung: Vorgangsbelegdatum
                /// </summary>
                // SALCONV0: Konvertierung aus prg_filter_excel.qu_jo_opfi.dtRechnung
                public SalDateTime dtRechnung = SalDateTime.Null;
                /// <summary>
                /// Lokale Variable für prg_en_avo.par<br/>
                /// Konvertiert aus prg_en_avo.par.nPar_Art<br/>
                /// Originalbeschreibung: Parameter_Art: 0=Deb,1=Kred,2=Sac
                /// </summary>
                // SALCONV0: Konvertierung aus prg_en_avo.par.nPar_Art
                public SalNumber nPar_Art = 0;
                /// <summary>
                /// Lokale Variable für prg_dta_se.par
                /// </summary>
                public SalSqlHandle hSqlPar_FindKopf = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_dta_se.par
                /// </summary>
                public SalSqlHandle hSqlPar_UpdateKopf = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_dta_se.par
                /// </summary>
                public SalSqlHandle hSqlPar_FindVorgang = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_dta_se.par
                /// </summary>
                public SalSqlHandle hSqlPar_UpdateVorgang = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_dta_se.par
                /// </summary>
                public SalSqlHandle hSqlPar_InsertVorgang = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_dta_se.par
                /// </summary>
                public SalSqlHandle hSqlPar_KursDifferenz = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_euro_varrech.par<br/>
                /// Konvertiert aus prg_euro_varrech.par.sParDatumEinschränkung<br/>
                /// Originalbeschreibung: Datumseinschränkung
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_varrech.par.sParDatumEinschränkung
                public SalString sParDatumEinschränkung = "";
                /// <summary>
                /// Lokale Variable für prg_euro_oppos.par<br/>
                /// Konvertiert aus prg_euro_oppos.par.bParAlle<br/>
                /// Originalbeschreibung: Alle Personenkonten?
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_oppos.par.bParAlle
                public SalNumber bParAlle = 0;
            }
            #endregion
            #region "Euro Betrag in Belegkopf"
            /// <summary>
            /// Diese Klasse enthält alle nicht deklarierten Variablen der Prozeduren
            /// </summary>
            // SALCONV0: Konvertierung aus .._sqleurobkopf klassisch SAL
            public class EuroInBKLocals
            {
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.qu_jo_bel
                /// </summary>
                public SalNumber nBelegRefID = 0;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.qu_jo_bel
                /// </summary>
                public fcFi_dsBetrag Betrag = new fcFi_dsBetrag();
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.par<br/>
                /// Konvertiert aus prg_fcEwsToEuro.par.hParSqlUpdate<br/>
                /// Originalbeschreibung: ParSqlUpdate
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fcEwsToEuro.par.hParSqlUpdate
                public SalSqlHandle hParSqlUpdate = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.par<br/>
                /// Konvertiert aus prg_fcEwsToEuro.par.hParSqlFind<br/>
                /// Originalbeschreibung: ParSqlFind
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fcEwsToEuro.par.hParSqlFind
                public SalSqlHandle hParSqlFind = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.par<br/>
                /// Konvertiert aus prg_fcEwsToEuro.par.sParEinschränkung<br/>
                /// Originalbeschreibung: ParEinschränkung
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fcEwsToEuro.par.sParEinschränkung
                public SalString sParEinschränkung = "";
            }
            #endregion
            #region "Euro Betrag in Belegzeile"
            /// <summary>
            /// Diese Klasse enthält alle nicht deklarierten Variablen der Prozeduren
            /// </summary>
            // SALCONV0: Konvertierung aus .._sqleurobzeile klassisch SAL
            public class EuroInBZLocals
            {
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.qu_jo_bel
                /// </summary>
                public SalNumber nBelegRefID = 0;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.qu_key_zeilen<br/>
                /// Konvertiert aus prg_fcEwsToEuro.qu_key_zeilen.nZeilenRefID<br/>
                /// Originalbeschreibung: Zeilen-RefID
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fcEwsToEuro.qu_key_zeilen.nZeilenRefID
                public SalNumber nZeilenRefID = 0;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.qu_key_zeilen
                /// </summary>
                public fcFi_dsBetrag Betrag = new fcFi_dsBetrag();
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.qu_key_zeilen
                /// </summary>
                public fcFi_dsBetrag Steuer = new fcFi_dsBetrag();
                /// <summary>
                /// Lokale Variable für prg_euro_steuer_an11.qu_key_zeilen<br/>
                /// Konvertiert aus prg_euro_steuer_an11.qu_key_zeilen.nGJahr<br/>
                /// Originalbeschreibung: GJahr
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_steuer_an11.qu_key_zeilen.nGJahr
                public SalNumber nGJahr = 0;
                /// <summary>
                /// Lokale Variable für prg_wkn_richtig_selekt.qu_key_bel<br/>
                /// Konvertiert aus prg_wkn_richtig_selekt.qu_key_bel.nBelegArt<br/>
                /// Originalbeschreibung: Vorgangsart
                /// </summary>
                // SALCONV0: Konvertierung aus prg_wkn_richtig_selekt.qu_key_bel.nBelegArt
                public SalNumber nBelegArt = 0;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.par<br/>
                /// Konvertiert aus prg_fcEwsToEuro.par.hParSqlUpdate<br/>
                /// Originalbeschreibung: ParSqlUpdate
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fcEwsToEuro.par.hParSqlUpdate
                public SalSqlHandle hParSqlUpdate = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.par<br/>
                /// Konvertiert aus prg_fcEwsToEuro.par.hParSqlFind<br/>
                /// Originalbeschreibung: ParSqlFind
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fcEwsToEuro.par.hParSqlFind
                public SalSqlHandle hParSqlFind = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.par<br/>
                /// Konvertiert aus prg_fcEwsToEuro.par.sParEinschränkung<br/>
                /// Originalbeschreibung: ParEinschränkung
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fcEwsToEuro.par.sParEinschränkung
                public SalString sParEinschränkung = "";
            }
            #endregion
            #region "Euro Betrag in E-R Zeile"
            /// <summary>
            /// Diese Klasse enthält alle nicht deklarierten Variablen der Prozeduren
            /// </summary>
            // SALCONV0: Konvertierung aus .._er_konvert_sqlall klassisch SAL
            public class EuroERZeileLocals
            {
                /// <summary>
                /// Lokale Variable für prg_euro_er_weh.par<br/>
                /// Konvertiert aus prg_euro_er_weh.par.ErrBeleg<br/>
                /// Originalbeschreibung: FehlerBelege
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_er_weh.par.ErrBeleg
                public fcFi_ListNum ErrBeleg = new fcFi_ListNum();
                /// <summary>
                /// Lokale Variable für prg_euro_er_weh.qu_key_bel
                /// </summary>
                public fcFi_Belegzeile BZ = new fcFi_Belegzeile();
                /// <summary>
                /// Lokale Variable für prg_euro_er_weh.qu_key_bel
                /// </summary>
                public SalNumber nIndex = 0;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.par<br/>
                /// Konvertiert aus prg_fcEwsToEuro.par.hParSqlUpdate<br/>
                /// Originalbeschreibung: ParSqlUpdate
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fcEwsToEuro.par.hParSqlUpdate
                public SalSqlHandle hParSqlUpdate = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.par<br/>
                /// Konvertiert aus prg_fcEwsToEuro.par.hParSqlFind<br/>
                /// Originalbeschreibung: ParSqlFind
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fcEwsToEuro.par.hParSqlFind
                public SalSqlHandle hParSqlFind = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.par<br/>
                /// Konvertiert aus prg_fcEwsToEuro.par.sParEinschränkung<br/>
                /// Originalbeschreibung: ParEinschränkung
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fcEwsToEuro.par.sParEinschränkung
                public SalString sParEinschränkung = "";
                /// <summary>
                /// Lokale Variable für prg_wkn_reakurs_1_1_sif.par<br/>
                /// Konvertiert aus prg_wkn_reakurs_1_1_sif.par.bParAlles<br/>
                /// Originalbeschreibung: alle ?
                /// </summary>
                // SALCONV0: Konvertierung aus prg_wkn_reakurs_1_1_sif.par.bParAlles
                public SalNumber bParAlles = 0;
            }
            #endregion
            #region "Euro Betrag in Stapelerfassung"
            /// <summary>
            /// Diese Klasse enthält alle nicht deklarierten Variablen der Prozeduren
            /// </summary>
            // SALCONV0: Konvertierung aus .._sqleurostapel klassisch SAL
            public class EuroInStapelLocals
            {
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.qu_jo_stapel
                /// </summary>
                public fcFi_dsBetrag Betrag = new fcFi_dsBetrag();
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.qu_jo_stapel
                /// </summary>
                public fcFi_dsBetrag Steuer = new fcFi_dsBetrag();
                /// <summary>
                /// Lokale Variable für prg_stapel_num_ok.qu_key_stapel
                /// </summary>
                public SalNumber nLfdNr = 0;
                /// <summary>
                /// Lokale Variable für prg_stapel_num_ok.qu_key_stapel
                /// </summary>
                public SalNumber nZeilenNr = 0;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.qu_key_stapel
                /// </summary>
                public SalNumber nStapelRefID = 0;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.par<br/>
                /// Konvertiert aus prg_fcEwsToEuro.par.hParSqlUpdate<br/>
                /// Originalbeschreibung: ParSqlUpdate
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fcEwsToEuro.par.hParSqlUpdate
                public SalSqlHandle hParSqlUpdate = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.par<br/>
                /// Konvertiert aus prg_fcEwsToEuro.par.hParSqlFind<br/>
                /// Originalbeschreibung: ParSqlFind
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fcEwsToEuro.par.hParSqlFind
                public SalSqlHandle hParSqlFind = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.par<br/>
                /// Konvertiert aus prg_fcEwsToEuro.par.sParEinschränkung<br/>
                /// Originalbeschreibung: ParEinschränkung
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fcEwsToEuro.par.sParEinschränkung
                public SalString sParEinschränkung = "";
            }
            #endregion
            #region "Euro Betrag in Vorerfassung"
            /// <summary>
            /// Diese Klasse enthält alle nicht deklarierten Variablen der Prozeduren
            /// </summary>
            // SALCONV0: Konvertierung aus .._sqlverrech klassisch SAL
            public class OpVerrechnungLocals
            {
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.qu_key_zeilen
                /// </summary>
                public SalNumber nBelegRefID = 0;
                /// <summary>
                /// Lokale Variable für prg_wkn_varrech.opsprobl<br/>
                /// Konvertiert aus prg_wkn_varrech.opsprobl.nOpRefID<br/>
                /// Originalbeschreibung: OP-RefID
                /// </summary>
                // SALCONV0: Konvertierung aus prg_wkn_varrech.opsprobl.nOpRefID
                public SalNumber nOpRefID = 0;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.qu_key_zeilen<br/>
                /// Konvertiert aus prg_fcEwsToEuro.qu_key_zeilen.nZeilenRefID<br/>
                /// Originalbeschreibung: Zeilen-RefID
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fcEwsToEuro.qu_key_zeilen.nZeilenRefID
                public SalNumber nZeilenRefID = 0;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.qu_key_zeilen
                /// </summary>
                public fcFi_dsBetrag Betrag = new fcFi_dsBetrag();
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.qu_key_zeilen
                /// </summary>
                public fcFi_dsBetrag Steuer = new fcFi_dsBetrag();
                /// <summary>
                /// Lokale Variable für prg_euro_ver_berich.par<br/>
                /// Konvertiert aus prg_euro_ver_berich.par.hParSqlUpZeile<br/>
                /// Originalbeschreibung: ParSqlUpdate
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_ver_berich.par.hParSqlUpZeile
                public SalSqlHandle hParSqlUpZeile = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_euro_ver_berich.par<br/>
                /// Konvertiert aus prg_euro_ver_berich.par.hParSqlUpKopf<br/>
                /// Originalbeschreibung: ParSqlUpdate
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_ver_berich.par.hParSqlUpKopf
                public SalSqlHandle hParSqlUpKopf = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.par<br/>
                /// Konvertiert aus prg_fcEwsToEuro.par.hParSqlFind<br/>
                /// Originalbeschreibung: ParSqlFind
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fcEwsToEuro.par.hParSqlFind
                public SalSqlHandle hParSqlFind = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.par<br/>
                /// Konvertiert aus prg_fcEwsToEuro.par.sParEinschränkung<br/>
                /// Originalbeschreibung: ParEinschränkung
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fcEwsToEuro.par.sParEinschränkung
                public SalString sParEinschränkung = "";
                /// <summary>
                /// Lokale Variable für prg_euro_varrech.par<br/>
                /// Konvertiert aus prg_euro_varrech.par.pbVorERDiff<br/>
                /// Originalbeschreibung: VrErDiff?
                /// </summary>
                // SALCONV0: Konvertierung aus prg_euro_varrech.par.pbVorERDiff
                public SalNumber pbVorERDiff = 0;
            }
            #endregion
            #region "Euro Steuer in Vorerfassung"
            /// <summary>
            /// Diese Klasse enthält alle nicht deklarierten Variablen der Prozeduren
            /// </summary>
            // SALCONV0: Konvertierung aus .._sqleurosteuerop klassisch SAL
            public class EuroSteuerOpLocals
            {
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.qu_jo_fib_belege<br/>
                /// Konvertiert aus prg_fcEwsToEuro.qu_jo_fib_belege.nBelegRefID<br/>
                /// Originalbeschreibung: BelegRefID
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fcEwsToEuro.qu_jo_fib_belege.nBelegRefID
                public SalNumber nBelegRefID = 0;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.qu_jo_fib_belege<br/>
                /// Konvertiert aus prg_fcEwsToEuro.qu_jo_fib_belege.nOpRefID<br/>
                /// Originalbeschreibung: OpRefID
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fcEwsToEuro.qu_jo_fib_belege.nOpRefID
                public SalNumber nOpRefID = 0;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.qu_jo_fib_belege<br/>
                /// Konvertiert aus prg_fcEwsToEuro.qu_jo_fib_belege.sHilf<br/>
                /// Originalbeschreibung: HilfsField für QueryJoin
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fcEwsToEuro.qu_jo_fib_belege.sHilf
                public SalString sHilf = "";
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.qu_jo_fib_belege<br/>
                /// Konvertiert aus prg_fcEwsToEuro.qu_jo_fib_belege.sWährung<br/>
                /// Originalbeschreibung: Währungscodes
                /// </summary>
                // SALCONV0: Konvertierung aus prg_fcEwsToEuro.qu_jo_fib_belege.sWährung
                public SalString sWährung = "";
                /// <summary>
                /// Lokale Variable für prg_en_avo.par<br/>
                /// Konvertiert aus prg_en_avo.par.nParArt<br/>
                /// Originalbeschreibung: ParArt: 0=Deb,1=Kred,2=Sac
                /// </summary>
                // SALCONV0: Konvertierung aus prg_en_avo.par.nParArt
                public SalNumber nParArt = 0;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.par
                /// </summary>
                public SalSqlHandle hSqlPar_FindOP = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.par
                /// </summary>
                public SalSqlHandle hSqlPar_OPKopf = SalSqlHandle.Null;
                /// <summary>
                /// Lokale Variable für prg_fcEwsToEuro.par
                /// </summary>
                public SalSqlHandle hSqlPar_OPZeile = SalSqlHandle.Null;
            }
            #endregion
        }
        #endregion

    }
}
