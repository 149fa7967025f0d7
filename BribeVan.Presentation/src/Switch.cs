/*
 * A Button preset to the switch type in hold mode, set once in its constructor.
 */
using System;

namespace BribeVan.Presentation
{
    /// <summary>
    /// 开关.
    /// </summary>
    public class Switch : Button
    {
        /// <summary>
        /// 初始化Switch类的实例.
        /// </summary>
        public Switch()
        {
            ButtonType = Type.Switch;
            ButtonMode = Mode.Hold;
        }
    }
}
