/*
 * Shows a native popup menu built from a list of labels and returns the index of the chosen label.
 * Show creates the native menu, appends one item per label with an ID offset by MZV2_MID_MIN,
 * tracks the menu and then disposes it, in that order.
 */
using System;
using System.Runtime.InteropServices;
using BribeVan;

namespace BribeVan.Presentation
{
    public static class PopupMenu
    {
        /// <summary>
        /// Item IDs start here. The offset is subtracted from the tracked result to recover a
        /// 0-based index.
        /// </summary>
        const uint MZV2_MID_MIN = 0x00000010;

        [DllImport("MZFCWrapper.dll")]
        private static extern IntPtr MzPopupMenuCtor();
        [DllImport("MZFCWrapper.dll")]
        private static extern void MzPopupMenuDispose(IntPtr pObj);
        [DllImport("MZFCWrapper.dll")]
        private static extern void MzPopupMenuAppendMenuItem(IntPtr pObj, uint uIDNewItem, [MarshalAs(UnmanagedType.LPWStr)] string lpNewItem);
        [DllImport("MZFCWrapper.dll")]
        private static extern int MzPopupMenuMzTrackPopupMenu(IntPtr pObj, IntPtr hWnd, bool bUseCanelButton);

        //返回点中的按钮index
        static public int Show(bool cancel, params string[] buttons)
        {
            IntPtr pMenu = MzPopupMenuCtor();

            // Labels get IDs 0x10, 0x11 and so on in array order. An empty array yields a menu
            // with no items.
            for (UInt32 i = 0; i < buttons.Length; i++)
            {
                MzPopupMenuAppendMenuItem(pMenu, MZV2_MID_MIN + i, buttons[i]);
            }

            // Subtracting the base turns ID 0x11 into index 1. Any result below 0x10 comes back
            // negative; for example, 0 becomes -16. No owner window is passed.
            Int32 iButtonIndex = MzPopupMenuMzTrackPopupMenu(pMenu, IntPtr.Zero, cancel) - (Int32)MZV2_MID_MIN;

            // The native menu is released after tracking returns, once the index has already been
            // computed.
            MzPopupMenuDispose(pMenu);
            return iButtonIndex;
        }
    }
}
