/*
 * Declares user32 and kernel32 functions for finding windows, reading their text, sending input
 * and changing focus, with window handles passed as Int32. The two Find helpers locate a top-level
 * window by class name and title. They attach the calling thread's input to that window's thread
 * so SetFocus can act across threads, detach again, and return the handle, which is 0 when no
 * window matched.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace BelteVia
{
    public class Win32
    {
        public const Int32 WM_COMMAND = 0x0000111;
        [DllImport("User32.dll")]
        public static extern Int32 FindWindow(
        String lpClassName,
        String lpWindowName);

        [DllImport("User32.dll")]
        public static extern bool SetForegroundWindow(Int32 hWnd);

        [DllImport("User32.dll")]
        public static extern bool EnumChildWindows(Int32 hWndParent, Delegate lpEnumFunc,
            Int32 lParam);

        [DllImport("User32.dll")]
        public static extern Int32 GetWindowText(Int32 hWnd,
           StringBuilder s, Int32 nMaxCount);

        [DllImport("User32.dll")]
        public static extern Int32 GetWindowTextLength(Int32 hwnd);

        [DllImport("user32.dll")]
        public static extern Int32 GetDesktopWindow();

        [DllImport("Kernel32.dll")]
        public static extern Int32 GetCurrentThreadId();

        /// <summary>
        /// The helpers pass 0 as the second argument, so no process id is written back and only the
        /// thread id is returned.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern Int32 GetWindowThreadProcessId(Int32 hWnd, Int32 param);

        [DllImport("user32.dll")]
        public static extern Int32 AttachThreadInput(Int32 SourceThreadId, Int32 TargetThreadId, bool attach);

        [DllImport("User32.dll")]
        public static extern Int32 SetFocus(Int32 hwnd);

        [DllImport("user32", EntryPoint = "PostMessage")]
        public static extern Int32 PostMessageA(Int32 hwnd,
            Int32 wMsg, Int32 wParam, Int32 lParam);

        [DllImport("user32.dll")]
        public static extern bool keybd_event(byte bVk, byte bScan, Int32 dwFlags,
           IntPtr dwExtraInfo);

        [DllImport("User32.dll")]
        public static extern Int32 MapVirtualKey(Int32 wCode, Int32 wMapType);

        [DllImport("User32.dll")]
        public static extern Int32 SetActiveWindow(Int32 hwnd);

        [DllImport("user32")]
        public static extern Int32 ShowWindow(Int32 hwnd, Int32 nCmdShow);

        /// <summary>
        /// Callback for EnumChildWindows. Returning 1, a nonzero value, tells the enumeration to
        /// continue, so every child is visited.
        /// </summary>
        public static Int32 EnumChildGetValue(Int32 hWnd, Int32 lParam)
        {
            return 1;
        }

     

        public static Int32 FindMCEWindow()
        {
            
            Int32 current, target;
            var openClose = FindWindow("eHome Render Window", "Media Center");
            current = GetCurrentThreadId();
            target = GetWindowThreadProcessId(openClose, 0);
            // Input stays attached only around the SetFocus call and is detached right after, so
            // the two threads do not keep sharing input state.
            AttachThreadInput(current, target, true);
            var setFocus = SetFocus(openClose);
            AttachThreadInput(current, target, false);
            return openClose; 
        }

        public static Int32 FindDialog()
        {
            // Same steps as FindMCEWindow, but for a window of the dialog class #32770 with the
            // same title.
            var openClose = FindWindow("#32770", "Media Center");
            var current = GetCurrentThreadId();
            var target = GetWindowThreadProcessId(openClose, 0);
            AttachThreadInput(current, target, true);
            var setFocus = SetFocus(openClose);
            AttachThreadInput(current, target, false);
            return openClose;
        }

    }
}
