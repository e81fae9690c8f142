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

namespace Tests.Express3D
{
    /// <summary>The main window's File > Save As, File > Open's types, Web Page, the markup tab and where the feature tools start.</summary>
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
                ((Button)dialog.AcceptButton).PerformClick();
            });
            MenuItem(window, "Save &As...").PerformClick();
            Application.DoEvents();
        }

        static void Click(Express3DClass window, string key)
        {
            typeof(UltraToolbarsManager).GetMethod("OnToolClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(window.ApplicationMenu, new object[] { window.ApplicationMenu.Tools[key] });
        }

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
    }
}
