/*
 * Holds one gradient vertex: a position and four 16-bit color channels.
 */
using System.Drawing;

namespace BribeVan.Drawing
{
    public struct TRIVERTEX
    {
        public int x;
        public int y;
        public ushort Red;
        public ushort Green;
        public ushort Blue;
        public ushort Alpha;
        public TRIVERTEX(int x, int y, Color color)
            : this(x, y, color.R, color.G, color.B, color.A)
        {
        }
        public TRIVERTEX(int x, int y, ushort red, ushort green, ushort blue, ushort alpha)
        {
            this.x = x; this.y = y;
            // Each 8-bit channel moves into the high byte of the 16-bit field, e.g. 255 becomes
            // 65280 and 128 becomes 32768.
            this.Red = (ushort)(red << 8);
            this.Green = (ushort)(green << 8);
            this.Blue = (ushort)(blue << 8);
            this.Alpha = (ushort)(alpha << 8);
        }
    }
}
