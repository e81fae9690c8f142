/*
 * A Windows Forms user control that captures a single 3D location in one of two ways: by picking
 * an entity in a CAD view, or by typing X, Y and Z. A tab control holds two pages, PickMode with a
 * read-only description box and EditMode with three numeric boxes plus a unit label, and the swap
 * button or a group box click switches between them. The host passes a picked node pair to
 * SetPickedEntity, which resolves coordinates by node type, scales them by the caller's factor,
 * writes them with the ValueChanged handler detached, and then moves focus on. When the user edits
 * a coordinate, ValueChanged normalizes the text, refreshes the parent document and raises
 * InfoValueChangedEvent. A change of unit on the label rescales the existing coordinates using
 * CurrentUnit as the old unit.
 */
using System;
using System.Web.UI;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using DRARINIX.Drivers;
using DRARINIX.MathUtil;
using DRARINIX.CybeLor;
using DRARINIX.LorlaLio;
using static DRARINIX.TalviNix.CCECADFeatureUtility;
using DRARINIX.DraveTia;
using DRARINIX.CADDocuments;
namespace DRARINIX.TalviNix.CCECADControls
{
    /// <summary>
    /// CADControl to help pick entity from MFT or entityItemNode
    /// </summary>
	public class DRARINIXLocationCtrl : System.Windows.Forms.UserControl, IFeatureControl
	{
	#region internal declaration
		/// <summary>
		/// MODE values are also used as tab indices: swapButton_Click casts ActiveTab.Index to
		/// MODE, so PICK (0) must stay the first tab, PickMode, and EDIT (1) the second, EditMode.
		/// </summary>
		[Flags]
		public enum MODE
		{
			PICK = 0,
			EDIT = 1
		}
		/// <summary>
		/// Bits are combined and passed as an int to ICADDocument.SetPickFilter, so the default
		/// POINT|EDGE|FACE reaches the document as 7.
		/// </summary>
		[Flags]
		public enum FILTER
		{
			NONE		= 0,
			POINT		= 1,
			EDGE		= 2,
			FACE		= 4,
			AXIS		= 128
		}

		/// <summary>
		/// Holds the unit the coordinate text is currently expressed in;
		/// locationUnitLabel_TextChanged reads it as the old unit before replacing it.
		/// </summary>
		CCEUNITS CurrentUnit = CCEUNITS.MILLIMETER;
		/// <summary>
		/// Overwritten by SwapModeTab with the mode whose tab is actually shown.
		/// </summary>
		MODE displayMode;
		FILTER m_pickFilter = FILTER.POINT | FILTER.EDGE | FILTER.FACE;
		System.Windows.Forms.Control mNextFocusControl = null;
		private DRARINIX.LorlaLio.DRARINIXGroupBox locationGroupBox;
        private DRARINIX.LorlaLio.DRARINIXTabControl tabControl;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private DRARINIX.LorlaLio.DRARINIXEditBox pickEditBox;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private DRARINIX.LorlaLio.DRARINIXEditBox locationX;
		private DRARINIX.LorlaLio.DRARINIXEditBox locationZ;
		private DRARINIX.LorlaLio.DRARINIXEditBox locationY;
		private System.Windows.Forms.ImageList imageList;
		private System.ComponentModel.IContainer components;
		private DRARINIX.LorlaLio.DRARINIXToolTip locationToolTip;
		private DRARINIX.LorlaLio.DRARINIXButton swapButton;
		private DRARINIX.LorlaLio.DRARINIXUnitLabel locationUnitLabel;

		public delegate void FocusInfoEventHandler(object sender, object info);
		/// <summary>
		/// Fires after the controls editbox's  got focus / edit mode
		/// </summary>
		[System.ComponentModel.Category("DRARINIXLocation"), System.ComponentModel.Description("Fires after the controls editbox's got focus / edit mode")] 
		public event DRARINIXLocationCtrl.FocusInfoEventHandler FocusInfoEvent;

        /// <summary>
        /// Fires when the controls text has changed.
        /// </summary>
		[System.ComponentModel.Category("DRARINIXLocation"), System.ComponentModel.Description("Fired when the controls text has changed.")] 
		public event EventHandler InfoValueChangedEvent;

		public delegate void LocationCtrlDataCleared(object sender);
		/// <summary>
		/// Fires when user clicked on CLear Data in Context Menu
		/// </summary>
		[System.ComponentModel.Category("DRARINIXLocation"), System.ComponentModel.Description("Fired when user clicked on CLear Data in Context Menu")] 
		public event LocationCtrlDataCleared LocationCtrlOnDataClearEvent;

	#endregion
        #region Constructors / Destructor / Cleanup Methods

		public DRARINIXLocationCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// InitializeComponent has already set the label to INCH, so this replaces the field's
			// MILLIMETER initializer with INCH.
			CurrentUnit = GetCurrentLinearUnit();
			
			//Overriding the context menu.
			this.pickEditBox.ContextMenu		= GetContextMenu();
		}

		#endregion

		#region properties

