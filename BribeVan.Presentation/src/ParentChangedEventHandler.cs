/*
 * Handler signature for the event raised when an element's parent changes.
 */
namespace BribeVan.Presentation
{
    public delegate void ParentChangedEventHandler(object sender, ParentChangedEventArgs e);

}
