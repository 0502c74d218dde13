/*
 * Runs Main's own logic on a real, shown form and uses reflection to call private methods and to
 * read or set private fields. Instead of signing in, tests put a user built in memory into
 * FormInfo.user_info. TestDb.messages collects message box texts, so each refusal can be checked
 * by its exact text. Covered are the csv import and its free-account cap, the checks before a run,
 * the run limit, auto_save and auto_load, the editor hand-off, the maximize and restore layout,
 * and the click indicator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace AutoFillApp.Tests
{
    public class MainTests
    {
        const BindingFlags ANY = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        /// <summary>
        /// Main as the program makes it, shown, but without Load's Login, the Activated timer and
        /// the closing handlers (FormClosed ends the process).
        /// </summary>
        static Main new_main()
        {
            Main main = new Main();
            // Removing a delegate matches on target and method, so a new delegate to the same
            // method on this instance detaches the one that is already attached.
            main.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, "Main_Load");
            main.Activated -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, "Main_Activated");
            main.FormClosing -= (FormClosingEventHandler)Delegate.CreateDelegate(typeof(FormClosingEventHandler), main, "Main_FormClosing");
            main.FormClosed -= (FormClosedEventHandler)Delegate.CreateDelegate(typeof(FormClosedEventHandler), main, "Main_FormClosed");
            main.Show();
            return main;
        }

        static object call(object p_obj, string p_name, params object[] p_args)
        {
            try
            {
                return p_obj.GetType().GetMethod(p_name, ANY).Invoke(p_obj, p_args);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrowing the inner exception lets a failing method report its own exception
                // rather than TargetInvocationException.
                throw ex.InnerException;
            }
        }

        static T field<T>(object p_obj, string p_name) => (T)p_obj.GetType().GetField(p_name, ANY).GetValue(p_obj);

        static List<string> messages(Action p_action) => TestDb.messages(p_action);

        static void set_user(bool p_is_vip, int p_finish_count = 0)
        {
            // Only the fields these tests read are set, and finish_count feeds the run-limit
            // check.
            UserInfo user = new UserInfo { admin_id = 990001, login_id = 1, account = "tester", is_vip = p_is_vip, finish_count = p_finish_count };
            FormInfo.user_info = user;
        }

        static string write_csv()
        {
            string path = Path.Combine(Path.GetTempPath(), "main_tests.csv");
            // The file has three data rows under a title row, and a free account is expected to
            // stop after two of them.
            File.WriteAllText(path, "姓名,电话\r\n张三,13800000001\r\n李四,13800000002\r\n王五,13800000003\r\n");
            return path;
        }

        [Fact]
        public void csv_import_fills_the_grid_and_stops_after_two_rows_for_a_free_account()
        {
            string path = write_csv();
            Main main = new_main();
            try
            {
                set_user(false);
                List<string> texts = messages(() => call(main, "csv_import", path, true));
                Assert.Equal(new[] { "非VIP会员只能导入2条数据" }, texts);
                Assert.Equal(2, main.dataGridView1.Rows.Count);
                Assert.Equal("L1(姓名)", main.dataGridView1.Columns[1].Name);
                Assert.Equal("李四", main.dataGridView1.Rows[1].Cells[1].Value);
                // Column 0 holds the 1-based row number as an int, so the second row holds 2.
                Assert.Equal(2, main.dataGridView1.Rows[1].Cells[0].Value);

                set_user(true);
                // With false, the title row counts as data, which gives 4 rows and plain column
                // names such as L2.
                texts = messages(() => call(main, "csv_import", path, false));
                Assert.Empty(texts);
                Assert.Equal(4, main.dataGridView1.Rows.Count);
                Assert.Equal("L2", main.dataGridView1.Columns[2].Name);
            }
            finally
            {
                main.Dispose();
            }
        }

        /// <summary>
        /// btnExcute_Click as the Execute button runs it; each refusal is one message box.
        /// </summary>
        static List<string> execute(Main p_main) => messages(() => call(p_main, "btnExcute_Click", p_main, EventArgs.Empty));

        static void fill(Main p_main, string[] p_steps, int p_rows)
        {
            p_main.listBox1.Items.Clear();
            p_main.listBox1.Items.AddRange(p_steps);
            p_main.dataGridView1.Rows.Clear();
            // sign_column is given 2 before any rows are added, and each row then gets its number
            // and one value.
            call(p_main, "sign_column", p_main.dataGridView1, 2);
            for (int i = 0; i < p_rows; i++)
                p_main.dataGridView1.Rows.Add(i + 1, "北京");
        }

        [Fact]
        public void execute_refuses_a_run_that_cannot_start()
        {
            Main main = new_main();
            Form target = new Form { Text = "目标窗口" };
            target.Controls.Add(new TextBox());
            target.Show();
            try
            {
                set_user(true);
                // A handle of 0 counts as no target window chosen.
                FormInfo.window_handle = 0;
                Assert.Equal(new[] { "请加载或创建执行脚本\n" }, execute(main));

                fill(main, new[] { "{单击Tab键}" }, 1);
                Assert.Equal(new[] { "请选择执行窗口\n" }, execute(main));

                // A real handle from a shown form gets past the window check, so the later checks
                // can be reached.
                FormInfo.window_handle = target.Handle.ToInt32();
                fill(main, new[] { "{单击Tab键}" }, 0);
                Assert.Equal(new[] { "无数据行，请导入需要执行的数据" }, execute(main));

                fill(main, new[] { "[复制粘贴数据L1]" }, 0);
                // A step that reads L1 with no rows gives its own message, different from plain
                // steps with no rows.
                Assert.Equal(new[] { "步骤中有数据行，请导入需要执行的数据" }, execute(main));

                fill(main, new[] { "{单击Tab键}", "[复制粘贴数据L1]" }, 1);
                // rbtn4 selects running without data, which is refused while a step reads data.
                field<RadioButton>(main, "rbtn4").Checked = true;
                Assert.Equal(new[] { "脚本中有数据行，不能无数据运行" }, execute(main));

                fill(main, new[] { "[转换数据L1]" }, 1);
                // A [转换数据L1] step is refused while listBox2 holds no transfer script.
                field<RadioButton>(main, "rbtn3").Checked = true;
                Assert.Equal(new[] { "有转换数据行，请先加载转换脚本" }, execute(main));
                // None of the refused runs started a run thread.
                Assert.Null(field<System.Threading.Thread>(main, "run_thread"));
            }
            finally
            {
                FormInfo.window_handle = 0;
                target.Dispose();
                main.Dispose();
            }
        }

        [Fact]
        public void execute_refuses_a_free_account_past_the_run_limit()
        {
            Main main = new_main();
            try
            {
                // The limit is set to 10. A free account with 11 runs is refused, one with exactly
                // 10 goes on, and a member with 11 also goes on, so only a free account past the
                // limit is stopped.
                main.GetType().GetField("_execute_count_limit", ANY).SetValue(main, 10);
                set_user(false, 11);
                Assert.Equal(new[] { "您的使用次数已超过限制，请购买会员再运行，感谢您的支持！" }, execute(main));
                // The refusal comes before the mouse hook is installed.
                Assert.Null(field<object>(main, "_mouseHook"));

                // At the limit, and for a member past it, the run goes on to do_execute.
                set_user(false, 10);
                // Reaching the empty-script message shows the run got past the limit check.
                Assert.Equal(new[] { "请加载或创建执行脚本\n" }, execute(main));
                set_user(true, 11);
                Assert.Equal(new[] { "请加载或创建执行脚本\n" }, execute(main));
            }
            finally
            {
                main.Dispose();
            }
        }

        [Fact]
        public void auto_save_then_auto_load_gives_the_grid_and_lists_back()
        {
            set_user(true);
            // set_user_path sets FormInfo.user_path, where auto_save writes the three .auto files
            // removed below.
            FormInfo.set_user_path();
            Main main = new_main();
            Main main2 = new_main();
            try
            {
                messages(() => call(main, "csv_import", write_csv(), true));
                main.listBox1.Items.AddRange(new[] { "1.{单击Tab键}", "2.[转换数据L1]" });
                main.listBox2.Items.Add("张三^{单击Tab键} {单击Enter键}");
                call(main, "auto_save");

                Label lblData = field<Label>(main2, "lblData");
                // Before loading, the placeholder label is shown in place of the grid.
                Assert.True(lblData.Visible);
                main2.auto_load();
                Assert.Equal(3, main2.dataGridView1.Rows.Count);
                // Cells are compared as strings, because a reloaded value need not keep its
                // original type, such as the int row number.
                for (int r = 0; r < 3; r++)
                    for (int c = 0; c < 3; c++)
                        Assert.Equal(Convert.ToString(main.dataGridView1.Rows[r].Cells[c].Value), Convert.ToString(main2.dataGridView1.Rows[r].Cells[c].Value));
                Assert.Equal("L2(电话)", main2.dataGridView1.Columns[2].Name);
                Assert.Equal(main.listBox1.Items, main2.listBox1.Items);
                Assert.Equal(main.listBox2.Items, main2.listBox2.Items);
                // set_clear_form swaps the placeholders for the grid and the step tabs.
                Assert.True(main2.dataGridView1.Visible && main2.tabControl1.Visible);
                Assert.False(lblData.Visible || field<Label>(main2, "lblStep").Visible);
            }
            finally
            {
                foreach (string name in new[] { "todo.auto", "runstep.auto", "transfer.auto" })
                    File.Delete(FormInfo.user_path + name);
                main.Dispose();
                main2.Dispose();
            }
        }

        // 打开脚本编辑器 opens the editor on Main's steps; closing it hands the edits back and shows the button again.
        [Fact]
        public void editor_opened_without_a_dialog_edits_mains_steps_and_gives_the_button_back()
        {
            Main main = new_main();
            // The editor must exist before button10 is clicked, because the click opens this
            // instance.
            main.fmKeyboard = new KeyBoard(main);
            try
            {
                main.listBox1.Items.AddRange(new[] { "{单击Tab键}", "|暂停|" });
                main.listBox2.Items.Add("男^{单击Down键}");
                main.button10.PerformClick();
                // Opening the editor hides button10 and copies listBox1 and listBox2 into the
                // editor.
                Assert.True(main.fmKeyboard.Visible && !main.button10.Visible);
                Assert.Equal(main.listBox1.Items, main.fmKeyboard.listBox1.Items);
                Assert.Equal(main.listBox2.Items, main.fmKeyboard.listBox2.Items);
                main.fmKeyboard.listBox1.Items.RemoveAt(0);
                FormInfo.user_path = Path.GetTempPath();
                main.fmKeyboard.Close();
                // Closing the editor returns its edited list, with the first step removed, and
                // shows button10 again.
                Assert.Equal("|暂停|", Assert.Single(main.listBox1.Items));
                Assert.True(main.button10.Visible && !main.fmKeyboard.Visible);
            }
            finally
            {
                main.fmKeyboard.Dispose();
                main.Dispose();
            }
        }

        // Maximize then restore, twice, gives the transfer step list its place back.
        [Fact]
        public void maximize_then_restore_gives_the_lists_their_places_back()
        {
            // Not shown: WindowState is then what btnMax sets, with no window manager to ask.
            using Main main = new Main();
            // listBox3's place before maximizing is what both restores are checked against.
            ListBox listBox3 = field<ListBox>(main, "listBox3");
            (int top, int height) = (listBox3.Top, listBox3.Height);
            // As Main_Load keeps them.
            foreach (var (name, value) in new[] { ("_tw", main.Width), ("_th", main.Height), ("_listBox3_Top", top), ("_listBox3_Height", height) })
                main.GetType().GetField(name, ANY).SetValue(main, value);
            for (int i = 0; i < 2; i++)
            {
                // btnMax_Click toggles maximize and restore. The loop runs twice to show that
                // restoring works again after a second maximize.
                call(main, "btnMax_Click", null, EventArgs.Empty);
                Assert.True(listBox3.Top > top);
                call(main, "btnMax_Click", null, EventArgs.Empty);
                Assert.Equal((top, height), (listBox3.Top, listBox3.Height));
            }
        }

        [Fact]
        public void mouse_hook_clicks_show_an_indicator_only_while_a_run_shows_clicks()
        {
            Main main = new_main();
            try
            {
                // Turning is_mouse_effect on is not enough: while _is_show_click is false a click
                // adds no indicator.
                FormInfo.is_mouse_effect = true;
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 200, 150, 0);
                call(main, "MouseHookOnMouseDown", null, click);
                // DoEvents lets queued UI work finish before the indicator list is read.
                Application.DoEvents();
                List<ClickIndicator> indicators = field<List<ClickIndicator>>(main, "_clickIndicators");
                Assert.Empty(indicators);

                main.GetType().GetField("_is_show_click", ANY).SetValue(main, true);
                // The hook calls on a thread of its own.
                System.Threading.Thread hook = new System.Threading.Thread(() => call(main, "MouseHookOnMouseDown", null, click));
                hook.Start();
                hook.Join();
                Application.DoEvents();
                // With _is_show_click set, the click from the hook thread adds exactly one
                // indicator.
                Assert.Single(indicators);
                // The indicator is closed here so that its window does not outlive the test.
                indicators[0].Close();
            }
            finally
            {
                main.Dispose();
            }
        }
    }
}
