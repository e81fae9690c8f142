/*
 * Collects shrink-wrap settings in a panel and runs an EsShrinkWrap over the root file node of the
 * document tree. The constructor builds the controls and sets the starting checkbox states, whose
 * change handlers already run at that point. Initialize then sets the spin ranges and the pick
 * filter, and expresses the tolerance controls in document units. The direction shared by the
 * pick, flip, value-change and clear handlers is held in m_ViewDir, and the Enabled state of the
 * direction control marks custom-direction mode. The Shrink button calls DoShrinkWrap, which turns
 * control values or slider bands into meters and radians, writes the result into a new child
 * document or back into the current one, and redisplays it. End clears the display node and drops
 * the direction.
 */
#region References
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using System.Web.UI;

using DRARINIX.LorlaLio;
using DRARINIX.MathUtil;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.CADDocuments;
using DRARINIX.Drivers;
using DRARINIX.DisplayUtility;
using DRARINIX.TalviNix.CCECADControls;

using static DRARINIX.Drivers.PsUtility;
using static DRARINIX.CADDocuments.CCECADDocumentUtilities;
#endregion
namespace DRARINIX.TalviNix
{
    #region DRARINIXShrinkFeature

    /// <summary>
	/// This class is used for shrink wrap feature.
	/// </summary>
    public class DRARINIXShrinkFeature : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
	{
        #region Local Variables
        /// <summary>
        /// Cached document display precision. ChangeUnitsDynamically writes it on each ReDraw when
        /// the document reports a different value.
        /// </summary>
        int m_iDocumentPrecession = 0;
        /// <summary>
        /// Cached display conversion factor. It starts at 0, so the first ReDraw that reads a
        /// nonzero factor stores it.
        /// </summary>
        double m_dConversionFactor = 0;
        
        /// <summary>
        /// The current custom wrapping direction. Initialize creates it, picks and typed values
        /// replace it, the flip handler reverses it in place, and a mode switch, a clear or End
        /// sets it to null. DoShrinkWrap copies its coordinates only while a custom direction is
        /// active.
        /// </summary>
        EsUnitVector m_ViewDir;
       

	    /// <summary>
	    /// Designer component container, disposed in Dispose only when it is non-null.
	    /// </summary>
	    private System.ComponentModel.IContainer components;

        /// <summary>
        /// Tabs[0] carries page 1, which holds the thread, tolerance, level and facet controls.
        /// Tabs[1] carries page 2, which holds the shrink level slider. The mode handlers select
        /// tabs by index, so reordering the tabs changes which page each mode shows.
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXTabControl drarinixTabControl1;
        /// <summary>
        /// Holds ShrinkLastGrpBox and ShrinkSharedGrpBox, which the tab control shows on both
        /// pages.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        
        /// <summary>
        /// Shared group holding the direction controls, the body options, the new-document option
        /// and the Simple/Advanced selector.
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXGroupBox ShrinkSharedGrpBox;
        private DRARINIX.LorlaLio.DRARINIXLabel DRARINIXShrinkLabel;
        /// <summary>
        /// Routed through Button_Click by name and treated the same as Cancel.
        /// </summary>
        public DRARINIX.LorlaLio.DRARINIXButton closeButton;
        private DRARINIX.LorlaLio.DRARINIXGroupBox ShrinkGroupBox1;
        private DRARINIX.LorlaLio.DRARINIXCheckBox ShrinkDirChKbox;
        /// <summary>
        /// Besides editing the direction, its Enabled flag is what the pick, validate, OK and wrap
        /// code test to tell that a custom direction is wanted.
        /// </summary>
        private DRARINIXDirectionCtrl ShrinkDirCntrl;
        private DRARINIX.LorlaLio.DRARINIXCheckBox ShrinkAssemChkBox;
        private DRARINIX.LorlaLio.DRARINIXCheckBox ShrinkExtSolidChkBox;
        private DRARINIX.LorlaLio.DRARINIXCheckBox ShrinkSheetBdyChkBox;
        private DRARINIX.LorlaLio.DRARINIXGroupBox ShrinkSpecGrpBox;
        private DRARINIX.LorlaLio.DRARINIXCheckBox ShrinkSimpleChkBox;
        private DRARINIX.LorlaLio.DRARINIXCheckBox ShrinkAdvanChkBox;
        private DRARINIX.LorlaLio.DRARINIXGroupBox ShrinkSimpleGrpBox;
        /// <summary>
        /// Its value is passed to EsShrinkWrap as the iteration count in both modes.
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXNumericSpinEditor ShrinkSmtLvlSpnCntrl;
        private DRARINIX.LorlaLio.DRARINIXLabel ShrinkSmoothlbl;
        private DRARINIX.LorlaLio.DRARINIXGroupBox ShrinkfacetsGrpbox;
        private DRARINIX.LorlaLio.DRARINIXCheckBox ShrinkDisChkBox;
        private DRARINIX.LorlaLio.DRARINIXCheckBox ShrinkAngChkBox;
        /// <summary>
        /// Its value is passed as the simplify level in both modes.
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXNumericSpinEditor ShrinkSimLvlSpnCtrl;
        private DRARINIX.LorlaLio.DRARINIXLabel ShrinkSmtLbl;
        private DRARINIX.LorlaLio.DRARINIXGroupBox ShrinkTolGrpBox;
        /// <summary>
        /// Shows the angular tolerance in the control's current angular unit. DoShrinkWrap converts
        /// it to radians.
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXNumericSpinControl ShrinkAngTolSpnCtrl;
        /// <summary>
        /// Shows the linear tolerance in the control's current linear unit. DoShrinkWrap converts
        /// it to meters.
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXNumericSpinControl ShrinkLenTolSpnCtrl;
        private DRARINIX.LorlaLio.DRARINIXLabel ShrinkAngLbl;
        private DRARINIX.LorlaLio.DRARINIXLabel ShrinkLenLbl;
        /// <summary>
        /// Supplies the thread count only in advanced mode. Simple mode takes it from the slider.
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXNumericSpinEditor ShrinkWraptrdSpnCtrl;
        private DRARINIX.LorlaLio.DRARINIXLabel ShrinkWrapTrdLbl;
        /// <summary>
        /// Holds the Shrink and Cancel buttons. The mode handlers move it below whichever group the
        /// current page shows.
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXGroupBox ShrinkLastGrpBox;
        protected DRARINIX.LorlaLio.DRARINIXButton drarinixShrinkCancelBtn;
        /// <summary>
        /// Its Enabled state is driven by the direction handlers, so in custom-direction mode it
        /// stays off until a usable direction exists.
        /// </summary>
        protected DRARINIX.LorlaLio.DRARINIXButton drarinixShrinkOkbtn;
        private DRARINIX.LorlaLio.DRARINIXGroupBox ShrinkTransperancyGBox;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel2;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel1;
        /// <summary>
        /// Ranges from 0 to 200 and starts at 100. In simple mode it sets the thread count and
        /// picks the tolerance band.
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXSliderControl BBoxSelSliderCtrl;
        /// <summary>
        /// Checked by the designer. It chooses between writing into a new child document and
        /// rewriting the current one, and it is disabled when the document has a parent.
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXCheckBox CreateNewDocCheckBox;
        #endregion Local Variables

        #region Constructor and Destructor

        /// <summary>
        /// Constructor.
		/// </summary>
		public DRARINIXShrinkFeature()
		{
            // Required for Windows Form Designer support.
            InitializeComponent();            
            // This must follow InitializeComponent, because it sets Checked on controls created
            // there and relies on the CheckedChanged handlers wired there.
            InitializeControlMembers();
        }
        #endregion Constructor and Destructor
        #region Internals

        /// <summary>
        /// This method is used to set DRARINIX Controls with Document Units.
        /// </summary>
        void SetDocumentUnits()
        {
            // Get selected document units
            CCEUNITS docLengthUnit = CADDocument.GetDocumentDisplayUnit();
            CCEANGULARUNITS docAngularUnit = CADDocument.GetDocumentAngularDisplayUnit();

            // Tolerance Controls
            ShrinkLenTolSpnCtrl.ultraNumericEditor1.MinValue = EnSuiteUIUtility.UnitConvert.ConvertLinearUnitValue((Convert.ToDouble(ShrinkLenTolSpnCtrl.ultraNumericEditor1.MinValue)), DRARINIXNumericSpinControl.LinearUnitToCCEUNITS(ShrinkLenTolSpnCtrl.LinearUnits), docLengthUnit);
            // Range, value and step are each re-expressed from the LinearUnits the control holds
            // at this moment, which InitializeValuesForMembers has already set, into the
            // document's length unit.
            ShrinkLenTolSpnCtrl.ultraNumericEditor1.MaxValue = EnSuiteUIUtility.UnitConvert.ConvertLinearUnitValue((Convert.ToDouble(ShrinkLenTolSpnCtrl.ultraNumericEditor1.MaxValue)), DRARINIXNumericSpinControl.LinearUnitToCCEUNITS(ShrinkLenTolSpnCtrl.LinearUnits), docLengthUnit);
            ShrinkLenTolSpnCtrl.Value = EnSuiteUIUtility.UnitConvert.ConvertLinearUnitValue((Convert.ToDouble(ShrinkLenTolSpnCtrl.Value)), DRARINIXNumericSpinControl.LinearUnitToCCEUNITS(ShrinkLenTolSpnCtrl.LinearUnits), docLengthUnit);
            ShrinkLenTolSpnCtrl.Increment = EnSuiteUIUtility.UnitConvert.ConvertLinearUnitValue(ShrinkLenTolSpnCtrl.Increment, DRARINIXNumericSpinControl.LinearUnitToCCEUNITS(ShrinkLenTolSpnCtrl.LinearUnits), docLengthUnit);

            // InitializeValuesForMembers leaves this control in radians, so its 0.01 to 3.0 range
            // and 0.8 default are converted from radians. For a degrees document, 0.8 becomes
            // about 45.84.
            ShrinkAngTolSpnCtrl.ultraNumericEditor1.MinValue = EnSuiteUIUtility.UnitConvert.ConvertAngularUnitValue((Convert.ToDouble(ShrinkAngTolSpnCtrl.ultraNumericEditor1.MinValue)), DRARINIXNumericSpinControl.AngUnitToCCEUNITS(ShrinkAngTolSpnCtrl.AngularUnits), docAngularUnit);
            ShrinkAngTolSpnCtrl.ultraNumericEditor1.MaxValue = EnSuiteUIUtility.UnitConvert.ConvertAngularUnitValue((Convert.ToDouble(ShrinkAngTolSpnCtrl.ultraNumericEditor1.MaxValue)), DRARINIXNumericSpinControl.AngUnitToCCEUNITS(ShrinkAngTolSpnCtrl.AngularUnits), docAngularUnit);
            ShrinkAngTolSpnCtrl.Value = EnSuiteUIUtility.UnitConvert.ConvertAngularUnitValue((Convert.ToDouble(ShrinkAngTolSpnCtrl.Value)), DRARINIXNumericSpinControl.AngUnitToCCEUNITS(ShrinkAngTolSpnCtrl.AngularUnits), docAngularUnit);
            ShrinkAngTolSpnCtrl.Increment = EnSuiteUIUtility.UnitConvert.ConvertAngularUnitValue(ShrinkAngTolSpnCtrl.Increment, DRARINIXNumericSpinControl.AngUnitToCCEUNITS(ShrinkAngTolSpnCtrl.AngularUnits), docAngularUnit);

            // This runs after the conversions above so that the displayed unit matches the numbers
            // now held.
            ShrinkLenTolSpnCtrl.LinearUnits = DRARINIXUnitToLinear(docLengthUnit);
            ShrinkAngTolSpnCtrl.AngularUnits = DRARINIXAngUnitsToAngUnits(docAngularUnit);
        }

