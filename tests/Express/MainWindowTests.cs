using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRARINIX.CADDocuments;
using DRARINIX.Documents;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.Express3D;
using DRARINIX.MelveTor;
using Infragistics.Win.UltraWinToolbars;
using Xunit;
using static Tests.CADDocuments.DocumentJobsTests;
using static Tests.TalviNix.ToolsOnModelTests;
using LicenseEntryTests = Tests.AlriVex.LicenseEntryTests;

namespace Tests.Express3D
{
    /// <summary>The main window's File > Save As, File > Open's types, Web Page, the markup tab, where the feature tools start and full screen.</summary>
    public class MainWindowTests
    {
        static ToolStripItem MenuItem(Express3DClass window, string text)
        {
            return window.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Text == text);
        }

        /// <summary>File > Save As, answered as a user would: the type chosen in the dialog's type list, the name typed.</summary>
        static void SaveAs(Express3DClass window, string type, string fileName)
        {
            Answer("Save As", dialog =>
            {
                ComboBox[] combos = dialog.Controls.Cast<Control>().Where(c => c.GetType() == typeof(ComboBox)).Cast<ComboBox>().ToArray();
                ComboBox types = combos.Single(c => c.Items.Cast<object>().Any(i => i.ToString() == type));
                types.SelectedIndex = types.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf(type);
                combos.Single(c => c != types).Text = fileName;
                // (Mono's dialog makes its pictures' thumbnails on a thread that waits for the
                // window; closed before they are made, it waits for that thread forever.)
                for (int i = 0; i < 20; i++, System.Threading.Thread.Sleep(25))
                    Application.DoEvents();
                ((Button)dialog.AcceptButton).PerformClick();
            });
            MenuItem(window, "Save &As...").PerformClick();
            Application.DoEvents();
            // Mono's file dialogs open in the folder the last one opened in (kept per user) and
            // hang where it was deleted, as the model's folder will be: a dialog opened in a
            // folder that stays, and cancelled, leaves that one.
            Answer("Open", folder => folder.Close());
            string stays = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Express3D.Dialogs")).FullName;
            using (OpenFileDialog dialog = new OpenFileDialog { InitialDirectory = stays })
                dialog.ShowDialog();
        }

        /// <summary>The button of the tool key in a toolbar or the ribbon, as a user sees it.</summary>
        static ToolStripItem Button(Control parent, string key)
        {
            foreach (Control control in parent.Controls)
            {
                ToolStripItem item = control is ToolStrip strip ? strip.Items.Cast<ToolStripItem>().FirstOrDefault(i => (i.Tag as ToolBase)?.Key == key) : null;
                if ((item = item ?? Button(control, key)) != null)
                    return item;
            }
            return null;
        }

        /// <summary>Clicks the ribbon's button of the tool key, as a user does.</summary>
        static void Click(Control parent, string key) => Button(parent, key).PerformClick();

        // An assembly made with New Assembly, with the part inserted, saved with File > Save As as
        // ES3D, opens again with its component.
        [Fact]
        public void SaveAs_WritesTheAssemblyThatReopensWithItsComponent()
        {
            OnModel((window, part) =>
            {
                Document assembly = AssemblyOfThePart(window, part, out FileItemNode component);
                window.SetActiveDocument(assembly);
                Application.DoEvents();
                string saved = Path.Combine(Path.GetDirectoryName(assembly.SourceFileName), "saved.ES3D");
                SaveAs(window, "EnSuite CAD Files (*.ES3D)", saved);
                Assert.True(File.Exists(saved));
                window.ViewFile(new[] { saved }, false, new ArrayList());
                Document reopened = (Document)window.GetDocumentsList().Cast<object>().Last();
                Assert.Equal(saved, reopened.SourceFileName);
                FileItemNode reread = Assert.Single(reopened.GetTree().Nodes[0].Nodes.OfType<FileItemNode>());
                Assert.Equal("block.x_b", reread.Text);
            });
        }

        // A publication's Save As offers its type; its writing is WPF, which Mono does not load:
        // the save answers false and the program goes on.
        [Fact]
        public void SaveAs_OfAPublication_WhereWpfIsMissing_LeavesTheProgramRunning()
        {
            OnModel((window, part) =>
            {
                MenuItem(window, "&Publication").PerformClick();
                Application.DoEvents();
                EsPublicationDocument publication = Assert.IsType<EsPublicationDocument>(window.GetDocumentsList().Cast<object>().Last());
                SaveAs(window, "EnSuite Publication Files (*.espub)", Path.Combine(Path.GetDirectoryName(part.SourceFileName), "notes.espub"));
                Assert.Same(publication, window.ActiveMdiChild);
            });
        }

