using System;

namespace CydaLin
{
    internal static class Utility
    {
        internal enum ProcessMode
        {
            X86,
            X64
        }

        /// <summary>Whether this process runs as 64-bit or 32-bit.</summary>
        internal static ProcessMode GetCurrentProcessMode()
        {
            return (IntPtr.Size == 8) ? ProcessMode.X64 : ProcessMode.X86;
        }
    }
}
