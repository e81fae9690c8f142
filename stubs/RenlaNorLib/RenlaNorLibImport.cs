// Stand-in for RenlaNorLib, the native licence library behind RenlaNor's RenlaNorLibImport (CPU id
// and validation of the local licence file), which can't be had here. It gives this machine's CPU
// id and finds no local licence: every validation answers -2, "No license found".
using System;
using System.IO;
using System.Management;

namespace RenlaNor
{
    internal class RenlaNorLibImport
    {
        // CPUID leaf 1 EDX feature bits, in bit order, as Linux names them in /proc/cpuinfo.
        static readonly string[] EdxFlags = { "fpu", "vme", "de", "pse", "tsc", "msr", "pae", "mce", "cx8", "apic", "", "sep", "mtrr", "pge", "mca", "cmov", "pat", "pse36", "pn", "clflush", "", "dts", "acpi", "mmx", "fxsr", "sse", "sse2", "ss", "ht", "tm", "ia64", "pbe" };

        /// <summary>The processor id: CPUID leaf 1's EDX and EAX in hex, as Windows reports it.</summary>
        public string GetCCECPUID()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                foreach (ManagementObject cpu in new ManagementObjectSearcher("SELECT ProcessorId FROM Win32_Processor").Get())
                    return Convert.ToString(cpu["ProcessorId"]);
            }
            uint eax = 0, edx = 0, family = 0, model = 0;
            foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
            {
                string[] kv = line.Split(new[] { ':' }, 2);
                if (kv.Length < 2) { if (line.Trim() == "") break; continue; }
                string key = kv[0].Trim(), val = kv[1].Trim();
                if (key == "cpu family") family = uint.Parse(val);
                else if (key == "model") model = uint.Parse(val);
                else if (key == "stepping") eax |= uint.Parse(val);
                else if (key == "flags")
                    foreach (string flag in val.Split(' '))
                    {
                        int bit = Array.IndexOf(EdxFlags, flag);
                        if (bit >= 0) edx |= 1u << bit;
                    }
            }
            uint baseFamily = family > 15 ? 15 : family;
            eax |= ((model & 15) << 4) | (baseFamily << 8) | ((model >> 4) << 16) | ((family - baseFamily) << 20);
            return edx.ToString("X8") + eax.ToString("X8");
        }

        public int ValidateLocalLicense(string strPrdtName, string strVersion, uint iBuildNo, uint iVcode, string strPath)
        {
            return -2;
        }

        public int ValidateLocalLicense_MC(string strPrdtName, string strVersion, uint iBuildNo, uint iVcode, string strPath, string strCPUID)
        {
            return -2;
        }
    }
}
