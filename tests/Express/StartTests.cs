/*
 * Runs the Express3D main window and its open dialog under a real message loop. Modal pages the
 * code raises are answered by a WinForms Timer ticking every 200 ms on the UI thread, so it runs
 * inside their modal loops. Shown handlers act once the window or dialog is up; the main window is
 * then closed through BeginInvoke so that Application.Run returns. What the handlers see is
 * collected into lists and checked once the loop has ended. The tests cover the unlicensed start
 * with a new assembly, Quick View in the open dialog, and the screen each menu item opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DRARINIX.CADDocuments;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.Express3D;
using Xunit;

namespace Tests.Express3D
{
    public class StartTests
    {
        // The start: the main window goes through the licence module (which, refused, shows its
        // page and leaves the unlicensed mode) and then, through IAppInterface, makes a new ES3D
        // assembly and opens it as a 3D document in the window.
        [Fact]
        public void StartsUnlicensed_AndOpensANewAssemblyAsA3dDocument()
        {
            // A fresh folder holds the project, so File.Exists at the end can only pass if
            // CreateAssembly wrote it.
            string project = Path.Combine(Path.GetTempPath(), "start" + Guid.NewGuid().ToString("N"), "frame.ES3D");
            Directory.CreateDirectory(Path.GetDirectoryName(project));
            var window = new Express3DClass(new string[0]);
            var pages = new List<string>();
            var documents = new List<IDocument>();
            // A Forms Timer ticks on the UI thread, so it still fires while a modal page runs its
            // own loop.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // The licence pages are answered as a user would, with the one button they offer.
                foreach (Form page in Application.OpenForms.Cast<Form>().Where(f => f.GetType().DeclaringType == typeof(MessageBox)).ToList())
                {
                    // The texts of all the page's controls are joined so its content is recorded
                    // before it closes; ToList copies OpenForms, so closing a page does not change
                    // the collection being looped over.
                    pages.Add(string.Join(" ", page.Controls.Cast<Control>().Select(c => c.Text)));
                    page.Close();
                }
            };
            window.Shown += (s, e) =>
            {
                // Runs once the window is showing, inside the message loop that Application.Run
                // started.
                window.CreateAssembly(project);
                documents.AddRange(window.GetDocumentsList().Cast<IDocument>());
                // Closing is posted rather than called, so the Shown handler finishes first;
                // Application.Run then returns.
                window.BeginInvoke(new MethodInvoker(window.Close));
            };
            timer.Start();
            Application.Run(window);
            timer.Dispose();

            Assert.Equal(GeneralSettings.LicenseType.NONE, window.GetApplicationLicensing());
            Assert.NotEmpty(pages);
            Document document = Assert.IsType<Document>(Assert.Single(documents));
            Assert.Equal(DOCUMENTTYPE.CAD3D, document.GetDocumentType());
            // The tree's root node is named after the project file, without its extension.
            Assert.Equal("frame", document.GetTree().Nodes[0].Text);
            Assert.True(File.Exists(project));
        }
    
        // File > Open: Open reads "View"; Quick View is offered only for a file type that has a
        // quick view, and choosing it opens the file in quick-view mode.
        [Fact]
        public void OpenDialog_OffersQuickViewOnlyForTypesThatHaveIt()
        {
            string folder = FolderWithAProjectAndAPart();
            var enabled = new List<bool>();
            // The dialog is given its own main window, which is never run.
            using (var dialog = new OpenFileDialogwithOptionButton(new Express3DClass(new string[0])))
            {
                dialog.InitialDirectory = folder;
                dialog.Shown += (s, e) =>
                {
                    Control[] controls = dialog.Controls.Cast<Control>().ToArray();
                    Assert.Contains(controls, c => c.Text == "&View");
                    Button quickView = (Button)controls.Single(c => c.Name == "quickViewButton");
                    ListView files = controls.OfType<ListView>().Single();
                    // The button's state is read after each selection: first part.x_t, then
                    // frame.ES3D, which stays selected for the click.
                    foreach (string name in new[] { "part.x_t", "frame.ES3D" })
                    {
                        files.Items.Cast<ListViewItem>().Single(i => i.Text == name).Selected = true;
                        enabled.Add(quickView.Enabled);
                    }
                    quickView.PerformClick();
                };
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                Assert.True(dialog.IsQuickView);
                Assert.Equal(Path.Combine(folder, "frame.ES3D"), dialog.FileName);
            }
            // Quick View was off for the Parasolid part and on for the project.
            Assert.Equal(new[] { false, true }, enabled);
        }

        // An ES3D project, a type with a quick view, beside a Parasolid part, a type without one.
        static string FolderWithAProjectAndAPart()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "open" + Guid.NewGuid().ToString("N"))).FullName;
            // The files are empty; the dialog tests use only their names.
            File.WriteAllText(Path.Combine(folder, "frame.ES3D"), "");
            File.WriteAllText(Path.Combine(folder, "part.x_t"), "");
            return folder;
        }

        // Quick View on a type without it, answered No, leaves the dialog open; View then opens
        // the file chosen next normally, not in quick view.
        [Fact]
        public void OpenDialog_QuickViewAnsweredNo_ThenView_OpensNormally()
        {
            string folder = FolderWithAProjectAndAPart();
            var prompts = new List<string>();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form page in Application.OpenForms.Cast<Form>().Where(f => f.GetType().DeclaringType == typeof(MessageBox)).ToList())
                {
                    prompts.Add(page.Text);
                    // Each message box has its title recorded and is answered No.
                    page.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == "No").PerformClick();
                }
            };
            using (var dialog = new OpenFileDialogwithOptionButton(new Express3DClass(new string[0])))
            {
                dialog.InitialDirectory = folder;
                dialog.Shown += (s, e) =>
                {
                    Control[] controls = dialog.Controls.Cast<Control>().ToArray();
                    TextBox name = controls.OfType<TextBox>().Single();
                    // frame.ES3D is selected in the list, but the name box is then set to
                    // part.x_t, so Quick View is asked about the typed name, a type without a
                    // quick view.
                    controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Single(i => i.Text == "frame.ES3D").Selected = true;
                    name.Text = "part.x_t";
                    ((Button)controls.Single(c => c.Name == "quickViewButton")).PerformClick();
                    // The name is changed to the project before the accept button is pressed, and
                    // IsQuickView stays false.
                    name.Text = "frame.ES3D";
                    ((Button)dialog.AcceptButton).PerformClick();
                };
                timer.Start();
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                timer.Dispose();
                Assert.False(dialog.IsQuickView);
                Assert.Equal(Path.Combine(folder, "frame.ES3D"), dialog.FileName);
            }
            // Only one prompt came up, titled Open, from the refused Quick View.
            Assert.Equal(new[] { "Open" }, prompts);
        }

        // Each menu item reaches its screen: the documents open in the window, the settings
        // dialog and the diagnostics wizard show.
        [Theory]
        [InlineData("&Search Files", DOCUMENTTYPE.SEARCH)]
        [InlineData("&Batch Translation", DOCUMENTTYPE.BATCH)]
        [InlineData("&Web Page", DOCUMENTTYPE.BROWSER)]
        [InlineData("&Help", DOCUMENTTYPE.HELP)]
        [InlineData("S&upport", DOCUMENTTYPE.SUPPORT)]
        [InlineData("&Publication", DOCUMENTTYPE.ESPUBLISH)]
        [InlineData("&Settings...", DOCUMENTTYPE.UNKNOWN)]
        [InlineData("&Diagnostics", DOCUMENTTYPE.UNKNOWN)]
        public void MenuItemOpensItsScreen(string item, short documentType)
        {
            var window = new Express3DClass(new string[0]);
            var screens = new List<string>();
            var documents = new List<short>();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Any open form other than the window and its documents is a screen an item
                // opened; it is recorded and closed.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != window && !(f is DocumentBase)).ToList())
                {
                    screens.Add(form.Text);
                    form.Close();
                }
            };
            window.Shown += (s, e) =>
            {
                // Cleared so that only what the item opens is counted.
                screens.Clear();
                // The item is looked for among every top menu's drop-down items by its text,
                // ampersand included; Single fails if none or more than one match.
                window.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Text == item).PerformClick();
                // Forms that are still open when the click returns are recorded here; modal ones
                // are caught by the timer instead.
                screens.AddRange(Application.OpenForms.Cast<Form>().Where(f => f != window && !(f is DocumentBase)).Select(f => f.Text));
                documents.AddRange(window.GetDocumentsList().Cast<IDocument>().Select(d => d.GetDocumentType()));
                window.BeginInvoke(new MethodInvoker(window.Close));
            };
            timer.Start();
            Application.Run(window);
            timer.Dispose();

            // Trim turns &Settings... into Settings, checked by that title; &Diagnostics becomes
            // Diagnostics, so its wizard is looked for under the title Express3D.
            if (documentType == DOCUMENTTYPE.UNKNOWN)
                Assert.Contains(item.Trim('&', '.') == "Settings" ? "Settings" : "Express3D", screens);
            else
                Assert.Equal(new[] { documentType }, documents);
        }
    }
}
