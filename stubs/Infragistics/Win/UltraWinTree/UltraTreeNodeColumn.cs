// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.UltraTreeNodeColumn (commercial WinForms library, served by
// no registry): a column of a tree's column set; nodes keep their cell values by column key.
using System;

namespace Infragistics.Win.UltraWinTree
{
    public class UltraTreeNodeColumn
    {
        private readonly UltraTreeNodeColumnLayoutInfo layoutInfo = new UltraTreeNodeColumnLayoutInfo();

        public UltraTreeNodeColumn()
        {
            Visible = true;
        }

        public UltraTreeNodeColumn(string key)
            : this()
        {
            Key = key;
            Text = key;
        }

        public string Key { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; }
        public Type DataType { get; set; }
        public AllowCellEdit AllowCellEdit { get; set; }
        public Infragistics.Win.Layout.GridBagLayoutAllowMoving AllowMoving { get; set; }
        public int Width { get; set; }
        public DefaultableBoolean CanShowExpansionIndicator { get; set; }

        public UltraTreeNodeColumnLayoutInfo LayoutInfo
        {
            get { return layoutInfo; }
        }
    }
}
