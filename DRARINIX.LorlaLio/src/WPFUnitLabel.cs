/*
 * Hosts a Windows Forms unit label inside a WPF layout, passes its unit type and its linear and
 * angular units straight through, and re-raises the label's TextChanged as LabelUnitChanged with
 * this host as sender.
 */
using System.Windows.Forms.Integration;

namespace DRARINIX.LorlaLio
{
    /// <summary>The unit label (DRARINIXUnitLabel, with its shared units) on a WPF panel.</summary>
    public class WPFUnitLabel : WindowsFormsHost
    {
        private readonly DRARINIXUnitLabel m_label = new DRARINIXUnitLabel();

        /// <summary>Raised when the unit the label shows changes.</summary>
        public event System.EventHandler LabelUnitChanged;

        public WPFUnitLabel()
        {
            Child = m_label;
            // Fires on every text change of the hosted label; when no handler is attached, the
            // null check skips raising.
            m_label.TextChanged += delegate(object sender, System.EventArgs e)
            {
                if (LabelUnitChanged != null)
                    LabelUnitChanged(this, e);
            };
        }

        public UnitType UnitType
        {
            get { return m_label.UnitType; }
            set { m_label.UnitType = value; }
        }

        public LinearUnits LinearUnits
        {
            get { return m_label.LinearUnits; }
            set { m_label.LinearUnits = value; }
        }

        public AngularUnits AngularUnits
        {
            get { return m_label.AngularUnits; }
            set { m_label.AngularUnits = value; }
        }
    }
}
