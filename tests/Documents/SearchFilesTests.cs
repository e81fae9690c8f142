/*
 * Tests the search document and its FileSearch engine against a temporary folder that the
 * constructor fills and Dispose deletes. A nested subclass opens up the document's protected
 * folder box, name and phrase fields, Search handler and result list. Each test can then type a
 * query, press Search and read back the sorted names of the found files. Document tests run
 * through FakeShell and check the path the shell's ViewFile call receives. FileSearch tests
 * collect the names that each batch passes to UserFileterFun.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRARINIX.Documents;
using Infragistics.Win.UltraWinListView;
using Xunit;

namespace Tests.Documents
{
    // The search document on a folder the test fills, and the file search's filter rules.
    public class SearchFilesTests : IDisposable
    {
        /// <summary>
        /// A new folder name per instance; xunit builds one instance per test, so tests never share
        /// files.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "search_" + Guid.NewGuid().ToString("N"));

        public SearchFilesTests()
        {
            // The assertions rest on this set: pump.txt and sub/pump2.txt match "pump*", pump.txt
            // (capital "Valve") and gear.txt hold the phrase, and pump.prt.3 has a two-part
            // extension.
            Directory.CreateDirectory(Path.Combine(m_dir, "sub"));
            File.WriteAllText(Path.Combine(m_dir, "pump.txt"), "a Valve inside\nsecond line");
            File.WriteAllText(Path.Combine(m_dir, "sub", "pump2.txt"), "nothing here");
            File.WriteAllText(Path.Combine(m_dir, "gear.txt"), "valve");
            File.WriteAllText(Path.Combine(m_dir, "pump.prt.3"), "x");
            // The found files' default icon is read from the program's Images folder.
            string images = Path.Combine(Application.StartupPath, "Images");
            Directory.CreateDirectory(images);
            string icon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "Ensuite.ico");
            // Skipped when the icon is already present, because File.Copy without overwrite throws
            // on an existing target, as when the startup and base folders are the same.
            if (!File.Exists(Path.Combine(images, "Ensuite.ico")))
                File.Copy(icon, Path.Combine(images, "Ensuite.ico"));
        }

        public void Dispose()
        {
            // Recursive, so sub and any files a test adds are removed too.
            Directory.Delete(m_dir, true);
        }

        // The search document with its protected controls reachable, as a derived document has them.
        class Search : SearchFiles
        {
            public Search() : base("Search") { }
            public void Run(string folder, string name, string phrase)
            {
                // Clears the selection first, so the Text set next is not tied to a selected list
                // entry.
                m_comDrives.SelectedIndex = -1;
                m_comDrives.Text = folder;
                m_partfileName.Text = name;
                m_phrasefile.Text = phrase;
                m_btnSearch_Click(this, EventArgs.Empty);
            }
            public string[] Found
            {
                // Only items tagged with a FileInfo count, so the "no results" message row gives
                // an empty array; sorting makes assertions independent of list order.
                get { return m_lstView.Items.Select(i => i.Tag as FileInfo).Where(f => f != null).Select(f => f.Name).OrderBy(n => n).ToArray(); }
            }
            public UltraListView List { get { return m_lstView; } }
            public int Extensions { get { return m_lstExtension.Items.Count; } }
        }

        [Fact]
        public void SearchesAFolderByNameAndPhrase_AndOpensAFoundFile()
        {
            var shell = new FakeShell();
            var search = shell.Open(new Search());
            Assert.True(search.Extensions > 0);
            search.Run(m_dir, "pump*", "");
            Assert.Equal(new[] { "pump.txt", "pump2.txt" }, search.Found);
            search.Run(m_dir, "", "valve");
            // The phrase match ignores case: pump.txt holds "Valve" and is found by "valve".
            Assert.Equal(new[] { "gear.txt", "pump.txt" }, search.Found);
            // A phrase of two words finds the file holding it; one no file holds matches nothing,
            // and the list says so.
            search.Run(m_dir, "", "a valve");
            Assert.Equal(new[] { "pump.txt" }, search.Found);
            search.Run(m_dir, "", "valve outside");
            Assert.Empty(search.Found);
            Assert.Equal("Search is complete. There are no results to display", search.List.Items.Single().Text);

            search.Run(m_dir, "gear.txt", "");
            UltraListViewItem item = search.List.Items.Single();
            // The handler is private to SearchFiles, so it is looked up on the base type, not on
            // Search.
            typeof(SearchFiles).GetMethod("m_lstView_ItemDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(search, new object[] { search.List, new ItemDoubleClickEventArgs(item) });
            // LastIndexOf picks the call this double-click made; its first argument is a string
            // array whose first entry is the full path.
            int view = shell.Calls.LastIndexOf("ViewFile");
            Assert.Equal(Path.Combine(m_dir, "gear.txt"), ((string[])shell.Arguments[view][0])[0]);

            // A right-click on a file that is not selected selects it alone, and Open opens it.
            search.Run(m_dir, "*.txt", "");
            Assert.Equal(new[] { "gear.txt", "pump.txt", "pump2.txt" }, search.Found);
            // gear.txt is selected first, so the right-click on pump.txt must replace the
            // selection rather than add to it.
            search.List.SelectedItems.Add(search.List.Items[0]);
            UltraListViewItem middle = search.List.Items[1];
            Rectangle rect = search.List.GetItemRectangle(1);
            // OnMouseDown is protected on Control; the point lies 2 pixels inside item 1's
            // rectangle.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(search.List, new object[] { new MouseEventArgs(MouseButtons.Right, 1, rect.X + 2, rect.Y + 2, 0) });
            Assert.Equal(new[] { middle }, search.List.SelectedItems.ToArray());
            // Counted before the click, so the next assertion proves exactly one more ViewFile.
            int opened = shell.Calls.Count(c => c == "ViewFile");
            search.List.ContextMenu.MenuItems[0].PerformClick();
            Assert.Equal(opened + 1, shell.Calls.Count(c => c == "ViewFile"));
            Assert.Equal(((FileInfo)middle.Tag).FullName, ((string[])shell.Arguments.Last()[0])[0]);
            search.Close();
        }

        // Part of a name typed in "All or part of the file name" finds the files whose names hold it.
        [Fact]
        public void PartOfANameFindsTheFilesHoldingIt()
        {
            File.WriteAllText(Path.Combine(m_dir, "alpha_notes.txt"), "notes");
            // The file sits in the subfolder with another extension, so the part-name search must
            // reach both.
            File.WriteAllBytes(Path.Combine(m_dir, "sub", "alpha1.png"), new byte[] { 137, 80, 78, 71 });
            var search = new FakeShell().Open(new Search());
            search.Run(m_dir, "alpha", "");
            Assert.Equal(new[] { "alpha_notes.txt", "alpha1.png" }, search.Found);
            search.Close();
        }

        /// <summary>
        /// Runs a scan and returns the file names from every batch, sorted for comparison.
        /// </summary>
        static ArrayList Scan(string dir, string names, params string[] extensions)
        {
            var found = new ArrayList();
            var search = new FileSearch(dir, names, new ArrayList(extensions), true);
            search.UserFileterFun += files => found.AddRange(files.Cast<string>().Select(Path.GetFileName).ToArray());
            search.ScanFile();
            found.Sort();
            return found;
        }

        [Fact]
        public void FileSearch_MatchesNamesAndExtensionPatterns_InSubFolders_UntilStopped()
        {
            Assert.Equal(new[] { "gear.txt", "pump.prt.3", "pump.txt", "pump2.txt" }, Scan(m_dir, "*.*", "*").Cast<string>());
            Assert.Equal(new[] { "pump.prt.3" }, Scan(m_dir, "*.*", "prt.*").Cast<string>());
            // Comma-separated patterns with spaces; "TXT" matches .txt regardless of case, and
            // "pump.*" excludes pump2.txt because the dot must follow "pump".
            Assert.Equal(new[] { "gear.txt", "pump.txt" }, Scan(m_dir, "gear*, pump.*", "TXT").Cast<string>());
            // A two-part extension such as prt.3 matches the pattern prt.*.
            Assert.True(new FileSearch(m_dir, "*", new ArrayList(), false).IsExtensionMatched("prt.*", "prt.3"));

            var stopped = new FileSearch(m_dir, "*.*", new ArrayList { "*" }, true);
            int batches = 0;
            // The flag is set inside the first batch; a count of 1 shows that no batch follows it.
            stopped.UserFileterFun += files => { batches++; stopped.Stop_Search = true; };
            stopped.ScanFile();
            Assert.Equal(1, batches);
        }
    }
}
