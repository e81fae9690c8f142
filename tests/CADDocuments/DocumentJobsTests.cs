using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRARINIX.CADDocuments;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.Express3D;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using Infragistics.Win.UltraWinToolbars;
using Xunit;
using static Tests.TalviNix.ToolsOnModelTests;

namespace Tests.CADDocuments
{
    /// <summary>The 3D document's jobs, on a part the program's main window opened (and an assembly made there).</summary>
    public class DocumentJobsTests
    {
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>File > New assembly beside the part, opened as a second document.</summary>
        static Document NewAssembly(Express3DClass window, Document part)
        {
            window.CreateAssembly(Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(part.SourceFileName), "asm")).FullName, "frame.ES3D"));
            return (Document)window.GetDocumentsList()[1];
        }

        /// <summary>A new assembly with the part inserted as its component.</summary>
        internal static Document AssemblyOfThePart(Express3DClass window, Document part, out FileItemNode component)
        {
            Document assembly = NewAssembly(window, part);
            FileItemNode root = (FileItemNode)assembly.GetTree().Nodes[0];
            assembly.AddSelectedFileToTheNode(root, part.SourceFileName, null);
            Application.DoEvents();
            component = root.Nodes.OfType<FileItemNode>().SingleOrDefault();
            return assembly;
        }

        /// <summary>Answers the modal window titled title, once, when it shows.</summary>
        internal static void Answer(string title, Action<Form> answer)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Text == title);
                if (form == null)
                    return;
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        /// <summary>The item a user clicks for the tool key, on the tool strips under the control.</summary>
        static ToolStripItem Tool(Control parent, string key)
        {
            foreach (Control control in parent.Controls)
            {
                ToolStripItem item = control is ToolStrip strip ? strip.Items.Cast<ToolStripItem>().FirstOrDefault(i => (i.Tag as ToolBase)?.Key == key) : Tool(control, key);
                if (item != null)
                    return item;
            }
            return null;
        }

        /// <summary>Right-clicks the node in the model tree; the items of the menu that shows.</summary>
        internal static ToolStripItem[] RightClick(Document document, TreeNode node)
        {
            DRARINIXTree tree = document.GetTree();
            Rectangle bounds = node.Bounds;
            typeof(Control).GetMethod("OnMouseDown", Hidden).Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Right, 1, bounds.X + 2, bounds.Y + 2, 0) });
            var manager = (UltraToolbarsManager)typeof(CADDocumentBase).GetField("documentToolbarsManager", Hidden).GetValue(document);
            var menu = (ContextMenuStrip)typeof(PopupMenuTool).GetField("shownMenu", Hidden).GetValue(manager.Tools["TreeContextMenu"]);
            return menu.Items.Cast<ToolStripItem>().Where(i => i.Available).ToArray();
        }

        // Insert Component (the assembly tool's OK): the part becomes a component of the new
        // assembly, read by the translator program into the assembly's project.
        [Fact]
        public void InsertComponent_AddsThePartToTheAssembly()
        {
            OnModel((window, part) =>
            {
                Document assembly = AssemblyOfThePart(window, part, out FileItemNode component);
                Assert.Equal("block.x_b", component.Text);
                Assert.Equal(part.SourceFileName, component.GetLocation());
                Assert.Equal(DOCUMENTSTATE.MODIFIED, assembly.DocumentState);
            });
        }

        // Insert Component's rules: a file of a type that is no model, or one named as the
        // assembly (a cyclic assembly), is refused (with a message) and leaves the assembly as it was.
        [Fact]
        public void InsertComponent_RefusesOtherTypesAndCyclicFiles()
        {
            OnModel((window, part) =>
            {
                Document assembly = NewAssembly(window, part);
                DOCUMENTSTATE state = assembly.DocumentState;
                string folder = Path.GetDirectoryName(part.SourceFileName);
                File.WriteAllText(Path.Combine(folder, "note.txt"), "");
                File.Copy(part.SourceFileName, Path.Combine(folder, "frame.x_b"));
                foreach (string file in new[] { "note.txt", "frame.x_b" })
                    assembly.AddSelectedFileToTheNode((FileItemNode)assembly.GetTree().Nodes[0], Path.Combine(folder, file), null);
                Assert.Empty(assembly.GetTree().Nodes[0].Nodes.OfType<FileItemNode>());
                Assert.Equal(state, assembly.DocumentState);
            });
        }

        // The model tree's menu: a right-click on a component offers what fits it; Open opens the
        // component in a 3D document of its own.
        [Fact]
        public void TreeMenu_OpensTheComponentInItsOwnDocument()
        {
            OnModel((window, part) =>
            {
                Document assembly = AssemblyOfThePart(window, part, out FileItemNode component);
                part.Close();
                ToolStripItem[] menu = RightClick(assembly, component);
                Assert.Equal(new[] { "&Open / Edit", "Expand", "Collapse", "Hide", "Exclude", "Properties" }, menu.Select(i => i.Text));
                menu[0].PerformClick();
                Application.DoEvents();
                Document opened = Assert.IsType<Document>(window.GetDocumentsList()[1]);
                Assert.Equal("block.x_b", opened.GetTree().Nodes[0].Text);
            });
        }

        // Print (File > Print...): the print dialog prints the document, which draws its view on
        // each page a printer gives: centred at its own size where it fits the margins, else
        // scaled to the margins' width. (Mono has no printer here: bitmap pages stand in.)
        [Fact]
        public void Print_DrawsTheViewCentredOrScaledToTheMargins()
        {
            OnModel((window, part) =>
            {
                string documentName = null;
                Size view = Size.Empty;
                var drawn = new List<Rectangle>();
                Answer("Print", dialog =>
                {
                    PrintDocument printed = ((PrintDialog)dialog.GetType().GetField("owner", Hidden).GetValue(dialog)).Document;
                    documentName = printed.DocumentName;
                    view = part.DisplayControl.GetDocumentBitMap().Size;
                    foreach (Rectangle margins in new[] { new Rectangle(50, 50, view.Width + 200, view.Height + 100), new Rectangle(20, 20, view.Width / 2, view.Height) })
                    {
                        var page = new Bitmap(margins.Right + 50, margins.Bottom + 50);
                        using (Graphics graphics = Graphics.FromImage(page))
                        {
                            graphics.Clear(Color.White);
                            typeof(PrintDocument).GetMethod("OnPrintPage", Hidden).Invoke(printed, new object[] {
                                new PrintPageEventArgs(graphics, margins, new Rectangle(Point.Empty, page.Size), new PageSettings()) });
                        }
                        drawn.Add(Inked(page));
                    }
                    dialog.Close();
                });
                window.MainMenuStrip.Items.Cast<ToolStripMenuItem>().First().DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "&Print...").PerformClick();
                Assert.Equal("block.x_b", documentName);
                // (The view's lowest rows may be as white as the page: its top and width place it.)
                Assert.Equal(new[] { new Point(150, 100), new Point(20, 20 + (view.Height - view.Height / 2) / 2) }, drawn.Select(r => r.Location));
                Assert.Equal(new[] { view.Width, view.Width / 2 }, drawn.Select(r => r.Width));
            });
        }

        // A view wider than the margins but relatively taller prints scaled to the margins' height,
        // centred across them, all on the page.
        [Fact]
        public void Print_ScalesARelativelyTallViewToTheMarginsHeight()
        {
            OnModel((window, part) =>
            {
                Size view = part.DisplayControl.GetDocumentBitMap().Size;
                var margins = new Rectangle(20, 20, view.Width / 2, view.Height / 4);
                var page = new Bitmap(margins.Right + 50, margins.Bottom + 50);
                using (Graphics graphics = Graphics.FromImage(page))
                {
                    graphics.Clear(Color.White);
                    CCECADDocumentUtilities.DrawPrintDocument(null, new PrintPageEventArgs(graphics, margins, new Rectangle(Point.Empty, page.Size), new PageSettings()), part.DisplayControl);
                }
                // (The view's lowest rows may be as white as the page: its top and width place it.)
                int width = Convert.ToInt32((double)view.Width / view.Height * margins.Height);
                Rectangle drawn = Inked(page);
                Assert.Equal(new[] { 20 + (margins.Width - width) / 2, 20, width }, new[] { drawn.X, drawn.Y, drawn.Width });
            });
        }

        /// <summary>The bounds of what is drawn on a white page.</summary>
        static Rectangle Inked(Bitmap page)
        {
            int left = page.Width, top = page.Height, right = -1, bottom = -1;
            for (int y = 0; y < page.Height; y++)
                for (int x = 0; x < page.Width; x++)
                    if (page.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                    {
                        left = Math.Min(left, x); top = Math.Min(top, y); right = Math.Max(right, x); bottom = Math.Max(bottom, y);
                    }
            return Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }

        // Attachments: the tool's dialog adds a file to the document's project and list, and OK
        // marks the document modified.
        [Fact]
        public void Attachments_AddsAFileToTheDocument()
        {
            OnModel((window, part) =>
            {
                string note = Path.Combine(Path.GetDirectoryName(part.SourceFileName), "note.txt");
                File.WriteAllText(note, "drawing notes");
                Answer("Attachments", dialog =>
                {
                    Answer("Open", files =>
                    {
                        // Mono's file dialog: the file name box follows the file type box.
                        files.Controls.Cast<Control>().Last(c => c.GetType() == typeof(ComboBox)).Text = note;
                        ((Button)files.AcceptButton).PerformClick();
                    });
                    dialog.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().Single(b => b.Text == "Add...").PerformClick();
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                Tool(part, "Attachments").PerformClick();
                var attachments = (DRARINIXListView)typeof(CADDocumentBase).GetField("drarinixAttachmentstabListView", Hidden).GetValue(part);
                Assert.Equal("note.txt", Assert.Single(attachments.Items.Cast<Infragistics.Win.UltraWinListView.UltraListViewItem>()).Text);
                Assert.Equal(DOCUMENTSTATE.MODIFIED, part.DocumentState);
            });
        }

        // Entity search: text typed in the search box lists the tree's entities whose names hold it
        // (in any case); a click on a listed body (a type whose tree key the search keeps no
        // highlight for) leaves the results and the tree's selection as they were; no match says so.
        [Fact]
        public void EntitySearch_ListsTheMatchingEntities()
        {
            OnModel((window, part) =>
            {
                var search = (Control)typeof(CADDocumentBase).GetField("drarinixSearchEditBox", Hidden).GetValue(part);
                var found = (DRARINIXListView)typeof(CADDocumentBase).GetField("drarinixEntityListView", Hidden).GetValue(part);
                string body = part.GetTree().Nodes[0].Nodes[0].Text;
                search.Text = body.Substring(0, 3).ToUpper();
                Assert.True(found.Visible);
                Assert.Equal(new[] { body }, found.Items.Cast<Infragistics.Win.UltraWinListView.UltraListViewItem>().Select(i => i.Text));
                Rectangle item = found.GetItemRectangle(0);
                typeof(Control).GetMethod("OnMouseDown", Hidden).Invoke(found, new object[] { new MouseEventArgs(MouseButtons.Left, 1, item.X + 2, item.Y + 2, 0) });
                Assert.Equal(new[] { body }, found.Items.Cast<Infragistics.Win.UltraWinListView.UltraListViewItem>().Select(i => i.Text));
                Assert.Empty(part.GetTree().SelectedNodes);
                search.Text = "no such entity";
                Assert.Equal(new[] { "No entities found" }, found.Items.Cast<Infragistics.Win.UltraWinListView.UltraListViewItem>().Select(i => i.Text));
            });
        }

        // Show/hide of datums: the C-Sys tool hides the assembly's coordinate system and shows it again.
        [Fact]
        public void DatumTool_HidesAndShowsTheCoordinateSystems()
        {
            OnModel((window, part) =>
            {
                Document assembly = NewAssembly(window, part);
                RefCoordSysNode csys = assembly.GetTree().Nodes[0].Nodes.OfType<RefCoordSysNode>().Single();
                var states = new List<int>();
                ToolStripItem tool = Tool(assembly, "C-Sys");
                tool.PerformClick();
                states.Add(csys.ISVISIBILE);
                tool.PerformClick();
                states.Add(csys.ISVISIBILE);
                Assert.Equal(new[] { 0, -1 }, states);
            });
        }

        // Model compare (the parts compare dialog's OK): a compare document of the two parts, with
        // the compare feature running in it.
        [Fact]
        public void ModelCompare_OpensACompareDocumentOfTwoParts()
        {
            OnModel((window, part) =>
            {
                string copy = Path.Combine(Path.GetDirectoryName(part.SourceFileName), "block2.x_b");
                File.Copy(part.SourceFileName, copy);
                window.ViewFile(new[] { copy }, false, new System.Collections.ArrayList());
                Document second = (Document)window.GetDocumentsList()[1];
                IDocument compare = window.CreateDocument(DOCUMENTTYPE.MODELCOMPARE, new object[] { part, second, 0, 0 });
                window.AddDocument(compare);
                Application.DoEvents();
                Assert.Equal(DOCUMENTTYPE.MODELCOMPARE, compare.GetDocumentType());
                Assert.Equal("block.x_b", ((Form)compare).Text);
                Assert.True(((Form)compare).Visible);
                var feature = (Control)typeof(ModelCompareDocument).GetField("ActiveFeature", Hidden).GetValue(compare);
                Assert.Equal("DRARINIXPartsCompare", feature.GetType().Name);
                Assert.True(feature.Visible && feature.FindForm() == compare);
            });
        }
    }
}
