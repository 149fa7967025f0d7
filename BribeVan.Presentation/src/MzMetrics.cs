/*
 * Holds fixed layout numbers and colours as named constants: heights, widths and margins of
 * buttons, bars, lists and edit boxes, a scale of font sizes, and RGB colours. Integer values are
 * compile-time constants. Colours are static readonly fields, because Color is a struct and cannot
 * be const. Many colours are aliases that copy an earlier field, so the colour part reads as a
 * base palette followed by names for particular uses.
 */
namespace BribeVan.Presentation
{
    using System.Drawing;

    /// <summary>
    /// Internal, so only code in this assembly sees these values; the only run-time work is the
    /// colour initialisers, which run once before the first colour is read.
    /// </summary>
    internal static class MzMetrics
    {
        /// <summary>
        /// The three large button heights are separate constants that share 65; changing one leaves
        /// the other two as they are.
        /// </summary>
        public const int MZM_HEIGHT_BUTTON_GREEN = 65;
        public const int MZM_HEIGHT_BUTTON_ORANGE = 65;
        public const int MZM_HEIGHT_BUTTON_BLACK = 65;
        /// <summary>
        /// The delete button is given as a height and width pair, 49 by 120.
        /// </summary>
        public const int MZM_HEIGHT_BUTTON_DELETE_ORANGE = 49;
        public const int MZM_WIDTH_BUTTON_DELETE_ORANGE = 120;
        /// <summary>
        /// Gray button sizes: height 51, width 327, MZM_WIDTH_BUTTON_GRAY_TWO at 220, and a 14 gap
        /// named for the space between gray buttons.
        /// </summary>
        public const int MZM_HEIGHT_BUTTON_GRAY = 51;
        public const int MZM_WIDTH_BUTTON_GRAY = 327;
        public const int MZM_WIDTH_BUTTON_GRAY_TWO = 220;
        public const int MZM_MARGIN_BETWEEN_GRAYBUTTON = 14;

        public const int MZM_HEIGHT_SEARCHBOX = 64;
        public const int MZM_HEIGHT_CAPTION = 42;
        public const int MZM_HEIGHT_TOOLBARPRO = 70;
        /// <summary>
        /// The landscape toolbar height, 54, is 16 less than the 70 of MZM_HEIGHT_TOOLBARPRO.
        /// </summary>
        public const int MZM_HEIGHT_TOOLBARPRO_LANSCAPE = 54;
        public const int MZM_HEIGHT_BOTTOM_BAR = 70;
        /// <summary>
        /// The bottom bar repeats the toolbar's 70 and 54 pair, with a separate 60 for the keyboard
        /// variant.
        /// </summary>
        public const int MZM_HEIGHT_BOTTOM_BAR_w720 = 54;
        public const int MZM_HEIGHT_BOTTOM_BAR_w720_Keyboard = 60;
        public const int MZM_HEIGHT_BUTTONBAR = 64;
        public const int MZM_HEIGHT_TOOLTIPS = 75;
        /// <summary>
        /// MZM_WIDTH_SCROLLBAR_V here and MZM_WIDTH_SCROLLBAR further down both hold 9, but they
        /// are independent constants.
        /// </summary>
        public const int MZM_WIDTH_SCROLLBAR_V = 9;
        public const int MZM_HEIGHT_ADJUSTBAR = 305;
        public const int MZM_WIDTH_ADJUSTBAR = 52;
        public const int MZM_HEIGHT_HEADINGBAR = 32;
        public const int MZM_HEIGHT_SELECT_CONTROL = 40;

