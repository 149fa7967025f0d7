/*
 * Names show-window commands. NativeMethods.ShowWindow casts a member to int and passes it
 * unchanged to the native call.
 */
namespace BribeVan.Presentation
{
    public enum NativeFormShowType
    {
        /// <summary>
        /// Hide is implicitly 0 and ShowNormal 1. The remaining members are pinned, so the gaps in
        /// the numbering are kept.
        /// </summary>
        Hide,
        ShowNormal,
        ShowNoActive = 4,
        Show = 5,
        ShowMinimize = 6,
        ShowNA = 8,
        ShowMaximized = 11,
        Maximize = 12,
        Restore = 13,
    }
}
