/*
 * Exercises the interop manager against translator libraries named in each test. Every test gets a
 * fresh temporary folder holding a small STEP input and builds managers through NewMgr. It then
 * checks return codes together with what lands in the fake tree, the progress messages and the
 * log. Some tests change process-wide state (the load settings, the file unit) and restore it in
 * finally blocks, because managers created later read that same state.
 */
using System;
using System.IO;
using DRARINIX.DraveTia;
using DRARINIX.EnSuiteUIUtility;
using UnifiedInterop;
using Xunit;

namespace Tests.Interop
{
    public class InteropMgrTests : IDisposable
    {
        const string Dll = "STEPReadEs.dll";
        /// <summary>
        /// The GUID keeps each test instance's files apart; xUnit creates a new instance for each
        /// test, so Dispose removes only that test's folder.
        /// </summary>
        readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "Interop" + Guid.NewGuid().ToString("N"));
        readonly string m_strInput;

        public InteropMgrTests()
        {
            Directory.CreateDirectory(m_strFolder);
            m_strInput = Path.Combine(m_strFolder, "part.stp");
            // The content is the 13-byte STEP header line, which is where the log's "(13 bytes)"
            // comes from.
            File.WriteAllText(m_strInput, "ISO-10303-21;");
        }

        public void Dispose()
        {
            // The recursive delete also removes the log and any other file the tests write beside
            // the input.
            Directory.Delete(m_strFolder, true);
        }

        static CInteropMgr NewMgr()
        {
            // Each call builds an independent manager from the same three strings; the first two
            // appear joined by a space in the log.
            return new CInteropMgr(new[] { "Express3D", "1.0", "2026" });
        }

        [Fact]
        public void OpenReadsTheFileIntoTheTree()
        {
            FakeProgress progress = new FakeProgress();
            IFileItemNode root = null;
            // Success is 0, and the root node is delivered through the ref parameter.
            Assert.Equal(0, NewMgr().Open(m_strInput, -1, Dll, progress, new FakeExchange(), ref root));
            Assert.Equal("part.stp", root.GetName());
            // The manager stores the full input path as the node's LOCATION property.
            Assert.Equal(m_strInput, ((FakeNode)root).Properties[PROPERTY.LOCATION]);
            // Progress is reported twice, first as 0/0 and then as 1/1, in that order.
            Assert.Equal(new[] { "Reading part.stp 0/0", "Reading part.stp 1/1" }, progress.Messages);
        }

        [Fact]
        public void OpenFailsForAMissingFileOrNoSelectedEntities()
        {
            IFileItemNode root = null;
            // A missing input returns -1 and leaves root null; no progress dialog is passed.
            Assert.Equal(-1, NewMgr().Open(m_strInput + ".none", -1, Dll, null, new FakeExchange(), ref root));
            Assert.Null(root);

            // The load settings are a shared static, so the current CAD settings are saved here
            // and put back in finally; otherwise every later Open would see no entity kinds
            // selected.
            LoadSettings.LoadCADSettings cad = LoadSettings.m_LoadSettings.loadCADSettings;
            LoadSettings.m_LoadSettings.loadCADSettings = new LoadSettings.LoadCADSettings
            {
                Solids = false, Sheets = false, Wireframe = false, Facets = false, DatumEntities = false, ProductManufacturingInformation = false
            };
            try
            {
                // With every entity kind switched off, the same valid file returns -3015 instead
                // of 0.
                Assert.Equal(-3015, NewMgr().Open(m_strInput, -1, Dll, null, new FakeExchange(), ref root));
            }
            finally
            {
                LoadSettings.m_LoadSettings.loadCADSettings = cad;
            }
        }

        // The translator's stand-in reads no STEP file: the translation fails with its error, which
        // the log records, and no output is written.
        [Fact]
        public void ExportToLogsTheRun()
        {
            CInteropMgr mgr = NewMgr();
            string output = Path.Combine(m_strFolder, "part.igs");
            // The log object is fetched before InitLogFile and is still written to after
            // UnintLogFile.
            CLogFile log = mgr.GetLogFileObject();
            Assert.True(mgr.InitLogFile(output));
            // Kind 1 records the input, and kind 2 below records the output; they appear as "Input
            // file:" and "Output file:" lines.
            log.SetIODetails(1, m_strInput, null);
            Assert.Equal(-3019, mgr.ExportTo(m_strInput, "IGESWriteEs.dll", new FakeProgress(), ref output, 7));
            log.SetIODetails(2, output, null);
            mgr.UnintLogFile();
            // Text set after UnintLogFile must not follow the closing line, which the EndsWith
            // assertion checks.
            log.SetText("after the end", TEXT_ALIGNMENT.ALIGN_LEFT, false);

            Assert.False(File.Exists(output));
            // The log is named after the output with ".log" appended, so it exists even though the
            // output does not.
            string text = File.ReadAllText(output + ".log");
            Assert.Contains("Express3D 1.0", text);
            Assert.Contains("Input file: " + m_strInput + " (13 bytes)", text);
            Assert.Contains("Translating " + m_strInput + ": failed (-3019)", text);
            Assert.Contains("Output file: " + output, text);
            Assert.EndsWith("End of log" + Environment.NewLine, text);
            // An empty output name makes InitLogFile return false.
            Assert.False(mgr.InitLogFile(""));
        }

