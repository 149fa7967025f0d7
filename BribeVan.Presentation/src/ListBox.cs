/*
 * Wraps the native list control from MZFCWrapper.dll as a ListControlBase. The constructor creates
 * the native list with a managed callback for drawing items, and most members forward straight to
 * the native object through Handle. The add and remove overrides change only the native list.
 * Selecting an item also updates the managed Items collection and repaints that row. OnLButtonDown
 * and OnLButtonUp share LastX, LastY, MouseDown and LastClickedIndex. A press marks and repaints
 * the row under it, and a release at exactly the same point selects that row and raises OnClick.
 * Any movement in between cancels the click.
 */
using System;
using System.Runtime.InteropServices;
using BribeVan.Drawing;
using System.Drawing;
using BribeVan.Core;

namespace BribeVan.Presentation
{
    /// <summary>
    /// 列表。
    /// </summary>
    public class ListBox : ListControlBase
    {
        /// <summary>
        /// The constructor import takes the item-drawing callback; every other import takes the
        /// native list pointer from Handle first.
        /// </summary>
        [DllImport("MZFCWrapper.dll")]
        private static extern IntPtr UiListCtor(DrawItemDelegate onDrawItem);
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiListDrawDefaultItem(IntPtr pObj,
            IntPtr hdcDst, int nIndex, ref RECT prcItem, ref RECT prcWin, ref RECT prcUpdate);
        [DllImport("MZFCWrapper.dll")]
        private static extern int UiListGetSelectedIndex(IntPtr pObj);
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiListSetSelectedIndex(IntPtr pObj, int index);
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiListSetItemHeight(IntPtr pObj, int nHeight);
        [DllImport("MZFCWrapper.dll")]
        private static extern int UiListCalcItemHeight(IntPtr pObj, int index);
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiListAddItem(IntPtr pObj, [MarshalAs(UnmanagedType.LPWStr)]string strText);
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiListRemoveItem(IntPtr pObj, int index);
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiListRemoveAll(IntPtr pObj);
        [DllImport("MZFCWrapper.dll")]
        private static extern int UiListCalcIndexOfPos(IntPtr pObj, uint x, uint y);
        [DllImport("MZFCWrapper.dll")]
        private static extern bool UiListCalcItemRect(IntPtr pObj, int index, ref RECT prcWin, ref RECT pRect);
        [DllImport("MZFCWrapper.dll")]
        private static extern int UiListSwapItem(IntPtr pObj, uint index1, uint index2);
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiListScrollTo(IntPtr pObj, int nScrollToType, int nDstTopPos, bool bAnimate);
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiListScrollStart(IntPtr pObj, double fScrollSpeed);
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiListScrollStop(IntPtr pObj);
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiListEnableGridlines(IntPtr pObj, bool bEnable);
        [DllImport("MZFCWrapper.dll")]
        private static extern bool UiListIsGridlinesEnabled(IntPtr pObj);
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiListEnableUltraGridlines(IntPtr pObj, bool bEnable);
        [DllImport("MZFCWrapper.dll")]
        private static extern bool UiListIsUltraGridlinesEnabled(IntPtr pObj);
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiListInvalidateItem(IntPtr pObj, int index);

        /// <summary>
        /// Starts at 0, so the constructor's assignment of 70 differs from it and reaches the
        /// native list.
        /// </summary>
        private int defaultItemHeight = 0;
        /// <summary>
        /// Keeps the delegate handed to native code referenced for the control's lifetime. Without
        /// this field, the garbage collector could reclaim it while the native list still calls it.
        /// </summary>
        private DrawItemDelegate drawItemDelegate;

        /// <summary>
        /// 取得当前所选中的项的索引，设置当前所选中的项。
        /// </summary>
        public override int SelectedIndex
        {
            get
            {
                // Always read from the native list; no managed copy is kept.
                return UiListGetSelectedIndex(this.Handle);
            }
            set
            {
                // Out-of-range values, including -1, are ignored, so this setter cannot clear the
                // selection.
                if (value >= 0 && value < Items.Count)
                {
                    // Marks the managed item first, then the native list, then runs
                    // InternalItemSelect. It finally repaints only that row and flushes the paint
                    // with Update.
                    Items.SetItemSelected(value, true);
                    UiListSetSelectedIndex(this.Handle, value);
                    InternalItemSelect(value);
                    InvalidateItem(value);
                    this.Update();
                }
            }
        }

