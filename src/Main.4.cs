using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;

namespace AutoFillApp
{
    public partial class Main : Form
    {
        private string form_title;
        private DataTable datatable = new DataTable();
        private List<string> list_step;
        private List<string> list_transfer;
        private Thread thread1;
        private bool _exists_transfer;
        private int _current_finish_count;
        private bool _is_show_click;
        private MouseHook.MouseHook _mouseHook;
        private List<ClickIndicator> _clickIndicators = new List<ClickIndicator>();
        private int _execute_count_limit;
        private const uint HOTKEYID_1 = 101;
        private const uint HOTKEYID_2 = 102;
        private int _tw, _th, _listBox1_Height, _listBox2_Height, _listBox3_Height, _dataGridView1_Height, _dataGridView1_Width, _btnUpdateStep_Top, _button1_Top, _pnlHead_Left, _llbVIP_Left, _tab1_Height, _pnlHead_Height;
        public KeyBoard fmKeyboard;
        public Mini fmMini;
        public Config fmConfig;
        public ScriptList fmScriptList;
        public WindowList fmList;
        public Pay fmPay;
        public FindPassword fmFind;

        public Main()
        {
            InitializeComponent();
        }

        private void set_clear_form() { }
        private void MouseHookOnMouseDown(object sender, MouseEventArgs e) { }
        private void MouseHookOnMouseUp(object sender, MouseEventArgs e) { }
    }
}
