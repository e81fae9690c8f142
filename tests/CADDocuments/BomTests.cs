/*
 * The driver source is compiled into BomDriver.exe once, when the class's static fields are first
 * set. It then runs under mono with the temp folder as its only argument, and its standard output
 * is kept as Output. Every test reads that one run: the printed rows are sliced out by view name
 * through Lines, and the saved XLS sheets through Sheet. The HTML files are read directly from
 * Folder. No test starts its own run, so the tests may run in any order, but all of them share the
 * files and lines of that single run.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Tests.CADDocuments
{
    // The model tree's nodes are made by MelveTor's node factory, which loads its classes from the
    // program's folder: the BOM runs in a small program built beside the assemblies. It opens the
    // BOM of a 3D document whose tree is an assembly with two bolts, a nut and a sub-assembly
    // holding a third bolt, shows the flat and the indented BOM, saves each as HTML and XLS (as the
    // Save tools write them) and switches the sub-assembly to Purchased.
    public class BomTests
    {
        /// <summary>
        /// This is a verbatim string, so each doubled quote inside it is one quote in the driver.
        /// Each printed row reads view|Component|BOM Level|Built/Purchased|Quantity|hidden or
        /// shown, and each view ends with view|parts|total|unique, taken from the document's
        /// m_totalParts and m_uniqueParts. The driver's args[0] is the folder that the .html and
        /// .xls files are written to.
        /// </summary>
        const string Driver = @"using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DRARINIX.CADDocuments;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using Infragistics.Documents.Excel;
using Infragistics.Win.UltraWinGrid;
using UnifiedInterop;

static class BomDriver
{
    const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance;

    static FileItemNode Add(DRARINIX.MelveTor.MelveTor exchange, FileItemNode parent, string name, bool assembly)
    {
        bool processed = false;
        FileItemNode node = (FileItemNode)exchange.CreateNewFileNode(parent, name, """", ref processed);
        node.AddInternalProperty(PROPERTY.NAME, name, UNITS.UNIT_NONE, VALUE_TYPE.TYPE_STRING);
        node.Text = name;
        if (assembly)
            node.IsAssembly = true;
        return node;
    }

    static object Call(BOMDocument bom, string method, params object[] args)
    {
        return typeof(BOMDocument).GetMethod(method, Any).Invoke(bom, args);
    }

    static void Print(string view, BOMDocument bom, UltraGrid grid)
    {
        foreach (UltraGridRow row in grid.Rows)
            Console.WriteLine(view + ""|"" + row.Cells[""Component""].Text.Trim() + ""|"" + row.Cells[""BOM Level""].Text + ""|"" + row.Cells[""Built/Purchased""].Text
                + ""|"" + row.Cells[""Quantity""].Text + ""|"" + (row.Hidden ? ""hidden"" : ""shown""));
        Console.WriteLine(view + ""|parts|"" + typeof(BOMDocument).GetField(""m_totalParts"", Any).GetValue(bom) + ""|"" + typeof(BOMDocument).GetField(""m_uniqueParts"", Any).GetValue(bom));
    }

    [STAThread]
    static int Main(string[] args)
    {
        DRARINIX.MelveTor.MelveTor exchange = new DRARINIX.MelveTor.MelveTor(""Assembly.es3d"");
        exchange.xmlmanager.LoadBasicXmls();
        FileItemNode root = Add(exchange, null, ""Assembly.stp"", true);
        FileItemNode sub = Add(exchange, root, ""Sub.stp"", true);
        Add(exchange, root, ""Bolt.stp"", false);
        Add(exchange, root, ""Bolt.stp"", false);
        Add(exchange, sub, ""Bolt.stp"", false);
        Add(exchange, root, ""Nut.stp"", false);

        Document document = new Document();
        DRARINIXTree tree = new DRARINIXTree();
        typeof(CADDocumentBase).GetField(""m_pTree"", Any).SetValue(document, tree);
        tree.Nodes.Add(root);

        BOMDocument bom = new BOMDocument(document);
        bom.Show();
        Application.DoEvents();
        UltraGrid grid = (UltraGrid)typeof(BOMDocument).GetField(""bomGrid"", Any).GetValue(bom);
        foreach (string view in new[] { ""BOM"", ""Indented BOM"" })
        {
            Call(bom, view == ""BOM"" ? ""BOMClick"" : ""IndentedBOMClick"", view);
            Application.DoEvents();
            Print(view, bom, grid);
            File.WriteAllText(Path.Combine(args[0], view + "".html""), (string)Call(bom, ""GetHTML""));
            BIFF8Writer.WriteWorkbookToFile((Workbook)Call(bom, ""GetXLS""), Path.Combine(args[0], view + "".xls""));
        }

        // Edit mode's Built/Purchased drop down: the sub-assembly becomes one purchased item.
        Call(bom, ""BOMClick"", ""BOM"");
        Call(bom, ""ShowExcludedItem"", false);
        UltraGridCell state = grid.Rows[0].Cells[""Built/Purchased""];
        state.Column.ValueList.SelectedItemIndex = 1;
        state.Value = state.Column.ValueList.GetText(1);
        Call(bom, ""bomGrid_CellListSelect"", grid, new CellEventArgs(state));
        Call(bom, ""ShowExcludedItem"", true);
        Print(""Purchased"", bom, grid);

        document.Dispose();
        bom.Close();
        return 0;
    }
}
";

        /// <summary>
        /// The name is fixed, so every run writes over the files of the last one.
        /// </summary>
        static readonly string Folder = Path.Combine(Path.GetTempPath(), "BomTests");

        /// <summary>
        /// A static field initializer runs RunDriver once for the class. A failed Assert inside it
        /// surfaces as a type-initialization error in every test rather than as a single failure.
        /// </summary>
        static string[] Output = RunDriver();

        static string[] RunDriver()
        {
            // The driver writes its files here. Creating the folder does nothing if it already
            // exists.
            Directory.CreateDirectory(Folder);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string exe = Path.Combine(bin, "BomDriver.exe");
            // The executable is written into the test binaries' folder, and the process is later
            // started with that folder as its working directory.
            CompilerParameters parameters = new CompilerParameters { GenerateExecutable = true, OutputAssembly = exe };
            // The program's own assemblies are referenced by full path in the binaries' folder;
            // the framework assemblies below are referenced by name only.
            foreach (string dll in new[] { "CADDocuments", "MelveTor", "UnifiedInterop", "Infragistics", "DRARINIX.EnSuiteUIUtility", "DRARINIX.OpenGL", "DraveTia", "LorlaLio" })
                parameters.ReferencedAssemblies.Add(Path.Combine(bin, dll + ".dll"));
            parameters.ReferencedAssemblies.AddRange(new[] { "System.dll", "System.Data.dll", "System.Drawing.dll", "System.Xml.dll", "System.Windows.Forms.dll" });
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, Driver);
            // The compiler's output becomes the failure message, so a driver that does not build
            // shows its errors.
            Assert.False(results.Errors.HasErrors, string.Join("\n", results.Output.Cast<string>()));
            // The exe path and the folder are each quoted, so paths with spaces stay single
            // arguments. Both streams are redirected so they can be read back.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" \"" + Folder + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = bin };
            // MONO_IOMAP=all makes Mono accept backslashes and any letter case in file paths.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(start))
            {
                // Both streams are read to their end before waiting. A non-zero exit code fails
                // with the error text as its message.
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, error);
                // Trim drops the final newline, so there is no empty last entry.
                return output.Trim().Split('\n');
            }
        }

        /// <summary>
        /// For example, with view BOM the line BOM|Nut.stp|0|Purchased|1|shown gives
        /// Nut.stp|0|Purchased|1|shown. Lines starting with Indented BOM| do not match, because the
        /// prefix must stand at the start of the line.
        /// </summary>
        static string[] Lines(string view)
        {
            return Output.Where(line => line.StartsWith(view + "|")).Select(line => line.Substring(view.Length + 1)).ToArray();
        }

        static string[] Sheet(string view)
        {
            // NPOI's HSSF reader opens the XLS file that the driver wrote for this view.
            using (FileStream stream = File.OpenRead(Path.Combine(Folder, view + ".xls")))
            {
                ISheet sheet = new HSSFWorkbook(stream).GetSheet("Bill of Materials");
                // There is one string per row from row 0 to LastRowNum, so an index in the array
                // equals the sheet's row number. A missing row gives an empty string. Cells in
                // hidden columns are left out of the join.
                return Enumerable.Range(0, sheet.LastRowNum + 1).Select(i => sheet.GetRow(i))
                    .Select(row => row == null ? "" : string.Join("|", row.Cells.Where(c => !sheet.IsColumnHidden(c.ColumnIndex)).Select(c => c.ToString()))).ToArray();
            }
        }

        [Fact]
        public void BomIsShownAndSavedAsHtmlAndXls()
        {
            // Parts of every occurrence of a sub-assembly are counted; the built sub-assembly itself is not listed.
            Assert.Equal(new[] { "Sub.stp|0|Built|1|hidden", "Bolt.stp|0|Purchased|3|shown", "Nut.stp|0|Purchased|1|shown", "parts|4|2" }, Lines("BOM"));
            string html = File.ReadAllText(Path.Combine(Folder, "BOM.html"));
            Assert.Contains("Bill&nbspof&nbspMaterials", html);
            // The HTML uses &nbsp in place of spaces. This fragment pins Bolt.stp, Part and 3 to
            // adjacent cells of one row.
            Assert.Contains("&nbspBolt.stp&nbsp</font></b></p></td><td  bgcolor='#FFFF99'  height='10'><p align = 'left'><b><font face='Verdana' size='2'>&nbspPart&nbsp</font></b></p></td><td  bgcolor='#FFFF99'  height='10'><p align = 'left'><b><font face='Verdana' size='2'>&nbsp3&nbsp", html);
            Assert.DoesNotContain("Sub.stp", html);
            string[] sheet = Sheet("BOM");
            // The BOM built as the document opens hides the defined properties' columns (Name).
            Assert.Equal("Model/Assembly Name:|Assembly.stp", sheet[1]);
            Assert.Equal("Total Parts in this BOM:|4", sheet[2]);
            Assert.Equal("Component|Type|Quantity", sheet[6]);
            Assert.Equal(new[] { "Bolt.stp|Part|3", "Nut.stp|Part|1" }, sheet.Skip(7).Take(2));
        }

        [Fact]
        public void IndentedBomIsShownAndSavedAsHtmlAndXls()
        {
            // Each level lists its own occurrences; parts count once in the unique total.
            Assert.Equal(new[] { "Sub.stp|1|Built|1|shown", "Bolt.stp|2|Purchased|1|shown", "Bolt.stp|1|Purchased|2|shown", "Nut.stp|1|Purchased|1|shown", "parts|4|2" }, Lines("Indented BOM"));
            string html = File.ReadAllText(Path.Combine(Folder, "Indented BOM.html"));
            Assert.Contains("Indented&nbspBill&nbspof&nbspMaterials", html);
            Assert.Contains("&nbspBOM Level&nbsp", html);
            string[] sheet = Sheet("Indented BOM");
            Assert.Equal("Component|BOM Level|Type|Quantity", sheet[6]);
            Assert.Equal("Sub.stp|1|Assembly|1", sheet[7]);
            // Five leading spaces mark a level 2 row in the sheet.
            Assert.Equal("     Bolt.stp|2|Part|1", sheet[8]);
        }

        [Fact]
        public void PurchasedSubAssemblyReplacesItsParts()
        {
            // The bolt inside the purchased sub-assembly leaves the bolt row; the sub-assembly counts as one bought part.
            Assert.Equal(new[] { "Sub.stp|0|Purchased|1|shown", "Bolt.stp|0|Purchased|2|shown", "Nut.stp|0|Purchased|1|shown", "parts|4|3" }, Lines("Purchased"));
        }
    }
}
