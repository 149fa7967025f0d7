/*
 * Shows and hides a native wait dialog. Begin uses the given owner, else the application main
 * window, else no owner (IntPtr.Zero). End closes the dialog, so calls to the two should be
 * paired.
 */
using System;
using System.Runtime.InteropServices;

namespace BribeVan.Presentation
{
	public static class WaitDialog
	{
		public static void Begin(IMzWindow owner)
		{
			IMzWindow window = Application.MainWindow;
			if (owner != null)
			{
				window = owner;
			}
			
			CommonDlgMzBeginWaitDlg((window != null) ? window.HWnd : IntPtr.Zero);
		}
		
		public static void End()
		{
			CommonDlgMzEndWaitDlg();
		}
		
		#region
		[DllImport("MZFCWrapper.dll")]
		private static extern bool CommonDlgMzBeginWaitDlg(IntPtr hwndOwner);
		
		
		[DllImport("MZFCWrapper.dll")]
        private static extern bool CommonDlgMzEndWaitDlg();
		#endregion
	}
}
