/*
 * Wraps a native imaging object from MZFCWrapper.dll behind a pointer that every interop call
 * takes first. A helper either creates and owns its native object, or wraps a pointer that already
 * holds an image. Until an image is loaded from a file or a resource module, Draw does nothing and
 * the size properties return -1. Dispose frees the resource modules and, for an owned object, the
 * loaded image.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace BribeVan.Drawing
{
	public class ImagingHelper : IDisposable
	{
		#region 互操作

		[DllImport("MZFCWrapper.dll")]
		static extern IntPtr ImagingHelperCtor();

		[DllImport("MZFCWrapper.dll")]
		static extern bool ImagingHelperLoadImage(IntPtr pObj, string filename, bool bCopyToInternalDC, bool bUnloadAfterCopy, bool bUseAlpha);

		[DllImport("MZFCWrapper.dll")]
		static extern bool ImagingHelperLoadImageFromRes(IntPtr pObj, IntPtr hInst, int nResId, bool bCopyToInternalDC, bool bUnloadAfterCopy, bool bUseAlpha);

		[DllImport("MZFCWrapper.dll")]
		static extern void ImagingHelperDraw(IntPtr pObj, IntPtr hdcDst, ref RECT prcDst, bool bStretch, bool bStretchScale);

		[DllImport("MZFCWrapper.dll")]
		static extern int ImagingHelperGetImageWidth(IntPtr pObj);

		[DllImport("MZFCWrapper.dll")]
		static extern int ImagingHelperGetImageHeight(IntPtr pObj);

		[DllImport("MZFCWrapper.dll")]
		static extern bool ImagingHelperIsImageAlpha(IntPtr pObj);

		[DllImport("MZFCWrapper.dll")]
		static extern void ImagingHelperUnload(IntPtr pObj);

		#endregion

		/// <summary>
		/// Pointer to the native object, passed as the first argument of every wrapper call.
		/// </summary>
		private IntPtr handle;

		public IntPtr Handle
		{
			get { return handle; }
			protected set { handle = value; }
		}

		/// <summary>
		/// Guards Draw and the size properties, and with ownsObject decides whether Dispose unloads
		/// the native image.
		/// </summary>
		private bool imgLoaded = false;

		/// <summary>
		/// The native object was made here, not handed over by an image container, which keeps its
		/// own images.
		/// </summary>
		private bool ownsObject;

		public ImagingHelper()
		{
			this.Handle = ImagingHelperCtor();
			imgLoaded = false;
			ownsObject = true;
		}

		/// <summary>
		/// Wraps a native object that already holds an image, so it starts loaded; ownsObject stays
		/// false, so Dispose leaves that image in place.
		/// </summary>
		internal ImagingHelper(IntPtr pObj)
		{
			this.Handle = pObj;
			imgLoaded = true;
		}

		public void LoadImage(string fileName)
		{
			if (!System.IO.File.Exists(fileName))
				throw new System.IO.FileNotFoundException();
			// Always copies into the helper's internal DC, unloads the source after the copy and
			// keeps alpha; a file the native loader cannot read leaves no image loaded.
			imgLoaded = ImagingHelperLoadImage(Handle, fileName, true, true, true);
		}

		/// <summary>
		/// Module handle from the last LoadImageFromResV2 call; while non-zero, Unload frees the
		/// resource modules.
		/// </summary>
		private IntPtr hInst;

		public void LoadImageFromResV2(MzResV2 resId, bool useAlpha)
		{
			LoadImageFromResV2((int)resId, useAlpha);
		}

		public void LoadImageFromResV2(int resId, bool useAlpha)
		{
			hInst = MzGraphicsAPI.GetMzResV2ModuleHandle();
			LoadImageFromRes(hInst, resId, useAlpha);
		}

		/// <summary>
		/// Copies into the internal DC and unloads the source as LoadImage does, but lets the
		/// caller choose alpha; the native result is not read, and the image is marked loaded once
		/// the call returns.
		/// </summary>
		public void LoadImageFromRes(IntPtr hInstance, int resId, bool useAlpha)
		{
			ImagingHelperLoadImageFromRes(Handle, hInstance, resId, true, true, useAlpha);
			imgLoaded = true;
		}

		/// <summary>
		/// Borrows the Graphics' device context for the native draw and releases it straight after,
		/// since the Graphics cannot draw while its HDC is held.
		/// </summary>
		public void Draw(Graphics g, Rectangle prcDst, bool stretch, bool stretchScale)
		{
			if (!imgLoaded) return;
			IntPtr hdcDst = g.GetHdc();
			RECT rcDst = RECT.FromRectangle(prcDst);
			ImagingHelperDraw(Handle, hdcDst, ref rcDst, stretch, stretchScale);
			g.ReleaseHdc(hdcDst);
		}

		/// <summary>
		/// Returns -1 instead of calling native code while no image is loaded; ImageHeight does the
		/// same.
		/// </summary>
		public int ImageWidth
		{
			get
			{
				if (!imgLoaded) return -1;
				return ImagingHelperGetImageWidth(Handle);
			}
		}

		public int ImageHeight
		{
			get
			{
				if (!imgLoaded) return -1;
				return ImagingHelperGetImageHeight(Handle);
			}
		}

		/// <summary>
		/// Frees only the resource modules, and only after a resource-V2 load has set hInst; the
		/// image itself stays loaded.
		/// </summary>
		public void Unload()
		{
			if (hInst != IntPtr.Zero)
			{
				MzGraphicsAPI.FreeMzResV2Module();
				MzGraphicsAPI.FreeMzResModule();
			}
		}

		#region IDisposable Members

		/// <summary>
		/// Unload runs first, so module handles are freed even for a wrapped object that does not
		/// own its image.
		/// </summary>
		public void Dispose()
		{
			Unload();
			// The image of a native object made here is released too.
			if (ownsObject && imgLoaded)
			{
				ImagingHelperUnload(Handle);
				imgLoaded = false;
			}
		}

		#endregion
	}
}
