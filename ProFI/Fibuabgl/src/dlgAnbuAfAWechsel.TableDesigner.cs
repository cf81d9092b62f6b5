/*
 * Sets up the selection table's columns and a holder for query working values. InitializeComponent
 * creates 32 column objects, six of them money columns, and hooks each column's WindowActions
 * event to its own handler. It then adds every column to the table between SuspendLayout and
 * ResumeLayout.
 */
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;
namespace Pelsaria.ProFI.Fibuabgl
{
  #region ===========================================================================================  dlgAnbuAfAWechsel
  public partial class dlgAnbuAfAWechsel : clsGlobalDialog
  {
    #region ==============================================================================  tblAuswahlTableWindow
    public partial class tblAuswahlTableWindow : clsGlobalChildTbl
    {
      #region -------------------------------------------------------  InitializeComponent
      private void InitializeComponent()
      {
        this.csRowID = new clsColSpr();
        this.csInvNr = new clsColSpr();
        this.cnUnterNr = new clsColSpr();
        this.csName = new clsColSpr();
        this.cdAfABeginn = new clsColSpr();
        this.csAfAMethode = new clsColSpr();
        this.cnNutzdauer = new clsColSpr();
        this.cnAfAProz = new clsColSpr();
        this.cnKonto = new clsColSpr();
        this.csKSt = new clsColSpr();
        this.cnInvGrp = new clsColSpr();
        this.cnWerk = new clsColSpr();
        this.cnOrt = new clsColSpr();
        this.cnAfAMethode = new clsColSpr();
        this.cnAfABegonnen = new clsColSpr();
        this.cnAHK = new clsGlobalSpalteGeldbetrag();
        this.cnBuchwert = new clsGlobalSpalteGeldbetrag();
        this.cnSchrottwert = new clsGlobalSpalteGeldbetrag();
        this.cnWBWert = new clsGlobalSpalteGeldbetrag();
        this.cnAfABasis = new clsGlobalSpalteGeldbetrag();
        this.cnAfARest = new clsGlobalSpalteGeldbetrag();
        this.cnNDBisher = new clsColSpr();
        this.cnProzBisher = new clsColSpr();
        this.cnSonderRefID = new clsColSpr();
        this.cdSonderBeginn = new clsColSpr();
        this.cnSonderDauer = new clsColSpr();
        this.cnSonderProz = new clsColSpr();
        this.cnSonderBetrag = new clsColSpr();
        this.cnSonderKum = new clsColSpr();
        this.csSerie = new clsColSpr();
        this.cnBuchkreis = new clsColSpr();
        this.cnInventarRefID = new clsColSpr();
        this.SuspendLayout();
        // 
        // csRowID
        // 
        this.csRowID.Name = "csRowID";
        this.csRowID.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.csRowID_WindowActions);
        // 
        // csInvNr
        // 
        this.csInvNr.Name = "csInvNr";
        this.csInvNr.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.csInvNr_WindowActions);
        // 
        // cnUnterNr
        // 
        this.cnUnterNr.Name = "cnUnterNr";
        this.cnUnterNr.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnUnterNr_WindowActions);
        // 
        // csName
        // 
        this.csName.Name = "csName";
        this.csName.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.csName_WindowActions);
        // 
        // cdAfABeginn
        // 
        this.cdAfABeginn.Name = "cdAfABeginn";
        this.cdAfABeginn.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cdAfABeginn_WindowActions);
        // 
        // csAfAMethode
        // 
        this.csAfAMethode.Name = "csAfAMethode";
        this.csAfAMethode.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.csAfAMethode_WindowActions);
        // 
        // cnNutzdauer
        // 
        this.cnNutzdauer.Name = "cnNutzdauer";
        this.cnNutzdauer.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnNutzdauer_WindowActions);
        // 
        // cnAfAProz
        // 
        this.cnAfAProz.Name = "cnAfAProz";
        this.cnAfAProz.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnAfAProz_WindowActions);
        // 
        // cnKonto
        // 
        this.cnKonto.Name = "cnKonto";
        this.cnKonto.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnKonto_WindowActions);
        // 
        // csKSt
        // 
        this.csKSt.Name = "csKSt";
        this.csKSt.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.csKSt_WindowActions);
        // 
        // cnInvGrp
        // 
        this.cnInvGrp.Name = "cnInvGrp";
        this.cnInvGrp.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnInvGrp_WindowActions);
        // 
        // cnWerk
        // 
        this.cnWerk.Name = "cnWerk";
        this.cnWerk.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnWerk_WindowActions);
        // 
        // cnOrt
        // 
        this.cnOrt.Name = "cnOrt";
        this.cnOrt.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnOrt_WindowActions);
        // 
        // cnAfAMethode
        // 
        this.cnAfAMethode.Name = "cnAfAMethode";
        this.cnAfAMethode.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnAfAMethode_WindowActions);
        // 
        // cnAfABegonnen
        // 
        this.cnAfABegonnen.Name = "cnAfABegonnen";
        this.cnAfABegonnen.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnAfABegonnen_WindowActions);
        // 
        // cnAHK
        // 
        this.cnAHK.Name = "cnAHK";
        this.cnAHK.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnAHK_WindowActions);
        // 
        // cnBuchwert
        // 
        this.cnBuchwert.Name = "cnBuchwert";
        this.cnBuchwert.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnBuchwert_WindowActions);
        // 
        // cnSchrottwert
        // 
        this.cnSchrottwert.Name = "cnSchrottwert";
        this.cnSchrottwert.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnSchrottwert_WindowActions);
        // 
        // cnWBWert
        // 
        this.cnWBWert.Name = "cnWBWert";
        this.cnWBWert.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnWBWert_WindowActions);
        // 
        // cnAfABasis
        // 
        this.cnAfABasis.Name = "cnAfABasis";
        this.cnAfABasis.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnAfABasis_WindowActions);
        // 
        // cnAfARest
        // 
        this.cnAfARest.Name = "cnAfARest";
        this.cnAfARest.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnAfARest_WindowActions);
        // 
        // cnNDBisher
        // 
        this.cnNDBisher.Name = "cnNDBisher";
        this.cnNDBisher.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnNDBisher_WindowActions);
        // 
        // cnProzBisher
        // 
        this.cnProzBisher.Name = "cnProzBisher";
        this.cnProzBisher.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnProzBisher_WindowActions);
        // 
        // cnSonderRefID
        // 
        this.cnSonderRefID.Name = "cnSonderRefID";
        this.cnSonderRefID.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnSonderRefID_WindowActions);
        // 
        // cdSonderBeginn
        // 
        this.cdSonderBeginn.Name = "cdSonderBeginn";
        this.cdSonderBeginn.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cdSonderBeginn_WindowActions);
        // 
        // cnSonderDauer
        // 
        this.cnSonderDauer.Name = "cnSonderDauer";
        this.cnSonderDauer.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnSonderDauer_WindowActions);
        // 
        // cnSonderProz
        // 
        this.cnSonderProz.Name = "cnSonderProz";
        this.cnSonderProz.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnSonderProz_WindowActions);
        // 
        // cnSonderBetrag
        // 
        this.cnSonderBetrag.Name = "cnSonderBetrag";
        this.cnSonderBetrag.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnSonderBetrag_WindowActions);
        // 
        // cnSonderKum
        // 
        this.cnSonderKum.Name = "cnSonderKum";
        this.cnSonderKum.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnSonderKum_WindowActions);
        // 
        // csSerie
        // 
        this.csSerie.Name = "csSerie";
        this.csSerie.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.csSerie_WindowActions);
        // 
        // cnBuchkreis
        // 
        this.cnBuchkreis.Name = "cnBuchkreis";
        this.cnBuchkreis.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnBuchkreis_WindowActions);
        // 
        // cnInventarRefID
        // 
        this.cnInventarRefID.Name = "cnInventarRefID";
        this.cnInventarRefID.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnInventarRefID_WindowActions);
        // 
        // tblAuswahlTableWindow
        // 
        this.Controls.Add(this.csRowID);
        this.Controls.Add(this.csInvNr);
        this.Controls.Add(this.cnUnterNr);
        this.Controls.Add(this.csName);
        this.Controls.Add(this.cdAfABeginn);
        this.Controls.Add(this.csAfAMethode);
        this.Controls.Add(this.cnNutzdauer);
        this.Controls.Add(this.cnAfAProz);
        this.Controls.Add(this.cnKonto);
        this.Controls.Add(this.csKSt);
        this.Controls.Add(this.cnInvGrp);
        this.Controls.Add(this.cnWerk);
        this.Controls.Add(this.cnOrt);
        this.Controls.Add(this.cnAfAMethode);
        this.Controls.Add(this.cnAfABegonnen);
        this.Controls.Add(this.cnAHK);
        this.Controls.Add(this.cnBuchwert);
        this.Controls.Add(this.cnSchrottwert);
        this.Controls.Add(this.cnWBWert);
        this.Controls.Add(this.cnAfABasis);
        this.Controls.Add(this.cnAfARest);
        this.Controls.Add(this.cnNDBisher);
        this.Controls.Add(this.cnProzBisher);
        this.Controls.Add(this.cnSonderRefID);
        this.Controls.Add(this.cdSonderBeginn);
        this.Controls.Add(this.cnSonderDauer);
        this.Controls.Add(this.cnSonderProz);
        this.Controls.Add(this.cnSonderBetrag);
        this.Controls.Add(this.cnSonderKum);
        this.Controls.Add(this.csSerie);
        this.Controls.Add(this.cnBuchkreis);
        this.Controls.Add(this.cnInventarRefID);
        this.Name = "tblAuswahl";
        this.ResumeLayout(false);
      }
      #endregion
    }
    #endregion
    private class SqlLocals
    {
      /// <summary>
      /// Every new instance starts with both numbers at zero and an empty error text.
      /// </summary>
      public class GetAfAMethodenLocals
      {
        public SalNumber nX = 0;
        public SalNumber nArt = 0;
        public SalString sError = "";
      }
      public SqlLocals()
      {
      }
    }
  }
  #endregion
}
