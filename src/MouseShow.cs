/*
 * Shows a maximized, borderless overlay whose white background is made transparent, marking on
 * screen the positions stored in the step strings of a shared ListBox. On load each list item is
 * parsed and becomes a label: "M" items are placed at their point, "MR" items at the top-left of
 * their rectangle, "MD" items at their start point, and any other item becomes a hidden label.
 * This keeps listLabel matched one to one, in order, with the list items. Paint draws dotted red
 * rectangles and lines from the same list. When opened from KeyBoard, "M" labels can be dragged,
 * which rewrites their text, and Esc copies the label texts back into the list before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
/// <summary>
/// 主要分为main和keyboard部分
/// </summary>
namespace AutoFillApp
{
    public class MouseShow : Form
    {
        /// <summary>
        /// Only one of _keyboard and _main is set, depending on which constructor ran; the other
        /// stays null.
        /// </summary>
        private readonly KeyBoard _keyboard;//系统按键界面
        private readonly Main _main;//main界面

        private Label lbl1;
        private Label lbl2;

        private List<Label> listLabel;//listbox中所有显示坐标的label添加到容器中
        private ListBox _listbox;//全局listbox作为数据源，将修改的数据更新到listbox

        /// <summary>
        /// Despite its name, this holds the cursor position inside the pressed label at MouseDown,
        /// in that label's own coordinates.
        /// </summary>
        private Point beforeP;//移动窗体时，窗体之前的位置
        /// <summary>
        /// The dragged label's new top-left corner, in form coordinates.
        /// </summary>
        private Point afterP;//移动窗体后窗体的位置
        private string lbl_text;//存储添加时文本

        private bool save_flag;//是否需要保存flag
        private string form;//main还是keyboard

        private IContainer components;
        private Label lbl;
        private readonly Color color = Color.BlueViolet;

        public MouseShow(KeyBoard keyboard)
        {
            InitializeComponent();
            this._keyboard = keyboard;
            // The first tab selects listBox1; any other selected tab falls back to listBox3. The
            // overlay edits this list in place.
            _listbox = _keyboard.tabControl1.SelectedTab == _keyboard.tabPage1 ?
                _keyboard.listBox1 : _keyboard.listBox3;
            // The form string only decides whether "M" labels get drag handlers in Load.
            form = "keyboard"; set_opacity();
        }

        public MouseShow(Main main)
        {
            InitializeComponent();
            this._main = main;
            _listbox = _main.tabControl1.SelectedTab == _main.tabPage1 ?
                _main.listBox1 : _main.listBox3;
            form = "main"; set_opacity();
        }

        private void set_opacity()
        {
            this.DoubleBuffered = true;
            this.BackColor = Color.White;
            // With the key equal to the white background, every white pixel is drawn see-through,
            // so only the labels, the border and the red shapes show over the screen.
            TransparencyKey = BackColor;
        }

        private void MouseShow_Load(object sender, EventArgs e)
        {
            // KeyPreview lets the form's KeyPress handler see Esc before any child control does.
            KeyPreview = true;
            //按下Esc退出界面时保存
            lbl.Left = (Screen.PrimaryScreen.Bounds.Width - lbl.Width) / 2;//横坐标
            lbl.Top = 5;//纵坐标
            lbl.BackColor = color;

            listLabel = new List<Label>();
            foreach (string item in _listbox.Items)
            {
                // step[0] is the step kind; step[1] holds the coordinates after its first '&', as
                // "x,y" or "x1,y1-x2,y2".
                string[] step = FormInfo.analyse_step(item);
                Color clr = Color.Orange;
                if (step[0] == "M")
                {
                    // For example, "120,45" gives x = 120 and y = 45, and the label's top-left is
                    // placed at that point.
                    string pos = step[1].Split('&')[1];
                    int x = Convert.ToInt32(pos.Substring(0, pos.IndexOf(",")));
                    int y = Convert.ToInt32(pos.Substring(pos.IndexOf(",") + 1));
                    // The label shows the full item text. The lbl1 field is overwritten on each
                    // pass, so listLabel is what keeps every label.
                    lbl1 = new Label
                    {
                        Left = x,
                        Top = y,
                        BackColor = clr,
                        Image = Properties.Resources.target1,
                        ImageAlign = ContentAlignment.TopLeft,
                        BorderStyle = BorderStyle.None,
                        AutoSize = true,
                        Padding = new Padding(0, 0, 0, 0),
                        Margin = new Padding(0, 0, 0, 0),
                        Text = item
                    };
                    // Only the KeyBoard caller makes point labels draggable; from Main they are
                    // display only.
                    if (form == "keyboard")
                    {
                        lbl1.MouseDown += lbl_MouseDown;
                        lbl1.MouseMove += lbl_MouseMove;
                        lbl1.Cursor = Cursors.SizeAll;
                    }
                    this.Controls.Add(lbl1);
                    listLabel.Add(lbl1);
                }
                else if (step[0] == "MR")
                {
                    string pos = step[1].Split('&')[1];
                    string p1 = pos.Substring(0, pos.IndexOf("-"));
                    string p2 = pos.Substring(pos.IndexOf("-") + 1);
                    int x1 = Convert.ToInt32(p1.Substring(0, p1.IndexOf(",")));
                    int y1 = Convert.ToInt32(p1.Substring(p1.IndexOf(",") + 1));
                    int x2 = Convert.ToInt32(p2.Substring(0, p2.IndexOf(",")));
                    int y2 = Convert.ToInt32(p2.Substring(p2.IndexOf(",") + 1));
                    // For "300,200-100,50" the label goes to (101,51), one pixel inside the
                    // rectangle that Paint draws from (100,50).
                    lbl2 = new Label
                    {
                        Location = new Point(Math.Min(x1, x2) + 1, Math.Min(y1, y2) + 1),
                        BackColor = clr,
                        BorderStyle = BorderStyle.None,
                        AutoSize = true,
                        Padding = new Padding(0, 0, 0, 0),
                        Margin = new Padding(0, 0, 0, 0),
                        Text = item
                    };
                    this.Controls.Add(lbl2);
                    listLabel.Add(lbl2);
                }
                else if (step[0] == "MD")
                {
                    string pos = step[1].Split('&')[1];
                    string p1 = pos.Substring(0, pos.IndexOf("-"));
                    string p2 = pos.Substring(pos.IndexOf("-") + 1);
                    int x1 = Convert.ToInt32(p1.Substring(0, p1.IndexOf(",")));
                    int y1 = Convert.ToInt32(p1.Substring(p1.IndexOf(",") + 1));
                    int x2 = Convert.ToInt32(p2.Substring(0, p2.IndexOf(",")));
                    int y2 = Convert.ToInt32(p2.Substring(p2.IndexOf(",") + 1));
                    lbl2 = new Label
                    {
                        Location = new Point(x1 + 1, y1 + 1),
                        BackColor = clr,
                        BorderStyle = BorderStyle.None,
                        AutoSize = true,
                        Padding = new Padding(0, 0, 0, 0),
                        Margin = new Padding(0, 0, 0, 0),
                        Text = item
                    };
                    this.Controls.Add(lbl2);
                    listLabel.Add(lbl2);
                }
                else
                {
                    // The hidden label keeps non-positional items in listLabel, so the later
                    // rewrite preserves them and their order.
                    lbl2 = new Label
                    {
                        Text = item,
                        Visible = false
                    };
                    this.Controls.Add(lbl2);
                    listLabel.Add(lbl2);
                }
            }
        }

        private void MouseShow_KeyPress(object sender, KeyPressEventArgs e)
        {
            //键入Esc键则退出
            if (e.KeyChar == 27)
            {
                // The write-back must run before Close, while the labels still hold the dragged
                // coordinates. Close ends ShowDialog and re-enables the caller, which disposes it.
                update_step();
                this.Close();
            }
        }

        /// <summary>
        /// 不进行按键显示后更新：将修改的坐标显示在listbox中
        /// </summary>
        private void update_step()
        {
            // save_flag is set only by a drag, so closing without one leaves the list untouched.
            if (save_flag)
            {
                // The list is rebuilt from the labels in order, which relies on Load having
                // created exactly one label per item.
                _listbox.Items.Clear();
                foreach (Label lbl in listLabel)
                {
                    _listbox.Items.Add(lbl.Text);
                }
            }
        }

        private void MouseShow_Paint(object sender, PaintEventArgs e)
        {
            FormInfo.set_border(this, e.Graphics, 5, color);

            // Shapes are drawn from the list rather than the labels, so a drag does not change
            // them until the list is rewritten.
            foreach (object item in _listbox.Items)
            {
                string[] step = FormInfo.analyse_step(item as string);
                if (step[0] == "MR")
                {
                    string pos = step[1].Split('&')[1];
                    string p1 = pos.Substring(0, pos.IndexOf("-"));
                    string p2 = pos.Substring(pos.IndexOf("-") + 1);
                    int x1 = Convert.ToInt32(p1.Substring(0, p1.IndexOf(",")));
                    int y1 = Convert.ToInt32(p1.Substring(p1.IndexOf(",") + 1));
                    int x2 = Convert.ToInt32(p2.Substring(0, p2.IndexOf(",")));
                    int y2 = Convert.ToInt32(p2.Substring(p2.IndexOf(",") + 1));
                    // The corners may be given in any order. For (300,200) and (100,50) the
                    // rectangle starts at (100,50) and is 200 by 150.
                    int w = Math.Abs(x1 - x2);
                    int h = Math.Abs(y1 - y2);
                    Size s = new Size(w, h);
                    Point p = new Point(Math.Min(x1, x2), Math.Min(y1, y2));
                    using Pen pen = new Pen(Color.Red, 1)
                    {
                        DashStyle = DashStyle.Dot
                    };
                    e.Graphics.DrawRectangle(pen, new Rectangle(p, s));
                }
                else if (step[0] == "MD")
                {
                    string pos = step[1].Split('&')[1];
                    string p1 = pos.Substring(0, pos.IndexOf("-"));
                    string p2 = pos.Substring(pos.IndexOf("-") + 1);
                    int x1 = Convert.ToInt32(p1.Substring(0, p1.IndexOf(",")));
                    int y1 = Convert.ToInt32(p1.Substring(p1.IndexOf(",") + 1));
                    int x2 = Convert.ToInt32(p2.Substring(0, p2.IndexOf(",")));
                    int y2 = Convert.ToInt32(p2.Substring(p2.IndexOf(",") + 1));
                    Point p11 = new Point(x1, y1);
                    Point p22 = new Point(x2, y2);
                    using Pen pen = new Pen(Color.Red, 1)
                    {
                        DashStyle = DashStyle.Dot
                    };
                    // "MD" is drawn as a dotted line from its first point to its second.
                    e.Graphics.DrawLine(pen, p11, p22);
                }
            }
        }

        /// <summary>
        /// 记录拖放的列表
        /// </summary>
        private void lbl_MouseDown(object sender, MouseEventArgs e)
        {
            beforeP = e.Location;
            string text = (sender as Label).Text;
            // Only the text before the first "(" is kept; the coordinate part is rebuilt on every
            // move.
            lbl_text = text.Substring(0, text.IndexOf("("));
        }

        /// <summary>
        /// 鼠标拖放自动更新listbox文本中更新
        /// </summary>
        private void lbl_MouseMove(object sender, MouseEventArgs e)
        {
            Label lbl = sender as Label;
            if (e.Button == MouseButtons.Left)
            {
                save_flag = true;
                // The new position is the label's left edge plus how far the cursor moved from the
                // press point. For example, Left 100, pressed at x 10 and now at x 14 gives 104.
                afterP.X = lbl.Left + (e.X - beforeP.X);//横坐标
                afterP.Y = lbl.Top + (e.Y - beforeP.Y);//纵坐标
                lbl.Location = afterP;
                // The text records the label's top-left as "(x,y)>", the same point Load used to
                // place the label, so reopening the overlay shows it where it was dropped.
                lbl.Text = lbl_text + "(" + afterP.X.ToString() + "," + afterP.Y.ToString() + ")>";
            }
        }

        #region 窗体设计部分

        /// <summary>
        /// Releases the components container when disposing, then lets the Form base dispose its
        /// child controls, including the labels added in Load.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 窗体设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>

        private void InitializeComponent()
        {
            this.lbl = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //  lbl
            this.lbl.AutoSize = true;
            this.lbl.BackColor = System.Drawing.Color.RoyalBlue;
            this.lbl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lbl.ForeColor = System.Drawing.Color.LightYellow;
            this.lbl.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lbl.Location = new System.Drawing.Point(679, 0);
            this.lbl.Margin = new System.Windows.Forms.Padding(0);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(155, 25);
            this.lbl.TabIndex = 0;
            this.lbl.Tag = "";
            this.lbl.Text = "按Esc键退出界面";
            this.lbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //  MouseShow
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(991, 567);
            this.Controls.Add(this.lbl);
            this.Cursor = System.Windows.Forms.Cursors.Cross;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MouseShow";
            this.Text = "显示鼠标位置";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MouseShow_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MouseShow_Paint);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MouseShow_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
