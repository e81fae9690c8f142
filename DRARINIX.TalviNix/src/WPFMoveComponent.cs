/*
 * Implements the pick handling and geometry helpers of a panel that moves or rotates a component,
 * either about a coordinate system or along a specified direction. PickedEntity receives each pick
 * from the document and branches on the picked node's type. In the specified-direction mode it
 * undoes the preview transform, zeroes the spin controls, reads a direction from the direction
 * control into m_SpecifiedDir, and repositions the move arrow on the component chosen in the combo
 * box. Picks of the arrow itself set Dir and pass the mouse points on for dragging. The mode flags
 * isInSpecDirection and isInAboutCSys, the direction arrays and m_FileItemNodeList are shared by
 * all these steps. GetCentroid averages bounding-box centres to give a component's centre point.
 */
#region :: IMPORTS ::
using System;
using System.Web.UI;
using System.Windows;
using System.Collections;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using System.Collections.Generic;
using System.Windows.Forms.Integration;
using DRARINIX.LorlaLio;
using DRARINIX.TalviNix.WPFUserControls;
using UnifiedInterop;
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.Drivers;
using DRARINIX.CybeLor;
using DRARINIX.MelveTor;
using DRARINIX.DisplayComponent;
using Infragistics.Win;
using System.Windows.Controls.Primitives;
using System.Runtime.InteropServices;
using System.Linq;

#endregion

namespace DRARINIX.TalviNix
{
    public partial class WPFMoveComponent : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        #region :: Private Data ::
        /// <summary>
        /// Holds coordinate-system nodes for the panel; created empty in the constructor.
        /// </summary>
        private ArrayList m_CSysNodeList;
        /// <summary>
        /// Components that can be moved, held as FileItemNode objects. PickedEntity indexes it with
        /// a combo box's SelectedIndex, so the order of this list must match the order of that
        /// combo box's items, or the wrong component gets the arrow.
        /// </summary>
        private ArrayList m_FileItemNodeList;
        /// <summary>
        /// The three selected-component indexes, one per sub-option, all start at 0 in the
        /// constructor.
        /// </summary>
        private int m_SelCompIndex_AboutCSys;
        private int m_SelCompIndex_BetWeenCSys;
        private int m_SelCompIndex_InSpecDir;
        /// <summary>
        /// Which control has focus. A coordinate-system pick is only taken as the "about" system
        /// while this equals AboutCSysCoordinateCtrl; it starts at AboutCoordCompNameComboBox.
        /// </summary>
        private ControlFocusInfo m_ControlFocusInfo;
        private bool m_FireValueChanged;
        private DRARINIXTree m_DocumnetTree;
        private DRARINIXTreeNode m_SourceCSysNode;
        private DRARINIXTreeNode m_DestinationCSysNode;
        private DRARINIXTreeNode m_AboutCSysNode;
        /// <summary>
        /// Screen DPI divided by 96, set once in the constructor; at 144 DPI it is 1.5.
        /// </summary>
        private double aspectRatio;
        private uint m_PreviewList ;
        private uint m_RefEntPreviewList;
        /// <summary>
        /// Unit direction read from MoveCompSpecDirDirectionCtrl after a direction pick; it is
        /// replaced with a new array on each such pick, so earlier references to it are not
        /// updated.
        /// </summary>
        private double[] m_SpecifiedDir;
        /// <summary>
        /// Tested with "== true", so null and false both mean the specified-direction mode is not
        /// active.
        /// </summary>
        private bool? isInSpecDirection;
        /// <summary>
        /// Id of the last picked line, face, datum or reference plane; point and coordinate-system
        /// picks leave it unchanged.
        /// </summary>
        private int m_SelectedEntityId;
        public MoveCompPlane m_CompMovePlaneInfo;
        /// <summary>
        /// Arrow direction used by the arrow drag. For rotation sub-options it comes from
        /// m_CompMovePlaneInfo.m_ArrowDir, otherwise from the picked arrow node.
        /// </summary>
        private MoveCompPlane.ArrowDir Dir;
        private uint m_DottedCircleList = 0;
        private List<DRARINIXTreeNode> m_NodesToTransform = new List<DRARINIXTreeNode>();
        private float[] m_PreviewColor = new float[] { 0.0f, 0.5f, 0.5f, 0.5f };
        protected DisplayComponent.OpenGlDisplayControl m_dispCtrl;
        /// <summary>
        /// Normal and reference directions of the picked reference coordinate system, copied from
        /// its transformed vectors as {i, j, k}.
        /// </summary>
        private double[] m_CSysNorDir;
        private double[] m_CSysRefDir;
        /// <summary>
        /// A vector perpendicular to m_SpecifiedDir, or the reference direction of a picked
        /// reference plane.
        /// </summary>
        private double[] m_Ref_SpecifiedDir;
        private double[] m_cog;
        /// <summary>
        /// Like isInSpecDirection, only a value of true enables the about-coordinate-system pick
        /// handling.
        /// </summary>
        private bool? isInAboutCSys;
        private double[] startPoint_2D;
        private double[] startPoint_3D;
        private double xRatio;
        private double yRatio;
        /// <summary>
        /// Reset to false at the start of every pick; set to true only when a PMI node with
        /// sub-type PMI_VIEW_ANCHOR is picked in one of the two modes.
        /// </summary>
        private bool isArrowPicked;
        /// <summary>
        /// Last picked reference coordinate system whose directions fill m_CSysNorDir and
        /// m_CSysRefDir.
        /// </summary>
        private RefCoordSysNode refCsysNode;
        /// <summary>
        /// Passed to RollBackPreviousNodeTransf before each new direction or coordinate-system pick
        /// is applied.
        /// </summary>
        DRARINIXTreeNode prevSelectedNode;
        private double[,] PrevTransformationMatrix;
        private double[,] RollBackTransformationMatrix;
        private double dFontSize;
       
