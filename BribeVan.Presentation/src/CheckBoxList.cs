/*
 * A list box in which tapping an item flips its checked state; each item is drawn as a check image
 * followed by its text. OnLButtonDown records the press point and highlights the item under it.
 * OnLButtonUp at exactly that point toggles the item through the SelectedIndex setter, which
 * repaints it, and then raises OnClick; any movement between down and up only cancels the
 * highlight. OnDrawItem reads each item's Selected flag, LastClickedIndex and the button state.
 * The two check images are loaded in the constructor and released in Dispose.
 */
using System;
using System.Drawing;
using BribeVan.Drawing;

namespace BribeVan.Presentation
{
    /// <summary>
    /// 复选列表
    /// </summary>
    public class CheckBoxList : UnscrollableListBox
    {
        #region Members
        /// <summary>
        /// Created lazily by Items, with this list as owner.
        /// </summary>
        CheckBoxListItemCollection items;

        /// <summary>
        /// 当前 Checked 状态的 Item 的图片
        /// </summary>
        ImagingHelper checkedItemImg;

        /// <summary>
        /// 当前 Unchecked 状态的 Item 的图片
        /// </summary>
        ImagingHelper uncheckedItemImg;

        /// <summary>
        /// 保存图片的资源
        /// </summary>
        ImageContainer imgContainer;
        #endregion
       
        #region Properties
        /// <summary>
        /// 获取或设置复选列表中的当前被选中 Item 的索引
        /// </summary>
        public override int SelectedIndex
        {
            get
            {
                return base.SelectedIndex;
            }
            set
            {
                // Assigning an index flips that item's Selected flag rather than replacing a
                // selection, so assigning the same index twice returns the item to its first
                // state. Indexes out of range and null items are ignored.
                if (value >= 0 && value < Items.Count)
                {
                    if (Items[value] == null)
                        return;
                    Items[value].Selected = !Items[value].Selected;
                    InvalidateItem(value);
                    // Update repaints the toggled item at once instead of waiting for the next
                    // paint cycle.
                    Update();
                }
            }
        }

        /// <summary>
        /// 获取复选列表中 Item 的集合
        /// </summary>
        public override ListItemCollection Items
        {
            get
            {
                // The collection is the check-box kind, so code that reads Items through the base
                // type still gets it.
                if (items == null)
                    items = new CheckBoxListItemCollection(this);
                return items;
            }
        }

        /// <summary>
        /// 获取复选列表中已经选定的 Item 的集合
        /// </summary>
        public ListItem[] SelectedItems
        {
            get
            {
                return Items.SelectedItems;
            }
        }
        #endregion
        
        #region Constructor
        /// <summary>
        /// 实例化复选列表控件
        /// </summary>
        public CheckBoxList()
        {
            imgContainer = new ImageContainer();
            // Both images are loaded once and reused by every OnDrawItem call. They belong to
            // imgContainer and are released in Dispose.
            checkedItemImg = imgContainer.LoadImageFromMzResV2(MzResV2.Png_CheckBox_Selected, true);
            uncheckedItemImg = imgContainer.LoadImageFromMzResV2(MzResV2.Png_CheckBox_Unselected, true);
            OwnerDrawItem = true;
        }
        #endregion
        
        #region Overrides
        /// <summary>
        /// 重载的 Item 绘制方法
        /// </summary>
        /// <param name="e">绘制消息参数</param>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Items outside the update rectangle are skipped.
            if (!e.NeedRedrawItem())
                return;

