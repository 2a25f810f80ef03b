// Stand-in for DevExpress XtraBars, built on Windows Forms.
using System.Collections.Generic;

namespace DevExpress.XtraBars
{
	public class Bar
	{
		public string BarName { get; set; }

		public int DockCol { get; set; }

		public int DockRow { get; set; }

		public BarDockStyle DockStyle { get; set; }

		public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();

		public BarOptions OptionsBar { get; } = new BarOptions();

		public string Text { get; set; }
	}
}
