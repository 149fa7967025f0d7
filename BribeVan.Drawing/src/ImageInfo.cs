using System;
using System.Runtime.InteropServices;

namespace BribeVan.Drawing
{
	/// <summary>
	/// Filled by IImage.GetImageInfo; the layout follows the native imaging ImageInfo.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct ImageInfo
	{
		public Guid RawDataFormat;
		public int PixelFormat;
		public uint Width;
		public uint Height;
		public uint TileWidth;
		public uint TileHeight;
		public double Xdpi;
		public double Ydpi;
		public uint Flags;
	}

	/// <summary>
	/// Raster operation codes for BitBlt.
	/// </summary>
	public enum TernaryRasterOperations : uint
	{
		SRCCOPY = 0x00CC0020,
	}
}
