/*
 * Wraps a native grid menu reached through MZFCWrapper.dll: the constructor creates the native
 * object and stores its pointer in Handle, and every later call passes that pointer back.
 * GridMenuItem carries an item's id, text, images and enabled flag. Once its Owner is set,
 * changing the text, an image or the enabled flag is pushed to the native menu through GridMenu's
 * internal ModifyMenuItem or EnableMenuItem. Show records the window handle, registers it for the
 * lock-phone shell message and tracks the native menu. WndProc then closes the menu when that
 * message or the home key message arrives, and Close unregisters again before ending the native
 * menu.
 */
namespace BribeVan.Presentation
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using BribeVan.Core;
    using BribeVan.Drawing;

    /// <summary>
    /// 抽屉菜单项。
    /// 每个菜单项包括菜单项Id、文本内容。
    /// </summary>
    public class GridMenuItem
    {
        /// <summary>
        /// Null until set through the internal setter; while it is null, property changes stay in
        /// this object only.
        /// </summary>
        private GridMenu owner;
        private int itemId;
        private string itemText;
        private bool enabled;
        private ImagingHelper itemImg;
        private ImagingHelper itemImgPressed;

        /// <summary>
        /// 获取或设置抽屉菜单项的所属实例。
        /// </summary>
        /// <value>抽屉菜单项的所属实例。</value>
        public GridMenu Owner
        {
            get { return owner; }
            internal set { owner = value; }
        }

        /// <summary>
        /// 获取或设置抽屉菜单项的ID。
        /// </summary>
        /// <value>抽屉菜单项的ID。</value>
        public int ItemId
        {
            get { return itemId; }
            // Only the managed field changes and the native menu is not told, so later text, image
            // or enabled changes address the native item by the new id.
            set
            {
                if (value != itemId)
                {
                    itemId = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置抽屉菜单项的文本内容。
        /// </summary>
        /// <value>抽屉菜单项的文本内容。</value>
        public string Text
        {
            get { return itemText; }
            set
            {
                // The whole item is rewritten: the new text is sent with the current id and both
                // current images, because the native modify call takes all of them at once.
                if (value != itemText)
                {
                    itemText = value;
                    if (Owner != null)
                    {
                        Owner.ModifyMenuItem(ItemId, value, ItemImage, ItemImagePressed);
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置抽屉菜单项的图片。
        /// </summary>
        /// <value>抽屉菜单项的图片。</value>
        public ImagingHelper ItemImage
        {
            get { return itemImg; }
            set
            {
                // Assigning a value equal to the current one sends nothing to the native menu.
                if (value != itemImg)
                {
                    itemImg = value;
                    if (Owner != null)
                    {
                        Owner.ModifyMenuItem(ItemId, Text, value, ItemImagePressed);
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置抽屉菜单项的点击图片。
        /// </summary>
        /// <value>抽屉菜单项的点击图片。</value>
        public ImagingHelper ItemImagePressed
        {
            get { return itemImgPressed; }
            set
            {
                if (value != itemImgPressed)
                {
                    itemImgPressed = value;
                    if (Owner != null)
                    {
                        Owner.ModifyMenuItem(ItemId, Text, ItemImage, value);
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置抽屉菜单项的显示状态，被设置为false的抽屉菜单项，将不被显示。
        /// </summary>
        /// <value>菜单项的显示状态，值为true则表示抽屉菜单项被显示，值为false则表示抽屉菜单项不被显示。</value>
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                // A new item is enabled, so setting it to false reaches the native menu.
                if (value != enabled)
                {
                    enabled = value;
                    if (Owner != null)
                    {
                        Owner.EnableMenuItem(ItemId, value);
                    }
                }
            }
        }

        /// <summary>
        /// 初始化 GridMenuItem 类的新实例。
        /// 使用自动生成的菜单项Id和文本值创建一个抽屉菜单项。
        /// </summary>
        /// <param name="text">抽屉菜单项的文本内容。</param>
        public GridMenuItem(string text) : this(IDGenerator.NewID(), text)
        {
        }

        /// <summary>
        /// 初始化 GridMenuItem 类的新实例。
        /// 使用指定的菜单项Id和文本值创建一个抽屉菜单项。
        /// </summary>
        /// <param name="id">抽屉菜单项的Id值。</param>
        /// <param name="text">抽屉菜单项的文本内容。</param>
        public GridMenuItem(int id, string text) : this(id, text, null, null)
        {
        }


        /// <summary>
        /// 初始化 GridMenuItem 类的新实例。
        /// 使用指定的文本值、菜单图片值、菜单按压图片值创建一个抽屉菜单项。
        /// </summary>
        /// <param name="text">抽屉菜单项的文本内容。</param>
        /// <param name="img">抽屉菜单显示的图片。</param>
        /// <param name="imgPressed">抽屉菜单被按压时显示的图片。</param>
        public GridMenuItem(string text, ImagingHelper img, ImagingHelper imgPressed) : this(IDGenerator.NewID(), text, img, imgPressed)
        {
        }

        /// <summary>
        /// 初始化 GridMenuItem 类的新实例。
        /// 使用指定的菜单项Id值、文本值、菜单图片值、菜单按压图片值创建一个抽屉菜单项。
        /// </summary>
        /// <param name="id">抽屉菜单项的Id值。</param>
        /// <param name="text">抽屉菜单项的文本内容。</param>
        /// <param name="img">抽屉菜单显示的图片。</param>
        /// <param name="imgPressed">抽屉菜单被按压时显示的图片。</param>
        public GridMenuItem(int id, string text, ImagingHelper img, ImagingHelper imgPressed)
        {
            // Fields are assigned directly, so construction never calls into a native menu;
            // enabled starts as true.
            itemId = id;
            itemText = text;
            itemImg = img;
            itemImgPressed = imgPressed;
            enabled = true;
        }
    }

    /// <summary>
    /// 抽屉菜单是为手机应用提供简明、流畅的菜单选择交互方式，
    /// 在用户对菜单进行操作时展示抽屉动画，提示用户进行操作。
    /// 可以定制抽屉菜单的样式为图文或文字。
    /// </summary>
    public class GridMenu : Control
    {
        /// <summary>
        /// Created on the first read of Items and bound to this menu.
        /// </summary>
        private GridMenuItemCollection itemCollection;

        /// <summary>
        /// Window passed to the last Show; Close needs it to unregister the shell message, and
        /// IntPtr.Zero means Show has not run.
        /// </summary>
        private IntPtr hWnd;
        /// <summary>
        /// Message number stored by Show after registering for the lock-phone event; WndProc
        /// compares incoming messages against it, and Close resets it to 0.
        /// </summary>
        private uint shellLockMsg;
        /// <summary>
        /// Last known showing state, returned by IsContinue when the native query throws.
        /// </summary>
        private bool isMenuContinue;

        /// <summary>
        /// Each import below is resolved from MZFCWrapper.dll on its first call and takes the
        /// native menu pointer from Handle as its first argument. bool results and parameters use
        /// the default four-byte Win32 BOOL marshalling, and item text goes out as a
        /// null-terminated UTF-16 string.
        /// </summary>
        [DllImport("MZFCWrapper.dll")]
        private static extern IntPtr MzGridMenuCtor();

        [DllImport("MZFCWrapper.dll")]
        private static extern void MzGridMenuSetPos(IntPtr pObj, int x, int y, int w, int h, uint flags);

        [DllImport("MZFCWrapper.dll")]
        private static extern int MzGridMenuCalcContentHeight(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern bool MzGridMenuAppendMenuItem(IntPtr pObj, int uIDNewItem,
            [MarshalAs(UnmanagedType.LPWStr)]string lpszItem, IntPtr pImage, IntPtr pImagePressed);

        [DllImport("MZFCWrapper.dll")]
        private static extern bool MzGridMenuModifyMenuItem(IntPtr pObj, int uIDNewItem,
            [MarshalAs(UnmanagedType.LPWStr)]string lpszItem, IntPtr pImage, IntPtr pImagePressed);

        [DllImport("MZFCWrapper.dll")]
        private static extern bool MzGridMenuEnableMenuItem(IntPtr pObj, int uIDItem, bool bEnabled);

        [DllImport("MZFCWrapper.dll")]
        private static extern bool MzGridMenuRemoveAllMenuItem(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern bool MzGridMenuSetTextOnly(IntPtr pObj, bool bTextOnly);

        [DllImport("MZFCWrapper.dll")]
        private static extern bool MzGridMenuIsContinue(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern bool MzGridMenuSetBGImage(IntPtr pObj, IntPtr hBitmap);

        [DllImport("MZFCWrapper.dll")]
        private static extern bool MzGridMenuTrackGridMenuDialog(IntPtr pObj, IntPtr hWnd, int nBottomHeight, bool bEndSelect, int uAnimTypeShow, int uAnimTypeHide);

        [DllImport("MZFCWrapper.dll")]
        private static extern bool MzGridMenuEndGridMenu(IntPtr pObj);

        #region 重写的属性
        /// <summary>
        /// 获取或设置抽屉菜单的坐标点。
        /// </summary>
        /// <value>抽屉菜单的坐标点。</value>
        public override Point Location
        {
            get { return base.Location; }
            // The new point goes to the native object with zero width and height and the SP_NOSIZE
            // flag; the getter reads the base control's stored value.
            set { MzGridMenuSetPos(Handle, value.X, value.Y, 0, 0, MzUser.SP_NOSIZE); }
        }

        /// <summary>
        /// 获取或设置抽屉菜单的横坐标。
        /// </summary>
        /// <value>抽屉菜单的横坐标。</value>
        public override int X
        {
            get { return base.X; }
            // Y here is read through the getter, so the native call gets the new X with base.Y.
            set { MzGridMenuSetPos(Handle, value, Y, 0, 0, MzUser.SP_NOSIZE); }
        }

        /// <summary>
        /// 获取或设置抽屉菜单的纵坐标。
        /// </summary>
        /// <value>菜单的纵坐标。</value>
        public override int Y
        {
            get { return base.Y; }
            set { MzGridMenuSetPos(Handle, X, value, 0, 0, MzUser.SP_NOSIZE); }
        }

        /// <summary>
        /// 获取或设置抽屉菜单的大小。
        /// </summary>
        /// <value>抽屉菜单的大小。</value>
        public override Size Size
        {
            get { return base.Size; }
            // The position arguments are zero and SP_NOMOVE is passed, the reverse of the Location
            // setter.
            set { MzGridMenuSetPos(Handle, 0, 0, value.Width, value.Height, MzUser.SP_NOMOVE); }
        }

        /// <summary>
        /// 获取或设置抽屉菜单的宽度。
        /// </summary>
        /// <value>抽屉菜单的宽度。</value>
        public override int Width
        {
            get { return base.Width; }
            // The height comes from base.Height through the getter.
            set { MzGridMenuSetPos(Handle, 0, 0, value, Height, MzUser.SP_NOMOVE); }
        }

        /// <summary>
        /// 获取或设置菜单的高度。
        /// </summary>
        /// <value>菜单的高度。</value>
        public override int Height
        {
            get { return base.Height; }
            set { MzGridMenuSetPos(Handle, 0, 0, Width, value, MzUser.SP_NOMOVE); }
        }

        /// <summary>
        /// 获取抽屉菜单的整体内容高度。
        /// </summary>
        /// <value>抽屉菜单的整体内容高度。</value>
        protected override int ContentHeight
        {
            // Asks the native menu on every read; nothing is cached.
            get { return MzGridMenuCalcContentHeight(Handle); }
        }
        #endregion

        /// <summary>
        /// 获取包含在抽屉菜单内菜单项的集合。
        /// </summary>
        /// <value>GridMenuItem集合。</value>
        public GridMenuItemCollection Items
        {
            get
            {
                // A GridMenu whose Items is never read has no collection object at all.
                if (itemCollection == null)
                {
                    itemCollection = new GridMenuItemCollection(this);
                }
                return itemCollection;
            }
        }

        /// <summary>
        /// 初始化 GridMenu 类类的新实例。
        /// </summary>
        public GridMenu() : base()
        {
            // Handle must be set before anything else, since every native call below passes it.
            Handle = MzGridMenuCtor();
            SetID();
        }

        #region 内部操作项集合的私有方法，抽屉菜单外部调用向集合中添加删除项的方法
        internal bool AppendMenuItem(int itemId, string text, ImagingHelper pImage, ImagingHelper pImagePressed)
        {
            // A null image becomes IntPtr.Zero, otherwise the helper's Handle is passed; the
            // native bool result is returned unchanged.
            return MzGridMenuAppendMenuItem(this.Handle, itemId, text,
                (pImage == null) ? IntPtr.Zero : pImage.Handle,
                (pImagePressed == null) ? IntPtr.Zero : pImagePressed.Handle);
        }

        internal bool ModifyMenuItem(int itemId, string text, ImagingHelper pImage, ImagingHelper pImagePressed)
        {
            return MzGridMenuModifyMenuItem(this.Handle, itemId, text,
                (pImage == null) ? IntPtr.Zero : pImage.Handle,
                (pImagePressed == null) ? IntPtr.Zero : pImagePressed.Handle);
        }

        /// <summary>
        /// Called from GridMenuItem.Enabled with the item's current id.
        /// </summary>
        internal bool EnableMenuItem(int itemId, bool enabled)
        {
            return MzGridMenuEnableMenuItem(this.Handle, itemId, enabled);
        }

        /// <summary>
        /// Clears items on the native side only; nothing in this class's managed state changes.
        /// </summary>
        internal bool RemoveAllItems()
        {
            return MzGridMenuRemoveAllMenuItem(this.Handle);
        }
        #endregion

        /// <summary>
        /// 设置抽屉菜单显示模式，true为文字模式，false为图文模式。
        /// </summary>
        /// <param name="textOnly">抽屉菜单显示模式。</param>
        public void SetMenuMode(bool textOnly)
        {
            // The mode is sent straight to the native menu and is not stored on the managed side.
            MzGridMenuSetTextOnly(Handle, textOnly);
        }

        /// <summary>
        /// 返回抽屉菜单是否在继续显示。
        /// 抽屉菜单处于关闭过程中或已经执行完菜单功能，返回为false，否则返回为true。
        /// </summary>
        /// <returns>返回为true代表处于显示状态，反之为处于关闭状态。</returns>
        public bool IsContinue()
        {
            try
            {
                // On success the native answer overwrites the cached flag. If the call throws, the
                // message is written to the console and the flag left by the last Show or Close is
                // returned, which is false before either has run.
                isMenuContinue = MzGridMenuIsContinue(this.Handle);
            }
            catch (Exception ex)
            {
                Console.Write(ex.Message);
            }
            return isMenuContinue;
        }

        /// <summary>
        /// 显示抽屉菜单。
        /// </summary>
        /// <param name="hWnd">抽屉菜单的窗口句柄。</param>
        /// <param name="bottomHeight">需要抽屉菜单避让的底部区域，如工具栏的高度。</param>
        /// <returns>显示是否成功。</returns>
        public bool Show(IntPtr hWnd, int bottomHeight)
        {
            // This overload closes the menu on selection and uses no animation for showing or
            // hiding.
            return Show(hWnd, bottomHeight, true, AnimationType.None, AnimationType.None);
        }

        /// <summary>
        /// 显示抽屉菜单。
        /// </summary>
        /// <param name="hWnd">抽屉菜单的窗口句柄。</param>
        /// <param name="bottomHeight">需要抽屉菜单避让的底部区域，如工具栏的高度。</param>
        /// <param name="endSelect">设置是否在做出选择后直接消除抽屉菜单。</param>
        /// <param name="animTypeShow">抽屉菜单出现时的动画样式，值为0则表示抽屉菜单以上划的方式呈现。</param>
        /// <param name="animTypeHide">抽屉菜单消除时的动画样式，值为0则表示抽屉菜单以下拉的方式消除。</param>
        /// <returns>显示是否成功。</returns>
        public bool Show(IntPtr hWnd, int bottomHeight, bool endSelect, AnimationType animTypeShow, AnimationType animTypeHide)
        {
            // The flag is set first, so IsContinue reports true from the moment Show is called
            // even if the native query fails. The shell message is registered and the number from
            // GetShellNotifyMsg_EntryLockPhone is stored before the menu is tracked, so WndProc
            // can match it.
            this.isMenuContinue = true;
            this.hWnd = hWnd;
            ShellNotifyMsg.RegisterShellMessage(this.hWnd, ShellNotifyMsg.WM_MZSH_ENTRY_LOCKPHONE);
            shellLockMsg = ShellNotifyMsg.GetShellNotifyMsg_EntryLockPhone();
            // Animation enum values are passed as their int codes; the result is the native call's
            // bool.
            return MzGridMenuTrackGridMenuDialog(Handle, hWnd, bottomHeight, endSelect, (int)animTypeShow, (int)animTypeHide);
        }

        /// <summary>
        /// 关闭抽屉菜单。
        /// </summary>
        /// <returns>关闭是否成功。</returns>
        public bool Close()
        {
            this.isMenuContinue = false;
            // When Show never ran, hWnd is IntPtr.Zero and no unregistration is attempted, but the
            // native end call still happens.
            if (hWnd != IntPtr.Zero)
            {
                shellLockMsg = 0;
                ShellNotifyMsg.UnRegisterShellMessage(hWnd, ShellNotifyMsg.WM_MZSH_ENTRY_LOCKPHONE);
            }
            return MzGridMenuEndGridMenu(Handle);
        }

        protected override void WndProc(uint message, uint wParam, uint lParam)
        {
            // Either the stored lock-phone message or the application's home key message closes
            // the menu; the message then still goes on to the base WndProc.
            if (shellLockMsg == message || message == Application.HomeKeyMessage)
            {
                this.Close();
            }
            base.WndProc(message, wParam, lParam);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the base disposal runs; this override adds no steps of its own.
            base.Dispose(disposing);
        }
    }
}
