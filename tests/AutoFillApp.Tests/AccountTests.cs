using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace AutoFillApp.Tests
{
    /// <summary>
    /// Login (sign in, register), FindPassword, Suggestion and LinkMessage driven through their
    /// handlers against the test database and SMTP sink (needs stubs/start.sh).
    /// </summary>
    public class AccountTests
    {
        private const BindingFlags ANY = BindingFlags.NonPublic | BindingFlags.Instance;

        private static void set(Form p_form, string p_box, string p_text)
        {
            ((TextBox)p_form.GetType().GetField(p_box, ANY | BindingFlags.Public).GetValue(p_form)).Text = p_text;
        }

        private static string get(Form p_form, string p_box)
        {
            return ((TextBox)p_form.GetType().GetField(p_box, ANY | BindingFlags.Public).GetValue(p_form)).Text;
        }

        // Runs the handler and returns the texts of the message boxes it opened (each is closed).
        private static List<string> click(Form p_form, string p_handler)
        {
            return TestDb.messages(() => p_form.GetType().GetMethod(p_handler, ANY).Invoke(p_form, new object[] { null, EventArgs.Empty }));
        }

        private static string new_user(int p_status = 1, int p_login_num = 1)
        {
            string account = "a" + DateTime.Now.Ticks + "@test.example";
            TestDb.exec("INSERT INTO af_admin(account,password,name,email,status,login_num,create_time) VALUES(@p0,MD5('abc123'),'测试',@p0,@p1,@p2,UNIX_TIMESTAMP())",
                account, p_status, p_login_num);
            return account;
        }

        // The auth code from the newest mail the SMTP sink stored for the account.
        private static string mailed_code(string p_account)
        {
            string mail = new DirectoryInfo("/tmp/autofill-mail").GetFiles().OrderByDescending(f => f.LastWriteTimeUtc)
                .Select(f => File.ReadAllText(f.FullName)).First(m => m.Contains("To: " + p_account));
            string body = Encoding.UTF8.GetString(Convert.FromBase64String(mail.Substring(mail.IndexOf("\r\n\r\n") + 4).Trim()));
            return Regex.Match(body, @"\d{6}").Value;
        }

        // The account signs in, Main gets the user and its cloud scripts only, and the account is offered at the next start.
        [Fact]
        public void login_signs_in_and_remembers_the_account()
        {
            FormInfo.is_network = true;
            string account = new_user();
            TestDb.exec("INSERT INTO af_user_script(script_type,script_name,script_content,admin_id,create_time,update_time) SELECT 'AFF','录入',NULL,id,0,0 FROM af_admin WHERE account=@p0", account);
            using Main main = new Main();
            main.comboBox1.Items.Add("上一个账号的脚本");
            using Login login = new Login(main);
            set(login, "txtAccount", account);
            set(login, "txtPassword", "abc123");
            Assert.Empty(click(login, "btnLogin_Click"));
            Assert.Equal(DialogResult.OK, login.DialogResult);
            Assert.Equal(account, FormInfo.user_info.account);
            Assert.Equal("录入", Assert.Single(main.comboBox1.Items));
            // read_config's File.Exists needs MONO_IOMAP for the backslash path, so the INI is read as it does without it.
            var ini = new StringBuilder(500);
            FormInfo.GetPrivateProfileString("login", "account", "", ini, 500, Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\AutoFill\\Config.ini");
            Assert.Equal(account, ini.ToString());
            MySqlHelper.clear_user_info();
        }

        // Empty fields, wrong password, forbidden account and full login count keep the form open with their message.
        [Fact]
        public void login_refusals_give_their_messages()
        {
            FormInfo.is_network = true;
            string full = new_user(1, 2);
            int id = Convert.ToInt32(TestDb.scalar("SELECT id FROM af_admin WHERE account=@p0", full));
            TestDb.exec("INSERT INTO af_admin_login(admin_id,mac) VALUES(@p0,'m1'),(@p0,'m2')", id);
            var cases = new[] {
                ("", "abc123", "账号不能为空"),
                (new_user(), "", "密码不能为空"),
                (new_user(), "abc124", "错误的用户名或密码，请检查大小写是否开启"),
                (new_user(0), "abc123", MySqlHelper.get_setup("login", "user_forbidden_msg")),
                (full, "abc123", "登录账号数已达上限") };
            using Login login = new Login(new Main());
            foreach (var (account, password, msg) in cases)
            {
                set(login, "txtAccount", account);
                set(login, "txtPassword", password);
                Assert.Equal(new[] { msg }, click(login, "btnLogin_Click"));
                Assert.NotEqual(DialogResult.OK, login.DialogResult);
            }
        }

        // The code mailed by the get-code button registers the account; a wrong code and an existing account are refused.
        [Fact]
        public void register_with_mailed_code()
        {
            FormInfo.is_network = true;
            string account = "r" + DateTime.Now.Ticks + "@test.example";
            using Login login = new Login(new Main());
            set(login, "txtRegAccount", account);
            set(login, "txtName", "新用户");
            set(login, "txtRegPassword", "abc123");
            Assert.Equal(new[] { "验证码已发送到邮箱，请查收" }, click(login, "btnCode_Click"));
            string code = mailed_code(account);
            set(login, "txtAuthCode", code == "000000" ? "111111" : "000000");
            Assert.Equal(new[] { "验证码错误或已过期" }, click(login, "btnRegister_Click"));
            set(login, "txtAuthCode", code);
            Assert.Equal(new[] { "注册成功，请登录" }, click(login, "btnRegister_Click"));
            Assert.Equal(account, get(login, "txtAccount"));
            Assert.Equal(new[] { "账号已存在" }, click(login, "btnCode_Click"));
            Assert.True(MySqlHelper.check_login(account, "abc123", out string msg), msg);
            MySqlHelper.clear_user_info();
        }

        // The mailed code lets FindPassword save a new password, which then signs in.
        [Fact]
        public void find_password_saves_new_password()
        {
            FormInfo.is_network = true;
            string account = new_user();
            using FindPassword find = new FindPassword();
            set(find, "txtAccount", account);
            Assert.Equal(new[] { "验证码已发送到邮箱，请查收" }, click(find, "btnCode_Click"));
            set(find, "txtCode", mailed_code(account));
            set(find, "txtPassword", "new123");
            Assert.Equal(new[] { "密码修改成功" }, click(find, "btnSave_Click"));
            Assert.False(MySqlHelper.check_login(account, "abc123", out string msg));
            Assert.True(MySqlHelper.check_login(account, "new123", out msg), msg);
            MySqlHelper.clear_user_info();
        }

        // An empty suggestion is refused, a written one is stored.
        [Fact]
        public void suggestion_is_stored()
        {
            FormInfo.is_network = true;
            string text = "建议" + DateTime.Now.Ticks;
            using Suggestion suggestion = new Suggestion();
            set(suggestion, "textBox1", " ");
            Assert.Equal(new[] { "建议内容不能为空" }, click(suggestion, "button1_Click"));
            set(suggestion, "textBox1", text);
            Assert.Equal(new[] { "发送成功，感谢您的建议！" }, click(suggestion, "button1_Click"));
            Assert.Equal(1L, TestDb.scalar("SELECT COUNT(*) FROM af_suggestion WHERE content=@p0", text));
        }

        // The window shows the address read-only and the copy button puts it on the clipboard.
        [Fact]
        public void link_message_shows_and_copies_the_address()
        {
            string url = "http://www.vendor-site.example/qna";
            using LinkMessage link = new LinkMessage();
            var timer = new Timer { Interval = 200 };
            string shown = null;
            timer.Tick += (s, e) => { shown = get(link, "textBox1"); link.Close(); };
            timer.Start();
            link.show("请复制如下链接用浏览器打开寻求帮助：", "帮助", url, false, false);
            timer.Dispose();
            Assert.Equal(url, shown);
            Assert.Equal("帮助", link.Text);
            Assert.Equal(new[] { "链接已复制" }, click(link, "button1_Click"));
            Assert.Equal(url, Clipboard.GetText());
        }
    }
}
