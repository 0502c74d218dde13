using System;
using System.Windows.Forms;

namespace AutoFillApp
{
    public partial class FindPassword : Form
    {
        public FindPassword()
        {
            InitializeComponent();
        }

        private void btnCode_Click(object sender, EventArgs e)
        {
            send_auth_code(txtAccount.Text, false);
        }

        /// <summary>
        /// 检查账号后发送邮件验证码（注册时账号须为新账号）
        /// </summary>
        public static void send_auth_code(string p_account, bool p_is_new)
        {
            try
            {
                string msg;
                if (!MySqlHelper.check_account(p_account, out msg, p_is_new))
                {
                    FormInfo.open_message(msg, "info");
                    return;
                }
                if (MySqlHelper.get_auth_code_proc(p_account.Trim()))
                {
                    FormInfo.open_message("验证码已发送到邮箱，请查收", "info");
                }
                else
                {
                    FormInfo.open_message("验证码发送失败，请稍后再试", "warn");
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteException(ex);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string msg;
                if (!MySqlHelper.check_authcode(txtCode.Text, out msg) || !MySqlHelper.check_password(txtPassword.Text, out msg))
                {
                    FormInfo.open_message(msg, "info");
                    return;
                }
                int result = MySqlHelper.update_user_password(txtCode.Text.Trim(), txtAccount.Text.Trim(), txtPassword.Text);
                if (result == 1)
                {
                    FormInfo.open_message("密码修改成功", "info");
                    this.Close();
                }
                else if (result == 2)
                {
                    FormInfo.open_message("验证码错误或已过期", "warn");
                }
                else if (result == 3)
                {
                    FormInfo.open_message("账号不存在", "warn");
                }
                else
                {
                    FormInfo.open_message("密码修改失败，请稍后再试", "warn");
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteException(ex);
            }
        }
    }
}
