using System.Windows.Forms;
namespace AutoFillApp.MouseHook
{
    public class MouseHook
    {
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public void Start() { }
        public void Stop() { }
    }
}
