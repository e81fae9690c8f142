/*
 * Provides a WPF control for entering a 3D location, either by picking a CAD entity or by typing
 * X, Y and Z values in the displayed linear unit. SetPickedEntity turns a picked tree node and
 * entity id into scaled coordinates plus a label in the pick text box, and PickValidate prunes a
 * pick list to the node types SetPickedEntity can handle. User edits go through ValueChanged,
 * which forces the text to a number, asks the hosting form's document to redraw and raises
 * InfoValueChangedEvent. Code that writes the boxes itself unhooks that handler first, so none of
 * this happens for those writes. EditBox_AfterEnterEditMode finds the hosting floating form, which
 * ValueChanged needs for the redraw, and pushes the pick filter to the CAD document. A context
 * menu shared by the three boxes copies and pastes comma- or space-separated triples, and the pick
 * box's own menu clears the data.
 */
using DRARINIX.CADDocuments;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using System;
using System.Collections;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTree;

namespace DRARINIX.TalviNix.CCECADControls
{
    /// <summary>
    /// Interaction logic for DRARINIXLocationControl.xaml
    /// </summary>
    public partial class DRARINIXLocationControl : UserControl, IFeatureControl
    {
        #region Enums

        /// <summary>
        /// PICK takes the value 0 and EDIT the value 1. SwapModeTab and swapButton_Click treat them
        /// as two separate states and never combine them.
        /// </summary>
        [Flags]
        public enum MODE
        {
            PICK,
            EDIT
        }

        /// <summary>
        /// Bits are combined with "|". EditBox_AfterEnterEditMode sends the combined value to the
        /// CAD document as an int, so the default POINT | EDGE | FACE goes out as 7.
        /// </summary>
        [Flags]
        public enum FILTER
        {
            NONE = 0,       // Cannot pick anything
            POINT = 0x1,    // Allow to pick on Vertex entities
            EDGE = 0x2,     // Allow to pick on Edge entities
            FACE = 0x4,     // Allow to pick on Face entities
            AXIS = 0x80     // NOT in USE
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Holds the last value given to DisplayMode. The swap button changes the visible grid
        /// through SwapModeTab without updating this field.
        /// </summary>
        private MODE displayMode;
        /// <summary>
        /// Stays null until EditBox_AfterEnterEditMode has run once. Until then, ValueChanged skips
        /// the document redraw.
        /// </summary>
        private FloatingFeatureForm parentForm;
        /// <summary>
        /// Read by PickTextValueChanged to decide where focus goes after the pick text changes.
        /// </summary>
        private Control mNextFocusControl;
        /// <summary>
        /// The unit the X, Y and Z texts are expressed in. locationUnitLabel_TextChanged reads it
        /// as the "old" unit before replacing it. Its METERS start matches the fallback in
        /// GetCurrentLinearUnit.
        /// </summary>
        private CCEUNITS CurrentUnit = CCEUNITS.METERS;
        /// <summary>
        /// Holds the Name of the grid this control treats as active. SetNextFocusTo and
        /// swapButton_Click compare it with the literals "PickModeGrid" and "EditModeGrid", so
        /// those element names must not change.
        /// </summary>
        private string m_ActiveGridMode = string.Empty;
        /// <summary>
        /// Only stored here. It reaches the CAD document the next time EditBox_AfterEnterEditMode
        /// runs.
        /// </summary>
        private FILTER m_pickFilter = FILTER.POINT | FILTER.EDGE | FILTER.FACE;

        #endregion

        #region Constructor

        /// <summary>
        /// The pick text box gets a one-item Clear menu. The three coordinate boxes share a single
        /// Copy / Copy All / Paste menu instance, which is why the click handlers use the menu's
        /// PlacementTarget to find the box it was opened on.
        /// </summary>
        public DRARINIXLocationControl()
        {
            InitializeComponent();
            this.PickEditTextBox.ContextMenu = GetContextMenu();
            this.locationX.ContextMenu = this.locationY.ContextMenu = this.locationZ.ContextMenu = GetDirectionBoxesContextMenu();
            // Starting with the pick grid marked active means the first swap button click calls
            // SwapModeTab(MODE.PICK), which reveals the X/Y/Z grid.
            this.m_ActiveGridMode = this.PickModeGrid.Name;
        }

        #endregion

        #region Public Events

        /// <summary>
        /// EditBox_AfterEnterEditMode raises this with the string "Location" as the info object.
        /// </summary>
        public delegate void FocusInfoEventHandler(object sender, object info);

        /// <summary>
        /// Fires after the controls editbox's got focus / edit mode
        /// </summary>
        [Category("DRARINIXLocation"), Description("Fires after the controls editbox's got focus / edit mode")]
        public event FocusInfoEventHandler FocusInfoEvent;

        /// <summary>
        /// Fired when the controls text has changed.
        /// </summary>
        [Category("DRARINIXLocation"), Description("Fired when the controls text has changed.")]
        public event EventHandler InfoValueChangedEvent;

        /// <summary>
        /// Raised only from the Clear menu item, after ClearData. A direct call to ClearData does
        /// not raise it.
        /// </summary>
        public delegate void LocationCtrlDataCleared(object sender);