        /// <summary>
        /// Defaults to millimetre; GetCurrentLinearUnit derives the unit from the displacement unit
        /// label.
        /// </summary>
        CCEUNITS m_CurrentUnit = CCEUNITS.CCEUNITS_MILLIMETRE;		//for current unit
        private const int m_iArrowPixels = 90;
		double[] screenX =new double[3], screenY=new double[3], screenZ=new double[3], projNormal=new double[3];
		double ConvFactor = 1000;
		double[] picked3Dpt = new double[3];
        double dMinRadius = 1.0;
        private double boxLength;
        private PMIItemNode m_pmiSectionArrowX;
        private PMIItemNode m_pmiSectionArrowY;
        private PMIItemNode m_pmiSectionArrowZ;
        private PMIItemNode m_pmiMoveCompArrow;
        private double m_dOriginalTextWidth;
        #endregion
        #region :: Controls ::
        private System.ComponentModel.IContainer components;
        private ElementHost elementHost1;
        private WPFMoveComponentUC moveCompUI;
        private WPFTabControl drarinixTabControl1;
        private WPFComboBox ccecompmovecsyscompnameComboBox;
        private WPFComboBox ccecomptransfcompnameComboBox;
        private WPFComboBox ccecomptransfmovetypeComboBox;
        private WPFComboBox ccecompInSpecDircompnameComboBox;
        private WPFComboBox ccecompSpecDirmovetypeComboBox;
        protected WPFButton ccecompmovecsyscancelButton;
        protected WPFButton ccecompmovecsysOKButton;
        protected WPFButton ccecomptransCancelButton;
        protected WPFButton ccecomptransOKButton;
        public WPFButton headerCancelButton;
        public WPFButton drarinixButton1;
        protected WPFButton ccecompSpecDirCancelButton;
        protected WPFButton ccecompSpecDirOKButton;
        public WPFButton drarinixButton2;
        private DRARINIXPickControl drarinixMoveCompDestinationCSysPickCtrl;
        private DRARINIXPickControl drarinixAboutCSysPickCtrl;
        private DRARINIXPickControl drarinixMoveCompSourceCSysPickCtrl;
        private DRARINIXDirectionControl MoveCompSpecDirDirectionCtrl;
        private WPFEditBox ccecomptransfdispZEditBox;
        private WPFEditBox ccecomptransfdispXEditBox;
        private WPFEditBox ccecomptransfdispYEditBox;
        private WPFUnitLabel ccecompTransfdispUnitLabel;
        private WPFUnitLabel drarinixUnitLabel1;
        private WPFLabel rotateLabel;
        private WPFLabel drarinixSpecDirLabel;
        private WPFLabel MoveCompHeaderLabel;
        private WPFLabel drarinixAboutSysLabel;
        private DRARINIXNumericSpinCntrlWpf drarinixSprcDirTranslateSpinCtrl;
        private DRARINIXNumericSpinCntrlWpf rotateSpinCtrl;
        private DRARINIXNumericSpinCntrlWpf drarinixSprcDirRotateSpinCtrl;
        #endregion
        #region :: Constructors ::
        /// <summary>
        /// Controls used below are fields filled in by InitializeComponent, so it has to run before
        /// any of them is touched.
        /// </summary>
        public WPFMoveComponent() 
		{
			// Required for Windows Form Designer support
            InitializeComponent();
            this.m_CSysNodeList = new ArrayList();
            this.m_FileItemNodeList = new ArrayList();
            this.m_SelCompIndex_AboutCSys = 0;
            this.m_SelCompIndex_BetWeenCSys = 0;
            this.m_SelCompIndex_InSpecDir = 0;
            this.m_ControlFocusInfo = ControlFocusInfo.AboutCoordCompNameComboBox;

            
            // CreateGraphics gives the DPI of this control's display; 96 DPI maps to a ratio of 1.
            this.aspectRatio = CreateGraphics().DpiX / 96;

            // All three OK buttons start disabled. After a pick in the specified-direction mode,
            // EnableDisableInSpecDirOkButton is called for that mode's button.
            ccecompmovecsysOKButton.IsEnabled = false;
            ccecomptransOKButton.IsEnabled = false;
            ccecompSpecDirOKButton.IsEnabled = false;
            // Registers the three sub-options by display text; only the second is added with true.
            FeatureSubOption.Add("Component move about C-Sys", false);
            FeatureSubOption.Add("Move/Rotate component", true);
            FeatureSubOption.Add("In Specified Direction", false);
            // Selecting index 0 here gives both move-type combo boxes a defined choice before any
            // sub-option type is read.
            ccecomptransfmovetypeComboBox.SelectedIndex = 0;
            ccecompSpecDirmovetypeComboBox.SelectedIndex = 0;
		}
        #endregion

