// Stand-in for DevExpress XtraRichEdit, built on Windows Forms.
namespace DevExpress.XtraRichEdit
{
	public class RulerOptions
	{
		public RichEditRulerVisibility Visibility { get; set; }
	}
}
