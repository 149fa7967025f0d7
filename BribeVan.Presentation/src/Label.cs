/*
 * A multi-line label backed by a native static control that calls back into managed code to paint.
 * The constructor sets a 464x48 size, middle-centre alignment and owner drawing, so the text comes
 * from a managed field rather than the native caption. With AutoSize on, each text change measures
 * every CR- or LF-separated line on a screen device context. The lines are stored in WrappedText,
 * the tallest height goes into lineHeight, and the control is resized to the text plus TextMargin
 * on every side. With AutoSize off, painting draws the whole text as one entry. OnPaintWin draws
 * each entry in its own slot, aligned by the format that GetStringFormat builds from TextAlign.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Drawing;
using BribeVan.Drawing;
using ContentAlignment = BribeVan.Drawing.ContentAlignment;

namespace BribeVan.Presentation
{
    /// <summary>
    /// 标签（多行文字）
    /// </summary>
    public class Label : Control
    {
        #region DLLImport
        /// <summary>
        /// Unlike the button wrappers, this constructor takes only a paint callback and no mouse
        /// callbacks.
        /// </summary>
        [DllImport(ControlHelper.WRAPPER_DLL_NAME, EntryPoint = "UiStaticWrapperCtor")]
        private static extern IntPtr UiStaticWrapperCtor(
            PaintWinFunc paintWin
            );

        [DllImport(ControlHelper.WRAPPER_DLL_NAME, EntryPoint = "UiStaticWrapperDispose")]
        private static extern void UiStaticWrapperDispose(
            IntPtr handle
            );

        [DllImport(ControlHelper.WRAPPER_DLL_NAME, EntryPoint = "UiStaticWrapperDefaultPaintWin")]
        private static extern void UiStaticWrapperDefaultPaintWin(
            IntPtr handle,
            IntPtr hdc,
            ref RECT prcWin,		        //窗口有效范围  
            ref RECT prcUpdate          //需要刷新的范围	
            );
        #endregion

        #region Members
        /// <summary>
        /// The delegate is held in a field so the garbage collector does not reclaim it while
        /// native code still calls it.
        /// </summary>
        private PaintWinFunc paintWinFunc;
        private bool autoSize;
        private Bitmap bmpLabel;
        /// <summary>
        /// The lines OnPaintWin draws. GetTextSize fills them when AutoSize is on; otherwise each
        /// paint replaces them with the whole Text.
        /// </summary>
        private List<string> wrappedText;  
        /// <summary>
        /// The tallest line measured so far. Math.Max only raises it, and nothing shown here lowers
        /// it.
        /// </summary>
        private int lineHeight;
        private string text = String.Empty;
        private ContentAlignment txtAlign;
        private Font font;

        /// <summary>
        /// 标签的默认宽度
        /// </summary>
        public const int WIDTH = 464;

        /// <summary>
        /// 标签的默认高度
        /// </summary>
        public const int HEIGHT = 48;

        /// <summary>
        /// 标签文字距离标签左右边框的间距
        /// </summary>
        public const int TextMargin = 20;

        /// <summary>
        /// 标签文字之间的行距
        /// </summary>
        public const int LineSpace = 10;
        #endregion

        #region Properties
        /// <summary>
        /// 标签的绘制缓冲
        /// </summary>
        protected Bitmap DrawBuffer
        {
            get
            {
                // Created only when absent, at the size the control has at that moment.
                if (bmpLabel == null)
                {
                    bmpLabel = new Bitmap(
                        Width, Height);
                }
                return bmpLabel;
            }
            set
            {
                if (bmpLabel != value)
                {
                    bmpLabel = value;
                }
            }
        }

        /// <summary>
        /// 标签文字
        /// </summary>
        protected List<string> WrappedText
        {
            get
            {
                if (wrappedText == null)
                {
                    wrappedText = new List<string>();
                }
                return wrappedText;
            } 
        }

        /// <summary>
        /// 获取或设置标签控件根据显示的文字大小自动调整的属性
        /// </summary>
        public bool AutoSize
        {
            get { return autoSize; }
            set
            {
                if (value != autoSize)
                {
                    autoSize = value;
                    // Turning AutoSize on resizes the label at once; turning it off keeps the
                    // current size.
                    if (autoSize)
                        AutoResizeControl();
                }
            }
        }

        /// <summary>
        /// 标签文字
        /// </summary>
        public override string Text
        {
            get
            {
                // When not owner drawn, the native caption is the source and is copied into the
                // field on each read.
                if (!OwnerDraw)
                    text = base.Text;
                return text;
            }
            set
            {
                // Assigning the same text does nothing, so there is no redraw.
                if (value != text)
                {
                    // The native control is given the caption as well, owner drawn or not, so the
                    // phone knows what the label says.
                    base.Text = value;
                    if (OwnerDraw)
                        text = value;
                    // Any text change re-measures, but AutoResizeControl returns at once unless
                    // AutoSize is on; without it the label is only redrawn.
                    AutoResizeControl();
                    if (!autoSize)
                    {
                        Invalidate();
                        Update();
                    }
                }
            }
        }

        /// <summary>
        /// 标签文字的位置
        /// </summary>
        public ContentAlignment TextAlign
        {
            get
            { 
                return txtAlign;
            }
            set
            {
                if (value != txtAlign)
                {
                    txtAlign = value;
                    Invalidate();
                    Update();
                }
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// 实例化标签控件
        /// </summary>
        public Label()
        {
            paintWinFunc = new PaintWinFunc(InternalPaintWin);
            Handle = UiStaticWrapperCtor(paintWinFunc);
            SetID();
            Size = new Size(WIDTH,HEIGHT);
            // Text is then drawn from the managed field.
            OwnerDraw = true;
            // Because DrawBuffer creates a bitmap only when none exists, this 464x48 bitmap stays
            // at that size after later resizes.
            bmpLabel = new Bitmap(WIDTH, HEIGHT);
            txtAlign = ContentAlignment.MiddleCenter;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Text measured as 200x90 gives a control size of 240x130 (20 px added on each side).
        /// </summary>
        private void AutoResizeControl()
        {
            if (!autoSize)
                return;
            // Cleared first so the lines GetTextSize adds replace the old ones instead of being
            // appended.
            WrappedText.Clear();
            Size sz = GetTextSize();
            Size = new Size(sz.Width + TextMargin * 2, sz.Height + TextMargin * 2);
            Invalidate();
            Update();
        }

        private Size GetTextSize()
        {
            Size txtSize = Size.Empty;
            // A screen device context is used for measuring. If it cannot be obtained the size
            // stays Size.Empty, and AutoResizeControl then makes the label 40x40.
            IntPtr hDC = NativeMethods.GetDC(IntPtr.Zero);
            if (hDC != IntPtr.Zero)
            {
                using (Graphics g = Graphics.FromHdc(hDC))
                {
                    // A CRLF pair, a lone CR and a lone LF each end one line.
                    string[] lines = Text.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                    int height = 0;
                    int width = 0;
                    for (int i = 0; i < lines.Length; i++)
                    {
                        SizeF sz = g.MeasureString(lines[i], Font);
                        // Every line adds LineSpace above its height. Three 20 px lines give
                        // 30 + 30 + 30 = 90.
                        height += (int)sz.Height + LineSpace;
                        lineHeight = Math.Max(lineHeight, (int)sz.Height);
                        // The width is that of the widest line, not the sum of the lines.
                        width = Math.Max(width, (int)sz.Width);
                        WrappedText.Add(lines[i]);
                    }
                    txtSize = new Size(width, height);
                    try
                    {
                        // The screen DC is given back; any failure while releasing is ignored, so
                        // the measured size is still returned.
                        NativeMethods.ReleaseDC(IntPtr.Zero, hDC);
                    }
                    catch (Exception)
                    { }
                }
            }
            return txtSize;
        }
        
        /// <summary>
        /// 重载的调用默认的绘制方法
        /// </summary>
        /// <param name="hdcDst">绘制上下文</param>
        /// <param name="prcWin">窗口有效范围</param>
        /// <param name="prcUpdate">需要刷新的范围</param>
        protected override void OnDefaultPaintWin(IntPtr hdcDst, ref RECT prcWin, ref RECT prcUpdate)
        {
            try
            {
                // A failure in native default painting is caught and ignored.
                UiStaticWrapperDefaultPaintWin(Handle, hdcDst, ref prcWin, ref prcUpdate);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 获取标签文字的 Format 
        /// </summary>
        /// <returns>标签文字的 Format </returns>
        protected StringFormat GetStringFormat()
        {
            // NoClip lets text that is too large run outside its layout rectangle instead of being
            // cut off.
            StringFormat fmat = new StringFormat(StringFormatFlags.NoClip);

            // Each of the nine alignments maps to a horizontal and vertical pair. Any other value
            // keeps the default of Near and Near, which is top-left. The caller owns and disposes
            // the result.
            switch (TextAlign)
            {
                case ContentAlignment.TopLeft:
                    fmat.Alignment = StringAlignment.Near;
                    fmat.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                    fmat.Alignment = StringAlignment.Center;
                    fmat.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    fmat.Alignment = StringAlignment.Far;
                    fmat.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                    fmat.Alignment = StringAlignment.Near;
                    fmat.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleCenter:
                    fmat.Alignment = StringAlignment.Center;
                    fmat.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleRight:
                    fmat.Alignment = StringAlignment.Far;
                    fmat.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                    fmat.Alignment = StringAlignment.Near;
                    fmat.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomCenter:
                    fmat.Alignment = StringAlignment.Center;
                    fmat.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomRight:
                    fmat.Alignment = StringAlignment.Far;
                    fmat.LineAlignment = StringAlignment.Far;
                    break;
            }

            return fmat;
        }
        #endregion

        #region Overrides
        /// <summary>
        /// 重载的平台 paintwin 消息处理
        /// </summary>
        /// <param name="e">绘图参数</param>
        protected override void OnPaintWin(PaintEventArgs e)
        {
            // When the label is hidden or not owner drawn it returns before base.OnPaintWin, so
            // nothing is drawn at all.
            if (!Visible)
                return;

            if (!OwnerDraw)
                return;

            if (!AutoSize)
            {
                WrappedText.Clear();
                // The whole text, line breaks included, becomes one entry drawn in a single
                // lineHeight slot.
                WrappedText.Add(Text);
            }

            using (Graphics g = e.Graphics)
            {
                Rectangle rcClient = e.ClientRectangle;
                Point pt = new Point(rcClient.X + TextMargin, e.ClientRectangle.Y + TextMargin);
                using (StringFormat fmat = GetStringFormat())
                using (SolidBrush sb = new SolidBrush(ForeColor))
                {
                    for (int i = 0; i < WrappedText.Count; i++)
                    {
                        // Each line gets a slot of lineHeight, LineSpace below the previous one,
                        // and the width leaves TextMargin on both sides.
                        Rectangle rectText = new Rectangle(pt.X, pt.Y + LineSpace + i * (lineHeight + LineSpace), e.ClientRectangle.Width - TextMargin * 2, lineHeight);
                        g.DrawString(WrappedText[i], Font, sb, rectText, fmat);
                    }
                }
            }
            // The base handler runs after the text has been drawn.
            base.OnPaintWin(e);
        }

        /// <summary>
        /// 释放内存、资源和原生对象
        /// </summary>
        /// <param name="disposing">标志托管 dispose 方法或终结器是否已调用此方法</param>
        protected override void Dispose(bool disposing)
        {
            // Errors while releasing the font or bitmap are swallowed so that base.Dispose still
            // runs.
            try
            {
                if (font != null)
                    font.Dispose();
                if (bmpLabel != null)
                    bmpLabel.Dispose();
            }
            catch (Exception)
            { }
            base.Dispose(disposing);
        }
        #endregion
        
    }
}
