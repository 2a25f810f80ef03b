// Stand-in for DevExpress XtraRichEdit, built on Windows Forms.
using System.Windows.Forms;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraRichEdit
{
	public class RichEditControl : RichTextBox
	{
		public RichEditControl()
		{
			this.Document = new Document(this);
		}

		public string RtfText
		{
			get { return this.Rtf; }
			set { this.Rtf = value; }
		}

		public Document Document { get; }

		public RichEditViewType ActiveViewType { get; set; }

		public IDXMenuManager MenuManager { get; set; }

		public RichEditControlOptions Options { get; } = new RichEditControlOptions();
	}
}
