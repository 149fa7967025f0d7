/*
 * Declares the structures returned by GetPreviewData in ICameraDeviceInterface. They are laid out
 * sequentially with 2-byte packing, so fields follow each other without the padding that natural
 * alignment would add.
 */
using System;

namespace BribeVan.COM
{
    #region Stream and Sample Time Structures


    /// <summary>
	///  关于这两句的详细解释可以参考： 
    /// http://msdn.microsoft.com/zh-cn/library/ee669099(vs.90).aspx
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential,Pack = 2)]
    struct PTIME
    {
        public long Time;
        public uint Numerator;
        public uint Denominator;
    }

	/// <summary>
	/// pstream_header 关于这两句的详细解释可以参考： 
	/// http://msdn.microsoft.com/zh-cn/library/ee669099(vs.90).aspx
	/// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 2)]
    struct PSTREAM_HEADER
    {
        public uint Size;
        public uint TypeSpecificFlags;
        /// <summary>
        /// This field is private, yet it is still part of the marshaled layout; removing or
        /// reordering it shifts the offset of every later field.
        /// </summary>
        PTIME PresentationTime;
        public long Duration;
        public uint FrameExtent;
        public uint DataUsed;
        public IntPtr Data;
        public uint OptionsFlags;
        public uint Handle;
    }

 
    #endregion

}