        /// <summary>
        /// Single-line edit widths rise from short 368 to normal 456 to long 464.
        /// </summary>
        public const int MZM_WIDTH_SINGLEEDIT_SHORT = 368;
        public const int MZM_WIDTH_SINGLEEDIT_NORMAL = 456;
        public const int MZM_WIDTH_SINGLEEDIT_LONG = 464;
        /// <summary>
        /// Color.FromArgb with three arguments takes red, green and blue in the range 0 to 255 and
        /// sets alpha to 255, so every colour here is fully opaque; an argument outside that range
        /// would throw ArgumentException while the class initialises.
        /// </summary>
        public static readonly Color MZCLR_TEXT_DEFAULT = Color.FromArgb(0xff, 0xff, 0xff);
        /// <summary>
        /// The pressed text, pressed list and pressed toolbar text colours each hold (0x00, 0x32,
        /// 0x64) as separate values rather than aliases, so changing one leaves the others.
        /// </summary>
        public static readonly Color MZCLR_TEXT_PRESSED = Color.FromArgb(0x00, 0x32, 0x64);
        public static readonly Color MZCLR_LIST_PRESSED = Color.FromArgb(0x00, 0x32, 0x64);
        public static readonly Color MZCLR_LIST_TITLE = Color.FromArgb(0x00, 0x00, 0x00);
        public static readonly Color MZCLR_LIST_DESCRIPTION = Color.FromArgb(0x82, 0x8e, 0x95);
        public static readonly Color MZCLR_LIST_POSTSCRIPT = Color.FromArgb(0x82, 0x8e, 0x95);
        public static readonly Color MZCLR_TOOLBAR_TEXT = Color.FromArgb(0xff, 0xff, 0xff);
        public static readonly Color MZCLR_TOOLBAR_TEXT_PRESSED = Color.FromArgb(0x00, 0x32, 0x64);
        public static readonly Color MZCLR_SINGLELINE_EDIT = Color.FromArgb(0x00, 0x00, 0x00);
        public static readonly Color MZCLR_SINGLELINE_EDIT_TIPS = Color.FromArgb(0xa6, 0xa6, 0xa6);
        /// <summary>
        /// Static initialisers run in textual order, so an alias must come after the field it
        /// copies; here TIPS2 copies TIPS from the line above. Placed before its source, an alias
        /// would read Color.Empty, which is transparent black.
        /// </summary>
        public static readonly Color MZCLR_SINGLELINE_EDIT_TIPS2 = MZCLR_SINGLELINE_EDIT_TIPS;
        public static readonly Color MZCLR_DATE_SPLITE_LINE = Color.FromArgb(0xb4, 0xac, 0xb3);
        public static readonly Color MZCLR_LIST_GRIDLINE_LIGHT = Color.FromArgb(0xfa, 0xfa, 0xfa);
        public static readonly Color MZCLR_LIST_GRIDLINE_DARK = Color.FromArgb(0xc8, 0xc8, 0xc8);
        public static readonly Color MZCLR_LIST_GRIDLINE_LIGHT_PRESSED = Color.FromArgb(0x83, 0xe7, 0xff);
        public static readonly Color MZCLR_LIST_GRIDLINE_DARK_PRESSED = Color.FromArgb(0x00, 0x82, 0xad);
        public static readonly Color MZCLR_BUTTON_GRAY_TEXT = Color.FromArgb(0x46, 0x50, 0x6f);
        public static readonly Color MZCLR_DARK_BLUE = Color.FromArgb(0x46, 0x56, 0x6f);
        public static readonly Color MZCLR_LIGHT_BLUE = Color.FromArgb(0x00, 0x3c, 0x8a);
        public static readonly Color MZCLR_BLACK = Color.FromArgb(0x00, 0x00, 0x00);
        public static readonly Color MZCLR_WHITE = Color.FromArgb(0xff, 0xff, 0xff);
        public static readonly Color MZCLR_FONT_BLACK = Color.FromArgb(0x00, 0x00, 0x00);
        /// <summary>
        /// The font greys step by 40 from 40 to 160, then by 20 to 180, with white at 255.
        /// </summary>
        public static readonly Color MZCLR_FONT_DARK = Color.FromArgb(40, 40, 40);
        public static readonly Color MZCLR_FONT_DARK_GRAY = Color.FromArgb(80, 80, 80);
        public static readonly Color MZCLR_FONT_GRAY = Color.FromArgb(120, 120, 120);
        public static readonly Color MZCLR_FONT_LIGHT_GRAY = Color.FromArgb(160, 160, 160);
        public static readonly Color MZCLR_FONT_VERYLIGHT_GRAY = Color.FromArgb(180, 180, 180);
        public static readonly Color MZCLR_FONT_WHITE = Color.FromArgb(255, 255, 255);
        public static readonly Color MZCLR_LIST_GRIDLINE_COLOR_TOP2 = Color.FromArgb(0xfa, 0xfa, 0xfa);
        public static readonly Color MZCLR_LIST_GRIDLINE_COLOR_TOP = Color.FromArgb(0xf2, 0xf2, 0xf2);
        public static readonly Color MZCLR_LIST_GRIDLINE_COLOR_BOTTOM2 = Color.FromArgb(0xc8, 0xc8, 0xc8);
        public static readonly Color MZCLR_LIST_GRIDLINE_COLOR_BOTTOM = Color.FromArgb(0xe6, 0xe6, 0xe6);
        public static readonly Color MZCLR_CAPTION_GRADIENT_1 = Color.FromArgb(162, 168, 180);
        public static readonly Color MZCLR_CAPTION_GRADIENT_2 = Color.FromArgb(0xda, 0xe3, 0xec);
        public static readonly Color MZCLR_WINDOW_BG = Color.FromArgb(0xEC, 0xEC, 0xEC);
        /// <summary>
        /// From here aliases give base colours names by use. For example, MZCLR_EDIT_TEXT goes
        /// through MZCLR_CAPTION_TEXT to MZCLR_FONT_BLACK, a two-step chain that works because both
        /// of its sources are declared earlier.
        /// </summary>
        public static readonly Color MZCLR_LIST_NORMAL_BG_COLOR = MZCLR_WINDOW_BG;
        public static readonly Color MZCLR_WINDOW_TEXT = MZCLR_FONT_BLACK;
        public static readonly Color MZCLR_BUTTON_TEXT = MZCLR_FONT_WHITE;
        public static readonly Color MZCLR_BUTTONEX_TEXT = MZCLR_FONT_BLACK;
        public static readonly Color MZCLR_BUTTONEX_TEXT2 = MZCLR_FONT_GRAY;
        public static readonly Color MZCLR_CAPTION_TEXT = MZCLR_FONT_BLACK;
        public static readonly Color MZCLR_EDIT_TEXT = MZCLR_CAPTION_TEXT;
        public static readonly Color MZCLR_LIST_TEXT = MZCLR_FONT_BLACK;
        public static readonly Color MZCLR_LIST_TEXT2 = MZCLR_FONT_DARK_GRAY;
        public static readonly Color MZCLR_LIST_TEXT3 = MZCLR_FONT_GRAY;
        public static readonly Color MZCLR_STATIC_TEXT = MZCLR_FONT_BLACK;
        public static readonly Color MZCLR_TOOLBAR_TEXT_DISABLED = MZCLR_FONT_VERYLIGHT_GRAY;
        public static readonly Color MZCLR_CAPTION_BG1 = MZCLR_CAPTION_GRADIENT_1;
        public static readonly Color MZCLR_CAPTION_BG2 = MZCLR_CAPTION_GRADIENT_2;
        /// <summary>
        /// GRIDLINE1 takes the TOP pair and GRIDLINE2 the BOTTOM pair; in each, COLOR1 is the
        /// unsuffixed field and COLOR2 the one ending in 2, so GRIDLINE2_COLOR2 is BOTTOM2, (0xc8,
        /// 0xc8, 0xc8).
        /// </summary>
        public static readonly Color MZCLR_LIST_GRIDLINE1_COLOR1 = MZCLR_LIST_GRIDLINE_COLOR_TOP;
        public static readonly Color MZCLR_LIST_GRIDLINE1_COLOR2 = MZCLR_LIST_GRIDLINE_COLOR_TOP2;
        public static readonly Color MZCLR_LIST_GRIDLINE2_COLOR1 = MZCLR_LIST_GRIDLINE_COLOR_BOTTOM;
        public static readonly Color MZCLR_LIST_GRIDLINE2_COLOR2 = MZCLR_LIST_GRIDLINE_COLOR_BOTTOM2;
        public static readonly Color MZCLR_LIST_TEXT_HIGHLIGHT = Color.FromArgb(0x00, 0x73, 0xd7);
        /// <summary>
        /// BUTTON_TEXT_NEGATIVE aliases DARK_BLUE (0x46, 0x56, 0x6f), which differs from
        /// BUTTON_GRAY_TEXT (0x46, 0x50, 0x6f) only in green.
        /// </summary>
        public static readonly Color MZCLR_BUTTON_TEXT_NEGATIVE = MZCLR_DARK_BLUE;
        /// <summary>
        /// Three colours named as numbered stops, 1 to 3, for a selected list background gradient.
        /// </summary>
        public static readonly Color MZCLR_LIST_SELECTED_BG_GRADIENT1 = Color.FromArgb(0x06, 0x85, 0xcd);
        public static readonly Color MZCLR_LIST_SELECTED_BG_GRADIENT2 = Color.FromArgb(0x00, 0xcc, 0xff);
        public static readonly Color MZCLR_LIST_SELECTED_BG_GRADIENT3 = Color.FromArgb(0x6b, 0xff, 0xfd);
        public static readonly Color MZCLR_CAPTION_OUTER_LINE = Color.FromArgb(0x88, 0x92, 0x9e);
        public static readonly Color MZCLR_CAPTION_INNER_LINE = Color.FromArgb(0xe3, 0xec, 0xed);

