/*
 * Implements a WPF direction input for a CAD feature form that holds a 3D vector and an arrow base
 * point. A model pick goes through SetPickedEntity, which reads geometry from the picked reference
 * axis or plane, Parasolid edge or face, or tessellated edge or face. It stores the arrow points
 * in shared fields and writes the direction into the X, Y and Z boxes. PickValidate narrows a pick
 * list to the kinds that path handles. The boxes can also be typed into, pasted or negated by the
 * flip button, and GetDirection reads them back as numbers for ShowFlipArrow or
 * ShowFlipArrowCoreProfile to draw. Code that writes the boxes detaches ValueChanged first, so
 * those writes do not raise InfoValueChangedEvent, and the focus handlers push this control's pick
 * filter to the CAD document of the hosting form.
 */
namespace DRARINIX.TalviNix.CCECADControls
{
    using DRARINIX.CADDocuments;
    using DRARINIX.LorlaLio;
    using DRARINIX.MelveTor;
    using DRARINIX.CybeLor;
    using DRARINIX.CoreProfileDisplayUtility;
    using DRARINIX.DisplayUtility;
    using DRARINIX.Drivers;
    using DRARINIX.EnSuiteUIUtility;
    using DRARINIX.MathUtil;
    using Infragistics.Win.UltraWinTree;
    using PLMComponents.Parasolid.PK_.Unsafe;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Forms.Integration;
    using System.Windows.Interop;
    using System.Windows.Media;
    using UnifiedInterop;
    using Pair = System.Web.UI.Pair;
    using WinFormsControl = System.Windows.Forms.Control;

    /// <summary>
    /// Defines the <see cref="DRARINIXDirectionControl" /> Interaction logic for DRARINIXDirectionControl.xaml
    /// </summary>
    public partial class DRARINIXDirectionControl : UserControl, IFeatureControl
    {
        #region declarations

        /// <summary>
        /// Defines the mEntityID
        /// </summary>
        private int mEntityID;

        /// <summary>
        /// Defines the m_FlipArowStPnt
        /// </summary>
        public double[] m_FlipArowStPnt = new double[3];

        /// <summary>
        /// Defines the m_FlipArowendPnt
        /// </summary>
        private double[] m_FlipArowendPnt = new double[3];

        /// <summary>
        /// Checks if the entity has been picked
        /// </summary>
        private bool m_bIsEntityPicked;

        /// <summary>
        /// Defines the m_ActiveGridMode
        /// </summary>
        private string m_ActiveGridMode = string.Empty;

        /// <summary>
        /// Private variable that specifies the ICA Filter
        /// </summary>
        private FILTER m_pickFilter = FILTER.EDGE | FILTER.FACE | FILTER.PLANE | FILTER.AXIS;

        /// <summary>
        /// Defines the FILTER
        /// </summary>
        [Flags]
        public enum FILTER
        {
            /// <summary>
            /// Each member is a single bit, so values combine with |. The default filter EDGE |
            /// FACE | PLANE | AXIS is 2 + 4 + 64 + 128 = 198, and the combined value reaches the
            /// CAD document as that int through SetPickFilter.
            /// </summary>
            NONE = 0,
            POINT = 1,
            EDGE = 2,
            FACE = 4,
            BODY = 8,
            PART = 16,
            CSYS = 32,
            PLANE = 64,
            AXIS = 128
        }

        #endregion

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DRARINIXDirectionControl"/> class.
        /// </summary>
        public DRARINIXDirectionControl()
        {
            // InitializeComponent creates the boxes and grids named in XAML, so it must run before
            // any of them is touched below.
            InitializeComponent();
            pickEditBox.ContextMenu = GetContextMenu();
            // One menu instance is shared by all three direction boxes. Its handlers tell the
            // boxes apart through the menu's PlacementTarget, and DirectionTextBox_GotFocus resets
            // its item states on each focus.
            directionX.ContextMenu = directionY.ContextMenu = directionZ.ContextMenu = GetDirectionBoxesContextMenu();
            // m_ActiveGridMode holds the Name of the visible grid. SetNextFocusTo and
            // swapButton_Click compare it with the literals "PickModeGrid" and "EditModeGrid", so
            // the grid names must keep those exact spellings.
            m_ActiveGridMode = PickModeGrid.Name;
        }
        #endregion

        #region events

        /// <summary>
        /// Occurs when [focus information event].
        /// </summary>
        [Category("DRARINIXDirection")]
        [Description("Fires after the controls editbox's got focus / edit mode.")]
        public event FocusInfoEventHandler FocusInfoEvent;

        /// <summary>
        /// Defines the delegate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="info">The info.</param>
        public delegate void FocusInfoEventHandler(object sender, object info);

        /// <summary>
        /// Occurs when [flip event].
        /// </summary>
        [Category("DRARINIXDirection")]
        [Description("Fires after the controls flip button got clicked.")]
        public event EventHandler FlipEvent;
        /// <summary>
        /// Occurs when [information value changed event].
        /// </summary>
        [Category("DRARINIXDirection")]
        [Description("Fired when the controls text has changed.")]
        public event EventHandler InfoValueChangedEvent;

        /// <summary>
        /// Occurs when [direction control on data clear event]
        /// </summary>        
        [Category("DRARINIXDirection")]
        [Description("Fired when user clicked on CLear Data in Context Menu")]
        public event DirectionCtrlDataCleared DirectionCtrlOnDataClearEvent;

        /// <summary>
        /// Defines the DirectionCtrlDataCleared.
        /// </summary>
        /// <param name="sender">The sender.</param>
        public delegate void DirectionCtrlDataCleared(object sender);
        #endregion

        /// <summary>
        /// Gets or sets the Label_Text.
        /// </summary>
        [Category("DRARINIXDirection")]
        [Description("The text associated with the Label control.")]
        [Browsable(true)]
        [DefaultValue("Direction")]
        public string Label_Text
        {
            get
            {
                // The caption is the header of the surrounding group box, and reading it calls
                // ToString on whatever object the header holds.
                return DirectionGroupBox.Header.ToString();
            }
            set
            {
                DirectionGroupBox.Header = value;
            }
        }

        /// <summary>
        /// Gets or sets the EditBoxDirection_Text.
        /// </summary>
        [Category("DRARINIXDirection")]
        [Description("The text associated with the edit box in picked mode.")]
        [Browsable(true)]
        [DefaultValue("Direction")]
        public string EditBoxText
        {
            get
            {
                return pickEditBox.Text;
            }
            set
            {
                pickEditBox.Text = value;
            }
        }

