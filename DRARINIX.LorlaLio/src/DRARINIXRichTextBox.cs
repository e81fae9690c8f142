/*
 * Adds two features to RichTextBox. A Justify setting is kept in a flag and shown left-aligned. A
 * grey placeholder is drawn over the control after each paint while the box is empty, unfocused
 * and has NullText. Changes to the text, NullText or ShowNullText invalidate the control, so the
 * next paint adds or drops the placeholder.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DRARINIX.LorlaLio
{
    /// <summary>
    /// A rich text box that can justify text and shows NullText, greyed, while it is empty.
    /// </summary>
    public class DRARINIXRichTextBox : RichTextBox
    {
        private const int WM_PAINT = 0x000F;
        private string m_nullText = string.Empty;
        private bool m_showNullText = true;

        public enum TextAlign { Left, Center, Right, Justify }

        /// <summary>The alignment of the selected paragraphs; Justify is kept and shown left-aligned.</summary>
        public new TextAlign SelectionAlignment
        {
            get
            {
                // m_justified is one flag for the whole control. After Justify is set, every
                // selection reports Justify until another alignment is assigned.
                if (m_justified)
                    return TextAlign.Justify;
                switch (base.SelectionAlignment)
                {
                    case HorizontalAlignment.Center: return TextAlign.Center;
                    case HorizontalAlignment.Right: return TextAlign.Right;
                    default: return TextAlign.Left;
                }
            }
            set
            {
                m_justified = value == TextAlign.Justify;
                switch (value)
                {
                    case TextAlign.Center: base.SelectionAlignment = HorizontalAlignment.Center; break;
                    case TextAlign.Right: base.SelectionAlignment = HorizontalAlignment.Right; break;
                    default: base.SelectionAlignment = HorizontalAlignment.Left; break;
                }
            }
        }

        private bool m_justified;

        public string NullText
        {
            get { return m_nullText; }
            // Null is stored as empty, and an empty NullText turns the placeholder off.
            set { m_nullText = value ?? string.Empty; Invalidate(); }
        }

        public bool ShowNullText
        {
            get { return m_showNullText; }
            set { m_showNullText = value; Invalidate(); }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // Drawing runs after base.WndProc so the placeholder lands on top of the box's own
            // painting. While the box has focus no placeholder is drawn, which leaves it clear for
            // typing.
            if (m.Msg == WM_PAINT && m_showNullText && TextLength == 0 && m_nullText.Length > 0 && !Focused)
            {
                // WordBreak wraps long placeholder text inside ClientRectangle.
                using (Graphics graphics = CreateGraphics())
                    TextRenderer.DrawText(graphics, m_nullText, Font, ClientRectangle, SystemColors.GrayText, TextFormatFlags.WordBreak);
            }
        }
    }
}