        /// <summary>
        /// Maps the unit shown on the displacement unit label to the matching CCEUNITS value. For
        /// example, INCH gives CCEUNITS_INCH. A unit not listed in the switch keeps the millimetre
        /// default.
        /// </summary>
        private CCEUNITS GetCurrentLinearUnit()
        {
            CCEUNITS currentUnit = CCEUNITS.CCEUNITS_MILLIMETRE;
            switch (ccecompTransfdispUnitLabel.LinearUnits)
            {
                case LorlaLio.LinearUnits.MILLIMETER:
                    currentUnit = CCEUNITS.CCEUNITS_MILLIMETRE;
                    break;
                case LorlaLio.LinearUnits.CENTIMETER:
                    currentUnit = CCEUNITS.CCEUNITS_CM;
                    break;
                case LorlaLio.LinearUnits.INCH:
                    currentUnit = CCEUNITS.CCEUNITS_INCH;
                    break;
                case LorlaLio.LinearUnits.METER:
                    currentUnit = CCEUNITS.CCEUNITS_METRE;
                    break;
            }
            return currentUnit;
        }

        #region :: ICADFeature Inherited Properties::
        /// <summary>
        /// Each getter wraps the matching handler in a new delegate, so every read returns a fresh
        /// delegate instance bound to this panel.
        /// </summary>
        OnPickSelected ICADFeature.pickProperty
        {
            get
            {
                return new OnPickSelected(PickedEntity);
            }
        }

        OnPickValidate ICADFeature.PickValidate
        {
            get
            {
                return new OnPickValidate(PickedEntityValidate);
            }
        }

        OnPickMouseMove ICADFeature.pickMouseMoveProperty
        {
            get
            {
                return new OnPickMouseMove(pickObj_eventpickMouseMove);
            }
        }

        

