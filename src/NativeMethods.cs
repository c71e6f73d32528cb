/*
 * Interop for the single-instance hand-off: a second process broadcasts WM_SHOWME with
 * PostMessage, and the running Form1 recognises it in WndProc. RegisterWindowMessage returns the
 * same id for the same name in every process, so both sides agree on WM_SHOWME.
 */
using System;
using System.Runtime.InteropServices;

namespace viewerlp {
    internal class NativeMethods {
        /// <summary>
        /// Posting to this handle sends the message to every top-level window.
        /// </summary>
        public static readonly IntPtr HWND_BROADCAST = new IntPtr(0xffff);
        public static readonly int WM_SHOWME = RegisterWindowMessage("WM_SHOWME");
        
        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);
        
        [DllImport("user32.dll")]
        public static extern int RegisterWindowMessage(string message);
    }
}
