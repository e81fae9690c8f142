using System.Collections.Generic;
using System.Drawing;
using System.Web.UI;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace DRARINIX.DisplayComponent
{
    /// <summary>
    /// The Isolate tool's panel over the display: a slider for the transparency of everything
    /// but the isolated entities (TRANSPARENT_ENTITY).
    /// </summary>
    public class DRARINIXTransparentView : System.Windows.Forms.UserControl
    {
        private OpenGlDisplayControl m_display;
        private TrackBar m_trackBar;
        private Label m_label;
        private List<Pair> m_transparentEntity = new List<Pair>();

        public DRARINIXTransparentView(OpenGlDisplayControl display, Point location, ToolBase tool)
        {
            m_display = display;
            m_label = new Label();
            m_trackBar = new TrackBar();
            SuspendLayout();
            m_label.Text = "Transparency";
            m_label.Location = new Point(4, 4);
            m_label.AutoSize = true;
            m_trackBar.Minimum = 0;
            m_trackBar.Maximum = 100;
            m_trackBar.TickFrequency = 10;
            m_trackBar.Value = 25;
            m_trackBar.Location = new Point(4, 20);
            m_trackBar.Size = new Size(150, 30);
            m_trackBar.Scroll += new System.EventHandler(TrackBar_Scroll);
            Controls.Add(m_label);
            Controls.Add(m_trackBar);
            BorderStyle = BorderStyle.FixedSingle;
            Size = new Size(160, 60);
            ResumeLayout(false);
            RePositionIsolateTransparencyUI(location);
        }

        /// <summary>The isolated entities, drawn opaque over the transparent model.</summary>
        public List<Pair> TRANSPARENT_ENTITY
        {
            get { return m_transparentEntity; }
            set { m_transparentEntity = value; }
        }

        /// <summary>The alpha the rest of the model gets while entities are isolated.</summary>
        public float TRANSPERENCY
        {
            get { return m_trackBar.Value / 100f; }
        }

        /// <summary>Keeps the panel at the display's top right corner.</summary>
        public void RePositionIsolateTransparencyUI(Point locationOnForm)
        {
            Location = new Point(m_display.Width - Width - 4, 40);
        }

        private void TrackBar_Scroll(object sender, System.EventArgs e)
        {
            if (m_transparentEntity == null || m_transparentEntity.Count == 0)
            {
                return;
            }
            m_display.TRANSPERENCY = TRANSPERENCY;
            m_display.UpdateIsolateEntities(m_transparentEntity);
            m_display.RefreshDisplay();
        }
    }
}
