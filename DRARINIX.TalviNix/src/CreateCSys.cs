/*
 * Drives a panel for creating reference geometry: a coordinate system, an axis, a plane or a
 * point, or copying and moving an existing reference entity. The host picks a sub-option through
 * SetSubOption. SubOption resets the preview vectors, selects the matching tab and writes a header
 * label text. DisplayDatumProperties later switches on that text and on eCSysFocusInfo to decide
 * which location or direction control a viewport pick fills. Picks update the preview fields, and
 * ReDraw rebuilds the OpenGL display list from them. Initialize must run before SubOption or any
 * pick, because it allocates the preview arrays that End later nulls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DRARINIX.LorlaLio;
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win.UltraWinTabControl;
using DRARINIX.OpenGL;
using DRARINIX.MelveTor;
using Pair = System.Web.UI.Pair;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using DRARINIX.Drivers;
using PLMComponents.Parasolid;
using DRARINIX.MathUtil;
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.CybeLor;

namespace DRARINIX.TalviNix
{
    public partial class CreateCSys : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Which input the next viewport pick fills; DisplayDatumProperties switches on it.
        /// Location2 is used only for the second point of an axis. YDirection has no case in that
        /// switch, so a pick made in that state only deletes the display list and returns false.
        /// </summary>
        enum CSysFocusInfo
        {
            Location,
            Location2,
            XDirection,
            YDirection,
            ZDirection,
            PointCombo,
            ReferenceEntity,
            MoveAboutRefCSys
        }

        /// <summary>
        /// How a pick becomes a point in the PointCombo case of DisplayDatumProperties: from a
        /// straight edge's midpoint, a circular or elliptical edge, the raw hit on an edge or face,
        /// or (CoOrdinates) no derived point.
        /// </summary>
        enum PointSelection
        {
            CoOrdinates,
            EdgeMidpoint,
            EdgeCircle,
            EdgePoint,
            FacePoint,
        }

        /// <summary>
        /// Starts as Location in InitializeControlMembers and is reset to Location by every
        /// SubOption call, except for Copy, which sets ReferenceEntity.
        /// </summary>
        private CSysFocusInfo eCSysFocusInfo;
        /// <summary>
        /// Read only in the PointCombo case; CoOrdinates is its starting value.
        /// </summary>
        private PointSelection ePointSelection;
        /// <summary>
        /// Allocated on the first point pick whose selection is not CoOrdinates, then overwritten
        /// element by element on later picks; End sets it to null.
        /// </summary>
        double[] m_dPickedPointData;
        double[] m_dMouseMove3dPoint = new double[3];

        //To preview
        double[] m_dPreviewLocation;
        /// <summary>
        /// The preview normal and reference direction are allocated in Initialize and reset by
        /// SubOption: (0,0,1) and (1,0,0) by default, normal (1,0,0) for Axis, and normal (1,0,0)
        /// with reference (0,0,1) for Plane.
        /// </summary>
        double[] m_dPreviewNormalDir;
        double[] m_dPreviewRefDirection;
        /// <summary>
        /// Set to the unit matrix from ConstructUnitTransfMatrix whenever Copy is chosen, and
        /// released by End.
        /// </summary>
        double[,] m_dMoveCopyTransfMatrix;
        /// <summary>
        /// Reset to NONE by SubOption and set from GetRefEntityType each time a reference entity is
        /// picked in the Copy tab.
        /// </summary>
        REFENTITYTYPE m_nMoveCopyRefEntType;
        double m_dRotAngle;
        /// <summary>
        /// Cleared while SubOption resets controls and defaults, and set again only once the new
        /// sub-option's values are in place.
        /// </summary>
        bool m_bNeedPreview;
        /// <summary>
        /// The two picked points of a two-point axis. Each is allocated on first use, then
        /// overwritten in place, and drawn by ShowTwoPointAxis.
        /// </summary>
        double[] m_ExtLine1_StartPnt;
        double[] m_ExtLine2_StartPnt;
        /// <summary>
        /// Holds the result of the second-point SetPickedEntity call for an axis.
        /// </summary>
        bool bIsValidLoc2;

        /// <summary>
        /// Stays true until a second axis point is picked. A first-point pick turns it back on only
        /// while no second point exists.
        /// </summary>
        bool DynamicPreview = true;

        private IContainer components;
        /// <summary>
        /// The main tab control's pages are selected by SubOption in the order Co-ordinate System,
        /// Axis, Plane, Point, Copy (Tabs[0] to Tabs[4]).
        /// </summary>
        private DRARINIXTabControl drarinixTabControl1;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private DRARINIXPanel drarinixCsysBGPanel;
        protected DRARINIXButton cancelButton;
        protected DRARINIXButton okButton;
        private UltraTabPageControl ultraTabPageControl2;
        private DRARINIXPanel drarinixAxisBGPanel;
        private UltraTabPageControl ultraTabPageControl3;
        private DRARINIXPanel drarinixPlaneBGPanel;
        private UltraTabPageControl ultraTabPageControl4;
        private DRARINIXPanel drarinixPointBGPanel;
        protected DRARINIXButton drarinixAxisCloseButton;
        protected DRARINIXButton drarinixAxisOkButton;
        protected DRARINIXButton PlaneCancelButton;
        protected DRARINIXButton PlaneOKButton;
        protected DRARINIXButton drarinixPointCloseButton;
        protected DRARINIXButton drarinixPointOkButton;
        private DRARINIXDirectionCtrl CsysDirectionCtrl1;
        private DRARINIXLocationCtrl CsysLocationCtrl;
        private DRARINIXDirectionCtrl CsysDirectionCtrl2;
        private DRARINIXLabel CSysHeaderLabel;
        public DRARINIXButton headerCancelButton;
        private DRARINIXDirectionCtrl AxisDirectionCtrl;
        private DRARINIXLocationCtrl AxisLocationCtrl;
        private DRARINIXDirectionCtrl CreateplaneDirectionCtrl2;
        private DRARINIXDirectionCtrl CreateplaneDirectionCtrl1;
        private DRARINIXLocationCtrl CreateplaneLocationCtrl;
        private DRARINIXGroupBox drarinixGroupBox3;
        private DRARINIXLocationCtrl PointTypeLocationCtrl;
        private DRARINIXComboBox drarinixPointtypeComboBox;
        private UltraTabPageControl ultraTabPageControl5;
        private DRARINIXPanel drarinixMoveCysBGPanel;
        protected DRARINIXButton copyCancelButton;
        protected DRARINIXButton copyButton;
        private DRARINIXPickCtrl referencePickCtrl;
        private DRARINIXGroupBox MoveCompMoveTypeGroupBox;
        private DRARINIXTabControl moveTypeTabCtrl;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private UltraTabPageControl ultraTabPageControl6;
        private DRARINIXEditBox ccecomptransfdispZEditBox;
        private DRARINIXEditBox ccecomptransfdispXEditBox;
        private DRARINIXEditBox ccecomptransfdispYEditBox;
        private DRARINIXUnitLabel ccecompTransfdispUnitLabel;
        private UltraTabPageControl ultraTabPageControl7;
        private DRARINIXNumericSpinControl rotateSpinCtrl;
        private DRARINIXLabel rotateLabel;
        private DRARINIXComboBox referenceComboBox;
        private DRARINIXPickCtrl referenceCSysPickCtrl;
        protected DRARINIXButton moveButton;
        private DRARINIXGroupBox AxisTypeGrpBox;
        private DRARINIXComboBox AxitTypeComboBox;
        private DRARINIXLocationCtrl AxisLocationCtrl2;
        private DRARINIXTabControl AxisTabCtrl;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage3;
        private UltraTabPageControl ultraTabPageControl8;
        private UltraTabPageControl ultraTabPageControl9;

        /// <summary>
        /// InitializeComponent must run first, because InitializeControlMembers and the rest of the
        /// constructor use the controls it creates.
        /// </summary>
        public CreateCSys()
        {
            InitializeComponent();
            InitializeControlMembers();

            // The Co-ordinate System sub-option starts checked. These names match the cases
            // SubOption switches on.
            this.FeatureSubOption.Add("Co-ordinate System", true);
            this.FeatureSubOption.Add("Axis", false);
            this.FeatureSubOption.Add("Plane", false);
            this.FeatureSubOption.Add("Point", false);
            this.FeatureSubOption.Add("Copy", false);

            this.referenceComboBox.SelectedIndex = 0;
            // Copy and Move stay disabled until a reference entity is picked; the ReferenceEntity
            // case of DisplayDatumProperties enables them.
            this.copyButton.Enabled = false;
            this.moveButton.Enabled = false;

            // The rotation spinner and the three displacement boxes all feed value changes to
            // handlers of this class.
            this.rotateSpinCtrl.ultraNumericEditor1.ValueChanged += new EventHandler(rotateSpinCtrl_ValueChanged);
            this.ccecomptransfdispXEditBox.ValueChanged += new EventHandler(Edit_BoxValueChanged);
            this.ccecomptransfdispYEditBox.ValueChanged += new EventHandler(Edit_BoxValueChanged);
            this.ccecomptransfdispZEditBox.ValueChanged += new EventHandler(Edit_BoxValueChanged);
        }

        public string GetSubToolbar()
        {
            return "CreateDatumEntity Sub Toolbar";
        }

        public string GetDisplayTitle()
        {
            return "Create References";
        }

        public int GetFeatureUIHeight()
        {
            return 280;
        }

        /// <summary>
        /// Any existing list for this feature's display node ID is deleted before a new one is
        /// opened, so each node ID has one list. ShowPreview and the flip arrows of all five
        /// direction controls are issued between CreateNewList and EndList. Both calls must stay
        /// paired around the drawing.
        /// </summary>
        public void ReDraw()
        {
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
            GlUtility.CreateNewList(m_featureDisplayNode.m_NodeID);
            ShowPreview();

            CsysDirectionCtrl1.ShowFlipArrow();
            CsysDirectionCtrl2.ShowFlipArrow();
            AxisDirectionCtrl.ShowFlipArrow();
            CreateplaneDirectionCtrl2.ShowFlipArrow();
            CreateplaneDirectionCtrl1.ShowFlipArrow();
            GlUtility.EndList();
        }

        /// <summary>
        /// Draws the two-point axis preview. The current GL line width is read into Line_W and
        /// restored at the end, so the 1.5 width set here does not leak into other drawing.
        /// </summary>
        private void ShowTwoPointAxis()
        {
            GlUtility.GlSettingsON();
            gl.Color4d(0, 0, 1, 1);
            double[] Line_W = new double[1];
            gl.GetDoublev(gl.GL_LINE_WIDTH, Line_W);
            gl.LineWidth(1.5f);
            // RGB red for the X marks; the axis line gets its own blue RGBA value.
            float[] colour = new float[3];
            colour[0] = 1.0f;
            colour[1] = 0.0f;
            colour[2] = 0.0f;
            // The connecting line is drawn only when both points exist. Each X mark is drawn as
            // soon as its own point is known, so after the first pick only one mark shows.
            if (m_ExtLine1_StartPnt != null && m_ExtLine2_StartPnt != null)
            {
                GlUtility.DrawAxisLine(m_ExtLine1_StartPnt, m_ExtLine2_StartPnt, new float[] { 0.0f, 0.0f, 1.0f, 1.0f });
            }
            if (m_ExtLine1_StartPnt != null)
            {
                GlUtility.DrawXMark(m_ExtLine1_StartPnt, colour);
            }
            if (m_ExtLine2_StartPnt != null)
            {
                GlUtility.DrawXMark(m_ExtLine2_StartPnt, colour);
            }
            gl.LineWidth((float)Line_W[0]);
            GlUtility.GLSettingsOFF();
        }

        /// <summary>
        /// Enables the OK buttons of the CSys, Axis, Plane and Point tabs, and shows the axis tab
        /// control's second page.
        /// </summary>
        private void InitializeControlMembers()
        {
            okButton.Enabled = true;
            drarinixAxisOkButton.Enabled = true;
            PlaneOKButton.Enabled = true;
            drarinixPointOkButton.Enabled = true;

            AxisTabCtrl.SelectedTab = AxisTabCtrl.Tabs[1];

            eCSysFocusInfo = CSysFocusInfo.Location;
            ePointSelection = PointSelection.CoOrdinates;

        }

        /// <summary>
        /// Prepares the panel for the active document. It sets units, numeric input, the pick
        /// filter and the preview arrays. SubOption writes into those arrays by index, so it needs
        /// this call first.
        /// </summary>
        public void Initialize()
        {
            //Check for Featurable Documents
            if (Document.GetDocumentType() == DOCUMENTTYPE.POINTCLOUD || Document.GetDocumentType() == DOCUMENTTYPE.TESSELATION)
            {
                // Point cloud and tessellation documents are locked to the "Co-Ordinates" point
                // type. FindStringExact returns a negative index when the item is missing, so the
                // selection is set only when it is found; the combo is disabled either way.
                int Pntcmbindex;
                Pntcmbindex = drarinixPointtypeComboBox.FindStringExact("Co-Ordinates");
                if (Pntcmbindex >= 0)
                {
                    drarinixPointtypeComboBox.SelectedIndex = Pntcmbindex;
                }
                drarinixPointtypeComboBox.Enabled = false;
            }

            this.Font = new System.Drawing.Font("Arial", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Dock = DockStyle.Fill;
            CADDocument.DisplayControl.PICK_TYPE = GlUtility.PICK_POSITION.ORIGINAL_POSITION;

            CCEUNITS docunit;
            docunit = CADDocument.GetDocumentDisplayUnit();

            // Each of the five location controls takes the document's display unit. A unit outside
            // these four cases leaves the controls' units unchanged.
            switch (docunit)
            {
                case CCEUNITS.INCH:
                    CsysLocationCtrl.LinearUnits = LinearUnits.INCH;
                    AxisLocationCtrl.LinearUnits = LinearUnits.INCH;
                    AxisLocationCtrl2.LinearUnits = LinearUnits.INCH;
                    CreateplaneLocationCtrl.LinearUnits = LinearUnits.INCH;
                    PointTypeLocationCtrl.LinearUnits = LinearUnits.INCH;
                    break;
                case CCEUNITS.METER:
                    CsysLocationCtrl.LinearUnits = LinearUnits.METER;
                    AxisLocationCtrl.LinearUnits = LinearUnits.METER;
                    AxisLocationCtrl2.LinearUnits = LinearUnits.METER;
                    CreateplaneLocationCtrl.LinearUnits = LinearUnits.METER;
                    PointTypeLocationCtrl.LinearUnits = LinearUnits.METER;
                    break;
                case CCEUNITS.CENTIMETER:
                    CsysLocationCtrl.LinearUnits = LinearUnits.CENTIMETER;
                    AxisLocationCtrl.LinearUnits = LinearUnits.CENTIMETER;
                    AxisLocationCtrl2.LinearUnits = LinearUnits.CENTIMETER;
                    CreateplaneLocationCtrl.LinearUnits = LinearUnits.CENTIMETER;
                    PointTypeLocationCtrl.LinearUnits = LinearUnits.CENTIMETER;
                    break;
                case CCEUNITS.MILLIMETER:  // MM
                    CsysLocationCtrl.LinearUnits = LinearUnits.MILLIMETER;
                    AxisLocationCtrl.LinearUnits = LinearUnits.MILLIMETER;
                    AxisLocationCtrl2.LinearUnits = LinearUnits.MILLIMETER;
                    CreateplaneLocationCtrl.LinearUnits = LinearUnits.MILLIMETER;
                    PointTypeLocationCtrl.LinearUnits = LinearUnits.MILLIMETER;
                    break;
            }

            //numeric edit Ctrl
            int nPrecision = CADDocument.GetDocumentPrecession();
            // The mask keeps five integer digits, and the fractional part has one more digit than
            // the document precision. For example, precision 3 gives "nnnnn.nnnn".
            string mask = "nnnnn.n";
            for (int i = 0; i < nPrecision; i++)
            {
                mask = mask + "n";
            }

            rotateSpinCtrl.ultraNumericEditor1.NumericType = NumericType.Double;
            rotateSpinCtrl.ultraNumericEditor1.MaskInput = mask;
            // The rotation angle may range over plus or minus Int32.MaxValue and steps by 1 per
            // spin.
            rotateSpinCtrl.ultraNumericEditor1.MinValue = -Int32.MaxValue;
            rotateSpinCtrl.ultraNumericEditor1.MaxValue = Int32.MaxValue;
            rotateSpinCtrl.Increment = 1;

            if (CADDocument.GetDocumentAngularDisplayUnit() == CCEANGULARUNITS.DEGREE_MINUTE_SECOND)
            {
                rotateSpinCtrl.AngularUnits = AngularUnits.DEGREE_MINUTE_SECOND;
            }
            else
            {
                rotateSpinCtrl.AngularUnits = AngularUnits.DECIMAL_DEGREE;
            }

            int nFilterID;
            nFilterID = 7;
            // The same filter ID is reapplied by SubOption for every sub-option except Copy.
            SetPickFilter(nFilterID);

            // Default preview frame: location at the origin, normal along Z and reference
            // direction along X. SubOption later overwrites these arrays in place, without
            // reallocating them.
            m_dPreviewNormalDir = new double[3] { 0, 0, 1 };
            m_dPreviewLocation = new double[3];
            m_dPreviewRefDirection = new double[3] { 1, 0, 0 };

            // Called last, after the preview arrays exist.
            CreateFeatureDisplayNode();
        }

        /// <summary>
        /// Drops every array and the move/copy matrix and clears the display node. After this,
        /// SubOption or a pick would index null arrays until Initialize runs again.
        /// </summary>
        public void End()
        {
            m_dMouseMove3dPoint = null;
            m_dPickedPointData = null;

            m_dPreviewLocation = null;
            m_dPreviewNormalDir = null;
            m_dPreviewRefDirection = null;
            m_dMoveCopyTransfMatrix = null;

            m_ExtLine1_StartPnt = null;
            m_ExtLine2_StartPnt = null;

            ClearFeatureDisplayNode();
        }

        public string GetFeatureName()
        {
            return "CreateCSys";
        }

        public bool HasUI()
        {
            return true;
        }

        /// <summary>
        /// Applies one viewport pick to the control that currently has focus. It first switches on
        /// eCSysFocusInfo, then on the header label text set by SubOption, so those strings must
        /// match exactly. It returns true when the target control accepted the pick, or when the
        /// matching direction control reports an entity set. Whatever the case, it deletes the
        /// display list at the end, so the next ReDraw rebuilds the preview from the updated
        /// fields.
        /// </summary>
        private bool DisplayDatumProperties(Pair PickedEntity, double[] MousePicked3DPoint)
        {
            bool bResetUIState = false;
            double dDisplayConvFactor;
            switch (eCSysFocusInfo)
            {
                case CSysFocusInfo.Location:
                    // The document conversion factor is passed in so the location control can show
                    // the picked point in display units.
                    dDisplayConvFactor = CADDocument.GetDisplayConverFactor();
                    string strCSysHeaderLabelText;
                    strCSysHeaderLabelText = CSysHeaderLabel.Text;
                    switch (strCSysHeaderLabelText)
                    {
                        case "New Co-ordinate System":
                            //Set Location of the Co-ordinate system
                            bResetUIState = CsysLocationCtrl.SetPickedEntity(PickedEntity, MousePicked3DPoint, dDisplayConvFactor);
                            UpdateLocationData(CsysLocationCtrl);
                            break;
                        case "New Axis":
                            // First point of an axis. When no second point exists, the live
                            // preview is switched on. Otherwise the OK button follows
                            // ValidateTwoPointAxisDirection.
                            bResetUIState = AxisLocationCtrl.SetPickedEntity(PickedEntity, MousePicked3DPoint, dDisplayConvFactor);
                            if (m_ExtLine2_StartPnt == null)
                            {
                                DynamicPreview = true;
                            }
                            else
                            {
                                drarinixAxisOkButton.Enabled = ValidateTwoPointAxisDirection();
                            }
                            if (m_ExtLine1_StartPnt == null)
                            {
                                m_ExtLine1_StartPnt = new double[3];
                            }

                            // MousePicked3DPoint must hold at least three values. The copy is
                            // element by element into the reused array.
                            for (int i = 0; i < 3; i++)
                            {
                                m_ExtLine1_StartPnt[i] = MousePicked3DPoint[i];
                            }
                            UpdateLocationData(AxisLocationCtrl);
                            break;
                        case "New Plane":
                            //Set Location of the Plane
                            bResetUIState = CreateplaneLocationCtrl.SetPickedEntity(PickedEntity, MousePicked3DPoint, dDisplayConvFactor);
                            UpdateLocationData(CreateplaneLocationCtrl);
                            break;

                        case "New Point":
                            //Set Location of Point
                            bResetUIState = PointTypeLocationCtrl.SetPickedEntity(PickedEntity, MousePicked3DPoint, dDisplayConvFactor);
                            UpdateLocationData(PointTypeLocationCtrl);
                            break;
                    }
                    break;
                case CSysFocusInfo.Location2:
                    dDisplayConvFactor = CADDocument.GetDisplayConverFactor();
                    // A second location is used only for axes; for other labels this case changes
                    // nothing. One SetPickedEntity result feeds both bIsValidLoc2 and the return
                    // value. The preview then stops following the mouse.
                    if (CSysHeaderLabel.Text == "New Axis")
                    {
                        bIsValidLoc2 = bResetUIState = AxisLocationCtrl2.SetPickedEntity(PickedEntity, MousePicked3DPoint, dDisplayConvFactor);
                        DynamicPreview = false;
                        if (m_ExtLine2_StartPnt == null)
                        {
                            m_ExtLine2_StartPnt = new double[3];
                        }

                        for (int i = 0; i < 3; i++)
                        {
                            m_ExtLine2_StartPnt[i] = MousePicked3DPoint[i];
                        }

                        // OK is enabled only when the two picked points give a usable direction.
                        drarinixAxisOkButton.Enabled = ValidateTwoPointAxisDirection();
                    }

                    break;
                case CSysFocusInfo.XDirection:
                    string strLabel;
                    strLabel = CSysHeaderLabel.Text;
                    switch (strLabel)
                    {
                        // In a reference document the mouse point goes with the pick, and other
                        // document types pass only the entity. The X direction updates the preview
                        // reference direction.
                        case "New Co-ordinate System":
                            //Set XDirection of Co-Ordinate System based on Document Type
                            if (CADDocument.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE._REFDOC)
                            {
                                CsysDirectionCtrl1.SetPickedEntity(PickedEntity, MousePicked3DPoint);
                            }
                            else
                            {
                                CsysDirectionCtrl1.SetPickedEntity(PickedEntity);
                            }

                            if (CsysDirectionCtrl1.IsEntitySet)
                            {
                                bResetUIState = true;
                            }

                            UpdateRefDirData(CsysDirectionCtrl1);
                            break;

                        // For a plane the X direction lives in CreateplaneDirectionCtrl2, while
                        // its Z direction lives in CreateplaneDirectionCtrl1. The pairing is the
                        // reverse of the control names' order.
                        case "New Plane":
                            //Based on Document Type set XDirection of the plane(Reference Document)
                            if (CADDocument.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE._REFDOC)
                            {
                                CreateplaneDirectionCtrl2.SetPickedEntity(PickedEntity, MousePicked3DPoint);
                            }
                            else
                            {
                                CreateplaneDirectionCtrl2.SetPickedEntity(PickedEntity);
                            }

                            if (CreateplaneDirectionCtrl2.IsEntitySet)
                            {
                                bResetUIState = true;
                            }

                            UpdateRefDirData(CreateplaneDirectionCtrl2);
                            break;
                    }
                    break;
                // Z direction: CsysDirectionCtrl2, AxisDirectionCtrl or CreateplaneDirectionCtrl1
                // receives the pick according to the header, and each updates the preview normal.
                case CSysFocusInfo.ZDirection:
                    string ssLabel;
                    ssLabel = CSysHeaderLabel.Text;
                    switch (ssLabel)
                    {
                        case "New Co-ordinate System":
                            //Based on Document Type set ZDirection of the Co-Ordinate System(Reference Document)
                            if (CADDocument.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE._REFDOC)
                            {
                                CsysDirectionCtrl2.SetPickedEntity(PickedEntity, MousePicked3DPoint);
                            }
                            else
                            {
                                CsysDirectionCtrl2.SetPickedEntity(PickedEntity);
                            }

                            if (CsysDirectionCtrl2.IsEntitySet)
                            {
                                bResetUIState = true;
                            }

                            UpdateNormalData(CsysDirectionCtrl2);
                            break;

                        case "New Axis":
                            if (CADDocument.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE._REFDOC)
                            {
                                AxisDirectionCtrl.SetPickedEntity(PickedEntity, MousePicked3DPoint);

                            }
                            else
                            {
                                AxisDirectionCtrl.SetPickedEntity(PickedEntity);
                            }

                            if (AxisDirectionCtrl.IsEntitySet)
                            {
                                bResetUIState = true;
                            }

                            UpdateNormalData(AxisDirectionCtrl);
                            break;

                        case "New Plane":
                            //Based on Document Type set ZDirection(Reference Document)
                            if (CADDocument.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE._REFDOC)
                            {
                                CreateplaneDirectionCtrl1.SetPickedEntity(PickedEntity, MousePicked3DPoint);
                            }
                            else
                            {
                                CreateplaneDirectionCtrl1.SetPickedEntity(PickedEntity);
                            }

                            if (CreateplaneDirectionCtrl1.IsEntitySet)
                            {
                                bResetUIState = true;
                            }

                            UpdateNormalData(CreateplaneDirectionCtrl1);
                            break;
                    }
                    break;
                case CSysFocusInfo.PointCombo:
                    // For point picks, Pair.First holds the picked entity's tag and Pair.Second
                    // holds its EntityItemNode. Other pick payloads are ignored.
                    EntityItemNode entity = PickedEntity.Second as EntityItemNode;
                    if (entity != null)
                    {
                        double[] dPickedPoint = new double[3];
                        int lfPKEntity = (int)PickedEntity.First;
                        // The parent file node's cumulative transformation moves points from the
                        // entity's own space into the space the other values use. When it is null,
                        // derived points are used as they are.
                        double[,] mfTransformMat = (entity.Parent as FileItemNode).GetTransformation_Cum();
                        ENTITYTYPE entityType = ENTITYTYPE.NONE;
                        bool bIsValid = entity.IsFaceEdgeVertex(lfPKEntity, ref entityType);
                        if (bIsValid)
                        {
                            switch (ePointSelection)
                            {
                                case PointSelection.EdgeMidpoint:
                                    // Only straight edges give a midpoint. Any other edge or a
                                    // face leaves dPickedPoint at (0,0,0).
                                    if (entityType == ENTITYTYPE.LINE && PsUtility.isLine(lfPKEntity))
                                    {
                                        PsUtility.EdgeGetMidPoint(lfPKEntity, ref dPickedPoint);
                                        if (mfTransformMat != null)
                                        {
                                            dPickedPoint = VectorMath.Point3DTran(mfTransformMat, dPickedPoint);
                                        }
                                    }
                                    break;
                                case PointSelection.EdgeCircle:
                                    if (entityType == ENTITYTYPE.LINE)
                                    {
                                        // The circle or ellipse parameter call is handed
                                        // dPickedPoint to fill. That point is then transformed
                                        // like the midpoint. An edge of another curve type keeps
                                        // (0,0,0) but is still transformed.
                                        if (PsUtility.isCircularCurve(lfPKEntity))
                                        {
                                            double dRadius = 0;
                                            PsUtility.GetCircleParameters(lfPKEntity, ref dRadius, dPickedPoint, null, null, null, null);
                                        }
                                        else if (PsUtility.EdgeGetCurveType(lfPKEntity) == PLMComponents.Parasolid.PK_.Unsafe.CLASS_t.ELLIPSE)
                                        {
                                            double dAxis1Length = 0, dAxis2Length = 0;
                                            PsUtility.GetEllipseParameters(lfPKEntity, ref dAxis1Length, ref dAxis2Length, dPickedPoint, null, null, null, null);
                                        }
                                        if (mfTransformMat != null)
                                        {
                                            dPickedPoint = VectorMath.Point3DTran(mfTransformMat, dPickedPoint);
                                        }
                                    }
                                    break;
                                case PointSelection.EdgePoint:
                                    // Edge and face points copy the raw mouse hit, with no
                                    // transformation applied.
                                    if (entityType == ENTITYTYPE.LINE)
                                    {
                                        for (int i = 0; i < 3; i++)
                                        {
                                            dPickedPoint[i] = MousePicked3DPoint[i];
                                        }
                                    }
                                    break;
                                case PointSelection.FacePoint:
                                    if (entityType == ENTITYTYPE.FACE)
                                    {
                                        for (int i = 0; i < 3; i++)
                                        {
                                            dPickedPoint[i] = MousePicked3DPoint[i];
                                        }
                                    }
                                    break;

                            }
                            // Only derived selections are stored in m_dPickedPointData;
                            // CoOrdinates leaves the stored point unchanged.
                            if (ePointSelection != PointSelection.CoOrdinates)
                            {
                                if (m_dPickedPointData == null)
                                {
                                    m_dPickedPointData = new double[3];
                                }

                                for (int i = 0; i < 3; i++)
                                {
                                    m_dPickedPointData[i] = dPickedPoint[i];
                                }
                            }
                            double dDisplayConvFact;
                            dDisplayConvFact = CADDocument.GetDisplayConverFactor();
                            // The handler is detached while X, Y and Z are written, so those three
                            // writes do not each raise PointLocInfoValueChangedEvent.
                            // UpdateLocationData then runs once. Each value is scaled for display;
                            // for example, 2.5 with a factor of 10 shows as "25".
                            PointTypeLocationCtrl.InfoValueChangedEvent -= PointLocInfoValueChangedEvent;
                            PointTypeLocationCtrl.X_Location = (dPickedPoint[0] * dDisplayConvFact).ToString();
                            PointTypeLocationCtrl.Y_Location = (dPickedPoint[1] * dDisplayConvFact).ToString();
                            PointTypeLocationCtrl.Z_Location = (dPickedPoint[2] * dDisplayConvFact).ToString();
                            PointTypeLocationCtrl.InfoValueChangedEvent += PointLocInfoValueChangedEvent;
                            UpdateLocationData(PointTypeLocationCtrl);

                            if (CsysDirectionCtrl2.IsEntitySet)
                            {
                                bResetUIState = true;
                            }
                        }
                    }
                    break;
                case CSysFocusInfo.ReferenceEntity:

                    // Copy tab: the pick carries a tree node. Copy and Move are enabled as soon as
                    // a node is picked, even if the later steps fail.
                    DRARINIXTreeNode treeNode = PickedEntity.Second as DRARINIXTreeNode;
                    if (treeNode != null)
                    {
                        referencePickCtrl.SetPickedEntity(treeNode);
                        copyButton.Enabled = true;
                        moveButton.Enabled = true;

                        m_nMoveCopyRefEntType = GetRefEntityType();
                        DRARINIXTreeNode refEntNode = null;
                        // The && operator means the matrix is computed only when the parameters
                        // were read from the selected node. A true return needs both steps to
                        // succeed.
                        if (UpdateParamsFromSelRefNode(ref refEntNode) && ComputeMoveCopyMatrix())
                        {
                            bResetUIState = true;
                        }
                    }
                    break;

                case CSysFocusInfo.MoveAboutRefCSys:
                    // Picking the coordinate system to move about only recomputes the move/copy
                    // matrix; the reference entity stays as it was.
                    DRARINIXTreeNode cSysNode = PickedEntity.Second as DRARINIXTreeNode;
                    if (cSysNode != null)
                    {
                        referenceCSysPickCtrl.SetPickedEntity(cSysNode);

                        if (ComputeMoveCopyMatrix())
                        {
                            bResetUIState = true;
                        }
                    }
                    break;
            }


            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
            return bResetUIState;
        }

        /// <summary>
        /// Explicit interface entry point; all the work happens in SubOption.
        /// </summary>
        void IFeatureUI.SetSubOption(string subOption, bool checkedState)
        {
            SubOption(subOption, checkedState);
        }

        /// <summary>
        /// Switches the panel to one sub-option. It resets controls, filter, focus and preview
        /// defaults, then sets the tab, header text and any sub-option-specific defaults. The
        /// header Tag keeps the raw sub-option name, and the header Text is what
        /// DisplayDatumProperties matches against. An unknown name still resets everything but
        /// leaves the tab and header text as they were.
        /// </summary>
        private void SubOption(string subOption, bool checkedState)
        {
            m_bNeedPreview = false;
            CSysHeaderLabel.Tag = subOption;
            ResetControls();

            int nFilterID;
            nFilterID = 7;
            SetPickFilter(nFilterID);

            eCSysFocusInfo = CSysFocusInfo.Location;
            m_nMoveCopyRefEntType = REFENTITYTYPE.NONE;

            //Default direction
            m_dPreviewNormalDir[0] = 0;
            m_dPreviewNormalDir[1] = 0;
            m_dPreviewNormalDir[2] = 1;

            m_dPreviewLocation[0] = 0;
            m_dPreviewLocation[1] = 0;
            m_dPreviewLocation[2] = 0;

            m_dPreviewRefDirection[0] = 1;
            m_dPreviewRefDirection[1] = 0;
            m_dPreviewRefDirection[2] = 0;
            switch (subOption)
            {
                case "Co-ordinate System":
                    drarinixTabControl1.SelectedTab = drarinixTabControl1.Tabs[0];
                    CSysHeaderLabel.Text = "New Co-ordinate System";
                    break;
                case "Axis":
                    drarinixTabControl1.SelectedTab = drarinixTabControl1.Tabs[1];
                    CSysHeaderLabel.Text = "New Axis";
                    m_dPreviewNormalDir[0] = 1;
                    m_dPreviewNormalDir[1] = 0;
                    m_dPreviewNormalDir[2] = 0;
                    // With the first axis type selected, OK starts disabled. A valid second point,
                    // checked by ValidateTwoPointAxisDirection in DisplayDatumProperties, can
                    // enable it.
                    if (AxitTypeComboBox.SelectedIndex == 0)
                    {
                        drarinixAxisOkButton.Enabled = false;
                    }
                    break;
                case "Plane":
                    drarinixTabControl1.SelectedTab = drarinixTabControl1.Tabs[2];
                    CSysHeaderLabel.Text = "New Plane";
                    m_dPreviewNormalDir[0] = 1;
                    m_dPreviewNormalDir[1] = 0;
                    m_dPreviewNormalDir[2] = 0;

                    m_dPreviewRefDirection[0] = 0;
                    m_dPreviewRefDirection[1] = 0;
                    m_dPreviewRefDirection[2] = 1;
                    break;
                case "Point":
                    drarinixTabControl1.SelectedTab = drarinixTabControl1.Tabs[3];
                    CSysHeaderLabel.Text = "New Point";
                    break;
                case "Copy":
                    drarinixTabControl1.SelectedTab = drarinixTabControl1.Tabs[4];

                    // Copy starts by waiting for the entity to copy or move. The next focus after
                    // it is the reference coordinate system picker.
                    eCSysFocusInfo = CSysFocusInfo.ReferenceEntity;
                    referencePickCtrl.NextFocusControl = referenceCSysPickCtrl;
                    CSysHeaderLabel.Text = "Copy/Move a Reference Entity";

                    // This replaces the default filter set above with the combined ID 225.
                    nFilterID = 1 + 32 + 64 + 128;
                    SetPickFilter(nFilterID);

                    // Starts from the unit matrix, so no move is applied until the matrix is
                    // recomputed from picks.
                    m_dMoveCopyTransfMatrix = ConstructUnitTransfMatrix();
                    break;
            }

            m_bNeedPreview = true;
            // Existing selections are cleared and the old preview list is deleted before the
            // display refreshes, so nothing from the previous sub-option stays on screen.
            CADDocument.ClearSelectedEntities();
            GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            Document.RefreshDisplay();
        }
    }
}
