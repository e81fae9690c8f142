/*
 * Builds a 300 by 260 bordered panel holding a title label with a close button, a bold heading,
 * and a read-only two-column grid. DisplayInfo fills the texts and rows and, given an owner form,
 * adds the panel to that form on top. The Set and Change methods then adjust borders, visibility,
 * fonts and the grid's place. SetGridWidth shrinks the grid and panel to the rows shown, so it
 * belongs after the rows and header visibility are set.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// A small panel laid over a document's display that lists name/value pairs (properties,
    /// overviews) under a title bar with a close button and a heading.
    /// </summary>
    public class DRARINIXInformationWindow : UserControl
    {
        private readonly Label m_titleLabel = new Label();
        private readonly Button m_closeButton = new Button();
        private readonly Label m_headingLabel = new Label();
        private readonly DataGridView m_grid = new DataGridView();

        public DRARINIXInformationWindow()
        {
            this.Size = new Size(300, 260);
            this.BorderStyle = BorderStyle.FixedSingle;
            this.BackColor = SystemColors.Window;

            m_titleLabel.SetBounds(0, 0, 276, 20);
            m_titleLabel.BackColor = SystemColors.ActiveCaption;
            m_titleLabel.ForeColor = SystemColors.ActiveCaptionText;
            m_closeButton.SetBounds(276, 0, 22, 20);
            m_closeButton.Text = "x";
            // Closing removes the panel from its parent and disposes it, so the same instance
            // cannot be shown again.
            m_closeButton.Click += (s, e) => { if (Parent != null) Parent.Controls.Remove(this); Dispose(); };
            m_headingLabel.SetBounds(4, 22, 290, 18);
            m_headingLabel.Font = new Font(Font, FontStyle.Bold);

            m_grid.SetBounds(2, 42, 294, 214);
            m_grid.ReadOnly = true;
            m_grid.AllowUserToAddRows = false;
            m_grid.RowHeadersVisible = false;
            m_grid.BackgroundColor = SystemColors.Window;
            m_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Two columns are made here so DisplayInfo can address Columns[0] and Columns[1].
            m_grid.ColumnCount = 2;

            Controls.AddRange(new Control[] { m_closeButton, m_titleLabel, m_headingLabel, m_grid });
        }

        /// <summary>
        /// Lists the pairs of values under the title and heading, with the two column headers.
        /// With an owner the window is shown on it.
        /// </summary>
        public void DisplayInfo(Form owner, string title, string heading, string nameColumn, string valueColumn, SortedList values)
        {
            m_titleLabel.Text = title;
            m_headingLabel.Text = heading;
            m_grid.Columns[0].HeaderText = nameColumn;
            m_grid.Columns[1].HeaderText = valueColumn;
            // Each call replaces the rows of the previous one.
            m_grid.Rows.Clear();
            if (values != null)
            {
                // SortedList enumerates in key order, so the rows come out sorted by name; a null
                // value gives an empty cell.
                foreach (DictionaryEntry entry in values)
                    m_grid.Rows.Add(entry.Key == null ? null : entry.Key.ToString(), entry.Value == null ? null : entry.Value.ToString());
            }
            // Without an owner the panel is only filled, and placing it is left to the caller.
            if (owner != null)
            {
                owner.Controls.Add(this);
                BringToFront();
            }
        }

        public void SetGridBorderVisibilty(bool visible)
        {
            m_grid.BorderStyle = visible ? BorderStyle.FixedSingle : BorderStyle.None;
        }

        public void SetLabelVisibilty(bool visible)
        {
            m_headingLabel.Visible = visible;
        }

        public void SetGridHeadersVisibilty(bool visible)
        {
            m_grid.ColumnHeadersVisible = visible;
        }

        public void ChangeSizeandFontofLabel()
        {
            m_titleLabel.Font = new Font(Font.FontFamily, 9F, FontStyle.Bold);
        }

        public void ChangeGridLocation(Point location)
        {
            m_grid.Location = location;
        }

        /// <summary>Fits the grid's height to its rows.</summary>
        public void SetGridWidth()
        {
            // For example, 23-pixel headers and three 22-pixel rows give 89. The grid then becomes
            // 91 high and, with its top at 42, the panel becomes 42 + 91 + 2 = 135.
            int height = m_grid.ColumnHeadersVisible ? m_grid.ColumnHeadersHeight : 0;
            foreach (DataGridViewRow row in m_grid.Rows)
                height += row.Height;
            m_grid.Height = height + 2;
            this.Height = m_grid.Bottom + 2;
        }
    }
}
