/*
 * Drives the Camera wrapper from a demo window. The constructor only lays out three buttons and
 * labels the middle toolbar button. The camera is created, bound to the window handle and started
 * in OnLoad, and released in OnClosing. Each settings button steps one camera property and wraps
 * at the end, then ShowSettings rewrites all three labels from what the camera reports. A photo
 * goes from the toolbar click through TakePhoto, which focuses, names a file and reports the
 * outcome.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using BribeVan.COM;
using BribeVan.Presentation;

namespace Demo
{
    /// <summary>
    /// Camera preview with buttons that step the photo size, mode and brightness; the middle
    /// toolbar button focuses and takes a photo into the Photos folder beside the exe.
    /// </summary>
    class CameraWindow : DemoWindowBase
    {
        /// <summary>
        /// This is null until OnLoad runs; the handlers and OnClosing use it without a check, so
        /// they need the window to have been shown.
        /// </summary>
        Camera camera;
        Button sizeButton = new Button();
        Button modeButton = new Button();
        Button brightnessButton = new Button();

        public CameraWindow()
            : base()
        {
            sizeButton.Location = new Point(10, 400);
            sizeButton.Click += new EventHandler(sizeButton_Click);
            modeButton.Location = new Point(250, 400);
            modeButton.Click += new EventHandler(modeButton_Click);
            brightnessButton.Location = new Point(10, 510);
            brightnessButton.Click += new EventHandler(brightnessButton_Click);
            this.Controls.Add(sizeButton);
            this.Controls.Add(modeButton);
            this.Controls.Add(brightnessButton);

            toolbar.SetTextButton(ToolBarButtonIndex.MiddleTextButton, true, true, "拍照");
        }

        /// <summary>
        /// The camera previews into this window, so it starts once the window handle exists.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            camera = new Camera();
            camera.InitDevice(this.HWnd);
            camera.PreviewAreaAlphaValue = 15;
            camera.StartPreview();
            ShowSettings();
        }

        private void ShowSettings()
        {
            sizeButton.Text = "尺寸: " + camera.PhotoSize;
            modeButton.Text = "模式: " + camera.Mode;
            brightnessButton.Text = "亮度: " + camera.BrightnessLevel;
        }

        void sizeButton_Click(object sender, EventArgs e)
        {
            // VGA, XGA, UXGA, QXGA, then VGA again.
            camera.PhotoSize = camera.PhotoSize == PhotoSize.QXGA ? PhotoSize.VGA : camera.PhotoSize - 1;
            ShowSettings();
        }

        void modeButton_Click(object sender, EventArgs e)
        {
            // Mode moves one enum value up per tap; Incandescent wraps back to Auto.
            camera.Mode = camera.Mode == CameraMode.Incandescent ? CameraMode.Auto : camera.Mode + 1;
            ShowSettings();
        }

        void brightnessButton_Click(object sender, EventArgs e)
        {
            // Level_6 wraps to Level_1; every other level moves one up.
            camera.BrightnessLevel = camera.BrightnessLevel == BrightnessLevel.Level_6 ? BrightnessLevel.Level_1 : camera.BrightnessLevel + 1;
            ShowSettings();
        }

        protected override void toolbar_ButtonClick(object sender, ToolBar.ButtonEventArgs e)
        {
            base.toolbar_ButtonClick(sender, e);
            if (e.Index == ToolBarButtonIndex.MiddleTextButton)
            {
                TakePhoto();
            }
        }

        /// <summary>
        /// Focuses first, waiting up to two seconds, then shoots.
        /// </summary>
        private void TakePhoto()
        {
            camera.StartAF();
            for (int i = 0; i < 20 && !camera.IsAFCompleted; i++)
            {
                Thread.Sleep(100);
            }
            // Autofocus is stopped whether or not it finished, and the shot is taken either way.
            camera.StopAF();

            string folder = Path.Combine(Application.StartupPath, "Photos");
            Directory.CreateDirectory(folder);
            // A timestamp down to the millisecond keeps each file name apart from earlier shots;
            // CreateDirectory leaves an existing folder as it is.
            camera.PhotoFilePath = Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".jpg");
            // The bool from TakePhoto chooses between the saved-path message and the failure
            // message.
            if (camera.TakePhoto())
                MessageBox.Show("照片已保存到 " + camera.PhotoFilePath, "拍照");
            else
                MessageBox.Show("拍照失败", "拍照");
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // This releases the camera device that OnLoad created.
            camera.Dispose();
        }
    }
}
