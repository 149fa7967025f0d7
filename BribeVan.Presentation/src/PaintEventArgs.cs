using System;
using System.Drawing;

namespace BribeVan.Presentation
{
    /// <summary>
    /// 控件重绘消息参数
    /// </summary>
    public class PaintEventArgs : EventArgs
    {
        /// <summary>
        /// All three values are fixed at construction. The class has no setters.
        /// </summary>
        private System.Drawing.Graphics g;
        private Rectangle winRect;
        private Rectangle updateRect;

        /// <summary>
        /// 获取消息传来的 Graphics 。
        /// </summary>
        public Graphics Graphics
        {
            get { return g; }
        }

        /// <summary>
        /// 获取窗口重绘区域
        /// </summary>
        public Rectangle ClientRectangle
        {
            // This is the whole window area. UpdateRectangle may cover only part of it.
            get { return winRect; }
        }

        /// <summary>
        /// 获取需要刷新的区域
        /// </summary>
        public Rectangle UpdateRectangle
        {
            get { return updateRect; }
        }

        /// <summary>
        /// 实例化重绘消息参数
        /// </summary>
        /// <param name="g">绘图对象句柄</param>
        /// <param name="rectWin">窗口重绘区域</param>
        /// <param name="rectUpdate">需要刷新的区域</param>
        public PaintEventArgs(Graphics g,Rectangle rectWin, Rectangle rectUpdate)
        {
            this.g = g;
            this.winRect = rectWin;
            this.updateRect = rectUpdate;
        }
    }
}
