using System.Drawing;

namespace BribeVan.Drawing
{
	/// <summary>
	/// Converts between Color and the native 0x00BBGGRR colour value; alpha is dropped.
	/// </summary>
	public static class MzDrawHelper
	{
		public static int GetRGB(Color color)
		{
			return color.R | (color.G << 8) | (color.B << 16);
		}

		public static Color ConvertRgbToColor(int rgb)
		{
			return Color.FromArgb(rgb & 0xFF, (rgb >> 8) & 0xFF, (rgb >> 16) & 0xFF);
		}
	}
}