        /// <summary>
        /// This method is used to convert CCEUNITS to LinearUnits.
        /// </summary>
        /// <param name="Linear"></param>
        /// <returns></returns>
        DRARINIX.LorlaLio.LinearUnits DRARINIXUnitToLinear(DRARINIX.EnSuiteUIUtility.CCEUNITS Linear)
        {
            // Any unit not matched below falls back to meters.
            DRARINIX.LorlaLio.LinearUnits m_Linear = DRARINIX.LorlaLio.LinearUnits.METERS;
            switch (Linear)
            {
                case DRARINIX.EnSuiteUIUtility.CCEUNITS.CENTIMETERS:
                    m_Linear = DRARINIX.LorlaLio.LinearUnits.CENTIMETERS;
                    break;
                case DRARINIX.EnSuiteUIUtility.CCEUNITS.MILLIMETERS:
                    m_Linear = DRARINIX.LorlaLio.LinearUnits.MILLIMETERS;
                    break;
                case DRARINIX.EnSuiteUIUtility.CCEUNITS.METERS:
                    m_Linear = DRARINIX.LorlaLio.LinearUnits.METERS;
                    break;
                case DRARINIX.EnSuiteUIUtility.CCEUNITS.INCHES:
                    m_Linear = DRARINIX.LorlaLio.LinearUnits.INCHES;
                    break;
            }
            // For example, CENTIMETERS maps to CENTIMETERS, while a CCEUNITS value with no case
            // above returns METERS.
            return m_Linear;
        }

        /// <summary>
        /// This method is used to convert CCEANGULARUNITS to AngularUnits.
        /// </summary>
        /// <param name="Angular"></param>
        /// <returns></returns>
        DRARINIX.LorlaLio.AngularUnits DRARINIXAngUnitsToAngUnits(DRARINIX.EnSuiteUIUtility.CCEANGULARUNITS Angular)
        {
            // Any unit not matched below falls back to degrees.
            DRARINIX.LorlaLio.AngularUnits m_Angular = DRARINIX.LorlaLio.AngularUnits.DEGREES;
            switch (Angular)
            {
                case DRARINIX.EnSuiteUIUtility.CCEANGULARUNITS.DEGREES:
                    m_Angular = DRARINIX.LorlaLio.AngularUnits.DEGREES;
                    break;
                case DRARINIX.EnSuiteUIUtility.CCEANGULARUNITS.RADIANS:
                    m_Angular = DRARINIX.LorlaLio.AngularUnits.RADIANS;
                    break;
            }
            return m_Angular;
        }

        /// <summary>
        /// This method is used to initialize the feature values for UI members.
        /// </summary>
        private void InitializeValuesForMembers()
        {
            //Wrap Threads
            ShrinkWraptrdSpnCtrl.ultraNumericEditor1.NumericType = NumericType.Integer;
            // Wrap threads default to 100, within the range 2 to 1000.
            ShrinkWraptrdSpnCtrl.Value = 100;
            // This range limits only the advanced-mode spin control. Simple mode takes the thread
            // count from the slider and applies its own floor of 5.
            ShrinkWraptrdSpnCtrl.ultraNumericEditor1.MinValue = 2;
            ShrinkWraptrdSpnCtrl.ultraNumericEditor1.MaxValue = 1000;

            //Tolerance
            ShrinkLenTolSpnCtrl.ultraNumericEditor1.NumericType = NumericType.Double;
            ShrinkLenTolSpnCtrl.PrecessionValue = 11;
            ShrinkLenTolSpnCtrl.LinearUnits = DRARINIX.LorlaLio.LinearUnits.METERS;
            // These numbers are in meters, matching the unit set just above: a range of 1e-8 to
            // 0.01, with a default and a step of 1e-6.
            ShrinkLenTolSpnCtrl.ultraNumericEditor1.MinValue = 0.00000001;
            ShrinkLenTolSpnCtrl.ultraNumericEditor1.MaxValue = 0.01;
            ShrinkLenTolSpnCtrl.Value = 0.000001;
            ShrinkLenTolSpnCtrl.Increment = 0.000001;

            DRARINIX.EnSuiteUIUtility.CCEUNITS DocLin = CADDocument.GetDocumentDisplayUnit();
            
            // Only the displayed unit changes here. SetDocumentUnits, called later from
            // Initialize, converts the numbers.
            if (DocLin != DRARINIX.EnSuiteUIUtility.CCEUNITS.METERS)
            {
                ShrinkLenTolSpnCtrl.LinearUnits = DRARINIXUnitToLinear(DocLin);
            }
            
            ShrinkAngTolSpnCtrl.ultraNumericEditor1.NumericType = NumericType.Double;
            // The angular numbers below are in radians: a range of 0.01 to 3.0, a default of 0.8
            // and a step of 0.02.
            ShrinkAngTolSpnCtrl.AngularUnits = DRARINIX.LorlaLio.AngularUnits.RADIANS;
            ShrinkAngTolSpnCtrl.ultraNumericEditor1.MinValue = 0.01;
            ShrinkAngTolSpnCtrl.ultraNumericEditor1.MaxValue = 3.0;
            ShrinkAngTolSpnCtrl.Value = 0.8;
            ShrinkAngTolSpnCtrl.Increment = 0.02;

            DRARINIX.EnSuiteUIUtility.CCEANGULARUNITS DocAng = CADDocument.GetDocumentAngularDisplayUnit();
            if (DocAng != DRARINIX.EnSuiteUIUtility.CCEANGULARUNITS.RADIANS)
            {
                ShrinkLenTolSpnCtrl.AngularUnits = DRARINIXAngUnitsToAngUnits(DocAng);
            }

            //Simplify level
            ShrinkSimLvlSpnCtrl.ultraNumericEditor1.NumericType = NumericType.Integer;
            // The simplify level is an integer from 0 to 10 and starts at 5.
            ShrinkSimLvlSpnCtrl.ultraNumericEditor1.MinValue = 0;
            ShrinkSimLvlSpnCtrl.ultraNumericEditor1.MaxValue = 10;
            ShrinkSimLvlSpnCtrl.Value = 5;
            ShrinkSimLvlSpnCtrl.Increment = 1;

            //Smooth Level
            ShrinkSmtLvlSpnCntrl.ultraNumericEditor1.NumericType = NumericType.Integer;
            // The smooth level is an integer from 0 to 100 and starts at 1. DoShrinkWrap passes it
            // as the iteration count.
            ShrinkSmtLvlSpnCntrl.ultraNumericEditor1.MinValue = 0;
            ShrinkSmtLvlSpnCntrl.ultraNumericEditor1.MaxValue = 100;
            ShrinkSmtLvlSpnCntrl.Value = 1;
            ShrinkSmtLvlSpnCntrl.Increment = 1;
            // Treating the model as one part only makes sense for an assembly, so the option is
            // disabled otherwise.
            if(!CADDocument.IsAssembly())
                ShrinkAssemChkBox.Enabled = false;
        }

        /// <summary>
        /// This method is the initialize values for UI members.
        /// </summary>
        private void InitializeControlMembers()
        {
            // This runs from the constructor, before Initialize. Checking these boxes fires their
            // change handlers, which is why the direction handler guards against a null
            // CADDocument.
            ShrinkDirChKbox.Checked = true;
            // ShrinkDirChKbox starts unchecked from the designer, so setting it true above fires
            // its handler, which already disables this control and enables OK. This line repeats
            // that state.
            ShrinkDirCntrl.Enabled = false;
            // Sheet bodies and exact-solid conversion both start switched on, and both are passed
            // to EsShrinkWrap as they stand.
            ShrinkSheetBdyChkBox.Checked = true;
            ShrinkExtSolidChkBox.Checked = true;
            // Checking "By angle" also unchecks "By distance" through its handler, so exactly one
            // facet method starts selected.
            ShrinkAngChkBox.Checked = true;
            // This fires the Simple handler, which unchecks Advanced, moves the button group under
            // the slider group and selects Tabs[1], so the panel opens in simple mode.
            ShrinkSimpleChkBox.Checked = true;
            // Assembly-as-one-part starts off, so by default EsShrinkWrap receives true for the
            // negated flag.
            ShrinkAssemChkBox.Checked = false;
        }
        
        /// <summary>
        /// Rebuilds this feature's GL list: it refreshes the cached unit values, replaces any old
        /// list for the node id and records the flip arrow only while a custom direction is active.
        /// With the direction control disabled, an empty list is still created.
        /// </summary>
        public void ReDraw()
        {
            ChangeUnitsDynamically();
            if (m_featureDisplayNode == null)
                return;
            // Any previous GL list for this node is deleted first so that only one list exists per
            // node id.
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
            GlUtility.CreateNewList(m_featureDisplayNode.m_NodeID);
            // Settings on, drawing, settings off and EndList must stay together so the list is
            // closed after the arrow is recorded.
            GlUtility.GlSettingsON();

            //Method to Draw diections
            if (ShrinkDirCntrl.Enabled)
                ShrinkDirCntrl.ShowFlipArrow();

            GlUtility.GLSettingsOFF();
            GlUtility.EndList();
        }

        /// <summary>
        /// Reads the document's display conversion factor and precision on every call and caches
        /// them in the two fields. The locals' initial values are overwritten before use.
        /// </summary>
        private void ChangeUnitsDynamically()
        {
            double DocConversionFactor = 0.0;
            int DocPrecession = 3;
            DocConversionFactor = CADDocument.GetDisplayConverFactor();
            DocPrecession = CADDocument.GetDocumentPrecession();
            // The cached precision and conversion factor change only when the document's values
            // differ.
            if (m_iDocumentPrecession != DocPrecession || m_dConversionFactor != DocConversionFactor)
            {
                m_iDocumentPrecession = DocPrecession;
                m_dConversionFactor = DocConversionFactor;
            }
        }
        #endregion
        #region IFeatureUI Interface Members

        /// <summary>
        /// Initialize the feature.
        /// </summary>
        public void Initialize()
        {
            // The panel fills its host container.
            this.Dock = DockStyle.Fill;
            // A display node is created only when none exists, so calling Initialize again reuses
            // the existing node.
            if (m_featureDisplayNode == null)
                CreateFeatureDisplayNode();

            //Initialize Values for members
            InitializeValuesForMembers();

            // A fresh vector replaces any earlier one and stays until a pick, a typed value, a
            // mode switch or a clear replaces or drops it.
            m_ViewDir = new EsUnitVector();
            // This restricts picking through the shared pick filter.
            SetPickFilter(198);

            #region Document Distance Units

            // This must run after InitializeValuesForMembers, since it converts the ranges, values
            // and steps that method has just set.
            SetDocumentUnits();
            #endregion Document Distance Units
            // A document that already has a parent cannot spawn a new document, so that option is
            // disabled.
            if (CADDocument.ParentDocument != null)
                CreateNewDocCheckBox.Enabled = false;

        }

