using System;
using BribeVan.Drawing;

namespace BribeVan.Presentation
{
    /// <summary>
    /// 弹出对话框上的按钮.
    /// </summary>
    public class PopupDialogButton
    {
        /// <summary>
        /// 按钮单击事件.
        /// </summary>
        public event EventHandler Click;

        /// <summary>
        /// 获取或者设置该按钮上的文本.
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// 获取或者设置按钮默认图片.
        /// </summary>
        public ImagingHelper Image { get; set; }
        /// <summary>
        /// 获取或者设置用户按下按钮显示的图片.
        /// </summary>
        public ImagingHelper PressedImage { get; set; }
        /// <summary>
        /// 获取按钮的ControlID.
        /// </summary>
        public uint Id { get; internal set; }
        /// <summary>
        /// 获取所属的弹出对话框.
        /// </summary>
        public PopupDialog Owner { get; internal set; }

        /// <summary>
        /// 初始化PopupDialogButton类的实例.
        /// </summary>
        public PopupDialogButton()
            : this(string.Empty)
        {

        }
        /// <summary>
        /// 初始化PopupDialogButton类的实例.
        /// </summary>
        /// <param name="text"></param>
        public PopupDialogButton(string text)
            : this(text, null, null)
        {

        }
        /// <summary>
        /// 初始化PopupDialogButton类的实例.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="image"></param>
        /// <param name="pressedImage"></param>
        public PopupDialogButton(string text, ImagingHelper image, ImagingHelper pressedImage)
        {
            // The parameterless constructor gives empty text and null images. Id stays 0 until the
            // owning collection resets ids, and GetButtonById returns null for 0.
            Text = text;
            Image = image;
            PressedImage = pressedImage;
        }

        /// <summary>
        /// 引发Click事件.
        /// </summary>
        internal void RaiseClickEvent()
        {
            // Raised only from internal code. With no subscribers the click is dropped.
            if (Click != null)
                Click(this, EventArgs.Empty);
        }
    }
}
