namespace AutoFillApp
{
    partial class Mini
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblStep = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            this.lblKey = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblStep
            // 
            this.lblStep.AutoEllipsis = true;
            this.lblStep.Location = new System.Drawing.Point(8, 8);
            this.lblStep.Name = "lblStep";
            this.lblStep.Size = new System.Drawing.Size(244, 16);
            this.lblStep.TabIndex = 0;
            // 
            // lblCount
            // 
            this.lblCount.Location = new System.Drawing.Point(8, 28);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(244, 16);
            this.lblCount.TabIndex = 1;
            // 
            // lblState
            // 
            this.lblState.ForeColor = System.Drawing.Color.Red;
            this.lblState.Location = new System.Drawing.Point(8, 48);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(244, 16);
            this.lblState.TabIndex = 2;
            // 
            // lblKey
            // 
            this.lblKey.ForeColor = System.Drawing.Color.Olive;
            this.lblKey.Location = new System.Drawing.Point(8, 68);
            this.lblKey.Name = "lblKey";
            this.lblKey.Size = new System.Drawing.Size(244, 16);
            this.lblKey.TabIndex = 3;
            this.lblKey.Text = "F10 停止  F11 暂停";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Mini
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(260, 92);
            this.Controls.Add(this.lblStep);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.lblKey);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Mini";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Mini";
            this.TopMost = true;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Mini_Paint);
            this.VisibleChanged += new System.EventHandler(this.Mini_VisibleChanged);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblStep;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.Label lblKey;
        private System.Windows.Forms.Timer timer1;
    }
}
