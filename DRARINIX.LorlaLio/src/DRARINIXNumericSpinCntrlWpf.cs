/*
 * Puts the Windows Forms numeric spin control into a WPF UserControl through a WindowsFormsHost.
 * Each property passes straight through to the hosted control. The inner editor's ValueChanged is
 * raised again with this wrapper as the sender.
 */
using System;
using System.Windows.Controls;
using System.Windows.Forms.Integration;

namespace DRARINIX.LorlaLio
{
    /// <summary>The numeric spin control with units (DRARINIXNumericSpinControl) on a WPF panel.</summary>
    public class DRARINIXNumericSpinCntrlWpf : UserControl
    {
        /// <summary>
        /// The single hosted control. No state is kept in the wrapper, so every property read
        /// reflects the control's current value.
        /// </summary>
        private readonly DRARINIXNumericSpinControl m_spin = new DRARINIXNumericSpinControl();

        /// <summary>Raised when the value changes.</summary>
        public event EventHandler ValueChanged;

        public DRARINIXNumericSpinCntrlWpf()
        {
            Content = new WindowsFormsHost { Child = m_spin };
            m_spin.ultraNumericEditor1.ValueChanged += delegate(object sender, EventArgs e)
            {
                // Skipped when nothing has subscribed; the inner editor's EventArgs are passed on
                // unchanged.
                if (ValueChanged != null)
                    ValueChanged(this, e);
            };
        }

        public double Value { get { return Convert.ToDouble(m_spin.Value); } set { m_spin.Value = value; } }
        public object MinValue { get { return m_spin.MinValue; } set { m_spin.MinValue = value; } }
        public object MaxValue { get { return m_spin.MaxValue; } set { m_spin.MaxValue = value; } }
        public double Increment { get { return m_spin.Increment; } set { m_spin.Increment = value; } }
        public int PrecessionValue { get { return m_spin.PrecessionValue; } set { m_spin.PrecessionValue = value; } }
        public UnitType UnitType { get { return m_spin.UnitType; } set { m_spin.UnitType = value; } }
        public LinearUnits LinearUnits { get { return m_spin.LinearUnits; } set { m_spin.LinearUnits = value; } }
        public AngularUnits AngularUnits { get { return m_spin.AngularUnits; } set { m_spin.AngularUnits = value; } }
    }
}
