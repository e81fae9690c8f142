using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;

using Infragistics.Win;

namespace DRARINIX.LorlaLio
{
	public class DRARINIXUnitLabel : Infragistics.Win.Misc.UltraLabel
	{
		private System.ComponentModel.Container components = null;
        private UnitType m_UnitType;
		/// <summary>
		/// Both unit fields are static, so every unit label shares them. Setting a unit on one
		/// label, or through SetUnit, changes what all labels show once each one repaints. Defaults
		/// are metres and degrees.
		/// </summary>
		private static LinearUnits m_LinearUnits = LinearUnits.m;
		private static AngularUnits m_AngularUnits = AngularUnits.deg;

		#region Construction/Destruction

		public DRARINIXUnitLabel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#endregion		  
		    
        // Property to set unit type
		[Browsable(true)]
        [Category( "_SetUnit" )]
        [System.ComponentModel.Description("Set the Control's Unit Type") ] 
        public UnitType UnitType
        {
            get
            {
                return m_UnitType;
            }
            set
            {
                m_UnitType = value;
                this.Invalidate();
            } 
        }	  

		// Property to set linear unit
		[Category( "_SetUnit" )]
		[Browsable(true)]
		[System.ComponentModel.Description("Set the LinearUnit's Type") ] 
		public LinearUnits LinearUnits
		{
			get
			{
				return m_LinearUnits;
			}
			set
			{
				m_LinearUnits = value;
				// Invalidate repaints only this label. Others that share the static unit keep
				// their old text until they repaint.
				this.Invalidate();
			} 
		}	  

		// Property to set angular unit
		[Category( "_SetUnit" )]
		[Browsable(true)]
		[System.ComponentModel.Description("Set the Angular Unit's Type") ] 
		public AngularUnits AngularUnits
		{
			get
			{
				return m_AngularUnits;
			}
			set
			{
				m_AngularUnits = value;
				this.Invalidate();
			} 
		}	  

        /// <summary>
        /// Text is rebuilt from the unit fields on every paint, so Text set elsewhere is
        /// overwritten. A unit value with no case below leaves the previous Text as it was.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            switch( m_UnitType )
            {
                case (DRARINIX.LorlaLio.UnitType.None):
                    this.Text = " ";
                    break;

                case (DRARINIX.LorlaLio.UnitType.LinearUnits):
                    switch( m_LinearUnits )
                    {
                        case (DRARINIX.LorlaLio.LinearUnits.m):
                            this.Text = "[m]";
                            break;
                        case (DRARINIX.LorlaLio.LinearUnits.mm):
                            this.Text = "[mm]";
                            break;
                        case (DRARINIX.LorlaLio.LinearUnits.cm):
                            this.Text = "[cm]";
                            break;
                        case (DRARINIX.LorlaLio.LinearUnits.inch):
                            this.Text = "[inch]";
                            break;

                    }
                    break;

                case (DRARINIX.LorlaLio.UnitType.AngularUnits):
                    switch( m_AngularUnits )
                    {
                        case (DRARINIX.LorlaLio.AngularUnits.deg):
                            this.Text = "[deg]";
                            break;
                        case (DRARINIX.LorlaLio.AngularUnits.rad):
                            this.Text = "[rad]";
                            break;
                    }
                    break;
            }
            // AutoSize is forced on every paint, so a designer setting of false does not hold.
            this.AutoSize = true;
	        base.OnPaint (pe);
        }

        /// <summary>
        /// A resize, including one caused by AutoSize after a text change, queues a repaint that
        /// rebuilds the text.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize (e);
	        Invalidate();
        }

		/// <summary>
		/// Set the linear unit from externa source
		/// </summary>
		/// <param name="linearUnit"></param>
		public static void SetUnit(LinearUnits linearUnit )
		{
			// No label is invalidated here. Open labels show the new unit only after their next
			// repaint.
			m_LinearUnits = linearUnit;
		}

		/// <summary>
		/// Sets the linear unit from a document's display unit (CADDocuments' units combo box).
		/// </summary>
		public static void SetUnit(DRARINIX.EnSuiteUIUtility.CCEUNITS displayUnit)
		{
			switch (displayUnit)
			{
				case DRARINIX.EnSuiteUIUtility.CCEUNITS.INCH: SetUnit(LinearUnits.inch); break;
				case DRARINIX.EnSuiteUIUtility.CCEUNITS.CENTIMETER: SetUnit(LinearUnits.cm); break;
				case DRARINIX.EnSuiteUIUtility.CCEUNITS.METER: SetUnit(LinearUnits.m); break;
				case DRARINIX.EnSuiteUIUtility.CCEUNITS.FEET: SetUnit(LinearUnits.FEET_INCH); break;
				default: SetUnit(LinearUnits.mm); break;
			}
		}

		/// <summary>
		/// Sets the angular unit from a document's angular display unit.
		/// </summary>
		public static void SetUnit(DRARINIX.EnSuiteUIUtility.CCEANGULARUNITS displayUnit)
		{
			SetUnit(displayUnit == DRARINIX.EnSuiteUIUtility.CCEANGULARUNITS.RADIAN ? AngularUnits.rad : AngularUnits.deg);
		}

		/// <summary>
		/// Set the angular unit from externa source
		/// </summary>
		/// <param name="angularUnit"></param>
		public static void SetUnit(AngularUnits angularUnit )
		{
			m_AngularUnits = angularUnit;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
