// Stand-in for DevExpress XtraRichEdit, built on Windows Forms.
namespace DevExpress.XtraRichEdit
{
	public enum RichEditViewType
	{
		Simple
	}
}
