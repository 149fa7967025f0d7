/*
 * Reads device identity values through PlatformAPIWrapper.dll. One native call fills both the IMEI
 * and the device serial number, and each property reruns that call and keeps only the half it
 * needs. The hardware version is passed through as a raw uint.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace BribeVan.Core
{
    public static class DeviceEnv
    {
        [DllImport("PlatformAPIWrapper.dll")]
        extern static int CallNotifyApiGetImeiSerialNumber2(IntPtr hWnd,
                                                            [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder lpszImeiSerialNumber,
                                                            int dwLength,
                                                            [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder lpszDeviceSerialNumber,
                                                            int dwLength2);

        [DllImport("PlatformAPIWrapper.dll")]
        extern static uint SettingApiGetHardwareVersionNumber();

        static void GetSerialNumbers(out string imei, out string serial)
        {
            // Both buffers hold 128 characters, and the same 128 is passed as each length so the
            // native side knows the capacity.
            StringBuilder sbImei = new StringBuilder(128);
            StringBuilder sbDevice = new StringBuilder(128);
            // No window handle is passed. The int result is discarded, so callers see only what
            // ends up in the two buffers.
            CallNotifyApiGetImeiSerialNumber2(IntPtr.Zero, sbImei, 128, sbDevice, 128);
            imei = sbImei.ToString();
            serial = sbDevice.ToString();
        }

        /// <summary>
        /// 获取IMEI序列号
        /// </summary>
        public static string IMEISerialNumber
        {
            get
            {
                string imei, serial;
                // Reading IMEISerialNumber and then DeviceSerialNumber makes two separate native
                // calls.
                GetSerialNumbers(out imei, out serial);
                return imei;
            }
        }

        /// <summary>
        /// 获取设备序列号
        /// </summary>
        public static string DeviceSerialNumber
        {
            get
            {
                string imei, serial;
                GetSerialNumbers(out imei, out serial);
                return serial;
            }
        }

        /// <summary>
        /// 读取硬件版本号
        /// </summary>
        public static uint HardwareVersion
        {
            get
            {
                return SettingApiGetHardwareVersionNumber();
            }
        }
    }
}
