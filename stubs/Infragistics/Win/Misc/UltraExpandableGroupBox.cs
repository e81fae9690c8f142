// Stand-in for Infragistics' Infragistics.Win.Misc.UltraExpandableGroupBox (commercial WinForms library, served by no registry):
// a group box that collapses to its header and expands back to ExpandedSize. Its header is its text: a box
// without text has none, so its panel fills it (as the designers place it) and collapsed it takes no room.
using System.Drawing;

namespace Infragistics.Win.Misc
{
    public class UltraExpandableGroupBox : UltraGroupBox
    {
        private const int CollapsedHeight = 20;
        private bool expanded = true;
        private Size expandedSize;

        public GroupBoxExpansionIndicator ExpansionIndicator { get; set; }

        /// <summary>The size the box takes when expanded.</summary>
        public Size ExpandedSize
        {
            get { return expandedSize; }
            set
            {
                expandedSize = value;
                if (expanded)
                    Size = value;
            }
        }

        /// <summary>Collapsed, the box keeps its header height and hides its panel.</summary>
        public bool Expanded
        {
            get { return expanded; }
            set
            {
                expanded = value;
                foreach (System.Windows.Forms.Control child in Controls)
                    if (child is UltraExpandableGroupBoxPanel)
                        child.Visible = value;
                Size = value ? expandedSize : new Size(expandedSize.Width, string.IsNullOrEmpty(Text) ? 0 : CollapsedHeight);
            }
        }

        public override Rectangle DisplayRectangle
        {
            get { return string.IsNullOrEmpty(Text) ? ClientRectangle : base.DisplayRectangle; }
        }
    }
}
