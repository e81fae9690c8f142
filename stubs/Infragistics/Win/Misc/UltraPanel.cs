// Stand-in for Infragistics' Infragistics.Win.Misc.UltraPanel (commercial WinForms library, served by no registry):
// a panel whose child controls go into its ClientArea.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraPanel : Panel, ISupportInitialize
    {
        private readonly Panel clientArea = new Panel();
        private Appearance appearance;

        public UltraPanel()
        {
            clientArea.Dock = DockStyle.Fill;
            Controls.Add(clientArea);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>The area that holds the panel's controls.</summary>
        public Panel ClientArea
        {
            get { return clientArea; }
        }

        public Appearance Appearance
        {
            get { return appearance ?? (appearance = new Appearance()); }
            set
            {
                appearance = value;
                if (appearance != null && !appearance.BackColor.IsEmpty)
                    BackColor = appearance.BackColor;
            }
        }

        public new UIElementBorderStyle BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? UIElementBorderStyle.None : UIElementBorderStyle.Solid; }
            set { base.BorderStyle = value == UIElementBorderStyle.None || value == UIElementBorderStyle.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public bool UseAppStyling { get; set; }
    }
}
