using System;
using System.Windows.Forms.Integration;
using System.Windows.Input;

namespace DRARINIX.LorlaLio
{
    /// <summary>The numeric spin control with units (DRARINIXNumericSpinControl) on a WPF panel.</summary>
    public class DRARINIXNumericSpinCntrlWpf : WindowsFormsHost
    {
        private readonly DRARINIXNumericSpinControl m_spin = new DRARINIXNumericSpinControl();

        /// <summary>Raised when the value changes.</summary>
        public event EventHandler ValueChanged;

        public DRARINIXNumericSpinCntrlWpf()
        {
            Child = m_spin;
            m_spin.ultraNumericEditor1.ValueChanged += delegate(object sender, EventArgs e)
            {
                if (ValueChanged != null)
                    ValueChanged(this, e);
            };
        }

        public object Value { get { return m_spin.Value; } set { m_spin.Value = value; } }
        public object MinValue { get { return m_spin.MinValue; } set { m_spin.MinValue = value; } }
        public object MaxValue { get { return m_spin.MaxValue; } set { m_spin.MaxValue = value; } }
        public double Increment { get { return m_spin.Increment; } set { m_spin.Increment = value; } }
        public int PrecessionValue { get { return m_spin.PrecessionValue; } set { m_spin.PrecessionValue = value; } }
        public UnitType UnitType { get { return m_spin.UnitType; } set { m_spin.UnitType = value; } }
        public LinearUnits LinearUnits { get { return m_spin.LinearUnits; } set { m_spin.LinearUnits = value; } }
        public AngularUnits AngularUnits { get { return m_spin.AngularUnits; } set { m_spin.AngularUnits = value; } }

        public int TabIndex
        {
            get { return KeyboardNavigation.GetTabIndex(this); }
            set { KeyboardNavigation.SetTabIndex(this, value); }
        }
    }
}
