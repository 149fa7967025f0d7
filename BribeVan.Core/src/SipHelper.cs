/*
 * Gives static access to SIP functions in PlatformAPIWrapper.dll. Modes and messages cross as uint
 * and are cast back to SipMode or A4SipMessage without checking. Native RECT results go through
 * ToRectangle to become System.Drawing.Rectangle values.
 */
using System.Runtime.InteropServices;
using System.Drawing;
using BribeVan.Drawing;

namespace BribeVan.Core
{
	public class SipHelper
	{
		/// <summary>
		/// Offset that the one-argument OpenSip passes on. A caller wanting that offset can call
		/// OpenSip(mode) or OpenSip(mode, uint.MaxValue).
		/// </summary>
		public const uint DefaultSipOffset = uint.MaxValue;

		public static bool IsSipOpen
		{
			get
			{
				// The native state is queried on every read and is never cached.
				return MzIsSipOpenEx();
			}
		}

		public static SipMode CurrentSipMode
		{
			get
			{
				uint mode = 0u;
				// If the native query fails, SipMode.None is returned instead of whatever value
				// was left in mode.
				if (GetSipModeEx(ref mode))
				{
					// The cast does not validate the value: a native mode of 42 becomes an unnamed
					// SipMode 42.
					return (SipMode)mode;
				}
				return SipMode.None;
			}
		}

		[DllImport("PlatformAPIWrapper.dll")]
		private static extern bool GetSipModeEx(ref uint dwMode);

		[DllImport("PlatformAPIWrapper.dll")]
		private static extern void MzCloseSipEx();

		[DllImport("PlatformAPIWrapper.dll")]
		private static extern uint MzGetA4SipMessageEx();

		[DllImport("PlatformAPIWrapper.dll")]
		private static extern RECT MzGetVisibleDesktopRectEx();

		[DllImport("PlatformAPIWrapper.dll")]
		private static extern bool MzIsSipOpenEx();

		[DllImport("PlatformAPIWrapper.dll")]
		private static extern RECT MzOpenSipFunc(uint dwMode, uint dwSipOffset);

		[DllImport("PlatformAPIWrapper.dll")]
		private static extern RECT MzOpenSipExFunc(uint dwMode, uint dwSipOffset, [MarshalAs(UnmanagedType.LPTStr)] string pszReturnName);

		[DllImport("PlatformAPIWrapper.dll")]
		private static extern bool SendCopyInfoToA4SIPEx();

		[DllImport("PlatformAPIWrapper.dll")]
		private static extern bool SetSipWindowPosEx(uint dwHeight);

		public static void CloseSip()
		{
			MzCloseSipEx();
		}

		public static System.Drawing.Rectangle OpenSip(SipMode mode)
		{
			return SipHelper.OpenSip(mode, DefaultSipOffset);
		}

		public static System.Drawing.Rectangle OpenSip(SipMode mode, uint offset)
		{
			return SipHelper.MzOpenSipFunc((uint)mode, offset).ToRectangle();
		}

		public static bool SetSipWindowPos(uint height)
		{
			return SipHelper.SetSipWindowPosEx(height);
		}

		public static bool SendCopyInfoToA4Sip()
		{
			return SipHelper.SendCopyInfoToA4SIPEx();
		}

		public static A4SipMessage GetA4SipMessage()
		{
			// Only 1 to 3 have names; a native 0 or 4 comes back as an unnamed A4SipMessage.
			return (A4SipMessage)SipHelper.MzGetA4SipMessageEx();
		}

		public static System.Drawing.Rectangle GetVisibleDesktopArea()
		{
			return SipHelper.MzGetVisibleDesktopRectEx().ToRectangle();
		}
	}
}
