// Stand-in for DevExpress XtraBars, built on Windows Forms.
namespace DevExpress.XtraBars
{
	public enum BarDockStyle
	{
		None,
		Left,
		Top,
		Right,
		Bottom
	}
}
