/*
 * Lists the accounting documents of the current firm that have discount lines (kennung SK) whose
 * amount and tax amount have opposite signs. The create message fills the description text. A
 * click on the fill button sends PM_Populate to the child table. The table's handler builds the
 * query in the shared global SQL string, fills the rows through the global SQL handle and commits
 * only on success. The constructor registers the instance in App.Statics, and Dispose removes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using C1.Win.C1Ribbon;
using Pelsaria.ProFI.Basis;
using Pelsaria.PPJ.Runtime.Vis;
namespace Pelsaria.ProFI.Fibuabgl
{
	public partial class dlgSkontoSteuerRundungen : clsGlobalDialog
	{
		private System.ComponentModel.IContainer components;
		public clsGlobalAktion mlAktion;
		public clsGlobalPBFlatFüllen pbTabelleFüllen;
		public ctFalscheBuchungenTableWindow ctFalscheBuchungen;

		public dlgSkontoSteuerRundungen()
		{
			// Other code can reach the open dialog through this global slot.
			App.Statics.dlgSkontoSteuerRundungen = this;
			InitializeComponent();
			InitializeComponentEx();
		}

		/// <summary>
		/// Each call builds a new dialog and converts the ShowDialog result to SalNumber.
		/// </summary>
		public static SalNumber ModalDialog(Control owner)
		{
			{
				dlgSkontoSteuerRundungen dlgSkontoSteuerRundungen_Renamed = new dlgSkontoSteuerRundungen();
				return (SalNumber)dlgSkontoSteuerRundungen_Renamed.ShowDialog(owner);
			}
		}

		[System.Diagnostics.DebuggerStepThrough]
		new public static dlgSkontoSteuerRundungen FromHandle(SalWindowHandle handle)
		{
			return (dlgSkontoSteuerRundungen) SalWindow.FromHandle(handle, typeof(dlgSkontoSteuerRundungen));
		}

		#region Event Handlers

		private void dlgSkontoSteuerRundungen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch(e.ActionType)
			{
				case UserActionType.USER+UserAction.Create :
					dlgSkontoSteuerRundungen_OnUMSG_Create(sender, e);
					break;
			}
		}

		private void dlgSkontoSteuerRundungen_OnUMSG_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// mlAktion was bound to dfsAktion in InitializeComponentEx, which the constructor runs
			// before any message arrives.
			mlAktion.Text = "Findet Skontobuchungen bei denen Skonto- und Steuerbuchungen unterschiedliche Vorzeichen haben";
		}

		private void pbTabelleFüllen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch(e.ActionType)
			{
				case Pelsaria.PPJ.Runtime.Windows.ActionType.SAM_Click :
					pbTabelleFüllen_OnSAM_Click(sender, e);
					break;
			}
		}

		/// <summary>
		/// The click runs no query itself. It forwards PM_Populate, so the fill logic lives only in
		/// the table's handler.
		/// </summary>
		private void pbTabelleFüllen_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			((SalTableWindow)ctFalscheBuchungen).SendMessage(UserActionType.USER+UserAction.PM_Populate, 0, 0);
		}

		private void ctFalscheBuchungen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch(e.ActionType)
			{
				case UserActionType.USER+UserAction.PM_Populate :
					ctFalscheBuchungen_OnPM_Populate(sender, e);
					break;
			}
		}

		private void ctFalscheBuchungen_OnPM_Populate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(true);
			// The product is negative only when the signs differ. For example, 5.00 * -0.95 =
			// -4.75 is selected, while 5.00 * 0.95 is not. A zero in either field gives 0 and is
			// never selected. Each document yields one row: its smallest urbeleg id, earliest
			// document date and latest booking date. INTO binds these to the table columns by
			// name.
			Pelsaria.ProFI.Basis.Var.Statics.gsSqlString = "SELECT i_beleg_refid, MIN(c_urbelegid), MIN(d_beleg), MAX(d_gebucht)\r\n" + "FROM fibu_belegzeile\r\n" + "WHERE i_firm_refid=" + Pelsaria.ProFI.Basis.Var.Statics.gsFirmRefID + "\r\n" + "\tAND c_kennung='" + "SK" + "'\r\n" + "\tAND dec_betrag*dec_steuerbetrag<0.0\r\n" + "GROUP BY i_beleg_refid\r\n" + "ORDER BY i_beleg_refid\r\n" + "INTO :cnBelegRefID, :csUrbelegID, :cdBelegdatum, :cdBuchungsdatum ";

			// The commit runs only when Populate reports success. The wait cursor is reset either
			// way.
			if(((SalTableWindow)ctFalscheBuchungen).Populate(Pelsaria.ProFI.Basis.Var.Statics.ghSqlGlobal, Pelsaria.ProFI.Basis.Var.Statics.gsSqlString, 1))
			{
				Pelsaria.ProFI.Basis.Int.GlobalSqlCommit(Pelsaria.ProFI.Basis.Var.Statics.ghSqlGlobal);
			}
			Sal.WaitCursor(false);
		}
		#endregion Event Handlers

		private void InitializeComponent()
		{
			pbTabelleFüllen = new clsGlobalPBFlatFüllen();
			ctFalscheBuchungen = (ctFalscheBuchungenTableWindow)CreateTableWindow(typeof(ctFalscheBuchungenTableWindow));
			frame1.SuspendLayout();
			ClientArea.SuspendLayout();
			ctFalscheBuchungen.SuspendLayout();
			this.SuspendLayout();
			// 
			// frame1
			// 
			this.frame1.Controls.Add(ctFalscheBuchungen);
			this.frame1.Controls.Add(pbTabelleFüllen);
			this.frame1.Location = new System.Drawing.Point(0, 0);
			this.frame1.Size = new System.Drawing.Size(494, 475);
			this.frame1.Controls.SetChildIndex(dfsAktion, 0);
			this.frame1.Controls.SetChildIndex(pbTabelleFüllen, 0);
			this.frame1.Controls.SetChildIndex(ctFalscheBuchungen, 0);
			// 
			// dfsAktion
			// 
			this.dfsAktion.Size = new System.Drawing.Size(474, 33);
			// 
			// pbOk
			// 
			this.pbOk.Location = new System.Drawing.Point(316, 490);
			// 
			// pbEsc
			// 
			this.pbEsc.Location = new System.Drawing.Point(402, 490);
			// 
			// ClientArea
			// 
			this.ClientArea.Size = new System.Drawing.Size(494, 527);
			// 
			// pbTabelleFüllen
			// 
			this.pbTabelleFüllen.Location = new System.Drawing.Point(450, 45);
			this.pbTabelleFüllen.Name = "pbTabelleFüllen";
			this.pbTabelleFüllen.Size = new System.Drawing.Size(24, 22);
			this.pbTabelleFüllen.TabIndex = 1;
			pbTabelleFüllen.WindowActions += new WindowActionsEventHandler(pbTabelleFüllen_WindowActions);
			// 
			// cdBelegdatum
			// 
			this.ctFalscheBuchungen.cdBelegdatum.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Date;
			this.ctFalscheBuchungen.cdBelegdatum.Enabled = false;
			this.ctFalscheBuchungen.cdBelegdatum.Format = "d";
			this.ctFalscheBuchungen.cdBelegdatum.Name = "cdBelegdatum";
			this.ctFalscheBuchungen.cdBelegdatum.Position = 3;
			this.ctFalscheBuchungen.cdBelegdatum.TextAlign = HorizontalAlignment.Right;
			this.ctFalscheBuchungen.cdBelegdatum.Title = "Belegdatum";
			this.ctFalscheBuchungen.cdBelegdatum.Width = 84;
			// 
			// cdBuchungsdatum
			// 
			this.ctFalscheBuchungen.cdBuchungsdatum.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Date;
			this.ctFalscheBuchungen.cdBuchungsdatum.Enabled = false;
			this.ctFalscheBuchungen.cdBuchungsdatum.Format = "d";
			this.ctFalscheBuchungen.cdBuchungsdatum.Name = "cdBuchungsdatum";
			this.ctFalscheBuchungen.cdBuchungsdatum.Position = 4;
			this.ctFalscheBuchungen.cdBuchungsdatum.TextAlign = HorizontalAlignment.Right;
			this.ctFalscheBuchungen.cdBuchungsdatum.Title = "Buchungsdatum";
			this.ctFalscheBuchungen.cdBuchungsdatum.Width = 84;
			// 
			// cnBelegRefID
			// 
			this.ctFalscheBuchungen.cnBelegRefID.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Long;
			this.ctFalscheBuchungen.cnBelegRefID.Enabled = false;
			this.ctFalscheBuchungen.cnBelegRefID.Format = "0";
			this.ctFalscheBuchungen.cnBelegRefID.Name = "cnBelegRefID";
			this.ctFalscheBuchungen.cnBelegRefID.Position = 1;
			this.ctFalscheBuchungen.cnBelegRefID.TextAlign = HorizontalAlignment.Right;
			this.ctFalscheBuchungen.cnBelegRefID.Title = "Buchungsnr.";
			this.ctFalscheBuchungen.cnBelegRefID.Width = 84;
			// 
			// csUrbelegID
			// 
			this.ctFalscheBuchungen.csUrbelegID.Enabled = false;
			this.ctFalscheBuchungen.csUrbelegID.Name = "csUrbelegID";
			this.ctFalscheBuchungen.csUrbelegID.Position = 2;
			this.ctFalscheBuchungen.csUrbelegID.Title = "Belegnr.";
			this.ctFalscheBuchungen.csUrbelegID.Width = 84;
			// 
			// ctFalscheBuchungen
			// 
			this.ctFalscheBuchungen.Location = new System.Drawing.Point(16, 70);
			this.ctFalscheBuchungen.Name = "ctFalscheBuchungen";
			this.ctFalscheBuchungen.Size = new System.Drawing.Size(461, 384);
			this.ctFalscheBuchungen.TabIndex = 2;
			ctFalscheBuchungen.WindowActions += new WindowActionsEventHandler(ctFalscheBuchungen_WindowActions);
			//
			// dlgSkontoSteuerRundungen
			//
			this.ClientSize = new System.Drawing.Size(494, 527);
			this.Name = "dlgSkontoSteuerRundungen";
			this.Text = "Skonto- Steuer-Rundungen";
			WindowActions += new WindowActionsEventHandler(dlgSkontoSteuerRundungen_WindowActions);
			frame1.ResumeLayout(false);
			frame1.PerformLayout();
			ClientArea.ResumeLayout(false);
			ctFalscheBuchungen.ResumeLayout(false);
			this.ResumeLayout(false);
			FillEohList = false;
			MyGuid = "1D5B-8DF56C4E19-5EA0EBF2ABF25C0D7C0D-C45A1339C1CF027152AB".Replace('-', '"');
			ClassName = "FibuABGL";
			WindowName = "dlgSkontoSteuerRundungen";
		}

		private void InitializeComponentEx()
		{
			// The inherited dfsAktion gets a second name here, so the create handler can set its
			// text.
			mlAktion = dfsAktion;
			mlAktion.Name = "mlAktion";
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Clearing the slot only when it still points here keeps a newer registered instance
			// intact.
			if(App.Statics.dlgSkontoSteuerRundungen == this)
			{
				App.Statics.dlgSkontoSteuerRundungen = null;
			}
			base.Dispose(disposing);
		}

		public class ctFalscheBuchungenTableWindow : clsGlobalChildTbl
		{
			/// <summary>
			/// The parent form is looked up once through FindForm and then cached.
			/// </summary>
			private dlgSkontoSteuerRundungen dlgSkontoSteuerRundungen
			{
				[System.Diagnostics.DebuggerStepThrough]
				get
				{
					if(_dlgSkontoSteuerRundungen == null)
					{
						_dlgSkontoSteuerRundungen = (dlgSkontoSteuerRundungen) FindForm();
					}
					return _dlgSkontoSteuerRundungen;
				}
			}

			public ctFalscheBuchungenTableWindow() : base()
			{
				InitializeComponent();
			}

			[System.Diagnostics.DebuggerStepThrough]
			new public static ctFalscheBuchungenTableWindow FromHandle(SalWindowHandle handle)
			{
				return (ctFalscheBuchungenTableWindow) SalWindow.FromHandle(handle, typeof(ctFalscheBuchungenTableWindow));
			}


			private dlgSkontoSteuerRundungen _dlgSkontoSteuerRundungen;
			public clsColSpr cnBelegRefID;
			public clsColSpr csUrbelegID;
			public clsColSpr cdBelegdatum;
			public clsColSpr cdBuchungsdatum;

			private void InitializeComponent()
			{
				cnBelegRefID = new clsColSpr();
				csUrbelegID = new clsColSpr();
				cdBelegdatum = new clsColSpr();
				cdBuchungsdatum = new clsColSpr();
				this.SuspendLayout();
				// 
				// cnBelegRefID
				// 
				this.cnBelegRefID.Name = "cnBelegRefID";
				// 
				// csUrbelegID
				// 
				this.csUrbelegID.Name = "csUrbelegID";
				// 
				// cdBelegdatum
				// 
				this.cdBelegdatum.Name = "cdBelegdatum";
				// 
				// cdBuchungsdatum
				// 
				this.cdBuchungsdatum.Name = "cdBuchungsdatum";
				// 
				// ctFalscheBuchungenTableWindow
				// 
				this.Controls.Add(cnBelegRefID);
				this.Controls.Add(csUrbelegID);
				this.Controls.Add(cdBelegdatum);
				this.Controls.Add(cdBuchungsdatum);
				this.Name = "ctFalscheBuchungen";
				this.ResumeLayout(false);

			}
		}
	}
}
