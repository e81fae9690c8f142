/*
 * Checks that a model tree written as an ES3D project and read back is rebuilt with the expected
 * node classes, texts and icons. The Driver source is compiled into an executable placed beside
 * the referenced assemblies and run under Mono. It prints one line per tree node and then one line
 * per group member, and RunDriver returns those lines. Each test compiles and runs the driver
 * anew, so the only thing the tests share is the executable file.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using Xunit;

namespace Tests.MelveTor
{
    // The node factory loads the node classes from the program's folder (Application.StartupPath),
    // which under the test host is not the build folder: the job runs in a small program built
    // beside the assemblies, as the application would run it.
    public class ModelTreeTests
    {
        /// <summary>
        /// Main builds the tree with one writer and saves the project. It copies every file of the
        /// writer's document folder under the reader's folder, keeping relative paths, and clears
        /// the writer. It then reads the objects and the startup object into a new root. Node lines
        /// look like "1|RefPlaneNode|Plane1|1", and the "member|Sub.stp" lines for group members
        /// come after all node lines. Any argument makes Sub.stp a child of Part.stp and a member
        /// of Group1.
        /// </summary>
        const string Driver = @"using System;
using System.IO;
using System.Windows.Forms;
using DRARINIX.MelveTor;
using Infragistics.Win.UltraWinTree;
using UnifiedInterop;

// Writes an ES3D project through MelveTor, reads it into a new model tree, shows the tree in a
// window and prints one line per node: depth, class, text, number of icons, then each group
// member. With an argument the group holds a component of the part.
static class TreeDriver
{
    static ITreeNode Add(DRARINIX.MelveTor.MelveTor exchange, ITreeNode parent, NODETYPE type, string name)
    {
        bool processed = false;
        ITreeNode node = exchange.CreateNewNode(parent, type, name, ref processed);
        (node as DRARINIXTreeNode).AddInternalProperty(PROPERTY.NAME, name, UNITS.UNIT_NONE, VALUE_TYPE.TYPE_STRING);
        return node;
    }

    static void Print(UltraTreeNode node, int depth)
    {
        Console.WriteLine(depth + ""|"" + node.GetType().Name + ""|"" + node.Text + ""|"" + node.LeftImages.Count);
        foreach (UltraTreeNode child in node.Nodes)
            Print(child, depth + 1);
    }

    [STAThread]
    static int Main(string[] args)
    {
        bool processed = false;
        DRARINIX.MelveTor.MelveTor writer = new DRARINIX.MelveTor.MelveTor(""Assembly.es3d"");
        writer.xmlmanager.LoadBasicXmls();
        FileItemNode root = (FileItemNode)writer.CreateNewFileNode(null, ""Assembly.stp"", """", ref processed);
        root.AddInternalProperty(PROPERTY.NAME, ""Assembly.stp"", UNITS.UNIT_NONE, VALUE_TYPE.TYPE_STRING);
        root.SetUnit(""mm"");
        FileItemNode part = (FileItemNode)writer.CreateNewFileNode(root, ""Part.stp"", """", ref processed);
        part.AddInternalProperty(PROPERTY.NAME, ""Part.stp"", UNITS.UNIT_NONE, VALUE_TYPE.TYPE_STRING);
        Add(writer, root, NODETYPE.FOLDERITEM, ""Datums"");
        Add(writer, root, NODETYPE.POINT, ""Point1"");
        Add(writer, root, NODETYPE.PLANE, ""Plane1"");
        Add(writer, root, NODETYPE.CSYS, ""CSys1"");
        Add(writer, root, NODETYPE.AXIS, ""Axis1"");
        Add(writer, root, NODETYPE.PMI, ""Note1"");
        Add(writer, root, NODETYPE.POINTCLOUDDATA, ""Cloud1"");
        ITreeNode group = Add(writer, root, NODETYPE.ESGROUPDATA, ""Group1"");
        if (args.Length > 0)
        {
            ITreeNode sub = writer.CreateNewFileNode(part, ""Sub.stp"", """", ref processed);
            ((FileItemNode)sub).AddInternalProperty(PROPERTY.NAME, ""Sub.stp"", UNITS.UNIT_NONE, VALUE_TYPE.TYPE_STRING);
            group.put_ChildItem(ref sub);
            ((GroupItemNode)group).CreateDisplayItem(new DRARINIXColor());
        }
        writer.SetStartupObjectData(root.GetEsDataObject().GetObjectFolderName(), ""assembly.stp"");
        writer.xmlmanager.SaveProject();
        string written = writer.xmlmanager.GetDocumentFolderPath();

        DRARINIX.MelveTor.MelveTor reader = new DRARINIX.MelveTor.MelveTor(""Assembly.es3d"");
        string target = reader.xmlmanager.GetDocumentFolderPath();
        foreach (string file in Directory.GetFiles(written, ""*"", SearchOption.AllDirectories))
        {
            string copied = Path.Combine(target, file.Substring(written.Length + 1));
            Directory.CreateDirectory(Path.GetDirectoryName(copied));
            File.Copy(file, copied);
        }
        writer.ClearData();
        reader.xmlmanager.LoadBasicXmls();
        reader.ReadAllObjects();
        FileItemNode read = null;
        reader.ProcessStartUpObject(ref read, null, null);

        Form form = new Form();
        UltraTree tree = new UltraTree();
        tree.Dock = DockStyle.Fill;
        form.Controls.Add(tree);
        form.Show();
        DRARINIX.OpenGL.Context context = new DRARINIX.OpenGL.Context(form, 32, 24, 8);
        context.MakeCurrent();
        read.CreateDisplayItem();
        tree.Nodes.Add(read);
        read.ExpandAll();
        Application.DoEvents();
        Print(read, 0);
        foreach (UltraTreeNode node in read.Nodes)
        {
            GroupItemObject members = node is GroupItemNode ? (GroupItemObject)((GroupItemNode)node).OriginalDataObject : null;
            uint count = 0;
            if (members != null) members.GetChildCount(ref count);
            for (int i = 0; i < count; i++)
                Console.WriteLine(""member|"" + ((UltraTreeNode)members.GetChildAt(i)).Text);
        }
        context.Dispose();
        form.Close();
        reader.ClearData();
        return 0;
    }
}
";

        /// <summary>
        /// An empty args still leaves a trailing space on the command line but gives the driver no
        /// argument, so the group stays empty. Any text, such as "group", adds the member.
        /// </summary>
        static string[] RunDriver(string args = "")
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string exe = Path.Combine(folder, "MelveTorTreeDriver.exe");
            // The executable is written into the base folder so that, when it runs, its program
            // folder is the folder that holds the node classes.
            CompilerParameters parameters = new CompilerParameters { GenerateExecutable = true, OutputAssembly = exe };
            foreach (string dll in new[] { "MelveTor", "UnifiedInterop", "Infragistics", "DRARINIX.EnSuiteUIUtility", "DRARINIX.OpenGL", "DraveTia", "LorlaLio" })
                parameters.ReferencedAssemblies.Add(Path.Combine(folder, dll + ".dll"));
            // Framework assemblies are given by name, while the project assemblies above are given
            // by full path in the base folder.
            parameters.ReferencedAssemblies.AddRange(new[] { "System.dll", "System.Xml.dll", "System.Windows.Forms.dll" });
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, Driver);
            // A compile error fails the test, with the compiler's messages as the failure text.
            Assert.False(results.Errors.HasErrors, string.Join("\n", results.Output.Cast<string>()));
            // Shell execution is off so that both output streams can be redirected. The executable
            // path is quoted in case the folder holds spaces, and the working directory is the
            // base folder.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = folder };
            // Lets Mono resolve Windows-style paths, such as backslash separators and names that
            // differ in case, against the file system.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                // Both streams are read to the end before waiting for exit, so the exit code is
                // read only after all output has been taken.
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, error);
                // Trimming first drops the final newline, so no empty line is returned.
                return output.Trim().Split('\n');
            }
        }

        [Fact]
        public void TreeIsBuiltFromAWrittenProject()
        {
            // The Datums folder is added first but is expected last, after the group. The group
            // node has empty text and no icon, and the folder also has none, while every other
            // node has one icon.
            Assert.Equal(new[]
            {
                "0|FileItemNode|Assembly.stp|1",
                "1|FileItemNode|Part.stp|1",
                "1|ReferencePointNode|Point1|1",
                "1|RefPlaneNode|Plane1|1",
                "1|RefCoordSysNode|CSys1|1",
                "1|RefAxisNode|Axis1|1",
                "1|PMIItemNode|Note1|1",
                "1|PointcloudItemNode|Cloud1|1",
                "1|GroupItemNode||0",
                "1|FolderItemNode|Datums|0",
            }, RunDriver());
        }

        // A group member two levels down (the part's own component) is found again when the
        // project is read back: its path is followed from the assembly's child down.
        [Fact]
        public void GroupKeepsAMemberTwoLevelsDown()
        {
            // Member lines are printed after all node lines, so the last line is the group's only
            // member.
            Assert.Equal("member|Sub.stp", RunDriver("group").Last());
        }
    }
}
