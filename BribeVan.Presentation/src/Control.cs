/*
 * Wraps a native window object behind a managed control API with properties, child management,
 * scrolling, painting and mouse events. Each property keeps a cached field; while no handle
 * exists, reads and writes touch only that field, and once IsHandleCreated is true the same
 * property reads from and writes to the native window through the DLL imports, passing Handle.
 * Native callbacks enter through the lazily cached delegates and the Internal* methods, which
 * build event arguments and hand them to the On* methods that raise the public events.
 * MzDefWndProc decodes packed mouse messages, raises the same events, forwards the message to a
 * child chosen by id, and then calls WndProc.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using BribeVan.Drawing;

using MzControl = BribeVan.Presentation.Control;

namespace BribeVan.Presentation
{
    /// <summary>
    /// Define  the base class for all common controls.
    /// 
    /// It provides all the general behaviors that accross the platform.
    /// </summary>
    public abstract class Control : UIElement
    {
        /// <summary>
        /// The default size and style are used both by the constructor's font and by the Font
        /// getter when it has to rebuild a font.
        /// </summary>
        private const float DefaultFontSize = 20f;
        private const FontStyle DefaultFontStyle = FontStyle.Regular;

        /// <summary>
        /// Occurs when a control's parent has changed.
        /// </summary>
        public event ParentChangedEventHandler ParentChanged;

        /// <summary>
        /// Occurs when the control is sized.
        /// </summary>
        public event EventHandler SizeChanged;

        /// <summary>
        /// Occurs when the loaction of the control is changed.
        /// </summary>
        public event EventHandler LocationChanged;

        /// <summary>
        /// Occurs when the control needs be painted.
        /// </summary>
        public event PaintEventHandler Paint;

        /// <summary>
        /// Occurs when the left button is pressed down and released twice.
        /// </summary>
        public event MouseEventHandler LButtonDoubleClick;

        /// <summary>
        /// Occurs when the left button is pressed down.
        /// </summary>
        public event MouseEventHandler LButtonDown;

        /// <summary>
        /// Occurs when the left button is released.
        /// </summary>
        public event MouseEventHandler LButtonUp;

        /// <summary>
        /// Occurs when the mouse is moved.
        /// </summary>
        public event MouseEventHandler MouseMove;

        /// <summary>
        /// Every native entry point below takes the native window pointer, the control's Handle, as
        /// its first argument, and the managed members call them only through that handle.
        /// </summary>
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinDispose(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinEnableNotifyMessage(IntPtr pObj, bool bEnable);

        [DllImport("MZFCWrapper.dll")]
        private static extern int UiWinGetPosX(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern int UiWinGetPosY(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern int UiWinGetWidth(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern int UiWinGetHeight(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinSetPos(IntPtr pObj, int x, int y, int w, int h, uint flag);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinSetID(IntPtr pObj, int nID);

        [DllImport("MZFCWrapper.dll")]
        private static extern IntPtr UiWinGetText(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinSetText(IntPtr pObj, [MarshalAs(UnmanagedType.LPWStr)] string text);

        [DllImport("MZFCWrapper.dll")]
        private static extern long UiWinGetTextSize(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern long UiWinGetTextWeight(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinSetTextSize(IntPtr pObj, long nSize);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinSetTextWeight(IntPtr pObj, long nWeight);

        [DllImport("MZFCWrapper.dll")]
        private static extern int UiWinCalcContentWidth(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern int UiWinCalcContentHeight(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinEnableScrollBarH(IntPtr pObj, bool bEnable);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinEnableScrollBarV(IntPtr pObj, bool bEnable);

        [DllImport("MZFCWrapper.dll")]
        private static extern bool UiWinIsEnableScrollBarH(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern bool UiWinIsEnableScrollBarV(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinEnableScrollBarOptimize(IntPtr pObj, bool bEnable);

        [DllImport("MZFCWrapper.dll")]
        private static extern bool UiWinIsEnableScrollOptimize(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinSetVisible(IntPtr pObj, bool bVisible);

        [DllImport("MZFCWrapper.dll")]
        private static extern bool UiWinIsVisible(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinUpdate(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinInvalidate(IntPtr pObj, ref RECT rectUpdate);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinInvalidate2(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinSetTextColor(IntPtr pObj, uint color);

        [DllImport("MZFCWrapper.dll")]
        private static extern uint UiWinGetTextColor(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinAddChild(IntPtr pObj, IntPtr pChild);

        [DllImport("MZFCWrapper.dll")]
        private static extern int UiWinFindChild(IntPtr pObj, IntPtr pChild);

        [DllImport("MZFCWrapper.dll")]
        private static extern IntPtr UiWinGetCapture(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern IntPtr UiWinGetChild(IntPtr pObj, int nIndex);

        [DllImport("MZFCWrapper.dll")]
        private static extern IntPtr UiWinGetChildByID(IntPtr pObj, int nID);

        [DllImport("MZFCWrapper.dll")]
        private static extern int UiWinGetChildrenCount(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern RECT UiWinGetClientRect(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern int UiWinGetDragMode(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinSetDragMode(IntPtr pObj, int nDragMode);

        [DllImport("MZFCWrapper.dll")]
        private static extern IntPtr UiWinGetParent(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinSetParent(IntPtr pObj, IntPtr pChild);

        [DllImport("MZFCWrapper.dll")]
        private static extern IntPtr UiWinGetParentWnd(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern IntPtr UiWinGetScrollableParent(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern bool UiWinHasChild(IntPtr pObj, IntPtr pWin);

        [DllImport("MZFCWrapper.dll")]
        private static extern bool UiWinHasChildNode(IntPtr pObj, IntPtr pWin);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinInsertChild(IntPtr pObj, IntPtr pWin, int nZOrder);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinReleaseCapture(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinSetCapture(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinRemoveAllChildren(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinRemoveChild(IntPtr pObj, IntPtr pChild);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinSetZOrderOfChild(IntPtr pObj, IntPtr pChild, int nZOrder);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinScrollTo(IntPtr pObj, int nScrollToType, int nDstTopPos, bool bAnimate);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinScrollStart(IntPtr pObj, double fScrollSpeed);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinScrollStop(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern bool UiWinIsFocused(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiWinSetFocus(IntPtr pObj, bool bFocus);

        [DllImport("MZFCWrapper.dll")]
        private static extern bool UiWinIsScrolling(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern bool UiWinIsScrollable(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern bool UiWinIsMouseDownAtScrolling(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern bool UiWinIsMouseMoved(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern bool UiWinIsLButtonDown(IntPtr pObj);

        /// <summary>
        /// The fields below hold the state a caller sets before the native window exists; once a
        /// handle exists, most getters read the native side instead of these fields.
        /// </summary>
        private int nID;
        private object parent;
        private bool scrollOptimized;

        private int x;
        private int y;
        private int width;
        private int height;
        private int contentWidth;
        private int contentHeight;

        private bool hScroll;
        private bool vScroll;
        private string text;
        private Font font;
        private Font defaultFont;
        private bool ownerDraw;
        private bool notifyMsgEnabled;

        /// <summary>
        /// Each delegate is created on first request and then stored here, so every later request
        /// returns the same instance and it stays reachable for as long as the control does.
        /// </summary>
        private PaintWinFunc onPaintWin;
        private MouseEventFunc onLButtonDbClk;
        private MouseEventFunc onLButtonDown;
        private MouseEventFunc onLButtonUp;
        private MouseEventFunc onMouseMove;

        /// <summary>
        /// LastX and LastY are written by MzDefWndProc only on a left-button-down message, so they
        /// hold the position of the most recent press rather than the latest move.
        /// </summary>
        private int lastX;
        private int lastY;
        private bool mouseDown;
        private bool visible = true;

        /// <summary>
        /// Initialize a new instance of <see cref="Control"/>.
        /// </summary>
        public Control() : base()
        {
            // The assignment runs through the Font setter. Because font is still null at that
            // point, nothing is disposed, and the new font becomes both the current and the
            // default font.
            Font = defaultFont = new Font(FontFamily.GenericSansSerif, DefaultFontSize, DefaultFontStyle);
        }

        /// <summary>
        /// The first read binds InternalPaintWin and stores it in onPaintWin, and each later read
        /// returns that stored instance instead of a new delegate.
        /// </summary>
        protected PaintWinFunc PaintWinDelegate
        {
            get
            {
                if (onPaintWin == null)
                {
                    onPaintWin = InternalPaintWin;
                }

                return onPaintWin;
            }
        }

        /// <summary>
        /// This follows the same pattern as PaintWinDelegate: one cached instance, bound to
        /// InternalLButtonDbClk.
        /// </summary>
        protected MouseEventFunc LButtonDbClkDelegate
        {
            get
            {
                if (onLButtonDbClk == null)
                {
                    onLButtonDbClk = InternalLButtonDbClk;
                }

                return onLButtonDbClk;
            }
        }

        /// <summary>
        /// This is one cached delegate bound to InternalLButtonDown.
        /// </summary>
        protected MouseEventFunc LButtonDownDelegate
        {
            get
            {
                if (onLButtonDown == null)
                {
                    onLButtonDown = InternalLButtonDown;
                }

                return onLButtonDown;
            }
        }

        /// <summary>
        /// This is one cached delegate bound to InternalLButtonUp.
        /// </summary>
        protected MouseEventFunc LButtonUpDelegate
        {
            get
            {
                if (onLButtonUp == null)
                {
                    onLButtonUp = InternalLButtonUp;
                }

                return onLButtonUp;
            }
        }

        /// <summary>
        /// This is one cached delegate bound to InternalMouseMove.
        /// </summary>
        protected MouseEventFunc MouseMoveDelegate
        {
            get
            {
                if (onMouseMove == null)
                {
                    onMouseMove = InternalMouseMove;
                }

                return onMouseMove;
            }
        }

        protected bool MouseDown
        {
            get { return mouseDown; }
            set { mouseDown = value; }
        }

        protected int LastX
        {
            get { return lastX; }
            set { lastX = value; }
        }

        protected int LastY
        {
            get { return lastY; }
            set { lastY = value; }
        }

        /// <summary>
        /// Built from LastX and LastY, so it shows the point of the last left-button press that
        /// MzDefWndProc recorded.
        /// </summary>
        protected Point LastMousePosition
        {
            get { return new Point(LastX, LastY); }
        }

        /// <summary>
        /// Gets or sets the ID of the control.
        /// </summary>
        /// 
        public int Id
        {
            get { return nID; }
            set
            {
                // The change is checked against the cached nID. A value set before the handle
                // exists is only stored here and is not sent to the native window.
                if (value != nID)
                {
                    nID = value;
                    if (IsHandleCreated)
                    {
                        UiWinSetID(Handle, value);
                    }
                }
            }
        }

        /// <summary> 
        /// Gets or sets the parent of the control.
        /// </summary>
        public object Parent
        {
            get { return parent; }
            set
            {
                // The comparison is by reference, because both sides are typed as object.
                // ParentChanged is raised with the previous parent, and the native parent is not
                // touched here.
                if (value != parent)
                {
                    object oldParent = parent;
                    parent = value;

                    OnParentChanged(new ParentChangedEventArgs(oldParent));
                }
            }
        }

        /// <summary>
        /// Gets the form that the control is on.
        /// </summary>
        public Form OwnerForm
        {
            get
            {
                // The getter walks up the Parent chain recursively. A parent that is neither a
                // Form nor a Control makes the cast below throw InvalidCastException.
                if (Parent == null)
                {
                    return null;
                }
                else if (Parent is Form)
                {
                    return (Form)Parent;
                }
                else
                {
                    return ((Control)Parent).OwnerForm;
                }
            }
        }

        /// <summary>
        /// The getter reports the native state once a handle exists. The setter compares against
        /// the cached flag, so assigning the cached value makes no native call even if the native
        /// state differs.
        /// </summary>
        public bool ScrollOptimize
        {
            get
            {
                if (IsHandleCreated)
                {
                    return UiWinIsEnableScrollOptimize(Handle);
                }
                return scrollOptimized;
            }
            set
            {
                if (value != scrollOptimized)
                {
                    scrollOptimized = value;
                    if (IsHandleCreated)
                    {
                        UiWinEnableScrollBarOptimize(Handle, value);
                    }
                }
            }
        }


        /// <summary>
        /// Unlike the other flags, the getter always returns the cached value, even after the
        /// handle exists.
        /// </summary>
        public bool NotifyMessage
        {
            get { return notifyMsgEnabled; }
            set
            {
                if (value != notifyMsgEnabled)
                {
                    notifyMsgEnabled = value;

                    if (IsHandleCreated)
                    {
                        UiWinEnableNotifyMessage(Handle, value);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether control&apos;s visible state.
        /// </summary>
        public bool Visible
        {
            get
            {
                if (IsHandleCreated)
                {
                    return UiWinIsVisible(Handle);
                }
                return visible;
            }
            set
            {
                if (value != visible)
                {
                    visible = value;

                    if (IsHandleCreated)
                    {
                        UiWinSetVisible(Handle, value);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the location of the control.
        /// </summary>
        public virtual Point Location
        {
            get
            {
                // X and Y are read through their own getters, so with a handle this makes two
                // native calls.
                return new Point(X, Y);
            }
            set
            {
                // The cached x and y are kept as well, for a control whose window is not made
                // yet, and the location reaches the native window once it exists.
                x = value.X;
                y = value.Y;
                if (IsHandleCreated)
                {
                    UiWinSetPos(Handle, value.X, value.Y, 0, 0, MzUser.SP_NOSIZE);
                }

                OnLocationChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the X coordinate of the control.
        /// </summary>
        public virtual int X
        {
            // Before a handle exists, the getter returns the value cached by this setter or by
            // Location. After that it asks the native window.
            get
            {
                if (IsHandleCreated)
                {
                    return UiWinGetPosX(Handle);
                }
                return x;
            }
            set
            {
                if (value != x)
                {
                    x = value;

                    if (IsHandleCreated)
                    {
                        // SP_NOSIZE is passed for moves and SP_NOMOVE for resizes; the size or
                        // position that is not changing is read back from the window and passed
                        // along unchanged.
                        UiWinSetPos(Handle, value, Y, Width, Height, MzUser.SP_NOSIZE);
                    }

                    OnLocationChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Y coordinate of the control.
        /// </summary>
        public virtual int Y
        {
            get
            {
                if (IsHandleCreated)
                {
                    return UiWinGetPosY(Handle);
                }
                return y;
            }
            set
            {
                // This mirrors X. The new value is compared against the cached field rather than
                // the native position.
                if (value != y)
                {
                    y = value;

                    if (IsHandleCreated)
                    {
                        UiWinSetPos(Handle, X, value, Width, Height, MzUser.SP_NOSIZE);
                    }

                    OnLocationChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the dimensions of the control.
        /// </summary>
        public override Size Size
        {
            get
            {
                return new Size(Width, Height);
            }
            set
            {
                // Width and Height are read through their getters here, so with a handle the
                // comparison is against the native size. Assigning them goes through their
                // setters, each of which pushes to the native window and raises SizeChanged when
                // its own cached field differs.
                if (value.Width != Width || value.Height != Height)
                {
                    Width = value.Width;
                    Height = value.Height;

                    if (IsHandleCreated)
                    {
                        UiWinSetPos(Handle, X, Y, value.Width, value.Height, MzUser.SP_NOMOVE);
                    }

                    OnSizeChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of the control.
        /// </summary>
        public override int Width
        {
            get
            {
                if (IsHandleCreated)
                {
                    return UiWinGetWidth(Handle);
                }
                return width;
            }
            set
            {
                // The cached width is the value compared against. The native call passes the
                // current X, Y and Height so that only the width changes.
                if (value != width)
                {
                    width = value;

                    if (IsHandleCreated)
                    {
                        UiWinSetPos(Handle, X, Y, value, Height, MzUser.SP_NOMOVE);
                    }

                    OnSizeChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the height of the control.
        /// </summary>
        public override int Height
        {
            get
            {
                if (IsHandleCreated)
                {
                    return UiWinGetHeight(Handle);
                }
                return height;
            }
            set
            {
                // This mirrors Width, passing the current X, Y and Width along with the new
                // height.
                if (value != height)
                {
                    height = value;

                    if (IsHandleCreated)
                    {
                        UiWinSetPos(Handle, X, Y, Width, value, MzUser.SP_NOMOVE);
                    }

                    OnSizeChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The rectangle is built from the control's position and size, so its origin is the
        /// control's X and Y, not 0,0.
        /// </summary>
        public override Rectangle ClientRectangle
        {
            get
            {
                return new Rectangle(X, Y, Width, Height);
            }
        }

        /// <summary>
        /// Both scroll-bar flags follow the same pattern: native state when a handle exists, the
        /// cached flag otherwise, and a native call only when the cached flag changes.
        /// </summary>
        public bool HScroll
        {
            get
            {
                if (IsHandleCreated)
                {
                    return UiWinIsEnableScrollBarH(Handle);
                }
                return hScroll;
            }
            set
            {
                if (value != hScroll)
                {
                    hScroll = value;
                    if (IsHandleCreated)
                    {
                        UiWinEnableScrollBarH(Handle, value);
                    }
                }
            }
        }

        public bool VScroll
        {
            get
            {
                if (IsHandleCreated)
                {
                    return UiWinIsEnableScrollBarV(Handle);
                }
                return vScroll;
            }
            set
            {
                if (value != vScroll)
                {
                    vScroll = value;
                    if (IsHandleCreated)
                    {
                        UiWinEnableScrollBarV(Handle, value);
                    }
                }
            }
        }

        public override string Text
        {
            get
            {
                // The native call returns a pointer to a UTF-16 string. PtrToStringUni copies it
                // into a managed string and returns null for a zero pointer.
                if (IsHandleCreated)
                {
                    return Marshal.PtrToStringUni(UiWinGetText(Handle));
                }
                else
                {
                    return text;
                }
            }
            set
            {
                // String != compares by value, so assigning equal text, or null when text is still
                // null, makes no native call.
                if (value != text)
                {
                    text = value;

                    if (IsHandleCreated)
                    {
                        UiWinSetText(Handle, value);
                    }
                }
            }
        }

        /// <summary>
        /// The content size is reported, which is the size the native side calculates for the
        /// content rather than the control's outer Width and Height.
        /// </summary>
        public override Size ClientSize
        {
            get
            {
                return new Size(ContentWidth, ContentHeight);
            }
        }

        protected virtual int ContentWidth
        {
            get
            {
                if (IsHandleCreated)
                {
                    return UiWinCalcContentWidth(Handle);
                }
                return contentWidth;
            }
        }

        protected virtual int ContentHeight
        {
            get
            {
                if (IsHandleCreated)
                {
                    return UiWinCalcContentHeight(Handle);
                }
                return contentHeight;
            }
        }

        public override System.Drawing.Color ForeColor
        {
            // The text color goes through MzDrawHelper in both directions, as an RGB integer
            // carried in a uint for the native call.
            get
            {
                uint crText = UiWinGetTextColor(Handle);
                return MzDrawHelper.ConvertRgbToColor((int)crText);
            }
            set
            {
                int rgb = MzDrawHelper.GetRGB(value);
                UiWinSetTextColor(Handle, (uint)rgb);
            }
        }

        /// <summary>
        /// Gets or sets the seleceted font of the control.
        /// </summary>
        public Font Font
        {
            get
            {
                // A font is rebuilt only when none is held, which happens after Dispose sets it to
                // null. When a handle exists and OwnerDraw is off, it takes its size from the
                // native text size and is otherwise 20.
                if (font == null)
                {
                    var size = DefaultFontSize;

                    if (IsHandleCreated && !OwnerDraw)
                    {
                        size = UiWinGetTextSize(Handle);
                    }

                    font = new Font(FontFamily.GenericSansSerif, size, DefaultFontStyle);
                }

                return font;
            }
            set
            {
                if (value != font)
                {
                    // The default font that the constructor made is the control's own, and is
                    // released when another takes its place.
                    if (font != null && font == defaultFont)
                    {
                        font.Dispose();
                    }
                    font = value;

                    // Figure out the weight, mzfc do not read style directly
                    //
                    var weight = FontWeight.FW_NORMAL;
                    var style = font.Style;

                    // Any style that holds Bold maps to bold weight, a mix such as Bold with
                    // Italic too, because the native side keeps only a weight.
                    if ((style & FontStyle.Bold) != 0)
                    {
                        weight = FontWeight.FW_BOLD;
                    }
                    else
                    {
                        weight = FontWeight.FW_NORMAL;
                    }

                    if (IsHandleCreated && !OwnerDraw)
                    {
                        // The float size is truncated to a whole number: a 20.5 point font is sent
                        // as 20. The native side is skipped when OwnerDraw is set, because the
                        // control then paints its own text.
                        UiWinSetTextSize(Handle, (long)font.Size);
                        UiWinSetTextWeight(Handle, (long)weight);
                    }

                    // Since the size of text are changed, we need to update the window.
                    //
                    Invalidate();
                    Update();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this control has input focus.
        /// </summary>
        public bool Focused
        {
            // The result is false while no handle exists, so the native call is made only for a
            // live window. IsScrollable, IsLButtonDown, IsMouseDownAtScrolling and IsMouseMoved
            // follow the same rule.
            get { return IsHandleCreated && UiWinIsFocused(Handle); }
        }

        /// <summary>
        /// Gets a value indicating whether this control has a scroll barsA.
        /// </summary>
        public bool IsScrollable
        {
            get { return IsHandleCreated && UiWinIsScrollable(Handle); }
        }

        /// <summary>
        /// Gets a value indicating whether the left button is pressed down or not.
        /// </summary>
        public virtual bool IsLButtonDown
        {
            get
            {
                return IsHandleCreated && UiWinIsLButtonDown(Handle);
            }
        }

        /// <summary>
        /// Gets a value indicating wether the mouse is down on the scrolling.
        /// </summary>
        public bool IsMouseDownAtScrolling
        {
            get { return IsHandleCreated && UiWinIsMouseDownAtScrolling(Handle); }
        }

        /// <summary>
        /// Gets a value indicating the mouse has been moved.
        /// </summary>
        public bool IsMouseMoved
        {
            get { return IsHandleCreated && UiWinIsMouseMoved(Handle); }
        }

        public virtual bool OwnerDraw
        {
            get { return ownerDraw; }
            set
            {
                // Invalidate then Update forces a repaint, so the next paint goes through the
                // branch in InternalPaintWin that matches the new value.
                if (value != ownerDraw)
                {
                    ownerDraw = value;

                    // Since the painting is changed, we need to update the window.
                    //
                    Invalidate();
                    Update();
                }
            }
        }

        /// <summary>
        /// Set the focus of the current control.
        /// </summary>
        /// <param name="bFocus">the focus state value.</param>
        public void SetFocus(bool bFocus)
        {
            if (IsHandleCreated)
            {
                UiWinSetFocus(Handle, bFocus);
            }
        }

        /// <summary>
        /// Added a child to the current control.
        /// </summary>
        /// <param name="control">the control to be added at current control.</param>
        internal override void AddChild(MzControl control)
        {
            // Only the native windows are linked. Without a handle on this control the call has no
            // effect, and the child's handle is passed as it stands.
            if (IsHandleCreated)
            {
                UiWinAddChild(Handle, control.Handle);
            }
        }

        /// <summary>
        /// Removed a child from the current control.
        /// </summary>
        /// <param name="control">the control to be removed from current control.</param>
        internal override void RemoveChild(MzControl control)
        {
            if (IsHandleCreated)
            {
                UiWinRemoveChild(Handle, control.Handle);
            }
        }

        /// <summary>
        /// Remove all children from the current control.
        /// </summary>
        internal override void RemoveAllChildren()
        {
            if (IsHandleCreated)
            {
                UiWinRemoveAllChildren(Handle);
            }
        }

        /// <summary>
        /// Update and both Invalidate overloads do nothing until a handle exists.
        /// </summary>
        public override void Update()
        {
            if (IsHandleCreated)
            {
                UiWinUpdate(Handle);
            }
        }

        public override void Invalidate()
        {
            if (IsHandleCreated)
            {
                UiWinInvalidate2(Handle);
            }
        }

        public override void Invalidate(Rectangle rectUpdate)
        {
            if (IsHandleCreated)
            {
                // The managed rectangle is converted to the native RECT layout and passed by
                // reference, as the native signature expects.
                var rcWin = RECT.FromRectangle(rectUpdate);
                UiWinInvalidate(Handle, ref rcWin);
            }
        }

        /// <summary>
        /// The control gets a fresh id from IDGenerator, overwriting any id assigned earlier, and
        /// sends it straight to the native window. It uses Handle without checking IsHandleCreated,
        /// so it belongs after the handle exists.
        /// </summary>
        protected void SetID()
        {
            nID = IDGenerator.NewID();

            UiWinSetID(Handle, nID);
        }

        /// <summary>
        /// The scroll methods call the native side without checking IsHandleCreated, unlike most
        /// members here.
        /// </summary>
        public virtual void ScrollStart(double scrollSpeed)
        {
            UiWinScrollStart(Handle, scrollSpeed);
        }

        public virtual void ScrollStop()
        {
            UiWinScrollStop(Handle);
        }

        public virtual void ScrollTo(ScrollType scrollType, int dstTopPos, bool animate)
        {
            UiWinScrollTo(Handle, (int)scrollType, dstTopPos, animate);
        }

        /// <summary>
        /// ScrollToTop and ScrollToBottom both pass 0 as the target position and always animate;
        /// the scroll type alone picks the end.
        /// </summary>
        public void ScrollToTop()
        {
            ScrollTo(ScrollType.ScrollToTop, 0, true);
        }

        /// <summary>
        /// Scroll down to the bottom of the current control.
        /// </summary>
        public void ScrollToBottom()
        {
            ScrollTo(ScrollType.ScrollToBottom, 0, true);
        }

        internal void InternalPaintWin(IntPtr hdcDst, ref RECT prcWin, ref RECT prcUpdate)
        {
            // A zero device context means there is nothing to draw on, so neither the Paint event
            // nor the default painting runs.
            if (hdcDst == IntPtr.Zero)
            {
                return;
            }

            if (OwnerDraw)
            {
                // The Graphics wraps the native device context only for the length of the Paint
                // handlers and is disposed right after, so handlers must not keep it.
                using (Graphics g = Graphics.FromHdc(hdcDst))
                {
                    var e = new PaintEventArgs(g, prcWin.ToRectangle(), prcUpdate.ToRectangle());
                    OnPaintWin(e);
                }
            }
            else
            {
                OnDefaultPaintWin(hdcDst, ref prcWin, ref prcUpdate);
            }
        }

        /// <summary>
        /// The four mouse entry points follow one pattern: wrap the key flags and coordinates in
        /// MouseEventArgs, raise the event, and return 1 whether or not any handler is attached.
        /// </summary>
        internal int InternalLButtonDbClk(uint fwKeys, int xPos, int yPos)
        {
            var e = new MouseEventArgs(fwKeys, xPos, yPos);
            OnLButtonDoubleClick(e);

            return 1;
        }

        internal int InternalLButtonDown(uint fwKeys, int xPos, int yPos)
        {
            var e = new MouseEventArgs(fwKeys, xPos, yPos);
            OnLButtonDown(e);

            return 1;
        }

        internal int InternalLButtonUp(uint fwKeys, int xPos, int yPos)
        {
            var e = new MouseEventArgs(fwKeys, xPos, yPos);
            OnLButtonUp(e);

            return 1;
        }

        internal int InternalMouseMove(uint fwKeys, int xPos, int yPos)
        {
            var e = new MouseEventArgs(fwKeys, xPos, yPos);
            OnMouseMove(e);

            return 1;
        }

        /// <summary>
        /// The default painting does nothing here, so a control that is not owner-drawn paints
        /// nothing in managed code unless a subclass overrides this.
        /// </summary>
        protected virtual void OnDefaultPaintWin(IntPtr hdcDst, ref RECT prcWin, ref RECT prcUpdate)
        {
        }

        internal virtual void OnMzCommand(uint wParam, uint lParam)
        {
        }

        internal uint MzDefWndProc(uint message, uint wParam, uint lParam)
        {
            const uint WM_MOUSEMISC = 0xFFF10002U;

            // The message packs its data into two 32-bit words. For wParam 0x00020005 the type is
            // 2, the upper half, and the child id is 5, the lower half. For lParam 0x00640032 xPos
            // is 0x32, which is 50, and yPos is 0x64, which is 100.
            if (message == WM_MOUSEMISC)
            {
                var type = (wParam & 0xFFFF0000) >> 16; // click or move
                var xPos = (lParam & 0x0000FFFF);
                var yPos = (lParam & 0xFFFF0000) >> 16;

                // The type is compared against three MzUser constants. A type that matches none of
                // them raises no event here, but the message is still forwarded to the child and
                // to WndProc.
                if (type == MzUser.MZ_MN_LBUTTONDOWN)
                { // click
                    LastX = (int)xPos;
                    LastY = (int)yPos;
                    OnLButtonDown(new MouseEventArgs(0, (int)xPos, (int)yPos));
                }
                else if (type == MzUser.MZ_MN_LBUTTONUP)
                {
                    OnLButtonUp(new MouseEventArgs(0, (int)xPos, (int)yPos));
                }
                else if (type == MzUser.MZ_MN_MOUSEMOVE)
                { // move
                    OnMouseMove(new MouseEventArgs(0, (int)xPos, (int)yPos));
                }

                // pass it to child
                var controlID = (int)(wParam & 0x0000FFFFu);
                var control = Controls.FindControlById(controlID);
                if (control != null)
                {
                    control.MzDefWndProc(message, wParam, lParam);
                }
            }

            // WndProc runs for every message, including the mouse message already handled above,
            // and the method returns 0 in every case.
            WndProc(message, wParam, lParam);

            return 0;
        }

        /// <summary>
        /// Each On* method raises its event only when at least one handler is attached. A subclass
        /// that overrides one must call base to keep the event firing.
        /// </summary>
        protected virtual void OnSizeChanged(EventArgs e)
        {
            if (SizeChanged != null)
            {
                SizeChanged(this, e);
            }
        }

        protected virtual void OnLocationChanged(EventArgs e)
        {
            if (LocationChanged != null)
            {
                LocationChanged(this, e);
            }
        }

        protected virtual void OnParentChanged(ParentChangedEventArgs e)
        {
            if (ParentChanged != null)
            {
                ParentChanged(this, e);
            }
        }

        protected virtual void OnPaintWin(PaintEventArgs e)
        {
            if (Paint != null)
            {
                Paint(this, e);
            }
        }

        protected virtual void OnLButtonDoubleClick(MouseEventArgs e)
        {
            if (LButtonDoubleClick != null)
            {
                LButtonDoubleClick(this, e);
            }
        }

        protected virtual void OnLButtonDown(MouseEventArgs e)
        {
            if (LButtonDown != null)
            {
                LButtonDown(this, e);
            }
        }

        protected virtual void OnLButtonUp(MouseEventArgs e)
        {
            if (LButtonUp != null)
            {
                LButtonUp(this, e);
            }
        }

        protected virtual void OnMouseMove(MouseEventArgs e)
        {
            if (MouseMove != null)
            {
                MouseMove(this, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // After the base dispose runs, the current font is disposed and cleared, whether it is
            // the default font or one assigned from outside.
            base.Dispose(disposing);

            // Dispose font
            if (font != null)
            {
                font.Dispose();
                font = null;
            }

            // Any exception from the native dispose is caught and dropped, for example a
            // DllNotFoundException when the native library is missing, so Dispose always returns
            // normally.
            try
            {
                UiWinDispose(Handle);
            }
            catch (Exception)
            {
            }
        }
    }
}
