/*
 * Handler signature for the event raised when a child element changes.
 */
namespace BribeVan.Presentation.Integration
{
    public delegate void ChildChangedEventHandler(object sender, ChildChangedEventArgs e);
}