        /// <summary>
        /// Fired when user clicked on CLear Data in Context Menu
        /// </summary>
        [Category("DRARINIXLocation"), Description("Fired when user clicked on CLear Data in Context Menu")]
        public event LocationCtrlDataCleared LocationCtrlOnDataClearEvent;

        #endregion

        #region Group Box Caption

        /// <summary>
        /// Get or Set the LocationControl's GroupBox Caption
        /// </summary>
        [Category("DRARINIXLocation"), Description("The text associated with the Label control."), Browsable(true), DefaultValue("Location")]
        public string GroupBox_Header
        {
            get { return LocationGroupBox.Header.ToString(); }
            set { this.LocationGroupBox.Header = value; }
        }

        #endregion

        #region Create Editbox Text 
        [Category("DRARINIXLocation"), Description("The Null text associated with the Label control."), Browsable(true), DefaultValue("Select a location")]
        public string Null_text
        {
            // The same text SetPickedEntity overwrites with the picked entity's label and
            // ClearData empties, so a value set here lasts only until the next pick or clear.
            get { return this.PickEditTextBox.Text; }
            set { this.PickEditTextBox.Text = value; }
        }
        #endregion
        #region Create Edit mode Location Values

        /// <summary>
        /// Get or Set the LocationControl's X Location Value
        /// </summary>
        [Category("DRARINIXLocation"), Description("The text associated with the location X."), Browsable(true), DefaultValue("0")]
        public string X_Location
        {
            // Setting any of the three location properties while ValueChanged is wired runs it,
            // which validates the text, redraws and raises InfoValueChangedEvent.
            // locationUnitLabel_TextChanged unhooks the handler first to avoid that.
            get { return locationX.Text; }
            set { this.locationX.Text = value; }
        }

        /// <summary>
        /// Get or Set the LocationControl's Y Location Value
        /// </summary>
        [Category("DRARINIXLocation"), Description("The text associated with the location Y."), Browsable(true), DefaultValue("0")]
        public string Y_Location
        {
            get { return locationY.Text; }
            set { this.locationY.Text = value; }
        }

        /// <summary>
        /// Get or Set the LocationControl's Z Location Value
        /// </summary>
        [Category("DRARINIXLocation"), Description("The text associated with the location Z."), Browsable(true), DefaultValue("0")]
        public string Z_Location
        {
            get { return locationZ.Text; }
            set { this.locationZ.Text = value; }
        }

        #endregion

        #region Public Ineterface

        /// <summary>
        /// Set the PICKFILTER for the control.
        /// </summary>
        [Category("DRARINIXLocation"), Description("Set the PICKFILTER for the control."), Browsable(true), DefaultValue(DRARINIXLocationCtrl.FILTER.POINT | DRARINIXLocationCtrl.FILTER.EDGE | DRARINIXLocationCtrl.FILTER.FACE)]
        [Editor(typeof(FlagsEnumUITypeEditor), typeof(UITypeEditor))]
        public FILTER PickFilter
        {
            get { return m_pickFilter; }
            set
            {
                // Assigning the same value is ignored. No other work is done here, so a new filter
                // affects picking only after the edit box is entered again.
                if (value == this.PickFilter)
                    return;
                m_pickFilter = value;
            }
        }

        /// <summary>
        /// Set the control to which the next focus should be.
        /// </summary>
        [Category("DRARINIXLocation"), Description("The control to which the next focus should be."), Browsable(true), DefaultValue(null)]
        public Control NextFocusControl
        {
            // When this is an IFeatureControl, PickTextValueChanged calls its SetNextFocusTo so
            // that control picks its own active box. Otherwise the control itself gets focus.
            get
            {
                return mNextFocusControl;
            }
            set
            {
                mNextFocusControl = value;
            }
        }

        /// <summary>
        /// Set the LinearUnit's Type
        /// </summary>
        [Category("DRARINIXLocation"), Description("Set the LinearUnit's Type"), Browsable(true), DefaultValue(DRARINIX.LorlaLio.LinearUnits.meter)]
        public CCEUNITS LinearUnits
        {
            set
            {
                this.locationUnitLabel.Content = UnitConvert.GetUnitAsString(value);
                // The unit is read back from the label text, which holds the unit's short name
                // ("inch", "cm", "m" or "mm"). Unlike SetLocationCtrlUnitLabelContent, this setter
                // doesn't convert the existing values.
                this.CurrentUnit = GetCurrentLinearUnit();
            }
            // Returns the cached unit, not a fresh read of the label, so it lags if the label
            // content is changed by other code.
            get { return CurrentUnit; }
        }

        /// <summary>
        /// Set the Mode Type
        /// </summary>
        [Category("DRARINIXLocation"), Description("Set the Mode Type"), Browsable(true), DefaultValue(DRARINIXLocationCtrl.MODE.PICK)]
        public MODE DisplayMode
        {
            set
            {
                // Because SwapModeTab shows the grid opposite to the mode name, DisplayMode = PICK
                // leaves the X/Y/Z grid visible and focused, and EDIT leaves the pick box visible.
                displayMode = value;
                SwapModeTab(displayMode);
            }
            get { return displayMode; }
        }

