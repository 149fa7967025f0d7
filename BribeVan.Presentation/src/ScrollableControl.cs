using System;
using System.Runtime.InteropServices;

namespace BribeVan.Presentation
{
	/// <summary>
	/// A native container that holds child controls and scrolls them vertically when they reach
	/// below its bottom edge.
	/// </summary>
	public class ScrollableControl : Control
	{
		public ScrollableControl()
		{
			// The native window is created before SetID runs, so SetID works on this handle.
			Handle = UiScrollWinCtor();
			SetID();
			VScroll = true;
		}

		[DllImport("MZFCWrapper.dll")]
		private static extern IntPtr UiScrollWinCtor();
	}
}