            try
            {
                // The pressed background is drawn only while the button is held, the press did not
                // start a scroll, and this is the item last pressed.
                if (IsLButtonDown && !IsMouseDownAtScrolling && e.ItemIndex == LastClickedIndex)
                {
                    e.DrawItemSelectedBackground();
                }

                ListItem item = Items[e.ItemIndex];
                if (item != null)
                {
                    Graphics g = e.Graphics;
                    int ImgWidth = 0;

                    if (item.Selected)
                    {
                        Rectangle imgRect = new Rectangle();
                        imgRect.X = e.ItemRectangle.X + 5;
                        // Centres the image vertically. A 60 px item and a 30 px image give an
                        // offset of (60 - 30) / 2 = 15.
                        imgRect.Y = e.ItemRectangle.Y + (e.ItemRectangle.Height - checkedItemImg.ImageHeight) / 2;
                        imgRect.Width = ImgWidth = checkedItemImg.ImageWidth;
                        imgRect.Height = checkedItemImg.ImageHeight;
                        checkedItemImg.Draw(g, imgRect, true, true);
                    }
                    else
                    {
                        Rectangle imgRect = new Rectangle();
                        imgRect.X = e.ItemRectangle.X + 5;
                        imgRect.Y = e.ItemRectangle.Y + (e.ItemRectangle.Height - uncheckedItemImg.ImageHeight) / 2;
                        imgRect.Width = ImgWidth = uncheckedItemImg.ImageWidth;
                        imgRect.Height = uncheckedItemImg.ImageHeight;
                        uncheckedItemImg.Draw(g, imgRect, true, true);
                    }
                    using(SolidBrush sb = new SolidBrush(ForeColor))
                    using (StringFormat f = new StringFormat())
                    {
                        f.Alignment = StringAlignment.Near;
                        f.LineAlignment = StringAlignment.Center;
                        Rectangle rect = e.ItemRectangle;
                        // The text begins where the image ends. A 30 px image moves the text 35 px
                        // right (5 px margin plus the width) and narrows it by the same 35 px.
                        rect.Width -= ImgWidth+5;
                        rect.X += ImgWidth+5;
                         g.DrawString(item.Text, Font, sb, rect, f);
                     }
                }
            }
            catch (Exception)
            { }

        }

        /// <summary>
        /// 重载的左键按下处理方法
        /// </summary>
        /// <param name="e">鼠标消息参数</param>
        protected override void OnLButtonDown(MouseEventArgs e)
        {
            // The press point is kept so that OnLButtonUp can tell a tap from a drag.
            LastX = e.X;
            LastY = e.Y;
            int idx = CalcItemIndexOfPos(e.X, e.Y);
            if (ContainsItem(idx))
            {
                MouseDown = true;
                LastClickedIndex = idx;
                InvalidateItem(idx);
            }
            else
            {
                MouseDown = false;
                LastClickedIndex = -1;
                // A press outside every item clears the highlight and repaints the whole list.
                Invalidate();
            }
            Update();
            base.OnLButtonDown(e);
        }

        /// <summary>
        /// 重载的左键弹起处理方法
        /// </summary>
        /// <param name="e">鼠标消息参数</param>
        protected override void OnLButtonUp(MouseEventArgs e)
        {
            // Even a one-pixel move between down and up counts as a drag, and no item is toggled.
            if (e.X != LastX || e.Y != LastY)
            {
                if (MouseDown)   // 已经选中项目后移动鼠标
                {
                    MouseDown = false;
                    LastClickedIndex = -1;
                    Invalidate();
                    Update();
                }

                return;
            }
            MouseDown = false;
            int idx = CalcItemIndexOfPos(e.X, e.Y);
            if (ContainsItem(idx))
            {
                // The highlight is cleared before the toggle, so the repaint done inside the
                // SelectedIndex setter draws the item without its pressed background.
                LastClickedIndex = -1;
                SelectedIndex = idx;
                base.OnLButtonUp(e);
                // OnClick is raised only after the toggle, so handlers see the new checked state.
                OnClick(new ListBoxClickEventArgs(idx));
            }
            else
            {
                base.OnLButtonUp(e);
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">指定是否释放托管资源的值</param>
        protected override void Dispose(bool disposing)
        {
            // The images are released before the container that loaded them.
            checkedItemImg.Dispose();
            uncheckedItemImg.Dispose();
            imgContainer.Dispose();
            base.Dispose(disposing);
        }
        #endregion

    }
}
