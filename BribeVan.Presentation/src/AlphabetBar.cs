/*
 * A control that drives a native alphabet bar through the wrapper library. Each property reads or
 * writes the native object addressed by Handle and keeps no managed copy, so Handle must be set
 * before any property is used. The constructor creates that object with the base class's mouse
 * delegates and then calls SetID. Native commands reach OnMzCommand, which raises
 * CurrentLetterChanged when the command's id matches this control's Id.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Runtime.CompilerServices;

using BribeVan.Drawing;

namespace BribeVan.Presentation
{
	public class AlphabetBar : Control
	{
		// Member variables
		private const string AlphabetTable = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

		// Native API
		[DllImport("MZFCWrapper.dll")]private static extern IntPtr UiAlphabetBarWrapperCtor(MouseEventFunc onLButtonDblClk, MouseEventFunc onLButtonDown, MouseEventFunc onLButtonUp, MouseEventFunc onMouseMove);
		[DllImport("MZFCWrapper.dll")]private static extern int UiAlphabetBarWrapperCalcIndexOfPosition(IntPtr pObj, int xPos, int yPos);
		[DllImport("MZFCWrapper.dll")]private static extern void UiAlphabetBarWrapperEnableZoomAlphabet(IntPtr pObj, bool bEnableZoomAlphabet);
		[DllImport("MZFCWrapper.dll")]private static extern int UiAlphabetBarWrapperGetCount(IntPtr pObj);
		[DllImport("MZFCWrapper.dll")]private static extern int UiAlphabetBarWrapperGetCurIndex(IntPtr pObj);
		[DllImport("MZFCWrapper.dll")][return: MarshalAs(UnmanagedType.LPTStr)]private static extern string UiAlphabetBarWrapperGetCurLetter(IntPtr pObj);
		[DllImport("MZFCWrapper.dll")]private static extern int UiAlphabetBarWrapperGetZoomAlphabetOffset_X(IntPtr pObj);
		[DllImport("MZFCWrapper.dll")]private static extern int UiAlphabetBarWrapperGetZoomAlphabetOffset_Y(IntPtr pObj);
		[DllImport("MZFCWrapper.dll")]private static extern void UiAlphabetBarWrapperSetZoomAlphabetOffset_X(IntPtr pObj, int nXOffset);
		[DllImport("MZFCWrapper.dll")]private static extern void UiAlphabetBarWrapperSetZoomAlphabetOffset_Y(IntPtr pObj, int nYOffset);
		[DllImport("MZFCWrapper.dll")]private static extern void UiAlphabetBarWrapperInvalidate(IntPtr pObj, ref RECT prcUpdate);
		[DllImport("MZFCWrapper.dll")]private static extern bool UiAlphabetBarWrapperIsEnableZoomAlphabet(IntPtr pObj);
		[DllImport("MZFCWrapper.dll")]private static extern int UiAlphabetBarWrapperGetTextColor_Pressed(IntPtr pObj);
		[DllImport("MZFCWrapper.dll")]private static extern void UiAlphabetBarWrapperSetTextColor_Pressed(IntPtr pObj, int clr);

		// Events
		public event EventHandler CurrentLetterChanged;

		/// <summary>
		/// No field backs this flag; each get asks the native object and each set goes straight to
		/// it.
		/// </summary>
		public bool EnableZoom
		{
			get
			{
				return UiAlphabetBarWrapperIsEnableZoomAlphabet(this.Handle);
			}
			set
			{
				UiAlphabetBarWrapperEnableZoomAlphabet(this.Handle, value);
			}
		}

		public int Count
		{
			get
			{
				return UiAlphabetBarWrapperGetCount(this.Handle);
			}
		}

		public int CurrentIndex
		{
			get
			{
				return UiAlphabetBarWrapperGetCurIndex(this.Handle);
			}
		}

		public string CurrentLetter
		{
			get
			{
				// The native bar gives its current letter, so index 2 gives "C" and no letter is
				// given while none is chosen.
				return UiAlphabetBarWrapperGetCurLetter(this.Handle);
			}
		}

		/// <summary>
		/// OffsetX and OffsetY pass the zoom offsets to and from the native object unchanged.
		/// </summary>
		public int OffsetX
		{
			get
			{
				return UiAlphabetBarWrapperGetZoomAlphabetOffset_X(this.Handle);
			}
			set
			{
				UiAlphabetBarWrapperSetZoomAlphabetOffset_X(this.Handle, value);
			}
		}

		public int OffsetY
		{
			get
			{
				return UiAlphabetBarWrapperGetZoomAlphabetOffset_Y(this.Handle);
			}
			set
			{
				UiAlphabetBarWrapperSetZoomAlphabetOffset_Y(this.Handle, value);
			}
		}

		/// <summary>
		/// The native side holds the colour as a packed int, so a set converts with GetRGB and a
		/// get converts back with ConvertRgbToColor; a colour read back has gone through both
		/// conversions.
		/// </summary>
		public Color PressedTextColor
		{
			get
			{
				int rgb = UiAlphabetBarWrapperGetTextColor_Pressed(this.Handle);
				return MzDrawHelper.ConvertRgbToColor(rgb);
			}
			set
			{
				int rgb = MzDrawHelper.GetRGB(value);
				UiAlphabetBarWrapperSetTextColor_Pressed(this.Handle, rgb);
			}
		}

		public AlphabetBar()
		{
			// create native object
			this.Handle = UiAlphabetBarWrapperCtor(LButtonDbClkDelegate, LButtonDownDelegate, LButtonUpDelegate, MouseMoveDelegate);
			SetID();

			// set default size
			this.Width = 50;
		}

		protected virtual void OnCurrentLetterChanged(EventArgs e)
		{
			// With no subscribers the event is null, and nothing is raised.
			if (CurrentLetterChanged != null)
			{
				CurrentLetterChanged(this, e);
			}
		}

		internal override void OnMzCommand(UInt32 wParam, UInt32 lParam)
		{
			// The id sits in the low 16 bits of wParam, so wParam 0x00050007 gives id 7.
			int id = (int)NativeMethods.LOWORD(wParam);
			if (id == this.Id)
			{
				OnCurrentLetterChanged(EventArgs.Empty);
			}

			// The base handler runs for every command, whether or not it matched this bar.
			base.OnMzCommand(wParam, lParam);
		}
	}
}
