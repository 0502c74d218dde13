/*
 * Sends the typed text as a suggestion and closes the window only when sending succeeds.
 */
using System;
using System.Windows.Forms;

namespace AutoFillApp
{
    public partial class Suggestion : Form
    {
        public Suggestion()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Whitespace-only input is rejected and the trimmed text is sent. On failure the
                // window stays open with the text kept, and exceptions are only logged.
                if (textBox1.Text.Trim().Length == 0)
                {
                    FormInfo.open_message("建议内容不能为空", "info");
                    return;
                }
                if (MySqlHelper.add_suggestion(textBox1.Text.Trim()))
                {
                    FormInfo.open_message("发送成功，感谢您的建议！", "info");
                    this.Close();
                }
                else
                {
                    FormInfo.open_message("发送失败，请稍后再试", "warn");
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteException(ex);
            }
        }
    }
}
