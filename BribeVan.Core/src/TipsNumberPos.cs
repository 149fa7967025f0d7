/*
 * Positions 0 to 3, with RightTop as the zero default.
 */
namespace BribeVan.Core
{
	public enum TipsNumberPos
	{
		RightTop,
		Center,
		Left,
		Right
	}
}
