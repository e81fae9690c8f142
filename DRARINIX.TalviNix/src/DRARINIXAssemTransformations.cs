/*
 * Drives a panel that moves or rotates a chosen component of an assembly in one of three
 * sub-options: about a coordinate system, between coordinate systems, or in a specified direction.
 * The constructor builds the controls, disables the three OK buttons and registers the
 * sub-options. The host reaches the pick handlers through the ICADFeature properties. PickedEntity
 * then routes each pick by node type: it captures a direction, a coordinate system or an arrow
 * drag, rolls back the previous preview transform, and repositions the move arrow on the component
 * selected in the matching combo box. The isInSpecDirection and isInAboutCSys flags decide which
 * branch acts, and each combo box's SelectedIndex is used directly as an index into
 * m_FileItemNodeList. GetCentroid averages the bounding-box centres of a node's geometry.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Web.UI;
using DRARINIX.Drivers;
using UnifiedInterop;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using Infragistics.Win.UltraWinEditors;
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using Infragistics.Win.UltraWinTabControl;
using System.Linq;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using System.Security.Policy;
using DRARINIX.MathUtil;
using System.Windows.Media.Media3D;
using System.Windows.Media;
using DRARINIX.DisplayComponent;
using System.Windows.Input;
using Point = System.Drawing.Point;
using System.Windows.Shapes;
using Path = System.Windows.Shapes.Path;
using System.Windows;
using DRARINIX.DraveTia;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// AssemblyTransformation feature provides the ability to operate transformations on components 
    /// of Main Asem selected in the Component Panel (Browser Dialog).
    /// The components can be Moved/Rotated based on their CSys/NDir/RefDir.
    /// The transformations allowed are Translation,Rotation and Mirroring.
    /// </summary>
    public partial class DRARINIXAssemTransformations : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        #region Constants

        /// <summary>
        /// This defines the length of the arrow on the Selected Line Mouse Pointer.
        /// </summary>
        private const int m_iArrowPixels = 90;

        #endregion

        #region Private member variables

        /// <summary>
        /// m_CSysNodeList contains the list of CSys in the ComboTreeList.
        /// </summary>
        ArrayList m_CSysNodeList;

        /// <summary>
        /// m_FileItemNodeList contains the list of FileItemNodes in the ComboTreeList.
        /// </summary>
        ArrayList m_FileItemNodeList;

        /// <summary>
        /// m_SelCompIndex_AboutCSys is the selected index of m_CSysNodeList.
        /// </summary>
        int m_SelCompIndex_AboutCSys;

        /// <summary>
        /// m_SelCompIndex_BetWeenCSys is the selected index of m_CSysNodeList.
        /// </summary>
        int m_SelCompIndex_BetWeenCSys;

        /// <summary>
        /// m_SelCompIndex_InSpecDir is the selected index of m_CSysNodeList.
        /// </summary>
        int m_SelCompIndex_InSpecDir;

        /// <summary>
        /// m_ControlFocusInfo is used to Identify the Control selected for Editing.
        /// All the PickControls have the value as "AboutCoordCompNameComboBox".
        /// </summary>
        ControlFocusInfo m_ControlFocusInfo;

        /// <summary>
        /// Not read or written by any member in this file.
        /// </summary>
        private bool m_FireValueChanged;

        private DRARINIXTree m_DocumnetTree;
        /// <summary>
        /// Tree nodes picked as the source, destination and pivot coordinate systems for the
        /// between-CSys and about-CSys moves.
        /// </summary>
        private DRARINIXTreeNode m_SourceCSysNode;
        private DRARINIXTreeNode m_DestinationCSysNode;
        private DRARINIXTreeNode m_AboutCSysNode;
        /// <summary>
        /// Screen DPI divided by the 96 DPI baseline, set once in the constructor; at 144 DPI it is
        /// 1.5.
        /// </summary>
        private double aspectRatio;
        /// <summary>
        /// Handles for preview display lists; nothing in this file creates or uses them.
        /// </summary>
        private uint m_PreviewList;
        private uint m_RefEntPreviewList;
        /// <summary>
        /// Direction vector copied from MoveCompSpecDirDirectionCtrl's X/Y/Z components whenever a
        /// direction-defining entity is picked. A new array is allocated on each pick rather than
        /// overwritten in place.
        /// </summary>
        private double[] m_SpecifiedDir;
        /// <summary>
        /// Nullable mode flag. Every test in this file compares it with true, so null behaves like
        /// false.
        /// </summary>
        private bool? isInSpecDirection;
        /// <summary>
        /// Id of the last picked line, face, vertex or plane entity, taken from the first element
        /// of the pick pair.
        /// </summary>
        private int m_SelectedEntityId;
        /// <summary>
        /// Public move-arrow state for the component. PickedEntity reads its m_ArrowDir for
        /// rotations and clears its m_bISVAOCreated flag when a face or edge is picked.
        /// </summary>
        public MoveCompPlane m_CompMovePlaneInfo;
        /// <summary>
        /// Arrow direction currently being dragged. A PMI arrow pick updates it, taking the value
        /// from m_CompMovePlaneInfo for rotations and from the picked PMI node otherwise.
        /// </summary>
        private MoveCompPlane.ArrowDir Dir;
        private uint m_DottedCircleList;
        protected OpenGlDisplayControl m_dispCtrl;
        /// <summary>
        /// Normal and reference directions of the picked reference coordinate system, already
        /// transformed, copied out as plain three-element arrays in the about-CSys branch of
        /// PickedEntity.
        /// </summary>
        private double[] m_CSysNorDir;
        private double[] m_CSysRefDir;
        /// <summary>
        /// Second direction paired with m_SpecifiedDir. Most branches compute it as a vector
        /// perpendicular to m_SpecifiedDir, but a reference-plane pick takes it from the plane's
        /// own reference direction instead.
        /// </summary>
        private double[] m_Ref_SpecifiedDir;
        private double[] m_cog;
        /// <summary>
        /// Nullable about-CSys mode flag. Like isInSpecDirection, only a value of true enables the
        /// about-CSys branches.
        /// </summary>
        private bool? isInAboutCSys;
        private double[] startPoint_2D;
        private double[] startPoint_3D;
        private double xRatio;
        private double yRatio;
        /// <summary>
        /// Reset to false at the start of every pick and set true only when a PMI arrow of
        /// coordinate-system subtype is hit.
        /// </summary>
        private bool isArrowPicked;
        private RefCoordSysNode refCsysNode;
        /// <summary>
        /// Node whose preview transform is undone by RollBackPreviousNodeTransf before a new
        /// direction or coordinate system is taken.
        /// </summary>
        private DRARINIXTreeNode prevSelectedNode;
        private double[,] PrevTransformationMatrix;
        private double[,] RollBackTransformationMatrix;
        private double dFontSize;
        private double boxLength;
        private PMIItemNode m_pmiSectionArrowX;
        private PMIItemNode m_pmiSectionArrowY;
        private PMIItemNode m_pmiSectionArrowZ;
        private PMIItemNode m_pmiMoveCompArrow;
        private double m_dOriginalTextWidth;

        /// <summary>
        /// Starts empty so it can be filled without a null check.
        /// </summary>
        private List<DRARINIXTreeNode> m_NodesToTransform = new List<DRARINIXTreeNode>();
        private float[] m_PreviewColor = new float[] { 0f, 0.5f, 0.5f, 0.5f };
        /// <summary>
        /// Default unit. GetCurrentLinearUnit also falls back to millimetres when the label's unit
        /// is not recognised.
        /// </summary>
        private CCEUNITS m_CurrentUnit = CCEUNITS.MILLIMETER;
        private double[] screenX = new double[3];
        private double[] screenY = new double[3];
        private double[] screenZ = new double[3];
        private double[] projNormal = new double[3];
        private double ConvFactor = 1000d;
        private double[] picked3Dpt = new double[3];
        private double dMinRadius = 1d;

        #endregion

        #region Controls

        private IContainer components;
        private UltraTabPageControl ultraTabPageControl2;
        private DRARINIXTabControl drarinixTabControl1;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabPageControl ultraTabPageControl3;
        private DRARINIXPanel drarinixBetweenCSysBGPanel;
        private DRARINIXPickCtrl drarinixMoveCompSourceCSysPickCtrl;
        private DRARINIXGroupBox insertToGroupBox;
        private DRARINIXComboBox ccecompmovecsyscompnameComboBox;
        protected DRARINIXButton ccecompmovecsyscancelButton;
        protected DRARINIXButton ccecompmovecsysOKButton;
        private DRARINIXPickCtrl drarinixMoveCompDestinationCSysPickCtrl;
        private DRARINIXPanel drarinixAboutCSysBGPanel;
        private DRARINIXGroupBox drarinixGroupBox2;
        private DRARINIXComboBox ccecomptransfcompnameComboBox;
        protected DRARINIXButton ccecomptransCancelButton;
        protected DRARINIXButton ccecomptransOKButton;
        private DRARINIXGroupBox MoveCompMoveTypeGroupBox;
        private DRARINIXComboBox ccecomptransfmovetypeComboBox;
        private DRARINIXPickCtrl drarinixAboutCSysPickCtrl;
        private DRARINIXTabControl moveTypeTabCtrl;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private UltraTabPageControl ultraTabPageControl4;
        private DRARINIXEditBox ccecomptransfdispZEditBox;
        private DRARINIXEditBox ccecomptransfdispXEditBox;
        private DRARINIXEditBox ccecomptransfdispYEditBox;
        private DRARINIXUnitLabel ccecompTransfdispUnitLabel;
        private UltraTabPageControl ultraTabPageControl5;
        private DRARINIXLabel rotateLabel;
        private DRARINIXNumericSpinControl rotateSpinCtrl;
        private DRARINIXLabel MoveCompHeaderLabel;
        public DRARINIXButton headerCancelButton;
        private DRARINIXLabel drarinixAboutSysLabel;
        public DRARINIXButton drarinixButton1;
        private UltraTabPageControl ultraTabPageControl6;
        private DRARINIXPanel drarinixSpecDirBGPanel;
        private DRARINIXGroupBox MoveCompSpecDirMoveTypeGroupBox;
        private DRARINIXTabControl drarinixTabControl2;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage3;
        private UltraTabPageControl ultraTabPageControl7;
        private DRARINIXNumericSpinControl drarinixSprcDirTranslateSpinCtrl;
        private DRARINIXUnitLabel drarinixUnitLabel1;
        private UltraTabPageControl ultraTabPageControl8;
        private DRARINIXNumericSpinControl drarinixSprcDirRotateSpinCtrl;
        private DRARINIXComboBox ccecompSpecDirmovetypeComboBox;
        private DRARINIXLabel drarinixSpecDirLabel;
        public DRARINIXButton drarinixButton2;
        private DRARINIXGroupBox drarinixGroupBox1;
        private DRARINIXComboBox ccecompInSpecDircompnameComboBox;
        protected DRARINIXButton ccecompSpecDirCancelButton;
        protected DRARINIXButton ccecompSpecDirOKButton;
        private DRARINIXDirectionCtrl MoveCompSpecDirDirectionCtrl;

        #endregion

        #region Initialize

        /// <summary>
        /// Create the AssemblyTransformation feature
        /// </summary>
        public DRARINIXAssemTransformations()
        {
            // Must run first: every later statement in the constructor touches a control that
            // InitializeComponent creates.
            InitializeComponent();

            m_CSysNodeList = new ArrayList();
            m_FileItemNodeList = new ArrayList();
            
            // All three combo selections start at the first component, which matches index 0 of
            // m_FileItemNodeList.
            m_SelCompIndex_AboutCSys = 0;
            m_SelCompIndex_BetWeenCSys = 0;
            m_SelCompIndex_InSpecDir = 0;

            // Focus starts on the about-CSys component combo. PickedEntity's coordinate-system
            // branch acts only after focus moves to AboutCSysCoordinateCtrl.
            m_ControlFocusInfo = ControlFocusInfo.AboutCoordCompNameComboBox;

            // DpiX is a float. The division by 96 yields the scale relative to standard DPI, for
            // example 120 / 96 = 1.25.
            aspectRatio = (CreateGraphics().DpiX / 96);

            // Disable OK button
            ccecompmovecsysOKButton.Enabled = false;

            // OK stays disabled until a valid pick. In the specified-direction mode,
            // EnableDisableInSpecDirOkButton re-evaluates it after every pick.
            ccecomptransOKButton.Enabled = false;

            ccecompSpecDirOKButton.Enabled = false;

            // Specify sub option
            FeatureSubOption.Add("Component move about C-Sys", false);
            // Of the three sub-options, only this one is registered with a true flag.
            FeatureSubOption.Add("Move/Rotate component", true);
            FeatureSubOption.Add("In Specified Direction", false);

            //by default select first option as Rotation
            ccecomptransfmovetypeComboBox.SelectedIndex = 0;
            // Also starts the specified-direction move-type combo on its first entry, matching the
            // about-CSys combo above.
            ccecompSpecDirmovetypeComboBox.SelectedIndex = 0;
        }

        #endregion

        /// <summary>
        /// Returns the unit matching the linear unit of the displacement unit label.
        /// </summary>
        /// <returns></returns>
        private CCEUNITS GetCurrentLinearUnit()
        {
            // Default for any LinearUnits value without a case below, so an unmapped label unit
            // yields MILLIMETER.
            CCEUNITS unit = CCEUNITS.MILLIMETER;
            // Maps the label's LinearUnits enum onto the CCEUNITS enum one to one; only these four
            // units are handled.
            switch (ccecompTransfdispUnitLabel.LinearUnits)
            {
                case LinearUnits.Centimeter:
                    unit = CCEUNITS.CENTIMETER;
                    break;
                case LinearUnits.Meter:
                    unit = CCEUNITS.METER;
                    break;
                case LinearUnits.Millimeter:
                    unit = CCEUNITS.MILLIMETER;
                    break;
                case LinearUnits.Inch:
                    unit = CCEUNITS.INCH;
                    break;
            }
            return unit;
        }

        #region ICADFeature, IFeatureUI Members
        

        /// <summary>
        /// Explicit interface implementation that hands the host a delegate bound to this
        /// instance's PickedEntity, so picks in the view are routed here.
        /// </summary>
        OnPickSelected ICADFeature.pickProperty
        {
            get
            {
                return PickedEntity;
            }
        }

        /// <summary>
        /// Supplies the validation delegate the host calls on a candidate pick.
        /// </summary>
        OnPickValidate ICADFeature.PickValidate
        {
            get
            {
                return PickedEntityValidate;
            }
        }

        /// <summary>
        /// Supplies the delegate the host calls while the mouse moves in pick mode.
        /// </summary>
        OnPickMouseMove ICADFeature.pickMouseMoveProperty
        {
            get
            {
                return pickObj_eventpickMouseMove;
            }            
        }
        #endregion

        #region PickEvents

        /// <summary>
        /// This method is used to capture the picked event
        /// </summary>
        /// <param name="e">Event Data</param>
        /// <returns></returns>
        public bool PickedEntity(PickEventArgs e)
        {
            // Cleared on every pick so an earlier arrow drag never carries over into a non-arrow
            // pick.
            isArrowPicked = false;
            // Only the first entry of PsIDs is used; any further picked entities are ignored. With
            // an empty list the method skips to the final OK-button update.
            if (e.PsIDs.Count > 0)
            {
                DRARINIXTreeNode node = null;                

                // Each pick entry is a Pair: First holds the entity id, and Second holds the tree
                // node it belongs to.
                Pair PsEntity = e.PsIDs[0] as Pair;

                //Get Node and Ps id
                DRARINIXTreeNode piNode = PsEntity.Second as DRARINIXTreeNode;
                var psId = Convert.ToInt32(PsEntity.First);

                // The node type chooses the branch. Only the node assigned to the local 'node'
                // variable is later selected in the browser and the combo box.
                var selectedNodeType = piNode.GetNodeType();
                //Select entity in browser according to different of  the node type
                switch (selectedNodeType)
                {
                    case NODETYPE.ENTITY_INSTANCE:
                        // If ENTITY_INSTANCE, select its parent, which is PART node
                        var enttType = Drivers.PsUtility.GetTopolType(psId);
                        // For a face or edge, the node itself is selected when its subtype is one
                        // of the two face subtypes; otherwise its parent node is selected.
                        if (enttType == ENTITYTYPE.ENTITYTYPE_FACEEDGE)
                        {
                            var esDatasubType = ((EntityItemNode)PsEntity.Second).GetEsDataSubtype();
                            if (esDatasubType == ESDATASUBTYPE.ESDATASUBTYPE_FACE_RDB || esDatasubType == ESDATASUBTYPE.ESDATASUBTYPE_FACE_IDB)
                            {
                                node = piNode;//Face or Edge 
                            }
                            else if (piNode.Parent != null)
                            {
                                //Face or Edge 
                                node = piNode.Parent as DRARINIXTreeNode;
                            }

                            if (m_CompMovePlaneInfo != null)
                            {
                                // Clears the arrow's VAO-created flag on every face or edge pick,
                                // whenever the plane info exists.
                                m_CompMovePlaneInfo.m_bISVAOCreated = false;
                            }

                        }
                        else if (enttType == ENTITYTYPE.ENTITYTYPE_LINE)
                        {
                            // Type is tested twice: the topology type first, then isLine on the
                            // same id, and both must agree before the line is used.
                            if (Drivers.PsUtility.isLine(psId) == true)
                            {
                                m_SelectedEntityId = psId;
                                if (isInSpecDirection == true)
                                {
                                    // Common sequence shared by every direction-defining pick:
                                    // undo the previous preview transform, zero both spinners with
                                    // the value-changed handlers detached, then re-attach them.
                                    // The handlers do not run for the reset to zero.
                                    RollBackPreviousNodeTransf(prevSelectedNode);
                                    UnSubscribeEvents();
                                    drarinixSprcDirTranslateSpinCtrl.ultraNumericEditor1.Value = 0;
                                    drarinixSprcDirRotateSpinCtrl.ultraNumericEditor1.Value = 0;
                                    SubscribeEvents();
                                    //Update Arrow points
                                    MoveCompSpecDirDirectionCtrl.SetPickedEntity(PsEntity);
                                    ChangePickFilterToPMI();
                                    //save data to show trans data in roll back formats
                                    m_SpecifiedDir = new double[3];
                                    m_SpecifiedDir[0] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.X_Direction);
                                    m_SpecifiedDir[1] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Y_Direction);
                                    m_SpecifiedDir[2] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Z_Direction);
                                    m_Ref_SpecifiedDir = new double[3];
                                    // Uses PsUtility.GetPerpendicularVector with a zero second
                                    // vector here. The tessellated, vertex and plane branches
                                    // below compute m_Ref_SpecifiedDir differently.
                                    Drivers.PsUtility.GetPerpenVector(m_SpecifiedDir, new double[3], ref m_Ref_SpecifiedDir);
                                    // SelectedIndex indexes m_FileItemNodeList directly, so the
                                    // combo box and the list must hold the same components in the
                                    // same order, and an item must be selected.
                                    FileItemNode compNode = m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex] as FileItemNode;
                                    SetMoveCompArrowPosition(compNode);

                                }
                            }
                        }
                        else if (enttType == ENTITYTYPE.ENTITYTYPE_COORDINATE_AXIS && isInSpecDirection == true)
                        {
                            //In Aligning with Csys or CSysObj
                            //Update Arrow points 
                            RollBackPreviousNodeTransf(prevSelectedNode);
                            UnSubscribeEvents();
                            drarinixSprcDirTranslateSpinCtrl.ultraNumericEditor1.Value = 0;
                            drarinixSprcDirRotateSpinCtrl.ultraNumericEditor1.Value = 0;
                            SubscribeEvents();
                            MoveCompSpecDirDirectionCtrl.SetPickedEntity(PsEntity);
                            ChangePickFilterToPMI();
                            //save data to show trans data in roll back formats
                            m_SpecifiedDir = new double[3];
                            m_SpecifiedDir[0] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.X_Direction);
                            m_SpecifiedDir[1] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Y_Direction);
                            m_SpecifiedDir[2] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Z_Direction);
                            m_Ref_SpecifiedDir = new double[3];
                            Drivers.PsUtility.GetPerpenVector(m_SpecifiedDir, new double[3], ref m_Ref_SpecifiedDir);
                            FileItemNode compNode = m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex] as FileItemNode;
                            SetMoveCompArrowPosition(compNode);

                        }
                        break;
                    case NODETYPE.POINT:
                        //Get the 3D points from TessGeometry of LayerItem
                        TesselationItemNode localPoint = PsEntity.Second as TesselationItemNode;
                        // Tessellated documents store point and curve shapes on the
                        // TesselationItemNode, looked up by the picked id. When no shape is found,
                        // the parent node is selected instead.
                        ITessGeometry tessGeom = localPoint.GetShapeData(psId);
                        if (tessGeom == null)
                        {
                            // Select corresponding parent node in tree
                            if (piNode.Parent != null)
                                node = piNode.Parent as DRARINIXTreeNode;
                        }
                        else
                        {
                            TESSGEOMETRYTYPE type = tessGeom.GetTessGeometryType();

                            switch (type)
                            {
                                case TESSGEOMETRYTYPE.TESSGEOMETRYTYPE_LINESTRING:
                                    LineStrip lineStrip = tessGeom as LineStrip;
                                    // Only straight line curves act, and only in
                                    // specified-direction mode; all other curve types fall through
                                    // without any effect.
                                    TESSCURVETYPE LineCurveType = lineStrip.GetCurveType(PsEntity.Second as ITreeNode);
                                    switch (LineCurveType)
                                    {
                                        case TESSCURVETYPE.TESSCURVETYPE_LINE:
                                                if (isInSpecDirection == true)
                                                {
                                                    RollBackPreviousNodeTransf(prevSelectedNode);
                                                    UnSubscribeEvents();
                                                    drarinixSprcDirTranslateSpinCtrl.ultraNumericEditor1.Value = 0;
                                                    drarinixSprcDirRotateSpinCtrl.ultraNumericEditor1.Value = 0;
                                                    SubscribeEvents();

                                                    //Update Arrow points
                                                    MoveCompSpecDirDirectionCtrl.SetPickedEntity(PsEntity);
                                                    ChangePickFilterToPMI();
                                                    //save data to show trans data in roll back formats
                                                    m_SpecifiedDir = new double[3];
                                                    m_SpecifiedDir[0] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.X_Direction);
                                                    m_SpecifiedDir[1] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Y_Direction);
                                                    m_SpecifiedDir[2] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Z_Direction);
                                                    // Unlike the B-rep line branch, the perpendicular
                                                    // comes from MathUtility and is written into the
                                                    // existing m_Ref_SpecifiedDir array passed by ref.
                                                    MathUtility.GetPerpendicularVector(m_SpecifiedDir, ref m_Ref_SpecifiedDir);
                                                    FileItemNode compNode = m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex] as FileItemNode;
                                                    SetMoveCompArrowPosition(compNode);

                                            }
                                            break;
                                    }
                                    break;
                                case TESSGEOMETRYTYPE.TESSGEOMETRYTYPE_SURFACE:

                                    ESTesselationFace tessface = (ESTesselationFace)tessGeom;
                                    ESTesselationFace.FaceData faceData = new ESTesselationFace.FaceData();
                                    // Classifies the picked tessellated face. Planar rectangles
                                    // and circles reuse the line handling, while arbitrary planar
                                    // and non-planar faces need the 3D mouse point.
                                    TESSFACETYPE tessFacetype = tessface.GetFaceTypeAndDetails(PsEntity.Second as ITreeNode, ref faceData);
                                    // Records the face id for every surface pick, before the face
                                    // type is checked and whatever the mode.
                                    m_SelectedEntityId = psId;
                                    switch (tessFacetype)
                                    {
                                        case TESSFACETYPE.TESSFACETYPE_PLANAR_RECTANGLE:
                                        case TESSFACETYPE.TESSFACETYPE_PLANAR_CIRCLE:

                                            if (isInSpecDirection == true)
                                            {
                                                RollBackPreviousNodeTransf(prevSelectedNode);
                                                UnSubscribeEvents();
                                                drarinixSprcDirTranslateSpinCtrl.ultraNumericEditor1.Value = 0;
                                                drarinixSprcDirRotateSpinCtrl.ultraNumericEditor1.Value = 0;
                                                SubscribeEvents();
                                                //Update Arrow points
                                                MoveCompSpecDirDirectionCtrl.SetPickedEntity(PsEntity);
                                                ChangePickFilterToPMI();
                                                //save data to show trans data in roll back formats
                                                m_SpecifiedDir = new double[3];
                                                m_SpecifiedDir[0] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.X_Direction);
                                                m_SpecifiedDir[1] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Y_Direction);
                                                m_SpecifiedDir[2] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Z_Direction);
                                                MathUtility.GetPerpendicularVector(m_SpecifiedDir, ref m_Ref_SpecifiedDir);
                                                FileItemNode compNode = m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex] as FileItemNode;
                                                SetMoveCompArrowPosition(compNode);

                                            }
                                            break;
                                        case TESSFACETYPE.TESSFACETYPE_PLANAR_ARBITRARY:
                                        case TESSFACETYPE.TESSFACETYPE_NONPLANAR:
                                           
                                            // For arbitrary or curved faces, the direction depends
                                            // on where the face was hit, so the 3D mouse point is
                                            // passed. m_SpecifiedDir is captured here even outside
                                            // specified-direction mode.
                                            MoveCompSpecDirDirectionCtrl.SetPickedEntity(PsEntity, e.Mouse3DPoint);
                                            m_SpecifiedDir = new double[3];
                                            m_SpecifiedDir[0] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.X_Direction);
                                            m_SpecifiedDir[1] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Y_Direction);
                                            m_SpecifiedDir[2] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Z_Direction);
                                            if (isInSpecDirection == true )
                                            {
                                                RollBackPreviousNodeTransf(prevSelectedNode);
                                                UnSubscribeEvents();
                                                drarinixSprcDirTranslateSpinCtrl.ultraNumericEditor1.Value = 0;
                                                drarinixSprcDirRotateSpinCtrl.ultraNumericEditor1.Value = 0;
                                                SubscribeEvents();
                                                //Update Arrow points
                                                MoveCompSpecDirDirectionCtrl.SetPickedEntity(PsEntity, e.Mouse3DPoint);
                                                ChangePickFilterToPMI();
                                                //save data to show trans data in roll back formats
                                                 m_SpecifiedDir = new double[3];
                                                m_SpecifiedDir[0] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.X_Direction);
                                                m_SpecifiedDir[1] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Y_Direction);
                                                m_SpecifiedDir[2] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Z_Direction);
                                                MathUtility.GetPerpendicularVector(m_SpecifiedDir, ref m_Ref_SpecifiedDir);
                                                FileItemNode compNode = m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex] as FileItemNode;
                                                SetMoveCompArrowPosition(compNode);

                                            }
                                            break;


                                    }

                                    break;
                            }
                        }

                        break;
                    case NODETYPE.COORDSYSOBJECT:
                    case NODETYPE.COORDSYSTEM:
                        //Component selection based on Coordinate system Object or Coord system
                        if (isInAboutCSys == true && m_ControlFocusInfo == ControlFocusInfo.AboutCSysCoordinateCtrl)
                        {
                            RollBackPreviousNodeTransf(prevSelectedNode);
                            //Unsubscribe events
                            UnSubscribeEvents();
                            //Reset to 0
                            ccecomptransfdispYEditBox.Text = ccecomptransfdispXEditBox.Text = ccecomptransfdispZEditBox.Text = "0";
                            rotateSpinCtrl.ultraNumericEditor1.Value = "0";
                            //Subscribe events
                            SubscribeEvents();
                            node = piNode;
                            // The cast assumes both coordinate-system node types are
                            // RefCoordSysNode. The transformed directions become the axes used to
                            // place the move arrow.
                            refCsysNode = node as RefCoordSysNode;
                            EsVector normalDir = refCsysNode.GetTransformedNormalDirection();
                            EsVector refDir = refCsysNode.GetTransformedRefDirection();
                            m_CSysNorDir = new double[] { normalDir.i, normalDir.j, normalDir.k };
                            m_CSysRefDir = new double[] { refDir.i, refDir.j, refDir.k };
                            FileItemNode compNode = m_FileItemNodeList[ccecomptransfcompnameComboBox.SelectedIndex] as FileItemNode;
                            SetMoveCompArrowPosition(compNode);

                        }
                        // Runs whatever the mode, so a picked coordinate system is always selected
                        // in the browser and the combo box.
                        node = piNode;
                        break;
                    case NODETYPE.VERTEX:

                        // Vertices are highlighted directly with a -1 id. The local node stays
                        // null, so the combo box and selection-clearing step after the switch is
                        // skipped.
                        CADDocument.AddSelectedEntity(new Pair(-1, piNode));
                        m_SelectedEntityId = psId;
                        if (isInSpecDirection == true)
                        {
                            RollBackPreviousNodeTransf(prevSelectedNode);
                            UnSubscribeEvents();
                            drarinixSprcDirTranslateSpinCtrl.ultraNumericEditor1.Value = 0;
                            drarinixSprcDirRotateSpinCtrl.ultraNumericEditor1.Value = 0;
                            SubscribeEvents();
                            //Update Arrow points
                            MoveCompSpecDirDirectionCtrl.SetPickedEntity(PsEntity);
                            ChangePickFilterToPMI();
                            //save data to show trans data in roll back formats
                            m_SpecifiedDir = new double[3];
                            m_SpecifiedDir[0] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.X_Direction);
                            m_SpecifiedDir[1] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Y_Direction);
                            m_SpecifiedDir[2] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Z_Direction);
                            MathUtility.GetPerpendicularVector(m_SpecifiedDir, ref m_Ref_SpecifiedDir);
                            FileItemNode compNode = m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex] as FileItemNode;
                            SetMoveCompArrowPosition(compNode);

                        }

                        break;
                    case NODETYPE.COORDSYSTEMOBJECT:
                        RefPlaneObject refplaneObj = ((piNode as RefPlaneNode).OriginalDataObject as RefPlaneObject);
                        // Reference-plane picks take the secondary direction from the plane object
                        // itself before the mode check, so m_Ref_SpecifiedDir changes even outside
                        // specified-direction mode.
                        m_Ref_SpecifiedDir = refplaneObj.GetReferenceDirection();
                        CADDocument.AddSelectedEntity(new Pair(-1, piNode));
                        m_SelectedEntityId = psId;
                        if (isInSpecDirection == true)
                        {
                            RollBackPreviousNodeTransf(prevSelectedNode);
                            UnSubscribeEvents();
                            drarinixSprcDirTranslateSpinCtrl.ultraNumericEditor1.Value = 0;
                            drarinixSprcDirRotateSpinCtrl.ultraNumericEditor1.Value = 0;
                            SubscribeEvents();
                            //Update Arrow points
                            MoveCompSpecDirDirectionCtrl.SetPickedEntity(PsEntity);
                            ChangePickFilterToPMI();
                            //save data to show trans data in roll back formats
                            m_SpecifiedDir = new double[3];
                            m_SpecifiedDir[0] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.X_Direction);
                            m_SpecifiedDir[1] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Y_Direction);
                            m_SpecifiedDir[2] = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Z_Direction);
                            FileItemNode compNode = m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex] as FileItemNode;
                            SetMoveCompArrowPosition(compNode);

                        }
                        break;
                    case NODETYPE.PMIITEM:
                        if (isInSpecDirection == true || isInAboutCSys == true)
                        {
                            var pmiItemNode = piNode as PMIItemNode;
                            var esDataSubType = pmiItemNode.GetEsDataSubType();
                            // A PMI item counts as a drag arrow only when its data subtype is the
                            // coordinate-system-object subtype.
                            isArrowPicked = (esDataSubType == ESDATASUBTYPE.ESDATASUBTYPE_COORDSYSOBJECT) ? true : false;
                            if (isArrowPicked)
                            {
                                // The sub-option is read from the combo box of the active mode.
                                // Rotations keep the arrow direction stored on the plane info,
                                // while translations adopt the picked arrow's direction.
                                var transformationType = isInAboutCSys == true ? GetSubOptionType() : GetSubOptionType_InSpecifiedDirection();
                                if (transformationType == TRANSFORMTYPE.RotationX || transformationType == TRANSFORMTYPE.RotationY || transformationType == TRANSFORMTYPE.RotationZ)
                                {
                                    Dir = m_CompMovePlaneInfo.m_ArrowDir;
                                }
                                else
                                {
                                    if (Dir != pmiItemNode.Direction)
                                    {
                                        Dir = pmiItemNode.Direction;
                                    }

                                }
                                // Hands the 2D and 3D mouse positions to the arrow-drag logic. The
                                // early return skips browser selection and the OK-button update
                                // for arrow picks.
                                MoveCompArrowPickData(e.Mouse2DPoint,e.Mouse3DPoint);
                                return false;
                            }

                        }

                        break;
                    case NODETYPE.ASSEMBLY:                        
                            // Assembly picks are ignored; nothing is selected.
                            break;

                }

                // Only branches that assigned 'node' reach this step. The combo box is synced
                // first, and the view selection is then replaced with this single node.
                if (node != null)
                {
                    // Set component number highlighted in the corresponding combo box
                    SelectItemFromList(node);

                    //Redraw selection color to the selected node
                    CADDocument.ClearSelectedEntities();
                    CADDocument.AddSelectedEntity(new Pair(-1, node));
                }

            }
            // Runs for every call in specified-direction mode, including empty picks, so the OK
            // button always reflects the current state.
            if (isInSpecDirection == true)
            {
                EnableDisableInSpecDirOkButton();
            }
            // Every exit path of this method returns false, including the arrow-pick path above.
            return false;
        }


        private void ChangePickFilterToPMI()
        {
            // Restricts later picks to the filter for the arrow items, so the next click after a
            // direction is set targets the move arrow rather than geometry.
            SetPickFilter(32);
        }

        #endregion        

        /// <summary>
        /// Returns the centroid for the Main Assem
        /// </summary>
        /// <param name="selNode"></param>
        /// <returns></returns>
        private double[] GetCentroid(FileItemNode selNode)
        {
            // Stays {0,0,0} when no matching nodes are found, so an empty component yields the
            // origin instead of a division by zero.
            double[] centroid = new double[3];

            double[] pickedPointCoords = new double[3] { 0, 0, 0 };
            int count = 0;

            Dictionary<DRARINIXTreeNode, NODETYPE> geomResultDict = new Dictionary<DRARINIXTreeNode, NODETYPE>();
            List<NODETYPE> nodetypeList = new List<NODETYPE>();

            // Tessellated documents hold their geometry as POINT/GEOMETRY nodes, while other
            // documents use ENTITY_INSTANCE/POINT nodes. The list passed to the search depends on
            // the document type.
            if ((CADDocument as IDocument).GetDocumentType() == DOCUMENTTYPE.TESSELATION)
            {
                nodetypeList.Add(NODETYPE.POINT);
                nodetypeList.Add(NODETYPE.GEOMETRY);
            }
            else
            {
                nodetypeList.Add(NODETYPE.ENTITY_INSTANCE);
                nodetypeList.Add(NODETYPE.POINT);
            }

            // The node might be PART/ASSEMBLY
            selNode.GetNodesOfTypes(nodetypeList, true, ref geomResultDict);

            Dictionary<DRARINIXTreeNode, NODETYPE>.Enumerator enumerator = geomResultDict.GetEnumerator();

            if (geomResultDict.Count > 0)
            {
                while (enumerator.MoveNext())
                {
                    DRARINIXTreeNode node = enumerator.Current.Key;
                    Box3D nodeBox = new Box3D();
                    // Uses the bounding box of each match's parent, which must be a FileItemNode.
                    // A parent with several matching children is counted once per child, so it
                    // weighs more in the average.
                    nodeBox = (node.Parent as FileItemNode).GetNodeBoundingBox();
                    // Centre of the box as the midpoint of each axis range. For example, x from 2
                    // to 8 gives 5.
                    double[] point3d = new double[] { (nodeBox.xmax + nodeBox.xmin) / 2, (nodeBox.ymax + nodeBox.ymin) / 2, (nodeBox.zmax + nodeBox.zmin) / 2 };
                    pickedPointCoords[0] += point3d[0];
                    pickedPointCoords[1] += point3d[1];
                    pickedPointCoords[2] += point3d[2];
                    count++;
                }
                centroid = (double[])pickedPointCoords.Clone();
                // Divides the summed centres by the match count. Box centres (0,0,0) and (10,4,0)
                // sum to (10,4,0) and average to (5,2,0).
                centroid = new double[] { centroid[0] / count, centroid[1] / count, centroid[2] / count };
            }

            return centroid;
        }


    }
}