        /// <summary>
        /// Set the LocationControl's Units Label
        /// </summary>
        /// <param name="units">The string value for the Location Units</param>
        public void SetLocationCtrlUnitLabelContent(CCEUNITS units)
        {
            // The label is written first because locationUnitLabel_TextChanged derives the new
            // unit from the label text while CurrentUnit still holds the old one.
            this.locationUnitLabel.Content = UnitConvert.GetUnitAsString(units);
            locationUnitLabel_TextChanged();
        }

		/// <summary>
		/// locationUnitLabel_TextChanged
		/// </summary>
		private void locationUnitLabel_TextChanged()
		{
            // The values are scaled by newFactor / oldFactor and rounded to four places. For
            // example, with an old factor of 2 and a new factor of 5, an X of 1.2 becomes 1.2 ×
            // 2.5 = 3. A box that does not parse is treated as 0 and rewritten as a converted 0.
            double oldUnitVal = UnitConvert.GetUnitConversionFactor(CurrentUnit);
            this.CurrentUnit = GetCurrentLinearUnit();
            double newUnitVal = UnitConvert.GetUnitConversionFactor(CurrentUnit);

            //unwire event handler
            locationX.TextChanged -= ValueChanged;
            locationY.TextChanged -= ValueChanged;
            locationZ.TextChanged -= ValueChanged;

            // ValueChanged is unhooked above so that these rewrites neither redraw the document
            // nor raise InfoValueChangedEvent, and it is hooked again afterwards.
            if (X_Location != null && Y_Location != null && Z_Location != null)
            {
                double x = DRARINIXDirectionControl.ParseOrZero(X_Location);
                double y = DRARINIXDirectionControl.ParseOrZero(Y_Location);
                double z = DRARINIXDirectionControl.ParseOrZero(Z_Location);

                X_Location = UnitConvert.GetRoundedValueAsString(x * (newUnitVal / oldUnitVal), 4);
                Y_Location = UnitConvert.GetRoundedValueAsString(y * (newUnitVal / oldUnitVal), 4);
                Z_Location = UnitConvert.GetRoundedValueAsString(z * (newUnitVal / oldUnitVal), 4);
            }

            //rewire event handler
            locationX.TextChanged += ValueChanged;
            locationY.TextChanged += ValueChanged;
            locationZ.TextChanged += ValueChanged;
        }

        /// <summary>
        /// Sets the control that next to be focused to.
        /// </summary>
        public void SetNextFocusTo()
        {
            // Called through IFeatureControl by a preceding control's PickTextValueChanged. If the
            // active grid name matches neither literal, no focus change happens.
            switch (this.m_ActiveGridMode)
            {
                case "PickModeGrid":
                    this.PickEditTextBox.Focus();
                    break;
                case "EditModeGrid":
                    this.locationX.Focus();
                    break;
            }
        }
		#endregion

		#region swap

		/// <summary>
		/// swapButton_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void swapButton_Click(object sender, RoutedEventArgs e)
        {
            // Each click moves to the other grid. From the pick grid it calls SwapModeTab(PICK),
            // which shows the edit grid, and from the edit grid it calls SwapModeTab(EDIT), which
            // shows the pick grid.
            switch (this.m_ActiveGridMode)
            {
                case "PickModeGrid":
                    SwapModeTab(MODE.PICK);
                    break;
                case "EditModeGrid":
                    SwapModeTab(MODE.EDIT);
                    break;
            }
        }
        #endregion

        #region Method To Set Picked Entity For DRARINIXLocationControl

