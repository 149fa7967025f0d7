/*
 * Builds a page with a full-width scroll panel holding one Camera button, and opens a CameraWindow
 * as a modal dialog owned by this window each time the button is clicked.
 */
using System;
using BribeVan.Core;
using BribeVan.Presentation;
using BribeVan.Drawing;
using System.Drawing;
using BribeVan;
using BribeVan.COM;

namespace Demo
{
    class COMWindow : DemoWindowBase
    {
        ScrollableControl scrollPanel = new BribeVan.Presentation.ScrollableControl();
        Button cameraButton = new BribeVan.Presentation.Button();
        public COMWindow():base()
        {
            scrollPanel = new BribeVan.Presentation.ScrollableControl();
            // The panel leaves the bottom 70 pixels of the window uncovered.
            scrollPanel.Size = new System.Drawing.Size(this.Width, this.Height - 70);
            scrollPanel.Location = new Point(0, 0);
            this.Controls.Add(scrollPanel);

            cameraButton.Text = "Camera";
            cameraButton.Location = new Point(10, 10);
            cameraButton.Click += new EventHandler(cameraButton_Click);
            scrollPanel.Controls.Add(cameraButton);
        }

        void cameraButton_Click(object sender, EventArgs e)
        {
            // A new CameraWindow is created on every click.
            CameraWindow cameraWindow = new CameraWindow();
            cameraWindow.ShowDialog(this);
        }
    }
}
