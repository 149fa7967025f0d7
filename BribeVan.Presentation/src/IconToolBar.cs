/*
 * Wraps a native icon toolbar from MZFCWrapper.dll as a Control. The constructor creates the
 * native object, keeps its pointer in Handle, and places the bar at the bottom of the screen
 * client area at full width. ButtonCount and HighlightButton keep managed copies of their values.
 * Once a handle exists, each read refreshes the copy from the native toolbar, and each changed
 * write is pushed to it. Button presses arrive through OnMzCommand, which reads the button index
 * from lParam and raises ButtonClicked.
 */
using System;
using BribeVan.Core;
using System.Drawing;
using System.Runtime.InteropServices;
using BribeVan.Drawing;

namespace BribeVan.Presentation
{
    /// <summary>
    /// 图标样式的工具条。
    /// </summary>
    public class IconToolBar : Control
    {
        /// <summary>
        /// 默认高度。
        /// </summary>
        public const int HEIGHT = 70;

        /// <summary>
        /// 按下了按钮时发生。
        /// </summary>
        public event IconToolBarButtonClickedEventHandler ButtonClicked;

        /// <summary>
        /// Native entry points of the toolbar; every one after the constructor takes the native
        /// object pointer held in Handle as its first argument.
        /// </summary>
        [DllImport("MZFCWrapper.dll")]
        private static extern IntPtr UiToolbar_IconCtor();
        [DllImport("MZFCWrapper.dll")]
        private static extern int UiToolbar_IconCalcIndexOfPos(IntPtr pObj, int x, int y);
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiToolbar_IconCalcIndexOfPos(IntPtr pObj, int nIndex, bool bEnable);
        [DllImport("MZFCWrapper.dll")]
        private static extern int UiToolbar_IconGetButtonCount(IntPtr pObj);
        [DllImport("MZFCWrapper.dll")]
        private static extern int UiToolbar_IconGetButtonHighLightGrade(IntPtr pObj, int nIndex);
        [DllImport("MZFCWrapper.dll")]
        private static extern int UiToolbar_IconGetHighLightButton(IntPtr pObj);
        [DllImport("MZFCWrapper.dll")]
        private static extern int UiToolbar_IconGetIconBarType(IntPtr pObj);
        [DllImport("MZFCWrapper.dll")]
        private static extern bool UiToolbar_IconIsButtonEnabled(IntPtr pObj, int nIndex);
        /// <summary>
        /// Both icon loaders marshal the resource type and the resource name as null-terminated
        /// wide strings.
        /// </summary>
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiToolbar_IconLoadButtonIcon(IntPtr pObj, int nIndex, [In]IntPtr hInst,
          [In, MarshalAs(UnmanagedType.LPWStr)]string lpResType, [In, MarshalAs(UnmanagedType.LPWStr)]string lpResName);
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiToolbar_IconLoadButtonIcon_Disabled(IntPtr pObj, int nIndex, [In]IntPtr hInst,
          [In, MarshalAs(UnmanagedType.LPWStr)]string lpResType, [In, MarshalAs(UnmanagedType.LPWStr)]string lpResName);
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiToolbar_IconSetButtonCount(IntPtr pObj, int nCount); 
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiToolbar_IconSetButtonHighLightGrade(IntPtr pObj, int nIndex, int nGrade);
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiToolbar_IconSetHightLightButton(IntPtr pObj, int nIndex);
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiToolbar_IconSetIconBarType(IntPtr pObj, int nType);
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiToolbar_IconShowButton(IntPtr pObj, int nIndex, bool bShow);

        /// <summary>
        /// Managed copy of the button count; it is returned while no handle exists and is also what
        /// the HighlightButton setter checks against.
        /// </summary>
        private int buttonCount = 4;
        /// <summary>
        /// Managed copy of the highlighted index; -1 passes the setter's range check, because that
        /// check rejects only values at or above the count.
        /// </summary>
        private int highlightButtonIndex = -1;

