using System;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;
namespace Pelsaria.ProFI.Fibuabgl
{
    public partial class dlgAbgleichKoreBuchen
    {
        private System.ComponentModel.IContainer components;
        public SalDataField dfnKoreBetrag;
        protected clsGlobalFrame frame1;
        protected clsGlobalGroup groupBox1;
        protected clsGlobalLabel label1;
        public clsGlobalEditDatePick dfdKoreBuchungVon;
        protected clsGlobalLabel label2;
        public clsGlobalEditDatePick dfdKoreBuchungBis;
        protected clsGlobalGroup groupBox2;
        protected clsGlobalLabel label4;
        public clsKoreAuswahl dfnKontoVon;
        public clsGlobalPBFlatAuswahl pbKtoVon;
        protected clsGlobalLabel label5;
        public clsKoreAuswahl dfnKontoBis;
        public clsGlobalPBFlatAuswahl pbKtoBis;
        protected clsGlobalLabel label6;
        public clsGlobalAnzNumber dfnBelegRefID;
        protected clsGlobalLabel label7;
        public clsGlobalAnzNumber dfnZeilenRefID;
        protected clsGlobalLabel label8;
        public clsGlobalAnzString dfsUrbelegID;
        protected clsGlobalLabel label9;
        public clsGlobalAnzString dfsKategorie;
        protected clsGlobalLabel label10;
        public clsGlobalAnzDate dfdBuchungsdatum;
        protected clsGlobalLabel label11;
        public clsGlobalAnzNumber dfnPeriode;
        public clsGlobalAnzNumber dfnJahr;
        protected clsGlobalLabel label12;
        public clsGlobalAnzDate dfdBelegdatum;
        protected clsGlobalLabel label13;
        public clsGlobalAnzString dfsSollHabenKz;
        protected clsGlobalLabel label14;
        public clsGlobalAnzNumber dfnKonto;
        protected clsGlobalLabel label15;
        public clsGlobalAnzNumber dfnKoArtNr;
        protected clsGlobalLabel label16;
        public clsGlobalAnzString dfsBuchtext;
        protected clsGlobalLabel label17;
        public clsGlobalAnzBetrag dfnBetrag;
        protected clsGlobalLabel label18;
        public clsGlobalAnzBetrag dfnEuroBetrag;
        private clsGlobalPeriode cmbPeriodeBis;
        private clsGlobalPeriode cmbPeriodeVon;
        protected clsGlobalFrame frame2;
        protected clsGlobalLabel label19;
        public ctBuchungTableWindow ctBuchung;
        public clsGlobalAnzNumber dfnKontenGesamtanzahl;
        public clsGlobalAnzNumber dfnBelegzeilenGesamtanzahl;
        public clsGlobalAnzNumber dfnFehlerhafteBuchungen;
        public clsGlobalPushbutton pbFehlendeKoBusSuchen;
        public SalPushbutton pbVorhergehende;
        public clsGlobalAnzNumber dfnLfdNr;
        public SalPushbutton pbNachfolgende;
        public clsGlobalPushbutton pbBuchungNacherfassen;
        public clsGlobalPbDlgEsc pbEsc;
        private void InitializeComponent()
        {
            this.frame1 = new clsGlobalFrame();
            this.dfnKoreBetrag = new SalDataField();
            this.dfnEuroBetrag = new clsGlobalAnzBetrag();
            this.dfnBetrag = new clsGlobalAnzBetrag();
            this.dfsBuchtext = new clsGlobalAnzString();
            this.dfnKoArtNr = new clsGlobalAnzNumber();
            this.dfnKonto = new clsGlobalAnzNumber();
            this.dfsSollHabenKz = new clsGlobalAnzString();
            this.dfdBelegdatum = new clsGlobalAnzDate();
            this.dfnJahr = new clsGlobalAnzNumber();
            this.dfnPeriode = new clsGlobalAnzNumber();
            this.dfdBuchungsdatum = new clsGlobalAnzDate();
            this.dfsKategorie = new clsGlobalAnzString();
            this.dfsUrbelegID = new clsGlobalAnzString();
            this.dfnZeilenRefID = new clsGlobalAnzNumber();
            this.dfnBelegRefID = new clsGlobalAnzNumber();
            this.label18 = new clsGlobalLabel();
            this.label17 = new clsGlobalLabel();
            this.label16 = new clsGlobalLabel();
            this.label15 = new clsGlobalLabel();
            this.label14 = new clsGlobalLabel();
            this.label13 = new clsGlobalLabel();
            this.label12 = new clsGlobalLabel();
            this.label11 = new clsGlobalLabel();
            this.label10 = new clsGlobalLabel();
            this.label9 = new clsGlobalLabel();
            this.label8 = new clsGlobalLabel();
            this.label7 = new clsGlobalLabel();
            this.label6 = new clsGlobalLabel();
            this.groupBox2 = new clsGlobalGroup();
            this.pbKtoBis = new clsGlobalPBFlatAuswahl();
            this.dfnKontoBis = new clsKoreAuswahl();
            this.pbKtoVon = new clsGlobalPBFlatAuswahl();
            this.dfnKontoVon = new clsKoreAuswahl();
            this.label5 = new clsGlobalLabel();
            this.label4 = new clsGlobalLabel();
            this.groupBox1 = new clsGlobalGroup();
            this.cmbPeriodeBis = new clsGlobalPeriode();
            this.cmbPeriodeVon = new clsGlobalPeriode();
            this.dfdKoreBuchungBis = new clsGlobalEditDatePick();
            this.dfdKoreBuchungVon = new clsGlobalEditDatePick();
            this.label2 = new clsGlobalLabel();
            this.label1 = new clsGlobalLabel();
            this.frame2 = new clsGlobalFrame();
            this.dfnFehlerhafteBuchungen = new clsGlobalAnzNumber();
            this.dfnBelegzeilenGesamtanzahl = new clsGlobalAnzNumber();
            this.dfnKontenGesamtanzahl = new clsGlobalAnzNumber();
            this.ctBuchung = (ctBuchungTableWindow)this.CreateTableWindow(typeof(ctBuchungTableWindow));
            this.label19 = new clsGlobalLabel();
            this.pbFehlendeKoBusSuchen = new clsGlobalPushbutton();
            this.pbVorhergehende = new SalPushbutton();
            this.dfnLfdNr = new clsGlobalAnzNumber();
            this.pbNachfolgende = new SalPushbutton();
            this.pbBuchungNacherfassen = new clsGlobalPushbutton();
            this.pbEsc = new clsGlobalPbDlgEsc();
            this.ClientArea.SuspendLayout();
            this.frame1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.frame2.SuspendLayout();
            this.ctBuchung.SuspendLayout();
            this.SuspendLayout();
            // 
            // ClientArea
            // 
            this.ClientArea.Controls.Add(this.pbEsc);
            this.ClientArea.Controls.Add(this.pbBuchungNacherfassen);
            this.ClientArea.Controls.Add(this.pbNachfolgende);
            this.ClientArea.Controls.Add(this.dfnLfdNr);
            this.ClientArea.Controls.Add(this.pbVorhergehende);
            this.ClientArea.Controls.Add(this.pbFehlendeKoBusSuchen);
            this.ClientArea.Controls.Add(this.frame2);
            this.ClientArea.Controls.Add(this.frame1);
            this.ClientArea.Size = new System.Drawing.Size(764, 497);
            // 
            // frame1
            // 
            this.frame1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right))));
            this.frame1.Controls.Add(this.dfnKoreBetrag);
            this.frame1.Controls.Add(this.dfnEuroBetrag);
            this.frame1.Controls.Add(this.dfnBetrag);
            this.frame1.Controls.Add(this.dfsBuchtext);
            this.frame1.Controls.Add(this.dfnKoArtNr);
            this.frame1.Controls.Add(this.dfnKonto);
            this.frame1.Controls.Add(this.dfsSollHabenKz);
            this.frame1.Controls.Add(this.dfdBelegdatum);
            this.frame1.Controls.Add(this.dfnJahr);
            this.frame1.Controls.Add(this.dfnPeriode);
            this.frame1.Controls.Add(this.dfdBuchungsdatum);
            this.frame1.Controls.Add(this.dfsKategorie);
            this.frame1.Controls.Add(this.dfsUrbelegID);
            this.frame1.Controls.Add(this.dfnZeilenRefID);
            this.frame1.Controls.Add(this.dfnBelegRefID);
            this.frame1.Controls.Add(this.label18);
            this.frame1.Controls.Add(this.label17);
            this.frame1.Controls.Add(this.label16);
            this.frame1.Controls.Add(this.label15);
            this.frame1.Controls.Add(this.label14);
            this.frame1.Controls.Add(this.label13);
            this.frame1.Controls.Add(this.label12);
            this.frame1.Controls.Add(this.label11);
            this.frame1.Controls.Add(this.label10);
            this.frame1.Controls.Add(this.label9);
            this.frame1.Controls.Add(this.label8);
            this.frame1.Controls.Add(this.label7);
            this.frame1.Controls.Add(this.label6);
            this.frame1.Controls.Add(this.groupBox2);
            this.frame1.Controls.Add(this.groupBox1);
            this.frame1.Name = "frame1";
            this.frame1.Size = new System.Drawing.Size(764, 170);
            this.frame1.TabIndex = 0;
            // 
            // dfnKoreBetrag
            // 
            this.dfnKoreBetrag.BorderStyle = BorderStyle.None;
            this.dfnKoreBetrag.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.dfnKoreBetrag.Format = "N";
            this.dfnKoreBetrag.Location = new System.Drawing.Point(412, 99);
            this.dfnKoreBetrag.Name = "dfnKoreBetrag";
            this.dfnKoreBetrag.ReadOnly = true;
            this.dfnKoreBetrag.Size = new System.Drawing.Size(84, 18);
            this.dfnKoreBetrag.TabIndex = 27;
            this.dfnKoreBetrag.Visible = false;
            // 
            // dfnEuroBetrag
            // 
            this.dfnEuroBetrag.ForeColor = System.Drawing.SystemColors.WindowText;
            this.dfnEuroBetrag.Location = new System.Drawing.Point(594, 96);
            this.dfnEuroBetrag.Name = "dfnEuroBetrag";
            this.dfnEuroBetrag.Size = new System.Drawing.Size(99, 17);
            this.dfnEuroBetrag.TabIndex = 26;
            this.dfnEuroBetrag.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfnEuroBetrag_WindowActions);
            // 
            // dfnBetrag
            // 
            this.dfnBetrag.ForeColor = System.Drawing.SystemColors.WindowText;
            this.dfnBetrag.Location = new System.Drawing.Point(594, 79);
            this.dfnBetrag.Name = "dfnBetrag";
            this.dfnBetrag.Size = new System.Drawing.Size(99, 17);
            this.dfnBetrag.TabIndex = 24;
            this.dfnBetrag.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfnBetrag_WindowActions);
            // 
            // dfsBuchtext
            // 
            this.dfsBuchtext.Location = new System.Drawing.Point(432, 131);
            this.dfsBuchtext.Name = "dfsBuchtext";
            this.dfsBuchtext.Size = new System.Drawing.Size(262, 18);
            this.dfsBuchtext.TabIndex = 22;
            // 
            // dfnKoArtNr
            // 
            this.dfnKoArtNr.Format = "#0000";
            this.dfnKoArtNr.Location = new System.Drawing.Point(432, 114);
            this.dfnKoArtNr.Name = "dfnKoArtNr";
            this.dfnKoArtNr.Size = new System.Drawing.Size(75, 18);
            this.dfnKoArtNr.TabIndex = 20;
            this.dfnKoArtNr.TextAlign = HorizontalAlignment.Left;
            // 
            // dfnKonto
            // 
            this.dfnKonto.Format = "#0000";
            this.dfnKonto.Location = new System.Drawing.Point(432, 96);
            this.dfnKonto.Name = "dfnKonto";
            this.dfnKonto.Size = new System.Drawing.Size(74, 18);
            this.dfnKonto.TabIndex = 18;
            this.dfnKonto.TextAlign = HorizontalAlignment.Left;
            // 
            // dfsSollHabenKz
            // 
            this.dfsSollHabenKz.Location = new System.Drawing.Point(432, 79);
            this.dfsSollHabenKz.Name = "dfsSollHabenKz";
            this.dfsSollHabenKz.Size = new System.Drawing.Size(54, 18);
            this.dfsSollHabenKz.TabIndex = 16;
            // 
            // dfdBelegdatum
            // 
            this.dfdBelegdatum.Location = new System.Drawing.Point(270, 114);
            this.dfdBelegdatum.Name = "dfdBelegdatum";
            this.dfdBelegdatum.Size = new System.Drawing.Size(60, 18);
            this.dfdBelegdatum.TabIndex = 14;
            // 
            // dfnJahr
            // 
            this.dfnJahr.Format = "0";
            this.dfnJahr.Location = new System.Drawing.Point(298, 96);
            this.dfnJahr.Name = "dfnJahr";
            this.dfnJahr.Size = new System.Drawing.Size(30, 18);
            this.dfnJahr.TabIndex = 12;
            this.dfnJahr.TextAlign = HorizontalAlignment.Left;
            // 
            // dfnPeriode
            // 
            this.dfnPeriode.Format = "0";
            this.dfnPeriode.Location = new System.Drawing.Point(270, 96);
            this.dfnPeriode.Name = "dfnPeriode";
            this.dfnPeriode.Size = new System.Drawing.Size(24, 18);
            this.dfnPeriode.TabIndex = 11;
            this.dfnPeriode.TextAlign = HorizontalAlignment.Left;
            // 
            // dfdBuchungsdatum
            // 
            this.dfdBuchungsdatum.Location = new System.Drawing.Point(270, 79);
            this.dfdBuchungsdatum.Name = "dfdBuchungsdatum";
            this.dfdBuchungsdatum.Size = new System.Drawing.Size(60, 18);
            this.dfdBuchungsdatum.TabIndex = 9;
            // 
            // dfsKategorie
            // 
            this.dfsKategorie.Location = new System.Drawing.Point(100, 148);
            this.dfsKategorie.Name = "dfsKategorie";
            this.dfsKategorie.Size = new System.Drawing.Size(228, 17);
            this.dfsKategorie.TabIndex = 7;
            // 
            // dfsUrbelegID
            // 
            this.dfsUrbelegID.Location = new System.Drawing.Point(100, 131);
            this.dfsUrbelegID.Name = "dfsUrbelegID";
            this.dfsUrbelegID.Size = new System.Drawing.Size(228, 18);
            this.dfsUrbelegID.TabIndex = 5;
            // 
            // dfnZeilenRefID
            // 
            this.dfnZeilenRefID.Format = "0";
            this.dfnZeilenRefID.Location = new System.Drawing.Point(100, 96);
            this.dfnZeilenRefID.Name = "dfnZeilenRefID";
            this.dfnZeilenRefID.Size = new System.Drawing.Size(60, 18);
            this.dfnZeilenRefID.TabIndex = 3;
            this.dfnZeilenRefID.TextAlign = HorizontalAlignment.Left;
            // 
            // dfnBelegRefID
            // 
            this.dfnBelegRefID.Format = "0";
            this.dfnBelegRefID.Location = new System.Drawing.Point(100, 79);
            this.dfnBelegRefID.Name = "dfnBelegRefID";
            this.dfnBelegRefID.Size = new System.Drawing.Size(60, 18);
            this.dfnBelegRefID.TabIndex = 1;
            this.dfnBelegRefID.TextAlign = HorizontalAlignment.Left;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(527, 96);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(66, 14);
            this.label18.TabIndex = 25;
            this.label18.Text = "Euro-Betrag:";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(527, 79);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(66, 14);
            this.label17.TabIndex = 23;
            this.label17.Text = "Betrag:";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(370, 131);
            this.label16.Name = "label16";
            this.label16.TabIndex = 21;
            this.label16.Text = "BuchText:";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(370, 114);
            this.label15.Name = "label15";
            this.label15.TabIndex = 19;
            this.label15.Text = "KoArt:";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(370, 96);
            this.label14.Name = "label14";
            this.label14.TabIndex = 17;
            this.label14.Text = "Konto:";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(370, 79);
            this.label13.Name = "label13";
            this.label13.TabIndex = 15;
            this.label13.Text = "Soll/Haben:";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(185, 114);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(69, 14);
            this.label12.TabIndex = 13;
            this.label12.Text = "Belegdatum:";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(185, 96);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(69, 14);
            this.label11.TabIndex = 10;
            this.label11.Text = "Periode:";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(185, 79);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(69, 14);
            this.label10.TabIndex = 8;
            this.label10.Text = "BuchDat:";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(28, 148);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(72, 14);
            this.label9.TabIndex = 6;
            this.label9.Text = "Kategorie:";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(28, 131);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 14);
            this.label8.TabIndex = 4;
            this.label8.Text = "Belegnummer:";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(28, 96);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 14);
            this.label7.TabIndex = 2;
            this.label7.Text = "Zeile:";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(28, 79);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 14);
            this.label6.TabIndex = 0;
            this.label6.Text = "BuchNr:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pbKtoBis);
            this.groupBox2.Controls.Add(this.dfnKontoBis);
            this.groupBox2.Controls.Add(this.pbKtoVon);
            this.groupBox2.Controls.Add(this.dfnKontoVon);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(401, 14);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(300, 56);
            this.groupBox2.TabIndex = 29;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Konten";
            // 
            // pbKtoBis
            // 
            this.pbKtoBis.Location = new System.Drawing.Point(268, 18);
            this.pbKtoBis.Name = "pbKtoBis";
            this.pbKtoBis.TabIndex = 5;
            this.pbKtoBis.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbKtoBis_WindowActions);
            // 
            // dfnKontoBis
            // 
            this.dfnKontoBis.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.dfnKontoBis.Format = "#0000";
            this.dfnKontoBis.Location = new System.Drawing.Point(190, 18);
            this.dfnKontoBis.MaxLength = 9;
            this.dfnKontoBis.Name = "dfnKontoBis";
            this.dfnKontoBis.Size = new System.Drawing.Size(78, 22);
            this.dfnKontoBis.TabIndex = 4;
            this.dfnKontoBis.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfnKontoBis_WindowActions);
            // 
            // pbKtoVon
            // 
            this.pbKtoVon.Location = new System.Drawing.Point(119, 18);
            this.pbKtoVon.Name = "pbKtoVon";
            this.pbKtoVon.TabIndex = 2;
            this.pbKtoVon.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbKtoVon_WindowActions);
            // 
            // dfnKontoVon
            // 
            this.dfnKontoVon.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.dfnKontoVon.Format = "#0000";
            this.dfnKontoVon.Location = new System.Drawing.Point(41, 18);
            this.dfnKontoVon.MaxLength = 9;
            this.dfnKontoVon.Name = "dfnKontoVon";
            this.dfnKontoVon.Size = new System.Drawing.Size(78, 22);
            this.dfnKontoVon.TabIndex = 1;
            this.dfnKontoVon.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfnKontoVon_WindowActions);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(159, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(30, 14);
            this.label5.TabIndex = 3;
            this.label5.Text = "b&is:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 14);
            this.label4.TabIndex = 0;
            this.label4.Text = "vo&n:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbPeriodeBis);
            this.groupBox1.Controls.Add(this.cmbPeriodeVon);
            this.groupBox1.Controls.Add(this.dfdKoreBuchungBis);
            this.groupBox1.Controls.Add(this.dfdKoreBuchungVon);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(18, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(377, 56);
            this.groupBox1.TabIndex = 28;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Belegdatum";
            // 
            // cmbPeriodeBis
            // 
            this.cmbPeriodeBis.FormattingEnabled = true;
            this.cmbPeriodeBis.Location = new System.Drawing.Point(223, 18);
            this.cmbPeriodeBis.Name = "cmbPeriodeBis";
            this.cmbPeriodeBis.TabIndex = 7;
            // 
            // cmbPeriodeVon
            // 
            this.cmbPeriodeVon.FormattingEnabled = true;
            this.cmbPeriodeVon.Location = new System.Drawing.Point(38, 18);
            this.cmbPeriodeVon.Name = "cmbPeriodeVon";
            this.cmbPeriodeVon.TabIndex = 6;
            this.cmbPeriodeVon.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cmbPeriodeVon_WindowActions);
            // 
            // dfdKoreBuchungBis
            // 
            this.dfdKoreBuchungBis.Location = new System.Drawing.Point(223, 18);
            this.dfdKoreBuchungBis.Name = "dfdKoreBuchungBis";
            this.dfdKoreBuchungBis.Size = new System.Drawing.Size(89, 22);
            this.dfdKoreBuchungBis.TabIndex = 3;
            // 
            // dfdKoreBuchungVon
            // 
            this.dfdKoreBuchungVon.Location = new System.Drawing.Point(38, 18);
            this.dfdKoreBuchungVon.Name = "dfdKoreBuchungVon";
            this.dfdKoreBuchungVon.Size = new System.Drawing.Size(89, 22);
            this.dfdKoreBuchungVon.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(197, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "&bis:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "&von:";
            // 
            // frame2
            // 
            this.frame2.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.frame2.Controls.Add(this.dfnFehlerhafteBuchungen);
            this.frame2.Controls.Add(this.dfnBelegzeilenGesamtanzahl);
            this.frame2.Controls.Add(this.dfnKontenGesamtanzahl);
            this.frame2.Controls.Add(this.ctBuchung);
            this.frame2.Controls.Add(this.label19);
            this.frame2.Location = new System.Drawing.Point(0, 174);
            this.frame2.Name = "frame2";
            this.frame2.Size = new System.Drawing.Size(764, 270);
            this.frame2.TabIndex = 1;
            // 
            // dfnFehlerhafteBuchungen
            // 
            this.dfnFehlerhafteBuchungen.Format = "#,##0 \'fehlende Kostenbuchung(en) gefunden\'";
            this.dfnFehlerhafteBuchungen.Location = new System.Drawing.Point(20, 243);
            this.dfnFehlerhafteBuchungen.Name = "dfnFehlerhafteBuchungen";
            this.dfnFehlerhafteBuchungen.Size = new System.Drawing.Size(506, 17);
            this.dfnFehlerhafteBuchungen.TabIndex = 4;
            this.dfnFehlerhafteBuchungen.TextAlign = HorizontalAlignment.Center;
            // 
            // dfnBelegzeilenGesamtanzahl
            // 
            this.dfnBelegzeilenGesamtanzahl.Format = "#,##0 \'Kostenbuchung(en) zu überprüfen\'";
            this.dfnBelegzeilenGesamtanzahl.Location = new System.Drawing.Point(20, 222);
            this.dfnBelegzeilenGesamtanzahl.Name = "dfnBelegzeilenGesamtanzahl";
            this.dfnBelegzeilenGesamtanzahl.Size = new System.Drawing.Size(506, 17);
            this.dfnBelegzeilenGesamtanzahl.TabIndex = 3;
            this.dfnBelegzeilenGesamtanzahl.TextAlign = HorizontalAlignment.Center;
            // 
            // dfnKontenGesamtanzahl
            // 
            this.dfnKontenGesamtanzahl.Format = "#,##0 \'Kostenbuchung(en) zu überprüfen\'";
            this.dfnKontenGesamtanzahl.Location = new System.Drawing.Point(20, 201);
            this.dfnKontenGesamtanzahl.Name = "dfnKontenGesamtanzahl";
            this.dfnKontenGesamtanzahl.Size = new System.Drawing.Size(506, 17);
            this.dfnKontenGesamtanzahl.TabIndex = 2;
            this.dfnKontenGesamtanzahl.TextAlign = HorizontalAlignment.Center;
            // 
            // ctBuchung
            // 
            this.ctBuchung.cdBeleg.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.DateTime;
            this.ctBuchung.cdBeleg.Enabled = false;
            this.ctBuchung.cdBeleg.Format = "dd.MM.yyyy";
            this.ctBuchung.cdBeleg.Name = "cdBeleg";
            this.ctBuchung.cdBeleg.Position = 1;
            this.ctBuchung.cdBeleg.TextAlign = HorizontalAlignment.Right;
            this.ctBuchung.cdBeleg.Title = "Belegdatum";
            this.ctBuchung.cdBeleg.TitleAlign = HorizontalAlignment.Right;
            this.ctBuchung.cdGebucht.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.DateTime;
            this.ctBuchung.cdGebucht.Enabled = false;
            this.ctBuchung.cdGebucht.Format = "dd.MM.yyyy";
            this.ctBuchung.cdGebucht.Name = "cdGebucht";
            this.ctBuchung.cdGebucht.Position = 2;
            this.ctBuchung.cdGebucht.TextAlign = HorizontalAlignment.Right;
            this.ctBuchung.cdGebucht.Title = "BuchDatum";
            this.ctBuchung.cdGebucht.TitleAlign = HorizontalAlignment.Right;
            this.ctBuchung.cnBelegRefID.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.ctBuchung.cnBelegRefID.Enabled = false;
            this.ctBuchung.cnBelegRefID.Name = "cnBelegRefID";
            this.ctBuchung.cnBelegRefID.Position = 5;
            this.ctBuchung.cnBelegRefID.TextAlign = HorizontalAlignment.Right;
            this.ctBuchung.cnBelegRefID.Title = "Buchungsnr";
            this.ctBuchung.cnBelegRefID.TitleAlign = HorizontalAlignment.Right;
            this.ctBuchung.cnBetrag.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.ctBuchung.cnBetrag.Enabled = false;
            this.ctBuchung.cnBetrag.Format = "N";
            this.ctBuchung.cnBetrag.Name = "cnBetrag";
            this.ctBuchung.cnBetrag.Position = 11;
            this.ctBuchung.cnBetrag.TextAlign = HorizontalAlignment.Right;
            this.ctBuchung.cnBetrag.Title = "Betrag";
            this.ctBuchung.cnBetrag.TitleAlign = HorizontalAlignment.Right;
            this.ctBuchung.cnBetrag.Width = 73;
            this.ctBuchung.cnBuchkreis.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.ctBuchung.cnBuchkreis.Enabled = false;
            this.ctBuchung.cnBuchkreis.Name = "cnBuchkreis";
            this.ctBuchung.cnBuchkreis.Position = 13;
            this.ctBuchung.cnBuchkreis.TextAlign = HorizontalAlignment.Right;
            this.ctBuchung.cnBuchkreis.Title = "BuchKreis";
            this.ctBuchung.cnBuchkreis.TitleAlign = HorizontalAlignment.Right;
            this.ctBuchung.cnBuchkreis.Width = 39;
            this.ctBuchung.cnEuroBetrag.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.ctBuchung.cnEuroBetrag.Enabled = false;
            this.ctBuchung.cnEuroBetrag.Format = "N";
            this.ctBuchung.cnEuroBetrag.Name = "cnEuroBetrag";
            this.ctBuchung.cnEuroBetrag.Position = 12;
            this.ctBuchung.cnEuroBetrag.TextAlign = HorizontalAlignment.Right;
            this.ctBuchung.cnEuroBetrag.Title = "Euro-Betrag";
            this.ctBuchung.cnEuroBetrag.TitleAlign = HorizontalAlignment.Right;
            this.ctBuchung.cnEuroBetrag.Width = 73;
            this.ctBuchung.cnHabenKonto.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.ctBuchung.cnHabenKonto.Enabled = false;
            this.ctBuchung.cnHabenKonto.Format = "#0000";
            this.ctBuchung.cnHabenKonto.Name = "cnHabenKonto";
            this.ctBuchung.cnHabenKonto.Position = 10;
            this.ctBuchung.cnHabenKonto.TextAlign = HorizontalAlignment.Right;
            this.ctBuchung.cnHabenKonto.Title = "Haben";
            this.ctBuchung.cnHabenKonto.TitleAlign = HorizontalAlignment.Right;
            this.ctBuchung.cnHabenKonto.Width = 69;
            this.ctBuchung.cnJahr.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.ctBuchung.cnJahr.Name = "cnJahr";
            this.ctBuchung.cnJahr.Position = 3;
            this.ctBuchung.cnJahr.TextAlign = HorizontalAlignment.Right;
            this.ctBuchung.cnJahr.Title = "Jahr";
            this.ctBuchung.cnJahr.TitleAlign = HorizontalAlignment.Right;
            this.ctBuchung.cnJahr.Width = 50;
            this.ctBuchung.cnKonto.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.ctBuchung.cnKonto.Enabled = false;
            this.ctBuchung.cnKonto.Name = "cnKonto";
            this.ctBuchung.cnKonto.Position = 14;
            this.ctBuchung.cnKonto.TextAlign = HorizontalAlignment.Right;
            this.ctBuchung.cnKonto.Title = "KontoNr";
            this.ctBuchung.cnKonto.TitleAlign = HorizontalAlignment.Right;
            this.ctBuchung.cnKonto.Visible = false;
            this.ctBuchung.cnKonto.Width = 73;
            this.ctBuchung.cnPeriode.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.ctBuchung.cnPeriode.Name = "cnPeriode";
            this.ctBuchung.cnPeriode.Position = 4;
            this.ctBuchung.cnPeriode.TextAlign = HorizontalAlignment.Right;
            this.ctBuchung.cnPeriode.Title = "Periode";
            this.ctBuchung.cnPeriode.TitleAlign = HorizontalAlignment.Right;
            this.ctBuchung.cnPeriode.Width = 50;
            this.ctBuchung.cnSollKonto.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.ctBuchung.cnSollKonto.Enabled = false;
            this.ctBuchung.cnSollKonto.Format = "#0000";
            this.ctBuchung.cnSollKonto.Name = "cnSollKonto";
            this.ctBuchung.cnSollKonto.Position = 9;
            this.ctBuchung.cnSollKonto.TextAlign = HorizontalAlignment.Right;
            this.ctBuchung.cnSollKonto.Title = "Soll";
            this.ctBuchung.cnSollKonto.TitleAlign = HorizontalAlignment.Right;
            this.ctBuchung.cnSollKonto.Width = 69;
            this.ctBuchung.cnZeilenRefID.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.ctBuchung.cnZeilenRefID.Enabled = false;
            this.ctBuchung.cnZeilenRefID.Name = "cnZeilenRefID";
            this.ctBuchung.cnZeilenRefID.Position = 6;
            this.ctBuchung.cnZeilenRefID.TextAlign = HorizontalAlignment.Right;
            this.ctBuchung.cnZeilenRefID.Title = "Zeile";
            this.ctBuchung.cnZeilenRefID.TitleAlign = HorizontalAlignment.Right;
            this.ctBuchung.cnZeilenRefID.Width = 45;
            this.ctBuchung.csKennung.Enabled = false;
            this.ctBuchung.csKennung.Name = "csKennung";
            this.ctBuchung.csKennung.Position = 7;
            this.ctBuchung.csKennung.Title = "Kennung";
            this.ctBuchung.csKennung.Width = 51;
            this.ctBuchung.csSollHabenKz.Enabled = false;
            this.ctBuchung.csSollHabenKz.Name = "csSollHabenKz";
            this.ctBuchung.csSollHabenKz.Position = 8;
            this.ctBuchung.csSollHabenKz.Title = "S/H";
            this.ctBuchung.csSollHabenKz.Width = 35;
            this.ctBuchung.Location = new System.Drawing.Point(20, 24);
            this.ctBuchung.Name = "ctBuchung";
            this.ctBuchung.Size = new System.Drawing.Size(678, 166);
            this.ctBuchung.TabIndex = 1;
            this.ctBuchung.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.ctBuchung_WindowActions);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(28, 5);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(152, 14);
            this.label19.TabIndex = 0;
            this.label19.Text = "Fibu-Buchung:";
            // 
            // pbFehlendeKoBusSuchen
            // 
            this.pbFehlendeKoBusSuchen.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.pbFehlendeKoBusSuchen.Location = new System.Drawing.Point(20, 460);
            this.pbFehlendeKoBusSuchen.Name = "pbFehlendeKoBusSuchen";
            this.pbFehlendeKoBusSuchen.Size = new System.Drawing.Size(162, 25);
            this.pbFehlendeKoBusSuchen.TabIndex = 2;
            this.pbFehlendeKoBusSuchen.Text = "Buchungen &suchen (F5)";
            this.pbFehlendeKoBusSuchen.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbFehlendeKoBusSuchen_WindowActions);
            // 
            // pbVorhergehende
            // 
            this.pbVorhergehende.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.pbVorhergehende.Location = new System.Drawing.Point(188, 460);
            this.pbVorhergehende.Name = "pbVorhergehende";
            this.pbVorhergehende.Size = new System.Drawing.Size(45, 25);
            this.pbVorhergehende.TabIndex = 3;
            this.pbVorhergehende.Text = "<&<<";
            this.pbVorhergehende.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbVorhergehende_WindowActions);
            // 
            // dfnLfdNr
            // 
            this.dfnLfdNr.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.dfnLfdNr.Location = new System.Drawing.Point(239, 464);
            this.dfnLfdNr.Name = "dfnLfdNr";
            this.dfnLfdNr.Size = new System.Drawing.Size(61, 17);
            this.dfnLfdNr.TabIndex = 4;
            this.dfnLfdNr.TextAlign = HorizontalAlignment.Center;
            this.dfnLfdNr.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfnLfdNr_WindowActions);
            // 
            // pbNachfolgende
            // 
            this.pbNachfolgende.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.pbNachfolgende.Location = new System.Drawing.Point(306, 460);
            this.pbNachfolgende.Name = "pbNachfolgende";
            this.pbNachfolgende.Size = new System.Drawing.Size(45, 25);
            this.pbNachfolgende.TabIndex = 5;
            this.pbNachfolgende.Text = ">&>>";
            this.pbNachfolgende.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbNachfolgende_WindowActions);
            // 
            // pbBuchungNacherfassen
            // 
            this.pbBuchungNacherfassen.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.pbBuchungNacherfassen.Location = new System.Drawing.Point(357, 460);
            this.pbBuchungNacherfassen.Name = "pbBuchungNacherfassen";
            this.pbBuchungNacherfassen.Size = new System.Drawing.Size(162, 25);
            this.pbBuchungNacherfassen.TabIndex = 6;
            this.pbBuchungNacherfassen.Text = "K&ostenbuchung erfassen...";
            this.pbBuchungNacherfassen.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbBuchungNacherfassen_WindowActions);
            // 
            // pbEsc
            // 
            this.pbEsc.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.pbEsc.Location = new System.Drawing.Point(672, 460);
            this.pbEsc.Name = "pbEsc";
            this.pbEsc.TabIndex = 7;
            this.pbEsc.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbEsc_WindowActions);
            // 
            // dlgAbgleichKoreBuchen
            // 
            this.ClientSize = new System.Drawing.Size(764, 497);
            this.Location = new System.Drawing.Point(149, 126);
            this.Name = "dlgAbgleichKoreBuchen";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Fehlende Kostenbuchungen suchen und nacherfassen";
            this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dlgAbgleichKoreBuchen_WindowActions);
            this.ClientArea.ResumeLayout(false);
            this.frame1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.frame2.ResumeLayout(false);
            this.ctBuchung.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (App.Statics.dlgAbgleichKoreBuchen == this)
            {
                App.Statics.dlgAbgleichKoreBuchen = null;
            }
            base.Dispose(disposing);
        }
        #region Komplettausbau Tabelle ctBuchungTableWindow
        public class ctBuchungTableWindow : clsGlobalChildTbl
        {
            private dlgAbgleichKoreBuchen _dlgAbgleichKoreBuchen;
            public clsColSpr cdBeleg;
            public clsColSpr cdGebucht;
            public clsColSpr cnBelegRefID;
            public clsColSpr cnZeilenRefID;
            public clsColSpr csKennung;
            public clsColSpr csSollHabenKz;
            public clsColSpr cnSollKonto;
            public clsColSpr cnHabenKonto;
            public clsColSpr cnBetrag;
            public clsColSpr cnEuroBetrag;
            public clsColSpr cnBuchkreis;
            public clsColSpr cnKonto;
            public clsColSpr cnJahr;
            public clsColSpr cnPeriode;
            #region Konstruktoren
            public ctBuchungTableWindow() : base()
            {
                this.InitializeComponent();
            }
            #endregion

            #region Designer generated code

            private dlgAbgleichKoreBuchen dlgAbgleichKoreBuchen
            {
                get
                {
                    if (_dlgAbgleichKoreBuchen == null)
                    {
                        _dlgAbgleichKoreBuchen = (dlgAbgleichKoreBuchen)this.FindForm();
                    }
                    return _dlgAbgleichKoreBuchen;
                }
            }

            /// <summary>
            /// Liefert das ChildTbl-Window, das zum Handle <paramref name="handle"/> gehoert.
            /// </summary>
            public new static dlgAbgleichKoreBuchen.ctBuchungTableWindow FromHandle(SalWindowHandle handle)
            {
                return (dlgAbgleichKoreBuchen.ctBuchungTableWindow)SalWindow.FromHandle(handle, typeof(dlgAbgleichKoreBuchen.ctBuchungTableWindow));
            }
            #endregion
            #region Ereignisprozeduren
            #region ---cnEuroBetrag---
            private void cnEuroBetrag_WindowActions(object sender, WindowActionsEventArgs e)
            {
            	if (e.ActionType == Sys.SAM_Create)
                {
                    this.cnEuroBetrag_OnSAM_Create(sender, e);
                }
            }

            private void cnEuroBetrag_OnSAM_Create(object sender, WindowActionsEventArgs e)
            {
            	e.Handled = true;
            	if (!Basis.Int.GlobalFirmaIsEWSTeilnehmer() || Basis.Var.Statics.gsFirmaWährung == "EUR")
            	{
            		this.cnEuroBetrag.HideWindow();
            		return;
            	}
            }
            #endregion
            #region ---cnBuchkreis---
            private void cnBuchkreis_WindowActions(object sender, WindowActionsEventArgs e)
            {
            	if (e.ActionType == Sys.SAM_Create)
                {
                    this.cnBuchkreis_OnSAM_Create(sender, e);
                }
            }

            private void cnBuchkreis_OnSAM_Create(object sender, WindowActionsEventArgs e)
            {
            	e.Handled = true;
            	if (Basis.Var.Statics.gListBuchungskreisAll.NurStandardBuchungskreis()|| Basis.Var.Statics.gListBuchungskreisAll.CountFührend() == 1)
            	{
            		this.cnBuchkreis.HideWindow();
            	}
            }
            #endregion
            #endregion Ereignisprozeduren

            #region Windows Form Designer generated code
            private void InitializeComponent()
            {
                this.cdBeleg = new clsColSpr();
                this.cdGebucht = new clsColSpr();
                this.cnJahr = new clsColSpr();
                this.cnPeriode = new clsColSpr();
                this.cnBelegRefID = new clsColSpr();
                this.cnZeilenRefID = new clsColSpr();
                this.csKennung = new clsColSpr();
                this.csSollHabenKz = new clsColSpr();
                this.cnSollKonto = new clsColSpr();
                this.cnHabenKonto = new clsColSpr();
                this.cnBetrag = new clsColSpr();
                this.cnEuroBetrag = new clsColSpr();
                this.cnBuchkreis = new clsColSpr();
                this.cnKonto = new clsColSpr();
                this.SuspendLayout();
				this.cdBeleg.Name = "cdBeleg";
				this.cdGebucht.Name = "cdGebucht";
				this.cnJahr.Name = "cnJahr";
				this.cnPeriode.Name = "cnPeriode";
				this.cnBelegRefID.Name = "cnBelegRefID";
				this.cnZeilenRefID.Name = "cnZeilenRefID";
				this.csKennung.Name = "csKennung";
				this.csSollHabenKz.Name = "csSollHabenKz";
				this.cnSollKonto.Name = "cnSollKonto";
				this.cnHabenKonto.Name = "cnHabenKonto";
				this.cnBetrag.Name = "cnBetrag";
				this.cnEuroBetrag.Name = "cnEuroBetrag";
				this.cnEuroBetrag.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnEuroBetrag_WindowActions);
				this.cnBuchkreis.Name = "cnBuchkreis";
				this.cnBuchkreis.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnBuchkreis_WindowActions);
				this.cnKonto.Name = "cnKonto";
				this.Name = "ctBuchung";
				this.Controls.Add(this.cdBeleg);
				this.Controls.Add(this.cdGebucht);
				this.Controls.Add(this.cnJahr);
				this.Controls.Add(this.cnPeriode);
				this.Controls.Add(this.cnBelegRefID);
				this.Controls.Add(this.cnZeilenRefID);
				this.Controls.Add(this.csKennung);
				this.Controls.Add(this.csSollHabenKz);
				this.Controls.Add(this.cnSollKonto);
				this.Controls.Add(this.cnHabenKonto);
				this.Controls.Add(this.cnBetrag);
				this.Controls.Add(this.cnEuroBetrag);
				this.Controls.Add(this.cnBuchkreis);
				this.Controls.Add(this.cnKonto);
                this.ResumeLayout(false);
            }
            #endregion
        }
        #endregion
    }
}
