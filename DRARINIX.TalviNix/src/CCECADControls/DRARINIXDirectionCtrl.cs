/*
 * A user control that takes a 3D direction either by picking a geometric entity or by typing X, Y
 * and Z components, and that draws and flips an arrow showing it. Two tabs hold the two modes: the
 * pick tab has a read-only box showing the picked entity's label, the edit tab has three numeric
 * boxes, and the swap button moves between them. SetPickedEntity derives a base point, a second
 * point and a direction vector from the picked tree node and writes the vector into the three
 * boxes; PickValidate can first cut a pick list down to the entity kinds that method handles. The
 * entity id, the two arrow points and the box texts are the shared state: ShowFlipArrow and
 * ShowFlipArrowCoreProfile draw only while the id is non-zero and the components are not all "0",
 * and a typed component change or ClearData zeroes the id. Flip, pick and clear detach
 * ValueChanged while they write the boxes, so only user edits reach the handler that refreshes the
 * parent document and raises InfoValueChangedEvent.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.DraveTia;
using DRARINIX.CADDocuments;
using DRARINIX.TalviNix;
using DRARINIX.LorlaLio;
using PLMComponents.Parasolid.PK_.Unsafe;
using DRARINIX.CoreProfileDisplayUtility;

namespace DRARINIX.TalviNix.CCECADControls
{
    /// <summary>
    /// Implements IFeatureControl; its SetNextFocusTo is used both to receive focus from a previous
    /// control and to hand focus on to a next control that also implements it.
    /// </summary>
    public class DRARINIXDirectionCtrl : System.Windows.Forms.UserControl,IFeatureControl
    {
        /// <summary>
        ///		The delegate for FocusInfo event handler.
        /// </summary>
        public delegate void FocusInfoEventHandler(object sender, object info);

        /// <summary>
        /// The delegate for dataclear event handler.
        /// </summary>
        public delegate void DirectionCtrlDataCleared(object sender);

        #region class members

        /// <summary>
        /// Id of the picked entity, where zero means no arrow can be drawn. SetEntityId and
        /// SetPickedEntity set it, and ClearArrow and a typed component change reset it to zero.
        /// </summary>
        private int mEntityID;
        private System.Windows.Forms.Control mNextFocusControl;
        /// <summary>
        /// Base point of the arrow, swapped with m_FlipArowendPnt on each flip. Several branches of
        /// SetPickedEntity assign a different array to it, and in several both arrow fields end up
        /// referring to the same array.
        /// </summary>
        public double[] m_FlipArowStPnt = new double[3];
        /// <summary>
        /// Second arrow point. For straight edges it is the other end. For planes, axes and faces
        /// it is set to the same array as the base point, so a flip then leaves the base point
        /// where it was.
        /// </summary>
        private double[] m_FlipArowendPnt = new double[3];
        /// <summary>
        /// Raised when a pick produced a non-empty label and lowered only by ClearData. Typing a
        /// component empties the label but leaves this flag as it is.
        /// </summary>
        private bool m_bIsEntityPicked;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// One bit per entity kind, so kinds can be combined with |; NONE is zero. The combined
        /// value goes to the CAD document as a plain int through SetPickFilter.
        /// </summary>
        [Flags]
        public enum FILTER
        {
            NONE    = 0,
            POINT   = 1 << 0,
            EDGE    = 1 << 1,
            FACE    = 1 << 2,
            BODY    = 1 << 3,
            PART    = 1 << 4,
            CSYS    = 1 << 5,
            PLANE   = 1 << 6,
            AXIS    = 1 << 7
        } ;

        /// <summary>
        /// The default accepts planes, axes, edges and faces: 64 | 128 | 2 | 4 = 198.
        /// </summary>
        private FILTER m_pickFilter = FILTER.PLANE | FILTER.AXIS | FILTER.EDGE | FILTER.FACE;

        /// <summary>
        /// Fires after the controls editbox's got focus / edit mode.
        /// </summary>
        [CategoryAttribute("DRARINIXDirection"), DescriptionAttribute("Fires after the controls editbox's got focus / edit mode.")]
        public event FocusInfoEventHandler FocusInfoEvent;

        /// <summary>
        /// Fires after the controls flip button got clicked.
        /// </summary>
        [CategoryAttribute("DRARINIXDirection"),DescriptionAttribute("Fires after the controls flip button got clicked.")]
        public event System.EventHandler FlipEvent;

        /// <summary>
        /// Fired when the controls text has changed.
        /// </summary>
        [CategoryAttribute("DRARINIXDirection"), DescriptionAttribute("Fired when the controls text has changed.")]
        public event System.EventHandler InfoValueChangedEvent;

        /// <summary>
        /// Fired when user clicked on CLear Data in Context Menu
        /// </summary>
        [CategoryAttribute("DRARINIXDirection"), DescriptionAttribute("Fired when user clicked on CLear Data in Context Menu")]
        public event DirectionCtrlDataCleared DirectionCtrlOnDataClearEvent;

        private DRARINIX.LorlaLio.DRARINIXGroupBox directionGroupBox;
        private DRARINIX.LorlaLio.DRARINIXEditBox directionX;
        private DRARINIX.LorlaLio.DRARINIXEditBox directionZ;
        private DRARINIX.LorlaLio.DRARINIXEditBox directionY;
        private DRARINIX.LorlaLio.DRARINIXButton swapButton;
        private DRARINIX.LorlaLio.DRARINIXButton flipCheckButton;
        private System.Windows.Forms.ImageList imageList;
        private DRARINIX.LorlaLio.DRARINIXToolTip directionToolTip;
        /// <summary>
        /// Its tabs are keyed "PickMode" and "EditMode"; the switch statements in swapButton_Click
        /// and SetNextFocusTo match on these exact keys.
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXTabControl tabControl;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        /// <summary>
        /// Read-only box on the pick tab that shows the picked entity's label. It carries the Clear
        /// context menu, and ValueChanged treats it by name as the one box that does not discard a
        /// pick.
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXEditBox pickEditBox;
        private UltraTabPageControl ultraTabPageControl2;
        #endregion

        #region Class properties
        /// <summary>
        ///     The text associated with the Label control.
        /// </summary>
        [CategoryAttribute("DRARINIXDirection"), DescriptionAttribute("The text associated with the Label control."),
        BrowsableAttribute(true), DefaultValueAttribute("Direction")]
        public string Label_Text
        {
            get
            {
                return this.directionGroupBox.Text;
            }
            set
            {
                this.directionGroupBox.Text = value;
            }
        }

        /// <summary>
        ///     The text associated with the edit box in picked mode.
        /// </summary>
        [CategoryAttribute("DRARINIXDirection"), DescriptionAttribute("The text associated with the edit box in picked mode."),
        BrowsableAttribute(true), DefaultValueAttribute("Direction")]
        public string EditBoxText
        {
            get
            {
                // Writing this changes only the shown label; the entity id, the arrow points and
                // IsEntitySet stay as they are.
                return this.pickEditBox.Text;
            }
            set
            {
                this.pickEditBox.Text = value;
            }
        }

        /// <summary>
		///     The user can Enable or disable editModeSwapButton.
		/// </summary>
		[CategoryAttribute("DRARINIXDirection"), DescriptionAttribute("The user can Enable or disable editModeSwapButton."),
		BrowsableAttribute(true), DefaultValueAttribute("Direction")]
        public bool EditModeSwapButtonVisible
        {
            set
            {
                this.swapButton.Visible = value;
                // Hiding the button moves the pick box left by the button's width and widens it by
                // the same amount. With the designer layout, box X 23 and width 138 with button
                // width 19 become X 4 and width 157. Setting true changes only visibility and
                // leaves the box's size and position as they are.
                if(!this.swapButton.Visible)
                {
                    int swapButtonWidth = this.pickEditBox.Width;
                    int swapButtonLoc = this.pickEditBox.Location.X - this.swapButton.Width;
                    int swapButtonHeight = this.pickEditBox.Location.Y;
                    pickEditBox.Width = swapButtonWidth + this.swapButton.Width ;
                    pickEditBox.Location = new Point(swapButtonLoc, swapButtonHeight);
                }
            }
        }

        /// <summary>
        ///     The null text associated with the Label control.
        /// </summary>
        [CategoryAttribute("DRARINIXDirection"), DescriptionAttribute("The null text associated with the Label control."),
        BrowsableAttribute(true), DefaultValueAttribute("Select a direction")]
        public string Null_text
        {
            // Text shown in the pick box while it is empty, drawn in the silver colour set on
            // NullTextAppearance in InitializeComponent.
            get
            {
                return this.pickEditBox.NullText;
            }
            set 
            {
                this.pickEditBox.NullText = value;
            }
        }

        /// <summary>
        ///     The text associated with the direction X.
        /// </summary>
        [CategoryAttribute("DRARINIXDirection"), DescriptionAttribute("The text associated with the direction X."),
        BrowsableAttribute(true), DefaultValueAttribute("0")]
        public string X_Direction
        {
            // Raw text of the X box; ShowFlipArrow and GetDirection read the components through
            // these three properties. Unlike ClearData and SetPickedEntity, this setter writes
            // with ValueChanged still attached.
            get
            {
                return this.directionX.Text;
            }
            set 
            {
                this.directionX.Text=value;
            }
        }

        /// <summary>
        ///     The text associated with the direction Y.
        /// </summary>
        [CategoryAttribute("DRARINIXDirection"), DescriptionAttribute("The text associated with the direction Y"),
        BrowsableAttribute(true), DefaultValueAttribute("0")]
        public string Y_Direction
        {
            get
            {
                return this.directionY.Text;
            }
            set
            {
                this.directionY.Text = value;
            }
        }

        /// <summary>
        /// The text associated with the direction Z.
        /// </summary>
        [CategoryAttribute("DRARINIXDirection"), DescriptionAttribute("The text associated with the direction Z"),
        BrowsableAttribute(true), DefaultValueAttribute("0")]
        public string Z_Direction
        {
            get
            {
                return this.directionZ.Text;
            }
            set
            {
                this.directionZ.Text = value;
            }
        }

        /// <summary>
        ///     Sets/ gets PickFilter for the control.
        /// </summary>
        [CategoryAttribute("DRARINIXDirection"), DescriptionAttribute("Set the PICKFILTER for the control."),
        BrowsableAttribute(true), DefaultValueAttribute(FILTER.AXIS|FILTER.EDGE|FILTER.FACE|FILTER.PLANE),
        EditorAttribute(typeof(Infragistics.Shared.FlagsEnumUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public FILTER PickFilter
        {
            get
            {
                return m_pickFilter;
            }
            set
            {
                // The new filter reaches the document only through EditBox_AfterEnterEditMode, the
                // next time one of the boxes enters edit mode.
                if (value == m_pickFilter)
                {
                    return;
                }
                m_pickFilter = value;
            }
        }

     

        /// <summary>
        ///     The control to which the next focus should be
        /// </summary>
        [CategoryAttribute("DRARINIXDirection"), DescriptionAttribute("The control to which the next focus should be."),
        BrowsableAttribute(true), DefaultValueAttribute(null)]
        public System.Windows.Forms.Control NextFocusControl
        {
            // Consulted only at the end of SetPickedEntity, and only when the pick produced a
            // label.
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
        ///     Indicates whether any entity is set to the control
        /// </summary>
        [CategoryAttribute("DRARINIXDirection"), DescriptionAttribute("Indicates whether any entity is set to the control."),
        BrowsableAttribute(true), DefaultValueAttribute(null)]
        public bool IsEntitySet
        {
            get
            {
                return m_bIsEntityPicked;
            }
        }

         /// <summary>
        ///     Base point of the arrow twice flip.
        /// </summary>
        [CategoryAttribute("DRARINIXDirection"), DescriptionAttribute("Indicates whether any entity is set to the control."),
        BrowsableAttribute(true), DefaultValueAttribute(null)]
        public double[] ArrowBasePoint
        {
            // Returns the field's current array reference, not a copy. A caller's writes change
            // the arrow base point, and an array obtained earlier does not follow a later
            // reassignment by a flip or by SetPickedEntity.
            get
            {
                return m_FlipArowStPnt;
            }
        }

        #endregion

        #region Class methods

        public DRARINIXDirectionCtrl()
        {

            // This call is required by the Windows.Forms Designer.

            InitializeComponent();
            // Attached after InitializeComponent because pickEditBox must exist first. The menu's
            // Tag holds its Clear item, which EditBox_AfterEnterEditMode enables or disables.
            this.pickEditBox.ContextMenu = (this.GetContextMenu());
        }
        
        /// <summary>
        ///     EditBox_AfterEnterEditMode Event handler
        /// </summary>
        /// <param name="sender">The EditBox that entered edit mode</param>
        /// <param name="e">The EventArgs</param>
        /// 
        private void EditBox_AfterEnterEditMode(object sender, System.EventArgs e)
        {

            // Inside a FloatingFeatureForm the document is that form's FeatureDocument rather than
            // the form itself; otherwise the parent form is tried directly as the document.
            FloatingFeatureForm cadDoc = this.ParentForm as FloatingFeatureForm;
            
            System.Windows.Forms.Form parentDoc = null;

            if (cadDoc != null)
            {
                parentDoc = cadDoc.FeatureDocument as Form; 
            }
            else
            {
                parentDoc = this.ParentForm;
            }

            if (parentDoc != null)
            {
                if (pickEditBox.ContextMenu != null)
                {
                    // Clear is enabled only while the pick box shows a label. The Tag cast relies
                    // on GetContextMenu having stored the MenuItem there.
                    if (pickEditBox.Text.Length > 0)
                    {
                        (pickEditBox.ContextMenu.Tag as MenuItem).Enabled = true; 
                    }
                    else
                    {
                        (pickEditBox.ContextMenu.Tag as MenuItem).Enabled = false; 
                    }
                }

                ICADDocument cadDocument = parentDoc as ICADDocument;

                // FocusInfoEvent and the pick filter are sent only when the resolved form
                // implements ICADDocument. The info argument is the string "Direction", and the
                // filter goes as an int, e.g. 198 for the default.
                if (cadDocument != null)
                {
                    //Invoke onaftreentering edit mode event method in the form.
                    if (this.FocusInfoEvent != null)
                    {
                        this.FocusInfoEvent(this, "Direction");
                    }
                    cadDocument.SetPickFilter((int)m_pickFilter);
                }
            }
        }

        private void swapButton_Click(object sender, System.EventArgs e)
        {
            // The button shows the icon of the mode it switches to: leaving pick mode shows "Pick"
            // with tooltip "Pick", leaving edit mode shows "Edit" with tooltip "Define". Focus
            // then goes to the first box of the newly selected tab. Any other tab key changes
            // nothing.
            string clickedTabKey = this.tabControl.ActiveTab.Key;
            switch (clickedTabKey)
            {
                case "PickMode":
                    swapButton.Appearance.Image = "Pick";
                    directionToolTip.SetUltraToolTip(swapButton, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Pick", ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default));
                    tabControl.SelectedTab = tabControl.Tabs["EditMode"];
                    directionX.Focus();
                    break;
                case "EditMode":
                    swapButton.Appearance.Image = "Edit";
                    directionToolTip.SetUltraToolTip(swapButton, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Define", ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default));
                    tabControl.SelectedTab = tabControl.Tabs["PickMode"];
                    pickEditBox.Focus();
                    break;
                default:
                    break;
            }
        }


        private void flipCheckButton_Click(object sender, System.EventArgs e)
        {
            //Swap arrow point
            double[] tempArrowPoint = new double[3];
            // Swaps the two arrow point references. When both fields refer to the same array, as
            // after picking a plane, axis or face, the base point stays the same.
            tempArrowPoint = m_FlipArowStPnt;
            m_FlipArowStPnt = m_FlipArowendPnt;
            m_FlipArowendPnt = tempArrowPoint;
            //Swap direction values

            this.directionX.ValueChanged -= new System.EventHandler(this.ValueChanged);
            this.directionY.ValueChanged -= new System.EventHandler(this.ValueChanged);
            this.directionZ.ValueChanged -= new System.EventHandler(this.ValueChanged);
            // Each component is negated, e.g. "0.5" becomes "-0.5" and "-1" becomes "1". Handlers
            // are detached around the writes so ValueChanged does not zero the entity id or empty
            // the pick label, which would stop the arrow from being drawn.
            double temp = System.Double.Parse(this.directionX.Text);
            this.directionX.Text = (temp * -1).ToString();
            temp = System.Double.Parse(this.directionY.Text);
            this.directionY.Text = (temp * -1).ToString();
            temp = System.Double.Parse(this.directionZ.Text);
            this.directionZ.Text = (temp * -1).ToString();
            this.directionX.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.directionY.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.directionZ.ValueChanged += new System.EventHandler(this.ValueChanged);

            // The parent form, when it is an IDocument, is asked to redraw after both the points
            // and the components have been flipped, and only then is FlipEvent raised.
            System.Windows.Forms.Form baseDoc = this.ParentForm;
            if (baseDoc != null)
            {
                IDocument docs = baseDoc as IDocument;
                if (docs != null)
                {
                    docs.RefreshDisplay();
                }
            }

            if (FlipEvent != null)
            {
                this.FlipEvent(this, e);
            }
        }

        /// <summary>
        /// Change sizes of controls when focus is on controls to show its caption
        /// </summary>
        /// <param name="sender">The reference to which the control is invoked.</param>
        /// <param name="e">Event Args</param>
        private void Control_Enter(object sender, System.EventArgs e)
        {
            // A bold caption marks that focus is inside the control; Control_Leave restores the
            // regular style.
            this.directionGroupBox.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));
        }

        /// <summary>
        /// Change sizes to its original when focus is out of controls
        /// </summary>
        /// <param name="sender">The reference to which the control is invoked.</param>
        /// <param name="e">Event Args</param>
        private void Control_Leave(object sender, System.EventArgs e)
        {
            this.directionGroupBox.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));

            // Only edit boxes are normalised. For the swap button the cast gives null, and only
            // the font changes.
            DRARINIXEditBox current = sender as DRARINIXEditBox;
            if (current != null)
            {
                // A box left holding only "-" or "-0" is reset to "0", which ends the half-typed
                // negative value that ValueChanged leaves alone.
                if (current.Text == "-" || current.Text == "-0")
                {
                    current.Text = "0";
                }
            }
        }

        /// <summary>
        /// Method to set focus to the control in active tab.
        /// </summary>
        public void SetNextFocusTo()
        {
            // Called by a previous control through IFeatureControl. Focuses the pick box or the X
            // box, depending on the active tab key.
            string clickedTabKey = this.tabControl.ActiveTab.Key;
            switch (clickedTabKey)
            {
                case "PickMode":
                    pickEditBox.Focus();
                    break;
                case "EditMode":
                    directionX.Focus();
                    break;
                default:
                    break;
            }
            
        }

        /// <summary>
        /// A non-zero id lets ShowFlipArrow draw with whatever arrow point and box values are
        /// present, without a pick.
        /// </summary>
        public void SetEntityId(int iEntityId)
        {
            mEntityID = iEntityId;
        }
        /// <summary>
        /// Fills the arrow points, the direction vector and the pick label from a picked entity;
        /// the Pair's First is the entity id and Second the tree node whose type picks the branch.
        /// For unhandled node types, or entities no inner branch matches, the label stays empty and
        /// the vector stays (0,0,0), so the boxes read "0" and ShowFlipArrow refuses to draw.
        /// </summary>
        public void SetPickedEntity(System.Web.UI.Pair SelEntyNode, double[] pickedPoint)
        {

            // The (int) cast unboxes First, so it must hold a boxed int; the Convert call below
            // then leaves the value unchanged.
            int entityId = (int) SelEntyNode.First;
            
            int iPicked = Convert.ToInt32(entityId);
            string entityText = String.Empty;
            double[] vector = new double[3];

            DRARINIX.MelveTor.ITreeNodeInterface selectedNode = SelEntyNode.Second as DRARINIX.MelveTor.ITreeNodeInterface;
            UnifiedInterop.NODETYPE nodeType = selectedNode.GetNodeType();
            switch (nodeType)
            {
                case UnifiedInterop.NODETYPE.REFERENCE_AXIS:
                    {
                        DRARINIX.MelveTor.RefAxisNode refAxisNode = selectedNode as DRARINIX.MelveTor.RefAxisNode;
                        // Reference axes and planes give their transformed location as base point
                        // and their transformed normal as direction, with both arrow fields
                        // sharing one array.
                        m_FlipArowStPnt = refAxisNode.GetTransformedLocation().coord;
                        m_FlipArowendPnt = m_FlipArowStPnt;
                        vector = refAxisNode.GetTransformedNormalDirection().coord;
                        entityText = refAxisNode.Text + " <" + iPicked.ToString() + ">";
                    }
                    break;
                case UnifiedInterop.NODETYPE.REFERENCE_PLANE:
                    {
                        DRARINIX.MelveTor.RefPlaneNode refPlaneNode = selectedNode as DRARINIX.MelveTor.RefPlaneNode;
                        m_FlipArowStPnt = refPlaneNode.GetTransformedLocation().coord;
                        m_FlipArowendPnt = m_FlipArowStPnt;
                        vector = refPlaneNode.GetTransformedNormalDirection().coord;
                        entityText = refPlaneNode.Text + " <" + iPicked.ToString() + ">";
                    }
                    break;
                case UnifiedInterop.NODETYPE.ParasolidData:
                    {
                        DRARINIX.CybeLor.EntityItemNode entityNode = selectedNode as DRARINIX.CybeLor.EntityItemNode;
                        double[,] trans_cum = null;
                        trans_cum = entityNode.GetTransformation_Cum();
                        // Bodies are skipped and leave the label empty. Edges are used only when
                        // isLine holds; other edges, like any other entity type, fall through to
                        // the empty branch and also leave the label empty.
                        ENTITYTYPE entityType = PsUtility.GetTopolType(iPicked);
                        if (ENTITYTYPE.BODY != entityType)
                        {
                            if (ENTITYTYPE.EDGE == entityType && true == PsUtility.isLine(iPicked))
                            {
                                //between two points
                                PsUtility.EdgeGetStartPoint((ENTITY_t)iPicked, ref m_FlipArowStPnt);
                                PsUtility.EdgeGetEndPoint((ENTITY_t)iPicked, ref m_FlipArowendPnt);
                                // The edge end points are mapped through the cumulative
                                // transformation, when there is one, before the direction and
                                // probe point are derived.
                                if (null != trans_cum)
                                {
                                    m_FlipArowStPnt = MathUtil.VectorMath.Point3DTran(trans_cum, m_FlipArowStPnt);
                                    m_FlipArowendPnt = MathUtil.VectorMath.Point3DTran(trans_cum, m_FlipArowendPnt);
                                }
                                // The unit vector is built from the two points. A probe point is
                                // then placed half the edge length away from the end point along
                                // that vector; for an edge of length 10 the probe is 5 from the
                                // end point.
                                MathUtil.Vector.FindUnitVector(m_FlipArowStPnt, m_FlipArowendPnt, vector);
                                MathUtil.Vector.Normalize(ref vector);
                                double mp = MathUtil.Vector.Distance(m_FlipArowStPnt, m_FlipArowendPnt);
                                double[] midpoint = new double[3];
                                MathUtil.Vector.FindEndPoint(m_FlipArowendPnt, mp / 2, vector, midpoint);
                                double[,] parentTrans = new double[4, 4];
                                // The probe is taken back through the inverse of the cumulative
                                // transformation so it can be tested against the untransformed
                                // edge.
                                if (null != trans_cum)
                                {
                                    MathUtil.Matrix4X4.GetInverseMatrix(trans_cum, ref parentTrans);
                                    midpoint = MathUtil.VectorMath.Point3DTran(parentTrans, midpoint);
                                }
                                // When the probe is not on the edge, the two arrow points are
                                // swapped. The direction vector is left as computed, so only the
                                // arrow's base point moves to the other end.
                                if (!PsUtility.IsPointOnEdge((ENTITY_t)iPicked, midpoint))
                                {
                                    midpoint = m_FlipArowStPnt;
                                    m_FlipArowStPnt = m_FlipArowendPnt;
                                    m_FlipArowendPnt = midpoint;
                                }
                                entityText = "Edge" + " <" + iPicked.ToString() + ">";
                            }
                            else if (ENTITYTYPE.FACE == entityType)
                            {
                                // Planar faces give their centre and normal. Other faces give
                                // their axis direction and a location from
                                // FaceGetAxisLocationAndRefDir. In both cases the points share one
                                // array.
                                if (true == PsUtility.IsPlanarFace(iPicked))
                                {
                                    PsUtility.FaceGetCenter(iPicked, m_FlipArowStPnt);
                                    PsUtility.FaceGetNormal(iPicked, vector);
                                    m_FlipArowendPnt = m_FlipArowStPnt;
                                }
                                else
                                {
                                    PsUtility.FaceGetAxisLocationAndRefDir(iPicked, vector, true, m_FlipArowStPnt, false, null);
                                    m_FlipArowendPnt = m_FlipArowStPnt;
                                }
                                // Points go through Point3DTran and the vector through
                                // Vector3DTran, each only when a cumulative transformation exists.
                                if (null != trans_cum)
                                {
                                    m_FlipArowStPnt = MathUtil.VectorMath.Point3DTran(trans_cum, m_FlipArowStPnt);
                                    m_FlipArowendPnt = MathUtil.VectorMath.Point3DTran(trans_cum, m_FlipArowendPnt);
                                    vector = MathUtil.VectorMath.Vector3DTran(trans_cum, vector);
                                }
                                entityText = "Face" + " <" + iPicked.ToString() + ">";
                            }
                            else
                            {
                                //Do Nothing
                            }

                        }
                    } break;
                case UnifiedInterop.NODETYPE.TESSELLATED_ITEM:
                case UnifiedInterop.NODETYPE.CADBODY:
                case UnifiedInterop.NODETYPE.CADBODY_CLICKABLE:
                    {
                        DRARINIX.MelveTor.TesselationItemNode tessItemNode = selectedNode as DRARINIX.MelveTor.TesselationItemNode;
                        DRARINIX.MelveTor.ITessGeometry tessGeom = tessItemNode.GetShapeData(iPicked);
                        // Tessellated items and CAD bodies look up the picked shape by id; if none
                        // is found, the label stays empty and the vector stays zero.
                        if (null != tessGeom)
                        {
                            double[,] parentTrans = null;
                            parentTrans = tessItemNode.GetTransformation_Cum();
                            switch (tessGeom.GetTessGeometryType())
                            {
                                case DRARINIX.MelveTor.TESSGEOMETRYTYPE.TG_LINE_STRIP:
                                    {
                                        DRARINIX.MelveTor.LineStrip lineStrip = tessGeom as DRARINIX.MelveTor.LineStrip;
                                        // Only straight segments set the arrow points and vector.
                                        // For other line-strip curves the label still reads
                                        // "Edge", but the vector stays (0,0,0), so no arrow is
                                        // drawn.
                                        if (DRARINIX.MelveTor.TESSCURVETYPE.TC_LINE_SEGMENT == lineStrip.GetCurveType(selectedNode as UnifiedInterop.ITreeNode))
                                        {
                                            DRARINIX.MelveTor.LineStrip.EdgeData lineData =
                                                lineStrip.GetCurveDetails(selectedNode as UnifiedInterop.ITreeNode);
                                            // Cloned, so later in-place writes to the arrow arrays
                                            // do not reach the strip's own edge data.
                                            m_FlipArowStPnt = (double[])lineData.startPt.Clone();
                                            m_FlipArowendPnt = (double[])lineData.endPt.Clone();
                                            if (null != parentTrans)
                                            {
                                                m_FlipArowStPnt = MathUtil.VectorMath.Point3DTran(parentTrans, m_FlipArowStPnt);
                                                m_FlipArowendPnt = MathUtil.VectorMath.Point3DTran(parentTrans, m_FlipArowendPnt);
                                            }
                                            MathUtil.Vector.FindUnitVector(m_FlipArowStPnt, m_FlipArowendPnt, vector);
                                            MathUtil.Vector.Normalize(ref vector);
                                            double mp = MathUtil.Vector.Distance(m_FlipArowStPnt, m_FlipArowendPnt);
                                            double[] midpoint = new double[3];
                                            // Here the probe is placed half the length from the
                                            // start point. The points are swapped when dirVector %
                                            // dir, computed by the MathUtil EsVector operator, is
                                            // positive; the vector itself is not changed.
                                            MathUtil.Vector.FindEndPoint(m_FlipArowStPnt, mp / 2, vector, midpoint);
                                            MathUtil.EsPoint startpoint = new MathUtil.EsPoint(m_FlipArowStPnt);
                                            MathUtil.EsPoint endpoint = new MathUtil.EsPoint(m_FlipArowendPnt);
                                            MathUtil.EsPoint midpt = new MathUtil.EsPoint(midpoint);
                                            MathUtil.EsVector dirVector = new MathUtil.EsVector(vector);
                                            MathUtil.EsVector dir = midpt - startpoint;
                                            if ((dirVector%dir) > 0)
                                            {
                                                midpoint = m_FlipArowStPnt;
                                                m_FlipArowStPnt = m_FlipArowendPnt;
                                                m_FlipArowendPnt = midpoint;
                                            }
                                            startpoint = null;
                                            endpoint = null;
                                            midpt = null; dirVector = null; dir = null;
                                        }
                                        entityText = "Edge" + " <" + iPicked.ToString() + ">";
                                    }
                                    break;
                                case DRARINIX.MelveTor.TESSGEOMETRYTYPE.TG_FACE:
                                    {
                                        DRARINIX.MelveTor.ESTesselationFace faceNode = (DRARINIX.MelveTor.ESTesselationFace)tessGeom;
                                        DRARINIX.MelveTor.ESTesselationFace.FaceData fd = new DRARINIX.MelveTor.ESTesselationFace.FaceData();
                                        DRARINIX.MelveTor.TESSFACETYPE faceType = faceNode.GetFaceTypeAndDetails(selectedNode as UnifiedInterop.ITreeNode, ref fd);
                                        switch (faceType)
                                        {
                                            // Planar and elliptical faces use the clicked point as
                                            // base when one is supplied and otherwise keep the
                                            // previous base point. This point is not passed
                                            // through the transformation.
                                            case DRARINIX.MelveTor.TESSFACETYPE.TF_PLANAR:
                                            case DRARINIX.MelveTor.TESSFACETYPE.TF_ELLIPTICAL:
                                                if (null != pickedPoint)
                                                    m_FlipArowStPnt = pickedPoint;
                                                vector = fd.axis;
                                                m_FlipArowendPnt = m_FlipArowStPnt;
                                                break;
                                            // Cylindrical and conical faces use the face centre,
                                            // transformed when a cumulative transformation exists.
                                            case DRARINIX.MelveTor.TESSFACETYPE.TF_CYLINDRICAL:
                                            case DRARINIX.MelveTor.TESSFACETYPE.TF_CONICAL:
                                                m_FlipArowStPnt = fd.centrePt;
                                                if (null != parentTrans)
                                                {
                                                    m_FlipArowStPnt = MathUtil.VectorMath.Point3DTran(parentTrans, m_FlipArowStPnt);
                                                }
                                                vector = fd.axis;
                                                m_FlipArowendPnt = m_FlipArowStPnt;
                                                break;

                                        }
                                        // The axis is transformed whenever a cumulative
                                        // transformation exists, and the label is "Face" whatever
                                        // the face type returned.
                                        if (null != parentTrans)
                                            vector = MathUtil.VectorMath.Vector3DTran(parentTrans, vector);
                                        entityText = "Face" + " <" + iPicked.ToString() + ">";
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
            // The label is written even when empty, which removes an earlier pick's label.
            // m_bIsEntityPicked is only ever raised here, never lowered.
            pickEditBox.Text = entityText;

            if (entityText != String.Empty)
            {
                m_bIsEntityPicked = true;
            }

            // The id is stored even when no branch matched.
            mEntityID = iPicked;
            directionX.ValueChanged -= new System.EventHandler(this.ValueChanged);
            directionY.ValueChanged -= new System.EventHandler(this.ValueChanged);
            directionZ.ValueChanged -= new System.EventHandler(this.ValueChanged);
            // Components are written with handlers detached so ValueChanged does not zero the id
            // just stored or empty the label just written.
            directionX.Text = vector[0].ToString();
            directionY.Text = vector[1].ToString();
            directionZ.Text = vector[2].ToString();
            directionX.ValueChanged += new System.EventHandler(this.ValueChanged);
            directionY.ValueChanged += new System.EventHandler(this.ValueChanged);
            directionZ.ValueChanged += new System.EventHandler(this.ValueChanged);

            // Focus moves on only after a pick with a label. A next control that implements
            // IFeatureControl chooses its own inner box through SetNextFocusTo; any other control
            // simply receives Focus.
            if (this.NextFocusControl != null && entityText.Length > 0)
            {
                IFeatureControl nextFocusControlFeature = this.NextFocusControl as IFeatureControl;
                if (nextFocusControlFeature != null)
                {
                    nextFocusControlFeature.SetNextFocusTo();
                }
                else
                {
                    this.NextFocusControl.Focus();
                }
            }

        }


        /// <summary>
        /// Overload for picks without a clicked point. Planar and elliptical tessellated faces then
        /// keep the previous base point.
        /// </summary>
        public void SetPickedEntity(System.Web.UI.Pair SelEntyNode)
        {
            SetPickedEntity(SelEntyNode, null);
        }

        /// <summary>
        /// Function to clear data
        /// </summary>
        public void ClearData()
        {
            // Resets the components to "0" with handlers detached, so the clear itself causes no
            // refresh and no InfoValueChangedEvent. The arrow points are kept; only the id is
            // zeroed, through ClearArrow.
            directionX.ValueChanged -= new System.EventHandler(this.ValueChanged);
            directionY.ValueChanged -= new System.EventHandler(this.ValueChanged);
            directionZ.ValueChanged -= new System.EventHandler(this.ValueChanged);
            pickEditBox.Text = string.Empty;
            directionX.Text = "0";
            directionY.Text = "0";
            directionZ.Text = "0";
            directionX.ValueChanged += new System.EventHandler(this.ValueChanged);
            directionY.ValueChanged += new System.EventHandler(this.ValueChanged);
            directionZ.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.ClearArrow();
            this.m_bIsEntityPicked = false;
        }

        public void ClearArrow()
        {
            // Only the entity id is cleared. ShowFlipArrow and ShowFlipArrowCoreProfile both
            // check it.
            mEntityID = 0;
        }

        /// <summary>
        /// Shows flip arrow
        /// </summary>
        /// <returns>true if able to show arrow else false</returns>
        public bool ShowFlipArrow()
        {
            // The zero test compares text, so only the exact string "0" counts as zero. "0", "0",
            // "0" blocks drawing, and so does empty text in any box, since GetDirection could not
            // convert it.
            if (this.mEntityID != 0)
            {
                // Make sure that direction control does not give (0 0 0) as direction which may cause cross product error / assert in parasolid.
                if (this.X_Direction == string.Empty || this.Y_Direction == string.Empty || this.Z_Direction == string.Empty)
                {
                    return false; 
                }
                else
                {
                    if(this.X_Direction == "0" && this.Y_Direction == "0" && this.Z_Direction == "0")
                    {
                        return false;
                    }
                }

                // The arrow is drawn from the base point along the components as typed. GL
                // settings are switched on and off around the single DrawArrow call.
                double[] directionVector = this.GetDirection();

                DRARINIX.DisplayUtility.GlUtility.GlSettingsON();
                DisplayUtility.GlUtility.DrawArrow(m_FlipArowStPnt, directionVector, true, 50);
                DRARINIX.DisplayUtility.GlUtility.GLSettingsOFF();
                return true;
            }
            return false;
        }

        public bool ShowFlipArrowCoreProfile(DRARINIX.EnSuiteUIUtility.ICoreProfileDisplayControl displayControl, CoreProfileUtility.ShaderInputs shaderinput)
        {
            // Like ShowFlipArrow, this version needs an entity id, and it also checks for a base point.
            if (this.m_FlipArowStPnt != null && this.mEntityID != 0)
            {
                // Make sure that direction control does not give (0 0 0) as direction which may cause cross product error / assert in parasolid.
                if (this.X_Direction == string.Empty || this.Y_Direction == string.Empty || this.Z_Direction == string.Empty)
                {
                    return false;
                }
                else
                {
                    if (this.X_Direction == "0" && this.Y_Direction == "0" && this.Z_Direction == "0")
                    {
                        return false;
                    }
                }

                double[] directionVector = this.GetDirection();


                double[] curOriginX = new double[3];
                double[] curOriginY = new double[3];
                double[] curOriginZ = new double[3];

                // The display control's current transformation is read into three arrays and
                // wrapped in ScreenTransforms, which the shader-based arrow draw takes together
                // with the shader inputs.
                displayControl.GetCurrentTransformation(ref curOriginX, ref curOriginY, ref curOriginZ);

                ScreenTransforms scTransforms = new ScreenTransforms(curOriginX, curOriginY, curOriginZ);


                CoreProfileUtility.GLSettingsOn();
             
                CoreProfileDisplayUtility.CoreProfileUtility.DrawArrowCoreProfile(scTransforms, shaderinput, m_FlipArowStPnt, directionVector, true, 50);
                CoreProfileUtility.GLSettingsOff();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Gets direction vector
        /// </summary>
        /// <returns>Direction vector</returns>
        public double[] GetDirection()
        {
            double[] direction = new double[3] { System.Convert.ToDouble(this.X_Direction), System.Convert.ToDouble(this.Y_Direction), System.Convert.ToDouble(this.Z_Direction) };
            return direction;
        }

        private ContextMenu GetContextMenu()
        {
            // The Clear item starts disabled and is also stored in the menu's Tag, which is how
            // EditBox_AfterEnterEditMode finds it to enable or disable it.
            ContextMenu mEditBoxContextMenu = new ContextMenu();
            MenuItem clr = new MenuItem("Clear", new EventHandler(Clear_Click));
            clr.Enabled = false;
            mEditBoxContextMenu.Tag = clr;
            mEditBoxContextMenu.MenuItems.Add(clr);
            return mEditBoxContextMenu;
        }

        private void Clear_Click(object sender, EventArgs e)
        {
            // ClearData raises no value events, so DirectionCtrlOnDataClearEvent is this control's
            // only notice to its owner that the data was cleared.
            this.ClearData();
            //Fire ClearEvent
            if (DirectionCtrlOnDataClearEvent != null)
            {
                this.DirectionCtrlOnDataClearEvent(this);
            }
        }

        /// <summary>
        /// Event handler to decide what operations should take place when an event is performed
        /// to the director controls value such as X-value, Y-Value and Z-Value.
        /// </summary>
        /// <param name="sender">object reference to the control that generated an event.</param>
        /// <param name="e">EventArgs</param>
        private void ValueChanged(object sender, System.EventArgs e)
        {
            // The handler is detached from the sender while it rewrites the text, so its own
            // corrections do not re-enter it; it is attached again on both exit paths.
            DRARINIXEditBox curControl = sender as DRARINIXEditBox;
            if (curControl != null)
            {
                curControl.ValueChanged -= new System.EventHandler(this.ValueChanged);
                if (curControl.Text == string.Empty)
                {
                    curControl.Text = "0";
                }
                else
                {
                    // A lone "-" is a negative number still being typed. It is left as it is, with
                    // no refresh and no InfoValueChangedEvent. Control_Leave turns it into "0"
                    // when focus leaves. The arrow is cleared, as it cannot be drawn from it.
                    if (curControl.Text == "-")
                    {
                        this.ClearArrow();
                        curControl.ValueChanged += new System.EventHandler(this.ValueChanged);
                        return;
                    }
                    // Any text double.Parse rejects, such as "abc", is replaced by "0"; parsing
                    // uses the current culture.
                    try
                    {
                        double.Parse(curControl.Text);
                    }
                    catch
                    {
                        curControl.Text = "0";
                    }
                }
                // Editing a component turns the pick into a typed direction. The pick label is
                // emptied and the id zeroed, so ShowFlipArrow draws nothing until SetEntityId or a
                // new pick sets an id again.
                if (!curControl.Name.Equals("pickEditBox"))
                {
                    pickEditBox.Text = string.Empty;
                    mEntityID = 0;
                }
                curControl.ValueChanged += new System.EventHandler(this.ValueChanged);
            }
            
            // The refresh and InfoValueChangedEvent run even when the sender is not an edit box,
            // and the event is raised with the original sender.
            System.Windows.Forms.Form baseDoc = this.ParentForm;
            if (baseDoc != null)
            {
                IDocument docs = baseDoc as IDocument;
                if (docs != null)
                {
                    docs.RefreshDisplay();
                }
            }

            if (InfoValueChangedEvent != null)
            {
                this.InfoValueChangedEvent(sender, e);
            }


        }

        #region PickValidate

        /// <summary>
        /// Validate the picked entity for line or surface.
        /// </summary>
        /// <param name="pickedents">Arraylist of pair</param>
        public void PickValidate(ref System.Collections.ArrayList pickedents)
        {
            // Rebuilds the caller's list in place and keeps picks in their order: Parasolid picks
            // that isLine or IsFaceSupportedForDirection accepts, straight tessellated segments,
            // planar, elliptical, cylindrical or conical tessellated faces, and reference planes
            // and axes. If nothing qualifies, the list ends up empty.
            System.Collections.ArrayList validList = new System.Collections.ArrayList();
            for (int index = 0; index < pickedents.Count; index++)
            {
                System.Web.UI.Pair tempPair = pickedents[index] as System.Web.UI.Pair;
                int iPicked = System.Convert.ToInt32(tempPair.First);
                DRARINIX.MelveTor.DRARINIXTreeNode   selectedNode = tempPair.Second as DRARINIX.MelveTor.DRARINIXTreeNode;
                UnifiedInterop.NODETYPE nodeType = selectedNode.GetNodeType();

                // ParasolidData picks are settled here and skip the switch through continue. This
                // test uses isLine alone, without the edge type check that SetPickedEntity makes.
                if ((int)nodeType == (int)UnifiedInterop.NODETYPE.ParasolidData)
                {
                    if ((true == PsUtility.isLine(iPicked)) || (true == PsUtility.IsFaceSupportedForDirection(iPicked)))
                    {
                        validList.Add(pickedents[index]);
                    }
                    continue;
                }
                
                switch (nodeType)
                {
                    case UnifiedInterop.NODETYPE.TESSELLATED_ITEM:
                    case UnifiedInterop.NODETYPE.CADBODY:
                    case UnifiedInterop.NODETYPE.CADBODY_CLICKABLE:
                        DRARINIX.MelveTor.TesselationItemNode tessItemNode = selectedNode as DRARINIX.MelveTor.TesselationItemNode;
                        DRARINIX.MelveTor.ITessGeometry tessGeom = tessItemNode.GetShapeData(iPicked);
                        if (null != tessGeom)
                        {
                            switch (tessGeom.GetTessGeometryType())
                            {
                                case DRARINIX.MelveTor.TESSGEOMETRYTYPE.TG_LINE_STRIP:
                                    if (DRARINIX.MelveTor.TESSCURVETYPE.TC_LINE_SEGMENT == ((DRARINIX.MelveTor.LineStrip)tessGeom).GetCurveType(selectedNode as UnifiedInterop.ITreeNode))
                                    {
                                        validList.Add(pickedents[index]);
                                    }
                                    break;
                                case DRARINIX.MelveTor.TESSGEOMETRYTYPE.TG_FACE:
                                    {
                                        DRARINIX.MelveTor.ESTesselationFace faceNode = (DRARINIX.MelveTor.ESTesselationFace)tessGeom;
                                        DRARINIX.MelveTor.ESTesselationFace.FaceData fd =
                                            new DRARINIX.MelveTor.ESTesselationFace.FaceData();
                                        DRARINIX.MelveTor.TESSFACETYPE faceType = faceNode.GetFaceTypeAndDetails(selectedNode as UnifiedInterop.ITreeNode, ref fd);
                                        switch (faceType)
                                        {
                                            case DRARINIX.MelveTor.TESSFACETYPE.TF_PLANAR:
                                            case DRARINIX.MelveTor.TESSFACETYPE.TF_ELLIPTICAL:
                                            case DRARINIX.MelveTor.TESSFACETYPE.TF_CYLINDRICAL:
                                            case DRARINIX.MelveTor.TESSFACETYPE.TF_CONICAL:
                                                validList.Add(pickedents[index]);
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    break;
                            }
                        }
                        break;
                    case UnifiedInterop.NODETYPE.REFERENCE_PLANE:
                    case UnifiedInterop.NODETYPE.REFERENCE_AXIS:
                        validList.Add(pickedents[index]);
                        break;
                    default:
                           break;
                }
            }
            pickedents.Clear();
            if (validList.Count > 0)
            {
                // The kept items are copied back from a shallow Clone, so clearing validList
                // afterwards leaves them in place.
                pickedents.AddRange((System.Collections.ICollection)validList.Clone());
            }
            validList.Clear();
        }

        #endregion

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed explicitly; child controls are
            // disposed by the base UserControl through its Controls collection.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXDirectionCtrl));
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Define", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo2 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Flip", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            UltraTab ultraTab1 = new UltraTab();
            UltraTab ultraTab2 = new UltraTab();
            this.ultraTabPageControl1 = new UltraTabPageControl();
            this.pickEditBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.swapButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.flipCheckButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.ultraTabPageControl2 = new UltraTabPageControl();
            this.directionX = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.directionZ = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.directionY = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.directionGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.tabControl = new DRARINIX.LorlaLio.DRARINIXTabControl();
            this.ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
            this.directionToolTip = new DRARINIX.LorlaLio.DRARINIXToolTip();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pickEditBox)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.directionX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.directionZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.directionY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.directionGroupBox)).BeginInit();
            this.directionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.pickEditBox);
            this.ultraTabPageControl1.Controls.Add(this.swapButton);
            this.ultraTabPageControl1.Controls.Add(this.flipCheckButton);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(189, 23);
            // 
            // pickEditBox
            // 
            this.pickEditBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Flat;
            this.pickEditBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pickEditBox.IsNumeric = true;
            this.pickEditBox.Location = new System.Drawing.Point(23, 0);
            this.pickEditBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pickEditBox.Name = "pickEditBox";
            appearance1.ForeColor = System.Drawing.Color.Silver;
            this.pickEditBox.NullTextAppearance = appearance1;
            this.pickEditBox.NullText = "Select a direction";
            this.pickEditBox.ReadOnly = true;
            this.pickEditBox.Size = new System.Drawing.Size(138, 21);
            this.pickEditBox.TabIndex = 1;
            this.pickEditBox.AfterEnterEditMode += new System.EventHandler(this.EditBox_AfterEnterEditMode);
            this.pickEditBox.Leave += new System.EventHandler(this.Control_Leave);
            this.pickEditBox.Enter += new System.EventHandler(this.Control_Enter);
            // 
            // swapButton
            // 
            appearance4.BackColor = System.Drawing.Color.LightGray;
            appearance4.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance4.BackGradientStyle = (Infragistics.Win.GradientStyle)25;
            appearance4.BorderColor = System.Drawing.Color.Silver;
            appearance4.Image = "Edit";
            this.swapButton.Appearance = appearance4;
            this.swapButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Touch;
            this.swapButton.ImageList = this.imageList;
            this.swapButton.Location = new System.Drawing.Point(2, 0);
            this.swapButton.Name = "swapButton";
            this.swapButton.ShowFocusRect = false;
            this.swapButton.ShowOutline = false;
            this.swapButton.Size = new System.Drawing.Size(19, 21);
            this.swapButton.TabIndex = 0;
            ultraToolTipInfo1.ToolTipText = "Define";
            this.directionToolTip.SetUltraToolTip(this.swapButton, ultraToolTipInfo1);
            this.swapButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.swapButton.Click += new System.EventHandler(this.swapButton_Click);
            this.swapButton.Leave += new System.EventHandler(this.Control_Leave);
            this.swapButton.Enter += new System.EventHandler(this.Control_Enter);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Edit");
            this.imageList.Images.SetKeyName(1, "Pick");
            // 
            // flipCheckButton
            // 
            appearance5.BackColor = System.Drawing.Color.LightGray;
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance5.BackGradientStyle = (Infragistics.Win.GradientStyle)25;
            appearance5.BorderColor = System.Drawing.Color.Silver;
            appearance5.Image = resources.GetObject("appearance4.Image");
            appearance5.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance5.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance5.TextVAlignAsString = "Middle";
            this.flipCheckButton.Appearance = appearance5;
            this.flipCheckButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Touch;
            this.flipCheckButton.Location = new System.Drawing.Point(163, 0);
            this.flipCheckButton.Name = "flipCheckButton";
            this.flipCheckButton.ShowFocusRect = false;
            this.flipCheckButton.ShowOutline = false;
            this.flipCheckButton.Size = new System.Drawing.Size(23, 21);
            this.flipCheckButton.TabIndex = 2;
            ultraToolTipInfo2.ToolTipText = "Flip";
            this.directionToolTip.SetUltraToolTip(this.flipCheckButton, ultraToolTipInfo2);
            this.flipCheckButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.flipCheckButton.Click += new System.EventHandler(this.flipCheckButton_Click);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.directionX);
            this.ultraTabPageControl2.Controls.Add(this.directionZ);
            this.ultraTabPageControl2.Controls.Add(this.directionY);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(189, 23);
            // 
            // directionX
            // 
            appearance6.TextHAlignAsString = "Center";
            appearance6.TextVAlignAsString = "Middle";
            this.directionX.Appearance = appearance6;
            this.directionX.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Flat;
            this.directionX.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.directionX.IsNumeric = true;
            this.directionX.Location = new System.Drawing.Point(23, 0);
            this.directionX.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.directionX.Name = "directionX";
            this.directionX.Size = new System.Drawing.Size(44, 21);
            this.directionX.TabIndex = 0;
            this.directionX.Text = "0";
            this.directionX.AfterEnterEditMode += new System.EventHandler(this.EditBox_AfterEnterEditMode);
            this.directionX.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.directionX.Leave += new System.EventHandler(this.Control_Leave);
            this.directionX.Enter += new System.EventHandler(this.Control_Enter);
            // 
            // directionZ
            // 
            appearance7.TextHAlignAsString = "Center";
            appearance7.TextVAlignAsString = "Middle";
            this.directionZ.Appearance = appearance7;
            this.directionZ.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Flat;
            this.directionZ.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.directionZ.IsNumeric = true;
            this.directionZ.Location = new System.Drawing.Point(117, 0);
            this.directionZ.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.directionZ.Name = "directionZ";
            this.directionZ.Size = new System.Drawing.Size(44, 21);
            this.directionZ.TabIndex = 2;
            this.directionZ.Text = "0";
            this.directionZ.AfterEnterEditMode += new System.EventHandler(this.EditBox_AfterEnterEditMode);
            this.directionZ.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.directionZ.Leave += new System.EventHandler(this.Control_Leave);
            this.directionZ.Enter += new System.EventHandler(this.Control_Enter);
            // 
            // directionY
            // 
            appearance8.TextHAlignAsString = "Center";
            appearance8.TextVAlignAsString = "Middle";
            this.directionY.Appearance = appearance8;
            this.directionY.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Flat;
            this.directionY.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.directionY.IsNumeric = true;
            this.directionY.Location = new System.Drawing.Point(70, 0);
            this.directionY.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.directionY.Name = "directionY";
            this.directionY.Size = new System.Drawing.Size(44, 21);
            this.directionY.TabIndex = 1;
            this.directionY.Text = "0";
            this.directionY.AfterEnterEditMode += new System.EventHandler(this.EditBox_AfterEnterEditMode);
            this.directionY.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.directionY.Leave += new System.EventHandler(this.Control_Leave);
            this.directionY.Enter += new System.EventHandler(this.Control_Enter);
            // 
            // directionGroupBox
            // 
            appearance3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance3.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.directionGroupBox.ContentAreaAppearance = appearance3;
            this.directionGroupBox.Controls.Add(this.tabControl);
            this.directionGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.directionGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.directionGroupBox.Location = new System.Drawing.Point(0, 0);
            this.directionGroupBox.Name = "directionGroupBox";
            this.directionGroupBox.Size = new System.Drawing.Size(195, 42);
            this.directionGroupBox.TabIndex = 6;
            this.directionGroupBox.Text = "Direction";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabControl.Controls.Add(this.ultraTabPageControl1);
            this.tabControl.Controls.Add(this.ultraTabPageControl2);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(3, 16);
            this.tabControl.Name = "tabControl";
            this.tabControl.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.swapButton,
            this.flipCheckButton});
            this.tabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabControl.Size = new System.Drawing.Size(189, 23);
            this.tabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.ButtonAreaIndentJoined;
            this.tabControl.TabIndex = 5;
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
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.swapButton);
            this.ultraTabSharedControlsPage1.Controls.Add(this.flipCheckButton);
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(189, 23);
            // 
            // directionToolTip
            // 
            this.directionToolTip.ContainingControl = this;
            this.directionToolTip.InitialDelay = 100;
            this.directionToolTip.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.BalloonTip;
            // 
            // DRARINIXDirectionCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.directionGroupBox);
            this.Name = "DRARINIXDirectionCtrl";
            this.Size = new System.Drawing.Size(195, 42);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pickEditBox)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.directionX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.directionZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.directionY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.directionGroupBox)).EndInit();
            this.directionGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
