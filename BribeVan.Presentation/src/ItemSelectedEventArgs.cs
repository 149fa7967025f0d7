using System;

namespace BribeVan.Presentation
{
    /// <summary>
    /// Item 被选中的事件消息参数
    /// </summary>
    public class ItemSelectedEventArgs : EventArgs
    {
        #region Members
        ListControlBase owner;
        int itemIndex;
        int xPos;
        int yPos;
        #endregion

        #region Properties
        /// <summary>
        /// Item 的索引序号
        /// </summary>
        public int ItemIndex
        {
            get { return itemIndex; }
        }

        /// <summary>
        /// 被选中的 Item
        /// </summary>
        public ListItem Item
        {
            get
            {
                // Item is looked up on every read, not captured at construction. The result
                // follows the owner's Items collection as it is at that moment, by the stored
                // index.
                if (owner == null)
                    return null;
                return owner.Items[itemIndex];
            }
        }

        /// <summary>
        /// 事件触发时的 X 坐标
        /// </summary>
        public int X
        {
            get { return xPos; }
        }

        /// <summary>
        /// 事件触发时的 Y 坐标
        /// </summary>
        public int Y
        {
            get { return yPos; }
        }
        #endregion

        #region Constructor
        /// <summary>
        ///  实例化 Item 被选中的事件消息参数
        /// </summary>
        /// <param name="owner">消息传递者</param>
        /// <param name="itemIndex">Item 的索引</param>
        /// <param name="xPos">事件触发时的 X 坐标</param>
        /// <param name="yPos">事件触发时的 Y 坐标</param>
        public ItemSelectedEventArgs(ListControlBase owner, int itemIndex, int xPos, int yPos)
        {
            // Owner is required, so Item can always resolve through it. itemIndex and the
            // coordinates are not checked.
            if (owner == null)
                throw new ArgumentNullException("owner");
            this.owner = owner;
            this.itemIndex = itemIndex;
            this.xPos = xPos;
            this.yPos = yPos;
        }
        #endregion
    }
}
