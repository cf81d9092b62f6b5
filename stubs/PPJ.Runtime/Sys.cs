// Stand-in for the runtime library (Pelsaria.PPJ.Runtime): Sys, the system variables and constants.
using System;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PPJ.Runtime
{
	/// <summary>System variables (per message) and constants.</summary>
	public static partial class Sys
	{
		public static SalNumber wParam = 0, lParam = 0;
		/// <summary>The command line; element 0 is the exe path.</summary>
		public static SalArray<SalString> strArgArray = new SalArray<SalString>();
		static SalWindowHandle mdi;
		/// <summary>The MDI frame (set by SalMDIForm).</summary>
		public static SalWindowHandle hWndMDI { get { return mdi.Control != null && mdi.Control.IsDisposed ? SalWindowHandle.Null : mdi; } set { mdi = value; } }
		public static readonly SalWindowHandle hWndNULL = SalWindowHandle.Null;
		/// <summary>The window whose message handler is running.</summary>
		public static SalWindowHandle hWndItem => SalWindow.Current;
		/// <summary>The form (or table window of a form) of the window whose handler is running.</summary>
		public static SalWindowHandle hWndForm => SalWindow.CurrentForm;

		public static readonly SalNumber NUMBER_Null = SalNumber.Null;
		public static readonly SalDateTime DATETIME_Null = SalDateTime.Null;
		public static readonly SalString STRING_Null = SalString.Null;

		// messages
		public const int WM_CLOSE = 16, WM_KEYUP = 257, EM_SETSEL = 177,
			SAM_Close = 16, SAM_Create = 8193, SAM_Destroy = 8194, SAM_KillFocus = 8195, SAM_AnyEdit = 8196,
			SAM_SetFocus = 8197, SAM_Click = 8198, SAM_Timer = 8199, SAM_DoubleClick = 8201, SAM_Validate = 8204,
			SAM_CaptionDoubleClick = 8210, SAM_RowValidate = 8221, SAM_FetchRowDone = 8237, SAM_CreateComplete = 8248,
			SAM_ContextMenu = 8264,
			SAM_CLICK = SAM_Click, SAM_CREATE = SAM_Create, SAM_CREATECOMPLETE = SAM_CreateComplete,
			SAM_DOUBLECLICK = SAM_DoubleClick, SAM_FETCHROWDONE = SAM_FetchRowDone,
			SAM_User = 16384, UMSG_CREATE = 16393, UMSG_DESTROY = 16394, PM_POPULATE = 16585;
		public const int VALIDATE_Cancel = 0, VALIDATE_Ok = 1, VALIDATE_OkClearFlag = 2;
		// keys
		public const int VK_BACK = 8, VK_TAB = 9, VK_RETURN = 13, VK_ESCAPE = 27, VK_LEFT = 37, VK_UP = 38, VK_RIGHT = 39, VK_DOWN = 40,
			VK_DELETE = 46, VK_F1 = 112;
		// message boxes
		public const int MB_Ok = 0, MB_OkCancel = 1, MB_AbortRetryIgnore = 2, MB_YesNoCancel = 3, MB_YesNo = 4, MB_RetryCancel = 5,
			MB_IconStop = 16, MB_IconHand = 16, MB_IconQuestion = 32, MB_IconExclamation = 48, MB_IconAsterisk = 64, MB_IconInformation = 64,
			MB_DefButton1 = 0, MB_DefButton2 = 256, MB_DefButton3 = 512,
			IDOK = 1, IDCANCEL = 2, IDABORT = 3, IDRETRY = 4, IDIGNORE = 5, IDYES = 6, IDNO = 7;
		// tables
		public const int TBL_MinRow = -2147423632, TBL_MaxRow = 2147423632, TBL_Error = 2147423633, TBL_RowFetched = 1, TBL_RowDeleted = 2, TBL_NoMoreRows = 3,
			TBL_SortIncreasing = 0, TBL_SortDecreasing = 1,
			ROW_Selected = 2, ROW_Edited = 4, ROW_New = 8, ROW_MarkDeleted = 32, ROW_HideMarks = 256, ROW_Hidden = 8192,
			TBL_Flag_SingleSelection = 0x1000;
		// window types (GetNextChild / GetType)
		public const int TYPE_Any = 0, TYPE_FormWindow = 1, TYPE_DialogBox = 2, TYPE_BkgdText = 2048, TYPE_DataField = 8,
			TYPE_MultilineText = 16, TYPE_PushButton = 32, TYPE_RadioButton = 64, TYPE_CheckBox = 128, TYPE_GroupBox = 256,
			TYPE_ListBox = 512, TYPE_ComboBox = 1024, TYPE_TableWindow = 4096, TYPE_Column = 8192, TYPE_Picture = 16384, TYPE_Frame = 32768;
		// window states
		public const int Window_Invalid = -1, Window_NotVisible = 0, Window_Normal = 1, Window_Minimized = 2, Window_Maximized = 3;
	}

	/// <summary>Alias some handlers use for the key codes.</summary>
	public static class Sys_VIRTUAL { public const int VK_UP = Sys.VK_UP, VK_DOWN = Sys.VK_DOWN, VK_LEFT = Sys.VK_LEFT, VK_RIGHT = Sys.VK_RIGHT; }
}
