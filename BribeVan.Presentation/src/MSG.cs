using System;
using System.Runtime.InteropServices;

namespace BribeVan.Presentation
{
    /// <summary>
    /// A native window message, laid out as the native MSG.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct MSG
    {
        public IntPtr hwnd;
        public uint message;
        public uint wParam;
        public uint lParam;
        public uint time;
        public int ptX;
        public int ptY;
    }
}
