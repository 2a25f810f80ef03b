// Stand-in for DevExpress XtraBars, built on Windows Forms.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraBars
{
	public class BarManager : Component, ISupportInitialize, IDXMenuManager
	{
		private readonly List<ToolStrip> strips = new List<ToolStrip>();
		private ImageList images;

		public BarManager(IContainer container)
		{
			container.Add(this);
		}

		public List<Bar> Bars { get; } = new List<Bar>();

		public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();

		public List<BarItem> Items { get; } = new List<BarItem>();

		public Control Form { get; set; }

		public int MaxItemId { get; set; }

		public ImageList Images
		{
			get { return this.images; }
			set
			{
				this.images = value;
				this.strips.ForEach(strip => strip.ImageList = value);
			}
		}

		public void SetPopupContextMenu(Control control, PopupMenu menu)
		{
			control.ContextMenuStrip = menu.Strip;
			this.AddStrip(menu.Strip);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			foreach (Bar bar in this.Bars)
			{
				ToolStrip strip = new ToolStrip { Dock = DockStyle.Fill };
				bar.LinksPersistInfo.ForEach(link => link.AddTo(strip.Items, false));
				this.DockControls.First(control => control.Dock.ToString() == bar.DockStyle.ToString()).Controls.Add(strip);
				this.AddStrip(strip);
			}
		}

		private void AddStrip(ToolStrip strip)
		{
			strip.ImageList = this.images;
			this.strips.Add(strip);
		}
	}
}
