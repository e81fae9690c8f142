// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.UltraTreeNodeColumnsCollection (commercial WinForms library, served by no
// registry): columns by position and key.
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinTree
{
    public class UltraTreeNodeColumnsCollection : List<UltraTreeNodeColumn>
    {
        public UltraTreeNodeColumn this[string key]
        {
            get { return Find(column => column.Key == key); }
        }

        public UltraTreeNodeColumn Add(string key)
        {
            UltraTreeNodeColumn column = new UltraTreeNodeColumn(key);
            Add(column);
            return column;
        }

        public bool Exists(string key)
        {
            return this[key] != null;
        }
    }
}
