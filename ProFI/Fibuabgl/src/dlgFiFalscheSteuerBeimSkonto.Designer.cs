using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PPJ.Runtime.Vis;
using System.ComponentModel;

namespace Pelsaria.ProFI.Fibuabgl
{
	partial class dlgFiFalscheSteuerBeimSkonto : Pelsaria.ProFI.Basis.clsGlobalDialog
	{
		IContainer components;

		public Pelsaria.ProFI.Basis.clsGlobalAktion mlAktion;
		public Pelsaria.ProFI.Basis.clsGlobalCheck cbMitAbgeschlossenenGJs;
		public Pelsaria.ProFI.Basis.clsGlobalPBFlatExcel pbAusgabeNachExcel;
		public Pelsaria.ProFI.Basis.clsGlobalPBFlatKopieren pbZwischenablage;
		public Pelsaria.ProFI.Basis.clsGlobalPBFlatFüllen pbTabelleFüllen;
		public dlgFiFalscheSteuerBeimSkonto.ctBuchungsListeTableWindow ctBuchungsListe;
		protected Pelsaria.PPJ.Runtime.Windows.SalGroupBox groupBox1;
		protected Pelsaria.ProFI.Basis.clsGlobalLabel label1;
		public Pelsaria.ProFI.Basis.clsGlobalEditString dfsProtokolldatei;
		public Pelsaria.ProFI.Basis.clsGlobalPBFlat pbProtokollEditieren;
		public Pelsaria.ProFI.Basis.clsGlobalAnzRow dfnAnzahl;

