using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace AutoFillApp
{
    /// <summary>
    /// Lists the visible top-level windows that have a title. Choosing one stores its handle in
    /// FormInfo.window_handle and hands its title to the caller.
    /// </summary>
    public partial class WindowList : Form
    {
        public delegate void set_window(string title);
        private set_window _set_window;
        // Handles in the order of listBox1's items.
        private List<int> _handles = new List<int>();

        public WindowList(set_window p_set_window)
        {
            InitializeComponent();
            this._set_window = p_set_window;
        }

        private void WindowList_Load(object sender, EventArgs e)
        {
            load_window();
        }

        private void load_window()
        {
            this.listBox1.Items.Clear();
            this._handles.Clear();
            // Walks the Z order from the top window; this form itself is left out.
            int handle = FormInfo.GetWindow(this.Handle.ToInt32(), FormInfo.GW_HWNDFIRST);
            while (handle != 0)
            {
                if (handle != this.Handle.ToInt32() && (FormInfo.GetWindowLongA(handle, FormInfo.GWL_STYLE) & FormInfo.WS_VISIBLE) != 0)
                {
                    StringBuilder title = new StringBuilder(256);
                    FormInfo.GetWindowText(handle, title, title.Capacity);
                    if (title.Length > 0)
                    {
                        this.listBox1.Items.Add(title.ToString());
                        this._handles.Add(handle);
                    }
                }
                handle = FormInfo.GetWindow(handle, FormInfo.GW_HWNDNEXT);
            }
        }

        private void choose_window()
        {
            if (this.listBox1.SelectedIndex < 0)
            {
                FormInfo.open_message("请选择执行窗口", "info");
                return;
            }
            FormInfo.window_handle = this._handles[this.listBox1.SelectedIndex];
            this._set_window(this.listBox1.SelectedItem.ToString());
            this.Close();
        }

        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            choose_window();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            choose_window();
        }
    }
}
