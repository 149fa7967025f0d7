namespace BribeVan.Presentation
{
    /// <summary>
    /// Has no members beyond a default constructor.
    /// </summary>
    public class StyleBoxItem
    {
		/// <summary>
		/// 初始化 StyleBoxItem 类的新实例。
		/// </summary>
		public StyleBoxItem()
		{
		}
    }
}