        /// <summary>
        /// Take input from pickpanel and append it to editbox with entity description
        /// </summary>
        /// <param name="SelEntyNod"></param>
        public bool SetPickedEntity(System.Web.UI.Pair SelEntyNod, double[] mousePicked3DPoint, double convFact)
        {
            // Returns true only when coordinates were taken from the pick. Unhandled node types,
            // shells, non-point bodies, a point-cloud id of 0 and tessellation nodes with no shape
            // data all return false. Every coordinate written is multiplied by convFact, so the
            // caller must pass the factor from the picked data's units to the unit shown on the
            // label.
            bool isValidPick = false;
            // First is expected to hold a boxed int entity id, and Second a DRARINIXTreeNode whose
            // subtype matches the node type. The direct cast throws if First holds a different
            // numeric type.
            int iEntId = (int)SelEntyNod.First;
            // entID and iEntId hold the same value and are used interchangeably below.
            int entID = iEntId;
            UnifiedInterop.NODETYPE nodeType = (SelEntyNod.Second as DRARINIXTreeNode).GetNodeType();

            // Node types not listed here fall through, leaving the pick text and boxes untouched
            // and returning false.
            switch (nodeType)
            {
                case UnifiedInterop.NODETYPE.NODETYPE_RECORD:      //Reference Point as Record
                    {
                        // Record nodes are read as reference points. The X, Y and Z come from the
                        // point's transformed location, and the pick text shows the node text
                        // followed by its node id in angle brackets.
                        ReferencePointNode pointNode = SelEntyNod.Second as ReferencePointNode;

                        //unwire event handler
                        this.locationX.TextChanged -= ValueChanged;
                        this.locationY.TextChanged -= ValueChanged;
                        this.locationZ.TextChanged -= ValueChanged;

                        double[] location = pointNode.GetTransformedLocation().coord;
                        this.locationX.Text = UnitConvert.GetRoundedValueAsString(location[0] * convFact, 4);
                        this.locationY.Text = UnitConvert.GetRoundedValueAsString(location[1] * convFact, 4);
                        this.locationZ.Text = UnitConvert.GetRoundedValueAsString(location[2] * convFact, 4);

                        uint nodeID = pointNode.m_NodeID;
                        this.PickEditTextBox.Text = pointNode.Text + " <" + nodeID.ToString() + ">";

                        //rewire event handler
                        this.locationX.TextChanged += ValueChanged;
                        this.locationY.TextChanged += ValueChanged;
                        this.locationZ.TextChanged += ValueChanged;

                        isValidPick = true;
                    }
                    break;

                case UnifiedInterop.NODETYPE.NODETYPE_PRIMARY:     //Primary Geometry Nodes
                    {
                        // The cumulative transform is fetched before the topology check. It is
                        // applied only to vertex positions read from PsUtility, not to the
                        // mouse-picked point.
                        double[,] transMat = (SelEntyNod.Second as EntityItemNode).GetTransformation_Cum();
                        ENTITYTYPE toptype = PsUtility.GetTopolType(entID);

                        // A shell pick changes nothing and returns false. Every other topology
                        // type rewrites all three boxes.
                        if (toptype != ENTITYTYPE.PIE_SHELL)
                        {
                            //unwire event handler
                            this.locationX.TextChanged -= ValueChanged;
                            this.locationY.TextChanged -= ValueChanged;
                            this.locationZ.TextChanged -= ValueChanged;

                            double[] vertexPosn = new double[3];

                            isValidPick = true;

                            switch (toptype)
                            {
                                // Face and edge picks use the mouse-picked 3D point as it was
                                // passed in, with no transform. Only the label records which
                                // entity was hit.
                                case ENTITYTYPE.PIE_FACE:
                                    this.PickEditTextBox.Text = "Point on Face <" + entID.ToString() + ">";
                                    vertexPosn[0] = mousePicked3DPoint[0];
                                    vertexPosn[1] = mousePicked3DPoint[1];
                                    vertexPosn[2] = mousePicked3DPoint[2];
                                    break;

                                case ENTITYTYPE.PIE_EDGE:
                                    this.PickEditTextBox.Text = "Point on Edge <" + entID.ToString() + ">";
                                    vertexPosn[0] = mousePicked3DPoint[0];
                                    vertexPosn[1] = mousePicked3DPoint[1];
                                    vertexPosn[2] = mousePicked3DPoint[2];
                                    break;

                                case ENTITYTYPE.PIE_VERTEX:
                                    this.PickEditTextBox.Text = "Vertex <" + iEntId.ToString() + ">";
                                    // The vertex's own position replaces the mouse point, so the
                                    // location snaps exactly to the vertex and then goes through
                                    // the cumulative transform when one exists.
                                    vertexPosn = PsUtility.GetVertexPosition(iEntId);     //meters

                                    if (transMat != null)
                                        vertexPosn = VectorMath.Point3DTran(transMat, vertexPosn);
                                    break;

                                default:
                                    // Any other topology counts only if the entity is a point
                                    // body, in which case its single vertex position is used the
                                    // same way as a picked vertex.
                                    if (PsUtility.IsPointBody(entID))
                                    {
                                        int iPointBodyVertex = 0;

                                        this.PickEditTextBox.Text = "Point <" + entID.ToString() + ">";
                                        PsUtility.GetPointBodyVertex(entID, ref iPointBodyVertex);
                                        vertexPosn = PsUtility.GetVertexPosition(iPointBodyVertex);   //meters

                                        if (transMat != null)
                                            vertexPosn = VectorMath.Point3DTran(transMat, vertexPosn);
                                    }
                                    else
                                    {
                                        isValidPick = false;
                                    }
                                    break;
                            }

                            transMat = null;

                            // Each coordinate is scaled by convFact and rounded to four places
                            // before display.
                            this.locationX.Text = UnitConvert.GetRoundedValueAsString(vertexPosn[0] * convFact, 4);
                            this.locationY.Text = UnitConvert.GetRoundedValueAsString(vertexPosn[1] * convFact, 4);
                            this.locationZ.Text = UnitConvert.GetRoundedValueAsString(vertexPosn[2] * convFact, 4);

                            //rewire event handler
                            this.locationX.TextChanged += ValueChanged;
                            this.locationY.TextChanged += ValueChanged;
                            this.locationZ.TextChanged += ValueChanged;
                        }
                    }
                    break;

                case UnifiedInterop.NODETYPE.NODETYPE_POINTCLOUD:     //Point Cloud
                    {
                        // An entity id of 0 is not looked up and yields false with nothing
                        // changed.
                        if (iEntId != 0)
                        {
                            PointcloudItemNode pointcloudItem = SelEntyNod.Second as PointcloudItemNode;

                            // Unwire event handler
                            this.locationX.TextChanged -= ValueChanged;
                            this.locationY.TextChanged -= ValueChanged;
                            this.locationZ.TextChanged -= ValueChanged;

                            // The point's coordinates come from the node's original data object
                            // looked up by entity id. No mouse position or transform is involved
                            // here.
                            DRARINIX_CLDPointData pointNode = (pointcloudItem.OriginalDataObject as INodeDataObject).GetEntityData(iEntId) as DRARINIX_CLDPointData;

                            this.PickEditTextBox.Text = "Vertex <" + iEntId.ToString() + ">";
                            this.locationX.Text = UnitConvert.GetRoundedValueAsString(pointNode.Pnt.x * convFact, 4);
                            this.locationY.Text = UnitConvert.GetRoundedValueAsString(pointNode.Pnt.y * convFact, 4);
                            this.locationZ.Text = UnitConvert.GetRoundedValueAsString(pointNode.Pnt.z * convFact, 4);

                            // Wire event handler
                            this.locationX.TextChanged += ValueChanged;
                            this.locationY.TextChanged += ValueChanged;
                            this.locationZ.TextChanged += ValueChanged;

                            isValidPick = true;
                        }
                    }
                    break;

                case UnifiedInterop.NODETYPE.NODETYPE_TESSELLATION:
                case UnifiedInterop.NODETYPE.NODETYPE_TESSELLATIONWIREBODY:
                case UnifiedInterop.NODETYPE.NODETYPE_TESSELLATIONWIREEDGES:
                    {
                        // Any tessellated node whose shape data exists for the id counts as a
                        // valid pick, whatever its geometry type.
                        ITessGeometry tessGeom = (SelEntyNod.Second as TesselationItemNode).GetShapeData(iEntId);
                        if (tessGeom != null)
                        {
                            TESSGEOMETRYTYPE type = tessGeom.GetTessGeometryType();
                            isValidPick = true;

                            // Unwire event handler
                            this.locationX.TextChanged -= ValueChanged;
                            this.locationY.TextChanged -= ValueChanged;
                            this.locationZ.TextChanged -= ValueChanged;

                            // Only edge and face geometry change the pick label. For unknown,
                            // facet or max types the previous label stays while the coordinates
                            // are still replaced.
                            switch (type)
                            {
                                case TESSGEOMETRYTYPE.TG_UNKNOWN:
                                        break;

                                case TESSGEOMETRYTYPE.TG_EDGE:
                                    this.PickEditTextBox.Text = "Point on Edge <" + iEntId.ToString() + ">";
                                    break;

                                case TESSGEOMETRYTYPE.TG_FACE:
                                    this.PickEditTextBox.Text = "Point on Face <" + iEntId.ToString() + ">";
                                    break;

                                case TESSGEOMETRYTYPE.TG_FACET:
                                        break;

                                case TESSGEOMETRYTYPE.TG_MAX:
                                        break;
                            }

                            // Tessellation picks always use the mouse-picked point, scaled by
                            // convFact.
                            double[] vertexPosn = new double[3];

                            vertexPosn[0] = mousePicked3DPoint[0];
                            vertexPosn[1] = mousePicked3DPoint[1];
                            vertexPosn[2] = mousePicked3DPoint[2];

                            this.locationX.Text = UnitConvert.GetRoundedValueAsString(vertexPosn[0] * convFact, 4);
                            this.locationY.Text = UnitConvert.GetRoundedValueAsString(vertexPosn[1] * convFact, 4);
                            this.locationZ.Text = UnitConvert.GetRoundedValueAsString(vertexPosn[2] * convFact, 4);

                            // Wire event handler
                            this.locationX.TextChanged += ValueChanged;
                            this.locationY.TextChanged += ValueChanged;
                            this.locationZ.TextChanged += ValueChanged;
                        }
                    }
                    break;
            }
            
            return isValidPick;
		}

