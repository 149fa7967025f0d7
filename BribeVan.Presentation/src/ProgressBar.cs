/*
 * Wraps a native progress bar and keeps managed copies of its value, range, thin flag and bar
 * type. Each setter returns early when the new value equals the cached one, so a repeated
 * assignment makes no native call. Range and image-type calls always send both halves, and the
 * half that did not change is taken from the cached fields.
 */
using System;
using System.Runtime.InteropServices;

using BribeVan.Drawing;

namespace BribeVan.Presentation
{
	public class ProgressBar : Control
	{
		/// <summary>
		/// Getters read these fields and never query the native object.
		/// </summary>
		private long currentValue;
		private long nMin;
		private long nMax;
		private bool bThin;
		private	ProgressBarType barType;

		[DllImport("MZFCWrapper.dll")]private static extern IntPtr UiProgressBarCtor(PaintWinFunc onPaintWin);
		[DllImport("MZFCWrapper.dll")]private static extern bool UiProgressBarSetCurrentValue(IntPtr pObj, long nCur, bool bUpdate);
		[DllImport("MZFCWrapper.dll")]private static extern bool UiProgressBarSetImageType(IntPtr pObj, bool bThin, int nType);
		[DllImport("MZFCWrapper.dll")]private static extern bool UiProgressBarSetRange(IntPtr pObj, long nMin, long nMax, bool bUpdate);


		public long Value
		{
			get
			{
				return currentValue;
			}
			set
			{
				if (value == currentValue)
				{
					return;
				}

				currentValue = value;
				UiProgressBarSetCurrentValue(this.Handle, value, true);
			}
		}

		public long Maximum
		{
			get
			{
				return this.nMax;
			}
			set
			{
				if (value == nMax)
				{
					return;
				}

				nMax = value;
				// The current Minimum goes with the new maximum, so with Minimum 0, setting
				// Maximum to 200 sends SetRange(0, 200).
				SetRange(Minimum, nMax);
			}
		}

		public long Minimum
		{
			get
			{
				return this.nMin;
			}
			set
			{
				if (value == nMin)
				{
					return;
				}

				nMin = value;
				SetRange(nMin, Maximum);
			}
		}

		public bool ThinBar
		{
			get
			{
				return bThin;
			}
			set
			{
				if (value == this.bThin)
				{
					return;
				}

				this.bThin = value;
				// The cached BarType is sent alongside the new flag.
				SetImageType(bThin, this.BarType);
			}
		}

		public ProgressBarType BarType
		{
			get
			{
				return barType;
			}
			set
			{
				if (value == this.barType)
				{
					return;
				}

				barType = value;
				SetImageType(this.ThinBar, value);
			}
		}

		public ProgressBar()
		{
			this.Handle = UiProgressBarCtor(PaintWinDelegate);
			SetID();
			this.currentValue = 0;
			// Value 0 and range 0 to 100 are pushed so that the native bar matches the cached
			// fields.
			UiProgressBarSetCurrentValue(this.Handle, this.currentValue, true);
			this.nMin = 0; this.nMax = 100;
			SetRange(this.nMin, this.nMax);
			// Only the field is set here and nothing is sent, so assigning BarType = Turquoise
			// later returns early with no native call.
			this.barType = ProgressBarType.Turquoise;
		}

		private void SetRange(long nMin, long nMax)
		{
			UiProgressBarSetRange(this.Handle, nMin, nMax, true);
		}

		private void SetImageType(bool thinBar, ProgressBarType progressType)
		{
			UiProgressBarSetImageType(this.Handle, thinBar, (int)progressType);
		}

	}
}
