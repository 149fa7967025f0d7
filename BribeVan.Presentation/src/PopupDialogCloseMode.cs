/*
 * Chooses which popup dialog button closes it (0 to 2), or 3 for AutoClose.
 */
using BribeVan;


namespace BribeVan.Presentation
{
    public enum PopupDialogCloseMode
    {
        UseFirstButton,
        UseSecondButton,
        UseThirdButton,
        AutoClose = 3,
    }
}
