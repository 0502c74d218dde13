using System.Windows.Forms;
namespace AutoFillApp
{
    public partial class Login : Form
    {
        public Login(Main main) { }
    }
}
