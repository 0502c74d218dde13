using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace AutoFillApp.MouseHook
{
    /// <summary>
    /// Reports left and right button presses and releases anywhere on the screen, in screen
    /// coordinates, through the Win32 low-level mouse hook.
    /// </summary>
    public class MouseHook
    {
        public delegate IntPtr LowLevelMouseProc(int nCode, IntPtr wParam, IntPtr lParam);

        [StructLayout(LayoutKind.Sequential)]
        private struct MSLLHOOKSTRUCT
        {
            public int x;
            public int y;
            public uint mouseData;
            public uint flags;
            public uint time;
            public IntPtr dwExtraInfo;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr SetWindowsHookEx(int idHook, LowLevelMouseProc lpfn, IntPtr hMod, uint dwThreadId);

        [DllImport("user32.dll")]
        private static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern bool UnhookWindowsHookEx(IntPtr hhk);

        private const int WH_MOUSE_LL = 14;
        private const int WM_LBUTTONDOWN = 0x201, WM_LBUTTONUP = 0x202, WM_RBUTTONDOWN = 0x204, WM_RBUTTONUP = 0x205;

        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;

        // Held in a field so the GC does not collect the delegate the native side calls.
        private LowLevelMouseProc _proc;
        private IntPtr _hook = IntPtr.Zero;
        // The thread that started the hook; the events are raised there.
        private SynchronizationContext _context;

        public void Start()
        {
            if (this._hook != IntPtr.Zero)
                return;
            this._context = SynchronizationContext.Current;
            this._proc = new LowLevelMouseProc(this.hook_proc);
            this._hook = SetWindowsHookEx(WH_MOUSE_LL, this._proc, IntPtr.Zero, 0);
        }

        public void Stop()
        {
            if (this._hook == IntPtr.Zero)
                return;
            UnhookWindowsHookEx(this._hook);
            this._hook = IntPtr.Zero;
        }

        /// <summary>
        /// Runs on a native thread, so the event is posted to the starting thread.
        /// </summary>
        private IntPtr hook_proc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            int msg = wParam.ToInt32();
            if (nCode >= 0 && (msg == WM_LBUTTONDOWN || msg == WM_LBUTTONUP || msg == WM_RBUTTONDOWN || msg == WM_RBUTTONUP))
            {
                MSLLHOOKSTRUCT info = (MSLLHOOKSTRUCT) Marshal.PtrToStructure(lParam, typeof(MSLLHOOKSTRUCT));
                MouseButtons button = msg == WM_LBUTTONDOWN || msg == WM_LBUTTONUP ? MouseButtons.Left : MouseButtons.Right;
                MouseEventHandler handler = msg == WM_LBUTTONDOWN || msg == WM_RBUTTONDOWN ? this.MouseDown : this.MouseUp;
                MouseEventArgs args = new MouseEventArgs(button, 1, info.x, info.y, 0);
                if (handler != null)
                {
                    if (this._context != null)
                        this._context.Post(state => handler(this, args), null);
                    else
                        handler(this, args);
                }
            }
            return CallNextHookEx(this._hook, nCode, wParam, lParam);
        }
    }
}
