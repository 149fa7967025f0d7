/*
 * Wraps Windows CE coredll graphics calls. Raw P/Invoke declarations for gradient fills, alpha
 * blending and bit-block transfers are exposed directly. The DC and background helpers check their
 * handle with SafeNativeMethods.CheckHandle and turn a native failure result into a Win32Exception
 * carrying the last error code. A DC obtained through GetDC or GetWindowDC is handed back through
 * ReleaseDC with the same window handle. GRADIENT_RECT names the two vertices of one rectangle for
 * GradientFill.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing;

namespace BribeVan.Drawing
{
    /// <summary>
    /// @均是 <宏定义> 及<Native function Def。>，详细可查阅M8（BribeVan）法文档:
    /// 完整路径为:%SDK_PATH% Files\Windows Mobile 5.0 SDK\WcePkgs\CreateCERunTimeCar。
    /// </summary>
    sealed internal class GDIHelper
    {
        /// <summary>
        /// Mode values for GradientFill's dwMode. H and V fill rectangles horizontally or
        /// vertically from GRADIENT_RECT pairs, and TRIANGLE expects a triangle mesh instead.
        /// </summary>
        public const int GRADIENT_FILL_RECT_H = 0x00000000;
        public const int GRADIENT_FILL_RECT_V = 0x00000001;
        public const int GRADIENT_FILL_TRIANGLE = 0x00000002;

        /// <summary>
        /// SetLastError lets a false result be followed by Marshal.GetLastWin32Error. Each pMesh
        /// entry indexes into pVertex, and dwNumMesh counts the GRADIENT_RECT entries.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern bool GradientFill(IntPtr hdc, TRIVERTEX[] pVertex, uint dwNumVertex, GRADIENT_RECT[] pMesh, uint dwNumMesh, uint dwMode);

        [DllImport("coredll", EntryPoint = "GetWindowDC", SetLastError = true)]
        static extern IntPtr GetWindowDCCE(IntPtr hwnd);

        [DllImport("coredll", EntryPoint = "GetDC", SetLastError = true)]
        static extern IntPtr GetDCCE(IntPtr hwnd);

        [DllImport("coredll.dll", EntryPoint = "SetBkColor", SetLastError = true)]
        static extern uint SetBkColorCE(IntPtr hdc, int crColor);

        [DllImport("coredll.dll", EntryPoint = "SetBkMode", SetLastError = true)]
        static extern int SetBkModeCE(IntPtr hdc, int iBkMode);

        [DllImport("coredll.dll")]
        public static extern int AlphaBlend(IntPtr hdcDest, int xDest, int yDest, int widthDest, int heightDest, IntPtr hdcSrc, int xSrc, int ySrc, int widthSrc, int heightSrc, BlendFunction blendFunction);

        [DllImport("coredll.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        [DllImport("coredll.dll")]
        public static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, TernaryRasterOperations dwRop);


        public static IntPtr GetWindowDC(IntPtr hWnd)
        {
            // A zero result is turned into an exception.
            IntPtr hdc = GetWindowDCCE(hWnd);
            if (hdc == System.IntPtr.Zero)
                throw new Win32Exception(Marshal.GetLastWin32Error(), "GetWindowDC函数执行失败");
            return hdc;
        }

        /// <summary>
        /// Same as GetWindowDC but for the window's client area; a zero handle throws instead of
        /// being returned.
        /// </summary>
        public static IntPtr GetDC(IntPtr hWnd)
        {
            IntPtr hdc = GetDCCE(hWnd);
            if (hdc == System.IntPtr.Zero)
                throw new Win32Exception(Marshal.GetLastWin32Error(), "GetDC函数执行失败！");
            return hdc;
        }

        public static void ReleaseDC(IntPtr handle, IntPtr hdc)
        {
            SafeNativeMethods.CheckHandle(hdc);

            // ReleaseDC returns 0 when the DC was not released, and that result is raised as an
            // exception rather than ignored.
            if (UnsafeNativeMethods.ReleaseDC(handle, hdc) == 0)
                throw new Win32Exception(Marshal.GetLastWin32Error(), "ReleaseDC函数执行失败");
            return;
        }

        public static int SetBkColor(IntPtr hdc, int crColor)
        {
            SafeNativeMethods.CheckHandle(hdc);

            uint iPreviousColor = SetBkColorCE(hdc, crColor);
            if (iPreviousColor == 4294967295)       //即 0xffffffff;设置错误上情况
                throw new Win32Exception(Marshal.GetLastWin32Error(), "设置背景颜色失败.");
           
            // Convert.ToInt32 throws OverflowException above int.MaxValue. The 0xFFFFFFFF sentinel
            // has already been rejected above, so a normal previous colour value passes through
            // unchanged.
            return System.Convert.ToInt32(iPreviousColor);
        }

        public static BackgroundMode SetBkMode(IntPtr hdc, BackgroundMode iBkMode)
        {
            SafeNativeMethods.CheckHandle(hdc);

            int iPreviousMode = SetBkModeCE(hdc, (int)iBkMode);
            // SetBkMode returns the previous mode, or 0 on failure, so zero is the error signal.
            // The previous mode is cast back to BackgroundMode so callers can restore it.
            if (iPreviousMode == 0)
                throw new Win32Exception(Marshal.GetLastWin32Error(), "BackgroundMode函数执行失败。");

            return (BackgroundMode)iPreviousMode;
        }

       /// <summary>
       /// 绘制半透明图片  （此函数尚未经过测试！！）
       /// </summary>
       /// <param name="gx">目标</param>
       /// <param name="image">源图</param>
       /// <param name="transp">透明值</param>
        public static void DrawAlpha(Graphics gx, Bitmap image, byte transp, int x, int y) {
            // The same blend as the Graphics extension, which the library's own drawing uses.
            GraphicsExtension.DrawAlpha(gx, image, transp, x, y);
        }
    }
    //渐变矩形结构 该结构定义了渐变矩形的一个绘制三角形的两个顶点的指数。
    public struct GRADIENT_RECT
    {
        /// <summary>
        /// Index of the rectangle's upper-left vertex in the TRIVERTEX array passed to
        /// GradientFill; LowerRight is the opposite corner.
        /// </summary>
        public uint UpperLeft;
        public uint LowerRight;
        public GRADIENT_RECT(uint ul, uint lr)
        {
            UpperLeft = ul;
            LowerRight = lr;
        }
    }
}
