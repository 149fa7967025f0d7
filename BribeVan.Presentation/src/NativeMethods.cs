/*
 * P/Invoke entry points into coredll for system time, thread and process IDs, timers, window
 * messages, window placement and device contexts, plus a few managed wrappers. Each wrapper
 * converts managed types (DateTime, NativeFormShowType, Point, Size) into raw arguments and calls
 * a private extern of the same name. LOWORD and HIWORD split a 32-bit message parameter into its
 * halves.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using BribeVan;

namespace BribeVan.Presentation
{
    /// <summary>
    /// Only static members are declared. The default public constructor remains, but an instance
    /// carries no state.
    /// </summary>
    public sealed class NativeMethods
    {
        public const UInt32 WM_QUIT = 0x0012;

        /// <summary>
        /// Sequential layout keeps the eight ushort fields in declaration order, which must match
        /// the native SYSTEMTIME structure. Note that wDayOfWeek sits between the month and the
        /// day.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
            internal struct SystemTime
            {
                public ushort wYear;
                public ushort wMonth;
                public ushort wDayOfWeek;
                public ushort wDay;
                public ushort wHour;
                public ushort wMinute;
                public ushort wSecond;
                public ushort wMiliseconds;

                /// <summary>
                /// Copies each DateTime component as it is. DayOfWeek numbers Sunday as 0, so the
                /// cast gives the native day index directly. The DateTime's Kind is ignored.
                /// </summary>
                internal static SystemTime FromDateTime(DateTime dt)
                {
                    SystemTime st = new SystemTime();
                    st.wYear = (ushort)dt.Year;
                    st.wMonth = (ushort)dt.Month;
                    st.wDay = (ushort)dt.Day;
                    st.wDayOfWeek = (ushort)dt.DayOfWeek;

                    st.wHour = (ushort)dt.Hour;
                    st.wMinute = (ushort)dt.Minute;
                    st.wSecond = (ushort)dt.Second;
                    st.wMiliseconds = (ushort)dt.Millisecond;
                    return st;
                }
            }

        /// <summary>
        /// Private extern; callers go through the DateTime overload below.
        /// </summary>
        [DllImport("coredll", EntryPoint = "SetSystemTime")]
        static extern bool SetSystemTime(ref SystemTime sysTime);

        /// <summary>
        /// Native SetSystemTime reads the fields as UTC, and no conversion happens here. A local
        /// DateTime must therefore be converted, for example with ToUniversalTime, before the call.
        /// Returns the native success flag.
        /// </summary>
        public static bool SetSystemTime(DateTime dt)
        {
            SystemTime st = SystemTime.FromDateTime(dt);
            return SetSystemTime(ref st);
        }

        /// <summary>
        /// Returns the thread ID and writes the ID of the process that owns the window into
        /// lpdwProcessId.
        /// </summary>
        [DllImport("coredll", EntryPoint = "GetWindowThreadProcessId")]
        public static extern int GetWindowThreadProcessId(IntPtr hWnd, ref UInt32 lpdwProcessId);

        [DllImport("coredll", EntryPoint = "GetCurrentThreadId", CharSet = CharSet.Auto)]
        public static extern int GetCurrentThreadId();
        /// <summary>
        /// The TimerProc delegate is marshalled to a native callback. The caller must keep that
        /// delegate referenced until KillTimer, because the garbage collector does not track the
        /// native reference.
        /// </summary>
        [DllImport("coredll", EntryPoint = "SetTimer", CharSet = CharSet.Auto)]
        public static extern uint SetTimer(IntPtr hwnd, uint idTimer, uint uTimeOut, TimerProc pfnTimerProc);
        [DllImport("coredll", EntryPoint = "KillTimer", CharSet = CharSet.Auto)]
        public static extern bool KillTimer(IntPtr hwnd, uint idEvent);

        /// <summary>
        /// Queues WM_QUIT for the calling thread's message loop.
        /// </summary>
        [DllImport("Coredll.dll", EntryPoint = "PostQuitMessage")]
        public static extern bool PostQuitMessage(int nExitCode);
        /// <summary>
        /// PostMessage queues the message and returns without waiting. SendMessage, declared below,
        /// waits for and returns the handler's result.
        /// </summary>
        [DllImport("Coredll.dll", EntryPoint = "PostMessage")]
        public static extern bool PostMessage(IntPtr hWnd, UInt32 msg, UInt32 wParam, UInt32 lParam);
        
        [DllImport("coredll", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("coredll", EntryPoint = "ShowWindow")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Forwards the enum's numeric value as nCmdShow.
        /// </summary>
        public static bool ShowWindow(IntPtr hWnd, NativeFormShowType showType)
        {
            return ShowWindow(hWnd, (int)showType);
        }

        [DllImport("coredll", EntryPoint = "SetWindowPos")]
        static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
        /// <summary>
        /// The flags are always 0, so position, size and z-order relative to hWndInsertAfter are
        /// all applied at once. This overload cannot change just one of them.
        /// </summary>
        public static bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, Point location, Size size)
        {
            return SetWindowPos(hWnd, hWndInsertAfter, location.X, location.Y, size.Width, size.Height, 0);
        }

        [DllImport("coredll", EntryPoint = "SetParent")]
        internal static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("coredll", EntryPoint = "SetActiveWindow")]
        internal static extern IntPtr SetActiveWindow(IntPtr hWnd);

        [DllImport("coredll", EntryPoint = "SendMessage")]
        internal static extern Int32 SendMessage(IntPtr hWnd, UInt32 Msg, UInt32 wParam, UInt32 lParam);

        /// <summary>
        /// A DC obtained with GetDC is returned with ReleaseDC on the same window handle.
        /// </summary>
        [DllImport("coredll", EntryPoint = "GetDC")]
        public static extern IntPtr GetDC(IntPtr hwnd);
        [DllImport("coredll.dll", EntryPoint = "CreateCompatibleDC", SetLastError = true)]
        public static extern IntPtr CreateCompatibleDC(IntPtr hdc);
        [DllImport("coredll", EntryPoint = "ReleaseDC")]
        public static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);
        [DllImport("coredll", EntryPoint = "DeleteObject", SetLastError = true)]
        public static extern int DeleteObject(IntPtr hdc);

        /// <summary>
        /// Keeps bits 0 to 15; for example, 0x00120034 gives 0x34.
        /// </summary>
        public static UInt32 LOWORD(UInt32 i)
        {
            return i & 0xffff;
        }

        /// <summary>
        /// Shifts the upper 16 bits down; for example, 0x00120034 gives 0x12.
        /// </summary>
        public static UInt32 HIWORD(UInt32 i)
        {
            return (i >> 16) & 0xffff;
        }
    }
}
