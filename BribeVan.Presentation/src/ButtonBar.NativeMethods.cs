using System;
using System.Drawing;
using System.Runtime.InteropServices;
using BribeVan.Core;

namespace BribeVan.Presentation
{
    /// <summary>
    /// 按钮栏.
    /// </summary>
    public partial class ButtonBar : Control
    {

        /// <summary>
        /// 创建DLL对象.
        /// </summary>
        /// <returns></returns>
        [DllImport("MZFCWrapper.dll")]
        private static extern IntPtr UiButtonBarCtor();

        /// <summary>
        /// 计算指定坐标的按钮在按钮栏上的索引.
        /// </summary>
        /// <param name="pObj"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        [DllImport("MZFCWrapper.dll")]
        private static extern int UiButtonBarCalcIndexOfPos(IntPtr pObj, int x, int y);

        /// <summary>
        /// 设置按钮个数.
        /// </summary>
        /// <param name="pObj"></param>
        /// <param name="nCount"></param>
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiButtonBarSetButtonCount(IntPtr pObj, int nCount);

        /// <summary>
        /// 获取按钮个数.
        /// </summary>
        /// <param name="pObj"></param>
        /// <returns></returns>
        [DllImport("MZFCWrapper.dll")]
        private static extern int UiButtonBarGetButtonCount(IntPtr pObj);

        /// <summary>
        /// 设置按钮类型.
        /// </summary>
        /// <param name="pObj"></param>
        /// <param name="nType"></param>
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiButtonBarSetBarType(IntPtr pObj, int nType);

        /// <summary>
        /// 获取按钮的类型.
        /// </summary>
        /// <param name="pObj"></param>
        /// <returns></returns>
        [DllImport("MZFCWrapper.dll")]
        private static extern int UiButtonBarGetBarType(IntPtr pObj);

        /// <summary>
        /// 设置不能用状态下的文本颜色.
        /// </summary>
        /// <param name="pObj"></param>
        /// <param name="Color"></param>
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiButtonBarSetDisabledTextColor(IntPtr pObj, uint Color);

        /// <summary>
        /// 获取不能用状态下的文本颜色.
        /// </summary>
        /// <param name="pObj"></param>
        /// <returns></returns>
        [DllImport("MZFCWrapper.dll")]
        private static extern uint UiButtonBarGetDisabledTextColor(IntPtr pObj);

        /// <summary>
        /// 设置指定的按钮是否显示.
        /// </summary>
        /// <param name="pObj"></param>
        /// <param name="nIndex"></param>
        /// <param name="bShow"></param>
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiButtonBarSetShowButton(IntPtr pObj, int nIndex, bool bShow);

        /// <summary>
        /// 判断指定的按钮当前是否可用.
        /// </summary>
        /// <param name="pObj"></param>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        [DllImport("MZFCWrapper.dll")]
        private static extern bool UiButtonBarIsButtonEnabled(IntPtr pObj, int nIndex);

        /// <summary>
        /// 判断指定的按钮当前是否显示.
        /// </summary>
        /// <param name="pObj"></param>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        [DllImport("MZFCWrapper.dll")]
        private static extern bool UiButtonBarIsButtonShow(IntPtr pObj, int nIndex);

        /// <summary>
        /// 设置按钮的显示状态，使能状态和文本内容.
        /// </summary>
        /// <param name="pObj"></param>
        /// <param name="nIndex"></param>
        /// <param name="bShow"></param>
        /// <param name="bEnable"></param>
        /// <param name="text"></param>
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiButtonBarSetButton(IntPtr pObj, int nIndex, bool bShow, bool bEnable, [MarshalAs(UnmanagedType.LPWStr)] string text);

        /// <summary>
        /// 设置按钮栏每个按钮的文本.
        /// </summary>
        /// <param name="pObj"></param>
        /// <param name="nIndex"></param>
        /// <param name="text"></param>
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiButtonBarSetButtonText(IntPtr pObj, int nIndex, [MarshalAs(UnmanagedType.LPWStr)] string text);

        /// <summary>
        /// 左键按下消息.
        /// </summary>
        /// <param name="pObj"></param>
        /// <param name="fwKeys"></param>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        /// <returns></returns>
        [DllImport("MZFCWrapper.dll")]
        private static extern int UiButtonBarOnLButtonDown(IntPtr pObj, uint fwKeys, int xPos, int yPos);

        /// <summary>
        /// 左键松开消息.
        /// </summary>
        /// <param name="pObj"></param>
        /// <param name="fwKeys"></param>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        /// <returns></returns>
        [DllImport("MZFCWrapper.dll")]
        private static extern int UiButtonBarOnLButtonUp(IntPtr pObj, uint fwKeys, int xPos, int yPos);

        /// <summary>
        /// 获取某个按钮的文本.
        /// </summary>
        /// <param name="pObj"></param>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        [DllImport("MZFCWrapper.dll")]
        private static extern IntPtr UiButtonGetChildText(IntPtr pObj, int nIndex);

        /// <summary>
        /// 高亮指定ID的按钮.
        /// </summary>
        /// <param name="pObj"></param>
        /// <param name="nIndex"></param>
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiButtonBarSetHighLightButton(IntPtr pObj, int nIndex);

        /// <summary>
        /// 获取高亮显示的按钮ID.
        /// </summary>
        /// <param name="pObj"></param>
        /// <returns></returns>
        [DllImport("MZFCWrapper.dll")]
        private static extern int UiButtonBarGetHighLightButton(IntPtr pObj);
    }
}
