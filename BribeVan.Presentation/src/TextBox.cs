/*
 * Wraps a native single-line edit box and adds a small row/column caret value type. The
 * constructor creates the native edit, sets its ID and default size, and turns tip auto-hide on.
 * Tip keeps the last text on the managed side and forwards only changes to the native object. The
 * two tip flags decide which native call Tip uses, so they must be set before Tip. EditStyle and
 * the SIP methods pass values straight through to the native object.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using BribeVan.Core;

namespace BribeVan.Presentation
{
    /// <summary>
    /// Holds a zero-based-looking row and column pair, and the parameterless constructor gives 0,
    /// 0.
    /// </summary>
    public class CaretPosition
    {
        public uint Row { get; set; }
        public uint Column { get; set; }

        public CaretPosition()
            : this(0, 0)
        {
        }
        public CaretPosition(uint nRow, uint nCol)
        {
            Row = nRow;
            Column = nCol;
        }
    }

    public class TextBox : Control
    {
        public const int WIDTH  = 464;
        public const int HEIGHT = 48;

        private string tipText;
        /// <summary>
        /// Setting this flag makes no native call. It only changes which native call the next Tip
        /// assignment uses.
        /// </summary>
        public bool IsTipAutoHide { get { return isTipAutoHide; } set
        {
            if (value != isTipAutoHide)
            {
                isTipAutoHide = value;
            }
        }}

        private bool isTipAutoHide = false;
        private bool isTipRightAlign = false;

        /// <summary>
        /// This flag is read only by Tip when auto-hide is off, and changing it does not re-send
        /// the current tip.
        /// </summary>
        public bool IsTipRightAlign
        {
            get { return isTipRightAlign; }
            set { if (isTipRightAlign != value)
                {
                    isTipRightAlign = value;
                }
            }
        }

        #region Ctor
        /// <summary>
        /// Assigning the same text again makes no native call. A new value goes to SetTip when
        /// auto-hide is on, or to SetTip2 with the current right-align flag when it is off.
        /// </summary>
        public string Tip
        {
            get { return tipText; }
            set
            {
                if (value != tipText)
                {
                    tipText = value;

                    if (IsTipAutoHide)
                    {
                        UiSingleLineEditSetTip(Handle, value);
                    }
                    else
                    {
                        UiSingleLineEditSetTip2(Handle, value, IsTipRightAlign);
                    }
                }
            }
        }

        /// <summary>
        /// Each access goes through the native object with a uint cast, so style bits are not kept
        /// on the managed side.
        /// </summary>
        public TextBoxEditStyle EditStyle
        {
            get { return (TextBoxEditStyle)UiSingleLineEditGetEditStyle(Handle); }
            set { UiSingleLineEditSetEditStyle(Handle, (uint)value); }
        }

        public TextBox()
        {
            Handle = UiSingleLineEditCtor();
            SetID();
            Size = new Size(WIDTH, HEIGHT);

            // This overrides the field initializer, so a new TextBox starts with auto-hide true
            // and right-align false.
            isTipAutoHide = true;
            isTipRightAlign = false;
        }
        #endregion

        #region Methods

        public void SetSipMode(SipMode sipMode)
        {
            // The default offset is passed when the caller gives none.
            SetSipMode(sipMode, SipHelper.DefaultSipOffset);
        }

        /// <summary>
        /// The mode enum is cast to uint and passed together with the offset unchanged.
        /// </summary>
        public void SetSipMode(SipMode sipMode, uint offset)
        {
            UiSingleLineEditSetSipMode(Handle, (uint)sipMode, offset);
        }

        #endregion

        #region Native
        [DllImport("MZFCWrapper.dll")]
        private static extern IntPtr UiSingleLineEditCtor();

        /// <summary>
        /// LPWStr marshals the string as a null-terminated UTF-16 pointer for the duration of the
        /// call.
        /// </summary>
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiSingleLineEditSetTip(IntPtr pObj, [MarshalAs(UnmanagedType.LPWStr)] string text);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiSingleLineEditAddString(IntPtr pObj,
            [MarshalAs(UnmanagedType.LPWStr)] string text, int pos);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiSingleLineEditEnablePassWord(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiSingleLineEditEnableZoomIn(IntPtr pObj,
            bool b);

        [DllImport("MZFCWrapper.dll")]
        private static extern string UiSingleLineEditGetPassWord(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern int UiSingleLineEditGetCursePos(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiSingleLineEditSetCursePos(IntPtr pObj, int pos);

        [DllImport("MZFCWrapper.dll")]
        private static extern int UiSingleLineEditGetRightInvalid(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiSingleLineEditSetRightInvalid(IntPtr pObj,
            int offset);

        [DllImport("MZFCWrapper.dll")]
        private static extern int UiSingleLineEditGetLeftInvalid(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiSingleLineEditSetLeftInvalid(IntPtr pObj, int pos);

        [DllImport("MZFCWrapper.dll")]
        private static extern uint UiSingleLineEditGetEditStyle(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiSingleLineEditSetEditStyle(IntPtr pObj, uint dwStyle);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiSingleLineEditSetTip2(IntPtr pObj,
            [MarshalAs(UnmanagedType.LPWStr)] string text, bool bRightAlign);
        
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiSingleLineEditSetSipMode(IntPtr pObj, uint dwMode, uint dwSipOffset);
        #endregion

    }

}
