using System;
using System.IO;
using System.Windows.Forms;

namespace AutoFillApp
{
    //脚本编辑：步骤脚本listBox1，转换脚本listBox2，选中转换行的步骤listBox3
    public partial class KeyBoard : Form
    {
        private readonly Main main;
        private int point_index;//取点1或取点2
        private int count_down;//取点倒计时（秒）

        public KeyBoard(Main main)
        {
            InitializeComponent();
            this.main = main;
            main.button10.Click += new EventHandler(main_button10_Click);
            // get_key's names, less ".", "Num+" and "Num*" which analyse_step would misread.
            string[] keys = "A B C D E F G H I J K L M N O P Q R S T U V W X Y Z 0 1 2 3 4 5 6 7 8 9 F1 F2 F3 F4 F5 F6 F7 F8 F9 F10 F11 F12 Esc Tab Enter Space BackSpace Del Ins Home End PageUp PageDown Left Right Up Down Ctrl Shift Alt Win CapsLock PrintScreen Scroll NumLock Num0 Num1 Num2 Num3 Num4 Num5 Num6 Num7 Num8 Num9 Num- Num/ Num. NumEnter - = \\ [ ] ; ' , ? < > / `".Split(' ');
            cboKey1.Items.AddRange(keys);
            cboKey2.Items.Add("");
            cboKey2.Items.AddRange(keys);
            cboKey3.Items.Add("");
            cboKey3.Items.AddRange(keys);
            for (int i = 1; i <= 30; i++)
            {
                cboColumn.Items.Add("L" + i);
            }
            cboKey1.SelectedIndex = 0;
            cboMouse.SelectedIndex = 0;
            cboColumn.SelectedIndex = 0;
        }

        //插入模式下新步骤放在选中步骤之后，否则放在最后
        private void add_step(string p_step)
        {
            int index = listBox1.Items.Count;
            if (FormInfo.is_insert_step && listBox1.SelectedIndex >= 0)
            {
                index = listBox1.SelectedIndex + 1;
            }
            listBox1.Items.Insert(index, p_step);
            listBox1.SelectedIndex = index;
        }

        private void btnAddKey_Click(object sender, EventArgs e)
        {
            if (cboKey1.Text == "")
            {
                FormInfo.open_message("请选择按键", "info");
                return;
            }
            string keys = cboKey1.Text;
            if (cboKey2.Text != "")
            {
                keys += "+" + cboKey2.Text;
            }
            if (cboKey3.Text != "")
            {
                keys += "+" + cboKey3.Text;
            }
            // The repeat count follows 键: {单击Tab键*3}.
            int num = (int)nudKeyNum.Value;
            add_step("{单击" + keys + "键" + (num > 1 ? "*" + num : "") + "}");
        }

        private void btnAddMouse_Click(object sender, EventArgs e)
        {
            string pos = (int)nudX1.Value + "," + (int)nudY1.Value;
            // The first three kinds take one point, range clicks, drags and AI识别 take two.
            if (cboMouse.SelectedIndex > 2)
            {
                pos += "-" + (int)nudX2.Value + "," + (int)nudY2.Value;
            }
            add_step("<" + cboMouse.Text + "(" + pos + ")>");
        }

        private void btnAddData_Click(object sender, EventArgs e)
        {
            add_step(sender == btnAddData ? "[复制粘贴数据" + cboColumn.Text + "]" : "[转换数据" + cboColumn.Text + "]");
        }

        private void btnAddDelay_Click(object sender, EventArgs e)
        {
            add_step(sender == btnAddDelay ? "|延迟*" + (int)nudDelay.Value + "|" : "|暂停|");
        }

        //取点：倒计时3秒后读取屏幕上的鼠标位置
        private void btnPoint_Click(object sender, EventArgs e)
        {
            point_index = Convert.ToInt32((sender as Button).Tag);
            count_down = 4;
            timer1_Tick(null, null);
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            count_down--;
            if (count_down > 0)
            {
                lblTip.Text = count_down + "秒后取点" + point_index + "，请把鼠标移到目标位置";
                return;
            }
            timer1.Stop();
            System.Drawing.Point p = Cursor.Position;
            (point_index == 1 ? nudX1 : nudX2).Value = p.X;
            (point_index == 1 ? nudY1 : nudY2).Value = p.Y;
            lblTip.Text = "已取点" + point_index + "(" + p.X + "," + p.Y + ")";
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtStep.Text = listBox1.SelectedIndex >= 0 ? listBox1.SelectedItem.ToString() : "";
        }

