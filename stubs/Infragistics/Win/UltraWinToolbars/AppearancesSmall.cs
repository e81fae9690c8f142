// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.AppearancesSmall (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>The look of a tool shown with small images.</summary>
    public class AppearancesSmall
    {
        private Appearance appearance;

        public Appearance Appearance
        {
            get { return appearance ?? (appearance = new Appearance()); }
            set { appearance = value; }
        }
    }
}
