using System.Drawing;
using System.ComponentModel;

namespace BribeVan.Presentation
{
    /// <summary>
    /// 比较方便的的列表控件。
    /// </summary>
    public class ListBoxEx : ListBox
    {
        /// <summary>
        /// 取得或设置一个值，该值自动调用模拟的条目回调。
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool OwnerDraw
        {
            // Overridden only to hide the property from the editor; get and set pass straight to
            // the base.
            get
            {
                return base.OwnerDraw;
            }
            set
            {
                base.OwnerDraw = value;
            }
        }

        /// <summary>
        /// 取得或设置一个值，该值自动调用模拟的条目回调。
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool OwnerDrawItem
        {
            // Overridden only to hide the property from the editor; get and set pass straight to
            // the base.
            get
            {
                return base.OwnerDrawItem;
            }
            set
            {
                base.OwnerDrawItem = value;
            }
        }

        private ListBoxSelectMode selectMode;

        /// <summary>
        /// 取得或设置选择模式。
        /// </summary>
        public ListBoxSelectMode SelectMode
        {
            get
            {
                return selectMode;
            }
            set
            {
                // Repaints only when the mode actually changes.
                if (value != selectMode)
                {
                    selectMode = value;
                    this.Invalidate();
                    this.Update();
                }
            }
        }

        /// <summary>
        /// 取得当前所选中的项的索引。
        /// </summary>
        public override int SelectedIndex
        {
            // Only the getter is overridden. The setter is inherited unchanged from ListBox.
            get
            {
                return base.SelectedIndex;
            }
        }

        /// <summary>
        /// The collection that Items gives, to callers and to the code inside ListBox alike.
        /// </summary>
        private ListItemExCollection items;

        /// <summary>
        /// 取得控件上条目的集合对象。
        /// </summary>
        public override ListItemCollection Items
        {
            get
            {
                // Created lazily on first access and bound to this control. The same instance is
                // returned afterwards.
                if (items == null)
                    items = new ListItemExCollection(this);
                return items;
            }
        }

        /// <summary>
        /// 详细描述字体。
        /// </summary>
        public Font DescriptionFont { get; set; }
        /// <summary>
        /// 第一行附加文本字体。
        /// </summary>
        public Font PostScript1Font { get; set; }
        /// <summary>
        /// 第二行附加文本字体。
        /// </summary>
        public Font PostScript2Font { get; set; }

        /// <summary>
        /// 详细描述颜色。
        /// </summary>
        public Color DescriptionForeColor { get; set; }
        /// <summary>
        /// 第一行附加文本字体颜色。
        /// </summary>
        public Color PostScript1ForeColor { get; set; }
        /// <summary>
        /// 第二行附加文本字体颜色。
        /// </summary>
        public Color PostScript2ForeColor { get; set; }

        /// <summary>
        /// 构造扩展列表。
        /// </summary>
        public ListBoxEx()
        {
            // Default rendering is turned off and per-item drawing is turned on.
            OwnerDraw = false;
            OwnerDrawItem = true;
        }
    }
}
