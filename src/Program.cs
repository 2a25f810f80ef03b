using System;
using System.Windows.Forms;

namespace PELDEBEX.Client.Clipboard.Viewer
{
	public static class Program
	{
		/// <summary>
		/// Windows Forms and the clipboard need a single-threaded apartment.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			Application.Run(new FrmClipboardViewer());
		}
	}
}
