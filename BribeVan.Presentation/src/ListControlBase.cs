using BribeVan.Drawing;
using System;
using System.Drawing;

namespace BribeVan.Presentation
{
    /// <summary>
    ///  List控件的基类。
    /// </summary>
    public abstract class ListControlBase : Control
    {
        /// <summary>
        /// -1 means no item has been clicked yet.
        /// </summary>
        private int lastClickedItemIndex = -1;

        /// <summary>
        /// 获取或设置一个布尔值，用以确定是否响应鼠标按下事件。
        /// 该方法重载了<see cref="Control.IsLButtonDown"/> 方法。
        /// </summary>
        public override bool IsLButtonDown
        {
            // Reports the control's own MouseDown state as the left-button state.
            get { return this.MouseDown; }
        }

        /// <summary>
        /// 获取上一次鼠标点击的项目索引。
        /// </summary>
        public int LastClickedIndex
        {
            get { return this.lastClickedItemIndex; }
            protected set { this.lastClickedItemIndex = value; }
        }


        /// <summary>
        /// 获取或设置当前选中项，为底层API调用接口。
        /// </summary>
        public abstract int SelectedIndex { get; set; }


        /// <summary>
        /// 获取选中项。
        /// </summary>
        public ListItem SelectedItem
        {
            get
            {
                int index = this.SelectedIndex;
                // SelectedIndex is not checked first; with no selection (for example -1) or an
                // empty list, the collection indexer decides what happens, typically an
                // out-of-range exception.
                return this.Items[index]; //可能会抛出参数越界异常，让运行时处理
            }
        }

        /// <summary>
        /// 获取或设置列表项的默认高度。
        /// </summary>
        public abstract int DefaultItemHeight { get; set; }

        /// <summary>
        /// 获取或设置是否显示网格线。
        /// </summary>
        public abstract bool GridLines { get; set; }

        /// <summary>
        /// 获取或设置是否显示网格线。
        /// </summary>
        public abstract bool UltraGridLines { get; set; }

        /// <summary>
        /// 添加一个项目。
        /// </summary>
        /// <param name="text">列表项要显示的文本。</param>
        internal abstract void AddItem(string text);


        /// <summary>
        /// Removes the item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        internal abstract void RemoveItem(int index);

        /// <summary>
        /// Removes all items from the ListBox.
        /// </summary>
        internal abstract void RemoveAllItems();
        #region Internal mothod

        /// <summary>
        /// 触发 ItemSelect 事件。
        /// </summary>
        /// <param name="nIndex"></param>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        private void InternalItemSelect(int nIndex, int xPos, int yPos)
        {
            // Indexes outside 0..Items.Count-1 raise no event, so handlers only ever receive an
            // index of an existing item.
            if (this.ContainsItem(nIndex))
            {
                this.OnItemSelected(new ItemSelectedEventArgs(this, nIndex, xPos, yPos));
            }
        }

        /// <summary>
        /// 触发 ItemSelect 事件。
        /// </summary>
        /// <param name="nIndex"></param>
        internal void InternalItemSelect(int nIndex)
        {
            // Uses the last recorded pointer position, so the coordinates in the event come from
            // the most recent mouse input rather than from the item's own position.
            this.InternalItemSelect(nIndex, this.LastX, this.LastY);
        }