        // Save As hands the translator the full output name; the stand-in has no writer of that
        // name and refuses it (the translator could not be loaded), writing nothing.
        [Fact]
        public void SaveAsHandsTheTranslatorTheFullName()
        {
            // The path goes into "sub" and back out with "..", and "sub" is never created.
            string output = Path.Combine(m_strFolder, "sub", "..", "saved.x_t");
            IFileItemNode root = new FakeNode { Name = "assembly" };
            Assert.Equal(-3019, NewMgr().ExportESTreeToFile(root, "PSWriteEs.dll", new FakeExchange(), 0, -1, new FakeProgress(), ref output, -1));
            // The ref output comes back normalized to the folder plus saved.x_t, even though the
            // export failed.
            Assert.Equal(Path.Combine(m_strFolder, "saved.x_t"), output);
            Assert.False(File.Exists(output));
        }

        [Fact]
        public void ConfigurationDetailsListTheModels()
        {
            CInteropMgr mgr = NewMgr();
            int detail = -1;
            string[] models = null;
            // The details come back through two ref parameters; for this input the model list
            // holds the file name without its extension.
            Assert.Equal(0, mgr.GetConfigurationDetails(m_strInput, Dll, ref detail, ref models));
            Assert.Equal(new[] { "part" }, models);
            Assert.Equal((int)CONFIGURATION_DETAIL.CONFIGURATION_NONE, detail);
            // Freeing for the same library after the query returns 0.
            Assert.Equal(0, mgr.FreeConfigurationDetails(Dll));
        }

        [Fact]
        public void FileUnitHoldsForLaterManagers()
        {
            CInteropMgr first = NewMgr();
            // This translator reports that it does not need a file unit, yet a unit set on one
            // manager still reaches a manager created afterwards, so the setting is shared across
            // instances.
            Assert.Equal(Es_UnitImpl.Es_UnitImpl__NOTIMPL, first.IsFileUnitRequired(Dll));
            first.SetFileUnit(Es_FileUnit.Es_FileUnit__CM);
            try
            {
                IFileItemNode root = null;
                Assert.Equal(0, NewMgr().Open(m_strInput, -1, Dll, null, new FakeExchange(), ref root));
                Assert.Equal("cm", ((FakeNode)root).Unit);
            }
            finally
            {
                // The shared unit is reset to Es_FileUnit__M so later tests start from it.
                first.SetFileUnit(Es_FileUnit.Es_FileUnit__M);
            }
        }

        [Fact]
        public void ProcessBlankedNodeShowsTheNode()
        {
            ITreeNode node = new FakeNode { Name = "body" };
            IDataExchange exchange = new FakeExchange();
            // The node starts blanked, because FakeNode's Blank is 1; ProcessBlankedNode returns 0
            // and clears the flag through SetBlank.
            Assert.Equal(0, NewMgr().ProcessBlankedNode(m_strInput, 7, Dll, null, ref node, NODETYPE.ENTITYNODE, ref exchange));
            Assert.Equal(0, node.IsBlank());
        }

        [Fact]
        public unsafe void StatusMessagesKeepTheCountsInOrder()
        {
            FakeProgress progress = new FakeProgress();
            // Building the manager connects the static status callback to this progress dialog.
            CEsTransMgr mgr = new CEsTransMgr("Express3D", "1.0", "2026", progress, null);
            // Null-terminated byte arrays, pinned below, give the callback native-style strings.
            sbyte[] loading = { (sbyte)'L', (sbyte)'o', (sbyte)'a', (sbyte)'d', 0 };
            sbyte[] empty = { 0 };
            fixed (sbyte* pLoading = loading, pEmpty = empty)
            {
                // The asserted list shows which calls reach the dialog: the first is reported as
                // counts 100/120 with empty text, the second as "Load 0/0", and the empty message
                // and the negative count add nothing.
                CEsTransMgr.CB_StatusMessage(pLoading, 120, 100);
                CEsTransMgr.CB_StatusMessage(pLoading, 0, 0);
                CEsTransMgr.CB_StatusMessage(pEmpty, 0, 0);
                CEsTransMgr.CB_StatusMessage(pLoading, -1, 5);
            }
            mgr.ClearDataObject();
            Assert.Equal(new[] { " 100/120", "Load 0/0" }, progress.Messages);
        }
    }
}