        /// <summary>
        /// Pairs with Initialize. After End, m_ViewDir stays null until the next Initialize creates
        /// a new vector.
        /// </summary>
        public void End()
        {
            // The display node is cleared before the control data, and the stored direction is
            // dropped so that no stale vector survives into the next session.
            ClearFeatureDisplayNode();
            ShrinkDirCntrl.ClearData();
            m_ViewDir = null;
        }

        /// <summary>
        /// Returns the feature name.
        /// </summary>
        /// <returns>Name of the feature.</returns>
        public string GetFeatureName()
        {
            // Returns a fixed identifier equal to the class name, whatever the document.
            return "DRARINIXShrinkFeature";
        }

        /// <summary>
        /// The feature always reports that it has a panel.
        /// </summary>
        public bool HasUI()
        {
            return true;
        }

        /// <summary>
        /// Reports the panel as not docked.
        /// </summary>
        public bool IsFeatureUIDocked()
        {
            return false;
        }

        /// <summary>
        /// Returns the feature height
        /// </summary>
        /// <returns></returns>
        public int GetFeatureUIHeight()
        {
            // The panel height follows the mode: 320 when simple and 455 when advanced, matching
            // the pages the tab control shows.
            if (ShrinkSimpleChkBox.Checked)
                return 320;
            return 455;
        }
        #endregion

        #region ITreeEvents Interface Members

        /// <summary>
        /// Tree selections are ignored and reported as not handled.
        /// </summary>
        public bool OnTreeNodeSelected(object sender, DRARINIX.EnSuiteUIUtility.ITreeItem node)
        {
            return false;
        }

        /// <summary>
        /// Losing tree focus needs no action here.
        /// </summary>
        public void OnTreeLostFocus()
        {
        }

        #endregion ITreeEvents Interface Members
        #region Event Handlers

        /// <summary>
		/// This event fires when a "OK" and "Cancel" buttons are clicked. 
		/// </summary>
        private void Button_Click(Object sender, EventArgs e)
        {
            // Dispatch depends on the control Name strings, so renaming a button in the designer
            // silently stops its action.
            string name = (sender as DRARINIX.LorlaLio.DRARINIXButton).Name;
            switch (name)
            {
                case "drarinixShrinkOkbtn":
                    DocumentBase doc = Document as DocumentBase;
                    try
                    {
                        // OK is refused when a custom direction is required but resolves to a zero
                        // vector. Any failure during the wrap is reported as a warning instead of
                        // being raised.
                        if (!ShrinkDirChKbox.Checked && ShrinkDirCntrl.Enabled && m_ViewDir.IsZeroVector())
                        {
                            string AppType = CADDocument.MainApplication.GetApplicationName();
                            GeneralUI.ActivateWarningMsgWnd(CADDocument, AppType, "Shrink Wrap", "Unable to create shrink wrap.\nWrapping Direction is not defined");
                            return;
                        }
                        // DoShrinkWrap runs inside the try, so a failure in creating the child
                        // document, in the wrap itself or in redisplay ends in the same warning.
                        // After a successful wrap the panel is not closed here. The in-place path
                        // resets the feature itself.
                        DoShrinkWrap();
                    }
                    catch (Exception ex)
                    {
                        string AppType = CADDocument.MainApplication.GetApplicationName();
                        GeneralUI.ActivateWarningMsgWnd(CADDocument, AppType, "Shrink Wrap", "Unable to create shrink wrap.\n" + ex.Message);
                    }
                    break;
                case "closeButton":
                // The close button and Cancel share the same path, which resets the active
                // feature.
                case "drarinixShrinkCancelBtn":
                    var document = Document as CADDocumentBase;
                    // The null-conditional call means that a Document which is not a
                    // CADDocumentBase leaves the feature active.
                    document?.ResetFeature();
                    break;
            }
        }

        /// <summary>
        /// This event fires when a "Simpleradiobutton" is clicked.
        /// </summary>
        private void ShrinkSimpleChkBox_CheckedChanged(object sender, EventArgs e)
        {
            // Simple and Advanced behave as a radio pair: each handler sets the other box to the
            // opposite state. The loop stops once the other box already holds that value. Simple
            // mode shows the slider page and moves the button row beneath it.
            if (ShrinkSimpleChkBox.Checked)
            {
                // Setting Advanced to false fires its handler, whose else branch sets Simple to
                // true. Simple is already true, so no further change event fires and the chain
                // ends.
                ShrinkAdvanChkBox.Checked = false;
                // The slider group sits at y 194 with a height of 42, so the button group moves to
                // y 236.
                ShrinkLastGrpBox.Location = new Point(ShrinkTransperancyGBox.Location.X, ShrinkTransperancyGBox.Bottom);
                // The button group is 33 high, so at y 236 its bottom is 269, and the tab control
                // becomes the dialog width by 269.
                drarinixTabControl1.Size = new Size(myDialog.Width, ShrinkLastGrpBox.Bottom);
                // Tabs[1] carries the page that holds the shrink level slider.
                drarinixTabControl1.SelectedTab = drarinixTabControl1.Tabs[1];     
            }
            else
            {
                // Unchecking Simple by hand checks Advanced through this line, so clearing one
                // mode selects the other.
                ShrinkAdvanChkBox.Checked = true;
                ShrinkLastGrpBox.Location = new Point(ShrinkSimpleGrpBox.Location.X, ShrinkSimpleGrpBox.Bottom);
                drarinixTabControl1.Size = new Size(myDialog.Width, ShrinkLastGrpBox.Bottom);
            }
        }

        /// <summary>
        /// This event fires when a "Advanceradiobutton" is clicked.
        /// </summary>
        private void ShrinkAdvanChkBox_CheckedChanged(object sender, EventArgs e)
        {
            // This mirrors the Simple handler: advanced mode shows the detailed settings page and
            // places the button row under that group.
            if (ShrinkAdvanChkBox.Checked)
            {
                ShrinkSimpleChkBox.Checked = false;
                // The detailed group sits at y 195 with a height of 190, so the button group moves
                // to y 385 and the tab control grows to 418.
                ShrinkLastGrpBox.Location = new Point(ShrinkSimpleGrpBox.Location.X, ShrinkSimpleGrpBox.Bottom);
                drarinixTabControl1.Size = new Size(myDialog.Width, ShrinkLastGrpBox.Bottom);
                // Tabs[0] carries the page with the thread, tolerance, level and facet controls.
                drarinixTabControl1.SelectedTab = drarinixTabControl1.Tabs[0];     
            }
            else
            {
                // Unchecking Advanced checks Simple, which in turn runs the Simple handler and
                // selects the slider page.
                ShrinkSimpleChkBox.Checked = true;
                ShrinkLastGrpBox.Location = new Point(ShrinkTransperancyGBox.Location.X, ShrinkTransperancyGBox.Bottom);
                drarinixTabControl1.Size = new Size(myDialog.Width, ShrinkLastGrpBox.Bottom);
            }
        }

        /// <summary>
        /// This event fires when a "Along the longest directionCheckBox" is clicked.
        /// </summary>
        private void ShrinkDirChKbox_CheckedChanged(object sender, EventArgs e)
        {
            // OK stays disabled in custom-direction mode until a valid direction is picked or
            // typed. Switching mode always discards the old direction, the selection and the
            // arrow.
            if (ShrinkDirChKbox.Checked)
            {
                // In longest-direction mode nothing needs picking, so OK is available at once.
                ShrinkDirCntrl.Enabled = false;
                drarinixShrinkOkbtn.Enabled = true;
            }
            else
            {
                // Custom-direction mode enables the direction control, which also lets
                // PickedEntityValidate keep picks.
                ShrinkDirCntrl.Enabled = true;
                drarinixShrinkOkbtn.Enabled = false;
            }
            m_ViewDir = null;
            
            // This handler also fires during construction, before a document is attached.
            if (CADDocument != null)
                CADDocument.ClearSelectedEntities();

            ShrinkDirCntrl.ClearData();
            ClearArrowDisplay();
        }
        /// <summary>
        /// Deletes this feature's GL list, if there is one, and refreshes the view so the arrow
        /// disappears until ReDraw creates the list again. Without a display node nothing happens,
        /// not even a refresh.
        /// </summary>
        private void ClearArrowDisplay()
        {
            if (m_featureDisplayNode == null)
                return;
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
            Document.RefreshDisplay();
        }

        /// <summary>
        /// This event fires when a "By AngleCheckBox" is clicked.
        /// </summary>
        private void ShrinkAngChkBox_CheckedChanged(object sender, EventArgs e)
        {
            // By angle and By distance form a radio pair in the same way as Simple and Advanced.
            // Only ShrinkAngChkBox.Checked reaches EsShrinkWrap, so By distance means that flag is
            // false.
            if(ShrinkAngChkBox.Checked)
            {
                ShrinkDisChkBox.Checked = false;
            }
            else
			{
				ShrinkDisChkBox.Checked = true;
			}
        }

        /// <summary>
        /// This event fires when a "By distanceCheckBox" is clicked.
        /// </summary>
        private void ShrinkDisChkBox_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the angle handler. Checking distance unchecks angle, and unchecking distance
            // checks angle again.
            if (ShrinkDisChkBox.Checked)
            {
                ShrinkAngChkBox.Checked = false;
            }
            else
            {
                ShrinkAngChkBox.Checked = true;
            }
        }

        /// <summary>
        /// Each read wraps PickedEntity in a new OnPickSelected delegate for the pick system.
        /// </summary>
        public OnPickSelected pickProperty
        {
            get
            {
                return new OnPickSelected(PickedEntity);
            }
        }

        public bool PickedEntity(PickEventArgs e)
        {
            // Returns false on every path, including successful picks.
            if (e.PsIDs != null && e.PsIDs.Count > 0)
            {
                // When no custom direction is wanted, picks are cleared rather than used, and OK
                // is re-enabled.
                if (!ShrinkDirCntrl.Enabled)
                {
                    CADDocument.ClearHighLightedEntities();
                    CADDocument.ClearSelectedEntities();
                    ClearArrowDisplay();
                    if (!drarinixShrinkOkbtn.Enabled)
                        drarinixShrinkOkbtn.Enabled = true;
                    return false;
                }
                // Only the first picked entity defines the direction.
                Pair pair = new Pair();
                pair = e.PsIDs[0] as Pair;
                // The direction control derives its X, Y and Z values from the picked pair. They
                // are read back below.
                ShrinkDirCntrl.SetPickedEntity(pair);
                try
                {
                    // A failed parse leaves the previous direction in place.
                    m_ViewDir = new EsUnitVector(Convert.ToDouble(ShrinkDirCntrl.X_Direction.ToString()), Convert.ToDouble(ShrinkDirCntrl.Y_Direction.ToString()), Convert.ToDouble(ShrinkDirCntrl.Z_Direction.ToString()));
                }
                catch
                { }
                // A null or zero result leaves OK as it was. A non-zero direction enables OK and
                // clears the old arrow so the new one can be drawn.
                if (m_ViewDir != null && !m_ViewDir.IsZeroVector())
                {
                    drarinixShrinkOkbtn.Enabled = true;
                    ClearArrowDisplay();
                }
            }
            return false;
        }

