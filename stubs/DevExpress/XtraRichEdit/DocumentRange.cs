// Stand-in for DevExpress XtraRichEdit, built on Windows Forms.
namespace DevExpress.XtraRichEdit
{
	public class DocumentRange
	{
		public DocumentRange(int length)
		{
			this.Length = length;
		}

		public int Length { get; }
	}
}
