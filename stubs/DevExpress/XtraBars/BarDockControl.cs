// Stand-in for DevExpress XtraBars, built on Windows Forms.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class BarDockControl : Control
	{
		public BarManager Manager { get; set; }
	}
}
