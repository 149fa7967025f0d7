/*
 * Starts and stops the vibration motor through two void native calls. Each call is wrapped in a
 * catch-all, so a managed exception becomes false.
 */
using System.Runtime.InteropServices;


namespace BribeVan.Core
{
    /// <summary>
    /// 马达震动
    /// </summary>
    public sealed class MotorVibrateAPI
    {
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "SetVibrateOff", SetLastError = true)]
        static extern void MzSetVibrateOff();

        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "SetVibrateOn", SetLastError = true)]
        static extern void MzSetVibrateOn(int onTime, int offTime);


        // 震动器关闭
        public static bool SetVibrateOff()
        {
            try
            {
                // The native call returns nothing, so true means only that no exception was
                // raised, not that the motor stopped.
                MzSetVibrateOff();
                return true;
            }
            catch
            {
                return false;
            }
        }

        // 震动器开启
        // onTime: 震动持续时间 (= ms)
        // offTime: 震动停止的时间（= ms）
        public static bool SetVibrateOn(int onTime, int offTime)
        {
            try
            {
                // Both times go to the native side unchanged, with no range check.
                MzSetVibrateOn(onTime, offTime);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
