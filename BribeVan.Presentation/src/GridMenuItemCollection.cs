/*
 * Keeps the items of one GridMenu in a list and, as each item is added, appends it to the menu
 * itself, so the indexer can map a menu command's item id back to its item object.
 */
namespace BribeVan.Presentation
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// 抽屉菜单项的集合。
    /// </summary>
    public class GridMenuItemCollection
    {
        private GridMenu owner;
        private List<GridMenuItem> items = new List<GridMenuItem>();

        internal GridMenuItemCollection(GridMenu owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// 根据菜单项Id获取菜单项；没有这个Id的菜单项时为null。
        /// </summary>
        /// <param name="itemId">菜单项的Id，即菜单命令消息中wParam的低位字。</param>
        public GridMenuItem this[int itemId]
        {
            get
            {
                // Find returns the first match, so with duplicate ids the item added first wins;
                // an unknown id gives null.
                return items.Find(item => item.ItemId == itemId);
            }
        }

        /// <summary>
        /// 将菜单项添加到集合，并追加到抽屉菜单中。
        /// </summary>
        public void Add(GridMenuItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            item.Owner = owner;
            items.Add(item);
            owner.AppendMenuItem(item.ItemId, item.Text, item.ItemImage, item.ItemImagePressed);
        }
    }
}
