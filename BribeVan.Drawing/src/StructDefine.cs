/*
 * Plain enums and one struct describing paint and tile modes, background blending, font weights,
 * animations, blit types and gradient fills, with no behaviour of their own.
 */
using System;
using System.Linq;

namespace BribeVan.Drawing
{
	#region enums

	/// <summary>
	/// Values do not follow declaration order: Stretch is 1, Tile is 2, and Normal_Left_Top sits at
	/// 0x10 outside the 0–6 range.
	/// </summary>
	public enum PaintMode
	{
		Normal = 0,
		Tile = 2,
		Stretch = 1,
		Stretch_H = 3,
		Stretch_V = 4,
		Tile_H = 5,
		Tile_V = 6,
		Normal_Left_Top = 0x00000010,
	}

	/// <summary>
	/// 图片合成模式
	/// </summary>
	public enum BackgroundMode
	{
		TRANSPARENT = 1,
		OPAQUE = 2,
	}

	/// <summary>
	/// Names such as FW_NORMAL and FW_REGULAR share a value, so a weight converts back to only one
	/// name.
	/// </summary>
	public enum FontWeight : long
	{
		FW_DONTCARE = 0,
		FW_THIN = 100,
		FW_EXTRALIGHT = 200,
		FW_ULTRALIGHT = 200,
		FW_LIGHT = 300,
		FW_NORMAL = 400,
		FW_REGULAR = 400,
		FW_MEDIUM = 500,
		FW_SEMIBOLD = 600,
		FW_DEMIBOLD = 600,
		FW_BOLD = 700,
		FW_EXTRABOLD = 800,
		FW_ULTRABOLD = 800,
		FW_HEAVY = 900,
		FW_BLACK = 900,
	}


	/// <summary>
	/// Values are consecutive codes, not single bits, so OR-ing two gives another member: 1 | 2 is
	/// 3, ScrollTopToBottom2.
	/// </summary>
	[Flags]
	public enum AnimationType
	{
		None = 0,
		ScrollBottomToTop2 = 1,
		ScrollTopToBottom2 = 3,
		ScrollLeftToRight2 = 5,
		ScrollRightToLeft2 = 7,
		ScrollBottomToTop1 = 4,
		ScrollTopToBottom1 = 2,
		ScrollLeftToRight1 = 8,
		ScrollRightToLeft1 = 6,
		ScrollBottomToTopPush = 9,
		ScrollTopToBottomPush = 10,
		ScrollLeftToRightPush = 11,
		ScrollRightToLeftPush = 12,
		ZoomIn = 13,
		ZoomOut = 14,
		Fade = 15,
		Slide5 = 16,
		Slide6 = 17,
		CenterSlide = 18,
	}

	public enum MzBltType
	{
		Stretch = 1,
		Tile = 0,
	}

	#endregion

	/// <summary>
	/// Eight 32-bit values laid out in declaration order, 32 bytes in all.
	/// </summary>
	public unsafe struct NativeGradientButtonColor
	{
		public uint cr1;
		public uint cr2;
		public uint cr3;
		public uint cr4;
		public uint cr1s;
		public uint cr2s;
		public uint cr3s;
		public uint cr4s;
	}

	public enum GradientDrawMode : ulong
	{
		// fill the rectangle by drawing parallel lines from left to right.
		Horizontal = 0x00000001,

		// fill the rectangle by drawing parallel lines from top to bottom.
		Vertical = 0x00000002,
	}

	public enum FillDirection
	{
		LeftToRight = 0,
		TopToBottom = 1,
	}
}
