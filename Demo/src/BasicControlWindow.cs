/*
 * Builds a demo page of basic controls. Every control is a field; the constructor positions each
 * one, wires its handler and finally adds it to a single ScrollableControl placed on the form.
 * Most handlers only write a line into statusLabel. The track bar also drives the progress bar,
 * and the two lowest buttons open a popup menu or a date dialog and report what was chosen.
 * Positions are fixed pixel coordinates laid out in rows, from the heading bar at the top down to
 * y 630.
 */
using System;
using System.Drawing;
using BribeVan.Presentation;

namespace Demo
{
    /// <summary>
    /// The library's basic controls in a scrolling panel; what a tap on each one does is shown in
    /// the status label under the heading bar.
    /// </summary>
    class BasicControlWindow : DemoWindowBase
    {
        /// <summary>
        /// The other controls become children of this panel rather than of the form, so their
        /// Location values place them inside the panel that scrolls.
        /// </summary>
        ScrollableControl panel = new ScrollableControl();
        HeadingBar headingBar = new HeadingBar();
        Label statusLabel = new Label();
        Button normalButton = new Button("普通按钮");
        Button holdButton = new Button("保持按钮");
        Switch switchButton = new Switch();
        GradientButton gradientButton = new GradientButton();
        TextBox textBox = new TextBox();
        TrackBar trackBar = new TrackBar();
        ProgressBar progressBar = new ProgressBar();
        CaptionPanel captionPanel = new CaptionPanel();
        IconToolBar iconToolBar = new IconToolBar();
        Button menuButton = new Button("弹出菜单");
        Button dateButton = new Button("设置日期");

        public BasicControlWindow()
            : base()
        {
            // Leaves the bottom 70 pixels for the toolbar; the lowest buttons lie below the
            // panel's edge, so it scrolls.
            panel.Size = new Size(this.Width, this.Height - 70);
            panel.Location = new Point(0, 0);
            // The panel goes onto the form first; its own children are added only at the end,
            // after every property and handler is set.
            this.Controls.Add(panel);

            headingBar.Text = "基本控件";
            headingBar.Location = new Point(0, 0);

            // This sits under the heading bar; its 50-pixel height stops short of the first button
            // row at y 100.
            statusLabel.Location = new Point(0, 40);
            statusLabel.Size = new Size(this.Width, 50);
            statusLabel.Text = "请点击控件";

            normalButton.Location = new Point(10, 100);
            normalButton.Click += new EventHandler(normalButton_Click);

            holdButton.Location = new Point(250, 100);
            holdButton.ButtonMode = Button.Mode.Hold;
            // This button and the switch below report through StateChanged rather than Click.
            holdButton.StateChanged += new EventHandler<Button.StateEventArgs>(holdButton_StateChanged);

            switchButton.Text = "开关";
            switchButton.Location = new Point(10, 210);
            switchButton.StateChanged += new EventHandler<Button.StateEventArgs>(switchButton_StateChanged);

            gradientButton.Text = "渐变按钮";
            gradientButton.Location = new Point(250, 210);
            gradientButton.Click += new EventHandler(gradientButton_Click);

            textBox.Location = new Point(10, 320);
            textBox.Tip = "点击后输入文字";

            trackBar.Location = new Point(10, 380);
            trackBar.Width = 300;
            trackBar.Height = 50;
            trackBar.ValueChanged += new EventHandler(trackBar_ValueChanged);

            progressBar.Location = new Point(10, 440);
            progressBar.Size = new Size(460, 40);

            captionPanel.Location = new Point(0, 490);
            captionPanel.Size = new Size(this.Width, 50);
            captionPanel.Text = "CaptionPanel";

            iconToolBar.Location = new Point(0, 545);
            iconToolBar.ButtonCount = 4;
            // The handler shows e.Index as a bare number.
            iconToolBar.ButtonClicked += new IconToolBarButtonClickedEventHandler(iconToolBar_ButtonClicked);

            menuButton.Location = new Point(10, 630);
            menuButton.Click += new EventHandler(menuButton_Click);

            dateButton.Location = new Point(250, 630);
            dateButton.Click += new EventHandler(dateButton_Click);

            // The children are added in the same top-to-bottom order as their layout.
            panel.Controls.Add(headingBar);
            panel.Controls.Add(statusLabel);
            panel.Controls.Add(normalButton);
            panel.Controls.Add(holdButton);
            panel.Controls.Add(switchButton);
            panel.Controls.Add(gradientButton);
            panel.Controls.Add(textBox);
            panel.Controls.Add(trackBar);
            panel.Controls.Add(progressBar);
            panel.Controls.Add(captionPanel);
            panel.Controls.Add(iconToolBar);
            panel.Controls.Add(menuButton);
            panel.Controls.Add(dateButton);
        }

