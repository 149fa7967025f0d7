namespace BribeVan.Presentation {
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;

    using BribeVan.Drawing;

    using Rectangle = System.Drawing.Rectangle;

    /// <summary>
    /// Represents a fixed ListBox with a fixed height that would not scroll.
    /// </summary>
    public class UnscrollableListBox : ListControlBase {
        /// <summary>
        /// Cached copy of the height sent to the native list. It starts at 0, so the constructor's
        /// assignment of 70 differs from it and reaches the native side.
        /// </summary>
        private int defaultItemHeight;
        /// <summary>
        /// Held in a field so the delegate stays reachable for as long as native code keeps the
        /// callback pointer from the constructor. Without it the garbage collector could reclaim
        /// the delegate while the list still calls it.
        /// </summary>
        private DrawItemDelegate drawItemDelegate;

        /// <summary>
        /// Gets or sets the selected index.
        /// </summary>
        /// <value>
        /// The selected index.
        /// </value>
        /// <returns>An <see cref="System.Int32"/>.</returns>
        public override int SelectedIndex {
            // Read from the native list on every get, never cached on the managed side.
            get { return UiList_2WrapperGetSelectedIndex(Handle); }
            set {
                if (value >= -1 && value < Items.Count) {
                    Items.SetItemSelected(value, true);

                    // The managed item flag is set first, then the native selection. Then the item
                    // is selected internally and only that item is invalidated. Update paints it
                    // at once instead of waiting for the next paint message.
                    UiList_2WrapperSetSelectedIndex(Handle, value);

                    InternalItemSelect(value);
                    InvalidateItem(value);
                    Update();
                }
            }
        }

        /// <summary>
        /// Gets or sets the height of the default item.
        /// </summary>
        /// <value>
        /// The height of the default item.
        /// </value>
        public override int DefaultItemHeight {
            get { return this.defaultItemHeight; }
            set {
                if (value != this.defaultItemHeight) {
                    this.defaultItemHeight = value;
                    UiList_2WrapperSetItemHeight(Handle, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether gridlines should be
        /// enables.
        /// </summary>
        /// <value>
        ///   <c>true</c> if gridlines should be enabled; otherwise,
        ///   <c>false</c>.
        /// </value>
        public override bool GridLines {
            get { return UiList_2WrapperIsGridlinesEnabled(Handle); }
            set { UiList_2WrapperEnableGridlines(Handle, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ultra gridlines should be
        /// enables.
        /// </summary>
        /// <value>
        ///   <c>true</c> if ultra gridlines should be enabled; otherwise,
        ///   <c>false</c>.
        /// </value>
        public override bool UltraGridLines {
            get { return UiList_2WrapperIsUltraGridlinesEnabled(Handle); }
            set { UiList_2WrapperEnableUltraGridlines(Handle, value); }
        }

        /// <summary>
        /// Initializes a new instance of the UnscrollableListBox class.
        /// </summary>
        public UnscrollableListBox() {
            // The same instance stored in drawItemDelegate is the one handed to native code, so
            // the field keeps the callback alive.
            drawItemDelegate = new DrawItemDelegate(InternalDrawItem);
            Handle = UiList_2WrapperCtor(
                drawItemDelegate, LButtonDownDelegate,
                LButtonUpDelegate, MouseMoveDelegate);

            // Called only after Handle holds the native object.
            SetID();

            // Sets the default item height to 70.
            DefaultItemHeight = 70;

            NotifyMessage = true;
        }

        #region private extern methods.
        /// <summary>
        /// Every native call below takes the pointer returned by this constructor as its first
        /// argument.
        /// </summary>
        [DllImport("MZFCWrapper.dll",
             CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr UiList_2WrapperCtor(
            DrawItemDelegate onDrawItem,
            MouseEventFunc onLButtonDown,
            MouseEventFunc onLButtonUp,
            MouseEventFunc onMouseMove);

        [DllImport("MZFCWrapper.dll",
             CallingConvention=CallingConvention.StdCall)]
        private static extern void UiList_2WrapperDrawDefaultItem(
            IntPtr pObj, IntPtr hdcDst, int nIndex,
            ref RECT prcItem, ref RECT prcWin, ref RECT prcUpdate);

        [DllImport("MZFCWrapper.dll",
             CallingConvention=CallingConvention.StdCall)]
        private static extern int UiList_2WrapperGetSelectedIndex(
            IntPtr pObj);

        [DllImport("MZFCWrapper.dll",
             CallingConvention=CallingConvention.StdCall)]
        private static extern void UiList_2WrapperSetSelectedIndex(
            IntPtr pObj, int index);

        [DllImport("MZFCWrapper.dll",
             CallingConvention=CallingConvention.StdCall)]
        private static extern void UiList_2WrapperSetItemHeight(
            IntPtr pObj, int nHeight);

        [DllImport("MZFCWrapper.dll",
             CallingConvention=CallingConvention.StdCall)]
        private static extern int UiList_2WrapperCalcItemHeight(
            IntPtr pObj, int index);

        [DllImport("MZFCWrapper.dll",
             CallingConvention=CallingConvention.StdCall)]
        private static extern void UiList_2WrapperAddItem(
            IntPtr pObj, [MarshalAs(UnmanagedType.LPWStr)] string strText);

        [DllImport("MZFCWrapper.dll",
             CallingConvention=CallingConvention.StdCall)]
        private static extern void UiList_2WrapperRemoveItem(
            IntPtr pObj, int index);

        [DllImport("MZFCWrapper.dll",
             CallingConvention=CallingConvention.StdCall)]
        private static extern void UiList_2WrapperRemoveAll(
            IntPtr pObj);

        /// <summary>
        /// Coordinates cross as unsigned values, so a negative int wraps around; -1 arrives as
        /// 4294967295.
        /// </summary>
        [DllImport("MZFCWrapper.dll",
             CallingConvention=CallingConvention.StdCall)]
        private static extern int UiList_2WrapperCalcIndexOfPos(
            IntPtr pObj, uint x, uint y);

        [DllImport("MZFCWrapper.dll",
             CallingConvention=CallingConvention.StdCall)]
        private static extern bool UiList_2WrapperCalcItemRect(
            IntPtr pObj, int index, ref RECT prcWin, ref RECT pRect);

        /// <summary>
        /// The managed bool is marshalled as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("MZFCWrapper.dll",
             CallingConvention=CallingConvention.StdCall)]
        private static extern void UiList_2WrapperScrollTo(
            IntPtr pObj, int nScrollToType, int nDstTopPos,
            [MarshalAs(UnmanagedType.Bool)] bool bAnimate);

        [DllImport("MZFCWrapper.dll",
             CallingConvention=CallingConvention.StdCall)]
        private static extern void UiList_2WrapperScrollStart(
            IntPtr pObj, double fScrollSpeed);

        [DllImport("MZFCWrapper.dll",
             CallingConvention=CallingConvention.StdCall)]
        private static extern void UiList_2WrapperScrollStop(
            IntPtr pObj);

        [DllImport("MZFCWrapper.dll",
             CallingConvention=CallingConvention.StdCall)]
        private static extern void UiList_2WrapperEnableGridlines(
            IntPtr pObj,
            [MarshalAs(UnmanagedType.Bool)] bool bEnable);

        [DllImport("MZFCWrapper.dll",
             CallingConvention=CallingConvention.StdCall)]
        private static extern bool UiList_2WrapperIsGridlinesEnabled(
            IntPtr pObj);

        [DllImport("MZFCWrapper.dll",
             CallingConvention=CallingConvention.StdCall)]
        private static extern void UiList_2WrapperEnableUltraGridlines(
            IntPtr pObj,
            [MarshalAs(UnmanagedType.Bool)] bool bEnable);

        [DllImport("MZFCWrapper.dll",
             CallingConvention=CallingConvention.StdCall)]
        private static extern bool UiList_2WrapperIsUltraGridlinesEnabled(
            IntPtr pObj);

        [DllImport("MZFCWrapper.dll",
             CallingConvention=CallingConvention.StdCall)]
        private static extern void UiList_2WrapperInvalidateItem(
            IntPtr pObj, int index);
        #endregion

        internal override void AddItem(string text) {
            UiList_2WrapperAddItem(Handle, text);
        }

        internal override void RemoveItem(int index) {
            UiList_2WrapperRemoveItem(Handle, index);
        }

        internal override void RemoveAllItems() {
            UiList_2WrapperRemoveAll(Handle);
        }

        /// <summary>
        /// Performs the drawing of the default item.
        /// </summary>
        /// <param name="hdcDst">Destination hdc.</param>
        /// <param name="nIndex">The index of the item.</param>
        /// <param name="prcItem">The rectangle of the item.</param>
        /// <param name="prcWin">The window rectangle.</param>
        /// <param name="prcUpdate">The update rectangle.</param>
        protected override void DrawDefaultItem(IntPtr hdcDst, int nIndex, ref RECT prcItem, ref RECT prcWin, ref RECT prcUpdate) {
            UiList_2WrapperDrawDefaultItem(
                Handle, hdcDst, nIndex, ref prcItem, ref prcWin, ref prcUpdate);
        }

        /// <summary>
        /// Calculates the height of the item at the specified index.
        /// </summary>
        /// <param name="index">The item index.</param>
        /// <returns>The height of the item.</returns>
        public override int GetItemHeight(int index) {
            return UiList_2WrapperCalcItemHeight(Handle, index);
        }

        /// <summary>
        /// Starts the scrolling.
        /// </summary>
        /// <param name="scrollSpeed">The scroll speed.</param>
        public override void ScrollStart(double scrollSpeed) {
            UiList_2WrapperScrollStart(Handle, scrollSpeed);
        }

        /// <summary>
        /// Stops the scrolling.
        /// </summary>
        public override void ScrollStop() {
            UiList_2WrapperScrollStop(Handle);
        }

        /// <summary>
        /// Scrolls to specified position.
        /// </summary>
        /// <param name="scrollType">The scroll type.</param>
        /// <param name="dstTopPos">The position.</param>
        /// <param name="animate">Whether to animate.</param>
        public override void ScrollTo(ScrollType scrollType, int dstTopPos, bool animate) {
            UiList_2WrapperScrollTo(Handle, (int) scrollType, dstTopPos, animate);
        }

        /// <summary>
        /// Calculates the index of the item that has the specified point.
        /// </summary>
        /// <param name="xPos">The x position of the point.</param>
        /// <param name="yPos">The y position of the point.</param>
        public override int CalcItemIndexOfPos(int xPos, int yPos) {
            // Negative positions wrap when cast to uint; see the import above.
            return UiList_2WrapperCalcIndexOfPos(Handle, (uint)xPos, (uint)yPos);
        }

        /// <summary>
        /// Calculates the rectangle of the item at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The rectangle of the item.</returns>
        public override Rectangle CalcItemRectangle(int index) {
            // The item rectangle is computed relative to this control's current bounds. itemRect
            // starts zeroed and is filled in by the native call.
            RECT winRect = RECT.FromXYWH(X, Y, Width, Height);
            RECT itemRect = new RECT();

            UiList_2WrapperCalcItemRect(Handle, index, ref winRect, ref itemRect);

            return itemRect.ToRectangle();
        }

        /// <summary>
        /// Forces the item to repaint.
        /// </summary>
        /// <param name="index">The index Of the item.</param>
        public override void InvalidateItem(int index) {
            // Indexes outside 0..Count-1, including the -1 used for "no item", return without any
            // native call.
            if (index < 0 || index >= Items.Count) {
                return;
            }

            UiList_2WrapperInvalidateItem(Handle, index);
        }

        #region Mouse events
        /// <summary>
        /// The press position is saved so OnLButtonUp can tell a tap from a drag.
        /// </summary>
        protected override void OnLButtonDown(MouseEventArgs e) {
            LastX = e.X;
            LastY = e.Y;

            int index = CalcItemIndexOfPos(e.X, e.Y);

            // A press on an item repaints only that item. A press elsewhere clears the clicked
            // index and repaints the whole control.
            if (ContainsItem(index)) {
                MouseDown = true;
                LastClickedIndex = index;
                InvalidateItem(LastClickedIndex);
            }
            else {
                MouseDown = false;
                LastClickedIndex = -1;
                Invalidate();
            }

            // Pending invalidations are painted before the base handlers run.
            Update();
            base.OnLButtonDown(e);
        }

        protected override void OnLButtonUp(MouseEventArgs e) {
            // Any movement between press and release, even one pixel, counts as a drag. No click
            // is raised, and the pressed highlight is cleared only if a press on an item was
            // recorded. On this path base.OnLButtonUp is never called.
            if (e.X != LastX || e.Y != LastY) {
                if (MouseDown) {
                    MouseDown = false;
                    LastClickedIndex = -1;
                    Invalidate();
                    Update();
                }
            }
            else {
                MouseDown = false;

                int index = CalcItemIndexOfPos(e.X, e.Y);

                if (ContainsItem(index)) {
                    // LastClickedIndex is set after the selection change, so handlers of the base
                    // event and of Click see the tapped index.
                    SelectedIndex = -1;
                    LastClickedIndex = index;

                    // Base handlers run before the Click event is raised.
                    base.OnLButtonUp(e);
                    OnClick(new ListBoxClickEventArgs(index));
                }
                else {
                    LastClickedIndex = -1;
                    Invalidate();
                    Update();

                    // A tap outside any item still reaches the base handlers but raises no Click.
                    base.OnLButtonUp(e);
                }
            }
        }
        #endregion
    }
}
