/*
 * The managed paint event delegate and native paint callbacks that receive a device context and
 * rectangles by reference.
 */
using System;
using BribeVan;
using BribeVan.Drawing;
namespace BribeVan.Presentation
{
    public delegate void PaintEventHandler(object sender, PaintEventArgs e);

    /// <summary>
    /// PictureBoxEx hands a delegate of this shape to its native constructor.
    /// </summary>
    public delegate void PaintWinFunc(IntPtr hdcDst, ref RECT prcWin, ref RECT prcUpdate);
    public delegate void PaintWinFunc2(IntPtr hdcDst, ref RECT prcUpdate);
}