        /// <summary>
        /// Write-only. Hiding the two swap buttons also widens the text block grid and moves it
        /// into the freed space, while showing them sizes the grid to leave room for both buttons.
        /// </summary>
        [Category("DRARINIXDirection")]
        [Description("The user can Enable or disable editModeSwapButton.")]
        [Browsable(true)]
        [DefaultValue("Direction")]
        public bool EditModeSwapButtonVisible
        {
            set
            {
                if (!value)
                {
                    this.swapButton.Visibility = Visibility.Hidden;
                    this.swapButton1.Visibility = Visibility.Hidden;

                }
                else
                {
                    this.swapButton.Visibility = Visibility.Visible;
                    this.swapButton1.Visibility = Visibility.Visible;
                }

                if (!value)
                {
                    // Example: with Width 300 and swapButton.Width 20, textBoxWidth is 300 - (40 +
                    // 15) = 245. The grid then gets 245 + 20 = 265, against 300 - (40 + 16) = 244
                    // in the visible branch.
                    double textBoxWidth = this.Width - (2 * this.swapButton.Width + 15);

                    System.Windows.Media.VisualTreeHelper.GetOffset(this.gridTextBlock);
                    double leftMargin = this.gridTextBlock.Margin.Left;
                    double topMargin = this.gridTextBlock.Margin.Top;
                    Point pt = new Point(leftMargin, topMargin);
                    // The new left margin is the current one minus one swap-button width and a
                    // further 2 below, so 30 becomes 30 - 20 - 2 = 8. The top margin moves down by
                    // 2.
                    double leftPoint = pt.X - this.swapButton.Width;
                    double topPoint = pt.Y;

                    this.gridTextBlock.Width = (textBoxWidth + this.swapButton.Width);
                    this.gridTextBlock.Margin = new Thickness(leftPoint - 2, topPoint + 2, 0, 0);
                    this.flipCheckButton.Margin = new Thickness(0, 2, 0, 0);
                }
                else
                {
                    // The width of this control must already be set for this arithmetic, since an
                    // unset WPF Width is NaN and makes the grid width NaN too.
                    this.gridTextBlock.Width = this.Width - (2 * this.swapButton.Width + 16);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Null_text.
        /// </summary>
        [Category("DRARINIXDirection")]
        [Description("The null text associated with the Label control.")]
        [Browsable(true)]
        [DefaultValue("Select a direction")]
        public string Null_text
        {
            get
            {
                // EditBoxText and Null_text both read and write pickEditBox.Text, so setting
                // either one replaces the other.
                return pickEditBox.Text;
            }
            set
            {
                pickEditBox.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the _Direction.
        /// </summary>
        [Category("DRARINIXDirection")]
        [Description("The text associated with the direction X.")]
        [Browsable(true)]
        [DefaultValue("0")]
        public string X_Direction
        {
            get
            {
                // Returns and sets the raw box text without parsing. While ValueChanged is
                // attached, a set value passes through it, which turns empty or non-numeric text
                // into "0" and lets a lone "-" stand. GetDirection gives the parsed numbers.
                return directionX.Text;
            }
            set
            {
                directionX.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the _Direction.
        /// </summary>
        [Category("DRARINIXDirection")]
        [Description("The text associated with the direction Y")]
        [Browsable(true)]
        [DefaultValue("0")]
        public string Y_Direction
        {
            get
            {
                return directionY.Text;
            }
            set
            {
                directionY.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the _Direction.
        /// </summary>
        [Category("DRARINIXDirection")]
        [Description("The text associated with the direction Z")]
        [Browsable(true)]
        [DefaultValue("0")]
        public string Z_Direction
        {
            get
            {
                return directionZ.Text;
            }
            set
            {
                directionZ.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the PickFilter
        /// </summary>
        [Category("DRARINIXDirection")]
        [Description("Set the PICKFILTER for the control.")]
        [Browsable(true)]
        [DefaultValue(FILTER.EDGE | FILTER.FACE | FILTER.PLANE | FILTER.AXIS)]
        [Editor(typeof(Infragistics.Shared.FlagsEnumUITypeEditor), typeof(UITypeEditor))]

        public FILTER PickFilter
        {
            set
            {
                // Assigning the same flags returns early. A new value is only stored here, and it
                // reaches the CAD document the next time a focus handler calls SetPickFilter.
                if (value == m_pickFilter)
                {
                    return;
                }
                else
                {
                    m_pickFilter = value;
                }
            }
            get { return m_pickFilter; }
        }

        /// <summary>
        /// Gets or sets the NextFocusControl
        /// </summary>
        [Category("DRARINIXDirection")]
        [Description("The control to which the next focus should be.")]
        [Browsable(true)]
        [DefaultValue(null)]
        public Control NextFocusControl
        {
            // PickTextValueChanged moves focus to this control. A control that implements
            // IFeatureControl chooses its own inner box through SetNextFocusTo.
            get;
            set;
        }

        [Category("DRARINIXDirection")]
        [Description("Indicates whether any entity is set to the control.")]
        [Browsable(true)]
        [DefaultValue(null)]
        public bool IsEntitySet
        {
            get
            {
                // Becomes true once SetPickedEntity has produced a non-empty label. Only ClearData
                // sets it back to false, so a later pick that yields no label leaves it true.
                return this.m_bIsEntityPicked;
            }
        }

        [Category("DRARINIXDirection")]
        [Description("Indicates whether any entity is set to the control.")]
        [Browsable(true)]
        [DefaultValue(null)]
        public double[] ArrowBasePoint
        {
            get
            {
                // Returns the field's current array, not a copy. Flips and most picks assign a
                // different array to the field, so a reference kept by a caller can stop matching
                // it.
                return m_FlipArowStPnt;
            }
        }

        /// <summary>
        /// The SetNextFocusTo
        /// </summary>
        public void SetNextFocusTo()
        {
            // Part of IFeatureControl. It focuses the pick box in pick mode or the X box in edit
            // mode, and any other mode value does nothing.
            switch (m_ActiveGridMode)
            {
                case "PickModeGrid":
                    this.pickEditBox.Focus();
                    break;
                case "EditModeGrid":
                    this.directionX.Focus();
                    break;
                default: break;
            }
        }

        /// <summary>
        /// The SetPickedEntity
        /// </summary>
        /// <param name="SelEntyNode">The <see cref="Pair"/></param>
        /// <param name="pickedPoint">The <see cref="double[]"/></param>
        public void SetPickedEntity(Pair SelEntyNode, double[] pickedPoint)
        {
            // SelEntyNode.First must box an int entity id and Second must be an
            // ITreeNodeInterface. Both casts and GetNodeType run before any check, so a null there
            // throws.
            int OcctuseId = (int)SelEntyNode.First;
            int FaceId = OcctuseId;
            string strPick = "";
            // Starts as a zero vector and stays so for any entity kind the switch does not handle,
            // so those picks write zero components into the three boxes.
            double[] faceNormalDirection = new double[3];
            ITreeNodeInterface pickedNode = SelEntyNode.Second as ITreeNodeInterface;
            switch (pickedNode.GetNodeType())
            {
                // For reference geometry, the arrow base is the node's transformed location and
                // the direction is its transformed normal. The label is the node text plus the id,
                // so text T and id 42 give "T <42>".
                case NODETYPE.REFAXIS:
                    RefAxisNode refAxisNode = pickedNode as RefAxisNode;
                    m_FlipArowStPnt = refAxisNode.GetTransformedLocation().coord;
                    // Start and end point now name the same array, so the flip button's swap
                    // leaves the arrow base in place and only negates the direction.
                    m_FlipArowendPnt = m_FlipArowStPnt;
                    faceNormalDirection = refAxisNode.GetTransformedNormalDirection().coord;
                    strPick = ((UltraTreeNode)refAxisNode).Text + " <" + FaceId.ToString() + ">";
                    break;
                case NODETYPE.REFPLANE:
                    RefPlaneNode refPlaneNode = pickedNode as RefPlaneNode;
                    m_FlipArowStPnt = refPlaneNode.GetTransformedLocation().coord;
                    m_FlipArowendPnt = m_FlipArowStPnt;
                    faceNormalDirection = refPlaneNode.GetTransformedNormalDirection().coord;
                    strPick = ((UltraTreeNode)refPlaneNode).Text + " <" + FaceId.ToString() + ">";
                    break;
                // Only straight edges and faces give a result for Parasolid entities. Any other
                // topology leaves the label empty and the direction zero.
                case NODETYPE.PARASOLID:
                    {
                        EntityItemNode psEntityItemNode = pickedNode as EntityItemNode;
                        // The node's cumulative transformation. When it is null, the geometry is
                        // used as the Parasolid calls return it, without transforming.
                        double[,] xForm = psEntityItemNode.GetTransformation_Cum();
                        ENTITYTYPE topolType = PsUtility.GetTopolType(FaceId);
                        // For a straight edge the direction runs from start to end in world
                        // coordinates. A probe point then decides whether the stored start and end
                        // are swapped.
                        if ((topolType == ENTITYTYPE.EDGE) && PsUtility.isLine(FaceId))
                        {
                            PsUtility.EdgeGetStartPoint(FaceId, ref m_FlipArowStPnt);
                            PsUtility.EdgeGetEndPoint(FaceId, ref m_FlipArowendPnt);
                            if (xForm != null)
                            {
                                m_FlipArowStPnt = DRARINIX.MathUtil.VectorMath.Point3DTran(xForm, m_FlipArowStPnt);
                                m_FlipArowendPnt = DRARINIX.MathUtil.VectorMath.Point3DTran(xForm, m_FlipArowendPnt);
                            }
                            // Unit vector from start to end, normalized again. For example, start
                            // (0,0,0) and end (0,0,10) give (0,0,1).
                            MathUtil.Vector.FindUnitVector(m_FlipArowStPnt, m_FlipArowendPnt, faceNormalDirection);
                            MathUtil.Vector.Normalize(ref faceNormalDirection);

                            double dist = MathUtil.Vector.Distance(m_FlipArowStPnt, m_FlipArowendPnt);
                            double[] tmp = new double[3];
                            // The probe is taken from the end point, moving dist / 2 along the
                            // direction; in the example above it is (0,0,15). It is mapped back
                            // through the inverse transformation, so IsPointOnEdge sees it in the
                            // edge's own coordinates.
                            MathUtil.Vector.FindEndPoint(m_FlipArowendPnt, dist / 2, faceNormalDirection, tmp);
                            double[,] invXForm = new double[4, 4];
                            if (xForm != null)
                            {
                                MathUtil.Matrix4X4.GetInverseMatrix(xForm, ref invXForm);
                                tmp = DRARINIX.MathUtil.VectorMath.Point3DTran(invXForm, tmp);
                            }

                            // When the probe is not on the edge, the two points swap.
                            // faceNormalDirection is not recomputed, so the direction boxes keep
                            // the start-to-end vector from before the swap.
                            if (!PsUtility.IsPointOnEdge(FaceId, tmp))
                            {
                                tmp = m_FlipArowStPnt;
                                m_FlipArowStPnt = m_FlipArowendPnt;
                                m_FlipArowendPnt = tmp;
                            }

                            // Label for straight edges, e.g. id 42 gives "Edge <42>".
                            strPick = "Edge <" + FaceId.ToString() + ">";
                            break;
                        }
                        else if (topolType == ENTITYTYPE.FACE)
                        {
                            // A planar face gives its centre and normal, and any other face gives
                            // the axis direction and a location from FaceGetAxisLocationAndRefDir.
                            // In both cases the two arrow points are one array.
                            if (PsUtility.IsPlanarFace(FaceId))
                            {
                                PsUtility.FaceGetCenter(FaceId, m_FlipArowStPnt);
                                PsUtility.FaceGetNormal(FaceId, faceNormalDirection);
                                m_FlipArowendPnt = m_FlipArowStPnt;
                            }
                            else
                            {

                                PsUtility.FaceGetAxisLocationAndRefDir(FaceId, faceNormalDirection, true,
                                            m_FlipArowStPnt, false, null);
                                m_FlipArowendPnt = m_FlipArowStPnt;
                            }

                            // Points and the direction are transformed separately, with
                            // Point3DTran for the points and Vector3DTran for the vector.
                            if (xForm != null)
                            {
                                m_FlipArowStPnt = DRARINIX.MathUtil.VectorMath.Point3DTran(xForm, m_FlipArowStPnt);
                                m_FlipArowendPnt = DRARINIX.MathUtil.VectorMath.Point3DTran(xForm, m_FlipArowendPnt);
                                faceNormalDirection = DRARINIX.MathUtil.VectorMath.Vector3DTran(xForm, faceNormalDirection);
                            }

                            strPick = "Face <" + FaceId.ToString() + ">";
                            break;
                        }
                        // Reached for Parasolid entities that are neither straight edges nor
                        // faces, and strPick stays empty.
                        break;
                    }
                case NODETYPE.TESSELLATION:
                case NODETYPE.TESSGEOMBODY:
                case NODETYPE.TESSGEOMPART:
                    TesselationItemNode tessItemNode = pickedNode as TesselationItemNode;
                    // Tessellated geometry is looked up by the same id. A null result leaves the
                    // label empty and the direction zero.
                    ITessGeometry geomData = tessItemNode.GetShapeData(FaceId);
                    if (geomData != null)
                    {
                        double[,] xForm = null;
                        xForm = tessItemNode.GetTransformation_Cum();

                        TESSGEOMETRYTYPE geomType = geomData.GetTessGeometryType();
                        switch (geomType)
                        {
                            case TESSGEOMETRYTYPE.LINE:
                                LineStrip lineStrip = geomData as LineStrip;
                                // Only a straight tessellated curve sets the points and the
                                // direction. Any other curve type still gets the "Edge" label but
                                // zero components.
                                if (lineStrip.GetCurveType(pickedNode as ITreeNode) == TESSCURVETYPE.LINE)
                                {
                                    LineStrip.EdgeData edgeData = lineStrip.GetCurveDetails(pickedNode as ITreeNode);
                                    // Cloned, so the fields do not share arrays with the curve
                                    // data.
                                    m_FlipArowStPnt = (double[])edgeData.startPt.Clone();
                                    m_FlipArowendPnt = (double[])edgeData.endPt.Clone();
                                    if (xForm != null)
                                    {
                                        m_FlipArowStPnt = DRARINIX.MathUtil.VectorMath.Point3DTran(xForm, m_FlipArowStPnt);
                                        m_FlipArowendPnt = DRARINIX.MathUtil.VectorMath.Point3DTran(xForm, m_FlipArowendPnt);
                                    }
                                    MathUtil.Vector.FindUnitVector(m_FlipArowStPnt, m_FlipArowendPnt, faceNormalDirection);
                                    MathUtil.Vector.Normalize(ref faceNormalDirection);

                                    double dist = MathUtil.Vector.Distance(m_FlipArowStPnt, m_FlipArowendPnt);
                                    double[] tmp = new double[3];
                                    // Unlike the Parasolid branch, tmp starts from the start point
                                    // here. For start (0,0,0) and end (0,0,10) it is the midpoint
                                    // (0,0,5), and temp is (0,0,5).
                                    MathUtil.Vector.FindEndPoint(m_FlipArowStPnt, dist / 2, faceNormalDirection, tmp);
                                    EsPoint stPt = new EsPoint(m_FlipArowStPnt);
                                    EsPoint endPt = new EsPoint(m_FlipArowendPnt);
                                    EsPoint midPt = new EsPoint(tmp);
                                    EsVector dir = new EsVector(faceNormalDirection);
                                    EsVector temp = midPt - stPt;
                                    // The points swap when the % product of dir and temp is
                                    // positive. This branch maps nothing back to local coordinates
                                    // before the test.
                                    if ((dir % temp) > 0)
                                    {
                                        tmp = m_FlipArowStPnt;
                                        m_FlipArowStPnt = m_FlipArowendPnt;
                                        m_FlipArowendPnt = tmp;
                                    }
                                }
                                strPick = "Edge <" + FaceId.ToString() + ">";
                                break;
                            case TESSGEOMETRYTYPE.FACE:
                                ESTesselationFace faceGeom = (ESTesselationFace)geomData;
                                ESTesselationFace.FaceData faceData = new ESTesselationFace.FaceData();
                                // GetFaceTypeAndDetails fills faceData with the axis and, for
                                // spherical and conical faces, the centre used below.
                                TESSFACETYPE faceType = faceGeom.GetFaceTypeAndDetails(pickedNode as ITreeNode, ref faceData);
                                switch (faceType)
                                {
                                    case TESSFACETYPE.PLANAR:
                                    case TESSFACETYPE.ANALYTICALCYLINDER:
                                        // When a picked point is given, planar and cylindrical
                                        // faces use it as the arrow base, without passing it
                                        // through xForm. Without one, the previous start point is
                                        // kept.
                                        if (pickedPoint != null)
                                        {
                                            m_FlipArowStPnt = pickedPoint;
                                        }
                                        faceNormalDirection = faceData.axis;
                                        m_FlipArowendPnt = m_FlipArowStPnt;
                                        break;
                                    case TESSFACETYPE.SPHERICAL:
                                    case TESSFACETYPE.ANALYTICALCONE:
                                        // Spherical and conical faces put the arrow base at the
                                        // centre from faceData, transformed by xForm when present.
                                        m_FlipArowStPnt = faceData.centrePt;
                                        if (xForm != null)
                                        {
                                            m_FlipArowStPnt = DRARINIX.MathUtil.VectorMath.Point3DTran(xForm, m_FlipArowStPnt);
                                        }
                                        faceNormalDirection = faceData.axis;
                                        m_FlipArowendPnt = m_FlipArowStPnt;
                                        break;
                                    // Other face types set no points and leave the direction zero,
                                    // which is still transformed below and labelled "Face".
                                    default:
                                        break;
                                }
                                // Here the axis is transformed for every face type, after the
                                // points were handled case by case.
                                if (xForm != null)
                                {
                                    faceNormalDirection = DRARINIX.MathUtil.VectorMath.Vector3DTran(xForm, faceNormalDirection);
                                }
                                strPick = "Face <" + FaceId.ToString() + ">";
                                break;
                        }
                    }
                    break;
            }

            // The id below is stored whether or not a label was produced. The picked flag is
            // raised only for a non-empty label.
            pickEditBox.Text = strPick;
            if (!string.IsNullOrEmpty(strPick))
            {
                m_bIsEntityPicked = true;
            }
            // A non-zero id is what ShowFlipArrow and ShowFlipArrowCoreProfile test to decide that
            // an arrow exists. ClearArrow resets it to 0.
            this.mEntityID = FaceId;
            {
                //stop sending notifications to instruments.
                directionX.TextChanged -= new TextChangedEventHandler(ValueChanged);
                directionY.TextChanged -= new TextChangedEventHandler(ValueChanged);
                directionZ.TextChanged -= new TextChangedEventHandler(ValueChanged);

                //get the rounded value from the unit converter.
                directionX.Text = UnitConvert.GetRoundedValueAsString(faceNormalDirection[0], 4).ToString();
                directionY.Text = UnitConvert.GetRoundedValueAsString(faceNormalDirection[1], 4).ToString();
                directionZ.Text = UnitConvert.GetRoundedValueAsString(faceNormalDirection[2], 4).ToString();

                //start sending notifications 
                directionX.TextChanged += new TextChangedEventHandler(ValueChanged);
                directionY.TextChanged += new TextChangedEventHandler(ValueChanged);
                directionZ.TextChanged += new TextChangedEventHandler(ValueChanged);
            }
        }

        /// <summary>
        /// The SetPickedEntity
        /// </summary>
        /// <param name="SelEntyNode">The <see cref="Pair"/></param>
        public void SetPickedEntity(Pair SelEntyNode)
        {
            // Overload for picks without a picked point. With it, planar and cylindrical
            // tessellated faces keep the previous arrow base.
            SetPickedEntity(SelEntyNode, null);
        }

        /// <summary>
        /// The ClearData
        /// </summary>    
        public void ClearData()
        {
            //stop sending notifications to instruments. 
            this.directionX.TextChanged -= ValueChanged;
            this.directionY.TextChanged -= ValueChanged;
            this.directionZ.TextChanged -= ValueChanged;

            // With the handlers detached, this reset does not raise InfoValueChangedEvent.
            // Subscribers hear of a clear through DirectionCtrlOnDataClearEvent only when it comes
            // from the menu.
            this.pickEditBox.Text = string.Empty;
            this.directionX.Text = "0";
            this.directionY.Text = "0";
            this.directionZ.Text = "0";

            //start sending notifications 
            this.directionX.TextChanged += ValueChanged;
            this.directionY.TextChanged += ValueChanged;
            this.directionZ.TextChanged += ValueChanged;

            // Resetting the id stops the arrow from being drawn. The arrow point arrays themselves
            // keep their values.
            ClearArrow();
            this.m_bIsEntityPicked = false;
        }

        /// <summary>
        /// Only the id is reset, and the arrow point arrays stay as they are until the next pick.
        /// </summary>
        public void ClearArrow()
        {
            this.mEntityID = 0;
        }


        /// <summary>
        /// The flipArrow
        /// </summary>
        public bool ShowFlipArrow()
        {
            // Draws only when an entity id is set and the three direction boxes are neither empty
            // nor all exactly "0".
            if (this.mEntityID != 0)
            {
                if (this.X_Direction == string.Empty || this.Y_Direction == string.Empty || this.Z_Direction == string.Empty)
                {
                    return false;
                }
                // This is a string test: "0", "0", "0" returns false, but "0.0" or "-0" passes it
                // and goes on to drawing.
                if (this.X_Direction == "0" && this.Y_Direction == "0" && this.Z_Direction == "0")
                {
                    return false;
                }

                double[] arrowDirection = GetDirection();
                // The arrow starts at m_FlipArowStPnt and points along GetDirection. The GL
                // settings wrap this single draw, and true reports that an arrow was drawn.
                GlUtility.GlSettingsON();
                GlUtility.DrawArrow(m_FlipArowStPnt, arrowDirection, true, 50);
                GlUtility.GLSettingsOFF();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Core profile API to draw flip arrow.
        /// </summary>
        public bool ShowFlipArrowCoreProfile(ICoreProfileDisplayControl displayControl, CoreProfileUtility.ShaderInputs shaderinput)
        {
            // Same rules as ShowFlipArrow, except that the zero test parses the text, so "0.0",
            // "-" or any non-numeric text counts as zero here.
            if (this.mEntityID != 0)
            {
                if (this.X_Direction == string.Empty || this.Y_Direction == string.Empty || this.Z_Direction == string.Empty)
                {
                    return false;
                }
                // Example: "0.0", "-" and "abc" all parse to 0, so nothing is drawn and false is
                // returned, where ShowFlipArrow would go on to draw.
                if (ParseOrZero(this.X_Direction) == 0 && ParseOrZero(this.Y_Direction) == 0 && ParseOrZero(this.Z_Direction) == 0)
                {
                    return false;
                }
                
                double[] arrowDirection = GetDirection();
                double[] rotation = new double[3];
                double[] translation = new double[3];
                double[] zoom = new double[3];
                // The display control's current rotation, translation and zoom are read into new
                // arrays and wrapped in ScreenTransforms for the shader-based draw.
                displayControl.GetCurrentTransformation(ref rotation, ref translation, ref zoom);
                ScreenTransforms screenTransforms = new ScreenTransforms(rotation, translation, zoom);

                CoreProfileUtility.GLSettingsOn();
                CoreProfileUtility.DrawArrowCoreProfile(screenTransforms, shaderinput, m_FlipArowStPnt, arrowDirection, true, 50);
                CoreProfileUtility.GLSettingsOff();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The GetDirection
        /// </summary>
        /// <returns>The <see cref="double[]"/></returns>
        public double[] GetDirection()
        {
            // Each box is parsed with ParseOrZero, and the vector is returned as typed, not
            // normalized. For example, "2", "abc", "-" gives (2, 0, 0).
            double[] direction = new double[]
            {
                ParseOrZero(this.X_Direction),
                ParseOrZero(this.Y_Direction),
                ParseOrZero(this.Z_Direction)
            };

            return direction;
        }

        /// <summary>
        /// Parses with the current culture's number format. Any text TryParse rejects, including
        /// null, empty and a lone "-", becomes 0.
        /// </summary>
        internal static double ParseOrZero(string text)
        {
            double value;
            return double.TryParse(text, out value) ? value : 0;
        }

        /// <summary>
        /// Leaves a lone "-" so a negative number can still be typed. Any other text that does not
        /// parse, including empty text, becomes "0".
        /// </summary>
        private static void ResetIfNotNumber(WPFEditBox box)
        {
            double value;
            if (box.Text != "-" && !double.TryParse(box.Text, out value))
            {
                box.Text = "0";
            }
        }

        /// <summary>
        /// The GetContextMenu
        /// </summary>
        /// <returns>The <see cref="System.Windows.Controls.ContextMenu" /></returns>
        private ContextMenu GetContextMenu()
        {
            // Menu for the pick box only. The Clear item is kept in Tag so the focus handlers can
            // enable it only while the pick box has text.
            ContextMenu contextMenu = new ContextMenu();
            MenuItem clear = new MenuItem() { Header = "Clear" };
            clear.Click += new RoutedEventHandler(Clear_Click);
            contextMenu.Tag = clear;
            contextMenu.Items.Add(clear);
            return contextMenu;
        }

        /// <summary>
        /// The GetDirectionBoxesContextMenu
        /// </summary>
        /// <returns>The <see cref="System.Windows.Controls.ContextMenu" /></returns>
        private ContextMenu GetDirectionBoxesContextMenu()
        {
            // Item order matters, because DirectionTextBox_GotFocus addresses Copy, Copy All and
            // Paste as Items[0], [1] and [2].
            ContextMenu contextMenu = new ContextMenu();
            MenuItem copy = new MenuItem() { Header = "Copy" };
            copy.Click += new RoutedEventHandler(Copy_Click);
            MenuItem copyAll = new MenuItem() { Header = "Copy All" };
            copyAll.Click += new RoutedEventHandler(CopyAll_Click);
            MenuItem paste = new MenuItem() { Header = "Paste" };
            paste.Click += new RoutedEventHandler(Paste_Click);
            contextMenu.Items.Add(copy);
            contextMenu.Items.Add(copyAll);
            contextMenu.Items.Add(paste);
            return contextMenu;
        }

        /// <summary>
        /// The Paste_Click
        /// </summary>
        /// <param name="sender">The <see cref="object"/></param>
        /// <param name="e">The <see cref="RoutedEventArgs"/></param>
        private void Paste_Click(object sender, RoutedEventArgs e)
        {
            // Handlers are detached so the box writes below are not checked or reported one by
            // one. The reset and the single event call at the end take their place.
            ContextMenu contextMenu = (sender as MenuItem).Parent as ContextMenu;
            if (contextMenu != null)
            {
                //stop sending notifications to instruments. 
                this.directionX.TextChanged -= ValueChanged;
                this.directionY.TextChanged -= ValueChanged;
                this.directionZ.TextChanged -= ValueChanged;

                // The box the menu was opened on, which decides where a single value goes.
                WPFEditBox editBox = contextMenu.PlacementTarget as WPFEditBox;
                if (System.Windows.Clipboard.ContainsText())
                {
                    string textFromClipboard = System.Windows.Clipboard.GetText();
                    // Text split on commas or spaces fills all three boxes when there are exactly
                    // three parts. Otherwise only the first part goes into the box the menu was
                    // opened on; separators alone, such as ",,", paste nothing.
                    if (textFromClipboard.Contains(",") || textFromClipboard.Contains(" "))
                    {
                        string[] textFromClipBoard = textFromClipboard.Split(new Char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (textFromClipBoard.Length == 3)
                        {
                            this.directionX.Text = textFromClipBoard[0];
                            this.directionY.Text = textFromClipBoard[1];
                            this.directionZ.Text = textFromClipBoard[2];
                        }
                        else if (textFromClipBoard.Length == 0) { }
                        else if (editBox.Name == "directionX") this.directionX.Text = textFromClipBoard[0];
                        else if (editBox.Name == "directionY") this.directionY.Text = textFromClipBoard[0];
                        else this.directionZ.Text = textFromClipBoard[0];
                    }
                    else if (editBox.Name == "directionX") this.directionX.Text = textFromClipboard;
                    else if (editBox.Name == "directionY") directionY.Text = textFromClipboard;
                    else this.directionZ.Text = textFromClipboard;
                }
                // After any paste, each box that holds neither a number nor a lone "-" goes back
                // to "0". For example, clipboard "abc" pasted into Y leaves Y at "0".
                ResetIfNotNumber(this.directionX);
                ResetIfNotNumber(this.directionY);
                ResetIfNotNumber(this.directionZ);

                //start sending notifications 
                this.directionX.TextChanged += ValueChanged;
                this.directionY.TextChanged += ValueChanged;
                this.directionZ.TextChanged += ValueChanged;
                // Reports the paste once. The sender is the menu item and the Click args are not
                // TextChangedEventArgs, so ValueChanged skips its box checks and raises
                // InfoValueChangedEvent with null args.
                ValueChanged(sender, e as TextChangedEventArgs);
            }
        }

        /// <summary>
        /// The CopyAll_Click
        /// </summary>
        /// <param name="sender">The <see cref="object"/></param>
        /// <param name="e">The <see cref="RoutedEventArgs"/></param>
        private void CopyAll_Click(object sender, RoutedEventArgs e)
        {
            // Writes the current box texts as "x,y,z", a form Paste_Click splits back into all
            // three boxes.
            Clipboard.SetText(this.directionX.Text + "," + this.directionY.Text + "," + this.directionZ.Text);
        }

        /// <summary>
        /// The Copy_Click
        /// </summary>
        /// <param name="sender">The <see cref="object"/></param>
        /// <param name="e">The <see cref="RoutedEventArgs"/></param>
        private void Copy_Click(object sender, RoutedEventArgs e)
        {
            // Copies only the box the menu was opened on, and copies nothing when that box is
            // empty.
            ContextMenu contextMenu = (sender as MenuItem).Parent as ContextMenu;
            if (contextMenu != null)
            {
                string text = (contextMenu.PlacementTarget as WPFEditBox).Text;
                if (!string.IsNullOrEmpty(text))
                {
                    Clipboard.SetText(text);
                }
            }
        }

        /// <summary>
        /// The Clear_Click
        /// </summary>
        /// <param name="sender">The <see cref="object"/></param>
        /// <param name="e">The <see cref="EventArgs"/></param>
        private void Clear_Click(object sender, EventArgs e)
        {
            // The menu's Clear resets the boxes, the arrow id and the picked flag first, then
            // tells subscribers through DirectionCtrlOnDataClearEvent.
            ClearData();
            if (this.DirectionCtrlOnDataClearEvent != null)
            {
                this.DirectionCtrlOnDataClearEvent(this);
            }
        }
        /// <summary>
        /// Filters a list of picked Pairs in place, down to the entity kinds SetPickedEntity can
        /// turn into a direction. Order is kept and rejected entries are dropped, so the list may
        /// end up empty.
        /// </summary>
        public void PickValidate(ref ArrayList pickedents)
        {
            ArrayList newents = new ArrayList();
            for (int i = 0; i < pickedents.Count; i++)
            {
                Pair curpair = pickedents[i] as Pair;
                // First is converted to an int id and Second is cast to DRARINIXTreeNode. A null
                // node throws at GetNodeType.
                int curents = Convert.ToInt32(curpair.First);
                DRARINIXTreeNode curNode = curpair.Second as DRARINIXTreeNode;
                NODETYPE curNodeType = curNode.GetNodeType();

                switch (curNodeType)
                {
                    case NODETYPE.PARASOLID:
                        {
                            // Parasolid entities pass when they are lines or faces that
                            // IsFaceSupportedForDirection accepts. Unlike SetPickedEntity, the
                            // line test here is not paired with an edge topology check.
                            if (PsUtility.isLine(curents) || PsUtility.IsFaceSupportedForDirection(curents))
                            {
                                newents.Add(pickedents[i]);
                            }
                            break;
                        }
                    case NODETYPE.TESSELLATION:
                    case NODETYPE.TESSGEOMBODY:
                    case NODETYPE.TESSGEOMPART:
                        {
                            TesselationItemNode tessItemNode = curNode as TesselationItemNode;

                            ITessGeometry geomData = tessItemNode.GetShapeData(curents);
                            if (geomData != null)
                            {
                                TESSGEOMETRYTYPE geomType = geomData.GetTessGeometryType();
                                switch (geomType)
                                {
                                    case TESSGEOMETRYTYPE.LINE:
                                        LineStrip lineStrip = (geomData as LineStrip);
                                        // Tessellated curves pass only when they are straight.
                                        if (lineStrip.GetCurveType(curNode as ITreeNode) == TESSCURVETYPE.LINE)
                                        {
                                            newents.Add(pickedents[i]);
                                        }
                                        break;
                                    case TESSGEOMETRYTYPE.FACE:

                                        ESTesselationFace faceGeom = (ESTesselationFace)geomData;
                                        ESTesselationFace.FaceData faceData = new ESTesselationFace.FaceData();
                                        TESSFACETYPE faceType = faceGeom.GetFaceTypeAndDetails(curNode as ITreeNode, ref faceData);
                                        switch (faceType)
                                        {
                                            // The four face types that SetPickedEntity handles
                                            // pass. Other face types and null geometry are
                                            // dropped.
                                            case TESSFACETYPE.PLANAR:
                                            case TESSFACETYPE.ANALYTICALCYLINDER:
                                            case TESSFACETYPE.SPHERICAL:
                                            case TESSFACETYPE.ANALYTICALCONE:
                                                newents.Add(pickedents[i]);
                                                break;

                                            default:
                                                break;
                                        }
                                        break;
                                }
                            }

                        }
                        break;
                    // Reference planes and axes always pass.
                    case NODETYPE.REFPLANE:
                    case NODETYPE.REFAXIS:
                        {
                            newents.Add(pickedents[i]);
                            break;
                        }
                    default:
                        break;
                }
            }
            // The caller's list is emptied and refilled with a shallow copy of the kept entries.
            pickedents.Clear();
            if (newents.Count > 0)
                pickedents.AddRange((ArrayList)newents.Clone());
            newents.Clear();
        }

        /// <summary>
        /// The PickTextValueChanged
        /// </summary>
        /// <param name="sender">The <see cref="object"/></param>
        /// <param name="e">The <see cref="TextChangedEventArgs"/></param>
        private void PickTextValueChanged(object sender, TextChangedEventArgs e)
        {
            // Moves focus on to NextFocusControl and lets a feature control choose its own inner
            // box. Nothing happens when no control is set.
            if (NextFocusControl != null)
            {
                IFeatureControl nextFeatureControl = NextFocusControl as IFeatureControl;
                if (nextFeatureControl != null)
                {
                    nextFeatureControl.SetNextFocusTo();
                }
                else
                {
                    NextFocusControl.Focus();
                }
            }
        }
        /// <summary>
        /// The ValueChanged
        /// </summary>
        /// <param name="sender">The <see cref="object"/></param>
        /// <param name="e">The <see cref="TextChangedEventArgs"/></param>
        private void ValueChanged(object sender, TextChangedEventArgs e)
        {
            WPFEditBox editBox = sender as WPFEditBox;

            if (editBox != null)
            {
                // Detached while this box is rewritten, so that setting "0" does not call back
                // into this method.
                editBox.TextChanged -= ValueChanged;

                // Empty text becomes "0".
                if (editBox.Text == string.Empty)
                {
                    editBox.Text = "0";
                }
                else
                {
                    // A lone "-" is kept for a negative number being typed. The handler is
                    // reattached and the method returns without raising InfoValueChangedEvent.
                    if (editBox.Text == "-")
                    {
                        editBox.TextChanged += ValueChanged;
                        return;
                    }

                    // Text that double.Parse rejects, such as "1.2.3", is replaced by "0", while
                    // "1.5" or "-2" stays.
                    try
                    {
                        double doubleTry = double.Parse(editBox.Text);
                    }
                    catch
                    {
                        editBox.Text = "0";
                    }
                }

                editBox.TextChanged += ValueChanged;
            }
            // Raised with the original sender and args. This also happens after a reset to "0" and
            // when the sender is not an edit box, as with Paste_Click.
            if (this.InfoValueChangedEvent != null)
            {
                this.InfoValueChangedEvent(sender, e);
            }
        }

        /// <summary>
        /// The EditBox_AfterEnterEditMode
        /// </summary>
        /// <param name="sender">The <see cref="object"/></param>
        /// <param name="e">The <see cref="RoutedEventArgs"/></param>
        private void EditBox_AfterEnterEditMode(object sender, RoutedEventArgs e)
        {
            // Finds the CAD document through the sender's window. The HwndSource handle leads to
            // the WinForms ElementHost, whose top-level FloatingFeatureForm holds the feature
            // document. Without a source, nothing is done.
            HwndSource source = (HwndSource)PresentationSource.FromVisual((sender as WPFEditBox));
            CADDocumentBase currentCadDoc = null;
            if (source != null)
            {
                currentCadDoc = ((FloatingFeatureForm)((ElementHost)WinFormsControl.FromChildHandle(source.Handle)).TopLevelControl).FeatureDocument as CADDocumentBase;
            }
            if (currentCadDoc != null && pickEditBox.ContextMenu != null)
            {
                // The Clear item is enabled only when the pick box has text.
                if (pickEditBox.Text.Length > 0)
                {
                    (pickEditBox.ContextMenu.Tag as MenuItem).IsEnabled = true;
                }
                else
                {
                    (pickEditBox.ContextMenu.Tag as MenuItem).IsEnabled = false;
                }
                // Subscribers receive "Direction" as the info object.
                if (this.FocusInfoEvent != null)
                {

                    this.FocusInfoEvent(this, "Direction");
                }
                // Installs this control's filter on the document, so the next model pick is
                // limited to those entity kinds.
                currentCadDoc.SetPickFilter((int)m_pickFilter);
            }
        }

        /// <summary>
        /// The swapButton_Click
        /// </summary>
        /// <param name="sender">The <see cref="object"/></param>
        /// <param name="e">The <see cref="RoutedEventArgs"/></param>
        private void swapButton_Click(object sender, RoutedEventArgs e)
        {
            // Toggles between the pick grid and the edit grid, collapsing the other one, and
            // focuses the first box of the grid now shown.
            switch (m_ActiveGridMode)
            {
                case "PickModeGrid":
                    PickModeGrid.Visibility = Visibility.Collapsed;
                    EditModeGrid.Visibility = Visibility.Visible;
                    m_ActiveGridMode = EditModeGrid.Name;
                    directionX.Focus();
                    // Selecting all of the X text lets a new value be typed over it.
                    directionX.SelectAll();
                    break;
                case "EditModeGrid":
                    PickModeGrid.Visibility = Visibility.Visible;
                    EditModeGrid.Visibility = Visibility.Collapsed;
                    m_ActiveGridMode = PickModeGrid.Name;
                    this.pickEditBox.Focus();
                    break;
                default: break;
            }

        }

        /// <summary>
        /// The flipCheckButton_Click
        /// </summary>
        /// <param name="sender">The <see cref="object"/></param>
        /// <param name="e">The <see cref="RoutedEventArgs"/></param>
        private void flipCheckButton_Click(object sender, RoutedEventArgs e)
        {
            // The swap only exchanges which array each field refers to. Where a pick left both
            // fields sharing one array, the arrow base stays put and only the direction boxes
            // change.
            double[] tmp = new double[3];
            tmp = m_FlipArowStPnt;
            m_FlipArowStPnt = m_FlipArowendPnt;
            m_FlipArowendPnt = tmp;

            // Detached so the three negations below do not each raise InfoValueChangedEvent;
            // FlipEvent reports the flip instead.
            directionX.TextChanged -= new TextChangedEventHandler(ValueChanged);
            directionY.TextChanged -= new TextChangedEventHandler(ValueChanged);
            directionZ.TextChanged -= new TextChangedEventHandler(ValueChanged);

            // Text that is not a number, such as a lone "-", counts as 0. Example: "0.7071"
            // becomes -0.7071, printed without rounding.
            double value = ParseOrZero(directionX.Text) * -1;
            directionX.Text = value.ToString();
            value = ParseOrZero(directionY.Text) * -1;
            directionY.Text = value.ToString();
            value = ParseOrZero(directionZ.Text) * -1;
            directionZ.Text = value.ToString();

            directionX.TextChanged += new TextChangedEventHandler(ValueChanged);
            directionY.TextChanged += new TextChangedEventHandler(ValueChanged);
            directionZ.TextChanged += new TextChangedEventHandler(ValueChanged);

            // The hosting FloatingFeatureForm is found the same way as in the focus handlers, and
            // its CAD document is asked to redraw after the flip.
            FloatingFeatureForm window = null;
            HwndSource source = (HwndSource)PresentationSource.FromDependencyObject(sender as WPFButton);
            if (source != null)
            {
                window = (FloatingFeatureForm)((ElementHost)WinFormsControl.FromChildHandle(source.Handle)).TopLevelControl;
            }

            CADDocumentBase currentCadDoc = window.FeatureDocument as CADDocumentBase;

            if (currentCadDoc != null)
            {
                currentCadDoc.RefreshDisplay();
            }

            // Raised last, after the boxes and arrow points have been flipped and the display
            // refreshed.
            if (this.FlipEvent != null)
                this.FlipEvent(this, e);
        }

        /// <summary>
        /// The DirectionTextBox_GotFocus
        /// </summary>
        /// <param name="sender">The <see cref="object"/></param>
        /// <param name="e">The <see cref="RoutedEventArgs"/></param>
        private void DirectionTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Updates the shared direction menu for the box that got focus. Copy and Copy All are
            // enabled only when that box has text.
            WPFEditBox directionTextBox = sender as WPFEditBox;
            if (directionTextBox.ContextMenu != null)
            {
                if (directionTextBox.Text.Length > 0)
                {
                    (directionTextBox.ContextMenu.Items[0] as MenuItem).IsEnabled = true;
                    (directionTextBox.ContextMenu.Items[1] as MenuItem).IsEnabled = true;

                }
                else
                {
                    (directionTextBox.ContextMenu.Items[0] as MenuItem).IsEnabled = false;
                    (directionTextBox.ContextMenu.Items[1] as MenuItem).IsEnabled = false;

                }

                // Paste is enabled only while the clipboard holds text.
                if (Clipboard.ContainsText())
                {
                    (directionTextBox.ContextMenu.Items[2] as MenuItem).IsEnabled = true;
                }
                else
                {
                    (directionTextBox.ContextMenu.Items[2] as MenuItem).IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Runs the same steps as EditBox_AfterEnterEditMode: it enables Clear when the pick box
        /// has text, raises FocusInfoEvent and pushes the pick filter to the hosting CAD document.
        /// </summary>
        private void PickEditBox_GotFocus(object sender, RoutedEventArgs e)
        {
            HwndSource source = (HwndSource)PresentationSource.FromVisual((sender as WPFEditBox));
            CADDocumentBase currentCadDoc = null;
            if (source != null)
            {
                currentCadDoc = ((FloatingFeatureForm)((ElementHost)WinFormsControl.FromChildHandle(source.Handle)).TopLevelControl).FeatureDocument as CADDocumentBase;
            }
            if (currentCadDoc != null && pickEditBox.ContextMenu != null)
            {
                if (pickEditBox.Text.Length > 0)
                {
                    (pickEditBox.ContextMenu.Tag as MenuItem).IsEnabled = true;
                }
                else
                {
                    (pickEditBox.ContextMenu.Tag as MenuItem).IsEnabled = false;
                }
                if (this.FocusInfoEvent != null)
                {

                    this.FocusInfoEvent(this, "Direction");
                }
                currentCadDoc.SetPickFilter((int)m_pickFilter);
            }
        }
    }
}
