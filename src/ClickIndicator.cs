using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AutoFillApp
{
    /// <summary>
    /// A small top-most ring centred on a click point that closes itself after half a second.
    /// </summary>
    public class ClickIndicator : Form
    {
        private const int SIZE = 20;
        private Timer _timer = new Timer() { Interval = 500 };

        public ClickIndicator(Point p_point)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.BackColor = Color.Red;
            this.MinimumSize = new Size(1, 1);
            this.Size = new Size(SIZE, SIZE);
            this.Location = new Point(p_point.X - SIZE / 2, p_point.Y - SIZE / 2);
            // The ring leaves the point itself open, so a second click there (a double click)
            // still reaches the window below.
            GraphicsPath ring = new GraphicsPath();
            ring.AddEllipse(0, 0, SIZE, SIZE);
            GraphicsPath hole = new GraphicsPath();
            hole.AddEllipse(5, 5, SIZE - 10, SIZE - 10);
            this.Region = new Region(ring);
            this.Region.Exclude(hole);
            this._timer.Tick += new EventHandler(this.timer_Tick);
            this._timer.Start();
        }

        // The click's target window keeps the keyboard focus.
        protected override bool ShowWithoutActivation => true;

        private void timer_Tick(object sender, EventArgs e)
        {
            this._timer.Stop();
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this._timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
