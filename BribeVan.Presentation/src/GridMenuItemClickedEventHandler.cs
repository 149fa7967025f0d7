/*
 * Handler signature for the event raised when a grid menu item is clicked.
 */
namespace BribeVan.Presentation
{
    public delegate void GridMenuItemClickedEventHandler(object sender,GridMenuItemClickedEventArgs e);
}
