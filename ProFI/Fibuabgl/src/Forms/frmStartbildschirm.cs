using System;

namespace Pelsaria.ProFI.Fibuabgl.Forms
{
	public partial class frmStartbildschirm : Pelsaria.ProFI.Basis.clsFrmSpr
	{
		public frmStartbildschirm()
		{
			InitializeComponent();
		}

		private void SetPanelInfoToCenter()
		{
			this.panelInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
			// Integer division centers horizontally: a 709-wide panel gets Left = Width/2 - 354,
			// while Top is centered against the client area height.
			this.panelInfo.Left = ((this.Size.Width / 2) - (panelInfo.Size.Width / 2));
			this.panelInfo.Top = ((this.ClientAreaSize.Height / 2) - (panelInfo.Size.Height / 2));
		}

		private void SetCopyRightToCenter()
		{
			this.dfsCopyright.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.dfsCopyright.Left = ((this.Size.Width / 2) - (dfsCopyright.Size.Width / 2));
			// With the designer sizes (panel1 27 high, field 21 high) this gives Top = 13 - 10 =
			// 3.
			this.dfsCopyright.Top = ((panel1.Size.Height / 2) - (dfsCopyright.Size.Height / 2));
		}

		private void frmStartbildschirm_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			// The create message is the only window action handled here, and it triggers the
			// one-time fill of the screen.
			if ((e.ActionType == Const.UMSG_Create)) {
				frmStartbildschirm_OnUMSG_Create(sender, e);
			}
		}

		private void frmStartbildschirm_OnUMSG_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			SetPanelInfoToCenter();
			SetCopyRightToCenter();
			dfsDatenbankname.Text = Pelsaria.PPJ.Runtime.Sql.Sql.Database.ToUpper();
			dfsDatenbankversion.Text = Pelsaria.ProFI.Basis.Int.GlobalDatenbankVersionX(Pelsaria.ProFI.Basis.Var.Statics.ghSqlGlobal);
			dfsMandant.ForeColor = Pelsaria.ProFI.Basis.Var.Statics.GlobalFarbe.ColorPrimary;
			label1.ForeColor = Pelsaria.ProFI.Basis.Var.Statics.GlobalFarbe.ColorPrimary;
			dfsMandant.Text = Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID + " - " + Pelsaria.ProFI.Basis.Var.Statics.gsFirmaMandantenname;
			// Names longer than 34 characters get a taller multiline field; growing panel3 also
			// pushes panel2, docked beneath it, further down.
			if ((dfsMandant.Text.Length > 34)) {
				this.dfsMandant.Size = new System.Drawing.Size(520, 105);
				this.panel3.Size = new System.Drawing.Size(709, 120);
			}
			// The "##1" placeholder in the translated text is replaced by the fixed number,
			// formatted; the date is appended below.
			this.dfsBuildVersion.Text = Pelsaria.ProFI.Basis.Int.NLSStrReplaceX(Pelsaria.ProFI.Basis.Int.NLSTranslate("Version ##1 vom "), Pelsaria.ProFI.Basis.Int.FormatPositiveNumber(14010304));
			Pelsaria.PPJ.Runtime.SalDateTime strHostAssemblyModuleTime = Pelsaria.PPJ.Runtime.SalDateTime.Null;
			// Reads the timestamp of the file named by the first entry of Sys.strArgArray, shown
			// as a short date.
			Pelsaria.PPJ.Runtime.Sal.FileGetDateTime(Pelsaria.PPJ.Runtime.Sys.strArgArray[0], ref strHostAssemblyModuleTime);
			this.dfsBuildVersion.Text = (this.dfsBuildVersion.Text + ((System.DateTime)(strHostAssemblyModuleTime)).ToShortDateString());
			this.dfsCopyright.Text = (Pelsaria.ProFI.Basis.Prop.PRODUKT_Copyright);
			this.dfdBuchhaltungsbeginn.DateTime = Pelsaria.ProFI.Basis.Var.Statics.gdtFirmaStart;
			this.dfdGeschäftsjahresbeginn.DateTime = Pelsaria.ProFI.Basis.Var.Statics.gdtGeschäftsjahresbeginn;
			this.dfdLetzterAbschluss.DateTime = Pelsaria.ProFI.Basis.Var.Statics.gdtFirmaLetzterAbschluß;
			this.Refresh();
		}
	}
}
