using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace AutoFillApp.Tests
{
    /// <summary>
    /// Test access to the database stubs/start.sh loads: fresh signed-in accounts and plain SQL.
    /// </summary>
    public static class TestDb
    {
        public const string conn_string = "server=127.0.0.1;port=3306;database=autofill;uid=autofill;pwd=autofill;charset=utf8mb4;SslMode=None";

        /// <summary>
        /// Inserts a fresh account (password abc123, login_num 1), signs it in through
        /// MySqlHelper.check_login and returns its admin id.
        /// </summary>
        public static int sign_in_new_user(bool p_vip)
        {
            string account = "t" + DateTime.Now.Ticks + "@test.example";
            exec("INSERT INTO af_admin(account,password,name,email,status,login_num,user_num,due_date,create_time) VALUES(@p0,MD5('abc123'),'测试',@p0,1,1,1,@p1,UNIX_TIMESTAMP())",
                account, DateTime.Now.AddDays(p_vip ? 30 : -30));
            FormInfo.is_network = true;
            if (!MySqlHelper.check_login(account, "abc123", out string msg)) { throw new Exception("check_login: " + msg); }
            return FormInfo.user_info.admin_id;
        }

        public static object scalar(string p_sql, params object[] p_values)
        {
            using var conn = new MySqlConnection(conn_string);
            conn.Open();
            return command(conn, p_sql, p_values).ExecuteScalar();
        }

        public static int exec(string p_sql, params object[] p_values)
        {
            using var conn = new MySqlConnection(conn_string);
            conn.Open();
            return command(conn, p_sql, p_values).ExecuteNonQuery();
        }

        /// <summary>
        /// Runs p_action and answers every message box it opens with p_answer (Cancel closes it);
        /// returns their texts.
        /// </summary>
        public static List<string> messages(Action p_action, DialogResult p_answer = DialogResult.Cancel)
        {
            var texts = new List<string>();
            using var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.DialogResult = p_answer;
                }
            };
            timer.Start();
            p_action();
            return texts;
        }

        static MySqlCommand command(MySqlConnection p_conn, string p_sql, object[] p_values)
        {
            var cmd = new MySqlCommand(p_sql, p_conn);
            for (int i = 0; i < p_values.Length; i++) { cmd.Parameters.AddWithValue("@p" + i, p_values[i]); }
            return cmd;
        }
    }
}
