// Stand-in for DevExpress XtraRichEdit, built on Windows Forms.
namespace DevExpress.XtraRichEdit
{
	public class DocumentCapabilitiesOptions
	{
		public DocumentCapability Bookmarks { get; set; }

		public DocumentCapability HeadersFooters { get; set; }
	}
}
