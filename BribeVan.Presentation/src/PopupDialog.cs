/*
 * Wraps a native popup dialog. The constructor creates the native object, registers five managed
 * callbacks for commands, window messages, owner messages, painting and button clicks, and reads
 * the dialog's window handle. Properties buffer settings in fields while the dialog is not shown.
 * ShowDialog then pushes the view, title and transparency, the auto-close timeout and the Buttons
 * collection to native code, runs the modal loop and disposes the instance when that loop returns,
 * so each instance supports one modal run. Clicks come back through OnButtonClick, which either
 * closes the dialog according to CloseMode or raises the matching button's click event.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using BribeVan.Drawing;

namespace BribeVan.Presentation
{
    public class PopupDialog : IMzWindow, IDisposable
    {
        #region Constant
        /// <summary>
        /// This id is given to the first user button. OnButtonClick treats FirstButtonId + 1 and
        /// FirstButtonId + 2 as the second and third buttons.
        /// </summary>
        internal const int FirstButtonId = 301989888;
        #endregion Constant
        #region Delegates
        /// <summary>
        /// These signatures match callbacks that the native constructor receives as function
        /// pointers.
        /// </summary>
        private delegate void PopupDialogPostOwnerMessage(uint message, uint wParam, uint lParam);
        private delegate void PopupDialogButtonClick(uint uButtonId);
        #endregion Delegates
        #region Field
        /// <summary>
        /// The callback delegates are held in fields so they stay reachable for the object's
        /// lifetime. If the GC collected a delegate, native code would be left calling through a
        /// dangling function pointer.
        /// </summary>
        OnMzCommandFunc onMzCommand;
        MzDefWndProcFunc mzDefWndProc;
        PopupDialogPostOwnerMessage postOwnerMessage;
        PaintWinFunc2 paintWin;
        PopupDialogButtonClick buttonClick;
        PopupDialogButtonCollection buttonCollection;
        DialogResult dialogResult;
        private IntPtr m_hWnd;
        private IMzWindow pOwner;
        private IntPtr pObj;
        private bool isDisposed = false;
        /// <summary>
        /// This flag is true from just before the modal run until Close. While it is true, the
        /// view, title, transparency, close-mode and timeout setters ignore writes, and the
        /// animation and background setters skip their native call.
        /// </summary>
        private bool isShown = false;
        Control m_View;
        string title;
        bool bgTransparent;
        Image bgImage;
        AnimationType animateIn;
        AnimationType animateOut;
        private PopupDialogCloseMode closeMode;
        /// <summary>
        /// This value is passed to native auto-exit only when CloseMode is AutoClose. The
        /// constructor sets it to 3000.
        /// </summary>
        private uint autoCloseTimeOut;
        #endregion Field
        #region Native Methods

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr MzPopupDialogCtor(OnMzCommandFunc onMzCommand,
            MzDefWndProcFunc mzDefWndProc,
            PopupDialogPostOwnerMessage postOwnerMessage, 
            PaintWinFunc2 paintWin, 
            PopupDialogButtonClick buttonClick);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void MzPopupDialogDispose(IntPtr pObj);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr MzPopupDialogGetHWND(IntPtr pObj);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool MzPopupDialogDlgInitialize(IntPtr pObj, IntPtr hWnd, IntPtr pViewHandle, bool bPostCommandMessage, bool bBGTransparent);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool MzPopupDialogDlgInitializeEx(IntPtr pObj, 
            IntPtr hWnd, 
            IntPtr pViewHandle, 
            string lpszTitle, 
            bool bPostCommandMessage, 
            bool bBGTransparent, 
            bool bExitOnLock, 
            bool bDisableOwner);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void MzPopupDialogDlgDoModel(IntPtr pObj,
            bool bInitVisible,
            uint style,
            uint exstyle);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool MzPopupDialogDlgEndModel(IntPtr pObj, uint nRet);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool MzPopupDialogAddUserButton(IntPtr pObj,
            string lpszText,
            IntPtr pImage,
            IntPtr pImagePressed);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool MzPopupDialogRemoveAllUserButton(IntPtr pObj);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void MzPopupDialogSetFirstButtonID(IntPtr pObj, uint uID);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern uint MzPopupDialogGetFirstButtonID(IntPtr pObj);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern uint MzPopupDialogGetButtonCount(IntPtr pObj);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool MzPopupDialogEnableDialogSleep(IntPtr pObj, bool bEnable);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool MzPopupDialogSetDialogAutoExit(IntPtr pObj, uint uTimeOut);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void MzPopupDialogSetExitOnLockPhone(IntPtr pObj, bool bExit);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool MzPopupDialogIsExitOnLockPhone(IntPtr pObj);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void MzPopupDialogSetExitOnMKey(IntPtr pObj, bool bExit);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool MzPopupDialogIsExitOnMKey(IntPtr pObj);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool MzPopupDialogSetCurrentView(IntPtr pObj, IntPtr pViewHandle);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr MzPopupDialogGetCurrentView(IntPtr pObj);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool MzPopupDialogSetBGImage(IntPtr pObj,
            IntPtr hbmpBG);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr MzPopupDialogGetBGImage(IntPtr pObj);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool MzPopupDialogIsContinue(IntPtr pObj);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern uint MzPopupDialogGetEndResult(IntPtr pObj);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool MzPopupDialogShowDialogAnimate(IntPtr pObj, bool bShow, uint uAnimateType);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void MzPopupDialogLockDialogData(IntPtr pObj);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void MzPopupDialogUnlockDialogData(IntPtr pObj);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern uint MzPopupDialogGetFirstUserWinID();

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern uint MzPopupDialogGetFirstUserTimerID();

        #endregion Native Methods

        internal bool IsDisposed { get { return isDisposed; } }
        /// <summary>
        /// 获得或设置创建窗口时使用的进入动画类型
        /// </summary>
        public AnimationType AnimateIn
        {
            get
            {
                return animateIn;
            }
            set
            {
                // The field is always updated, but the native call (true selects the entry
                // animation) happens only while the dialog is not shown.
                animateIn = value;
                if (!isShown)
                {
                    MzPopupDialogShowDialogAnimate(Handle, true, (uint)animateIn);
                }
            }
        }
        /// <summary>
        /// 获得或设置窗口消失时使用的退出动画类型
        /// </summary>
        public AnimationType AnimateOut
        {
            get
            {
                return animateOut;
            }
            set
            {
                animateOut = value;
                if (!isShown)
                {
                    // The false argument selects the exit animation. As with AnimateIn, the native
                    // call is skipped while the dialog is shown.
                    MzPopupDialogShowDialogAnimate(Handle, false, (uint)animateOut);
                }
            }
        }
        /// <summary>
        /// 获得或设置用于窗口的背景图象
        /// </summary>
        public Image BgImage
        {
            get
            {
                return bgImage;
            }
            set
            {
                bgImage = value;
                if (!isShown)
                {
                    // The value must be a non-null Bitmap; any other Image fails the cast.
                    // GetHbitmap produces a GDI bitmap handle for native code.
                    MzPopupDialogSetBGImage(Handle, ((Bitmap)bgImage).GetHbitmap());
                }
            }
        }
        /// <summary>
        /// 获得对话框是否继续执行
        /// </summary>
        public bool IsContinue
        {
            get
            {
                // Before ShowDialog and after Close this returns false without touching the native
                // object.
                if (isShown)
                {
                    return MzPopupDialogIsContinue(Handle);
                }
                return false;
            }
        }

        /// <summary>
        /// 获取PopupDialog的窗口句柄
        /// </summary>
        public IntPtr HWnd
        {
            get
            {
                return m_hWnd;
            }
        }
        /// <summary>
        /// 获取当前窗口的父窗口
        /// </summary>
        public IMzWindow ParentWindow
        {
            get
            {
                return pOwner;
            }
        }
        /// <summary>
        /// 获取PopupDialog的句柄
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                return pObj;
            }
        }
        /// <summary>
        /// 获取或设置弹出框对话框返回值
        /// </summary>
        public DialogResult DialogResult
        {
            get
            {
                return dialogResult;
            }
            // Only derived classes can assign the result.
            protected set
            {
                dialogResult = value;
            }
        }
        /// <summary>
        /// 获取或设置模态窗口中用于显示的控件
        /// </summary>
        public Control MainView
        {
            get
            {
                return m_View;
            }
            set
            {
                // Writes made while the dialog is shown are dropped silently, and the old view
                // stays in place.
                if (!isShown)
                {
                    m_View = value;
                }
            }
        }
        /// <summary>
        /// 获取或设置模态窗口标题
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                if (!isShown)
                {
                    title = value;
                }
            }
        }
        /// <summary>
        /// 获取或设置模态窗口使用背景透明
        /// </summary>
        public bool BgTransparent
        {
            get
            {
                return bgTransparent;
            }
            set
            {
                if (!isShown)
                {
                    bgTransparent = value;
                }
            }
        }
        /// <summary>
        /// 获取提示框底部按钮列表
        /// </summary>
        public PopupDialogButtonCollection Buttons
        {
            get
            {
                // The collection is created on first access and bound to this dialog. Dispose
                // calls Buttons, so it creates the collection if it did not exist yet.
                if (buttonCollection == null)
                {
                    buttonCollection = new PopupDialogButtonCollection(this);
                }
                return buttonCollection;
            }
        }
        /// <summary>
        /// 获取或设置对话框关闭模式
        /// </summary>
        public PopupDialogCloseMode CloseMode
        {
            get
            {
                return closeMode;
            }

            set
            {
                // Like the other buffered settings, a change made while shown is ignored, because
                // ShowDialog has already read this value.
                if (!isShown)
                {
                    closeMode = value;
                }
            }
        }
        /// <summary>
        /// 获取或设置自动关闭超时时间，仅当CloseMode == PopupDialogCloseMode.AutoClose有效
        /// </summary>
        public uint AutoCloseTimeOut
        {
            get
            {
                return autoCloseTimeOut;
            }

            set
            {
                // This value is read only in ShowDialog, and only when CloseMode is AutoClose.
                if (!isShown)
                {
                    autoCloseTimeOut = value;
                }
            }
        }
        #region Interface

        /// <summary>
        /// 初始化类实例
        /// </summary>
        public PopupDialog()
            : this(default(Control))
        {
        }
        /// <summary>
        /// 初始化类实例并设置初始显示控件
        /// </summary>
        /// <param name="view">用于初始显示的控件</param>
        public PopupDialog(Control view)
            : this(string.Empty, view)
        {
        }

        /// <summary>
        /// 初始化类实例，并设置模态窗口标题及模态窗口中用于显示的控件
        /// </summary>
        /// <param name="title">模态窗口标题</param>
        /// <param name="view">模态窗口中用于显示的控件</param>
        public PopupDialog(string title, Control view)
        {
            onMzCommand = new OnMzCommandFunc(OnMzCommand);
            mzDefWndProc = new MzDefWndProcFunc(WndProc);
            postOwnerMessage = new PopupDialogPostOwnerMessage(PostOwnerMessage);
            paintWin = new PaintWinFunc2(PaintWin);
            buttonClick = new PopupDialogButtonClick(OnButtonClick);
            // The delegates must exist before this call, because native code receives them here.
            // The returned pointer becomes Handle, and the window handle is read from it straight
            // away.
            pObj = MzPopupDialogCtor(onMzCommand, mzDefWndProc, postOwnerMessage, paintWin, buttonClick);
            m_hWnd = MzPopupDialogGetHWND(pObj);

            pOwner = null;
            // The native side gets the same first id that OnButtonClick compares against, before
            // any buttons are added.
            MzPopupDialogSetFirstButtonID(Handle, FirstButtonId);
            m_View = view;
            this.title = title;

            isShown = false;
            // By default the first button closes the dialog, and the auto-close timeout is 3000.
            closeMode = PopupDialogCloseMode.UseFirstButton;
            autoCloseTimeOut = 3000;
        }
        /// <summary>
        /// These virtual hooks are invoked by native code through the registered delegates. The
        /// base WndProc returns 0.
        /// </summary>
        protected virtual void OnMzCommand(uint wParam, uint lParam)
        { }
        protected virtual uint WndProc(uint message, uint wParam, uint lParam)
        { return 0; }
        protected virtual void PostOwnerMessage(uint message, uint wParam, uint lParam)
        { }

        private void PaintWin(IntPtr hdc, ref RECT prcUpdate)
        {
            // A zero device context is ignored. The Graphics object is disposed right after
            // OnPaint, so an override must not keep it.
            if (hdc != IntPtr.Zero)
            {
                using (var g = Graphics.FromHdc(hdc))
                {
                    var rect = prcUpdate.ToRectangle();
                    OnPaint(g, rect);
                }
            }
        }

        protected virtual void OnPaint(Graphics g, Rectangle rectUpdate)
        {
        }

        /// <summary>
        /// If there are no buttons, the click is ignored. For example, with CloseMode
        /// UseSecondButton and two buttons, id FirstButtonId + 1 calls Close and raises no click
        /// event, while id FirstButtonId falls through the switch and raises the first button's
        /// event. AutoClose matches no case, so every click reaches the button's event.
        /// </summary>
        private void OnButtonClick(uint uButtonID)
        {
            if (Buttons.Count > 0)
            {
                switch (closeMode)
                {
                    case PopupDialogCloseMode.UseSecondButton:
                        if (Buttons.Count > 1 && uButtonID == FirstButtonId + 1)
                        {
                            Close();
                            return;
                        }
                        break;
                    case PopupDialogCloseMode.UseThirdButton:
                        if (Buttons.Count > 2 && uButtonID == FirstButtonId + 2)
                        {
                            Close();
                            return;
                        }
                        break;
                    case PopupDialogCloseMode.UseFirstButton:
                        if (uButtonID == FirstButtonId)
                        {
                            Close();
                            return;
                        }
                        break;
                }
                // An id that matches no button in the collection is dropped.
                var button = Buttons.GetButtonById(uButtonID);
                if (button != null)
                {
                    button.RaiseClickEvent();
                }
            }
        }
        internal void RemoveAllUserButtons()
        {
            MzPopupDialogRemoveAllUserButton(Handle);
        }
        /// <summary>
        ///  显示模式对话框
        /// </summary>
        public void ShowDialog()
        {
            ShowDialog(default(IMzWindow));
        }

        /// <summary>
        /// 显示模式对话框指定父窗口
        /// </summary>
        /// <param name="owner">对话框父窗口</param>
        public void ShowDialog(IMzWindow owner)
        {
            // The owner defaults to Application.MainWindow; a non-null argument replaces it.
            pOwner = Application.MainWindow;
            if (owner != null)
            {
                pOwner = owner;
            }

            // Initialization runs only when a view is set. The fixed arguments enable command
            // posting, exit on phone lock, and leave the owner enabled.
            if (m_View != null)
            {
                MzPopupDialogDlgInitializeEx(Handle, pOwner.HWnd, MainView.Handle, 
                    Title, true, bgTransparent, true, false);
            }

            if (closeMode == PopupDialogCloseMode.AutoClose)
            {
                // Any failure to set auto-exit is swallowed, and the dialog still opens.
                try
                {
                    MzPopupDialogSetDialogAutoExit(Handle, autoCloseTimeOut);
                }
                catch (Exception)
                {
                }
            }

            // Buttons are passed in collection order. A missing image is sent as a zero handle,
            // and a failure on one button is swallowed so the remaining buttons are still added.
            Buttons.ResetButtonsId();
            for (int i = 0; i < Buttons.Count; i++)
            {
                try
                {
                    MzPopupDialogAddUserButton(Handle, Buttons[i].Text,
                        (Buttons[i].Image == null) ? IntPtr.Zero : Buttons[i].Image.Handle,
                            (Buttons[i].PressedImage == null) ? IntPtr.Zero : Buttons[i].PressedImage.Handle);
                }
                catch (Exception)
                {
                }
            }
            // The flag is set before the modal call, so setters and IsContinue already treat the
            // dialog as shown for the whole modal run.
            isShown = true;
            // The true argument makes the dialog visible at start. The call returns only after the
            // modal run ends, and Dispose then follows.
            MzPopupDialogDlgDoModel(Handle, true, 0x80000000, 0);
            // Released here, once the native dialog has left its modal run.
            Dispose();
        }

        public void Close()
        {
            // Cleared first, so IsContinue stops querying the native object, which ShowDialog
            // disposes once the modal run has returned.
            isShown = false;
            try
            {
                try
                {
                    // Ends the modal run with result 1. Any failure is swallowed so that restoring
                    // the owner still runs in finally.
                    MzPopupDialogDlgEndModel(Handle, 1);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // The owner window is shown and brought to the foreground even if ending the modal
                // run failed.
                NativeMethods.ShowWindow(ParentWindow.HWnd, NativeFormShowType.Show);
                NativeMethods.SetForegroundWindow(ParentWindow.HWnd);
            }
        }
        #endregion Interface

        #region IDispose Member
 
        public void Dispose()
        {
            // A dialog that ShowDialog already released is not released again.
            if (isDisposed)
                return;
            // The flag is set only after Dispose(true) returns. Because Dispose(true) swallows its
            // own exceptions, the flag is always set.
            Dispose(true);
            isDisposed = true;
        }

        protected virtual void Dispose(bool disposing)
        {
            try
            {
                // Buttons are cleared and the view is disposed before the native object, so the
                // dialog owns its MainView. Any exception is swallowed, and later steps in the try
                // block are skipped.
                Buttons.Clear();
                if (m_View != null)
                {
                    m_View.Dispose();
                }
                MzPopupDialogDispose(Handle);
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
