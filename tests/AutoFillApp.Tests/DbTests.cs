/*
 * Exercises the stored procedures through MySqlHelper against a live database, and uses
 * TestDb.scalar and TestDb.exec to read and alter tables directly where the helper methods do not
 * expose the state. Each test makes a fresh account from the clock's tick count, so runs never
 * reuse an address. Sign-ins go through check_login or TestDb.sign_in_new_user and leave the
 * static FormInfo.user_info set, so most tests end with clear_user_info. Results are checked as
 * numeric codes, where 1 is success and 2 or 3 are the refusals each test names.
 */
using System;
using Xunit;

namespace AutoFillApp.Tests
{
    /// <summary>
    /// The stored procedures of db/autofill.sql through MySqlHelper (needs stubs/start.sh).
    /// </summary>
    public class DbTests
    {
        /// <summary>
        /// Tick counts make each account unique, and the capital letters let the tests check that
        /// the stored account and the code lookups are lowercased.
        /// </summary>
        static string new_account() { return "T" + DateTime.Now.Ticks + "@Test.example"; }

        static string auth_code(string p_account)
        {
            // Has the server issue a code for the account, then reads it back from af_auth_code so
            // the test can use it without the mail; LOWER is needed because the account has
            // capitals.
            MySqlHelper.get_auth_code_proc(p_account);
            return Convert.ToString(TestDb.scalar("SELECT auth_code FROM af_auth_code WHERE email=LOWER(@p0)", p_account));
        }

        [Fact]
        public void register_user_checks_code_and_account()
        {
            FormInfo.is_network = true;
            string account = new_account();
            // A code that was never issued is expected to give 2 before any code exists for the
            // account.
            Assert.Equal(2, MySqlHelper.register_user_proc("000000x", account, "abc123", "新用户"));
            string code = auth_code(account);
            Assert.Equal(1, MySqlHelper.register_user_proc(code, account, "abc123", "新用户"));
            Assert.Equal(account.ToLower(), TestDb.scalar("SELECT account FROM af_admin WHERE email=LOWER(@p0)", account));
            // Registering the same account again, even with a fresh valid code, is expected to
            // give 3.
            Assert.Equal(3, MySqlHelper.register_user_proc(auth_code(account), account, "abc123", "新用户"));
            Assert.True(MySqlHelper.check_login(account, "abc123", out string msg), msg);
            // check_login leaves the account signed in, so the shared user state is cleared for
            // later tests.
            MySqlHelper.clear_user_info();
        }

        [Fact]
        public void update_user_password_checks_account_and_code()
        {
            TestDb.sign_in_new_user(false);
            string account = FormInfo.user_info.account;
            MySqlHelper.clear_user_info();
            // An account that was never registered gives 3, even though a code was issued for it.
            Assert.Equal(3, MySqlHelper.update_user_password(auth_code("x" + account), "x" + account, "new123"));
            string code = auth_code(account);
            Assert.Equal(2, MySqlHelper.update_user_password(code + "1", account, "new123"));
            // The correct code is aged by 301 in create_time's units, and it then fails with 2
            // like the wrong code did, so codes expire; only a newly issued code gives 1.
            TestDb.exec("UPDATE af_auth_code SET create_time=create_time-301 WHERE email=@p0", account);
            Assert.Equal(2, MySqlHelper.update_user_password(code, account, "new123"));
            Assert.Equal(1, MySqlHelper.update_user_password(auth_code(account), account, "new123"));
            // After the change the old password no longer signs in.
            Assert.False(MySqlHelper.check_login(account, "abc123", out string msg));
            Assert.True(MySqlHelper.check_login(account, "new123", out msg), msg);
            MySqlHelper.clear_user_info();
        }

