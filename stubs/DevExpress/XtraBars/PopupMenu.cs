// Stand-in for DevExpress XtraBars, built on Windows Forms.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class PopupMenu : Component, ISupportInitialize
	{
		public PopupMenu(IContainer container)
		{
			container.Add(this);
			this.Strip.Opening += (sender, e) => this.BeforePopup?.Invoke(this, e);
		}

		public event CancelEventHandler BeforePopup;

		public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();

		public BarManager Manager { get; set; }

		public string Name { get; set; }

		internal ContextMenuStrip Strip { get; } = new ContextMenuStrip();

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			this.LinksPersistInfo.ForEach(link => link.AddTo(this.Strip.Items, true));
		}
	}
}
