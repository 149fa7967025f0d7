/*
 * Builds the demo launcher: the constructor sets up the toolbar, background and USB watch, and
 * OnLoad fills a scrolling panel with two columns of buttons. Each button's handler creates a new
 * demo window and opens it through ShowDialog with this form as owner. Toolbar clicks are routed
 * by button index to an exit prompt, a list window or a device serial readout. A USB Detached
 * event reports and then ends the application, the same way as the confirmed exit. The buttons are
 * fields created with the form, but their text, position and handlers are set only in
 * InitControls.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using BribeVan.Core;
using BribeVan.Drawing;
using BribeVan.Presentation;

namespace Demo
{
    class MainWindow : Form
    {
        /// <summary>
        /// Its three text buttons are set in the constructor; clicks are told apart only by
        /// ToolBarButtonIndex in toolbar_ButtonClick, so the captions can change without touching
        /// the handler.
        /// </summary>
        private ToolBar toolbar = new ToolBar();
        /// <summary>
        /// InitControls assigns a new ScrollableControl to this field before sizing it and adding
        /// it to the form, so the instance shown is the one created there.
        /// </summary>
        private ScrollableControl scrollPanel = new ScrollableControl();
        /// <summary>
        /// Each button field is given text, a location and a Click handler in InitControls and is
        /// shown only once added to scrollPanel there.
        /// </summary>
        private Button basicControlButton = new Button();
        private Button listControlButton = new Button();
        private Button telephonyButton = new Button();
        private Button gravityButton = new Button();
        private Button pictureButton = new Button();
        private Button irSensorButton = new Button();
        private Button popupDialogButton = new Button();
        private Button shellNotificationButton = new Button();
        private Button mapButton = new Button();
        private Button touchButton = new Button();
        private Button gridMenuButton = new Button();
        private Button buttonBarButton = new Button();
        private Button progressButton = new Button();
        private Button eglButton = new Button();
        private Button scrollableWinButton = new Button();
        private Button COMButton = new Button();
        private Button toastButton = new Button();
        private Button winformButton = new Button();

		public MainWindow()
		{
            // Subscribed for the whole life of the form; the handler can end the application, so a
            // USB change can close the launcher at any time.
            UsbConnection.StatusChanged += new EventHandler<UsbConnectionEventArgs>(UsbConnection_StatusChanged);
            this.Text = "MainWindow";

            // Only AnimationIn is set here; AnimationOut is set to Slide6 just before each
            // Application.Exit call below.
            this.AnimationIn = AnimationType.Slide5;

            // Both flags are passed as true for each of the three buttons, and the caption is the
            // last argument.
            toolbar.SetTextButton(ToolBarButtonIndex.LeftTextButton, true, true, "退出");
			toolbar.SetTextButton(ToolBarButtonIndex.RightTextButton, true, true, "显示对话框");
			toolbar.SetTextButton(ToolBarButtonIndex.MiddleTextButton, true, true, "序列号");
			toolbar.ButtonClick += new EventHandler<ToolBar.ButtonEventArgs>(toolbar_ButtonClick);       
            this.Controls.Add(toolbar);

            // The path is relative to the startup folder, e.g. a startup folder of \Demo gives
            // \Demo\Images\Background.png; when the file is absent no background is set and no
            // error is raised.
            String backFilePath = System.IO.Path.Combine(Application.StartupPath, @"Images\Background.png");
            if (File.Exists(backFilePath))
                this.BackgroundImage = new Bitmap(backFilePath);
		}

        /// <summary>
        /// base.OnLoad runs first and the controls are built afterwards, so InitControls sizes the
        /// panel from the form's Width and Height as they are at load.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            InitControls();
        }

        private void InitControls()
        {
            // scroll panel
            scrollPanel = new ScrollableControl();
            // The panel is as wide as the form and 70 pixels shorter, e.g. a 480x800 form gives a
            // 480x730 panel, leaving the bottom 70 pixels uncovered.
            scrollPanel.Size = new Size(this.Width, this.Height - 70);
            scrollPanel.Location = new Point(0, 0);
            this.Controls.Add(scrollPanel);

            // button-css setting
            basicControlButton.Text = "基本控件";
            // Left column at x=10, with rows 100 pixels apart: y=10, 110, … 810 for the nine
            // buttons in it, so the lower ones can fall below the panel's height.
            basicControlButton.Location = new Point(10, 10);
            basicControlButton.Click += new EventHandler(basicControlButton_Click);

            listControlButton.Text = "列表控件";
            listControlButton.Location = new Point(10, 110);
            listControlButton.Click += new EventHandler(listControlButton_Click);

            telephonyButton.Text = "电话";
            telephonyButton.Location = new Point(10, 210);
            telephonyButton.Click += new EventHandler(telephonyButton_Click);

            gravityButton.Text = "重力感应";
            gravityButton.Location = new Point(10, 310);
            gravityButton.Click += new EventHandler(gravityButton_Click);

            pictureButton.Text = "图片";
            pictureButton.Location = new Point(10, 410);
            pictureButton.Click += new EventHandler(pictureButton_Click);

            irSensorButton.Text = "红外探测";
            irSensorButton.Location = new Point(10, 510);
            irSensorButton.Click += new EventHandler(irSensorButton_Click);

            popupDialogButton.Text = "弹出式对话框";
            popupDialogButton.Location = new Point(10, 610);
            popupDialogButton.Click += new EventHandler(popupDialogButton_Click);

            shellNotificationButton.Text = "Shell通知消息";
            shellNotificationButton.Location = new Point(10, 710);
            shellNotificationButton.Click += new EventHandler(shellNotificationButton_Click);

            mapButton.Text = "GoogleMaps";
            mapButton.Location = new Point(10, 810);
            mapButton.Click += new EventHandler(mapButton_Click);

            touchButton.Text = "多点触摸";
            // Right column at x=250, using the same 100-pixel row spacing from y=10.
            touchButton.Location = new Point(250, 10);
            touchButton.Click += new EventHandler(touchButton_Click);

            gridMenuButton.Text = "Grid Menu";
            gridMenuButton.Location = new Point(250, 110);
            gridMenuButton.Click += new EventHandler(gridMenuButton_Click);

            buttonBarButton.Text = "ButtonBar";
            buttonBarButton.Location = new Point(250, 210);
            buttonBarButton.Click += new EventHandler(buttonBarButton_Click);

            progressButton.Text = "Popup Progress";
            progressButton.Location = new Point(250, 310);
            progressButton.Click += new EventHandler(progressButton_Click);

            eglButton.Text = "OpenGL";
            eglButton.Location = new Point(250, 410);
            eglButton.Click += new EventHandler(eglButton_Click);

            scrollableWinButton.Text = "ScrollWin";
            scrollableWinButton.Location = new Point(250, 410);
            scrollableWinButton.Click += new EventHandler(scrollableWinButton_Click);

            COMButton.Text = "COM展示";
            COMButton.Location = new Point(250, 510);
            COMButton.Click += new EventHandler(COMButton_Click);

            toastButton.Text = "Toast演示";
            toastButton.Location = new Point(250, 610);
            toastButton.Click += new EventHandler(toastButton_Click);

            winformButton.Text = "WinForm控件";
            winformButton.Location = new Point(250, 710);
            winformButton.Click += new EventHandler(winformButton_Click);

            // Add control to panel
            scrollPanel.Controls.Add(basicControlButton);
            scrollPanel.Controls.Add(listControlButton);
            scrollPanel.Controls.Add(telephonyButton);
            scrollPanel.Controls.Add(gravityButton);
            scrollPanel.Controls.Add(pictureButton);
            scrollPanel.Controls.Add(irSensorButton);
            scrollPanel.Controls.Add(popupDialogButton);
            scrollPanel.Controls.Add(shellNotificationButton);
            scrollPanel.Controls.Add(mapButton);
            scrollPanel.Controls.Add(touchButton);
            scrollPanel.Controls.Add(gridMenuButton);
            scrollPanel.Controls.Add(buttonBarButton);
            scrollPanel.Controls.Add(progressButton);
            scrollPanel.Controls.Add(scrollableWinButton);
            scrollPanel.Controls.Add(COMButton);
            scrollPanel.Controls.Add(toastButton);
            scrollPanel.Controls.Add(winformButton);
        }

        /// <summary>
        /// Every demo handler follows this pattern: a new window on each click, shown with
        /// ShowDialog and this form as owner; nothing is kept in a field between clicks.
        /// </summary>
        private void mapButton_Click(object sender, EventArgs e)
        {
            StaticMapWindow staticMapWindow = new StaticMapWindow();
            staticMapWindow.ShowDialog(this);
        }

        private void winformButton_Click(object sender, EventArgs e)
        {
            WinFormControlDemoWindow win = new WinFormControlDemoWindow();
            win.ShowDialog(this);
        }

        private void shellNotificationButton_Click(object sender, EventArgs e)
        {
            ShellNotificationWindow shellNotifiWin = new ShellNotificationWindow();
            shellNotifiWin.ShowDialog(this);
        }

        /// <summary>
        /// Handle Toast Display
        /// </summary>
        void toastButton_Click(object sender, EventArgs e)
        {
            // Shows a short message over this form for Toast.LongDuration; no window is created
            // and nothing is stored.
            Toast.Show(this, "啊哈！Toast！",Toast.LongDuration);
        }

        /// <summary>
        /// Builds a new 50-item list on every click and hands it to a PopupDialog as its content,
        /// with three buttons below it.
        /// </summary>
        private void popupDialogButton_Click(object sender, EventArgs e)
        {
            // 列表
            ListBox list = new ListBox();
            list.Size = new Size(400, 500);
            list.ForeColor = Color.White;

            // Items are numbered from 1: i+1 makes the first item end in "_1" and the last in
            // "_50"; each is created with null as its second argument.
            for (int i = 0; i < 50; i++)
            {
                ListItem listItem = new ListItem("俺是列表项_" + (i + 1).ToString(), null);
                list.Items.Add(listItem);
            }

            // 弹出式对话框
            PopupDialog popDlgFromControl = new PopupDialog("俺是对话框！", list);

            // Of the three buttons only btn1 gets a Click handler here; the first and third are
            // added with none attached.
            PopupDialogButton btn0 = new PopupDialogButton("关闭");
            popDlgFromControl.Buttons.Add(btn0);

            PopupDialogButton btn1 = new PopupDialogButton("取消");
            btn1.Click += new EventHandler(btn1_Click);
            popDlgFromControl.Buttons.Add(btn1);

            PopupDialogButton btn2 = new PopupDialogButton("不知道干啥");
            popDlgFromControl.Buttons.Add(btn2);

            // Unlike the demo windows opened by the other handlers, this dialog is shown with no
            // owner argument.
            popDlgFromControl.ShowDialog();
        }

        private void btn1_Click(object sender, EventArgs e)
        {
            MessageBox.Show("你点击了“取消”按钮！");
        }

        /// <summary>
        /// Any status other than Detached only reports; removal reports and then ends the
        /// application.
        /// </summary>
        private void UsbConnection_StatusChanged(object sender, UsbConnectionEventArgs e)
        {
            if (e.Status == UsbConnectionStatus.Detached)
            {
                MessageBox.Show("USB: " + e.Status.ToString() + ", Exit");
                // AnimationOut is set before Exit so that leaving plays Slide6, matching the exit
                // path in toolbar_ButtonClick.
                this.AnimationOut = AnimationType.Slide6;
                Application.Exit();
            }
            else
                MessageBox.Show("USB: " + e.Status.ToString());
        }

        private void toolbar_ButtonClick(object sender, ToolBar.ButtonEventArgs e)
        {
            switch (e.Index)
            {
                case ToolBarButtonIndex.LeftTextButton:
                    // The application ends only on Yes; any other answer leaves the form open and
                    // falls through to break.
                    if (MessageBox.DialogResult.Yes == MessageBox.Show("是否要退出?",
                        "警告", MessageBox.MessageBoxButtons.YesNo))
                    {
                        // Exit
                        this.AnimationOut = AnimationType.Slide6;
                        Application.Exit();
                    }
                    break;
                case ToolBarButtonIndex.RightTextButton:
                    {
                        // Opens the same window type as listControlButton_Click, but here the
                        // result is checked and a notice follows only when ShowDialog returns
                        // DialogResult.Yes.
                        ListWindow win = new ListWindow();
                        if (DialogResult.Yes == win.ShowDialog(this))
                        {
                            MessageBox.Show("DialogResult=Yes", "提示");
                        }
                        break;
                    }
                case ToolBarButtonIndex.MiddleTextButton:
                    // Both serial numbers are read from DeviceEnv at click time and shown in one
                    // message, separated by a newline.
                    MessageBox.Show("IMEI序列号" + DeviceEnv.IMEISerialNumber + "\n" + "设备序列号" + DeviceEnv.DeviceSerialNumber);
                    break;
                default:
                    break;
            }
        }

		private void listControlButton_Click(object sender, EventArgs e)
		{
			ListWindow win = new ListWindow();
            win.ShowDialog(this);
		}

        private void basicControlButton_Click(object sender, EventArgs e)
        {
            // 由於仿手機介面，WaitDialog使用進入畫面，請先開啟等待畫面，以免畫面轉場的視覺效果失去作用。
            WaitDialog.Begin(this);

            Thread.Sleep(1000); // 主執行緒暫停1秒，並顯示等待畫面。

            // End is called before BasicControlWindow is created and shown, so the wait screen has
            // closed by the time that window opens.
            WaitDialog.End();

            BasicControlWindow win = new BasicControlWindow();
            win.ShowDialog(this);
        }

		private void telephonyButton_Click(object sender, EventArgs e)
		{
			PhoneWindow win = new PhoneWindow();
            win.ShowDialog(this);
		}

		private void gravityButton_Click(object sender, EventArgs e)
		{
			GravitySensorWindow win = new GravitySensorWindow();
            win.ShowDialog(this);
		}

        private void pictureButton_Click(object sender, EventArgs e)
        {
            PictureWindow win = new PictureWindow();
            win.ShowDialog(this);
        }

        private void irSensorButton_Click(object sender, EventArgs e)
        {
            IRSensorWindow win = new IRSensorWindow();
            win.ShowDialog(this);
        }

		private void touchButton_Click(object sender, EventArgs e)
		{
			MultiTouchWindow win = new MultiTouchWindow();
            win.ShowDialog(this);
		}

        private void gridMenuButton_Click(object sender, EventArgs e)
        {
            GridMenuWindow win = new GridMenuWindow();
            win.ShowDialog(this);
        }

        private void buttonBarButton_Click(object sender, EventArgs e)
        {
            ButtonBarWindowWindow win = new ButtonBarWindowWindow();
            win.ShowDialog(this);
        }

        private void progressButton_Click(object sender, EventArgs e)
        {
            PopupProgressWindow win = new PopupProgressWindow();
            win.ShowDialog(this);
        }

        private void eglButton_Click(object sender, EventArgs e)
        {
            DemoEglWindow win = new DemoEglWindow();
            win.ShowDialog(this);
        }

        private void scrollableWinButton_Click(object sender, EventArgs e)
        {
            ScrollableWindow win = new ScrollableWindow();
            win.ShowDialog(this);
        }

        private void COMButton_Click(object sender, EventArgs e)
        {
            COMWindow win = new COMWindow();
            win.ShowDialog(this);
        }
	}
}
