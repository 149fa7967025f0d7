/*
 * A button drawn by a native gradient-button object reached through P/Invoke. The constructor
 * creates that object, passes it the managed paint and mouse callbacks, and stores its pointer in
 * Handle. It then sets a 220x60 size and a default colour set: four normal greys running from dark
 * to lighter, and four identical pressed greys. GradientColor keeps no managed copy. Each get and
 * set converts between GradientButtonColor and the native struct, so the native object holds the
 * only value. Default painting is forwarded to the same object.
 */
using System;
using System.Runtime.InteropServices;
using BribeVan.Drawing;
using System.Drawing;

namespace BribeVan.Presentation
{
    /// <summary>
    /// 渐变色按钮控件
    /// </summary>
    public class GradientButton : Button
    {

        #region DllImport
        /// <summary>
        /// Each callback is called back from native code for the matching window message.
        /// </summary>
        [DllImport(ControlHelper.WRAPPER_DLL_NAME, EntryPoint = "UiButton_GradientWrapperCtor")]
        private static extern IntPtr UiButton_GradientWrapperCtor(
            PaintWinFunc onPaintWin,
            MouseEventFunc onLButtonDblClk,
            MouseEventFunc onLButtonDown,
            MouseEventFunc onLButtonUp,
            MouseEventFunc onMouseMove
            );

        /// <summary>
        /// The colour set is returned by value as a native struct, and GradientButtonColor.FromGBC
        /// converts it.
        /// </summary>
        [DllImport(ControlHelper.WRAPPER_DLL_NAME, EntryPoint = "UiButton_GradientWrapperGetGradientColor")]
        private static extern NativeGradientButtonColor UiButton_GradientWrapperGetGradientColor(
            IntPtr pObj
            );

        [DllImport(ControlHelper.WRAPPER_DLL_NAME, EntryPoint = "UiButton_GradientWrapperDefaultPaintWin")]
        private static extern void UiButton_GradientWrapperDefaultPaintWin(
            IntPtr pObj,
            IntPtr hdcDst,                  //绘制上下文  
            ref RECT prcWin,		        //窗口有效范围  
            ref RECT prcUpdate              //需要刷新的范围	
            );

        /// <summary>
        /// The colour struct is passed by reference.
        /// </summary>
        [DllImport(ControlHelper.WRAPPER_DLL_NAME, EntryPoint = "UiButton_GradientWrapperSetGradientColor")]
        private static extern void UiButton_GradientWrapperSetGradientColor(
            IntPtr pObj,
            ref NativeGradientButtonColor gradColor
            );
        #endregion

        #region Properties
        /// <summary>
        /// 获取或设置渐变色按钮的颜色属性
        /// </summary>
        public GradientButtonColor GradientColor
        {
            get
            {
                // Each read queries the native object, so the value always reflects its current
                // colours.
                NativeGradientButtonColor color = UiButton_GradientWrapperGetGradientColor(Handle);
                return GradientButtonColor.FromGBC(color);
            }
            set
            {
                // Assigning null is ignored and the current colours stay.
                if (value != null)
                {
                    NativeGradientButtonColor color = value.ToGBC();
                    UiButton_GradientWrapperSetGradientColor(Handle, ref color);
                }
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// 实例化渐变色按钮控件
        /// </summary>
        public GradientButton()
        {
            // GradientColor below talks to the native object through Handle, so Handle must be
            // assigned first.
            Handle = UiButton_GradientWrapperCtor(PaintWinDelegate, LButtonDbClkDelegate, LButtonDownDelegate, LButtonUpDelegate, MouseMoveDelegate);
            SetID();
            Size = new System.Drawing.Size(220, 60);
            GradientColor = new GradientButtonColor()
            {
                NormalColor1 = Color.FromArgb(10, 10, 10),
                NormalColor2 = Color.FromArgb(40, 40, 40),
                NormalColor3 = Color.FromArgb(90, 90, 90),
                NormalColor4 = Color.FromArgb(150, 150, 150),
                PressedColor1 = Color.FromArgb(180, 180, 180),
                PressedColor2 = Color.FromArgb(180, 180, 180),
                PressedColor3 = Color.FromArgb(180, 180, 180),
                PressedColor4 = Color.FromArgb(180, 180, 180)
            };
        }
        #endregion

        #region Methods
        /// <summary>
        /// 重载的调用默认的绘制消息处理
        /// </summary>
        /// <param name="hdcDst">绘制上下文</param>
        /// <param name="prcWin">窗口有效范围</param>
        /// <param name="prcUpdate">需要刷新的范围</param>
        protected override void OnDefaultPaintWin(IntPtr hdcDst, ref RECT prcWin, ref RECT prcUpdate)
        {
            // Default painting is done entirely by the native gradient button.
            UiButton_GradientWrapperDefaultPaintWin(Handle, hdcDst, ref prcWin, ref prcUpdate);
        }
        #endregion
    }
}
