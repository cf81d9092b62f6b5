/*
 * Holds module-wide static state for the reconciliation menu handlers: one SQL handle and one
 * list-window helper. Both sit in static fields of Var.Statics, which extends the base Statics
 * class.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.ProFI.Fibuabgl;
using Pelsaria.ProFI.General;
using Pelsaria.ProFI.Fibuabgl.Classes;

namespace Pelsaria.ProFI.Fibuabgl
{
    public static partial class Var
    {
        #region Statics

        public class Statics : Basis.Var.Statics
        {
            #region Private

            #region Instance fields

			/// <summary>
			/// Starts as SalSqlHandle.Null and is never assigned in this file. The menu handlers
			/// pass its current value to three dialogs, so those dialogs see whatever it holds at
			/// click time.
			/// </summary>
			public static SalSqlHandle ghSqlFibuAbgleich = SalSqlHandle.Null;

            #endregion Instance fields

            #region Methods

            #endregion Methods

            #endregion Private

            #region Public

			//FiAbControl
			public static fcFiAb_ListWindow gFiAbListWindow = new fcFiAb_ListWindow();
            
            #endregion Public
        }

        #endregion Statics

        #region Externals

        #endregion Externals

        #region Variables

        #region Global Variables

        #region Variables

        #endregion Variables

        #endregion Global Variables

        #region Undeclared Variables

#pragma warning disable 1591

        #endregion Undeclared Variables

        #endregion Variables
    }
}
