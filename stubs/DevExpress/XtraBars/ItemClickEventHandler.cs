// Stand-in for DevExpress XtraBars, built on Windows Forms.
namespace DevExpress.XtraBars
{
	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
}
