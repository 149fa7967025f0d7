using System.Runtime.InteropServices;

namespace BribeVan.Core
{
	/// <summary>
	/// Backlight and light sensor control; every entry point records the native last error.
	/// </summary>
	public class BackLightAPI
	{
		[DllImport("PlatformAPIWrapper.dll", EntryPoint = "SetLuxSensorStateEx", SetLastError = true)]
		private static extern bool SetLuxSensorState(bool bOpened);

		[DllImport("PlatformAPIWrapper.dll", EntryPoint = "GetLuxSensorStateEx", SetLastError = true)]
		private static extern bool GetLuxSendorState(ref bool bOpened);

		[DllImport("PlatformAPIWrapper.dll", EntryPoint = "SetBackLightStateEx", SetLastError = true)]
		private static extern bool SetBackLightState(bool bOpened);

		[DllImport("PlatformAPIWrapper.dll", EntryPoint = "GetSystemIdleTimeoutEx", SetLastError = true)]
		public static extern int GetSystemIdleTimeout();

		[DllImport("PlatformAPIWrapper.dll", EntryPoint = "SetBackLightLevelEx", SetLastError = true)]
		private static extern bool SetBackLightLevel(uint level);

		[DllImport("PlatformAPIWrapper.dll", EntryPoint = "GetBackLightLevelEx", SetLastError = true)]
		private static extern bool GetBackLightLevel(ref uint pLevel);

		/// <summary>
		/// Any exception from the native call, such as a missing library, is reported as false
		/// instead of being thrown.
		/// </summary>
		public static bool SetBackLightLevel(byte level)
		{
			bool flag = false;
			bool result;
			try
			{
				flag = BackLightAPI.SetBackLightLevel((uint)level);
				result = flag;
			}
			catch
			{
				result = false;
			}
			return result;
		}

		public static byte GetBackLighLevel()
		{
			// Stays zero if the native call fails or throws, so a failure reads as level 0.
			uint num = 0u;
			try
			{
				BackLightAPI.GetBackLightLevel(ref num);
			}
			catch
			{
			}
			// Levels above 255 lose their high bits; 300 would come back as 44.
			return (byte)num;
		}

		public static bool OpenBackLight()
		{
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
			bool result = false;
			BackLightAPI.GetLuxSendorState(ref result);
			return result;
		}

		public static void CloseLuxSensor()
		{
			// The sensor is only switched off when the query reports it open, so a failed query
			// skips the close.
			if (BackLightAPI.IsLuxSensorOpened())
			{
				BackLightAPI.SetLuxSensorState(false);
			}
		}
	}
}
