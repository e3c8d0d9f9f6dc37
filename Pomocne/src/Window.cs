/*
 * Win32 interop helpers over user32 and kernel32 for hiding a nested dialog control, sending
 * synthetic keystrokes and bringing a window to the foreground. UstawOkienkoAktywne finds a
 * top-level window by its title and passes it to ForceWindowToForeground. That method runs
 * BringWindowToTop and ShowWindow inside AttachedThreadInputAction, which attaches this thread's
 * input to the foreground window's thread for the duration of the calls and detaches it
 * afterwards.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Pomocne
{
    [ComVisibleAttribute(false)]
    public class Window
    {
        /// <summary>
        /// Windows virtual-key codes for keybd_event. A full keystroke is two calls: one with flags
        /// 0 for the key press, then one with KEYEVENTF_KEYUP for the release.
        /// </summary>
        public const Int32 VK_RETURN = 0x0D;
        public const Int32 VK_LEFT = 0x25;
        public const Int32 VK_RIGHT = 0x27;
        public const Int32 VK_TAB = 0x9;
        public const Int32 KEYEVENTF_KEYUP = 0x2;


        /* import the functions in user32.dll */
        [DllImport("user32.dll")]
        private static extern IntPtr GetDlgItem(
            IntPtr hDlg, // handle to dialog box
            int nIDDlgItem   // control identifier
            );

        /// <summary>
        /// This private int overload and the public uint overload both bind to the same user32
        /// function. The int constant SW_HIDE selects this one.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool ShowWindow(
            IntPtr hWnd, // handle to window
            int nCmdShow   // show state
            );

        [DllImport("user32", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        public static extern Int64 keybd_event(
            Byte bVk,
            Byte bScan,
            Int64 dwFlags,
            Int64 dwExtraInfo
            );


        /* CONSTANTS */
        const int SW_HIDE = 0;

        /* HIDE WINDOW */
        public static void UkryjOkienko(IWin32Window win, int iParent, int iChild) {
            // Lookup goes two levels deep: control iParent inside the window, then control iChild
            // inside that control. If either is not found, nothing is hidden and nothing is
            // reported. Only the child control is hidden.
            IntPtr hParent = GetDlgItem(win.Handle, iParent);
            if (hParent != IntPtr.Zero) {
                IntPtr hChild = GetDlgItem(hParent, iChild);
                if (hChild != IntPtr.Zero) {
                    ShowWindow(hChild, SW_HIDE);
                }
            }
        }

        [DllImport("user32.dll", SetLastError = true)]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        /// <summary>
        /// Passing IntPtr.Zero skips the process id output and keeps only the returned thread id.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, IntPtr ProcessId);

        [DllImport("kernel32.dll")]
        public static extern uint GetCurrentThreadId();

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool BringWindowToTop(IntPtr hWnd);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool BringWindowToTop(System.Runtime.InteropServices.HandleRef hWnd);
        
        /// <summary>
        /// Makes a window visible.
        /// </summary>
        /// <param name="hWnd">Window handle.</param>
        /// <param name="nCmdShow">Show window flags.</param>
        /// <returns>Returns true if the window was visible before or false if it was hidden.</returns>
        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, uint nCmdShow);

        /// <summary>
        /// Show state that activates the window and displays it in its current size and position.
        /// </summary>
        public const uint SW_SHOW = 5;

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string className, string windowName);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hwnd);

        [DllImport("user32.dll")]
        public static extern bool SetActiveWindow(IntPtr hwnd);

        /// <summary>
        /// If the thread input cannot be attached, the window is neither raised nor shown, and no
        /// error is raised.
        /// </summary>
        static public void ForceWindowToForeground(IntPtr hwnd) {
            AttachedThreadInputAction(delegate {
                BringWindowToTop(hwnd); ShowWindow(hwnd, SW_SHOW);
            });
        }

        static public void AttachedThreadInputAction(Action action) {
            var foreThread = GetWindowThreadProcessId(GetForegroundWindow(), IntPtr.Zero);
            var appThread = GetCurrentThreadId();
            var threadsAttached = false;
            try {
                // When the foreground window already belongs to this thread, no attach call is
                // made and the action runs directly.
                threadsAttached =
                    foreThread == appThread ||
                    AttachThreadInput(foreThread, appThread, true);
                if (threadsAttached) action();
            } finally {
                // Detaching in finally means an exception thrown by the action still releases the
                // shared input state.
                if (threadsAttached) AttachThreadInput(foreThread, appThread, false);
            }
        }

        /// <summary>
        /// Ustawia aktywne ukno o podanym tytule
        /// </summary>
        /// <param name="sOkienko"></param>
        public static void UstawOkienkoAktywne(String sOkienko) {
            // The caller's thread is blocked for 500 ms before the search. A null class name
            // matches windows of any class. If no window has that title, nothing happens.
            Thread.Sleep(500);
            IntPtr hWnd = FindWindow(null, sOkienko);
            if (hWnd != IntPtr.Zero) {
                ForceWindowToForeground(hWnd);
            }
        }
    }

}
