using System.Windows.Forms;

namespace PELDEBEX.Library.FormLibrary
{
	public class BaseForm : Form
	{
	}
}
