/*
 * A numeric spin box paired with a unit label. It wraps an Infragistics numeric editor and exposes
 * its display, range, value and step as designer properties. Spin-button clicks move the value by
 * its own increment, clamped to the editor's min and max. When the linear or angular unit changes,
 * either through a property setter or through the label's TextChanged event, min, max and value
 * are converted from the previously recorded unit to the new one. Decimal precision is kept in a
 * static field shared by every instance and is turned into an input mask on each paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;

namespace DRARINIX.LorlaLio
{   
    public partial class DRARINIXNumericSpinControl : UserControl
    {
        #region Private Members
        /// <summary>
        /// Static, so setting it through PrecessionValue or SetPrecession on any one control
        /// changes it for all of them; each control picks it up on its next paint. The default of 3
        /// yields the mask "nnnn.nnn".
        /// </summary>
        private static int m_precessionValue = 3;
        /// <summary>
        /// The units in which the editor's min, max and value are currently expressed. The update
        /// methods compare these with the label's units to decide whether a conversion is needed,
        /// and then record the new unit so the same change is not converted twice.
        /// </summary>
        private LinearUnits m_previousLinearUnit;
        private AngularUnits m_previousAngularUnit;
        #endregion

        /// <summary>
        /// Step used by the spin handler; a unit change replaces it with a per-unit default.
        /// </summary>
        private double m_increment = 1.0;


        #region Constructors
        public DRARINIXNumericSpinControl()
        {
            InitializeComponent();
            // Taken from the label after InitializeComponent, so the first unit change converts
            // from the units set in the designer.
            this.m_previousLinearUnit = this.drarinixUnitLabel1.LinearUnits;
            this.m_previousAngularUnit = this.drarinixUnitLabel1.AngularUnits;
            this.AutoSize = true;
        }
        #endregion
        #region Control's Public Functions
        [Category("_SetSpin")]
        [Browsable(true)]
        [Description("Get/Set the Display Style used by the control")]
        public EmbeddableElementDisplayStyle NumericSpinDisplayStyle
        {
            get
            {
                return this.ultraNumericEditor1.DisplayStyle;
            }
            set
            {
                this.ultraNumericEditor1.DisplayStyle = value;
                this.Invalidate();
            }
        }
        [Category("_SetSpin")]
        [Browsable(true)]
        [Description("Get/Set the Control's Display Style for the Control's Spin Buttons")]
        public ButtonDisplayStyle SpinButtonDisplay
        {
            get
            {
                return this.ultraNumericEditor1.SpinButtonDisplayStyle;
            }
            set
            {
                this.ultraNumericEditor1.SpinButtonDisplayStyle = value;
                this.Invalidate();
            }
        }
        [Category("_SetSpin")]
        [Browsable(true)]
        [Description("Set the Control's Maximum Value")]
        [TypeConverter(typeof(StringConverter))]
        public object MaxValue
        {
            get
            {
                return this.ultraNumericEditor1.MaxValue;
            }
            set
            {
                this.ultraNumericEditor1.MaxValue = value;
                this.Invalidate();
            }
        }
        [Category("_SetSpin")]
        [Browsable(true)]
        [Description("Set the Control's Minimum Value")]
        [TypeConverter(typeof(StringConverter))]
        public object MinValue
        {
            get
            {
                return this.ultraNumericEditor1.MinValue;
            }
            set
            {
                this.ultraNumericEditor1.MinValue = value;
                this.Invalidate();
            }
        }
        [Category("_SetSpin")]
        [Browsable(true)]
        [Description("Set the Control's Value")]       
        public object Value
        {
            get
            {
                return this.ultraNumericEditor1.Value;
            }
            set
            {
                this.ultraNumericEditor1.Value = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Setting a different linear or angular unit overwrites this value, so set Increment after
        /// the unit if a custom step is wanted.
        /// </summary>
        [Category("_SetSpin")]
        [Browsable(true)]
        [Description("Set the Spin's Increment value")]        
        public double Increment
        {
            get
            {
                return m_increment;
            }
            set
            {
                m_increment = value;
                this.Invalidate();
            }
        }        
        /// <summary>
        /// Backed by the static field, so this value is shared across all instances rather than
        /// stored per control.
        /// </summary>
        [Category("_SetSpin")]
        [Browsable(true)]
        [Description("Set the Control's PrecessionValue")]        
        public int PrecessionValue
        {
            get
            {
                return m_precessionValue;
            }
            set
            {
                m_precessionValue = value;
                this.Invalidate();
            }
        }
        [Category("_SetUnit")]
        [Browsable(true)]
        [Description("Default appearance for the Unit Label")]
        public System.Drawing.Color LabelForeColor
        {
            get
            {
                return this.drarinixUnitLabel1.Appearance.ForeColor;
            }
            set
            {
                this.drarinixUnitLabel1.Appearance.ForeColor = value;
                this.Invalidate();
            }
        }
        [Category("_SetUnit")]
        [Browsable(true)]
        [Description("Set the Control's Unit Type")]        
        public UnitType UnitType
        {
            get
            {                
                return this.drarinixUnitLabel1.UnitType;
            }
            set
            {
                this.drarinixUnitLabel1.UnitType = value;
                this.Invalidate();
            }
        }
        [Category("_SetUnit")]
        [Browsable(true)]
        [Description("Set the LinearUnit's Type")]        
        public LinearUnits LinearUnits
        {
            get
            {
                return this.drarinixUnitLabel1.LinearUnits;
            }
            set
            {
                this.drarinixUnitLabel1.LinearUnits = value;
                this.UpdateLinearUnitLimits();
                // UpdateLinearUnitLimits already records the unit when it converts; this
                // assignment keeps the record in step when it skipped the conversion.
                this.m_previousLinearUnit = this.drarinixUnitLabel1.LinearUnits;
                this.Invalidate();
            }
        }
        [Category("_SetUnit")]
        [Browsable(true)]
        [Description("Set the Angular Unit's Type")]        
        public AngularUnits AngularUnits
        {
            get
            {
                return this.drarinixUnitLabel1.AngularUnits;
            }
            set
            {
                this.drarinixUnitLabel1.AngularUnits = value;
                this.UpdateAngularUnitLimits();
                // Same as for linear units: keeps the recorded angular unit aligned with the label
                // even when no conversion ran.
                this.m_previousAngularUnit = this.drarinixUnitLabel1.AngularUnits;
                this.Invalidate();
            }
        }

        #endregion

        #region Overridden Methods
        protected override void OnPaint(PaintEventArgs e)
        {
            // The mask is re-applied on every paint, which is how a change to the shared precision
            // reaches each control; the Invalidate calls in the setters trigger this path.
            this.SetDecimalPrecession(m_precessionValue);

            base.OnPaint(e);
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.Invalidate();
        }
       
        #endregion

        #region Public Methods
        /// <summary>
        /// Reads the current value and returns without changing anything if it cannot be converted
        /// to double. Otherwise it steps by m_increment and clamps to the range. Example: value
        /// 9.5, increment 1.0, max 10 gives 10.5, which is clamped to 10. Any other button type
        /// leaves the value unstepped but still clamped.
        /// </summary>
        private void ultraNumericEditor1_EditorSpinButtonClick(object sender, Infragistics.Win.UltraWinEditors.SpinButtonClickEventArgs e)
        {
            double valueToUpdate = 0.0;

            try
            {
                valueToUpdate = Convert.ToDouble(this.ultraNumericEditor1.Value);
            }
            catch
            {
                return;
            }

            switch (e.ButtonType)
            {
                case SpinButtonItem.PreviousItem: valueToUpdate -= m_increment; break;
                case SpinButtonItem.NextItem: valueToUpdate += m_increment; break;
            }

            // Min and max are read as doubles on every click, because unit changes may have
            // rewritten them.
            double minValue = Convert.ToDouble(this.ultraNumericEditor1.MinValue);
            double maxValue = Convert.ToDouble(this.ultraNumericEditor1.MaxValue);

            if (valueToUpdate < minValue)
                valueToUpdate = minValue;
            else if (valueToUpdate > maxValue)
                valueToUpdate = maxValue;

            this.ultraNumericEditor1.Value = valueToUpdate;
        }
        /// <summary>
        /// Builds a mask of four integer places, a point, then one "n" per decimal digit. For
        /// example, 2 gives "nnnn.nn", and 0 or a negative count gives "nnnn.". An exception from
        /// MaskInput is swallowed, leaving the previous mask in place.
        /// </summary>
        public void SetDecimalPrecession(int precession)
        {
            try
            {
                string maskString = "nnnn.";

                for(int digit = 0; digit < precession; ++digit)
                {
                    maskString += "n";
                }

                this.ultraNumericEditor1.MaskInput = maskString;
            }
            catch
            {                
            }            
        }
        /// <summary>
        /// Changes the precision for every instance; none of them is invalidated here, so each
        /// takes the new mask only when it next repaints.
        /// </summary>
        public static void SetPrecession(int precession)
        {
            m_precessionValue = precession;
        }
        #endregion

        #region Private Methods
        private void drarinixUnitLabel1_TextChanged(object sender, EventArgs e)
        {
            // A label text change may mean its unit changed, so limits are checked. The conversion
            // only happens if the label's unit differs from the recorded one.
            this.UpdateUnitLimits();
            this.Invalidate();
        }
        private void UpdateUnitLimits()
        {
            // Only linear and angular unit types have conversions; any other type leaves the
            // limits untouched.
            switch (this.UnitType)
            {
                case UnitType.LinearUnits:
                    {
                        this.UpdateLinearUnitLimits();
                        break;
                    }
                case UnitType.AngularUnits:
                    {

                        this.UpdateAngularUnitLimits();
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
        private void UpdateLinearUnitLimits()
        {
            if (this.m_previousLinearUnit != this.drarinixUnitLabel1.LinearUnits)
            {
                // The value is read before min and max are rewritten, so the conversion starts
                // from the number shown in the old unit.
                double currentNumeric = Convert.ToDouble(this.ultraNumericEditor1.Value);
                CCEUNITS oldUnit = LinearUnitToCCEUNITS(this.m_previousLinearUnit);
                CCEUNITS newUnit = LinearUnitToCCEUNITS(this.drarinixUnitLabel1.LinearUnits);

                this.ultraNumericEditor1.MinValue = UnitConvert.ConvertLinearUnitValue(Convert.ToDouble(this.ultraNumericEditor1.MinValue), oldUnit, newUnit);
                this.ultraNumericEditor1.MaxValue = UnitConvert.ConvertLinearUnitValue(Convert.ToDouble(this.ultraNumericEditor1.MaxValue), oldUnit, newUnit);
                this.ultraNumericEditor1.Value = UnitConvert.ConvertLinearUnitValue(currentNumeric, oldUnit, newUnit);
                // Recorded before the switch, which picks the increment from the new unit.
                this.m_previousLinearUnit = this.drarinixUnitLabel1.LinearUnits;

                // Default steps per unit: mm 1.0, cm 0.1, inch 0.1, m 0.001. Any other unit keeps
                // the current increment.
                switch (this.m_previousLinearUnit)
                {
                    case LinearUnits.mm: { m_increment = 1.0; break; }
                    case LinearUnits.cm: { m_increment = 0.1; break; }
                    case LinearUnits.inch: { m_increment = 0.1; break; }
                    case LinearUnits.m: { m_increment = 0.001; break; }
                    default: break;
                }
            }
        }
        private void UpdateAngularUnitLimits()
        {
            if(this.m_previousAngularUnit != this.drarinixUnitLabel1.AngularUnits)
            {
                // Same sequence as the linear case: read the value, convert min, max and value
                // from the old unit to the new one, then record the new unit.
                double currentNumeric = Convert.ToDouble(this.ultraNumericEditor1.Value);
                CCEANGULARUNITS oldUnit = AngUnitToCCEUNITS(this.m_previousAngularUnit);
                CCEANGULARUNITS newUnit = AngUnitToCCEUNITS(this.drarinixUnitLabel1.AngularUnits);

                this.ultraNumericEditor1.MinValue = UnitConvert.ConvertAngularUnitValue(Convert.ToDouble(this.ultraNumericEditor1.MinValue), oldUnit, newUnit);
                this.ultraNumericEditor1.MaxValue = UnitConvert.ConvertAngularUnitValue(Convert.ToDouble(this.ultraNumericEditor1.MaxValue), oldUnit, newUnit);
                this.ultraNumericEditor1.Value = UnitConvert.ConvertAngularUnitValue(currentNumeric, oldUnit, newUnit);
                m_previousAngularUnit = this.drarinixUnitLabel1.AngularUnits;

                // Default steps: deg 1.0, rad 0.02. Other units keep the current increment.
                switch (this.m_previousAngularUnit)
                {
                    case AngularUnits.deg: { m_increment = 1.0; break; }
                    case AngularUnits.rad: { m_increment = 0.02; break; }                    
                    default: break;
                }
            }
        }
        public static CCEUNITS LinearUnitToCCEUNITS(LinearUnits Linear)
        {
            // A unit not listed in the switch maps to METER.
            CCEUNITS newUnit = CCEUNITS.METER;

            switch (Linear)
            {
                case LinearUnits.cm: { newUnit = CCEUNITS.CM; break; }
                case LinearUnits.inch: { newUnit = CCEUNITS.INCH; break; }
                case LinearUnits.m: { newUnit = CCEUNITS.METER; break; }
                case LinearUnits.mm: { newUnit = CCEUNITS.MM; break; }
            }

            return newUnit;
        }
        public static CCEANGULARUNITS AngUnitToCCEUNITS(AngularUnits Angular)
        {
            // Any angular unit other than rad maps to DEGREE.
            CCEANGULARUNITS newUnit = CCEANGULARUNITS.DEGREE;

            switch (Angular)
            {
                case AngularUnits.deg: { newUnit = CCEANGULARUNITS.DEGREE; break; }
                case AngularUnits.rad: { newUnit = CCEANGULARUNITS.RADIAN; break; }               
            }

            return newUnit;
        }
        
        #endregion
    }
}