        private void btnMove_Click(object sender, EventArgs e)
        {
            int index = listBox1.SelectedIndex;
            int target = index + (sender == btnUp ? -1 : 1);
            if (index < 0 || target < 0 || target >= listBox1.Items.Count)
            {
                return;
            }
            object item = listBox1.Items[index];
            listBox1.Items.RemoveAt(index);
            listBox1.Items.Insert(target, item);
            listBox1.SelectedIndex = target;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex >= 0 && txtStep.Text.Trim() != "")
            {
                listBox1.Items[listBox1.SelectedIndex] = txtStep.Text.Trim();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            int index = listBox1.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            listBox1.Items.RemoveAt(index);
            listBox1.SelectedIndex = Math.Min(index, listBox1.Items.Count - 1);
        }

        //显示选中转换行^之后以空格分隔的步骤
        public void split_transfer(ListBox p_source, ListBox p_target)
        {
            p_target.Items.Clear();
            if (p_source.SelectedIndex < 0)
            {
                return;
            }
            string line = p_source.SelectedItem.ToString();
            foreach (string step in line.Substring(line.IndexOf("^") + 1).Split(' '))
            {
                if (step != "")
                {
                    p_target.Items.Add(step);
                }
            }
        }

        private void listBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            split_transfer(listBox2, listBox3);
            if (listBox2.SelectedIndex >= 0)
            {
                string line = listBox2.SelectedItem.ToString();
                int index = line.IndexOf("^");
                txtText.Text = index >= 0 ? line.Substring(0, index) : "";
                txtTransStep.Text = line.Substring(index + 1);
            }
        }

        private string get_transfer_line()
        {
            if (txtText.Text == "" || txtTransStep.Text.Trim() == "")
            {
                FormInfo.open_message("请输入转换文本和步骤", "info");
                return null;
            }
            return txtText.Text + "^" + txtTransStep.Text.Trim();
        }

        private void btnTransAdd_Click(object sender, EventArgs e)
        {
            string line = get_transfer_line();
            if (line != null)
            {
                listBox2.SelectedIndex = listBox2.Items.Add(line);
            }
        }

        private void btnTransEdit_Click(object sender, EventArgs e)
        {
            int index = listBox2.SelectedIndex;
            string line = index >= 0 ? get_transfer_line() : null;
            if (line != null)
            {
                listBox2.Items[index] = line;
                split_transfer(listBox2, listBox3);
            }
        }

        private void btnTransDelete_Click(object sender, EventArgs e)
        {
            if (listBox2.SelectedIndex >= 0)
            {
                listBox2.Items.RemoveAt(listBox2.SelectedIndex);
                listBox3.Items.Clear();
            }
        }

        public void load_step(ListBox p_listbox)
        {
            string path = open_file("执行脚本(*.AFF)|*.AFF;*.aff");
            if (path != null && read_file(path, p_listbox))
            {
                FormInfo.script_name_aff = Path.GetFileNameWithoutExtension(path);
            }
        }

        public void load_transfer(ListBox p_listbox)
        {
            string path = open_file("转换脚本(*.TFF)|*.TFF;*.tff");
            if (path != null && read_file(path, p_listbox))
            {
                FormInfo.script_name_tff = Path.GetFileNameWithoutExtension(path);
            }
        }

        private string open_file(string p_filter)
        {
            using OpenFileDialog dialog = new OpenFileDialog { Filter = p_filter };
            return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
        }

        //读取脚本文件到列表；分辨率不符而不加载时列表不变
        private bool read_file(string p_path, ListBox p_listbox)
        {
            try
            {
                string[] lines = File.ReadAllLines(p_path, EncodingType.GetType(p_path));
                using ListBox box = new ListBox();
                if (!FormInfo.load_script(lines, box))
                {
                    return false;
                }
                p_listbox.Items.Clear();
                p_listbox.Items.AddRange(box.Items);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteException(ex);
                FormInfo.open_message("脚本文件读取失败", "error");
                return false;
            }
        }

        private string get_script_text(ListBox p_listbox, bool p_is_header)
        {
            string text = p_is_header ? "[screen=" + Screen.PrimaryScreen.Bounds.Width + "*" + Screen.PrimaryScreen.Bounds.Height + "]\r\n" : "";
            foreach (object item in p_listbox.Items)
            {
                text += item + "\r\n";
            }
            return text;
        }

