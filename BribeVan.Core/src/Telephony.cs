/*
 * Sends a text message by starting smsui.exe with the number and text in one argument string.
 * Places a voice call through ril.dll by opening a radio handle, dialling on it and closing it,
 * all within one MakePhoneCall. The result and notification callbacks it registers have empty
 * bodies.
 */
using BribeVan.Drawing;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace BribeVan.Core
{
	public static class Telephony
	{
		private const uint RIL_NCLASS_ALL = 0xFF0000u;

		private const uint RIL_CALLTYPE_VOICE = 1u;

		private const uint RIL_DIALOPT_PRESENTID = 2u;

		/// <summary>
		/// The callbacks are kept in static fields so the delegates stay reachable while native
		/// code may still call them.
		/// </summary>
		private static readonly ResultCallback pfnResult = new ResultCallback(OnResult);

		private static readonly NotifyCallback pfnNotify = new NotifyCallback(OnNotify);

		private delegate void ResultCallback(uint dwCode, int hrCmdID, IntPtr lpData, uint cbData, uint dwParam);

		private delegate void NotifyCallback(uint dwCode, IntPtr lpData, uint cbData, uint dwParam);

		[DllImport("ril.dll")]
		private static extern int RIL_Initialize(uint dwIndex, ResultCallback pfnResult, NotifyCallback pfnNotify, uint dwNotificationClasses, uint dwParam, ref IntPtr lphRil);

		[DllImport("ril.dll")]
		private static extern int RIL_Dial(IntPtr hRil, byte[] lpszAddress, uint dwType, uint dwOptions);

		[DllImport("ril.dll")]
		private static extern int RIL_Deinitialize(IntPtr hRil);

		public static void SendSMSMessage(string phoneNumber, string text)
		{
			// The number and text are joined with a fixed separator character after the -n switch,
			// for example "-n 123▓hi".
			string arguments = string.Format("-n {0}▓{1}", phoneNumber, text);
			Process.Start("smsui.exe", arguments);
		}

		public static void MakePhoneCall(string phoneNumber)
		{
			IntPtr hRil = IntPtr.Zero;
			// A failed initialize is thrown to the caller, as nothing can be dialled without the
			// radio.
			Marshal.ThrowExceptionForHR(RIL_Initialize(1u, Telephony.pfnResult, Telephony.pfnNotify, RIL_NCLASS_ALL, 0u, ref hRil));
			// The terminator is appended before encoding, so the number "555" becomes the bytes
			// 0x35 0x35 0x35 0x00.
			byte[] bytes = Encoding.ASCII.GetBytes(phoneNumber + "\0");
			// The number is sent as zero-terminated ASCII; non-ASCII digits become question marks.
			RIL_Dial(hRil, bytes, RIL_CALLTYPE_VOICE, RIL_DIALOPT_PRESENTID);
			// The handle from RIL_Initialize is released here after dialling, so each call opens a
			// fresh one.
			RIL_Deinitialize(hRil);
		}

		private static void OnResult(uint dwCode, int hrCmdID, IntPtr lpData, uint cbData, uint dwParam)
		{
		}

		private static void OnNotify(uint dwCode, IntPtr lpData, uint cbData, uint dwParam)
		{
		}
	}
}
