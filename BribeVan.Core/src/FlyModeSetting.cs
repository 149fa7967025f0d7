/*
 * Sets flight mode through the native SetFlyModeEx entry point. Any managed exception, such as a
 * missing DLL, becomes false, the same result as a native false.
 */
using System;
using System.Runtime.InteropServices;

namespace BribeVan.Core
{
    public sealed class FlyModeSetting
    {
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "SetFlyModeEx", SetLastError = true)]
        static extern Boolean MzSetFlyMode(IntPtr hWnd, Boolean bFlyMode);

        public static bool SetFlyMode(IntPtr hWnd, bool flyMode)
        {
            try
            {
                return MzSetFlyMode(hWnd, flyMode);
            }
            catch
            {
                return false;
            }

        }
    }
}
