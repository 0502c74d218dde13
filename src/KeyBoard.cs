using System.Windows.Forms;
namespace AutoFillApp
{
    public partial class KeyBoard : Form
    {
        public ListBox listBox1, listBox2, listBox3;
        public GroupBox groupBox7;
        public TabControl tabControl1;
        public TabPage tabPage1, tabPage2;
        public KeyBoard(Main main) { }
        public void load_step(ListBox p_listbox) { }
        public void load_transfer(ListBox p_listbox) { }
        public void split_tranfer(ListBox p_source, ListBox p_target) { }
    }
}