        /// <summary>
        /// Each read wraps PickedEntityValidate in a new OnPickValidate delegate.
        /// </summary>
        public OnPickValidate PickValidate
        {
            get
            {
                return new OnPickValidate(PickedEntityValidate);
            }
        }

        /// <summary>
        /// This methos used for Picked Entity validation
        /// </summary>
        /// <param name="pickedents"></param>
        public void PickedEntityValidate(ref ArrayList pickedents)
        {
            // The list is filtered in place through the ref. Only planes, lines and coordinate
            // systems among reference entities, and lines or planar faces among bodies, are kept,
            // since only these can supply a direction.
            ArrayList validEntity = new ArrayList();
            // With an empty list the loop body never runs, and the list ends empty as it began.
            for (int i = 0; i < pickedents.Count; i++)
            {
                // When the direction control is inactive, every pick is rejected.
                if (!ShrinkDirCntrl.Enabled)
                {
                    pickedents.Clear();
                    return;
                }
                // Every item must be a Pair whose First converts to an int entity index. The
                // direct cast throws for any other item type.
                Pair classObjectPair = (Pair)(pickedents[i]);
                int PSindex = Convert.ToInt32(classObjectPair.First);
                if (classObjectPair.Second is UnifiedInterop.IReferenceEntity)
                {
                    // Reference entities are classified through DRARINIXTreeNode, so a reference
                    // entity is expected to be that node type as well.
                    UnifiedInterop.NODETYPE name = (classObjectPair.Second as DRARINIX.MelveTor.DRARINIXTreeNode).GetNodeType();
                    if (name == UnifiedInterop.NODETYPE.PLANE || name == UnifiedInterop.NODETYPE.LINE || name == UnifiedInterop.NODETYPE.COORDINATESYSTEM)
                    {
                        validEntity.Add(pickedents[i]);
                    }
                }
                else if (isLine(PSindex) || IsPlanarFace(PSindex))
                {
                    // Non-reference picks are kept only when their index tests as a line or a
                    // planar face.
                    validEntity.Add(pickedents[i]);
                }
            }
            pickedents.Clear();
            // The kept items are written back into the caller's list through the ref. For example,
            // picks of a plane, a cylindrical face and a line leave the plane and the line.
            pickedents.AddRange((ArrayList)validEntity.Clone());
        }

        private void ShrinkDirCntrl_FlipEvent(object sender, EventArgs e)
        {
            // The stored vector is reversed in place, and the arrow is cleared so the next redraw
            // shows the new way.
            if (m_ViewDir != null)
                m_ViewDir.ReverseDirection();
            // The arrow is cleared even when there is no stored vector to reverse.
            ClearArrowDisplay();
        }

        /// <summary>
        /// Runs when the direction values in the control change and rebuilds m_ViewDir the same way
        /// PickedEntity does.
        /// </summary>
        private void ShrinkDirCntrl_InfoValueChangedEvent(object sender, EventArgs e)
        {
            try
            {
                m_ViewDir = new EsUnitVector(Convert.ToDouble(ShrinkDirCntrl.X_Direction.ToString()), Convert.ToDouble(ShrinkDirCntrl.Y_Direction.ToString()), Convert.ToDouble(ShrinkDirCntrl.Z_Direction.ToString()));
            }
            catch
            { }
            // A zero vector clears the selection and leaves OK in its current state.
            if (m_ViewDir != null && m_ViewDir.IsZeroVector())
            {
                CADDocument.ClearSelectedEntities();
                return;
            }
            drarinixShrinkOkbtn.Enabled = true;
        }

