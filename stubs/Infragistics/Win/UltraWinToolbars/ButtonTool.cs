// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.ButtonTool (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>A tool that is clicked.</summary>
    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key)
            : base(key)
        {
        }

        public string CustomizedCaption
        {
            get { return SharedProps.Caption; }
            set { SharedProps.Caption = value; }
        }
    }
}
