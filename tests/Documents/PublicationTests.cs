/*
 * Drives the publication editor with no real user. A FakeShell with two insert tools hosts a new
 * EsPublicationDocument, private controls are reached by reflection, and Control's protected mouse
 * handlers are invoked to imitate a drag. The first test checks the starting template page, draws
 * a text box and a picture box, then inserts and deletes pages until none is left and the insert
 * tool turns off. The second checks that starting one insert tool while another is active replaces
 * it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRARINIX.Documents;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using Infragistics.Win.UltraWinTabControl;
using Xunit;

namespace Tests.Documents
{
    // The publication editor: a new publication, its template pages and boxes drawn with the
    // insert tools (its saving to .espub and .xps is WPF, which Mono does not run).
    public class PublicationTests
    {
        /// <summary>
        /// Reads a private instance field by name; a misspelt name makes GetField return null, so
        /// GetValue throws and the test fails.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>
        /// Invokes Control's protected OnMouseDown, OnMouseMove or OnMouseUp, so the control's
        /// handlers run as for a left-button event at (x, y); what must be Down, Move or Up.
        /// </summary>
        static void Mouse(Control c, string what, int x, int y)
        {
            typeof(Control).GetMethod("OnMouse" + what, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void NewPublicationGetsATemplatePage_AndTheInsertToolsDrawBoxesOnIt()
        {
            var shell = new FakeShell("InsertTextBox", "InsertPictureBox");
            // An empty path with DOCUMENTSTATE.NEW makes a new publication, which must start with
            // one page on the first template.
            var doc = shell.Open(new EsPublicationDocument(string.Empty, DOCUMENTSTATE.NEW));
            var pubCtrl = Field<EsPublicationCtrl>(doc, "esPublicationCtrl");
            Assert.Equal(1, pubCtrl.PageCount);
            var page = (EsPresentationCtrl)pubCtrl.GetActiveTreeItem().PresentationPage;
            Assert.Equal(TEMPLATES.TEMPLATE_1, page.SelectedTemplate);
            Assert.True(shell.Menu.Tools["InsertTextBox"].SharedProps.Enabled);

            string dll = typeof(EsPublicationDocument).Assembly.Location;
            // The feature is named by the assembly path and a type-qualified name, and the tool
            // passed in is the shell's own menu tool.
            doc.ProcessFeature(dll, "DRARINIX.Documents.EsPublishDocument.InsertTextBox", shell.Menu.Tools["InsertTextBox"], null);
            Assert.Equal("InsertTextBox", pubCtrl.ActiveFeatureName);
            var tabPage = Field<UltraTabPageControl>(page, "ultraTabPageControl1");
            // Counting before the drag lets the assertion below check that exactly one control was
            // added.
            int boxes = tabPage.Controls.Count;
            // A drag from (100,500) to (300,600) spans 200 by 100; the box lands 4 pixels in on
            // every side, so X=104, Y=504, width 200-8=192 and height 100-8=92.
            Mouse(tabPage, "Down", 100, 500);
            Mouse(tabPage, "Move", 300, 600);
            Mouse(tabPage, "Up", 300, 600);
            // The first text box drawn on template 1 is named t1TextBox1; Single throws if there
            // is none or more than one.
            var box = tabPage.Controls.OfType<DRARINIXRichTextBox>().Single(b => b.Name == "t1TextBox1");
            Assert.Equal(boxes + 1, tabPage.Controls.Count);
            Assert.Equal(new System.Drawing.Rectangle(104, 504, 192, 92), box.Bounds);
            // The tool ends after one box and the drawn box shows its placeholder.
            Assert.Null(pubCtrl.ActiveFeatureName);
            Assert.True(box.ShowNullText);

            doc.ProcessFeature(dll, "DRARINIX.Documents.EsPublishDocument.InsertPictureBox", shell.Menu.Tools["InsertPictureBox"], null);
            // A click with no movement draws nothing: the count stays at the one box drawn so far.
            Mouse(tabPage, "Down", 50, 50);
            Mouse(tabPage, "Up", 50, 50);
            Assert.Equal(boxes + 1, tabPage.Controls.Count);
            // The picture tool is still active after the empty click, so a real drag then draws
            // t1PictureBox1.
            Mouse(tabPage, "Down", 50, 50);
            Mouse(tabPage, "Move", 150, 150);
            Mouse(tabPage, "Up", 150, 150);
            Assert.Single(tabPage.Controls.OfType<EsPictureBox>().Where(p => p.Name == "t1PictureBox1"));

            // The inserted page comes second, with the zero-based index 1.
            var third = pubCtrl.InsertPage(TEMPLATES.TEMPLATE_5);
            Assert.Equal(2, pubCtrl.PageCount);
            Assert.Equal(1, third.PageIndex);
            // After deleting the active page, the one that remains is active and numbered 0.
            pubCtrl.DeletePage(pubCtrl.GetActiveTreeItem());
            Assert.Equal(1, pubCtrl.PageCount);
            Assert.Equal(0, ((EsPresentationCtrl)pubCtrl.GetActiveTreeItem().PresentationPage).PageIndex);
            // With the last page gone there is nowhere to draw, and the insert text tool is
            // disabled.
            pubCtrl.DeletePage(pubCtrl.GetActiveTreeItem());
            Assert.Equal(0, pubCtrl.PageCount);
            Assert.False(shell.Menu.Tools["InsertTextBox"].SharedProps.Enabled);
            doc.Close();
        }

        [Fact]
        public void AnInsertToolStartedWhileAnotherIsActive_TakesItsPlace()
        {
            var shell = new FakeShell("InsertTextBox", "InsertPictureBox");
            var doc = shell.Open(new EsPublicationDocument(string.Empty, DOCUMENTSTATE.NEW));
            var pubCtrl = Field<EsPublicationCtrl>(doc, "esPublicationCtrl");
            var page = (EsPresentationCtrl)pubCtrl.GetActiveTreeItem().PresentationPage;
            var tabPage = Field<UltraTabPageControl>(page, "ultraTabPageControl1");
            string dll = typeof(EsPublicationDocument).Assembly.Location;
            // Both tools are started back to back with no drawing in between.
            doc.ProcessFeature(dll, "DRARINIX.Documents.EsPublishDocument.InsertTextBox", shell.Menu.Tools["InsertTextBox"], null);
            doc.ProcessFeature(dll, "DRARINIX.Documents.EsPublishDocument.InsertPictureBox", shell.Menu.Tools["InsertPictureBox"], null);
            Assert.Equal("InsertPictureBox", pubCtrl.ActiveFeatureName);
            Assert.Same(shell.Menu.Tools["InsertPictureBox"], doc.FeatureTool);
            // The drag makes a picture box rather than a text box, and the tool then ends.
            Mouse(tabPage, "Down", 50, 50);
            Mouse(tabPage, "Move", 150, 150);
            Mouse(tabPage, "Up", 150, 150);
            Assert.Single(tabPage.Controls.OfType<EsPictureBox>().Where(p => p.Name == "t1PictureBox1"));
            Assert.Null(pubCtrl.ActiveFeatureName);
            doc.Close();
        }
    }
}
