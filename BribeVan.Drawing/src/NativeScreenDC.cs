using System;
using System.Globalization;
using System.Runtime;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace BribeVan.Drawing
{
    /// <summary>
    /// This represents the handle for the entire screen, 
    /// which is usually created by calling the Win32 GetDC() method.
    /// </summary>
    public class NativeScreenDC
    {
        /// <summary>
        /// Handle for the screen device context.
        /// </summary>
        private IntPtr handle = UnsafeNativeMethods.GetDC(IntPtr.Zero);
        /// <summary>
        /// Handle for the screen device context.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                return handle;
            }
        }

        /// <summary>
        /// Creates the device context.
        /// </summary>
        public NativeScreenDC()
        {
            // GetDC runs in the field initializer before this body, so a failed screen DC is
            // reported here; the exception code is 0 and the real error is carried only in the
            // message text.
            if (handle == IntPtr.Zero)
            { 
                int error = Marshal.GetLastWin32Error();
                throw new Win32Exception(0, "GetLastError=" + error.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Releases the device context.
        /// </summary>
        public void Dispose()
        {
            DisposeResources();
            // Once the handle is released, the finalizer is suppressed so ReleaseDC is not
            // attempted a second time.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the device context.
        /// </summary>
        private void DisposeResources()
		{
            if (handle != IntPtr.Zero)
            {
                // ReleaseDC returns 0 on failure; in that case the throw leaves handle non-zero.
                if (UnsafeNativeMethods.ReleaseDC(IntPtr.Zero, handle) == 0)
                { 
                    // It is a bad idea to throw here.
                    // We can only have this error if something really bad happens and,
                    // no matter what is the error code, there is nothing we can do about it.
                    int error = Marshal.GetLastWin32Error();
                    throw new Win32Exception(0, "GetLastError=" + error.ToString(CultureInfo.InvariantCulture));
                }
                // Clearing the handle makes a repeated Dispose or finalizer call a no-op.
                handle = IntPtr.Zero;
            }
		}

        /// <summary>
        /// Destroys the device context.
        /// </summary>
        ~NativeScreenDC()
        {
            // The finalizer calls the same release path, but a failed ReleaseDC is not thrown
            // from the finalizer thread, where it would end the process.
            try
            {
                DisposeResources();
            }
            catch (Win32Exception)
            {
            }
        }
    }
}
