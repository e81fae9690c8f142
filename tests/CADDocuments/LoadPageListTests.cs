using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRARINIX.CADDocuments;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win.UltraWinListView;
using Xunit;

namespace Tests.CADDocuments
{
    public class LoadPageListTests
    {
        /// <summary>
        /// The Load page (as the settings dialog gets it) lists its process options, each checked as the load settings say, in the
        /// list the user sees; a click on an option's check box turns it.
        /// </summary>
        [Fact]
        public void TheLoadPage_ListsItsProcessOptionsWithTheirChecks()
        {
            bool sheets = LoadSettings.m_LoadSettings.loadCADSettings.Sheets;
            using (LoadSettingsUI page = new LoadSettingsUI("Express3D"))
            {
                page.GetSettingsPages();
                UltraListView options = (UltraListView)typeof(LoadSettingsUI).GetField("ProcessOptionsListView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
                Assert.Equal(new[] { "Solids", "Sheets", "Facets", "Wireframes", "Points", "Datums", "PMI", "Hidden Geometry" },
                    ((ListBox)options).Items.Cast<UltraListViewItem>().Select(item => item.Text).ToArray());
                Assert.Equal(LoadSettings.m_LoadSettings.loadCADSettings.Solids, options.Items["Solids"].CheckState == CheckState.Checked);
                Assert.Equal(sheets, options.Items["Sheets"].CheckState == CheckState.Checked);
                Assert.Equal(DrawMode.OwnerDrawFixed, options.DrawMode);

                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(options,
                    new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, options.ItemHeight * 3 / 2, 0) });
                Assert.Equal(!sheets, options.Items["Sheets"].CheckState == CheckState.Checked);
            }
        }
    }
}