        private void save_file(string p_path, bool p_is_aff)
        {
            File.WriteAllText(p_path, get_script_text(p_is_aff ? listBox1 : listBox2, p_is_aff), System.Text.Encoding.UTF8);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            bool is_aff = tabControl1.SelectedTab == tabPage1;
            if ((is_aff ? listBox1 : listBox2).Items.Count == 0)
            {
                FormInfo.open_message("没有步骤", "info");
                return;
            }
            using SaveFileDialog dialog = new SaveFileDialog { Filter = is_aff ? "执行脚本(*.AFF)|*.AFF" : "转换脚本(*.TFF)|*.TFF", DefaultExt = is_aff ? "AFF" : "TFF" };
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                save_file(dialog.FileName, is_aff);
                FormInfo.open_message("已保存脚本" + Path.GetFileName(dialog.FileName), "info");
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteException(ex);
                FormInfo.open_message("脚本保存失败", "error");
            }
        }

        private void btnCloud_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            bool is_aff = tabControl1.SelectedTab == tabPage1;
            string type = is_aff ? "AFF" : "TFF";
            ListBox listbox = is_aff ? listBox1 : listBox2;
            if (name == "" || listbox.Items.Count == 0)
            {
                FormInfo.open_message("请输入脚本名称并添加步骤", "info");
                return;
            }
            try
            {
                string text = get_script_text(listbox, true);
                bool is_done;
                if (MySqlHelper.check_user_script(type, name))
                {
                    if (FormInfo.open_message("云端已有脚本" + name + "，是否覆盖？", "question", "YN") == DialogResult.No)
                    {
                        return;
                    }
                    is_done = MySqlHelper.update_user_script(type, name, text);
                }
                else
                {
                    is_done = MySqlHelper.add_user_script(type, name, text);
                }
                main.show_script_list();
                FormInfo.open_message(is_done ? "已保存到云端" : "保存到云端失败", is_done ? "info" : "error");
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteException(ex);
                FormInfo.open_message("保存到云端失败", "error");
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tabPage1)
            {
                load_step(listBox1);
            }
            else
            {
                load_transfer(listBox2);
                listBox3.Items.Clear();
            }
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            bool is_step = tabControl1.SelectedTab == tabPage1;
            if (!main.check_mouse_list(is_step ? listBox1 : listBox3))
            {
                return;
            }
            Hide();
            using (MouseShow fmMouseShow = new MouseShow(this))
            {
                fmMouseShow.ShowDialog();
            }
            Show();
            // Moved points of a transfer line's steps go back into the line.
            if (!is_step && listBox2.SelectedIndex >= 0)
            {
                string line = listBox2.SelectedItem.ToString();
                string[] steps = new string[listBox3.Items.Count];
                listBox3.Items.CopyTo(steps, 0);
                txtTransStep.Text = string.Join(" ", steps);
                listBox2.Items[listBox2.SelectedIndex] = line.Substring(0, line.IndexOf("^") + 1) + txtTransStep.Text;
            }
        }

        private void KeyBoard_VisibleChanged(object sender, EventArgs e)
        {
            // A new script (Main's button16) starts from an empty step list.
            if (Visible && FormInfo.script_edit == "ADD")
            {
                FormInfo.script_edit = null;
                FormInfo.script_name_aff = null;
                listBox1.Items.Clear();
                tabControl1.SelectedTab = tabPage1;
                groupBox7.Visible = true;
            }
        }

        //主界面“打开脚本编辑器”不以对话框打开编辑器，编辑器从主界面当前的步骤和转换脚本开始
        private void main_button10_Click(object sender, EventArgs e)
        {
            listBox1.Items.Clear();
            listBox1.Items.AddRange(main.listBox1.Items);
            listBox2.Items.Clear();
            listBox2.Items.AddRange(main.listBox2.Items);
            listBox3.Items.Clear();
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            groupBox7.Visible = tabControl1.SelectedTab == tabPage1;
        }

        //关闭时把步骤交回主界面并自动保存；非模式打开时只隐藏
        private void KeyBoard_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer1.Stop();
            main.listBox1.Items.Clear();
            main.listBox1.Items.AddRange(listBox1.Items);
            main.listBox2.Items.Clear();
            main.listBox2.Items.AddRange(listBox2.Items);
            main.listBox3.Items.Clear();
            main.auto_save_step();
            if (!Modal && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
                main.button10.Visible = true;
            }
        }
    }
}
