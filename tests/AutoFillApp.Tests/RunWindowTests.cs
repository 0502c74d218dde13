using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AutoFillApp.Tests
{
    public class RunWindowTests
    {
        const BindingFlags ANY = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        static T field<T>(object p_obj, string p_name) => (T)p_obj.GetType().GetField(p_name, ANY).GetValue(p_obj);

        static void call(object p_obj, string p_name, params object[] p_args) => p_obj.GetType().GetMethod(p_name, ANY).Invoke(p_obj, p_args);

        /// <summary>Pumps messages until p_done, for p_ms at most.</summary>
        static bool pump(Func<bool> p_done, int p_ms)
        {
            var watch = Stopwatch.StartNew();
            while (!p_done() && watch.ElapsedMilliseconds < p_ms) { Application.DoEvents(); Thread.Sleep(20); }
            return p_done();
        }

        static void xdotool(string p_args) => Process.Start("xdotool", p_args).WaitForExit();

        /// <summary>Chooses p_title in WindowList; returns the title handed back.</summary>
        static string choose_window(string p_title)
        {
            string chosen = null;
            var list = new WindowList(new WindowList.set_window(t => chosen = t));
            list.Show();
            var items = field<ListBox>(list, "listBox1");
            Assert.Contains(p_title, items.Items.Cast<string>());
            items.SelectedItem = p_title;
            field<Button>(list, "btnOK").PerformClick();
            return chosen;
        }

        [Fact]
        public void window_list_chooses_an_open_window()
        {
            using var target = new Form { Text = "填单目标（选择窗口）" };
            target.Show();
            pump(() => false, 300);
            Assert.Equal(target.Text, choose_window(target.Text));
            Assert.True(FormInfo.activate_window_ex(FormInfo.window_handle));
        }

        [Fact]
        public void mini_shows_progress_countdown_and_pause()
        {
            using var mini = new Mini();
            FormInfo.now_step = "2.{单击Tab键}";
            (FormInfo.mini_position, FormInfo.do_count, FormInfo.finish_count, FormInfo.is_pause, mini.total_seconds) = (1, 2, 1, false, 4);
            mini.Show();
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Assert.Equal(area.Location, mini.Location);
            var state = field<Label>(mini, "lblState");
            string tick() { call(mini, "timer1_Tick", null, EventArgs.Empty); return state.Text; }
            Assert.Equal("", tick());
            Assert.Equal("当前步骤：2.{单击Tab键}", field<Label>(mini, "lblStep").Text);
            Assert.Equal("已完成：1/2  用时：5秒", field<Label>(mini, "lblCount").Text);
            (mini.is_count_down, mini.count_down_num) = (true, 3);
            Assert.Equal("延迟倒计时：3秒", tick());
            // Paused, it blinks.
            (mini.is_count_down, FormInfo.is_pause, FormInfo.is_pause_show) = (false, true, false);
            Assert.Equal("已暂停，按F11继续", tick());
            Assert.Equal("", tick());
            FormInfo.is_pause = false;
            mini.Hide();
            FormInfo.mini_position = 3;
            mini.Show();
            Assert.Equal(new Point(area.Right - mini.Width, area.Bottom - mini.Height), mini.Location);
        }

        [Fact]
        public void click_indicator_lets_clicks_through_and_closes_itself()
        {
            using var target = new Form();
            int doubles = 0;
            target.MouseDoubleClick += (s, e) => ++doubles;
            target.Show();
            pump(() => false, 300);
            var point = target.PointToScreen(new Point(100, 80));
            var mark = new ClickIndicator(point);
            mark.Show();
            Assert.Equal(point.X, mark.Left + mark.Width / 2);
            pump(() => false, 100);
            xdotool("mousemove " + point.X + " " + point.Y + " click --repeat 2 --delay 80 1 mousemove restore");
            Assert.True(pump(() => doubles == 1, 1000));
            Assert.True(pump(() => mark.IsDisposed, 2000));
        }

        [Fact]
        public void mouse_hook_reports_screen_clicks_until_stopped()
        {
            // do_execute starts it on the UI thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var events = new List<string>();
            var hook = new MouseHook.MouseHook();
            hook.MouseDown += (s, e) => events.Add("down " + e.Button + " " + e.X + "," + e.Y);
            hook.MouseUp += (s, e) => events.Add("up " + e.Button + " " + e.X + "," + e.Y);
            hook.Start();
            pump(() => false, 300);
            xdotool("mousemove 310 220 click 3 mousemove restore");
            xdotool("mousemove 320 230 click 1 mousemove restore");
            Assert.True(pump(() => events.Count >= 4, 3000));
            Assert.Equal(new[] { "down Right 310,220", "up Right 310,220", "down Left 320,230", "up Left 320,230" }, events);
            hook.Stop();
            xdotool("click 1");
            pump(() => false, 500);
            Assert.Equal(4, events.Count);
        }
        const string TARGET = @"using System.Linq; using System.Windows.Forms;
class T { static void Main(string[] a) {
  var f = new Form { Text = a[1] }; var b = new[] { new TextBox(), new TextBox { Top = 60 } }; int d = 0;
  b[1].MouseDoubleClick += (s, e) => d++;
  b[1].KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { System.IO.File.AppendAllText(a[0], b[0].Text + ""|"" + b[1].Text + ""|"" + d + ""\n""); b[0].Text = b[1].Text = """"; d = 0; } };
  f.Controls.AddRange(b);
  f.Shown += (s, e) => System.Console.WriteLine(string.Join("" "", b.Select(t => t.PointToScreen(new System.Drawing.Point(20, 5))).Select(p => p.X + "","" + p.Y)));
  Application.Run(f); } }";

        /// <summary>Another program; Enter appends "box1|box2|double clicks" to p_out.</summary>
        static Process start_target(string p_out, string p_title, out string[] p_points)
        {
            string src = Path.GetTempFileName() + ".cs";
            File.WriteAllText(src, TARGET);
            Process.Start("mcs", "-r:System.Windows.Forms -r:System.Drawing " + src).WaitForExit();
            var target = Process.Start(new ProcessStartInfo("mono", src.Replace(".cs", ".exe") + " " + p_out + " " + p_title) { UseShellExecute = false, RedirectStandardOutput = true });
            p_points = target.StandardOutput.ReadLine().Split(' ');
            return target;
        }

        /// <summary>Main set up as Main_Load does, without Login and the closing handlers.</summary>
        static Main new_main(string[] p_steps)
        {
            var main = new Main();
            foreach (string name in new[] { "Load", "FormClosing", "FormClosed" })
            {
                var e = typeof(Form).GetEvent(name);
                e.RemoveEventHandler(main, Delegate.CreateDelegate(e.EventHandlerType, main, "Main_" + name));
            }
            TestDb.sign_in_new_user(true);
            FormInfo.set_user_path();
            foreach (var (key, value) in new[] { ("mouse_interval", "500"), ("is_window_max", "N"), ("is_mouse_trace", "Y") })
                FormInfo.write_user_config("advance", key, value);
            main.fmMini = new Mini();
            main.Show();
            FormInfo.RegisterHotKey(main.Handle, 101, 0, Keys.F10);
            FormInfo.RegisterHotKey(main.Handle, 102, 0, Keys.F11);
            main.listBox1.Items.AddRange(p_steps);
            return main;
        }

        /// <summary>Clicks Execute, runs p_during, waits for the end; returns the messages.</summary>
        static List<string> execute(Main p_main, Action p_during)
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var texts = TestDb.messages(() =>
            {
                call(p_main, "btnExcute_Click", p_main, EventArgs.Empty);
                p_during();
                pump(() => !field<Thread>(p_main, "run_thread").IsAlive, 60000);
            });
            return texts;
        }

        [Fact]
        public void run_fills_csv_rows_into_the_chosen_window()
        {
            string csv = Path.GetTempFileName(), output = Path.GetTempFileName();
            File.WriteAllText(csv, "张三,13800000001\r\n李四,13800000002\r\n");
            var target = start_target(output, "填单目标（执行）", out string[] points);
            var pointer = Cursor.Position;
            using var main = new_main(new[] { "1.<鼠标左键单击(" + points[0] + ")>", "2.[复制粘贴数据L1]", "3.<鼠标左键双击(" + points[1] + ")>", "4.[复制粘贴数据L2]", "5.{单击Enter键}", "6.|延迟*2|" });
            try
            {
                call(main, "csv_import", csv, false);
                field<RadioButton>(main, "rbtn3").Checked = true;
                choose_window("填单目标（执行）");
                var mini = main.fmMini;
                bool mini_seen = false; // delay counted down, clicks traced
                var texts = execute(main, () => mini_seen = pump(() => mini.Visible && field<Label>(mini, "lblState").Text.StartsWith("延迟倒计时") && field<List<Form>>(mini, "_labels").Count == 2, 15000));
                Assert.True(mini_seen);
                Assert.Equal(new[] { "执行完成2行" }, texts);
                Assert.Equal(new[] { "张三|13800000001|1", "李四|13800000002|1" }, File.ReadAllLines(output));
                Assert.All(main.dataGridView1.Rows.Cast<DataGridViewRow>(), r => Assert.Equal("OK", r.Cells[0].Value));
                Assert.True(main.Visible && !mini.Visible);
                Assert.Equal(2L, Convert.ToInt64(TestDb.scalar("SELECT finish_count FROM af_admin WHERE id=@p0", FormInfo.user_info.admin_id)));
                Assert.True(field<List<ClickIndicator>>(main, "_clickIndicators").Count >= 4);
            }
            finally
            {
                target.Kill();
                // Later keys go to the window there.
                FormInfo.SetCursorPos(pointer.X, pointer.Y);
            }
        }

        // A run started at a selected transfer step begins with the steps that step stands for.
        [Fact]
        public void run_from_a_selected_transfer_step_begins_with_its_steps()
        {
            string csv = Path.GetTempFileName(), output = Path.GetTempFileName();
            File.WriteAllText(csv, "北京\r\n");
            var target = start_target(output, "填单目标（转换步骤）", out string[] points);
            var pointer = Cursor.Position;
            using var main = new_main(new[] { "{单击B键}", "[转换数据L1]" });
            try
            {
                main.listBox2.Items.Add("北京^<鼠标左键单击(" + points[1] + ")> {单击A键} {单击Enter键}");
                call(main, "csv_import", csv, false);
                field<RadioButton>(main, "rbtn3").Checked = true;
                choose_window("填单目标（转换步骤）");
                main.listBox1.SelectedIndex = 1;
                Assert.Equal(new[] { "执行完成1行" }, execute(main, () => { }));
                Assert.Equal(new[] { "|a|0" }, File.ReadAllLines(output));
            }
            finally
            {
                target.Kill();
                FormInfo.SetCursorPos(pointer.X, pointer.Y);
            }
        }

        [Fact]
        public void f11_pauses_and_f10_stops_a_longer_run()
        {
            using var main = new_main(new[] { "{单击Tab键}", "|延迟*1|" });
            field<RadioButton>(main, "rbtn4").Checked = true;
            field<NumericUpDown>(main, "nudRunNum").Value = 20;
            using var target = new Form { Text = "填单目标（热键）" };
            target.Show();
            choose_window("填单目标（热键）");
            string paused = "";
            var texts = execute(main, () =>
            {
                pump(() => FormInfo.finish_count >= 1, 10000);
                xdotool("key F11");
                pump(() => false, 1000);
                int at = FormInfo.finish_count;
                pump(() => false, 2500);
                paused = FormInfo.is_pause + " " + (FormInfo.finish_count - at);
                xdotool("key F11");
                pump(() => FormInfo.finish_count > at, 5000);
                xdotool("key F10");
            });
            Assert.Equal("True 0", paused);
            Assert.False(FormInfo.is_pause || FormInfo.is_stop);
            Assert.InRange(FormInfo.finish_count, 2, 8);
            Assert.Equal(new[] { string.Format("中途结束，执行完成{0}行)\n", FormInfo.finish_count) }, texts);
        }
    }
}
