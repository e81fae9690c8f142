/*
 * Starts each tool in a list inside a 3D document of a fresh two-component ES3D assembly and
 * checks what it leaves behind, by running a program built from the Driver source under Mono. The
 * driver's TestShell prepares documents (owner, MDI parent, PreProcessDocument), shows them when
 * they are added, and lists them. Main creates and saves a new ES3D file and opens it as a
 * document. It adds Bolt.stp and Nut.stp under the root, then starts each named tool from the
 * application profile's dll and type, records a result and resets the feature. The test compares
 * one "tool: result" line per tool, in order.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using Xunit;

namespace Tests.TalviNix
{
    /// <summary>
    /// The driver writes "name: feature document-count" for each tool, with "ended" in place of the
    /// feature when the tool leaves no active feature. The count comes from the shell's list, which
    /// AddDocument fills without duplicates; a document whose ShowDocument fails is closed but
    /// stays listed. An exception thrown while a tool starts or runs replaces the result with its
    /// type, message and stack trace. The inner exception is used when there is one, since
    /// reflection calls wrap the exception they catch.
    /// </summary>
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
using System.Reflection;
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

        // A document is made and prepared (its tree and exchange object); the caller fills it (a
        // tool sets its new tree as ChildNode) and adds it, which shows it.
        public IDocument CreateDocument(IFileFormatProcessor fileFormat)
        {
            return Prepared(new Document(fileFormat));
        }

        public IDocument CreateDocument(short docType, object parameters)
        {
            return docType == DOCUMENTTYPE.BILLOFMATERIALS ? Prepared(new BOMDocument((CADDocumentBase)((object[])parameters)[0])) : null;
        }

        private IDocument Prepared(IDocument document)
        {
            DocumentBase form = (DocumentBase)document;
            form.MainApplication = this;
            form.MdiParent = this;
            if (document.PreProcessDocument())
                return document;
            form.Close();
            return null;
        }
        public IDocument CreateDocument(short docType, string fileName, DOCUMENTSTATE docState) { return null; }

        public void AddDocument(IDocument document)
        {
            if (m_documents.Contains(document))
                return;
            m_documents.Add(document);
            if (!document.ShowDocument())
                ((Form)document).Close();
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
        shell.AddDocument(document);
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
                if (args[i] == ""Annotations"")
                {
                    // A note typed at a picked point and placed with OK becomes a note PMI of the model.
                    object annotations = document.ActiveFeature;
                    BindingFlags any = BindingFlags.NonPublic | BindingFlags.Instance;
                    annotations.GetType().GetField(""m_sNoteString"", any).SetValue(annotations, ""Note 1"");
                    annotations.GetType().GetField(""m_dLeaderStartPoint"", any).SetValue(annotations, new double[] { 0.01, 0.02, 0.0 });
                    annotations.GetType().GetField(""m_bIsLeader"", any).SetValue(annotations, false);
                    annotations.GetType().GetMethod(""CreateSelectedAnnotationNode"", any).Invoke(annotations, null);
                    foreach (object node in root.Nodes)
                        if (node is PMIItemNode)
                            result += "" "" + ((PMIItemNode)node).GetEsDataSubType() + "" "" + ((PMIItemNode)node).Text + "" '"" + FirstLine((PMIItemNode)node) + ""'"";
                }
                if (args[i] == ""Explode"")
                {
                    // The exploded copy: a document of its own with the assembly's components.
                    CADDocumentBase exploded = (CADDocumentBase)shell.GetDocumentsList()[shell.GetDocumentsList().Count - 1];
                    TreeNode copyRoot = exploded.GetTree().Nodes[0];
                    result += "" "" + exploded.Text + "":"";
                    foreach (TreeNode node in copyRoot.Nodes)
                        result += "" "" + node.Text;
                }
                document.ResetFeature();
            }
            catch (Exception e)
            {
                Exception cause = e.InnerException ?? e;
                result = cause.GetType().Name + "" "" + cause.Message + "" "" + cause.StackTrace;
            }
            Console.WriteLine(args[i] + "": "" + result);
        }
        document.Close();
        shell.Close();
        return 0;
    }

    // The first text line of a note PMI's data.
    static unsafe string FirstLine(PMIItemNode node)
    {
        UnifiedInterop.DRARINIXGenericPMIAnnotation data = node.GetPMIAnnotationData();
        if (data.CCEPMI_NoTextLineCollection == 0 || data.CCEPMI_TextLineCollection[0].CCEPMIText_NoLInes == 0)
            return string.Empty;
        UnifiedInterop.USERSTRING text = data.CCEPMI_TextLineCollection[0].CCEPMIText_DataInLineCollection[0].CCEPMIText_StringCollection[0].DRARINIX_PMIText_UserDataCollection;
        string line = string.Empty;
        for (int i = 0; i < text.Length; i++)
            line += (char)text.StringData[i].Character;
        return line;
    }
}
";

        // Each assembly, annotation and coordinate-system tool with a panel starts in a 3D document
        // on an ES3D assembly of two components (its panel shown, the document's feature) and
        // ends; the BOM tool opens the assembly's BOM document beside it and explode its exploded
        // copy; a note placed with the annotation tool becomes an annotation PMI under the model's
        // root.
        [Fact]
        public void EachToolStartsInAnAssemblyDocumentAndEnds()
        {
            // The order matters because document counts add up over the run: BOM brings the list
            // to 2, and Explode, which comes after it, brings it to 3. Each name must be a feature
            // name in the application profile, which maps it to an id, a dll and a type name.
            string[] tools = { "Annotations", "Create Coordinate System", "Flatten Assembly", "Multibody to Assembly", "Insert Component",
                "Move Component", "Assembly Relations", "Cope And Drag", "BOM", "Explode" };
            // A new folder in the temp folder, named with a GUID, is given to the driver as its
            // first argument, and frame.ES3D and its project are written there.
            string folder = Path.Combine(Path.GetTempPath(), "tools-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string binFolder = AppDomain.CurrentDomain.BaseDirectory;
            // The executable sits in the base folder so that Application.StartupPath, which the
            // driver joins to each tool's dll name, is the folder that holds the tools.
            string exe = Path.Combine(binFolder, "TalviNixToolsDriver.exe");
            // The /unsafe option is needed because the driver's FirstLine method is declared
            // unsafe. FirstLine builds the note text character by character from the first string
            // of the note's first text line.
            CompilerParameters parameters = new CompilerParameters { GenerateExecutable = true, OutputAssembly = exe, CompilerOptions = "/unsafe" };
            foreach (string dll in new[] { "CADDocuments", "MelveTor", "UnifiedInterop", "Infragistics", "DRARINIX.EnSuiteUIUtility", "DRARINIX.MathUtil", "LorlaLio", "DisplayComponent", "DraveTia" })
                parameters.ReferencedAssemblies.Add(Path.Combine(binFolder, dll + ".dll"));
            parameters.ReferencedAssemblies.AddRange(new[] { "System.dll", "System.Xml.dll", "System.Drawing.dll", "System.Windows.Forms.dll" });
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, Driver);
            Assert.False(results.Errors.HasErrors, string.Join("\n", results.Output.Cast<string>()));
            // The folder and every tool name are quoted, since several names contain spaces, and
            // the tools arrive in the driver as args[1] onward.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" \"" + folder + "\" " + string.Join(" ", tools.Select(t => "\"" + t + "\"")))
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = binFolder };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            string output;
            using (Process process = Process.Start(start))
            {
                // Both streams are read asynchronously while the test waits, so neither pipe can
                // fill up and hold the child process back.
                System.Threading.Tasks.Task<string> stdout = process.StandardOutput.ReadToEndAsync();
                System.Threading.Tasks.Task<string> stderr = process.StandardError.ReadToEndAsync();
                // After 180000 ms, which is three minutes, the process is killed. The second,
                // unbounded wait then lets it finish exiting before the exit code is read.
                if (!process.WaitForExit(180000))
                    process.Kill();
                process.WaitForExit();
                output = stdout.Result;
                // The failure text carries the error stream followed by standard output.
                Assert.True(process.ExitCode == 0, stderr.Result + output);
            }

            // Each line is trimmed, which also removes any carriage return, and only lines that
            // begin with a tool name and ": " are kept. The Annotations line adds the note's PMI
            // subtype, its text and its first text line, "Note 1", which was set on the tool's
            // private fields at the point (0.01, 0.02, 0) with no leader. The Explode line adds
            // the copy's document text and the texts of its root's children: the two components,
            // followed by WCS and Annotation.
            Assert.Equal(new[]
            {
                "Annotations: DRARINIXAnnotations 1 AnnotationNote Annotation 'Note 1'", "Create Coordinate System: CreateCSys 1", "Flatten Assembly: DRARINIXFlattenAssembly 1",
                "Multibody to Assembly: DRARINIXMultibodyToAssembly 1", "Insert Component: InsertComponent 1", "Move Component: DRARINIXAssemTransformations 1",
                "Assembly Relations: DRARINIXAssemblyRelations 1", "Cope And Drag: CopeAndDrag 1", "BOM: CCEBOM 2",
                "Explode: DRARINIXExplode 3 frame_Exploded.ES3D: Bolt.stp Nut.stp WCS Annotation"
            }, output.Trim().Split('\n').Select(line => line.Trim())
                // Mono's own messages (a paint error of a toolbar without height) left out.
                .Where(line => tools.Any(tool => line.StartsWith(tool + ": "))).ToArray());
        }
    }
}
