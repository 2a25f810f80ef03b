using System.Drawing;
using System.Windows.Forms;

namespace PELDEBEX.Client.Icon
{
	public static class ControlIconList
	{
		/// <summary>
		/// These are indexes into ImageList, and CreateImageList fills every index from Clipboard
		/// through PinnedItem, so they must stay contiguous from zero.
		/// </summary>
		public const int Clipboard = 0;
		public const int Copy = 1;
		public const int Clear = 2;
		public const int PinnedItem = 3;

		public static readonly ImageList ImageList = CreateImageList();

		// The icons' art is missing: each index holds a blank 16x16 placeholder.
		private static ImageList CreateImageList()
		{
			ImageList imageList = new ImageList();
			for (int index = Clipboard; index <= PinnedItem; index++)
			{
				imageList.Images.Add(new Bitmap(16, 16));
			}
			return imageList;
		}

		public static System.Drawing.Icon ToIcon(Image image)
		{
			// Throws InvalidCastException unless the image is a Bitmap.
			return System.Drawing.Icon.FromHandle(((Bitmap)image).GetHicon());
		}
	}
}
