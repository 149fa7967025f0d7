/*
 * Describes a notification in a fixed field order for native code: numeric flags, then fixed-size
 * text buffers for paths, arguments, title, tip, button names, images and sounds, then sound
 * period, vibration period and icon blink values.
 */
using System.Runtime.InteropServices;

namespace BribeVan.Core
{
	public struct MzUserNotification
	{
		public uint ActionFlags;

		public uint DefaultIconType;

		public uint CustomIcontype;

		/// <summary>
		/// ByValTStr embeds a buffer of SizeConst characters directly in the struct, so its size
		/// never changes with the string. A string longer than its buffer is truncated when
		/// marshalled.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string szAppPath;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string szAppDefaultArgs;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string szAppCustomArgs;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string szTiTle;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
		public string szTip;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string szDefaultBtnName;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string szCustomBtnName;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string szImageSmall;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string szImageLarger;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string szSound;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string szDefSound;

		/// <summary>
		/// These plain numeric fields follow the text buffers, so adding or reordering fields above
		/// them shifts their position in the native layout.
		/// </summary>
		public uint dwPlaySoundPeriod;

		public uint dwVibratePeriod;

		public int bIsIconBlink;
	}
}
