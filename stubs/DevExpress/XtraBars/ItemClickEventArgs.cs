// Stand-in for DevExpress XtraBars, built on Windows Forms.
using System;

namespace DevExpress.XtraBars
{
	public class ItemClickEventArgs : EventArgs
	{
		public ItemClickEventArgs(BarItem item)
		{
			this.Item = item;
		}

		public BarItem Item { get; }
	}
}
