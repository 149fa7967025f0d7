/*
 * Tracks USB connection state. The static constructor registers with the native side for a USB
 * notification message and records the current status, and NotifyMessage exposes that message id.
 * OnStatusChanged takes a message wParam, compares it with the last status and raises
 * StatusChanged only on a real change. Subscriptions are guarded by a lock on the type.
 */
using System;
using System.Runtime.InteropServices;

namespace BribeVan.Core
{
    /// <summary>
    /// USB连接监视
    /// </summary>
    /// <remarks>当插入或拔出USB线时，程序会引发StateChanged事件。</remarks>
    public static class UsbConnection
    {
        static int usbmsg;
        /// <summary>
        /// Starts as the status read in the static constructor, so the first OnStatusChanged raises
        /// the event only if the state differs from that starting value.
        /// </summary>
        static UsbConnectionStatus lastStatus;

        [DllImport("PlatformAPIWrapper.dll")]
        static extern int UsbNotifyApiRegisterUsbNotifyMsg();

        [DllImport("PlatformAPIWrapper.dll")]
        static extern int UsbNotifyApiGetUsbConnectType();

        static event EventHandler<UsbConnectionEventArgs> statusChanged;
        public static event EventHandler<UsbConnectionEventArgs> StatusChanged
        {
            add
            {
                // Add and remove lock the same object, so subscribers added or removed at the same
                // time do not overwrite each other's handler lists.
                lock (typeof(UsbConnection)) statusChanged += value;
            }
            remove
            {
                lock (typeof(UsbConnection)) statusChanged -= value;
            }
        }

        /// <summary>
        /// Runs once, before the first use of any static member, so the first access of any kind,
        /// including subscribing to the event, triggers the native registration.
        /// </summary>
        static UsbConnection()
        {
            usbmsg = UsbNotifyApiRegisterUsbNotifyMsg();
            lastStatus = Status;
        }

        public static UsbConnectionStatus Status
        {
            get
            {
                return (UsbConnectionStatus)UsbNotifyApiGetUsbConnectType();
            }
        }

        public static int NotifyMessage
        {
            get { return usbmsg; }
        }

        public static void OnStatusChanged(uint wParam)
        {
            // The wParam is cast without a range check. A repeated value, such as two reports of
            // the same state, raises nothing.
            UsbConnectionStatus newStatus = (UsbConnectionStatus)wParam;
            if (lastStatus != newStatus)
            {
                lastStatus = newStatus;
                // The sender is null because the class is static.
                if (statusChanged != null)
                    statusChanged(null, new UsbConnectionEventArgs(newStatus));
            }
        }
    }

    /// <summary>
    /// USB状态改变事件
    /// </summary>
    public class UsbConnectionEventArgs : EventArgs
    {
        /// <summary>
        /// USB连接状态
        /// </summary>
        public UsbConnectionStatus Status
        {
            get;
            private set;
        }

        public UsbConnectionEventArgs(UsbConnectionStatus status)
        {
            // Status has a private setter, so the value set here stays fixed for the life of the
            // event args.
            Status = status;
        }
    }
}
