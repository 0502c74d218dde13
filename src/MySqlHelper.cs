/*
 * Wraps every database call the client makes: the login and session lifecycle, registration and
 * password reset, order creation and lookup, per-user scripts, and logging. Public methods build
 * parameterised SQL or stored-procedure calls and go through a few private executors. Each
 * executor opens its own connection from ConnString, runs one statement and closes the connection
 * again. The connection string is fetched once over HTTP and then cached in FormInfo.conn_string.
 * Almost every public method first checks FormInfo.is_network and returns a fixed default (false,
 * 0, "" or null) without touching the database, and many read or fill the shared
 * FormInfo.user_info record. Login state must therefore be set through check_login or
 * set_user_info before the user-scoped methods run, because they read FormInfo.user_info.admin_id.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AutoFillApp
{
    /// <summary>
    /// Static-only helper; it has no instance state, and all shared state lives in FormInfo
    /// (conn_string, user_info, email_sender, pay_success).
    /// </summary>
    class MySqlHelper
    {
        //数据连接
        private static string ConnString
        {
            get
            {
                    // The connection string is loaded lazily: the first access fetches it with
                    // HttpHelper.GetHtml and stores it in FormInfo.conn_string, and later accesses
                    // reuse the cached value. If the fetch yields an empty string, the cache stays
                    // empty and the next access fetches again.
                    if (FormInfo.conn_string == "")
                    {
                        FormInfo.conn_string = HttpHelper.GetHtml(@"https://www.autofill-service.example/index.php/Home/Index/conn_string.html");
                    }
                return FormInfo.conn_string;
            }
        }
        /// <summary> 
        /// 数据准备方法
        /// </summary>
        private static void PrepareCommand(MySqlCommand cmd, MySqlConnection conn, MySqlTransaction trans, string cmdText, MySqlParameter[] cmdParms)
        {
            // Opens the connection only when it is not already open, so a caller may pass either a
            // fresh connection or one it has already opened.
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            if (trans != null)
            {
                cmd.Transaction = trans;
            }
            // CommandType is always reset to Text here; mysql_executeproc switches it to
            // StoredProcedure after this call, so that assignment must stay after PrepareCommand.
            cmd.CommandType = CommandType.Text;
            if (cmdParms != null)
            {
                foreach (MySqlParameter parameter in cmdParms)
                {
                    // Only input and input-output parameters get the null substitution. Output
                    // parameters are added unchanged, because their value is filled by the server
                    // after execution.
                    if (parameter.Direction == ParameterDirection.InputOutput || parameter.Direction == ParameterDirection.Input)
                    {
                        if (parameter.Value == null)
                        {
                            // A null Value is replaced with DBNull.Value so the provider sends SQL
                            // NULL for that argument.
                            parameter.Value = DBNull.Value;
                        }
                    }
                    // Every parameter is attached, whatever its direction; output parameters are
                    // then read back from the same objects the caller still holds.
                    cmd.Parameters.Add(parameter);
                }
            }
        }

        /// <summary>
        /// 执行存储过程，返回影响的行数
        /// </summary>  
        private static int mysql_executeproc(string procName, params  MySqlParameter[] procParms)
        {
            // Runs one stored procedure on its own connection; both the connection and the command
            // are disposed when the using blocks end, on success or on a caught error.
            using (MySqlConnection conn = new MySqlConnection(ConnString))
            using (MySqlCommand cmd = new MySqlCommand())
            {
                try
                {
                    // procName goes into CommandText, and the CommandType set on the next line
                    // makes the provider treat it as a procedure name rather than a SQL text.
                    PrepareCommand(cmd, conn, null, procName, procParms);
                    cmd.CommandType = CommandType.StoredProcedure;
                    int val = cmd.ExecuteNonQuery();
                    // Clearing detaches the parameters from this command after execution. The
                    // output values stay on the parameter objects in the caller's array, which is
                    // where callers read them.
                    cmd.Parameters.Clear();
                    return val;
                }
                catch (MySqlException msqle)
                {
                    // On a MySqlException the error is logged and 0 is returned. Output parameters
                    // then keep their initial null, which callers' Convert.ToInt32 turns into 0
                    // and Convert.ToString turns into "". Exceptions of other types are not caught
                    // here and reach the caller.
                    conn.Close();
                    Logger.Instance.WriteException(msqle);
                    return 0;
                }
            }
        }

        /// <summary>
        /// 执行sql脚本，返回影响的行数
        /// </summary>
        private static int mysql_execute(string sql, MySqlParameter[] pars)
        {
            // Executes a non-query and returns the affected-row count. Unlike mysql_executeproc,
            // it does not run PrepareCommand, so null parameter values are passed through as they
            // are.
            MySqlConnection conn = new MySqlConnection(ConnString);
            try
            {
                if (conn.State == ConnectionState.Closed)
                    conn.Open();
                MySqlCommand cmd = new MySqlCommand(sql, conn);
                // A null or empty parameter array is allowed; the statement then runs without
                // parameters.
                if (pars != null && pars.Length > 0)
                {
                    foreach (var p in pars)
                    {
                        cmd.Parameters.Add(p);
                    }
                }
                // The count returned is whatever ExecuteNonQuery reports; callers such as
                // set_user_finish_count treat 0 as failure, so an update that matches no row and a
                // logged exception look the same to them.
                int val = cmd.ExecuteNonQuery();
                return val;
            }
            catch (MySqlException msqle)
            {
                // Only MySqlException is turned into a return value of 0; the finally block still
                // closes the connection for every outcome, including other exceptions that
                // propagate.
                Logger.Instance.WriteException(msqle);
                return 0;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// 执行sql语句，返回影响的记录数
        /// </summary>
        private static int mysql_exec2(string sql, params MySqlParameter[] pars)
        {
            // Same job as mysql_execute but with no exception handling, so any database error goes
            // straight to the caller; the connection is disposed by the using block.
            using (MySqlConnection conn = new MySqlConnection(ConnString))
            {
                conn.Open();
                using (MySqlCommand cmd = new MySqlCommand())
                {
                    cmd.Connection = conn;
                    cmd.CommandText = sql;
                    // With the params signature, a call with no extra arguments passes an empty
                    // array, and AddRange then adds nothing.
                    cmd.Parameters.AddRange(pars);
                    int val = cmd.ExecuteNonQuery();
                    return val;
                }
            }
        }

        /// <summary>
        /// 执行单一查询
        /// </summary>
        private static object mysql_executescalar(string sql, params MySqlParameter[] pars)
        {
            // Returns the first column of the first row, with no exception handling. ExecuteScalar
            // yields null when the query returns no rows and DBNull.Value when that cell is SQL
            // NULL. Callers wrap the result in Convert.ToInt32 or Convert.ToString, which turn
            // null into 0 or "".
            using (MySqlConnection conn = new MySqlConnection(ConnString))
            {
                conn.Open();
                using (MySqlCommand cmd = new MySqlCommand())
                {
                    cmd.Connection = conn;
                    cmd.CommandText = sql;
                    cmd.Parameters.AddRange(pars);
                    // Many callers run COUNT(*) queries through this method; those always return
                    // exactly one row, so the result there is never null.
                    object val = cmd.ExecuteScalar();
                    
                    return val;
                }
            }
        }

        /// <summary>
        /// 执行结果集查询
        /// </summary>
        private static DataSet mysql_select(string sql, params MySqlParameter[] pars)
        {
            // The data adapter opens and closes its own connection from the connection string
            // during Fill, so no explicit connection handling is needed here.
            DataSet ds = new DataSet();
            MySqlDataAdapter adapter = new MySqlDataAdapter(sql, ConnString);
            // Parameters are attached only when given, which lets callers pass a SQL string with
            // values already formatted into it.
            if (pars != null && pars.Length > 0)
            {
                adapter.SelectCommand.Parameters.AddRange(pars);
            }
            // Fill puts the result into ds.Tables[0]; every caller indexes Tables[0] and, for
            // single-user queries, Rows[0], so an empty result would throw on that row access.
            adapter.Fill(ds);
            return ds;
        }

        /// <summary>
        /// 判断账号密码是否正确
        /// </summary>
        public static bool check_login(string p_account, string p_password, out string msg)
        {
            // Returns true only after a login row has been created through allow_admin_login and
            // FormInfo.user_info has been filled; every false path sets msg for display.
            msg = "";
            string sql = "";
            if (!FormInfo.is_network)
            {
                msg = "网络连接中断";
                return false;
            }

            //1.status:-1 禁止登录，0 错误的用户名或密码，id 正确的用户
            sql = @"SELECT CASE WHEN `status`<>1 THEN -1 WHEN COUNT(*)=1 THEN id ELSE 0 END 
                  FROM af_admin WHERE account=LOWER(@para1) AND password=MD5(@para2)";
            // The account is lowered inside SQL and the password is hashed with MySQL's MD5 before
            // comparison, so the client sends both as typed.
            MySqlParameter[] par = new MySqlParameter[] {
                new MySqlParameter("@para1",p_account),
                new MySqlParameter("@para2",p_password)
            };
            // Because COUNT(*) without GROUP BY always yields one row, the CASE always returns a
            // value. With no matching row, status is NULL, NULL<>1 is not true, COUNT(*) is 0, so
            // the result is 0. With one match whose status is 1, the result is its id (for example
            // 42). With one match whose status is 2, the result is -1.
            int admin_id = Convert.ToInt32(mysql_executescalar(sql, par));
            if (admin_id == -1)
            {
                // The message for a blocked account is read from the af_setup table under type
                // "login", so changing its text needs no client change.
                msg = get_setup("login", "user_forbidden_msg");
                return false;
            }
            if (admin_id == 0)
            {
                msg = "错误的用户名或密码，请检查大小写是否开启";
                return false;
            }

            //2.检查只允许1人登录的账号的登录机器是否需要确认更换
            sql = "SELECT IFNULL(login_num,1) FROM af_admin WHERE id=@para1";
            par = new MySqlParameter[] { new MySqlParameter("@para1", admin_id) };
            if (Convert.ToInt32(mysql_executescalar(sql, par)) == 1)
            {
                string mac = FormInfo.get_mac();
                //只允许1人登录，但是在其他机子登录
                sql = "SELECT COUNT(*) FROM af_admin_login WHERE admin_id=@para1 and mac<>@para2";
                par = new MySqlParameter[] { new MySqlParameter("@para1", admin_id), new MySqlParameter("@para2", mac) };
                if (Convert.ToInt32(mysql_executescalar(sql, par)) > 0)
                {
                    // The user is asked with a Yes/No dialog. Only Yes continues;
                    // allow_admin_login is then asked for a new login row, and the server-side
                    // procedure decides whether the seat can be taken.
                    if (FormInfo.open_message("已在其他地方登录，是否切换到此登录？", "question", "YN") == DialogResult.Yes)
                    {
                        //允许更换时，允许此试登录
                        int login_id1 = allow_admin_login(admin_id);
                        // A login_id of 0 means the procedure refused the login or the call
                        // failed; both are shown as the seat limit being reached.
                        if (login_id1 == 0)
                        {
                            msg = "登录账号数已达上限";
                            return false;
                        }
                        set_user_info(admin_id, login_id1);
                        return true;
                    }
                    else
                    {
                        // The user declined to switch, so no login row is created and user_info is
                        // left untouched.
                        msg = "已在其他地方登录";
                        return false;
                    }
                }
                //只允许1人登录，在此机子登录
                int login_id2 = allow_admin_login(admin_id);
                if (login_id2 == 0)
                {
                    msg = "登录账号数已达上限";
                    return false;
                }
                set_user_info(admin_id, login_id2);
                return true;
            }


            //3.多人轮流登录账号
            int login_id3 = allow_admin_login(admin_id);
            if (login_id3 == 0)
            {
                msg = "登录账号数已达上限";
                return false;
            }
            set_user_info(admin_id, login_id3);
            return true;
        }

        /// <summary>
        /// 填充用户的信息到公共表类
        /// </summary>
        public static void set_user_info(int p_admin_id, int p_login_id)
        {
            // Offline, nothing is written, so user_info keeps its previous contents.
            if (!FormInfo.is_network)
            {
                return;
            }
            // The id is an int formatted into the SQL, so only digits enter the statement. The
            // view is expected to return exactly one row for it, and due_date comes back
            // pre-formatted as "yyyy-MM-dd HH:mm" text.
            string sql = string.Format(
                @"SELECT a.account,a.name,a.phone,a.email,a.is_vip,a.is_logged,a.vip_type,a.recharge_times,
               DATE_FORMAT(a.due_date,'%Y-%m-%d %H:%i') due_date,finish_count,vip_class,user_num FROM af_admin_v a WHERE a.id = {0}",
                p_admin_id);
            DataSet ds = mysql_select(sql);
            // admin_id and login_id are stored before the row is read; if the read below throws,
            // these two fields are already updated while the rest still holds old values.
            FormInfo.user_info.admin_id = p_admin_id;
            FormInfo.user_info.login_id = p_login_id;
            FormInfo.user_info.account = Convert.ToString(ds.Tables[0].Rows[0]["account"]);
            FormInfo.user_info.name = Convert.ToString(ds.Tables[0].Rows[0]["name"]);
            FormInfo.user_info.phone = Convert.ToString(ds.Tables[0].Rows[0]["phone"]);
            FormInfo.user_info.email = Convert.ToString(ds.Tables[0].Rows[0]["email"]);
            // Flag columns are stored as 'Y' and anything else, including NULL (which
            // Convert.ToString turns into ""), counts as false.
            FormInfo.user_info.is_vip = Convert.ToString(ds.Tables[0].Rows[0]["is_vip"]) == "Y";
            FormInfo.user_info.vip_type = Convert.ToString(ds.Tables[0].Rows[0]["vip_type"]);
            FormInfo.user_info.due_date = Convert.ToString(ds.Tables[0].Rows[0]["due_date"]);
            FormInfo.user_info.is_logged = Convert.ToString(ds.Tables[0].Rows[0]["is_logged"]) == "Y";
            // Convert.ToInt32 on a NULL column (DBNull) throws, so the view must supply non-null
            // numbers for finish_count, recharge_times and user_num.
            FormInfo.user_info.finish_count = Convert.ToInt32(ds.Tables[0].Rows[0]["finish_count"]);
            FormInfo.user_info.recharge_times = Convert.ToInt32(ds.Tables[0].Rows[0]["recharge_times"]);
            FormInfo.user_info.vip_class = Convert.ToString(ds.Tables[0].Rows[0]["vip_class"]);
            FormInfo.user_info.user_num = Convert.ToInt32(ds.Tables[0].Rows[0]["user_num"]);

            //更新登录时间和次数
            sql = "UPDATE af_admin SET login_time=UNIX_TIMESTAMP(),login_count=IFNULL(login_count,0)+1,sys_version=@para2 WHERE id=@para1";
            MySqlParameter[] par = new MySqlParameter[] { new MySqlParameter("@para1", p_admin_id), new MySqlParameter("@para2", FormInfo.VERSION) };
            mysql_execute(sql, par);
        }

        /// <summary>
        /// 退出登录时清除当前用户信息
        /// </summary>
        public static void clear_user_info()
        {
            // The login row is deleted first, because the call needs the current login_id that is
            // zeroed on the next lines.
            del_admin_login_proc(FormInfo.user_info.login_id);
            // Fields go back to logged-out defaults; user_num resets to 1 rather than 0.
            // finish_count and recharge_times are left as they were.
            FormInfo.user_info.admin_id = 0;
            FormInfo.user_info.login_id = 0;
            FormInfo.user_info.account = null;
            FormInfo.user_info.name = null;
            FormInfo.user_info.phone = null;
            FormInfo.user_info.email = null;
            FormInfo.user_info.is_vip = false;
            FormInfo.user_info.vip_type = null;
            FormInfo.user_info.due_date = null;
            FormInfo.user_info.is_logged = false;
            FormInfo.user_info.vip_class = null;
            FormInfo.user_info.user_num = 1;
        }

        /// <summary>
        /// 获取验证码
        /// </summary>
        public static bool get_auth_code_proc(string p_email)
        {
            if (!FormInfo.is_network)
            {
                return false;
            }
            // The procedure generates and stores a code for the address and returns it in
            // o_auth_code; the email is sent from the client only when a non-empty code comes
            // back.
            string procudureName = "af_set_auth_code";
            MySqlParameter[] parameters = new MySqlParameter[] { 
               new MySqlParameter("@p_email", MySqlDbType.VarChar),
               new MySqlParameter("@o_auth_code", MySqlDbType.VarChar)
            };
            parameters[0].Direction = ParameterDirection.Input;
            parameters[0].Value = p_email;
            parameters[1].Direction = ParameterDirection.Output;
            mysql_executeproc(procudureName, parameters);
            // When the procedure call fails, the output stays null and Convert.ToString gives "",
            // so the method returns false without sending mail.
            string auth_code = Convert.ToString(parameters[1].Value);
            if (auth_code.Length > 0)
            {
                return EmailHelper.send_auth_code(auth_code, p_email);
            }
            return false;
        }

        /// <summary>
        /// 检查并注册用户
        /// </summary>
        public static int register_user_proc(string p_auth_code, string p_account, string p_password, string p_name)
        {
            if (!FormInfo.is_network)
            {
                return 0;
            }
            // Input-output order matters: the procedure receives the auth code, account, password,
            // display name and FormInfo.COUNTDOWN_NUM, and reports a status in o_result. The
            // meaning of each status value is defined by the procedure.
            string procudureName = "af_register_user";
            MySqlParameter[] parameters = new MySqlParameter[] { 
               new MySqlParameter("@p_auth_code", MySqlDbType.VarChar),
               new MySqlParameter("@p_account", MySqlDbType.VarChar),
               new MySqlParameter("@p_password", MySqlDbType.VarChar),
               new MySqlParameter("@p_name", MySqlDbType.VarChar),
               new MySqlParameter("@p_count_down_num", MySqlDbType.Int32),
               new MySqlParameter("@o_result", MySqlDbType.Int32)
            };
            parameters[0].Direction = ParameterDirection.Input;
            parameters[0].Value = p_auth_code;
            parameters[1].Direction = ParameterDirection.Input;
            parameters[1].Value = p_account;
            parameters[2].Direction = ParameterDirection.Input;
            parameters[2].Value = p_password;
            parameters[3].Direction = ParameterDirection.Input;
            parameters[3].Value = p_name;
            parameters[4].Direction = ParameterDirection.Input;
            parameters[4].Value = FormInfo.COUNTDOWN_NUM;
            parameters[5].Direction = ParameterDirection.Output;
            mysql_executeproc(procudureName, parameters);
            // A failed call leaves o_result null, which Convert.ToInt32 turns into 0, the same
            // value returned when offline.
            return Convert.ToInt32(parameters[5].Value);
        }

        /// <summary>
        /// 检查账号是否已存在
        /// </summary>
        public static bool check_account_existed(string p_account)
        {
            if (!FormInfo.is_network)
            {
                return false;
            }
            // The account is lowered before comparison, so "User@Mail" and "user@mail" find the
            // same row.
            string sql = "SELECT count(*) FROM af_admin WHERE account=LOWER(@para1)";
            MySqlParameter[] par = new MySqlParameter[] { new MySqlParameter("@para1", p_account) };
            // Any count above zero means taken; offline this returns false, that is "not
            // existing".
            return Convert.ToInt32(mysql_executescalar(sql, par)) != 0;
        }

        /// <summary>
        /// 更新用户密码
        /// </summary>
        public static int update_user_password(string p_authcode, string p_account, string p_password)
        {
            if (!FormInfo.is_network)
            {
                return 0;
            }
            // Follows the same pattern as register_user_proc: the procedure checks the auth code
            // and reports a status in o_result, and the client only passes values through.
            string procudureName = "af_update_user_password";
            MySqlParameter[] parameters = new MySqlParameter[] { 
               new MySqlParameter("@p_auth_code", MySqlDbType.VarChar),
               new MySqlParameter("@p_account", MySqlDbType.VarChar),
               new MySqlParameter("@p_password", MySqlDbType.VarChar),
               new MySqlParameter("@p_countdown_num", MySqlDbType.Int32),
               new MySqlParameter("@o_result", MySqlDbType.Int32)
            };
            parameters[0].Direction = ParameterDirection.Input;
            parameters[0].Value = p_authcode;
            parameters[1].Direction = ParameterDirection.Input;
            parameters[1].Value = p_account;
            parameters[2].Direction = ParameterDirection.Input;
            parameters[2].Value = p_password;
            parameters[3].Direction = ParameterDirection.Input;
            parameters[3].Value = FormInfo.COUNTDOWN_NUM;
            parameters[4].Direction = ParameterDirection.Output;
            mysql_executeproc(procudureName, parameters);
            // 0 is returned both offline and when the procedure call fails.
            return Convert.ToInt32(parameters[4].Value);
        }

        /// <summary>
        /// 刷新用户信息，检查是否到期
        /// </summary>
        public static bool refresh_user_info()
        {
            if (!FormInfo.is_network)
            {
                return false;
            }
            // Re-reads the membership fields for the logged-in admin; admin_id is an int
            // concatenated into the SQL.
            string sql = "SELECT is_vip,vip_type,due_date,vip_class,user_num FROM af_admin_v WHERE id=" + FormInfo.user_info.admin_id;
            DataSet ds = mysql_select(sql);
            bool is_vip = Convert.ToString(ds.Tables[0].Rows[0]["is_vip"]) == "Y";
            string due_date = Convert.ToString(ds.Tables[0].Rows[0]["due_date"]);
            string vip_class = Convert.ToString(ds.Tables[0].Rows[0]["vip_class"]);
            int user_num = Convert.ToInt32(ds.Tables[0].Rows[0]["user_num"]);
            // A change is detected only through due_date or is_vip. A change in vip_class or
            // user_num alone is neither reported nor copied into user_info.
            if (due_date != FormInfo.user_info.due_date || is_vip != FormInfo.user_info.is_vip)
            {
                {
                    FormInfo.user_info.due_date = due_date;
                    FormInfo.user_info.is_vip = is_vip;
                    FormInfo.user_info.vip_class = vip_class;
                    FormInfo.user_info.user_num = user_num;
                    // true means membership data changed and user_info now holds the new values;
                    // false means no change or offline.
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 添加用户登录，允许用户登录
        /// </summary>
        /// <param name="p_admin_id">账号 ID</param>
        /// <returns>返回 0 已经达到上限，0 以上 login_id</returns>
        public static int allow_admin_login(int p_admin_id)
        {
            if (!FormInfo.is_network)
            {
                return 0;
            }
            // The procedure receives the admin id with this machine's internal IP and machine
            // code, and decides whether a new login row may be created.
            string procudureName = "af_allow_admin_login";
            //取得本机 ip
            string ip = FormInfo.get_internalIP();
            //取得机器码        
            string mac = FormInfo.get_mac();
            
            MySqlParameter[] parameters = new MySqlParameter[] { 
               new MySqlParameter("@p_admin_id", MySqlDbType.Int32),
               new MySqlParameter("@p_ip", MySqlDbType.VarChar),
               new MySqlParameter("@p_mac", MySqlDbType.VarChar),
               new MySqlParameter("@o_login_id", MySqlDbType.Int32)
            };
            parameters[0].Direction = ParameterDirection.Input;
            parameters[0].Value = p_admin_id;
            parameters[1].Direction = ParameterDirection.Input;
            parameters[1].Value = ip;
            parameters[2].Direction = ParameterDirection.Input;
            parameters[2].Value = mac;
            parameters[3].Direction = ParameterDirection.Output;
            mysql_executeproc(procudureName, parameters);
            // The output is the new login id, or 0 when the limit is reached or the call failed,
            // which is also the offline result.
            return Convert.ToInt32(parameters[3].Value);
        }

        /// <summary>
        /// 维持账号登录
        /// </summary>
        public static bool set_user_alive(int p_login_id)
        {
            // Offline, this reports the session as alive, whereas most other methods return false
            // when offline.
            if (!FormInfo.is_network)
            {
                return true;
            }
            // Refreshes the heartbeat time for this login row; if the row is gone, the update
            // affects nothing.
            string sql = "UPDATE af_admin_login SET alive_time=UNIX_TIMESTAMP() WHERE id=@para1";
            MySqlParameter[] par = new MySqlParameter[] { new MySqlParameter("@para1", p_login_id) };
            mysql_execute(sql, par);
            sql = "select count(*) from af_admin_login WHERE id=@para1";
            par = new MySqlParameter[] { new MySqlParameter("@para1", p_login_id) };
            // The session counts as alive only if the login row still exists; a row removed, for
            // example through af_del_admin_login, makes this return false.
            return Convert.ToInt32(mysql_executescalar(sql, par)) != 0;
        }

        /// <summary>
        /// 更新用户已经完成的用户表单总数
        /// </summary>
        public static bool set_user_finish_count(int p_admin_id, int p_finish_count)
        {
            if (!FormInfo.is_network)
            {
                return false;
            }
            // Adds to the stored total rather than replacing it: with a stored 10 and
            // p_finish_count 3, the column becomes 13; a NULL total is treated as 0.
            string sql = "UPDATE af_admin SET finish_count=IFNULL(finish_count,0)+@para2 WHERE id=@para1";
            MySqlParameter[] par = new MySqlParameter[] { new MySqlParameter("@para1", p_admin_id), new MySqlParameter("@para2", p_finish_count) };
            // Returns false when no row has this id or when the statement failed.
            return mysql_execute(sql, par) != 0;
        }

        /// <summary>
        /// 删除账号登录记录
        /// </summary>
        public static void del_admin_login_proc(int p_login_id)
        {
            if (!FormInfo.is_network)
            {
                return;
            }
            // Removes the login row through a procedure; any error is logged inside
            // mysql_executeproc and not reported to the caller.
            string procudureName = "af_del_admin_login";
            MySqlParameter[] parameters = new MySqlParameter[] { 
               new MySqlParameter("@p_login_id", MySqlDbType.Int32)
            };
            parameters[0].Direction = ParameterDirection.Input;
            parameters[0].Value = p_login_id;
            mysql_executeproc(procudureName, parameters);
        }

        /// <summary>
        /// 获取设置值
        /// </summary>
        public static string get_setup(string p_type, string p_key)
        {
            if (!FormInfo.is_network)
            {
                return "";
            }
            // Settings are looked up by type and key in af_setup.
            string sql = "SELECT svalue FROM af_setup WHERE stype=@para1 AND skey=@para2";
            MySqlParameter[] par = new MySqlParameter[] { new MySqlParameter("@para1", p_type), new MySqlParameter("@para2", p_key) };
            // A missing setting gives null from ExecuteScalar, which becomes ""; offline also
            // returns "".
            return Convert.ToString(mysql_executescalar(sql, par));
        }

        /// <summary>
        /// 添加建议
        /// </summary>
        public static bool add_suggestion(string p_content)
        {
            if (!FormInfo.is_network)
            {
                return false;
            }
            // create_by is always the literal 'admin' and create_time is the server's Unix time;
            // the current admin_id links the suggestion to the user.
            string sql = "INSERT INTO af_suggestion(content,admin_id,create_time,create_by) VALUES(@para1,@para2,UNIX_TIMESTAMP(),'admin')";
            MySqlParameter[] par = new MySqlParameter[] { new MySqlParameter("@para1", p_content), new MySqlParameter("@para2", FormInfo.user_info.admin_id) };
            return mysql_execute(sql, par) != 0;
        }

        /// <summary>
        /// 检查账号信息：存在性、邮箱格式
        /// </summary>
        public static bool check_account(string account, out string msg, bool is_new)
        {
            // Offline returns false with an empty msg, so callers cannot tell it apart from a
            // valid account by msg alone.
            if (!FormInfo.is_network)
            {
                msg = "";
                return false;
            }
            // The trimmed value is what gets validated and looked up; the caller's own string is
            // not changed.
            account = account.Trim();
            msg = "";
            if (account.Length == 0)
            {
                msg = "账号不能为空";
            }
            else if (!EmailHelper.IsEmail(account))
            {
                msg = "邮箱格式不对";
            }
            // The existence check runs after the format checks, even when one of them already
            // failed, and its message overwrites theirs. An invalid but taken account therefore
            // reports "账号已存在".
            if (is_new && check_account_existed(account)) { msg = "账号已存在"; }
            // Valid exactly when no check set a message.
            return msg.Length == 0;
        }

        /// <summary>
        /// 检查邮件验证码
        /// </summary>
        public static bool check_authcode(string auth_code, out string msg)
        {
            // Only emptiness after trimming is checked here; whether the code matches is decided
            // by the server procedures.
            auth_code = auth_code.Trim();
            msg = "";
            if (auth_code.Length == 0)
            {
                msg = "验证码不能为空";
            }
            return msg.Length == 0;
        }

        /// <summary>
        /// 检查密码
        /// </summary>
        public static bool check_password(string password, out string msg)
        {
            // Spaces at either end are removed before validation, so " abc123 " is checked as
            // "abc123".
            password = password.Trim();
            msg = "";
            if (password.Length == 0)
            {
                msg = "密码不能为空";
            }
            else
            {
                // IgnorePatternWhitespace lets the pattern span lines with # comments. The two
                // lookaheads require at least one digit and one ASCII letter, and .{6,30} limits
                // the length. "abc123" passes, "abcdef" fails for lack of a digit, and "a1" fails
                // as too short.
                Regex regex = new Regex(@"
                    ^(?=.*[0-9])                    #必须包含数字
                    (?=.*[a-zA-Z])                  #必须包含小写或大写字母
                    .{6,30}$                        #至少6个字符，最多30个字符
                    ", RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);
                if (!regex.IsMatch(password))
                {
                    msg = "密码必须包含数字、字母,并且长度为6至30位！";
                }
            }
            return msg.Length == 0;
        }

        /// <summary>
        /// 检查昵称
        /// </summary>
        public static bool check_name(string p_name, out string o_msg)
        {
            // Only a non-empty trimmed name is required; no length or character rule applies.
            p_name = p_name.Trim();
            o_msg = "";
            if (p_name.Length == 0)
            {
                o_msg = "昵称不能为空";
            }
            return o_msg.Length == 0;
        }

        /// <summary>
        /// 写入 bug 信息
        /// </summary>
        public static bool write_bug(string p_content)
        {
            if (!FormInfo.is_network)
            {
                return false;
            }
            // Input is split on CRLF only. The text after the first ':' on the first line becomes
            // bug_type, and if there is no ':' then IndexOf gives -1, so the whole line is used.
            string[] lines = p_content.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            string bug_type = lines[0].Substring(lines[0].IndexOf(":") + 1);
            string bug_desc = "";
            // Middle lines are trimmed and joined with CRLF, and the last line is added without a
            // trailing break. "Type: X\r\n at A\r\n at B" gives bug_type "X" and bug_desc "at
            // A\r\nat B".
            for (int i = 1; i < lines.Length - 1; i++)
            {
                bug_desc += lines[i].Trim() + "\r\n";
            }
            // With a single-line input the loop does not run and lines[0] is also the last line,
            // so bug_desc repeats the whole first line, including the text before the ':'.
            bug_desc += lines[lines.Length - 1].Trim();
            string sql = "INSERT INTO af_sys_bug(bug_type,bug_desc,admin_id,bug_date,create_time) VALUES(@para1,@para2,@para3,NOW(),UNIX_TIMESTAMP())";
            MySqlParameter[] par = new MySqlParameter[] { 
                new MySqlParameter("@para1", bug_type.Trim()), 
                new MySqlParameter("@para2", bug_desc), 
                new MySqlParameter("@para3", FormInfo.user_info.admin_id) };
            return mysql_execute(sql, par) != 0;
        }

        /// <summary>
        /// 写入日志信息
        /// </summary>
        public static bool write_log(string p_type, string p_log_desc)
        {
            if (!FormInfo.is_network)
            {
                return false;
            }
            // log_date uses the server's NOW() and create_time its Unix time; admin_id is whoever
            // is in user_info, which is 0 after logout.
            string sql = "INSERT INTO af_sys_log(log_type,log_desc,admin_id,log_date,create_time) VALUES(@para1,@para2,@para3,NOW(),UNIX_TIMESTAMP())";
            MySqlParameter[] par = new MySqlParameter[] { 
                new MySqlParameter("@para1", p_type), 
                new MySqlParameter("@para2", p_log_desc), 
                new MySqlParameter("@para3", FormInfo.user_info.admin_id) };
            return mysql_execute(sql, par) != 0;
        }

        /// <summary>
        /// 根据发送邮箱设置对象
        /// </summary>
        public static void set_email_sender(string p_sender)
        {
            if (!FormInfo.is_network)
            {
                return;
            }
            // Loads the SMTP settings for one sender address from the view into the shared
            // FormInfo.email_sender; the first matching row is used, and no row throws on Rows[0].
            string sql = "SELECT * FROM af_email_sender_v WHERE sender=@para1";
            DataSet ds = mysql_select(sql, new MySqlParameter("@para1", p_sender));
            FormInfo.email_sender.server_type = Convert.ToString(ds.Tables[0].Rows[0]["server_type"]);
            FormInfo.email_sender.server_name = Convert.ToString(ds.Tables[0].Rows[0]["server_name"]);
            // A NULL port would throw in Convert.ToInt32, so the view must provide a number.
            FormInfo.email_sender.port = Convert.ToInt32(ds.Tables[0].Rows[0]["port"]);
            FormInfo.email_sender.is_ssl = Convert.ToString(ds.Tables[0].Rows[0]["is_ssl"]) == "Y";
            // sender is taken from the argument rather than from the row.
            FormInfo.email_sender.sender = p_sender;
            FormInfo.email_sender.name = Convert.ToString(ds.Tables[0].Rows[0]["name"]);
            FormInfo.email_sender.auth_code = Convert.ToString(ds.Tables[0].Rows[0]["auth_code"]);
            FormInfo.email_sender.smtp_server = Convert.ToString(ds.Tables[0].Rows[0]["smtp_server"]);
        }

        /// <summary>
        /// 更新活跃用户昵称
        /// </summary>
        public static bool update_admin_name(string p_name)
        {
            if (!FormInfo.is_network)
            {
                return false;
            }
            // Only the database row changes; FormInfo.user_info.name keeps the old name until
            // user_info is refreshed.
            string sql = "UPDATE af_admin SET name=@para1 WHERE id=@para2";
            MySqlParameter[] par = new MySqlParameter[] {
                new MySqlParameter("@para1", p_name),
                new MySqlParameter("@para2", FormInfo.user_info.admin_id)
            };
            return mysql_execute(sql, par) != 0;
        }

        /// <summary>
        /// 添加用户脚本
        /// </summary>
        /// <param name="p_script_type">脚本类型</param>
        public static bool add_user_script(string p_script_type, string p_script_name, string p_script_content)
        {
            if (!FormInfo.is_network)
            {
                return false;
            }
            // A script is identified by script_type, script_name and admin_id together; this
            // insert does not check for an existing row with the same key, which check_user_script
            // can test for.
            string sql = "INSERT INTO af_user_script(script_type,script_name,script_content,admin_id,create_time,update_time) VALUES(@para1,@para2,@para3,@para4,UNIX_TIMESTAMP(),UNIX_TIMESTAMP())";
            MySqlParameter[] par = new MySqlParameter[] { 
                new MySqlParameter("@para1", p_script_type), 
                new MySqlParameter("@para2", p_script_name),
                new MySqlParameter("@para3", p_script_content),
                new MySqlParameter("@para4", FormInfo.user_info.admin_id) };
            return mysql_execute(sql, par) != 0;
        }

        /// <summary>
        /// 检查是否存在已有脚本名
        /// </summary>
        public static bool check_user_script(string p_script_type, string p_script_name)
        {
            if (!FormInfo.is_network)
            {
                return false;
            }
            // true when this admin already has a script of this type and name; offline returns
            // false.
            string sql = "SELECT count(*) FROM af_user_script WHERE script_name=@para1 AND admin_id=@para2 AND script_type=@para3";
            MySqlParameter[] par = new MySqlParameter[] {
                new MySqlParameter("@para1", p_script_name),
                new MySqlParameter("@para2", FormInfo.user_info.admin_id),
                new MySqlParameter("@para3", p_script_type)
            };
            return Convert.ToInt32(mysql_executescalar(sql, par)) != 0;
        }

        /// <summary>
        /// 更新用户脚本
        /// </summary>
        public static bool update_user_script(string p_script_type, string p_script_name, string p_script_content)
        {
            if (!FormInfo.is_network)
            {
                return false;
            }
            // Replaces the content of the existing script and bumps update_time, which
            // get_script_list sorts by; returns false when no such script exists.
            string sql = "UPDATE af_user_script SET script_content=@para1,update_time=UNIX_TIMESTAMP() WHERE script_name=@para2 AND admin_id=@para3 AND script_type=@para4";
            MySqlParameter[] par = new MySqlParameter[] {
                new MySqlParameter("@para1", p_script_content),
                new MySqlParameter("@para2", p_script_name),
                new MySqlParameter("@para3", FormInfo.user_info.admin_id),
                new MySqlParameter("@para4", p_script_type)
            };
            return mysql_execute(sql, par) != 0;
        }

        /// <summary>
        /// 获取脚本名数据表
        /// </summary>
        public static DataTable get_script_list(string p_script_type)
        {
            if (!FormInfo.is_network)
            {
                return null;
            }
            // admin_id is an int concatenated into the SQL while the type is a parameter. Names
            // come back most recently updated first.
            string sql = "SELECT script_name FROM af_user_script_v WHERE admin_id="
                + FormInfo.user_info.admin_id
                + " AND script_type=@para1 ORDER BY update_time DESC";
            DataSet ds = mysql_select(sql, new MySqlParameter("@para1", p_script_type));
            return ds.Tables[0];
        }

        /// <summary>
        /// 获取脚本内容
        /// </summary>
        public static string get_script_content(string p_script_type, string p_script_name)
        {
            if (!FormInfo.is_network)
            {
                return null;
            }
            // Returns "" when no script matches, because a null scalar converts to ""; null only
            // when offline.
            string sql = "SELECT script_content FROM af_user_script WHERE script_name=@para1 AND admin_id=@para2 AND script_type=@para3";
            MySqlParameter[] par = new MySqlParameter[] {
                new MySqlParameter("@para1", p_script_name),
                new MySqlParameter("@para2", FormInfo.user_info.admin_id),
                new MySqlParameter("@para3", p_script_type)
            };
            return Convert.ToString(mysql_executescalar(sql, par));
        }

        /// <summary>
        /// 删除脚本
        /// </summary>
        public static bool delete_user_script(string p_script_type, string p_script_name)
        {
            if (!FormInfo.is_network)
            {
                return false;
            }
            // Deletes every row with this type, name and admin; true when at least one row was
            // removed.
            string sql = "DELETE FROM af_user_script WHERE script_name=@para1 AND admin_id=@para2 AND script_type=@para3";
            MySqlParameter[] par = new MySqlParameter[] {
                new MySqlParameter("@para1", p_script_name),
                new MySqlParameter("@para2", FormInfo.user_info.admin_id),
                new MySqlParameter("@para3", p_script_type)
            };
            return mysql_execute(sql, par) != 0;
        }

        /// <summary>
        /// 获取会员种类数据表
        /// </summary>
        public static DataTable get_vip_types()
        {
            if (!FormInfo.is_network)
            {
                return null;
            }
            // Only types with status 'A' are listed, ordered by their seq column.
            string sql = "SELECT * FROM af_vip_type WHERE status = 'A' ORDER BY seq";
            DataSet ds = mysql_select(sql);
            return ds.Tables[0];
        }

        /// <summary>
        /// 创建用户订单
        /// </summary>
        /// <param name="p_order_type">订单类型</param>
        /// <param name="p_net_order_no">订单号</param>
        /// <param name="p_pay_type">支付类型</param>
        /// <param name="p_total_fee">总费用</param>
        /// <param name="p_pay_url">支付链接</param>
        /// <param name="p_login_num">会员登录数</param>
        /// <param name="p_comment">订单说明</param>
        public static bool create_user_order_proc(string p_order_type, string p_net_order_no, string p_pay_type, int p_total_fee, string p_pay_url, int p_login_num, string p_comment)
        {
            if (!FormInfo.is_network)
            {
                return false;
            }
            // Sends the order details plus the current admin_id to the procedure, which reports a
            // code in o_return_code.
            string procudureName = "af_create_user_order2";
            MySqlParameter[] parameters = new MySqlParameter[] { 
               new MySqlParameter("@p_order_type", MySqlDbType.VarChar),
               new MySqlParameter("@p_net_order_no", MySqlDbType.VarChar),
               new MySqlParameter("@p_admin_id", MySqlDbType.Int32),
               new MySqlParameter("@p_pay_type", MySqlDbType.VarChar),
               new MySqlParameter("@p_total_fee", MySqlDbType.Int32),
               new MySqlParameter("@p_pay_url", MySqlDbType.VarChar),
               new MySqlParameter("@p_login_num", MySqlDbType.Int32),
               new MySqlParameter("@p_comment", MySqlDbType.VarChar),
               new MySqlParameter("@o_return_code", MySqlDbType.Int32)
            };
            parameters[0].Direction = ParameterDirection.Input;
            parameters[0].Value = p_order_type;
            parameters[1].Direction = ParameterDirection.Input;
            parameters[1].Value = p_net_order_no;
            parameters[2].Direction = ParameterDirection.Input;
            parameters[2].Value = FormInfo.user_info.admin_id;
            parameters[3].Direction = ParameterDirection.Input;
            parameters[3].Value = p_pay_type;
            parameters[4].Direction = ParameterDirection.Input;
            parameters[4].Value = p_total_fee;
            parameters[5].Direction = ParameterDirection.Input;
            parameters[5].Value = p_pay_url;
            parameters[6].Direction = ParameterDirection.Input;
            parameters[6].Value = p_login_num;
            parameters[7].Direction = ParameterDirection.Input;
            parameters[7].Value = p_comment;
            parameters[8].Direction = ParameterDirection.Output;
            mysql_executeproc(procudureName, parameters);
            // pay_success is reset to false after every call, whatever the procedure returned.
            FormInfo.pay_success = false;
            int p_result = Convert.ToInt32(parameters[8].Value);
            // Only code 1 counts as success; a failed call leaves the output null, which becomes 0
            // and returns false.
            return p_result == 1;
        }

        /// <summary>
        /// 更新用户订单金额
        /// </summary>
        /// <returns>返回 VIP 到期日</returns>
        public static string update_user_order_proc(string p_net_order_no, int p_total_fee, string p_comment)
        {
            if (!FormInfo.is_network)
            {
                return "";
            }
            // The procedure updates the order found by its order number and reports a date string
            // in o_vue_date, which is returned as is.
            string procudureName = "af_update_user_order2";
            MySqlParameter[] parameters = new MySqlParameter[] { 
               new MySqlParameter("@p_net_order_no", MySqlDbType.VarChar),
               new MySqlParameter("@p_total_fee", MySqlDbType.Int32),
               new MySqlParameter("@p_comment", MySqlDbType.VarChar),
               new MySqlParameter("@o_vue_date", MySqlDbType.VarChar)
            };
            parameters[0].Direction = ParameterDirection.Input;
            parameters[0].Value = p_net_order_no;
            parameters[1].Direction = ParameterDirection.Input;
            parameters[1].Value = p_total_fee;
            parameters[2].Direction = ParameterDirection.Input;
            parameters[2].Value = p_comment;
            parameters[3].Direction = ParameterDirection.Output;
            mysql_executeproc(procudureName, parameters);
            // "" when offline or when the call failed.
            return Convert.ToString(parameters[3].Value);
        }

        /// <summary>
        /// 删除多余的未支付订单
        /// </summary>
        public static bool delete_user_unpaid_order()
        {
            if (!FormInfo.is_network)
            {
                return false;
            }
            // Orders whose status is NULL count as unpaid; all of them for the current admin are
            // removed.
            string sql = "DELETE FROM af_order WHERE admin_id=@para1 AND status IS NULL";
            MySqlParameter[] par = new MySqlParameter[] { new MySqlParameter("@para1", FormInfo.user_info.admin_id) };
            // Returns false both when nothing was unpaid and when the delete failed.
            return mysql_execute(sql, par) != 0;
        }
        
        /// <summary>
        /// 返回已创建的订单
        /// </summary>
        public static DataTable get_user_orders()
        {
            if (!FormInfo.is_network)
            {
                return null;
            }
            // Lists the order numbers of the current admin's unpaid orders; admin_id is an int
            // concatenated into the SQL.
            string sql = "SELECT net_order_no FROM af_order WHERE status IS NULL AND admin_id=" + FormInfo.user_info.admin_id;
            DataSet ds = mysql_select(sql);
            return ds.Tables[0];
        }

        /// <summary>
        /// 根据订单类型和支付价格获取付款链接
        /// </summary>
        public static string get_pay_url(string p_order_type, int p_total_fee)
        {
            if (!FormInfo.is_network)
            {
                return null;
            }
            // Finds the payment link of an unpaid order of this type and amount for the current
            // admin; with several matches, ExecuteScalar returns the first row's link.
            string sql = "SELECT pay_url FROM af_order WHERE `status` IS NULL AND admin_id=@para1 AND amount=@para2 AND order_type=@para3";
            MySqlParameter[] par = new MySqlParameter[] {
                new MySqlParameter("@para1", FormInfo.user_info.admin_id),
                new MySqlParameter("@para2", p_total_fee / 100),
                new MySqlParameter("@para3", p_order_type)
            };
            // "" when no order matches; null only when offline.
            return Convert.ToString(mysql_executescalar(sql, par));
        }

        /// <summary>
        /// 更新用户提交的脚本次数
        /// </summary>
        /// <param name="p_script_class">脚本类别</param>
        /// <param name="p_script_path">脚本地址</param>
        public static bool set_user_script_log(string p_script_class, string p_script_path)
        {
            if (!FormInfo.is_network)
            {
                return false;
            }
            // Records that the current admin ran a script of this class and path; the procedure
            // reports 1 on success in o_return_code.
            string procudureName = "af_set_user_script_log";
            MySqlParameter[] parameters = new MySqlParameter[] { 
               new MySqlParameter("@p_admin_id", MySqlDbType.Int32),
               new MySqlParameter("@p_script_class", MySqlDbType.VarChar),
               new MySqlParameter("@p_script_path", MySqlDbType.VarChar),
               new MySqlParameter("@o_return_code", MySqlDbType.Int32)
            };
            parameters[0].Direction = ParameterDirection.Input;
            parameters[0].Value = FormInfo.user_info.admin_id;
            parameters[1].Direction = ParameterDirection.Input;
            parameters[1].Value = p_script_class;
            parameters[2].Direction = ParameterDirection.Input;
            parameters[2].Value = p_script_path;
            parameters[3].Direction = ParameterDirection.Output;
            mysql_executeproc(procudureName, parameters);
            // A failed call leaves the output null, which becomes 0 and returns false.
            return Convert.ToInt32(parameters[3].Value) == 1;
        }

        /// <summary>
        /// 获取最近 5 条运行过的用户脚本
        /// </summary>
        public static DataTable get_user_script_logs()
        {
            if (!FormInfo.is_network)
            {
                return null;
            }
            // Returns at most five rows, newest update_time first; admin_id is an int formatted
            // into the SQL.
            string sql = string.Format(@"SELECT * FROM af_user_script_log WHERE admin_id={0} 
                            ORDER BY update_time desc LIMIT 5", FormInfo.user_info.admin_id);
            DataSet ds = mysql_select(sql);
            return ds.Tables[0];
        }

        /// <summary>
        /// 获取小技巧
        /// </summary>
        public static DataTable get_tips()
        {
            if (!FormInfo.is_network)
            {
                return null;
            }
            // Rows are filtered by the fixed category value written in the SQL, and only question
            // and answer are returned.
            string sql = "SELECT question,answer FROM af_qna WHERE category ='小技巧'";
            DataSet ds = mysql_select(sql);
            return ds.Tables[0];
        }
    }
}
