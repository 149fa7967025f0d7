/*
 * Public enums that give typed names to native UI option codes. ScrollType and DragMode take their
 * numbers directly from MzUser constants; the others carry their own values. Each member's number
 * is what reaches native code or the control that reads it, so renumbering changes behaviour.
 */
using System;
using BribeVan;


namespace BribeVan.Presentation
{
    /// <summary>
    /// Backed by uint so the MzUser uint constants can be assigned without casts. The values are 0,
    /// 1 and 2.
    /// </summary>
    public enum ScrollType : uint
    {
        ScrollToTop = MzUser.UI_SCROLLTO_TOP,
        ScrollToBottom = MzUser.UI_SCROLLTO_BOTTOM,
        ScrollToPos = MzUser.UI_SCROLLTO_POS,
    }
     
     public enum DragMode : uint
    {
        Free = MzUser.UI_DRAGMODE_FREE,
        Auto = MzUser.UI_DRAGMODE_AUTO,
        Fixed = MzUser.UI_DRAGMODE_FIXED,
    }

     /// <summary>
     /// Bit flags: the members are distinct powers of two and can be OR-ed together. For example,
     /// Password | ShowCaret gives 0x0C.
     /// </summary>
     public enum TextBoxEditStyle : uint
    {
        FontChangeable = 0x01,
        HCenter = 0x02,
        Password = 0x04,
        ShowCaret = 0x08,
        ZoomIn = 0x10,
        DefaultBG = 0x20,
        GradientBG = 0x40,
    }
     /// <summary>
     /// PictureBoxEx reads this when it renders its buffer. The members are numbered 0 to 3 in
     /// declaration order.
     /// </summary>
     public enum PictureBoxSizeMode
    {
        Normal,
        StretchImage,
        CenterImage,
        Zoom,
    }

    /// <summary>
    /// Numbered 0 to 7 like the Win32 ID* dialog results, for example IDOK is 1 and IDNO is 7.
    /// </summary>
    public enum DialogResult 
    {
         None = 0,
         OK = 1,
         Cancel = 2,
         Abort = 3,
         Retry = 4,
         Ignore = 5,
         Yes = 6,
         No = 7,
    }

    public enum TrackBarStyle
    {
        StatusBar,
        ProgressBar,
    }

    /// <summary>
    /// Turquoise is implicitly 0, and Max is pinned to 1.
    /// </summary>
    public enum ProgressBarType
    {
        Turquoise,
        Max = 1,
    }

    /// <summary>
    /// Implicit values 0 to 5 follow declaration order, so reordering the members changes the index
    /// each one maps to.
    /// </summary>
    public enum ToolBarButtonIndex
    {
         LeftTextButton ,
         RightTextButton ,
         MiddleTextButton,
         MiddleIconButton1 ,
         MiddleIconButton2 ,
         MiddleIconButton3 ,
    }

    public enum ListBoxSelectMode
    {
        None = 0,
        Single = 1,
        Multiple = 2
    }

    public enum ButtonBarType
    {
        /// <summary>
        /// None is -1, which keeps it outside the 0-based layout values.
        /// </summary>
        None = -1,
        Horizontal_480 = 0,
        Vertical_720 = 1,
    }

    public enum MultilineTextBoxBgType
    {
        None = 0,
        RoundRectangle = 1,
        FillWhite = 2,
        FillWhiteAndTopShadow = 3,
        RoundTopShadow = 4,
    }
}
