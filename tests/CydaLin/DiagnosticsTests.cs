using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using Microsoft.CSharp;
using Microsoft.Win32;
using Xunit;

namespace Tests.CydaLin
{
    public class DiagnosticsTests
    {
        // The wizard reads RenlaNor.dll and writes its report beside the program that hosts it, so a
        // small host program is built into the test folder and run there, as the product runs it.
        const string HostSource = @"
using System;
using System.Windows.Forms;
static class DiagnosticsHost
{
    [STAThread]
    static void Main(string[] args)
    {
        var wizard = new CydaLin.Diagnostics(""Express3D"", ""Express3D"",
            new object[] { ""Express3D"", ""1.0"", ""100"", ""1A"", ""."", ""Express3D"", ""Express3D"", ""Viewer"" }, new object[] { ""p1"", ""p2"" });
        wizard.Show();
        Button next = (Button)wizard.Controls[""btnDiagnose""];
        next.PerformClick();
        if (args.Length > 0)
        {
            // The failing check's cause is set right, and the user goes back and diagnoses again.
            Environment.SetEnvironmentVariable(""PROCESSOR_IDENTIFIER"", args[0]);
            ((Button)wizard.Controls[""btnReset""]).PerformClick();
            next.PerformClick();
        }
        Print(((TreeView)wizard.Controls.Find(""treeView1"", true)[0]).Nodes);
        next.PerformClick();
    }
    static void Print(TreeNodeCollection nodes)
    {
        foreach (TreeNode node in nodes)
        {
            Console.WriteLine(node.Name + ""="" + node.ImageIndex);
            Print(node.Nodes);
        }
    }
}";

        // The client's URL setting, pointing it at the licence server's stand-in on this machine.
        const string Config = @"<configuration><configSections>
<sectionGroup name=""applicationSettings"" type=""System.Configuration.ApplicationSettingsGroup, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"">
<section name=""DRARINIX.LorlaLio.Properties.Settings"" type=""System.Configuration.ClientSettingsSection, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"" /></sectionGroup></configSections>
<applicationSettings><DRARINIX.LorlaLio.Properties.Settings><setting name=""LorlaLio_WKG_DBAccess_WKG_DBAccess"" serializeAs=""String""><value>{0}</value></setting>
</DRARINIX.LorlaLio.Properties.Settings></applicationSettings></configuration>";

        // Runs the wizard's diagnosis and View Report in the host program, with the licence
        // server's stand-in running; gives the check tree's icons and the report.
        static string Diagnose(string processorIdentifier, out string report, string namedBeforeSecondRun = null)
        {
            string dir = Tests.AlriVex.LicenseEntryTests.Folder;
            string host = Path.Combine(dir, "DiagnosticsHost.exe");
            var options = new CompilerParameters(new[] { "System.dll", "System.Windows.Forms.dll", Path.Combine(dir, "CydaLin.dll") }, host) { GenerateExecutable = true };
            Assert.Empty(new CSharpCodeProvider().CompileAssemblyFromSource(options, HostSource).Errors);
            int port = Tests.AlriVex.LicenseEntryTests.FreePort();
            File.WriteAllText(host + ".config", string.Format(Config, Tests.AlriVex.LicenseEntryTests.ServiceUrl(port)));
            string log = Path.Combine(dir, "SoftwareDiagnostics.log");
            File.Delete(log);
            // The product's installer registers it and its components under its registry key.
            bool installed = Registry.LocalMachine.OpenSubKey("SOFTWARE\\IXLARA-E") != null;
            Registry.LocalMachine.CreateSubKey("SOFTWARE\\IXLARA-E\\CAD Viewers").Close();
            string tree;
            try
            {
                using (new LicenceServer.LicenceServer("http://localhost:" + port + "/"))
                {
                    var start = new ProcessStartInfo("mono", "\"" + host + "\"" + (namedBeforeSecondRun == null ? "" : " \"" + namedBeforeSecondRun + "\"")) { UseShellExecute = false, RedirectStandardOutput = true };
                    start.EnvironmentVariables.Remove("PROCESSOR_IDENTIFIER");
                    if (processorIdentifier != null)
                        start.EnvironmentVariables["PROCESSOR_IDENTIFIER"] = processorIdentifier;
                    using (Process process = Process.Start(start))
                    {
                        tree = process.StandardOutput.ReadToEnd();
                        process.WaitForExit();
                    }
                }
            }
            finally
            {
                if (!installed)
                    Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\IXLARA-E");
            }
            report = File.ReadAllText(log).Replace("\r\n", "\n");
            return tree;
        }

        [Fact]
        public void Wizard_ShowsEachCheckInItsTree_AndViewReportWritesTheLog()
        {
            // Windows names the processor in this variable, which the wizard reads.
            string report;
            string tree = Diagnose("Intel64 Family 6 Model 85 Stepping 7, GenuineIntel", out report);

            // Image 1 is Ok, 0 is Fail: the licence is refused, so the licence node fails.
            foreach (string ok in new[] { "NodeCpuId", "nodeR/wRegistry", "nodeConnectivity", "nodeInstalledComp", "nodecompversion" })
                Assert.Contains(ok + "=1", tree);
            Assert.Contains("nodeLicstatus=0", tree);
            Assert.Contains("nodeProdInfo=0", tree);

            Assert.Contains("License status: \n  Local: Failed\n  Web: Failed with error: -3", report);
            Assert.Contains("  CAD Viewers", report);
            Assert.Contains("End of log file", report);
        }

        // Where no processor is named (no PROCESSOR_IDENTIFIER, as here) and the services can't be
        // listed (Mono), the processor check fails and the report still holds all its lines.
        [Fact]
        public void WithoutAProcessorName_TheReportHoldsAllItsLines()
        {
            string report;
            string tree = Diagnose(null, out report);

            Assert.Contains("nodeProcessor=0", tree);
            Assert.Contains("nodeConnectivity=1", tree);
            foreach (string line in new[] { "Operating system: ", "  BITS Service : Not Available\nProcessor: \nActive network cards: ", "CPUID: ", "RAM size in GB: ",
                "Product Information", "Registry permissions: Yes", "Connectivity to server: Yes\nLicense status: \n  Local: Failed\n  Web: Failed with error: -3", "End of log file" })
                Assert.Contains(line, report);
        }

        // A run with a failing check, then Back, the check's cause set right and Next: the check passes.
        [Fact]
        public void DiagnosingAgainAfterBack_PassesTheCheckWhoseCauseWasSetRight()
        {
            string report;
            string tree = Diagnose(null, out report, "Intel64 Family 6 Model 85 Stepping 7, GenuineIntel");

            Assert.Contains("nodeProcessor=1", tree);
            Assert.Contains("nodeSysInfo=1", tree);
        }
    }
}