		#region Label_Text
		/// <summary>
		/// The text associated with the Label control.
		/// </summary>
		[
		System.ComponentModel.Category("DRARINIXLocation"),
		System.ComponentModel.Description("The text associated with the Label control."),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue("Location")
		]
		public string Label_Text
		{
			get
			{
				return this.locationGroupBox.Text;
			}
			set
			{
                this.locationGroupBox.Text = value;
			}
		}
		#endregion

		#region Null_text
		/// <summary>
		/// The Null text associated with the Label control.
		/// </summary>
		[
		System.ComponentModel.Category("DRARINIXLocation"),
		System.ComponentModel.Description("The Null text associated with the Label control."),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue("Select a location")
		]
		public string Null_text
		{
			get
			{
				return this.pickEditBox.NullText;
			}
			set
			{
				this.pickEditBox.NullText = value;
			}
		}
		#endregion

		#region X_Location
		/// <summary>
		/// The text associated with the location X. 
		/// </summary>
		[
		System.ComponentModel.Category("DRARINIXLocation"),
		System.ComponentModel.Description("The text associated with the location X."),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue("0")
		]
		public string X_Location
		{
			get
			{
				return this.locationX.Text;
			}
			set
			{
				this.locationX.Text = value;
			}
		}
		#endregion

		#region Y_Location
		/// <summary>
		/// The text associated with the location Y. 
		/// </summary>
		[
		System.ComponentModel.Category("DRARINIXLocation"),
		System.ComponentModel.Description("The text associated with the location Y."),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue("0")
		]
		public string Y_Location
		{
			get
			{
				return this.locationY.Text;
			}
			set
			{
				this.locationY.Text = value;
			}
		}
		#endregion

		#region Z_Location
		/// <summary>
		/// The text associated with the location Z. 
		/// </summary>
		[
		System.ComponentModel.Category("DRARINIXLocation"),
		System.ComponentModel.Description("The text associated with the location Z."),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue("0")
		]
		public string Z_Location
		{
			get
			{
				return this.locationZ.Text;
			}
			set
			{
				this.locationZ.Text = value;
			}
		}


		#endregion

		#region PickFilter
		/// <summary>
		/// Set the PICKFILTER for the control. 
		/// </summary>
		[
		System.ComponentModel.Category("DRARINIXLocation"),
		System.ComponentModel.Editor(typeof(Infragistics.Shared.FlagsEnumUITypeEditor), typeof(System.Drawing.Design.UITypeEditor)),
		System.ComponentModel.Description("Set the PICKFILTER for the control."),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue(FILTER.EDGE |FILTER.FACE|FILTER.POINT)
		]
		public FILTER PickFilter
		{
			get
			{
				return this.m_pickFilter;
			}
			set
			{
				// The new filter is not pushed anywhere here; it reaches the document the next
				// time an edit box enters edit mode.
				if (value == this.PickFilter) return;
				this.m_pickFilter = value;
			}
		}
		#endregion

		#region NextFocusControl
		/// <summary>
		/// The control to which the next focus should be. 
		/// </summary>
		[
			System.ComponentModel.Category("DRARINIXLocation"),
			System.ComponentModel.Description("The control to which the next focus should be."),
			System.ComponentModel.Browsable(true),
			System.ComponentModel.DefaultValue(null)
		]
		public System.Windows.Forms.Control NextFocusControl
		{
			get { return mNextFocusControl; }
			set { mNextFocusControl = value; }
		}
		#endregion


		#region  LinearUnits

		/// <summary>
		/// Set the LinearUnit's Type
		/// </summary>
		[System.ComponentModel.Category("DRARINIXLocation"),
		System.ComponentModel.Description("Set the LinearUnit's Type"),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue(DRARINIX.LorlaLio.LinearUnits.INCH)
		]
		public DRARINIX.LorlaLio.LinearUnits LinearUnits
		{
			set
			{
				this.locationUnitLabel.LinearUnits = value;
				// Keeps CurrentUnit in step with the label, because locationUnitLabel_TextChanged
				// treats CurrentUnit as the unit the coordinate text is in.
				CurrentUnit = GetCurrentLinearUnit();
			}
			get
			{
				return locationUnitLabel.LinearUnits;
			}
		}
		#endregion
		
		#region DisplayMode
		
		/// <summary>
		/// Set the Mode Type
		/// </summary>
		[System.ComponentModel.Category("DRARINIXLocation"), 
		System.ComponentModel.Description("Set the Mode Type"),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue(MODE.PICK)]
		public MODE DisplayMode
		{
			set
			{
				displayMode = value;
				// SwapModeTab takes the mode to leave, so the opposite is passed. Setting PICK
				// calls SwapModeTab(EDIT), which shows the PickMode tab and sets displayMode back
				// to PICK.
				SwapModeTab(value == MODE.PICK ? MODE.EDIT : MODE.PICK);
			}
			get
			{
				return displayMode;
			}
		}
		#endregion

		#endregion

		#region public internal methods

