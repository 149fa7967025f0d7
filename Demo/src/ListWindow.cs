/*
 * Shows a 1200-row owner-drawn ListBox with an AlphabetBar along its right edge. A GridMenu,
 * opened from the toolbar's third middle icon button, can scroll the list to the top or bottom,
 * clear it, or refill it. FillList does the filling: it shows a wait screen, sleeps, and rebuilds
 * the rows on the calling thread. Both OnLoad and the refill command call it. Selecting a row
 * shows its index and text. Closing the window closes the menu if it is still open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using BribeVan.Core;
using BribeVan.Presentation;
using BribeVan.Drawing;
using System.Drawing;

namespace Demo
{
    class ListWindow : DemoWindowBase
    {
        ListBox list = new ListBox();
        AlphabetBar alphabetBar = new AlphabetBar();
        ImageContainer imgContainer;
        ImagingHelper img1;
        ImagingHelper img1Pressed;
        ImagingHelper img2;
        ImagingHelper img2Pressed;
        ImagingHelper img3;
        ImagingHelper img3Pressed;
        ImagingHelper img4;
        ImagingHelper img4Pressed;
        ImagingHelper imgOption;
        ImagingHelper imgOptionPressed;
        GridMenu menu;
        /// <summary>
        /// Items are numbered from this base, giving 2001 to 2004. OnMzCommand's switch uses those
        /// literal numbers, so changing the base breaks the menu actions.
        /// </summary>
        int DefaultGridMenuId = 2000;

        public ListWindow()
        {
            imgContainer = new ImageContainer();
            img1 = imgContainer.LoadImageFromMzResV2(MzResV2.IDB_SHARE_CONTACT, true);
            img1Pressed = imgContainer.LoadImageFromMzResV2(MzResV2.IDB_SHARE_CONTACT_SELECT, true);
            img2 = imgContainer.LoadImageFromMzResV2(MzResV2.IDB_MAIL_SHARE, true);
            img2Pressed = imgContainer.LoadImageFromMzResV2(MzResV2.IDB_MAIL_SHARE_PRESS, true);
            img3 = imgContainer.LoadImageFromMzResV2(MzResV2.IDB_NOTES_HOLD_CLEAR, true);
            img3Pressed = imgContainer.LoadImageFromMzResV2(MzResV2.IDB_NOTES_HOLD_CLEAR_PRESS, true);
            img4 = imgContainer.LoadImageFromMzResV2(MzResV2.IDB_IMAGE_NAME_EDIT_RECENT, true);
            img4Pressed = imgContainer.LoadImageFromMzResV2(MzResV2.IDB_IMAGE_NAME_EDIT_RECENT_SELECT, true);
            imgOption = imgContainer.LoadImageFromMzResV2(MzResV2.IDB_SHARE_OPTION_MENU, true);
            imgOptionPressed = imgContainer.LoadImageFromMzResV2(MzResV2.IDB_SHARE_OPTION_MENU_PRESS, true);
            menu = new GridMenu();
            this.Controls.Add(menu);

            GridMenuItem item = new GridMenuItem(DefaultGridMenuId + 1, "滚到顶部", img1, img1Pressed);
            menu.Items.Add(item);
            item = new GridMenuItem(DefaultGridMenuId + 2, "滚到底部", img2, img2Pressed);
            menu.Items.Add(item);
            item = new GridMenuItem(DefaultGridMenuId + 3, "清空列表", img3, img3Pressed);
            menu.Items.Add(item);
            item = new GridMenuItem(DefaultGridMenuId + 4, "填充列表", img4, img4Pressed);
            menu.Items.Add(item);
            // The toolbar shows the option icon, in normal and pressed forms, on the third middle
            // icon button, and that button opens the menu.
            toolbar.SetIconButton(ToolBarButtonIndex.MiddleIconButton3, true, true, imgOption, imgOptionPressed, null);

            list.Location = new Point(0, 0);
            // The list fills the window apart from the bottom 70 pixels.
            list.Size = new Size(this.Size.Width, this.Size.Height-70);
            //启用Grid样式：行背景互补、水平直线模拟垂直分隔， 标题分隔，前景图
            list.UltraGridLines = true;
            // With owner drawing on, list_DrawItem paints each row.
            list.OwnerDrawItem = true;
            list.DrawItem += new DrawItemEventHandler(list_DrawItem);

            list.ItemSelected += new ItemSelectedEventHandler(list_ItemSelected);
           
            this.Controls.Add(list);

            // The bar sits over the rightmost 50 pixels of the full-width list and has the same
            // height as the list.
            alphabetBar.Location = new Point(this.Width-50, 0);
            alphabetBar.Height = this.Height - 70;
            alphabetBar.EnableZoom = true;
            alphabetBar.CurrentLetterChanged+=new EventHandler(alphabetBar_CurrentLetterChanged);
            this.Controls.Add(alphabetBar);
        }

        /// <summary>
        /// The first fill runs on the UI thread once the window exists, behind the wait screen, so
        /// the list is never changed while the window draws it or takes a tap.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            FillList();
        }

        void list_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The selected background is drawn only while the left button is held down, the press
            // did not start a scroll, and this row is the one last clicked. The highlight
            // therefore shows while the finger is down and is gone on the next redraw after
            // release.
            if (list.IsLButtonDown && !list.IsMouseDownAtScrolling && e.ItemIndex == list.LastClickedIndex)
            {
                e.DrawItemSelectedBackground();
            }

            // A null item skips the text but keeps any background already drawn.
            ListItem item = this.list.Items[e.ItemIndex];
            if (item != null)
            {
                Graphics g = e.Graphics;
                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                {
                    StringFormat sformat = new StringFormat();
                    sformat.Alignment = StringAlignment.Near;
                    sformat.LineAlignment = StringAlignment.Center;
                    Rectangle rectangle = e.ItemRectangle;
                    // Inflate with negative values shrinks every side. A row rectangle at (0,0)
                    // sized 480x80 becomes one at (10,4) sized 460x72, so the text gets a 10-pixel
                    // side margin and is centred vertically.
                    rectangle.Inflate(-10, -4);
                    g.DrawString(item.Text, list.Font, brush, rectangle, sformat);
                }
            }
        }

        void alphabetBar_CurrentLetterChanged(object sender, EventArgs e)
        {
            string content = string.Concat("Current Letter:", this.alphabetBar.CurrentLetter);
        }

        void list_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            if (e.Item != null)
            {
                // The message uses the row index from the event, which counts from zero.
                MessageBox.Show(" 用户选择了第" + e.ItemIndex + "项【" + e.Item.Text + "】", "List");
            }
        }

        void list_Click(object sender, ListBoxClickEventArgs e)
        {
            MessageBox.Show(e.Index + " Clicked", "List");
        }

        protected override void toolbar_ButtonClick(object sender, ToolBar.ButtonEventArgs e)
        {
            base.toolbar_ButtonClick(sender, e);

            if (e.Index == ToolBarButtonIndex.MiddleIconButton3)
            {
                // A second press on the same button closes a menu that is already showing, so the
                // button toggles it.
                if(menu.IsContinue())
                    menu.Close();
                else
                    menu.Show(this.HWnd, 68);
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // The GridMenu is shown against this window's handle, so an open menu is closed
            // together with the window.
            if(menu.IsContinue())
                menu.Close();
        }

        protected override void OnMzCommand(uint wParam, uint lParam)
        {
            // The low word of wParam is the key passed to the menu's item indexer; a null item
            // skips the switch.
            int index = (int)NativeMethods.LOWORD(wParam);
            GridMenuItem item = menu.Items[index];
            if (item != null)
            {
                switch (item.ItemId)
                {
                    // 2001 is DefaultGridMenuId + 1, the first item, "滚到顶部".
                    case 2001:
                        list.ScrollToTop();
                        break;
                    case 2002:
                        list.ScrollToBottom();
                        break;
                    // 2003 is DefaultGridMenuId + 3; it clears the list, and choosing 2004
                    // afterwards fills it again.
                    case 2003:
                        list.Items.Clear();
                        break;
                    case 2004:
                        // The refill, like the first fill, blocks the UI thread for the 1.5 second
                        // sleep as well.
                        FillList();
                        break;
                    default:
                        break;
                }
            }

            base.OnMzCommand(wParam, lParam);
        }

        private void FillList()
        {
            // The wait screen opens before the sleep and closes only after all 1200 rows are
            // added.
            WaitDialog.Begin(this);

            Thread.Sleep(1500);
            // Clearing first means a refill replaces the rows rather than adding to them, so the
            // count stays at 1200.
            if (list.Items.Count > 0)
            {
                list.Items.Clear();
            }

            for (int i = 0; i < 1200; i++)
            {
                // Row numbers start at 1, so the rows end in 1 to 1200 while their list indexes
                // run from 0 to 1199.
                ListItem item = new ListItem("测试数据_^&*#$%$#%<>?|+_" + (i + 1).ToString(), "俺是重绘字符串^&*#$%$#%<>?|+_！");
                list.Items.Add(item);
            }

            WaitDialog.End();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
