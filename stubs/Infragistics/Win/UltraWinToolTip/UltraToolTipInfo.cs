// Stand-in for Infragistics' Infragistics.Win.UltraWinToolTip.UltraToolTipInfo (commercial WinForms library,
// served by no registry): the text and title a tool tip manager shows for one control.
namespace Infragistics.Win.UltraWinToolTip
{
    public class UltraToolTipInfo
    {
        public UltraToolTipInfo()
        {
        }

        public UltraToolTipInfo(string toolTipText, ToolTipImage toolTipImage, string toolTipTitle, DefaultableBoolean enabled)
        {
            ToolTipText = toolTipText;
            ToolTipImage = toolTipImage;
            ToolTipTitle = toolTipTitle;
            Enabled = enabled;
        }

        public string ToolTipText { get; set; }
        public string ToolTipTitle { get; set; }
        public ToolTipImage ToolTipImage { get; set; }
        public DefaultableBoolean Enabled { get; set; }

        public ToolTipTextStyle ToolTipTextStyle { get; set; }

        /// <summary>The tip's formatted text (its markup is shown as text).</summary>
        public string ToolTipTextFormatted
        {
            get { return ToolTipText; }
            set { ToolTipText = value; }
        }
    }
}
