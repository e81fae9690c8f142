using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Tests.TalviNix;
using Xunit;

namespace Tests.Documents
{
    public class BrowserToolbarTests
    {
        /// <summary>The tool items the main window's ribbon area shows, with the key.</summary>
        static ToolStripItem[] Shown(Form window, string key)
        {
            return PanelsOnScreenTests.Strips(window).SelectMany(strip => strip.Items.Cast<ToolStripItem>())
                .Where(item => item.Tag is ToolBase && ((ToolBase)item.Tag).Key == key).ToArray();
        }

        /// <summary>In a web document, the ribbon's "Browser Toolbar" hides the navigation toolbar and shows it again.</summary>
        [Fact]
        public void BrowserToolbarToolHidesAndShowsTheNavigationToolbar()
        {
            ToolsOnModelTests.OnModel((window, model) =>
            {
                window.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Text == "&Web Page").PerformClick();
                Application.DoEvents();
                Assert.Single(Shown(window, "GoBackward"));

                Assert.Single(Shown(window, "Browser Toolbar")).PerformClick();
                Application.DoEvents();
                Assert.Empty(Shown(window, "GoBackward"));

                Assert.Single(Shown(window, "Browser Toolbar")).PerformClick();
                Application.DoEvents();
                Assert.Single(Shown(window, "GoBackward"));
            });
        }
    }
}
