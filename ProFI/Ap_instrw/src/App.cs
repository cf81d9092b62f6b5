namespace Pelsaria.ProFI.Ap_instrw
{
	/// <summary>
	/// Host class of this library: dlgVersionen registers its open instance here, as the dialogs
	/// of a program register theirs in the program's App.
	/// </summary>
	public static class App
	{
		public static class Statics
		{
			public static dlgVersionen dlgVersionen;
		}
	}
}
