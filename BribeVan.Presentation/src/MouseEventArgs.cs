using System;

namespace BribeVan.Presentation
{
    /// <summary>
    /// 鼠标消息传递消息
    /// </summary>
    public class MouseEventArgs : EventArgs
    {
        /// <summary>
        /// The key flags are kept as the raw uint they arrive as. No mapping to an enum is done
        /// here.
        /// </summary>
        private uint fwKeys;
        private int xPos;
        private int yPos;

        /// <summary>
        /// 获取指示是否按下鼠标键的标志
        /// </summary>
        public uint Keys
        {
            get { return fwKeys; }
        }

        /// <summary>
        /// 获取鼠标光标的 x 坐标
        /// </summary>
        public int X
        {
            get { return xPos; }
        }

        /// <summary>
        /// 获取鼠标光标的 y 坐标
        /// </summary>
        public int Y
        {
            get { return yPos; }
        }

        /// <summary>
        /// 实例化鼠标消息传递消息
        /// </summary>
        /// <param name="fwKeys">指示是否按下鼠标键的标志</param>
        /// <param name="xPos">鼠标光标的 x 坐标</param>
        /// <param name="yPos">鼠标光标的 y 坐标</param>
        public MouseEventArgs(uint fwKeys,int xPos,int yPos)
        {
            // Values are stored as given, with no range check on the coordinates.
            this.fwKeys = fwKeys;
            this.xPos = xPos;
            this.yPos = yPos;
        }
    }
}
