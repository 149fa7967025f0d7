/*
 * Mouse delegates: a managed event handler, and a native-style callback that takes key state and
 * coordinates and returns an int.
 */
namespace BribeVan.Presentation
{
    public delegate void MouseEventHandler(object sender, MouseEventArgs e);
    public delegate int MouseEventFunc(uint fwKeys, int xpos, int ypos);
}