		public partial class ctBuchungsListeTableWindow : Pelsaria.ProFI.Basis.clsGlobalChildTbl
		{
			void InitializeComponent()
			{
				cnBelegRefID = new Pelsaria.ProFI.Basis.clsColSpr();
				cnGeschäftsjahr = new Pelsaria.ProFI.Basis.clsColSpr();
				cnRelativePeriode = new Pelsaria.ProFI.Basis.clsColSpr();
				csUrbelegID = new Pelsaria.ProFI.Basis.clsColSpr();
				cnBetrag = new Pelsaria.ProFI.Basis.clsColSpr();
				csWährung = new Pelsaria.ProFI.Basis.clsColSpr();
				csKontoArt = new Pelsaria.ProFI.Basis.clsColSpr();
				cnAnzFehlendenSteuerZeilen = new Pelsaria.ProFI.Basis.clsColSpr();
				cnSkontoZeileOhneSteuer = new Pelsaria.ProFI.Basis.clsColSpr();
				this.SuspendLayout();

				// 
				// cnBelegRefID
				// 
				cnBelegRefID.Name = "cnBelegRefID";

				// 
				// cnGeschäftsjahr
				// 
				cnGeschäftsjahr.Name = "cnGeschäftsjahr";

				// 
				// cnRelativePeriode
				// 
				cnRelativePeriode.Name = "cnRelativePeriode";

				// 
				// csUrbelegID
				// 
				csUrbelegID.Name = "csUrbelegID";

				// 
				// cnBetrag
				// 
				cnBetrag.Name = "cnBetrag";

				// 
				// csWährung
				// 
				csWährung.Name = "csWährung";

				// 
				// csKontoArt
				// 
				csKontoArt.Name = "csKontoArt";

				// 
				// cnAnzFehlendenSteuerZeilen
				// 
				cnAnzFehlendenSteuerZeilen.Name = "cnAnzFehlendenSteuerZeilen";

				// 
				// cnSkontoZeileOhneSteuer
				// 
				cnSkontoZeileOhneSteuer.Name = "cnSkontoZeileOhneSteuer";

				// 
				// ctBuchungsListe
				// 
				Controls.Add(cnBelegRefID);
				Controls.Add(cnGeschäftsjahr);
				Controls.Add(cnRelativePeriode);
				Controls.Add(csUrbelegID);
				Controls.Add(cnBetrag);
				Controls.Add(csWährung);
				Controls.Add(csKontoArt);
				Controls.Add(cnAnzFehlendenSteuerZeilen);
				Controls.Add(cnSkontoZeileOhneSteuer);
				Name = "ctBuchungsListe";
				this.ResumeLayout(false);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			if (App.Statics.dlgFiFalscheSteuerBeimSkonto == this)
			{
				App.Statics.dlgFiFalscheSteuerBeimSkonto = null;
			}
			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			cbMitAbgeschlossenenGJs = new Pelsaria.ProFI.Basis.clsGlobalCheck();
			pbAusgabeNachExcel = new Pelsaria.ProFI.Basis.clsGlobalPBFlatExcel();
			pbZwischenablage = new Pelsaria.ProFI.Basis.clsGlobalPBFlatKopieren();
			pbTabelleFüllen = new Pelsaria.ProFI.Basis.clsGlobalPBFlatFüllen();
			ctBuchungsListe = (ctBuchungsListeTableWindow)CreateTableWindow(typeof(ctBuchungsListeTableWindow));
			groupBox1 = new Pelsaria.PPJ.Runtime.Windows.SalGroupBox();
			pbProtokollEditieren = new Pelsaria.ProFI.Basis.clsGlobalPBFlat();
			dfsProtokolldatei = new Pelsaria.ProFI.Basis.clsGlobalEditString();
			label1 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
			dfnAnzahl = new Pelsaria.ProFI.Basis.clsGlobalAnzRow();
			this.frame1.SuspendLayout();
			this.ClientArea.SuspendLayout();
			ctBuchungsListe.SuspendLayout();
			groupBox1.SuspendLayout();
			this.SuspendLayout();

			// 
			// frame1
			// 
			this.frame1.Controls.Add(ctBuchungsListe);
			this.frame1.Controls.Add(pbTabelleFüllen);
			this.frame1.Controls.Add(pbZwischenablage);
			this.frame1.Controls.Add(pbAusgabeNachExcel);
			this.frame1.Controls.Add(cbMitAbgeschlossenenGJs);
			this.frame1.Controls.Add(groupBox1);
			this.frame1.Size = new System.Drawing.Size(714, 575);
			this.frame1.Controls.SetChildIndex(groupBox1, 0);
			this.frame1.Controls.SetChildIndex(dfsAktion, 0);
			this.frame1.Controls.SetChildIndex(cbMitAbgeschlossenenGJs, 0);
			this.frame1.Controls.SetChildIndex(pbAusgabeNachExcel, 0);
			this.frame1.Controls.SetChildIndex(pbZwischenablage, 0);
			this.frame1.Controls.SetChildIndex(pbTabelleFüllen, 0);
			this.frame1.Controls.SetChildIndex(ctBuchungsListe, 0);

			// 
			// dfsAktion
			// 
			dfsAktion.Size = new System.Drawing.Size(474, 33);

			// 
			// pbOk
			// 
			pbOk.Location = new System.Drawing.Point(536, 590);
			pbOk.TabIndex = 2;
			pbOk.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(pbOk_WindowActions);

			// 
			// pbEsc
			// 
			pbEsc.Location = new System.Drawing.Point(622, 590);
			pbEsc.TabIndex = 3;

			// 
			// ClientArea
			// 
			ClientArea.Controls.Add(dfnAnzahl);
			this.ClientArea.Size = new System.Drawing.Size(714, 627);
			this.ClientArea.Controls.SetChildIndex(frame1, 0);
			this.ClientArea.Controls.SetChildIndex(dfnAnzahl, 0);
			this.ClientArea.Controls.SetChildIndex(pbOk, 0);
			this.ClientArea.Controls.SetChildIndex(pbEsc, 0);

			// 
			// cbMitAbgeschlossenenGJs
			// 
			cbMitAbgeschlossenenGJs.BackColor = System.Drawing.Color.Transparent;
			cbMitAbgeschlossenenGJs.Location = new System.Drawing.Point(11, 47);
			cbMitAbgeschlossenenGJs.Name = "cbMitAbgeschlossenenGJs";
			cbMitAbgeschlossenenGJs.Size = new System.Drawing.Size(318, 21);
			cbMitAbgeschlossenenGJs.TabIndex = 1;
			cbMitAbgeschlossenenGJs.Text = "Mit abgeschlossenen Geschäftsjahren";

			// 
			// pbAusgabeNachExcel
			// 
			pbAusgabeNachExcel.Location = new System.Drawing.Point(622, 46);
			pbAusgabeNachExcel.Name = "pbAusgabeNachExcel";
			pbAusgabeNachExcel.Size = new System.Drawing.Size(24, 22);
			pbAusgabeNachExcel.TabIndex = 2;
			pbAusgabeNachExcel.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(pbAusgabeNachExcel_WindowActions);

			// 
			// pbZwischenablage
			// 
			pbZwischenablage.Location = new System.Drawing.Point(646, 46);
			pbZwischenablage.Name = "pbZwischenablage";
			pbZwischenablage.Size = new System.Drawing.Size(24, 22);
			pbZwischenablage.TabIndex = 3;
			pbZwischenablage.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(pbZwischenablage_WindowActions);

			// 
			// pbTabelleFüllen
			// 
			pbTabelleFüllen.Location = new System.Drawing.Point(670, 46);
			pbTabelleFüllen.Name = "pbTabelleFüllen";
			pbTabelleFüllen.Size = new System.Drawing.Size(24, 22);
			pbTabelleFüllen.TabIndex = 4;
			pbTabelleFüllen.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(pbTabelleFüllen_WindowActions);

			// 
			// ctBuchungsListe
			// 
			ctBuchungsListe.cnAnzFehlendenSteuerZeilen.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			ctBuchungsListe.cnAnzFehlendenSteuerZeilen.Enabled = false;
			ctBuchungsListe.cnAnzFehlendenSteuerZeilen.Format = "0";
			ctBuchungsListe.cnAnzFehlendenSteuerZeilen.Name = "cnAnzFehlendenSteuerZeilen";
			ctBuchungsListe.cnAnzFehlendenSteuerZeilen.Position = 8;
			ctBuchungsListe.cnAnzFehlendenSteuerZeilen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ctBuchungsListe.cnAnzFehlendenSteuerZeilen.Title = "fehlende St.Zeilen";
			ctBuchungsListe.cnAnzFehlendenSteuerZeilen.Width = 60;
			ctBuchungsListe.cnBelegRefID.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			ctBuchungsListe.cnBelegRefID.Enabled = false;
			ctBuchungsListe.cnBelegRefID.Format = "0";
			ctBuchungsListe.cnBelegRefID.Name = "cnBelegRefID";
			ctBuchungsListe.cnBelegRefID.Position = 1;
			ctBuchungsListe.cnBelegRefID.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ctBuchungsListe.cnBelegRefID.Title = "Beleg-ID";
			ctBuchungsListe.cnBetrag.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			ctBuchungsListe.cnBetrag.Enabled = false;
			ctBuchungsListe.cnBetrag.Format = "N";
			ctBuchungsListe.cnBetrag.Name = "cnBetrag";
			ctBuchungsListe.cnBetrag.Position = 5;
			ctBuchungsListe.cnBetrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ctBuchungsListe.cnBetrag.Title = "Betrag";
			ctBuchungsListe.cnGeschäftsjahr.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			ctBuchungsListe.cnGeschäftsjahr.Enabled = false;
			ctBuchungsListe.cnGeschäftsjahr.Format = "0";
			ctBuchungsListe.cnGeschäftsjahr.Name = "cnGeschäftsjahr";
			ctBuchungsListe.cnGeschäftsjahr.Position = 2;
			ctBuchungsListe.cnGeschäftsjahr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ctBuchungsListe.cnGeschäftsjahr.Title = "Geschäftsjahr";
			ctBuchungsListe.cnGeschäftsjahr.Width = 48;
			ctBuchungsListe.cnRelativePeriode.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			ctBuchungsListe.cnRelativePeriode.Enabled = false;
			ctBuchungsListe.cnRelativePeriode.Format = "0";
			ctBuchungsListe.cnRelativePeriode.Name = "cnRelativePeriode";
			ctBuchungsListe.cnRelativePeriode.Position = 3;
			ctBuchungsListe.cnRelativePeriode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ctBuchungsListe.cnRelativePeriode.Title = "rel. Periode";
			ctBuchungsListe.cnRelativePeriode.Width = 29;
			ctBuchungsListe.cnSkontoZeileOhneSteuer.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			ctBuchungsListe.cnSkontoZeileOhneSteuer.Enabled = false;
			ctBuchungsListe.cnSkontoZeileOhneSteuer.Format = "0";
			ctBuchungsListe.cnSkontoZeileOhneSteuer.Name = "cnSkontoZeileOhneSteuer";
			ctBuchungsListe.cnSkontoZeileOhneSteuer.Position = 9;
			ctBuchungsListe.cnSkontoZeileOhneSteuer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ctBuchungsListe.cnSkontoZeileOhneSteuer.Title = "Sk.-Zeilennr.";
			ctBuchungsListe.cnSkontoZeileOhneSteuer.Visible = false;
			ctBuchungsListe.cnSkontoZeileOhneSteuer.Width = 30;
			ctBuchungsListe.csKontoArt.Enabled = false;
			ctBuchungsListe.csKontoArt.Name = "csKontoArt";
			ctBuchungsListe.csKontoArt.Position = 7;
			ctBuchungsListe.csKontoArt.Title = "Kennung";
			ctBuchungsListe.csUrbelegID.Enabled = false;
			ctBuchungsListe.csUrbelegID.Name = "csUrbelegID";
			ctBuchungsListe.csUrbelegID.Position = 4;
			ctBuchungsListe.csUrbelegID.Title = "Belegnummer";
			ctBuchungsListe.csUrbelegID.Width = 38;
			ctBuchungsListe.csWährung.Enabled = false;
			ctBuchungsListe.csWährung.Name = "csWährung";
			ctBuchungsListe.csWährung.Position = 6;
			ctBuchungsListe.csWährung.Title = "Währung";
			ctBuchungsListe.Location = new System.Drawing.Point(10, 75);
			ctBuchungsListe.Name = "ctBuchungsListe";
			ctBuchungsListe.Size = new System.Drawing.Size(688, 430);
			ctBuchungsListe.TabIndex = 5;
			ctBuchungsListe.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(ctBuchungsListe_WindowActions);

			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(pbProtokollEditieren);
			groupBox1.Controls.Add(dfsProtokolldatei);
			groupBox1.Controls.Add(label1);
			groupBox1.Location = new System.Drawing.Point(10, 512);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(688, 50);
			groupBox1.TabIndex = 6;
			groupBox1.TabStop = false;
			groupBox1.Text = "Protokoll";

			// 
			// pbProtokollEditieren
			// 
			pbProtokollEditieren.ImageName = "notebook_edit.png";
			pbProtokollEditieren.Location = new System.Drawing.Point(450, 18);
			pbProtokollEditieren.Name = "pbProtokollEditieren";
			pbProtokollEditieren.Size = new System.Drawing.Size(24, 22);
			pbProtokollEditieren.TabIndex = 2;
			pbProtokollEditieren.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(pbProtokollEditieren_WindowActions);

			// 
			// dfsProtokolldatei
			// 
			dfsProtokolldatei.Location = new System.Drawing.Point(114, 18);
			dfsProtokolldatei.Name = "dfsProtokolldatei";
			dfsProtokolldatei.Size = new System.Drawing.Size(330, 22);
			dfsProtokolldatei.TabIndex = 1;

			// 
			// label1
			// 
			label1.Location = new System.Drawing.Point(18, 22);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(90, 14);
			label1.TabIndex = 0;
			label1.Text = "&Protokolldatei:";

			// 
			// dfnAnzahl
			// 
			dfnAnzahl.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			dfnAnzahl.Location = new System.Drawing.Point(12, 594);
			dfnAnzahl.Name = "dfnAnzahl";
			dfnAnzahl.Size = new System.Drawing.Size(360, 17);
			dfnAnzahl.TabIndex = 1;
			dfnAnzahl.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ClientSize = new System.Drawing.Size(714, 627);
			this.Name = "dlgFiFalscheSteuerBeimSkonto";
			this.Text = "Skontobuchungen mit falschen Steuerbeträgen";
			this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dlgFiFalscheSteuerBeimSkonto_WindowActions);
			this.frame1.ResumeLayout(false);
			this.frame1.PerformLayout();
			this.ClientArea.ResumeLayout(false);
			ctBuchungsListe.ResumeLayout(false);
			groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		void InitializeComponentEx()
		{
			mlAktion = dfsAktion;

			mlAktion.Name = "mlAktion";
		}
	}
}
