/*
 * Holds the logged-in user's account, VIP and usage fields. Because it is a struct, a copy taken
 * from it is separate, so changing the copy leaves the stored value unchanged.
 */
namespace AutoFillApp
{
    /// <summary>
    /// 当前登录用户的信息，由 MySqlHelper.set_user_info 填充
    /// </summary>
    public struct UserInfo
    {
        public int admin_id;
        public int login_id;
        public string account;
        public string name;
        public string phone;
        public string email;
        public bool is_vip;
        public string vip_type;
        public string due_date;
        public bool is_logged;
        public int finish_count;
        public int recharge_times;
        public string vip_class;
        public int user_num;
    }
}
