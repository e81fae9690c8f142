using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using Xunit;

namespace Tests.TalviNix
{
    public class AssemblyToolsInDocumentTests
    {
        // Run as a program of its own from the test folder (the program's folder, where the
        // document loads TalviNix.dll by name), with a shell like the program's main window.
        const string Driver = @"using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DRARINIX.CADDocuments;
using DRARINIX.EnSuiteUIUtility;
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

        // The tool adds the document it has made (here the BOM document, from the 3D document).
        public IDocument CreateDocument(short docType, object parameters)
        {
            return docType == DOCUMENTTYPE.BILLOFMATERIALS ? new BOMDocument((CADDocumentBase)((object[])parameters)[0]) : null;
        }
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
        TestShell shell = new TestShell();
        shell.Show();
        // A new ES3D assembly (as New does), opened as the shell opens a file.
        string inputFile = Path.Combine(args[0], ""frame.ES3D"");
        CAD3dFormat newFormat = new CAD3dFormat(inputFile);
        newFormat.Application = shell;
        newFormat.Owner = shell;
        IDocument newDocument = new Document(inputFile, DOCUMENTSTATE.NEW);
        newFormat.ProcessNewEs3DFile(ref newDocument);
        DocFileManager.SaveAsProjectFile(inputFile, newFormat.GetExchangeObject().xmlmanager.GetDocumentFolderPath());
        ((Form)newDocument).Dispose();
        CAD3dFormat format = new CAD3dFormat(inputFile);
        format.Application = shell;
        format.Owner = shell;
        format.ProcessFile();
        Document document = (Document)shell.CreateDocument(format);
        Application.DoEvents();
        // Two components in the assembly.
        FileItemNode root = (FileItemNode)document.GetTree().Nodes[0];
        foreach (string part in new[] { ""Bolt.stp"", ""Nut.stp"" })
        {
            bool processed = false;
            FileItemNode component = (FileItemNode)document.GetMelveTorObject().CreateNewFileNode(root, part, """", ref processed);
            component.AddInternalProperty(UnifiedInterop.PROPERTY.NAME, part, UnifiedInterop.UNITS.UNIT_NONE, UnifiedInterop.VALUE_TYPE.TYPE_STRING);
            component.Text = part;
            component.SetTransformation_local(new double[,] { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } });
        }

        // Each tool is started as its toolbar tool starts it (dll and type of the application
        // profile) and ended as the document ends it.
        AppProfiles profile = AppProfiles.GetAppProfileObj();
        for (int i = 1; i < args.Length; i++)
        {
            int id = int.Parse(profile.GetFeatureID(args[i]));
            string result;
            try
            {
                document.ProcessFeature(Path.Combine(Application.StartupPath, profile.GetAssemblyDll(id)), profile.GetAssemblyName(id), new ButtonTool(args[i]), null);
                Application.DoEvents();
                result = (document.ActiveFeature == null ? ""ended"" : document.ActiveFeature.GetType().Name) + "" "" + shell.GetDocumentsList().Count;
                document.ResetFeature();
            }
            catch (Exception e)
            {
                result = e.GetType().Name + "" "" + e.Message;
            }
            Console.WriteLine(args[i] + "": "" + result);
        }
        document.Close();
        shell.Close();
        return 0;
    }
}
";

        // Each assembly, annotation and coordinate-system tool with a panel starts in a 3D document
        // on an ES3D assembly of two components (its panel shown, the document's feature) and
        // ends; the BOM tool opens the assembly's BOM document beside it.
        [Fact]
        public void EachToolStartsInAnAssemblyDocumentAndEnds()
        {
            string[] tools = { "Annotations", "Create Coordinate System", "Flatten Assembly", "Multibody to Assembly", "Insert Component",
                "Move Component", "Assembly Relations", "Cope And Drag", "BOM" };
            string folder = Path.Combine(Path.GetTempPath(), "tools-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string binFolder = AppDomain.CurrentDomain.BaseDirectory;
            string exe = Path.Combine(binFolder, "TalviNixToolsDriver.exe");
            CompilerParameters parameters = new CompilerParameters { GenerateExecutable = true, OutputAssembly = exe };
            foreach (string dll in new[] { "CADDocuments", "MelveTor", "UnifiedInterop", "Infragistics", "DRARINIX.EnSuiteUIUtility", "DRARINIX.MathUtil", "LorlaLio", "DisplayComponent", "DraveTia" })
                parameters.ReferencedAssemblies.Add(Path.Combine(binFolder, dll + ".dll"));
            parameters.ReferencedAssemblies.AddRange(new[] { "System.dll", "System.Xml.dll", "System.Drawing.dll", "System.Windows.Forms.dll" });
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, Driver);
            Assert.False(results.Errors.HasErrors, string.Join("\n", results.Output.Cast<string>()));
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" \"" + folder + "\" " + string.Join(" ", tools.Select(t => "\"" + t + "\"")))
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = binFolder };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            string output;
            using (Process process = Process.Start(start))
            {
                System.Threading.Tasks.Task<string> stdout = process.StandardOutput.ReadToEndAsync();
                System.Threading.Tasks.Task<string> stderr = process.StandardError.ReadToEndAsync();
                if (!process.WaitForExit(180000))
                    process.Kill();
                process.WaitForExit();
                output = stdout.Result;
                Assert.True(process.ExitCode == 0, stderr.Result + output);
            }

            Assert.Equal(new[]
            {
                "Annotations: DRARINIXAnnotations 1", "Create Coordinate System: CreateCSys 1", "Flatten Assembly: DRARINIXFlattenAssembly 1",
                "Multibody to Assembly: DRARINIXMultibodyToAssembly 1", "Insert Component: InsertComponent 1", "Move Component: DRARINIXAssemTransformations 1",
                "Assembly Relations: DRARINIXAssemblyRelations 1", "Cope And Drag: CopeAndDrag 1", "BOM: CCEBOM 2"
            }, output.Trim().Split('\n').Select(line => line.Trim()).ToArray());
        }
    }
}
