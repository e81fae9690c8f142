using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// Shell icons of files, folders and the desktop, path helpers and message filtering. Where the
    /// Windows shell is not there, icons are blank 16 x 16 placeholders.
    /// </summary>
    public static class DRARINIXUtilities
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct MSG
        {
            public IntPtr hwnd;
            public uint message;
            public IntPtr wParam;
            public IntPtr lParam;
            public uint time;
            public int x;
            public int y;
        }

        private const uint SHGFI_ICON = 0x100;
        private const uint SHGFI_SMALLICON = 0x1;
        private const uint SHGFI_OPENICON = 0x2;
        private const uint PM_REMOVE = 0x1;

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern int ExtractIconEx(string lpszFile, int nIconIndex, IntPtr[] phiconLarge, IntPtr[] phiconSmall, int nIcons);

        [DllImport("user32.dll")]
        private static extern bool PeekMessage(out MSG lpMsg, IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);

        [DllImport("user32.dll")]
        private static extern bool TranslateMessage(ref MSG lpMsg);

        [DllImport("user32.dll")]
        private static extern IntPtr DispatchMessage(ref MSG lpMsg);

        /// <summary>The small icon number index of the shell's icon library (3 folder, 15 computer, 34 desktop, 126 documents).</summary>
        public static Bitmap GetDesktopIcon(int index)
        {
            try
            {
                IntPtr[] small = new IntPtr[1];
                if (ExtractIconEx("shell32.dll", index, null, small, 1) > 0 && small[0] != IntPtr.Zero)
                    return Icon.FromHandle(small[0]).ToBitmap();
            }
            catch (Exception)
            {
            }
            return new Bitmap(16, 16);
        }

        /// <summary>The small icon the shell shows for the file or folder at path.</summary>
        public static Bitmap IconFromFileExtension(string path)
        {
            return ShellIcon(path, SHGFI_ICON | SHGFI_SMALLICON);
        }

        /// <summary>The small open-folder icon of the folder at path.</summary>
        public static Bitmap GetOpenIconForFolder(string path)
        {
            return ShellIcon(path, SHGFI_ICON | SHGFI_SMALLICON | SHGFI_OPENICON);
        }

        private static Bitmap ShellIcon(string path, uint flags)
        {
            try
            {
                SHFILEINFO info = new SHFILEINFO();
                SHGetFileInfo(path, 0, ref info, (uint)Marshal.SizeOf(info), flags);
                if (info.hIcon != IntPtr.Zero)
                    return Icon.FromHandle(info.hIcon).ToBitmap();
            }
            catch (Exception)
            {
            }
            return new Bitmap(16, 16);
        }

        /// <summary>The last part of a path: "C:\a\b.txt" gives "b.txt", "C:\a\" gives "a"; a drive root stays as it is.</summary>
        public static string RemovePath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return path;
            string trimmed = path.TrimEnd('\\', '/');
            int slash = trimmed.LastIndexOfAny(new char[] { '\\', '/' });
            string name = slash < 0 ? trimmed : trimmed.Substring(slash + 1);
            return name.Length == 0 ? path : name;
        }

        /// <summary>
        /// Handles the messages waiting for the window: those whose number is in skipped are dropped,
        /// the others are dispatched. Nothing is done where there is no Windows message queue.
        /// </summary>
        public static void FilterMessage(IntPtr hWnd, int[] skipped)
        {
            try
            {
                MSG msg;
                while (PeekMessage(out msg, hWnd, 0, 0, PM_REMOVE))
                {
                    if (Array.IndexOf(skipped, (int)msg.message) >= 0)
                        continue;
                    TranslateMessage(ref msg);
                    DispatchMessage(ref msg);
                }
            }
            catch (DllNotFoundException)
            {
            }
            catch (EntryPointNotFoundException)
            {
            }
        }
    }
}
