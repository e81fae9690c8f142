using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DRARINIX.CADDocuments;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using Infragistics.Win.UltraWinTree;
using PLMComponents.Parasolid.PK_.Unsafe;
using Tests.Documents;
using Xunit;

namespace Tests.CADDocuments
{
    // The batch translation wizard as "Send For Batch" opens it: files of the input type, then
    // an output type picked in its tree, the Next/Start buttons, and the summary it hands the shell.
    public unsafe class BatchTests
    {
        static T Field<T>(Batch batch, string name)
        {
            return (T)typeof(Batch).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(batch);
        }

        static string Folder(string name, params string[] files)
        {
            string folder = Path.Combine(Path.GetTempPath(), "BatchTests", name);
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            foreach (string file in files)
                File.WriteAllText(Path.Combine(folder, file), "solid part\nendsolid part\n");
            return folder;
        }

        /// <summary>A folder of block parts (the kernel's, saved as Parasolid binary files).</summary>
        static string Parts(string name, params string[] parts)
        {
            string folder = Folder(name);
            ParasolidKernel.CreateKernelObject();
            AXIS2_sf_t basis = new AXIS2_sf_t { location = new VECTOR_t(0, 0, 0), axis = new VECTOR1_t(0, 0, 1), ref_direction = new VECTOR1_t(1, 0, 0) };
            BODY_t block;
            Assert.Equal(ERROR.code_t.no_errors, BODY.create_solid_block(0.04, 0.02, 0.01, &basis, &block));
            foreach (string part in parts)
                PsUtility.SavePSFile(new ArrayList { block.Value }, Path.Combine(folder, part));
            return folder;
        }

        const string Parasolid = "Parasolid Files (*.x_t;*.x_b;*.xmt_txt;*.xmt_bin)";

        static Batch Open(FakeShell shell, string[] files, string outputType, string inputType = "STL Files (*.stl)")
        {
            Batch batch = shell.Open(new Batch(files, inputType));
            Field<UltraTree>(batch, "outputFileTypeTree").Nodes[outputType].CheckedState = CheckState.Checked;
            Application.DoEvents();
            return batch;
        }