        /// <summary>
        /// 取得或设置默认项目的高度。
        /// </summary>
        public override int DefaultItemHeight
        {
            get
            {
                return defaultItemHeight;
            }
            set
            {
                // Unchanged values make no native call. The getter returns this cached field, not
                // a value read back from the native list.
                if (value != defaultItemHeight)
                {
                    defaultItemHeight = value;
                    UiListSetItemHeight(Handle, value);
                }
            }
        }

        /// <summary>
        /// 取得或设置是否绘制分割线。
        /// </summary>
        public override bool GridLines
        {
            get
            {
                // Not cached: both accessors here and those of UltraGridLines go straight to the
                // native list.
                return UiListIsGridlinesEnabled(Handle);
            }
            set
            {
                UiListEnableGridlines(Handle, value);
            }
        }

        /// <summary>
        /// 取得或设置是否绘制薄分割线。
        /// </summary>
        public override bool UltraGridLines
        {
            get
            {
                return UiListIsUltraGridlinesEnabled(Handle);
            }
            set
            {
                UiListEnableUltraGridlines(Handle, value);
            }
        }

        /// <summary>
        /// 构造列表。
        /// </summary>
        public ListBox()
        {
            this.drawItemDelegate = new DrawItemDelegate(InternalDrawItem);
            Handle = UiListCtor(drawItemDelegate);
            SetID();
            NotifyMessage = true;
            DefaultItemHeight = 70;
        }

        internal override void AddItem(string text)
        {
            // Only the native list changes in this method and the two below; the managed Items
            // collection is not touched.
            UiListAddItem(Handle, text);
        }

        internal override void RemoveItem(int index)
        {
            UiListRemoveItem(Handle, index);
        }

        internal override void RemoveAllItems()
        {
            UiListRemoveAll(Handle);
        }

        /// <summary>
        /// 默认绘制单项。
        /// </summary>
        /// <param name="hdcDst">绘制HDC。</param>
        /// <param name="nIndex">下标。</param>
        /// <param name="prcItem">项目相对窗体的位置。</param>
        /// <param name="prcWin">窗体相对屏幕的位置。</param>
        /// <param name="prcUpdate">更新的范围。</param>
        protected override void DrawDefaultItem(IntPtr hdcDst, int nIndex, ref RECT prcItem, ref RECT prcWin, ref RECT prcUpdate)
        {
            // Hands painting of one row to the native default drawing; all three rectangles are
            // passed by reference.
            UiListDrawDefaultItem(Handle, hdcDst, nIndex, ref prcItem, ref prcWin, ref prcUpdate);
        }

        /// <summary>
        /// 取得项目的高度。
        /// </summary>
        /// <param name="index">下标。</param>
        /// <returns>项目高度。</returns>
        public override int GetItemHeight(int index)
        {
            // The height comes from the native list for the given row, not from the cached
            // DefaultItemHeight.
            return UiListCalcItemHeight(Handle, index);
        }

        /// <summary>
        /// 开始滚动列表，直到滚动到最底端，或者被用户停止。
        /// </summary>
        /// <param name="scrollSpeed">滚动速度。</param>
        public override void ScrollStart(double scrollSpeed)
        {
            UiListScrollStart(Handle, scrollSpeed);
        }

        /// <summary>
        /// 停止滚动列表。
        /// </summary>
        public override void ScrollStop()
        {
            UiListScrollStop(Handle);
        }

        /// <summary>
        /// 立即把列表滚动到某处。
        /// </summary>
        /// <param name="scrollType">滚动类型。</param>
        /// <param name="dstTopPos">离顶端的偏移量。</param>
        /// <param name="animate">是否带有动画效果。</param>
        public override void ScrollTo(ScrollType scrollType, int dstTopPos, bool animate)
        {
            // The ScrollType value is passed as its underlying integer.
            UiListScrollTo(Handle, (int)scrollType, dstTopPos, animate);
        }

