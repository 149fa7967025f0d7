/*
 * Exposes network status, the missed-call count, and GPRS connect and disconnect through
 * PlatformAPIWrapper.dll. The four GprsConnect overloads fill in defaults, IntPtr.Zero for the
 * window and GprsAppType.Default for the type, and all end in the two-argument overload, which
 * makes the one native start call. GprsDisconnect likewise funnels into its handle overload.
 * Success is judged by comparing the native int with RESULT_OK.
 */
using System;
using System.Runtime.InteropServices;

namespace BribeVan.Core
{
    /// <summary>
    /// 网络连接状况
    /// </summary>
    /// <remarks>
    /// 当从2G网络切换3G网络时触发Changed事件。
    /// </remarks>
    public static class Networking
    {
        #region Constant

        /// <summary>
        /// These are native result codes. Only RESULT_OK is tested, so RESULT_ERROR and any other
        /// number both read as failure.
        /// </summary>
        private const int RESULT_ERROR = 3;
        private const int RESULT_OK = 1;

        #endregion

        #region PinvokeDllImport

        [DllImport("PlatformAPIWrapper.dll")]
        static extern int CalllNotifyApiStartGprsConnect2(IntPtr hMainWnd, uint dwAppType);

        [DllImport("PlatformAPIWrapper.dll")]
        static extern int CalllNotifyApiStopGprsConnect2(IntPtr hMainWnd);

        [DllImport("PlatformAPIWrapper.dll")]
        static extern int CalllNotifyApiQueryNetWorkStatus();

        [DllImport("PlatformAPIWrapper.dll")]
        static extern uint CallNotifyApiDial_GetMissCallCnt();

        #endregion

        #region API

        /// <summary>
        /// 当前网络状态
        /// </summary>
        public static NetworkingStatus Status
        {
            get
            {
                // The raw int is cast without a check, so a number outside the declared
                // NetworkingStatus members comes back as an unnamed enum value.
                return (NetworkingStatus)CalllNotifyApiQueryNetWorkStatus();
            }
        }

        /// <summary>
        /// 读取未接来电数
        /// </summary>
        public static uint MissedCallCount
        {
            get
            {
                // Read fresh on each access; nothing is cached.
                return CallNotifyApiDial_GetMissCallCnt();
            }
        }

        /// <summary>
        /// 开启Gprs连接
        /// </summary>
        /// <param name="hMainWnd">调用者主窗体句柄</param>
        /// <remarks>
        /// 如果用户配置了承载SP，那么此函数没有任何影响;
        /// 如果用户没有配置承载SP，则此函数会立即启动GPRS拨号连接;
        /// 当GPRS连接建立完成，系统会发送WM_MZSH_NET_CONNECT消息;
        /// 后续的GPRS连接需求会使用同一条GPRS连接
        /// </remarks>
        public static bool GprsConnect(IntPtr hMainWnd)
        {
            return GprsConnect(hMainWnd, GprsAppType.Default);
        }

        /// <summary>
        /// 开启Gprs连接
        /// </summary>
        /// <param name="hMainWnd">调用者主窗体句柄</param>
        /// <param name="appType">调用者类型选项，定义如下</param>
        /// <remarks>
        /// 如果用户配置了承载SP，那么此函数没有任何影响;
        /// 如果用户没有配置承载SP，则此函数会立即启动GPRS拨号连接;
        /// 当GPRS连接建立完成，系统会发送WM_MZSH_NET_CONNECT消息;
        /// 后续的GPRS连接需求会使用同一条GPRS连接
        /// </remarks>
        public static bool GprsConnect(IntPtr hMainWnd, GprsAppType appType)
        {
            // The enum travels as its uint value, and only a native result equal to RESULT_OK (1)
            // returns true.
            return CalllNotifyApiStartGprsConnect2(hMainWnd, (uint)appType) == RESULT_OK;
        }

        /// <summary>
        /// 开启Gprs连接
        /// </summary>
        /// <param name="appType">调用者类型选项，定义如下</param>
        /// <remarks>
        /// 如果用户配置了承载SP，那么此函数没有任何影响;
        /// 如果用户没有配置承载SP，则此函数会立即启动GPRS拨号连接;
        /// 当GPRS连接建立完成，系统会发送WM_MZSH_NET_CONNECT消息;
        /// 后续的GPRS连接需求会使用同一条GPRS连接
        /// </remarks>
        public static bool GprsConnect(GprsAppType appType)
        {
            return GprsConnect(IntPtr.Zero, appType);
        }

        /// <summary>
        /// 开启Gprs连接
        /// </summary>
        /// <remarks>
        /// 如果用户配置了承载SP，那么此函数没有任何影响;
        /// 如果用户没有配置承载SP，则此函数会立即启动GPRS拨号连接;
        /// 当GPRS连接建立完成，系统会发送WM_MZSH_NET_CONNECT消息;
        /// 后续的GPRS连接需求会使用同一条GPRS连接
        /// </remarks>
        public static bool GprsConnect()
        {
            // Resolves as GprsConnect(GprsAppType.Default), then GprsConnect(IntPtr.Zero,
            // GprsAppType.Default), then the native start call.
            return GprsConnect(GprsAppType.Default);
        }

        /// <summary>
        /// 关闭Gprs连接
        /// </summary>
        /// <param name="hMainWnd">调用者主窗体句柄</param>
        /// <remarks>
        /// 当用户使用完后，可以调用此函数；
        /// 如果所有调用者都调用此函数，或调用此函数后，远端网络断开，
        /// 系统会发送WM_MZSH_NET_DISCONNECT消息
        /// </remarks>
        public static bool GprsDisconnect(IntPtr hMainWnd)
        {
            // Uses the same success rule as connecting: true only when the native call returns
            // RESULT_OK.
            return CalllNotifyApiStopGprsConnect2(hMainWnd) == RESULT_OK;
        }

        /// <summary>
        /// 关闭Gprs连接
        /// </summary>
        /// <remarks>
        /// 当用户使用完后，可以调用此函数；
        /// 如果所有调用者都调用此函数，或调用此函数后，远端网络断开，
        /// 系统会发送WM_MZSH_NET_DISCONNECT消息
        /// </remarks>
        public static bool GprsDisconnect()
        {
            // Sends IntPtr.Zero, the same handle the handle-free GprsConnect overloads send.
            return GprsDisconnect(IntPtr.Zero);
        }
        #endregion
    }
}
