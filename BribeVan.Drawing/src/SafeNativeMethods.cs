/*
 * Groups P/Invoke declarations and a handle check for Windows CE. There, the desktop GDI, kernel,
 * image and user libraries are all served by coredll.dll, so the four name constants keep
 * desktop-style names while pointing at that one library. GDIHelper calls CheckHandle before
 * ReleaseDC, SetBkColor and SetBkMode.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace BribeVan.Drawing
{
    public class SafeNativeMethods
    {

        internal const string Gdi32Dll = "coredll.dll";

        internal const string Kernel32Dll = "coredll.dll";


        internal const string MsImg32Dll = "coredll.dll";

        internal const string User32Dll = "coredll.dll";

        /// <summary>
        /// These are index values for GetDeviceCaps: logical pixels per inch horizontally and
        /// vertically, bits per pixel, and screen width and height in pixels.
        /// </summary>
        public const int LOGPIXELSX = 0x58;

        public const int LOGPIXELSY = 0x5a;

        public const int BITSPIXEL = 12;

        public const int HORZRES = 8;

        public const int VERTRES = 10;

        /// <summary>
        /// 获取设备特性（参考自http://www.pinvoke.net/default.aspx/coredll/GetDeviceCaps.html）
        /// </summary>
        /// <param name="hdc">DC的句柄。</param>
        /// <param name="nIndex">指定将要返回的特性。</param>
        /// <returns>特特性对应的值。 如有错误将返回0 。</returns>
        [DllImport(Gdi32Dll)]
        public static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        /// <summary>
        /// 查询当前调用进程的执行开始到现在所经过的时间，这一时间的单位为oxh11～i1h20秒，其精确度为i微秒.
        /// </summary>
        /// <param name="lpPerformanceCount">返回的时间值，这一值是一个64位数字。</param>
        [DllImport(Kernel32Dll)]
        public static extern void QueryPerformanceCounter(ref long lpPerformanceCount);

        /// <summary>
        /// 每秒钟例行周期中所运行的时间数为频率，该函数提供了这一值，该值为一个64位数字
        /// </summary>
        /// <param name="lpFrequency">函数执行成功后，用来保存每秒运行时间数的参数。</param>
        [DllImport(Kernel32Dll)]
        public static extern void QueryPerformanceFrequency(ref long lpFrequency);

        [DllImport(Gdi32Dll, SetLastError = true)]
        public static extern int SetBitmapBits(IntPtr hbmp, uint cBytes, byte[] lpBits);

        /// <summary>
        /// 检查给定指针是否为空或INVALID_HANDLE_VALUE(-1).
        /// </summary>
        /// <param name="handle"></param>
        internal static void CheckHandle(IntPtr handle)
        {
            // Zero and -1 both count as invalid. The thrown Win32Exception carries whatever last
            // error code the previous call left set.
            if (handle == IntPtr.Zero || handle.ToInt32() == -1)
                throw new System.ComponentModel.Win32Exception(System.Runtime.InteropServices.Marshal.GetLastWin32Error(), "非法指针");
        }
    }
}
