/*
 * Checks that the display control's private saved-views grid stays hidden until its menu entry is
 * dropped down, and is filled from the named views loaded into the display. The test reads the
 * grid field by reflection and loads one named view. It then walks the control's tool strips to
 * the Views pop-up and opens it, and only then opens its Saved Views entry, because that entry
 * exists only inside the outer drop-down. Afterwards it closes both in reverse order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Tests.TalviNix;
using Xunit;

namespace Tests.DisplayComponent
{
    public class SavedViewsGridTests
    {
        /// <summary>
        /// Finds the one drop-down item whose Tag is a ToolBase with the given key; Single throws
        /// when none or several match, so a missing or duplicated tool fails the test here.
        /// </summary>
        static ToolStripDropDownItem Item(IEnumerable<ToolStripItem> items, string key)
        {
            return items.OfType<ToolStripDropDownItem>().Single(item => item.Tag is ToolBase && ((ToolBase)item.Tag).Key == key);
        }

        /// <summary>
        /// The saved views' grid covers nothing of the 3D view: it shows only when the Views
        /// menu's "Saved Views" drops it down, with the document's saved views.
        /// </summary>
        [Fact]
        public void SavedViewsGridShowsOnlyWhenItsToolDropsItDown()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                var display = document.DisplayControl;
                UltraGrid grid = (UltraGrid)display.GetType().GetField("CurrentViewsGrid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(display);
                Assert.False(grid.Visible);

                display.LoadNamedViews(new List<string> { "Front left" });
                ToolStripDropDownItem views = Item(PanelsOnScreenTests.Strips(display).SelectMany(strip => strip.Items.Cast<ToolStripItem>()), "ViewsPopUpMenu");
                views.ShowDropDown();
                ToolStripDropDownItem saved = Item(views.DropDownItems.Cast<ToolStripItem>(), "Saved Views");
                Assert.False(grid.Visible);
                saved.ShowDropDown();
                // Pumps the message queue so the opened drop-down is laid out and the hosted grid
                // is shown before the checks run.
                Application.DoEvents();
                Assert.Same(grid, Assert.IsType<ToolStripControlHost>(Assert.Single(saved.DropDownItems.Cast<ToolStripItem>())).Control);
                Assert.True(grid.Visible);
                Assert.Equal("Front left", grid.Rows[0].Cells[0].Value);
                saved.HideDropDown();
                views.HideDropDown();
                Assert.False(grid.Visible);
                // After both menus close, the grid must be hidden and have the display control as
                // its parent again, not the drop-down's host.
                Assert.Same(display, grid.Parent);
            });
        }
    }
}
