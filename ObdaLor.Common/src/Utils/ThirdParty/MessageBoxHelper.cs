/*
 * Call PrepToCenterMessageBoxOnHandle on the UI thread just before showing a message box. It
 * stores the owner handle and installs a hook only if none is active. OnHook then reacts to the
 * first window activation on that thread, moves that window and uninstalls itself, so each
 * preparation covers one activation.
 */
using System;
using System.Runtime.InteropServices;

namespace ObdaLor.Common.Utils.ThirdParty
{
    /// <summary>
    /// Centres the next message box of this thread on a window: a CBT hook moves the box when it
    /// is activated, then removes itself.
    /// </summary>
    public static class MessageBoxHelper
    {
        private const int WH_CBT = 5;
        private const int HCBT_ACTIVATE = 5;
        private const uint SWP_NOSIZE = 0x0001, SWP_NOZORDER = 0x0004, SWP_NOACTIVATE = 0x0010;

        private delegate IntPtr HookProc(int code, IntPtr wParam, IntPtr lParam);

        [StructLayout(LayoutKind.Sequential)]
        private struct Rect { public int Left, Top, Right, Bottom; }

        [DllImport("user32.dll")] private static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, int threadId);
        [DllImport("user32.dll")] private static extern bool UnhookWindowsHookEx(IntPtr hook);
        [DllImport("user32.dll")] private static extern IntPtr CallNextHookEx(IntPtr hook, int code, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll")] private static extern bool GetWindowRect(IntPtr hWnd, out Rect rect);
        [DllImport("user32.dll")] private static extern bool SetWindowPos(IntPtr hWnd, IntPtr after, int x, int y, int cx, int cy, uint flags);
        [DllImport("kernel32.dll")] private static extern int GetCurrentThreadId();

        private static IntPtr _owner;
        /// <summary>
        /// Zero means no hook is installed, so a second preparation before activation only replaces
        /// _owner.
        /// </summary>
        private static IntPtr _hook;
        // Kept in a field so the delegate is not collected while the hook is set.
        private static readonly HookProc Callback = OnHook;

        public static void PrepToCenterMessageBoxOnHandle(IntPtr ownerHandle)
        {
            _owner = ownerHandle;
            if (_hook == IntPtr.Zero)
                _hook = SetWindowsHookEx(WH_CBT, Callback, IntPtr.Zero, GetCurrentThreadId());
        }

        private static IntPtr OnHook(int code, IntPtr wParam, IntPtr lParam)
        {
            // Codes other than activation are passed on and leave the hook in place.
            if (code != HCBT_ACTIVATE)
                return CallNextHookEx(_hook, code, wParam, lParam);

            // For HCBT_ACTIVATE, wParam is the handle of the window being activated.
            if (GetWindowRect(_owner, out Rect owner) && GetWindowRect(wParam, out Rect box))
            {
                // Example: an owner with Left 100 and width 800 and a box of width 300 give x =
                // 100 + (800 - 300) / 2 = 350. A box wider than its owner gets an x left of
                // owner.Left.
                int x = owner.Left + ((owner.Right - owner.Left) - (box.Right - box.Left)) / 2;
                int y = owner.Top + ((owner.Bottom - owner.Top) - (box.Bottom - box.Top)) / 2;
                SetWindowPos(wParam, IntPtr.Zero, x, y, 0, 0, SWP_NOSIZE | SWP_NOZORDER | SWP_NOACTIVATE);
            }
            UnhookWindowsHookEx(_hook);
            _hook = IntPtr.Zero;
            // Returning zero lets the activation go ahead.
            return IntPtr.Zero;
        }
    }
}
