namespace BribeVan.Presentation
{
    /// <summary>
    /// One entry of a list control: the text the list shows, a value the caller keeps with it,
    /// and whether it is selected.
    /// </summary>
    public class ListItem
    {
        public ListItem(string text, object tag)
        {
            Text = text;
            Tag = tag;
        }

        public string Text { get; set; }

        public object Tag { get; set; }

        public bool Selected { get; set; }
    }

    /// <summary>
    /// The items of a <see cref="ListBoxEx"/>.
    /// </summary>
    public class ListItemExCollection : ListItemCollection
    {
        internal ListItemExCollection(ListControlBase owner)
            : base(owner)
        {
        }
    }
}