        /// <summary>
        /// 触发 DrawItem 事件。
        /// </summary>
        /// <param name="hdcDst"></param>
        /// <param name="nIndex"></param>
        /// <param name="prcItem"></param>
        /// <param name="prcWin"></param>
        /// <param name="prcUpdate"></param>
        internal void InternalDrawItem(IntPtr hdcDst, int nIndex, ref RECT prcItem, ref RECT prcWin, ref RECT prcUpdate)
        {
            // A null device context means there is nothing to draw on, so neither the DrawItem
            // event nor the default drawing runs.
            if (hdcDst == IntPtr.Zero)
            {
                return;
            }

            // Any exception from a handler or from the default drawing is swallowed here, so a
            // failing item draw never leaves this method; the caller sees the item as drawn.
            try
            {
                if (this.OwnerDrawItem)
                {
                    // The Graphics wraps the caller's device context only for the duration of the
                    // event; handlers must not keep the Graphics or the event args after they
                    // return.
                    using (var graphics = Graphics.FromHdc(hdcDst))
                    {
                        var e = new DrawItemEventArgs(graphics, nIndex,
                            prcItem.ToRectangle(), prcWin.ToRectangle(), prcUpdate.ToRectangle());

                        this.OnDrawItem(e);
                    }
                }
                else
                {
                    this.DrawDefaultItem(hdcDst, nIndex, ref prcItem, ref prcWin, ref prcUpdate);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion Internal mothod

        /// <summary>
        /// 判断是否包含指定索引。
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool ContainsItem(int index)
        {
            // Valid range is 0 to Items.Count-1; with an empty list every index, including 0,
            // returns false.
            if (index < 0 || index >= this.Items.Count)
            {
                return false;
            }

            return true;
        }

        #region Itmes

        /// <summary>
        /// 列表项集合。
        /// </summary>
        private ListItemCollection items = null;
        /// <summary>
        /// 获取列表项集合。
        /// </summary>
        public virtual ListItemCollection Items
        {
            get
            {
                // The collection is created on first access and then reused; it is constructed
                // with this control as its owner.
                if (this.items == null)
                {
                    this.items = new ListItemCollection(this);
                }

                return this.items;
            }
        }

        protected abstract void DrawDefaultItem(IntPtr hdcDst, int nIndex, ref RECT prcItem, ref RECT prcWin, ref RECT prcUpdate);

        /// <summary>
        /// 根据点计算列表项索引。
        /// </summary>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        /// <returns></returns>
        public abstract int CalcItemIndexOfPos(int xPos, int yPos);

        /// <summary>
        /// 根据索引计算列表项矩形区。
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public abstract Rectangle CalcItemRectangle(int index);

        /// <summary>
        /// 是否自绘。
        /// </summary>
        private bool ownerDraw = false;

        /// <summary>
        /// 获取或设置一个布尔值，用以确定是否自绘。
        /// </summary>
        public virtual bool OwnerDrawItem
        {
            get { return this.ownerDraw; }
            set
            {
                if (value != this.ownerDraw)
                {
                    this.ownerDraw = value;
                    this.Invalidate(); //更新渲染属性，
                    this.Update(); //立刻重绘
                }
            }
        }

        /// <summary>
        /// 获取指定列表项的高度。
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public abstract int GetItemHeight(int index);

        /// <summary>
        /// 使指定列表项无效并导致它重绘。
        /// </summary>
        /// <param name="index"></param>
        public abstract void InvalidateItem(int index);

        public ListControlBase()
        {
            this.fontSize = 18f;
        }

        #endregion Itmes

        #region Event:Click

        /// <summary>
        /// 单击事件处理程序。
        /// </summary>
        private EventHandler<ListBoxClickEventArgs> clickHandler;

        /// <summary>
        /// 触发单击事件。
        /// </summary>
        public event EventHandler<ListBoxClickEventArgs> Click
        {
            add { this.clickHandler += value; }
            remove { this.clickHandler -= value; }
        }

        /// <summary>
        /// 触发单击事件。
        /// </summary>
        /// <param name="e">事件参数。</param>
        protected virtual void OnClick(ListBoxClickEventArgs e)
        {
            // Copying the delegate to a local before the null check means a handler removed on
            // another thread between check and call cannot cause a null invocation.
            var handler = this.clickHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion Event:Click

        #region Event: DrawItem

        /// <summary>
        /// ListItem自绘事件处理程序。
        /// </summary>
        private DrawItemEventHandler drawItemHandler;

        /// <summary>
        /// 触发ListItem自绘事件。
        /// </summary>
        public event DrawItemEventHandler DrawItem
        {
            add { this.drawItemHandler += value; }
            remove { this.drawItemHandler -= value; }
        }

        /// <summary>
        /// 触发激发ListItem自绘事件。
        /// </summary>
        /// <param name="e">事件参数。</param>
        protected virtual void OnDrawItem(DrawItemEventArgs e)
        {
            // The event is raised only when the args report that the item needs redrawing;
            // otherwise handlers are never called for it.
            if (!e.NeedRedrawItem())
            {
                return;
            }

            var handler = this.drawItemHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion Event: DrawItem

        #region Event: ItemSelected

        /// <summary>
        /// 项目选中事件处理程序。
        /// </summary>
        private ItemSelectedEventHandler itemSelectedHandler;

        /// <summary>
        /// 触发项目选中事件。
        /// </summary>
        public event ItemSelectedEventHandler ItemSelected
        {
            add { this.itemSelectedHandler += value; }
            remove { this.itemSelectedHandler -= value; }
        }

        /// <summary>
        /// 触发项目选中事件。
        /// </summary>
        /// <param name="e">事件参数。</param>
        protected virtual void OnItemSelected(ItemSelectedEventArgs e)
        {
            var handler = this.itemSelectedHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion Event: ItemSelected

        #region Font

        private float fontSize;

        #endregion Font

        /// <summary>
        /// Clearing the items goes through the Items getter, so it may create an empty collection
        /// just to clear it; any exception is ignored so that base.Dispose always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                this.Items.Clear();
            }
            catch (Exception)
            {
            }

            base.Dispose(disposing);
        }
    }
}
