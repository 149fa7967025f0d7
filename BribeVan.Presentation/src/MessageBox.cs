/*
 * Wraps the native message box. Every public Show overload fills in defaults (an empty caption,
 * the OK button, no owner) and passes on to the private Show, which picks the owner window and
 * casts the native result to DialogResult.
 */
using System;
using System.Runtime.InteropServices;

namespace BribeVan.Presentation
{
    /// <summary>
    /// The phone's modal message box: it returns when the user answers it.
    /// </summary>
    public static class MessageBox
    {
        /// <summary>
        /// The values are the Win32 MessageBox button flags, which the native call receives
        /// unchanged.
        /// </summary>
        public enum MessageBoxButtons : uint
        {
            OK = 0,
            YesNo = 4,
        }

        /// <summary>
        /// The values are the Win32 dialog return codes; a code outside this list stays a bare
        /// number after the cast.
        /// </summary>
        public enum DialogResult : uint
        {
            None = 0,
            OK = 1,
            Yes = 6,
            No = 7,
        }

        [DllImport("MZFCWrapper.dll")]
        private static extern uint MzMessageBoxShow(IntPtr hWndOwner, [MarshalAs(UnmanagedType.LPWStr)] string text,
            [MarshalAs(UnmanagedType.LPWStr)] string caption, uint buttons);

        public static DialogResult Show(string text)
        {
            return Show(text, string.Empty);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(null, text, caption, MessageBoxButtons.OK);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(null, text, caption, buttons);
        }

        public static DialogResult Show(IMzWindow owner, string text, string caption)
        {
            return Show(owner, text, caption, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Without an owner the box belongs to the application's main window.
        /// </summary>
        private static DialogResult Show(IMzWindow owner, string text, string caption, MessageBoxButtons buttons)
        {
            if (owner == null)
                owner = Application.MainWindow;
            // Before Application.Run sets MainWindow, both are null, and the box gets a zero owner
            // handle.
            return (DialogResult)MzMessageBoxShow(owner == null ? IntPtr.Zero : owner.HWnd, text, caption, (uint)buttons);
        }
    }
}
