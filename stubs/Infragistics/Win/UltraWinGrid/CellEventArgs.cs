// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.CellEventArgs (commercial WinForms library, served by no registry).
using System;

namespace Infragistics.Win.UltraWinGrid
{
    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(UltraGridCell cell)
        {
            Cell = cell;
        }

        public UltraGridCell Cell { get; private set; }
    }
}
