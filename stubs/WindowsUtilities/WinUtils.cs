// Stand-in for the WindowsUtilities.WinUtils calls into the Windows window manager (finding
// top-level windows by title text, bringing one to the foreground). This machine has no Windows
// window manager, so it does the same on this X display through libX11: it lists the top-level
// windows (the window manager's _NET_CLIENT_LIST, or the root window's children when there is no
// window manager), matches their titles (_NET_WM_NAME, else WM_NAME), and raises and focuses one.
// It also types keys into the focused window (SendKeys), which Mono's SendKeys can't do for
// another program's window.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace WindowsUtilities
{
    public static class WinUtils
    {
        [DllImport("libX11")]
        private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11")]
        private static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11")]
        private static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11")]
        private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11")]
        private static extern int XGetWindowProperty(IntPtr display, IntPtr w, IntPtr property, IntPtr offset, IntPtr length, bool delete,
                                                     IntPtr reqType, out IntPtr actualType, out int actualFormat, out IntPtr nItems, out IntPtr bytesAfter, out IntPtr prop);
        [DllImport("libX11")]
        private static extern int XQueryTree(IntPtr display, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out int nChildren);
        [DllImport("libX11")]
        private static extern int XFetchName(IntPtr display, IntPtr w, out IntPtr name);
        [DllImport("libX11")]
        private static extern int XFree(IntPtr data);
        [DllImport("libX11")]
        private static extern int XRaiseWindow(IntPtr display, IntPtr w);
        [DllImport("libX11")]
        private static extern int XSetInputFocus(IntPtr display, IntPtr w, int revertTo, IntPtr time);
        [DllImport("libX11")]
        private static extern int XFlush(IntPtr display);

        [DllImport("libXtst.so.6")]
        private static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool isPress, UIntPtr delay);
        [DllImport("libX11")]
        private static extern uint XKeysymToKeycode(IntPtr display, IntPtr keysym);
        [DllImport("libX11")]
        private static extern IntPtr XKeycodeToKeysym(IntPtr display, uint keycode, int index);
        [DllImport("libX11")]
        private static extern IntPtr XStringToKeysym(string name);

        private const int AnyPropertyType = 0;
        private const int RevertToParent = 2;

        /// <summary>
        /// The top-level windows whose title contains text (ordinal compare).
        /// </summary>
        public static IEnumerable<IntPtr> FindWindowsWithText(string text)
        {
            List<IntPtr> found = new List<IntPtr>();
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            if (display == IntPtr.Zero)
                return found;

            try
            {
                IntPtr root = XDefaultRootWindow(display);
                IntPtr list = GetProperty(display, root, "_NET_CLIENT_LIST", out int count);
                if (list == IntPtr.Zero)
                {
                    XQueryTree(display, root, out IntPtr rootRet, out IntPtr parentRet, out list, out count);
                }
                for (int i = 0; i < count; i++)
                {
                    IntPtr w = Marshal.ReadIntPtr(list, i * IntPtr.Size);
                    string title = GetTitle(display, w);
                    if (title != null && title.Contains(text))
                        found.Add(w);
                }
                if (list != IntPtr.Zero)
                    XFree(list);
            }
            finally
            {
                XCloseDisplay(display);
            }
            return found;
        }

        /// <summary>
        /// Raises the window and gives it the input focus.
        /// </summary>
        public static void SetForegroundWindow(IntPtr hWnd)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            if (display == IntPtr.Zero)
                return;

            XRaiseWindow(display, hWnd);
            XSetInputFocus(display, hWnd, RevertToParent, IntPtr.Zero);
            XFlush(display);
            XCloseDisplay(display);
        }

        /// <summary>
        /// Types keys written as SendKeys writes single characters ("{(}", "{$}{{}", or a plain
        /// letter) into the window that has the input focus, through XTest, as SendKeys does on
        /// Windows. Only characters of the keyboard's layout (keysym = Latin-1 code) are typed.
        /// </summary>
        public static void SendKeys(string keys)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            if (display == IntPtr.Zero)
                return;

            uint shift = XKeysymToKeycode(display, XStringToKeysym("Shift_L"));
            foreach (char c in Regex.Replace(keys, @"\{(.)\}", "$1"))
            {
                // The first key that has the character unshifted (level 0) or shifted (level 1).
                for (uint code = 8; code < 256; code++)
                {
                    bool shifted = XKeycodeToKeysym(display, code, 0) != (IntPtr)c;
                    if (shifted && XKeycodeToKeysym(display, code, 1) != (IntPtr)c)
                        continue;
                    if (shifted)
                        XTestFakeKeyEvent(display, shift, true, UIntPtr.Zero);
                    XTestFakeKeyEvent(display, code, true, UIntPtr.Zero);
                    XTestFakeKeyEvent(display, code, false, UIntPtr.Zero);
                    if (shifted)
                        XTestFakeKeyEvent(display, shift, false, UIntPtr.Zero);
                    break;
                }
            }
            XFlush(display);
            XCloseDisplay(display);
        }

        /*****/

        // The property's data (to be freed with XFree) and its item count, or IntPtr.Zero when the
        // window does not have it.
        private static IntPtr GetProperty(IntPtr display, IntPtr w, string name, out int count)
        {
            count = 0;
            IntPtr atom = XInternAtom(display, name, true);
            if (atom == IntPtr.Zero)
                return IntPtr.Zero;

            XGetWindowProperty(display, w, atom, IntPtr.Zero, (IntPtr)int.MaxValue, false, (IntPtr)AnyPropertyType,
                               out IntPtr actualType, out int actualFormat, out IntPtr nItems, out IntPtr bytesAfter, out IntPtr prop);
            if (actualType == IntPtr.Zero)
                return IntPtr.Zero;
            count = (int)nItems;
            return prop;
        }

        private static string GetTitle(IntPtr display, IntPtr w)
        {
            string title = null;
            IntPtr prop = GetProperty(display, w, "_NET_WM_NAME", out int count);
            if (prop != IntPtr.Zero)
            {
                byte[] bytes = new byte[count];
                Marshal.Copy(prop, bytes, 0, count);
                title = System.Text.Encoding.UTF8.GetString(bytes);
                XFree(prop);
            }
            else if (XFetchName(display, w, out prop) != 0 && prop != IntPtr.Zero)
            {
                title = Marshal.PtrToStringAnsi(prop);
                XFree(prop);
            }
            return title;
        }
    }
}