		/// <summary>
		/// NOTE this method is used to implemented whether the contextmenu is enabled or not.
		/// Whenever the control text is changed through scripting this method should be used.
		/// </summary>
		private void EditBox_AfterEnterEditMode(object sender, System.EventArgs e)
		{
			// Finds the document form: a floating feature form's FeatureDocument if there is one,
			// otherwise the parent form itself.
			FloatingFeatureForm floatForm   = this.ParentForm as FloatingFeatureForm;
			Form featureDoc = null;
			if (floatForm != null)
			{
				featureDoc = floatForm.FeatureDocument as Form;
			}
			else
			{
				featureDoc = this.ParentForm;
			}

			// based on the text it will enable or disable the context menu.
			if (this.pickEditBox.ContextMenu != null)
			{
				// The Clear item is kept in ContextMenu.Tag and is enabled only while pickEditBox
				// holds text. This check runs whichever of the four boxes entered edit mode.
				if (this.pickEditBox.Text.Length > 0)
				{
					(this.pickEditBox.ContextMenu.Tag as MenuItem).Enabled = true;
				}
				else
				{
					(this.pickEditBox.ContextMenu.Tag as MenuItem).Enabled = false;
				}
			}
			if (featureDoc != null)
			{
				ICADDocument activeDoc = featureDoc as ICADDocument;
				if (activeDoc != null)
				{

					// The event and the pick filter update run only when the resolved form is an
					// ICADDocument; the info argument is always the string "Location".
					if (FocusInfoEvent != null)
					{
						FocusInfoEvent(this, "Location");
					}
					activeDoc.SetPickFilter((int)this.m_pickFilter);
				}
			}
		}

		private void locationUnitLabel_TextChanged(object sender, EventArgs e)
		{
			string prevUnits	= this.Label_Text;
			this.Label_Text		= prevUnits;
			
			double convFact	= UnitConvert.GetUnitConversionFactor(this.CurrentUnit);
			this.CurrentUnit = GetCurrentLinearUnit();
			convFact = UnitConvert.GetUnitConversionFactor(this.CurrentUnit) / convFact;
			if (this.X_Location != null && this.Y_Location != null && this.Z_Location != null)
			{
				double x = Convert.ToDouble(X_Location);
				double y = Convert.ToDouble(Y_Location);
				double z = Convert.ToDouble(Z_Location);
				x *= convFact;
				y *= convFact;
				z *= convFact;
				// ValueChanged stays attached here, so each write refreshes the display and raises
				// InfoValueChangedEvent, three times in all.
				this.X_Location = x.ToString();
				this.Y_Location = y.ToString();
				this.Z_Location = z.ToString();
			}
		}

