/*
 * Native constants for positioning flags, scroll and drag modes, timer IDs, custom window message
 * numbers and their sub-codes. ScrollType and DragMode in MzUIEnum take their values from the
 * scroll and drag entries here. Several string constants hold C preprocessor macro text; C# never
 * evaluates them, so they only document bit layouts and compute nothing. Some message names share
 * a number, so a handler keyed on one of them also receives the other.
 */
using BribeVan;

namespace BribeVan.Presentation
{
    static class MzUser
    {
        /// <summary>
        /// Flag bits 0x1 and 0x2, which can be combined.
        /// </summary>
        public const uint SP_NOSIZE = 0x0001;	
        public const uint SP_NOMOVE = 0x0002;	

        /// <summary>
        /// Source values for the ScrollType members.
        /// </summary>
        public const uint UI_SCROLLTO_TOP = 0x0000;
        public const uint UI_SCROLLTO_BOTTOM = 0x0001;
        public const uint UI_SCROLLTO_POS = 0x0002;

        /// <summary>
        /// Source values for the DragMode members.
        /// </summary>
        public const uint UI_DRAGMODE_FREE = 0x0000;
        public const uint UI_DRAGMODE_AUTO = 0x0001;
        public const uint UI_DRAGMODE_FIXED = 0x0002;

