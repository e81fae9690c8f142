using System;
using System.Reflection;

namespace DRARINIX.CADDocuments
{
    partial class CADFileProcess
    {
        /// <summary>
        /// Pause and Resume suspend the translator's threads through kernel32, which only Windows
        /// has. Elsewhere Mono gives the POSIX signals (Mono.Posix, Mono.Unix.Native.Syscall.kill):
        /// SIGSTOP stops the whole translator process, SIGCONT lets it go on. Returns false on
        /// Windows (the kernel32 path is taken) and where Mono.Posix is not there.
        /// </summary>
        private bool SignalTranslatorProcess(string signal)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                return false;
            Type syscall = Type.GetType("Mono.Unix.Native.Syscall, Mono.Posix, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756");
            Type signum = Type.GetType("Mono.Unix.Native.Signum, Mono.Posix, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756");
            if (syscall == null || signum == null)
                return false;
            MethodInfo kill = syscall.GetMethod("kill", new Type[] { typeof(int), signum });
            if (kill == null)
                return false;
            // The process may have ended meanwhile: Id throws InvalidOperationException, as the
            // kernel32 path's Responding does, and the callers catch it.
            kill.Invoke(null, new object[] { cmdProcess.Id, Enum.Parse(signum, signal) });
            return true;
        }
    }
}
