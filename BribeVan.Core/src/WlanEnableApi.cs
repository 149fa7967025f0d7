/*
 * Gives direct public access to native Wi-Fi calls: enabling or disabling Wi-Fi, two void calls, a
 * load check, and a read-only IsWifiAvailable property that asks the native side on every read.
 * The public externs bind to entry points with an Ex suffix, so their managed and native names
 * differ.
 */
using System;
using System.Runtime.InteropServices;

namespace BribeVan.Core
{
    /// <summary>
    /// Wifi打开关闭
    /// </summary>
    public sealed class WlanEnableApi
    {

        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "EnableMzWIFIEX", SetLastError = true)]
        public static extern bool EnableMzWIFI(Boolean enable);

        /// <summary>
        /// ShellPostWlan and ResetEmail return void, so callers get no result from them. Any native
        /// error code is readable only through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellPostWlanEx", SetLastError = true)]
        public static extern void ShellPostWlan();

        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ResetEmailEx", SetLastError = true)]
        public static extern void ResetEmail();

        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "IsLoadWIFIEx", SetLastError = true)]
        public static extern Boolean IsLoadWIFI();

        [DllImport("PlatformAPIWrapper.dll", SetLastError = true)]
        static extern bool SettingApiIsWifiAvailable();

        /// <summary>
        /// 指示当前机型是否支持wifi
        /// </summary>
        /// <returns>支持或不支持wifi</returns>
        public static bool IsWifiAvailable
        {
            get
            {
                return SettingApiIsWifiAvailable();
            }
        }
    }
}
