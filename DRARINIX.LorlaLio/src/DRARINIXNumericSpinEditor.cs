/*
 * Wraps a single Infragistics numeric editor in a user control and exposes its display style,
 * spin-button style, bounds and value as designer-visible properties that forward straight to the
 * inner editor. Each setter writes the inner editor and then calls Invalidate so the control
 * repaints. Spin-button clicks are handled here rather than by the editor: the current value is
 * converted to double, moved by the stored increment, clamped to the editor's minimum and maximum,
 * and written back.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;

namespace DRARINIX.LorlaLio
{
    public partial class DRARINIXNumericSpinEditor : UserControl
    {
        #region Private Variables

        /// <summary>
        /// Step size used by the spin handler. A negative value makes the up button step down and
        /// the down button step up.
        /// </summary>
        private double m_increment = 1 ;    // default is 1

        #endregion

        #region Constructors

        public DRARINIXNumericSpinEditor()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        [System.ComponentModel.Category("_SetSpin"),
         System.ComponentModel.Browsable(true),
         System.ComponentModel.Description("Get/Set the Display Style used by the control")]
        public EmbeddableElementDisplayStyle NumericSpinDisplayStyle 
        { 
            get
            {
                return this.ultraNumericEditor1.DisplayStyle;    
            }      
            set
            { 
            // Only the inner editor holds the style, so the getter always reflects what was last
            // set here.
            this.ultraNumericEditor1.DisplayStyle = value; 
            this.Invalidate();
            } 
        }

        [System.ComponentModel.Category("_SetSpin"),
        System.ComponentModel.Description("Set the Control's PrecessionValue"),
        System.ComponentModel.Browsable(true)]
        public int PrecessionValue { get { return m_precessionValue; } set { m_precessionValue = value; Invalidate(); } }
        /// <summary>
        /// Because the field is static, setting PrecessionValue on any instance changes the value
        /// every instance returns.
        /// </summary>
        private static int m_precessionValue = 3; //Holds the precision vlaue of the control.Declared it static as it can be read without creating any instance of the class.

        /// <summary>
        /// Get/Set the Control's Display Style for the Control's Spin Buttons
        /// </summary>
        [System.ComponentModel.Category("_SetSpin"),
        System.ComponentModel.Description("Get/Set the Control's Display Style for the Control's Spin Buttons"),
        System.ComponentModel.Browsable(true)]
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

        /// <summary>
        /// Set the Control's Maximum Value
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.StringConverter)),
         System.ComponentModel.Browsable(true),
         System.ComponentModel.Description("Set the Control's Maximum Value"),
         System.ComponentModel.Category("_SetSpin")]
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

        /// <summary>
        /// Set the Control's Minimum Value
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.StringConverter)),
         System.ComponentModel.Browsable(true),
         System.ComponentModel.Description("Set the Control's Minimum Value"),
         System.ComponentModel.Category("_SetSpin")]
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

        /// <summary>
        /// Set the Control's Value
        /// </summary>
        [System.ComponentModel.Category("_SetSpin"),
        System.ComponentModel.Description("Set the Control's Value"),
        System.ComponentModel.Browsable(true)]
        public object Value 
        { 
            get
            {
                return this.ultraNumericEditor1.Value;    
            }      
            set
            {
            // Assigning here does not go through the spin handler, so no clamping against MinValue
            // or MaxValue is applied by this control.
            this.ultraNumericEditor1.Value = value; 
            this.Invalidate();
            } 
        }

        /// <summary>
        /// Sets the Spin's increment value
        /// </summary>
        [System.ComponentModel.Browsable(true),
           System.ComponentModel.Description("Set the Spin's Increment value"),
           System.ComponentModel.Category("_SetSpin") ]
        public double Increment
        {
            get { return m_increment; }
            set 
            {
                // Read on each spin click, so a change takes effect on the next click without
                // touching the inner editor.
                m_increment = value;
                this.Invalidate();
            }
        }

        #endregion

        #region EventHandler

        private void ultraNumericEditor1_EditorSpinButtonClick(object sender, SpinButtonClickEventArgs e)
        {
            double aValue = 0;
            try { aValue = Convert.ToDouble(this.ultraNumericEditor1.Value); }
            catch { return; }
            // Any button type other than previous or next leaves the number unchanged, but it is
            // still clamped and written back below.
            switch (e.ButtonType)
            { 
                case SpinButtonItem.PreviousItem : aValue = aValue - m_increment; break;
                case SpinButtonItem.NextItem     : aValue = aValue + m_increment; break;
            }
   
            double aMin = Convert.ToDouble(this.ultraNumericEditor1.MinValue);
            double aMax = Convert.ToDouble(this.ultraNumericEditor1.MaxValue);
            // Example: value 9.5, increment 1, max 10. Pressing next gives 10.5, which is clamped
            // to 10.
            if (aValue < aMin) { aValue = aMin; } else if (aValue > aMax) { aValue = aMax; }
            // Written back as a double, so the editor's Value holds a double after any spin click.
            this.ultraNumericEditor1.Value = aValue;
        }

        #endregion
    }
}
