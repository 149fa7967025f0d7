/*
 * Fills a rectangle with a two-color gradient through GDIHelper.GradientFill on the Graphics'
 * device context, with startColor at the top-left vertex and endColor at the bottom-right.
 */
using System;
using System.Drawing;

namespace BribeVan.Drawing
{
    public sealed class GradientFill
    {
        public static bool Fill(Graphics gr, Rectangle rc, Color startColor, Color endColor, FillDirection fillDir)
        {
            TRIVERTEX[] pVert = new TRIVERTEX[2];
            pVert[0] = new TRIVERTEX(rc.X, rc.Y, startColor);
            pVert[1] = new TRIVERTEX(rc.Right, rc.Bottom, endColor);
            GRADIENT_RECT[] gRect = new GRADIENT_RECT[] { new GRADIENT_RECT(0, 1) };

            IntPtr hDC = gr.GetHdc();
            // fillDir is passed as the mode number, and the call's result is returned unchanged.
            bool ret = GDIHelper.GradientFill(hDC, pVert, (uint)pVert.Length, gRect, (uint)gRect.Length, (uint)fillDir);
            gr.ReleaseHdc(hDC);
            return ret;
        }
    }
}