        /// <summary>
        /// The light and dark yellow item backgrounds are written in decimal, like the font greys.
        /// </summary>
        public static readonly Color MZCLR_LIST_ITEMBG_YELLOW_LIGHT = Color.FromArgb(255, 250, 226);
        public static readonly Color MZCLR_LIST_ITEMBG_YELLOW_DARK = Color.FromArgb(246, 236, 189);

        //Margin
        public const int MZM_BLANK_BETWEEN_ICON_TEXT = 15;
        public const int MZM_MARGIN_SINGLELINEEDIT_TOP = 14;

        /// <summary>
        /// The list top margin comes in three sizes, 13, 11 and 9, with 7 named as the text space.
        /// </summary>
        public const int MZM_LIST_MARGIN_TOP = 13;
        public const int MZM_LIST_TEXT_SPACE = 7;
        public const int MZM_LIST_MARGIN_TOP_SMALL = 11;
        public const int MZM_LIST_MARGIN_TOP_DINKY = 9;

        /// <summary>
        /// List row heights fall from 98 to 82 to 74; MZM_WHEEL_ITEM_HEIGHT also holds 74 as a
        /// separate constant.
        /// </summary>
        public const int MZM_LIST_HEIGHT_LARGE = 98;
        public const int MZM_LIST_HEIGHT_MID = 82;
        public const int MZM_LIST_HEIGHT_SMALL = 74;
        public const int MZM_LIST_MARGIN_RIGHT_SMALL = 15;
        public const int MZM_WHEEL_ITEM_HEIGHT = 74;

