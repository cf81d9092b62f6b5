// Pelsaria.ProFI.Basis.Const and the message constant groups: message numbers, box styles and answers, database brands.
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.ProFI.Basis
{
    /// <summary>Constants of the product (the module's Const derives from it).</summary>
    public class Const
    {
        /// <summary>
        /// The protected constructor keeps Const from being created on its own; only a derived
        /// class can construct it, and the constants are read through the type.
        /// </summary>
        protected Const() { }
        /// <summary>
        /// Each of these takes its value from the runtime's Sys, so handlers comparing against them
        /// match the messages the runtime sends.
        /// </summary>
        public const int WM_CLOSE = Sys.WM_CLOSE, WM_KEYUP = Sys.WM_KEYUP;
        public const int SAM_Create = Sys.SAM_Create, SAM_Click = Sys.SAM_Click, SAM_SetFocus = Sys.SAM_SetFocus, SAM_DoubleClick = Sys.SAM_DoubleClick,
            SAM_Validate = Sys.SAM_Validate, SAM_CreateComplete = Sys.SAM_CreateComplete;
        public const int SAM_User = Sys.SAM_User, UMSG_Create = Sys.UMSG_CREATE, UMSG_Destroy = Sys.UMSG_DESTROY;
        /// <summary>
        /// These product messages are literal numbers. clsGlobalCombo reacts to PM_Enable and
        /// PM_Disable, and the edit field reacts to PM_ClearField, so changing a value changes what
        /// those controls handle.
        /// </summary>
        public const int PM_Sql = 16584, PM_Populate = 16585, PM_Hallo = 16686, PM_Ciao = 16687, PM_F2 = 16690, PM_ClearField = 16704,
            PM_Enable = 16713, PM_Disable = 16714, PM_Waehrung = 16719;
        /// <summary>
        /// These styles are bit flags combined with |, as in MB_YesNo | MB_IconStop |
        /// MB_DefButton2.
        /// </summary>
        public const int MB_Ok = Sys.MB_Ok, MB_YesNo = Sys.MB_YesNo, MB_IconStop = Sys.MB_IconStop, MB_IconQuestion = Sys.MB_IconQuestion,
            MB_IconAsterisk = Sys.MB_IconAsterisk, MB_DefButton2 = Sys.MB_DefButton2;
        /// <summary>
        /// These are the answers a message box returns; __dlgGlobalException checks its result
        /// against IDYES.
        /// </summary>
        public const int IDOK = Sys.IDOK, IDYES = Sys.IDYES, IDNO = Sys.IDNO;
        /// <summary>Database brands in gnDatabaseBrand (low byte): 1 SQLBase, 8 SQL Server, 28 Oracle, 32 PostgreSQL.</summary>
        public const int DBMS_SQLBase = 1, DBMS_SqlServer = 8, DBMS_Oracle = 28, DBMS_PostgreSQL = 32;
    }

    /// <summary>
    /// Each group repeats values from Const under another class name, so the values follow Const.
    /// </summary>
    public static class GlobalConstants { public const int SAM_Create = Const.SAM_Create, SAM_Click = Const.SAM_Click, SAM_SetFocus = Const.SAM_SetFocus, WM_KEYUP = Const.WM_KEYUP; }
    public static class ActionTypes { public const int SAM_Click = Const.SAM_Click, SAM_SetFocus = Const.SAM_SetFocus, UMSG_Create = Const.UMSG_Create, WM_KEYUP = Const.WM_KEYUP; }
    public static class UserActionConstants
    {
        public const int SAM_Create = Const.SAM_Create, SAM_Click = Const.SAM_Click, SAM_Validate = Const.SAM_Validate, UMSG_Create = Const.UMSG_Create,
            UMSG_Destroy = Const.UMSG_Destroy, PM_Ciao = Const.PM_Ciao, PM_ClearField = Const.PM_ClearField, PM_F2 = Const.PM_F2;
    }
    /// <summary>User messages as SAM_User + number.</summary>
    public static class UserActionType { public const int USER = Const.SAM_User; }
    /// <summary>
    /// These are plain numbers with no SAM_User offset built in.
    /// </summary>
    public static class UserAction { public const int Create = 9, PM_Populate = 201; }
}
