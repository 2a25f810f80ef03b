// Stand-in for DevExpress XtraRichEdit, built on Windows Forms.
// A RichTextBox has no bookmarks, headers or rulers, so the options only hold their settings.
namespace DevExpress.XtraRichEdit
{
	public class RichEditControlOptions
	{
		public DocumentCapabilitiesOptions DocumentCapabilities { get; } = new DocumentCapabilitiesOptions();

		public RulerOptions HorizontalRuler { get; } = new RulerOptions();

		public RulerOptions VerticalRuler { get; } = new RulerOptions();
	}
}
