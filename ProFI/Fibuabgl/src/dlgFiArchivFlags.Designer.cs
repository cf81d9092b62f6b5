using System;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Vis;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using Pelsaria.ProFI.Basis;
using C1.Win.C1Ribbon;
namespace Pelsaria.ProFI.Fibuabgl
{
	/// <summary>
	/// Dialog "dlgFiArchivFlags" 
	/// </summary>
	public class dlgFiArchivFlags : clsGlobalDialog
	{
		private IContainer components;
		// variables
		public clsGlobalAktion mlAktion;
		public ctVerwendeteArchivFlagsTableWindow ctVerwendeteArchivFlags;
		/// <summary>
		/// Create window object.
		/// </summary>
		public dlgFiArchivFlags() 
		{
			App.Statics.dlgFiArchivFlags = this;
			InitializeComponent();
			InitializeComponentEx();
		}

		/// <summary>
		/// call dialog in modal mode
		/// </summary>
		static public SalNumber ModalDialog(Control owner)
		{
			return (SalNumber)((SalForm)new dlgFiArchivFlags()).ShowDialog(owner);
		}

		/// <summary>
		/// Returns a <see cref="dlgFiArchivFlags"/> that is associated with the specified SAM-window handle.
		/// </summary>
		[DebuggerStepThrough]
		static new public dlgFiArchivFlags FromHandle(SalWindowHandle handle)
		{
		   return (dlgFiArchivFlags)SalWindow.FromHandle(handle, typeof(dlgFiArchivFlags));
		}

		/// <summary>
		/// WindowActions: dlgFiArchivFlags 
		/// </summary>
		private void dlgFiArchivFlags_WindowActions(Object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
			case Sys.SAM_CreateComplete:
				this.dlgFiArchivFlags_OnSAM_CreateComplete(sender, e);
				break;
			case Const.UMSG_Create:
				this.dlgFiArchivFlags_OnUMSG_Create(sender, e);
				break;
			}
		} // WindowActions: dlgFiArchivFlags

		/// <summary>
		/// OnUMSG_Create: dlgFiArchivFlags 
		/// </summary>
		private void dlgFiArchivFlags_OnUMSG_Create(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor((SalBoolean)true);
			mlAktion.Text = (string)Int.NLSTranslate("Liste aller undefinierten Archivkennzeichen.\r\nAlle unzulässigen können zu NULL korrigiert werden.");
		} // OnUMSG_Create: dlgFiArchivFlags

