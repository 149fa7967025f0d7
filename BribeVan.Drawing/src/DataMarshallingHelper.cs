/*
 * Declares the layouts and codes for passing pixel buffers to native imaging code: a locked-bitmap
 * description, lock flags, packed pixel format identifiers, buffer disposal choices and
 * interpolation hints.
 */
using System;
using System.Drawing.Imaging;

namespace BribeVan.Drawing
{
	#region structures

	/// <summary>
	/// Field order and types fix the marshalled layout, so reordering breaks native calls; Scan0
	/// points at the first row and Stride is the byte step between rows.
	/// </summary>
	public struct BitmapImageData
	{
		public uint Width;
		public uint Height;
		public int Stride;
		public PixelFormatID PixelFormat;
		public IntPtr Scan0;
		public IntPtr Reserved;
	}

	#endregion

	/// <summary>
	/// Bits combine, so read-write access is ImageLockModeRead | ImageLockModeWrite, value 3.
	/// </summary>
	[Flags]
	public enum ImageLockMode
	{
		ImageLockModeRead = 0x0001,
		ImageLockModeWrite = 0x0002,
		ImageLockModeUserInputBuf = 0x0004,
	}

	public enum PixelFormatID
	{
		PixelFormatIndexed = 0x00010000,      // Indexes into a palette
		PixelFormatGDI = 0x00020000,          // Is a GDI-supported format
		PixelFormatAlpha = 0x00040000,        // Has an alpha component
		PixelFormatPAlpha = 0x00080000,       // Pre-multiplied alpha
		PixelFormatExtended = 0x00100000,     // Extended color 16 bits/channel
		PixelFormatCanonical = 0x00200000,

		PixelFormatUndefined = 0,
		PixelFormatDontCare = 0,

		/// <summary>
		/// Each format packs an index in bits 0–7, bits per pixel in bits 8–15 and flags above, so
		/// 32bppARGB is 10 | 32&lt;&lt;8 | Alpha | GDI | Canonical = 0x0026200A.
		/// </summary>
		PixelFormat1bppIndexed = (1 | (1 << 8) | PixelFormatIndexed | PixelFormatGDI),
		PixelFormat4bppIndexed = (2 | (4 << 8) | PixelFormatIndexed | PixelFormatGDI),
		PixelFormat8bppIndexed = (3 | (8 << 8) | PixelFormatIndexed | PixelFormatGDI),
		PixelFormat16bppRGB555 = (5 | (16 << 8) | PixelFormatGDI),
		PixelFormat16bppRGB565 = (6 | (16 << 8) | PixelFormatGDI),
		PixelFormat16bppARGB1555 = (7 | (16 << 8) | PixelFormatAlpha | PixelFormatGDI),
		PixelFormat24bppRGB = (8 | (24 << 8) | PixelFormatGDI),
		PixelFormat32bppRGB = (9 | (32 << 8) | PixelFormatGDI),
		PixelFormat32bppARGB = (10 | (32 << 8) | PixelFormatAlpha | PixelFormatGDI | PixelFormatCanonical),
		PixelFormat32bppPARGB = (11 | (32 << 8) | PixelFormatAlpha | PixelFormatPAlpha | PixelFormatGDI),
		PixelFormat48bppRGB = (12 | (48 << 8) | PixelFormatExtended),
		PixelFormat64bppARGB = (13 | (64 << 8) | PixelFormatAlpha | PixelFormatCanonical | PixelFormatExtended),
		PixelFormat64bppPARGB = (14 | (64 << 8) | PixelFormatAlpha | PixelFormatPAlpha | PixelFormatExtended),
		/// <summary>
		/// A plain count, not built from the packed fields.
		/// </summary>
		PixelFormatMax = 15
	}


	public enum BufferDisposalFlag
	{
		BufferDisposalFlagNone = 0,
		BufferDisposalFlagGlobalFree = 1,
		BufferDisposalFlagCoTaskMemFree = 2,
		BufferDisposalFlagUnmapView = 3,
	}

	public enum InterpolationHint
	{
		InterpolationHintDefault = 0,
		InterpolationHintNearestNeighbor = 1,
		/// <summary>
		/// Members after NearestNeighbor count on from 1, so Bilinear is 2, Averaging 3 and Bicubic
		/// 4.
		/// </summary>
		InterpolationHintBilinear,
		InterpolationHintAveraging,
		InterpolationHintBicubic
	}
}
