using System;
using System.Runtime.InteropServices;

namespace PELDEBEX.Utils.Common
{
	public static class User32
	{
		/// <summary>
		/// Returns the next viewer in the chain, which the caller must keep so it can forward
		/// WM_DRAWCLIPBOARD and WM_CHANGECBCHAIN.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr SetClipboardViewer(IntPtr hWndNewViewer);

		[DllImport("user32.dll")]
		public static extern bool ChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext);

		[DllImport("user32.dll")]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
	}
}
