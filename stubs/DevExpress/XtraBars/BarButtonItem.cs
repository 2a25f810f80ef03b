// Stand-in for DevExpress XtraBars, built on Windows Forms.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class BarButtonItem : BarItem
	{
		private bool down;

		public event ItemClickEventHandler DownChanged;

		public BarButtonStyle ButtonStyle { get; set; }

		public bool Down
		{
			get { return this.down; }
			set
			{
				if (this.down != value)
				{
					this.down = value;
					this.UpdateViews();
					this.DownChanged?.Invoke(this, new ItemClickEventArgs(this));
				}
			}
		}

		protected override void UpdateView(ToolStripItem view)
		{
			base.UpdateView(view);
			if (view is ToolStripButton button)
			{
				button.Checked = this.down;
			}
		}

		protected override void OnClick()
		{
			if (this.ButtonStyle == BarButtonStyle.Check)
			{
				this.Down = !this.down;
			}
			base.OnClick();
		}
	}
}
