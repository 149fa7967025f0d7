/*
 * Declares a collection type with no members and no stored items.
 */
namespace BribeVan.Presentation
{
    public class StyleBoxItemCollection
    {
        public StyleBoxItemCollection()
        {

       }
    }
}
