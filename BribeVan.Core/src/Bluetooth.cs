/*
 * Wraps native Bluetooth calls in PlatformAPIWrapper.dll behind a static API. Power state,
 * availability and name changes go to the native side on every call. The device address is read
 * once from the registry, formatted with colons and kept in a static cache. No call order is
 * required, and the native library is loaded on the first call that reaches one of the extern
 * methods.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace BribeVan.Core
{
    /// <summary>
    /// 蓝牙
    /// </summary>
    public static class Bluetooth
    {
        // Cache the bluetooth address
        private static String btAddress = null;

        #region PinvokeDllImport

        [DllImport("PlatformAPIWrapper.dll")]
        static extern bool SettingApiResetBluetoothSettings();

        /// <summary>
        /// Returns an Int32 status. OpenBluetooth reads a positive value as success, and
        /// CloseBluetooth discards it.
        /// </summary>
        [DllImport("PlatformAPIWrapper.dll")]
        static extern Int32 SettingApiSwitchBTPower(bool bPowerOn);

        [DllImport("PlatformAPIWrapper.dll")]
        static extern bool SettingApiIsBluetoothAvailable();

        [DllImport("PlatformAPIWrapper.dll")]
        static extern bool SettingApiBTUpdateName(string pName);

        /// <summary>
        /// 获取蓝牙打开状态
        /// </summary>
        /// <returns>True表示蓝牙已经打开，False表示蓝牙没有打开</returns>
        [DllImport("PlatformAPIWrapper.dll")]
        static extern bool SettingApiBTIsOn();

        #endregion


        /// <summary>
        /// 指示蓝牙当前状态
        /// </summary>
        public static bool IsPowerOn
        {
            get
            {
                // Nothing is cached here: each read asks the native side, so the value follows
                // power changes made elsewhere.
                return SettingApiBTIsOn();
            }
        }

        /// <summary>
        /// 指示当前机型是否支持蓝牙
        /// </summary>
        public static bool IsBluetoothAvailable
        {
            get
            {
                return SettingApiIsBluetoothAvailable();
            }
        }

        /// <summary>
        /// 获取蓝牙地址
        /// </summary>
        /// <returns>强指向字符串 示例:"XX:XX:XX:XX:XX:XX"，出错时返回“00:00:00:00:00:00”</returns>
        public static String Address
        {
            get
            {
                // The registry is read only while the cache is still null or empty. Once
                // formatted, btAddress is never empty, so later reads return the cached string
                // without touching the registry.
                if (String.IsNullOrEmpty(btAddress))
                {
                    RegistryKey LMKey = Registry.LocalMachine;
                    RegistryKey blKey = LMKey.OpenSubKey("Software\\Microsoft\\Bluetooth\\Alvalor");
                    // This default is used when the key is missing. It is 12 characters long, so
                    // it still goes through the formatting loop below.
                    String value = "000000000000";
                    if (blKey != null)
                    {
                        // The same 12-character default covers a key that lacks this value.
                        // Convert.ToString turns whatever type is stored into text before the
                        // length check.
                        value = Convert.ToString(blKey.GetValue("HardwareBluetoothAddress", "000000000000"));
                        blKey.Close();
                    }

                    LMKey.Close();
                    // Only a string of exactly 12 characters is split into pairs. Any other length
                    // takes the fallback address in the else branch.
                    if (value.Length == 12)
                    {
                        // For example, AABBCCDDEEFF gives AA at count 0, then :BB, :CC, :DD, :EE
                        // and :FF from offsets 2 to 10, producing AA:BB:CC:DD:EE:FF. Appending to
                        // the still-null cache works because string concatenation treats null as
                        // empty.
                        for (int count = 0; count < 6; count++)
                        {
                            if (count != 0)
                            {
                                btAddress += ":" + value.Substring(count * 2, 2);
                            }
                            else
                            {
                                btAddress += value.Substring(count * 2, 2);
                            }
                        }
                    }
                    else
                        btAddress = "00:00:00:00:00:00";
                }

                return btAddress;
            }
        }

        // 打开蓝牙
        public static bool OpenBluetooth()
        {
            // A positive native result counts as success; zero or a negative value returns false.
            return SettingApiSwitchBTPower(true) > 0;
        }

        // 关闭蓝牙
        public static void CloseBluetooth()
        {
            // The native status is discarded, so this method gives the caller no result.
            SettingApiSwitchBTPower(false);
        }

        /// <summary>
        /// 改变蓝牙名称
        /// </summary>
        /// <param name="name">蓝牙名称</param>
        /// <returns>是否成功</returns>
        public static Boolean UpdateBooluetoothName(String name)
        {
            // Starts false, so any exception, such as a missing DLL or entry point, makes the
            // method return false instead of throwing.
            Boolean bRet = false;
            try
            {
                bRet = SettingApiBTUpdateName(name);
            }
            catch (Exception)
            {
            }

            return bRet;
        }

    }
}
