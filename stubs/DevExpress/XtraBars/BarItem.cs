// Stand-in for DevExpress XtraBars, built on Windows Forms.
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class BarItem
	{
		private readonly List<ToolStripItem> views = new List<ToolStripItem>();
		private string caption;
		private bool enabled = true;
		private int imageIndex = -1;

		public event ItemClickEventHandler ItemClick;

		public int Id { get; set; }

		public string Name { get; set; }

		public string Caption
		{
			get { return this.caption; }
			set
			{
				this.caption = value;
				this.UpdateViews();
			}
		}

		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				this.enabled = value;
				this.UpdateViews();
			}
		}

		public int ImageIndex
		{
			get { return this.imageIndex; }
			set
			{
				this.imageIndex = value;
				this.UpdateViews();
			}
		}

		internal ToolStripItem CreateView(bool menu)
		{
			ToolStripItem view = menu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
			view.Click += (sender, e) => this.OnClick();
			this.views.Add(view);
			this.UpdateView(view);
			return view;
		}

		protected void UpdateViews()
		{
			this.views.ForEach(this.UpdateView);
		}

		protected virtual void UpdateView(ToolStripItem view)
		{
			view.Text = this.caption;
			view.Enabled = this.enabled;
			view.ImageIndex = this.imageIndex;
		}

		protected virtual void OnClick()
		{
			this.ItemClick?.Invoke(this, new ItemClickEventArgs(this));
		}
	}
}
