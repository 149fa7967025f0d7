/*
 * Wraps a native slider control from an unmanaged library, keeping its native object pointer in
 * Handle and sending each setting through P/Invoke. Style, range, lock bounds and text width are
 * cached in fields and sent to the native side only when they change. The lock flag and the pad
 * position are read back from the native object on each access. The Min, Max and Value setters
 * clamp their input against one another and, while the lock is on, against LockMin and LockMax, so
 * the lock must be enabled before the lock bounds can be set. One window message from the native
 * side is turned into the ValueChanged event.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BribeVan.Presentation
{
    public class TrackBar : Control
    {
        /// <summary>
        /// Height given to each new bar by the constructor.
        /// </summary>
        public const int HEIGHT = 50;

        /// <summary>
        /// Each import takes the native object pointer held in Handle as its first argument, except
        /// the constructor, which returns that pointer.
        /// </summary>
        [DllImport("MZFCWrapper.dll")]
        private static extern IntPtr UiStatusBarCtor();

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiStatusBarEnableValueLock(IntPtr pObj, bool bLock);

        [DllImport("MZFCWrapper.dll")]
        private static extern bool UiStatusBarIsValueLockEnable(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern int UiStatusBarGetPadPos(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiStatusBarSetPadPos(IntPtr pObj, int iPadPos);

        [DllImport("MZFCWrapper.dll")]
        private static extern int UiStatusBarGetPosMax(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern int UiStatusBarGetPosMin(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiStatusBarSetRange(IntPtr pObj, int min, int max);

        [DllImport("MZFCWrapper.dll")]
        private static extern int UiStatusBarGetLockMax(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern int UiStatusBarGetLockMin(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiStatusBarSetValueLock(IntPtr pObj, int min, int max);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiStatusBarSetStyle(IntPtr pObj, int barStyle);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiStatusBarSetTextWidth(IntPtr pObj, int textWidth);

        /// <summary>
        /// Backing delegate for ValueChanged; null while nothing is subscribed.
        /// </summary>
        private EventHandler valueChanged;

        private TrackBarStyle barStyle;
        private int min;
        private int max;
        private int currentValue;
        /// <summary>
        /// -1 marks a lock bound as unset; the Min and Value setters treat an unset LockMax as no
        /// bound.
        /// </summary>
        private int lockMin = -1;
        private int lockMax = -1;
        private int textWidth;

        public event EventHandler ValueChanged
        {
            // Synchronized accessors lock on the instance, so concurrent subscribe and unsubscribe
            // calls on the same bar do not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                valueChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                valueChanged -= value;
            }
        }

        public bool EnableValueLock
        {
            // Not cached: each get queries the native object, and the Min, Max, Value, LockMin and
            // LockMax setters each read it when they run.
            get { return UiStatusBarIsValueLockEnable(Handle); }
            set { UiStatusBarEnableValueLock(Handle, value); }
        }

        public TrackBarStyle TrackBarStyle
        {
            get { return barStyle; }
            set
            {
                if (value != barStyle)
                {
                    barStyle = value;
                    // The enum is passed as its integer value.
                    UiStatusBarSetStyle(Handle, (int)value);
                }
            }
        }

        public int Max
        {
            get { return max; }
            set
            {
                // An out-of-order Max is pushed above the lower bound rather than rejected. With
                // the lock on, Min 10 and LockMin 20, setting 5 stores 21 and lowers any LockMax
                // above 21 to 21; with the lock off and Min 10, setting 5 stores 11.
                if (value != max)
                {
                    if (EnableValueLock)
                    {
                        if (value < LockMin || value < Min)
                        {
                            value = Math.Max(LockMin, Min) + 1;
                        }
                        if (LockMax > value)
                        {
                            LockMax = value;
                        }
                    }
                    else if (value < Min)
                    {
                        value = Min + 1;
                    }
                    max = value;
                    // Sends the adjusted value, not the caller's, together with the current Min.
                    UiStatusBarSetRange(Handle, Min, value);
                }
            }
        }

        public int Min
        {
            get { return min; }
            set
            {
                if (value != min)
                {
                    if (EnableValueLock)
                    {
                        // This mirrors Max. With Max 100 and LockMax 80, setting Min to 90 stores
                        // 79, and LockMin is then raised to 79. An unset LockMax (-1) is no bound.
                        if ((LockMax != -1 && value > LockMax) || value > Max)
                        {
                            value = (LockMax == -1 ? Max : Math.Min(LockMax, Max)) - 1;
                        }
                        if (LockMin < value)
                        {
                            LockMin = value;
                        }
                    }
                    else if (value > Max)
                    {
                        // With the lock off and Max 100, setting 150 stores 99.
                        value = Max - 1;
                    }
                    min = value;
                    UiStatusBarSetRange(Handle, value, Max);
                }
            }
        }

        public int Value
        {
            get
            {
                // Each read refreshes the cached position from the native object, so it includes
                // moves made by dragging.
                currentValue = UiStatusBarGetPadPos(Handle);
                return currentValue;
            }
            set
            {
                // This compares against the native position, which the user may have dragged
                // since the cache was last refreshed.
                if (value != Value)
                {
                    // The position is clamped to where the lock range and Min..Max overlap. With
                    // Min 0, Max 100 and a lock of 20..60, setting 5 stores 20 and setting 90
                    // stores 60. An unset LockMax (-1) is no bound.
                    if (EnableValueLock)
                    {
                        if (value < LockMin || value < Min)
                        {
                            value = Math.Max(LockMin, Min);
                        }
                        if ((LockMax != -1 && value > LockMax) || value > Max)
                        {
                            value = LockMax == -1 ? Max : Math.Min(LockMax, Max);
                        }
                    }
                    else if (value < Min)
                    {
                        value = Min;
                    }
                    else if (value > Max)
                    {
                        value = Max;
                    }
                    currentValue = value;
                    UiStatusBarSetPadPos(Handle, value);
                }
            }
        }

        public int LockMin
        {
            get { return lockMin; }
            set
            {
                // Ignored while the lock is off, so enable the lock before setting LockMin or
                // LockMax. The native bar is given the range, so a drag keeps to it too.
                if (EnableValueLock && value != lockMin)
                {
                    lockMin = value;
                    // Both bounds are always sent together, so the unchanged one is resent from
                    // its cached field.
                    UiStatusBarSetValueLock(Handle, lockMin, lockMax);
                }
            }
        }

        public int LockMax
        {
            get { return lockMax; }
            set
            {
                // Like LockMin, ignored unless the lock is on.
                if (EnableValueLock && value != lockMax)
                {
                    lockMax = value;
                    UiStatusBarSetValueLock(Handle, lockMin, lockMax);
                }
            }
        }

        public int TextWidth
        {
            get { return textWidth; }
            set
            {
                // Only a changed width is sent to the native object.
                if (value != textWidth)
                {
                    textWidth = value;
                    UiStatusBarSetTextWidth(Handle, value);
                }
            }
        }

        public TrackBar()
        {
            // The native object is created first because EnableValueLock below passes Handle to
            // the native library.
            Handle = UiStatusBarCtor();
            SetID();
            Height = HEIGHT;
            // The bar starts unlocked, so LockMin and LockMax stay at -1 until the lock is enabled
            // and they are set.
            EnableValueLock = false;
        }

        protected override void WndProc(uint message, uint wParam, uint lParam)
        {
            // For the one message code checked here, ValueChanged is raised first; every message,
            // this one included, is still forwarded to the base handler.
            if (message == 0xFFF10048u)
            {
                OnValueChanged(EventArgs.Empty);
            }
            base.WndProc(message, wParam, lParam);
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            // Nothing is raised when no handler is subscribed.
            if (this.valueChanged != null)
            {
                this.valueChanged(this, EventArgs.Empty);
            }
        }
    }
}
