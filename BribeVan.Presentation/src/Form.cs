using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using BribeVan.Core;
using BribeVan.Drawing;

namespace BribeVan.Presentation
{
    /// <summary>
    /// A full-screen native window. The native object is created with the form; its window is
    /// created when the form is first shown, and children added before that are handed to it
    /// then. Commands and messages from the window come back through the callbacks kept in the
    /// fields below.
    /// </summary>
    public class Form : UIElement, IMzWindow
    {
        #region Field
        /// <summary>
        /// Mouse notifications from the native layer; the control id is in the low word of wParam.
        /// </summary>
        private const uint WM_MOUSEMISC = 0xFFF10002U;

        /// <summary>
        /// Callback delegates are held in fields for the form's lifetime so the garbage collector
        /// cannot reclaim them while native code still holds their function pointers.
        /// </summary>
        private OnMzCommandFunc onMzCommand;
        private MzDefWndProcFunc mzDefWndProc;
        private PaintWinFunc2 paintWin;
        private IntPtr m_hWnd;
        private IMzWindow pOwner;
        private List<Control> pendingChildren = new List<Control>();
        private bool isModal;
        private int width = Screen.ClientWidth;
        private int height = Screen.ClientHeight;
        private string text;
        private Image backgroundImage;
        private DialogResult dialogResult;
        #endregion Field

        #region Native Methods
        [DllImport("MZFCWrapper.dll")]
        private static extern IntPtr MzFormCtor(OnMzCommandFunc onMzCommand, MzDefWndProcFunc mzDefWndProc,
            PaintWinFunc2 paintWin);

