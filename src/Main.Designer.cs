namespace AutoFillApp
{
    partial class Main
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlHead = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnMax = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button18 = new System.Windows.Forms.Button();
            this.picMenu = new System.Windows.Forms.PictureBox();
            this.button7 = new System.Windows.Forms.Button();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiExport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveCloud = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLoadCloud = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSuggestion = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConn = new System.Windows.Forms.ToolStripMenuItem();
            this.btnUserInfo = new System.Windows.Forms.Button();
            this.btnSkin = new System.Windows.Forms.Button();
            this.llbVIP = new System.Windows.Forms.LinkLabel();
            this.pnlUserInfo = new System.Windows.Forms.Panel();
            this.picHead = new System.Windows.Forms.PictureBox();
            this.picVIP = new System.Windows.Forms.PictureBox();
            this.lblAccount = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblPhone = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.lblDueDate = new System.Windows.Forms.Label();
            this.llbName = new System.Windows.Forms.LinkLabel();
            this.llbPassword = new System.Windows.Forms.LinkLabel();
            this.llbLogout = new System.Windows.Forms.LinkLabel();
            this.llbUserCenter = new System.Windows.Forms.LinkLabel();
            this.pnlSkin = new System.Windows.Forms.Panel();
            this.picBg1 = new System.Windows.Forms.PictureBox();
            this.picBg2 = new System.Windows.Forms.PictureBox();
            this.picBg3 = new System.Windows.Forms.PictureBox();
            this.picBg4 = new System.Windows.Forms.PictureBox();
            this.picBg5 = new System.Windows.Forms.PictureBox();
            this.picBg6 = new System.Windows.Forms.PictureBox();
            this.picCheck = new System.Windows.Forms.PictureBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtEdit = new System.Windows.Forms.TextBox();
            this.lblData = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.listBox2 = new System.Windows.Forms.ListBox();
            this.listBox3 = new System.Windows.Forms.ListBox();
            this.lblStep = new System.Windows.Forms.Label();
            this.btnLoadStep = new System.Windows.Forms.Button();
            this.btnLoadTransfer = new System.Windows.Forms.Button();
            this.btnLoadCloud = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button16 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.btnUpdateStep = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btnChoose = new System.Windows.Forms.Button();
            this.btnExcute = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.btnImport1 = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            this.btnConfig = new System.Windows.Forms.Button();
            this.button19 = new System.Windows.Forms.Button();
            this.rbtn1 = new System.Windows.Forms.RadioButton();
            this.rbtn2 = new System.Windows.Forms.RadioButton();
            this.rbtn3 = new System.Windows.Forms.RadioButton();
            this.rbtn4 = new System.Windows.Forms.RadioButton();
            this.nudRowNum = new System.Windows.Forms.NumericUpDown();
            this.nudRunNum = new System.Windows.Forms.NumericUpDown();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pnlHead.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            this.pnlUserInfo.SuspendLayout();
            this.pnlSkin.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHead
            // 
            this.pnlHead.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlHead.Controls.Add(this.pnlUserInfo);
            this.pnlHead.Controls.Add(this.pnlSkin);
            this.pnlHead.Controls.Add(this.button7);
            this.pnlHead.Controls.Add(this.btnSkin);
            this.pnlHead.Controls.Add(this.btnUserInfo);
            this.pnlHead.Controls.Add(this.button6);
            this.pnlHead.Controls.Add(this.btnMax);
            this.pnlHead.Controls.Add(this.button5);
            this.pnlHead.Location = new System.Drawing.Point(600, 1);
            this.pnlHead.Size = new System.Drawing.Size(399, 32);
            // 
            // button7
            // 
            this.button7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7.Location = new System.Drawing.Point(134, 4);
            this.button7.Size = new System.Drawing.Size(50, 24);
            this.button7.Text = "菜单";
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // btnSkin
            // 
            this.btnSkin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSkin.Location = new System.Drawing.Point(188, 4);
            this.btnSkin.Size = new System.Drawing.Size(50, 24);
            this.btnSkin.Text = "换肤";
            this.btnSkin.Click += new System.EventHandler(this.btnSkin_Click);
            // 
            // btnUserInfo
            // 
            this.btnUserInfo.BackgroundImage = global::AutoFillApp.Properties.Resources.arrow1_down;
            this.btnUserInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnUserInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUserInfo.Location = new System.Drawing.Point(242, 4);
            this.btnUserInfo.Size = new System.Drawing.Size(50, 24);
            this.btnUserInfo.Text = "用户";
            this.btnUserInfo.Click += new System.EventHandler(this.btnUserInfo_Click);
            this.btnUserInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnUserInfo_MouseDown);
            this.btnUserInfo.MouseHover += new System.EventHandler(this.btnUserInfo_MouseHover);
            // 
            // button6
            // 
            this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6.Location = new System.Drawing.Point(300, 4);
            this.button6.Size = new System.Drawing.Size(30, 24);
            this.button6.Text = "—";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // btnMax
            // 
            this.btnMax.BackgroundImage = global::AutoFillApp.Properties.Resources.maxized;
            this.btnMax.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnMax.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMax.Location = new System.Drawing.Point(332, 4);
            this.btnMax.Size = new System.Drawing.Size(30, 24);
            this.btnMax.Text = "□";
            this.btnMax.Click += new System.EventHandler(this.btnMax_Click);
            // 
            // button5
            // 
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5.Location = new System.Drawing.Point(364, 4);
            this.button5.Size = new System.Drawing.Size(30, 24);
            this.button5.Text = "×";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // pnlUserInfo
            // 
            this.pnlUserInfo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlUserInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlUserInfo.Controls.Add(this.txtUserName);
            this.pnlUserInfo.Controls.Add(this.picHead);
            this.pnlUserInfo.Controls.Add(this.picVIP);
            this.pnlUserInfo.Controls.Add(this.lblAccount);
            this.pnlUserInfo.Controls.Add(this.lblUserName);
            this.pnlUserInfo.Controls.Add(this.lblPhone);
            this.pnlUserInfo.Controls.Add(this.lblEmail);
            this.pnlUserInfo.Controls.Add(this.lblDueDate);
            this.pnlUserInfo.Controls.Add(this.llbName);
            this.pnlUserInfo.Controls.Add(this.llbPassword);
            this.pnlUserInfo.Controls.Add(this.llbLogout);
            this.pnlUserInfo.Controls.Add(this.llbUserCenter);
            this.pnlUserInfo.Location = new System.Drawing.Point(0, 32);
            this.pnlUserInfo.Size = new System.Drawing.Size(399, 150);
            this.pnlUserInfo.Visible = false;
            // 
            // picHead
            // 
            this.picHead.Location = new System.Drawing.Point(12, 12);
            this.picHead.Size = new System.Drawing.Size(64, 64);
            this.picHead.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // picVIP
            // 
            this.picVIP.Location = new System.Drawing.Point(36, 84);
            this.picVIP.Size = new System.Drawing.Size(16, 16);
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.Location = new System.Drawing.Point(90, 14);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(90, 40);
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(90, 37);
            this.txtUserName.Size = new System.Drawing.Size(150, 21);
            this.txtUserName.Visible = false;
            this.txtUserName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUserName_KeyPress);
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = true;
            this.lblPhone.Location = new System.Drawing.Point(90, 66);
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(90, 92);
            // 
            // lblDueDate
            // 
            this.lblDueDate.AutoSize = true;
            this.lblDueDate.Location = new System.Drawing.Point(90, 118);
            // 
            // llbName
            // 
            this.llbName.AutoSize = true;
            this.llbName.Location = new System.Drawing.Point(310, 14);
            this.llbName.Text = "修改昵称";
            this.llbName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbName_LinkClicked);
            // 
            // llbPassword
            // 
            this.llbPassword.AutoSize = true;
            this.llbPassword.Location = new System.Drawing.Point(310, 40);
            this.llbPassword.Text = "修改密码";
            this.llbPassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbPassword_LinkClicked);
            // 
            // llbUserCenter
            // 
            this.llbUserCenter.AutoSize = true;
            this.llbUserCenter.Location = new System.Drawing.Point(310, 66);
            this.llbUserCenter.Text = "用户中心";
            this.llbUserCenter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbUserCenter_LinkClicked);
            // 
            // llbLogout
            // 
            this.llbLogout.AutoSize = true;
            this.llbLogout.Location = new System.Drawing.Point(310, 118);
            this.llbLogout.Text = "退出登录";
            this.llbLogout.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbLogout_LinkClicked);
            // 
            // pnlSkin
            // 
            this.pnlSkin.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlSkin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSkin.Controls.Add(this.picCheck);
            this.pnlSkin.Controls.Add(this.picBg1);
            this.pnlSkin.Controls.Add(this.picBg2);
            this.pnlSkin.Controls.Add(this.picBg3);
            this.pnlSkin.Controls.Add(this.picBg4);
            this.pnlSkin.Controls.Add(this.picBg5);
            this.pnlSkin.Controls.Add(this.picBg6);
            this.pnlSkin.Location = new System.Drawing.Point(0, 32);
            this.pnlSkin.Size = new System.Drawing.Size(399, 150);
            this.pnlSkin.Visible = false;
            // 
            // picBg1
            // 
            this.picBg1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBg1.Image = global::AutoFillApp.Properties.Resources.bg1;
            this.picBg1.Location = new System.Drawing.Point(40, 10);
            this.picBg1.Size = new System.Drawing.Size(96, 60);
            this.picBg1.Tag = "bg1";
            this.picBg1.Click += new System.EventHandler(this.picBg1_Click);
            // 
            // picBg2
            // 
            this.picBg2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBg2.Image = global::AutoFillApp.Properties.Resources.bg2;
            this.picBg2.Location = new System.Drawing.Point(151, 10);
            this.picBg2.Size = new System.Drawing.Size(96, 60);
            this.picBg2.Tag = "bg2";
            this.picBg2.Click += new System.EventHandler(this.picBg2_Click);
            // 
            // picBg3
            // 
            this.picBg3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBg3.Image = global::AutoFillApp.Properties.Resources.bg3;
            this.picBg3.Location = new System.Drawing.Point(262, 10);
            this.picBg3.Size = new System.Drawing.Size(96, 60);
            this.picBg3.Tag = "bg3";
            this.picBg3.Click += new System.EventHandler(this.picBg3_Click);
            // 
            // picBg4
            // 
            this.picBg4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBg4.Image = global::AutoFillApp.Properties.Resources.bg4;
            this.picBg4.Location = new System.Drawing.Point(40, 80);
            this.picBg4.Size = new System.Drawing.Size(96, 60);
            this.picBg4.Tag = "bg4";
            this.picBg4.Click += new System.EventHandler(this.picBg4_Click);
            // 
            // picBg5
            // 
            this.picBg5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBg5.Image = global::AutoFillApp.Properties.Resources.bg5;
            this.picBg5.Location = new System.Drawing.Point(151, 80);
            this.picBg5.Size = new System.Drawing.Size(96, 60);
            this.picBg5.Tag = "bg5";
            this.picBg5.Click += new System.EventHandler(this.picBg5_Click);
            // 
            // picBg6
            // 
            this.picBg6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBg6.Image = global::AutoFillApp.Properties.Resources.bg6;
            this.picBg6.Location = new System.Drawing.Point(262, 80);
            this.picBg6.Size = new System.Drawing.Size(96, 60);
            this.picBg6.Tag = "bg6";
            this.picBg6.Click += new System.EventHandler(this.picBg6_Click);
            // 
            // picCheck
            // 
            this.picCheck.BackColor = System.Drawing.Color.Olive;
            this.picCheck.Location = new System.Drawing.Point(41, 11);
            this.picCheck.Size = new System.Drawing.Size(12, 12);
            // 
            // picMenu
            // 
            this.picMenu.BackColor = System.Drawing.Color.Olive;
            this.picMenu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picMenu.Location = new System.Drawing.Point(8, 8);
            this.picMenu.Size = new System.Drawing.Size(16, 16);
            this.picMenu.Click += new System.EventHandler(this.picMenu_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblTitle.Padding = new System.Windows.Forms.Padding(30, 0, 0, 0);
            this.lblTitle.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(1, 1);
            this.lblTitle.Size = new System.Drawing.Size(599, 32);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTitle_MouseDown);
            // 
            // llbVIP
            // 
            this.llbVIP.AutoSize = true;
            this.llbVIP.BackColor = System.Drawing.Color.WhiteSmoke;
            this.llbVIP.Location = new System.Drawing.Point(520, 11);
            this.llbVIP.Text = "开通会员";
            this.llbVIP.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbVIP_LinkClicked);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiExport,
            this.tsmiSaveCloud,
            this.tsmiLoadCloud,
            this.tsmiHelp,
            this.tsmiSuggestion,
            this.tsmiConn});
            this.tsmiExport.Text = "导出数据(CSV)";
            this.tsmiExport.Click += new System.EventHandler(this.tsmiExport_Click);
            this.tsmiSaveCloud.Text = "执行脚本保存到云端";
            this.tsmiSaveCloud.Click += new System.EventHandler(this.tsmiSaveCloud_Click);
            this.tsmiLoadCloud.Text = "从云端加载执行脚本";
            this.tsmiLoadCloud.Click += new System.EventHandler(this.tsmiLoadCloud_Click);
            this.tsmiHelp.Text = "帮助";
            this.tsmiHelp.Click += new System.EventHandler(this.tsmiHelp_Click);
            this.tsmiSuggestion.Text = "意见建议";
            this.tsmiSuggestion.Click += new System.EventHandler(this.tsmiSuggestion_Click);
            this.tsmiConn.Text = "测试服务器连接";
            this.tsmiConn.Click += new System.EventHandler(this.tsmiConn_Click);
            // 
            // button15
            // 
            this.button15.Location = new System.Drawing.Point(10, 40);
            this.button15.Size = new System.Drawing.Size(90, 26);
            this.button15.Text = "本地脚本";
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // btnLoadStep
            // 
            this.btnLoadStep.Location = new System.Drawing.Point(105, 40);
            this.btnLoadStep.Size = new System.Drawing.Size(105, 26);
            this.btnLoadStep.Text = "加载执行脚本";
            this.btnLoadStep.Visible = false;
            this.btnLoadStep.Click += new System.EventHandler(this.btnLoadStep_Click);
            // 
            // btnLoadTransfer
            // 
            this.btnLoadTransfer.Location = new System.Drawing.Point(215, 40);
            this.btnLoadTransfer.Size = new System.Drawing.Size(105, 26);
            this.btnLoadTransfer.Text = "加载转换脚本";
            this.btnLoadTransfer.Visible = false;
            this.btnLoadTransfer.Click += new System.EventHandler(this.btnLoadTransfer_Click);
            // 
            // btnLoadCloud
            // 
            this.btnLoadCloud.Location = new System.Drawing.Point(10, 72);
            this.btnLoadCloud.Size = new System.Drawing.Size(90, 26);
            this.btnLoadCloud.Text = "云端脚本";
            this.btnLoadCloud.Click += new System.EventHandler(this.btnLoadCloud_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new System.Drawing.Point(105, 74);
            this.comboBox1.Size = new System.Drawing.Size(215, 20);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // button16
            // 
            this.button16.Location = new System.Drawing.Point(10, 104);
            this.button16.Size = new System.Drawing.Size(90, 26);
            this.button16.Text = "新建脚本";
            this.button16.Click += new System.EventHandler(this.button16_Click);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(105, 104);
            this.button10.Size = new System.Drawing.Size(105, 26);
            this.button10.Text = "打开脚本编辑器";
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(10, 136);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(310, 440);
            this.tabControl1.Visible = false;
            this.tabControl1.MouseHover += new System.EventHandler(this.tabControl1_MouseHover);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.listBox1);
            this.tabPage1.Text = "执行脚本";
            // 
            // listBox1
            // 
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.IntegralHeight = false;
            this.listBox1.Location = new System.Drawing.Point(3, 3);
            this.listBox1.Size = new System.Drawing.Size(296, 406);
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            this.listBox1.MouseHover += new System.EventHandler(this.listBox1_MouseHover);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.listBox2);
            this.tabPage2.Controls.Add(this.listBox3);
            this.tabPage2.Text = "转换脚本";
            // 
            // listBox2
            // 
            this.listBox2.HorizontalScrollbar = true;
            this.listBox2.IntegralHeight = false;
            this.listBox2.Location = new System.Drawing.Point(3, 3);
            this.listBox2.Size = new System.Drawing.Size(296, 200);
            this.listBox2.Click += new System.EventHandler(this.listBox2_Click);
            // 
            // listBox3
            // 
            this.listBox3.HorizontalScrollbar = true;
            this.listBox3.IntegralHeight = false;
            this.listBox3.Location = new System.Drawing.Point(3, 209);
            this.listBox3.Size = new System.Drawing.Size(296, 200);
            // 
            // lblStep
            // 
            this.lblStep.BackColor = System.Drawing.Color.White;
            this.lblStep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStep.Location = new System.Drawing.Point(10, 136);
            this.lblStep.Size = new System.Drawing.Size(310, 405);
            this.lblStep.Text = "请加载或新建执行脚本";
            this.lblStep.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnUpdateStep
            // 
            this.btnUpdateStep.Location = new System.Drawing.Point(10, 586);
            this.btnUpdateStep.Size = new System.Drawing.Size(150, 30);
            this.btnUpdateStep.Text = "编辑脚本";
            this.btnUpdateStep.Click += new System.EventHandler(this.btnUpdateStep_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(170, 586);
            this.button1.Size = new System.Drawing.Size(150, 30);
            this.button1.Text = "显示鼠标位置";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(335, 40);
            this.button3.Size = new System.Drawing.Size(90, 26);
            this.button3.Text = "CSV数据";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(430, 40);
            this.button4.Size = new System.Drawing.Size(90, 26);
            this.button4.Text = "导入CSV";
            this.button4.Visible = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // btnImport1
            // 
            this.btnImport1.Location = new System.Drawing.Point(525, 40);
            this.btnImport1.Size = new System.Drawing.Size(90, 26);
            this.btnImport1.Text = "导入Excel";
            this.btnImport1.Click += new System.EventHandler(this.btnImport1_Click);
            // 
            // btnChoose
            // 
            this.btnChoose.Location = new System.Drawing.Point(620, 40);
            this.btnChoose.Size = new System.Drawing.Size(90, 26);
            this.btnChoose.Text = "选择窗口";
            this.btnChoose.Click += new System.EventHandler(this.btnChoose_Click);
            // 
            // button19
            // 
            this.button19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button19.Location = new System.Drawing.Point(900, 40);
            this.button19.Size = new System.Drawing.Size(90, 26);
            this.button19.Text = "设置";
            this.button19.Click += new System.EventHandler(this.button19_Click);
            // 
            // btnConfig
            // 
            this.btnConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfig.Location = new System.Drawing.Point(805, 40);
            this.btnConfig.Size = new System.Drawing.Size(90, 26);
            this.btnConfig.Text = "高级设置";
            this.btnConfig.Visible = false;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.Location = new System.Drawing.Point(335, 72);
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(655, 504);
            this.dataGridView1.Visible = false;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridView1_Scroll);
            this.dataGridView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseClick);
            // 
            // txtEdit
            // 
            this.txtEdit.Location = new System.Drawing.Point(335, 72);
            this.txtEdit.Multiline = true;
            this.txtEdit.Size = new System.Drawing.Size(200, 60);
            this.txtEdit.Visible = false;
            this.txtEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEdit_KeyPress);
            this.txtEdit.Leave += new System.EventHandler(this.txtEdit_Leave);
            // 
            // lblData
            // 
            this.lblData.BackColor = System.Drawing.Color.White;
            this.lblData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblData.Location = new System.Drawing.Point(335, 72);
            this.lblData.Size = new System.Drawing.Size(655, 504);
            this.lblData.Text = "请导入需要填写的数据（CSV或Excel）";
            this.lblData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rbtn1
            // 
            this.rbtn1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtn1.Checked = true;
            this.rbtn1.Location = new System.Drawing.Point(335, 592);
            this.rbtn1.Size = new System.Drawing.Size(70, 20);
            this.rbtn1.Text = "当前行";
            // 
            // rbtn2
            // 
            this.rbtn2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtn2.Location = new System.Drawing.Point(410, 592);
            this.rbtn2.Size = new System.Drawing.Size(125, 20);
            this.rbtn2.Text = "从当前行执行行数";
            // 
            // nudRowNum
            // 
            this.nudRowNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.nudRowNum.Location = new System.Drawing.Point(535, 590);
            this.nudRowNum.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.nudRowNum.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudRowNum.Size = new System.Drawing.Size(55, 21);
            this.nudRowNum.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // rbtn3
            // 
            this.rbtn3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtn3.Location = new System.Drawing.Point(600, 592);
            this.rbtn3.Size = new System.Drawing.Size(70, 20);
            this.rbtn3.Text = "全部行";
            // 
            // rbtn4
            // 
            this.rbtn4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtn4.Location = new System.Drawing.Point(672, 592);
            this.rbtn4.Size = new System.Drawing.Size(110, 20);
            this.rbtn4.Text = "无数据执行次数";
            this.rbtn4.Click += new System.EventHandler(this.rbtn4_Click);
            // 
            // nudRunNum
            // 
            this.nudRunNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.nudRunNum.Location = new System.Drawing.Point(785, 590);
            this.nudRunNum.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.nudRunNum.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudRunNum.Size = new System.Drawing.Size(55, 21);
            this.nudRunNum.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnExcute
            // 
            this.btnExcute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExcute.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Bold);
            this.btnExcute.Location = new System.Drawing.Point(860, 586);
            this.btnExcute.Size = new System.Drawing.Size(130, 30);
            this.btnExcute.Text = "开始执行";
            this.btnExcute.Click += new System.EventHandler(this.btnExcute_Click);
            // 
            // button18
            // 
            this.button18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button18.Location = new System.Drawing.Point(715, 40);
            this.button18.Size = new System.Drawing.Size(85, 26);
            this.button18.Text = "最小化";
            this.button18.Click += new System.EventHandler(this.button18_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripProgressBar1});
            this.statusStrip1.BackColor = System.Drawing.Color.SlateGray;
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusStrip1.Location = new System.Drawing.Point(0, 628);
            this.statusStrip1.Size = new System.Drawing.Size(1000, 22);
            this.statusStrip1.SizingGrip = false;
            this.toolStripStatusLabel1.Text = "就绪";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(150, 16);
            this.toolStripProgressBar1.Visible = false;
            // 
            // timer3
            // 
            this.timer3.Interval = 10000;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // timer1
            // 
            this.timer1.Interval = 60000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Main
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1000, 650);
            this.Controls.Add(this.pnlHead);
            this.Controls.Add(this.txtEdit);
            this.Controls.Add(this.picMenu);
            this.Controls.Add(this.llbVIP);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.button15);
            this.Controls.Add(this.btnLoadStep);
            this.Controls.Add(this.btnLoadTransfer);
            this.Controls.Add(this.btnLoadCloud);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.button16);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.lblStep);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnUpdateStep);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.btnImport1);
            this.Controls.Add(this.btnChoose);
            this.Controls.Add(this.button18);
            this.Controls.Add(this.btnConfig);
            this.Controls.Add(this.button19);
            this.Controls.Add(this.lblData);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.rbtn1);
            this.Controls.Add(this.rbtn2);
            this.Controls.Add(this.nudRowNum);
            this.Controls.Add(this.rbtn3);
            this.Controls.Add(this.rbtn4);
            this.Controls.Add(this.nudRunNum);
            this.Controls.Add(this.btnExcute);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AI录单助手";
            this.Activated += new System.EventHandler(this.Main_Activated);
            this.Deactivate += new System.EventHandler(this.Main_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_FormClosed);
            this.Load += new System.EventHandler(this.Main_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Main_Paint);
            this.VisibleChanged += new System.EventHandler(this.Main_VisibleChanged);
            this.Leave += new System.EventHandler(this.Main_Leave);
            this.pnlHead.ResumeLayout(false);
            this.contextMenuStrip3.ResumeLayout(false);
            this.pnlUserInfo.ResumeLayout(false);
            this.pnlUserInfo.PerformLayout();
            this.pnlSkin.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel pnlHead;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnMax;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.PictureBox picMenu;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
        private System.Windows.Forms.ToolStripMenuItem tsmiExport;
        private System.Windows.Forms.ToolStripMenuItem tsmiSaveCloud;
        private System.Windows.Forms.ToolStripMenuItem tsmiLoadCloud;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmiSuggestion;
        private System.Windows.Forms.ToolStripMenuItem tsmiConn;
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
        private System.Windows.Forms.LinkLabel llbName;
        private System.Windows.Forms.LinkLabel llbPassword;
        private System.Windows.Forms.LinkLabel llbLogout;
        private System.Windows.Forms.LinkLabel llbUserCenter;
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
        public System.Windows.Forms.Button button10;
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
        private System.Windows.Forms.Timer timer1;
    }
}
