/*
 * Shows and hides one shared native wait dialog. The static constructor creates the native object
 * once, and Begin and End both act on that same object. A null owner is sent as a zero window
 * handle.
 */
using System;
using System.Runtime.InteropServices;

using BribeVan.Drawing;

namespace BribeVan.Presentation
{
	public static class PopupWaitDialog
	{
		// native API

		[DllImport("MZFCWrapper.dll")]
		private static extern IntPtr MzPopupWaitDialogCtor();

		[DllImport("MZFCWrapper.dll")]
		private static extern void MzPopupWaitDialogDispose(IntPtr pObj);

		[DllImport("MZFCWrapper.dll")]
		private static extern bool MzPopupWaitDialogBeginWaitDialog(IntPtr pObj, IntPtr hwndOwner);

		[DllImport("MZFCWrapper.dll")]
		private static extern bool MzPopupWaitDialogEndWaitDialog(IntPtr pObj);

		private static IntPtr pObj;

		static PopupWaitDialog()
		{
			pObj = MzPopupWaitDialogCtor();
		}

		public static void Begin(Form owner)
		{
			MzPopupWaitDialogBeginWaitDialog(pObj, owner == null ? IntPtr.Zero : owner.HWnd);
		}

		/// <summary>
		/// The native result is ignored.
		/// </summary>
		public static void End()
		{
			MzPopupWaitDialogEndWaitDialog(pObj);
		}
	}
}
