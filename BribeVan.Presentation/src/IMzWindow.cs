/*
 * Contract for a window that exposes its native handle and its parent window, which is itself an
 * IMzWindow.
 */
using System;

namespace BribeVan.Presentation
{
    public interface IMzWindow
    {
        IntPtr HWnd { get; }
        IMzWindow ParentWindow { get; }
    }
}
