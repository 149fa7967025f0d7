using System;
using System.Drawing;
using BribeVan.Presentation;

namespace Demo
{
    /// <summary>
    /// Shows where the screen is touched: each press on the touch area adds its point to the list
    /// below it.
    /// </summary>
    class MultiTouchWindow : DemoWindowBase
    {
        Label touchArea = new Label();
        Label pointsLabel = new Label();
        string points = string.Empty;

        public MultiTouchWindow()
            : base()
        {
            touchArea.Location = new Point(0, 0);
            touchArea.Size = new Size(this.Width, 480);
            touchArea.Text = "请触摸此区域";
            // The area gets the native mouse notifications, which raise its mouse events.
            touchArea.NotifyMessage = true;
            touchArea.LButtonDown += new MouseEventHandler(touchArea_LButtonDown);
            this.Controls.Add(touchArea);

            pointsLabel.Location = new Point(0, 490);
            pointsLabel.Size = new Size(this.Width, 120);
            pointsLabel.Text = "触摸点:";
            this.Controls.Add(pointsLabel);
        }

        void touchArea_LButtonDown(object sender, MouseEventArgs e)
        {
            points += string.Format(" ({0},{1})", e.X, e.Y);
            pointsLabel.Text = "触摸点:" + points;
        }
    }
}
