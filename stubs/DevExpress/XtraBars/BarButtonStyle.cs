// Stand-in for DevExpress XtraBars, built on Windows Forms.
namespace DevExpress.XtraBars
{
	public enum BarButtonStyle
	{
		Default,
		Check
	}
}
