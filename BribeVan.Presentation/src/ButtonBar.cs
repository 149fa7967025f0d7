/*
 * Wraps a native button bar as a control along the bottom of the screen and uses its selected
 * button to decide which of several registered child controls is attached to and shown on the
 * parent form. Add registers a control under a button index and hides it; once the bar has
 * buttons, it highlights button 0 and shows that page. Native command notifications reach
 * OnMzCommand, which checks the sender's Id, swaps the pages through refreshMe, then raises Click
 * with the index and that button's text. Parent must be a Form before any page switch, because
 * refreshMe casts it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using BribeVan.Core;
using BribeVan.Drawing;

namespace BribeVan.Presentation
{
    /// <summary>
    /// 按钮栏.
    /// </summary>
    public partial class ButtonBar : Control
    {
        /// <summary>
        /// 默认高度.
        /// </summary>
        public const int HEIGHT = 64;

        /// <summary>
        /// Tab子页面包.
        /// </summary>
        public class ChildrenPair
        {
            /// <summary>
            /// 父参数.
            /// </summary>
            public int paraIndex;

            /// <summary>
            /// 子控件.
            /// </summary>
            public Control childControl;

            /// <summary>
            /// 添加子控件，并指定参数，绑定参数=子控件.
            /// </summary>
            /// <param name="paraIndex">绑定的参数</param>
            /// <param name="childControl">子控件</param>
            public ChildrenPair(int paraIndex, Control childControl)
            {
                // Several pairs may share one paraIndex; refreshMe then shows all of them together
                // as one page.
                this.paraIndex = paraIndex;
                this.childControl = childControl;
            }
        }

        /// <summary>
        /// 发生Tab页面切换时事件参数.
        /// </summary>
        public class TabEventArgs : EventArgs
        {
            /// <summary>
            /// 初始化Tab页面切换事件参数.
            /// </summary>
            /// <param name="index"></param>
            /// <param name="text"></param>
            public TabEventArgs(int index, string text)
            {
                Index = index;
                Text = text;
            }
            /// <summary>
            /// 获取页面名称.
            /// </summary>
            public string Text
            {
                get;
                private set;
            }

            /// <summary>
            /// 获取页面索引.
            /// </summary>
            public int Index
            {
                get;
                private set;
            }
        }

        /// <summary>
        /// 发生页面切换事件.
        /// </summary>
        public event EventHandler<TabEventArgs> Click;

        uint lastX = 0;
        uint lastY = 0;
        int lastSelectedIndex = 0;
        /// <summary>
        /// 鼠标按下.
        /// </summary>
        bool mousedownSelected = false;
        /// <summary>
        /// 子页面集合.
        /// </summary>
        List<ChildrenPair> collection;

        /// <summary>
        /// 初始化此类的实例.
        /// </summary>
        public ButtonBar()
        {
            // Every property and method below passes this native pointer to the wrapper functions,
            // so it must be set first.
            Handle = UiButtonBarCtor();
            // With HEIGHT 64 and a client height of 480, the bar sits at y = 416 and spans the
            // full client width.
            Location = new Point(0, Screen.ClientHeight - HEIGHT);
            Size = new Size(Screen.ClientWidth, HEIGHT);
            // OnMzCommand compares Id with the low word of wParam, so the Id must be assigned
            // before commands arrive.
            SetID();
            collection = new List<ChildrenPair>();
        }

        /// <summary>
        /// 添加一个子页面.
        /// </summary>
        /// <param name="paraIndex"></param>
        /// <param name="child"></param>
        public void Add(int paraIndex, Control child)
        {
            collection.Add(new ChildrenPair(paraIndex, child));
            child.Visible = false;
            // While the bar has no buttons, nothing is highlighted or shown, so set Count before
            // adding pages; every later Add highlights button 0 and shows page 0 again, dropping
            // the current selection.
            if (UiButtonBarGetButtonCount(Handle) > 0)
            {
                UiButtonBarSetHighLightButton(Handle, 0);
                refreshMe(0);
            }
        }

        /// <summary>
        /// 按钮条上的按钮个数.
        /// </summary>
        public int Count
        {
            // Count reads and writes the native state directly; no managed copy is kept.
            get { return UiButtonBarGetButtonCount(Handle); }
            set { UiButtonBarSetButtonCount(Handle, value); }
        }
        /// <summary>
        /// 按钮条的类型.
        /// </summary>
        public int BarType
        {
            get { return UiButtonBarGetBarType(Handle); }
            set { UiButtonBarSetBarType(Handle, value); }
        }

        /// <summary>
        /// 更改某个按钮文本.
        /// </summary>
        /// <param name="nIndex"></param>
        /// <param name="Text"></param>
        public void SetButtonText(int nIndex, string Text)
        {
            UiButtonBarSetButtonText(Handle, nIndex, Text);
        }

        /// <summary>
        /// 设置某个按钮的状态.
        /// </summary>
        /// <param name="Index"></param>
        /// <param name="bShow"></param>
        /// <param name="bEnable"></param>
        /// <param name="text"></param>
        public void SetButton(int Index, bool bShow, bool bEnable, string text)
        {
            UiButtonBarSetButton(Handle, Index, bShow, bEnable, text);
        }

        /// <summary>
        /// 获取某个子页面的名称.
        /// </summary>
        /// <param name="childIndex"></param>
        /// <returns></returns>
        string getChildText(int childIndex)
        {
            // The native call returns a pointer to a UTF-16 string, which is copied into a managed
            // string here.
            return Marshal.PtrToStringUni(UiButtonGetChildText(Handle, childIndex));
        }

        /// <summary>
        /// 刷新子控件.
        /// </summary>
        /// <param name="buttonBarIndex"></param>
        void refreshMe(int buttonBarIndex)
        {
            // The cast throws if Parent is not a Form, and Parent is null until the bar is placed
            // on one.
            ControlCollection formControls = ((Form)Parent).Controls;
            int count = collection.Count;
            for (int j = 0; j < count; j++)
            {
                // Only pages bound to the selected index stay in the form's controls; the rest are
                // removed as well as hidden.
                if (collection[j].paraIndex == buttonBarIndex)
                {
                    formControls.Add(collection[j].childControl);
                    collection[j].childControl.Visible = true;
                }
                else
                {
                    formControls.Remove(collection[j].childControl);
                    collection[j].childControl.Visible = false;
                }
            }
            ((Form)Parent).Invalidate();
            ((Form)Parent).Update();
        }

        /// <summary>
        /// 特定函数发生时的调用.
        /// </summary>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        internal override void OnMzCommand(uint wParam, uint lParam)
        {
            // The low 16 bits of wParam carry the sending control's Id; for example, wParam
            // 0x00010005 passes only when Id is 5.
            if (Id != (wParam & 0xFFFF))
                return;

            // The low word of lParam is the button index: lParam 0x00020003 gives index 3.
            int index = ((int)lParam) & 0xFFFF;
           
            // Pages are swapped before Click is raised, so handlers already see the new page.
            refreshMe(index);
            if (Click != null)
                this.Click(this, new TabEventArgs(index, getChildText(index)));
        }

    }
}
