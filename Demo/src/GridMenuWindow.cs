/*
 * Builds four GridMenu items with IDs 1001 to 1004 and normal and pressed images, and lets the
 * toolbar's middle text button open or close the menu. Any other toolbar button closes the menu if
 * it is open. A command message routed to OnMzCommand is mapped back to a menu item, and its ID
 * and text are shown in a message box.
 */
using System;
using BribeVan.Presentation;
using BribeVan.Drawing;

namespace Demo
{
    class GridMenuWindow : DemoWindowBase
    {
        ImageContainer imgContainer;
        ImagingHelper img1;
        ImagingHelper img1Pressed;
        ImagingHelper img2;
        ImagingHelper img2Pressed;
        ImagingHelper img3;
        ImagingHelper img3Pressed;
        ImagingHelper img4;
        ImagingHelper img4Pressed;
        GridMenu menu;
        /// <summary>
        /// The item IDs are this base plus 1 to 4, so they run from 1001 to 1004.
        /// </summary>
        int DefaultGridMenuId = 1000;

        public GridMenuWindow():base()
        {
            imgContainer = new ImageContainer();
            // Each item needs two images: the normal one and the one drawn while the item is
            // pressed.
            img1 = imgContainer.LoadImageFromMzResV2(MzResV2.IDB_SHARE_CONTACT, true);
            img1Pressed = imgContainer.LoadImageFromMzResV2(MzResV2.IDB_SHARE_CONTACT_SELECT, true);
            img2 = imgContainer.LoadImageFromMzResV2(MzResV2.IDB_MAIL_SHARE, true);
            img2Pressed = imgContainer.LoadImageFromMzResV2(MzResV2.IDB_MAIL_SHARE_PRESS, true);
            img3 = imgContainer.LoadImageFromMzResV2(MzResV2.IDB_NOTES_HOLD_CLEAR, true);
            img3Pressed = imgContainer.LoadImageFromMzResV2(MzResV2.IDB_NOTES_HOLD_CLEAR_PRESS, true);
            img4 = imgContainer.LoadImageFromMzResV2(MzResV2.IDB_IMAGE_NAME_EDIT_RECENT, true);
            img4Pressed = imgContainer.LoadImageFromMzResV2(MzResV2.IDB_IMAGE_NAME_EDIT_RECENT_SELECT, true);
            menu = new GridMenu();

            GridMenuItem item = new GridMenuItem(DefaultGridMenuId+1,"菜单项1",img1,img1Pressed);
            menu.Items.Add(item);
            item = new GridMenuItem(DefaultGridMenuId + 2, "菜单项2", img2,img2Pressed);
            menu.Items.Add(item);
            item = new GridMenuItem(DefaultGridMenuId + 3, "菜单项3", img3, img3Pressed);
            menu.Items.Add(item);
            item = new GridMenuItem(DefaultGridMenuId + 4, "菜单项4", img4, img4Pressed);
            menu.Items.Add(item);
            this.Controls.Add(menu);

            // This button is the only toolbar control that opens the menu.
            toolbar.SetTextButton(ToolBarButtonIndex.MiddleTextButton, true, true, "Open GridMenu");
        }

        protected override void toolbar_ButtonClick(object sender, ToolBar.ButtonEventArgs e)
        {
            // The base handler runs first; the menu handling below is added to it.
            base.toolbar_ButtonClick(sender, e);
            if (e.Index == ToolBarButtonIndex.MiddleTextButton)
            {
                // A second press on the same button closes a menu that is already showing, so the
                // button toggles it.
                if (menu.IsContinue())
                    menu.Close();
                else
                    menu.Show(HWnd, 70);
            }
            else
            {
                // Pressing any other toolbar button dismisses an open menu.
                if (menu.IsContinue())
                    menu.Close();
            }
        }

        protected override void OnMzCommand(uint wParam, uint lParam)
        {
            // The low word of wParam is the key passed to the menu's item indexer; a null result
            // means the command is not one of this menu's items.
            int index = (int)NativeMethods.LOWORD(wParam);
            GridMenuItem item = menu.Items[index];
            if (item != null)
            {
                BribeVan.Presentation.MessageBox.Show(string.Format("您点击了ID为[{0}]的菜单项[{1}]。",
                                                  item.ItemId,item.Text), "GridMenu");
            }

            // The base handler gets every command, whether or not it matched a menu item.
            base.OnMzCommand(wParam, lParam);
        }
    }
}
