// Blank 16x16 placeholder images: the original pictures are missing. Accept and cancel are
// plain squares of their own colour so that the result mark can be told apart on screen.
using System.Drawing;

namespace VersionViewer
{
	public static class StatusImages
	{
		public static Image GetAcceptImage()
		{
			return Square(Color.Green);
		}

		public static Image GetCancelImage()
		{
			return Square(Color.Red);
		}

		public static Image GetReplaceVersionImage()
		{
			return new Bitmap(16, 16);
		}

		public static Image GetViewConfImage()
		{
			return new Bitmap(16, 16);
		}

		public static Image GetDBSettingsImage()
		{
			return new Bitmap(16, 16);
		}

		private static Image Square(Color color)
		{
			var image = new Bitmap(16, 16);
			using (var graphics = Graphics.FromImage(image))
				graphics.Clear(color);
			return image;
		}
	}
}
