using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace BribeVan.Drawing
{
	/// <summary>
	/// Native rectangle given by its four edges, laid out as the native RECT.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct RECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;

		public static RECT FromXYWH(int x, int y, int width, int height)
		{
			RECT rc = new RECT();
			rc.left = x;
			rc.top = y;
			rc.right = x + width;
			rc.bottom = y + height;
			return rc;
		}

		public static RECT FromRectangle(Rectangle rect)
		{
			return FromXYWH(rect.X, rect.Y, rect.Width, rect.Height);
		}

		public Rectangle ToRectangle()
		{
			return new Rectangle(left, top, right - left, bottom - top);
		}

		/// <summary>
		/// X, Y, Width and Height are copied straight into left, top, right and bottom; callers
		/// that want edges put them in the Width and Height slots.
		/// </summary>
		public static explicit operator RECT(Rectangle rect)
		{
			RECT rc = new RECT();
			rc.left = rect.X;
			rc.top = rect.Y;
			rc.right = rect.Width;
			rc.bottom = rect.Height;
			return rc;
		}
	}
}
