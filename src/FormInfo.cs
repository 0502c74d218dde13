using LitJson;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using QRCoder;

namespace AutoFillApp
{
    /// <summary>
    /// Static helper that gathers the Win32 declarations, Win32 constants and the app-wide state
    /// shared as static fields, plus the parsing, input, config, message-box and image routines
    /// built on them.
    /// </summary>
    public class FormInfo
    {
        /************************************ API声明 *********************************/
        [DllImport("User32.dll")]
        public static extern int GetWindow(int hWnd, int wCmd);

        [DllImport("User32.dll")]
        public static extern int GetWindowLongA(int hWnd, int wIndx);

        [DllImport("user32.dll")]
        public static extern bool GetWindowText(int hWnd, StringBuilder title, int maxBufSize);

        [DllImport("user32.dll")]
        public static extern int GetWindowTextLength(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ShowWindow(int hwnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(int hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern int PostMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern short GetKeyState(int nVirtKey);

        [DllImport("user32.dll")]
        public static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, uint dwExtraInfo);

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndlnsertAfter, int X, int Y, int cx, int cy, uint Flags);

        [DllImport("user32.dll")]
        public static extern IntPtr SetActiveWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr GetFocus();

        [DllImport("user32.dll")]
        public static extern IntPtr SetFocus(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern void mouse_event(int dwFlags, int dx, int dy, int dwData, int dwExtraInfo);

        [DllImport("user32.dll")]
        public static extern bool SetCursorPos(int X, int Y);

        [DllImport("User32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr GetOpenClipboardWindow();

        [DllImport("user32.dll")]
        public static extern bool OpenClipboard(IntPtr hWndNewOwner);

        [DllImport("user32.dll")]
        public static extern bool CloseClipboard();

        [DllImport("user32.dll")]
        public static extern uint RegisterHotKey(IntPtr hWnd, uint id, uint fsModifiers, Keys vk);

        [DllImport("user32.dll")]
        public static extern uint UnregisterHotKey(IntPtr hWnd, uint id);

        /// <summary>
        /// Modifier flags for RegisterHotKey; they can be OR-ed together, and MOD_NOREPEAT stops a
        /// held hotkey from firing again on auto-repeat.
        /// </summary>
        public const uint MOD_ALT = 0x0001;
        public const uint MOD_SHIFT = 0x0004;
        public const uint MOD_WIN = 0x0008;
        public const uint MOD_CONTROL = 0x0002;
        public const uint MOD_NOREPEAT = 0x4000;

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        //圆角
        [DllImport("user32.dll")]
        public static extern int SetWindowRgn(IntPtr hWnd, IntPtr hRgn, bool bRedraw);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateRoundRectRgn(int x1, int y1, int x2, int y2, int cx, int cy);

        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32.dll")]
        public static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32.dll")]
        public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        [DllImport("user32.dll")]
        public static extern bool AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);

        [DllImport("shell32.dll")]
        public static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, ShowCommands nShowCmd);

        [DllImport("User32.dll")]
        public static extern Int32 GetSystemMetrics(Int32 nIndex);

        [DllImport("kernel32.dll")]
        public static extern uint SetThreadExecutionState(uint Flags);

        //清除粘贴版
        [DllImport("User32")]
        public static extern bool EmptyClipboard();

        //是否包含数据
        [DllImport("User32")]
        public static extern bool IsClipboardFormatAvailable(int format);

        [DllImport("User32")]
        public static extern IntPtr GetClipboardData(int uFormat);

        [DllImport("User32", CharSet = CharSet.Unicode)]
        public static extern IntPtr SetClipboardData(int uFormat, IntPtr hMem);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetClassLong(IntPtr hwnd, int nIndex);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SetClassLong(IntPtr hwnd, int nIndex, int dwNewLong);




        /*指定*/
        public const double VERSION = 3.08; 
        public const string TITLE = "AI录单助手";
        public const int WS_VISIBLE = 0x10000000;

        public const int WS_MINIMIZEBOX = 0x00020000;  // Winuser.h中定义
        public const int WS_MAXIMIZEBOX = 0x00010000;

        //控件边框
        public const int WS_BORDER = 0x00800000;     // 窗口边框

        public const int GWL_STYLE = (-16);             // Winuser.h中定义

        //GetWindow()    
        public const int GW_HWNDFIRST = 0;    //同Z序中的最高窗口   
        public const int GW_HWNDNEXT = 2;    //在Z序中的下一个窗口   

        /*ShowWindow()的命令*/
        public const int SW_HIDE = 0;  // 隐藏窗口
        public const int SW_NORMAL = 1;  // 用最近的大小和位置显示，激活
        public const int SW_MAXIMIZE = 3;  // 最大化窗口
        public const int SW_SHOWNOACTIVATE = 4;  //用最近的大小和位置显示，不激活
        public const int SW_SHOW = 5;  // 同SW_NORMAL
        public const int SW_MINIMIZE = 6;  // 最小化窗口
        public const int SW_RESTORE = 9;  // 同SW_NORMAL
        public const int SW_SHOWDEFAULT = 10; // 同SW_NORMAL

        //定义全局键盘事件
        public const int WM_KEYDOWN = 0x100; //键盘某个键按下时发生
        public const int WM_KEYUP = 0x101;  //键盘某个键被释放时发生
        public const int WM_SYSCHAR = 0x106;
        public const int WM_SYSKEYUP = 0x105;
        public const int WM_SYSKEYDOWN = 0x104;
        public const int WM_CHAR = 0x102;
        public const int WM_PASTE = 0x302;

        //动画效果
        public const int AW_HOR_POSITIVE = 0x00000001;//自左向右显示窗口。该标志可以在滚动动画和滑动动画中使用。当使用AW_CENTER标志时，该标志被忽略。
        public const int AW_HOR_NEGATIVE = 0x00000002; //自右向左显示窗口。该标志可以在滚动动画和滑动动画中使用。当使用AW_CENTER标志时，该标志被忽略。
        public const int AW_VER_POSITIVE = 0x00000004; //自顶向下显示窗口。该标志可以在滚动动画和滑动动画中使用。当使用AW_CENTER标志时，该标志被忽略。
        public const int AW_VER_NEGATIVE = 0x00000008; //自下向上显示窗口,该标志可以在滚动动画和滑动动画中使用。当使用AW_CENTER标志时，该标志被忽略。  
        public const int AW_CENTER = 0x00000010;       //若使用了AW_HIDE标志，则使窗口向内重叠；若未使用AW_HIDE标志，则使窗口向外扩展。
        public const int AW_HIDE = 0x00010000;         //隐藏窗口，缺省则显示窗口。
        public const int AW_ACTIVATE = 0x00020000;     //激活窗口。在使用了AW_HIDE标志后不要使用这个标志。 
        public const int AW_SLIDE = 0x00040000;       //使用滑动类型动画效果，缺省则为滚动动画类型。当使用AW_CENTER标志时，这个标志就被忽略。 
        public const int AW_BLEND = 0x00080000;       //使用淡入淡出效果，该标志被忽略。


        /// <summary>
        /// Used with GCL_STYLE in GetClassLong/SetClassLong to add a drop shadow to a window class,
        /// which affects every window of that class.
        /// </summary>
        const int CS_DropSHADOW = 0x00020000;     // 表示该类具有阴影效果

        const int GCL_STYLE = (-26);
        /************************************ 全局变量 *********************************/

        public static float win_scaling;
        public static string conn_string = "";
        public static string network_check_url;
        public static bool is_network = true;
        public static bool is_inform_done = false;
        public static bool is_refresh_user = false;
        public static string mouse_type = "M";

        public static int window_handle = 0;
        public static int this_handle = 0;
        public static int x, y, xEnd, yEnd, list_index = 0, row_count = 0, row_num = 0;

        public static bool is_pause_show = true;
        public static bool is_logged = true;

        public static string user_path = "";
        public static string base_path = "";
        public static string temp_path = "";
        //用户信息
        public static UserInfo user_info;
        public static bool stop_autosave = false;
        public static int do_count = 0;
        public static int finish_count = 0;
        public static bool is_stop = false;
        public static string stop_msg = "";
        public static bool is_pause = false;
        public static bool is_showmini = true;
        public static bool is_mouse_trace = false;
        public static bool is_mouse_effect = true;
        public static int mini_position = 3;
        public static int retry_clip_num = 0;
        public static bool is_window_max = true; //跳转窗口后的最大化
        public static bool run_no_data = false;
        public static bool is_show_transfer = false;
        //高级设置
        public static int mouse_interval = 2000, key_interval = 200,clip_interval=200;
        public static bool timer_pause = false, is_insert_step = true;
        public static int alive_interval = 60;

        public static string now_step;
        public static string script_list_mode = null, script_name_aff = null, script_name_tff = null, script_edit = null;
        public static bool is_cloud_tff = false;
        public static bool is_cloud_aff = false;

        public static EmailSender email_sender;

        //支付用户
        public static bool is_pay_ready = false, pay_success = false;
        public static string pay_due_date = null;
        public const int COUNTDOWN_NUM = 300;

        /************************************ 函数 **********************************/
        //解析步骤字符串
        public static string[] analyse_step(string p_step)
        {
            // A leading step number such as "12." is stripped only when the dot sits at index 1 to
            // 4, so numbers up to four digits are removed. A step whose own text has a dot that
            // early is cut there too.
            int dot_index = p_step.IndexOf('.');
            string step_contain = "";
            if (dot_index>0&&dot_index<5)
            {
                step_contain = p_step.Substring(dot_index + 1);
            }else
            {
                step_contain = p_step;
            }

            // Throws on an empty step (or an empty remainder after the number), because
            // Substring(0, 1) needs at least one character.
            string str = step_contain.Substring(0, 1);
            string[] values = new string[3];
            // A "[screen" anywhere in the step marks the resolution header line, which is returned
            // as SKIP with a count of 1 before any other parsing.
            if (step_contain.IndexOf("[screen")>=0)
            { 
                values[0] = "SKIP";
                values[1] = "";
                values[2] = "1";
                return values;
            }else if (str== "{")
                {
                values[0] = "K";
                // The key name is the text between the first "击" and the first "键", so "{单击Tab键}"
                // yields "Tab", which get_key then maps.
                values[1] = step_contain.Substring(step_contain.IndexOf("击")+1, step_contain.IndexOf("键") - step_contain.IndexOf("击")-1);
            }
                else if (str == "<")
                {
                values[0] = "M";
                // Mouse sub-kinds are coded in values[1]: 1 left click, 2 left double click, 3
                // right click. Range and drag steps switch values[0] to MR or MD instead.
                if (step_contain.IndexOf("<鼠标左键单击") >= 0)
                    values[1] = "1";
                else if (step_contain.IndexOf("<鼠标左键双击") >= 0)
                    values[1] = "2";
                else if (step_contain.IndexOf("<鼠标右键单击") >= 0)
                    values[1] = "3";
                else if (step_contain.IndexOf("<鼠标范围单击") >= 0)
                {
                    values[0] = "MR";
                    values[1] = "1";
                }
                else if (step_contain.IndexOf("<鼠标范围双击") >= 0)
                {
                    values[0] = "MR";
                    values[1] = "2";
                }
                else if (step_contain.IndexOf("<鼠标拖拽") >= 0)
                {
                    values[0] = "MD";
                    values[1] = "1";
                }
                else if (step_contain.IndexOf("<AI识别") >= 0)
                {
                    values[0] = "CI";
                    values[1] = "1";
                }
                // The text inside the first parentheses is appended after "&", so
                // "<鼠标左键单击(100,200)>" gives "1&100,200". If no sub-kind matched, values[1] is null
                // and the result is just "&" plus that text.
                values[1]+= "&" + step_contain.Substring(step_contain.IndexOf("(") + 1, step_contain.IndexOf(")") - step_contain.IndexOf("(") - 1);
            }
                else if (str == "[")
                {
                    int start;
                    if (step_contain.IndexOf("[复制粘贴") >= 0)
                    {
                        values[0] = "D";
                        //去除扩展步骤
                        start = step_contain.IndexOf("(") == -1 ? step_contain.IndexOf("]") : step_contain.IndexOf("(");
                    // The data name runs from after the first "据" up to the first "(" or, when
                    // there is no "(", up to the first "]". Any extension in parentheses is
                    // therefore left out.
                    values[1] = step_contain.Substring(step_contain.IndexOf("据") + 1, start - step_contain.IndexOf("据") - 1);
                }
                    else if (step_contain.IndexOf("[转换") >= 0)
                    {
                        values[0] = "T";
                        //去除扩展步骤
                        start = step_contain.IndexOf("(") == -1 ? step_contain.IndexOf("]") : step_contain.IndexOf("(");
                    values[1] = step_contain.Substring(step_contain.IndexOf("据") + 1, start - step_contain.IndexOf("据") - 1);
                }
                }
                else if (str == "|")
                {
                    if (step_contain.IndexOf("|延迟") >= 0)
                    {
                        values[0] = "R";
                        values[1] = null;
                }
                    else if (step_contain.IndexOf("|暂停") >= 0)
                    {
                        values[0] = "P";
                        values[1] = null;
                }
                }

            // The first "*" after index 0 starts the repeat count, and the last character of the
            // step is dropped, so "...*12)" gives "12". The count stays a string, and without a
            // "*" it is "1". A step whose first character matches none of the branches keeps
            // values[0] null.
            if (step_contain.IndexOf("*") > 0)
                values[2] = step_contain.Substring(step_contain.IndexOf("*") + 1, step_contain.Length - step_contain.IndexOf("*") - 2);
            else
                values[2] = "1";
            return values;
        }
        //根据字符解析按键
        public static Keys get_key(string key)
        {
            // Letters match in either case and map to the same virtual key. Anything unrecognised
            // returns Keys.None (0), which callers still pass to keybd_event.
            if (key == "A")
                return Keys.A;
            else if (key == "B")
                return Keys.B;
            else if (key == "C")
                return Keys.C;
            else if (key == "D")
                return Keys.D;
            else if (key == "E")
                return Keys.E;
            else if (key == "F")
                return Keys.F;
            else if (key == "G")
                return Keys.G;
            else if (key == "H")
                return Keys.H;
            else if (key == "I")
                return Keys.I;
            else if (key == "J")
                return Keys.J;
            else if (key == "K")
                return Keys.K;
            else if (key == "L")
                return Keys.L;
            else if (key == "M")
                return Keys.M;
            else if (key == "N")
                return Keys.N;
            else if (key == "O")
                return Keys.O;
            else if (key == "P")
                return Keys.P;
            else if (key == "Q")
                return Keys.Q;
            else if (key == "R")
                return Keys.R;
            else if (key == "S")
                return Keys.S;
            else if (key == "T")
                return Keys.T;
            else if (key == "U")
                return Keys.U;
            else if (key == "V")
                return Keys.V;
            else if (key == "W")
                return Keys.W;
            else if (key == "X")
                return Keys.X;
            else if (key == "Y")
                return Keys.Y;
            else if (key == "Z")
                return Keys.Z;
            else if (key == "a")
                return Keys.A;
            else if (key == "b")
                return Keys.B;
            else if (key == "c")
                return Keys.C;
            else if (key == "d")
                return Keys.D;
            else if (key == "e")
                return Keys.E;
            else if (key == "f")
                return Keys.F;
            else if (key == "g")
                return Keys.G;
            else if (key == "h")
                return Keys.H;
            else if (key == "i")
                return Keys.I;
            else if (key == "j")
                return Keys.J;
            else if (key == "k")
                return Keys.K;
            else if (key == "l")
                return Keys.L;
            else if (key == "m")
                return Keys.M;
            else if (key == "n")
                return Keys.N;
            else if (key == "o")
                return Keys.O;
            else if (key == "p")
                return Keys.P;
            else if (key == "q")
                return Keys.Q;
            else if (key == "r")
                return Keys.R;
            else if (key == "s")
                return Keys.S;
            else if (key == "t")
                return Keys.T;
            else if (key == "u")
                return Keys.U;
            else if (key == "v")
                return Keys.V;
            else if (key == "w")
                return Keys.W;
            else if (key == "x")
                return Keys.X;
            else if (key == "y")
                return Keys.Y;
            else if (key == "z")
                return Keys.Z;
            else if (key == "F1")
                return Keys.F1;
            else if (key == "F2")
                return Keys.F2;
            else if (key == "F3")
                return Keys.F3;
            else if (key == "F4")
                return Keys.F4;
            else if (key == "F5")
                return Keys.F5;
            else if (key == "F6")
                return Keys.F6;
            else if (key == "F7")
                return Keys.F7;
            else if (key == "F8")
                return Keys.F8;
            else if (key == "F9")
                return Keys.F9;
            else if (key == "F10")
                return Keys.F10;
            else if (key == "F11")
                return Keys.F11;
            else if (key == "F12")
                return Keys.F12;
            else if (key == "Esc")
                return Keys.Escape;
            else if (key == "0")
                return Keys.D0;
            else if (key == "1")
                return Keys.D1;
            else if (key == "2")
                return Keys.D2;
            else if (key == "3")
                return Keys.D3;
            else if (key == "4")
                return Keys.D4;
            else if (key == "5")
                return Keys.D5;
            else if (key == "6")
                return Keys.D6;
            else if (key == "7")
                return Keys.D7;
            else if (key == "8")
                return Keys.D8;
            else if (key == "9")
                return Keys.D9;
            else if (key == "-")
                return Keys.OemMinus;
            else if (key == "=")
                return Keys.Oemplus;
            else if (key == "\\")
                return Keys.OemBackslash;
            else if (key == "BackSpace")
                return Keys.Back;
            else if (key == "Tab")
                return Keys.Tab;
            else if (key == "CapsLock")
                return Keys.CapsLock;
            else if (key == "Win")
                return Keys.LWin;
            else if (key == "Alt")
                return Keys.Menu;
            else if (key == "Shift")
                return Keys.ShiftKey;
            else if (key == "Ctrl")
                return Keys.ControlKey;
            else if (key == "[")
                return Keys.OemOpenBrackets;
            else if (key == "]")
                return Keys.OemCloseBrackets;
            else if (key == ";")
                return Keys.Oem1;
            else if (key == "'")
                return Keys.Oem7;
            else if (key == ",")
                return Keys.Oemcomma;
            else if (key == ".")
                return Keys.OemPeriod;
            else if (key == "?")
                return Keys.OemQuestion;
            else if (key == "Space")
                return Keys.Space;
            else if (key == "<")
                return Keys.Oemcomma;
            else if (key == ">")
                return Keys.OemPeriod;
            else if (key == "/")
                return Keys.OemQuestion;
            else if (key == "`")
                return Keys.Oemtilde;
            else if (key == "Ins")
                return Keys.Insert;
            else if (key == "Home")
                return Keys.Home;
            else if (key == "End")
                return Keys.End;
            else if (key == "Enter")
                return Keys.Enter;
            else if (key == "PageDown")
                return Keys.PageDown;
            else if (key == "PageUp")
                return Keys.PageUp;
            else if (key == "Left")
                return Keys.Left;
            else if (key == "Right")
                return Keys.Right;
            else if (key == "Up")
                return Keys.Up;
            else if (key == "Down")
                return Keys.Down;
            else if (key == "PrintScreen")
                return Keys.PrintScreen;
            else if (key == "Scroll")
                return Keys.Scroll;
            else if (key == "Num0")
                return Keys.NumPad0;
            else if (key == "Num1")
                return Keys.NumPad1;
            else if (key == "Num2")
                return Keys.NumPad2;
            else if (key == "Num3")
                return Keys.NumPad3;
            else if (key == "Num4")
                return Keys.NumPad4;
            else if (key == "Num5")
                return Keys.NumPad5;
            else if (key == "Num6")
                return Keys.NumPad6;
            else if (key == "Num7")
                return Keys.NumPad7;
            else if (key == "Num8")
                return Keys.NumPad8;
            else if (key == "Num9")
                return Keys.NumPad9;
            else if (key == "Num+")
                return Keys.Add;
            else if (key == "Num/")
                return Keys.Divide;
            else if (key == "Num*")
                return Keys.Multiply;
            else if (key == "Num-")
                return Keys.Subtract;
            else if (key == "NumEnter")
                return Keys.Enter;
            else if (key == "Num.")
                return Keys.OemPeriod;
            else if (key == "NumLock")
                return Keys.NumLock;
            else if (key == "Del")
                return Keys.Delete;
            else
                return Keys.None;
        }
        /// <summary>
        /// Sends a down and then an up event for one key. Flag 0 is key down and flag 2 is
        /// KEYEVENTF_KEYUP. The byte cast keeps the virtual-key code of the Keys value.
        /// </summary>
        public static void press_key(string key)
        {
            Keys key1 = get_key(key);
            FormInfo.keybd_event((byte)key1, 0, 0, 0);// 按下
            FormInfo.keybd_event((byte)key1, 0, 2, 0);// 抬起
        }
        /// <summary>
        /// Keys are pressed in order and released in reverse, so the first key (for example Ctrl in
        /// "Ctrl","V") is held for the whole chord.
        /// </summary>
        public static void press_key(string key1, string key2)
        {
            Keys k1 = get_key(key1);
            Keys k2 = get_key(key2);
            FormInfo.keybd_event((byte)k1, 0, 0, 0);// 按下
            FormInfo.keybd_event((byte)k2, 0, 0, 0);// 按下
            FormInfo.keybd_event((byte)k2, 0, 2, 0); // 抬起
            FormInfo.keybd_event((byte)k1, 0, 2, 0);// 抬起
        }
        /// <summary>
        /// Same nesting as the two-key form: k1 stays down longest and k3 is released first.
        /// </summary>
        public static void press_key(string key1, string key2, string key3)
        {
            Keys k1 = get_key(key1);
            Keys k2 = get_key(key2);
            Keys k3 = get_key(key3);
            FormInfo.keybd_event((byte)k1, 0, 0, 0);// 按下
            FormInfo.keybd_event((byte)k2, 0, 0, 0);// 按下
            FormInfo.keybd_event((byte)k3, 0, 0, 0);// 按下
            FormInfo.keybd_event((byte)k3, 0, 2, 0); // 抬起
            FormInfo.keybd_event((byte)k2, 0, 2, 0); // 抬起
            FormInfo.keybd_event((byte)k1, 0, 2, 0);// 抬起
        }
        /// <summary>
        /// 获取选定窗口
        /// </summary>
        /// <param name="handle"></param>
        public static bool activate_window_ex(int handle)
        {
            // Only the first child window of the handle is looked up; a window with no child makes
            // this return false without showing or activating anything.
            IntPtr hd = FormInfo.FindWindowEx(new IntPtr(handle), IntPtr.Zero, null, null);
            if (hd.ToInt32() == 0)
                return false;
            if (FormInfo.is_window_max == true)
            {
                // is_window_max picks between maximise and restore; get_config reads it from the
                // user config.
                FormInfo.ShowWindow(handle, FormInfo.SW_MAXIMIZE);
            }
            else
            {
                FormInfo.ShowWindow(handle, FormInfo.SW_RESTORE);
            }
            // Foreground is requested for the child found above, not for the handle passed in.
            FormInfo.SetForegroundWindow(hd.ToInt32());
            return true;
        }
        /// <summary>
        /// Lets a borderless control be dragged. Capture is released first so the synthetic 0xA1
        /// (WM_NCLBUTTONDOWN) with 2 (HTCAPTION) starts a system move as if the title bar were
        /// grabbed. 0x202 (WM_LBUTTONUP) then ends the click. Only a single left click starts this,
        /// so double clicks are left alone.
        /// </summary>
        public static void move_control(Control sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks==1)
            {
                ReleaseCapture();
                SendMessage(sender.Handle, 0xA1, 2, 0);
                SendMessage(sender.Handle, 0x202, 0, 0);
            }
        }
        /// <summary>
        /// 获取内网IP
        /// </summary>
        /// <returns></returns> 
        public static string get_internalIP()
        {
            // Returns the first IPv4 address in adapter enumeration order, with no filtering of
            // loopback or inactive adapters. Returns null when no adapter has one.
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();//获取本地计算机上的网络接口信息
            foreach (NetworkInterface adapter in adapters)
            {
                IPInterfaceProperties adapterProperties = adapter.GetIPProperties();
                UnicastIPAddressInformationCollection ipCollection = adapterProperties.UnicastAddresses;//获取与该接口关联的单播地址集
                foreach (UnicastIPAddressInformation ip in ipCollection)
                {
                    if (ip.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) //IP4类型的地址
                    {
                        return Convert.ToString(ip.Address);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 获取mac
        /// </summary>
        /// <returns></returns>
        public static string get_mac()
        {
            // Only the first interface is read, because the loop breaks after one pass. The
            // zero-filled default remains when there are no interfaces or an exception occurs. An
            // adapter without a physical address yields an empty string.
            string returnstr_findmac = "00-00-00-00-00-00";
            try
            {
                NetworkInterface[] nicCollection = NetworkInterface.GetAllNetworkInterfaces();
                for (int i = 0; i < nicCollection.Length; i++)
                {
                    returnstr_findmac = BitConverter.ToString(nicCollection[i].GetPhysicalAddress().GetAddressBytes());
                    break;
                }
            }
            catch (Exception)
            {
            }
            return returnstr_findmac;
        }
        /// <summary>
        /// 检查网络
        /// </summary>
        /// <returns></returns>
        public static bool check_network()
        {
            // Ping.Send blocks the calling thread until a reply or its timeout. is_network is
            // updated on every outcome, including exceptions, which are logged.
            string host = "www.baidu.com";
            using Ping ping = new Ping();
            try
            {
                if (ping.Send(host).Status == IPStatus.Success)
                {
                    FormInfo.is_network = true;
                    return true;
                }
                FormInfo.is_network = false;
                return false;
            }
            catch (Exception e)
            {
                Logger.Instance.WriteException(e, null);
                FormInfo.is_network = false;
                return false;
            }
        }
        public static void open_url(string p_url)
        {
        }

        /// <summary>
        /// Draws through CreateGraphics, so the border is not kept and disappears on the next
        /// repaint of the control.
        /// </summary>
        public static void set_border(Control p_control, int p_border, Color p_color)
        {
            Rectangle rect = new Rectangle(0, 0, p_control.Width, p_control.Height);
            using Graphics graphics = p_control.CreateGraphics();
            ControlPaint.DrawBorder(graphics, rect, p_color, p_border, ButtonBorderStyle.Solid, p_color, p_border, ButtonBorderStyle.Solid, p_color, p_border, ButtonBorderStyle.Solid, p_color, p_border, ButtonBorderStyle.Solid);
        }
        /// <summary>
        /// Overload for drawing inside a Paint handler with the Graphics supplied there, so the
        /// border is redrawn with the control.
        /// </summary>
        public static void set_border(Control p_control, Graphics p_graphics, int p_border, Color p_color)
        {
            Rectangle rect = new Rectangle(0, 0, p_control.Width, p_control.Height);
            ControlPaint.DrawBorder(p_graphics, rect, p_color, p_border, ButtonBorderStyle.Solid, p_color, p_border, ButtonBorderStyle.Solid, p_color, p_border, ButtonBorderStyle.Solid, p_color, p_border, ButtonBorderStyle.Solid);
        }
        //写入配置
        public static void write_user_config(string p_section, string p_key, string p_value)
        {
            // Creates each level of Documents\AutoFill\User\<admin_id>\ as needed, then writes to
            // Config.ini there. user_info must be set first or this throws.
            string fullpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\AutoFill\\";
            if (!Directory.Exists(fullpath))
            {
                Directory.CreateDirectory(fullpath);
            }
            fullpath = fullpath + "User\\";
            if (!Directory.Exists(fullpath))
            {
                Directory.CreateDirectory(fullpath);
            }
            fullpath = fullpath + user_info.admin_id .ToString() + "\\";
            if (!Directory.Exists(fullpath))
            {
                Directory.CreateDirectory(fullpath);
            }
            string file_path = fullpath + "Config.ini";
            FormInfo.WritePrivateProfileString(p_section, p_key, p_value, file_path);
        }
        //获取配置
        public static string read_user_config(string p_section, string p_key)
        {
            // Returns "" both when the file is missing and when the key is absent, so callers
            // cannot tell the two apart. Values longer than the 500-character buffer come back
            // truncated.
            string fullpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\AutoFill\\User\\" + user_info.admin_id.ToString() + "\\" + "Config.ini";
            if (File.Exists(fullpath))
            {
                StringBuilder temp = new StringBuilder(500);
                FormInfo.GetPrivateProfileString(p_section, p_key, "", temp, 500, fullpath);
                return temp.ToString();
            }
            return "";
        }
        //写入配置
        public static void write_config(string p_section, string p_key, string p_value)
        {
            // App-wide settings live in Documents\AutoFill\Config.ini, separate from the per-user
            // file under User\<admin_id>\.
            string fullpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\AutoFill\\";
            if (!Directory.Exists(fullpath))
            {
                Directory.CreateDirectory(fullpath);
            }
            string file_path = fullpath + "Config.ini";
            FormInfo.WritePrivateProfileString(p_section, p_key, p_value, file_path);
        }
        //获取配置
        public static string read_config(string p_section, string p_key)
        {
            // Same "" and 500-character rules as read_user_config, but reading the app-wide file.
            string fullpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\AutoFill\\" + "Config.ini";
            if (File.Exists(fullpath))
            {
                StringBuilder temp = new StringBuilder(500);
                FormInfo.GetPrivateProfileString(p_section, p_key, "", temp, 500, fullpath);
                return temp.ToString();
            }
            return "";
        }
        //获取二维码
        public static Bitmap get_qrcode(string p_qrcode)
        {
            // ECC level Q lets roughly a quarter of the code be damaged and still read.
            // GetGraphic(20) draws each module 20 pixels wide, so the image size grows with the
            // length of the text.
            QRCode qrcode = new QRCode(new QRCoder.QRCodeGenerator().CreateQrCode(p_qrcode, QRCoder.QRCodeGenerator.ECCLevel.Q));
            return qrcode.GetGraphic(20);
        }
        //操作提示
        public static void open_message(string p_text, string p_icon)
        {
            // Known icon codes map to a fixed icon and title. Any other value is used as the title
            // itself, with the information icon.
            MessageBoxIcon v_icon;
            string v_title = "";
            if (p_icon == "question")
            {
                v_icon = System.Windows.Forms.MessageBoxIcon.Question;
                v_title = "提问";
            }
            else if (p_icon == "info")
            {
                v_icon = System.Windows.Forms.MessageBoxIcon.Information;
                v_title = "提示";
            }
            else if (p_icon == "warn")
            {
                v_icon = System.Windows.Forms.MessageBoxIcon.Warning;
                v_title = "通知";
            }
            else if (p_icon == "error")
            {
                v_icon = System.Windows.Forms.MessageBoxIcon.Error;
                v_title = "错误";
            }
            else if (p_icon == "stop")
            {
                v_icon = System.Windows.Forms.MessageBoxIcon.Error;
                v_title = "停止";
            }
            else if (p_icon == "exclam")
            {
                v_icon = System.Windows.Forms.MessageBoxIcon.Warning;
                v_title = "警告";
            }
            else
            {
                v_icon = System.Windows.Forms.MessageBoxIcon.Information;
                v_title = p_icon;
            }
            MessageBox.Show(p_text, v_title, MessageBoxButtons.OK, v_icon);
        }
        /// <summary>
        /// Button codes are "YN", "YNC" and "OC"; anything else falls back to Yes/No. The icon and
        /// title rules match the one-argument form.
        /// </summary>
        public static DialogResult open_message(string p_text, string p_icon, string p_button)
        {
            MessageBoxIcon v_icon;
            string v_title = "";
            if (p_icon == "question")
            {
                v_icon = System.Windows.Forms.MessageBoxIcon.Question;
                v_title = "提问";
            }
            else if (p_icon == "info")
            {
                v_icon = System.Windows.Forms.MessageBoxIcon.Information;
                v_title = "提示";
            }
            else if (p_icon == "warn")
            {
                v_icon = System.Windows.Forms.MessageBoxIcon.Warning;
                v_title = "通知";
            }
            else if (p_icon == "error")
            {
                v_icon = System.Windows.Forms.MessageBoxIcon.Error;
                v_title = "错误";
            }
            else if (p_icon == "stop")
            {
                v_icon = System.Windows.Forms.MessageBoxIcon.Error;
                v_title = "停止";
            }
            else if (p_icon == "exclam")
            {
                v_icon = System.Windows.Forms.MessageBoxIcon.Warning;
                v_title = "警告";
            }
            else
            {
                v_icon = System.Windows.Forms.MessageBoxIcon.Information;
                v_title = p_icon;
            }
            if (p_button == "YN")
                return MessageBox.Show(p_text, v_title, MessageBoxButtons.YesNo, v_icon);
            else if (p_button == "YNC")
                return MessageBox.Show(p_text, v_title, MessageBoxButtons.YesNoCancel, v_icon);
            else if (p_button == "OC")
                return MessageBox.Show(p_text, v_title, MessageBoxButtons.OKCancel, v_icon);
            else
                return MessageBox.Show(p_text, v_title, MessageBoxButtons.YesNo, v_icon);
        }

        //设置基本路径
        public static void set_base_path()
        {
            // Both paths are stored with a trailing backslash, so callers append file names
            // directly.
            string fullpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\AutoFill\\";
            if (!Directory.Exists(fullpath))
            {
                Directory.CreateDirectory(fullpath);
            }
            base_path = fullpath;
            fullpath = fullpath + "Temp\\";
            if (!Directory.Exists(fullpath))
            {
                Directory.CreateDirectory(fullpath);
            }
            temp_path = fullpath;
        }
        //设置用户路径
        public static void set_user_path()
        {
            // Needs user_info set. The folder chain matches the one write_user_config creates.
            string fullpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\AutoFill\\";
            if (!Directory.Exists(fullpath))
            {
                Directory.CreateDirectory(fullpath);
            }
            fullpath = fullpath + "User\\";
            if (!Directory.Exists(fullpath))
            {
                Directory.CreateDirectory(fullpath);
            }
            fullpath = fullpath + user_info.admin_id.ToString() + "\\";
            if (!Directory.Exists(fullpath))
            {
                Directory.CreateDirectory(fullpath);
            }
            user_path = fullpath;
        }
        /// <summary>
        /// Captures the whole screen through the clipboard, then crops it, so the previous
        /// clipboard contents are replaced.
        /// </summary>
        public static void capture_image(Point p_start_point, Size p_size, string p_file_path)
        {
            // 0x2C is the PrintScreen virtual key and 0x45 its scan code. Flag 1 marks an extended
            // key and 3 adds key-up. The clipboard is emptied first, so an earlier bitmap is never
            // taken for the screenshot.
            Clipboard.Clear();
            FormInfo.keybd_event(0x2C, 0x45, 1, 0);//模拟PrintScreen键
            FormInfo.keybd_event(0x2C, 0x45, 3, 0);
            // The clipboard is read right after the key events. If the bitmap is not there yet,
            // nothing is saved and no error is raised. Clipboard calls need an STA thread.
            IDataObject iData = Clipboard.GetDataObject();
            if (iData.GetDataPresent(DataFormats.Bitmap))
            {
                using Bitmap t = iData.GetData(DataFormats.Bitmap) as Bitmap;
                using Bitmap b = new Bitmap(p_size.Width, p_size.Height, PixelFormat.Format24bppRgb);
                using Graphics g = System.Drawing.Graphics.FromImage(b);
                Rectangle cropArea = new Rectangle(0, 0, p_size.Width, p_size.Height);
                // The source rectangle starts at p_start_point in screen-image pixels and is
                // copied to the origin of the new image, so p_size must fit inside the screen
                // image.
                g.DrawImage(t, cropArea, p_start_point.X, p_start_point.Y, p_size.Width, p_size.Height, GraphicsUnit.Pixel);
                b.Save(p_file_path, System.Drawing.Imaging.ImageFormat.Png);
            }
        }
        /// <summary>
        /// Multiplies (byte + 1) over the 16 GUID bytes. The product wraps in unchecked long
        /// arithmetic, so it acts as a 64-bit mix before the current ticks are subtracted.
        /// </summary>
        public static string GuidTo16String()
        {
            long i = 1;
            foreach (byte b in Guid.NewGuid().ToByteArray())
            {
                i *= (b + 1);
            }
            // The hex text has no fixed width. A negative result prints in two's-complement form,
            // e.g. -1 gives "ffffffffffffffff".
            return string.Format("{0:x}", i - DateTime.Now.Ticks);
        }
        /// <summary>
        /// Converts to grayscale in place, so the caller's bitmap is changed. It then returns a new
        /// 1-bit black-and-white bitmap of the same size.
        /// </summary>
        public static Bitmap process_bmp(Bitmap bmp)
        {
            // Convert to grayscale
            for (int j = 0; j < bmp.Width; j++)
            {
                for (int i = 0; i < bmp.Height; i++)
                {
                    Color colorPixel = bmp.GetPixel(j, i);
                    // The weights sum to 1.0, so the gray stays within 0 to 255. For example,
                    // R=200, G=100, B=50 gives 60 + 59 + 5.5 = 124.5, truncated to 124.
                    int iGray = (int)(colorPixel.R * 0.3 + colorPixel.G * 0.59 + colorPixel.B * 0.11);
                    Color grayColor = Color.FromArgb(iGray, iGray, iGray);
                    bmp.SetPixel(j, i, grayColor);
                }
            }
            // Perform by-row binary thresholding
            int wid = bmp.Width, hei = bmp.Height;
            // A new Format1bppIndexed bitmap uses a black/white palette, so a set bit is white and
            // a clear bit is black.
            Bitmap outBitmap = new Bitmap(wid, hei, PixelFormat.Format1bppIndexed);
            BitmapData destData = outBitmap.LockBits(new Rectangle(0, 0, wid, hei), ImageLockMode.ReadWrite, PixelFormat.Format1bppIndexed);

            // The local x and y declared in these loops hide the static fields of the same names.
            // Each row is copied at Scan0 + Stride * y because Stride is padded and can exceed the
            // packed row length.
            for (int y = 0; y < hei; y++)
            {
                // Gather 8 pixels of data before copying them into the 1bpp image
                byte[] line = new byte[(wid + 7) / 8];
                // The row buffer is (wid + 7) / 8 bytes, e.g. 2 bytes for a width of 10.
                for (int x = 0; x < wid; x++)
                {
                    Color pixelColor = bmp.GetPixel(x, y);

                    // On a gray pixel the brightness is gray / 255, so values of 128 and above
                    // become white.
                    if (pixelColor.GetBrightness() >= 0.5)
                    {
                        // The most significant bit is the leftmost pixel: x = 10 sets byte 1 with
                        // mask 0x20.
                        line[x / 8] |= (byte)(0x80 >> (x % 8));
                    }
                }
                // Copy the data into the bitmap
                System.Runtime.InteropServices.Marshal.Copy(line, 0, (IntPtr)((long)destData.Scan0 + destData.Stride * y), line.Length);
            }
            outBitmap.UnlockBits(destData);

            return outBitmap;
        }
        /// <summary>
        /// 设置系统睡眠
        /// </summary>
        /// <param name="p_is_stop_sleep"></param>
        public static void set_stop_sleep(bool p_is_stop_sleep)
        {
            // 0x80000003 is ES_CONTINUOUS plus system-required and display-required, which keeps
            // both the system and the display awake. The setting belongs to the calling thread.
            if (p_is_stop_sleep)
            {
                SetThreadExecutionState(0x80000003);
            }
            else
            {
                // ES_CONTINUOUS alone clears the earlier request. It has to run on the same thread
                // that set it.
                SetThreadExecutionState(0x80000000);
            }
        }
        /// <summary>
        /// 获取当前缩放比例
        /// </summary>
        /// <param name="graphics"></param>
        /// <returns></returns>
        public static float get_win_scaling(Graphics graphics)
        {
            // 96 DPI is the 100% baseline, so 144 DPI gives 1.5.
            return graphics.DpiX / 96;
        }
        /// <summary>
        /// 清除文件夹内文件
        /// </summary>
        /// <param name="p_path"></param>
        public static void delete_all_files(string p_path)
        {
            // Deletes only the files directly in p_path; subfolders and their contents stay.
            // Throws if the folder does not exist.
            DirectoryInfo dir = new DirectoryInfo(p_path);
            FileInfo[] fileinfo = dir.GetFiles();  //返回目录中所有文件
            foreach (FileInfo file in fileinfo)
            {
                // Resetting attributes lets read-only files be deleted instead of throwing.
                file.Attributes = FileAttributes.Normal;
                file.Delete();    //删除文件
            }
        }
        /// <summary>
        /// Fills the list box with script steps. Returns false only when the user declines a
        /// resolution mismatch, before any line has been added.
        /// </summary>
        public static bool load_script(string[] p_lines, ListBox p_listbox)
        {
            for (int i = 0; i < p_lines.Length; i++)
            {
                // Only the first line can be a header, and it is kept as a step only when it is
                // not one. It is added even if empty, unlike later lines.
                if (i == 0)//标头
                {
                    string header = p_lines[0];
                    // "screen" must come after position 0, as in "[screen=1366*768]", which parses
                    // to width 1366 and height 768. Int32.Parse throws when the numbers are
                    // malformed.
                    if (header.IndexOf("screen") > 0)
                    { //bak 设置 [screen=1366*768]
                        int resolution_width = Int32.Parse(header.Substring(header.IndexOf("=") + 1, header.IndexOf("*") - header.IndexOf("=") - 1));
                        int resolution_height = Int32.Parse(header.Substring(header.IndexOf("*") + 1, header.IndexOf("]") - header.IndexOf("*") - 1));
                        int curr_height = Screen.PrimaryScreen.Bounds.Height;
                        int curr_width = Screen.PrimaryScreen.Bounds.Width;
                        string str = "当前分辨率【" + curr_width.ToString() + "*" + curr_height.ToString() + "】与脚本分辨率" + p_lines[0] + "不符，是否继续加载？";
                        // The resolution is compared with the primary screen only.
                        if (resolution_height != curr_height || resolution_width != curr_width)
                        {
                            if (open_message(str, "question", "YN") == System.Windows.Forms.DialogResult.No)
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        p_listbox.Items.Add(p_lines[i]);
                    }
                }
                else
                {
                    // Empty lines after the header are skipped, so list indexes do not match file
                    // line numbers.
                    if (p_lines[i] != "")
                    {

                        p_listbox.Items.Add(p_lines[i]);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 获取配置信息
        /// </summary>
        public static void get_config()
        {
            // Settings absent from the user config keep their current values. Numeric settings
            // throw FormatException if the stored text is not an integer. Needs user_info set.
            string v_key_interval = read_user_config("advance", "key_interval");
            if (v_key_interval!="")
            {
                FormInfo.key_interval = Convert.ToInt32(v_key_interval);
            }
            string v_mouse_interval = read_user_config("advance", "mouse_interval");
            if (v_mouse_interval!="")
            {
                FormInfo.mouse_interval = Convert.ToInt32(v_mouse_interval);
            }
            string v_clip_interval = read_user_config("advance", "clip_interval");
            if (v_clip_interval != "")
            {
                FormInfo.clip_interval = Convert.ToInt32(v_clip_interval);
            }
            string v_is_mouse_effect = read_user_config("advance", "is_mouse_effect");
            if (v_is_mouse_effect != "")
            {
                // Only "Y" means true; any other stored text turns the option off.
                FormInfo.is_mouse_effect = v_is_mouse_effect=="Y";
            }
            string v_is_window_max = read_user_config("advance", "is_window_max");
            if (v_is_window_max != "")
            {
                FormInfo.is_window_max = v_is_window_max == "Y";
            }
            string v_is_mouse_trace = read_user_config("advance", "is_mouse_trace");
            if (v_is_mouse_trace != "")
            {
                FormInfo.is_mouse_trace = v_is_mouse_trace == "Y";
            }
            string v_mini_position = read_user_config("common", "mini_position");
            if (v_mini_position != "")
            {
                FormInfo.mini_position = Convert.ToInt32(v_mini_position);
            }
        }
        /// <summary>
        /// Puts Unicode text on the clipboard through Win32 instead of the Clipboard class.
        /// </summary>
        public static void clipboard_set_text(string text)
        {
            // When another window holds the clipboard, this waits and tries again until
            // OpenClipboard succeeds.
            while (!FormInfo.OpenClipboard(IntPtr.Zero))
            {
                System.Threading.Thread.Sleep(10);
            }
            // Emptying first drops every format already on the clipboard, so only the new text
            // remains.
            EmptyClipboard();
            //设置字符串到内存的剪贴板
            IntPtr stringPtr = Marshal.StringToHGlobalUni(text);
            // 13 is CF_UNICODETEXT. Once SetClipboardData succeeds, the system owns the memory
            // from StringToHGlobalUni, so it must not be freed here.
            SetClipboardData(13, stringPtr);

            FormInfo.CloseClipboard();
        }
    }
}