        //Toolbar
        public const int MZM_HEIGHT_ICON_TOOLBAR = 75;
        /// <summary>
        /// Both w720 toolbar heights are 50, below the 75 icon and 65 text heights.
        /// </summary>
        public const int MZM_HEIGHT_ICON_TOOLBAR_w720 = 50;
        public const int MZM_HEIGHT_TEXT_TOOLBAR = 65;
        public const int MZM_HEIGHT_TEXT_TOOLBAR_w720 = 50;

        //Editbox
        public const int MZM_HEIGHT_EDIT_CONTACT = 96;
        /// <summary>
        /// The contact edit height, 96, is three times this 32 line height.
        /// </summary>
        public const int MZM_LINE_HEIGHT_EDIT_CONTACT = 32;

        public const int MZM_HEIGHT_BUTTONEX = 70;
        public const int MZM_HEIGHT_SINGLELINE_EDIT = 48;
        /// <summary>
        /// The single-line edit background height, 64, is 16 more than the 48 edit height and
        /// equals MZM_HEIGHT_SEARCHBOX.
        /// </summary>
        public const int MZM_HEIGHT_SINGLELINE_EDIT_BG = 64;
        public const int MZM_SPACE_SINGLELINE_EDIT = 15;
        public const int MZM_WIDTH_DELETE_BUTTON = 86;
        public const int MZM_WIDTH_SCROLLBAR = 9;
        public const int MZM_WIDTH_SWITCH_BUTTON = 114;
        public const int MZM_HEIGHT_SWITCH_BUTTON = 46;

        //Space
        public const int MZM_MARGIN_FRACTIONAL = 6;
        /// <summary>
        /// The margins rise in declaration order: 6, 8, 10, 15, 20, 25 and 40, from FRACTIONAL to
        /// MAX.
        /// </summary>
        public const int MZM_MARGIN_DINKY = 8;
        public const int MZM_MARGIN_MIN = 10;
        public const int MZM_MARGIN_SMALL = 15;
        public const int MZM_MARGIN_MID = 20;
        public const int MZM_MARGIN_BIG = 25;
        public const int MZM_MARGIN_MAX = 40;

        //Fonts
        public const int MZFS_MIN = 15;
        /// <summary>
        /// The font scale runs from MZFS_MIN at 15 to MZFS_MAX at 29 in steps of 2, eight sizes in
        /// all; several named sizes below, such as 24, 20 and 18, fall between its steps.
        /// </summary>
        public const int MZFS_TINY = 17;
        public const int MZFS_SMALL = 19;
        public const int MZFS_MID = 21;
        public const int MZFS_BIG = 23;
        public const int MZFS_LARGE = 25;
        public const int MZFS_NORMAL = 27;
        public const int MZFS_MAX = 29;

        public const int MZFS_DEFAULT = 24;
        public const int MZFS_POPUP_MENU = 24;
        public const int MZFS_TOOLBAR = 23;
        /// <summary>
        /// MZFC_SINGLELINE_EDIT at 25 and MZFS_SINGLELINE_EDIT at 24 are separate constants with
        /// different prefixes and values.
        /// </summary>
        public const int MZFC_SINGLELINE_EDIT = 25;

        public const int MZFS_LIST_TITLE = 27;
        public const int MZFS_LIST_DESCRIPTION = 20;
        public const int MZFS_LIST_POSTSCRIPT = 18;
        public const int MZFS_SINGLELINE_EDIT = 24;

        public const int MZFS_SINGLELINE_EDIT_TIPS = 24;
        public const int MZFS_SINGLELINE_EDIT_TIPS2 = 24;
        public const int MZFS_DELETE_ITEM_BUTTON = 22;
        public const int MZM_WIDTH_SMS_CONTENT = 400;
        public const int MZFS_SMS_CONTENT = 25;
    }
}
