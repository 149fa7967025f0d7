/*
 * Handler signature for the event raised when an item is selected.
 */
namespace BribeVan.Presentation
{
    public delegate void ItemSelectedEventHandler(object sender, ItemSelectedEventArgs e);
}
