namespace AutoFillApp
{
    partial class Config
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.nudKeyInterval = new System.Windows.Forms.NumericUpDown();
            this.nudMouseInterval = new System.Windows.Forms.NumericUpDown();
            this.nudClipInterval = new System.Windows.Forms.NumericUpDown();
            this.cboMiniPosition = new System.Windows.Forms.ComboBox();
            this.chkMouseEffect = new System.Windows.Forms.CheckBox();
            this.chkWindowMax = new System.Windows.Forms.CheckBox();
            this.chkMouseTrace = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudKeyInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMouseInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudClipInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 22);
            this.label1.Name = "label1";
            this.label1.Text = "按键间隔（毫秒）";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 57);
            this.label2.Name = "label2";
            this.label2.Text = "鼠标间隔（毫秒）";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 92);
            this.label3.Name = "label3";
            this.label3.Text = "粘贴间隔（毫秒）";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 127);
            this.label4.Name = "label4";
            this.label4.Text = "迷你窗口位置";
            // 
            // nudKeyInterval
            // 
            this.nudKeyInterval.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.nudKeyInterval.Location = new System.Drawing.Point(160, 20);
            this.nudKeyInterval.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
            this.nudKeyInterval.Name = "nudKeyInterval";
            this.nudKeyInterval.Size = new System.Drawing.Size(120, 21);
            // 
            // nudMouseInterval
            // 
            this.nudMouseInterval.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.nudMouseInterval.Location = new System.Drawing.Point(160, 55);
            this.nudMouseInterval.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
            this.nudMouseInterval.Name = "nudMouseInterval";
            this.nudMouseInterval.Size = new System.Drawing.Size(120, 21);
            // 
            // nudClipInterval
            // 
            this.nudClipInterval.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.nudClipInterval.Location = new System.Drawing.Point(160, 90);
            this.nudClipInterval.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
            this.nudClipInterval.Name = "nudClipInterval";
            this.nudClipInterval.Size = new System.Drawing.Size(120, 21);
            // 
            // cboMiniPosition
            // 
            this.cboMiniPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMiniPosition.Items.AddRange(new object[] { "左上角", "右上角", "右下角", "左下角" });
            this.cboMiniPosition.Location = new System.Drawing.Point(160, 124);
            this.cboMiniPosition.Name = "cboMiniPosition";
            this.cboMiniPosition.Size = new System.Drawing.Size(120, 20);
            // 
            // chkMouseEffect
            // 
            this.chkMouseEffect.AutoSize = true;
            this.chkMouseEffect.Location = new System.Drawing.Point(26, 162);
            this.chkMouseEffect.Name = "chkMouseEffect";
            this.chkMouseEffect.Text = "显示鼠标点击效果";
            // 
            // chkWindowMax
            // 
            this.chkWindowMax.AutoSize = true;
            this.chkWindowMax.Location = new System.Drawing.Point(26, 190);
            this.chkWindowMax.Name = "chkWindowMax";
            this.chkWindowMax.Text = "跳转窗口后最大化";
            // 
            // chkMouseTrace
            // 
            this.chkMouseTrace.AutoSize = true;
            this.chkMouseTrace.Location = new System.Drawing.Point(26, 218);
            this.chkMouseTrace.Name = "chkMouseTrace";
            this.chkMouseTrace.Text = "执行时显示鼠标轨迹";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(115, 254);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 28);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // Config
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 300);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.nudKeyInterval);
            this.Controls.Add(this.nudMouseInterval);
            this.Controls.Add(this.nudClipInterval);
            this.Controls.Add(this.cboMiniPosition);
            this.Controls.Add(this.chkMouseEffect);
            this.Controls.Add(this.chkWindowMax);
            this.Controls.Add(this.chkMouseTrace);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Config";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "高级设置";
            this.VisibleChanged += new System.EventHandler(this.Config_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.nudKeyInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMouseInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudClipInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nudKeyInterval;
        private System.Windows.Forms.NumericUpDown nudMouseInterval;
        private System.Windows.Forms.NumericUpDown nudClipInterval;
        private System.Windows.Forms.ComboBox cboMiniPosition;
        private System.Windows.Forms.CheckBox chkMouseEffect;
        private System.Windows.Forms.CheckBox chkWindowMax;
        private System.Windows.Forms.CheckBox chkMouseTrace;
        private System.Windows.Forms.Button btnSave;
    }
}
