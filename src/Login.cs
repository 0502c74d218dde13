/*
 * Login dialog that checks the account and password through MySqlHelper, remembers the account in
 * config, and fills the main form with the user's data. A second tab registers a new account using
 * an emailed verification code. Only a successful login sets DialogResult to OK, and the close
 * handler depends on that.
 */
using System;
using System.Windows.Forms;

namespace AutoFillApp
{
    public partial class Login : Form
    {
        private readonly Main _main;

        public Login(Main main)
        {
            InitializeComponent();
            _main = main;
            // Prefills the account that the last successful login saved in config.
            txtAccount.Text = FormInfo.read_config("login", "account");
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                string account = txtAccount.Text.Trim();
                string msg;
                if (account.Length == 0)
                {
                    FormInfo.open_message("账号不能为空", "info");
                    return;
                }
                if (txtPassword.Text.Length == 0)
                {
                    FormInfo.open_message("密码不能为空", "info");
                    return;
                }
                // On failure, check_login fills msg with the reason, which is shown as is.
                if (!MySqlHelper.check_login(account, txtPassword.Text, out msg))
                {
                    FormInfo.open_message(msg, "info");
                    return;
                }
                FormInfo.write_config("login", "account", account);
                // These Main calls run before DialogResult is set. If any of them throws, OK is
                // never set and the dialog stays open.
                _main.set_user_info_panel();
                _main.auto_load();
                _main.set_user_form();
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteException(ex);
            }
        }

        //未登录就关闭时退出程序
        private void Login_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                Environment.Exit(0);
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FindPassword fmFind = new FindPassword();
            fmFind.ShowDialog();
            fmFind.Dispose();
        }

        private void btnCode_Click(object sender, EventArgs e)
        {
            FindPassword.send_auth_code(txtRegAccount.Text, true);
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            try
            {
                string msg;
                // The checks stop at the first failure, so msg holds only that check's reason. The
                // account field isn't checked here.
                if (!MySqlHelper.check_name(txtName.Text, out msg) || !MySqlHelper.check_password(txtRegPassword.Text, out msg)
                    || !MySqlHelper.check_authcode(txtAuthCode.Text, out msg))
                {
                    FormInfo.open_message(msg, "info");
                    return;
                }
                string account = txtRegAccount.Text.Trim();
                int result = MySqlHelper.register_user_proc(txtAuthCode.Text.Trim(), account, txtRegPassword.Text, txtName.Text.Trim());
                // Result codes: 1 means registered, 2 means a bad or expired code, 3 means the
                // account exists, and anything else is a generic failure.
                if (result == 1)
                {
                    FormInfo.open_message("注册成功，请登录", "info");
                    // Copies the new account to the login tab and clears its password, so the user
                    // can sign in right away.
                    txtAccount.Text = account;
                    txtPassword.Text = "";
                    tabControl1.SelectedTab = tabPage1;
                }
                else if (result == 2)
                {
                    FormInfo.open_message("验证码错误或已过期", "warn");
                }
                else if (result == 3)
                {
                    FormInfo.open_message("账号已存在", "warn");
                }
                else
                {
                    FormInfo.open_message("注册失败，请稍后再试", "warn");
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteException(ex);
            }
        }
    }
}
