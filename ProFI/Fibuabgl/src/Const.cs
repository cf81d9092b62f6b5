/*
 * Adds module constants to the shared base constants: an INI section name, a numeric protocol
 * entry value and a marker text for booking entries.
 */
namespace Pelsaria.ProFI.Fibuabgl
{
    public partial class Const : Basis.Const
	{
		#region INI-Abschnitte

		#region Abgleich

		public const string INI_Section_Abgleich = "Abgleich";

		#endregion Abgleich

		#endregion INI-Abschnitte


		#region Eintrag in tblFiProtokoll

		public const int RPT_DisplayOnScreen = 0xBAFF;

		#endregion Eintrag in tblFiProtokoll

		#region Eintrag in tblFiBuchung
		public const string FI_EINTRAG_JA6010350_KORR = "ANBU_JA6010350_KORR";

		#endregion Eintrag in tblFiBuchung
    }
}
