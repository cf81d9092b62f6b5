// Stand-in for the runtime library (Pelsaria.PPJ.Runtime): the other names under which the code refers to
// message numbers (all equal to the Sys constants).
namespace Pelsaria.PPJ.Runtime.Windows
{
	public static class WindowActionID
	{
		public const int WA_UMSG_CREATE = Sys.UMSG_CREATE, WA_UMSG_DESTROY = Sys.UMSG_DESTROY, WA_SAM_CLOSE = Sys.SAM_Close,
			WA_SAM_CREATE = Sys.SAM_Create, WA_SAM_CLICK = Sys.SAM_Click;
	}
	public static class WindowActionType { public const int SAM_Click = Sys.SAM_Click, SAM_SetFocus = Sys.SAM_SetFocus, SAM_Create = Sys.SAM_Create; }
	public static class ActionType { public const int SAM_Click = Sys.SAM_Click; }
	public static class SalMessage { public const int SAM_Create = Sys.SAM_Create; }
	public static class WindowActionsTypes
	{
		public enum EventType { SAM_Create = Sys.SAM_Create, SAM_Click = Sys.SAM_Click, UMSG_Create = Sys.UMSG_CREATE, UMSG_Destroy = Sys.UMSG_DESTROY }
	}
}

namespace Pelsaria.PPJ.Runtime
{
	public static class Constants
	{
		public const int SAM_CLICK = Sys.SAM_Click, SAM_CREATE = Sys.SAM_Create, SAM_CREATECOMPLETE = Sys.SAM_CreateComplete,
			SAM_DOUBLECLICK = Sys.SAM_DoubleClick, SAM_FETCHROWDONE = Sys.SAM_FetchRowDone;
	}
}
