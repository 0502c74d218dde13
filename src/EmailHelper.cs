using System;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;

namespace AutoFillApp
{
    public class EmailHelper
    {
        /// <summary>
        /// 检查邮箱格式
        /// </summary>
        public static bool IsEmail(string p_email)
        {
            return Regex.IsMatch(p_email, @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$");
        }

        /// <summary>
        /// 发送验证码邮件
        /// </summary>
        public static bool send_auth_code(string p_auth_code, string p_email)
        {
            try
            {
                MySqlHelper.set_email_sender(MySqlHelper.get_setup("system", "email_sender"));
                EmailSender es = FormInfo.email_sender;
                using MailMessage mail = new MailMessage();
                mail.From = new MailAddress(es.sender, es.name, Encoding.UTF8);
                mail.To.Add(p_email);
                mail.Subject = "验证码";
                mail.SubjectEncoding = Encoding.UTF8;
                mail.Body = "您的验证码是：" + p_auth_code + "，5分钟内有效。";
                mail.BodyEncoding = Encoding.UTF8;
                using SmtpClient client = new SmtpClient(es.smtp_server, es.port);
                client.EnableSsl = es.is_ssl;
                if (!string.IsNullOrEmpty(es.auth_code))
                {
                    client.Credentials = new NetworkCredential(es.sender, es.auth_code);
                }
                client.Send(mail);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteException(ex);
                return false;
            }
        }
    }
}
