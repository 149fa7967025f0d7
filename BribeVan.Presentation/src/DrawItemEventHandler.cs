/*
 * Delegates for owner-drawn items: a native-style callback that receives a device context, an item
 * index and rectangles by reference, and a managed event handler.
 */
using System;
using BribeVan.Drawing;

namespace BribeVan.Presentation
{
    internal delegate void DrawItemDelegate(IntPtr hdcDst, int nIndex, ref RECT prcItem, ref RECT prcWin, ref RECT prcUpdate);
    public delegate void DrawItemEventHandler(object sender, DrawItemEventArgs e);
}