		private void Control_Enter(object sender, EventArgs e)
		{
			// The header turns bold while focus is inside the control, and Control_Leave restores
			// the regular style.
			this.locationGroupBox.Font = new Font(@"Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));
		}

		private void Control_Leave(object sender, EventArgs e)
		{
			this.locationGroupBox.Font = new Font(@"Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			DRARINIXEditBox caller = sender as DRARINIXEditBox;
			if (caller != null)
			{
				// ValueChanged lets a lone "-" stand while the user types, so a box left holding
				// "-" or "-0" is settled to "0" here.
				if (caller.Text == "-" || caller.Text == "-0")
				{
					caller.Text = "0";
				}
			}
		}

        /// <summary>
		/// Sets the focus to the edit box of the active tab.
		/// </summary> 
		public void SetNextFocusTo()
		{
			// The keys match the tab keys set in InitializeComponent; any other key leaves focus
			// where it is.
			switch(this.tabControl.ActiveTab.Key)
			{
				case "PickMode":
					this.pickEditBox.Focus();
					break;
				case "EditMode":
					this.locationX.Focus();
					break;
				default:
					break;
			};
		}
	
		/// <summary>
		/// this method will swap the editbox based on the mode state
		/// </summary>
		private void swapButton_Click(object sender, System.EventArgs e)
		{	
			// With the PickMode tab active the index is 0, which becomes MODE.PICK, and
			// SwapModeTab switches to EditMode. This handler is also wired to the group box Click.
			int currentIdx = this.tabControl.ActiveTab.Index;
			SwapModeTab((MODE) currentIdx);
		}

		/// <summary>
		/// NOTE this method is required if the text is set through scripting.
		/// Set picked entity, if a vertex on thread topology is picked, 
		/// its position is available instantly, so set locationX, Y,Z as vertex position.
		/// </summary>
	    /// <param name="SelEntyNod">selected enitityitem node</param>
	    /// <param name="mousePicked3DPoint">user picked point w.r.t. view port</param>
	    /// <param name="convFact">conversion factor</param>
	    /// <returns>returns whether pick is successful or not</returns>
		public bool SetPickedEntity(Pair SelEntyNod, double[] mousePicked3DPoint, double convFact)
		{
			bool validPick = false;
			// First must box an int and Second must be a DRARINIXTreeNode; anything else throws
			// here or at the switch.
			int entityToken = (int)SelEntyNod.First;
			int ent = entityToken;

			// Dispatches on the node type. Each branch that writes coordinates first detaches
			// ValueChanged, so the programmatic writes do not refresh the display or raise
			// InfoValueChangedEvent once per axis.
			switch(((SelEntyNod.Second) as DRARINIXTreeNode).GetNodeType())
			{
				case UnifiedInterop.NODETYPE.BL_REFERENCEPOINT_NODE:
					DRARINIX.MelveTor.ReferencePointNode refNode = SelEntyNod.Second as DRARINIX.MelveTor.ReferencePointNode;
					this.locationX.ValueChanged -= new EventHandler(ValueChanged);
					this.locationY.ValueChanged -= new EventHandler(ValueChanged);
					this.locationZ.ValueChanged -= new EventHandler(ValueChanged);
					double[] refpoint = refNode.GetTransformedLocation().coord;
					// Each coordinate is scaled by convFact: a point (1, 2, 3) with convFact 10
					// shows as 10, 20, 30.
					locationX.Text = (refpoint[0] * convFact).ToString();
					locationY.Text = (refpoint[1] * convFact).ToString();
					locationZ.Text = (refpoint[2] * convFact).ToString();
					uint refID = (refNode as DisplayItemNode).m_NodeID;
					this.pickEditBox.Text = refNode.Text +" <" +refID.ToString() +">";
					this.locationX.ValueChanged += new EventHandler(ValueChanged);
					this.locationY.ValueChanged += new EventHandler(ValueChanged);
					this.locationZ.ValueChanged += new EventHandler(ValueChanged);
					validPick = true;
					break;
				case UnifiedInterop.NODETYPE.BL_PS_ENTITY_ITEM_NODE:
				{
					// The cumulative transform is applied only to vertex and point-body positions;
					// face and edge picks use mousePicked3DPoint as given.
					double[,] cumTransform = (SelEntyNod.Second as EntityItemNode).GetTransformation_Cum();
					ENTITYTYPE type = PsUtility.GetTopolType(ent);
					// An UNKNOWN topology type writes nothing and returns false.
					if (type != ENTITYTYPE.UNKNOWN)
					{
						this.locationX.ValueChanged -= new EventHandler(ValueChanged);
						this.locationY.ValueChanged -= new EventHandler(ValueChanged);
						this.locationZ.ValueChanged -= new EventHandler(ValueChanged);
						double[] pos = new double[3];
						validPick = true;
						switch (type)
						{
							case ENTITYTYPE.FACE:
								this.pickEditBox.Text = "Point on Face <" + ent.ToString() + ">";
								pos[0] = mousePicked3DPoint[0];
								pos[1] = mousePicked3DPoint[1];
								pos[2] = mousePicked3DPoint[2];
								break;
							case ENTITYTYPE.EDGE:
								this.pickEditBox.Text = "Point on Edge <" + ent.ToString() + ">";
								pos[0] = mousePicked3DPoint[0];
								pos[1] = mousePicked3DPoint[1];
								pos[2] = mousePicked3DPoint[2];
								break;
							case ENTITYTYPE.VERTEX:
								this.pickEditBox.Text = "Vertex <" + entityToken.ToString() + ">";
								pos = PsUtility.GetVertexPosition(entityToken);
								if (cumTransform != null)
                                    pos = VectorMath.Point3DTran(cumTransform, pos);
								break;
							default:
								// For a point body, the body's vertex token is looked up first and
								// its position is read from that.
								if (PsUtility.IsPointBody(ent))
								{
									this.pickEditBox.Text = "Point <" + ent.ToString() +">";
									int vertToken = 0;
									PsUtility.GetPointBodyVertex(ent, ref vertToken);
									pos = PsUtility.GetVertexPosition(vertToken);
									if (cumTransform != null)
										pos = VectorMath.Point3DTran(cumTransform, pos);
								}
								else
								{
									// pickEditBox keeps its previous text, but pos is still the
									// zero-filled array, so the boxes are set to 0, 0, 0.
									validPick = false;
								}
								break;
						}
						locationX.Text = (pos[0]*convFact).ToString(); 
						locationY.Text = (pos[1]*convFact).ToString(); 
						locationZ.Text = (pos[2]*convFact).ToString(); 
						this.locationX.ValueChanged += new EventHandler(ValueChanged);
						this.locationY.ValueChanged += new EventHandler(ValueChanged);
						this.locationZ.ValueChanged += new EventHandler(ValueChanged);
					}
				}
					break;
				case UnifiedInterop.NODETYPE.BL_POINTCLOUD_ITEM_NODE:
					// A token of 0 leaves every box unchanged and returns false.
					if (entityToken != 0)
					{
						DRARINIX.MelveTor.PointcloudItemNode pcNode = (SelEntyNod.Second as DRARINIX.MelveTor.PointcloudItemNode);
						this.locationX.ValueChanged -= new EventHandler(ValueChanged);
						this.locationY.ValueChanged -= new EventHandler(ValueChanged);
						this.locationZ.ValueChanged -= new EventHandler(ValueChanged);
						// Point data is fetched from the node's data object by the picked token.
						DRARINIX_CLDPointData d = (pcNode.OriginalDataObject as INodeDataObject).GetEntityData(entityToken) as DRARINIX_CLDPointData;
						this.pickEditBox.Text = "Vertex <" +entityToken.ToString() + ">";
						this.locationX.Text = (d.Pnt.x * convFact).ToString();
						this.locationY.Text = (d.Pnt.y * convFact).ToString();
						this.locationZ.Text = (d.Pnt.z * convFact).ToString();
						this.locationX.ValueChanged += new EventHandler(ValueChanged);
						this.locationY.ValueChanged += new EventHandler(ValueChanged);
						this.locationZ.ValueChanged += new EventHandler(ValueChanged);
						validPick = true;
					}
					break;
				case UnifiedInterop.NODETYPE.BL_TESSELLATION_INFO_NODE:
				case UnifiedInterop.NODETYPE.BL_TESSCOMPONENT_INFO_NODE:
				case UnifiedInterop.NODETYPE.BL_TESSSHAPE_INFO_NODE:
				{
					DRARINIX.MelveTor.ITessGeometry geom = (SelEntyNod.Second as DRARINIX.MelveTor.TesselationItemNode).GetShapeData(entityToken);
					if (geom != null)
					{
						DRARINIX.MelveTor.TESSGEOMETRYTYPE type = geom.GetTessGeometryType();
						validPick = true;
						this.locationX.ValueChanged -= new EventHandler(ValueChanged);
						this.locationY.ValueChanged -= new EventHandler(ValueChanged);
						this.locationZ.ValueChanged -= new EventHandler(ValueChanged);
						// Only edge and face geometry rename the pick text; any other geometry
						// type keeps the old text but still takes the mouse point as its
						// coordinates.
						switch (type)
						{
							case DRARINIX.MelveTor.TESSGEOMETRYTYPE.TESSEDGE:
								this.pickEditBox.Text = "Point on Edge <" + entityToken.ToString() + ">";
								break;
							case DRARINIX.MelveTor.TESSGEOMETRYTYPE.TESSFACE :
								this.pickEditBox.Text = "Point on Face <" + entityToken.ToString() + ">";
								break;
						}
						double[] pos = new double[]{0, 0, 0};
						pos[0] = mousePicked3DPoint[0];
						pos[1] = mousePicked3DPoint[1];
						pos[2] = mousePicked3DPoint[2];
						locationX.Text = (pos[0]*convFact).ToString(); 
						locationY.Text = (pos[1]*convFact).ToString(); 
						locationZ.Text = (pos[2]*convFact).ToString(); 
						this.locationX.ValueChanged += new EventHandler(ValueChanged);
						this.locationY.ValueChanged += new EventHandler(ValueChanged);
						this.locationZ.ValueChanged += new EventHandler(ValueChanged);
					}
				}
					break;
				default:
					break;
			}

            // Move the focus to the next control
            if (this.NextFocusControl != null)
            {
                // Focus moves on whether or not the pick was valid. A next control that is an
                // IFeatureControl is asked to focus its own active box instead of itself.
                IFeatureControl nextFocusFeatureCtrl = this.NextFocusControl as IFeatureControl;
                if (nextFocusFeatureCtrl != null)
                {
                    nextFocusFeatureCtrl.SetNextFocusTo();
                }
                else
                {
                    this.NextFocusControl.Focus();
                }
            }

			return validPick;
		}

		/// <summary>
		/// Method to clear all the data in the control.
		/// </summary>
		public void ClearData()
		{
			// Handlers are detached so the reset raises neither a display refresh nor
			// InfoValueChangedEvent. Clear_Click raises LocationCtrlOnDataClearEvent after this
			// method.
			this.locationX.ValueChanged -= new EventHandler(ValueChanged);
			this.locationY.ValueChanged -= new EventHandler(ValueChanged);
			this.locationZ.ValueChanged -= new EventHandler(ValueChanged);
			this.pickEditBox.Text = string.Empty;
			this.locationX.Text = "0";
			this.locationY.Text = "0";
			this.locationZ.Text = "0";
			this.locationX.ValueChanged += new EventHandler(ValueChanged);
			this.locationY.ValueChanged += new EventHandler(ValueChanged);
			this.locationZ.ValueChanged += new EventHandler(ValueChanged);
		}

		/// <summary>
		/// gets the location value
		/// </summary>
		public double[] GetLocation()
		{
			double[] coord3D = new double[]{Convert.ToDouble(this.X_Location),
											  Convert.ToDouble(this.Y_Location),
											  Convert.ToDouble(this.Z_Location)};
			return coord3D;
		}
        #endregion

		#region internal methods

		private CCEUNITS GetCurrentLinearUnit()
		{
			// Any label unit not listed below falls back to MILLIMETER.
			CCEUNITS cunit	= CCEUNITS.MILLIMETER;
			switch (this.locationUnitLabel.LinearUnits)
			{
				case DRARINIX.LorlaLio.LinearUnits.INCH :
					cunit = CCEUNITS.INCH;
					break;
				case DRARINIX.LorlaLio.LinearUnits.CENTIMETER  :
					cunit = CCEUNITS.CENTIMETER;
					break;
				case DRARINIX.LorlaLio.LinearUnits.MILLIMETER :
					cunit = CCEUNITS.MILLIMETER;
					break;
				case DRARINIX.LorlaLio.LinearUnits.FOOT :
					cunit = CCEUNITS.FOOT;
					break;
				default:
					break;
			}
			return cunit;
		}
		
		/// <summary>
		/// The argument is the mode being left. Leaving PICK shows EditMode with the button image
		/// and tooltip set to "Pick", so the next click goes back; leaving EDIT does the reverse.
		/// Focus moves to the first box of the shown tab.
		/// </summary>
		private void SwapModeTab(MODE displayMode)
		{
			switch(displayMode)
			{
				case MODE.PICK:
				{
					this.swapButton.Appearance.Image = "Pick";
					this.locationToolTip.SetUltraToolTip(this.swapButton, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo(@"Pick", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default));
					this.tabControl.SelectedTab = this.tabControl.Tabs["EditMode"];
					this.displayMode = MODE.EDIT;
					this.locationX.Focus();
				} 
				break;
				case MODE.EDIT:
				{
					this.swapButton.Appearance.Image = "Edit";
					this.locationToolTip.SetUltraToolTip(this.swapButton, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo(@"Define", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default));
					this.tabControl.SelectedTab = this.tabControl.Tabs["PickMode"] ;
					this.displayMode = MODE.PICK;
					this.pickEditBox.Focus();
				}
				break;
			}
			this.tabControl.Refresh();
			this.Refresh();
		}

		
		/// <summary>
		/// Replaces pickEditBox's designer menu with one Clear item. The item starts disabled and
		/// is kept in Tag so EditBox_AfterEnterEditMode can toggle it.
		/// </summary>
		private ContextMenu GetContextMenu()
		{
			//Instantiating the ContextMenu.
			ContextMenu				contextMenu			= new ContextMenu();

			//Creating the menu items
			MenuItem clearMenuItem		= new MenuItem("Clear", new EventHandler(Clear_Click));
			clearMenuItem.Enabled		= false;
			//component points the menuItem,
			//so that, If there is any need to enable or disable, one can do suing this component.
			contextMenu.Tag				= clearMenuItem;
			//Add the items in the menu
			contextMenu.MenuItems.Add(clearMenuItem);

			return contextMenu;
		}

		/// <summary>
		/// invokes helper call ClearData
		/// </summary>
		private void Clear_Click(object sender, EventArgs e)
		{
			ClearData();
			if (LocationCtrlOnDataClearEvent != null)
			{
				LocationCtrlOnDataClearEvent(this);
			}
		}

		/// <summary>
		/// Normalizes an edited coordinate, then refreshes the parent document and forwards the
		/// event with the original sender. A sender that is not a DRARINIXEditBox skips
		/// normalization but still refreshes and forwards.
		/// </summary>
		private void ValueChanged(object sender, EventArgs e)
		{
			DRARINIXEditBox caller = sender as DRARINIXEditBox;
			if (caller != null)
			{
				// The handler detaches itself so that writing "0" below does not re-enter it, and
				// it reattaches before leaving.
				caller.ValueChanged -= new EventHandler(this.ValueChanged);
				if (caller.Text == string.Empty)
				{
					caller.Text = "0";
				}
				else
				{
					// A lone "-" is kept as the start of a negative number, and this path returns
					// before the refresh and before InfoValueChangedEvent.
					if (caller.Text == "-")
					{
						caller.ValueChanged += new EventHandler(this.ValueChanged);
						return;
					}
					try
					{
                        double valCheck;
                        // Only the parse is wanted; text that fails it, such as "1.2.3", is
                        // replaced by "0".
                        valCheck = Convert.ToDouble(caller.Text);
					}
					catch
					{
						caller.Text = "0";
						
					}
				}
				caller.ValueChanged += new EventHandler(this.ValueChanged);
			}

			Form renderArea = this.ParentForm;
			if (renderArea != null)
			{
				IDocument doc = renderArea as IDocument;
				if (doc != null) doc.RefreshDisplay();
			}
			if (InfoValueChangedEvent != null) 
				InfoValueChangedEvent(sender, e);
		}

		/// <summary>
		/// Filters the candidate picks in place by node type. It keeps reference points,
		/// tessellation and point cloud nodes, and PS entity nodes only when IsFaceEdgeVertex
		/// returns true; every other type is dropped. First must convert to an int.
		/// </summary>
		public void PickValidate(ref ArrayList pickedentities)
		{
			ArrayList picked = new ArrayList();
			for(int i = 0; i < pickedentities.Count; i ++)
			{
				Pair selEntyNod = pickedentities[i] as Pair;
				int entToken = Convert.ToInt32(selEntyNod.First);
				switch((selEntyNod.Second as DRARINIXTreeNode).GetNodeType())
				{
					case UnifiedInterop.NODETYPE.BL_REFERENCEPOINT_NODE:
						picked.Add(pickedentities[i]);
						break;
					case UnifiedInterop.NODETYPE.BL_PS_ENTITY_ITEM_NODE:
						EntityItemNode PSnode = selEntyNod.Second as EntityItemNode;
						ENTITYTYPE type = ENTITYTYPE.UNKNOWN;
                        if (PSnode.IsFaceEdgeVertex(entToken, ref type))
						{
							picked.Add(pickedentities[i]);
						}
						break;
					case UnifiedInterop.NODETYPE.BL_TESSELLATION_INFO_NODE:
						picked.Add(pickedentities[i]);
						break;
					case UnifiedInterop.NODETYPE.BL_TESSCOMPONENT_INFO_NODE:
					case UnifiedInterop.NODETYPE.BL_TESSSHAPE_INFO_NODE:
					case UnifiedInterop.NODETYPE.BL_POINTCLOUD_ITEM_NODE:
						picked.Add(pickedentities[i]);
						break;
					default:
						break;
				}
			}
			// The caller's list object is emptied and refilled rather than replaced, and the
			// original order is kept.
			pickedentities.Clear();
			pickedentities.AddRange(picked.Clone() as ICollection);
			picked.Clear();
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container owns the image list and is disposed with the control.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXLocationCtrl));
			Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Define", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);

			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.pickEditBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
			this.swapButton = new DRARINIX.LorlaLio.DRARINIXButton();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.locationUnitLabel = new DRARINIX.LorlaLio.DRARINIXUnitLabel();
			this.locationX = new DRARINIX.LorlaLio.DRARINIXEditBox();
			this.locationZ = new DRARINIX.LorlaLio.DRARINIXEditBox();
			this.locationY = new DRARINIX.LorlaLio.DRARINIXEditBox();
			this.locationGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
			this.tabControl = new DRARINIX.LorlaLio.DRARINIXTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.locationToolTip = new DRARINIX.LorlaLio.DRARINIXToolTip();
			this.ultraTabPageControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pickEditBox)).BeginInit();
			this.ultraTabPageControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.locationX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.locationZ)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.locationY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.locationGroupBox)).BeginInit();
			this.locationGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			this.ultraTabSharedControlsPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.pickEditBox);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(189, 23);
			// 
			// pickEditBox
			// 
			this.pickEditBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.pickEditBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
			this.pickEditBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.pickEditBox.IsNumeric = true;
			this.pickEditBox.Location = new System.Drawing.Point(23, 0);
			this.pickEditBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.pickEditBox.Name = "pickEditBox";
			this.pickEditBox.NullText = "Select a location";
			appearance1.ForeColor = System.Drawing.Color.Silver;
			this.pickEditBox.NullTextAppearance = appearance1;
			this.pickEditBox.ReadOnly = true;
			this.pickEditBox.Size = new System.Drawing.Size(163, 21);
			this.pickEditBox.TabIndex = 1;
			this.pickEditBox.AfterEnterEditMode +=new EventHandler(EditBox_AfterEnterEditMode);
			this.pickEditBox.Leave += new System.EventHandler(this.Control_Leave);
			this.pickEditBox.Enter += new System.EventHandler(this.Control_Enter);
			// 
			// swapButton
			// 
			appearance2.BackColor = System.Drawing.Color.LightGray;
			appearance2.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.DiagonalRight;
			appearance2.BorderColor = System.Drawing.Color.Silver;
			appearance2.Image = "Edit";
			this.swapButton.Appearance = appearance2;
			this.swapButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.swapButton.ImageList = this.imageList;
			this.swapButton.Location = new System.Drawing.Point(2, 0);
			this.swapButton.Name = "swapButton";
			this.swapButton.ShowFocusRect = false;
			this.swapButton.ShowOutline = false;
			this.swapButton.Size = new System.Drawing.Size(19, 21);
			this.swapButton.TabIndex = 0;
			ultraToolTipInfo1.ToolTipText = "Define";
			this.locationToolTip.SetUltraToolTip(this.swapButton, ultraToolTipInfo1);
			this.swapButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.swapButton.Click += new EventHandler(swapButton_Click);
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "Edit");
			this.imageList.Images.SetKeyName(1, "Pick");
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.locationUnitLabel);
			this.ultraTabPageControl2.Controls.Add(this.locationX);
			this.ultraTabPageControl2.Controls.Add(this.locationZ);
			this.ultraTabPageControl2.Controls.Add(this.locationY);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(0, 0);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(189, 23);
			// 
			// locationUnitLabel
			// 
			this.locationUnitLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.locationUnitLabel.AngularUnits = DRARINIX.LorlaLio.AngularUnits.RADIAN;
			appearance12.BackColor = System.Drawing.Color.Transparent;
			appearance12.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(70)), ((System.Byte)(213)));
			this.locationUnitLabel.Appearance = appearance12;
			this.locationUnitLabel.AutoSize = true;
			this.locationUnitLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.locationUnitLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.locationUnitLabel.LinearUnits = DRARINIX.LorlaLio.LinearUnits.INCH;
			this.locationUnitLabel.Location = new System.Drawing.Point(161, 4);
			this.locationUnitLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.locationUnitLabel.Name = "locationUnitLabel";
			this.locationUnitLabel.Size = new System.Drawing.Size(31, 14);
			this.locationUnitLabel.TabIndex = 5;
			this.locationUnitLabel.Text = "[inch]";
			this.locationUnitLabel.UnitType = DRARINIX.LorlaLio.UnitType.LENGTH;
			this.locationUnitLabel.TextChanged += new System.EventHandler(this.locationUnitLabel_TextChanged);
			// 
			// locationX
			// 
			appearance3.TextHAlignAsString = "Center";
			appearance3.TextVAlignAsString = "Middle";
			this.locationX.Appearance = appearance3;
			this.locationX.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
			this.locationX.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.locationX.IsNumeric = true;
			this.locationX.Location = new System.Drawing.Point(23, 0);
			this.locationX.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.locationX.Name = "locationX";
			this.locationX.Size = new System.Drawing.Size(44, 21);
			this.locationX.TabIndex = 1;
			this.locationX.Text = "0";
			this.locationX.AfterEnterEditMode +=new EventHandler(EditBox_AfterEnterEditMode);

			this.locationX.ValueChanged += new EventHandler(ValueChanged);
			this.locationX.Leave += new System.EventHandler(this.Control_Leave);
			this.locationX.Enter += new System.EventHandler(this.Control_Enter);
			// 
			// locationZ
			// 
			appearance4.TextHAlignAsString = "Center";
			appearance4.TextVAlignAsString = "Middle";
			this.locationZ.Appearance = appearance4;
			this.locationZ.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
			this.locationZ.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.locationZ.IsNumeric = true;
			this.locationZ.Location = new System.Drawing.Point(117, 0);
			this.locationZ.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.locationZ.Name = "locationZ";
			this.locationZ.Size = new System.Drawing.Size(44, 21);
			this.locationZ.TabIndex = 3;
			this.locationZ.Text = "0";
			this.locationZ.AfterEnterEditMode +=new EventHandler(EditBox_AfterEnterEditMode);
			
			this.locationZ.ValueChanged += new EventHandler(ValueChanged);
			this.locationZ.Leave += new System.EventHandler(this.Control_Leave);
			this.locationZ.Enter += new System.EventHandler(this.Control_Enter);
			// 
			// locationY
			// 
			appearance5.TextHAlignAsString = "Center";
			appearance5.TextVAlignAsString = "Middle";
			this.locationY.Appearance = appearance5;
			this.locationY.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
			this.locationY.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.locationY.IsNumeric = true;
			this.locationY.Location = new System.Drawing.Point(70, 0);
			this.locationY.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.locationY.Name = "locationY";
			this.locationY.Size = new System.Drawing.Size(44, 21);
			this.locationY.TabIndex = 2;
			this.locationY.Text = "0";
			this.locationY.AfterEnterEditMode +=new EventHandler(EditBox_AfterEnterEditMode);

			this.locationY.ValueChanged += new EventHandler(ValueChanged);
			this.locationY.Leave += new System.EventHandler(this.Control_Leave);
			this.locationY.Enter += new System.EventHandler(this.Control_Enter);
			// 
			// locationGroupBox
			// 
			appearance6.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(198)), ((System.Byte)(214)));
			appearance6.BorderColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(198)), ((System.Byte)(214)));
			this.locationGroupBox.ContentAreaAppearance = appearance6;
			this.locationGroupBox.Controls.Add(this.tabControl);
			this.locationGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.locationGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			appearance7.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(70)), ((System.Byte)(213)));
			this.locationGroupBox.HeaderAppearance = appearance7;
			this.locationGroupBox.Location = new System.Drawing.Point(0, 0);
			this.locationGroupBox.Name = "locationGroupBox";
			this.locationGroupBox.Size = new System.Drawing.Size(195, 42);
			this.locationGroupBox.TabIndex = 7;
			this.locationGroupBox.Text = "Location";
			this.locationGroupBox.Click += new EventHandler(swapButton_Click);
			this.locationGroupBox.Leave += new System.EventHandler(this.Control_Leave);
			this.locationGroupBox.Enter += new System.EventHandler(this.Control_Enter);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(ultraTabSharedControlsPage1);
			this.tabControl.Controls.Add(this.ultraTabPageControl1);
			this.tabControl.Controls.Add(this.ultraTabPageControl2);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(3, 16);
			this.tabControl.Name = "tabControl";
			this.tabControl.SharedControls.AddRange(new System.Windows.Forms.Control[] {
																						   this.swapButton});
			this.tabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.tabControl.Size = new System.Drawing.Size(189, 23);
			this.tabControl.Style = UltraTabControlStyle.Wizard;
			this.tabControl.TabIndex = 9;
            ultraTab1.Key = "PickMode";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "PickMode";
            ultraTab2.Key = "EditMode";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "EditMode";
            this.tabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
                                                                                                ultraTab1,
                                                                                                ultraTab2});
			//
			//ultraTabSharedControlsPage1
			//
			this.ultraTabSharedControlsPage1.Controls.Add(this.swapButton);
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(189, 23);
			// 
			// locationToolTip
			// 
			this.locationToolTip.ContainingControl = this;
			this.locationToolTip.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Standard;
			this.locationToolTip.InitialDelay = 100;
			// 
			// DRARINIXLocationCtrl
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.locationGroupBox);
			this.Name = "DRARINIXLocationCtrl";
			this.Size = new System.Drawing.Size(195, 42);
			this.ultraTabPageControl1.ResumeLayout(false);
			this.ultraTabPageControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pickEditBox)).EndInit();
			this.ultraTabPageControl2.ResumeLayout(false);
			this.ultraTabPageControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.locationX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.locationZ)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.locationY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.locationGroupBox)).EndInit();
			this.locationGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.ultraTabSharedControlsPage1.ResumeLayout(false);
			this.ResumeLayout(false);

		}				
		#endregion
	}

	
}
