/*
 * Wraps the drawing exports of MZFCWrapper.dll for managed callers. Each public helper converts a
 * Rectangle to the native RECT with RECT.FromRectangle. It then either borrows an HDC from a
 * Graphics and releases it after the native call, or converts bitmaps to and from GDI HBITMAP
 * handles. Helpers that receive a native bitmap copy it into a managed Bitmap through
 * CopyAndDeleteHbitmap and delete the handle, so the caller holds only the managed copy. Several
 * helpers report failure as false or null instead of throwing.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace BribeVan.Drawing
{
    // 这个类是MZFCWrapper.dll的封装 
    public sealed class MzGraphicsAPI
    {
        /// <summary>
        /// This is the private raw entry point. Callers use the Bitmap overload below, which
        /// creates and deletes the two HBITMAPs around it.
        /// </summary>
        [DllImport("MZFCWrapper.dll", EntryPoint = "AnimateBitmapEx", SetLastError = true)]
        private static extern void 
            AnimateBitmap(IntPtr hBmp1, IntPtr hBmp2, IntPtr hdcDst, ref RECT prcDst, uint animType, int nSpeedH, int nSpeedV);
        [DllImport("MZFCWrapper.dll", EntryPoint = "FreeMzResModuleEx", SetLastError = true)]
        public static extern void FreeMzResModule();
        [DllImport("MZFCWrapper.dll", EntryPoint = "FreeMzResV2ModuleEx", SetLastError = true)]
        public static extern void FreeMzResV2Module();

        
        [DllImport("MZFCWrapper.dll", EntryPoint = "GetMzResModuleHandleEx", SetLastError=true)]
        public static extern IntPtr GetMzResModuleHandle();

        
        [DllImport("MZFCWrapper.dll", EntryPoint = "GetMzResV2ModuleHandleEx", SetLastError=true)]
        public static extern IntPtr GetMzResV2ModuleHandle();
        
        /// <summary>
        /// GetPartOfBitmap copies the returned handle into a Bitmap and then deletes it.
        /// </summary>
        [DllImport("MZFCWrapper.dll", EntryPoint = "GetPartofBitmapEx", SetLastError=true)]
        private static extern IntPtr GetPartofBitmap(IntPtr hBmpSrc, ref RECT prcDst);
        [DllImport("MZFCWrapper.dll", EntryPoint = "MzCreateCompatibleAlphaBitmapEx", SetLastError = true)]
        public static extern IntPtr CreateCompatibleAlphaBitmap(int width, int height);
        [DllImport("MZFCWrapper.dll", EntryPoint = "MzDrawControlEx", SetLastError = true)]
        private static extern bool DrawControl(IntPtr hdcDst, ref RECT prcDst, uint nControlType, uint nControlState);
        [DllImport("MZFCWrapper.dll", EntryPoint = "MzDrawDeleteItemBgEx", SetLastError = true)]
        private static extern bool DrawDeleteItemBg(IntPtr hdcDst, ref RECT prcDst);
        [DllImport("MZFCWrapper.dll", EntryPoint = "MzDrawGridDlgBGEx", SetLastError = true)]
        private static extern bool DrawGridDlgBG(IntPtr hdcDst, ref RECT prcDst, bool bDrawAngle);
        [DllImport("MZFCWrapper.dll", EntryPoint = "MzDrawGridPopupBG_RoundBottomEx", SetLastError = true)]
        private static extern bool DrawGridPopupBG_RoundBottom(IntPtr hdcDst, ref RECT prcDst);
        [DllImport("MZFCWrapper.dll", EntryPoint = "MzDrawGridPopupBG_RoundTopEx", SetLastError = true)]
        private static extern bool DrawGridPopupBG_RoundTop(IntPtr hdcDst, ref RECT prcDst);
        [DllImport("MZFCWrapper.dll", EntryPoint = "MzDrawGridPopupMenuBG2_480Ex", SetLastError = true)]
        private static extern bool DrawGridPopupMenuBG2_480(IntPtr hdcDst, ref RECT prcDst);
        [DllImport("MZFCWrapper.dll", EntryPoint = "MzDrawGridPopupMenuBG2_720Ex", SetLastError = true)]
        private static extern bool DrawGridPopupMenuBG2_720(IntPtr hdcDst, ref RECT prcDst);
        [DllImport("MZFCWrapper.dll", EntryPoint = "MzDrawGridPopupMenuBG_480Ex", SetLastError = true)]
        private static extern bool DrawGridPopupMenuBG_480(IntPtr hdcDst, ref RECT prcDst);
        [DllImport("MZFCWrapper.dll", EntryPoint = "MzDrawGridPopupMenuBG_720Ex", SetLastError = true)]
        private static extern bool DrawGridPopupMenuBG_720(IntPtr hdcDst, ref RECT prcDst);
        /// <summary>
        /// No EntryPoint is given, so the export is looked up by this method's own name.
        /// </summary>
        [DllImport("MZFCWrapper.dll")]
        private static extern bool MzDrawInputBox_RoundShadowEx(IntPtr hdcDst, ref RECT prcDst);
        [DllImport("MZFCWrapper.dll", EntryPoint = "MzDrawScrollbarHEx", SetLastError = true)]
        private static extern bool DrawScrollbarH(IntPtr hdcDst, ref RECT prcDst);
        [DllImport("MZFCWrapper.dll", EntryPoint = "MzDrawScrollbarVEx", SetLastError = true)]
        private static extern bool DrawScrollbarV(IntPtr hdcDst, ref RECT prcDst, int nResID);
        /// <summary>
        /// This second DrawScrollbarV overload is bound to a different export; whether nResID is
        /// passed decides which of the two is called.
        /// </summary>
        [DllImport("MZFCWrapper.dll", EntryPoint = "MzDrawScrollbarVEx2", SetLastError = true)]
        private static extern bool DrawScrollbarV(IntPtr hdcDst, ref RECT prcDst);
        [DllImport("MZFCWrapper.dll", EntryPoint = "MzDrawSelectedBgEx", SetLastError = true)]
        private static extern bool DrawSelectedBg(IntPtr hdcDst, ref RECT prcDst);
        [DllImport("MZFCWrapper.dll", EntryPoint = "MzDrawSelectedBg_NoLineEx", SetLastError = true)]
        private static extern bool DrawSelectedBg_NoLine(IntPtr hdcDst, ref RECT prcDst);
        /// <summary>
        /// This declaration is public and has no SetLastError, so a failing call leaves no error
        /// code to read afterwards.
        /// </summary>
        [DllImport("MZFCWrapper.dll", EntryPoint = "MzDrawTextEx")]
        public static extern int DrawText(IntPtr hDC, string lpString, ref RECT lpRect, uint uFormat);
        [DllImport("MZFCWrapper.dll", EntryPoint = "ScreenSnapshotEx", SetLastError = true)]
        private static extern IntPtr ScreenSnapshotAPI(ref RECT prcSrc);
        [DllImport("MZFCWrapper.dll", SetLastError = true)]
        private static extern IntPtr ClientScreenSnapshot();
        public static bool AnimateBitmap
            (Bitmap img1,Bitmap img2, IntPtr hdc, Rectangle rect,AnimationType animType, int speedH, int speedV){
            // The bare catch turns any exception, including a missing DLL or entry point, into
            // false.
            try
            {
                RECT r = RECT.FromRectangle(rect);
                // Each GetHbitmap call creates a new GDI bitmap handle, deleted once the animation
                // has run.
                IntPtr hBmp1 = img1.GetHbitmap(), hBmp2 = img2.GetHbitmap();
                // The native call returns nothing, so true here only means that no exception was
                // thrown.
                AnimateBitmap(hBmp1, hBmp2, hdc,
                    ref r, (uint)animType, speedH, speedV);
                GDIHelper.DeleteObject(hBmp1);
                GDIHelper.DeleteObject(hBmp2);
                return true;
            }
            catch {
                return false;
                }
        }
        #region DrawControl
        /// <summary>
        /// The returned Bitmap is a copy of the native HBITMAP, which is deleted here; null when
        /// the native call gives no bitmap.
        /// </summary>
        public static Bitmap GetPartOfBitmap(IntPtr hBmpSrc, Rectangle prcDst)
        {
            RECT r = RECT.FromRectangle(prcDst);
            IntPtr hPartBitmap = GetPartofBitmap(hBmpSrc, ref r);
            return CopyAndDeleteHbitmap(hPartBitmap);
        }
        /// <summary>
        /// A Bitmap copied from a native HBITMAP, which is then deleted; null for a zero handle.
        /// </summary>
        static Bitmap CopyAndDeleteHbitmap(IntPtr hBitmap)
        {
            if (hBitmap == IntPtr.Zero) return null;
            // Image.FromHbitmap makes a managed copy, which is why the native handle can be
            // deleted right after.
            Bitmap bitmap = Image.FromHbitmap(hBitmap);
            GDIHelper.DeleteObject(hBitmap);
            return bitmap;
        }
        /// <summary>
        /// This overload takes a raw HDC, and the caller keeps ownership of hdcDst. Any exception
        /// from the native call becomes false.
        /// </summary>
        public static bool DrawControl(IntPtr hdcDst, Rectangle prcDst, uint nControlType, uint ctrState)
        {
            RECT r = RECT.FromRectangle(prcDst);
                try { return DrawControl(hdcDst, ref r, nControlType, ctrState); }
                catch { return false; }
        }
        public static bool DrawControl(Graphics g, Rectangle prcDst, uint nControlType, uint ctrState)
        {
            // The Graphics object must not be used while its HDC is held. ReleaseHdc is reached
            // whatever the result, because the inner overload catches exceptions and returns
            // false.
            IntPtr hdc = g.GetHdc();
            bool bSucceed = DrawControl(hdc, prcDst, nControlType, ctrState);
            g.ReleaseHdc(hdc);
            return bSucceed;
        }
        #endregion
        public static bool DrawSelectedBackground(Graphics g,Rectangle rectangle){
            if(g==null)return false;
	    // Rectangle.IsEmpty is true only when X, Y, Width and Height are all zero, so a zero-size
	    // rectangle at a nonzero position still reaches the native call.
	    if (rectangle.IsEmpty) return false;
            bool bSucceed=false;
 	    IntPtr hDC = g.GetHdc();
	    // Returns false without drawing if GDI gives no DC.
	    if (hDC == IntPtr.Zero) return bSucceed;
            RECT rect = RECT.FromRectangle(rectangle);
            bSucceed = DrawSelectedBg(hDC, ref rect);
	    g.ReleaseHdc(hDC);
	    return bSucceed;
        }
        /// <summary>
        /// Same steps as DrawSelectedBackground, but it calls the _NoLine export instead.
        /// </summary>
        public static bool DrawSelectedBg_NoLine(Graphics g, Rectangle rectangle)
        {
            if (g == null) return false;
            if (rectangle.IsEmpty) return false;
            bool bSucceed = false;
            IntPtr hDC = g.GetHdc();
            if (hDC == IntPtr.Zero) return bSucceed;
            RECT rect = RECT.FromRectangle(rectangle);
            bSucceed = DrawSelectedBg_NoLine(hDC, ref rect);
            g.ReleaseHdc(hDC);
            return bSucceed;
        }
        /// <summary>
        /// Captures the screen area given by prcSrc; returns null when the wrapper returns no
        /// bitmap.
        /// </summary>
        public static Bitmap ScreenSnapshot(Rectangle prcSrc)
        {
            RECT r = RECT.FromRectangle(prcSrc);
            IntPtr hBitmap= ScreenSnapshotAPI(ref r);
            return CopyAndDeleteHbitmap(hBitmap);
        }
        /// <summary>
        /// Same as ScreenSnapshot but with no rectangle, so the area is left to the wrapper.
        /// </summary>
        public static Bitmap SnapshotClientScreen()
        {
            IntPtr hBitmap = ClientScreenSnapshot();
            return CopyAndDeleteHbitmap(hBitmap);
        }
    }
}
