/*
 * Tests the KeyBoard script editor by reflection. field sets controls, and click calls a private
 * handler with the named button as sender, which lets one handler serve several buttons.
 * new_editor builds a Main and fills listBox1–3 only where they are null, because KeyBoard works
 * on that Main's lists. The first test writes a step of each kind, saves and reloads the file,
 * parses every line with FormInfo.analyse_step and checks that closing copies the steps back to
 * Main. The other tests cover where new steps go, moving and deleting, and split_transfer.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace AutoFillApp.Tests
{
    public class KeyBoardTests
    {
        private const BindingFlags ANY = BindingFlags.NonPublic | BindingFlags.Instance;

        private static T field<T>(KeyBoard p_kb, string p_name)
        {
            return (T)typeof(KeyBoard).GetField(p_name, ANY).GetValue(p_kb);
        }

        private static object call(KeyBoard p_kb, string p_name, params object[] p_args)
        {
            return typeof(KeyBoard).GetMethod(p_name, ANY).Invoke(p_kb, p_args);
        }

        // Clicks a button the way the form wires it: the handler gets the button as sender.
        private static void click(KeyBoard p_kb, string p_handler, string p_button)
        {
            call(p_kb, p_handler, field<Button>(p_kb, p_button), EventArgs.Empty);
        }

        private static KeyBoard new_editor(out Main p_main)
        {
            p_main = new Main();
            p_main.listBox1 ??= new ListBox();
            p_main.listBox2 ??= new ListBox();
            p_main.listBox3 ??= new ListBox();
            return new KeyBoard(p_main);
        }

        private static string[] items(ListBox p_listbox)
        {
            return p_listbox.Items.Cast<object>().Select(i => i.ToString()).ToArray();
        }

        [Fact]
        public void steps_written_in_the_editor_save_load_back_parse_and_go_back_to_main()
        {
            KeyBoard kb = new_editor(out Main main);
            // With insert mode off, every new step is appended at the end, which keeps the
            // expected order below.
            FormInfo.is_insert_step = false;
            field<ComboBox>(kb, "cboKey1").SelectedItem = "Tab";
            field<NumericUpDown>(kb, "nudKeyNum").Value = 3;
            click(kb, "btnAddKey_Click", "btnAddKey");
            field<ComboBox>(kb, "cboKey1").SelectedItem = "Ctrl";
            field<ComboBox>(kb, "cboKey2").SelectedItem = "V";
            field<NumericUpDown>(kb, "nudKeyNum").Value = 1;
            click(kb, "btnAddKey_Click", "btnAddKey");
            field<NumericUpDown>(kb, "nudX1").Value = 100;
            field<NumericUpDown>(kb, "nudY1").Value = 200;
            field<NumericUpDown>(kb, "nudX2").Value = 300;
            field<NumericUpDown>(kb, "nudY2").Value = 400;
            // The seven cboMouse entries use the same coordinates. Indexes 0–2 give M with one
            // point, 3–4 give MR and 5 gives MD with both corners, and 6 gives CI.
            for (int i = 0; i < 7; i++)
            {
                field<ComboBox>(kb, "cboMouse").SelectedIndex = i;
                click(kb, "btnAddMouse_Click", "btnAddMouse");
            }
            field<ComboBox>(kb, "cboColumn").SelectedItem = "L3";
            click(kb, "btnAddData_Click", "btnAddData");
            field<ComboBox>(kb, "cboColumn").SelectedItem = "L2";
            // btnAddData_Click adds D when btnAddData is the sender and T when btnAddTransfer is.
            click(kb, "btnAddData_Click", "btnAddTransfer");
            field<NumericUpDown>(kb, "nudDelay").Value = 5;
            click(kb, "btnAddDelay_Click", "btnAddDelay");
            // The same handler adds R with the delay of 5 for btnAddDelay and P for btnAddPause.
            click(kb, "btnAddDelay_Click", "btnAddPause");

            string path = Path.Combine(Path.GetTempPath(), "kb_test.AFF");
            call(kb, "save_file", path, true);
            string[] lines = File.ReadAllLines(path);
            // The file's first line records the primary screen's size, the same header that
            // ScriptList drops when loading.
            Assert.Equal("[screen=" + Screen.PrimaryScreen.Bounds.Width + "*" + Screen.PrimaryScreen.Bounds.Height + "]", lines[0]);
            ListBox loaded = new ListBox();
            Assert.True((bool)call(kb, "read_file", path, loaded));

            // analyse_step gives each step as type, value and count. Delay and pause have no
            // value, so the middle entry is null, and the count is 1 unless one was set.
            string[][] expected =
            {
                new[] { "K", "Tab", "3" }, new[] { "K", "Ctrl+V", "1" },
                new[] { "M", "1&100,200", "1" }, new[] { "M", "2&100,200", "1" }, new[] { "M", "3&100,200", "1" },
                new[] { "MR", "1&100,200-300,400", "1" }, new[] { "MR", "2&100,200-300,400", "1" },
                new[] { "MD", "1&100,200-300,400", "1" }, new[] { "CI", "1&100,200-300,400", "1" },
                new[] { "D", "L3", "1" }, new[] { "T", "L2", "1" }, new[] { "R", null, "5" }, new[] { "P", null, "1" }
            };
            Assert.Equal(expected, items(loaded).Select(FormInfo.analyse_step).ToArray());

            // Closing hands the steps back to Main.
            FormInfo.user_path = Path.GetTempPath();
            call(kb, "KeyBoard_FormClosing", kb, new FormClosingEventArgs(CloseReason.UserClosing, false));
            Assert.Equal(items(kb.listBox1), items(main.listBox1));
            File.Delete(path);
        }

        [Fact]
        public void new_step_goes_after_the_selection_in_insert_mode_else_at_the_end_and_steps_move_and_delete()
        {
            KeyBoard kb = new_editor(out _);
            kb.listBox1.Items.AddRange(new object[] { "|暂停|", "{单击Tab键}", "{单击Enter键}" });
            kb.listBox1.SelectedIndex = 0;
            FormInfo.is_insert_step = true;
            click(kb, "btnAddDelay_Click", "btnAddDelay");
            // With insert mode on, the new step goes right after the selected index 0, at index 1.
            Assert.Equal("|延迟*1|", kb.listBox1.Items[1]);
            FormInfo.is_insert_step = false;
            kb.listBox1.SelectedIndex = 0;
            click(kb, "btnAddDelay_Click", "btnAddDelay");
            // With insert mode off, the step goes at the end, index 4 of five, even though index 0
            // is selected.
            Assert.Equal("|延迟*1|", kb.listBox1.Items[4]);

            // The list starts as 暂停, 延迟, Tab, Enter, 延迟. Moving Tab from index 2 up and then down
            // twice puts it at index 3, behind Enter, because the selection follows the moved
            // step. Deleting it leaves the four expected items.
            kb.listBox1.SelectedIndex = 2;
            click(kb, "btnMove_Click", "btnUp");
            click(kb, "btnMove_Click", "btnDown");
            click(kb, "btnMove_Click", "btnDown");
            call(kb, "btnDelete_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "|暂停|", "|延迟*1|", "{单击Enter键}", "|延迟*1|" }, items(kb.listBox1));
        }

        [Fact]
        public void split_transfer_lists_the_steps_after_the_caret_of_the_selected_line()
        {
            KeyBoard kb = new_editor(out _);
            ListBox source = new ListBox();
            ListBox target = new ListBox();
            // Whatever follows ^ in the selected line is split on spaces into separate steps, and
            // with nothing selected the target list ends up empty.
            source.Items.AddRange(new object[] { "男^{单击Down键} {单击Enter键}", "女^{单击Down键*2}" });
            source.SelectedIndex = 0;
            kb.split_transfer(source, target);
            Assert.Equal(new[] { "{单击Down键}", "{单击Enter键}" }, items(target));
            source.SelectedIndex = -1;
            kb.split_transfer(source, target);
            Assert.Empty(target.Items);
        }
    }
}