        /// <summary>
        /// 构造工具条。
        /// </summary>
        public IconToolBar()
        {
            // Creates the native toolbar and stores its pointer before any other step, so the
            // later steps can reach it.
            Handle = UiToolbar_IconCtor();
            SetID();
            this.ButtonCount = 4;
            this.HighlightButton = -1;
            // Y is ClientHeight minus HEIGHT minus 2. For a client height of 720 that gives 720 -
            // 70 - 2 = 648, so the bar's bottom edge sits 2 pixels above the bottom of the client
            // area.
            this.Location = new System.Drawing.Point(0, Screen.ClientHeight - HEIGHT - 2);
            this.Size = new Size(Screen.ClientWidth, HEIGHT);
        }

        /// <summary>
        /// 取得或设置按钮的数量。
        /// </summary>
        public int ButtonCount
        {
            get
            {
                // With a handle, the native count overwrites the cached value; without one, the
                // cached value is returned unchanged.
                if (IsHandleCreated) 
                {
                    this.buttonCount = UiToolbar_IconGetButtonCount(this.Handle);
                }
                return this.buttonCount;
            }
            set
            {
                // Equal values are skipped, so no native call is made when the count stays the
                // same.
                if (value != this.buttonCount)
                {
                    this.buttonCount = value;
                    if (IsHandleCreated)
                    {
                        UiToolbar_IconSetButtonCount(this.Handle, value);
                    }
                }
            }
        }

        /// <summary>
        /// 取得或设置高亮的按钮。
        /// </summary>
        public int HighlightButton
        {
            get
            {
                if (IsHandleCreated)
                {
                    this.highlightButtonIndex = UiToolbar_IconGetHighLightButton(this.Handle);
                }
                return this.highlightButtonIndex;
            }
            set
            {
                // Checked against the cached field, not the getter. With 4 buttons, a value of 4
                // or more is silently ignored, while 3, 0 or -1 get through.
                if (value >= this.buttonCount)
                    return;
                if (value != this.highlightButtonIndex)
                {
                    this.highlightButtonIndex = value;
                    if (IsHandleCreated)
                    {
                        UiToolbar_IconSetHightLightButton(this.Handle, value);
                    }
                }
            }
        }

        /// <summary>
        /// 设置图标。
        /// </summary>
        /// <param name="nIndex">编号。</param>
        /// <param name="hInst">句柄。</param>
        /// <param name="resType">像打开C++一样打开资源。</param>
        /// <param name="resId">资源标识。</param>
        public void SetButtonIcon(int nIndex, IntPtr hInst, NativeResourceType resType, string resId)
        {
            if (IsHandleCreated)
            {
                // The enum is sent as its integer written in decimal: a member whose value is 10
                // becomes "10". The whole call is skipped when no handle exists.
                string resTypeStr = ((int)resType).ToString();
                UiToolbar_IconLoadButtonIcon(Handle, nIndex, hInst, resTypeStr, resId);
            }
        }

        /// <summary>
        /// 设置禁用图标。
        /// </summary>
        /// <param name="nIndex">编号。</param>
        /// <param name="hInst">句柄。</param>
        /// <param name="resType">像打开C++一样打开资源。</param>
        /// <param name="resId">资源标识。</param>
        public void SetButtonIcon_Disabled(int nIndex, IntPtr hInst, NativeResourceType resType, string resId)
        {
            if (IsHandleCreated)
            {
                string resTypeStr = ((int)resType).ToString();
                UiToolbar_IconLoadButtonIcon_Disabled(Handle, nIndex, hInst, resTypeStr, resId);
            }
        }

        /// <summary>
        /// 引发 ButtonClicked 事件。
        /// </summary>
        /// <param name="e">事件数据。</param>
        protected virtual void OnButtonClicked(IconToolBarButtonClickedEventArgs e)
        {
            // With no subscribers, the press is dropped.
            if (ButtonClicked != null)
                ButtonClicked(this, e);
        }

        internal override void OnMzCommand(uint wParam, uint lParam)
        {
            // The pressed button's index arrives in lParam. In the default unchecked context the
            // cast keeps the same 32 bits as a signed int, so 0xFFFFFFFF becomes -1.
            int index = (int)lParam;
            OnButtonClicked(new IconToolBarButtonClickedEventArgs(index));
        }
    }
}
