/*
 * Declares a COM interface, identified by its GUID, whose methods return status as uint codes and
 * hand results back through out parameters.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace BribeVan.Drawing
{
	#region VT ImagingHelper 接口

	/// <summary>
	/// Methods must stay in this order, since COM calls them by vtable slot.
	/// </summary>
	[ComImport,
     ComVisible(true),
     Guid("327ABDA9-072B-11D3-9D7B-0000F81EF32E"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IImage
	{
		uint GetPhysicalDimension(out Size size);
		uint GetImageInfo(out ImageInfo info);
		uint SetImageFlags(uint flags);
		uint Draw(IntPtr hdc, ref RECT dstRect, IntPtr srcRect);
		uint PushIntoSink();
		uint GetThumbnail(uint thumbWidth, uint thumbHeight, out IImage thumbImage);
	}

	#endregion

}
