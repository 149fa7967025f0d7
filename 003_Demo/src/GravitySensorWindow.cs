using System.Threading;
using BribeVan.Presentation;
using BribeVan.Core;

namespace Demo
{
    /// <summary>
    /// Polls the gravity sensor and shows its X, Y and Z values in a label.
    /// </summary>
    class GravitySensorWindow : DemoWindowBase
    {
        Timer timer;

        Label label = new BribeVan.Presentation.Label();
        public GravitySensorWindow()
            : base()
        {
            label.Location = new System.Drawing.Point(10, 80);
            this.Controls.Add(label);
            // The first tick fires at once and later ticks every 100 ms, on a thread-pool thread
            // rather than the UI thread.
            timer = new Timer(new TimerCallback(OnTimer), null, 0, 100);
        }

        private void OnTimer(object state)
        {
            GravityData data = GravitySensor.Instance.Data;
            label.Text = string.Format("X = {0}, Y = {1}, Z = {2}", data.X, data.Y, data.Z);
        }

        protected override void Dispose(bool disposing)
        {
            if (timer != null)
            {
                // The timer is stopped before the base dispose so the callback is not scheduled
                // after this point.
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
