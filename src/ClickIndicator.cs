using System.Drawing;
using System.Windows.Forms;
namespace AutoFillApp
{
    public class ClickIndicator : Form
    {
        public ClickIndicator(Point p_point) { }
    }
}
