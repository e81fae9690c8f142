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
    static void Main()
    {
        var wizard = new CydaLin.Diagnostics(""Express3D"", ""Express3D"",
            new object[] { ""Express3D"", ""1.0"", ""100"", ""1A"", ""."", ""Express3D"", ""Express3D"", ""Viewer"" }, new object[] { ""p1"", ""p2"" });
        wizard.Show();
        Button next = (Button)wizard.Controls[""btnDiagnose""];
        next.PerformClick();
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

        [Fact]
        public void Wizard_ShowsEachCheckInItsTree_AndViewReportWritesTheLog()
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
                    var start = new ProcessStartInfo("mono", "\"" + host + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
                    // Windows names the processor in this variable, which the wizard reads.
                    if (Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER") == null)
                        start.EnvironmentVariables["PROCESSOR_IDENTIFIER"] = "Intel64 Family 6 Model 85 Stepping 7, GenuineIntel";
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

            // Image 1 is Ok, 0 is Fail: the licence is refused, so the licence node fails.
            foreach (string ok in new[] { "NodeCpuId", "nodeR/wRegistry", "nodeConnectivity", "nodeInstalledComp", "nodecompversion" })
                Assert.Contains(ok + "=1", tree);
            Assert.Contains("nodeLicstatus=0", tree);
            Assert.Contains("nodeProdInfo=0", tree);

            string report = File.ReadAllText(log);
            Assert.Contains("License status: \n  Local: Failed\n  Web: Failed with error: -3", report.Replace("\r\n", "\n"));
            Assert.Contains("  CAD Viewers", report);
            Assert.Contains("End of log file", report);
        }
    }
}
