using System.IO;
using System.Linq;
using System.Windows.Forms;
using DRARINIX.CADDocuments;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using UnifiedInterop;
using Xunit;
using static Tests.CADDocuments.DocumentJobsTests;
using static Tests.TalviNix.ToolsOnModelTests;

namespace Tests.CADDocuments
{
    /// <summary>Re-linking a missing component of an assembly made in the main window.</summary>
    public class RelinkTests
    {
        // The model tree's Browse... on a missing component (marked as the translator marks a part
        // it could not find): the file located in the open dialog is read into the assembly and
        // the component stands for it.
        [Fact]
        public void Browse_RelinksTheMissingComponentToTheLocatedFile()
        {
            OnModel((window, part) =>
            {
                Document assembly = AssemblyOfThePart(window, part, out FileItemNode component);
                part.Close();
                string saved = assembly.SourceFileName;
                // Saved, closed and opened again: the tree's first component.
                FileItemNode Reopened()
                {
                    Assert.True(assembly.SaveAs(ref saved, "", "ES3D"));
                    assembly.Close();
                    window.ViewFile(new[] { saved }, false, new System.Collections.ArrayList());
                    assembly = (Document)window.GetDocumentsList()[0];
                    return assembly.GetTree().Nodes[0].Nodes.OfType<FileItemNode>().Single();
                }
                // Marked as the translator marks a part it could not find; the part's file moved.
                ((FileItemObject)component.OriginalDataObject).AddProperty(false, DRARINIXTreeNode.PROPERTY_STR.GetPropertyStr(PROPERTY.PROP_BUILD_TIMESTAMP), "Missing");
                component = Reopened();
                string moved = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(part.SourceFileName), "moved")).FullName, "block.x_b");
                File.Move(part.SourceFileName, moved);
                ToolStripItem browse = RightClick(assembly, component).Single(i => i.Text == "Browse...");
                Answer("Open", files =>
                {
                    // (Mono's dialog opens next time in the folder it showed last, and hangs if that
                    // was deleted: it goes to the root folder first and lists it.)
                    foreach (string typed in new[] { Path.GetPathRoot(moved), moved })
                    {
                        files.Controls.Cast<Control>().Last(c => c.GetType() == typeof(ComboBox)).Text = typed;
                        ((Button)files.AcceptButton).PerformClick();
                        for (int i = 0; i < 20 && files.Visible; i++, System.Threading.Thread.Sleep(25))
                            Application.DoEvents();
                    }
                });
                browse.PerformClick();
                Application.DoEvents();
                Assert.Equal(DOCUMENTSTATE.MODIFIED, assembly.DocumentState);
                FileItemNode relinked = Reopened();
                Assert.Equal(moved, relinked.GetLocation());
                Assert.Equal(0, relinked.IsFileMissing());
                Assert.DoesNotContain("Browse...", RightClick(assembly, relinked).Select(i => i.Text));
            });
        }
    }
}
