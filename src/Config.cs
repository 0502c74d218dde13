using System.Windows.Forms;
namespace AutoFillApp
{
    public partial class Config : Form
    {
    }
}
