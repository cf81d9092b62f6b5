namespace Pelsaria.ProFI.Fibuabgl
{
	using Pelsaria.PPJ.Runtime;
	using Pelsaria.PPJ.Runtime.Vis;
	using Pelsaria.PPJ.Runtime.Windows;
	using Pelsaria.ProFI.Basis;
	using Pelsaria.ProFI.General;
	using static Pelsaria.ProFI.General.Var.Statics;
	using Statics = Pelsaria.ProFI.Basis.Var.Statics;
	
	public partial class dlgFiKategorienNachtragen
	{
		private System.ComponentModel.IContainer components;
		protected clsGlobalGroup groupBox1;
		protected clsGlobalLabel label1;
		public clsGlobalEditDatePick dfdBelegdatVon;
		protected clsGlobalLabel label2;
		public clsGlobalEditDatePick dfdBelegdatBis;
		protected clsGlobalLabel label3;
		public clsFi_cmbGeJahr cmbGeJahr;
		protected clsGlobalGroup groupBox2;
		public clsGlobalCombo cmbWelcheBuchungen;
		protected clsGlobalLabel label4;
		public clsGlobalAnzNumber dfnBelegRefID;
		protected clsGlobalLabel label5;
		public clsGlobalAnzString dfsBuchArt;
		public SalDataField dfnBuchArt;
		protected clsGlobalLabel label6;
		public clsGlobalAnzDate dfdBuchdatum;
		protected clsGlobalLabel label7;
		public clsGlobalAnzDate dfdBelegdatum;
		protected clsGlobalLabel label8;
		public clsGlobalAnzNumber dfnPeriode;
		public clsGlobalAnzNumber dfnJahr;
		protected clsGlobalLabel label9;
		public clsGlobalAnzString dfsUrbelegID;
		protected clsGlobalLabel label10;
		public clsGlobalAnzString dfsBuchtext;
		protected clsGlobalLabel label11;
		public clsGlobalAnzBetrag dfnBetrag;
		protected clsGlobalLabel label12;
		public clsGlobalAnzBetrag dfnEuroBetrag;
		protected clsGlobalLabel label13;
		public ctBuchungTableWindow ctBuchung;
		public clsGlobalAnzNumber dfnFehlerhafteBuchungen;
		protected clsGlobalLabel label14;
		public clsGlobalKategorie cmbKategorie;
		public clsGlobalCheck cbMitKoreAbgleich;
		public SalPushbutton pbSuchen;
		public SalPushbutton pbVorhergehende;
		public clsGlobalAnzNumber dfnLfdNr;
		public SalPushbutton pbNachfolgende;

		#region "Windows Form Designer generated code"
		
		private void InitializeComponent()
		{
			this.groupBox1 = new clsGlobalGroup();
			this.cmbGeJahr = new clsFi_cmbGeJahr();
			this.dfdBelegdatBis = new clsGlobalEditDatePick();
			this.dfdBelegdatVon = new clsGlobalEditDatePick();
			this.label3 = new clsGlobalLabel();
			this.label2 = new clsGlobalLabel();
			this.label1 = new clsGlobalLabel();
			this.groupBox2 = new clsGlobalGroup();
			this.cmbWelcheBuchungen = new clsGlobalCombo();
			this.label4 = new clsGlobalLabel();
			this.dfnBelegRefID = new clsGlobalAnzNumber();
			this.label5 = new clsGlobalLabel();
			this.dfsBuchArt = new clsGlobalAnzString();
			this.dfnBuchArt = new SalDataField();
			this.label6 = new clsGlobalLabel();
			this.dfdBuchdatum = new clsGlobalAnzDate();
			this.label7 = new clsGlobalLabel();
			this.dfdBelegdatum = new clsGlobalAnzDate();
			this.label8 = new clsGlobalLabel();
			this.dfnPeriode = new clsGlobalAnzNumber();
			this.dfnJahr = new clsGlobalAnzNumber();
			this.label9 = new clsGlobalLabel();
			this.dfsUrbelegID = new clsGlobalAnzString();
			this.label10 = new clsGlobalLabel();
			this.dfsBuchtext = new clsGlobalAnzString();
			this.label11 = new clsGlobalLabel();
			this.dfnBetrag = new clsGlobalAnzBetrag();
			this.label12 = new clsGlobalLabel();
			this.dfnEuroBetrag = new clsGlobalAnzBetrag();
			this.label13 = new clsGlobalLabel();
			this.ctBuchung = (ctBuchungTableWindow) CreateTableWindow(typeof(ctBuchungTableWindow));
			this.dfnFehlerhafteBuchungen = new clsGlobalAnzNumber();
			this.label14 = new clsGlobalLabel();
			this.cmbKategorie = new clsGlobalKategorie();
			this.cbMitKoreAbgleich = new clsGlobalCheck();
			this.pbSuchen = new SalPushbutton();
			this.pbVorhergehende = new SalPushbutton();
			this.dfnLfdNr = new clsGlobalAnzNumber();
			this.pbNachfolgende = new SalPushbutton();
			frame1.SuspendLayout();
			((System.Windows.Forms.Control) ClientArea).SuspendLayout();
			
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.ctBuchung.SuspendLayout();
			this.SuspendLayout();
			// 
			// frame1
			// 
			frame1.Controls.Add(this.groupBox2);
			frame1.Controls.Add(this.groupBox1);
			frame1.Controls.Add(this.cbMitKoreAbgleich);
			frame1.Controls.Add(this.cmbKategorie);
			frame1.Controls.Add(this.dfnFehlerhafteBuchungen);
			frame1.Controls.Add(this.ctBuchung);
			frame1.Controls.Add(this.dfnEuroBetrag);
			frame1.Controls.Add(this.dfnBetrag);
			frame1.Controls.Add(this.dfsBuchtext);
			frame1.Controls.Add(this.dfsUrbelegID);
			frame1.Controls.Add(this.dfnJahr);
			frame1.Controls.Add(this.dfnPeriode);
			frame1.Controls.Add(this.dfdBelegdatum);
			frame1.Controls.Add(this.dfdBuchdatum);
			frame1.Controls.Add(this.dfnBuchArt);
			frame1.Controls.Add(this.dfsBuchArt);
			frame1.Controls.Add(this.dfnBelegRefID);
			frame1.Controls.Add(this.label14);
			frame1.Controls.Add(this.label13);
			frame1.Controls.Add(this.label12);
			frame1.Controls.Add(this.label11);
			frame1.Controls.Add(this.label10);
			frame1.Controls.Add(this.label9);
			frame1.Controls.Add(this.label8);
			frame1.Controls.Add(this.label7);
			frame1.Controls.Add(this.label6);
			frame1.Controls.Add(this.label5);
			frame1.Controls.Add(this.label4);
			frame1.Size = new System.Drawing.Size(719, 487);
			frame1.Controls.SetChildIndex(this.label4, 0);
			frame1.Controls.SetChildIndex(this.label5, 0);
			frame1.Controls.SetChildIndex(this.label6, 0);
			frame1.Controls.SetChildIndex(this.label7, 0);
			frame1.Controls.SetChildIndex(this.label8, 0);
			frame1.Controls.SetChildIndex(this.label9, 0);
			frame1.Controls.SetChildIndex(this.label10, 0);
			frame1.Controls.SetChildIndex(this.label11, 0);
			frame1.Controls.SetChildIndex(this.label12, 0);
			frame1.Controls.SetChildIndex(this.label13, 0);
			frame1.Controls.SetChildIndex(this.label14, 0);
			frame1.Controls.SetChildIndex(this.dfsAktion, 0);
			frame1.Controls.SetChildIndex(this.dfnBelegRefID, 0);
			frame1.Controls.SetChildIndex(this.dfsBuchArt, 0);
			frame1.Controls.SetChildIndex(this.dfnBuchArt, 0);
			frame1.Controls.SetChildIndex(this.dfdBuchdatum, 0);
			frame1.Controls.SetChildIndex(this.dfdBelegdatum, 0);
			frame1.Controls.SetChildIndex(this.dfnPeriode, 0);
			frame1.Controls.SetChildIndex(this.dfnJahr, 0);
			frame1.Controls.SetChildIndex(this.dfsUrbelegID, 0);
			frame1.Controls.SetChildIndex(this.dfsBuchtext, 0);
			frame1.Controls.SetChildIndex(this.dfnBetrag, 0);
			frame1.Controls.SetChildIndex(this.dfnEuroBetrag, 0);
			frame1.Controls.SetChildIndex(this.ctBuchung, 0);
			frame1.Controls.SetChildIndex(this.dfnFehlerhafteBuchungen, 0);
			frame1.Controls.SetChildIndex(this.cmbKategorie, 0);
			frame1.Controls.SetChildIndex(this.cbMitKoreAbgleich, 0);
			frame1.Controls.SetChildIndex(this.groupBox1, 0);
			frame1.Controls.SetChildIndex(this.groupBox2, 0);
			// 
			// dfsAktion
			// 
			this.dfsAktion.Size = new System.Drawing.Size(697, 33);
			this.dfsAktion.Visible = false;
			// 
			// pbOk
			// 
			this.pbOk.Location = new System.Drawing.Point(541, 502);
			this.pbOk.TabIndex = 5;
			this.pbOk.WindowActions+= new WindowActionsEventHandler(this.pbOk_WindowActions);
			// 
			// pbEsc
			// 
			this.pbEsc.Location = new System.Drawing.Point(627, 502);
			this.pbEsc.TabIndex = 6;
			this.pbEsc.Text = "Schli&eßen";
			this.pbEsc.WindowActions+= new WindowActionsEventHandler(this.pbEsc_WindowActions);
			// 
			// ClientArea
			// 
			((System.Windows.Forms.Control) this.ClientArea).Controls.Add(this.pbNachfolgende);
			((System.Windows.Forms.Control) this.ClientArea).Controls.Add(this.dfnLfdNr);
			((System.Windows.Forms.Control) this.ClientArea).Controls.Add(this.pbVorhergehende);
			((System.Windows.Forms.Control) this.ClientArea).Controls.Add(this.pbSuchen);
			((System.Windows.Forms.Control) this.ClientArea).Size = new System.Drawing.Size(719, 539);
			((System.Windows.Forms.Control) this.ClientArea).Controls.SetChildIndex(this.frame1, 0);
			((System.Windows.Forms.Control) this.ClientArea).Controls.SetChildIndex(this.pbSuchen, 0);
			((System.Windows.Forms.Control) this.ClientArea).Controls.SetChildIndex(this.pbVorhergehende, 0);
			((System.Windows.Forms.Control) this.ClientArea).Controls.SetChildIndex(this.dfnLfdNr, 0);
			((System.Windows.Forms.Control) this.ClientArea).Controls.SetChildIndex(this.pbNachfolgende, 0);
			((System.Windows.Forms.Control) this.ClientArea).Controls.SetChildIndex(this.pbOk, 0);
			((System.Windows.Forms.Control) this.ClientArea).Controls.SetChildIndex(this.pbEsc, 0);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cmbGeJahr);
			this.groupBox1.Controls.Add(this.dfdBelegdatBis);
			this.groupBox1.Controls.Add(this.dfdBelegdatVon);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(22, 11);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(379, 54);
			this.groupBox1.TabIndex = 27;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Belegdatum";
			// 
			// cmbGeJahr
			// 
			this.cmbGeJahr.DropDownHeight = 168;
			this.cmbGeJahr.Location = new System.Drawing.Point(276, 21);
			this.cmbGeJahr.Name = "cmbGeJahr";
			this.cmbGeJahr.Size = new System.Drawing.Size(90, 22);
			this.cmbGeJahr.TabIndex = 5;
			this.cmbGeJahr.WindowActions+= new WindowActionsEventHandler(this.cmbGeJahr_WindowActions);
			// 
			// dfdBelegdatBis
			// 
			this.dfdBelegdatBis.Location = new System.Drawing.Point(156, 21);
			this.dfdBelegdatBis.Name = "dfdBelegdatBis";
			this.dfdBelegdatBis.Size = new System.Drawing.Size(89, 22);
			this.dfdBelegdatBis.TabIndex = 3;
			this.dfdBelegdatBis.WindowActions+= new WindowActionsEventHandler(this.dfdBelegdatBis_WindowActions);
			// 
			// dfdBelegdatVon
			// 
			this.dfdBelegdatVon.Location = new System.Drawing.Point(36, 21);
			this.dfdBelegdatVon.Name = "dfdBelegdatVon";
			this.dfdBelegdatVon.Size = new System.Drawing.Size(89, 22);
			this.dfdBelegdatVon.TabIndex = 1;
			this.dfdBelegdatVon.WindowActions+= new WindowActionsEventHandler(this.dfdBelegdatVon_WindowActions);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(251, 25);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(24, 14);
			this.label3.TabIndex = 4;
			this.label3.Text = "&in:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(131, 25);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(25, 14);
			this.label2.TabIndex = 2;
			this.label2.Text = "&bis:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 25);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(28, 14);
			this.label1.TabIndex = 0;
			this.label1.Text = "&von:";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.cmbWelcheBuchungen);
			this.groupBox2.Location = new System.Drawing.Point(415, 11);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(284, 54);
			this.groupBox2.TabIndex = 28;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Suche in";
			// 
			// cmbWelcheBuchungen
			// 
			this.cmbWelcheBuchungen.DropDownHeight = 472;
			this.cmbWelcheBuchungen.Location = new System.Drawing.Point(16, 21);
			this.cmbWelcheBuchungen.Name = "cmbWelcheBuchungen";
			this.cmbWelcheBuchungen.Size = new System.Drawing.Size(253, 22);
			this.cmbWelcheBuchungen.TabIndex = 0;
			this.cmbWelcheBuchungen.WindowActions+= new WindowActionsEventHandler(this.cmbWelcheBuchungen_WindowActions);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(30, 81);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(75, 14);
			this.label4.TabIndex = 1;
			this.label4.Text = "BuchNr:";
			// 
			// dfnBelegRefID
			// 
			this.dfnBelegRefID.Format = "0";
			this.dfnBelegRefID.Location = new System.Drawing.Point(109, 81);
			this.dfnBelegRefID.Name = "dfnBelegRefID";
			this.dfnBelegRefID.Size = new System.Drawing.Size(60, 18);
			this.dfnBelegRefID.TabIndex = 2;
			this.dfnBelegRefID.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(186, 81);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(53, 14);
			this.label5.TabIndex = 3;
			this.label5.Text = "BuchArt:";
			// 
			// dfsBuchArt
			// 
			this.dfsBuchArt.Location = new System.Drawing.Point(243, 81);
			this.dfsBuchArt.Name = "dfsBuchArt";
			this.dfsBuchArt.Size = new System.Drawing.Size(150, 18);
			this.dfsBuchArt.TabIndex = 4;
			// 
			// dfnBuchArt
			// 
			this.dfnBuchArt.BackColor = System.Drawing.Color.Silver;
			this.dfnBuchArt.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dfnBuchArt.DataType = DataType.Number;
			this.dfnBuchArt.Format = "C";
			this.dfnBuchArt.Location = new System.Drawing.Point(412, 98);
			this.dfnBuchArt.Name = "dfnBuchArt";
			this.dfnBuchArt.ReadOnly = true;
			this.dfnBuchArt.Size = new System.Drawing.Size(84, 18);
			this.dfnBuchArt.TabIndex = 5;
			this.dfnBuchArt.Visible = false;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(30, 97);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(75, 14);
			this.label6.TabIndex = 6;
			this.label6.Text = "BuchDat:";
			// 
			// dfdBuchdatum
			// 
			this.dfdBuchdatum.Location = new System.Drawing.Point(109, 97);
			this.dfdBuchdatum.Name = "dfdBuchdatum";
			this.dfdBuchdatum.Size = new System.Drawing.Size(60, 18);
			this.dfdBuchdatum.TabIndex = 7;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(30, 114);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(75, 14);
			this.label7.TabIndex = 8;
			this.label7.Text = "Belegdatum:";
			// 
			// dfdBelegdatum
			// 
			this.dfdBelegdatum.Location = new System.Drawing.Point(109, 114);
			this.dfdBelegdatum.Name = "dfdBelegdatum";
			this.dfdBelegdatum.Size = new System.Drawing.Size(60, 18);
			this.dfdBelegdatum.TabIndex = 9;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(186, 114);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(53, 14);
			this.label8.TabIndex = 10;
			this.label8.Text = "Periode:";
			// 
			// dfnPeriode
			// 
			this.dfnPeriode.Format = "0";
			this.dfnPeriode.Location = new System.Drawing.Point(243, 114);
			this.dfnPeriode.Name = "dfnPeriode";
			this.dfnPeriode.Size = new System.Drawing.Size(24, 18);
			this.dfnPeriode.TabIndex = 11;
			this.dfnPeriode.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			// 
			// dfnJahr
			// 
			this.dfnJahr.Format = "0";
			this.dfnJahr.Location = new System.Drawing.Point(273, 114);
			this.dfnJahr.Name = "dfnJahr";
			this.dfnJahr.Size = new System.Drawing.Size(30, 18);
			this.dfnJahr.TabIndex = 12;
			this.dfnJahr.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(30, 131);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(75, 14);
			this.label9.TabIndex = 13;
			this.label9.Text = "Belegnummer:";
			// 
			// dfsUrbelegID
			// 
			this.dfsUrbelegID.Location = new System.Drawing.Point(109, 131);
			this.dfsUrbelegID.Name = "dfsUrbelegID";
			this.dfsUrbelegID.Size = new System.Drawing.Size(284, 18);
			this.dfsUrbelegID.TabIndex = 14;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(30, 148);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(75, 14);
			this.label10.TabIndex = 15;
			this.label10.Text = "BuchText:";
			// 
			// dfsBuchtext
			// 
			this.dfsBuchtext.Location = new System.Drawing.Point(109, 148);
			this.dfsBuchtext.Name = "dfsBuchtext";
			this.dfsBuchtext.Size = new System.Drawing.Size(570, 18);
			this.dfsBuchtext.TabIndex = 16;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(426, 81);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(66, 14);
			this.label11.TabIndex = 17;
			this.label11.Text = "Betrag:";
			// 
			// dfnBetrag
			// 
			this.dfnBetrag.Location = new System.Drawing.Point(494, 81);
			this.dfnBetrag.Name = "dfnBetrag";
			this.dfnBetrag.Size = new System.Drawing.Size(96, 17);
			this.dfnBetrag.TabIndex = 18;
			this.dfnBetrag.WindowActions+= new WindowActionsEventHandler(this.dfnBetrag_WindowActions);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(426, 97);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(66, 14);
			this.label12.TabIndex = 19;
			this.label12.Text = "Euro-Betrag:";
			// 
			// dfnEuroBetrag
			// 
			this.dfnEuroBetrag.Location = new System.Drawing.Point(494, 97);
			this.dfnEuroBetrag.Name = "dfnEuroBetrag";
			this.dfnEuroBetrag.Size = new System.Drawing.Size(96, 17);
			this.dfnEuroBetrag.TabIndex = 20;
			this.dfnEuroBetrag.WindowActions+= new WindowActionsEventHandler(this.dfnEuroBetrag_WindowActions);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(30, 176);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(164, 14);
			this.label13.TabIndex = 21;
			this.label13.Text = "Belegzeilen:";
			// 
			// ctBuchung
			// 
			this.ctBuchung.cdGebucht.DataType = DataType.DateTime;
			this.ctBuchung.cdGebucht.Enabled = false;
			this.ctBuchung.cdGebucht.Format = "d";
			this.ctBuchung.cdGebucht.Name = "cdGebucht";
			this.ctBuchung.cdGebucht.Position = 20;
			this.ctBuchung.cdGebucht.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ctBuchung.cdGebucht.Title = "BuchDatum";
			this.ctBuchung.cdGebucht.Visible = false;
			this.ctBuchung.cdGebucht.Width = 51;
			this.ctBuchung.cnBetrag.Name = "cnBetrag";
			this.ctBuchung.cnBetrag.Position = 10;
			this.ctBuchung.cnBetrag.Title = "Betrag";
			this.ctBuchung.cnBetrag.Width = 78;
			this.ctBuchung.cnEuroBetrag.DataType = DataType.Number;
			this.ctBuchung.cnEuroBetrag.Enabled = false;
			this.ctBuchung.cnEuroBetrag.Format = "N";
			this.ctBuchung.cnEuroBetrag.Name = "cnEuroBetrag";
			this.ctBuchung.cnEuroBetrag.Position = 12;
			this.ctBuchung.cnEuroBetrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ctBuchung.cnEuroBetrag.Title = "Euro-Betrag";
			this.ctBuchung.cnEuroBetrag.Width = 78;
			this.ctBuchung.cnFix.CellType = CellType.CheckBox;
			this.ctBuchung.cnFix.CheckBox.CheckedValue = "1";
			this.ctBuchung.cnFix.CheckBox.UncheckedValue = "0";
			this.ctBuchung.cnFix.DataType = DataType.Number;
			this.ctBuchung.cnFix.Enabled = false;
			this.ctBuchung.cnFix.Name = "cnFix";
			this.ctBuchung.cnFix.Position = 11;
			this.ctBuchung.cnFix.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ctBuchung.cnFix.Title = "Fix";
			this.ctBuchung.cnFix.Visible = false;
			this.ctBuchung.cnFix.Width = 38;
			this.ctBuchung.cnHabenKonto.DataType = DataType.Number;
			this.ctBuchung.cnHabenKonto.Enabled = false;
			this.ctBuchung.cnHabenKonto.Format = "#0000";
			this.ctBuchung.cnHabenKonto.Name = "cnHabenKonto";
			this.ctBuchung.cnHabenKonto.Position = 7;
			this.ctBuchung.cnHabenKonto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ctBuchung.cnHabenKonto.Title = "Haben";
			this.ctBuchung.cnHabenKonto.Width = 69;
			this.ctBuchung.cnKonto.DataType = DataType.Number;
			this.ctBuchung.cnKonto.Enabled = false;
			this.ctBuchung.cnKonto.Format = "#0000";
			this.ctBuchung.cnKonto.Name = "cnKonto";
			this.ctBuchung.cnKonto.Position = 5;
			this.ctBuchung.cnKonto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ctBuchung.cnKonto.Title = "KoArt";
			this.ctBuchung.cnKonto.Visible = false;
			this.ctBuchung.cnKonto.Width = 73;
			this.ctBuchung.cnLfdNr.DataType = DataType.Number;
			this.ctBuchung.cnLfdNr.Enabled = false;
			this.ctBuchung.cnLfdNr.Name = "cnLfdNr";
			this.ctBuchung.cnLfdNr.Position = 2;
			this.ctBuchung.cnLfdNr.Title = "lfd. Nr.";
			this.ctBuchung.cnLfdNr.Visible = false;
			this.ctBuchung.cnLfdNr.Width = 38;
			this.ctBuchung.cnMenge.DataType = DataType.Number;
			this.ctBuchung.cnMenge.Enabled = false;
			this.ctBuchung.cnMenge.Format = "N";
			this.ctBuchung.cnMenge.Name = "cnMenge";
			this.ctBuchung.cnMenge.Position = 8;
			this.ctBuchung.cnMenge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ctBuchung.cnMenge.Title = "Menge";
			this.ctBuchung.cnMenge.Visible = false;
			this.ctBuchung.cnMenge.Width = 78;
			this.ctBuchung.cnSollKonto.DataType = DataType.Number;
			this.ctBuchung.cnSollKonto.Enabled = false;
			this.ctBuchung.cnSollKonto.Format = "#0000";
			this.ctBuchung.cnSollKonto.Name = "cnSollKonto";
			this.ctBuchung.cnSollKonto.Position = 6;
			this.ctBuchung.cnSollKonto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ctBuchung.cnSollKonto.Title = "Soll";
			this.ctBuchung.cnSollKonto.Width = 69;
			this.ctBuchung.cnZeilenRefID.DataType = DataType.Number;
			this.ctBuchung.cnZeilenRefID.Enabled = false;
			this.ctBuchung.cnZeilenRefID.Name = "cnZeilenRefID";
			this.ctBuchung.cnZeilenRefID.Position = 1;
			this.ctBuchung.cnZeilenRefID.Title = "Zeile";
			this.ctBuchung.cnZeilenRefID.Width = 38;
			this.ctBuchung.csBuchtext.Enabled = false;
			this.ctBuchung.csBuchtext.Name = "csBuchtext";
			this.ctBuchung.csBuchtext.Position = 19;
			this.ctBuchung.csBuchtext.Title = "Buchungstext";
			this.ctBuchung.csBuchtext.Width = 219;
			this.ctBuchung.csEinheit.Enabled = false;
			this.ctBuchung.csEinheit.Name = "csEinheit";
			this.ctBuchung.csEinheit.Position = 9;
			this.ctBuchung.csEinheit.Title = "Einheit";
			this.ctBuchung.csEinheit.Visible = false;
			this.ctBuchung.csEinheit.Width = 51;
			this.ctBuchung.csKennung.Enabled = false;
			this.ctBuchung.csKennung.Name = "csKennung";
			this.ctBuchung.csKennung.Position = 3;
			this.ctBuchung.csKennung.Title = "Kennung";
			this.ctBuchung.csKennung.Width = 51;
			this.ctBuchung.csKoTr1.Name = "csKoTr1";
			this.ctBuchung.csKoTr1.Position = 14;
			this.ctBuchung.csKoTr1.Visible = false;
			this.ctBuchung.csKoTr1.Width = 51;
			this.ctBuchung.csKoTr2.Name = "csKoTr2";
			this.ctBuchung.csKoTr2.Position = 15;
			this.ctBuchung.csKoTr2.Visible = false;
			this.ctBuchung.csKoTr2.Width = 51;
			this.ctBuchung.csKoTr3.Name = "csKoTr3";
			this.ctBuchung.csKoTr3.Position = 16;
			this.ctBuchung.csKoTr3.Visible = false;
			this.ctBuchung.csKoTr3.Width = 51;
			this.ctBuchung.csKoTr4.Name = "csKoTr4";
			this.ctBuchung.csKoTr4.Position = 17;
			this.ctBuchung.csKoTr4.Visible = false;
			this.ctBuchung.csKoTr4.Width = 51;
			this.ctBuchung.csKoTr5.Name = "csKoTr5";
			this.ctBuchung.csKoTr5.Position = 18;
			this.ctBuchung.csKoTr5.Visible = false;
			this.ctBuchung.csKoTr5.Width = 51;
			this.ctBuchung.csKSt.Enabled = false;
			this.ctBuchung.csKSt.Name = "csKSt";
			this.ctBuchung.csKSt.Position = 13;
			this.ctBuchung.csKSt.Title = "KoStelle";
			this.ctBuchung.csKSt.Visible = false;
			this.ctBuchung.csKSt.Width = 51;
			this.ctBuchung.csSollHabenKz.Enabled = false;
			this.ctBuchung.csSollHabenKz.Name = "csSollHabenKz";
			this.ctBuchung.csSollHabenKz.Position = 4;
			this.ctBuchung.csSollHabenKz.Title = "S/H";
			this.ctBuchung.csSollHabenKz.Width = 33;
			this.ctBuchung.Location = new System.Drawing.Point(22, 193);
			this.ctBuchung.Name = "ctBuchung";
			this.ctBuchung.Size = new System.Drawing.Size(678, 186);
			this.ctBuchung.TabIndex = 22;
			this.ctBuchung.WindowActions+= new WindowActionsEventHandler(this.ctBuchung_WindowActions);
			// 
			// dfnFehlerhafteBuchungen
			// 
			this.dfnFehlerhafteBuchungen.Format = "#,##0 'fehlende Kategorie(en) gefunden'";
			this.dfnFehlerhafteBuchungen.Location = new System.Drawing.Point(37, 408);
			this.dfnFehlerhafteBuchungen.Name = "dfnFehlerhafteBuchungen";
			this.dfnFehlerhafteBuchungen.Size = new System.Drawing.Size(319, 15);
			this.dfnFehlerhafteBuchungen.TabIndex = 23;
			this.dfnFehlerhafteBuchungen.WindowActions+= new WindowActionsEventHandler(this.dfnFehlerhafteBuchungen_WindowActions);
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(368, 387);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(66, 14);
			this.label14.TabIndex = 24;
			this.label14.Text = "&Kategorie:";
			// 
			// cmbKategorie
			// 
			this.cmbKategorie.DropDownHeight = 472;
			this.cmbKategorie.Location = new System.Drawing.Point(366, 403);
			this.cmbKategorie.Name = "cmbKategorie";
			this.cmbKategorie.Size = new System.Drawing.Size(162, 22);
			this.cmbKategorie.TabIndex = 25;
			this.cmbKategorie.WindowActions+= new WindowActionsEventHandler(this.cmbKategorie_WindowActions);
			// 
			// cbMitKoreAbgleich
			// 
			this.cbMitKoreAbgleich.BackColor = System.Drawing.Color.Transparent;
			this.cbMitKoreAbgleich.Location = new System.Drawing.Point(536, 404);
			this.cbMitKoreAbgleich.Name = "cbMitKoreAbgleich";
			this.cbMitKoreAbgleich.Size = new System.Drawing.Size(163, 21);
			this.cbMitKoreAbgleich.TabIndex = 26;
			this.cbMitKoreAbgleich.Text = "Auch in KORE &Plus-Buchung";
			this.cbMitKoreAbgleich.WindowActions+= new WindowActionsEventHandler(this.cbMitKoreAbgleich_WindowActions);
			// 
			// pbSuchen
			// 
			this.pbSuchen.AcceleratorKey = System.Windows.Forms.Keys.F5;
			this.pbSuchen.Location = new System.Drawing.Point(24, 445);
			this.pbSuchen.Name = "pbSuchen";
			this.pbSuchen.Size = new System.Drawing.Size(162, 25);
			this.pbSuchen.TabIndex = 1;
			this.pbSuchen.Text = "Buchungen &suchen (F5)";
			this.pbSuchen.WindowActions+= new WindowActionsEventHandler(this.pbSuchen_WindowActions);
			// 
			// pbVorhergehende
			// 
			this.pbVorhergehende.Location = new System.Drawing.Point(195, 445);
			this.pbVorhergehende.Name = "pbVorhergehende";
			this.pbVorhergehende.Size = new System.Drawing.Size(45, 25);
			this.pbVorhergehende.TabIndex = 2;
			this.pbVorhergehende.Text = "<&<<";
			this.pbVorhergehende.WindowActions+= new WindowActionsEventHandler(this.pbVorhergehende_WindowActions);
			// 
			// dfnLfdNr
			// 
			this.dfnLfdNr.Location = new System.Drawing.Point(245, 449);
			this.dfnLfdNr.Name = "dfnLfdNr";
			this.dfnLfdNr.Size = new System.Drawing.Size(61, 17);
			this.dfnLfdNr.TabIndex = 3;
			this.dfnLfdNr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.dfnLfdNr.WindowActions+= new WindowActionsEventHandler(this.dfnLfdNr_WindowActions);
			// 
			// pbNachfolgende
			// 
			this.pbNachfolgende.Location = new System.Drawing.Point(312, 445);
			this.pbNachfolgende.Name = "pbNachfolgende";
			this.pbNachfolgende.Size = new System.Drawing.Size(45, 25);
			this.pbNachfolgende.TabIndex = 4;
			this.pbNachfolgende.Text = ">&>>";
			this.pbNachfolgende.WindowActions+= new WindowActionsEventHandler(this.pbNachfolgende_WindowActions);
			// 
			// dlgFiKategorienNachtragen
			// 
			this.ClientSize = new System.Drawing.Size(719, 539);
			this.Location = new System.Drawing.Point(149, 126);
			this.Name = "dlgFiKategorienNachtragen";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "fehlende Kategorien suchen und nacherfassen";
			frame1.ResumeLayout(false);
			frame1.PerformLayout();
			((System.Windows.Forms.Control) ClientArea).ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ctBuchung.ResumeLayout(false);
			this.ResumeLayout(false);
			this.WindowActions+= new WindowActionsEventHandler(this.dlgFiKategorienNachtragen_WindowActions);
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			
			if (App.Statics.dlgFiKategorienNachtragen == this)
			{
				App.Statics.dlgFiKategorienNachtragen = null;
			}
			
			base.Dispose(disposing);
		}
		#endregion
		
		#region "Data Class Definitions dlgFiKategorienNachtragen"
		
		public class ctBuchungTableWindow : clsGlobalChildTbl
		{
			private dlgFiKategorienNachtragen _dlgFiKategorienNachtragen;
			
			public clsColSpr cnZeilenRefID;
			public clsColSpr cnLfdNr;
			public clsColSpr csKennung;
			public clsColSpr csSollHabenKz;
			public clsColSpr cnKonto;
			public clsColSpr cnSollKonto;
			public clsColSpr cnHabenKonto;
			public clsColSpr cnMenge;
			public clsColSpr csEinheit;
			public clsGlobalSpalteGeldbetrag cnBetrag;
			public clsColSpr cnFix;
			public clsColSpr cnEuroBetrag;
			public clsColSpr csKSt;
			public clsKoreColBuchparam csKoTr1;
			public clsKoreColBuchparam csKoTr2;
			public clsKoreColBuchparam csKoTr3;
			public clsKoreColBuchparam csKoTr4;
			public clsKoreColBuchparam csKoTr5;
			public clsColSpr csBuchtext;
			public clsColSpr cdGebucht;
			private dlgFiKategorienNachtragen dlgFiKategorienNachtragen
			{
				get
				{
					if (this._dlgFiKategorienNachtragen==null)
					{
						this._dlgFiKategorienNachtragen = (dlgFiKategorienNachtragen) this.FindForm();
					}
					return this._dlgFiKategorienNachtragen;
				}
			}
			
			public new static ctBuchungTableWindow FromHandle(SalWindowHandle handle)
			{
				return (ctBuchungTableWindow) SalWindow.FromHandle(handle, typeof(ctBuchungTableWindow));
			}
			
			public ctBuchungTableWindow()
			{
				this.InitializeComponent();
			}
			private void cnBetrag_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == SAM_Create)
				{
					this.cnBetrag_OnSAM_Create(sender, e);
				}
			}
			
			private void cnBetrag_OnSAM_Create(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				
				this.cnBetrag.SetWährungsformat(SalString.Null);
				Sal.SendClassMessage(SAM_Create, 0, 0);
			}
			
			private void cnEuroBetrag_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == SAM_Create)
				{
					this.cnEuroBetrag_OnSAM_Create(sender, e);
				}
			}
			
			private void cnEuroBetrag_OnSAM_Create(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				
				if (!Int.GlobalFirmaIsEWSTeilnehmer() || Statics.gsFirmaWährung == "EUR")
				{
					this.cnEuroBetrag.HideWindow();
				}
			}
			
			private void csKoTr1_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == SAM_Create)
				{
					this.csKoTr1_OnSAM_Create(sender, e);
				}
			}
			
			private void csKoTr1_OnSAM_Create(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				
				this.csKoTr1.SetColumnTitle(gsaKore_BuchParam[1]);
			}
			
			private void csKoTr2_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == SAM_Create)
				{
					this.csKoTr2_OnSAM_Create(sender, e);
				}
			}
			
			private void csKoTr2_OnSAM_Create(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				
				this.csKoTr2.SetColumnTitle(gsaKore_BuchParam[2]);
			}
			
			private void csKoTr3_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == SAM_Create)
				{
					this.csKoTr3_OnSAM_Create(sender, e);
				}
			}
			
			private void csKoTr3_OnSAM_Create(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				
				this.csKoTr3.SetColumnTitle(gsaKore_BuchParam[3]);
			}
			
			private void csKoTr4_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == SAM_Create)
				{
					this.csKoTr4_OnSAM_Create(sender, e);
				}
			}
			
			private void csKoTr4_OnSAM_Create(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				
				this.csKoTr4.SetColumnTitle(gsaKore_BuchParam[4]);
			}
			
			private void csKoTr5_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == SAM_Create)
				{
					this.csKoTr5_OnSAM_Create(sender, e);
				}
			}
			
			private void csKoTr5_OnSAM_Create(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				
				this.csKoTr5.SetColumnTitle(gsaKore_BuchParam[5]);
			}
			
			private void InitializeComponent()
			{
				this.cnZeilenRefID = new clsColSpr();
				this.cnLfdNr = new clsColSpr();
				this.csKennung = new clsColSpr();
				this.csSollHabenKz = new clsColSpr();
				this.cnKonto = new clsColSpr();
				this.cnSollKonto = new clsColSpr();
				this.cnHabenKonto = new clsColSpr();
				this.cnMenge = new clsColSpr();
				this.csEinheit = new clsColSpr();
				this.cnBetrag = new clsGlobalSpalteGeldbetrag();
				this.cnFix = new clsColSpr();
				this.cnEuroBetrag = new clsColSpr();
				this.csKSt = new clsColSpr();
				this.csKoTr1 = new clsKoreColBuchparam();
				this.csKoTr2 = new clsKoreColBuchparam();
				this.csKoTr3 = new clsKoreColBuchparam();
				this.csKoTr4 = new clsKoreColBuchparam();
				this.csKoTr5 = new clsKoreColBuchparam();
				this.csBuchtext = new clsColSpr();
				this.cdGebucht = new clsColSpr();
				this.SuspendLayout();
				// 
				// cnZeilenRefID
				// 
				this.cnZeilenRefID.Name = "cnZeilenRefID";
				// 
				// cnLfdNr
				// 
				this.cnLfdNr.Name = "cnLfdNr";
				// 
				// csKennung
				// 
				this.csKennung.Name = "csKennung";
				// 
				// csSollHabenKz
				// 
				this.csSollHabenKz.Name = "csSollHabenKz";
				// 
				// cnKonto
				// 
				this.cnKonto.Name = "cnKonto";
				// 
				// cnSollKonto
				// 
				this.cnSollKonto.Name = "cnSollKonto";
				// 
				// cnHabenKonto
				// 
				this.cnHabenKonto.Name = "cnHabenKonto";
				// 
				// cnMenge
				// 
				this.cnMenge.Name = "cnMenge";
				// 
				// csEinheit
				// 
				this.csEinheit.Name = "csEinheit";
				// 
				// cnBetrag
				// 
				this.cnBetrag.Name = "cnBetrag";
				this.cnBetrag.WindowActions+= new WindowActionsEventHandler(this.cnBetrag_WindowActions);
				// 
				// cnFix
				// 
				this.cnFix.Name = "cnFix";
				// 
				// cnEuroBetrag
				// 
				this.cnEuroBetrag.Name = "cnEuroBetrag";
				this.cnEuroBetrag.WindowActions+= new WindowActionsEventHandler(this.cnEuroBetrag_WindowActions);
				// 
				// csKSt
				// 
				this.csKSt.Name = "csKSt";
				// 
				// csKoTr1
				// 
				this.csKoTr1.Name = "csKoTr1";
				this.csKoTr1.WindowActions+= new WindowActionsEventHandler(this.csKoTr1_WindowActions);
				// 
				// csKoTr2
				// 
				this.csKoTr2.Name = "csKoTr2";
				this.csKoTr2.WindowActions+= new WindowActionsEventHandler(this.csKoTr2_WindowActions);
				// 
				// csKoTr3
				// 
				this.csKoTr3.Name = "csKoTr3";
				this.csKoTr3.WindowActions+= new WindowActionsEventHandler(this.csKoTr3_WindowActions);
				// 
				// csKoTr4
				// 
				this.csKoTr4.Name = "csKoTr4";
				this.csKoTr4.WindowActions+= new WindowActionsEventHandler(this.csKoTr4_WindowActions);
				// 
				// csKoTr5
				// 
				this.csKoTr5.Name = "csKoTr5";
				this.csKoTr5.WindowActions+= new WindowActionsEventHandler(this.csKoTr5_WindowActions);
				// 
				// csBuchtext
				// 
				this.csBuchtext.Name = "csBuchtext";
				// 
				// cdGebucht
				// 
				this.cdGebucht.Name = "cdGebucht";
				// 
				// ctBuchungTableWindow
				// 
				this.Controls.Add(this.cnZeilenRefID);
				this.Controls.Add(this.cnLfdNr);
				this.Controls.Add(this.csKennung);
				this.Controls.Add(this.csSollHabenKz);
				this.Controls.Add(this.cnKonto);
				this.Controls.Add(this.cnSollKonto);
				this.Controls.Add(this.cnHabenKonto);
				this.Controls.Add(this.cnMenge);
				this.Controls.Add(this.csEinheit);
				this.Controls.Add(this.cnBetrag);
				this.Controls.Add(this.cnFix);
				this.Controls.Add(this.cnEuroBetrag);
				this.Controls.Add(this.csKSt);
				this.Controls.Add(this.csKoTr1);
				this.Controls.Add(this.csKoTr2);
				this.Controls.Add(this.csKoTr3);
				this.Controls.Add(this.csKoTr4);
				this.Controls.Add(this.csKoTr5);
				this.Controls.Add(this.csBuchtext);
				this.Controls.Add(this.cdGebucht);
				this.Name = "ctBuchung";
				this.ResumeLayout(false);
			}
		}
		#endregion
	}
}