        [DllImport("MZFCWrapper.dll")]
        private static extern void MzFormDispose(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern IntPtr MzFormCreate(IntPtr pObj, IntPtr hWndParent, int x, int y, int w, int h,
            [MarshalAs(UnmanagedType.LPWStr)] string text);

        [DllImport("MZFCWrapper.dll")]
        private static extern void MzFormSetText(IntPtr pObj, [MarshalAs(UnmanagedType.LPWStr)] string text);

        [DllImport("MZFCWrapper.dll")]
        private static extern void MzFormSetPos(IntPtr pObj, int x, int y, int w, int h);

        [DllImport("MZFCWrapper.dll")]
        private static extern void MzFormAddChild(IntPtr pObj, IntPtr pChild);

        [DllImport("MZFCWrapper.dll")]
        private static extern void MzFormRemoveChild(IntPtr pObj, IntPtr pChild);

        [DllImport("MZFCWrapper.dll")]
        private static extern void MzFormShowAnimate(IntPtr pObj, bool bShow, uint uAnimateType);

        [DllImport("MZFCWrapper.dll")]
        private static extern uint MzFormDoModal(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void MzFormEndModal(IntPtr pObj, uint nRet);

        [DllImport("MZFCWrapper.dll")]
        private static extern void MzFormInvalidate(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void MzFormUpdate(IntPtr pObj);
        #endregion Native Methods

        public Form()
        {
            onMzCommand = new OnMzCommandFunc(InternalMzCommand);
            mzDefWndProc = new MzDefWndProcFunc(InternalWndProc);
            paintWin = new PaintWinFunc2(PaintWin);
            Handle = MzFormCtor(onMzCommand, mzDefWndProc, paintWin);
            // White text on the phone's dark background, as the other controls draw it.
            ForeColor = Color.White;
        }

        #region Properties
        /// <summary>
        /// 获取窗口句柄；窗口第一次显示之前为零。
        /// </summary>
        public IntPtr HWnd
        {
            get { return m_hWnd; }
        }

        public IMzWindow ParentWindow
        {
            get { return pOwner; }
        }

        public override bool IsHandleCreated
        {
            get { return m_hWnd != IntPtr.Zero; }
        }

        public override string Text
        {
            get { return text; }
            set
            {
                text = value;
                MzFormSetText(Handle, value);
            }
        }

        public override int Width
        {
            get { return width; }
            set { width = value; MzFormSetPos(Handle, 0, 0, width, height); }
        }

        public override int Height
        {
            get { return height; }
            set { height = value; MzFormSetPos(Handle, 0, 0, width, height); }
        }

        public override Size Size
        {
            get { return new Size(Width, Height); }
            set { Width = value.Width; Height = value.Height; }
        }

        public override Rectangle ClientRectangle
        {
            get { return new Rectangle(0, 0, Width, Height); }
        }

        public Image BackgroundImage
        {
            get { return backgroundImage; }
            set
            {
                backgroundImage = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 获得或设置窗口显示时使用的进入动画类型
        /// </summary>
        public AnimationType AnimationIn { get; set; }

        /// <summary>
        /// 获得或设置窗口关闭时使用的退出动画类型
        /// </summary>
        public AnimationType AnimationOut { get; set; }

        public DialogResult DialogResult
        {
            get { return dialogResult; }
            set { dialogResult = value; }
        }
        #endregion Properties

        #region Children
        internal override void AddChild(Control control)
        {
            // Children added before the window exists are handed to it when it is created.
            if (IsHandleCreated)
                MzFormAddChild(Handle, control.Handle);
            else
                pendingChildren.Add(control);
        }

        internal override void RemoveChild(Control control)
        {
            pendingChildren.Remove(control);
            if (IsHandleCreated)
                MzFormRemoveChild(Handle, control.Handle);
        }
        #endregion Children

        #region Show and close
        /// <summary>
        /// Creates the native window under the owner, hands it the children added so far, runs
        /// OnLoad and shows the window with AnimationIn.
        /// </summary>
        internal void Show(IMzWindow owner)
        {
            pOwner = owner;
            m_hWnd = MzFormCreate(Handle, owner == null ? IntPtr.Zero : owner.HWnd, 0, 0, Width, Height, Text);
            foreach (Control child in pendingChildren)
                MzFormAddChild(Handle, child.Handle);
            pendingChildren.Clear();
            OnLoad(EventArgs.Empty);
            MzFormShowAnimate(Handle, true, (uint)AnimationIn);
        }

        /// <summary>
        /// 以模式窗口显示，窗口关闭后释放窗口并返回其 DialogResult。
        /// </summary>
        public DialogResult ShowDialog(IMzWindow owner)
        {
            isModal = true;
            Show(owner);
            MzFormDoModal(Handle);
            Dispose();
            return DialogResult;
        }

        /// <summary>
        /// Closes the window unless OnClosing cancels it: a modal form ends its modal loop and
        /// gives the owner back the foreground; the main window ends the application.
        /// </summary>
        public void Close()
        {
            CancelEventArgs e = new CancelEventArgs();
            OnClosing(e);
            if (e.Cancel)
                return;

            MzFormShowAnimate(Handle, false, (uint)AnimationOut);
            if (isModal)
            {
                isModal = false;
                MzFormEndModal(Handle, (uint)DialogResult);
                if (pOwner != null)
                {
                    NativeMethods.ShowWindow(pOwner.HWnd, NativeFormShowType.Show);
                    NativeMethods.SetForegroundWindow(pOwner.HWnd);
                }
            }
            else if (this == Application.MainWindow)
            {
                Application.Exit();
            }
        }

        public override void Invalidate()
        {
            MzFormInvalidate(Handle);
        }

        public override void Invalidate(Rectangle rectUpdate)
        {
            MzFormInvalidate(Handle);
        }

        public override void Update()
        {
            MzFormUpdate(Handle);
        }
        #endregion Show and close

        #region Message handling
        protected virtual void OnLoad(EventArgs e)
        {
        }

        protected virtual void OnClosing(CancelEventArgs e)
        {
        }

        protected virtual void OnMzCommand(uint wParam, uint lParam)
        {
        }

        protected virtual void OnPaint(Graphics g, Rectangle rectUpdate)
        {
            if (backgroundImage != null)
                g.DrawImage(backgroundImage, ClientRectangle);
        }

        /// <summary>
        /// A command goes to the control whose id is in the low word of wParam, and then always to
        /// the form itself.
        /// </summary>
        private void InternalMzCommand(uint wParam, uint lParam)
        {
            Control control = Controls.FindControlById((int)NativeMethods.LOWORD(wParam));
            if (control != null)
                control.OnMzCommand(wParam, lParam);
            OnMzCommand(wParam, lParam);
        }

        /// <summary>
        /// Mouse notifications go to the control they name; the USB message raises the USB status
        /// event; every other message reaches the form's WndProc and all its controls.
        /// </summary>
        private uint InternalWndProc(uint message, uint wParam, uint lParam)
        {
            if (message == WM_MOUSEMISC)
            {
                Control control = Controls.FindControlById((int)NativeMethods.LOWORD(wParam));
                if (control != null)
                    control.MzDefWndProc(message, wParam, lParam);
                return 0;
            }
            if (message == (uint)UsbConnection.NotifyMessage)
                UsbConnection.OnStatusChanged(wParam);

            WndProc(message, wParam, lParam);
            Controls.MzDefWndProc(message, wParam, lParam);
            return 0;
        }

        private void PaintWin(IntPtr hdc, ref RECT prcUpdate)
        {
            if (hdc != IntPtr.Zero)
            {
                using (var g = Graphics.FromHdc(hdc))
                {
                    OnPaint(g, prcUpdate.ToRectangle());
                }
            }
        }
        #endregion Message handling

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            MzFormDispose(Handle);
        }
    }
}
