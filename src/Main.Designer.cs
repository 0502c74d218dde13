namespace AutoFillApp
{
    partial class Main
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        private System.Windows.Forms.Panel pnlHead;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnMax;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.PictureBox picMenu;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
        private System.Windows.Forms.Button btnUserInfo;
        private System.Windows.Forms.Button btnSkin;
        private System.Windows.Forms.LinkLabel llbVIP;
        private System.Windows.Forms.Panel pnlUserInfo;
        private System.Windows.Forms.PictureBox picHead;
        private System.Windows.Forms.PictureBox picVIP;
        private System.Windows.Forms.Label lblAccount;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.Label lblDueDate;
        private System.Windows.Forms.Panel pnlSkin;
        private System.Windows.Forms.PictureBox picBg1;
        private System.Windows.Forms.PictureBox picBg2;
        private System.Windows.Forms.PictureBox picBg3;
        private System.Windows.Forms.PictureBox picBg4;
        private System.Windows.Forms.PictureBox picBg5;
        private System.Windows.Forms.PictureBox picBg6;
        private System.Windows.Forms.PictureBox picCheck;
        public System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtEdit;
        private System.Windows.Forms.Label lblData;
        public System.Windows.Forms.TabControl tabControl1;
        public System.Windows.Forms.TabPage tabPage1;
        public System.Windows.Forms.TabPage tabPage2;
        public System.Windows.Forms.ListBox listBox1;
        public System.Windows.Forms.ListBox listBox2;
        public System.Windows.Forms.ListBox listBox3;
        private System.Windows.Forms.Label lblStep;
        private System.Windows.Forms.Button btnLoadStep;
        private System.Windows.Forms.Button btnLoadTransfer;
        private System.Windows.Forms.Button btnLoadCloud;
        public System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button button16;
        private System.Windows.Forms.Button btnUpdateStep;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnChoose;
        private System.Windows.Forms.Button btnExcute;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button btnImport1;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.Button btnConfig;
        private System.Windows.Forms.Button button19;
        private System.Windows.Forms.RadioButton rbtn1;
        private System.Windows.Forms.RadioButton rbtn2;
        private System.Windows.Forms.RadioButton rbtn3;
        private System.Windows.Forms.RadioButton rbtn4;
        private System.Windows.Forms.NumericUpDown nudRowNum;
        private System.Windows.Forms.NumericUpDown nudRunNum;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer timer3;
    }
}
