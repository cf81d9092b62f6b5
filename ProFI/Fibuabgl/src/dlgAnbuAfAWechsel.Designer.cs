using System;
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;

namespace Pelsaria.ProFI.Fibuabgl
{
    public partial class dlgAnbuAfAWechsel : clsGlobalDialog
    {
        /// <summary>
        /// Builds the layout; every control is added to frame1 and raised to the front in that
        /// order.
        /// </summary>
        private void InitializeComponent()
        {
            this.dfsAktion2 = new clsGlobalAnzString();
            this.label1 = new SalBackgroundText();
            this.label2 = new SalBackgroundText();
            this.label3 = new clsGlobalLabel();
            this.dfsInvNrVon = new clsGlobalAuswahl();
            this.dfsInvNrBis = new clsGlobalAuswahl();
            this.label4 = new clsGlobalLabel();
            this.dfsSerieVon = new clsGlobalEditString();
            this.dfsSerieBis = new clsGlobalEditString();
            this.label5 = new clsGlobalLabel();
            this.dfnKontoVon = new clsKoreAuswahl();
            this.pbKontoVon = new clsGlobalPBFlatAuswahl();
            this.dfnKontoBis = new clsKoreAuswahl();
            this.pbKontoBis = new clsGlobalPBFlatAuswahl();
            this.label6 = new clsGlobalLabel();
            this.dfsKStVon = new clsKoreAuswahl();
            this.pbKStVon = new clsGlobalPBFlatAuswahl();
            this.dfsKStBis = new clsKoreAuswahl();
            this.pbKStBis = new clsGlobalPBFlatAuswahl();
            this.label7 = new SalBackgroundText();
            this.label8 = new SalBackgroundText();
            this.label9 = new clsGlobalLabel();
            this.dfnInvGrpVon = new clsGlobalAuswahl();
            this.dfnInvGrpBis = new clsGlobalAuswahl();
            this.label10 = new clsGlobalLabel();
            this.dfnWerkVon = new clsGlobalAuswahl();
            this.dfnOrtVon = new clsGlobalAuswahl();
            this.dfnWerkBis = new clsGlobalAuswahl();
            this.dfnOrtBis = new clsGlobalAuswahl();
            this.label11 = new clsGlobalLabel();
            this.dfdAfABeginnVon = new clsGlobalEditDatePick();
            this.dfdAfABeginnBis = new clsGlobalEditDatePick();
            this.label12 = new clsGlobalLabel();
            this.cmbAfAMethode = new clsGlobalCombo();
            this.label13 = new clsGlobalLabel();
            this.cmbTabelle = new clsGlobalCombo();
            this.label14 = new clsGlobalLabel();
            this.dfnNutzdauer = new clsGlobalEditNumber();
            this.label15 = new clsGlobalLabel();
            this.dfnAfAProz = new clsGlobalEditNumber();
            this.dfnRowCount = new clsGlobalAnzRow();
            this.pbFüllen = new clsGlobalPBFlatFüllen();
            this.pbNeu = new clsGlobalPBFlatFelderLeeren();
            this.pbSelectionAll = new clsGlobalPBFlatSelectAll();
            this.pbClearSelection = new clsGlobalPBFlatSelectNone();
            this.pbAfAPlan = new clsGlobalPushbutton();
            this.pbF12 = new clsNormalizeWindow();
            this.tblAuswahl = (tblAuswahlTableWindow)this.CreateTableWindow(typeof(tblAuswahlTableWindow));
            this.cbSammelUpdate = new clsGlobalCheck();
            this.frame1.SuspendLayout();
            this.ClientArea.SuspendLayout();
            this.tblAuswahl.SuspendLayout();
            this.SuspendLayout();
            // 
            // frame1
            // 
            this.frame1.Controls.Add(this.cbSammelUpdate);
            this.frame1.Controls.Add(this.tblAuswahl);
            this.frame1.Controls.Add(this.pbAfAPlan);
            this.frame1.Controls.Add(this.pbClearSelection);
            this.frame1.Controls.Add(this.pbSelectionAll);
            this.frame1.Controls.Add(this.pbNeu);
            this.frame1.Controls.Add(this.pbFüllen);
            this.frame1.Controls.Add(this.dfnRowCount);
            this.frame1.Controls.Add(this.dfnAfAProz);
            this.frame1.Controls.Add(this.dfnNutzdauer);
            this.frame1.Controls.Add(this.cmbTabelle);
            this.frame1.Controls.Add(this.cmbAfAMethode);
            this.frame1.Controls.Add(this.dfdAfABeginnBis);
            this.frame1.Controls.Add(this.dfdAfABeginnVon);
            this.frame1.Controls.Add(this.dfnOrtBis);
            this.frame1.Controls.Add(this.dfnWerkBis);
            this.frame1.Controls.Add(this.dfnOrtVon);
            this.frame1.Controls.Add(this.dfnWerkVon);
            this.frame1.Controls.Add(this.dfnInvGrpBis);
            this.frame1.Controls.Add(this.dfnInvGrpVon);
            this.frame1.Controls.Add(this.pbKStBis);
            this.frame1.Controls.Add(this.dfsKStBis);
            this.frame1.Controls.Add(this.pbKStVon);
            this.frame1.Controls.Add(this.dfsKStVon);
            this.frame1.Controls.Add(this.pbKontoBis);
            this.frame1.Controls.Add(this.dfnKontoBis);
            this.frame1.Controls.Add(this.pbKontoVon);
            this.frame1.Controls.Add(this.dfnKontoVon);
            this.frame1.Controls.Add(this.dfsSerieBis);
            this.frame1.Controls.Add(this.dfsSerieVon);
            this.frame1.Controls.Add(this.dfsInvNrBis);
            this.frame1.Controls.Add(this.dfsInvNrVon);
            this.frame1.Controls.Add(this.dfsAktion2);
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
            this.frame1.Controls.Add(this.label5);
            this.frame1.Controls.Add(this.label4);
            this.frame1.Controls.Add(this.label3);
            this.frame1.Controls.Add(this.label2);
            this.frame1.Controls.Add(this.label1);
            this.frame1.Size = new System.Drawing.Size(779, 480);
            this.frame1.Controls.SetChildIndex(this.label1, 0);
            this.frame1.Controls.SetChildIndex(this.label2, 0);
            this.frame1.Controls.SetChildIndex(this.label3, 0);
            this.frame1.Controls.SetChildIndex(this.label4, 0);
            this.frame1.Controls.SetChildIndex(this.label5, 0);
            this.frame1.Controls.SetChildIndex(this.label6, 0);
            this.frame1.Controls.SetChildIndex(this.label7, 0);
            this.frame1.Controls.SetChildIndex(this.label8, 0);
            this.frame1.Controls.SetChildIndex(this.label9, 0);
            this.frame1.Controls.SetChildIndex(this.label10, 0);
            this.frame1.Controls.SetChildIndex(this.label11, 0);
            this.frame1.Controls.SetChildIndex(this.label12, 0);
            this.frame1.Controls.SetChildIndex(this.label13, 0);
            this.frame1.Controls.SetChildIndex(this.label14, 0);
            this.frame1.Controls.SetChildIndex(this.label15, 0);
            this.frame1.Controls.SetChildIndex(this.dfsAktion, 0);
            this.frame1.Controls.SetChildIndex(this.dfsAktion2, 0);
            this.frame1.Controls.SetChildIndex(this.dfsInvNrVon, 0);
            this.frame1.Controls.SetChildIndex(this.dfsInvNrBis, 0);
            this.frame1.Controls.SetChildIndex(this.dfsSerieVon, 0);
            this.frame1.Controls.SetChildIndex(this.dfsSerieBis, 0);
            this.frame1.Controls.SetChildIndex(this.dfnKontoVon, 0);
            this.frame1.Controls.SetChildIndex(this.pbKontoVon, 0);
            this.frame1.Controls.SetChildIndex(this.dfnKontoBis, 0);
            this.frame1.Controls.SetChildIndex(this.pbKontoBis, 0);
            this.frame1.Controls.SetChildIndex(this.dfsKStVon, 0);
            this.frame1.Controls.SetChildIndex(this.pbKStVon, 0);
            this.frame1.Controls.SetChildIndex(this.dfsKStBis, 0);
            this.frame1.Controls.SetChildIndex(this.pbKStBis, 0);
            this.frame1.Controls.SetChildIndex(this.dfnInvGrpVon, 0);
            this.frame1.Controls.SetChildIndex(this.dfnInvGrpBis, 0);
            this.frame1.Controls.SetChildIndex(this.dfnWerkVon, 0);
            this.frame1.Controls.SetChildIndex(this.dfnOrtVon, 0);
            this.frame1.Controls.SetChildIndex(this.dfnWerkBis, 0);
            this.frame1.Controls.SetChildIndex(this.dfnOrtBis, 0);
            this.frame1.Controls.SetChildIndex(this.dfdAfABeginnVon, 0);
            this.frame1.Controls.SetChildIndex(this.dfdAfABeginnBis, 0);
            this.frame1.Controls.SetChildIndex(this.cmbAfAMethode, 0);
            this.frame1.Controls.SetChildIndex(this.cmbTabelle, 0);
            this.frame1.Controls.SetChildIndex(this.dfnNutzdauer, 0);
            this.frame1.Controls.SetChildIndex(this.dfnAfAProz, 0);
            this.frame1.Controls.SetChildIndex(this.dfnRowCount, 0);
            this.frame1.Controls.SetChildIndex(this.pbFüllen, 0);
            this.frame1.Controls.SetChildIndex(this.pbNeu, 0);
            this.frame1.Controls.SetChildIndex(this.pbSelectionAll, 0);
            this.frame1.Controls.SetChildIndex(this.pbClearSelection, 0);
            this.frame1.Controls.SetChildIndex(this.pbAfAPlan, 0);
            this.frame1.Controls.SetChildIndex(this.tblAuswahl, 0);
            this.frame1.Controls.SetChildIndex(this.cbSammelUpdate, 0);
            // 
            // dfsAktion
            // 
            this.dfsAktion.Size = new System.Drawing.Size(757, 33);
            // 
            // pbOk
            // 
            this.pbOk.Location = new System.Drawing.Point(601, 495);
            this.pbOk.TabIndex = 49;
            this.pbOk.WindowActions += new WindowActionsEventHandler(this.pbOk_WindowActions);
            // 
            // pbEsc
            // 
            this.pbEsc.Location = new System.Drawing.Point(687, 495);
            this.pbEsc.TabIndex = 50;
            this.pbEsc.Text = "Schli&eßen";
            // 
            // ClientArea
            // 
            this.ClientArea.Controls.Add(this.pbF12);
            this.ClientArea.Size = new System.Drawing.Size(779, 532);
            this.ClientArea.Controls.SetChildIndex(this.pbOk, 0);
            this.ClientArea.Controls.SetChildIndex(this.pbEsc, 0);
            this.ClientArea.Controls.SetChildIndex(this.frame1, 0);
            this.ClientArea.Controls.SetChildIndex(this.pbF12, 0);
            // 
            // dfsAktion2
            // 
            this.dfsAktion2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.dfsAktion2.ForeColor = System.Drawing.Color.Red;
            this.dfsAktion2.Location = new System.Drawing.Point(15, 40);
            this.dfsAktion2.Name = "dfsAktion2";
            this.dfsAktion2.Size = new System.Drawing.Size(737, 17);
            this.dfsAktion2.TabIndex = 1;
            this.dfsAktion2.WindowActions += new WindowActionsEventHandler(this.dfsAktion2_WindowActions);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 8F);
            this.label1.Location = new System.Drawing.Point(83, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "= oder von";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 8F);
            this.label2.Location = new System.Drawing.Point(200, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 14);
            this.label2.TabIndex = 3;
            this.label2.Text = "bis";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(15, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 14);
            this.label3.TabIndex = 4;
            this.label3.Text = "&Inventarnr.:";
            // 
            // dfsInvNrVon
            // 
            this.dfsInvNrVon.Location = new System.Drawing.Point(83, 80);
            this.dfsInvNrVon.MaxLength = 15;
            this.dfsInvNrVon.Name = "dfsInvNrVon";
            this.dfsInvNrVon.Size = new System.Drawing.Size(84, 22);
            this.dfsInvNrVon.TabIndex = 5;
            this.dfsInvNrVon.WindowActions += new WindowActionsEventHandler(this.dfsInvNrVon_WindowActions);
            // 
            // dfsInvNrBis
            // 
            this.dfsInvNrBis.Location = new System.Drawing.Point(200, 80);
            this.dfsInvNrBis.MaxLength = 15;
            this.dfsInvNrBis.Name = "dfsInvNrBis";
            this.dfsInvNrBis.Size = new System.Drawing.Size(84, 22);
            this.dfsInvNrBis.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(15, 109);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 14);
            this.label4.TabIndex = 7;
            this.label4.Text = "Serien&nr.:";
            // 
            // dfsSerieVon
            // 
            this.dfsSerieVon.Location = new System.Drawing.Point(83, 105);
            this.dfsSerieVon.MaxLength = 40;
            this.dfsSerieVon.Name = "dfsSerieVon";
            this.dfsSerieVon.Size = new System.Drawing.Size(84, 22);
            this.dfsSerieVon.TabIndex = 8;
            this.dfsSerieVon.WindowActions += new WindowActionsEventHandler(this.dfsSerieVon_WindowActions);
            // 
            // dfsSerieBis
            // 
            this.dfsSerieBis.Location = new System.Drawing.Point(200, 105);
            this.dfsSerieBis.MaxLength = 40;
            this.dfsSerieBis.Name = "dfsSerieBis";
            this.dfsSerieBis.Size = new System.Drawing.Size(84, 22);
            this.dfsSerieBis.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(15, 134);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 14);
            this.label5.TabIndex = 10;
            this.label5.Text = "Sach&konto:";
            // 
            // dfnKontoVon
            // 
            this.dfnKontoVon.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.dfnKontoVon.Format = "#0000";
            this.dfnKontoVon.Location = new System.Drawing.Point(83, 130);
            this.dfnKontoVon.MaxLength = 9;
            this.dfnKontoVon.Name = "dfnKontoVon";
            this.dfnKontoVon.Size = new System.Drawing.Size(84, 22);
            this.dfnKontoVon.TabIndex = 11;
            this.dfnKontoVon.WindowActions += new WindowActionsEventHandler(this.dfnKontoVon_WindowActions);
            // 
            // pbKontoVon
            // 
            this.pbKontoVon.Location = new System.Drawing.Point(167, 130);
            this.pbKontoVon.Name = "pbKontoVon";
            this.pbKontoVon.TabIndex = 12;
            this.pbKontoVon.WindowActions += new WindowActionsEventHandler(this.pbKontoVon_WindowActions);
            // 
            // dfnKontoBis
            // 
            this.dfnKontoBis.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.dfnKontoBis.Format = "#0000";
            this.dfnKontoBis.Location = new System.Drawing.Point(200, 130);
            this.dfnKontoBis.MaxLength = 9;
            this.dfnKontoBis.Name = "dfnKontoBis";
            this.dfnKontoBis.Size = new System.Drawing.Size(84, 22);
            this.dfnKontoBis.TabIndex = 13;
            this.dfnKontoBis.WindowActions += new WindowActionsEventHandler(this.dfnKontoBis_WindowActions);
            // 
            // pbKontoBis
            // 
            this.pbKontoBis.Location = new System.Drawing.Point(284, 130);
            this.pbKontoBis.Name = "pbKontoBis";
            this.pbKontoBis.TabIndex = 14;
            this.pbKontoBis.WindowActions += new WindowActionsEventHandler(this.pbKontoBis_WindowActions);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(15, 159);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(70, 14);
            this.label6.TabIndex = 15;
            this.label6.Text = "Kosten&stelle:";
            // 
            // dfsKStVon
            // 
            this.dfsKStVon.Location = new System.Drawing.Point(83, 155);
            this.dfsKStVon.MaxLength = 15;
            this.dfsKStVon.Name = "dfsKStVon";
            this.dfsKStVon.Size = new System.Drawing.Size(84, 22);
            this.dfsKStVon.TabIndex = 16;
            this.dfsKStVon.WindowActions += new WindowActionsEventHandler(this.dfsKStVon_WindowActions);
            // 
            // pbKStVon
            // 
            this.pbKStVon.Location = new System.Drawing.Point(167, 155);
            this.pbKStVon.Name = "pbKStVon";
            this.pbKStVon.TabIndex = 17;
            this.pbKStVon.WindowActions += new WindowActionsEventHandler(this.pbKStVon_WindowActions);
            // 
            // dfsKStBis
            // 
            this.dfsKStBis.Location = new System.Drawing.Point(200, 155);
            this.dfsKStBis.MaxLength = 15;
            this.dfsKStBis.Name = "dfsKStBis";
            this.dfsKStBis.Size = new System.Drawing.Size(84, 22);
            this.dfsKStBis.TabIndex = 18;
            this.dfsKStBis.WindowActions += new WindowActionsEventHandler(this.dfsKStBis_WindowActions);
            // 
            // pbKStBis
            // 
            this.pbKStBis.Location = new System.Drawing.Point(284, 155);
            this.pbKStBis.Name = "pbKStBis";
            this.pbKStBis.TabIndex = 19;
            this.pbKStBis.WindowActions += new WindowActionsEventHandler(this.pbKStBis_WindowActions);
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Arial", 8F);
            this.label7.Location = new System.Drawing.Point(398, 65);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 14);
            this.label7.TabIndex = 20;
            this.label7.Text = "= oder von";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Arial", 8F);
            this.label8.Location = new System.Drawing.Point(504, 65);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 14);
            this.label8.TabIndex = 21;
            this.label8.Text = "bis";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(325, 84);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(72, 14);
            this.label9.TabIndex = 22;
            this.label9.Text = "Inventar&Grp:";
            // 
            // dfnInvGrpVon
            // 
            this.dfnInvGrpVon.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.dfnInvGrpVon.EditMask = "9999";
            this.dfnInvGrpVon.Format = "#0";
            this.dfnInvGrpVon.Location = new System.Drawing.Point(398, 80);
            this.dfnInvGrpVon.MaxLength = 4;
            this.dfnInvGrpVon.Name = "dfnInvGrpVon";
            this.dfnInvGrpVon.Size = new System.Drawing.Size(84, 22);
            this.dfnInvGrpVon.TabIndex = 23;
            this.dfnInvGrpVon.WindowActions += new WindowActionsEventHandler(this.dfnInvGrpVon_WindowActions);
            // 
            // dfnInvGrpBis
            // 
            this.dfnInvGrpBis.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.dfnInvGrpBis.EditMask = "9999";
            this.dfnInvGrpBis.Format = "#0";
            this.dfnInvGrpBis.Location = new System.Drawing.Point(505, 80);
            this.dfnInvGrpBis.MaxLength = 4;
            this.dfnInvGrpBis.Name = "dfnInvGrpBis";
            this.dfnInvGrpBis.Size = new System.Drawing.Size(84, 22);
            this.dfnInvGrpBis.TabIndex = 24;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(325, 109);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(72, 14);
            this.label10.TabIndex = 25;
            this.label10.Text = "Stan&dort:";
            // 
            // dfnWerkVon
            // 
            this.dfnWerkVon.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.dfnWerkVon.EditMask = "9999";
            this.dfnWerkVon.Format = "#0";
            this.dfnWerkVon.Location = new System.Drawing.Point(398, 105);
            this.dfnWerkVon.MaxLength = 4;
            this.dfnWerkVon.Name = "dfnWerkVon";
            this.dfnWerkVon.Size = new System.Drawing.Size(42, 22);
            this.dfnWerkVon.TabIndex = 26;
            this.dfnWerkVon.WindowActions += new WindowActionsEventHandler(this.dfnWerkVon_WindowActions);
            // 
            // dfnOrtVon
            // 
            this.dfnOrtVon.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.dfnOrtVon.EditMask = "9999";
            this.dfnOrtVon.Format = "#0";
            this.dfnOrtVon.Location = new System.Drawing.Point(440, 105);
            this.dfnOrtVon.MaxLength = 4;
            this.dfnOrtVon.Name = "dfnOrtVon";
            this.dfnOrtVon.Size = new System.Drawing.Size(42, 22);
            this.dfnOrtVon.TabIndex = 27;
            this.dfnOrtVon.WindowActions += new WindowActionsEventHandler(this.dfnOrtVon_WindowActions);
            // 
            // dfnWerkBis
            // 
            this.dfnWerkBis.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.dfnWerkBis.EditMask = "9999";
            this.dfnWerkBis.Format = "#0";
            this.dfnWerkBis.Location = new System.Drawing.Point(505, 105);
            this.dfnWerkBis.MaxLength = 4;
            this.dfnWerkBis.Name = "dfnWerkBis";
            this.dfnWerkBis.Size = new System.Drawing.Size(42, 22);
            this.dfnWerkBis.TabIndex = 28;
            this.dfnWerkBis.WindowActions += new WindowActionsEventHandler(this.dfnWerkBis_WindowActions);
            // 
            // dfnOrtBis
            // 
            this.dfnOrtBis.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.dfnOrtBis.EditMask = "9999";
            this.dfnOrtBis.Format = "#0";
            this.dfnOrtBis.Location = new System.Drawing.Point(547, 105);
            this.dfnOrtBis.MaxLength = 4;
            this.dfnOrtBis.Name = "dfnOrtBis";
            this.dfnOrtBis.Size = new System.Drawing.Size(42, 22);
            this.dfnOrtBis.TabIndex = 29;
            this.dfnOrtBis.WindowActions += new WindowActionsEventHandler(this.dfnOrtBis_WindowActions);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(325, 134);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 14);
            this.label11.TabIndex = 30;
            this.label11.Text = "&AfA-Beginn:";
            // 
            // dfdAfABeginnVon
            // 
            this.dfdAfABeginnVon.Location = new System.Drawing.Point(398, 130);
            this.dfdAfABeginnVon.Name = "dfdAfABeginnVon";
            this.dfdAfABeginnVon.Size = new System.Drawing.Size(102, 22);
            this.dfdAfABeginnVon.TabIndex = 31;
            this.dfdAfABeginnVon.WindowActions += new WindowActionsEventHandler(this.dfdAfABeginnVon_WindowActions);
            // 
            // dfdAfABeginnBis
            // 
            this.dfdAfABeginnBis.Location = new System.Drawing.Point(505, 130);
            this.dfdAfABeginnBis.Name = "dfdAfABeginnBis";
            this.dfdAfABeginnBis.Size = new System.Drawing.Size(102, 22);
            this.dfdAfABeginnBis.TabIndex = 32;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(325, 159);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(75, 14);
            this.label12.TabIndex = 33;
            this.label12.Text = "AfA-&Methode:";
            // 
            // cmbAfAMethode
            // 
            this.cmbAfAMethode.DropDownHeight = 318;
            this.cmbAfAMethode.Location = new System.Drawing.Point(399, 156);
            this.cmbAfAMethode.Name = "cmbAfAMethode";
            this.cmbAfAMethode.Size = new System.Drawing.Size(207, 22);
            this.cmbAfAMethode.TabIndex = 34;
            this.cmbAfAMethode.WindowActions += new WindowActionsEventHandler(this.cmbAfAMethode_WindowActions);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(631, 68);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(50, 14);
            this.label13.TabIndex = 35;
            this.label13.Text = "&Tabelle:";
            // 
            // cmbTabelle
            // 
            this.cmbTabelle.DropDownHeight = 486;
            this.cmbTabelle.Location = new System.Drawing.Point(630, 84);
            this.cmbTabelle.Name = "cmbTabelle";
            this.cmbTabelle.Size = new System.Drawing.Size(134, 22);
            this.cmbTabelle.TabIndex = 36;
            this.cmbTabelle.WindowActions += new WindowActionsEventHandler(this.cmbTabelle_WindowActions);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(631, 137);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(63, 14);
            this.label14.TabIndex = 37;
            this.label14.Text = "N&utzDauer:";
            // 
            // dfnNutzdauer
            // 
            this.dfnNutzdauer.Format = "#0 \'Monat(e)\'";
            this.dfnNutzdauer.Location = new System.Drawing.Point(692, 133);
            this.dfnNutzdauer.Name = "dfnNutzdauer";
            this.dfnNutzdauer.Size = new System.Drawing.Size(72, 22);
            this.dfnNutzdauer.TabIndex = 38;
            this.dfnNutzdauer.WindowActions += new WindowActionsEventHandler(this.dfnNutzdauer_WindowActions);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(631, 162);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(56, 14);
            this.label15.TabIndex = 39;
            this.label15.Text = "AfA-&Proz.:";
            // 
            // dfnAfAProz
            // 
            this.dfnAfAProz.Format = "P";
            this.dfnAfAProz.Location = new System.Drawing.Point(692, 158);
            this.dfnAfAProz.MaxLength = 5;
            this.dfnAfAProz.Name = "dfnAfAProz";
            this.dfnAfAProz.Size = new System.Drawing.Size(72, 22);
            this.dfnAfAProz.TabIndex = 40;
            this.dfnAfAProz.WindowActions += new WindowActionsEventHandler(this.dfnAfAProz_WindowActions);
            // 
            // dfnRowCount
            // 
            this.dfnRowCount.Location = new System.Drawing.Point(684, 67);
            this.dfnRowCount.Name = "dfnRowCount";
            this.dfnRowCount.Size = new System.Drawing.Size(80, 14);
            this.dfnRowCount.TabIndex = 41;
            // 
            // pbFüllen
            // 
            this.pbFüllen.AcceleratorKey = System.Windows.Forms.Keys.F5;
            this.pbFüllen.Location = new System.Drawing.Point(620, 198);
            this.pbFüllen.Name = "pbFüllen";
            this.pbFüllen.TabIndex = 42;
            this.pbFüllen.WindowActions += new WindowActionsEventHandler(this.pbFüllen_WindowActions);
            // 
            // pbNeu
            // 
            this.pbNeu.Location = new System.Drawing.Point(656, 198);
            this.pbNeu.Name = "pbNeu";
            this.pbNeu.TabIndex = 43;
            this.pbNeu.WindowActions += new WindowActionsEventHandler(this.pbNeu_WindowActions);
            // 
            // pbSelectionAll
            // 
            this.pbSelectionAll.ImageName = "table_selection_all.png";
            this.pbSelectionAll.Location = new System.Drawing.Point(692, 198);
            this.pbSelectionAll.Name = "pbSelectionAll";
            this.pbSelectionAll.TabIndex = 44;
            this.pbSelectionAll.WindowActions += new WindowActionsEventHandler(this.pbSelectionAll_WindowActions);
            // 
            // pbClearSelection
            // 
            this.pbClearSelection.ImageName = "table.png";
            this.pbClearSelection.Location = new System.Drawing.Point(728, 198);
            this.pbClearSelection.Name = "pbClearSelection";
            this.pbClearSelection.TabIndex = 45;
            this.pbClearSelection.WindowActions += new WindowActionsEventHandler(this.pbClearSelection_WindowActions);
            // 
            // pbAfAPlan
            // 
            this.pbAfAPlan.Name = "pbAfAPlan";
            this.pbAfAPlan.TabIndex = 46;
            this.pbAfAPlan.Text = "AfA-Plan darstellen";
            this.pbAfAPlan.Visible = false;
            this.pbAfAPlan.WindowActions += new WindowActionsEventHandler(this.pbAfAPlan_WindowActions);
            // 
            // pbF12
            // 
            this.pbF12.Name = "pbF12";
            this.pbF12.TabIndex = 1;
            this.pbF12.WindowActions += new WindowActionsEventHandler(this.pbF12_WindowActions);
            // 
            // tblAuswahl
            // 
            this.tblAuswahl.cdAfABeginn.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Date;
            this.tblAuswahl.cdAfABeginn.Enabled = false;
            this.tblAuswahl.cdAfABeginn.Format = "d";
            this.tblAuswahl.cdAfABeginn.Name = "cdAfABeginn";
            this.tblAuswahl.cdAfABeginn.Position = 5;
            this.tblAuswahl.cdAfABeginn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tblAuswahl.cdAfABeginn.Title = "AfA-Beginn";
            this.tblAuswahl.cdAfABeginn.Width = 64;
            this.tblAuswahl.cdSonderBeginn.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Date;
            this.tblAuswahl.cdSonderBeginn.Enabled = false;
            this.tblAuswahl.cdSonderBeginn.Name = "cdSonderBeginn";
            this.tblAuswahl.cdSonderBeginn.Position = 25;
            this.tblAuswahl.cdSonderBeginn.Title = "(Untitled)";
            this.tblAuswahl.cdSonderBeginn.Visible = false;
            this.tblAuswahl.cdSonderBeginn.Width = 30;
            this.tblAuswahl.cnAfABasis.Enabled = false;
            this.tblAuswahl.cnAfABasis.Name = "cnAfABasis";
            this.tblAuswahl.cnAfABasis.Position = 20;
            this.tblAuswahl.cnAfABasis.Title = "AK/HK";
            this.tblAuswahl.cnAfABasis.Visible = false;
            this.tblAuswahl.cnAfABasis.Width = 107;
            this.tblAuswahl.cnAfABegonnen.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.tblAuswahl.cnAfABegonnen.Enabled = false;
            this.tblAuswahl.cnAfABegonnen.Name = "cnAfABegonnen";
            this.tblAuswahl.cnAfABegonnen.Position = 15;
            this.tblAuswahl.cnAfABegonnen.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tblAuswahl.cnAfABegonnen.Title = "AfA-Methode";
            this.tblAuswahl.cnAfABegonnen.Visible = false;
            this.tblAuswahl.cnAfABegonnen.Width = 30;
            this.tblAuswahl.cnAfAMethode.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.tblAuswahl.cnAfAMethode.Enabled = false;
            this.tblAuswahl.cnAfAMethode.Name = "cnAfAMethode";
            this.tblAuswahl.cnAfAMethode.Position = 14;
            this.tblAuswahl.cnAfAMethode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tblAuswahl.cnAfAMethode.Title = "AfA-Methode";
            this.tblAuswahl.cnAfAMethode.Visible = false;
            this.tblAuswahl.cnAfAMethode.Width = 30;
            this.tblAuswahl.cnAfAProz.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.tblAuswahl.cnAfAProz.Enabled = false;
            this.tblAuswahl.cnAfAProz.Format = "P";
            this.tblAuswahl.cnAfAProz.Name = "cnAfAProz";
            this.tblAuswahl.cnAfAProz.Position = 8;
            this.tblAuswahl.cnAfAProz.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tblAuswahl.cnAfAProz.Title = "AfA-%";
            this.tblAuswahl.cnAfAProz.Width = 62;
            this.tblAuswahl.cnAfARest.Enabled = false;
            this.tblAuswahl.cnAfARest.Name = "cnAfARest";
            this.tblAuswahl.cnAfARest.Position = 21;
            this.tblAuswahl.cnAfARest.Title = "AK/HK";
            this.tblAuswahl.cnAfARest.Visible = false;
            this.tblAuswahl.cnAfARest.Width = 107;
            this.tblAuswahl.cnAHK.Enabled = false;
            this.tblAuswahl.cnAHK.Name = "cnAHK";
            this.tblAuswahl.cnAHK.Position = 16;
            this.tblAuswahl.cnAHK.Title = "AK/HK";
            this.tblAuswahl.cnAHK.Visible = false;
            this.tblAuswahl.cnAHK.Width = 107;
            this.tblAuswahl.cnBuchkreis.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.tblAuswahl.cnBuchkreis.Enabled = false;
            this.tblAuswahl.cnBuchkreis.Name = "cnBuchkreis";
            this.tblAuswahl.cnBuchkreis.Position = 31;
            this.tblAuswahl.cnBuchkreis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tblAuswahl.cnBuchkreis.Title = "BuchKreis";
            this.tblAuswahl.cnBuchkreis.Width = 39;
            this.tblAuswahl.cnBuchwert.Enabled = false;
            this.tblAuswahl.cnBuchwert.Name = "cnBuchwert";
            this.tblAuswahl.cnBuchwert.Position = 17;
            this.tblAuswahl.cnBuchwert.Title = "Restbuchwert";
            this.tblAuswahl.cnBuchwert.Visible = false;
            this.tblAuswahl.cnBuchwert.Width = 78;
            this.tblAuswahl.cnInventarRefID.Enabled = false;
            this.tblAuswahl.cnInventarRefID.Name = "cnInventarRefID";
            this.tblAuswahl.cnInventarRefID.Position = 32;
            this.tblAuswahl.cnInventarRefID.Title = "cnInventarRefID";
            this.tblAuswahl.cnInventarRefID.Visible = false;
            this.tblAuswahl.cnInvGrp.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.tblAuswahl.cnInvGrp.Enabled = false;
            this.tblAuswahl.cnInvGrp.Format = "#0";
            this.tblAuswahl.cnInvGrp.MaxLength = 4;
            this.tblAuswahl.cnInvGrp.Name = "cnInvGrp";
            this.tblAuswahl.cnInvGrp.Position = 11;
            this.tblAuswahl.cnInvGrp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tblAuswahl.cnInvGrp.Title = "InvGrp.";
            this.tblAuswahl.cnInvGrp.Width = 49;
            this.tblAuswahl.cnKonto.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.tblAuswahl.cnKonto.Enabled = false;
            this.tblAuswahl.cnKonto.Format = "#0000";
            this.tblAuswahl.cnKonto.Name = "cnKonto";
            this.tblAuswahl.cnKonto.Position = 9;
            this.tblAuswahl.cnKonto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tblAuswahl.cnKonto.Title = "Konto";
            this.tblAuswahl.cnKonto.Width = 49;
            this.tblAuswahl.cnNDBisher.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.tblAuswahl.cnNDBisher.Enabled = false;
            this.tblAuswahl.cnNDBisher.Name = "cnNDBisher";
            this.tblAuswahl.cnNDBisher.Position = 22;
            this.tblAuswahl.cnNDBisher.Title = "(Untitled)";
            this.tblAuswahl.cnNDBisher.Visible = false;
            this.tblAuswahl.cnNDBisher.Width = 30;
            this.tblAuswahl.cnNutzdauer.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.tblAuswahl.cnNutzdauer.Enabled = false;
            this.tblAuswahl.cnNutzdauer.Format = "#0";
            this.tblAuswahl.cnNutzdauer.Name = "cnNutzdauer";
            this.tblAuswahl.cnNutzdauer.Position = 7;
            this.tblAuswahl.cnNutzdauer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tblAuswahl.cnNutzdauer.Title = "NutzDauer";
            this.tblAuswahl.cnNutzdauer.Width = 69;
            this.tblAuswahl.cnOrt.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.tblAuswahl.cnOrt.Enabled = false;
            this.tblAuswahl.cnOrt.Format = "#0";
            this.tblAuswahl.cnOrt.MaxLength = 4;
            this.tblAuswahl.cnOrt.Name = "cnOrt";
            this.tblAuswahl.cnOrt.Position = 13;
            this.tblAuswahl.cnOrt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tblAuswahl.cnOrt.Title = "Nr.";
            this.tblAuswahl.cnOrt.Width = 25;
            this.tblAuswahl.cnProzBisher.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.tblAuswahl.cnProzBisher.Enabled = false;
            this.tblAuswahl.cnProzBisher.Name = "cnProzBisher";
            this.tblAuswahl.cnProzBisher.Position = 23;
            this.tblAuswahl.cnProzBisher.Title = "(Untitled)";
            this.tblAuswahl.cnProzBisher.Visible = false;
            this.tblAuswahl.cnProzBisher.Width = 30;
            this.tblAuswahl.cnSchrottwert.Enabled = false;
            this.tblAuswahl.cnSchrottwert.Name = "cnSchrottwert";
            this.tblAuswahl.cnSchrottwert.Position = 18;
            this.tblAuswahl.cnSchrottwert.Title = "AK/HK";
            this.tblAuswahl.cnSchrottwert.Visible = false;
            this.tblAuswahl.cnSchrottwert.Width = 107;
            this.tblAuswahl.cnSonderBetrag.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.tblAuswahl.cnSonderBetrag.Enabled = false;
            this.tblAuswahl.cnSonderBetrag.Name = "cnSonderBetrag";
            this.tblAuswahl.cnSonderBetrag.Position = 28;
            this.tblAuswahl.cnSonderBetrag.Title = "(Untitled)";
            this.tblAuswahl.cnSonderBetrag.Visible = false;
            this.tblAuswahl.cnSonderBetrag.Width = 30;
            this.tblAuswahl.cnSonderDauer.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.tblAuswahl.cnSonderDauer.Enabled = false;
            this.tblAuswahl.cnSonderDauer.Name = "cnSonderDauer";
            this.tblAuswahl.cnSonderDauer.Position = 26;
            this.tblAuswahl.cnSonderDauer.Title = "(Untitled)";
            this.tblAuswahl.cnSonderDauer.Visible = false;
            this.tblAuswahl.cnSonderDauer.Width = 30;
            this.tblAuswahl.cnSonderKum.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.tblAuswahl.cnSonderKum.Enabled = false;
            this.tblAuswahl.cnSonderKum.Name = "cnSonderKum";
            this.tblAuswahl.cnSonderKum.Position = 29;
            this.tblAuswahl.cnSonderKum.Title = "(Untitled)";
            this.tblAuswahl.cnSonderKum.Visible = false;
            this.tblAuswahl.cnSonderKum.Width = 30;
            this.tblAuswahl.cnSonderProz.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.tblAuswahl.cnSonderProz.Enabled = false;
            this.tblAuswahl.cnSonderProz.Name = "cnSonderProz";
            this.tblAuswahl.cnSonderProz.Position = 27;
            this.tblAuswahl.cnSonderProz.Title = "(Untitled)";
            this.tblAuswahl.cnSonderProz.Visible = false;
            this.tblAuswahl.cnSonderProz.Width = 30;
            this.tblAuswahl.cnSonderRefID.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.tblAuswahl.cnSonderRefID.Enabled = false;
            this.tblAuswahl.cnSonderRefID.Name = "cnSonderRefID";
            this.tblAuswahl.cnSonderRefID.Position = 24;
            this.tblAuswahl.cnSonderRefID.Title = "(Untitled)";
            this.tblAuswahl.cnSonderRefID.Visible = false;
            this.tblAuswahl.cnSonderRefID.Width = 30;
            this.tblAuswahl.cnUnterNr.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.tblAuswahl.cnUnterNr.Enabled = false;
            this.tblAuswahl.cnUnterNr.Format = "#0";
            this.tblAuswahl.cnUnterNr.MaxLength = 4;
            this.tblAuswahl.cnUnterNr.Name = "cnUnterNr";
            this.tblAuswahl.cnUnterNr.Position = 3;
            this.tblAuswahl.cnUnterNr.Title = "Unternr.";
            this.tblAuswahl.cnUnterNr.Width = 29;
            this.tblAuswahl.cnWBWert.Enabled = false;
            this.tblAuswahl.cnWBWert.Name = "cnWBWert";
            this.tblAuswahl.cnWBWert.Position = 19;
            this.tblAuswahl.cnWBWert.Title = "AK/HK";
            this.tblAuswahl.cnWBWert.Visible = false;
            this.tblAuswahl.cnWBWert.Width = 107;
            this.tblAuswahl.cnWerk.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Integer;
            this.tblAuswahl.cnWerk.Enabled = false;
            this.tblAuswahl.cnWerk.Format = "#0";
            this.tblAuswahl.cnWerk.MaxLength = 4;
            this.tblAuswahl.cnWerk.Name = "cnWerk";
            this.tblAuswahl.cnWerk.Position = 12;
            this.tblAuswahl.cnWerk.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tblAuswahl.cnWerk.Title = "Standort-";
            this.tblAuswahl.cnWerk.Width = 49;
            this.tblAuswahl.csAfAMethode.CellType = Pelsaria.PPJ.Runtime.Windows.CellType.Enum;
            this.tblAuswahl.csAfAMethode.ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tblAuswahl.csAfAMethode.ComboBox.Sorted = false;
            this.tblAuswahl.csAfAMethode.Enabled = false;
            this.tblAuswahl.csAfAMethode.Name = "csAfAMethode";
            this.tblAuswahl.csAfAMethode.Position = 6;
            this.tblAuswahl.csAfAMethode.Title = "AfA-Methode";
            this.tblAuswahl.csAfAMethode.Width = 176;
            this.tblAuswahl.csInvNr.Enabled = false;
            this.tblAuswahl.csInvNr.MaxLength = 15;
            this.tblAuswahl.csInvNr.Name = "csInvNr";
            this.tblAuswahl.csInvNr.Position = 2;
            this.tblAuswahl.csInvNr.Title = "Inventarnr.";
            this.tblAuswahl.csInvNr.Width = 84;
            this.tblAuswahl.csKSt.Enabled = false;
            this.tblAuswahl.csKSt.MaxLength = 15;
            this.tblAuswahl.csKSt.Name = "csKSt";
            this.tblAuswahl.csKSt.Position = 10;
            this.tblAuswahl.csKSt.Title = "Kostenstelle";
            this.tblAuswahl.csKSt.Width = 56;
            this.tblAuswahl.csName.Enabled = false;
            this.tblAuswahl.csName.MaxLength = 40;
            this.tblAuswahl.csName.Name = "csName";
            this.tblAuswahl.csName.Position = 4;
            this.tblAuswahl.csName.Title = "Bezeichnung";
            this.tblAuswahl.csName.Width = 210;
            this.tblAuswahl.csRowID.Enabled = false;
            this.tblAuswahl.csRowID.Name = "csRowID";
            this.tblAuswahl.csRowID.Position = 1;
            this.tblAuswahl.csRowID.Title = "ROWID";
            this.tblAuswahl.csRowID.Visible = false;
            this.tblAuswahl.csRowID.Width = 13;
            this.tblAuswahl.csSerie.Enabled = false;
            this.tblAuswahl.csSerie.MaxLength = 40;
            this.tblAuswahl.csSerie.Name = "csSerie";
            this.tblAuswahl.csSerie.Position = 30;
            this.tblAuswahl.csSerie.Title = "Seriennr.";
            this.tblAuswahl.csSerie.Width = 133;
            this.tblAuswahl.Location = new System.Drawing.Point(15, 237);
            this.tblAuswahl.Name = "tblAuswahl";
            this.tblAuswahl.Size = new System.Drawing.Size(749, 226);
            this.tblAuswahl.TabIndex = 47;
            this.tblAuswahl.WindowActions += new WindowActionsEventHandler(this.tblAuswahl_WindowActions);
            // 
            // cbSammelUpdate
            // 
            this.cbSammelUpdate.BackColor = System.Drawing.Color.Transparent;
            this.cbSammelUpdate.Location = new System.Drawing.Point(398, 205);
            this.cbSammelUpdate.Name = "cbSammelUpdate";
            this.cbSammelUpdate.Size = new System.Drawing.Size(160, 21);
            this.cbSammelUpdate.TabIndex = 48;
            this.cbSammelUpdate.Text = "Sammel&änderungsmodus";
            this.cbSammelUpdate.WindowActions += new WindowActionsEventHandler(this.cbSammelUpdate_WindowActions);
            // 
            // dlgAnbuAfAWechsel
            // 
            this.ClientSize = new System.Drawing.Size(779, 532);
            this.Name = "dlgAnbuAfAWechsel";
            this.Text = "AfA-Methode ändern";
            this.WindowActions += new WindowActionsEventHandler(this.dlgAnbuAfAWechsel_WindowActions);
            this.frame1.ResumeLayout(false);
            this.frame1.PerformLayout();
            this.ClientArea.ResumeLayout(false);
            this.tblAuswahl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
