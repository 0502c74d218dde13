using System.Windows.Forms;
namespace AutoFillApp
{
    public partial class LinkMessage : Form
    {
        public void show(string p_text, string p_title, string p_url, bool p_a, bool p_b) { }
    }
}
