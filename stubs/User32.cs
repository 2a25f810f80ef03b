// Stand-in for user32.dll's clipboard viewer chain, which Mono lacks: it keeps the chain's first viewer
// in this process, and a timer tells it of each change of the clipboard's text or RTF.
using System;
using System.Reflection;
using System.Windows.Forms;
using PELDEBEX.Client.Clilpboard.Viewer;

namespace PELDEBEX.Utils.Common
{
	public static class User32
	{
		private static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
		private static IntPtr firstViewer;
		private static Timer watcher;
		private static string lastContent;

		public static IntPtr SetClipboardViewer(IntPtr hWndNewViewer)
		{
			IntPtr next = firstViewer;
			firstViewer = hWndNewViewer;
			lastContent = ReadContent();
			SendMessage(hWndNewViewer, (int)Msgs.WM_DRAWCLIPBOARD, IntPtr.Zero, IntPtr.Zero);
			if (watcher == null)
			{
				watcher = new Timer { Interval = 500 };
				watcher.Tick += OnWatcherTick;
				watcher.Start();
			}
			return next;
		}

		public static bool ChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext)
		{
			if (hWndRemove == firstViewer)
			{
				firstViewer = hWndNewNext;
			}
			else
			{
				SendMessage(firstViewer, (int)Msgs.WM_CHANGECBCHAIN, hWndRemove, hWndNewNext);
			}
			if (firstViewer == IntPtr.Zero)
			{
				watcher?.Dispose();
				watcher = null;
			}
			return true;
		}

		public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
		{
			Control control = Control.FromHandle(hWnd);
			if (control == null)
			{
				return IntPtr.Zero;
			}
			object[] arguments = { Message.Create(hWnd, msg, wParam, lParam) };
			wndProc.Invoke(control, arguments);
			return ((Message)arguments[0]).Result;
		}

		private static void OnWatcherTick(object sender, EventArgs e)
		{
			string content = ReadContent();
			if (content != lastContent)
			{
				lastContent = content;
				SendMessage(firstViewer, (int)Msgs.WM_DRAWCLIPBOARD, IntPtr.Zero, IntPtr.Zero);
			}
		}

		private static string ReadContent()
		{
			try
			{
				IDataObject data = Clipboard.GetDataObject();
				return data?.GetData(DataFormats.Rtf) + "\0" + data?.GetData(DataFormats.Text);
			}
			catch (Exception)
			{
				// An unreadable clipboard counts as one change, so that the viewer meets the error itself.
				return null;
			}
		}
	}
}
