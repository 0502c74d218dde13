namespace AutoFillApp
{
    public class EmailHelper
    {
        public static bool IsEmail(string p_email) { return false; }
        public static bool send_auth_code(string p_auth_code, string p_email) { return false; }
    }
}
