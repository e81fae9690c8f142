// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.UltraTreeNodeColumnLayoutInfo (commercial WinForms library,
// served by no registry): a column's sizes.
using System.Drawing;

namespace Infragistics.Win.UltraWinTree
{
    public class UltraTreeNodeColumnLayoutInfo
    {
        public Size MinimumCellSize { get; set; }
        public Size MinimumLabelSize { get; set; }
        public Size PreferredCellSize { get; set; }
        public Size PreferredLabelSize { get; set; }
        public Infragistics.Win.Layout.LayoutSizing AllowCellSizing { get; set; }
        public Infragistics.Win.Layout.LayoutSizing AllowLabelSizing { get; set; }
    }
}
