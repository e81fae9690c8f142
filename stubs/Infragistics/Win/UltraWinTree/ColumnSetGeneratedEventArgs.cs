// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.ColumnSetGeneratedEventArgs (commercial WinForms library, served by no registry): raised when a tree has made its column set.
using System;

namespace Infragistics.Win.UltraWinTree
{
    public class ColumnSetGeneratedEventArgs : EventArgs
    {
    }
}
