/*
 * Handler signature for the event raised when an icon toolbar button is clicked.
 */
namespace BribeVan.Presentation
{
    public delegate void IconToolBarButtonClickedEventHandler(object sender, IconToolBarButtonClickedEventArgs e);
}
