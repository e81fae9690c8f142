/*
 * Runs the BOM tool on the two-part assembly that Tools.OnAssembly opens, then checks the document
 * this creates. The test reads its grid and toolbar through fields looked up by name, and expects
 * rows for block.x_b and plate.x_b with the BOM view button checked.
 */
using System.Linq;
using DRARINIX.CADDocuments;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Xunit;
using Tools = Tests.TalviNix.AssemblyToolsOnModelTests;

namespace Tests.CADDocuments
{
    /// <summary>The BOM tool, started on a new assembly of two parts, opens a document that shows its BOM.</summary>
    public class BomDocumentTests
    {
        [Fact]
        public void BomDocumentOpensWithItsBom()
        {
            Tools.OnAssembly((window, assembly) =>
            {
                Tests.TalviNix.ToolsOnModelTests.Start(window, "BOM");
                // The tool's document is taken to be the newest one, the last in the window's
                // list, and it must be a BOMDocument.
                BOMDocument bom = Assert.IsType<BOMDocument>(window.GetDocumentsList()[window.GetDocumentsList().Count - 1]);
                UltraGrid grid = (UltraGrid)Tools.Field(bom, "bomGrid");
                Assert.Equal(new[] { "block.x_b", "plate.x_b" }, grid.Rows.Cast<UltraGridRow>().Select(r => r.Cells["Component"].Text.Trim()).ToArray());
                UltraToolbarsManager toolbars = (UltraToolbarsManager)Tools.Field(bom, "bomToolbarsManager");
                Assert.True(((StateButtonTool)toolbars.Tools["BOM"]).Checked);
            });
        }
    }
}