        // The 3D document's Save As offers the picture types: the view is written as a picture.
        [Fact]
        public void SaveAs_WritesTheViewOfABlockAsAPicture()
        {
            OnModel((window, part) =>
            {
                string picture = Path.Combine(Path.GetDirectoryName(part.SourceFileName), "view.png");
                SaveAs(window, "Image Files (*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.tif)", picture);
                using (Bitmap image = new Bitmap(picture))
                using (Bitmap view = part.DisplayControl.GetDocumentBitMap())
                {
                    Assert.Equal(view.Size, image.Size);
                    Assert.NotEqual(image.GetPixel(1, image.Height / 2), image.GetPixel(image.Width / 2, image.Height / 2));
                }
            });
        }

        /// <summary>A small picture beside the model.</summary>
        static string Picture(Document part, string name = "picture.png")
        {
            string picture = Path.Combine(Path.GetDirectoryName(part.SourceFileName), name);
            using (Bitmap bitmap = new Bitmap(400, 300))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                bitmap.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
            }
            return picture;
        }

        /// <summary>The picture opened in the window, as its active document.</summary>
        static ImageDocument OpenPicture(Express3DClass window, Document part, string name = "picture.png")
        {
            window.ViewFile(new[] { Picture(part, name) }, false, new ArrayList());
            Application.DoEvents();
            return Assert.IsType<ImageDocument>(window.GetDocumentsList().Cast<object>().Last());
        }

        /// <summary>A drag on the picture with the left button.</summary>
        static void Drag(ImageDocument image, int x1, int y1, int x2, int y2)
        {
            foreach (var step in new[] { Tuple.Create("Down", x1, y1), Tuple.Create("Move", x2, y2), Tuple.Create("Up", x2, y2) })
                typeof(Control).GetMethod("OnMouse" + step.Item1, BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(image.ImageControl.m_PictureBox, new object[] { new MouseEventArgs(MouseButtons.Left, 1, step.Item2, step.Item3, 0) });
            Application.DoEvents();
        }

        // File > Open lists the types the program reads (not those it only writes) and lists the
        // files of the type chosen; the picture chosen opens as an image document.
        [Fact]
        public void OpenDialog_ListsTheReadableTypes_AndFiltersTheFilesByThem()
        {
            OnModel((window, part) =>
            {
                string picture = Picture(part);
                string[] types = null, pictures = null, models = null;
                string Image = "Image Files (*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.tif)", Parasolid = "Parasolid Files (*.x_t;*.x_b;*.xmt_txt;*.xmt_bin)";
                Answer("Open", dialog =>
                {
                    dialog.Controls.OfType<TextBox>().Single().Text = Path.GetDirectoryName(picture);
                    ((Button)dialog.AcceptButton).PerformClick();
                    ComboBox type = dialog.Controls.OfType<ComboBox>().Single();
                    ListView files = dialog.Controls.OfType<ListView>().Single();
                    Func<string[]> listed = () => files.Items.Cast<ListViewItem>().Where(i => File.Exists((string)i.Tag)).Select(i => i.Text).ToArray();
                    types = type.Items.Cast<string>().ToArray();
                    type.SelectedItem = Parasolid;
                    models = listed();
                    type.SelectedItem = Image;
                    pictures = listed();
                    files.Items.Cast<ListViewItem>().Single(i => i.Text == "picture.png").Selected = true;
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                MenuItem(window, "&Open...").PerformClick();
                Application.DoEvents();

                Assert.Contains("EnSuite CAD Files (*.ES3D)", types);
                Assert.Contains("STL Files (*.stl)", types);
                Assert.DoesNotContain("3D PDF Files (*.pdf)", types);
                Assert.Equal(new[] { "block.x_b" }, models);
                Assert.Equal(new[] { "picture.png" }, pictures);
                ImageDocument image = Assert.IsType<ImageDocument>(window.GetDocumentsList().Cast<object>().Last());
                Assert.Equal(picture, image.SourceFileName);
            });
        }

        // Documents > Web Page opens with its address bar; the address typed is gone to.
        [Fact]
        public void WebPage_TakesATypedAddress()
        {
            OnModel((window, part) =>
            {
                string page = Path.Combine(Path.GetDirectoryName(part.SourceFileName), "page.html");
                File.WriteAllText(page, "<html><body>page</body></html>");
                MenuItem(window, "&Web Page").PerformClick();
                Application.DoEvents();
                WebPageDocument web = Assert.IsType<WebPageDocument>(window.GetDocumentsList().Cast<object>().Last());
                Assert.True(web.Controls.Find("m_AddressPanel", true).Single().Visible);
                Control address = web.Controls.Find("m_cmbAddress", true).Single();
                address.Text = new Uri(page).AbsoluteUri;
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(address, new object[] { new KeyEventArgs(Keys.Return) });
                Application.DoEvents();
                Assert.Contains(new Uri(page).AbsoluteUri, ((ComboBox)address).Items.Cast<string>());
                web.Close();
            });
        }

        // A picture opened in the window is marked up with the Markup tab's tools: a line in the
        // pen colour chosen and a rectangle, Undo takes the rectangle away, and Save As writes the
        // marked picture.
        [Fact]
        public void MarkupTab_MarksUpAPicture_ThatSaveAsWrites()
        {
            OnModel((window, part) =>
            {
                ImageDocument image = OpenPicture(window, part);
                // The pen colour, as the colour picker's dialog sets it.
                ((PopupColorPickerTool)window.ApplicationMenu.Tools["MarkUp PenColor"]).SelectedColor = Color.Green;
                Click(window, "Line");
                Drag(image, 20, 20, 120, 20);
                Click(window, "Rectangle");
                Drag(image, 40, 60, 140, 120);
                Assert.Equal(2, image.ImageControl.IMarkUpList.Count);
                Click(window, "Undo");
                Assert.Equal(1, image.ImageControl.IMarkUpList.Count);
                Assert.Equal("LINE", image.ImageControl.IMarkUpList[0].Name);

                string saved = Path.Combine(Path.GetDirectoryName(part.SourceFileName), "marked.png");
                SaveAs(window, "Image Files (*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.tif)", saved);
                using (Bitmap written = new Bitmap(saved))
                {
                    Assert.Equal(new Size(400, 300), written.Size);
                    Assert.Equal(Color.Green.ToArgb(), written.GetPixel(30, 10).ToArgb());
                    Assert.Equal(Color.White.ToArgb(), written.GetPixel(30, 200).ToArgb());
                }
            });
        }

        // Each Draw tool clicked once starts, ending the one in use, whose button no longer
        // shows checked (a checked button clicked again would only end its tool).
        [Fact]
        public void MarkupTab_DrawToolClickedOnce_DrawsOnTheNextDrag_WithOnlyItsButtonChecked()
        {
            OnModel((window, part) =>
            {
                ImageDocument image = OpenPicture(window, part);
                string[] draw = { "Line", "Rectangle", "Rounded Rectangle", "Ellipse", "Cloud", "Text", "Select", "Crop" };
                string[] clicked = { "Ellipse", "Cloud", "Ellipse", "Rectangle", "Line" };
                for (int i = 0; i < clicked.Length; i++)
                {
                    Click(window, clicked[i]);
                    Drag(image, 20, 20, 120, 90);
                    Assert.Equal(i + 1, image.ImageControl.IMarkUpList.Count);
                    Assert.Equal(new[] { clicked[i] }, draw.Where(key => ToolbarUtility.GetToolCheckedState(window.ApplicationMenu, key)));
                }
            });
        }

        // The Draw and Pen buttons, shared by the pictures, show the tool and arrow heads of the
        // picture made active, also when the one in front closes; a picture closed leaves its
        // tool's button unchecked, so that one click on it starts the tool in the next picture.
        [Fact]
        public void MarkupTab_ButtonsShowTheActivePicturesTool_AndNotAClosedOnes()
        {
            OnModel((window, part) =>
            {
                string[] keys = { "Line", "Rectangle", "Rounded Rectangle", "Ellipse", "Cloud", "Text", "Select", "Crop", "None", "SingleHead", "DoubleHead" };
                Func<string[]> shown = () => keys.Where(key => ToolbarUtility.GetToolCheckedState(window.ApplicationMenu, key)).ToArray();
                ImageDocument first = OpenPicture(window, part);
                Click(window, "SingleHead");
                Click(window, "Rectangle");
                ImageDocument second = OpenPicture(window, part, "second.png");
                Click(window, "Ellipse");
                window.SetActiveDocument(first);
                Application.DoEvents();
                Assert.Equal(new[] { "Rectangle", "SingleHead" }, shown());
                window.SetActiveDocument(second);
                Application.DoEvents();
                Assert.Equal(new[] { "Ellipse", "None" }, shown());
                Click(window, "Rectangle");
                second.Close();
                Application.DoEvents();
                Assert.Equal(new[] { "Rectangle", "SingleHead" }, shown());
                first.Close();
                Application.DoEvents();
                Assert.DoesNotContain("Rectangle", shown());
                ImageDocument third = OpenPicture(window, part, "third.png");
                Click(window, "Rectangle");
                Drag(third, 20, 20, 120, 90);
                Assert.Equal("RECTANGLE", third.ImageControl.IMarkUpList[0].Name);
            });
        }

        // A Tools-tab tool clicked while a picture is the active document starts nothing there.
        [Fact]
        public void FeatureTool_StartsNothingInAPicture()
        {
            OnModel((window, part) =>
            {
                ImageDocument image = OpenPicture(window, part);
                window.InfrastructureItemsToolClick(window.ApplicationMenu, new ToolClickEventArgs(window.ApplicationMenu.Tools["Distance/Angle"]));
                Application.DoEvents();
                Assert.Null(image.ActiveFeature);
                Assert.Null(part.ActiveFeature);
            });
        }

        /// <summary>F11 pressed in the view: the key press as the message loop hands it to the control that has the focus.</summary>
        static void PressF11(Document part)
        {
            Message f11 = Message.Create(part.DisplayControl.Handle, 0x100, (IntPtr)Keys.F11, IntPtr.Zero);
            part.DisplayControl.PreProcessMessage(ref f11);
            Application.DoEvents();
        }

        // The view's FullScreen button puts the window in full screen, the button checked with the
        // tooltip to leave it; F11 pressed in the view brings the window back as it was, and the
        // button follows.
        [Fact]
        public void FullScreen_ByTheViewsButton_AndBackByF11()
        {
            OnModel((window, part) =>
            {
                Rectangle windowed = window.Bounds;
                ToolStripButton button = (ToolStripButton)Button(part, "FullScreen");
                button.PerformClick();
                Application.DoEvents();
                Assert.True(window.IsFullScreenMode);
                Assert.Equal(Screen.FromControl(window).Bounds, window.Bounds);
                Assert.True(button.Checked);
                Assert.Equal("Exit full screen mode (F11)", button.ToolTipText);
                PressF11(part);
                Assert.False(window.IsFullScreenMode);
                Assert.Equal(windowed, window.Bounds);
                Assert.False(button.Checked);
                Assert.Equal("Full screen mode (F11)", button.ToolTipText);
            });
        }

        // With the Wall Thickness panel up over a window off the screen's corner, F11 into full
        // screen and back each leave the panel where a move of the window puts it: at its place
        // in the document (up to the border inset of its first showing), not where the window was.
        [Fact]
        public void FullScreen_AndBack_KeepTheFeaturePanelInItsPlaceInTheDocument()
        {
            OnModel((window, part) =>
            {
                window.WindowState = FormWindowState.Normal;
                window.Bounds = new Rectangle(40, 30, 1200, 800);
                Application.DoEvents();
                Start(window, "Wall Thickness");
                Form panel = Application.OpenForms.OfType<FloatingFeatureForm>().Single();
                Func<Size> offset = () => (Size)panel.Location - (Size)part.PointToScreen(Point.Empty);
                Size shown = offset();
                foreach (bool fullScreen in new[] { true, false })
                {
                    PressF11(part);
                    Assert.Equal(fullScreen, window.IsFullScreenMode);
                    Size placed = offset();
                    Assert.InRange(shown.Width - placed.Width, 0, SystemInformation.Border3DSize.Width);
                    Assert.InRange(shown.Height - placed.Height, 0, SystemInformation.Border3DSize.Width);
                }
            });
        }

        // The refused licence's error page shows the server's message, not the page's mode.
        [Fact]
        public void LicencePage_ShowsTheMessageWithoutThePagesMode()
        {
            int port = LicenseEntryTests.FreePort();
            LicenseEntryTests.PointClientAt(LicenseEntryTests.ServiceUrl(port));
            var window = new Express3DClass(new string[0]);
            var pages = new System.Collections.Generic.List<string>();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form page in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    pages.Add((string)page.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page));
                    page.Close();
                }
            };
            window.Shown += (s, e) => window.BeginInvoke(new MethodInvoker(window.Close));
            timer.Start();
            using (new LicenceServer.LicenceServer("http://localhost:" + port + "/"))
                Application.Run(window);
            timer.Dispose();

            string text = Assert.Single(pages);
            Assert.StartsWith(LicenceServer.LicenceServer.Refusal, text);
        }
    }
}
