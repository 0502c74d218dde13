using System.Windows.Forms;
namespace AutoFillApp
{
    public partial class Suggestion : Form
    {
    }
}
