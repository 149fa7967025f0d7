using System;
using System.Drawing;
using BribeVan.Drawing;

namespace BribeVan.Presentation
{
    /// <summary>
    /// Item 的绘制消息参数
    /// </summary>
    public class DrawItemEventArgs : EventArgs
    {
        #region Members
        Graphics g;
        int itemIndex;
        Rectangle rectItem;
        Rectangle rectList;
        Rectangle rectUpdate;
        /// <summary>
        /// Starts as false. Only a handler that sets it turns it on.
        /// </summary>
        bool drawDefault;
        #endregion

        #region Properties
        /// <summary>
        /// 获取绘图对象
        /// </summary>
        public Graphics Graphics
        {
            get { return g; }
        }

        /// <summary>
        /// 获取绘制的 Item 的 Index
        /// </summary>
        public int ItemIndex
        {
            get { return itemIndex; }
        }

        /// <summary>
        /// 获取 Item 所占据的矩形区域
        /// </summary>
        public Rectangle ItemRectangle
        {
            get { return rectItem; }
        }

        /// <summary>
        /// 获取显示 Item 的列表控件的矩形区域
        /// </summary>
        public Rectangle ListRectangle
        {
            get { return rectList; }
        }

        /// <summary>
        /// 获取触发重绘消息的区域
        /// </summary>
        public Rectangle UpdateRectangle
        {
            get { return rectUpdate; }
        }

        /// <summary>
        /// 获取或设置是否启用默认绘制方式
        /// </summary>
        public bool DrawDefault
        {
            get { return drawDefault; }
            set
            {
                if (value != drawDefault)
                {
                    drawDefault = value;
                }
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// 实例化 Item 的绘制消息参数
        /// </summary>
        /// <param name="g">绘图对象</param>
        /// <param name="itemIndex">绘制的 Item 的 Index</param>
        /// <param name="rectItem">Item 所占据的矩形区域</param>
        /// <param name="rectList">显示 Item 的列表控件的矩形区域</param>
        /// <param name="rectUpdate">触发重绘消息的区域</param>
        public DrawItemEventArgs(Graphics g, int itemIndex, Rectangle rectItem, Rectangle rectList, Rectangle rectUpdate)
        {
            this.g = g;
            this.itemIndex = itemIndex;
            this.rectItem = rectItem;
            this.rectList = rectList;
            this.rectUpdate = rectUpdate;
        }
        #endregion

        #region Methods
        /// <summary>
        /// 绘制 Item 的选中背景
        /// </summary>
        public void DrawItemSelectedBackground()
        {
            // With no Graphics there is nothing to draw on, so the call does nothing.
            if (Graphics == null)
                return;
            MzGraphicsAPI.DrawSelectedBackground(Graphics, ItemRectangle);
        }

        /// <summary>
        /// 判断 Item 是否需要刷新
        /// </summary>
        /// <returns>true 需要刷新；false 不需要刷新</returns>
        public bool NeedRedrawItem()
        {
            // Rectangle.IntersectsWith needs real overlap. An item that only shares an edge with
            // the update area, or an empty update area, gives false, and the item is skipped.
            if (UpdateRectangle.IntersectsWith(ItemRectangle))
                return true;
            return false;
        }
        #endregion

    }
}