		#endregion Method To Set Picked Entity For DRARINIXLocationControl

		#region Method To Clear Data
		/// <summary>
		/// Clears the x,y,z location data and reset it to 0
		/// </summary>
		public void ClearData()
        {
            //unwire event handler
            this.locationX.TextChanged -= ValueChanged;
            this.locationY.TextChanged -= ValueChanged;
            this.locationZ.TextChanged -= ValueChanged;

            // Because ValueChanged is unhooked, clearing neither redraws the document nor raises
            // InfoValueChangedEvent. Emptying the pick text still raises that box's own
            // TextChanged.
            this.PickEditTextBox.Text = string.Empty;
            this.locationX.Text = "0";
            this.locationY.Text = "0";
            this.locationZ.Text = "0";

            //rewire event handler
            this.locationX.TextChanged += ValueChanged;
            this.locationY.TextChanged += ValueChanged;
            this.locationZ.TextChanged += ValueChanged;
        }
        #endregion

        #region Method To Return Location

        /// <summary>
        /// Return the location values of EditBox in double array
        /// </summary>
        public double[] GetLocation()
        {
            // This returns the values in the displayed unit (see LinearUnits), not necessarily in
            // meters. A box left with a lone "-", which ValueChanged keeps while a negative number
            // is typed, counts as 0.
            return new double[] { DRARINIXDirectionControl.ParseOrZero(X_Location), DRARINIXDirectionControl.ParseOrZero(Y_Location), DRARINIXDirectionControl.ParseOrZero(Z_Location) };
        }

        #endregion

        #region private method to get Current Linear Unit