        /// <summary>
        /// These strings hold C macro definitions and are never parsed or run, so any rectangle
        /// arithmetic must be written out in C#.
        /// </summary>
        public const string RECT_WIDTH = "(rc) ((rc).right-(rc).left)";
        public const string RECT_HEIGHT = "(rc) ((rc).bottom-(rc).top)";
        public const string RECT_CENTER_H = "(rc) (((rc).right+(rc).left)/2)";
        public const string RECT_CENTER_V = "(rc) (((rc).bottom+(rc).top)/2)";
        /// <summary>
        /// Timer IDs step by 0x10000 from the 0x10000000 base. MZ_TIMER_ID_USER, at 0x10FF0000,
        /// sits above all the others.
        /// </summary>
        public const uint MZ_TIMER_ID = 0x10000000;
        public const uint MZ_TIMER_ID_WIN_SCROLL = 0x10010000;
        public const uint MZ_TIMER_ID_WIN_HOLD = 0x10020000;
        public const uint MZ_TIMER_ID_SINGLELINEEDIT = 0x10030000;
        public const uint MZ_TIMER_ID_MUTILINEEDIT_UP = 0x10040000;
        public const uint MZ_TIMER_ID_MUTILINEEDIT_DOWN = 0x10050000;
        public const uint MZ_TIMER_ID_UIGIF = 0x10060000;
        public const uint MZ_TIMER_ID_DELETE_ANIMATION = 0x10070000;
        public const uint MZ_TIMER_ID_ITEM_AUTO_MOVE = 0x10080000;
        public const uint MZ_TIMER_ID_AUTO_MOVING = 0x10090000;
        public const uint MZ_TIMER_ID_PAGE_MOVING = 0x100A0000;
        public const uint MZ_TIMER_ID_MOUSE_MUTI = 0x100B0000;
        public const uint MZ_TIMER_ID_PASSWORD_EDIT = 0x100C0000;
        public const uint MZ_TIMER_ID_USER = 0x10FF0000;
        public const uint MZ_MESSAGE_TIME_OUT = 0xc8;
        /// <summary>
        /// Custom message numbers start at 0xFE010000. The MZ_MN_* values below are small
        /// sub-codes, not message numbers.
        /// </summary>
        public const uint MZFC_WM_MESSAGE = 0xFE010000;
        public const uint MZ_WM_COMMAND = 0xFE010001;
        public const uint MZ_WM_MOUSE_NOTIFY = 0xFE010002;
        /// <summary>
        /// Mouse notification sub-codes 1 to 6.
        /// </summary>
        public const uint MZ_MN_LBUTTONDOWN = 0x0001;
        public const uint MZ_MN_LBUTTONUP = 0x0002;
        public const uint MZ_MN_LBUTTONDBLCLK = 0x0003;
        public const uint MZ_MN_MOUSEMOVE = 0x0004;
        public const uint MZ_MN_PRESSEDHOLD_START = 0x0005;
        public const uint MZ_MN_PRESSEDHOLD_TIMEUP = 0x0006;
        public const uint MZ_WM_WND_ACTIVATE = 0xFE010003;
        /// <summary>
        /// Macro text for packing two fields of 12 and 20 bits into one value, in either order. As
        /// strings they only document the layout.
        /// </summary>
        public const string MZ_LO12 = "(l) ((WORD)((DWORD_PTR)(l) & 0xfff))";
        public const string MZ_HI20 = "(l) ((DWORD)((DWORD_PTR)(l) >> 12))";
        public const string MZ_MAKELPARAM_12_20 = "(a,b) ((LONG)(((WORD)((DWORD_PTR)(a) & 0xfff)) | ((DWORD)((DWORD)((DWORD_PTR)(b) & 0xfffff))) << 12))";
        public const string MZ_LO20 = "(l) ((DWORD)((DWORD_PTR)(l) & 0xfffff))";
        public const string MZ_HI12 = "(l) ((WORD)((DWORD_PTR)(l) >> 20))";
        public const string MZ_MAKELPARAM_20_12 = "(a,b) ((LONG)(((DWORD)((DWORD_PTR)(a) & 0xfffff)) | ((DWORD)((WORD)((DWORD_PTR)(b) & 0xfff))) << 20))";
        public const uint MZ_WM_MOUSE_NOTIFY_Y = 0xFE010004;
        public const uint MZ_WM_MOUSE_NOTIFY_X = 0xFE010005;
        /// <summary>
        /// MZ_WM_APP_SNAPSHOT and MZ_WM_WINDOW_SNAPSHOT are both 0xFE010006, so one message number
        /// carries both names.
        /// </summary>
        public const uint MZ_WM_APP_SNAPSHOT = 0xFE010006;
        public const uint MZ_WM_WINDOW_SNAPSHOT = 0xFE010006;
        public const uint MZ_WM_APP_NCSWITCH = 0xFE010007;
        public const uint MZ_WM_MOUSE_NOTIFY_SHELL_TASKBAR = 0xFE010010;
        public const uint MZ_WM_UI_FOCUS = 0xFE010020;
        public const uint MZ_WM_UI_POSTMESSAGE = 0xFE010021;
        public const uint MZ_WM_LIST_ITEM_DRAG_H = 0xFE010030;
        public const uint MZ_WM_LIST_ITEM_DRAG_H_Y = 0xFE010031;
        public const uint MZ_WM_UI_SCROLL_START = 0xFE010042;
        public const uint MZ_WM_UI_SCROLL_STOP = 0xFE010043;
        public const uint MZ_WM_SCROLL_PASSBY_ITEM = 0xFE010044;
        public const uint MZ_WM_UISINGLELINEEDIT = 0xFE010045;
        public const uint MZ_WM_ITEM_ONREMOVE = 0xFE010046;
        public const uint MZ_WM_ITEM_ONSELECTED = 0xFE010047;
        public const uint MZ_MOUSE_DOWN_MOVE = 0xFE010048;
        public const uint MZ_MOUSE_RELEASED = 0xFE010049;
        /// <summary>
        /// Both names equal 0xFE010050, so a handler cannot tell a flyout drag from a button state
        /// change by message number alone.
        /// </summary>
        public const uint MZ_WM_BOTTOM_TOOLBAR_DRAG_FLYOUT = 0xFE010050;
        public const uint MZ_WM_BUTTON_STATE_CHANGED = 0xFE010050;
        public const uint MZ_WM_UIMUTILINEEDIT_PICCLICK = 0xFE010060;
        /// <summary>
        /// 0xFE010061 and 0xFE010062 reappear below as MZ_WM_UIMUTILINEEDIT_ADDLINE and
        /// MZ_WM_UIMUTILINEEDIT_BUTTONUP. The single-line and multiline names therefore resolve to
        /// the same messages.
        /// </summary>
        public const uint MZ_WM_UIEDIT_ADDLINE = 0xFE010061;
        public const uint MZ_WM_UIEDIT_BUTTONUP = 0xFE010062;
        public const uint MZ_WM_UIEDIT_TEXT_CHANGE = 0xFE010063;
        public const uint MZ_WM_UIEDIT_SCROLL_UP = 0xFE010064;
        public const uint MZ_WM_UIEDIT_SCROLL_DOWN = 0xFE010065;
        public const uint MZ_WM_UIMUTILINEEDIT_ADDLINE = 0xFE010061;
        public const uint MZ_WM_UIMUTILINEEDIT_NEEDLINE = 0xFE010070;
        public const uint MZ_WM_UIMUTILINEEDIT_BUTTONUP = 0xFE010062;
        public const uint MZ_WM_UIMUTILINEEDIT_PASTE = 0xFE010071;
        public const uint MZ_WM_UIMUTILINEEDIT_ADDIMAGE = 0xFE010072;
        public const uint MZ_WM_UIMUTILINEEDIT_CHANGESCROLL = 0xFE010073;
        public const uint MZ_WM_UIMULTILINEEDIT_TEXT_CHANGE = 0xFE010074;
        public const uint MZ_WM_UILIST_LBUTTONDOWN_FIRSTIMAGE = 0xFE010075;
        public const uint MZ_WM_UILIST_LBUTTONDOWN_SECONDIMAGE = 0xFE010076;
        public const uint MZ_WM_UILIST_LBUTTONDOWN_DELETECONTROL = 0xFE010077;
        public const uint MZ_WM_UILIST_LBUTTONUP_SELECT = 0xFE010078;
        public const uint MZ_WM_UIEDIT_LBUTTONUP_LINK = 0xFE010079;
        public const uint MZ_WM_UILIST_HOLDPRESSED_SELECT = 0xFE010080;
        public const uint MZ_WM_UILIST_LBUTTONUP_MULTILSELECT = 0xFE010081;
        public const uint MZ_WM_UILIST_LBUTTONUP_SELECT_POS = 0xFE010082;
        public const uint MZ_WM_EMAIL_COM_SENDEND = 0xFE010083;
        /// <summary>
        /// This group uses small numbers outside the 0xFE01 range.
        /// </summary>
        public const uint MZ_WM_LIST_UPDATE_MMS_HEIGHT = 0x810;
        public const uint MZ_WM_LIST_PICCLICK = 0x807;
        public const uint MZ_WM_LIST_MUSICCLICK = 0x808;
        public const uint MZ_WM_LIST_VIDEOCLICK = 0x809;
        public const uint MZ_WM_LIST_VCFCLICK = 0x812;
        public const uint MZ_WM_MMS_PROGRESS = 0x852;
        public const uint MZ_WM_MMS_CANCEL = 0x853;
        public const uint MZ_WM_MMS_LINKCLICK = 0x854;
        public const uint MZ_WM_MMS_DOWNLOAD = 0x855;
        public const uint MZ_SMS_NEW_REQUEST = 0x870;
        /// <summary>
        /// The TASKMAN_* values that follow are action codes 1 to 3, separate from the message
        /// numbers around them.
        /// </summary>
        public const uint MZ_WM_NOTIFY_MSG_ONOFF = 0x1000;
        public const uint MZ_WM_TASKMAN_ONOFF = 0x1001;

        public const uint TASKMAN_SHOW_WND = 1;
        public const uint TASKMAN_QUIT_WND = 2;
        public const uint TASKMAN_EXEC_PROG = 3;
        public const uint MZ_WM_DB_CHANGE_MSG = 0x1002;

         public const uint MZ_PHONE_TOPBAR_HEIGHT = 32;
    }
}