		/// <summary>
		/// OnSAM_CreateComplete: dlgFiArchivFlags 
		/// </summary>
		private void dlgFiArchivFlags_OnSAM_CreateComplete(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			ctVerwendeteArchivFlags.PostMessage(Const.PM_Populate, 0, 0);
			Sal.WaitCursor((SalBoolean)false);
		} // OnSAM_CreateComplete: dlgFiArchivFlags 
		/// <summary>
		/// WindowActions: ctVerwendeteArchivFlags 
		/// </summary>
		private void ctVerwendeteArchivFlags_WindowActions(Object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
			case Const.PM_Populate:
				this.ctVerwendeteArchivFlags_OnPM_Populate(sender, e);
				break;
			}
		} // WindowActions: ctVerwendeteArchivFlags

		/// <summary>
		/// OnPM_Populate: ctVerwendeteArchivFlags 
		/// </summary>
		private void ctVerwendeteArchivFlags_OnPM_Populate(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Var.Statics.gsSqlString = (SalString)
				"SELECT c_archiv, c_kontoart, COUNT(*)\r\n"+
				"FROM fibu_konto\r\n"+
				"WHERE i_firm_refid IN("+Var.Statics.gsFirmRefID.ToNumber().ToString(0)+", "+Var.Statics.gsFirmPersonenRefID.ToNumber().ToString(0)+")\r\n"+
				"\tAND c_archiv IS NOT NULL\r\n"+
				"\tAND NOT EXISTS( SELECT 1 FROM fibu_archivkennzeichen\r\n"+
				"\t\tWHERE c_archiv=c_archivkennzeichen)\r\n"+
				"GROUP BY c_archiv, c_kontoart";
			if(!ctVerwendeteArchivFlags.Populate(Var.Statics.ghSqlFind, Var.Statics.gsSqlString, (SalNumber)1))
			{
			}
			else
			{
				if((SalBoolean)ctVerwendeteArchivFlags.AnyRows(0, 0))
				{
					pbOk.EnableWindow();
				}
				else
				{
					pbOk.DisableWindow();
				}
			}
			Int.GlobalSqlCommit(Var.Statics.ghSqlFind);
		} // OnPM_Populate: ctVerwendeteArchivFlags 
		/// <summary>
		/// WindowActions: pbOk 
		/// </summary>
		private void pbOk_WindowActions(Object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
			case Sys.SAM_Click:
				this.pbOk_OnSAM_Click(sender, e);
				break;
			}
		} // WindowActions: pbOk

		/// <summary>
		/// OnSAM_Click: pbOk 
		/// </summary>
		private void pbOk_OnSAM_Click(Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor((SalBoolean)true);
			Var.Statics.gsSqlString = (SalString)
				  "UPDATE fibu_konto SET c_archiv = NULL\r\n"+
				  "WHERE i_firm_refid IN ("+Var.Statics.gsFirmRefID.ToNumber().ToString(0)+", "+Var.Statics.gsFirmPersonenRefID.ToNumber().ToString(0)+")\r\n"+
				  "\tAND c_archiv IS NOT NULL\r\n"+
				  "\tAND NOT EXISTS( SELECT 1 FROM fibu_archivkennzeichen\r\n"+
				  "\t\tWHERE c_archiv=c_archivkennzeichen)";
			if(Var.Statics.ghSqlFind.PrepareAndExecute((string)(SalString)Var.Statics.gsSqlString))
			{
				Var.Statics.gnSqlFetch = Var.Statics.ghSqlFind.GetModifiedRows();
				Int.GlobalSqlCommit(Var.Statics.ghSqlFind);
				Int.MessageInfo(Int.NLSStrReplaceX(Int.NLSTranslate((SalString)"Es wurden ##1 Konten-Archiv-Flags auf NULL gesetzt!"), Var.Statics.gnSqlFetch.ToString(0)));
				this.EndDialog(Var.Statics.gnSqlFetch);
			}
			Sal.WaitCursor((SalBoolean)false);
		} // OnSAM_Click: pbOk 

		/// <summary>
		/// initialize global component(s)
		/// </summary>
		private void InitializeComponent() 
		{
			this.ctVerwendeteArchivFlags = (dlgFiArchivFlags.ctVerwendeteArchivFlagsTableWindow)this.CreateTableWindow(typeof(dlgFiArchivFlags.ctVerwendeteArchivFlagsTableWindow));
			this.frame1.SuspendLayout();
			this.ClientArea.SuspendLayout();
			this.ctVerwendeteArchivFlags.SuspendLayout();
			this.SuspendLayout();
			// 
			// frame1
			// 
			this.frame1.Controls.Add(this.ctVerwendeteArchivFlags);
			this.frame1.Size = new System.Drawing.Size(329, 250);
			this.frame1.Controls.SetChildIndex(this.dfsAktion, 0);
			this.frame1.Controls.SetChildIndex(this.ctVerwendeteArchivFlags, 0);
			// 
			// dfsAktion
			// 
			this.dfsAktion.Size = new System.Drawing.Size(307, 33);
			// 
			// pbOk
			// 
			this.pbOk.Location = new System.Drawing.Point(151, 265);
			this.pbOk.Text = "&Korrigieren";
			this.pbOk.WindowActions += new WindowActionsEventHandler(this.pbOk_WindowActions);
			// 
			// pbEsc
			// 
			this.pbEsc.Location = new System.Drawing.Point(237, 265);
			// 
			// ClientArea
			// 
			this.ClientArea.Size = new System.Drawing.Size(329, 302);
			// 
			// cnAnzahl
			// 
			this.ctVerwendeteArchivFlags.cnAnzahl.DataType = DataType.Number;
			this.ctVerwendeteArchivFlags.cnAnzahl.Enabled = false;
			this.ctVerwendeteArchivFlags.cnAnzahl.Format = "0";
			this.ctVerwendeteArchivFlags.cnAnzahl.Name = "cnAnzahl";
			this.ctVerwendeteArchivFlags.cnAnzahl.Position = 3;
			this.ctVerwendeteArchivFlags.cnAnzahl.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ctVerwendeteArchivFlags.cnAnzahl.Title = "Anzahl";
			this.ctVerwendeteArchivFlags.cnAnzahl.Width = 56;
			// 
			// csArchivFlag
			// 
			this.ctVerwendeteArchivFlags.csArchivFlag.Enabled = false;
			this.ctVerwendeteArchivFlags.csArchivFlag.Name = "csArchivFlag";
			this.ctVerwendeteArchivFlags.csArchivFlag.Position = 1;
			this.ctVerwendeteArchivFlags.csArchivFlag.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ctVerwendeteArchivFlags.csArchivFlag.Title = "Flag";
			this.ctVerwendeteArchivFlags.csArchivFlag.Width = 48;
			// 
			// csKontoart
			// 
			this.ctVerwendeteArchivFlags.csKontoart.Enabled = false;
			this.ctVerwendeteArchivFlags.csKontoart.Name = "csKontoart";
			this.ctVerwendeteArchivFlags.csKontoart.Position = 2;
			this.ctVerwendeteArchivFlags.csKontoart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ctVerwendeteArchivFlags.csKontoart.Title = "Kontoart";
			// 
			// ctVerwendeteArchivFlags
			// 
			this.ctVerwendeteArchivFlags.Location = new System.Drawing.Point(12, 66);
			this.ctVerwendeteArchivFlags.Name = "ctVerwendeteArchivFlags";
			this.ctVerwendeteArchivFlags.Size = new System.Drawing.Size(303, 167);
			this.ctVerwendeteArchivFlags.TabIndex = 1;
			this.ctVerwendeteArchivFlags.WindowActions += new WindowActionsEventHandler(this.ctVerwendeteArchivFlags_WindowActions);
			// 
			// dlgFiArchivFlags
			// 
			this.ClientSize = new System.Drawing.Size(329, 302);
			this.Name = "dlgFiArchivFlags";
			this.Text = "Archiv-Flags";
			this.WindowActions += new WindowActionsEventHandler(this.dlgFiArchivFlags_WindowActions);
			this.frame1.ResumeLayout(false);
			this.frame1.PerformLayout();
			this.ClientArea.ResumeLayout(false);
			this.ctVerwendeteArchivFlags.ResumeLayout(false);
			this.ResumeLayout(false);
		} 
		/// <summary>
		/// initialize additional component(s)
		/// </summary>
		private void InitializeComponentEx() 
		{
			this.mlAktion = dfsAktion;
			this.mlAktion.Name = "mlAktion";
		} 
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			if (App.Statics.dlgFiArchivFlags == this)
			{
				App.Statics.dlgFiArchivFlags = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Class: Child-TableWindow "ctVerwendeteArchivFlags" 
		/// </summary>
		public class ctVerwendeteArchivFlagsTableWindow : clsGlobalChildTbl
		{
			// columns
			public clsColSpr csArchivFlag;
			public clsColSpr csKontoart;
			public clsColSpr cnAnzahl;

			/// <summary>
			/// Create window object.
			/// </summary>
			public ctVerwendeteArchivFlagsTableWindow() 
			{
				InitializeComponent();
			} // ctor

			/// <summary>
			/// Returns a <see cref="dlgFiArchivFlags.ctVerwendeteArchivFlagsTableWindow"/> that is associated with the specified SAM-window handle.
			/// </summary>
			[DebuggerStepThrough]
			static new public dlgFiArchivFlags.ctVerwendeteArchivFlagsTableWindow FromHandle(SalWindowHandle handle)
			{
				return (dlgFiArchivFlags.ctVerwendeteArchivFlagsTableWindow)SalWindow.FromHandle(handle, typeof(dlgFiArchivFlags.ctVerwendeteArchivFlagsTableWindow));
			}

			private dlgFiArchivFlags _dlgFiArchivFlags;
			/// <summary>
			/// get reference to parent window instance
			/// </summary>
			private dlgFiArchivFlags dlgFiArchivFlags
			{
				[DebuggerStepThrough]
				get
				{
					if (_dlgFiArchivFlags == null)
						_dlgFiArchivFlags = (dlgFiArchivFlags)this.FindForm();
					return _dlgFiArchivFlags;
				}
			} // dlgFiArchivFlags

			/// <summary>
			/// initialize global component(s)
			/// </summary>
			private void InitializeComponent() 
			{
				this.csArchivFlag = new clsColSpr();
				this.csKontoart = new clsColSpr();
				this.cnAnzahl = new clsColSpr();
				this.SuspendLayout();
				// 
				// csArchivFlag
				// 
				this.csArchivFlag.Name = "csArchivFlag";
				// 
				// csKontoart
				//
				this.csKontoart.Name = "csKontoart";
				//
				// cnAnzahl
				//
				this.cnAnzahl.Name = "cnAnzahl";
				// 
				// ctVerwendeteArchivFlags
				// 
				this.Controls.Add(this.csArchivFlag);
				this.Controls.Add(this.csKontoart);
				this.Controls.Add(this.cnAnzahl);
				this.Name = "ctVerwendeteArchivFlags";
				this.ResumeLayout(false);
			}
		} // ctVerwendeteArchivFlagsTableWindow

} // dlgFiArchivFlags

} // Pelsaria.ProFI.Fibuabgl
