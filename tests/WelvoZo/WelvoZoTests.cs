/*
 * Runs the WelvoZo update helper against temporary component lists and checks what it leaves
 * behind: the list's statuses and counters, the unpacked or deleted files, the error log, any
 * message boxes and whether the program was started. The first two tests create the helper's form
 * in-process through reflection and pump it with Application.Run. A timer closes it or its dialogs
 * once the expected state appears. FreeRemoteObject must run after each in-process run so the next
 * one can register again. The third test starts the helper as a separate mono process to check
 * argument and flag handling.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Tests.WelvoZo
{
    public class WelvoZoTests
    {
        /// <summary>
        /// Path of the helper's own executable, copied below to serve as both the program and an
        /// exe component so that both are valid executables.
        /// </summary>
        static string WelvoZoExe => typeof(global::WelvoZo.UnZipApi).Assembly.Location;

        /// <summary>
        /// Path and status are concatenated unescaped, so neither may contain XML markup
        /// characters; every entry gets empty options and Restart 0.
        /// </summary>
        static string Entry(string path, string status) =>
            "<DRARINIX_COMP><DRARINIX_PATH>" + path + "</DRARINIX_PATH><DRARINIX_STATUS>" + status +
            "</DRARINIX_STATUS><DRARINIX_CommandLineOptions></DRARINIX_CommandLineOptions><DRARINIX_Restart>0</DRARINIX_Restart></DRARINIX_COMP>";

        /// <summary>
        /// Builds a one-entry archive whose file holds the ASCII text "unpacked", which the first
        /// test reads back after extraction.
        /// </summary>
        static string MakeZip(string dir, string name, string entry)
        {
            string zip = Path.Combine(dir, name);
            // Disposing the stream finishes the archive and closes the file before the helper
            // opens it.
            using (var s = new ZipOutputStream(File.Create(zip)))
            {
                s.PutNextEntry(new ZipEntry(entry));
                byte[] data = System.Text.Encoding.ASCII.GetBytes("unpacked");
                s.Write(data, 0, data.Length);
            }
            return zip;
        }

        // The helper's remote object keeps its port and name while the process lives: free them for the next run.
        static void FreeRemoteObject(Form form)
        {
            // Channels are unregistered first, then the form's private mi_Transfer object is
            // disconnected, so both the port and the name are free again.
            foreach (var channel in System.Runtime.Remoting.Channels.ChannelServices.RegisteredChannels)
                System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(channel);
            System.Runtime.Remoting.RemotingServices.Disconnect((MarshalByRefObject)form.GetType()
                .GetField("mi_Transfer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form));
        }

        // The job: WelvoZo.exe <list> True <process> <program.exe> runs every pending component
        // of the list (a zip unpacked into the program folder, an exe run and deleted), skips an
        // entry already "Success", marks each one "Success", counts the run and starts the program.
        [Fact]
        public void InstallsPendingComponentsOfTheList()
        {
            // A fresh folder named by a GUID keeps repeated or parallel runs apart.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "WelvoZo" + Guid.NewGuid().ToString("N"))).FullName;
            Directory.CreateDirectory(Path.Combine(dir, "Update"));
            string program = Path.Combine(dir, "Program.exe");
            File.Copy(WelvoZoExe, program);
            string setup = Path.Combine(dir, "setup.exe");
            File.Copy(WelvoZoExe, setup);
            // Entries are unpacked under Application.StartupPath, which all runs share, so the tag
            // keeps each run's folder names unique.
            string tag = Guid.NewGuid().ToString("N");
            string zip = MakeZip(dir, "pack.zip", "WelvoZoPack" + tag + "/readme.txt");
            string done = MakeZip(dir, "done.zip", "WelvoZoDone" + tag + "/readme.txt");
            string list = Path.Combine(dir, "list.xml");
            // Count starts at 2, and the test later expects 3. The entries are a pending zip, an
            // already successful zip that must not be unpacked, and the exe with an empty status.
            File.WriteAllText(list, "<DRARINIX_LIST><DRARINIX_SelfRestart>Yes</DRARINIX_SelfRestart><DRARINIX_InstallationCount>2</DRARINIX_InstallationCount><DRARINIX_COMPONENTS>" +
                Entry(zip, "Pending") + Entry(done, "Success") + Entry(setup, "") + "</DRARINIX_COMPONENTS></DRARINIX_LIST>");

            Type installer = typeof(global::WelvoZo.UnZipApi).Assembly.GetType("WelvoZo.WelvoZoer");
            // Arguments follow the command line: list, "True", a process name that is not running,
            // and the program path.
            var form = (Form)Activator.CreateInstance(installer, new object[] { new[] { list, "True", "NoSuchProcess" + tag, program } });
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Any other window the helper opens is dismissed as a user would.
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                    open.BeginInvoke(new MethodInvoker(open.Close));
                // Splitting on ">Success<" gives 4 pieces only when all three statuses read
                // Success; together with the deleted setup.exe, this shows the run is done, and
                // closing the form ends Application.Run.
                if (!File.Exists(setup) && File.ReadAllText(list).Split(new[] { ">Success<" }, StringSplitOptions.None).Length == 4)
                    form.Close();
            };
            timer.Start();
            Application.Run(form);
            timer.Dispose();
            // This must come after Application.Run returns; otherwise the next test's helper could
            // not register its remote object.
            FreeRemoteObject(form);

            var doc = new XmlDocument();
            doc.Load(list);
            Assert.Equal("No", doc.SelectSingleNode("DRARINIX_LIST/DRARINIX_SelfRestart").InnerText);
            Assert.Equal("3", doc.SelectSingleNode("DRARINIX_LIST/DRARINIX_InstallationCount").InnerText);
            Assert.All(doc.SelectNodes("//DRARINIX_STATUS").Cast<XmlNode>(), n => Assert.Equal("Success", n.InnerText));
            string unpacked = Path.Combine(Application.StartupPath, "WelvoZoPack" + tag);
            Assert.Equal("unpacked", File.ReadAllText(Path.Combine(unpacked, "readme.txt")));
            // The entry already marked Success was skipped, so its folder never appears.
            Assert.False(Directory.Exists(Path.Combine(Application.StartupPath, "WelvoZoDone" + tag)));
            Assert.False(File.Exists(zip));
            Assert.False(File.Exists(setup));
            // The unpacked folder lies outside dir and needs its own cleanup.
            Directory.Delete(unpacked, true);
            Directory.Delete(dir, true);
        }

        // .msi components: each is first removed by its product code (msiexec /x), then, the last
        // being a fix component, installed through the Windows Installer (msi.dll); the one whose
        // package is missing fails there (the installer tells the helper's handler), the helper
        // says so, and the program is not started.
        [Fact]
        public void InstallsAnExistingMsi_ReportsAMissingOneFailed_AndDoesNotStartTheProgram()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "WelvoZo" + Guid.NewGuid().ToString("N"))).FullName;
            Directory.CreateDirectory(Path.Combine(dir, "Update"));
            string program = Path.Combine(dir, "Program.exe");
            // A tiny program is compiled that writes started.txt beside itself, so a start of the
            // program leaves a file the test can see.
            var options = new System.CodeDom.Compiler.CompilerParameters(new[] { "System.dll" }, program) { GenerateExecutable = true };
            Assert.Empty(new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options,
                "class Program { static void Main() { System.IO.File.WriteAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, \"started.txt\"), \"\"); } }").Errors);
            string package = Path.Combine(dir, "comp.msi");
            File.WriteAllText(package, "package");
            string missing = Path.Combine(dir, "gone.msi");
            string list = Path.Combine(dir, "list.xml");
            // Replacing the closing tag adds a DRARINIX_FixCompNode of 1 inside each entry.
            string fix = "<DRARINIX_FixCompNode>1</DRARINIX_FixCompNode></DRARINIX_COMP>";
            // gone.msi is never created, so the first entry has no package; comp.msi exists with
            // dummy content.
            File.WriteAllText(list, "<DRARINIX_LIST><DRARINIX_SelfRestart>Yes</DRARINIX_SelfRestart><DRARINIX_COMPONENTS>" +
                Entry(missing, "").Replace("</DRARINIX_COMP>", fix) + Entry(package, "").Replace("</DRARINIX_COMP>", fix) + "</DRARINIX_COMPONENTS></DRARINIX_LIST>");
            string log = Path.Combine(Application.StartupPath, "InstallError.log");
            // The log is shared across runs, so only bytes written after this offset are read
            // back.
            long logStart = File.Exists(log) ? new FileInfo(log).Length : 0;

            Type installer = typeof(global::WelvoZo.UnZipApi).Assembly.GetType("WelvoZo.WelvoZoer");
            string application = "NoSuchProcess" + Guid.NewGuid().ToString("N");
            var form = (Form)Activator.CreateInstance(installer, new object[] { new[] { list, "True", application, program } });
            var messages = new System.Collections.Generic.List<string>();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Only forms whose type is declared inside MessageBox are recorded and closed;
                // their caption is kept for the assertion.
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.GetType().DeclaringType == typeof(MessageBox)).ToList())
                {
                    messages.Add(open.Text);
                    open.BeginInvoke(new MethodInvoker(open.Close));
                }
            };
            timer.Start();
            Application.Run(form);
            // Application.Run has returned, but a started program could still be writing; polling
            // for up to 5 seconds gives it time, so the check below for the file's absence can be
            // trusted.
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!File.Exists(Path.Combine(dir, "started.txt")) && DateTime.Now < end)
                System.Threading.Thread.Sleep(200);
            timer.Dispose();
            FreeRemoteObject(form);

            // The helper's "fatal error in Update" message, under the application's name.
            Assert.Equal(new[] { application }, messages);
            string written;
            // FileShare.ReadWrite lets the log be read even if the helper still holds it open.
            using (var stream = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Position = logStart;
                written = new StreamReader(stream).ReadToEnd();
            }
            Assert.Contains("Installation of comp is success", written);
            Assert.Contains("Message Type : ERROR", written);
            Assert.Contains("Installation of gone is Failed", written);
            var doc = new XmlDocument();
            doc.Load(list);
            // Only the existing package must end as Success; the missing one is checked through
            // the log.
            Assert.Equal("Success", doc.SelectSingleNode("//DRARINIX_COMP[DRARINIX_PATH='" + package + "']/DRARINIX_STATUS").InnerText);
            Assert.False(File.Exists(Path.Combine(dir, "started.txt")));
            Directory.Delete(dir, true);
        }

        // A list whose self-restart flag is not "Yes" is left alone, and fewer than four
        // arguments exit at once with no window.
        [Fact]
        public void StartsOnlyOnAFullCommandLineAndARestartFlag()
        {
            // The list says No to self-restart, and the test expects the file to come back byte
            // for byte.
            string list = Path.GetTempFileName();
            string xml = "<DRARINIX_LIST><DRARINIX_SelfRestart>No</DRARINIX_SelfRestart><DRARINIX_COMPONENTS>" + Entry("x.zip", "") + "</DRARINIX_COMPONENTS></DRARINIX_LIST>";
            File.WriteAllText(list, xml);
            // Three arguments: the helper is expected to exit on its own with code 0, well within
            // 30 seconds.
            var few = Process.Start(new ProcessStartInfo("mono", "\"" + WelvoZoExe + "\" \"" + list + "\" True App") { UseShellExecute = false });
            Assert.True(few.WaitForExit(30000));
            Assert.Equal(0, few.ExitCode);
            var full = Process.Start(new ProcessStartInfo("mono", "\"" + WelvoZoExe + "\" \"" + list + "\" True App App.exe") { UseShellExecute = false });
            // With four arguments the process must still be alive after 5 seconds, so a window is
            // up; it is then killed.
            Assert.False(full.WaitForExit(5000));
            full.Kill();
            Assert.Equal(xml, File.ReadAllText(list));
            File.Delete(list);
        }
    }
}
