/*
 * Wraps backlight and lux sensor entry points in PlatformAPIWrapper.dll as public static methods
 * over private extern declarations, apart from GetSystemIdleTimeout, which is exposed directly.
 * The level methods convert between byte and the native uint and catch exceptions. The on/off
 * methods return the native result as is.
 */
using System.Runtime.InteropServices;

namespace BribeVan.Core
{
	public class BackLightAPI
	{
		[DllImport("PlatformAPIWrapper.dll", EntryPoint = "SetLuxSensorStateEx", SetLastError = true)]
		private static extern bool SetLuxSensorState(bool bOpened);

		[DllImport("PlatformAPIWrapper.dll", EntryPoint = "GetLuxSensorStateEx", SetLastError = true)]
		private static extern bool GetLuxSensorState(ref bool bOpened);

		[DllImport("PlatformAPIWrapper.dll", EntryPoint = "SetBackLightStateEx", SetLastError = true)]
		private static extern bool SetBackLightState(bool bOpened);

		[DllImport("PlatformAPIWrapper.dll", EntryPoint = "GetSystemIdleTimeoutEx", SetLastError = true)]
		public static extern int GetSystemIdleTimeout();

		[DllImport("PlatformAPIWrapper.dll", EntryPoint = "SetBackLightLevelEx", SetLastError = true)]
		private static extern bool SetBackLightLevel(uint level);

		[DllImport("PlatformAPIWrapper.dll", EntryPoint = "GetBackLightLevelEx", SetLastError = true)]
		private static extern bool GetBackLightLevel(ref uint pLevel);

		public static bool SetBackLightLevel(byte level)
		{
			try
			{
				// The cast to uint selects the native overload; passing the byte unchanged would
				// call this method again without end.
				return BackLightAPI.SetBackLightLevel((uint)level);
			}
			catch
			{
				return false;
			}
		}

		public static byte GetBackLighLevel()
		{
			// level starts at 0 and the native result is not checked, so a call that throws gives
			// 0; a native value above 255 is cut to its low byte, for example 300 becomes 44.
			uint level = 0u;
			try
			{
				BackLightAPI.GetBackLightLevel(ref level);
			}
			catch
			{
			}
			return (byte)level;
		}

		public static bool OpenBackLight()
		{
			// Unlike the level methods, exceptions from the native call are not caught here or in
			// the other state methods.
			return BackLightAPI.SetBackLightState(true);
		}

		public static bool CloseBackLight()
		{
			return BackLightAPI.SetBackLightState(false);
		}

		public static bool OpenLuxSensor()
		{
			return BackLightAPI.SetLuxSensorState(true);
		}

		public static bool IsLuxSensorOpened()
		{
			// The native return value is ignored, so false is reported whenever the native call
			// leaves result unchanged.
			bool result = false;
			BackLightAPI.GetLuxSensorState(ref result);
			return result;
		}

		public static void CloseLuxSensor()
		{
			// The state is queried first, and the sensor is switched off only when it reports
			// open.
			if (BackLightAPI.IsLuxSensorOpened())
			{
				BackLightAPI.SetLuxSensorState(false);
			}
		}
	}
}
