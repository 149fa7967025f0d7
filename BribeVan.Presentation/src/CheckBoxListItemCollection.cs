namespace BribeVan.Presentation
{
    /// <summary>
    /// 多选按钮的选项.
    /// </summary>
    public class CheckBoxListItemCollection : ListItemCollection
    {
        /// <summary>
        /// 初始化此类的新实例.
        /// </summary>
        /// <param name="owner"></param>
        public CheckBoxListItemCollection(ListControlBase owner)
            : base(owner)
        {
        }

        /// <summary>
        /// 设置一个元素的选择状态.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="selected"></param>
        public override void SetItemSelected(int index, bool selected)
        {
            // An index that is negative or at or past Count is ignored instead of throwing. Only
            // the item at that index changes, so several items can be selected at once.
            if (index >= Count)
                return;
            if (index < 0)
                return;
            List[index].Selected = selected;
        }
    }
}
