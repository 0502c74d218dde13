using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AutoFillApp.Tests
{
    public class RunWindowTests
    {
        static T field<T>(object p_obj, string p_name) =>
            (T)p_obj.GetType().GetField(p_name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(p_obj);

        static void call(object p_obj, string p_name, params object[] p_args) =>
            p_obj.GetType().GetMethod(p_name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(p_obj, p_args);

        /// <summary>Runs the message loop until p_done or p_ms milliseconds have passed.</summary>
        static bool pump(Func<bool> p_done, int p_ms)
        {
            var watch = Stopwatch.StartNew();
            while (!p_done() && watch.ElapsedMilliseconds < p_ms) { Application.DoEvents(); Thread.Sleep(20); }
            return p_done();
        }

        static void xdotool(string p_args) => Process.Start("xdotool", p_args).WaitForExit();

        [Fact]
        public void window_list_chooses_an_open_window()
        {
            using var target = new Form { Text = "填单目标" + Environment.TickCount, StartPosition = FormStartPosition.Manual, Location = new Point(50, 50) };
            target.Show();
            pump(() => false, 300);
            string chosen = null;
            var list = new WindowList(new WindowList.set_window(t => chosen = t));
            list.Show();
            var items = field<ListBox>(list, "listBox1");
            Assert.Contains(target.Text, items.Items.Cast<string>());
            Assert.DoesNotContain(list.Text, items.Items.Cast<string>());
            items.SelectedItem = target.Text;
            field<Button>(list, "btnOK").PerformClick();
            Assert.Equal(target.Text, chosen);
            Assert.True(list.IsDisposed);
            var title = new StringBuilder(256);
            FormInfo.GetWindowText(FormInfo.window_handle, title, title.Capacity);
            Assert.Equal(target.Text, title.ToString());
            Assert.True(FormInfo.activate_window_ex(FormInfo.window_handle));
        }

        [Fact]
        public void mini_shows_progress_countdown_and_pause()
        {
            using var mini = new Mini();
            FormInfo.mini_position = 3;
            FormInfo.now_step = "2.{单击Tab键}";
            FormInfo.do_count = 2;
            FormInfo.finish_count = 1;
            FormInfo.is_pause = false;
            mini.total_seconds = 4;
            mini.Show();
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Assert.Equal(new Point(area.Right - mini.Width, area.Bottom - mini.Height), mini.Location);
            Assert.True(field<System.Windows.Forms.Timer>(mini, "timer1").Enabled);
            call(mini, "timer1_Tick", null, EventArgs.Empty);
            Assert.Equal("当前步骤：2.{单击Tab键}", field<Label>(mini, "lblStep").Text);
            Assert.Equal("已完成：1/2  用时：5秒", field<Label>(mini, "lblCount").Text);
            Assert.Equal("F10 停止  F11 暂停", field<Label>(mini, "lblKey").Text);
            var state = field<Label>(mini, "lblState");
            Assert.Equal("", state.Text);
            mini.is_count_down = true;
            mini.count_down_num = 3;
            call(mini, "timer1_Tick", null, EventArgs.Empty);
            Assert.Equal("延迟倒计时：3秒", state.Text);
            // Paused: the text blinks, one second on and one off.
            mini.is_count_down = false;
            FormInfo.is_pause = true;
            FormInfo.is_pause_show = false;
            call(mini, "timer1_Tick", null, EventArgs.Empty);
            Assert.Equal("已暂停，按F11继续", state.Text);
            call(mini, "timer1_Tick", null, EventArgs.Empty);
            Assert.Equal("", state.Text);
            FormInfo.is_pause = false;
            mini.Hide();
            FormInfo.mini_position = 1;
            mini.Show();
            Assert.Equal(area.Location, mini.Location);
            Assert.Equal(8, mini.total_seconds);
        }

        [Fact]
        public void mouse_trace_marks_sit_beside_the_click_and_go_with_the_row()
        {
            using var mini = new Mini();
            mini.mouse_pt = new Point(201, 151);
            mini.create_label();
            mini.mouse_pt = new Point(301, 251);
            mini.create_label();
            var marks = new List<Form>(field<List<Form>>(mini, "_labels"));
            Assert.Equal(new[] { new Point(201, 151), new Point(301, 251) }, marks.ConvertAll(m => m.Location));
            Assert.All(marks, m => Assert.True(m.Visible && m.TopMost));
            mini.dispose_label();
            Assert.All(marks, m => Assert.True(m.IsDisposed));
        }

        [Fact]
        public void click_indicator_frames_the_point_lets_clicks_through_and_closes_itself()
        {
            using var target = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(200, 100), Size = new Size(300, 200) };
            int doubles = 0;
            target.MouseDoubleClick += (s, e) => ++doubles;
            target.Show();
            pump(() => false, 300);
            var point = target.PointToScreen(new Point(100, 80));
            var mark = new ClickIndicator(point);
            mark.Show();
            Assert.True(mark.TopMost);
            Assert.Equal(point.X, mark.Left + mark.Width / 2);
            Assert.True(mark.Top < point.Y - 5);
            pump(() => false, 100);
            xdotool("mousemove " + point.X + " " + point.Y + " click --repeat 2 --delay 80 1");
            Assert.True(pump(() => doubles == 1, 1000));
            Assert.True(pump(() => mark.IsDisposed, 2000));
        }

        [Fact]
        public void mouse_hook_reports_screen_clicks_until_stopped()
        {
            var events = new List<string>();
            var hook = new MouseHook.MouseHook();
            hook.MouseDown += (s, e) => events.Add("down " + e.Button + " " + e.X + "," + e.Y);
            hook.MouseUp += (s, e) => events.Add("up " + e.Button + " " + e.X + "," + e.Y);
            hook.Start();
            pump(() => false, 300);
            xdotool("mousemove 310 220 click 3");
            xdotool("mousemove 320 230 click 1");
            Assert.True(pump(() => events.Count >= 4, 3000));
            Assert.Equal(new[] { "down Right 310,220", "up Right 310,220", "down Left 320,230", "up Left 320,230" }, events);
            hook.Stop();
            xdotool("click 1");
            pump(() => false, 500);
            Assert.Equal(4, events.Count);
        }
    }
}
