// Stand-in for Infragistics' Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel (commercial WinForms library,
// served by no registry): a label showing the text of its formatted (HTML-like) Value, markup removed.
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
    public class UltraFormattedLinkLabel : Label
    {
        private string value = string.Empty;
        private Appearance appearance;

        public UltraFormattedLinkLabel()
        {
        }

        /// <summary>The formatted text, such as "&lt;span style=...&gt;Text&lt;/span&gt;".</summary>
        public string Value
        {
            get { return value; }
            set
            {
                this.value = value ?? string.Empty;
                string text = Regex.Replace(this.value, @"<br\s*/?>|</p>", "\n", RegexOptions.IgnoreCase);
                Text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", string.Empty));
            }
        }

        public Appearance Appearance
        {
            get { return appearance ?? (appearance = new Appearance()); }
            set
            {
                appearance = value;
                if (appearance != null && !appearance.ForeColor.IsEmpty)
                    ForeColor = appearance.ForeColor;
            }
        }

        public bool UseAppStyling { get; set; }

        /// <summary>The space around the label's text, as a size (horizontal, vertical).</summary>
        public new System.Drawing.Size Padding
        {
            get { return new System.Drawing.Size(base.Padding.Left, base.Padding.Top); }
            set { base.Padding = new System.Windows.Forms.Padding(value.Width, value.Height, value.Width, value.Height); }
        }
    }
}
