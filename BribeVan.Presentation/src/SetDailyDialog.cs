/*
 * Drives a native dialog of up to three numeric items through the wrapper library. SetDailyDialog
 * owns the native object made in its constructor, and its Setting object keeps a managed copy of
 * the item options. Each DailySetting setter clamps where needed, stores the value, then calls an
 * internal SetDailyDialog method that passes it to native code unless the dialog is showing.
 * ShowDialog creates and animates the window, runs it modally and, on OK, copies the three chosen
 * values back into managed fields. Dispose, or the finalizer, releases the native object.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using BribeVan.Drawing;

namespace BribeVan.Presentation
{
	public class SetDailyDialog : IDisposable
	{
		/// <summary>
		/// Native object from MzSetDailyCtor; every wrapper call takes it, so it has to stay alive
		/// until Dispose sets it to zero.
		/// </summary>
		private IntPtr handle;
		private DailySetting setting;

		private AnimationType animateIn;
		private AnimationType animateOut;
        
		/// <summary>
		/// True only while ShowDialog runs; the internal Set methods check it and drop any change
		/// made during that time.
		/// </summary>
		private bool isShowing;

		/// <summary>
		/// Copies of the native item values, refreshed only when ShowDialog ends with OK; they are
		/// 0 before the first OK and keep earlier values after a Cancel.
		/// </summary>
		private int selectedItem1Data;
		private int selectedItem2Data;
		private int selectedItem3Data;

		#region PInvoke Method
		/// <summary>
		/// Every import except the constructor takes the native object as its first argument; the
		/// text imports marshal strings as null-terminated UTF-16 (LPWStr).
		/// </summary>
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern IntPtr MzSetDailyCtor();
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern void MzSetDailyDispose(IntPtr pObj);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern void MzSetDailyCreate(IntPtr pObj, IntPtr hWnd);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern void MzSetDailyEnableDisplayYearData(IntPtr pObj, bool bSetFlag);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern uint MzSetDailyGetSystemTimeFormat(IntPtr pObj);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern bool MzSetDailyIsDisplayYearData(IntPtr pObj);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern bool MzSetDailyIsEnableChangeItemData(IntPtr pObj);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern int MzSetDailyMaxDaysInMonth(IntPtr pObj, int iMonths, int iYears);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern void MzSetDailySetEnableChangeItemData(IntPtr pObj, bool bSetFlag);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern void MzSetDailySetItemCounter(IntPtr pObj, int itemCounter);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern void MzSetDailySetItem1Data(IntPtr pObj, int item1Data);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern void MzSetDailySetItem2Data(IntPtr pObj, int item2Data);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern void MzSetDailySetItem3Data(IntPtr pObj, int item3Data);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern void MzSetDailySetItem1Min(IntPtr pObj, int item1Min);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern void MzSetDailySetItem2Min(IntPtr pObj, int item2Min);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern void MzSetDailySetItem3Min(IntPtr pObj, int item3Min);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern void MzSetDailySetItem1Max(IntPtr pObj, int item1Max);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern void MzSetDailySetItem2Max(IntPtr pObj, int item2Max);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern void MzSetDailySetItem3Max(IntPtr pObj, int item3Max);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern void MzSetDailySetItem1Width(IntPtr pObj, int item1Width);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern void MzSetDailySetItem2Width(IntPtr pObj, int item2Width);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern void MzSetDailySetItem3Width(IntPtr pObj, int item3Width);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern void MzSetDailySetItem1Text(IntPtr pObj, [MarshalAs(UnmanagedType.LPWStr)] string text);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern void MzSetDailySetItem2Text(IntPtr pObj, [MarshalAs(UnmanagedType.LPWStr)] string text);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern void MzSetDailySetItem3Text(IntPtr pObj, [MarshalAs(UnmanagedType.LPWStr)] string text);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern void MzSetDailySetOkText(IntPtr pObj, [MarshalAs(UnmanagedType.LPWStr)] string text);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern void MzSetDailySetCancelText(IntPtr pObj, [MarshalAs(UnmanagedType.LPWStr)] string text);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern int MzSetDailyGetItem1Data(IntPtr pObj);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern int MzSetDailyGetItem2Data(IntPtr pObj);
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern int MzSetDailyGetItem3Data(IntPtr pObj);
		/// <summary>
		/// Returns the native result code, which ShowDialog casts straight to DialogResult.
		/// </summary>
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern int MzSetDailyDoModal(IntPtr pObj);
		/// <summary>
		/// nAnimType receives an AnimationType cast to uint; bShow is true for the opening
		/// animation and false for the closing one.
		/// </summary>
		[
			DllImport(@"MZFCWrapper.dll")
		]
		private static extern void MzSetDailyAnimateWindow(IntPtr pObj, uint nAnimType, bool bShow);
		#endregion

		#region Property
		/// <summary>
		/// Only stored here; ShowDialog hands it to the native animation after creating the window,
		/// so a change takes effect on the next show.
		/// </summary>
		public AnimationType AnimateIn
		{
			get
			{
				return this.animateIn;
			}
			set
			{
				if(value != this.animateIn)
				{
					this.animateIn = value;
				}
			}
		}

		public AnimationType AnimateOut
		{
			get
			{
				return this.animateOut;
			}
			set
			{
				if(value != this.animateOut)
				{
					this.animateOut = value;
				}
			}
		}
		
		/// <summary>
		/// The same DailySetting instance for the dialog's whole life; configure the items through
		/// it before calling ShowDialog.
		/// </summary>
		public DailySetting Setting
		{
			get
			{
				return this.setting;
			}
		}

		public int SelectedItem1Value
		{
			get
			{
				return this.selectedItem1Data;
			}
		}

		public int SelectedItem2Value
		{
			get
			{
				return this.selectedItem2Data;
			}
		}

		public int SelectedItem3Value
		{
			get
			{
				return this.selectedItem3Data;
			}
		}

		/// <summary>
		/// Read and written on the native object directly, with no managed copy and no isShowing
		/// check.
		/// </summary>
		public bool DisplayYear
		{
			get
			{
				return MzSetDailyIsDisplayYearData(handle);
			}
			set
			{
				MzSetDailyEnableDisplayYearData(handle, value);
			}
		}

		/// <summary>
		/// Like DisplayYear, this goes straight to the native object and is not cached.
		/// </summary>
		public bool EnableChangeItemValue
		{
			get
			{
				return MzSetDailyIsEnableChangeItemData(handle);
			}
			set
			{
				MzSetDailySetEnableChangeItemData(handle, value);
			}
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Order matters: the native object is created first because the DisplayYear setter and the
		/// DailySetting constructor both call into it through this handle.
		/// </summary>
		public SetDailyDialog()
		{
			this.handle = MzSetDailyCtor();

			this.animateIn = AnimationType.CenterSlide;
			this.animateOut = AnimationType.CenterSlide;

			this.DisplayYear = true;

			this.setting = new DailySetting(this);

			this.isShowing = false;
		}
		#endregion

		#region Method
		/// <summary>
		/// Each internal Set method forwards one value that DailySetting has already clamped and
		/// stored; while the dialog is showing the native call is skipped, though DailySetting
		/// keeps the new value.
		/// </summary>
		internal void SetItemCounter(int itemCount)
		{
			if (!this.isShowing)
			{
				MzSetDailySetItemCounter(this.handle, itemCount);
			}
		}

		internal void SetItem1Data(int data)
		{
			if (!this.isShowing)
			{
				MzSetDailySetItem1Data(this.handle, data);
			}
		}

		internal void SetItem2Data(int data)
		{
			if (!this.isShowing)
			{
				MzSetDailySetItem2Data(this.handle, data);
			}
		}

		internal void SetItem3Data(int data)
		{
			if (!this.isShowing)
			{
				MzSetDailySetItem3Data(this.handle, data);
			}
		}

		internal void SetItem1Min(int min)
		{
			if (!this.isShowing)
			{
				MzSetDailySetItem1Min(this.handle, min);
			}
		}

		internal void SetItem2Min(int min)
		{
			if (!this.isShowing)
			{
				MzSetDailySetItem2Min(this.handle, min);
			}
		}

		internal void SetItem3Min(int min)
		{
			if (!this.isShowing)
			{
				MzSetDailySetItem3Min(this.handle, min);
			}
		}

		internal void SetItem1Max(int max)
		{
			if (!this.isShowing)
			{
				MzSetDailySetItem1Max(this.handle, max);
			}
		}

		internal void SetItem2Max(int max)
		{
			if (!this.isShowing)
			{
				MzSetDailySetItem2Max(this.handle, max);
			}
		}

		internal void SetItem3Max(int max)
		{
			if (!this.isShowing)
			{
				MzSetDailySetItem3Max(this.handle, max);
			}
		}

		internal void SetItem1Width(int width)
		{
			if (!this.isShowing)
			{
				MzSetDailySetItem1Width(this.handle, width);
			}
		}

		internal void SetItem2Width(int width)
		{
			if (!this.isShowing)
			{
				MzSetDailySetItem2Width(this.handle, width);
			}
		}

		internal void SetItem3Width(int width)
		{
			if (!this.isShowing)
			{
				MzSetDailySetItem3Width(this.handle, width);
			}
		}

		internal void SetItem1Text(string text)
		{
			if (!this.isShowing)
			{
				MzSetDailySetItem1Text(this.handle, text);
			}
		}

		internal void SetItem2Text(string text)
		{
			if (!this.isShowing)
			{
				MzSetDailySetItem2Text(this.handle, text);
			}
		}

		internal void SetItem3Text(string text)
		{
			if (!this.isShowing)
			{
				MzSetDailySetItem3Text(this.handle, text);
			}
		}

		internal void SetOkText(string text)
		{
			if (!this.isShowing)
			{
				MzSetDailySetOkText(this.handle, text);
			}
		}

		internal void SetCancelText(string text)
		{
			if (!this.isShowing)
			{
				MzSetDailySetCancelText(this.handle, text);
			}
		}

		/// <summary>
		/// Passes month then year straight to the native object; it does not depend on isShowing.
		/// </summary>
		public int MaxDaysInMonth(int month, int year)
		{
			return MzSetDailyMaxDaysInMonth(this.handle, month, year);
		}

		/// <summary>
		/// isShowing stays set for the whole call so configuration changes are ignored during the
		/// modal loop; the finally block clears it even when a native call throws.
		/// </summary>
		public DialogResult ShowDialog(IntPtr hWnd)
		{
			this.isShowing = true;

			try
			{
                // The native window is created on each show, given hWnd, and animated in before
                // the modal loop starts.
                MzSetDailyCreate(this.handle, hWnd);
				MzSetDailyAnimateWindow(this.handle, (uint)this.animateIn, true);
				// Blocks until the user closes the dialog; the closing animation runs after it
				// returns and before any values are read.
				DialogResult result = (DialogResult)MzSetDailyDoModal(this.handle);
				MzSetDailyAnimateWindow(this.handle, (uint)this.animateOut, false);
				// Only OK copies the chosen values; any other result leaves SelectedItem1Value to
				// SelectedItem3Value unchanged.
				if (result == DialogResult.OK)
				{
					this.selectedItem1Data = MzSetDailyGetItem1Data(this.handle);
					this.selectedItem2Data = MzSetDailyGetItem2Data(this.handle);
					this.selectedItem3Data = MzSetDailyGetItem3Data(this.handle);
				}

				// The native object stays for the next show and the settings; Dispose releases it.
				return result;
			}
			catch
			{
				// Any exception from the native calls comes back as Cancel, so to callers a
				// failure looks like a user cancel and the selected values stay as they were.
				return DialogResult.Cancel;
			}
			finally
			{
				this.isShowing = false;
			}
		}

		/// <summary>
		/// Releases the native object once; a dialog that is not disposed releases it when it is
		/// collected.
		/// </summary>
		public void Dispose()
		{
			// Zeroing the handle after release makes a second call do nothing.
			if (this.handle != IntPtr.Zero)
			{
				MzSetDailyDispose(this.handle);
				this.handle = IntPtr.Zero;
			}
			// After an explicit Dispose the finalizer has nothing left to do, so it is removed
			// from the finalization queue.
			GC.SuppressFinalize(this);
		}

		~SetDailyDialog()
		{
			Dispose();
		}
		#endregion
	}

	/// <summary>
	/// Managed mirror of the native item options: each setter skips unchanged values, clamps where
	/// needed, stores the result and forwards it through the owner. Because Min and Max start at 0,
	/// set Max, then Min, then the index.
	/// </summary>
	public class DailySetting
	{
		private int iItemCounter;

		private int iItem1Data;
		private int iItem2Data;
		private int iItem3Data;

		private int iItem1Width;
		private int iItem2Width;
		private int iItem3Width;

		private int	iItem1Min;
		private int	iItem2Min;
		private int	iItem3Min;

		private int iItem1Max;
		private int iItem2Max;
		private int iItem3Max;

		private string sItem1;
		private string sItem2;
		private string sItem3;

		private string sBtnOK;
		private string sBtnCancel;

		private SetDailyDialog owner;

		public SetDailyDialog Owner
		{
			get
			{
				return this.owner;
			}
			internal set
			{
				this.owner = value;
			}
		}

		/// <summary>
		/// Values above 3 become 3; there is no lower bound. The change test runs before the clamp,
		/// so setting 5 while the count is already 3 stores and sends 3 again.
		/// </summary>
		public int ItemCount
		{
			get
			{
				return iItemCounter;
			}
			set
			{
				if (value != iItemCounter)
				{
					if (value > 3)
					{
						value = 3;
					}

					iItemCounter = value;
					this.Owner.SetItemCounter(value);
				}
			}
		}

		public int Item1Max
		{
			get
			{
				return this.iItem1Max;
			}
			// A Max below Min is raised to Min, so Max may equal Min. Example: Min 1, Max set to
			// -4 gives Max 1.
			set
			{
				if(value != this.iItem1Max)
				{
					if (value < this.Item1Min)
					{
						value = this.Item1Min;
					}

					this.iItem1Max = value;
					this.owner.SetItem1Max(value);
				}
			}
		}

		public int Item2Max
		{
			get
			{
				return this.iItem2Max;
			}
			// Same rule as Item1Max, against Item2Min.
			set
			{
				if(value != this.iItem2Max)
				{
					if (value < this.Item2Min)
					{
						value = this.Item2Min;
					}

					this.iItem2Max = value;
					this.owner.SetItem2Max(value);
				}
			}
		}

		public int Item3Max
		{
			get
			{
				return this.iItem3Max;
			}
			// Same rule as Item1Max, against Item3Min.
			set
			{
				if(value != this.iItem3Max)
				{
					if (value < this.Item3Min)
					{
						value = this.Item3Min;
					}

					this.iItem3Max = value;
					this.owner.SetItem3Max(value);

				}
			}
		}

		public int Item1Index
		{
			get
			{
				return this.iItem1Data;
			}
			// Clamped into [Min, Max]. With both still at their default 0, setting the index to 7
			// stores 0, which is why Max is set first. Example: Min 1, Max 12, value 15 gives 12.
			set
			{
				if(value != this.iItem1Data)
				{
					if (value < this.Item1Min)
					{
						value = this.Item1Min;
					}
					else if(value > this.Item1Max)
					{
						value = this.Item1Max;
					}

					this.iItem1Data = value;
					this.Owner.SetItem1Data(value);
				}
			}
		}

		public int Item2Index
		{
			get
			{
				return this.iItem2Data;
			}
			// Same clamp as Item1Index, using the second item's bounds.
			set
			{
				if(value != this.iItem2Data)
				{
					if (value < this.Item2Min)
					{
						value = this.Item2Min;
					}
					else if(value > this.Item2Max)
					{
						value = this.Item2Max;
					}

					this.iItem2Data = value;
					this.owner.SetItem2Data(value);
				}
			}
		}

		public int Item3Index
		{
			get
			{
				return this.iItem3Data;
			}
			// Same clamp as Item1Index, using the third item's bounds.
			set
			{
				if(value != this.iItem3Data)
				{
					if (value < this.Item3Min)
					{
						value = this.Item3Min;
					}
					else if(value > this.Item3Max)
					{
						value = this.Item3Max;
					}

					this.iItem3Data = value;
					this.owner.SetItem3Data(value);
				}
			}
		}

		public int Item1Min
		{
			get
			{
				return this.iItem1Min;
			}
			// A Min above Max becomes Max - 1, leaving Min strictly below Max. Example: Max 12,
			// Min set to 20 gives 11; with Max still 0, Min 1 gives -1.
			set
			{
				if(value != this.iItem1Min)
				{
					if (value > this.Item1Max)
					{
						value = this.Item1Max - 1;
					}

					this.iItem1Min = value;
					this.owner.SetItem1Min(value);
				}
			}
		}

		public int Item2Min
		{
			get
			{
				return this.iItem2Min;
			}
			// Same rule as Item1Min, against Item2Max.
			set
			{
				if(value != this.iItem2Min)
				{
					if (value > this.Item2Max)
					{
						value = this.Item2Max - 1;
					}

					this.iItem2Min = value;
					this.owner.SetItem2Min(value);
				}
			}
		}

		public int Item3Min
		{
			get
			{
				return this.iItem3Min;
			}
			// Same rule as Item1Min, against Item3Max.
			set
			{
				if(value != this.iItem3Min)
				{
					if (value > this.Item3Max)
					{
						value = this.Item3Max - 1;
					}

					this.iItem3Min = value;
					this.owner.SetItem3Min(value);
				}
			}
		}

		public int Item1Width
		{
			get
			{
				return this.iItem1Width;
			}
			// Width is stored and forwarded with no range check.
			set
			{
				if(value != this.iItem1Width)
				{
					this.iItem1Width = value;
					this.owner.SetItem1Width(value);
				}
			}
		}

		public int Item2Width
		{
			get
			{
				return this.iItem2Width;
			}
			set
			{
				if(value != this.iItem2Width)
				{
					this.iItem2Width = value;
					this.owner.SetItem2Width(value);
				}
			}
		}

		public int Item3Width
		{
			get
			{
				return this.iItem3Width;
			}
			set
			{
				if(value != this.iItem3Width)
				{
					this.iItem3Width = value;
					this.owner.SetItem3Width(value);
				}
			}
		}

		public string Item1Text
		{
			get
			{
				return this.sItem1;
			}
			set
			{
				// String != compares by value, so assigning equal text makes no native call.
				if(value != this.sItem1)
				{
					this.sItem1 = value;
					this.owner.SetItem1Text(value);
				}
			}
		}

		public string Item2Text
		{
			get
			{
				return this.sItem2;
			}
			set
			{
				if(value != this.sItem2)
				{
					this.sItem2 = value;
					this.owner.SetItem2Text(value);
				}
			}
		}

		public string Item3Text
		{
			get
			{
				return this.sItem3;
			}
			set
			{
				if(value != this.sItem3)
				{
					this.sItem3 = value;
					this.owner.SetItem3Text(value);
				}
			}
		}

		public string OkButtonText
		{
			get
			{
				return this.sBtnOK;
			}
			// Button captions follow the same value comparison and are passed on unchanged.
			set
			{
				if(value != this.sBtnOK)
				{
					this.sBtnOK = value;
					this.owner.SetOkText(value);
				}
			}
		}

		public string CancelButtonText
		{
			get
			{
				return this.sBtnCancel;
			}
			set
			{
				if(value != this.sBtnCancel)
				{
					this.sBtnCancel = value;
					this.owner.SetCancelText(value);
				}
			}
		}

		/// <summary>
		/// owner has to be assigned before the widths, since each Width setter calls through it
		/// into the native object; all three widths start at 140.
		/// </summary>
		internal DailySetting(SetDailyDialog dialog)
		{
			this.owner = dialog;

			this.Item1Width = this.Item2Width = this.Item3Width = 140;
		}
	}
}