        /// <summary>Clicks Next, Next and Start (the job done first before Start) and waits until the batch has run; its Next/View Summary button.</summary>
        static Button Run(Batch batch, Action beforeStart = null)
        {
            Button next = Field<Button>(batch, "nextBtn");
            foreach (string step in new[] { "Next >>", "Next >>", "Start" })
            {
                Assert.Equal(step, next.Text);
                if (step == "Start")
                    beforeStart?.Invoke();
                next.PerformClick();
                Application.DoEvents();
            }
            DateTime end = DateTime.Now.AddSeconds(60);
            while (next.Text != "View Summary" && DateTime.Now < end)
                Application.DoEvents();
            // The button turns before each file's thread has written its HTML log; the next run
            // writes the same logs.
            object manager = Field<object>(batch, "m_ProcessManager");
            foreach (object process in (IEnumerable)manager.GetType().GetField("m_PartCADFileProcessList").GetValue(manager))
            {
                Thread thread = (Thread)process.GetType().GetField("m_Thread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(process);
                while (thread != null && thread.IsAlive && DateTime.Now < end)
                    Application.DoEvents();
            }
            return next;
        }

        /// <summary>The status each row of the batch's list shows.</summary>
        static string[] Statuses(Batch batch)
        {
            return Field<ListView>(batch, "processListView").Items.Cast<ListViewItem>()
                .Select(item => ((DRARINIXControlListViewSubItem)item.SubItems[3]).GetControl.Text).ToArray();
        }

        static object Output(Batch batch, string file, string column)
        {
            UltraTree tree = Field<UltraTree>(batch, "foldersTreeView");
            return tree.GetNodeByKey(file).Cells[column].Value;
        }

        static Color OutputColor(Batch batch, string file, string column)
        {
            return Field<UltraTree>(batch, "foldersTreeView").GetNodeByKey(file).Cells[column].Appearance.ForeColor;
        }

        static bool Draws(Control control, Color colour)
        {
            using (Bitmap shot = new Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(shot, new Rectangle(Point.Empty, control.Size));
                for (int x = 0; x < shot.Width; x++)
                    for (int y = 0; y < shot.Height; y++)
                        if (Math.Abs(shot.GetPixel(x, y).GetHue() - colour.GetHue()) < 5 && shot.GetPixel(x, y).GetSaturation() > 0.5)
                            return true;
            }
            return false;
        }

        static void SpecifyOutputFolder(Batch batch, string folder)
        {
            typeof(Batch).GetProperty("SpecifiedOutputDirector", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(batch, folder);
            Field<Infragistics.Win.UltraWinEditors.UltraOptionSet>(batch, "outputFolderOption").CheckedIndex = 1;
            Application.DoEvents();
        }

        // Parasolid parts to STL: the translator program writes each part's facets (12 for a block).
        [Fact]
        public void BatchTranslatesFilesAndOpensItsHtmlSummary()
        {
            string folder = Parts("Job", "a", "b");
            FakeShell shell = new FakeShell();
            Batch batch = Open(shell, new[] { Path.Combine(folder, "a.x_b"), Path.Combine(folder, "b.x_b") }, "STL Text Files (*.stl)", Parasolid);
            try
            {
                Run(batch).PerformClick();

                int call = shell.Calls.LastIndexOf("CreateDocument");
                Assert.True(call >= 0);
                object[] args = shell.Arguments[call];
                Assert.Equal(DOCUMENTTYPE.FORMAT, args[0]);
                Assert.Equal(DOCUMENTSTATE.READONLY, args[2]);
                string summary = File.ReadAllText((string)args[1]);
                Assert.Contains("Batch Translation Summary", summary);
                Assert.Contains(Path.Combine(folder, "a.x_b"), summary);
                Assert.Contains(Path.Combine(folder, "b.x_b"), summary);
                Assert.Equal(2, summary.Split(new[] { "<td>Success</td>" }, StringSplitOptions.None).Length - 1);
                foreach (string part in new[] { "a", "b" })
                    Assert.Equal(12, File.ReadAllLines(Path.Combine(folder, part + ".stl")).Count(line => line.StartsWith(" facet normal")));
            }
            finally
            {
                batch.Close();
            }
        }

        // An input deleted before Start: the translator program exits with -1 (missing file),
        // which reaches the batch as 255 on Unix; its row and the summary say it failed.
        [Fact]
        public void InputDeletedBeforeStartIsReportedFailed()
        {
            string folder = Parts("Deleted", "a", "b");
            FakeShell shell = new FakeShell();
            Batch batch = Open(shell, new[] { Path.Combine(folder, "a.x_b"), Path.Combine(folder, "b.x_b") }, "STL Text Files (*.stl)", Parasolid);
            try
            {
                Button next = Run(batch, () => File.Delete(Path.Combine(folder, "b.x_b")));
                Assert.Equal(new[] { "Success", "Failed" }, Statuses(batch));
                // The status cells show their text in the status colour (smoothed into the background).
                Assert.Equal(new[] { true, true }, Field<ListView>(batch, "processListView").Items.Cast<ListViewItem>().Zip(new[] { Color.Green, Color.Tomato },
                    (item, colour) => Draws(((DRARINIXControlListViewSubItem)item.SubItems[3]).GetControl, colour)));
                next.PerformClick();

                string summary = File.ReadAllText((string)shell.Arguments[shell.Calls.LastIndexOf("CreateDocument")][1]);
                Assert.Equal(1, summary.Split(new[] { "<td>Success</td>" }, StringSplitOptions.None).Length - 1);
                Assert.Equal(1, summary.Split(new[] { "<td>Failed</td>" }, StringSplitOptions.None).Length - 1);
                Assert.False(File.Exists(Path.Combine(folder, "b.stl")));
            }
            finally
            {
                batch.Close();
            }
        }

        // Parasolid parts to Parasolid (the wizard selects the fourth version before the saved
        // one): the translator program writes each part as a text file that the kernel reads
        // back with its body.
        [Fact]
        public void BatchWritesParasolidFilesThatOpenWithTheirBodies()
        {
            string folder = Parts("Parasolid", "a", "b");
            Batch batch = Open(new FakeShell(), new[] { Path.Combine(folder, "a.x_b"), Path.Combine(folder, "b.x_b") }, Parasolid, Parasolid);
            try
            {
                Run(batch);
                Assert.Equal(new[] { "Success", "Success" }, Statuses(batch));
                foreach (string part in new[] { "a", "b" })
                {
                    PART.receive_o_t receive = new PART.receive_o_t(true);
                    int count = 0;
                    PART_t* parts;
                    Assert.Equal(ERROR.code_t.no_errors, PART.receive(Path.Combine(folder, part + ".x_t"), &receive, &count, &parts));
                    Assert.Equal(1, count);
                }
            }
            finally
            {
                batch.Close();
            }
        }

        // An output type the translator's stand-in does not write (STEP; CATIA V4, whose first
        // box holds its units, not versions; CGR) fails with its error: the row says Failed and
        // no file is written.
        [Theory]
        [InlineData("STEP Export Files (*.stp;*.step)", "a.stp")]
        [InlineData("CATIA V4 Files (*.model;*.exp)", "a.model")]
        [InlineData("CATIA V5 CGR Files (*.cgr)", "a.cgr")]
        [InlineData("JT Files (*.jt)", "a.jt")]
        public void OutputTypeTheTranslatorDoesNotWriteIsReportedFailed(string outputType, string output)
        {
            string folder = Parts("Refused", "a");
            Batch batch = Open(new FakeShell(), new[] { Path.Combine(folder, "a.x_b") }, outputType, Parasolid);
            try
            {
                Run(batch);
                Assert.Equal(new[] { "Failed" }, Statuses(batch));
                Assert.False(File.Exists(Path.Combine(folder, output)));
            }
            finally
            {
                batch.Close();
            }
        }

        // CATIA V5 to STEP (the direct route, on its own thread) into an output folder that can
        // no longer be made at Start (a file took its name): the row fails and the program goes
        // on; the load settings' Facets, cleared for the run, is as it was.
        [Fact]
        public void DirectStepRunIntoAFolderThatCannotBeMadeFailsItsRow()
        {
            string folder = Folder("Direct", "a.CATPart"), output = Folder("DirectOut");
            bool facets = LoadSettings.m_LoadSettings.loadCADSettings.Facets;
            // (Start saves the output folder chosen for the next batches: it is put back.)
            BatchSettings.OutputFolderOptions folders = BatchSettings.m_BatchSettings.outputFolderOptions;
            BatchSettings.m_BatchSettings.outputFolderOptions = new BatchSettings.OutputFolderOptions();
            LoadSettings.m_LoadSettings.loadCADSettings.Facets = true;
            Batch batch = Open(new FakeShell(), new[] { Path.Combine(folder, "a.CATPart") }, "STEP Export Files (*.stp;*.step)", "CATIA V5 Files (*.CATPart;*.CATProduct)");
            try
            {
                SpecifyOutputFolder(batch, output);
                Run(batch, () => { Directory.Delete(output); File.WriteAllText(output, ""); });
                Assert.Equal(new[] { "Failed" }, Statuses(batch));
                Assert.True(LoadSettings.m_LoadSettings.loadCADSettings.Facets);
            }
            finally
            {
                batch.Close();
                LoadSettings.m_LoadSettings.loadCADSettings.Facets = facets;
                BatchSettings.m_BatchSettings.outputFolderOptions = folders;
                BatchSettings.SaveBatchXmlFile();
                File.Delete(output);
            }
        }

        // New Session, then a second run (STEP, which fails): the list holds only the new rows'
        // bars, so no Success of the first run lies over them.
        [Fact]
        public void RunAfterNewSessionShowsOnlyItsOwnResults()
        {
            string folder = Parts("Sessions", "a", "b");
            string[] files = { Path.Combine(folder, "a.x_b"), Path.Combine(folder, "b.x_b") };
            Batch batch = Open(new FakeShell(), files, "STL Text Files (*.stl)", Parasolid);
            try
            {
                Run(batch);
                Field<Button>(batch, "prevBtn").PerformClick();
                Field<UltraTree>(batch, "inputFileTypeTree").Nodes[Parasolid].CheckedState = CheckState.Checked;
                Field<UltraTree>(batch, "outputFileTypeTree").Nodes["STEP Export Files (*.stp;*.step)"].CheckedState = CheckState.Checked;
                typeof(Batch).GetMethod("AddFileToList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(batch, new object[] { files });
                Run(batch);
                Assert.Equal(new[] { "Failed", "Failed" }, Field<ListView>(batch, "processListView").Controls.Cast<Control>().Select(bar => bar.Text));
            }
            finally
            {
                batch.Close();
            }
        }

        // A type clicked above the chosen one is taken: unchecking the old one does not choose it again.
        [Fact]
        public void OutputTypeClickedAboveTheChosenOneIsTaken()
        {
            Batch batch = new FakeShell().Open(new Batch());
            try
            {
                Field<UltraTree>(batch, "inputFileTypeTree").Nodes[Parasolid].CheckedState = CheckState.Checked;
                UltraTree outputs = Field<UltraTree>(batch, "outputFileTypeTree");
                outputs.Nodes["CATIA V5 CGR Files (*.cgr)"].CheckedState = CheckState.Checked;
                Rectangle step = outputs.Nodes["STEP Export Files (*.stp;*.step)"].Bounds;
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(outputs, new object[] { new MouseEventArgs(MouseButtons.Left, 1, step.X + 5, step.Y + step.Height / 2, 0) });
                Assert.Equal("STEP Export Files (*.stp;*.step)", Field<string>(batch, "selectedOutputType"));
            }
            finally
            {
                batch.Close();
            }
        }

        // The wizard's pages lie below its header (shared by the pages): the first input type shows.
        [Fact]
        public void FirstInputTypeShowsBelowTheHeader()
        {
            Batch batch = new FakeShell().Open(new Batch());
            try
            {
                TreeView types = Field<UltraTree>(batch, "inputFileTypeTree");
                Control header = Field<Control>(batch, "headerLabel");
                Assert.StartsWith("Parasolid", types.Nodes[0].Text);
                Assert.True(types.RectangleToScreen(types.Nodes[0].Bounds).Top >= header.RectangleToScreen(header.ClientRectangle).Bottom);
            }
            finally
            {
                batch.Close();
            }
        }

        [Fact]
        public void OutputNamesTakeTheOutputTypesExtensionInTheChosenFolder()
        {
            string folder = Folder("Names", "part.stl");
            string output = Folder("NamesOut");
            string file = Path.Combine(folder, "part.stl");
            Batch batch = Open(new FakeShell(), new[] { file }, "JT Files (*.jt)");
            try
            {
                // Beside the input until an output folder is given; changing the type changes the extension.
                Assert.Equal(folder + "\\part.jt", Output(batch, file, "Output Path1"));
                Assert.Equal("[Output folder not yet set]", Output(batch, file, "Output Path2"));
                Field<UltraTree>(batch, "outputFileTypeTree").Nodes["STL Text Files (*.stl)"].CheckedState = CheckState.Checked;
                Application.DoEvents();
                Assert.Equal(folder + "\\part.stl", Output(batch, file, "Output Path1"));
                SpecifyOutputFolder(batch, output);
                Assert.Equal(output + "\\part.stl", Output(batch, file, "Output Path2"));
            }
            finally
            {
                batch.Close();
            }
        }

        [Fact]
        public void SameOrExistingOutputIsMarkedUntilOverwriteIsOn()
        {
            string first = Folder("ConflictA", "a.stl", "c.stl", "b.stl", "d.stl");
            string second = Folder("ConflictB", "a.stl", "b.stl", "d.stl");
            string output = Folder("ConflictOut", "c.jt");
            string[] files = { Path.Combine(first, "a.stl"), Path.Combine(second, "a.stl"), Path.Combine(first, "c.stl"),
                Path.Combine(first, "b.stl"), Path.Combine(second, "b.stl"), Path.Combine(first, "d.stl"), Path.Combine(second, "d.stl") };
            Batch batch = Open(new FakeShell(), files, "JT Files (*.jt)");
            try
            {
                SpecifyOutputFolder(batch, output);
                Color conflict = Color.FromArgb(255, 0, 0), exists = Color.FromArgb(254, 0, 0);
                // Each pair sharing an output is marked, the third pair as the first.
                foreach (int i in new[] { 0, 1, 3, 4, 5, 6 })
                    Assert.Equal(conflict, OutputColor(batch, files[i], "Output Path2"));
                Assert.Equal(exists, OutputColor(batch, files[2], "Output Path2"));
                Field<CheckBox>(batch, "overwriteCheckBox").Checked = true;
                Assert.Equal(conflict, OutputColor(batch, files[0], "Output Path2"));
                Assert.Equal(Color.Black, OutputColor(batch, files[2], "Output Path2"));
            }
            finally
            {
                batch.Close();
            }
        }

        // An output folder that is missing is a conflict of the checked files only.
        [Fact]
        public void MissingOutputFolderIsMarkedForCheckedFilesOnly()
        {
            string folder = Folder("Missing", "a.stl", "b.stl");
            string[] files = { Path.Combine(folder, "a.stl"), Path.Combine(folder, "b.stl") };
            Batch batch = Open(new FakeShell(), files, "JT Files (*.jt)");
            try
            {
                SpecifyOutputFolder(batch, Path.Combine(folder, "gone"));
                typeof(Batch).GetMethod("SetCheckState", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(batch, new object[] { Field<UltraTree>(batch, "foldersTreeView").GetNodeByKey(files[1]), CheckState.Unchecked });
                Assert.Equal(Color.FromArgb(251, 0, 0), OutputColor(batch, files[0], "Output Path2"));
                Assert.Equal(Color.Black, OutputColor(batch, files[1], "Output Path2"));
                Assert.Equal(1, Field<int>(batch, "conflictFilesCount"));
            }
            finally
            {
                batch.Close();
            }
        }
    }
}
