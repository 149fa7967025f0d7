/*
 * Timer callback delegates. TimerProc is the shape that NativeMethods.SetTimer marshals to native
 * code.
 */
using System;

namespace BribeVan.Presentation
{
    public delegate void TimerFunc(UInt32 nIDEvent);
    public delegate void TimerProc(IntPtr param0, UInt32 param1, UInt32 param2);
}
