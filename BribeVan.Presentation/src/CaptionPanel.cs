using System;
using System.Runtime.InteropServices;
using BribeVan.Drawing;

namespace BribeVan.Presentation
{
    /// <summary>
    /// A panel of BribeVan.
    /// </summary>
    public class CaptionPanel : Control
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BribeVan.Presentation.CaptionPanel"/> class.
        /// </summary>
        public CaptionPanel()
        {
            // The native caption object must exist before SetID and before the size is set,
            // because both act on Handle.
            Handle = UiCaptionWrapperCtor(PaintWinDelegate);
            SetID();
            // The starting size spans the full screen width at a fixed height of 100; unlike
            // HeadingBar, the height is not forced afterwards.
            Size = new System.Drawing.Size(Screen.Width, 100);
        }

        /// <summary>
        /// Contains details about Paint method.
        /// </summary>
        /// <param name="hdcDst">A <see cref="System.IntPtr"/> that represents the destination's handle of a device context.</param>
        /// <param name="prcWin">A <see cref="BribeVan.Drawing.RECT"/> ref object holds the rectangle of the window.</param>
        /// <param name="prcUpdate">A <see cref="BribeVan.Drawing.RECT"/> ref object holds the rectangle of the updates.</param>
        protected override void OnDefaultPaintWin(IntPtr hdcDst, ref RECT prcWin, ref RECT prcUpdate)
        {
            // Painting is passed to the native default paint for the caption object.
            UiCaptionWrapperDefaultPaintWin(Handle, hdcDst, ref prcWin, ref prcUpdate);
        }

        #region 调用动态链接库

        #region Constructions and Destructions

        // UiCaption * UiCaptionWrapperCtor(PaintWinFunc onPaintWin)
        [DllImport("MZFCWrapper.dll", EntryPoint = "UiCaptionWrapperCtor")]
        private static extern IntPtr UiCaptionWrapperCtor(PaintWinFunc onPaintWin);

        #endregion

        #region Paint Functions

        // void UiCaptionWrapperDefaultPaintWin(_In_ UiCaption * pObj, HDC
        // hdcDst, _In_ const RECT & prcWin, _In_ const RECT & prcUpdate)
        [DllImport("MZFCWrapper.dll", EntryPoint = "UiCaptionWrapperDefaultPaintWin")]
        private static extern void UiCaptionWrapperDefaultPaintWin(IntPtr pObj,
            IntPtr hdcDst, ref RECT prcWin, ref RECT prcUpdate);
        #endregion
        #endregion
    }
}
