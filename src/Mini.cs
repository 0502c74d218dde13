using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AutoFillApp
{
    /// <summary>
    /// The small window shown while a run goes: current step, rows done, elapsed seconds, the
    /// delay countdown or the paused state, and the stop and pause hotkeys.
    /// </summary>
    public partial class Mini : Form
    {
        public bool is_count_down;
        public int count_down_num;
        public Point mouse_pt;
        public int total_seconds;
        // The mouse trace marks of the current row.
        private List<Form> _labels = new List<Form>();

        public Mini()
        {
            InitializeComponent();
        }

        // The run keeps the keyboard focus in the target window. A window manager honours neither
        // this nor TopMost on a second Show, so the mini is a WS_POPUP window like the marks.
        protected override bool ShowWithoutActivation => true;

        protected override CreateParams CreateParams => MarkWindow.popup(base.CreateParams);

        private void Mini_VisibleChanged(object sender, EventArgs e)
        {
            this.timer1.Enabled = this.Visible;
            if (!this.Visible)
                return;
            // mini_position: 1 top-left, 2 top-right, 3 bottom-right, 4 bottom-left of the working area.
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            int left = FormInfo.mini_position == 2 || FormInfo.mini_position == 3 ? area.Right - this.Width : area.Left;
            int top = FormInfo.mini_position == 3 || FormInfo.mini_position == 4 ? area.Bottom - this.Height : area.Top;
            this.Location = new Point(left, top);
            show_info();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            ++this.total_seconds;
            // While paused the paused text blinks: is_pause_show flips every second.
            if (FormInfo.is_pause)
                FormInfo.is_pause_show = !FormInfo.is_pause_show;
            show_info();
        }

        private void show_info()
        {
            this.lblStep.Text = "当前步骤：" + FormInfo.now_step;
            this.lblCount.Text = string.Format("已完成：{0}/{1}  用时：{2}秒", FormInfo.finish_count, FormInfo.do_count, this.total_seconds);
            if (this.is_count_down)
                this.lblState.Text = string.Format("延迟倒计时：{0}秒", this.count_down_num);
            else if (FormInfo.is_pause)
                this.lblState.Text = FormInfo.is_pause_show ? "已暂停，按F11继续" : "";
            else
                this.lblState.Text = "";
        }

        /// <summary>
        /// Marks the click point on the screen. The mark's top-left corner is mouse_pt, one pixel
        /// right of and below the click, so a later click on the same point still reaches the target.
        /// </summary>
        public void create_label()
        {
            MarkWindow mark = new MarkWindow(new Rectangle(this.mouse_pt, new Size(8, 8)));
            mark.Show();
            this._labels.Add(mark);
        }

        public void dispose_label()
        {
            foreach (Form mark in this._labels)
                mark.Dispose();
            this._labels.Clear();
        }

        private void Mini_Paint(object sender, PaintEventArgs e)
        {
            FormInfo.set_border(this, e.Graphics, 1, Color.Olive);
        }
    }
}
