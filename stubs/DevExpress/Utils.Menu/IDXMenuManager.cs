// Stand-in for the menu manager type of DevExpress.Utils.Menu.
namespace DevExpress.Utils.Menu
{
	public interface IDXMenuManager
	{
	}
}
