// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs (commercial WinForms library, served by no registry).
using System;

namespace Infragistics.Win.UltraWinGrid
{
    public class InitializeLayoutEventArgs : EventArgs
    {
        public InitializeLayoutEventArgs(UltraGridLayout layout)
        {
            Layout = layout;
        }

        public UltraGridLayout Layout { get; private set; }
    }
}
