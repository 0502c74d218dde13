/*
 * Sets up the main window at startup and keeps it in step with the logged-in user. Main_Load
 * records the original control layout, creates the reused child windows and blocks on the login
 * dialog. It then reads the run limit, registers F10 and F11 as hotkeys on this window's handle
 * and starts the timers. set_user_form, show_script_list and set_clear_form refresh the skin, the
 * cloud script names and which panels show; they run after login, when the window becomes visible
 * and after a cloud save or load. Mouse-down and mouse-up handlers turn click positions into
 * on-screen indicators on the UI thread, and timer1 keeps the session alive, logging out when the
 * server refuses it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace AutoFillApp
{
    public partial class Main : Form
    {
        private string form_title;
        private DataTable datatable = new DataTable();
        private List<string> list_step;
        private List<string> list_transfer;
        private Thread run_thread;
        private bool _exists_transfer;
        private int _current_finish_count;
        private bool _is_show_click;
        private MouseHook.MouseHook _mouseHook;
        /// <summary>
        /// Indicators are appended here inside BeginInvoke on the UI thread, so the hook callback's
        /// thread never touches the list.
        /// </summary>
        private List<ClickIndicator> _clickIndicators = new List<ClickIndicator>();
        private int _execute_count_limit;
        /// <summary>
        /// Ids passed with the F10 and F11 registrations in Main_Load; they must stay distinct so
        /// the two keys can be told apart.
        /// </summary>
        private const uint HOTKEYID_1 = 101;
        private const uint HOTKEYID_2 = 102;
        /// <summary>
        /// Captured in Main_Load before the login dialog or any resize can change the layout.
        /// </summary>
        private int _tw, _th, _listBox1_Height, _listBox2_Height, _listBox3_Height, _listBox3_Top, _dataGridView1_Height, _dataGridView1_Width, _btnUpdateStep_Top, _button1_Top, _pnlHead_Left, _llbVIP_Left, _tab1_Height, _pnlHead_Height;
        public KeyBoard fmKeyboard;
        public Mini fmMini;
        public Config fmConfig;
        public ScriptList fmScriptList;
        public WindowList fmList;
        public Pay fmPay;
        public FindPassword fmFind;

        public Main()
        {
            InitializeComponent();
        }

        private void Main_Load(object sender, EventArgs e)
        {
            this.form_title = FormInfo.TITLE + " V" + FormInfo.VERSION;
            this.Text = this.form_title;
            this.lblTitle.Text = this.form_title;
            // 窗体还原时用的原始尺寸
            this._tw = this.Width;
            this._th = this.Height;
            this._listBox1_Height = this.listBox1.Height;
            this._listBox2_Height = this.listBox2.Height;
            this._listBox3_Height = this.listBox3.Height;
            this._listBox3_Top = this.listBox3.Top;
            this._dataGridView1_Height = this.dataGridView1.Height;
            this._dataGridView1_Width = this.dataGridView1.Width;
            this._btnUpdateStep_Top = this.btnUpdateStep.Top;
            this._button1_Top = this.button1.Top;
            this._pnlHead_Left = this.pnlHead.Left;
            this._llbVIP_Left = this.llbVIP.Left;
            this._tab1_Height = this.tabControl1.Height;
            this._pnlHead_Height = this.pnlHead.Height;
            // Created once here and reused; KeyBoard and ScriptList are given this form so they
            // can write back into it.
            this.fmKeyboard = new KeyBoard(this);
            this.fmMini = new Mini();
            this.fmConfig = new Config();
            this.fmScriptList = new ScriptList(this);
            // 登录成功后由登录窗体填写用户面板并自动加载数据和脚本
            Login login = new Login(this);
            // ShowDialog blocks until the login window closes, so the limit, hotkeys and timers
            // below start only after login.
            login.ShowDialog();
            login.Dispose();
            // 免费账号的执行次数上限，读不到时为0
            int.TryParse(MySqlHelper.get_setup("system", "execute_count_limit"), out this._execute_count_limit);
            FormInfo.RegisterHotKey(this.Handle, HOTKEYID_1, 0, Keys.F10);
            FormInfo.RegisterHotKey(this.Handle, HOTKEYID_2, 0, Keys.F11);
            // alive_interval is in seconds, so a value of 30 gives a 30000 ms keep-alive tick.
            this.timer1.Interval = FormInfo.alive_interval * 1000;
            this.timer1.Enabled = true;
            this.timer3.Enabled = true;
        }

        /// <summary>
        /// 每次登录后（启动时和退出登录后）按当前用户恢复保存的皮肤，没有保存时为无背景，并刷新云端脚本列表
        /// </summary>
        public void set_user_form()
        {
            this.BackgroundImage = null;
            this.statusStrip1.ForeColor = Color.Black;
            string background = FormInfo.read_user_config("common", "background");
            foreach (PictureBox pic in new PictureBox[] { this.picBg1, this.picBg2, this.picBg3, this.picBg4, this.picBg5, this.picBg6 })
            {
                // The saved value is matched against each picture's Tag. picBg6 gets white status
                // text and the others black; with no match the background stays null and the text
                // stays black.
                if (pic.Tag.ToString() == background)
                    this.set_bg(pic, pic == this.picBg6 ? Color.White : Color.Black);
            }
            this.show_script_list();
        }

        /// <summary>
        /// 云端脚本列表：登录后、保存到云端后和删除后重新填写；只添加名称，不选中，避免触发加载
        /// </summary>
        public void show_script_list()
        {
            // Cleared first so repeated calls after a save or delete don't duplicate names; a null
            // table leaves the box empty.
            this.comboBox1.Items.Clear();
            DataTable scripts = MySqlHelper.get_script_list("AFF");
            if (scripts != null)
            {
                foreach (DataRow row in scripts.Rows)
                    this.comboBox1.Items.Add(Convert.ToString(row["script_name"]));
            }
        }

        /// <summary>
        /// 有数据显示表格，有脚本显示脚本页，否则显示提示标签
        /// </summary>
        private void set_clear_form()
        {
            bool has_data = this.dataGridView1.Rows.Count > 0;
            this.dataGridView1.Visible = has_data;
            this.lblData.Visible = !has_data;
            // Either step list having items counts, so a script with entries only in listBox2
            // still shows the tabs.
            bool has_step = this.listBox1.Items.Count > 0 || this.listBox2.Items.Count > 0;
            this.tabControl1.Visible = has_step;
            this.lblStep.Visible = !has_step;
        }

        /// <summary>
        /// 主窗体（重新）显示时按当前用户和交回的数据、脚本刷新；没有窗口管理器时不会触发Activated
        /// </summary>
        private void Main_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible)
                return;
            this.sign_vip_user(FormInfo.user_info.is_vip, FormInfo.user_info.vip_class);
            this.set_clear_form();
        }

        private void MouseHookOnMouseDown(object sender, MouseEventArgs e)
        {
            this.show_click_indicator(e.Location);
        }

        private void MouseHookOnMouseUp(object sender, MouseEventArgs e)
        {
            this.show_click_indicator(e.Location);
        }

        /// <summary>
        /// 钩子在其他线程回调，点击标记在界面线程创建
        /// </summary>
        private void show_click_indicator(Point p_point)
        {
            if (!this._is_show_click || !FormInfo.is_mouse_effect)
                return;
            // BeginInvoke queues the work on the UI thread and returns at once, so the hook
            // callback is not held up. A full click shows two indicators, one for down and one for
            // up.
            this.BeginInvoke((MethodInvoker)delegate
            {
                ClickIndicator clickIndicator = new ClickIndicator(p_point);
                this._clickIndicators.Add(clickIndicator);
                clickIndicator.Show();
            });
        }

        /// <summary>
        /// 维持登录，账号在其他电脑登录后重新登录
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The check short-circuits, so no keep-alive is sent while paused, and a successful
            // call ends the tick.
            if (FormInfo.timer_pause || MySqlHelper.set_user_alive(FormInfo.user_info.login_id))
                return;
            // Set before the message box because the timer keeps ticking while it is open; each
            // extra tick must return early instead of prompting again.
            FormInfo.timer_pause = true;
            FormInfo.open_message("您的账号已在其他电脑登录，请重新登录", "warn");
            this.llbLogout_LinkClicked(this, null);
        }

        private void tsmiExport_Click(object sender, EventArgs e)
        {
            this.csv_export();
        }

        private void tsmiHelp_Click(object sender, EventArgs e)
        {
            this.get_qna_url();
        }

        private void tsmiSaveCloud_Click(object sender, EventArgs e)
        {
            // The combo is refilled afterwards so a newly saved name appears.
            this.auto_save2cloud(this.listBox1, "AFF");
            this.show_script_list();
        }

        private void tsmiLoadCloud_Click(object sender, EventArgs e)
        {
            this.auto_load2cloud();
            // Loading fills the step list, so the panels are toggled again to swap the placeholder
            // for the tabs.
            this.set_clear_form();
        }
    }
}
