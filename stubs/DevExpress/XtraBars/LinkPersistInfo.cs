// Stand-in for DevExpress XtraBars, built on Windows Forms.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class LinkPersistInfo
	{
		private readonly BarItem item;
		private readonly bool beginGroup;

		public LinkPersistInfo(BarItem item)
		{
			this.item = item;
		}

		public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle)
			: this(item)
		{
		}

		public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string keyTip, bool beginGroup, bool visible, bool mostRecentlyUsed, int width, Image glyph, BarItemPaintStyle paintStyle)
			: this(item)
		{
			this.beginGroup = beginGroup;
		}

		internal void AddTo(ToolStripItemCollection items, bool menu)
		{
			if (this.beginGroup)
			{
				items.Add(new ToolStripSeparator());
			}
			items.Add(this.item.CreateView(menu));
		}
	}
}
