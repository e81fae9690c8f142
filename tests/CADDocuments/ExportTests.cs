using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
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
        // STL (text and binary) goes through the translator, whose stand-in writes the block's
        // facets as the kernel facets it for the view (12 triangles, in the document's
        // millimetres: the block is 40 m long), a Parasolid part through the kernel: the saved
        // file opens again as a 3D document of that name, the Parasolid part with the block's body.
        [Theory]
        [InlineData("STLT", "block.stl")]
        [InlineData("STLB", "block.stl")]
        [InlineData("PARASOLID", "copy.x_t")]
        public void SaveAs_WritesTheFileThatOpensAgain(string fileType, string name)
        {
            OnModel((window, part) =>
            {
                string saved = Path.Combine(Path.GetDirectoryName(part.SourceFileName), "out", name);
                Directory.CreateDirectory(Path.GetDirectoryName(saved));
                Assert.True(part.SaveAs(ref saved, "", fileType));
                Assert.True(File.Exists(saved));
                if (fileType == "STLT")
                {
                    string[] vertices = File.ReadAllLines(saved).Where(line => line.Trim().StartsWith("vertex")).ToArray();
                    Assert.Equal(36, vertices.Length);
                    Assert.Equal(20000, vertices.Max(line => double.Parse(line.Trim().Split(' ')[1], CultureInfo.InvariantCulture)));
                }
                if (fileType == "STLB")
                    Assert.Equal(12u, BitConverter.ToUInt32(File.ReadAllBytes(saved), 80));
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

        // A type the translator's stand-in does not write (STEP, as IGES) is refused with the
        // translator's error, whose message Save As shows, and no file is written.
        [Fact]
        public void SaveAs_TypeTheTranslatorDoesNotWriteIsRefused()
        {
            OnModel((window, part) =>
            {
                string saved = Path.Combine(Path.GetDirectoryName(part.SourceFileName), "block.stp");
                string message = null;
                Assert.False(part.SaveSelectedFile(FileDialogs.GetFilterNameFromFileType("STEP"), "", ref saved, ref message));
                Assert.Equal("The translator could not be loaded.", message);
                Assert.False(File.Exists(saved));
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
