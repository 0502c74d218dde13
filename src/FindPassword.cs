using System.Windows.Forms;
namespace AutoFillApp
{
    public partial class FindPassword : Form
    {
        public PictureBox pictureBox1;
        public Label label4, label1;
        public Panel panel1;
        public TextBox txtAccount;
        public Button btnCode;
    }
}
