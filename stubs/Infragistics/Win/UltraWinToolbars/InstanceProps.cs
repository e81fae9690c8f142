// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.InstanceProps (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>Settings of one shown instance of a tool.</summary>
    public class InstanceProps
    {
        public int Width { get; set; }
        public string Caption { get; set; }
        /// <summary>True puts a separator before the tool.</summary>
        public bool IsFirstInGroup { get; set; }
    }
}