        /// <summary>
        /// Determines the current unit based on the locationUnitLabel contens
        /// </summary>
        private CCEUNITS GetCurrentLinearUnit()
        {
            // Any label text other than the four short names, including text from an unrecognised
            // unit, resolves to METERS.
            CCEUNITS unit = CCEUNITS.METERS;
            string linearUnit = this.locationUnitLabel.Content.ToString();
            switch (linearUnit)
            {
                case "inch":
                    unit = CCEUNITS.INCHES;
                    break;
                case "cm":
                    unit = CCEUNITS.CENTIMETERS;
                    break;
                case "m":
                    unit = CCEUNITS.METERS;
                    break;
                case "mm":
                    unit = CCEUNITS.MILLIMETERS;
                    break;
            }
            return unit;
        }

        #endregion

        #region private method to view the right pane according to "DispalyMode"
        /// <summary>
        /// Show content based on display mode.
        /// </summary>
        /// <param name="displayMode">Mode of the parent Control.</param>
        private void SwapModeTab(MODE displayMode)
        {
            // Passing PICK hides the pick grid and shows, focuses and selects the X box of the
            // edit grid. Passing EDIT does the reverse. The active-grid name is updated to match
            // what is now visible.
            switch (displayMode)
            {
                case MODE.PICK:
                    this.PickModeGrid.Visibility = System.Windows.Visibility.Hidden;
                    this.EditModeGrid.Visibility = System.Windows.Visibility.Visible;
                    this.m_ActiveGridMode = this.EditModeGrid.Name;
                    this.locationX.Focus();
                    this.locationX.SelectAll();
                    break;
                case MODE.EDIT:
                    this.PickModeGrid.Visibility = System.Windows.Visibility.Visible;
                    this.EditModeGrid.Visibility = System.Windows.Visibility.Hidden;
                    this.m_ActiveGridMode = this.PickModeGrid.Name;
                    this.PickEditTextBox.Focus();
                    break;
            }
        }

        /// <summary>
        /// Relies on the item order built by GetDirectionBoxesContextMenu: index 0 is Copy, 1 is
        /// Copy All and 2 is Paste.
        /// </summary>
        private void LocationTextBox_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            WPFEditBox editBox = sender as WPFEditBox;
            if (editBox.ContextMenu != null)
            {
                // Copy and Copy All are enabled only when the focused box has text. Copy All is
                // judged by this box alone, not by all three.
                if (editBox.Text.Length > 0)
                {
                    (editBox.ContextMenu.Items[0] as MenuItem).IsEnabled = true;
                    (editBox.ContextMenu.Items[1] as MenuItem).IsEnabled = true;
                }
                else
                {
                    (editBox.ContextMenu.Items[0] as MenuItem).IsEnabled = false;
                    (editBox.ContextMenu.Items[1] as MenuItem).IsEnabled = false;
                }

                // Paste is enabled from the clipboard state at focus time. Paste_Click checks the
                // clipboard again because it may have changed since.
                if (Clipboard.ContainsText())
                    (editBox.ContextMenu.Items[2] as MenuItem).IsEnabled = true;
                else
                    (editBox.ContextMenu.Items[2] as MenuItem).IsEnabled = false;
            }
        }
        #endregion

        #region Textbox Context Menu

        /// <summary>
        /// The pick text box's menu has the single Clear item, which wipes both the pick label and
        /// the coordinates.
        /// </summary>
        private ContextMenu GetContextMenu()
        {
            ContextMenu contMenu = new ContextMenu();
            MenuItem clear = new MenuItem();
            clear.Header = "Clear";
            clear.Click += new RoutedEventHandler(Clear_Click);
            contMenu.Items.Add(clear);
            return contMenu;
        }

        /// <summary>
        /// The order Copy, Copy All, Paste is relied on by index in LocationTextBox_GotFocus.
        /// </summary>
        private ContextMenu GetDirectionBoxesContextMenu()
        {
            ContextMenu contMenu = new ContextMenu();
            MenuItem copy = new MenuItem();
            copy.Header = "Copy";
            copy.Click += new RoutedEventHandler(Copy_Click);
            MenuItem copyAll = new MenuItem();
            copyAll.Header = "Copy All";
            copyAll.Click += new RoutedEventHandler(CopyAll_Click);
            MenuItem paste = new MenuItem();
            paste.Header = "Paste";
            paste.Click += new RoutedEventHandler(Paste_Click);
            contMenu.Items.Add(copy);
            contMenu.Items.Add(copyAll);
            contMenu.Items.Add(paste);
            return contMenu;
        }

