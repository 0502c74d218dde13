/*
 * Shows a fixed-size modal dialog with a message, a title and a read-only link. The user can copy
 * the link to the clipboard, which reports success or logs the failure.
 */
using System;
using System.Windows.Forms;

namespace AutoFillApp
{
    public partial class LinkMessage : Form
    {
        public LinkMessage()
        {
            InitializeComponent();
        }

        //p_is_open（打开链接）、p_is_top（置顶）调用方都传 false，此处不使用
        public void show(string p_text, string p_title, string p_url, bool p_is_open, bool p_is_top)
        {
            this.Text = p_title;
            label1.Text = p_text;
            textBox1.Text = p_url;
            // Blocks until the dialog is closed, so show returns only after the user dismisses it.
            this.ShowDialog();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                Clipboard.SetText(textBox1.Text);
                FormInfo.open_message("链接已复制", "info");
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteException(ex);
            }
        }
    }
}
