/*
 * Stacks a heading bar, a track bar with a percentage label beside it, and a 200-item check box
 * list inside one vertically scrolling panel. The toolbar's middle text button reports how many
 * check boxes are ticked. The label is set when the window is built and again on every
 * ValueChanged event from the track bar.
 */
using System;
using BribeVan.Presentation;
using System.Drawing;

namespace Demo
{
    class ScrollableWindow : DemoWindowBase
    {
        TrackBar trackBar;
        Label lblTrackValue;
        HeadingBar headingBar;
        ScrollableControl scrollablePanel;
        CheckBoxList checkBoxList;

        public ScrollableWindow()
            : base()
        {
            scrollablePanel = new ScrollableControl();
            // The panel leaves the bottom 70 pixels of the window uncovered.
            scrollablePanel.Size = new Size(this.Width, this.Height - 70);
            scrollablePanel.VScroll = true;    
            scrollablePanel.Location = new Point(0, 0);
            this.Controls.Add(scrollablePanel);
            //HeadingBar
            headingBar = new HeadingBar();
            headingBar.Location = new Point(0, 0);
            headingBar.Text = "俺是Heading Bar";
            //值滑动条
            trackBar = new TrackBar();
            trackBar.Height = 50;
            trackBar.Width = 300;
            // The track bar is placed directly under the heading bar.
            trackBar.Location = new Point(0,headingBar.Height);          
            trackBar.ValueChanged += new EventHandler(trackBar_ValueChanged);         
            lblTrackValue = new Label();
            lblTrackValue.Size = new Size(100, 50);
            // The label starts 20 pixels to the right of the 300-pixel-wide track bar.
            lblTrackValue.Location = new Point(320, headingBar.Height);
            // This sets the label's first text, because ValueChanged has not fired yet.
            lblTrackValue.Text = string.Format("{0}%",trackBar.Value);
            //多选列表框
            checkBoxList=new CheckBoxList();
            // The list is made tall enough for all 200 rows at the default item height, so the
            // outer panel does the scrolling, not the list.
            checkBoxList.Size = new System.Drawing.Size(this.Width, checkBoxList.DefaultItemHeight * 200);
            checkBoxList.Location= new System.Drawing.Point(0, 100);
            for (int i = 0;i < 200;i++)
            {
                ListItem item = new ListItem("列表项_~!@#$%^&*()_+_"+(i + 1).ToString(), null);
                checkBoxList.Items.Add(item);
            }
            scrollablePanel.Controls.Add(headingBar);
            scrollablePanel.Controls.Add(trackBar);
            scrollablePanel.Controls.Add(lblTrackValue);
            scrollablePanel.Controls.Add(checkBoxList);

            toolbar.SetMiddleButton(true, true, "消息", null, null, null);
        }

        void trackBar_ValueChanged(object sender, EventArgs e)
        {
            lblTrackValue.Text = string.Format("{0}%", trackBar.Value);
        }

        protected override void toolbar_ButtonClick(object sender, ToolBar.ButtonEventArgs e)
        {
            base.toolbar_ButtonClick(sender, e);
            if (e.Index == ToolBarButtonIndex.MiddleTextButton)
            {
                // SelectedItems.Length gives the number of ticked items when the button is
                // pressed.
                MessageBox.Show(string.Format("您选择了[{0}]个列表项", checkBoxList.SelectedItems.Length), "消息");
            }
        }
    }
}