        /// <summary>
        /// After writing the boxes with ValueChanged unhooked, this calls ValueChanged directly
        /// with the menu item as sender. The Click args are not TextChangedEventArgs, so the cast
        /// yields null, and InfoValueChangedEvent listeners receive the MenuItem and null args once
        /// per paste.
        /// </summary>
        private void Paste_Click(object sender, RoutedEventArgs e)
        {
            ContextMenu contextMenu = (sender as MenuItem).Parent as ContextMenu;
            if (contextMenu != null)
            {
                    //unwire event handler
                    this.locationX.TextChanged -= ValueChanged;
                    this.locationY.TextChanged -= ValueChanged;
                    this.locationZ.TextChanged -= ValueChanged;

                    // The shared menu's PlacementTarget identifies which of the three boxes the
                    // menu was opened on.
                    WPFEditBox editBox = contextMenu.PlacementTarget as WPFEditBox;

                    // When the clipboard has no text, nothing is written, but the number check,
                    // rehooking and change notification below still run.
                    if (Clipboard.ContainsText())
                    {
                        string clipText = System.Windows.Clipboard.GetText();
                        foreach (char c in clipText)
                        {
                            // Allowed characters are digits and the ASCII codes 46 '.', 32 space,
                            // 44 ',' and 45 '-'. Any other character replaces the whole clipboard
                            // text with "0".
                            if (!char.IsDigit(c) && c!=(char)46 && c!=(char)32 && c!=(char)44 && c!=(char)45)
                            {
                                clipText = "0";
                                break;
                            }
                        }
                        // If the text holds a separator or a dot, it is split on commas and
                        // spaces. Exactly three parts fill X, Y and Z; any other count puts only
                        // the first part into the box the menu was opened on. An input of ",,,"
                        // leaves the array empty and pastes nothing.
                        if (clipText.Contains(",") || clipText.Contains(" ") || clipText.Contains("."))
                        {
                            string[] values = clipText.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            for (int i = 0; i < values.Length; i++)
                            {
                                // Repeated dots are cut from the last one onward until one
                                // remains. For example, "1.2.3" becomes "1.2", and "4..5" becomes
                                // "4.", which still parses.
                                while (values[i].Contains("."))
                                {
                                    int first = values[i].IndexOf('.');
                                    int last = values[i].LastIndexOf('.');
                                    if (first != last)
                                    {
                                        values[i] = values[i].Remove(last);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            if (values.Length == 3)
                            {
                                this.locationX.Text = values[0];
                                this.locationY.Text = values[1];
                                this.locationZ.Text = values[2];
                            }
                            else if (values.Length > 0)
                            {
                                if (editBox.Name == this.locationX.Name)
                                {
                                    this.locationX.Text = values[0];
                                }
                                else if (editBox.Name == this.locationY.Name)
                                {
                                    this.locationY.Text = values[0];
                                }
                                else
                                {
                                    this.locationZ.Text = values[0];
                                }
                            }

                        }
                        else
                        {
                            if (editBox.Name == this.locationX.Name)
                            {
                                this.locationX.Text = clipText;
                            }
                            else if (editBox.Name == this.locationY.Name)
                            {
                                this.locationY.Text = clipText;
                            }
                            else
                            {
                                this.locationZ.Text = clipText;
                            }
                        }
                    }

                    // The boxes were written with ValueChanged unwired, and it is called below
                    // with the menu item, so text that is not a number, such as "--", is reset
                    // to "0" here.
                    foreach (WPFEditBox box in new WPFEditBox[] { this.locationX, this.locationY, this.locationZ })
                    {
                        double value;
                        if (!double.TryParse(box.Text, out value))
                            box.Text = "0";
                    }

                    //rewire event handler
                    this.locationX.TextChanged += ValueChanged;
                    this.locationY.TextChanged += ValueChanged;
                    this.locationZ.TextChanged += ValueChanged;

                    //Propagate changes.
                    this.ValueChanged(sender, e as System.Windows.Controls.TextChangedEventArgs);
            }
        }

        private void CopyAll_Click(object sender, RoutedEventArgs e)
        {
            // Writes "x,y,z", which Paste_Click splits back into exactly three parts and so fills
            // all three boxes.
            System.Windows.Clipboard.SetText(this.locationX.Text + "," + this.locationY.Text + "," + this.locationZ.Text);
        }

        private void Copy_Click(object sender, RoutedEventArgs e)
        {
            ContextMenu contextMenu = (sender as MenuItem).Parent as ContextMenu;
            if (contextMenu != null)
            {
                {
                    WPFEditBox editBox = contextMenu.PlacementTarget as WPFEditBox;
                    // An empty box copies nothing and leaves the clipboard as it was.
                    string copy = editBox.Text;
                    if (!string.IsNullOrEmpty(copy))
                        System.Windows.Clipboard.SetText(copy);
                }
            }
        }

        private void Clear_Click(object sender, EventArgs e)
        {
            // The data is cleared before the event is raised, so handlers already see empty pick
            // text and zeros.
            this.ClearData();

            if (LocationCtrlOnDataClearEvent != null)
                this.LocationCtrlOnDataClearEvent.Invoke(this);
        }

        #endregion

        #region Event for Entering valid string to trigger ACIS::Pick

        /// <summary>
        /// Once edit box add new char
        /// </summary>
        private void PickTextValueChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Any change to the text, including those made by SetPickedEntity and ClearData, moves
            // focus to the next control when one is set.
            if (this.NextFocusControl != null)
            {
                IFeatureControl control = this.NextFocusControl as IFeatureControl;
                if (control != null)
                    control.SetNextFocusTo();  //kick start
                else
                    this.NextFocusControl.Focus();
            }
        }

		private void ValueChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
		{
            // Sender is null-tested because Paste_Click calls this with a MenuItem. In that case
            // validation is skipped and only the redraw and event run.
            WPFEditBox editBox = sender as WPFEditBox;
			if (editBox != null)
			{
				//unwire event handler
				editBox.TextChanged -= ValueChanged;

				// An emptied box becomes "0", so the box always holds a number after an edit.
				if (editBox.Text == string.Empty)
				{
					editBox.Text = "0";
				}
				else
				{
					// A lone minus sign is kept so that a negative number can be typed. Returning
					// here also skips the redraw and InfoValueChangedEvent until the next
					// character arrives.
					if (editBox.Text == "-")
					{
						editBox.TextChanged += ValueChanged;
						return;
					}

					// Any text double.Parse rejects under the current culture, such as "1.2.3", is
					// reset to "0". The handler is unhooked first so that this reset does not run
					// the method again.
					try
					{
						double.Parse(editBox.Text);
					}
					catch
					{
						editBox.Text = "0";
					}
				}
				//rewire event handler
				editBox.TextChanged += ValueChanged;
			}

			// parentForm is set only by EditBox_AfterEnterEditMode. The redraw happens only if
			// that form also implements IDocument.
			if (parentForm != null)
			{
				IDocument document = parentForm as IDocument;

				if (document != null)
					document.RefreshDisplay();
			}
			// Raised after the text has been corrected, with the original sender and args.
			if (InfoValueChangedEvent != null)
				InfoValueChangedEvent(sender, e);
		}

		/// <summary>
		/// Validates the picked entities while toggling the Z-index of this control.
		/// </summary>
		/// <param name="pickedentities">Array of picked entities</param>
		public void PickValidate(ref ArrayList pickedentities)
        {
            // Filters the list in place and keeps the original order. Records, point clouds and
            // tessellation nodes are kept. Primary nodes stay only when IsFaceEdgeVertex accepts
            // the id. Any other node type is dropped.
            ArrayList newPickedEntityTemp = new ArrayList();
            for (int i = 0; i < pickedentities.Count; i++)
            {
                System.Web.UI.Pair selectNode = pickedentities[i] as System.Web.UI.Pair;
                // Convert.ToInt32 accepts any convertible numeric id, unlike the direct int cast
                // in SetPickedEntity.
                int ientity = Convert.ToInt32(selectNode.First);

                switch ((selectNode.Second as DRARINIXTreeNode).GetNodeType())
                {
                    case UnifiedInterop.NODETYPE.NODETYPE_RECORD:
                        //Reference Point as Record
                        newPickedEntityTemp.Add(pickedentities[i]);
                        break;

                    case UnifiedInterop.NODETYPE.NODETYPE_PRIMARY:
                        //Primary Geometry Nodes
                        EntityItemNode pNode = selectNode.Second as EntityItemNode;
                        ENTITYTYPE toptype = ENTITYTYPE.PIE_SHELL;
                        // toptype is only an out value for IsFaceEdgeVertex. The topology it
                        // returns is not used here.
                        if (pNode.IsFaceEdgeVertex(ientity, ref toptype))
                            newPickedEntityTemp.Add(pickedentities[i]);
                        break;

                    case UnifiedInterop.NODETYPE.NODETYPE_POINTCLOUD:
                    case UnifiedInterop.NODETYPE.NODETYPE_TESSELLATION:
                    case UnifiedInterop.NODETYPE.NODETYPE_TESSELLATIONWIREBODY:
                    case UnifiedInterop.NODETYPE.NODETYPE_TESSELLATIONWIREEDGES:
                        newPickedEntityTemp.Add(pickedentities[i]);
                        break;
                }
            }
            // The caller's list object is emptied and refilled rather than replaced, so other
            // references to it see the filtered contents.
            pickedentities.Clear();
            pickedentities.AddRange(newPickedEntityTemp.Clone() as ArrayList);
            newPickedEntityTemp.Clear();
        }
		#endregion Event for Entering valid string to trigger ACIS::Pick

		#region Event for Entering EditMode

		/// <summary>
		/// EditBox_AfterEnterEditMode
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EditBox_AfterEnterEditMode(object sender, System.Windows.RoutedEventArgs e)
		{
            // Finds the WinForms ElementHost that hosts this WPF box through the box's window
            // handle. The hard casts throw if the box is not hosted in an ElementHost inside a
            // FloatingFeatureForm.
            ElementHost ctrlParentForm = (ElementHost)(System.Windows.Forms.Control.FromChildHandle((((System.Windows.Interop.HwndSource)System.Windows.PresentationSource.FromDependencyObject(sender as WPFEditBox)).Handle)));
            // Storing the form here is what lets ValueChanged redraw its document later.
            parentForm = (FloatingFeatureForm)ctrlParentForm.TopLevelControl;

            if (parentForm != null)
			{

                System.Windows.Forms.Form form = parentForm.FeatureDocument as System.Windows.Forms.Form;

				// The Clear menu is shown only when there is pick text to clear.
				if (this.PickEditTextBox.ContextMenu != null)
				{
					if (this.PickEditTextBox.Text.Length > 0)
                        this.PickEditTextBox.ContextMenu.Visibility = Visibility.Visible;
					else
                        this.PickEditTextBox.ContextMenu.Visibility = Visibility.Collapsed;
				}

				if (form != null)
				{
					ICADDocument doc = form as ICADDocument;

					if (doc != null)
					{
						// FocusInfoEvent is raised and the pick filter sent only when the form's
						// feature document is a Form implementing ICADDocument. The filter goes
						// out as the int value of the flags, for example 7 for the default.
						if (this.FocusInfoEvent != null)
							FocusInfoEvent(this, "Location");

						doc.SetPickFilter((int)m_pickFilter);
					}
				}
			}
		}
		#endregion Event for Entering EditMode
	}
}
