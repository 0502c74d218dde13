using System.Windows.Forms;
namespace AutoFillApp
{
    public partial class WindowList : Form
    {
        public delegate void set_window(string title);
        public WindowList(set_window p_set_window) { }
    }
}