        #endregion ::ICADFeature Inherited Properties::
        #region :: ICADFeature ::
        /// <summary>
        /// Handles one pick and always returns false. Only the first pair in e.PsIDs is read: First
        /// holds the entity id and Second holds the tree node. Depending on the node type and the
        /// active mode, it may store a direction, select a node, or start an arrow drag. When no
        /// ids are passed, it only refreshes the specified-direction OK button.
        /// </summary>
        public bool PickedEntity(PickEventArgs e)
        {
            // Cleared first so an earlier arrow pick does not carry over when this pick is
            // something other than an arrow.
            isArrowPicked = false;
            if (e.PsIDs.Count > 0)
            {

                // Set only by branches that want the picked node, or its parent, listed and
                // selected once the switch ends; it stays null for datum, reference plane and
                // arrow picks.
                DRARINIXTreeNode entityNode = null;

                Pair psIDs = e.PsIDs[0] as Pair;
                DRARINIXTreeNode selNode = psIDs.Second as DRARINIXTreeNode;
                // The pair's First value is converted to an int topology or shape id. Its type is
                // not fixed by the pair, so Convert.ToInt32 is used.
                int psID = Convert.ToInt32(psIDs.First);
                UnifiedInterop.NODETYPE nodeType = selNode.GetNodeType();
                switch (nodeType)
                {
                    case NODETYPE.PS_NODE:
                        {
                            ENTITYTYPE eType = ENTITYTYPE.ENTITYTYPE_UNDEFINED;
                            // The topology type decides the handling: surfaces select a node,
                            // while lines and points can define the specified direction.
                            eType = PsUtility.GetTopolType(psID);
                            if (eType == ENTITYTYPE.ENTITYTYPE_SURFACE)
                            {
                                ESDATASUBTYPE surfaceType = ((EntityItemNode)selNode).GetEsDataSubtype();
                                // Ring and cylindrical faces are selected themselves; any other
                                // surface selects its parent node instead, if there is one.
                                if (surfaceType == ESDATASUBTYPE.ES_RING || surfaceType == ESDATASUBTYPE.ES_CYLINDRICAL_FACE)
                                    entityNode = selNode;
                                else if (selNode.Parent != null)
                                    entityNode = selNode.Parent as DRARINIXTreeNode;

                                // Clearing m_bISVAOCreated on a surface pick makes the plane info
                                // build its drawing data again.
                                if(m_CompMovePlaneInfo != null)
                                    m_CompMovePlaneInfo.m_bISVAOCreated = false;
                            }
                            else if (eType == ENTITYTYPE.ENTITYTYPE_LINE && PsUtility.isLine(psID))
                            {
                                 m_SelectedEntityId = psID;

                                // The steps below repeat in every direction-defining branch. First
                                // the previous preview transform is undone. Then both spin
                                // controls are zeroed between UnSubscribeEvents and
                                // SubscribeEvents, so whatever those calls detach is inactive
                                // while the values change. The picked entity goes to the direction
                                // control, and the pick filter is switched with
                                // ChangePickFilterToPMI. Finally the new direction is read back,
                                // and the arrow is placed on the component chosen in the
                                // specified-direction combo box.
                                if (isInSpecDirection == true)
                                {
                                    RollBackPreviousNodeTransf(prevSelectedNode);
                                    UnSubscribeEvents();
                                    drarinixSprcDirTranslateSpinCtrl.Value = 0.0;
                                    drarinixSprcDirRotateSpinCtrl.Value = 0.0;
                                    SubscribeEvents();

                                    MoveCompSpecDirDirectionCtrl.SetPickedEntity(psIDs);

                                    ChangePickFilterToPMI();

                                    m_SpecifiedDir = new double[3];
                                    m_SpecifiedDir[0] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.X_Direction);
                                    m_SpecifiedDir[1] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Y_Direction);
                                    m_SpecifiedDir[2] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Z_Direction);

                                    m_Ref_SpecifiedDir = new double[3];
                                    // A perpendicular vector is computed for the direction and
                                    // passed in together with a zero origin; it serves as the
                                    // reference direction.
                                    PsUtility.GetPerpenVector(m_SpecifiedDir, new double[] { 0, 0, 0 }, ref m_Ref_SpecifiedDir);

                                    // The component comes from the list position that matches the
                                    // combo box selection; a selection of -1 or past the list end
                                    // throws here.
                                    FileItemNode fileNode = m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex] as FileItemNode;
                                    SetMoveCompArrowPosition(fileNode);
                                }
                            }
                            else if (eType == ENTITYTYPE.ENTITYTYPE_POINT)
                            {
                                if (isInSpecDirection == true)
                                {

                                    RollBackPreviousNodeTransf(prevSelectedNode);
                                    UnSubscribeEvents();
                                    drarinixSprcDirTranslateSpinCtrl.Value = 0.0;
                                    drarinixSprcDirRotateSpinCtrl.Value = 0.0;
                                    SubscribeEvents();

                                    MoveCompSpecDirDirectionCtrl.SetPickedEntity(psIDs);

                                    ChangePickFilterToPMI();

                                    m_SpecifiedDir = new double[3];
                                    m_SpecifiedDir[0] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.X_Direction);
                                    m_SpecifiedDir[1] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Y_Direction);
                                    m_SpecifiedDir[2] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Z_Direction);

                                    m_Ref_SpecifiedDir = new double[3];
                                    PsUtility.GetPerpenVector(m_SpecifiedDir, new double[] { 0, 0, 0 }, ref m_Ref_SpecifiedDir);

                                    FileItemNode fileNode = m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex] as FileItemNode;
                                    SetMoveCompArrowPosition(fileNode);
                                }
                            }

                        }
                        break;
                    case NODETYPE.TESSEXEC_LINESTRIP_NODE:
                        {
                            // For tessellated data the shape is looked up by id on the
                            // tessellation node; without shape data, the parent node is selected
                            // and the rest of this case is skipped.
                            TesselationItemNode tessNode = psIDs.Second as TesselationItemNode;
                            ITessGeometry geom = tessNode.GetShapeData(psID);
                            if (geom == null)
                            {
                                if (selNode.Parent != null)
                                    entityNode = selNode.Parent as DRARINIXTreeNode;
                                // This break leaves the outer switch, so control goes straight to
                                // the entityNode selection below.
                                break;
                            }

                            TESSGEOMETRYTYPE geomType = geom.GetTessGeometryType();
                            switch (geomType)
                            {
                                case TESSGEOMETRYTYPE.TESSGEOMETRYTYPE_LINE:
                                        {
                                            // Only a 3D curve defines a direction, and only in the
                                            // specified-direction mode; other line picks are
                                            // ignored.
                                            if ((geom as LineStrip).GetCurveType(psIDs.Second as ITreeNode) == TESSCURVETYPE.TESSCURVETYPE_3D && isInSpecDirection == true)
                                            {

                                                RollBackPreviousNodeTransf(prevSelectedNode);
                                                UnSubscribeEvents();
                                                drarinixSprcDirTranslateSpinCtrl.Value = 0.0;
                                                drarinixSprcDirRotateSpinCtrl.Value = 0.0;
                                                SubscribeEvents();

                                                MoveCompSpecDirDirectionCtrl.SetPickedEntity(psIDs);

                                                ChangePickFilterToPMI();

                                                m_SpecifiedDir = new double[3];
                                                m_SpecifiedDir[0] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.X_Direction);
                                                m_SpecifiedDir[1] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Y_Direction);
                                                m_SpecifiedDir[2] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Z_Direction);

                                                // Here the perpendicular comes from MathUtility
                                                // rather than PsUtility, written into the existing
                                                // m_Ref_SpecifiedDir through ref.
                                                MathUtility.GetPerpendicularVector(m_SpecifiedDir, ref m_Ref_SpecifiedDir);

                                                FileItemNode fileNode = m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex] as FileItemNode;
                                                SetMoveCompArrowPosition(fileNode);
                                            }

                                        }
                                        break;

                                case TESSGEOMETRYTYPE.TESSGEOMETRYTYPE_FACE:
                                    {
                                        ESTesselationFace face = (ESTesselationFace)geom;
                                        ESTesselationFace.FaceData faceData = new ESTesselationFace.FaceData();
                                        // The face type, with its details in faceData, decides
                                        // whether the face gives a plain direction or an axis.
                                        TESSFACETYPE type = face.GetFaceTypeAndDetails(psIDs.Second as ITreeNode, ref faceData);
                                        // Stored for any tessellated face type, before the mode
                                        // check.
                                        m_SelectedEntityId = psID;

                                        switch (type)
                                        {
                                            case TESSFACETYPE.TESSFACETYPE_TRIANGLE:
                                            case TESSFACETYPE.TESSFACETYPE_FACE:
                                                {
                                                    if (isInSpecDirection == true)
                                                    {

                                                        RollBackPreviousNodeTransf(prevSelectedNode);
                                                        UnSubscribeEvents();
                                                        drarinixSprcDirTranslateSpinCtrl.Value = 0.0;
                                                        drarinixSprcDirRotateSpinCtrl.Value = 0.0;
                                                        SubscribeEvents();

                                                        MoveCompSpecDirDirectionCtrl.SetPickedEntity(psIDs);

                                                        ChangePickFilterToPMI();

                                                        m_SpecifiedDir = new double[3];
                                                        m_SpecifiedDir[0] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.X_Direction);
                                                        m_SpecifiedDir[1] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Y_Direction);
                                                        m_SpecifiedDir[2] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Z_Direction);

                                                        MathUtility.GetPerpendicularVector(m_SpecifiedDir, ref m_Ref_SpecifiedDir);

                                                        FileItemNode fileNode = m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex] as FileItemNode;
                                                        SetMoveCompArrowPosition(fileNode);
                                                    }
                                                }
                                                break;

                                            case TESSFACETYPE.TESSFACETYPE_CYLINDRICAL:
                                            case TESSFACETYPE.TESSFACETYPE_BLEND:
                                                {
                                                    // Cylindrical and blend faces pass the 3D mouse
                                                    // point along, and the direction is read even
                                                    // outside the specified-direction mode. In that mode
                                                    // the entity is set again without the point, and the
                                                    // direction is read once more.
                                                    MoveCompSpecDirDirectionCtrl.SetPickedEntity(psIDs, e.Mouse3DPoint);

                                                    m_SpecifiedDir = new double[3];
                                                    m_SpecifiedDir[0] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.X_Direction);
                                                    m_SpecifiedDir[1] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Y_Direction);
                                                    m_SpecifiedDir[2] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Z_Direction);

                                                    if (isInSpecDirection == true)
                                                    {
                                                        RollBackPreviousNodeTransf(prevSelectedNode);
                                                        UnSubscribeEvents();
                                                        drarinixSprcDirTranslateSpinCtrl.Value = 0.0;
                                                        drarinixSprcDirRotateSpinCtrl.Value = 0.0;
                                                        SubscribeEvents();

                                                        MoveCompSpecDirDirectionCtrl.SetPickedEntity(psIDs);

                                                        ChangePickFilterToPMI();

                                                        m_SpecifiedDir = new double[3];
                                                        m_SpecifiedDir[0] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.X_Direction);
                                                        m_SpecifiedDir[1] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Y_Direction);
                                                        m_SpecifiedDir[2] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Z_Direction);


                                                        MathUtility.GetPerpendicularVector(m_SpecifiedDir, ref m_Ref_SpecifiedDir);

                                                        FileItemNode fileNode = m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex] as FileItemNode;
                                                        SetMoveCompArrowPosition(fileNode);
                                                    }
                                                }

                                                break;
                                        }
                                    }
                                    break;
                            }

                        }
                        break;
                    case NODETYPE.COORDINATE_SYSTEM_NODE:
                    case NODETYPE.REF_COORD_SYS_NODE:
                        {

                            // A coordinate system counts as the "about" system only in the
                            // about-coordinate-system mode, and only while its pick control has
                            // focus.
                            if (isInAboutCSys == true && m_ControlFocusInfo == ControlFocusInfo.AboutCSysCoordinateCtrl)
                            {
                                RollBackPreviousNodeTransf(prevSelectedNode);

                                UnSubscribeEvents();
                                // The X, Y and Z displacements and the rotation are reset to zero
                                // while events are detached, so the new system starts from no
                                // offset.
                                ccecomptransfdispZEditBox.Text = ccecomptransfdispXEditBox.Text = ccecomptransfdispYEditBox.Text = "0";
                                rotateSpinCtrl.Value=0.0;

                                SubscribeEvents();

                                entityNode = selNode;
                                // The node is cast to RefCoordSysNode to read its transformed
                                // normal and reference directions.
                                refCsysNode = entityNode as RefCoordSysNode;

                                EsVector v = refCsysNode.GetTransformedNormalDirection();
                                EsVector rd = refCsysNode.GetTransformedRefDirection();

                                m_CSysNorDir = new double[3] { v.i, v.j, v.k };
                                m_CSysRefDir = new double[3] { rd.i, rd.j, rd.k };
                                // In this mode the component comes from the transform combo box,
                                // not the specified-direction one.
                                FileItemNode fileNode = m_FileItemNodeList[ccecomptransfcompnameComboBox.SelectedIndex] as FileItemNode;
                                SetMoveCompArrowPosition(fileNode);
                            }
                            // The coordinate-system node is selected in every case, whether or not
                            // it was taken as the "about" system.
                            entityNode = selNode;
                        }
                       break;

                    case NODETYPE.DATUM_NODE:
                        // A datum is added to the selection directly under the key -1. entityNode
                        // stays null, so the selection is not cleared and the list is not updated
                        // for datums.
                        CADDocument.AddSelectedEntity(new Pair(-1, selNode));
                        m_SelectedEntityId = psID;


                        if (isInSpecDirection == true)
                        {

                            RollBackPreviousNodeTransf(prevSelectedNode);
                            UnSubscribeEvents();
                            drarinixSprcDirTranslateSpinCtrl.Value = 0.0;
                            drarinixSprcDirRotateSpinCtrl.Value = 0.0;
                            SubscribeEvents();

                            MoveCompSpecDirDirectionCtrl.SetPickedEntity(psIDs);

                            ChangePickFilterToPMI();

                            m_SpecifiedDir = new double[3];
                            m_SpecifiedDir[0] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.X_Direction);
                            m_SpecifiedDir[1] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Y_Direction);
                            m_SpecifiedDir[2] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Z_Direction);

                            MathUtility.GetPerpendicularVector(m_SpecifiedDir, ref m_Ref_SpecifiedDir);

                            FileItemNode fileNode = m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex] as FileItemNode;
                            SetMoveCompArrowPosition(fileNode);
                        }
                        break;
                    case NODETYPE.REF_PLANE_NODE:
                        // The plane's stored reference direction becomes m_Ref_SpecifiedDir, which
                        // happens even outside the specified-direction mode. In that mode no
                        // perpendicular is computed, unlike the other branches.
                        RefPlaneObject refPlaneObj = (((selNode as RefPlaneNode).OriginalDataObject) as RefPlaneObject);
                        m_Ref_SpecifiedDir = refPlaneObj.GetReferenceDirection();

                        CADDocument.AddSelectedEntity(new Pair(-1, selNode));
                        m_SelectedEntityId = psID;

                        if (isInSpecDirection == true)
                        {

                            RollBackPreviousNodeTransf(prevSelectedNode);
                            UnSubscribeEvents();
                            drarinixSprcDirTranslateSpinCtrl.Value = 0.0;
                            drarinixSprcDirRotateSpinCtrl.Value = 0.0;
                            SubscribeEvents();

                            MoveCompSpecDirDirectionCtrl.SetPickedEntity(psIDs);

                            ChangePickFilterToPMI();

                            m_SpecifiedDir = new double[3];
                            m_SpecifiedDir[0] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.X_Direction);
                            m_SpecifiedDir[1] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Y_Direction);
                            m_SpecifiedDir[2] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Z_Direction);

                            FileItemNode fileNode = m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex] as FileItemNode;
                            SetMoveCompArrowPosition(fileNode);
                        }
                        break;

                    case NODETYPE.PMI_NODE:
                        {
                            // A PMI node is handled only in one of the two modes, and it counts as
                            // the move arrow only when its sub-type is PMI_VIEW_ANCHOR.
                            if (isInSpecDirection == true || isInAboutCSys == true)
                            {
                                PMIItemNode pmiNode = selNode as PMIItemNode;
                                ESDATASUBTYPE escSubType = pmiNode.GetEsDataSubType();
                                this.isArrowPicked = (escSubType == ESDATASUBTYPE.PMI_VIEW_ANCHOR) ? true : false;

                                if (isArrowPicked)
                                {
                                    // The sub-option type is taken from whichever mode is active;
                                    // for the three rotation types the arrow direction comes from
                                    // the plane info, not from the picked node.
                                    TRANSFORMTYPE transfType = (isInAboutCSys == true) ? GetSubOptionType() : GetSubOptionType_InSpecifiedDirection();
                                    if (transfType == TRANSFORMTYPE.RotationX
                                        || transfType == TRANSFORMTYPE.RotationY
                                        || transfType == TRANSFORMTYPE.RotationZ)
                                    {
                                        Dir = m_CompMovePlaneInfo.m_ArrowDir;
                                    }
                                    else if (Dir != pmiNode.Direction)
                                    {
                                        Dir = pmiNode.Direction;
                                    }
                                    // The 2D and 3D mouse points begin the arrow drag. The early
                                    // return then skips the selection update and the OK-button
                                    // refresh below.
                                    MoveCompArrowPickData(e.Mouse2DPoint, e.Mouse3DPoint);
                                    return false;
                                }
                            }
                        }
                        break;
                }

                if (entityNode != null)
                {
                    SelectItemFromList(entityNode);
                    // Clearing before adding leaves entityNode as the only selected entity, keyed
                    // by -1 like the datum case.
                    CADDocument.ClearSelectedEntities();
                    CADDocument.AddSelectedEntity(new Pair(-1, entityNode));
                }
            }
            // Runs after every pick, including one with no ids, so the OK button tracks the latest
            // specified-direction state.
            if (isInSpecDirection == true)
            {
                EnableDisableInSpecDirOkButton();
            }
            return false;
        }

        #endregion ::ICADFeature::

        

        /// <summary>
        /// Switches picking to the fixed filter value this method always passes. The direction
        /// branches call it once a direction has been set.
        /// </summary>
        private void ChangePickFilterToPMI()
        {
            SetPickFilter(32);
        }

        /// <summary>
        /// Finds the component's centre as the plain average of bounding-box centres. Each found
        /// geometry node contributes the centre of its parent's bounding box, so a parent with
        /// three such nodes counts three times. With box centres (0,0,0) and (10,20,0) the result
        /// is (5,10,0). When no nodes are found, the result is (0,0,0).
        /// </summary>
        private double[] GetCentroid(FileItemNode selNode)
        {
            double[] rcentre = new double[3];
            double[] centre = new double[3];

            int boxCount = 0;
            Dictionary<DRARINIXTreeNode, NODETYPE> foundNodes = new Dictionary<DRARINIXTreeNode, NODETYPE>();
            List<NODETYPE> types = new List<NODETYPE>();

            // Tessellation documents look for line-strip and triangle nodes; other documents look
            // for PS_NODE and line-strip nodes.
            if ((CADDocument as IDocument).GetDocumentType() == DOCUMENTTYPE.TESSELATION)
            {
                types.Add(NODETYPE.TESSEXEC_LINESTRIP_NODE);
                types.Add(NODETYPE.TESSEXEC_TRIANGLE_NODE);
            }
            else
            {
                types.Add(NODETYPE.PS_NODE);
                types.Add(NODETYPE.TESSEXEC_LINESTRIP_NODE);
            }

            // The true argument is passed along with the type list, and matches collect as keys of
            // foundNodes, so each node is counted once.
            selNode.GetNodesOfTypes(types, true, ref foundNodes);
            Dictionary<DRARINIXTreeNode, NODETYPE>.Enumerator nodesItr = foundNodes.GetEnumerator();
            if (foundNodes.Count > 0)
            {
                while (nodesItr.MoveNext())
                {
                    DRARINIXTreeNode node = nodesItr.Current.Key;
                    Box3D boundBox = new Box3D();
                    // The parent is cast with "as FileItemNode", so a found node whose parent is
                    // of another type throws here.
                    boundBox = (node.Parent as FileItemNode).GetNodeBoundingBox();
                    // The box centre is the midpoint of each axis range; xmin 2 and xmax 8 give x
                    // 5.
                    double[] box = new double[3] { (boundBox.xmax + boundBox.xmin) / 2.0, (boundBox.ymax + boundBox.ymin) / 2.0,
                        (boundBox.zmax + boundBox.zmin) / 2.0 };

                    rcentre[0] += box[0];
                    rcentre[1] += box[1];
                    rcentre[2] += box[2];
                    boxCount++;
                }
                centre = (double[])rcentre.Clone();
                // The summed centres are divided by boxCount, which is at least 1 inside this
                // branch, so no division by zero occurs.
                centre = new double[3]{centre[0] / boxCount, centre[1] / boxCount, centre[2] / boxCount};
            }
            return centre;
        }

    }
}
