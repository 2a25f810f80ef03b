// Stand-in for DevExpress XtraBars, built on Windows Forms.
namespace DevExpress.XtraBars
{
	public class BarOptions
	{
		public bool UseWholeRow { get; set; }
	}
}
