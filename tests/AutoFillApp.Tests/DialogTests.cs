/*
 * Drives the program's dialogs by reflection: field sets private controls and call invokes private
 * handlers, so no window has to be clicked. Config is checked round trip: btnSave_Click saves,
 * FormInfo.get_config reads the values back into the static settings, and a new dialog shows them
 * again. ScriptList and Pay run against the database, which covers loading a cloud script into a
 * Main, deleting it after a Yes answer, and creating and reusing an unpaid order. Tests that
 * change static FormInfo settings set them back, because every later test shares them.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace AutoFillApp.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Both helpers look up non-public instance members only, so a renamed or public member
        /// makes GetField or GetMethod return null and the test fails with a
        /// NullReferenceException.
        /// </summary>
        static T field<T>(object p_form, string p_name) =>
            (T)p_form.GetType().GetField(p_name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p_form);

        static void call(object p_form, string p_name, params object[] p_args) =>
            p_form.GetType().GetMethod(p_name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p_form, p_args);

        [Fact]
        public void config_saves_the_settings_that_the_next_run_reads()
        {
            FormInfo.user_info.admin_id = 900016;
            using (var fm = new Config())
            {
                field<NumericUpDown>(fm, "nudKeyInterval").Value = 150;
                field<NumericUpDown>(fm, "nudMouseInterval").Value = 700;
                field<NumericUpDown>(fm, "nudClipInterval").Value = 90;
                field<CheckBox>(fm, "chkMouseEffect").Checked = false;
                field<CheckBox>(fm, "chkWindowMax").Checked = false;
                field<CheckBox>(fm, "chkMouseTrace").Checked = true;
                // Index 0 is saved as mini_position 1 and shows again as 左上角, so the stored value
                // is the index plus one.
                field<ComboBox>(fm, "cboMiniPosition").SelectedIndex = 0;
                call(fm, "btnSave_Click", null, EventArgs.Empty);
            }
            // The statics are set to values the save did not use, so the asserts only pass if
            // get_config really reads the saved ones back.
            FormInfo.key_interval = FormInfo.mouse_interval = FormInfo.clip_interval = FormInfo.mini_position = 0;
            FormInfo.is_mouse_effect = FormInfo.is_window_max = true;
            FormInfo.is_mouse_trace = false;
            FormInfo.get_config();
            Assert.Equal(new[] { 150, 700, 90, 1 }, new[] { FormInfo.key_interval, FormInfo.mouse_interval, FormInfo.clip_interval, FormInfo.mini_position });
            Assert.Equal(new[] { false, false, true }, new[] { FormInfo.is_mouse_effect, FormInfo.is_window_max, FormInfo.is_mouse_trace });
            // The next opening shows the saved values.
            using (var fm = new Config())
            {
                call(fm, "show_config");
                Assert.Equal(700, field<NumericUpDown>(fm, "nudMouseInterval").Value);
                Assert.True(field<CheckBox>(fm, "chkMouseTrace").Checked);
                Assert.Equal("左上角", field<ComboBox>(fm, "cboMiniPosition").Text);
            }
            // Puts the shared settings back to these values so later tests don't run with the
            // saved ones.
            FormInfo.key_interval = FormInfo.clip_interval = 200;
            FormInfo.mouse_interval = 2000;
            FormInfo.mini_position = 3;
            FormInfo.is_mouse_effect = FormInfo.is_window_max = true;
            FormInfo.is_mouse_trace = false;
        }

        [Fact]
        public void script_list_loads_a_cloud_script_into_main_and_deletes_it_after_yes()
        {
            int admin_id = TestDb.sign_in_new_user(false);
            var screen = Screen.PrimaryScreen.Bounds;
            // The script text starts with a header giving the primary screen's size, and loading
            // keeps only the two step lines in Main.listBox1.
            MySqlHelper.add_user_script("AFF", "录入", "[screen=" + screen.Width + "*" + screen.Height + "]\r\n{单击Tab键}\r\n<鼠标左键单击(10,20)>");
            var main = new Main();
            using var fm = new ScriptList(main);
            call(fm, "show_script_list");
            var list = field<ListBox>(fm, "listBox1");
            list.SelectedItem = "录入";
            // Loading also records the script name, switches Main to tabPage1, brings tabControl1
            // to the front and logs one "cloud" run under the name with ".AFF" added.
            call(fm, "btnLoad_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "{单击Tab键}", "<鼠标左键单击(10,20)>" }, main.listBox1.Items.Cast<string>());
            Assert.Equal("录入", FormInfo.script_name_aff);
            Assert.Same(main.tabPage1, main.tabControl1.SelectedTab);
            Assert.Equal(0, main.Controls.GetChildIndex(main.tabControl1)); // in front of Main's placeholder label
            // COUNT(*) comes back as a long, hence 1L.
            Assert.Equal(1L, TestDb.scalar("SELECT COUNT(*) FROM af_user_script_log WHERE admin_id=@p0 AND script_class='cloud' AND script_path='录入.AFF'", admin_id));

            // The confirmation is answered Yes; Main's cloud script list drops it too.
            main.comboBox1.Items.Add("录入");
            list.SelectedItem = "录入";
            TestDb.messages(() => call(fm, "btnDelete_Click", null, EventArgs.Empty), DialogResult.Yes);
            // Deleting removes the name from the dialog's list and from Main.comboBox1, and leaves
            // no AFF script on the server.
            Assert.Empty(list.Items);
            Assert.Empty(main.comboBox1.Items);
            Assert.Equal(0, MySqlHelper.get_script_list("AFF").Rows.Count);
        }

        [Fact]
        public void pay_order_stays_unpaid_until_marked_paid_then_refresh_makes_a_member()
        {
            int admin_id = TestDb.sign_in_new_user(false);
            // is_refresh_user is cleared first so that its later true value shows the selection
            // set it.
            FormInfo.is_refresh_user = false;
            using var fm = new Pay();
            call(fm, "Pay_Load", null, EventArgs.Empty);
            var list = field<ListBox>(fm, "listBox1");
            // Selecting a type creates an order and shows its pay image in pictureBox1.
            list.SelectedIndex = 0; // 月度会员 30 元
            Assert.NotNull(field<PictureBox>(fm, "pictureBox1").Image);
            Assert.True(FormInfo.is_refresh_user);
            var orders = MySqlHelper.get_user_orders();
            Assert.Single(orders.Rows);
            string order_no = orders.Rows[0]["net_order_no"].ToString();
            // The amount 3000 is the 30 元 price in hundredths, and the pay URL is the pay/pay_url
            // setup value followed by the order number.
            Assert.Equal(MySqlHelper.get_setup("pay", "pay_url") + order_no, MySqlHelper.get_pay_url("month", 3000));

            // Choosing the type again reuses the unpaid order.
            list.SelectedIndex = -1;
            list.SelectedIndex = 0;
            Assert.Single(MySqlHelper.get_user_orders().Rows);

            // Nothing in the program marks the order paid: the account stays free.
            Assert.False(MySqlHelper.refresh_user_info());
            Assert.False(FormInfo.user_info.is_vip);
            // Updating the order with status "test" at the same amount is enough for the next
            // refresh to report a change and make the account a member.
            MySqlHelper.update_user_order_proc(order_no, 3000, "test");
            Assert.True(MySqlHelper.refresh_user_info());
            Assert.True(FormInfo.user_info.is_vip);
        }
    }
}
