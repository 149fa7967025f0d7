/*
 * Wraps the infrared sensor's native API as static methods. They turn the sensor on or off, read
 * whether something is detected, read and set the sensitivity level, and register a window to
 * receive a caller-chosen message. Every call goes straight to PlatformAPIWrapper.dll, and nothing
 * is cached here.
 */
using System;
using System.Runtime.InteropServices;

namespace BribeVan.Core
{
    /// <summary>
    /// IR传感器
    /// </summary>
    public static class IRSensor
    {

        [DllImport("PlatformAPIWrapper.dll")]
        static extern bool IRSensorGetIRSensorDetection(ref bool pbDetection);
        [DllImport("PlatformAPIWrapper.dll")]
        static extern bool IRSensorRegisterIRSensorNotify(IntPtr hWnd, uint msgId);
        [DllImport("PlatformAPIWrapper.dll")]
        static extern bool IRSensorUnRegisterIRSensorNotify(IntPtr hWnd);
        [DllImport("PlatformAPIWrapper.dll")]
        static extern bool IRSensorSetIRSensorState(bool bOpened);
        [DllImport("PlatformAPIWrapper.dll")]
        static extern bool IRSensorSetIRSensorLevel(uint level);
        [DllImport("PlatformAPIWrapper.dll")]
        static extern uint IRSensorGetIRSensorLevel();

        /// <summary>
        /// 注册ir传感器状态改变消息
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="irSensorMsgId"></param>
        /// <returns></returns>
        public static bool RegisterNotify(IntPtr hWnd, uint irSensorMsgId)
        {
            // The caller picks the message id. UnRegisterNotify later needs only the same window
            // handle.
            return IRSensorRegisterIRSensorNotify(hWnd, irSensorMsgId);
        }

        /// <summary>
        /// 撤销ir传感器状态改变消息
        /// </summary>
        /// <returns></returns>
        public static bool UnRegisterNotify(IntPtr hWnd)
        {
            return IRSensorUnRegisterIRSensorNotify(hWnd);
        }

        /// <summary>
        /// 打开ir传感器
        /// </summary>
        /// <returns></returns>
        public static bool Open()
        {
            // Open and Close differ only in the flag they send to the same native call.
            return IRSensorSetIRSensorState(true);
        }

        /// <summary>
        /// 关闭ir传感器
        /// </summary>
        public static bool Close()
        {
            return IRSensorSetIRSensorState(false);
        }

        /// <summary>
        /// 获取ir传感器检测态
        /// </summary>
        /// <returns></returns>
        public static bool GetDetection()
        {
            bool pbDetection = false;
            // The detection flag is used only when the native call succeeds. A failed query also
            // returns false, so false does not distinguish "nothing detected" from "query failed".
            if (IRSensorGetIRSensorDetection(ref pbDetection))
            {
                return pbDetection;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取ir传感器灵敏度级别
        /// </summary>
        /// <returns></returns>
        public static IRSensorLevel GetLevel()
        {
            uint iLevel = IRSensorGetIRSensorLevel();
            // The raw uint is cast only when Enum.IsDefined reports it as a declared member; any
            // other number maps to IRSensorLevel.None.
            if (Enum.IsDefined(typeof(IRSensorLevel), iLevel))
                return (IRSensorLevel)iLevel;
            else
                return IRSensorLevel.None;

        }

        /// <summary>
        /// 设置ir传感器灵敏度级别
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public static bool SetLevel(IRSensorLevel level)
        {
            // The enum is cast to uint without a range check, so every member, None included, is
            // sent to the native side as its number.
            return IRSensorSetIRSensorLevel((uint)level);
        }
    }
}