        /// <summary>
        /// 计算点击处的行数。
        /// </summary>
        /// <param name="xPos">X位置。</param>
        /// <param name="yPos">Y位置。</param>
        /// <returns>行数，-1表示未选中。</returns>
        public override int CalcItemIndexOfPos(int xPos, int yPos)
        {
            // The ints are cast to uint, so in the default unchecked context a negative coordinate
            // such as -1 arrives as 4294967295.
            return UiListCalcIndexOfPos(Handle, (uint)xPos, (uint)yPos);
        }

        /// <summary>
        /// 计算项目区域。
        /// </summary>
        /// <param name="index">下标。</param>
        /// <returns>区域。</returns>
        public override Rectangle CalcItemRectangle(int index)
        {
            // The window rectangle is built from the control's own X, Y, Width and Height and
            // passed to the native side together with the row index. The rectangle it fills in is
            // converted to a Rectangle.
            RECT rcWin = RECT.FromXYWH(this.X, this.Y, this.Width, this.Height);
            RECT rc = new RECT();
            UiListCalcItemRect(Handle, index, ref rcWin, ref rc);
            return rc.ToRectangle();
        }

        /// <summary>
        /// 使一行失效，导致重绘。
        /// </summary>
        /// <param name="index">行数。</param>
        public override void InvalidateItem(int index)
        {
            // Out-of-range indexes, including the -1 used when no row is clicked, return without
            // touching the native list.
            if (index < 0 || index >= Items.Count)
                return;
            UiListInvalidateItem(Handle, index);
        }

        /// <summary>
        /// 截获鼠标左键按下事件。
        /// </summary>
        /// <param name="e">事件数据。</param>
        protected override void OnLButtonDown(MouseEventArgs e)
        {
            // The press position is kept so that OnLButtonUp can tell a tap from a drag.
            LastX = e.X;
            LastY = e.Y;
            int index = CalcItemIndexOfPos(e.X, e.Y);
            // A press on a row marks it as pressed and repaints only that row. A press outside the
            // rows clears the pressed state and invalidates the whole control.
            if (ContainsItem(index))
            {
                MouseDown = true;
                LastClickedIndex = index;
                InvalidateItem(LastClickedIndex);
            }
            else
            {
                MouseDown = false;
                LastClickedIndex = -1;
                this.Invalidate();
            }
            // Update flushes the pending repaint before the base handler runs.
            this.Update();
            base.OnLButtonDown(e);
        }

        /// <summary>
        /// 截获鼠标左键松手事件。
        /// </summary>
        /// <param name="e">事件数据。</param>
        protected override void OnLButtonUp(MouseEventArgs e)
        {
            // Any difference between the release and press positions means no click, for example a
            // press at (10,100) and a release at (10,130). The pressed state is cleared if it was
            // set, and the method returns without calling the base handler.
            if (e.X != LastX || e.Y != LastY)
            {
                if (MouseDown)
                {
                    MouseDown = false;
                    LastClickedIndex = -1;
                    this.Invalidate();
                    this.Update();
                }
                return;
            }
            MouseDown = false;
            // The row is recomputed from the release point instead of being taken from
            // LastClickedIndex.
            int index = CalcItemIndexOfPos(e.X, e.Y);
            if (ContainsItem(index))
            {
                LastClickedIndex = index;
                // Assigning through the property runs the full SelectedIndex setter path. The base
                // handler runs next and OnClick last, so both see the new selection.
                SelectedIndex = index;
                base.OnLButtonUp(e);
                OnClick(new ListBoxClickEventArgs(index));
            }
            else
            {
                // A release outside the rows still reaches the base handler, after the pressed
                // state is cleared and the control is repainted.
                LastClickedIndex = -1;
                this.Invalidate();
                this.Update();
                base.OnLButtonUp(e);
            }
        }
    }
}
