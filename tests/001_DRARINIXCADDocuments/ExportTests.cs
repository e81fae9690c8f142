using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRARINIX.CADDocuments;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using DRARINIX.CybeLor;
using DRARINIX.MelveTor;
using Infragistics.Win.UltraWinListView;
using Xunit;
using static Tests.TalviNix.ToolsOnModelTests;

namespace Tests.CADDocuments
{
    /// <summary>A part's 3D document saved as other file types (the document's Save As) and reopened in the main window; its attached files opened.</summary>
    public class ExportTests
    {
        // STEP, STL and IGES go through the translator (its stand-in writes the tree), a Parasolid
        // part through the kernel: the saved file opens again as a 3D document of that name, the
        // Parasolid part with the block's body.
        [Theory]
        [InlineData("STEP", "block.stp")]
        [InlineData("STLT", "block.stl")]
        [InlineData("IGES", "block.igs")]
        [InlineData("PARASOLID", "copy.x_t")]
        public void SaveAs_WritesTheFileThatOpensAgain(string fileType, string name)
        {
            OnModel((window, part) =>
            {
                string saved = Path.Combine(Path.GetDirectoryName(part.SourceFileName), "out", name);
                Directory.CreateDirectory(Path.GetDirectoryName(saved));
                Assert.True(part.SaveAs(ref saved, "", fileType));
                Assert.True(File.Exists(saved));
                part.Close();
                window.ViewFile(new[] { saved }, false, new ArrayList());
                Application.DoEvents();
                Document reopened = Assert.IsType<Document>(Assert.Single(window.GetDocumentsList().Cast<object>()));
                Assert.Equal(name, reopened.GetTree().Nodes[0].Text);
                if (fileType == "PARASOLID")
                {
                    EntityItemNode body = (EntityItemNode)reopened.GetTree().Nodes[0].Nodes[0];
                    Box3D box = PsUtility.GetBoundingBox(body.GetOriginalBody());
                    Assert.Equal(new[] { 40.0, 20.0, 10.0 }, new[] { box.xmax - box.xmin, box.ymax - box.ymin, box.zmax - box.zmin });
                }
            });
        }

        // An attached picture opened from the document's attachments (their menu's Open) shows
        // as an image document.
        [Fact]
        public void AttachedPicture_OpensAsAnImageDocument()
        {
            OnModel((window, part) =>
            {
                string picture = Path.Combine(Path.GetDirectoryName(part.SourceFileName), "photo.png");
                using (var bitmap = new Bitmap(8, 8))
                    bitmap.Save(picture, ImageFormat.Png);
                part.AddToAttachListView(picture);
                var attachments = (DRARINIXListView)typeof(CADDocumentBase).GetField("drarinixAttachmentstabListView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(part);
                attachments.SelectedItems.Add(attachments.Items.Cast<UltraListViewItem>().Single());
                var menu = (ContextMenuStrip)typeof(CADDocumentBase).GetField("contextMenuStrip1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(part);
                // A click on the menu's Open (Mono's PerformClick does not raise the menu's ItemClicked).
                typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu,
                    new object[] { new ToolStripItemClickedEventArgs(menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Open")) });
                Application.DoEvents();
                IDocument image = window.GetDocumentsList().Cast<IDocument>().Last();
                Assert.Equal(DOCUMENTTYPE.IMAGE, image.GetDocumentType());
                Assert.Equal("photo.png", Path.GetFileName(((IFormatDocument)image).SourceFileName));
            });
        }
    }
}
