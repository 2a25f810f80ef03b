namespace PELDEBEX.Client.Clilpboard.Viewer
{
	/// <summary>
	/// Win32 message numbers that a window in the clipboard viewer chain receives.
	/// </summary>
	public enum Msgs
	{
		WM_DRAWCLIPBOARD = 0x0308,
		WM_CHANGECBCHAIN = 0x030D
	}
}
