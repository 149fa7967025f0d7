/*
 * Internal callback shapes for native command, default window procedure, dialog initialisation and
 * message pre-translation hooks, with uint message arguments.
 */
namespace BribeVan.Presentation
{
    internal delegate void OnMzCommandFunc(uint wParam, uint lParam);
    internal delegate uint MzDefWndProcFunc(uint message, uint wParam, uint lParam);
    internal delegate void MzWndOnInitDialog();
    internal delegate uint PreTranslateMessageFunc(MSG msg);
}
