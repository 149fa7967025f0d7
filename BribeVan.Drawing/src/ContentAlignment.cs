namespace BribeVan.Drawing
{
	/// <summary>
	/// Where text sits in its box: the row gives the vertical place, the column the horizontal.
	/// </summary>
	public enum ContentAlignment
	{
		TopLeft = 1,
		TopCenter = 2,
		TopRight = 4,
		MiddleLeft = 16,
		MiddleCenter = 32,
		MiddleRight = 64,
		BottomLeft = 256,
		BottomCenter = 512,
		BottomRight = 1024,
	}
}
