/*
 * Sets up Windows Forms rendering and the base path before the main form exists, then runs Main
 * until it closes.
 */
using System;
using System.Windows.Forms;

namespace AutoFillApp
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            FormInfo.set_base_path();
            Application.Run(new Main());
        }
    }
}