        void normalButton_Click(object sender, EventArgs e)
        {
            statusLabel.Text = "普通按钮被点击";
        }

        void holdButton_StateChanged(object sender, Button.StateEventArgs e)
        {
            // e.State is turned into text through the enum's name.
            statusLabel.Text = "保持按钮: " + e.State;
        }

        void switchButton_StateChanged(object sender, Button.StateEventArgs e)
        {
            // Any state other than On is shown as off.
            statusLabel.Text = "开关: " + (e.State == Button.State.On ? "开" : "关");
        }

        void gradientButton_Click(object sender, EventArgs e)
        {
            statusLabel.Text = "渐变按钮被点击";
        }

        /// <summary>
        /// The progress bar follows the track bar.
        /// </summary>
        void trackBar_ValueChanged(object sender, EventArgs e)
        {
            // The raw track value is copied across unchanged.
            progressBar.Value = trackBar.Value;
            statusLabel.Text = "滑动条: " + trackBar.Value;
        }

        void iconToolBar_ButtonClicked(object sender, IconToolBarButtonClickedEventArgs e)
        {
            statusLabel.Text = "图标按钮: " + e.Index;
        }

        void menuButton_Click(object sender, EventArgs e)
        {
            // Show takes the item texts after the flag and returns an index. Indexes 0, 1 and 2
            // are shown as 1 to 3, and any other value is reported as cancelled.
            int index = PopupMenu.Show(true, "选项一", "选项二", "选项三");
            statusLabel.Text = index >= 0 && index < 3 ? "菜单选择: " + (index + 1) : "菜单取消";
        }

        void dateButton_Click(object sender, EventArgs e)
        {
            // Year, month and day, starting from today; ranges are set before the values.
            SetDailyDialog dialog = new SetDailyDialog();
            DateTime today = DateTime.Today;
            // Item1 carries the year (1970 to 2099), Item2 the month (1 to 12) and Item3 the day.
            dialog.Setting.ItemCount = 3;
            dialog.Setting.Item1Max = 2099;
            dialog.Setting.Item1Min = 1970;
            dialog.Setting.Item1Index = today.Year;
            dialog.Setting.Item2Max = 12;
            dialog.Setting.Item2Min = 1;
            dialog.Setting.Item2Index = today.Month;
            // The day limit comes from today's month and year, which are passed to MaxDaysInMonth
            // month first.
            dialog.Setting.Item3Max = dialog.MaxDaysInMonth(today.Month, today.Year);
            dialog.Setting.Item3Min = 1;
            dialog.Setting.Item3Index = today.Day;
            // This dialog takes the raw window handle. Only an OK result reports the three chosen
            // values, joined with hyphens in year-month-day order.
            if (dialog.ShowDialog(this.HWnd) == DialogResult.OK)
                statusLabel.Text = string.Format("日期: {0}-{1}-{2}", dialog.SelectedItem1Value, dialog.SelectedItem2Value, dialog.SelectedItem3Value);
            else
                statusLabel.Text = "日期: 取消";
        }
    }
}
