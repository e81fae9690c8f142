/*
 * Compiles the C# program held in Driver against the assemblies in the test binary folder and runs
 * it under Mono as a separate process, once per test, with a new temporary work folder and a
 * scenario word. The driver opens a file the way the application shell does and prints '|'-joined
 * results to standard output. Each test compares those printed lines with the expected ones: first
 * the result of ProcessFile, then the document's visibility, MDI parent, document type, root node
 * text and assembly flag, then an optional scenario line. The tests share no state, and each makes
 * its own folder.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using Xunit;

namespace Tests.CADDocuments
{
    public class Es3dDocumentTests
    {
        // Run as a program of its own from the test folder, so that the program's folder (where
        // the model tree loads its node classes from) is the one the parts are built to.
        const string Driver = @"using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using DRARINIX.CADDocuments;
using DRARINIX.CybeLor;
using DRARINIX.DisplayComponent;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using Infragistics.Win.UltraWinToolbars;

    // The part of the application shell a document uses: an MDI window that creates, prepares,
    // shows and lists documents.
    class TestShell : Form, IAppInterface
    {
        private readonly ArrayList m_documents = new ArrayList();
        private readonly UltraToolbarsManager m_menu = new UltraToolbarsManager();

        public TestShell()
        {
            IsMdiContainer = true;
            Size = new Size(1000, 700);
        }

        public string GetApplicationName() { return ""Express3D""; }
        public string GetApplicationVersion() { return ""1.0""; }
        public string GetApplicationBuildDate() { return ""2026-12-14""; }
        public string GetApplicationHelpUrlPath() { return """"; }
        public ApplicationCategory GetApplicationCategory() { return ApplicationCategory.VIEWER; }
        public GeneralSettings.LicenseType GetApplicationLicensing() { return GeneralSettings.LicenseType.NONE; }
        public APPLICATIONINVOCATION AppInvokationMethod { get { return APPLICATIONINVOCATION.BYCOMMAND; } }
        public bool IsFullScreenMode { get { return false; } }
        public UltraToolbarsManager ApplicationMenu { get { return m_menu; } }
        public bool GetWorkOfflineStatus() { return false; }
        public bool GetKeyStrings(ref string[] keyStrings) { return false; }

        public IDocument CreateDocument(IFileFormatProcessor fileFormat)
        {
            IDocument document = new Document(fileFormat);
            AddDocument(document);
            return document;
        }

        public IDocument CreateDocument(short docType, object parameters) { return null; }
        public IDocument CreateDocument(short docType, string fileName, DOCUMENTSTATE docState) { return null; }

        public void AddDocument(IDocument document)
        {
            DocumentBase form = (DocumentBase)document;
            form.MainApplication = this;
            form.MdiParent = this;
            m_documents.Add(document);
            if (!document.PreProcessDocument() || !document.ShowDocument())
                form.Close();
        }

        public void SetActiveDocument(IDocument document) { ((Form)document).Activate(); }
        public ArrayList GetDocumentsList() { return m_documents; }

        public bool IsDocumentOpened(string fileName, ArrayList openedDocuments)
        {
            foreach (object document in m_documents)
                if (document is FormatDocumentBase && ((FormatDocumentBase)document).SourceFileName == fileName)
                    openedDocuments.Add(document);
            return openedDocuments.Count > 0;
        }

        public void ViewFile(string[] fileNames, bool quickView, ArrayList accessList) { }
        public ArrayList FilterSearchFileList(ArrayList files) { return files; }
        public string ShowPreviewPane() { return ""No""; }
        public void InfrastructureItemsToolClick(object sender, ToolClickEventArgs e) { }
        public ImageList GetInfrastructureImageList() { return new ImageList(); }
        public ImageList GetAppDocsImageList() { return new ImageList(); }
        public Image GetAppImageFromResource(string imageName) { return null; }
    }


static class Driver
{
    [STAThread]
    static int Main(string[] args)
    {
        string folder = args[0];
        TestShell shell = new TestShell();
        shell.Show();
        string inputFile;
        if (args[1] != ""step"" && args[1] != ""cloud"" && args[1] != ""missing"")
        {
            // A new ES3D assembly (as New does), packed into an .ES3D project file.
            inputFile = Path.Combine(folder, ""frame.ES3D"");
            CAD3dFormat newFormat = new CAD3dFormat(inputFile);
            newFormat.Application = shell;
            newFormat.Owner = shell;
            IDocument newDocument = new Document(inputFile, DOCUMENTSTATE.NEW);
            newFormat.ProcessNewEs3DFile(ref newDocument);
            DocFileManager.SaveAsProjectFile(inputFile, newFormat.GetExchangeObject().xmlmanager.GetDocumentFolderPath());
            ((Form)newDocument).Dispose();
        }
        else if (args[1] == ""cloud"")
        {
            // A point cloud: one point a line, x y z, in the default unit (millimetres).
            inputFile = Path.Combine(folder, ""scan.xyz"");
            File.WriteAllText(inputFile, ""0 0 0\n10 0 0\n0 10 0\n0 0 10\n"");
            CADSettings.m_CADSettings.units.defaultUnitIdx = (int)CCEUNITS.MILLIMETER;
        }
        else if (args[1] == ""missing"")
        {
            // A CAD file that is not there: the translator program fails on it, and the error
            // message is answered as a user would.
            inputFile = Path.Combine(folder, ""gone.stp"");
            Timer answer = new Timer { Interval = 200 };
            answer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                    if (open.GetType().DeclaringType == typeof(MessageBox))
                        open.BeginInvoke(new MethodInvoker(open.Close));
            };
            answer.Start();
        }
        else
        {
            // A CAD file, read by the translator program into the document's project.
            inputFile = Path.Combine(folder, ""bracket.stp"");
            File.WriteAllText(inputFile, ""ISO-10303-21;"");
        }

        // Opened as the shell opens a file: the format reads the file, the shell makes the document.
        CAD3dFormat format = new CAD3dFormat(inputFile);
        format.Application = shell;
        format.Owner = shell;
        Console.WriteLine(format.ProcessFile());
        if (args[1] == ""missing"")
            return 0;
        Document document = (Document)shell.CreateDocument(format);
        Application.DoEvents();
        FileItemNode root = (FileItemNode)document.GetTree().Nodes[0];
        Console.WriteLine(string.Join(""|"", new object[] { document.Visible, document.MdiParent == shell, document.GetDocumentType() == DOCUMENTTYPE.CAD3D, root.Text, root.IsAssembly }));
        if (args[1] == ""cloud"")
        {
            PointcloudItemNode cloud = (PointcloudItemNode)root.Nodes[0];
            uint points = 0;
            cloud.GetPointCloudCount(ref points);
            // The model is in metres.
            double x = 0, y = 0, z = 0;
            cloud.GetPointCloudData(1, ref x, ref y, ref z);
            Console.WriteLine(string.Join(""|"", new object[] { cloud.Text, points, x.ToString(System.Globalization.CultureInfo.InvariantCulture) }));
        }
        if (args[1] == ""save"")
        {
            // The view saved as an image, and the document saved as another ES3D project.
            string image = Path.Combine(folder, ""frame.png"");
            document.SaveAsImageFile(image);
            string copy = Path.Combine(folder, ""copy.ES3D"");
            bool saved = document.SaveAs(ref copy, """", ""ES3D"");
            Console.WriteLine(string.Join(""|"", new object[] { File.Exists(image), saved, File.Exists(copy) }));
        }
        if (args[1] == ""section"")
        {
            // The section-view panel on the document's display, wired as the section tool wires it.
            OpenGlDisplayControl display = document.DisplayControl;
            CCECADSectionView panel = new CCECADSectionView(display, root.IsAssembly, false, null);
            panel.m_EvntSecVwUpdateSectVwData += display.UpdateSectionviewData;
            display.Controls.Add(panel);
            UltraToolbarsManager tools = (UltraToolbarsManager)typeof(DRARINIXSectionView).GetField(""SectionViewToolBarManager"", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
            foreach (Control control in AllControls(panel))
            {
                DRARINIXComboBox planes = control as DRARINIXComboBox;
                if (planes != null)
                    planes.SelectedIndex = planes.Items.FindIndex(item => item.DisplayText == ""YZ - Plane"");
            }
            ClipPlane plane = (ClipPlane)display.m_ClipInfoFromTool[0];
            Console.WriteLine(string.Join(""|"", new object[] { tools.Tools[""Create Section""].SharedProps.Enabled, plane.m_PlaneType, plane.m_Coefficent[0] != 0 }));
            panel.End();
        }
        // Closed by the user before the program exits.
        document.Close();
        shell.Close();
        return 0;
    }

    static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent)
    {
        foreach (Control child in parent.Controls)
        {
            yield return child;
            foreach (Control grandChild in AllControls(child))
                yield return grandChild;
        }
    }
}
";

        /// <summary>
        /// Rebuilds the driver on every call and returns the lines it printed. The whole output is
        /// trimmed once and split on '\n', so a line can still end in '\r'; that is why every
        /// caller trims each line before comparing.
        /// </summary>
        static string[] RunDriver(string workFolder, string kind)
        {
            // Both the built exe and the process's working directory are this folder, next to the
            // assemblies the tests were built against.
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // Every call writes the same exe path, so each compile overwrites the last one.
            string exe = Path.Combine(folder, "CADDocumentsDriver.exe");
            // GenerateExecutable makes a program with an entry point (the driver's Main), not a
            // library.
            CompilerParameters parameters = new CompilerParameters { GenerateExecutable = true, OutputAssembly = exe };
            // Project assemblies are referenced by full path in the base folder; each name gets
            // ".dll" added, so "Infragistics" must exist there as Infragistics.dll.
            foreach (string dll in new[] { "CADDocuments", "CybeLor", "MelveTor", "UnifiedInterop", "Infragistics", "DRARINIX.EnSuiteUIUtility", "DRARINIX.MathUtil", "LorlaLio", "DisplayComponent" })
                parameters.ReferencedAssemblies.Add(Path.Combine(folder, dll + ".dll"));
            // Framework assemblies are given by bare name and resolved by the compiler rather than
            // from the base folder.
            parameters.ReferencedAssemblies.AddRange(new[] { "System.dll", "System.Xml.dll", "System.Drawing.dll", "System.Windows.Forms.dll" });
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, Driver);
            // A compile error fails the test with the compiler's output lines as the message,
            // before any process is started.
            Assert.False(results.Errors.HasErrors, string.Join("\n", results.Output.Cast<string>()));
            // The exe path and the work folder are quoted, but kind is not, so a scenario word
            // must have no spaces. Redirecting both streams needs UseShellExecute set to false.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" \"" + workFolder + "\" " + kind) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = folder };
            // MONO_IOMAP=all has Mono map file paths without regard to case or separator style, so
            // paths written with backslashes still resolve.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(start))
            {
                // Both streams are read asynchronously before any wait. If the parent only waited,
                // a child that filled one pipe's buffer would block on its write, and neither side
                // would go on.
                System.Threading.Tasks.Task<string> output = process.StandardOutput.ReadToEndAsync();
                // Standard error is drained in the same way, so a noisy child cannot stall on it
                // either.
                System.Threading.Tasks.Task<string> error = process.StandardError.ReadToEndAsync();
                // A window left waiting for the user (a message box) must not hang the test run.
                if (!process.WaitForExit(120000))
                    process.Kill();
                // After a Kill, this wait without a timeout lets the process end fully before
                // ExitCode is read, since ExitCode is only valid once the process has exited.
                process.WaitForExit();
                // A failure reports standard error and then standard output. A run killed at the
                // 120-second limit normally leaves a non-zero exit code and so fails here.
                Assert.True(process.ExitCode == 0, error.Result + output.Result);
                // Reading Result here does not block for long, because both reads finish once the
                // process has exited and closed its pipes.
                return output.Result.Trim().Split('\n');
            }
        }

        // A 3D document opens, in the shell's window, on an ES3D project made by the program's New.
        [Fact]
        public void AnEs3dProject_OpensAsA3dDocumentWithItsModelTree()
        {
            // A GUID in the name gives each run its own folder, so the files from earlier runs or
            // other tests are never seen.
            string folder = Path.Combine(Path.GetTempPath(), "es3d-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // "es3d" matches none of the driver's other scenario words, so the driver takes its
            // first branch and builds and packs a new frame.ES3D project before opening it.
            string[] output = RunDriver(folder, "es3d");

            // The project file comes from the driver's SaveAsProjectFile step, so it proves the
            // New path wrote its output into the work folder.
            Assert.True(File.Exists(Path.Combine(folder, "frame.ES3D")));
            // The first line is ProcessFile's result. The second line means the document is
            // visible, has the shell as MDI parent and is a CAD3D document, with a root node named
            // "frame" (no extension) that is an assembly.
            Assert.Equal(new[] { "True", "True|True|True|frame|True" }, output.Select(line => line.Trim()).ToArray());
        }

        // A CAD file opens as a 3D document: the translator program reads it into the document's
        // project (its stand-in gives the file's root part without geometry).
        [Fact]
        public void ACadFile_OpensThroughTheTranslatorProgram()
        {
            string folder = Path.Combine(Path.GetTempPath(), "step-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // "step" writes bracket.stp with a single header line, which the translator program
            // then reads.
            string[] output = RunDriver(folder, "step");

            // The root node of a translated CAD file keeps the file's extension in its text, and
            // it is not an assembly.
            Assert.Equal(new[] { "True", "True|True|True|bracket.stp|False" }, output.Select(line => line.Trim()).ToArray());
        }

        // A CAD file the translator program cannot read opens no document.
        [Fact]
        public void ACadFileTheTranslatorCannotRead_IsNotOpened()
        {
            string folder = Path.Combine(Path.GetTempPath(), "missing-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // In "missing", the driver's timer closes any message box every 200 ms. This lets
            // ProcessFile return after its error, and the driver then exits with 0 before it
            // creates a document.
            string[] output = RunDriver(folder, "missing");

            // Only ProcessFile's result is printed in this case, so the output is a single "False"
            // line and there is no document line.
            Assert.Equal(new[] { "False" }, output.Select(line => line.Trim()).ToArray());
        }

        // The section-view panel (012) on a 3D document: an assembly cannot create sectioned
        // bodies; choosing the YZ plane cuts the model across X.
        [Fact]
        public void TheSectionViewPanel_CutsTheDocumentsModel()
        {
            string folder = Path.Combine(Path.GetTempPath(), "section-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // "section" opens the same new project as "es3d" and then adds the section-view panel.
            string[] output = RunDriver(folder, "section");

            // The third line means the panel's Create Section tool is disabled for an assembly,
            // the first clip plane is of type YZ, and its first coefficient (the X term) is
            // non-zero.
            Assert.Equal(new[] { "True", "True|True|True|frame|True", "False|YZ|True" }, output.Select(line => line.Trim()).ToArray());
        }

        // Save As: the view as an image, the document as another ES3D project.
        [Fact]
        public void A3dDocument_SavesItsViewAsAnImageAndItselfAsAnotherProject()
        {
            string folder = Path.Combine(Path.GetTempPath(), "save-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // "save" also opens the new project, then writes frame.png and copy.ES3D into the work
            // folder.
            string[] output = RunDriver(folder, "save");

            // The third line means the image file exists, SaveAs returned true and the copied
            // project exists.
            Assert.Equal(new[] { "True", "True|True|True|frame|True", "True|True|True" }, output.Select(line => line.Trim()).ToArray());
        }

        // A point cloud opens as a 3D document: a file node holding the cloud with its points,
        // read in the default unit.
        [Fact]
        public void APointCloud_OpensWithItsPoints()
        {
            string folder = Path.Combine(Path.GetTempPath(), "cloud-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // "cloud" writes four points to scan.xyz and sets the default unit to millimetres
            // before the file is processed.
            string[] output = RunDriver(folder, "cloud");

            // The cloud node is named Pointcloud1 and holds the file's four points. Point 1 is the
            // second line, x = 10, read in millimetres and stored in metres: 10 mm = 0.01 m. The
            // driver prints it with the invariant culture, so the decimal point is always a dot.
            Assert.Equal(new[] { "True", "True|True|True|scan.xyz|False", "Pointcloud1|4|0.01" }, output.Select(line => line.Trim()).ToArray());
        }
    }
}
