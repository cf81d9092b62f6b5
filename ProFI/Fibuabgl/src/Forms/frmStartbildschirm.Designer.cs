using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI;
using Pelsaria.ProFI.Fibuabgl;
using Pelsaria.ProFI.Fibuabgl.Forms;
using System.Resources;

namespace Pelsaria.ProFI.Fibuabgl.Forms
{
	public partial class frmStartbildschirm : Pelsaria.ProFI.Basis.clsFrmSpr
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelInfo;
		public Pelsaria.ProFI.Basis.clsGlobalAnzString dfsDatenbankversion;
		public Pelsaria.ProFI.Basis.clsGlobalAnzString dfsDatenbankname;
		private Pelsaria.ProFI.Basis.clsGlobalLabel lProgramm;
		public Pelsaria.ProFI.Basis.clsGlobalAnzString dfsBuildVersion;
		public Pelsaria.ProFI.Basis.clsGlobalAnzDate dfdLetzterAbschluss;
		public Pelsaria.ProFI.Basis.clsGlobalAnzDate dfdGeschäftsjahresbeginn;
		public Pelsaria.ProFI.Basis.clsGlobalAnzDate dfdBuchhaltungsbeginn;
		public Pelsaria.ProFI.Basis.clsGlobalAnzString dfsMandant;
		protected Pelsaria.ProFI.Basis.clsGlobalLabel label5;
		protected Pelsaria.ProFI.Basis.clsGlobalLabel label1;
		protected Pelsaria.ProFI.Basis.clsGlobalLabel label4;
		protected Pelsaria.ProFI.Basis.clsGlobalLabel label2;
		protected Pelsaria.ProFI.Basis.clsGlobalLabel label3;
		private System.Windows.Forms.Panel panel1;
		public Pelsaria.ProFI.Basis.clsGlobalAnzString dfsCopyright;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if ((disposing && this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStartbildschirm));
			this.panelInfo = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.dfsDatenbankversion = new Pelsaria.ProFI.Basis.clsGlobalAnzString();
			this.dfsDatenbankname = new Pelsaria.ProFI.Basis.clsGlobalAnzString();
			this.lProgramm = new Pelsaria.ProFI.Basis.clsGlobalLabel();
			this.dfsBuildVersion = new Pelsaria.ProFI.Basis.clsGlobalAnzString();
			this.dfdLetzterAbschluss = new Pelsaria.ProFI.Basis.clsGlobalAnzDate();
			this.dfdGeschäftsjahresbeginn = new Pelsaria.ProFI.Basis.clsGlobalAnzDate();
			this.dfdBuchhaltungsbeginn = new Pelsaria.ProFI.Basis.clsGlobalAnzDate();
			this.label5 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
			this.label4 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
			this.label2 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
			this.label3 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.dfsMandant = new Pelsaria.ProFI.Basis.clsGlobalAnzString();
			this.label1 = new Pelsaria.ProFI.Basis.clsGlobalLabel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.dfsCopyright = new Pelsaria.ProFI.Basis.clsGlobalAnzString();
			this.ClientArea.SuspendLayout();
			this.panelInfo.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ToolBar
			// 
			this.ToolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolBar.BackgroundImage")));
			this.ToolBar.Create = false;
			this.ToolBar.Visible = false;
			// 
			// ClientArea
			// 
			this.ClientArea.Controls.Add(this.panel1);
			this.ClientArea.Controls.Add(this.panelInfo);
			this.ClientArea.Location = new System.Drawing.Point(0, 0);
			this.ClientArea.Size = new System.Drawing.Size(734, 480);
			// 
			// panelInfo
			// 
			this.panelInfo.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.panelInfo.BackColor = System.Drawing.SystemColors.Control;
			this.panelInfo.Controls.Add(this.panel2);
			this.panelInfo.Controls.Add(this.panel3);
			this.panelInfo.Location = new System.Drawing.Point(22, 22);
			this.panelInfo.Name = "panelInfo";
			this.panelInfo.Size = new System.Drawing.Size(709, 352);
			this.panelInfo.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.dfsDatenbankversion);
			this.panel2.Controls.Add(this.dfsDatenbankname);
			this.panel2.Controls.Add(this.lProgramm);
			this.panel2.Controls.Add(this.dfsBuildVersion);
			this.panel2.Controls.Add(this.dfdLetzterAbschluss);
			this.panel2.Controls.Add(this.dfdGeschäftsjahresbeginn);
			this.panel2.Controls.Add(this.dfdBuchhaltungsbeginn);
			this.panel2.Controls.Add(this.label5);
			this.panel2.Controls.Add(this.label4);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 50);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(709, 191);
			this.panel2.TabIndex = 28;
			// 
			// dfsDatenbankversion
			// 
			this.dfsDatenbankversion.Font = new System.Drawing.Font("Arial", 10F);
			this.dfsDatenbankversion.Location = new System.Drawing.Point(175, 113);
			this.dfsDatenbankversion.Name = "dfsDatenbankversion";
			this.dfsDatenbankversion.Size = new System.Drawing.Size(513, 18);
			this.dfsDatenbankversion.TabIndex = 18;
			// 
			// dfsDatenbankname
			// 
			this.dfsDatenbankname.Font = new System.Drawing.Font("Arial", 10F);
			this.dfsDatenbankname.Location = new System.Drawing.Point(175, 90);
			this.dfsDatenbankname.Name = "dfsDatenbankname";
			this.dfsDatenbankname.Size = new System.Drawing.Size(513, 18);
			this.dfsDatenbankname.TabIndex = 17;
			// 
			// lProgramm
			// 
			this.lProgramm.AutoSize = true;
			this.lProgramm.Font = new System.Drawing.Font("Arial", 10F);
			this.lProgramm.Location = new System.Drawing.Point(15, 148);
			this.lProgramm.Name = "lProgramm";
			this.lProgramm.Size = new System.Drawing.Size(77, 16);
			this.lProgramm.TabIndex = 27;
			this.lProgramm.Text = "Programm:";
			// 
			// dfsBuildVersion
			// 
			this.dfsBuildVersion.Font = new System.Drawing.Font("Arial", 10F);
			this.dfsBuildVersion.Location = new System.Drawing.Point(175, 148);
			this.dfsBuildVersion.Name = "dfsBuildVersion";
			this.dfsBuildVersion.Size = new System.Drawing.Size(513, 18);
			this.dfsBuildVersion.TabIndex = 25;
			// 
			// dfdLetzterAbschluss
			// 
			this.dfdLetzterAbschluss.Font = new System.Drawing.Font("Arial", 10F);
			this.dfdLetzterAbschluss.Location = new System.Drawing.Point(175, 53);
			this.dfdLetzterAbschluss.Name = "dfdLetzterAbschluss";
			this.dfdLetzterAbschluss.Size = new System.Drawing.Size(513, 18);
			this.dfdLetzterAbschluss.TabIndex = 24;
			// 
			// dfdGeschäftsjahresbeginn
			// 
			this.dfdGeschäftsjahresbeginn.Font = new System.Drawing.Font("Arial", 10F);
			this.dfdGeschäftsjahresbeginn.Location = new System.Drawing.Point(175, 30);
			this.dfdGeschäftsjahresbeginn.Name = "dfdGeschäftsjahresbeginn";
			this.dfdGeschäftsjahresbeginn.Size = new System.Drawing.Size(513, 18);
			this.dfdGeschäftsjahresbeginn.TabIndex = 22;
			// 
			// dfdBuchhaltungsbeginn
			// 
			this.dfdBuchhaltungsbeginn.Font = new System.Drawing.Font("Arial", 10F);
			this.dfdBuchhaltungsbeginn.Location = new System.Drawing.Point(175, 7);
			this.dfdBuchhaltungsbeginn.Name = "dfdBuchhaltungsbeginn";
			this.dfdBuchhaltungsbeginn.Size = new System.Drawing.Size(513, 18);
			this.dfdBuchhaltungsbeginn.TabIndex = 20;
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Arial", 10F);
			this.label5.Location = new System.Drawing.Point(15, 53);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(142, 18);
			this.label5.TabIndex = 23;
			this.label5.Text = "Letzter Abschluss:";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Arial", 10F);
			this.label4.Location = new System.Drawing.Point(15, 30);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(166, 18);
			this.label4.TabIndex = 21;
			this.label4.Text = "Geschäftsjahresbeginn:";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Arial", 10F);
			this.label2.Location = new System.Drawing.Point(15, 90);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(142, 18);
			this.label2.TabIndex = 16;
			this.label2.Text = "Datenbank:";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Arial", 10F);
			this.label3.Location = new System.Drawing.Point(15, 7);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(142, 18);
			this.label3.TabIndex = 19;
			this.label3.Text = "Buchhaltungsbeginn:";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.dfsMandant);
			this.panel3.Controls.Add(this.label1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(709, 50);
			this.panel3.TabIndex = 29;
			// 
			// dfsMandant
			// 
			this.dfsMandant.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dfsMandant.Location = new System.Drawing.Point(168, 10);
			this.dfsMandant.Multiline = true;
			this.dfsMandant.Name = "dfsMandant";
			this.dfsMandant.Size = new System.Drawing.Size(520, 30);
			this.dfsMandant.TabIndex = 15;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label1.Location = new System.Drawing.Point(13, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(134, 31);
			this.label1.TabIndex = 14;
			this.label1.Text = "Mandant:";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Control;
			this.panel1.Controls.Add(this.dfsCopyright);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 453);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(734, 27);
			this.panel1.TabIndex = 1;
			// 
			// dfsCopyright
			// 
			this.dfsCopyright.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.dfsCopyright.Location = new System.Drawing.Point(222, 3);
			this.dfsCopyright.Name = "dfsCopyright";
			this.dfsCopyright.Size = new System.Drawing.Size(300, 21);
			this.dfsCopyright.TabIndex = 6;
			this.dfsCopyright.TextAlign = HorizontalAlignment.Center;
			// 
			// frmStartbildschirm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = false;
			this.ClientSize = new System.Drawing.Size(734, 502);
			this.Name = "frmStartbildschirm";
			this.Text = "Übersicht";
			this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.frmStartbildschirm_WindowActions);
			this.ClientArea.ResumeLayout(false);
			this.panelInfo.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
