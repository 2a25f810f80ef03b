// Stand-in for DevExpress XtraRichEdit, built on Windows Forms.
using System.Windows.Forms;

namespace DevExpress.XtraRichEdit
{
	public class Document
	{
		private readonly RichTextBox box;

		public Document(RichTextBox box)
		{
			this.box = box;
		}

		public DocumentRange Selection
		{
			get { return new DocumentRange(this.box.SelectionLength); }
		}
	}
}
