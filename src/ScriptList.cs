using System.Windows.Forms;
namespace AutoFillApp
{
    public partial class ScriptList : Form
    {
        public ScriptList(Main main) { }
    }
}
