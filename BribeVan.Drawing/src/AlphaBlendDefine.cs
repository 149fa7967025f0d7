/*
 * Byte-sized enums and a four-byte struct whose fields follow the Win32 BLENDFUNCTION order, so
 * enum values cast straight into its fields.
 */
namespace BribeVan.Drawing
{
	public enum BlendOperation : byte
	{
		AC_SRC_OVER = 0
	}

	public enum BlendFlags : byte
	{
		Zero = 0
	}

	public enum SourceConstantAlpha : byte
	{
		Transparent = 0,
		Opaque = 255
	}

	public enum AlphaFormat : byte
	{
		AC_SRC_ALPHA = 0x01
	}


	public struct BlendFunction
	{
		public byte BlendOp;
		public byte BlendFlags;
		public byte SourceConstantAlpha;
		public byte AlphaFormat;
	}
}
