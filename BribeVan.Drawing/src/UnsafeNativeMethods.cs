using System;
using System.Runtime.InteropServices;

namespace BribeVan.Drawing
{
	internal static class UnsafeNativeMethods
	{
		/// <summary>
		/// A zero window handle gives the DC of the whole screen.
		/// </summary>
		[DllImport(SafeNativeMethods.User32Dll, SetLastError = true)]
		public static extern IntPtr GetDC(IntPtr hWnd);

		[DllImport(SafeNativeMethods.User32Dll, SetLastError = true)]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
	}
}
