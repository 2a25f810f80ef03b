using System.Windows.Forms;

namespace PELDEBEX.Library.FormLibrary
{
	public static class PELDEBEXMessageBox
	{
		/// <summary>
		/// Shows an OK-only box with no owner window and no icon.
		/// </summary>
		public static DialogResult Show(string text, string caption)
		{
			return MessageBox.Show(text, caption);
		}
	}
}
