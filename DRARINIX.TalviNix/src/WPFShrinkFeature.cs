namespace DRARINIX.TalviNix
{
	using System;
	using System.Web.UI;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Windows.Forms.Integration;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using DRARINIX.MathUtil;
	using DRARINIX.EnSuiteUIUtility;
	using DRARINIX.DisplayUtility;
	using DRARINIX.CADDocuments;
	using DRARINIX.TalviNix.CCECADControls;
	using DRARINIX.LorlaLio;
	using DRARINIX.CybeLor;
	using DRARINIX.Drivers;
	using UnifiedInterop;
	using DRARINIX.MelveTor;
	using DRARINIX.TalviNix.WPFUserControls;

	/// <summary>
	/// Shrink wrap feature tool with a WPF user interface.
	/// </summary>
	public class WPFShrinkFeature : CADFeatureBase, DRARINIX.EnSuiteUIUtility.IFeatureUI, DRARINIX.EnSuiteUIUtility.ICADFeature, DRARINIX.EnSuiteUIUtility.ITreeEvents
	{

		private int m_iDocumentPrecession;
		private double m_dConversionFactor;
		private EsUnitVector m_ViewDir;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private ElementHost elementHost1;
		private WPFShrinkFeatureUC ShrinkFeatureUI;
		private WPFGroupBox ShrinkSharedGrpBox;
		private WPFLabel DRARINIXShrinkLabel;
		private WPFGroupBox ShrinkGroupBox1;
		private WPFCheckBox ShrinkDirChKbox;
		private DRARINIXDirectionControl ShrinkDirCntrl;
		private WPFCheckBox ShrinkAssemChkBox;
		private WPFCheckBox ShrinkExtSolidChkBox;
		private WPFCheckBox ShrinkSheetBdyChkBox;
		private WPFGroupBox ShrinkSpecGrpBox;
		private WPFRadioButton ShrinkSimpleChkBox;
		private WPFRadioButton ShrinkAdvanChkBox;
		private WPFGroupBox ShrinkSimpleGrpBox;

		private DRARINIXNumericSpinEditorWPF ShrinkSmtLvlSpnCntrl;
		private WPFLabel ShrinkSmoothlbl;
		private WPFGroupBox ShrinkfacetsGrpbox;
		private WPFRadioButton ShrinkDisChkBox;
		private WPFRadioButton ShrinkAngChkBox;
		private DRARINIXNumericSpinEditorWPF ShrinkSimLvlSpnCtrl;
		private WPFLabel ShrinkSmtLbl;
		private WPFGroupBox ShrinkTolGrpBox;
		private DRARINIXNumericSpinCntrlWpf ShrinkAngTolSpnCtrl;
		private DRARINIXNumericSpinCntrlWpf ShrinkLenTolSpnCtrl;
		private WPFLabel ShrinkAngLbl;
		private WPFLabel ShrinkLenLbl;
		private DRARINIXNumericSpinEditorWPF ShrinkWraptrdSpnCtrl;
		private WPFLabel ShrinkWrapTrdLbl;
		private WPFGroupBox ShrinkLastGrpBox;
		protected WPFButton drarinixShrinkCancelBtn;
		protected WPFButton drarinixShrinkOkbtn;

		private WPFGroupBox ShrinkTransperancyGBox;
		private WPFLabel drarinixLabel2;
		private WPFLabel drarinixLabel1;
		private WPFSliderControl BBoxSelSliderCtrl;
		private WPFCheckBox CreateNewDocCheckBox;

		public WPFShrinkFeature()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		#region User code
		/// <summary>
		/// 
		/// </summary>
		private void SetDocumentUnits()
		{
			CCEUNITS Unit = CADDocument.GetDocumentDisplayUnit();
			CCEANGULARUNITS AngularUnit = CADDocument.GetDocumentAngularDisplayUnit();

			// Min, max, value and increment are converted from the unit the control currently
			// shows into the document unit. The control's unit is switched only afterwards, so
			// each conversion reads the old unit.
			ShrinkLenTolSpnCtrl.MinValue = UnitConvert.ConvertLinearUnitValue(Convert.ToDouble(ShrinkLenTolSpnCtrl.MinValue),
				DRARINIXNumericSpinControl.LinearUnitToCCEUNITS(ShrinkLenTolSpnCtrl.LinearUnits), Unit);

			ShrinkLenTolSpnCtrl.MaxValue = UnitConvert.ConvertLinearUnitValue(Convert.ToDouble(ShrinkLenTolSpnCtrl.MaxValue),
				DRARINIXNumericSpinControl.LinearUnitToCCEUNITS(ShrinkLenTolSpnCtrl.LinearUnits), Unit);
		
			ShrinkLenTolSpnCtrl.Value = UnitConvert.ConvertLinearUnitValue(Convert.ToDouble(ShrinkLenTolSpnCtrl.Value),
				DRARINIXNumericSpinControl.LinearUnitToCCEUNITS(ShrinkLenTolSpnCtrl.LinearUnits), Unit);

			ShrinkLenTolSpnCtrl.Increment = UnitConvert.ConvertLinearUnitValue(ShrinkLenTolSpnCtrl.Increment,
				DRARINIXNumericSpinControl.LinearUnitToCCEUNITS(ShrinkLenTolSpnCtrl.LinearUnits), Unit);

			ShrinkAngTolSpnCtrl.MinValue = UnitConvert.ConvertAngularUnitValue(Convert.ToDouble(ShrinkAngTolSpnCtrl.MinValue),
				DRARINIXNumericSpinControl.AngUnitToCCEUNITS(ShrinkAngTolSpnCtrl.AngularUnits), AngularUnit);

			ShrinkAngTolSpnCtrl.MaxValue = UnitConvert.ConvertAngularUnitValue(Convert.ToDouble(ShrinkAngTolSpnCtrl.MaxValue),
				DRARINIXNumericSpinControl.AngUnitToCCEUNITS(ShrinkAngTolSpnCtrl.AngularUnits), AngularUnit);

			ShrinkAngTolSpnCtrl.Value = UnitConvert.ConvertAngularUnitValue(Convert.ToDouble(ShrinkAngTolSpnCtrl.Value),
				DRARINIXNumericSpinControl.AngUnitToCCEUNITS(ShrinkAngTolSpnCtrl.AngularUnits), AngularUnit);

			ShrinkAngTolSpnCtrl.Increment = UnitConvert.ConvertAngularUnitValue(ShrinkAngTolSpnCtrl.Increment,
				DRARINIXNumericSpinControl.AngUnitToCCEUNITS(ShrinkAngTolSpnCtrl.AngularUnits), AngularUnit);

			// The unit label must change only after all four values have been converted. Doing it
			// first would turn every conversion into a no-op.
			ShrinkLenTolSpnCtrl.LinearUnits = DRARINIXUnitToLinear(Unit);
			ShrinkAngTolSpnCtrl.AngularUnits = DRARINIXAngUnitsToAngUnits(AngularUnit);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="Linear"></param>
		private LinearUnits DRARINIXUnitToLinear(CCEUNITS Linear)
		{
			// Any document unit not listed below falls back to millimetres.
			LinearUnits LUnit = LinearUnits.MILLIMETERS;

			switch (Linear)
			{
				case CCEUNITS.CENTIMETER:
					LUnit = LinearUnits.CENTIMETERS;
					break;
				case CCEUNITS.INCH:
					LUnit = LinearUnits.INCHES;
					break;
				case CCEUNITS.METER:
					LUnit = LinearUnits.METERS;
					break;
				case CCEUNITS.MILIMETER:
					LUnit = LinearUnits.MILLIMETERS;
					break;
			}

			return LUnit;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="Angular"></param>
		private AngularUnits DRARINIXAngUnitsToAngUnits(CCEANGULARUNITS Angular)
		{
			// Any angular unit not listed below falls back to degrees.
			AngularUnits AngUnit = AngularUnits.DEGREES;
			switch (Angular)
			{
				case CCEANGULARUNITS.DEGREES:
					AngUnit = AngularUnits.DEGREES;
					break;
				case CCEANGULARUNITS.RADIAN:
					AngUnit = AngularUnits.RADIANS;
					break;
			}

			return AngUnit;
		}
		/// <summary>
		/// 
		/// </summary>
		private void InitializeValuesForMembers()
		{
			// Cleanliness factor group box
			ShrinkWraptrdSpnCtrl.Value = 100;
			// The wrap count ranges from 2 to 1000, with a default of 100. This overrides the open
			// range set by the designer code.
			ShrinkWraptrdSpnCtrl.MinValue = 2;
			ShrinkWraptrdSpnCtrl.MaxValue = 1000;
            // define the variables and set the values when loading the UI 
			ShrinkLenTolSpnCtrl.PrecessionValue = 6;
			ShrinkLenTolSpnCtrl.LinearUnits = LinearUnits.MILLIMETERS;
			// The defaults are in millimetres, for example 0.000001 mm.
			ShrinkLenTolSpnCtrl.MinValue = 0.00000001;
			ShrinkLenTolSpnCtrl.MaxValue = 0.01;
			ShrinkLenTolSpnCtrl.Value = 0.000001;
			ShrinkLenTolSpnCtrl.Increment = 0.000001;

			CCEUNITS Unit = CADDocument.GetDocumentDisplayUnit();

			if (Unit != CCEUNITS.MILIMETER)
			{
				ShrinkLenTolSpnCtrl.LinearUnits = DRARINIXUnitToLinear(Unit);
			}

			// The angular defaults are in radians: 0.01 to 3.0, starting at 0.8.
			ShrinkAngTolSpnCtrl.AngularUnits = AngularUnits.RADIANS;
			ShrinkAngTolSpnCtrl.MinValue = 0.01;
			ShrinkAngTolSpnCtrl.MaxValue = 3.0;
			ShrinkAngTolSpnCtrl.Value = 0.8;
			ShrinkAngTolSpnCtrl.Increment = 0.02;
			CCEANGULARUNITS AngularUnit = CADDocument.GetDocumentAngularDisplayUnit();

			if (AngularUnit != CCEANGULARUNITS.RADIAN)
			{
				ShrinkLenTolSpnCtrl.AngularUnits = DRARINIXAngUnitsToAngUnits(AngularUnit);
			}

			// Smoothness group box
			ShrinkSimLvlSpnCtrl.MinValue = 0;
			ShrinkSimLvlSpnCtrl.MaxValue = 10;
			ShrinkSimLvlSpnCtrl.Value = 5;
			ShrinkSimLvlSpnCtrl.Increment = 1;
			ShrinkSmtLvlSpnCntrl.MinValue = 0;
			ShrinkSmtLvlSpnCntrl.MaxValue = 100;
			ShrinkSmtLvlSpnCntrl.Value = 1;
			ShrinkSmtLvlSpnCntrl.Increment = 1;

			// Assembly handling applies only to assembly documents.
			if(!CADDocument.IsAssembly())
			{
				ShrinkAssemChkBox.IsEnabled = false;
			}
		}
		#endregion

		#region Overrided Virtual Functions and Interface Functions

		/// <summary>
		/// This function should be used to set up all the variables and data
		/// before Redrawing the display. This function is called for every mouse move over the main window
		/// while this tool is active so it should only be used to set up the dynamic display data
		/// </summary>
		public void ReDraw()
		{
			// Runs on every mouse move, so the cached document precision and conversion factor
			// stay current while the tool is open.
			ChangeUnitsDynamically();

			if(m_featureDisplayNode == null)
				return;

			// The GL list reuses the display node's ID, so any existing list under that ID is
			// deleted before a new one is recorded.
			if(GlUtility.IsGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID))
			{
				GlUtility.DeleteGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID);
			}

			GlUtility.CreateNewList(((DisplayItemNode)m_featureDisplayNode).m_NodeID);

			GlUtility.GlSettingsON();

			// The flip arrow is drawn only while a wrapping direction can be picked; otherwise the
			// list is left empty.
			if(ShrinkDirCntrl.IsEnabled)
			{
				ShrinkDirCntrl.ShowFlipArrow();
			}

			GlUtility.GLSettingsOFF();

			GlUtility.EndList();
		}

		/// <summary>
		/// 
		/// </summary>
		private void ChangeUnitsDynamically()
		{
			double ConversionFactor = 0;
			int DecimalPoints = 3;
			ConversionFactor = CADDocument.GetDisplayConverFactor();
			DecimalPoints = CADDocument.GetDocumentPrecession();
			// The cache is rewritten only when the precision or the conversion factor has changed
			// since the last call.
			if(m_iDocumentPrecession != DecimalPoints || m_dConversionFactor != ConversionFactor)
			{
				m_iDocumentPrecession = DecimalPoints;
				m_dConversionFactor = ConversionFactor;
			}
		}

		/// <summary>
		/// This will initialize any values, geometry etc before activating the tool
		/// </summary>
		public void Initialize()
		{

			this.Dock = DockStyle.Fill;

			if(m_featureDisplayNode == null)
				CreateFeatureDisplayNode();
					
			// This must run before SetDocumentUnits, which converts the defaults set here out of
			// the units assigned here.
			InitializeValuesForMembers();
			m_ViewDir = new EsUnitVector();
			// Pick filter for the direction picks; PickedEntityValidate narrows the results
			// further.
			SetPickFilter(198);
			SetDocumentUnits();
			// A document that has a parent cannot have the result placed in a new document, so
			// that option is disabled.
			if(!(CADDocument.ParentDocument == null))
			{
				CreateNewDocCheckBox.IsEnabled = false;
			}
		}

		/// <summary>
		/// This will do the necessary cleanup for the feature at the end of any feature process.
		/// </summary>
		public void End()
		{				
			// Do all the clean up before storing the feature info
			ClearFeatureDisplayNode();
			ShrinkDirCntrl.ClearData();
			m_ViewDir = null;
		}

		/// <summary>
		/// Get the Feature Name
		/// </summary>
		/// <returns>Feature string name</returns>
		public string GetFeatureName()
		{
			return "DRARINIXShrinkFeature";
		}

		/// <summary>
		/// Check for any additional UI
		/// </summary>
		/// <returns>False - No UI Window, True - UI Window required</returns>
		public bool HasUI()
		{
			return true;
		}

		/// <summary>
		/// Whether this feature is dockable UI or not
		/// </summary>
		/// <returns>True - Docked with Main Window FALSE - If stand alone Window</returns>
		public bool IsFeatureUIDocked()
		{
			return false;
		}
        public int GetFeatureUIHeight()
        {
            // Simple mode hides the detailed settings, so the panel is shorter: 320 rather than
            // 455.
            if (ShrinkSimpleChkBox.IsChecked.GetValueOrDefault())
            {
                return 320;
            }
            return 455;
            
        }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="node"></param>
		/// <returns></returns>
		public bool OnTreeNodeSelected(object sender, DRARINIX.EnSuiteUIUtility.ITreeItem node)
		{
			return false;
		}

		/// <summary>
		/// 
		/// </summary>
		public void OnTreeLostFocus()
		{
		}
		#endregion

		#region Tool UI Control Events Handling
		
		private void Button_Click(object sender, EventArgs e)
		{
			// Both the OK and Cancel buttons share this handler, so the branch is chosen by the
			// control name.
			string controlName = (sender as WPFButton).Name;
			switch(controlName)
			{
				case "drarinixShrinkOkbtn":
					try
					{
						// A direction is required only when the view-direction option is off and
						// the direction control accepts input. A missing direction or a zero
						// vector stops the operation before any work is done.
						if (ShrinkDirChKbox.IsChecked == false)
						{
							if (ShrinkDirCntrl.IsEnabled == true)
							{
								if (m_ViewDir == null || m_ViewDir.IsZeroVector() == true)
								{
									string[] arrProperties = new string[]{CADDocument.MainApplication.GetApplicationName()};
 
									GeneralUI.ActivateWarningMsgWnd(CADDocument, arrProperties[0], "Shrink Wrap", "Unable to create shrink wrap."
										+ "\nWrapping Direction is not defined");
									return;
								}
							}
						}
						// Any exception from the wrap is reported in a warning window instead of
						// propagating, so the tool stays open.
						DoShrinkWrap();
					}
					catch (Exception ex)
					{
						string[] arrProperties = new string[]{CADDocument.MainApplication.GetApplicationName()};
						GeneralUI.ActivateWarningMsgWnd(CADDocument, arrProperties[0], "Shrink Wrap", "Unable to create shrink wrap."
							+ "\n" + ex.Message);
					}
					break;
				case "closeButton":
				case "drarinixShrinkCancelBtn":
					// Cancel and close reset the active feature on the document.
					CADDocuments.CADDocumentBase TempCADDocument = base.Document as CADDocuments.CADDocumentBase;
					if (TempCADDocument != null)
						TempCADDocument.ResetFeature();
					break;
			}
		}
		
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ShrinkSimpleChkBox_CheckedChanged(System.Object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ShrinkAdvanChkBox_CheckedChanged(System.Object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ShrinkDirChKbox_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			// On view direction option check clear the entities
			m_ViewDir = null;
			// This handler is wired to both Checked and Unchecked, so any toggle discards the
			// current direction and selection.
			if(CADDocument != null)
				CADDocument.ClearSelectedEntities();
			
			ShrinkDirCntrl.ClearData();
			// With the view-direction option on, no pick is needed, so OK is enabled at once. With
			// it off, OK waits for a valid direction.
			if(ShrinkDirChKbox.IsChecked.Value == true)
			{
				drarinixShrinkOkbtn.IsEnabled = true;
			}
			else
			{
				drarinixShrinkOkbtn.IsEnabled = false;
			}

			ClearArrowDisplay();
		}

		/// <summary>
		/// 
		/// </summary>
		private void ClearArrowDisplay()
		{
			if (m_featureDisplayNode == null)
				return;			
				
			// Delete if any GL list was created for the display node
			// before starting to create a new GL list
			if (GlUtility.IsGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID))
			{
				GlUtility.DeleteGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID);
			}
			
			//Reset the display to show cleared points.
			Document.RefreshDisplay();					
		}
		
		/// <summary>
		/// Event for check changed on "Angular Deviation" radio button.
		/// </summary>
		private void ShrinkAngChkBox_CheckedChanged(object sender, EventArgs e)
		{
			//We allow only one of the two radio buttons to be checked at a time.
			if(ShrinkAngChkBox.IsChecked == true)
			{
				ShrinkDisChkBox.IsChecked = false;
			}
			else // Otherwise "Distance Deviation" becomes the checked option.
			{
				ShrinkDisChkBox.IsChecked = true;
			}
		}

		/// <summary>
		/// Event for check changed on "Distance Deviation" radio button.
		/// </summary>
		private void ShrinkDisChkBox_CheckedChanged(object sender, EventArgs e)
		{
		}

		#endregion

		#region Pick Events Handlers

		/// <summary>
		/// Gives the handle for the Pick event.
		/// </summary>
		public DRARINIX.EnSuiteUIUtility.OnPickSelected pickProperty
		{
			get { return new DRARINIX.EnSuiteUIUtility.OnPickSelected(PickedEntity); }
		}

		/// <summary>
		/// Pick handler, This will be called from the base class when you 
		/// pick any entity.
		/// </summary>
		/// <param name="e">PickEventArgs that contains positional Info and ID of the entity picked</param>
		/// <returns>True if uninterested in the event,false if others can respond to the event</returns>
		public bool PickedEntity(DRARINIX.EnSuiteUIUtility.PickEventArgs e)
		{
			// Always returns false, so other handlers can still respond to the pick.
			if (e.PsIDs != null && e.PsIDs.Count > 0)
			{
				// When no direction is being picked, a pick only clears the selection and enables
				// OK.
				if (ShrinkDirCntrl.IsEnabled == false)
				{
					//Store the Pick
					CADDocument.ClearHighLightedEntities();
					CADDocument.ClearSelectedEntities();
					this.ClearArrowDisplay();

					if (drarinixShrinkOkbtn.IsEnabled == false)
						drarinixShrinkOkbtn.IsEnabled = true;
				}
				else
				{
					Pair EntityPair = new Pair();
					// Only the first picked entity defines the direction.
					EntityPair = e.PsIDs[0] as Pair;
					ShrinkDirCntrl.SetPickedEntity(EntityPair);

					try
					{
						// If parsing fails, the previous m_ViewDir is kept.
						m_ViewDir = new EsUnitVector(Convert.ToDouble(ShrinkDirCntrl.X_Direction.ToString()),
							Convert.ToDouble(ShrinkDirCntrl.Y_Direction.ToString()), Convert.ToDouble(ShrinkDirCntrl.Z_Direction.ToString()));
					}
					catch
					{
					}

					// A zero vector from the picked entity leaves OK unchanged.
					if (m_ViewDir != null && !(m_ViewDir.IsZeroVector()))
					{
						drarinixShrinkOkbtn.IsEnabled = true;
						//Refresh the display and remove the selected entity
						this.ClearArrowDisplay();
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Gives the handle for the Pick Validate event.
		/// </summary>
		public DRARINIX.EnSuiteUIUtility.OnPickValidate PickValidate
		{
			get { return new DRARINIX.EnSuiteUIUtility.OnPickValidate(PickedEntityValidate); }
		}

		/// <summary>
		/// Pick validation handler, This will be called from the base class when a pick event occurs.
		/// Use this handler to filter all the invalid entities that can be picked.
		/// </summary>
		/// <param name="pickedents">Array List with PickEventArgs[]</param>
		public void PickedEntityValidate(ref ArrayList pickedents)
		{
			ArrayList pickValidate = new ArrayList();
			for (int i = 0; i < pickedents.Count; i++)
			{
				// While the direction control is disabled, every pick is rejected.
				if (ShrinkDirCntrl.IsEnabled == false)
				{
					pickedents.Clear();
					return;
				}

				Pair EntityPair = (Pair)pickedents[i];
				int iPSID = Convert.ToInt32(EntityPair.First);
				// Reference items are accepted only if they are features, solids or surfaces.
				// Other entities must be a line or a planar face, the only kinds that yield a
				// direction.
				if (EntityPair.Second is IReferenceEntity)
				{
					NODETYPE rofNodeType = (EntityPair.Second as DRARINIXTreeNode).GetNodeType();
					if (rofNodeType == NODETYPE.REFERENCE_FEATURE || rofNodeType == NODETYPE.REFERENCE_SOLID || rofNodeType == NODETYPE.REFERENCE_SURFACE)
						pickValidate.Add(pickedents[i]);
				}
				else
				{
					if (PsUtility.isLine(iPSID) || PsUtility.IsPlanarFace(iPSID))
						pickValidate.Add(pickedents[i]);
				}
			}

			// The list is passed by ref, so it is refilled in place rather than replaced.
			pickedents.Clear();
			pickedents.AddRange((ArrayList)pickValidate.Clone());
		}

		/// <summary>
		/// Reverses the wrapping direction when the direction arrow is flipped.
		/// </summary>
		private void ShrinkDirCntrl_FlipEvent(object sender, EventArgs e)
		{
			if (m_ViewDir != null)
			{
				// The vector is reversed in place, so the shrink uses the flipped direction.
				m_ViewDir.ReverseDirection();
			}

			this.ClearArrowDisplay();
		}

		private void ShrinkDirCntrl_InfoValueChangedEvent(object sender, EventArgs e)
		{
			try
			{
				// A parse failure keeps the previous vector. A resulting zero vector clears the
				// selection and does not enable OK.
				m_ViewDir = new EsUnitVector(Convert.ToDouble(ShrinkDirCntrl.X_Direction.ToString()),
					Convert.ToDouble(ShrinkDirCntrl.Y_Direction.ToString()), Convert.ToDouble(ShrinkDirCntrl.Z_Direction.ToString()));
			}
			catch
			{
			}

			if (m_ViewDir != null && m_ViewDir.IsZeroVector())
			{
				CADDocument.ClearSelectedEntities();
				return;
			}

			drarinixShrinkOkbtn.IsEnabled = true;
		}

		/// <summary>
		/// Clearing the control discards the direction, and OK stays disabled until a new one is
		/// set.
		/// </summary>
		private void ShrinkDirCntrl_DirectionCtrlOnDataClearEvent(object sender)
		{
			m_ViewDir = null;
			CADDocument.ClearSelectedEntities();
			this.ClearArrowDisplay();
			drarinixShrinkOkbtn.IsEnabled = false;
		}
		#endregion

		#region Wrap Shrinking Function
		/// <summary>
		/// Here, we make a call to the dll that does the work regarding the shrink wrap feature once the Ok button is clicked.
		/// </summary>
		private void DoShrinkWrap()
		{
			DRARINIXTreeNode treeNode = CADDocument.GetTree().Nodes[0].RootNode as DRARINIXTreeNode;

			FileItemNode rootFileTreeNode = null;

			string strOrginalDocName = base.Document.DocumentName;

			string strSrcFileName = CADDocument.SourceFileName;

			strSrcFileName = CCECADDocumentUtilities.GetModifiedDocumentName(ref strOrginalDocName, ref strSrcFileName);

			DRARINIXTreeNode ParentDRARINIXNode = null;
			string strPrefix = "_ShrinkedPart";
			string strTreename;

			// Example: a source named "Part1" gives "Part1_ShrinkedPart.ES3D".
			strTreename = strSrcFileName + strPrefix + ".ES3D";

			CADDocuments.Document Doc = null;
			bool bDupNode = false;

			// A new document gets its own root node, named after the file and carrying the source
			// setup unit when there is one.
			if (CreateNewDocCheckBox.IsChecked == true)
			{
				Doc = CCECADFeatureUtility.CreateNewDocument(CADDocument, ParentDRARINIXNode, strTreename);

				// If document creation fails, nothing is wrapped.
				if (Doc == null)
					return;

				// Create a Document node for the shrinked solid in the new document

				rootFileTreeNode = (FileItemNode)Doc.GetMelveTorObject().CreateNewNode(null,
					NODETYPE.DRARINIX_DOCUMENT_NODE, strTreename, ref bDupNode);

				rootFileTreeNode.AddInternalProperty(PROPERTY.PROP_FILE_NAME, strTreename, UNITS.UNIT_NONE, VALUE_TYPE.VT_TEXT);

				string sFileSetFileUnit = (treeNode as FileItemNode).GetUnit();

				if (!string.IsNullOrEmpty(sFileSetFileUnit))
				{
					rootFileTreeNode.AddInternalProperty(PROPERTY.PROP_SETUP_UNIT, sFileSetFileUnit, UNITS.UNIT_NONE, VALUE_TYPE.VT_TEXT);
				}
			}
			else
			{
				CADDocument.GetMelveTorObject();

				rootFileTreeNode = treeNode as FileItemNode;

				Doc = CADDocument as CADDocuments.Document;

				// When we are adding a shrinked entity to the same document this call is needed to ensure
				// that all the local properties are recalculated.
				rootFileTreeNode.GetEsDataObject().ClearLocalBoundingBox();
			}

			EsVector vec = null;
			// A direction vector is passed only in explicit-direction mode. Otherwise it stays
			// null.
			if (ShrinkDirChKbox.IsChecked == false && ShrinkDirCntrl.IsEnabled == true)
				vec = new EsVector(m_ViewDir.coord);

			double tolerance = Convert.ToDouble(ShrinkLenTolSpnCtrl.Value);
			// The wrap takes length tolerance in millimetres and deviation in radians, whatever
			// units the controls display.
			tolerance = UnitConvert.ConvertLinearUnitValue(tolerance, DRARINIXNumericSpinControl.LinearUnitToCCEUNITS(ShrinkLenTolSpnCtrl.LinearUnits), CCEUNITS.MILIMETER);

			double deviation = Convert.ToDouble(ShrinkAngTolSpnCtrl.Value);
			deviation = UnitConvert.ConvertAngularUnitValue(deviation, DRARINIXNumericSpinControl.AngUnitToCCEUNITS(ShrinkAngTolSpnCtrl.AngularUnits), CCEANGULARUNITS.RADIAN);

			int number = Convert.ToInt32(ShrinkWraptrdSpnCtrl.Value);
			int smoothness = Convert.ToInt32(ShrinkSimLvlSpnCtrl.Value);
			int strength = Convert.ToInt32(ShrinkSmtLvlSpnCntrl.Value);

			// Get the Quality Factor
			if (ShrinkSimpleChkBox.IsChecked == true)
			{
				// In simple mode the slider (0 to 200) sets the wrap count, with a floor of 5, and
				// picks a preset from value / 20. For example, 130 / 20 = 6 gives tolerance
				// 0.000001 and deviation 0.8. The value 200 gives 10, which falls to the default
				// case: 0.0000001 and 0.6.
				number = (int)BBoxSelSliderCtrl.Value;
				if (number < 5)
					number = 5;
				int iSlider = (int)BBoxSelSliderCtrl.Value/20;
				switch (iSlider)
				{
					case 0:
						tolerance = 0.00001;
						deviation = 1.0;
						break;
					case 1:
						tolerance = 0.00001;
						deviation = 1.0;
						break;
					case 2:
						tolerance = 0.00001;
						deviation = 1.0;
						break;
					case 3:
						tolerance = 0.00001;
						deviation = 0.8;
						break;
					case 4:
						tolerance = 0.00001;
						deviation = 0.8;
						break;
					case 5:
						tolerance = 0.00001;
						deviation = 0.8;
						break;
					case 6:
						tolerance = 0.000001;
						deviation = 0.8;
						break;
					case 7:
						tolerance = 0.000001;
						deviation = 0.8;
						break;
					case 8:
						tolerance = 0.000001;
						deviation = 0.8;
						break;
					case 9:
						tolerance = 0.0000001;
						deviation = 0.8;
						break;
					default:
						tolerance = 0.0000001;
						deviation = 0.6;
						break;
				}
			}
			
			// The assembly flag is passed inverted. The last argument is true when the result goes
			// into the current document.
			EsShrinkWrap ShrinkWrap = new EsShrinkWrap(number, tolerance, deviation, smoothness, vec,
				ShrinkAngChkBox.IsChecked == true, strength, ShrinkSheetBdyChkBox.IsChecked == true,
				ShrinkExtSolidChkBox.IsChecked == true, !(ShrinkAssemChkBox.IsChecked == true),
				CreateNewDocCheckBox.IsChecked != true);

			CCEUNITS eOrgFileUnits = (treeNode as FileItemNode).GetFileUnit();
			// The conversion factor comes from the original file's units, not from the display
			// units.
			ShrinkWrap.CONVT_FACT = UnitConvert.GetUnitConversionFactor(eOrgFileUnits);

			ShrinkWrap.ShrinkWrapBodys(treeNode as FileItemNode, Doc, rootFileTreeNode);

			// The wrap object is disposed before the document is updated. It must not be used
			// after this point.
			ShrinkWrap.Dispose();

			if (CreateNewDocCheckBox.IsChecked == true)
			{
				if (rootFileTreeNode != null)
				{
					// The new document is attached only when its root node exists.
					Doc.ChildNode = rootFileTreeNode;
					CADDocument.AddDocument(Doc);
				}
			}
			else
			{
				// Turn the workplane property to false, so that it does not display the plane info
				CADDocuments.CADDocumentBase TempCADDocument = Document as CADDocuments.CADDocumentBase;
				if (TempCADDocument != null)
					TempCADDocument.ResetFeature();
				
				// Make the file node to be an solid
				rootFileTreeNode.IsAssembly = false;
				
				// Create new display item
				rootFileTreeNode.CreateDisplayItem();
				
				// Let the document know that it contains a new node,
				// so that document tools (enabling/disabling items in toolbar) are updated.
				(CADDocument as CADDocuments.Document).UpdateDocumentTools();

				// Marks the document modified so that the added body is saved.
				if (CADDocument.DocumentState != DOCUMENTSTATE.MODIFIED)
				{
					CADDocument.DocumentState = DOCUMENTSTATE.MODIFIED;
				}
				
				// Must manually remove all display nodes corrresponding to this file since their bounding boxes will be recalculated.
				CADDocument.DisplayControl.m_DisplayNodes.Clear();
				
				// Make sure that the complete document is saved, not just the file node
				(treeNode as DRARINIXTreeNode).OriginalDataObject.ISMODIFIED = true;
				
				List<IEntityItemNode> EntityNodes = null;
				if (rootFileTreeNode.CollectEntityNodes(ref EntityNodes))
				{
					// Pass a NULL Progress, so that no progress is shown while tessellating.
					DRARINIXProgress Progress = null;
					List<CybeLor.EntityItemNode> PsEntityNodes = new List<CybeLor.EntityItemNode>(EntityNodes.Count);
					
					foreach (IEntityItemNode EntityNode in EntityNodes)
					{
						PsEntityNodes.Add(EntityNode as CybeLor.EntityItemNode);
					}

					DRARINIXNodeGLTools.TessellateDocument(PsEntityNodes, Progress);
				}
				// For logical entities the GL data must be appended,
				// otherwise a null reference exception occurs.
				if (CADDocument.CADRenderer is ICADGL4Operations)
					(CADDocument.CADRenderer as ICADGL4Operations).AppendGLData(null, rootFileTreeNode);

				// Rebuild the document (populate all display nodes)
				CADDocument.ReGenerateAllEntities();
				
				base.Document.RefreshDisplay();
			}
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WPFShrinkFeature));
			this.ShrinkSimpleGrpBox = new WPFGroupBox();
			this.ShrinkSmtLvlSpnCntrl = new DRARINIXNumericSpinEditorWPF();
			this.ShrinkSmoothlbl = new WPFLabel();
			this.ShrinkfacetsGrpbox = new WPFGroupBox();
			this.ShrinkDisChkBox = new WPFRadioButton();
			this.ShrinkAngChkBox = new WPFRadioButton();
			this.ShrinkSimLvlSpnCtrl = new DRARINIXNumericSpinEditorWPF();
			this.ShrinkSmtLbl = new WPFLabel();
			this.ShrinkTolGrpBox = new WPFGroupBox();
			this.ShrinkAngTolSpnCtrl = new DRARINIXNumericSpinCntrlWpf();
			this.ShrinkLenTolSpnCtrl = new DRARINIXNumericSpinCntrlWpf();
			this.ShrinkAngLbl = new WPFLabel();
			this.ShrinkLenLbl = new WPFLabel();
			this.ShrinkWraptrdSpnCtrl = new DRARINIXNumericSpinEditorWPF();
			this.ShrinkWrapTrdLbl = new WPFLabel();
			this.ShrinkTransperancyGBox = new WPFGroupBox();
			this.drarinixLabel2 = new WPFLabel();
			this.drarinixLabel1 = new WPFLabel();
			this.BBoxSelSliderCtrl = new WPFSliderControl();
			this.ShrinkLastGrpBox = new WPFGroupBox();
			this.drarinixShrinkCancelBtn = new WPFButton();
			this.drarinixShrinkOkbtn = new WPFButton();
			this.ShrinkSharedGrpBox = new WPFGroupBox();
			this.ShrinkSpecGrpBox = new WPFGroupBox();
			this.ShrinkAdvanChkBox = new WPFRadioButton();
			this.ShrinkSimpleChkBox = new WPFRadioButton();
			this.ShrinkAssemChkBox = new WPFCheckBox();
			this.ShrinkExtSolidChkBox = new WPFCheckBox();
			this.ShrinkSheetBdyChkBox = new WPFCheckBox();
			this.DRARINIXShrinkLabel = new WPFLabel();
			this.ShrinkGroupBox1 = new WPFGroupBox();
			this.ShrinkDirChKbox = new WPFCheckBox();
			this.ShrinkDirCntrl = new DRARINIXDirectionControl();
			this.CreateNewDocCheckBox = new WPFCheckBox();
			this.ShrinkFeatureUI = new WPFShrinkFeatureUC();
			this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
			this.myDialog.ClientArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// myDialog
			// 
			this.myDialog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myDialog.ClientArea.Controls.Add(this.elementHost1);
			this.myDialog.Width = 204;
			this.myDialog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myDialog.Location = new System.Drawing.Point(0, 0);
			this.myDialog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.myDialog.Name = "myDialog";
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
			// elementHost1
			// 
			this.elementHost1.Location = new System.Drawing.Point(0, 0);
			this.elementHost1.Name = "elementHost1";
			this.elementHost1.AutoSize = true;
			this.elementHost1.TabIndex = 0;
			this.elementHost1.Text = "elementHost1";
			this.elementHost1.Child = this.ShrinkFeatureUI;
			
			this.ShrinkSmtLvlSpnCntrl = ShrinkFeatureUI.ShrinkSmtLvlSpnCntrl;
			this.ShrinkSmtLvlSpnCntrl.Increment = 1;
			this.ShrinkSmtLvlSpnCntrl.MaxValue = 2147483647;
			this.ShrinkSmtLvlSpnCntrl.MinValue = 0;
			this.ShrinkSmtLvlSpnCntrl.Name = "ShrinkSmtLvlSpnCntrl";
			this.ShrinkSmtLvlSpnCntrl.PrecessionValue = 8;
			this.ShrinkSmtLvlSpnCntrl.Value = 0;

			this.ShrinkDisChkBox = ShrinkFeatureUI.ShrinkDisChkBox;
			this.ShrinkDisChkBox.Checked += new System.Windows.RoutedEventHandler(this.ShrinkDisChkBox_CheckedChanged);

			this.ShrinkAngChkBox = ShrinkFeatureUI.ShrinkAngChkBox;
			
			this.ShrinkSimLvlSpnCtrl = ShrinkFeatureUI.ShrinkSimLvlSpnCtrl;
			this.ShrinkSimLvlSpnCtrl.Increment = 1;
			this.ShrinkSimLvlSpnCtrl.MaxValue = 2147483647;
			this.ShrinkSimLvlSpnCtrl.MinValue = 0;
			this.ShrinkSimLvlSpnCtrl.Name = "ShrinkSimLvlSpnCtrl";
			this.ShrinkSimLvlSpnCtrl.PrecessionValue = 8;
			this.ShrinkSimLvlSpnCtrl.TabIndex = 27;
			this.ShrinkSimLvlSpnCtrl.Value = 0;
			
			this.ShrinkAngTolSpnCtrl = ShrinkFeatureUI.ShrinkAngTolSpnCtrl;
			this.ShrinkAngTolSpnCtrl.UnitType = LorlaLio.UnitType.Angle;
			this.ShrinkAngTolSpnCtrl.AngularUnits = LorlaLio.AngularUnits.DEGREES;
			this.ShrinkAngTolSpnCtrl.Increment = 0.001;
			this.ShrinkAngTolSpnCtrl.MaxValue = 2147483647;
			this.ShrinkAngTolSpnCtrl.MinValue = 0;
			this.ShrinkAngTolSpnCtrl.Name = "ShrinkAngTolSpnCtrl";
			this.ShrinkAngTolSpnCtrl.PrecessionValue = 6;
			this.ShrinkAngTolSpnCtrl.TabIndex = 3;
			this.ShrinkAngTolSpnCtrl.Value = 0;

			this.ShrinkLenTolSpnCtrl = ShrinkFeatureUI.ShrinkLenTolSpnCtrl;
			this.ShrinkLenTolSpnCtrl.UnitType = LorlaLio.UnitType.Length;
			this.ShrinkLenTolSpnCtrl.Increment = 0.1;
			this.ShrinkLenTolSpnCtrl.LinearUnits = LorlaLio.LinearUnits.CENTIMETERS;
			this.ShrinkLenTolSpnCtrl.MaxValue = 2147483647;
			this.ShrinkLenTolSpnCtrl.MinValue = 0;
			this.ShrinkLenTolSpnCtrl.Name = "ShrinkLenTolSpnCtrl";
			this.ShrinkLenTolSpnCtrl.PrecessionValue = 6;
			this.ShrinkLenTolSpnCtrl.Value = 0;
			
			this.ShrinkWraptrdSpnCtrl = ShrinkFeatureUI.ShrinkWraptrdSpnCtrl;
			this.ShrinkWraptrdSpnCtrl.Increment = 1;
			this.ShrinkWraptrdSpnCtrl.MaxValue = 2147483647;
			this.ShrinkWraptrdSpnCtrl.MinValue = 0;
			this.ShrinkWraptrdSpnCtrl.Name = "ShrinkWraptrdSpnCtrl";
			this.ShrinkWraptrdSpnCtrl.PrecessionValue = 8;
			this.ShrinkWraptrdSpnCtrl.TabIndex = 24;
			this.ShrinkWraptrdSpnCtrl.Value = 0;

			this.BBoxSelSliderCtrl = ShrinkFeatureUI.BBoxSelSliderCtrl;
			this.BBoxSelSliderCtrl.Maximum = 200;
			this.BBoxSelSliderCtrl.Minimum = 0;
			this.BBoxSelSliderCtrl.Name = "BBoxSelSliderCtrl";
			this.BBoxSelSliderCtrl.TabIndex = 0;
			this.BBoxSelSliderCtrl.Value = 100;

			this.drarinixShrinkCancelBtn = ShrinkFeatureUI.drarinixShrinkCancelBtn;
			this.drarinixShrinkCancelBtn.Click+= new System.Windows.RoutedEventHandler(this.Button_Click);

			this.drarinixShrinkOkbtn = ShrinkFeatureUI.drarinixShrinkOkbtn;
			this.drarinixShrinkOkbtn.Click+= new System.Windows.RoutedEventHandler(this.Button_Click);

			this.ShrinkAdvanChkBox = ShrinkFeatureUI.ShrinkAdvanRadioBtn;
			this.ShrinkAdvanChkBox.Checked += new System.Windows.RoutedEventHandler(this.ShrinkAdvanChkBox_CheckedChanged);

			this.ShrinkSimpleChkBox = ShrinkFeatureUI.ShrinkSimpleRadioBtn;
			this.ShrinkSimpleChkBox.Checked += new System.Windows.RoutedEventHandler(this.ShrinkSimpleChkBox_CheckedChanged);

			this.ShrinkAssemChkBox = ShrinkFeatureUI.ShrinkAssemChkBox;
			this.ShrinkAssemChkBox.Name = "ShrinkAssemChkBox";

			this.ShrinkExtSolidChkBox = ShrinkFeatureUI.ShrinkExtSolidChkBox;

			this.ShrinkSheetBdyChkBox = ShrinkFeatureUI.ShrinkSheetBdyChkBox;

			this.ShrinkDirChKbox = ShrinkFeatureUI.ShrinkDirChKbox;
			this.ShrinkDirChKbox.Checked += new System.Windows.RoutedEventHandler(this.ShrinkDirChKbox_CheckedChanged);
			this.ShrinkDirChKbox.Unchecked +=new System.Windows.RoutedEventHandler(this.ShrinkDirChKbox_CheckedChanged);

			this.ShrinkDirCntrl = ShrinkFeatureUI.ShrinkDirCntrl;
			this.ShrinkDirCntrl.EditBoxText = "";
			this.ShrinkDirCntrl.Name = "ShrinkDirCntrl";
			this.ShrinkDirCntrl.NextFocusControl = ShrinkSheetBdyChkBox;
			this.ShrinkDirCntrl.TabIndex = 0;
			this.ShrinkDirCntrl.DirectionCtrlOnDataClearEvent+=new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionControl.DirectionCtrlDataCleared(this.ShrinkDirCntrl_DirectionCtrlOnDataClearEvent);

			this.ShrinkDirCntrl.InfoValueChangedEvent+=new System.EventHandler(this.ShrinkDirCntrl_InfoValueChangedEvent);
			this.ShrinkDirCntrl.FlipEvent+=new System.EventHandler(this.ShrinkDirCntrl_FlipEvent);

			this.CreateNewDocCheckBox = ShrinkFeatureUI.CreateNewDocCheckBox;


			// 
			// drariNixShrinkFeature
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Size = new System.Drawing.Size(206, 304);
			this.Name = "DRARINIXShrinkFeature";
			this.Margin = new System.Windows.Forms.Padding(2);
			this.myDialog.ClientArea.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		
		#region Interface Function definitions

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		string DRARINIX.EnSuiteUIUtility.IFeatureUI.GetFeatureType()
		{
			// The interface members below forward to the base feature implementation.
			return base.GetFeatureType();
		}

		/// <summary>
		/// 
		/// </summary>
		void DRARINIX.EnSuiteUIUtility.IFeatureUI.OkButtonClicked()
		{
			base.OkButtonClicked();
		}

		/// <summary>
		/// 
		/// </summary>
		void DRARINIX.EnSuiteUIUtility.IFeatureUI.CancelButtonClicked()
		{
			base.CancelButtonClicked();
		}

		/// <summary>
		/// 
		/// </summary>
		void DRARINIX.EnSuiteUIUtility.IFeatureUI.HelpButtonClicked()
		{
			base.HelpButtonClicked();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		bool DRARINIX.EnSuiteUIUtility.IFeatureUI.IsTreeFeatureTool()
		{
			return base.IsTreeFeatureTool();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		int DRARINIX.EnSuiteUIUtility.IFeatureUI.ValidateInput()
		{
			return base.ValidateInput();
		}
		
		/// <summary>
		/// 
		/// </summary>
		DRARINIX.EnSuiteUIUtility.IDocument DRARINIX.EnSuiteUIUtility.IFeatureUI.Document
		{ 
			get { return base.Document; }
			set { base.Document = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		string DRARINIX.EnSuiteUIUtility.IFeatureUI.GetSubToolbar()
		{
			return base.GetSubToolbar();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		string DRARINIX.EnSuiteUIUtility.IFeatureUI.GetDisplayTitle()
		{
			return base.GetDisplayTitle();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		bool DRARINIX.EnSuiteUIUtility.IFeatureUI.IsSubToolbarMultiSelect()
		{
			return base.IsSubToolbarMultiSelect();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		bool DRARINIX.EnSuiteUIUtility.IFeatureUI.ShowSubToolbar()
		{
			return base.ShowSubToolbar();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="subOption"></param>
		/// <param name="checkedState"></param>
		void DRARINIX.EnSuiteUIUtility.IFeatureUI.SetSubOption(string subOption, bool checkedState)
		{
			base.SetSubOption(subOption, checkedState);
		}
		#endregion

	}
}
