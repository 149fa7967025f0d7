using System;
using System.ComponentModel;
using System.Drawing;
using BribeVan.Core;
using BribeVan.Presentation;

namespace Demo
{
    /// <summary>
    /// Opens the IR proximity sensor and shows near or far each time its message arrives; the
    /// middle toolbar button steps the sensor level.
    /// </summary>
    class IRSensorWindow : DemoWindowBase
    {
        /// <summary>
        /// The message the sensor posts to this window when something comes near or goes away.
        /// </summary>
        const uint IRSensorMessage = 0x8000 + 0x0101;

        Label detectionLabel = new Label();
        Label levelLabel = new Label();

        public IRSensorWindow()
            : base()
        {
            detectionLabel.Location = new Point(10, 80);
            detectionLabel.Size = new Size(460, 60);
            detectionLabel.Text = "红外探测: 等待中";
            this.Controls.Add(detectionLabel);

            levelLabel.Location = new Point(10, 160);
            levelLabel.Size = new Size(460, 60);
            this.Controls.Add(levelLabel);

            toolbar.SetTextButton(ToolBarButtonIndex.MiddleTextButton, true, true, "灵敏度");
        }

        /// <summary>
        /// The sensor is registered on the window handle, which exists from here on.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            IRSensor.Open();
            IRSensor.RegisterNotify(this.HWnd, IRSensorMessage);
            ShowLevel();
        }

        protected override void WndProc(uint message, uint wParam, uint lParam)
        {
            if (message == IRSensorMessage)
            {
                detectionLabel.Text = IRSensor.GetDetection() ? "红外探测: 接近" : "红外探测: 远离";
            }
            base.WndProc(message, wParam, lParam);
        }

        private void ShowLevel()
        {
            levelLabel.Text = "灵敏度: " + IRSensor.GetLevel();
        }

        protected override void toolbar_ButtonClick(object sender, ToolBar.ButtonEventArgs e)
        {
            base.toolbar_ButtonClick(sender, e);
            if (e.Index == ToolBarButtonIndex.MiddleTextButton)
            {
                // High, Medium, Low, then High again.
                IRSensorLevel level = IRSensor.GetLevel();
                IRSensor.SetLevel(level >= IRSensorLevel.Low ? IRSensorLevel.High : level + 1);
                ShowLevel();
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            IRSensor.UnRegisterNotify(this.HWnd);
            IRSensor.Close();
        }
    }
}
