// Stand-in for Infragistics' Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor (commercial WinForms library, served by no registry): a text box whose Value is its text.
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
    public class UltraFormattedTextEditor : TextBox
    {
        public UltraFormattedTextEditor()
        {
            Multiline = true;
        }

        public object Value
        {
            get { return Text; }
            set { Text = value == null ? "" : value.ToString(); }
        }

        public bool WrapText
        {
            get { return WordWrap; }
            set { WordWrap = value; }
        }

        public Infragistics.Win.UltraWinScrollBar.ScrollBarDisplayStyle ScrollBarDisplayStyle { get; set; }
    }
}
