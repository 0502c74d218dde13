using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AutoFillApp
{
    /// <summary>
    /// A small red top-most window that marks a point on the screen and never takes the focus
    /// from the window being filled. WS_POPUP keeps it out of the window manager's hands, which
    /// would otherwise give it a minimum size and the focus.
    /// </summary>
    public class MarkWindow : Form
    {
        public MarkWindow(Rectangle p_bounds)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.BackColor = Color.Red;
            this.MinimumSize = new Size(1, 1);
            this.Bounds = p_bounds;
        }

        protected override bool ShowWithoutActivation => true;

        protected override CreateParams CreateParams => popup(base.CreateParams);

        public static CreateParams popup(CreateParams p_cp)
        {
            p_cp.Style |= unchecked((int)0x80000000);
            return p_cp;
        }
    }

    /// <summary>
    /// A red frame centred on a click point that closes itself after half a second. The frame is
    /// four bars, this window being the top one, so the point itself stays open and a second
    /// click there (a double click) still reaches the window below.
    /// </summary>
    public class ClickIndicator : MarkWindow
    {
        private const int SIZE = 21, BAR = 3;
        private Timer _timer = new Timer() { Interval = 500 };
        private List<Form> _bars = new List<Form>();

        public ClickIndicator(Point p_point) : base(new Rectangle(p_point.X - SIZE / 2, p_point.Y - SIZE / 2, SIZE, BAR))
        {
            this._bars.Add(new MarkWindow(new Rectangle(this.Left, this.Top + SIZE - BAR, SIZE, BAR)));
            this._bars.Add(new MarkWindow(new Rectangle(this.Left, this.Top, BAR, SIZE)));
            this._bars.Add(new MarkWindow(new Rectangle(this.Left + SIZE - BAR, this.Top, BAR, SIZE)));
            this._timer.Tick += new EventHandler(this.timer_Tick);
            this._timer.Start();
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
