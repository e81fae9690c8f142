using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DRARINIX.Documents;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Tests.Documents
{
    // Web, help and support pages on a page the test writes, and the office/PDF document on a report.
    public class WebDocumentTests : IDisposable
    {
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "web_" + Guid.NewGuid().ToString("N"));

        public WebDocumentTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        string Page(string name)
        {
            string path = Path.Combine(m_dir, name);
            File.WriteAllText(path, "<html><head><title>" + name + "</title></head><body>page</body></html>");
            return new Uri(path).AbsoluteUri;
        }

        [Fact]
        public void WebPageOpens_AndIsKeptInRecentPages_ButHelpAndSupportPagesAreNot()
        {
            var shell = new FakeShell("GoForward", "GoBackward", "Stop", "Refresh");
            string url = Page("web.html");
            var web = shell.Open(new WebPageDocument(url));
            Assert.Equal(DOCUMENTTYPE.BROWSER, web.GetDocumentType());
            Assert.Equal(url, GeneralSettings.RecentPageList.Pages[0]);
            shell.Click("Refresh");
            shell.Click("Stop");
            web.Close();
            // A closed page no longer answers the ribbon: clicked off, "Browser Toolbar" would hide
            // the navigation toolbar through the page's handler.
            var toolbar = new UltraToolbar("Browser Toolbar");
            shell.Menu.Toolbars.Add(toolbar);
            shell.Menu.Tools.Add(new StateButtonTool("Browser Toolbar"));
            shell.Click("Browser Toolbar");
            Assert.True(toolbar.Visible);

            string help = Page("help.html");
            var helpDoc = shell.Open(new HelpDocument(help, "Help", false));
            Assert.Equal("Help", helpDoc.DocumentName);
            Assert.Equal(DOCUMENTTYPE.HELP, helpDoc.GetDocumentType());
            var support = shell.Open(new SupportDocument(Page("support.html"), "Support", false));
            Assert.DoesNotContain(help, GeneralSettings.RecentPageList.Pages);
            Assert.Equal(url, GeneralSettings.RecentPageList.Pages[0]);
            helpDoc.Close();
            support.Close();
        }

        // Closing an office document waits for its browser to go idle, which Mono's browser (no
        // engine) never does: the test lets the browser go before it closes the document.
        class Report : WebFormattedDocument
        {
            public Report(string file) : base(file, DOCUMENTSTATE.READONLY) { }
            public void CloseWithoutBrowser()
            {
                m_webBrowser.Dispose();
                m_webBrowser = null;
                Close();
            }
        }

        [Fact]
        public void ReportOpensAsAFormatDocument_AndSavesAsACopy()
        {
            string report = Path.Combine(m_dir, "report.html");
            File.WriteAllText(report, "<html><body>summary</body></html>");
            var shell = new FakeShell();
            // The shell's file association: .html files are web pages, shown inside the document.
            using (var key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(".html"))
                key.SetValue("", "htmlfile");
            var doc = new Report(report);
            doc.MainApplication = shell.App;
            Assert.True(((IDocument)doc).PreProcessDocument());
            Assert.True(((IDocument)doc).ShowDocument());
            Application.DoEvents();
            string copy = Path.Combine(m_dir, "copy.html");
            Assert.True(doc.SaveAs(ref copy, null, null));
            // The copy replaces a document that was not in the normal state.
            Assert.Equal("<html><body>summary</body></html>", File.ReadAllText(copy));
            Assert.False(File.Exists(report));
            Assert.Equal(DOCUMENTSTATE.NORMAL, doc.DocumentState);
            doc.CloseWithoutBrowser();
            Microsoft.Win32.Registry.ClassesRoot.DeleteSubKey(".html");
        }

        [Fact]
        public void WordDocumentIsRefused_WhenWordIsNotInstalled()
        {
            string file = Path.Combine(m_dir, "spec.doc");
            File.WriteAllText(file, "not really a word file");
            var doc = new WebFormattedDocument(file, DOCUMENTSTATE.NORMAL);
            doc.MainApplication = new FakeShell().App;
            bool shown = true;
            FakeShell.Answer("OK", () => shown = ((IDocument)doc).PreProcessDocument());
            Assert.False(shown);
        }
    }
}
