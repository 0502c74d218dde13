/*
 * Handles the main form's window-level events: maximizing and restoring, loading the transfer
 * script, tooltips, checking the run mode, confirming exit, and loading cloud scripts. Maximizing
 * grows or moves controls by the gap between the primary screen size and the stored _tw/_th size.
 * Restoring puts back absolute values saved in fields such as _listBox1_Height. Script loading and
 * checks go through the shared static helpers FormInfo, MySqlHelper and fmKeyboard.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using LitJson;
using QRCoder;
using System.Web;

namespace AutoFillApp
{
    public partial class Main : Form
    {
        #region 主窗体放大与缩小
        /// <summary>
        /// The state is toggled first, so the branch below tests the new state. Example: with _th
        /// at 600 and a 1080-pixel screen, the gap is 480. listBox1 grows by 480, while listBox2
        /// and listBox3 each grow by 240 and listBox3 moves down 240 so the two stay stacked.
        /// Restore assigns the saved absolute sizes instead of subtracting the gap, so repeated
        /// toggling does not drift.
        /// </summary>
        private void btnMax_Click(object sender, EventArgs e)
        {
            //最大化或者恢复窗口
            this.WindowState = this.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            if (this.WindowState == FormWindowState.Maximized)
            {
                //获得当前屏幕的尺寸
                int current_height = Screen.PrimaryScreen.Bounds.Height;
                int current_width = Screen.PrimaryScreen.Bounds.Width;
                //改变控件尺寸（原始尺寸 + 变化量）
                this.listBox1.Height += (current_height - this._th);
                this.dataGridView1.Height += (current_height - this._th);
                this.dataGridView1.Width += (current_width - this._tw);
                this.btnUpdateStep.Top += (current_height - this._th);
                this.button1.Top += (current_height - this._th);
                this.pnlHead.Left += (current_width - this._tw);
                this.llbVIP.Left += (current_width - this._tw);
                this.tabControl1.Height += (current_height - this._th);
                this.listBox2.Height += (current_height - this._th) / 2;
                this.listBox3.Height += (current_height - this._th) / 2;
                this.listBox3.Top += (current_height - this._th) / 2;
                this.btnMax.BackgroundImage = AutoFillApp.Properties.Resources.normal;
                if (this.lblStep.Visible)
                {
                    this.lblStep.Height += (current_height - this._th); //是表格没有窗体扩大
                }
                if (this.lblData.Visible)
                {
                    this.lblData.Height += (current_height - this._th); //是表格没有窗体扩大
                    this.lblData.Width += (current_width - this._tw); //是表格没有窗体扩大
                }
            }
            else
            {
                this.btnMax.BackgroundImage = AutoFillApp.Properties.Resources.maxized;
                // Restoring the form to _tw by _th also makes it the baseline that the next
                // maximize measures its gap against.
                this.Size = new Size(this._tw, this._th);
                //还原后，由于listBox1 和dataGridView1高度不会变，这里还需复原
                this.listBox1.Height = this._listBox1_Height;
                this.listBox2.Height = this._listBox2_Height;
                this.listBox3.Height = this._listBox3_Height;
                this.listBox3.Top = this._listBox3_Top;
                this.dataGridView1.Height = this._dataGridView1_Height;
                this.dataGridView1.Width = this._dataGridView1_Width;
                this.btnUpdateStep.Top = this._btnUpdateStep_Top;
                this.button1.Top = this._button1_Top;
                this.pnlHead.Left = this._pnlHead_Left;
                this.llbVIP.Left = this._llbVIP_Left;
                this.tabControl1.Height = this._tab1_Height;
            }
            // This runs after both branches, so any visible overlay label is re-matched to the
            // control it covers. For example, a tabControl1 height of 500 gives lblStep a height
            // of 465.
            if (this.lblStep.Visible)
            {
                this.lblStep.Height = this.tabControl1.Height - 35;
            }
            if (this.lblData.Visible)
            {
                this.lblData.Height = this.dataGridView1.Height;
                this.lblData.Width = this.dataGridView1.Width;
            }
        }
        private void listBox2_Click(object sender, EventArgs e)
        {
            fmKeyboard.split_transfer(this.listBox2, this.listBox3);
        }
        #endregion

        #region 转换脚本
        /// <summary>
        /// The clicked button and btnLoadStep are hidden before the transfer lines are loaded into
        /// listBox2. Then the tab control is shown on tabPage2 so the loaded lines are visible.
        /// </summary>
        private void btnLoadTransfer_Click(object sender, EventArgs e)
        {
            (sender as Button).Visible = false;
            this.btnLoadStep.Visible = false;
            this.tabControl1.Visible = true;
            fmKeyboard.load_transfer(this.listBox2);
            this.tabControl1.SelectedTab = this.tabPage2;
        }
        #endregion

     
        #region 鼠标指向listBox1时更新tips提示
        private void listBox1_MouseHover(object sender, EventArgs e)
        {
            this.toolTip1.SetToolTip(this.listBox1, "执行脚本选中行后将从此行开始执行");
        }

        #region 选择运行模式，并对脚本进行验证
        /// <summary>
        /// Any item containing "[" counts as a data row. The first one found shows a stop message,
        /// switches the mode back to rbtn1 and ends the scan. An empty list, or a list with no such
        /// row, leaves rbtn4 selected.
        /// </summary>
        private void rbtn4_Click(object sender, EventArgs e)
        {
            foreach (string st in this.listBox1.Items)
            {
                if (st.IndexOf("[") >= 0)
                {
                    FormInfo.open_message("脚本中有数据行，不能无数据运行", "stop");
                    this.rbtn1.Checked = true;
                    return;
                }
            }
        }
        #endregion
        #endregion

        #region 鼠标移动到tabConrol控件显示ToopTips
        private void tabControl1_MouseHover(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedTab == this.tabPage2)
            {
                this.toolTip1.SetToolTip(this.tabControl1, "转换脚本把数据转换为按键，实现数据的差异化操作");
            }
        }
        #endregion

        #region 购买、更新、评分及重启

        private void llbUserCenter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            get_user_url();
        }
        #endregion

        #region 退出
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling keeps the form open and skips all of the cleanup below.
            if (FormInfo.open_message("确认退出吗？", "question", "OC") == DialogResult.Cancel)
            {
                e.Cancel = true; //让AutoFill继续运行
                return;
            }
            // The timer is paused before the login record and the temp files are removed.
            FormInfo.timer_pause = true;
            MySqlHelper.del_admin_login_proc(FormInfo.user_info.login_id);
            FormInfo.delete_all_files(FormInfo.temp_path);
        }
        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Exiting the whole process here ends it even if other forms or threads are still
            // alive.
            Environment.Exit(0);
        }
        #endregion

        #region 云端脚本目录
        private void btnLoadCloud_Click(object sender, EventArgs e)
        {
            this.btnLoadStep.Visible = false;
            this.btnLoadTransfer.Visible = false;
            // The mode is cleared before the modal list opens; ShowDialog blocks until that dialog
            // closes.
            FormInfo.script_list_mode = "";
            fmScriptList.ShowDialog();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The old script is cleared first, so a script that fails the check leaves listBox1
            // empty or holding only what load_script added.
            this.listBox1.Items.Clear();
            string script_name = (sender as ComboBox).Text;
            string txt = MySqlHelper.get_script_content("AFF", script_name); //获取脚本文件内容

            MySqlHelper.set_user_script_log("cloud", script_name + ".AFF");

            // Splitting only on CRLF with StringSplitOptions.None keeps blank lines as empty
            // entries.
            string[] lines = txt.Split(new string[] { "\r\n" }, StringSplitOptions.None); //将脚本文件分解为行
            if (FormInfo.load_script(lines, this.listBox1)) //若脚本验证成功
            {
                // The name is recorded only when the check passes, while set_clear_form below runs
                // either way.
                FormInfo.script_name_aff = script_name;
                FormInfo.open_message("已加载执行脚本" + script_name + ".AFF", "info");
            }
            this.set_clear_form();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
