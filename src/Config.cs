using System;
using System.Windows.Forms;

namespace AutoFillApp
{
    /// <summary>
    /// 高级设置：编辑 get_config 读取的用户配置，保存后下次执行生效
    /// </summary>
    public partial class Config : Form
    {
        public Config()
        {
            InitializeComponent();
        }

        //窗口重复使用，每次显示时读取当前设置
        private void Config_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                show_config();
            }
        }

        private void show_config()
        {
            try
            {
                FormInfo.get_config();
                nudKeyInterval.Value = FormInfo.key_interval;
                nudMouseInterval.Value = FormInfo.mouse_interval;
                nudClipInterval.Value = FormInfo.clip_interval;
                chkMouseEffect.Checked = FormInfo.is_mouse_effect;
                chkWindowMax.Checked = FormInfo.is_window_max;
                chkMouseTrace.Checked = FormInfo.is_mouse_trace;
                // The combo items are in position order 1..4.
                cboMiniPosition.SelectedIndex = FormInfo.mini_position - 1;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteException(ex);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            FormInfo.write_user_config("advance", "key_interval", nudKeyInterval.Value.ToString());
            FormInfo.write_user_config("advance", "mouse_interval", nudMouseInterval.Value.ToString());
            FormInfo.write_user_config("advance", "clip_interval", nudClipInterval.Value.ToString());
            FormInfo.write_user_config("advance", "is_mouse_effect", chkMouseEffect.Checked ? "Y" : "N");
            FormInfo.write_user_config("advance", "is_window_max", chkWindowMax.Checked ? "Y" : "N");
            FormInfo.write_user_config("advance", "is_mouse_trace", chkMouseTrace.Checked ? "Y" : "N");
            FormInfo.write_user_config("common", "mini_position", (cboMiniPosition.SelectedIndex + 1).ToString());
            this.Close();
        }
    }
}
