namespace AutoFillApp
{
    /// <summary>
    /// 发送验证码的邮箱设置，由 MySqlHelper.set_email_sender 填充
    /// </summary>
    public struct EmailSender
    {
        public string server_type;
        public string server_name;
        public int port;
        public bool is_ssl;
        public string sender;
        public string name;
        public string auth_code;
        public string smtp_server;
    }
}
