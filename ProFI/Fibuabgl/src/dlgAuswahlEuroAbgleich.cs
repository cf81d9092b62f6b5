/*
 * Presents a small Euro menu dialog whose action buttons each open a separate modal dialog for
 * euro-related bookkeeping tasks. Each control routes its window messages through a WindowActions
 * switch to a matching handler. On creation the dialog centres itself, writes an explanatory text
 * into dfsAktion and hides the inherited OK button. Up and down arrow keys move focus through a
 * ring of the buttons and the close button, skipping pbEURPeko whenever it is disabled. While a
 * button has focus, a one-line hint is shown in the main window's status bar.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using static Pelsaria.PPJ.Runtime.Sal;
using Pelsaria.PPJ.Runtime.Windows;
using C1.Win.C1Ribbon;
using System.Drawing;
using Pelsaria.ProFI.Fibuabgl;
using Pelsaria.ProFI.General;
using Pelsaria.ProFI.Basis;
using Int = Pelsaria.ProFI.Basis.Int;

namespace Pelsaria.ProFI.Fibuabgl {
   public class dlgAuswahlEuroAbgleich : clsGlobalDialog {
    /// <summary>
    /// Container that Dispose releases when disposing; it stays null unless something assigns it.
    /// </summary>
    private IContainer components = null;
    public SalPushbutton pbFehlendeEuroWerte;
    public SalPushbutton pbEuroRundungsdifferenzen;
    public SalPushbutton pbPeriodensalden;
    public SalPushbutton pbEURPeko;
    public fcFi_JahrAbschluß JahrAbschluß = new fcFi_JahrAbschluß();

        /// <summary>
        /// Registers the new instance in App.Statics before the controls are built, so code that
        /// reaches the dialog through that static can find it while it is open; Dispose clears the
        /// reference again.
        /// </summary>
        public dlgAuswahlEuroAbgleich( )
        {
          App.Statics.dlgAuswahlEuroAbgleich = this;
          InitializeComponent();
        }

        /// <summary>
        /// Builds a fresh instance on every call and blocks until it closes, returning the
        /// ShowDialog result as a SalNumber.
        /// </summary>
        public static SalNumber ModalDialog( Control owner )
        {
          return new dlgAuswahlEuroAbgleich().ShowDialog( owner );
        }

        /// <summary>
        /// Maps a SAL window handle back to the dialog object, cast to this type.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public static dlgAuswahlEuroAbgleich FromHandle( SalWindowHandle handle )
        {
          return (dlgAuswahlEuroAbgleich) SalWindow.FromHandle( handle, typeof( dlgAuswahlEuroAbgleich ) );
        }

        /// <summary>
        /// Only the create and destroy messages are handled here; every other action type falls
        /// through untouched.
        /// </summary>
        private void dlgAuswahlEuroAbgleich_WindowActions( object sender, WindowActionsEventArgs e )
        {
          switch ( e.ActionType )
          {
            case WindowActionsEventArgs.Action.UMSG_Create:
              dlgAuswahlEuroAbgleich_OnUMSG_Create( sender, e );
              break;
            case WindowActionsEventArgs.Action.UMSG_Destroy:
              dlgAuswahlEuroAbgleich_OnUMSG_Destroy( sender, e );
              break;
          }
          return;
        }

        /// <summary>
        /// Runs once when the dialog window is created, before the user can act. Marking the event
        /// handled keeps the framework from applying its own default for this message.
        /// </summary>
        private void dlgAuswahlEuroAbgleich_OnUMSG_Create( object sender, WindowActionsEventArgs e )
        {
          e.Handled = true;
          WaitCursor( true );
          CenterWindow();
          dfsAktion.Text = Int.NLSTranslate( "Sie können für Buchungen, die ohne Euro erzeugt wurden, die fehlenden Eurowerte ermitteln, \r\ndie " +
              "Euro-Differenzenbuchungen automatisch abgleichen \r\noder die Euro-Periodensalden für alte Geschäftsjahr ermitteln. " );
          // The dialog is closed only through pbEsc, so the inherited OK button is both hidden and
          // disabled to keep it out of reach by mouse or keyboard.
          pbOk.HideWindow();
          pbOk.DisableWindow();
        }

        /// <summary>
        /// Turns the wait cursor off that the create handler switched on.
        /// </summary>
        private void dlgAuswahlEuroAbgleich_OnUMSG_Destroy( object sender, WindowActionsEventArgs e )
        {
          e.Handled = true;
          WaitCursor( false );
        }

        /// <summary>
        /// The three action buttons above pbEURPeko use the same dispatch: key-up for arrow
        /// navigation, got-focus for the status bar hint, click to open the sub-dialog.
        /// </summary>
        private void pbFehlendeEuroWerte_WindowActions( object sender, WindowActionsEventArgs e )
        {
          switch ( e.ActionType )
          {
            case WindowActionsEventArgs.Action.WM_KEYUP:
              pbFehlendeEuroWerte_OnWM_KEYUP( sender, e );
              break;
            case WindowActionsEventArgs.Action.SAM_GotFocus:
              pbFehlendeEuroWerte_OnSAM_SetFocus( sender, e );
              break;
            case WindowActionsEventArgs.Action.SAM_Click:
              pbFehlendeEuroWerte_OnSAM_Click( sender, e );
              break;
          }
          return;
        }

        /// <summary>
        /// The wait cursor brackets the modal call; because ModalDialog blocks, it is switched off
        /// only after the sub-dialog has closed.
        /// </summary>
        private void pbFehlendeEuroWerte_OnSAM_Click( object sender, WindowActionsEventArgs e )
        {
          e.Handled = true;
          WaitCursor( true );
          dlgEuFehlendeEuroWerte.ModalDialog( this );
          WaitCursor( false );
        }

        /// <summary>
        /// Arrow-up wraps from the first button to pbEsc, so focus moves in a closed ring rather
        /// than stopping at the top.
        /// </summary>
        private void pbFehlendeEuroWerte_OnWM_KEYUP( object sender, WindowActionsEventArgs e )
        {
          e.Handled = true;
          // Sys.wParam carries the virtual key code of the released key; keys other than up and
          // down are marked handled but do nothing.
          switch ( (int)Sys.wParam )
          {
            case Sys_VIRTUAL.VK_UP:
              pbEsc.SetFocus();
              break;
            case Sys_VIRTUAL.VK_DOWN:
              pbEuroRundungsdifferenzen.SetFocus();
              break;
          }
        }

        /// <summary>
        /// Updates the shared status bar of the main MDI window, so the hint stays until another
        /// control sets a new one.
        /// </summary>
        private void pbFehlendeEuroWerte_OnSAM_SetFocus( object sender, WindowActionsEventArgs e )
        {
          e.Handled = true;
          App.Statics.mdiMain.SetStatusBarText( Int.NLSTranslate( "Trägt fehlende Eurowerte in den Buchungen nach." ) );
        }

        private void pbEuroRundungsdifferenzen_WindowActions( object sender, WindowActionsEventArgs e )
        {
          switch ( e.ActionType )
          {
            case WindowActionsEventArgs.Action.WM_KEYUP:
              pbEuroRundungsdifferenzen_OnWM_KEYUP( sender, e );
              break;
            case WindowActionsEventArgs.Action.SAM_GotFocus:
              pbEuroRundungsdifferenzen_OnSAM_SetFocus( sender, e );
              break;
            case WindowActionsEventArgs.Action.SAM_Click:
              pbEuroRundungsdifferenzen_OnSAM_Click( sender, e );
              break;
          }
          return;
        }

        private void pbEuroRundungsdifferenzen_OnSAM_Click( object sender, WindowActionsEventArgs e )
        {
          e.Handled = true;
          WaitCursor( true );
          dlgEuEuroRundungsdifferenzen.ModalDialog( this );
          WaitCursor( false );
        }

        private void pbEuroRundungsdifferenzen_OnWM_KEYUP( object sender, WindowActionsEventArgs e )
        {
          e.Handled = true;
          switch ( (int)Sys.wParam )
          {
            case Sys_VIRTUAL.VK_UP:
              pbFehlendeEuroWerte.SetFocus();
              break;
            case Sys_VIRTUAL.VK_DOWN:
              pbPeriodensalden.SetFocus();
              break;
          }
        }

        private void pbEuroRundungsdifferenzen_OnSAM_SetFocus( object sender, WindowActionsEventArgs e )
        {
          e.Handled = true;
          App.Statics.mdiMain.SetStatusBarText( Int.NLSTranslate( "Korrigiert Euro-Rundungsdifferenzen in den Buchungen." ) );
        }

        private void pbPeriodensalden_WindowActions( object sender, WindowActionsEventArgs e )
        {
          switch ( e.ActionType )
          {
            case WindowActionsEventArgs.Action.WM_KEYUP:
              pbPeriodensalden_OnWM_KEYUP( sender, e );
              break;
            case WindowActionsEventArgs.Action.SAM_GotFocus:
              pbPeriodensalden_OnSAM_SetFocus( sender, e );
              break;
            case WindowActionsEventArgs.Action.SAM_Click:
              pbPeriodensalden_OnSAM_Click( sender, e );
              break;
          }
          return;
        }

        /// <summary>
        /// Opens the period balances dialog the same way as the other buttons: wait cursor on,
        /// blocking modal call, wait cursor off.
        /// </summary>
        private void pbPeriodensalden_OnSAM_Click( object sender, WindowActionsEventArgs e )
        {
          e.Handled = true;
          WaitCursor( true );
          dlgEuPeriodensalden.ModalDialog( this );
          WaitCursor( false );
        }

        private void pbPeriodensalden_OnWM_KEYUP( object sender, WindowActionsEventArgs e )
        {
          e.Handled = true;
          switch ( (int)Sys.wParam )
          {
            case Sys_VIRTUAL.VK_UP:
              pbEuroRundungsdifferenzen.SetFocus();
              break;
            case Sys_VIRTUAL.VK_DOWN:
              // pbEURPeko can be disabled at creation, so arrow-down jumps straight to pbEsc in
              // that case instead of setting focus on a control that cannot take it.
              if ( pbEURPeko.IsEnabled() )
                pbEURPeko.SetFocus();
              else
                pbEsc.SetFocus();
              break;
          }
        }

        private void pbPeriodensalden_OnSAM_SetFocus( object sender, WindowActionsEventArgs e )
        {
          e.Handled = true;
          App.Statics.mdiMain.SetStatusBarText( Int.NLSTranslate( "Ermittelt die Euro-Periodensalden vor der Euro-Umstellung." ) );
        }

        private void pbEURPeko_WindowActions( object sender, WindowActionsEventArgs e )
        {
          switch ( e.ActionType )
          {
            case WindowActionsEventArgs.Action.SAM_Create:
              pbEURPeko_OnSAM_Create( sender, e );
              break;
            case WindowActionsEventArgs.Action.WM_KEYUP:
              pbEURPeko_OnWM_KEYUP( sender, e );
              break;
            case WindowActionsEventArgs.Action.SAM_GotFocus:
              pbEURPeko_OnSAM_SetFocus( sender, e );
              break;
            case WindowActionsEventArgs.Action.SAM_Click:
              pbEURPeko_OnSAM_Click( sender, e );
              break;
          }
          return;
        }

        /// <summary>
        /// Disables the button when the company is not flagged as euro, when its currency string is
        /// empty after all spaces are removed, or when FiFirmaIsKeinEWS returns true. Example: a
        /// currency value of three blanks becomes "" after StrRemoveCharacter, so the button is
        /// disabled. The check runs only at creation, so later changes to these values do not
        /// re-enable it while the dialog is open.
        /// </summary>
        private void pbEURPeko_OnSAM_Create( object sender, WindowActionsEventArgs e )
        {
          e.Handled = true;
          if ( !Var.Statics.gdtFirmaInEuro || Int.StrRemoveCharacter( Var.Statics.gsFirmaWährung, " " ) == "" || Pelsaria.ProFI.General.Int.FiFirmaIsKeinEWS() )
            pbEURPeko.DisableWindow();
        }

        private void pbEURPeko_OnSAM_Click( object sender, WindowActionsEventArgs e )
        {
          e.Handled = true;
          WaitCursor( true );
          dlgEuEuroInPeko.ModalDialog( this );
          WaitCursor( false );
        }

        /// <summary>
        /// Arrow-down leads to pbEsc, which closes the ring back to the first button.
        /// </summary>
        private void pbEURPeko_OnWM_KEYUP( object sender, WindowActionsEventArgs e )
        {
          e.Handled = true;
          switch ( (int)Sys.wParam )
          {
            case Sys_VIRTUAL.VK_UP:
              pbPeriodensalden.SetFocus();
              break;
            case Sys_VIRTUAL.VK_DOWN:
              pbEsc.SetFocus();
              break;
          }
        }

        private void pbEURPeko_OnSAM_SetFocus( object sender, WindowActionsEventArgs e )
        {
          e.Handled = true;
          App.Statics.mdiMain.SetStatusBarText( Int.NLSTranslate( "Trägt den Euro als Währung in den Personenkonten ein." ) );
        }

        private void pbEsc_WindowActions( object sender, WindowActionsEventArgs e )
        {
          switch ( e.ActionType )
          {
            case WindowActionsEventArgs.Action.WM_KEYUP:
              pbEsc_OnWM_KEYUP( sender, e );
              break;
            case WindowActionsEventArgs.Action.SAM_GotFocus:
              pbEsc_OnSAM_SetFocus( sender, e );
              break;
          }
          return;
        }

        /// <summary>
        /// Mirror of the pbPeriodensalden rule: arrow-up lands on pbEURPeko only when it is
        /// enabled, otherwise on pbPeriodensalden; arrow-down wraps to the first button.
        /// </summary>
        private void pbEsc_OnWM_KEYUP( object sender, WindowActionsEventArgs e )
        {
          e.Handled = true;
          switch ( (int)Sys.wParam )
          {
            case Sys_VIRTUAL.VK_UP:
              if ( pbEURPeko.IsEnabled() )
                pbEURPeko.SetFocus();
              else
                pbPeriodensalden.SetFocus();
              break;
            case Sys_VIRTUAL.VK_DOWN:
              pbFehlendeEuroWerte.SetFocus();
              break;
          }
        }

        private void pbEsc_OnSAM_SetFocus( object sender, WindowActionsEventArgs e )
        {
          e.Handled = true;
          App.Statics.mdiMain.SetStatusBarText( Int.NLSTranslate( "Beendet den Dialog." ) );
        }

        /// <summary>
        /// Adds the four action buttons to frame1 and calls SetChildIndex 0 on each control in
        /// turn, so each call moves that control to the front and pbOk ends up frontmost. Layout is
        /// suspended until the controls are placed, then resumed, and the WindowActions handlers
        /// are attached here. None of the handlers above run unless this method has wired them.
        /// </summary>
        private void InitializeComponent(  )
        {
          this.pbFehlendeEuroWerte = new SalPushbutton();
          this.pbEuroRundungsdifferenzen = new SalPushbutton();
          this.pbPeriodensalden = new SalPushbutton();
          this.pbEURPeko = new SalPushbutton();
          this.frame1.SuspendLayout();
          this.ClientArea.SuspendLayout();
          this.SuspendLayout();
          // 
          // frame1
          // 
          this.frame1.Controls.Add(pbOk);
          this.frame1.Controls.Add(this.pbEURPeko);
          this.frame1.Controls.Add(this.pbPeriodensalden);
          this.frame1.Controls.Add(this.pbEuroRundungsdifferenzen);
          this.frame1.Controls.Add(this.pbFehlendeEuroWerte);
          this.frame1.Size = new System.Drawing.Size(494, 240);
          this.frame1.Controls.SetChildIndex(this.dfsAktion, 0);
          this.frame1.Controls.SetChildIndex(this.pbFehlendeEuroWerte, 0);
          this.frame1.Controls.SetChildIndex(this.pbEuroRundungsdifferenzen, 0);
          this.frame1.Controls.SetChildIndex(this.pbPeriodensalden, 0);
          this.frame1.Controls.SetChildIndex(this.pbEURPeko, 0);
          this.frame1.Controls.SetChildIndex(this.pbOk, 0);
          // 
          // dfsAktion
          // 
          this.dfsAktion.Size = new System.Drawing.Size(474, 42);
          // 
          // pbOk
          // 
          this.pbOk.Location = new System.Drawing.Point(316, 255);
          this.pbOk.TabIndex = 5;
          this.pbOk.Visible = false;
          // 
          // pbEsc
          // 
          this.pbEsc.Location = new System.Drawing.Point(402, 255);
          this.pbEsc.TabIndex = 1;
          this.pbEsc.Text = "Schli&eßen";
          this.pbEsc.WindowActions += new WindowActionsEventHandler(this.pbEsc_WindowActions);
          // 
          // ClientArea
          // 
          this.ClientArea.Size = new System.Drawing.Size(494, 292);
          // 
          // pbFehlendeEuroWerte
          // 
          this.pbFehlendeEuroWerte.Location = new System.Drawing.Point(63, 70);
          this.pbFehlendeEuroWerte.Name = "pbFehlendeEuroWerte";
          this.pbFehlendeEuroWerte.Size = new System.Drawing.Size(360, 25);
          this.pbFehlendeEuroWerte.TabIndex = 1;
          this.pbFehlendeEuroWerte.Text = "&Fehlende Eurowerte...";
          this.pbFehlendeEuroWerte.WindowActions += new WindowActionsEventHandler(this.pbFehlendeEuroWerte_WindowActions);
          // 
          // pbEuroRundungsdifferenzen
          // 
          this.pbEuroRundungsdifferenzen.Location = new System.Drawing.Point(63, 105);
          this.pbEuroRundungsdifferenzen.Name = "pbEuroRundungsdifferenzen";
          this.pbEuroRundungsdifferenzen.Size = new System.Drawing.Size(360, 25);
          this.pbEuroRundungsdifferenzen.TabIndex = 2;
          this.pbEuroRundungsdifferenzen.Text = "Euro-Rundungs&differenzen...";
          this.pbEuroRundungsdifferenzen.WindowActions += new WindowActionsEventHandler(this.pbEuroRundungsdifferenzen_WindowActions);
          // 
          // pbPeriodensalden
          // 
          this.pbPeriodensalden.Location = new System.Drawing.Point(63, 140);
          this.pbPeriodensalden.Name = "pbPeriodensalden";
          this.pbPeriodensalden.Size = new System.Drawing.Size(360, 25);
          this.pbPeriodensalden.TabIndex = 3;
          this.pbPeriodensalden.Text = "&Periodensalden vor 1999...";
          this.pbPeriodensalden.WindowActions += new WindowActionsEventHandler(this.pbPeriodensalden_WindowActions);
          // 
          // pbEURPeko
          // 
          this.pbEURPeko.Location = new System.Drawing.Point(63, 195);
          this.pbEURPeko.Name = "pbEURPeko";
          this.pbEURPeko.Size = new System.Drawing.Size(360, 25);
          this.pbEURPeko.TabIndex = 4;
          this.pbEURPeko.Text = "&Währung EUR in den Personenkonten eintragen...";
          this.pbEURPeko.WindowActions += new WindowActionsEventHandler(this.pbEURPeko_WindowActions);
          // 
          // dlgAuswahlEuroAbgleich
          // 
          this.ClientSize = new System.Drawing.Size(494, 292);
          this.Name = "dlgAuswahlEuroAbgleich";
          this.Text = "Euro";
          this.WindowActions += new WindowActionsEventHandler(this.dlgAuswahlEuroAbgleich_WindowActions);
          this.frame1.ResumeLayout(false);
          this.frame1.PerformLayout();
          this.ClientArea.ResumeLayout(false);
          this.ResumeLayout(false);

        }

        /// <summary>
        /// The static reference is cleared only when it still points to this object, so disposing
        /// an older instance cannot null out the reference to a newer open one.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
          if ( disposing && (components != null) )
              components.Dispose();
          if ( (object) App.Statics.dlgAuswahlEuroAbgleich == (object) this)
            App.Statics.dlgAuswahlEuroAbgleich = null;
          base.Dispose( disposing );
        }
    }
}
