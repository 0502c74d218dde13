using System.Windows.Forms;
namespace AutoFillApp
{
    public partial class Pay : Form
    {
    }
}
