using System.Drawing;
using System.Windows.Forms;
namespace AutoFillApp
{
    public partial class Mini : Form
    {
        public bool is_count_down;
        public int count_down_num;
        public Point mouse_pt;
        public int total_seconds;
        public void create_label() { }
        public void dispose_label() { }
    }
}