        [Fact]
        public void allow_admin_login_keeps_to_login_num()
        {
            // Each allowed login returns a new, larger id, and a refusal returns 0. With the
            // account's starting limit, the second login displaces the first, which set_user_alive
            // then reports as gone. With login_num raised to 2, a third login is allowed and a
            // fourth is refused until the second row is deleted. The final count of 2 shows the
            // displaced first row was removed.
            int admin_id = TestDb.sign_in_new_user(false);
            int first = FormInfo.user_info.login_id;
            int second = MySqlHelper.allow_admin_login(admin_id);
            Assert.True(second > first);
            Assert.False(MySqlHelper.set_user_alive(first));
            Assert.True(MySqlHelper.set_user_alive(second));
            TestDb.exec("UPDATE af_admin SET login_num=2 WHERE id=@p0", admin_id);
            Assert.True(MySqlHelper.allow_admin_login(admin_id) > second);
            Assert.Equal(0, MySqlHelper.allow_admin_login(admin_id));
            MySqlHelper.del_admin_login_proc(second);
            Assert.True(MySqlHelper.allow_admin_login(admin_id) > 0);
            Assert.Equal(2L, TestDb.scalar("SELECT COUNT(*) FROM af_admin_login WHERE admin_id=@p0", admin_id));
        }

        [Fact]
        public void paid_order_extends_due_date()
        {
            // create_user_order_proc refuses a reused order number and the unknown type "none".
            // get_pay_url finds the unpaid order by type and amount. The first "paid" update
            // returns the new due date and a second one returns "".
            TestDb.sign_in_new_user(false);
            Assert.False(FormInfo.user_info.is_vip);
            string no = "N" + DateTime.Now.Ticks;
            Assert.True(MySqlHelper.create_user_order_proc("month", no, "wxpay", 3000, "http://pay/" + no, 1, "月度会员"));
            Assert.False(MySqlHelper.create_user_order_proc("month", no, "wxpay", 3000, "http://pay/" + no, 1, "月度会员"));
            Assert.False(MySqlHelper.create_user_order_proc("none", no + "x", "wxpay", 3000, "http://pay/", 1, ""));
            Assert.Equal("http://pay/" + no, MySqlHelper.get_pay_url("month", 3000));
            string due = MySqlHelper.update_user_order_proc(no, 3000, "paid");
            // Only the first ten characters, the yyyy-MM-dd part, are compared: "month" adds 30
            // days from today for an account that was not a member.
            Assert.Equal(DateTime.Now.AddDays(30).ToString("yyyy-MM-dd"), due.Substring(0, 10));
            Assert.Equal("", MySqlHelper.update_user_order_proc(no, 3000, "paid"));
            Assert.True(MySqlHelper.refresh_user_info());
            Assert.True(FormInfo.user_info.is_vip);
            Assert.Equal(due, FormInfo.user_info.due_date);
            // refresh_user_info is true right after the payment and false on the next call, when
            // nothing has changed.
            Assert.False(MySqlHelper.refresh_user_info());
            // Once paid, the order is no longer listed by get_user_orders.
            Assert.Equal(0, MySqlHelper.get_user_orders().Rows.Count);
            MySqlHelper.clear_user_info();
        }

        [Fact]
        public void set_user_script_log_counts_runs()
        {
            // Two runs of the same script share one log row, and logging is refused once signed
            // out.
            int admin_id = TestDb.sign_in_new_user(true);
            Assert.True(MySqlHelper.set_user_script_log("cloud", "a.AFF"));
            Assert.True(MySqlHelper.set_user_script_log("cloud", "a.AFF"));
            Assert.Equal(1, MySqlHelper.get_user_script_logs().Rows.Count);
            // run_count is compared with an int, not a long as COUNT(*) results are elsewhere, so
            // the column must come back as a 32-bit integer for the boxed values to be equal.
            Assert.Equal(2, TestDb.scalar("SELECT run_count FROM af_user_script_log WHERE admin_id=@p0", admin_id));
            MySqlHelper.clear_user_info();
            Assert.False(MySqlHelper.set_user_script_log("cloud", "a.AFF"));
        }
    }
}
