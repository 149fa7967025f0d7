/*
 * Wraps a native picture object that is created in the constructor and kept in Handle; every other
 * member passes that pointer as the first argument to a function exported by the wrapper library.
 * Paint mode is stored on the native side as an int, and the edge setters hand their values over
 * unchanged. LoadFromFile is the only member with managed logic: it checks that the file exists
 * before asking the native object to show it.
 */
using System;
using System.Runtime.InteropServices;
using BribeVan.Drawing;

namespace BribeVan.Presentation
{
    /// <summary>
    /// 图片视图控件
    /// </summary>
    public class PictureBox : Control
    {
        #region Native Methods

        /// <summary>
        /// Each import uses stdcall. Every function except the constructor takes the native object
        /// pointer first.
        /// </summary>
        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr UiPicture2Ctor();

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void UiPicture2SetImage(IntPtr pObj,
            [MarshalAs(UnmanagedType.LPWStr)] string path);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern int UiPicture2GetPaintMode(IntPtr pObj);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void UiPicture2SetPaintMode(IntPtr pObj, int nMode);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void UiPicture2SetEdge_Bottom(IntPtr pObj, int nValue);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void UiPicture2SetEdge_Left(IntPtr pObj, int nValue);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void UiPicture2SetEdge_Right(IntPtr pObj, int nValue);

        [DllImport("MZFCWrapper.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void UiPicture2SetEdge_Top(IntPtr pObj, int nValue);
        #endregion Native Methods
        /// <summary>
        /// 获得或设置图片的显示模式
        /// </summary>
        public PaintMode PaintMode
        {
            get
            {
                // The native int is cast straight to PaintMode, so a value with no named member
                // comes back as an undefined enum value and raises no error.
                return (PaintMode)UiPicture2GetPaintMode(Handle);
            }
            set
            {
                UiPicture2SetPaintMode(Handle, (int)value);
            }
        }

        public PictureBox()
        {
            // Handle is assigned before anything else runs, because every other member passes it
            // to native code.
            Handle = UiPicture2Ctor();
            SetID();
        }

        #region IView Members
        /// <summary>
        /// 设置显示下边缘
        /// </summary>
        /// <param name="nValue"></param>
        public void SetBottomEdge(int nValue)
        {
            // The value is forwarded unchanged, with no range check on the managed side.
            UiPicture2SetEdge_Bottom(Handle, nValue);
        }
        /// <summary>
        /// 设置显示左边缘
        /// </summary>
        /// <param name="nValue"></param>
        public void SetLeftEdge(int nValue)
        {
            UiPicture2SetEdge_Left(Handle, nValue);
        }
        /// <summary>
        /// 设置显示右边缘
        /// </summary>
        /// <param name="nValue"></param>
        public void SetRightEdge(int nValue)
        {
            UiPicture2SetEdge_Right(Handle, nValue);
        }
        /// <summary>
        /// 设置显示上边缘
        /// </summary>
        /// <param name="nValue"></param>
        public void SetTopEdge(int nValue)
        {
            UiPicture2SetEdge_Top(Handle, nValue);

        }

        public void LoadFromFile(string path)
        {
            // A path that does not exist makes no native call and reports no error, so the caller
            // cannot tell that nothing was loaded.
            if (System.IO.File.Exists(path))
            {
                UiPicture2SetImage(Handle, path);
            }
        }

        #endregion IView Members
    }
}
