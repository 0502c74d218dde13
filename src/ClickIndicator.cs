using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AutoFillApp
{
    /// <summary>
    /// A small top-most red frame centred on a click point that closes itself after half a second.
    /// The frame is four bars, this window being the top one, so the point itself stays open and
    /// a second click there (a double click) still reaches the window below.
    /// </summary>
    public class ClickIndicator : Form
    {
        private const int SIZE = 21, BAR = 3;
        private Timer _timer = new Timer() { Interval = 500 };
        private List<Form> _bars = new List<Form>();

        private class Bar : Form
        {
            protected override bool ShowWithoutActivation => true;
        }

        public ClickIndicator(Point p_point)
        {
            int left = p_point.X - SIZE / 2, top = p_point.Y - SIZE / 2;
            set_bar(this, new Rectangle(left, top, SIZE, BAR));
            foreach (Rectangle rect in new Rectangle[] { new Rectangle(left, top + SIZE - BAR, SIZE, BAR), new Rectangle(left, top, BAR, SIZE), new Rectangle(left + SIZE - BAR, top, BAR, SIZE) })
            {
                Bar bar = new Bar();
                set_bar(bar, rect);
                this._bars.Add(bar);
            }
            this._timer.Tick += new EventHandler(this.timer_Tick);
            this._timer.Start();
        }

        // The click's target window keeps the keyboard focus.
        protected override bool ShowWithoutActivation => true;

        private static void set_bar(Form p_bar, Rectangle p_rect)
        {
            p_bar.FormBorderStyle = FormBorderStyle.None;
            p_bar.ShowInTaskbar = false;
            p_bar.StartPosition = FormStartPosition.Manual;
            p_bar.TopMost = true;
            p_bar.BackColor = Color.Red;
            p_bar.MinimumSize = new Size(1, 1);
            p_bar.Bounds = p_rect;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            foreach (Form bar in this._bars)
                bar.Visible = this.Visible;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            this._timer.Stop();
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this._timer.Dispose();
                foreach (Form bar in this._bars)
                    bar.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
