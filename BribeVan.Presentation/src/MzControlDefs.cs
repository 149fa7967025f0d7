/*
 * Integer codes for native control styles, button states and modes, grouped by name prefix.
 * Several groups reuse the same numbers, so a value has meaning only together with the call it is
 * passed to. Names within a group can also share one value.
 */
namespace BribeVan.Presentation
{
    /// <summary>
    /// A static holder of const ints. The compiler inlines each constant where it is used, so no
    /// instance or initialisation order is involved.
    /// </summary>
    static class MzControlDefs
    {
        public const int MZC_NONE = 0;
/// <summary>
/// Button visual states 0 to 2. The 0 is also the value of MZC_NONE, MZC_BUTTON_NONE and
/// MZC_BUTTON_MODE_NORMAL.
/// </summary>
public const int MZCS_BUTTON_NORMAL		= 0;
public const int MZCS_BUTTON_PRESSED	= 1;
public const int MZCS_BUTTON_HOVER = 2;
/// <summary>
/// The MZCV2_BUTTON_* colours run from 0x210 to 0x215. These are the same numbers as
/// MZC_GRIDLINE_DASHED_PRESSED through MZC_GRIDLINE_IMAGE, so the two groups cannot appear as cases
/// in one switch.
/// </summary>
public const int MZCV2_BUTTON_GRAY = 0x210;
public const int MZCV2_BUTTON_ORANGE = 0x211;
public const int MZCV2_BUTTON_DELETE_ORANGE = 0x212;
public const int MZCV2_BUTTON_GREEN = 0x213;
public const int MZCV2_BUTTON_BLACK = 0x214;
public const int MZCV2_BUTTON_DELETE = 0x215;
/// <summary>
/// Button style codes run from 0x0 to 0xC. MZC_BUTTON_DEFAULT and MZC_BUTTON_PELLUCID are both 0x1,
/// so a receiver cannot tell them apart.
/// </summary>
public const int MZC_BUTTON_NONE = 0x0;
public const int MZC_BUTTON_DEFAULT = 0x1;
public const int MZC_BUTTON_PELLUCID = 0x1;
public const int MZC_BUTTON_ORANGE = 0x2;
public const int MZC_BUTTON_GRAY_ROUND_L = 0x3;
public const int MZC_BUTTON_GRAY_ROUND_R = 0x4;
public const int MZC_BUTTON_GREEN = 0x5;
public const int MZC_BUTTON_GRAY = 0x6;
public const int MZC_BUTTON_DELETE_ORANGE = 0x7;
public const int MZC_BUTTON_DELETE = 0x8;
public const int MZC_BUTTON_DOWNLOAD = 0x9;
public const int MZC_BUTTON_ROUND_WHITE = 0xA;
public const int MZC_BUTTON_SWITCH = 0xB;
public const int MZC_BUTTON_SELECT= 0xC;
/// <summary>
/// MZC_BUTTON_XXX_NOSOUND and MZC_BUTTON_WHITE_ROUND_BOTH are both 0x100, which opens a second
/// style range running up to 0x10A.
/// </summary>
public const int MZC_BUTTON_XXX_NOSOUND = 0x100;
public const int MZC_BUTTON_WHITE_ROUND_BOTH = 0x100;
public const int MZC_BUTTON_WHITE_ROUND_TOP = 0x101;
public const int MZC_BUTTON_WHITE_ROUND_BOTTOM = 0x102;
public const int MZC_BUTTON_WHITE_RECT = 0x103;
public const int MZC_BUTTON_RECT_NOFILL = 0x104;
public const int MZC_BUTTON_LINE_TOP = 0x105;
public const int MZC_BUTTON_LINE_BOTTOM = 0x106;
public const int MZC_BUTTON_LINE_TOPBOTTOM = 0x107;
public const int MZC_BUTTON_LINE_NONE = 0x108;
public const int MZC_BUTTON_LINE_RIGHT = 0x10A;
public const int MZC_BUTTON_ARROW_RIGHT = 0x109;
/// <summary>
/// The V2 switch, arrow, checkbox, radio and tick codes sit in 0x220 to 0x227, above the 0x201 to
/// 0x218 run that follows.
/// </summary>
public const int MZCV2_SWITCH = 0x220;
public const int MZCV2_ARROW_RIGHT = 0x222;
public const int MZCV2_CHECKBOX_SELECT = 0x223;
public const int MZCV2_RADIOBOX_SELECT = 0x225;
public const int MZCV2_TICK = 0x227;
/// <summary>
/// From here, 0x201 to 0x215 form one contiguous run of switch, arrow, toolbar and gridline codes.
/// </summary>
public const int MZC_SWITCH_ON = 0x201;
public const int MZC_SWITCH_OFF = 0x202;
public const int MZC_ARROW_RIGHT = 0x203;
public const int MZC_ARROW_RIGHT_PRESSED = 0x204;
public const int MZC_ARROW_BACK = 0x205;
public const int MZC_TICK = 0x206;
public const int MZC_SELECTED = 0x207;
public const int MZC_UNSELECTED = 0x208;
public const int MZC_DELETE = 0x209;
public const int MZC_BOTTOM_TOOLBAR_75 = 0x20a;
public const int MZC_BOTTOM_TOOLBAR_65 = 0x20b;
public const int MZC_BOTTOM_TOOLBAR_50_720 = 0x20c;
public const int MZC_GRIDLINE_SOLID = 0x20D;
public const int MZC_GRIDLINE_SOLID_PRESSED = 0x20E;
public const int MZC_GRIDLINE_DASHED = 0x20F;
public const int MZC_GRIDLINE_DASHED_PRESSED = 0x210;
public const int MZC_GRIDLINE_SOLID_LIGHT_SINGLE = 0x211;
public const int MZC_GRIDLINE_SOLID_DARK_SINGLE = 0x212;
public const int MZC_GRIDLINE_SOLID_PRESSED_LIGHT_SINGLE = 0x213;
public const int MZC_GRIDLINE_SOLID_PRESSED_DARK_SINGLE = 0x214;
public const int MZC_GRIDLINE_IMAGE = 0x215;
/// <summary>
/// Button mode values 0 and 1 belong to a separate setting and repeat numbers used above.
/// </summary>
public const int MZC_BUTTON_MODE_NORMAL = 0;
public const int MZC_BUTTON_MODE_HOLD = 1;
/// <summary>
/// Dashed-line button styles continue the 0x2xx run from 0x216.
/// </summary>
public const int MZC_BUTTON_DASHED_LINE_TOP = 0x216;
public const int MZC_BUTTON_DASHED_LINE_BOTTOM = 0x217;
public const int MZC_BUTTON_DASHED_LINE_TOPBOTTOM = 0x218;

    }
}
