/*
 * Lists the user's AFF cloud scripts and lets one be loaded into Main's step list or deleted. The
 * window is reused, so the names are fetched again each time it becomes visible. Load and delete
 * both act on the selected name and write back through the Main reference passed in.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace AutoFillApp
{
    /// <summary>
    /// 云端脚本目录：加载或删除用户保存在云端的执行脚本
    /// </summary>
    public partial class ScriptList : Form
    {
        private Main main;

        public ScriptList(Main main)
        {
            InitializeComponent();
            this.main = main;
        }

        //窗口重复使用，每次显示时刷新脚本列表
        private void ScriptList_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                show_script_list();
            }
        }

        private void show_script_list()
        {
            try
            {
                listBox1.Items.Clear();
                // A null or failing query lands in the catch and is only logged, leaving the list
                // empty because it was cleared first.
                foreach (DataRow row in MySqlHelper.get_script_list("AFF").Rows)
                {
                    listBox1.Items.Add(Convert.ToString(row["script_name"]));
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteException(ex);
            }
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex == -1)
            {
                FormInfo.open_message("请选择要加载的脚本", "info");
                return;
            }
            string script_name = listBox1.SelectedItem.ToString();
            string txt = MySqlHelper.get_script_content("AFF", script_name);
            MySqlHelper.set_user_script_log("cloud", script_name + ".AFF");
            // Cleared before parsing, so a load that returns false leaves Main's list empty and
            // this window open.
            main.listBox1.Items.Clear();
            // Splitting on CRLF with StringSplitOptions.None keeps blank lines, so each saved line
            // keeps its position.
            if (FormInfo.load_script(txt.Split(new string[] { "\r\n" }, StringSplitOptions.None), main.listBox1))
            {
                FormInfo.script_name_aff = script_name;
                main.tabControl1.Visible = true;
                // The step list lies under Main's placeholder label, which is private to Main.
                main.tabControl1.BringToFront();
                main.tabControl1.SelectedTab = main.tabPage1;
                this.Close();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex == -1)
            {
                FormInfo.open_message("请选择要删除的脚本", "info");
                return;
            }
            string script_name = listBox1.SelectedItem.ToString();
            if (FormInfo.open_message("确定删除云端脚本" + script_name + "？", "question", "YN") == DialogResult.Yes)
            {
                if (MySqlHelper.delete_user_script("AFF", script_name))
                {
                    // The name is removed here and Main's combo is refilled, so both lists drop
                    // the deleted script together.
                    listBox1.Items.Remove(script_name);
                    main.show_script_list();
                }
            }
        }
    }
}