        private void ShrinkDirCntrl_DirectionCtrlOnDataClearEvent(object sender)
        {
            // Clearing the control drops the direction and disables OK until a new one is given.
            m_ViewDir = null;
            CADDocument.ClearSelectedEntities();
            ClearArrowDisplay();
            drarinixShrinkOkbtn.Enabled = false;
        }
        #endregion
        #region Execute DoShrinkWrap command
        /// <summary>
        /// Runs the shrink wrap with the root file node as its source, into either a new child
        /// document or the current one, then attaches or redisplays the result.
        /// </summary>
        private void DoShrinkWrap()
        {
            // The root comes from the first node of the tree control, so the tree must hold at
            // least one node. The root is then cast to FileItemNode several times below.
            DRARINIX.MelveTor.DRARINIXTreeNode root = (DRARINIX.MelveTor.DRARINIXTreeNode)((Infragistics.Win.UltraWinTree.UltraTree)CADDocument.GetTree()).Nodes[0].RootNode;
            FileItemNode statusNode = null;
            string name = CADDocument.DocumentName;
            string oldName = CADDocument.SourceFileName;
            // The returned name is the base for the new part's file name. For example, a base of
            // "Pump" gives "Pump_ShrinkedPart.ES3D".
            oldName = GetModifiedDocumentName(ref name, ref oldName);
            DRARINIX.MelveTor.DRARINIXTreeNode parentNode = null;
            name = oldName + "_ShrinkedPart.ES3D";

            CADDocuments.Document ChildDoc = null;
            bool isnew = false;
            // With a new document, the result goes into a fresh FILE node that carries the source
            // unit. Without one, the existing root node is reused and its cached bounding box is
            // cleared so it is recomputed for the new body.
            if (CreateNewDocCheckBox.Checked)
            {
                // Create child ES3D Document and Exchange Items
                ChildDoc = CCECADFeatureUtility.CreateNewDocument(CADDocument, parentNode, name);
                // If creating the child document fails, the method stops before any shrink wrap is
                // built.
                if (ChildDoc == null)
                    return;
                // A FILE node named like the new file is created in the child document, with the
                // name also stored as its description. It becomes statusNode, which
                // ShrinkWrapBodys receives.
                statusNode = (FileItemNode)ChildDoc.GetMelveTorObject().CreateNewNode(null, UnifiedInterop.NODETYPE.FILE, name, ref isnew);
                statusNode.AddInternalProperty(UnifiedInterop.PROPERTY.DESCRIPTION, name);

                string DocumentUnit = ((root as DRARINIX.MelveTor.FileItemNode)).GetUnit();
                if (!string.IsNullOrEmpty(DocumentUnit))
                    statusNode.AddInternalProperty(UnifiedInterop.PROPERTY.BODY_DIMENSION_UNITS, DocumentUnit);
            }
            else
            {
                CADDocument.GetMelveTorObject();
                statusNode = ((root as DRARINIX.MelveTor.FileItemNode));
                ChildDoc = CADDocument as CADDocuments.Document;
                statusNode.GetEsDataObject().ClearLocalBoundingBox();
            }

            EsVector viewDir = null;
            // A wrapping direction is passed only when the longest-direction option is off and the
            // direction control is active. Otherwise it stays null and the longest direction is
            // used.
            if (!ShrinkDirChKbox.Checked && ShrinkDirCntrl.Enabled)
            {
                // m_ViewDir.coord is read here, so the custom-direction path relies on the
                // direction having been set before OK was clicked.
                viewDir = new EsVector(m_ViewDir.coord);
            }
            double tolerance = Convert.ToDouble(ShrinkLenTolSpnCtrl.Value);
            // The spin control shows document units, but the shrink wrap receives meters. For
            // example, 0.001 in millimeters becomes 0.000001 in meters.
            tolerance = EnSuiteUIUtility.UnitConvert.ConvertLinearUnitValue(tolerance, DRARINIXNumericSpinControl.LinearUnitToCCEUNITS(ShrinkLenTolSpnCtrl.LinearUnits), CCEUNITS.METERS);
            double angleTolerance = Convert.ToDouble(ShrinkAngTolSpnCtrl.Value);
            // The angular value is likewise normalised to radians before it reaches the shrink
            // wrap, whatever unit the control displays.
            angleTolerance = EnSuiteUIUtility.UnitConvert.ConvertAngularUnitValue(angleTolerance, DRARINIXNumericSpinControl.AngUnitToCCEUNITS(ShrinkAngTolSpnCtrl.AngularUnits), CCEANGULARUNITS.RADIANS);
            int wrapThreads = Convert.ToInt32(ShrinkWraptrdSpnCtrl.Value);
            // These spin values are read in both modes. Simple mode overrides only the thread
            // count and the two tolerances, so the simplify and smooth levels always come from the
            // spin controls.
            int simplify = Convert.ToInt32(ShrinkSimLvlSpnCtrl.Value);
            int iteration = Convert.ToInt32(ShrinkSmtLvlSpnCntrl.Value);
            if (ShrinkSimpleChkBox.Checked)
            {
                // In simple mode the slider value becomes the thread count and overrides the spin
                // control. A value of 130 gives 130 threads, and anything below 5 is raised to 5.
                wrapThreads = (int)BBoxSelSliderCtrl.Value;
                if (wrapThreads < 5)
                    wrapThreads = 5;
                // The slider runs from 0 to 200, so dividing by 20 gives bands 0 to 10. Band 10 is
                // reached only at exactly 200 and falls to the default case. For example, a slider
                // value of 130 gives band 6, which sets a tolerance of 0.000001 and an angle
                // tolerance of 0.8. The values here are written directly in the units the advanced
                // path converts to (meters and radians), so they skip the spin controls entirely.
                switch ((int)(BBoxSelSliderCtrl.Value / 20))
                {
                    case 0:
                        tolerance = 0.00001;
                        angleTolerance = 1;
                        break;
                    case 1:
                        tolerance = 0.00001;
                        angleTolerance = 1;
                        break;
                    case 2:
                        tolerance = 0.00001;
                        angleTolerance = 1;
                        break;
                    // From band 3 the angle tolerance drops to 0.8, so slider values from 60 to
                    // 199 all use 0.8. The linear tolerance tightens at band 6 (slider value 120)
                    // and again at band 9 (slider value 180).
                    case 3:
                        tolerance = 0.00001;
                        angleTolerance = 0.8;
                        break;
                    case 4:
                        tolerance = 0.00001;
                        angleTolerance = 0.8;
                        break;
                    case 5:
                        tolerance = 0.00001;
                        angleTolerance = 0.8;
                        break;
                    case 6:
                        tolerance = 0.000001;
                        angleTolerance = 0.8;
                        break;
                    case 7:
                        tolerance = 0.000001;
                        angleTolerance = 0.8;
                        break;
                    case 8:
                        tolerance = 0.000001;
                        angleTolerance = 0.8;
                        break;
                    case 9:
                        tolerance = 0.0000001;
                        angleTolerance = 0.8;
                        break;
                    default:
                        tolerance = 0.0000001;
                        angleTolerance = 0.6;
                        break;
                }
            }
            // Two flags are passed negated: the assembly checkbox means "treat as one part", and
            // the last argument is true when writing into the current document. If either
            // checkbox's meaning changes, these negations must change with it.
            EsShrinkWrap shrinkWrap = new EsShrinkWrap(wrapThreads, tolerance, angleTolerance, simplify, viewDir, ShrinkAngChkBox.Checked, iteration, ShrinkSheetBdyChkBox.Checked, ShrinkExtSolidChkBox.Checked, !ShrinkAssemChkBox.Checked, !CreateNewDocCheckBox.Checked);

            CCEUNITS sourceUnit = ((root as DRARINIX.MelveTor.FileItemNode)).GetFileUnit();
            // The factor comes from the root file's own unit, not the display unit, so geometry is
            // scaled from the source data.
            shrinkWrap.CONVT_FACT = EnSuiteUIUtility.UnitConvert.GetUnitConversionFactor(sourceUnit);

            // ShrinkWrapBodys receives the root file node, the target document and statusNode. The
            // wrapper is disposed right afterwards, and nothing from it is used below.
            shrinkWrap.ShrinkWrapBodys((FileItemNode)(root), ChildDoc, statusNode);
            shrinkWrap.Dispose();

            // A new document is attached only when its node exists. The in-place path must instead
            // rebuild display data itself, because the old display nodes no longer match the
            // model.
            if (CreateNewDocCheckBox.Checked)
            {
                if (statusNode != null)
                {
                    // The child document is linked to its FILE node before it is added, so it
                    // arrives already holding the result.
                    ChildDoc.ChildNode = statusNode;
                    CADDocument.AddDocument(ChildDoc);
                }
            }
            else
            {
                var document = Document as CADDocumentBase;
                // The feature is reset before the document is refreshed, so the panel's own
                // display node is released first.
                document?.ResetFeature();

                // The rewritten root is marked as not an assembly before its display item is
                // rebuilt.
                statusNode.IsAssembly = false;
                statusNode.CreateDisplayItem();
                (CADDocument as CADDocuments.Document).UpdateDocumentTools();
                if (CADDocument.DocumentState != DOCUMENTSTATE.LOADED)
                {
                    // After an in-place wrap the document ends in the LOADED state, whatever its
                    // state was before.
                    CADDocument.DocumentState = DOCUMENTSTATE.LOADED;
                }
                // Old display nodes are dropped so that only the regenerated entities are drawn.
                CADDocument.DisplayControl.m_DisplayNodes.Clear();
                
                root.OriginalDataObject.ISMODIFIED = true;
                List<UnifiedInterop.IEntityItemNode> entityNodes = null;
                // Only entity nodes found under the result are tessellated. If the collection
                // fails, tessellation is skipped.
                if (statusNode.CollectEntityNodes(ref entityNodes))
                {
                    DRARINIXProgress drarinixProgress = null;
                    // Entity nodes are converted with as, so any node that is not an
                    // EntityItemNode becomes a null entry in this list.
                    List<EntityItemNode> partNodes = new List<EntityItemNode>(entityNodes.Count);
                    foreach(var node in entityNodes)
                    {
                        partNodes.Add(node as EntityItemNode);
                    }
                    DRARINIXNodeGLTools.TessellateDocument(partNodes, drarinixProgress);
                }
                // Extra GL data is appended only when the renderer supports that interface.
                if (CADDocument.CADRenderer is ICADGL4Operations)
                    (CADDocument.CADRenderer as ICADGL4Operations).AppendGLData(null, statusNode);
                
                
                // Regeneration and the refresh come last, after tessellation and GL data, so the
                // view draws the new entities.
                CADDocument.ReGenerateAllEntities();
                CADDocument.RefreshDisplay();
            }
            if (name != null)
                name = null;
        }
        #endregion Execute DoShrinkWrap command

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed designer components are released here. Everything else goes through the
			// base class.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class disposal always runs, whether disposing is true or false.
			base.Dispose( disposing );
		}

        #region Component Designer generated code
		/// <summary>
        /// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXShrinkFeature));
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ShrinkSimpleGrpBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.ShrinkSmtLvlSpnCntrl = new DRARINIX.LorlaLio.DRARINIXNumericSpinEditor();
            this.ShrinkSmoothlbl = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.ShrinkfacetsGrpbox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.ShrinkDisChkBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.ShrinkAngChkBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.ShrinkSimLvlSpnCtrl = new DRARINIX.LorlaLio.DRARINIXNumericSpinEditor();
            this.ShrinkSmtLbl = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.ShrinkTolGrpBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.ShrinkAngTolSpnCtrl = new DRARINIX.LorlaLio.DRARINIXNumericSpinControl();
            this.ShrinkLenTolSpnCtrl = new DRARINIX.LorlaLio.DRARINIXNumericSpinControl();
            this.ShrinkAngLbl = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.ShrinkLenLbl = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.ShrinkWraptrdSpnCtrl = new DRARINIX.LorlaLio.DRARINIXNumericSpinEditor();
            this.ShrinkWrapTrdLbl = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ShrinkTransperancyGBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixLabel2 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixLabel1 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.BBoxSelSliderCtrl = new DRARINIX.LorlaLio.DRARINIXSliderControl();
            this.drarinixTabControl1 = new DRARINIX.LorlaLio.DRARINIXTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ShrinkLastGrpBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixShrinkCancelBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixShrinkOkbtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.ShrinkSharedGrpBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.ShrinkSpecGrpBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.ShrinkAdvanChkBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.ShrinkSimpleChkBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.ShrinkAssemChkBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.ShrinkExtSolidChkBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.ShrinkSheetBdyChkBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.DRARINIXShrinkLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.closeButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.ShrinkGroupBox1 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.ShrinkDirChKbox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.ShrinkDirCntrl = new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl();
            this.CreateNewDocCheckBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.myDialog.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkSimpleGrpBox)).BeginInit();
            this.ShrinkSimpleGrpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkfacetsGrpbox)).BeginInit();
            this.ShrinkfacetsGrpbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkDisChkBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkAngChkBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkTolGrpBox)).BeginInit();
            this.ShrinkTolGrpBox.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkTransperancyGBox)).BeginInit();
            this.ShrinkTransperancyGBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl1)).BeginInit();
            this.drarinixTabControl1.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkLastGrpBox)).BeginInit();
            this.ShrinkLastGrpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkSharedGrpBox)).BeginInit();
            this.ShrinkSharedGrpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkSpecGrpBox)).BeginInit();
            this.ShrinkSpecGrpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkAdvanChkBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkSimpleChkBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkAssemChkBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkExtSolidChkBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkSheetBdyChkBox)).BeginInit();
            this.DRARINIXShrinkLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkGroupBox1)).BeginInit();
            this.ShrinkGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkDirChKbox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateNewDocCheckBox)).BeginInit();
            this.SuspendLayout();
            // 
            // myDialog.ClientArea
            // 
            this.myDialog.ClientArea.Controls.Add(this.drarinixTabControl1);
            this.myDialog.Size = new System.Drawing.Size(204, 435);
            this.myDialog.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.myDialog.Text = "";
            this.myDialog.ClientArea.Controls.SetChildIndex(this.drarinixTabControl1, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Ok, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Cancel, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.helpButton, 0);
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(-3648, 1);
            this.Ok.Size = new System.Drawing.Size(61, 30);
            this.Ok.Text = "Shrink";
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(-3947, 1);
            // 
            // helpButton
            // 
            this.helpButton.Visible = false;
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ShrinkSimpleGrpBox);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(201, 435);
            // 
            // ShrinkSimpleGrpBox
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            this.ShrinkSimpleGrpBox.Appearance = appearance1;
            this.ShrinkSimpleGrpBox.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedFlat;
            appearance2.BackColor = System.Drawing.Color.White;
            this.ShrinkSimpleGrpBox.ContentAreaAppearance = appearance2;
            this.ShrinkSimpleGrpBox.Controls.Add(this.ShrinkSmtLvlSpnCntrl);
            this.ShrinkSimpleGrpBox.Controls.Add(this.ShrinkSmoothlbl);
            this.ShrinkSimpleGrpBox.Controls.Add(this.ShrinkfacetsGrpbox);
            this.ShrinkSimpleGrpBox.Controls.Add(this.ShrinkSimLvlSpnCtrl);
            this.ShrinkSimpleGrpBox.Controls.Add(this.ShrinkSmtLbl);
            this.ShrinkSimpleGrpBox.Controls.Add(this.ShrinkTolGrpBox);
            this.ShrinkSimpleGrpBox.Controls.Add(this.ShrinkWraptrdSpnCtrl);
            this.ShrinkSimpleGrpBox.Controls.Add(this.ShrinkWrapTrdLbl);
            appearance3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.ShrinkSimpleGrpBox.HeaderAppearance = appearance3;
            this.ShrinkSimpleGrpBox.Location = new System.Drawing.Point(2, 195);
            this.ShrinkSimpleGrpBox.Name = "ShrinkSimpleGrpBox";
            this.ShrinkSimpleGrpBox.Size = new System.Drawing.Size(199, 190);
            this.ShrinkSimpleGrpBox.TabIndex = 1;
            // 
            // ShrinkSmtLvlSpnCntrl
            // 
            this.ShrinkSmtLvlSpnCntrl.AutoSize = true;
            this.ShrinkSmtLvlSpnCntrl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ShrinkSmtLvlSpnCntrl.Increment = 1D;
            this.ShrinkSmtLvlSpnCntrl.Location = new System.Drawing.Point(87, 163);
            this.ShrinkSmtLvlSpnCntrl.MaxValue = 2147483647;
            this.ShrinkSmtLvlSpnCntrl.MinValue = 0;
            this.ShrinkSmtLvlSpnCntrl.Name = "ShrinkSmtLvlSpnCntrl";
            this.ShrinkSmtLvlSpnCntrl.NumericSpinDisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.ShrinkSmtLvlSpnCntrl.PrecessionValue = 8;
            this.ShrinkSmtLvlSpnCntrl.Size = new System.Drawing.Size(106, 21);
            this.ShrinkSmtLvlSpnCntrl.SpinButtonDisplay = Infragistics.Win.ButtonDisplayStyle.Always;
            this.ShrinkSmtLvlSpnCntrl.TabIndex = 30;
            this.ShrinkSmtLvlSpnCntrl.Value = 0;
            // 
            // ShrinkSmoothlbl
            // 
            appearance4.FontData.BoldAsString = "False";
            this.ShrinkSmoothlbl.Appearance = appearance4;
            this.ShrinkSmoothlbl.Location = new System.Drawing.Point(6, 165);
            this.ShrinkSmoothlbl.Name = "ShrinkSmoothlbl";
            this.ShrinkSmoothlbl.Size = new System.Drawing.Size(85, 19);
            this.ShrinkSmoothlbl.TabIndex = 29;
            this.ShrinkSmoothlbl.Text = "Smooth level";
            // 
            // ShrinkfacetsGrpbox
            // 
            appearance5.FontData.BoldAsString = "False";
            this.ShrinkfacetsGrpbox.Appearance = appearance5;
            this.ShrinkfacetsGrpbox.Controls.Add(this.ShrinkDisChkBox);
            this.ShrinkfacetsGrpbox.Controls.Add(this.ShrinkAngChkBox);
            appearance6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.ShrinkfacetsGrpbox.HeaderAppearance = appearance6;
            this.ShrinkfacetsGrpbox.Location = new System.Drawing.Point(-1, 119);
            this.ShrinkfacetsGrpbox.Name = "ShrinkfacetsGrpbox";
            this.ShrinkfacetsGrpbox.Size = new System.Drawing.Size(200, 40);
            this.ShrinkfacetsGrpbox.TabIndex = 28;
            this.ShrinkfacetsGrpbox.Text = "Method for generating facets";
            // 
            // ShrinkDisChkBox
            // 
            appearance7.FontData.BoldAsString = "False";
            this.ShrinkDisChkBox.Appearance = appearance7;
            this.ShrinkDisChkBox.Location = new System.Drawing.Point(88, 15);
            this.ShrinkDisChkBox.Name = "ShrinkDisChkBox";
            this.ShrinkDisChkBox.Size = new System.Drawing.Size(97, 19);
            this.ShrinkDisChkBox.TabIndex = 1;
            this.ShrinkDisChkBox.Text = "By distance";
            this.ShrinkDisChkBox.CheckedChanged += new System.EventHandler(this.ShrinkDisChkBox_CheckedChanged);
            // 
            // ShrinkAngChkBox
            // 
            appearance8.FontData.BoldAsString = "False";
            this.ShrinkAngChkBox.Appearance = appearance8;
            this.ShrinkAngChkBox.Location = new System.Drawing.Point(9, 15);
            this.ShrinkAngChkBox.Name = "ShrinkAngChkBox";
            this.ShrinkAngChkBox.Size = new System.Drawing.Size(80, 19);
            this.ShrinkAngChkBox.TabIndex = 0;
            this.ShrinkAngChkBox.Text = "By angle";
            this.ShrinkAngChkBox.CheckedChanged += new System.EventHandler(this.ShrinkAngChkBox_CheckedChanged);
            // 
            // ShrinkSimLvlSpnCtrl
            // 
            this.ShrinkSimLvlSpnCtrl.AutoSize = true;
            this.ShrinkSimLvlSpnCtrl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ShrinkSimLvlSpnCtrl.Increment = 1D;
            this.ShrinkSimLvlSpnCtrl.Location = new System.Drawing.Point(87, 97);
            this.ShrinkSimLvlSpnCtrl.MaxValue = 2147483647;
            this.ShrinkSimLvlSpnCtrl.MinValue = 0;
            this.ShrinkSimLvlSpnCtrl.Name = "ShrinkSimLvlSpnCtrl";
            this.ShrinkSimLvlSpnCtrl.NumericSpinDisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.ShrinkSimLvlSpnCtrl.PrecessionValue = 8;
            this.ShrinkSimLvlSpnCtrl.Size = new System.Drawing.Size(106, 21);
            this.ShrinkSimLvlSpnCtrl.SpinButtonDisplay = Infragistics.Win.ButtonDisplayStyle.Always;
            this.ShrinkSimLvlSpnCtrl.TabIndex = 27;
            this.ShrinkSimLvlSpnCtrl.Value = 0;
            // 
            // ShrinkSmtLbl
            // 
            appearance9.FontData.BoldAsString = "False";
            this.ShrinkSmtLbl.Appearance = appearance9;
            this.ShrinkSmtLbl.Location = new System.Drawing.Point(6, 98);
            this.ShrinkSmtLbl.Name = "ShrinkSmtLbl";
            this.ShrinkSmtLbl.Size = new System.Drawing.Size(75, 18);
            this.ShrinkSmtLbl.TabIndex = 26;
            this.ShrinkSmtLbl.Text = "Simplify level";
            // 
            // ShrinkTolGrpBox
            // 
            appearance10.FontData.BoldAsString = "False";
            this.ShrinkTolGrpBox.Appearance = appearance10;
            this.ShrinkTolGrpBox.Controls.Add(this.ShrinkAngTolSpnCtrl);
            this.ShrinkTolGrpBox.Controls.Add(this.ShrinkLenTolSpnCtrl);
            this.ShrinkTolGrpBox.Controls.Add(this.ShrinkAngLbl);
            this.ShrinkTolGrpBox.Controls.Add(this.ShrinkLenLbl);
            this.ShrinkTolGrpBox.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.ShrinkTolGrpBox.HeaderAppearance = appearance11;
            this.ShrinkTolGrpBox.Location = new System.Drawing.Point(-1, 24);
            this.ShrinkTolGrpBox.Name = "ShrinkTolGrpBox";
            this.ShrinkTolGrpBox.Size = new System.Drawing.Size(200, 70);
            this.ShrinkTolGrpBox.TabIndex = 25;
            this.ShrinkTolGrpBox.Text = "Tolerance along wrapping threads";
            // 
            // ShrinkAngTolSpnCtrl
            // 
            this.ShrinkAngTolSpnCtrl.AngularUnits = DRARINIX.LorlaLio.AngularUnits.DEGREES;
            this.ShrinkAngTolSpnCtrl.AutoSize = true;
            this.ShrinkAngTolSpnCtrl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ShrinkAngTolSpnCtrl.Increment = 0.001;
            this.ShrinkAngTolSpnCtrl.LabelForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.ShrinkAngTolSpnCtrl.LinearUnits = DRARINIX.LorlaLio.LinearUnits.MILLIMETERS;
            this.ShrinkAngTolSpnCtrl.Location = new System.Drawing.Point(88, 44);
            this.ShrinkAngTolSpnCtrl.MaxValue = 2147483647;
            this.ShrinkAngTolSpnCtrl.MinValue = 0;
            this.ShrinkAngTolSpnCtrl.Name = "ShrinkAngTolSpnCtrl";
            this.ShrinkAngTolSpnCtrl.NumericSpinDisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.ShrinkAngTolSpnCtrl.PrecessionValue = 6;
            this.ShrinkAngTolSpnCtrl.Size = new System.Drawing.Size(104, 21);
            this.ShrinkAngTolSpnCtrl.SpinButtonDisplay = Infragistics.Win.ButtonDisplayStyle.Always;
            this.ShrinkAngTolSpnCtrl.TabIndex = 3;
            this.ShrinkAngTolSpnCtrl.UnitType = DRARINIX.LorlaLio.UnitType.ANGULAR;
            this.ShrinkAngTolSpnCtrl.Value = 0;
            // 
            // ShrinkLenTolSpnCtrl
            // 
            this.ShrinkLenTolSpnCtrl.AngularUnits = DRARINIX.LorlaLio.AngularUnits.DEGREES;
            this.ShrinkLenTolSpnCtrl.AutoSize = true;
            this.ShrinkLenTolSpnCtrl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ShrinkLenTolSpnCtrl.Increment = 0.1;
            this.ShrinkLenTolSpnCtrl.LabelForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.ShrinkLenTolSpnCtrl.LinearUnits = DRARINIX.LorlaLio.LinearUnits.MILLIMETERS;
            this.ShrinkLenTolSpnCtrl.Location = new System.Drawing.Point(88, 18);
            this.ShrinkLenTolSpnCtrl.MaxValue = 2147483647;
            this.ShrinkLenTolSpnCtrl.MinValue = 0;
            this.ShrinkLenTolSpnCtrl.Name = "ShrinkLenTolSpnCtrl";
            this.ShrinkLenTolSpnCtrl.NumericSpinDisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.ShrinkLenTolSpnCtrl.PrecessionValue = 6;
            this.ShrinkLenTolSpnCtrl.Size = new System.Drawing.Size(105, 21);
            this.ShrinkLenTolSpnCtrl.SpinButtonDisplay = Infragistics.Win.ButtonDisplayStyle.Always;
            this.ShrinkLenTolSpnCtrl.TabIndex = 2;
            this.ShrinkLenTolSpnCtrl.UnitType = DRARINIX.LorlaLio.UnitType.SHORTLENGTH;
            this.ShrinkLenTolSpnCtrl.Value = 0;
            // 
            // ShrinkAngLbl
            // 
            appearance12.FontData.BoldAsString = "False";
            this.ShrinkAngLbl.Appearance = appearance12;
            this.ShrinkAngLbl.Location = new System.Drawing.Point(9, 45);
            this.ShrinkAngLbl.Name = "ShrinkAngLbl";
            this.ShrinkAngLbl.Size = new System.Drawing.Size(50, 18);
            this.ShrinkAngLbl.TabIndex = 1;
            this.ShrinkAngLbl.Text = "Angular";
            // 
            // ShrinkLenLbl
            // 
            appearance13.FontData.BoldAsString = "False";
            this.ShrinkLenLbl.Appearance = appearance13;
            this.ShrinkLenLbl.Location = new System.Drawing.Point(9, 21);
            this.ShrinkLenLbl.Name = "ShrinkLenLbl";
            this.ShrinkLenLbl.Size = new System.Drawing.Size(50, 17);
            this.ShrinkLenLbl.TabIndex = 0;
            this.ShrinkLenLbl.Text = "Linear";
            // 
            // ShrinkWraptrdSpnCtrl
            // 
            this.ShrinkWraptrdSpnCtrl.AutoSize = true;
            this.ShrinkWraptrdSpnCtrl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ShrinkWraptrdSpnCtrl.Increment = 1D;
            this.ShrinkWraptrdSpnCtrl.Location = new System.Drawing.Point(87, 3);
            this.ShrinkWraptrdSpnCtrl.MaxValue = 2147483647;
            this.ShrinkWraptrdSpnCtrl.MinValue = 0;
            this.ShrinkWraptrdSpnCtrl.Name = "ShrinkWraptrdSpnCtrl";
            this.ShrinkWraptrdSpnCtrl.NumericSpinDisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.ShrinkWraptrdSpnCtrl.PrecessionValue = 8;
            this.ShrinkWraptrdSpnCtrl.Size = new System.Drawing.Size(105, 21);
            this.ShrinkWraptrdSpnCtrl.SpinButtonDisplay = Infragistics.Win.ButtonDisplayStyle.Always;
            this.ShrinkWraptrdSpnCtrl.TabIndex = 24;
            this.ShrinkWraptrdSpnCtrl.Value = 0;
            // 
            // ShrinkWrapTrdLbl
            // 
            appearance14.FontData.BoldAsString = "False";
            this.ShrinkWrapTrdLbl.Appearance = appearance14;
            this.ShrinkWrapTrdLbl.Location = new System.Drawing.Point(6, 6);
            this.ShrinkWrapTrdLbl.Name = "ShrinkWrapTrdLbl";
            this.ShrinkWrapTrdLbl.Size = new System.Drawing.Size(75, 20);
            this.ShrinkWrapTrdLbl.TabIndex = 23;
            this.ShrinkWrapTrdLbl.Text = "Wrap threads";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.ShrinkTransperancyGBox);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(201, 415);
            // 
            // ShrinkTransperancyGBox
            // 
            appearance15.BackColor = System.Drawing.Color.Transparent;
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance15.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.ShrinkTransperancyGBox.ContentAreaAppearance = appearance15;
            this.ShrinkTransperancyGBox.Controls.Add(this.drarinixLabel2);
            this.ShrinkTransperancyGBox.Controls.Add(this.drarinixLabel1);
            this.ShrinkTransperancyGBox.Controls.Add(this.BBoxSelSliderCtrl);
            this.ShrinkTransperancyGBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.ShrinkTransperancyGBox.HeaderAppearance = appearance16;
            this.ShrinkTransperancyGBox.Location = new System.Drawing.Point(3, 194);
            this.ShrinkTransperancyGBox.Name = "ShrinkTransperancyGBox";
            this.ShrinkTransperancyGBox.Size = new System.Drawing.Size(195, 42);
            this.ShrinkTransperancyGBox.TabIndex = 31;
            this.ShrinkTransperancyGBox.Text = "Shrink Level";
            // 
            // drarinixLabel2
            // 
            appearance17.BackColor = System.Drawing.Color.Transparent;
            appearance17.ForeColor = System.Drawing.Color.DimGray;
            appearance17.TextHAlignAsString = "Left";
            appearance17.TextVAlignAsString = "Middle";
            this.drarinixLabel2.Appearance = appearance17;
            this.drarinixLabel2.AutoSize = true;
            this.drarinixLabel2.Location = new System.Drawing.Point(7, 25);
            this.drarinixLabel2.Name = "drarinixLabel2";
            this.drarinixLabel2.Size = new System.Drawing.Size(41, 14);
            this.drarinixLabel2.TabIndex = 121;
            this.drarinixLabel2.Text = "Coarse";
            // 
            // drarinixLabel1
            // 
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.ForeColor = System.Drawing.Color.DimGray;
            appearance18.TextHAlignAsString = "Left";
            appearance18.TextVAlignAsString = "Middle";
            this.drarinixLabel1.Appearance = appearance18;
            this.drarinixLabel1.AutoSize = true;
            this.drarinixLabel1.Location = new System.Drawing.Point(168, 25);
            this.drarinixLabel1.Name = "drarinixLabel1";
            this.drarinixLabel1.Size = new System.Drawing.Size(26, 14);
            this.drarinixLabel1.TabIndex = 120;
            this.drarinixLabel1.Text = "Fine";
            // 
            // BBoxSelSliderCtrl
            // 
            this.BBoxSelSliderCtrl.BackColor = System.Drawing.Color.Transparent;
            this.BBoxSelSliderCtrl.Location = new System.Drawing.Point(46, 14);
            this.BBoxSelSliderCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.BBoxSelSliderCtrl.Maximum = 200D;
            this.BBoxSelSliderCtrl.Minimum = 0D;
            this.BBoxSelSliderCtrl.Name = "BBoxSelSliderCtrl";
            this.BBoxSelSliderCtrl.Size = new System.Drawing.Size(126, 25);
            this.BBoxSelSliderCtrl.TabIndex = 0;
            this.BBoxSelSliderCtrl.Value = 100D;
            // 
            // drarinixTabControl1
            // 
            this.drarinixTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance19.BackColor = System.Drawing.Color.White;
            this.drarinixTabControl1.Appearance = appearance19;
            this.drarinixTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.drarinixTabControl1.Location = new System.Drawing.Point(2, 1);
            this.drarinixTabControl1.Name = "drarinixTabControl1";
            this.drarinixTabControl1.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.ShrinkLastGrpBox,
            this.ShrinkSharedGrpBox});
            this.drarinixTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.drarinixTabControl1.Size = new System.Drawing.Size(201, 269);
            this.drarinixTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.PropertyPageFlat;
            this.drarinixTabControl1.TabIndex = 3;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Simple";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Advanced";
            this.drarinixTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.ShrinkLastGrpBox);
            this.ultraTabSharedControlsPage1.Controls.Add(this.ShrinkSharedGrpBox);
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(201, 435);
            // 
            // ShrinkLastGrpBox
            // 
            appearance20.BackColor = System.Drawing.Color.White;
            this.ShrinkLastGrpBox.Appearance = appearance20;
            this.ShrinkLastGrpBox.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedFlat;
            appearance21.BackColor = System.Drawing.Color.White;
            this.ShrinkLastGrpBox.ContentAreaAppearance = appearance21;
            this.ShrinkLastGrpBox.Controls.Add(this.drarinixShrinkCancelBtn);
            this.ShrinkLastGrpBox.Controls.Add(this.drarinixShrinkOkbtn);
            this.ShrinkLastGrpBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.ShrinkLastGrpBox.HeaderAppearance = appearance23;
            this.ShrinkLastGrpBox.Location = new System.Drawing.Point(3, 402);
            this.ShrinkLastGrpBox.Name = "ShrinkLastGrpBox";
            this.ShrinkLastGrpBox.Size = new System.Drawing.Size(194, 33);
            this.ShrinkLastGrpBox.TabIndex = 30;
            // 
            // drarinixShrinkCancelBtn
            // 
            appearance24.BackColor = System.Drawing.Color.Transparent;
            appearance24.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance24.Image = ((object)(resources.GetObject("appearance4.Image")));
            this.drarinixShrinkCancelBtn.Appearance = appearance24;
            this.drarinixShrinkCancelBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.OfficeXPToolbarButton;
            this.drarinixShrinkCancelBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance25.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.drarinixShrinkCancelBtn.HotTrackAppearance = appearance25;
            this.drarinixShrinkCancelBtn.Location = new System.Drawing.Point(108, 5);
            this.drarinixShrinkCancelBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixShrinkCancelBtn.Name = "drarinixShrinkCancelBtn";
            appearance26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance26.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.drarinixShrinkCancelBtn.PressedAppearance = appearance26;
            this.drarinixShrinkCancelBtn.ShowFocusRect = false;
            this.drarinixShrinkCancelBtn.ShowOutline = false;
            this.drarinixShrinkCancelBtn.Size = new System.Drawing.Size(83, 23);
            this.drarinixShrinkCancelBtn.TabIndex = 30;
            this.drarinixShrinkCancelBtn.Text = "Cancel";
            this.drarinixShrinkCancelBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.drarinixShrinkCancelBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.drarinixShrinkCancelBtn.Click += new System.EventHandler(this.Button_Click);
            // 
            // drarinixShrinkOkbtn
            // 
            appearance27.BackColor = System.Drawing.Color.Transparent;
            appearance27.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance27.Image = ((object)(resources.GetObject("appearance7.Image")));
            this.drarinixShrinkOkbtn.Appearance = appearance27;
            this.drarinixShrinkOkbtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.OfficeXPToolbarButton;
            this.drarinixShrinkOkbtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance28.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.drarinixShrinkOkbtn.HotTrackAppearance = appearance28;
            this.drarinixShrinkOkbtn.Location = new System.Drawing.Point(4, 5);
            this.drarinixShrinkOkbtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixShrinkOkbtn.Name = "drarinixShrinkOkbtn";
            appearance29.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance29.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.drarinixShrinkOkbtn.PressedAppearance = appearance29;
            this.drarinixShrinkOkbtn.ShowFocusRect = false;
            this.drarinixShrinkOkbtn.ShowOutline = false;
            this.drarinixShrinkOkbtn.Size = new System.Drawing.Size(83, 23);
            this.drarinixShrinkOkbtn.TabIndex = 29;
            this.drarinixShrinkOkbtn.Text = "Shrink";
            this.drarinixShrinkOkbtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.drarinixShrinkOkbtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.drarinixShrinkOkbtn.Click += new System.EventHandler(this.Button_Click);
            // 
            // ShrinkSharedGrpBox
            // 
            this.ShrinkSharedGrpBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance30.BackColor = System.Drawing.Color.White;
            this.ShrinkSharedGrpBox.Appearance = appearance30;
            this.ShrinkSharedGrpBox.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedFlat;
            appearance31.BackColor = System.Drawing.Color.White;
            this.ShrinkSharedGrpBox.ContentAreaAppearance = appearance31;
            this.ShrinkSharedGrpBox.Controls.Add(this.CreateNewDocCheckBox);
            this.ShrinkSharedGrpBox.Controls.Add(this.ShrinkSpecGrpBox);
            this.ShrinkSharedGrpBox.Controls.Add(this.ShrinkAssemChkBox);
            this.ShrinkSharedGrpBox.Controls.Add(this.ShrinkExtSolidChkBox);
            this.ShrinkSharedGrpBox.Controls.Add(this.ShrinkSheetBdyChkBox);
            this.ShrinkSharedGrpBox.Controls.Add(this.ShrinkGroupBox1);
            appearance32.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.ShrinkSharedGrpBox.HeaderAppearance = appearance32;
            this.ShrinkSharedGrpBox.Location = new System.Drawing.Point(0, -20);
            this.ShrinkSharedGrpBox.Name = "ShrinkSharedGrpBox";
            this.ShrinkSharedGrpBox.Size = new System.Drawing.Size(201, 215);
            this.ShrinkSharedGrpBox.TabIndex = 0;
            // 
            // ShrinkSpecGrpBox
            // 
            this.ShrinkSpecGrpBox.Controls.Add(this.ShrinkAdvanChkBox);
            this.ShrinkSpecGrpBox.Controls.Add(this.ShrinkSimpleChkBox);
            this.ShrinkSpecGrpBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance33.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.ShrinkSpecGrpBox.HeaderAppearance = appearance33;
            this.ShrinkSpecGrpBox.Location = new System.Drawing.Point(3, 175);
            this.ShrinkSpecGrpBox.Name = "ShrinkSpecGrpBox";
            this.ShrinkSpecGrpBox.Size = new System.Drawing.Size(194, 40);
            this.ShrinkSpecGrpBox.TabIndex = 28;
            this.ShrinkSpecGrpBox.Text = "Specification";
            // 
            // ShrinkAdvanChkBox
            // 
            appearance34.FontData.BoldAsString = "False";
            appearance34.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.ShrinkAdvanChkBox.Appearance = appearance34;
            this.ShrinkAdvanChkBox.Location = new System.Drawing.Point(103, 19);
            this.ShrinkAdvanChkBox.Name = "ShrinkAdvanChkBox";
            this.ShrinkAdvanChkBox.Size = new System.Drawing.Size(83, 13);
            this.ShrinkAdvanChkBox.TabIndex = 28;
            this.ShrinkAdvanChkBox.Text = "Advanced";
            this.ShrinkAdvanChkBox.CheckedChanged += new System.EventHandler(this.ShrinkAdvanChkBox_CheckedChanged);
            // 
            // ShrinkSimpleChkBox
            // 
            appearance35.FontData.BoldAsString = "False";
            appearance35.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.ShrinkSimpleChkBox.Appearance = appearance35;
            this.ShrinkSimpleChkBox.Location = new System.Drawing.Point(7, 19);
            this.ShrinkSimpleChkBox.Name = "ShrinkSimpleChkBox";
            this.ShrinkSimpleChkBox.Size = new System.Drawing.Size(64, 14);
            this.ShrinkSimpleChkBox.TabIndex = 27;
            this.ShrinkSimpleChkBox.Text = "Simple";
            this.ShrinkSimpleChkBox.CheckedChanged += new System.EventHandler(this.ShrinkSimpleChkBox_CheckedChanged);
            // 
            // ShrinkAssemChkBox
            // 
            appearance36.FontData.BoldAsString = "False";
            appearance36.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.ShrinkAssemChkBox.Appearance = appearance36;
            this.ShrinkAssemChkBox.Location = new System.Drawing.Point(7, 101);
            this.ShrinkAssemChkBox.Name = "ShrinkAssemChkBox";
            this.ShrinkAssemChkBox.Size = new System.Drawing.Size(191, 20);
            this.ShrinkAssemChkBox.TabIndex = 27;
            this.ShrinkAssemChkBox.Text = "Treat whole assembly as one part";
            // 
            // ShrinkExtSolidChkBox
            // 
            appearance37.FontData.BoldAsString = "False";
            appearance37.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.ShrinkExtSolidChkBox.Appearance = appearance37;
            this.ShrinkExtSolidChkBox.Location = new System.Drawing.Point(7, 134);
            this.ShrinkExtSolidChkBox.Name = "ShrinkExtSolidChkBox";
            this.ShrinkExtSolidChkBox.Size = new System.Drawing.Size(186, 23);
            this.ShrinkExtSolidChkBox.TabIndex = 26;
            this.ShrinkExtSolidChkBox.Text = "Convert to exact solid";
            // 
            // ShrinkSheetBdyChkBox
            // 
            appearance38.FontData.BoldAsString = "False";
            appearance38.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.ShrinkSheetBdyChkBox.Appearance = appearance38;
            this.ShrinkSheetBdyChkBox.Location = new System.Drawing.Point(7, 118);
            this.ShrinkSheetBdyChkBox.Name = "ShrinkSheetBdyChkBox";
            this.ShrinkSheetBdyChkBox.Size = new System.Drawing.Size(184, 20);
            this.ShrinkSheetBdyChkBox.TabIndex = 25;
            this.ShrinkSheetBdyChkBox.Text = "Include sheet body";
            // 
            // DRARINIXShrinkLabel
            // 
            appearance39.BackColor = System.Drawing.Color.LightGray;
            appearance39.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance39.BackGradientStyle = Infragistics.Win.GradientStyle.PartHorizontalBottom;
            appearance39.TextHAlignAsString = "Left";
            appearance39.TextVAlignAsString = "Middle";
            this.DRARINIXShrinkLabel.Appearance = appearance39;
            this.DRARINIXShrinkLabel.Controls.Add(this.closeButton);
            this.DRARINIXShrinkLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.DRARINIXShrinkLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DRARINIXShrinkLabel.Location = new System.Drawing.Point(0, 0);
            this.DRARINIXShrinkLabel.Name = "DRARINIXShrinkLabel";
            this.DRARINIXShrinkLabel.Size = new System.Drawing.Size(201, 19);
            this.DRARINIXShrinkLabel.TabIndex = 16;
            this.DRARINIXShrinkLabel.Text = "Shrink";
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance40.BackColor = System.Drawing.Color.Transparent;
            appearance40.BorderColor = System.Drawing.Color.Transparent;
            appearance40.Image = ((object)(resources.GetObject("appearance21.Image")));
            appearance40.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.closeButton.Appearance = appearance40;
            this.closeButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            appearance22.BorderColor = System.Drawing.Color.Transparent;
            this.closeButton.HotTrackAppearance = appearance22;
            this.closeButton.Location = new System.Drawing.Point(185, 1);
            this.closeButton.Name = "closeButton";
            this.closeButton.ShowFocusRect = false;
            this.closeButton.ShowOutline = false;
            this.closeButton.Size = new System.Drawing.Size(19, 19);
            this.closeButton.TabIndex = 64;
            this.closeButton.TabStop = false;
            this.closeButton.UseAppStyling = false;
            this.closeButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.closeButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.closeButton.Click += new System.EventHandler(this.Button_Click);
            // 
            // ShrinkGroupBox1
            // 
            appearance41.FontData.BoldAsString = "False";
            appearance41.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.ShrinkGroupBox1.Appearance = appearance41;
            appearance42.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance42.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.ShrinkGroupBox1.ContentAreaAppearance = appearance42;
            this.ShrinkGroupBox1.Controls.Add(this.ShrinkDirChKbox);
            this.ShrinkGroupBox1.Controls.Add(this.ShrinkDirCntrl);
            appearance43.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.ShrinkGroupBox1.HeaderAppearance = appearance43;
            this.ShrinkGroupBox1.Location = new System.Drawing.Point(0, 20);
            this.ShrinkGroupBox1.Name = "ShrinkGroupBox1";
            this.ShrinkGroupBox1.Size = new System.Drawing.Size(200, 80);
            this.ShrinkGroupBox1.TabIndex = 15;
            this.ShrinkGroupBox1.Text = "Wrapping direction";
            // 
            // ShrinkDirChKbox
            // 
            appearance44.FontData.BoldAsString = "False";
            appearance44.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.ShrinkDirChKbox.Appearance = appearance44;
            this.ShrinkDirChKbox.Location = new System.Drawing.Point(9, 16);
            this.ShrinkDirChKbox.Name = "ShrinkDirChKbox";
            this.ShrinkDirChKbox.Size = new System.Drawing.Size(180, 20);
            this.ShrinkDirChKbox.TabIndex = 1;
            this.ShrinkDirChKbox.Text = "Along the longest direction";
            this.ShrinkDirChKbox.CheckedChanged += new System.EventHandler(this.ShrinkDirChKbox_CheckedChanged);
            // 
            // ShrinkDirCntrl
            // 
            this.ShrinkDirCntrl.AutoSize = true;
            this.ShrinkDirCntrl.BackColor = System.Drawing.Color.Transparent;
            this.ShrinkDirCntrl.EditBoxText = "";
            this.ShrinkDirCntrl.Location = new System.Drawing.Point(2, 33);
            this.ShrinkDirCntrl.Name = "ShrinkDirCntrl";
            this.ShrinkDirCntrl.NextFocusControl = this.ShrinkSheetBdyChkBox;
            this.ShrinkDirCntrl.Size = new System.Drawing.Size(195, 42);
            this.ShrinkDirCntrl.TabIndex = 0;
            this.ShrinkDirCntrl.DirectionCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl.DirectionCtrlDataCleared(this.ShrinkDirCntrl_DirectionCtrlOnDataClearEvent);
            this.ShrinkDirCntrl.InfoValueChangedEvent += new System.EventHandler(this.ShrinkDirCntrl_InfoValueChangedEvent);
            this.ShrinkDirCntrl.FlipEvent += new System.EventHandler(this.ShrinkDirCntrl_FlipEvent);
            // 
            // CreateNewDocCheckBox
            // 
            appearance45.FontData.BoldAsString = "False";
            appearance45.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.CreateNewDocCheckBox.Appearance = appearance45;
            this.CreateNewDocCheckBox.Location = new System.Drawing.Point(7, 152);
            this.CreateNewDocCheckBox.Name = "CreateNewDocCheckBox";
            this.CreateNewDocCheckBox.Size = new System.Drawing.Size(186, 23);
            this.CreateNewDocCheckBox.TabIndex = 29;
            this.CreateNewDocCheckBox.Text = "Create in a new document";
            this.CreateNewDocCheckBox.Checked = true;
            // 
            // DRARINIXShrinkFeature
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Location = new System.Drawing.Point(-2, 0);
            this.Name = "DRARINIXShrinkFeature";
            this.Size = new System.Drawing.Size(204, 435);
            this.myDialog.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkSimpleGrpBox)).EndInit();
            this.ShrinkSimpleGrpBox.ResumeLayout(false);
            this.ShrinkSimpleGrpBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkfacetsGrpbox)).EndInit();
            this.ShrinkfacetsGrpbox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkDisChkBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkAngChkBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkTolGrpBox)).EndInit();
            this.ShrinkTolGrpBox.ResumeLayout(false);
            this.ShrinkTolGrpBox.PerformLayout();
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkTransperancyGBox)).EndInit();
            this.ShrinkTransperancyGBox.ResumeLayout(false);
            this.ShrinkTransperancyGBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl1)).EndInit();
            this.drarinixTabControl1.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkLastGrpBox)).EndInit();
            this.ShrinkLastGrpBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkSharedGrpBox)).EndInit();
            this.ShrinkSharedGrpBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkSpecGrpBox)).EndInit();
            this.ShrinkSpecGrpBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkAdvanChkBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkSimpleChkBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkAssemChkBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkExtSolidChkBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkSheetBdyChkBox)).EndInit();
            this.DRARINIXShrinkLabel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkGroupBox1)).EndInit();
            this.ShrinkGroupBox1.ResumeLayout(false);
            this.ShrinkGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShrinkDirChKbox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateNewDocCheckBox)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        #region IFeatureUI implementation

        /// <summary>
        /// Explicit interface members forward unchanged to the base feature implementation.
        /// </summary>
        string IFeatureUI.GetFeatureType()
        {
            return base.GetFeatureType();
        }

        /// <summary>
        /// Host-side OK goes to the base handler, not to Button_Click, which only the panel's
        /// Shrink, Cancel and close buttons trigger. InitializeComponent places the dialog's own Ok
        /// and Cancel far off-screen.
        /// </summary>
        void IFeatureUI.OkButtonClicked()
        {
            base.OkButtonClicked();
        }

        /// <summary>
        /// Host-side Cancel goes to the base handler and does not pass through the ResetFeature
        /// call in Button_Click.
        /// </summary>
        void IFeatureUI.CancelButtonClicked()
        {
            base.CancelButtonClicked();
        }

        void IFeatureUI.HelpButtonClicked()
        {
            base.HelpButtonClicked();
        }

        bool IFeatureUI.IsTreeFeatureTool()
        {
            return base.IsTreeFeatureTool();
        }

        /// <summary>
        /// Validation is left to the base. The zero-direction check lives in Button_Click instead.
        /// </summary>
        int IFeatureUI.ValidateInput()
        {
            return base.ValidateInput();
        }

        IDocument IFeatureUI.Document
        {
            get
            {
                return base.Document;
            }
            set
            {
                // The setter assigns through this class's Document property, while the getter
                // reads base.Document.
                Document = value;
            }
        }
        string IFeatureUI.GetSubToolbar()
        {
            return base.GetSubToolbar();
        }

        string IFeatureUI.GetDisplayTitle()
        {
            return base.GetDisplayTitle();
        }

        bool IFeatureUI.IsSubToolbarMultiSelect()
        {
            return base.IsSubToolbarMultiSelect();
        }

        bool IFeatureUI.ShowSubToolbar()
        {
            return base.ShowSubToolbar();
        }

        void IFeatureUI.SetSubOption(string subOption, bool checkedState)
        {
            base.SetSubOption(subOption, checkedState);
        }
        #endregion IFeatureUI Interface Members
    }
    #endregion DRARINIXShrinkFeature class
}
