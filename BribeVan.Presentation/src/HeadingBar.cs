using System;
using System.Runtime.InteropServices;
using BribeVan.Drawing;

namespace BribeVan.Presentation
{
	/// <summary>
	/// A panel of BribeVan.
	/// </summary>
	public class HeadingBar : Control
	{
		/// <summary>
		/// Get or set the size of the control.
		/// </summary>
		public override System.Drawing.Size Size
		{
			get
			{
				return base.Size;
			}
			set
			{
				System.Drawing.Size size = value;
				// Any requested height is replaced by the task bar height, so only the width of
				// the assigned size takes effect.
				if (size.Height != Screen.TaskBarHeight)
				{
					size.Height = Screen.TaskBarHeight;
				}
				base.Size = size;
			}
		}

		/// <summary>
		/// Get or set the heeight of the control.
		/// </summary>
		public override int Height
		{
			get
			{
				return base.Height;
			}
			set
			{
				// A height other than the task bar height is silently ignored rather than clamped;
				// for example, setting 50 when TaskBarHeight is 40 leaves the height unchanged.
				if (value != Screen.TaskBarHeight)
				{
					return;
				}
				base.Height = Screen.TaskBarHeight;
			}
		}

		/// <summary>
		/// Get or set the text of the control.
		/// </summary>
		public override string Text
		{
			get
			{
				// Text is read from and written to the native bar object on every access, not
				// cached in this control; the native call hands the text back as a BSTR.
				string text;
				UiHeadingBarWrapperGetBarText(Handle, out text);
				return text;
			}
			set
			{
				UiHeadingBarWrapperSetBarText(Handle, value);
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HeadingBar"/> class.
		/// </summary>
		public HeadingBar()
		{
			// The native bar is created with the managed paint callback, so Handle must be set
			// before SetID and before any size or text access.
			Handle = UiHeadingBarWrapperCtor(PaintWinDelegate);
			SetID();
			// The starting size spans the full screen width at the task bar height.
			Size = new System.Drawing.Size(Screen.Width, Screen.TaskBarHeight);
		}

		/// <summary>
		/// Contains details about Paint method.
		/// </summary>
		/// <param name="hdcDst">A <see cref="System.IntPtr"/> that represents the destination's handle of a device context.</param>
		/// <param name="prcWin">A <see cref="BribeVan.Drawing.RECT"/> ref object holds the rectangle of the window.</param>
		/// <param name="prcUpdate">A <see cref="BribeVan.Drawing.RECT"/> ref object holds the rectangle of the updates.</param>
		protected override void OnDefaultPaintWin(IntPtr hdcDst, ref RECT prcWin, ref RECT prcUpdate)
		{
			// Painting is passed to the native default paint for this bar object.
			UiHeadingBarWrapperDefaultPaintWin(Handle, hdcDst, ref prcWin, ref prcUpdate);
		}

		#region 调用动态链接库

		#region Constructions and Destructions

		// UiHeadingBar * UiHeadingBarWrapperCtor(PaintWinFunc onPaintWin)
		[DllImport("MZFCWrapper.dll", EntryPoint = "UiHeadingBarWrapperCtor")]
		private static extern IntPtr UiHeadingBarWrapperCtor(PaintWinFunc onPaintWin);

		#endregion
		#region Paint Functions

		// void UiHeadingBarWrapperDefaultPaintWin(_In_ UiHeadingBar * pObj,
		// HDC hdcDst, _In_ const RECT & prcWin, _In_ const RECT & prcUpdate)
		[DllImport("MZFCWrapper.dll", EntryPoint = "UiHeadingBarWrapperDefaultPaintWin")]
		private static extern void UiHeadingBarWrapperDefaultPaintWin(IntPtr pObj,
			IntPtr hdcDst, ref RECT prcWin,
			ref RECT prcUpdate);
		#endregion

		// STDMETHOD(GetBarText) (_In_ UiHeadingBar * pObj,
		// _Out_ BSTR * pbstrText) const
		[DllImport("MZFCWrapper.dll", EntryPoint = "UiHeadingBarWrapperGetBarText")]
		private static extern int UiHeadingBarWrapperGetBarText(IntPtr pObj,
			[MarshalAs(UnmanagedType.BStr)] out string pbstrText);

		// STDMETHOD(SetBarText) (_In_ UiHeadingBar * pObj,
		// _In_ const wchar_t * strText) const
		[DllImport("MZFCWrapper.dll", EntryPoint = "UiHeadingBarWrapperSetBarText")]
		private static extern void UiHeadingBarWrapperSetBarText(IntPtr pObj,
			[In][MarshalAs(UnmanagedType.LPWStr)]string strText);
		#endregion
	}
}
