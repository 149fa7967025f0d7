using BribeVan.Presentation;
using BribeVan.Core;

namespace Demo
{
    /// <summary>
    /// Polls the gravity sensor and shows its X, Y and Z values in a label.
    /// </summary>
    class GravitySensorWindow : DemoWindowBase
    {
        System.Windows.Forms.Timer timer;

        Label label = new BribeVan.Presentation.Label();
        public GravitySensorWindow()
            : base()
        {
            label.Location = new System.Drawing.Point(10, 80);
            this.Controls.Add(label);
            // The timer ticks every 100 ms on the UI thread, which runs its queue while it waits.
            timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += new System.EventHandler(OnTimer);
            timer.Start();
        }

        private void OnTimer(object sender, System.EventArgs e)
        {
            GravityData data = GravitySensor.Instance.Data;
            label.Text = string.Format("X = {0}, Y = {1}, Z = {2}", data.X, data.Y, data.Z);
        }

        protected override void Dispose(bool disposing)
        {
            if (timer != null)
            {
                // The timer is stopped before the base dispose so it does not tick after this
                // point.
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
