/*
 * Shows geometric properties of whatever the user selects in the model tree or picks in the
 * viewport, as Property/Value rows in a grid, and draws matching highlights (axis lines, normal
 * arrows, planes and dimension arrows) into an OpenGL display list. OnTreeNodeSelected and
 * PickedEntities record the selected node, the picked sub-entity id, the pick point and the
 * current unit factors, then call ComputePropertiesofNodeSelected. That method dispatches by node
 * type to builders that fill a dictionary, hand it to SetInfotoGrid, and store axis end points,
 * face or edge types and a dimension arrow in fields. ReDraw later reads those fields to rebuild
 * the display list, and recomputes the rows first when units or precision changed. SetSubOption
 * switches the pick filter, End resets the shared state, and the save, print and copy handlers
 * read back whatever the grid currently shows.
 */
using System; 
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Web;
using System.Web.UI;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;

using DRARINIX.OpenGL;

using PLMComponents.Parasolid.PK_.Unsafe;
using UnifiedInterop;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.DisplayUtility;
using DRARINIX.Drivers;
using DRARINIX.MathUtil;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXGeometricInfo : CADFeatureBase, IFeatureUI, ITreeEvents, ICADFeature
    {

        /// <summary>
        /// Node whose properties are on display; null whenever nothing is accepted.
        /// OnTreeNodeSelected and PickedEntities set it, and ComputePropertiesofNodeSelected and
        /// ReDraw both branch on its node type, so it must stay in step with m_psID.
        /// </summary>
        private DRARINIXTreeNode m_SelectedNode;
      
        /// <summary>
        /// Topological id of the picked sub-entity inside m_SelectedNode. Zero means the node came
        /// from the tree: entity nodes then use the whole transformed body, point cloud nodes show
        /// nothing, and tessellation nodes fall back to the total surface area.
        /// </summary>
        private int m_psID = 0;

        /// <summary>
        /// World position of the last pick. It is overwritten with the bounding box centre for file
        /// nodes, the location of reference entities and the annotation point of a whole body. It
        /// is the origin of normal arrows and the direction reference for circular edge dimensions.
        /// </summary>
        private double[] m_MousePicked3DPoint = new double[3];
        // Axis coords if any is selected.
        private double[] m_AxisEndLocation = new double[3];
        /// <summary>
        /// Start of the axis line that ReDraw draws. The Vector.FindEndPoint calls write into this
        /// array in place rather than replacing it. Its partner m_AxisEndLocation is the other end
        /// for curved faces, but for planar faces it is replaced by the normal vector itself.
        /// </summary>
        private double[] m_AxisStartLocation = new double[3];

        /// <summary>
        /// Linear display factor as of the last computation. ReDraw compares it with the document's
        /// current value to decide whether the rows must be rebuilt. It is 0 before any selection
        /// and after End.
        /// </summary>
        double m_dLinearConvFactor = 0.0;
        /// <summary>
        /// Angular factor cached for the same comparison in ReDraw. Only the cone semi-angle row is
        /// scaled by the angular factor, so a change here forces a full recomputation anyway.
        /// </summary>
        double m_dAngularConvFactor = 0.0;
        /// <summary>
        /// Bound to the DataSet built in the constructor, so its rows always mirror geomInfoTable.
        /// </summary>
        internal UltraGrid propertiesGrid;
        /// <summary>
        /// Two columns, Property and Value. Each SetInfotoGrid call empties it and refills it, so
        /// only one entity's data is held at a time.
        /// </summary>
        DataTable geomInfoTable = new DataTable("GeomInfo Table");

        private DRARINIXLabel headerLabel;
        protected DRARINIXButton printButton;

        /// <summary>
        /// Face type of the last tessellated face shown. It is written by SetTesselatedEntityInfo
        /// and read by ReDraw to choose between axis line, normal arrow or nothing.
        /// </summary>
        private TESSFACETYPE eTesselationFaceType;
        /// <summary>
        /// Curve type of the last tessellated edge, stored at pick time. ReDraw draws axis
        /// highlights only when this is an arc or a circle.
        /// </summary>
        private TESSCURVETYPE m_eTesselationEdgeType;

        /// <summary>
        /// Document precision as of the last computation, one of the three values ReDraw checks
        /// before recomputing.
        /// </summary>
        int m_iDocumentPrecession = 0;
        /// <summary>
        /// Normalized axis direction of the last circular edge, used as the direction of the arrow
        /// drawn at m_AxisStartLocation. It stays null until a circular edge has been shown.
        /// </summary>
        private double[] m_dArcAxisDir;
        /// <summary>
        /// GL text width captured in Initialize. ReDraw, SetTesslatedEdgeInfo and End all put it
        /// back after using the larger dimension text size.
        /// </summary>
        private double m_dOriginalTextWidth;

        // Start and End points between which the dimension arrow has to be printed
        private double[] m_DimLineStatPoint = new double[3];
        /// <summary>
        /// For a circle both ends lie on the circle, on opposite sides of the centre. For an arc
        /// the line runs from the centre to the picked point.
        /// </summary>
        private double[] m_DimLineEndPoint = new double[3];

        // Dimension text size
        private double m_dDimTextSize = 0.0;

        protected DRARINIXButton saveButton;
        private ContextMenuStrip gridContextMenu;
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem copyAllToolStripMenuItem;
        /// <summary>
        /// Writes the grid as an .xls file in saveButton_Click.
        /// </summary>
        private UltraGridExcelExporter gridExcelExporter;
        /// <summary>
        /// Print document bound to propertiesGrid, with the header text set in InitializeComponent.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGridPrintDocument gridPrintDocument;

        private DRARINIXLabel mainHeaderLabel;
        /// <summary>
        /// Close button placed inside mainHeaderLabel; its click cancels the feature.
        /// </summary>
        public DRARINIXButton ptCloudCloseBtn;
        /// <summary>
        /// Prompt label that fills the panel whenever the grid is hidden.
        /// </summary>
        private DRARINIXLabel drarinixLabel1;
        /// <summary>
        /// Dimension annotation currently shown, drawn by ReDraw through ShowDimensionArrow.
        /// ClearDimArrow releases it, and ConstructDimArrow reuses it once its parameters exist.
        /// </summary>
        private DRARINIXDimensionArrow m_dimArrow;
        // Did the mass calculation src changed during toggling between checkboxes in Completed dialog box.
        // If so display geom info will not refresh the display unnecessarily.
        private bool m_bNeedRefresh;

        /// <summary>
        /// Builds the controls, registers the two sub-options with "All Entities" checked, and
        /// binds the grid. InitializeComponent must run first because propertiesGrid and the
        /// buttons used below are created there. Grid, save and print stay hidden until
        /// SetInfotoGrid receives data.
        /// </summary>
        public DRARINIXGeometricInfo()
            : base()
        {
            InitializeComponent();
            FeatureSubOption.Add("All Entities", true);
            FeatureSubOption.Add("Solids Only", false);
            // Column order matters: SetInfotoGrid writes keys to column 0 and values to column 1,
            // and propertiesGrid_InitializeLayout sizes and locks columns by these indexes.
            geomInfoTable.Columns.Add("Property");
            geomInfoTable.Columns.Add("Value");
            DataSet ds = new DataSet();
            ds.Tables.Add(geomInfoTable);
            // Binding through a DataSet means rows added to geomInfoTable later appear without
            // rebinding.
            propertiesGrid.DataSource = ds;

            propertiesGrid.Visible = false;
            saveButton.Visible = false;
            printButton.Visible = false;

        }

        #region IFeatureUI Members
        /// <summary>
        /// Do whatever needed to initialize the UI when called.
        /// </summary>
        public void Initialize()
        {
            // Makes the feature panel fill its host container.
            this.Dock = DockStyle.Fill;

            // If the document is a point cloud document, the user is interested in the points that can be picked.
            // Therefore we need to set the filter.
            if (Document.GetDocumentType() == DOCUMENTTYPE.POINTCLOUD)
                SetPickFilter(0xe1);

            // If the document is a Tesselation document, the user is interested in the tessellated entities that can be picked.
            if (Document.GetDocumentType() == DOCUMENTTYPE.TESSELATION)
                SetPickFilter(0x0e);  

            // Save the original text size so that it can be restored after the display done.
            m_dOriginalTextWidth = GlUtility.GL3DTextWidth;

            // Initialize the Dimensioning text width, so that the dimension of any cylindrical face can be displayed.
            // Width is calculated as 1% of the bounding box diagonal length of the root component.
            Box3D rootBoundBox = new Box3D();
            // The text size is computed only when the first tree node is a DRARINIXTreeNode.
            // Otherwise it stays 0 and ReDraw keeps the current size.
            if (CADDocument.GetTree().Nodes[0] is DRARINIXTreeNode)
            {
                // Only the first root node's box is used, so the text size follows the overall
                // model extent.
                rootBoundBox = (CADDocument.GetTree().Nodes[0] as DRARINIXTreeNode).GetNodeBoundingBox();
                // For a box from (0,0,0) to (30,40,0) the diagonal is 50, giving a dimension text
                // size of 0.5.
                m_dDimTextSize = Vector.Distance(new double[] { rootBoundBox.xmax, rootBoundBox.ymax, rootBoundBox.zmax }, new double[] { rootBoundBox.xmin, rootBoundBox.ymin, rootBoundBox.zmin }) / 100.0;
            }
        }

        //Added events to listen to the tree Tree Events
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            // Cleared first so that a rejected node leaves nothing selected and ReDraw draws no
            // old highlight.
            m_SelectedNode = null;
            // Nodes that are null or not DRARINIXTreeNode are rejected before any UI state
            // changes.
            if (node == null)
                return false;

            DRARINIXTreeNode treeNode = node as DRARINIXTreeNode;
            if (treeNode == null)
                return false;

            // The grid is emptied before acceptance is decided. Any earlier dimension arrow is
            // released and the display refreshed so the old annotation does not stay on screen.
            SetInfotoGrid(null);
            if (m_dimArrow != null)
            {
                ClearDimArrow();
                CADDocument.RefreshDisplay();
            }

            // The current pick filter, set by SetSubOption, decides which node types are accepted.
            int iPrevPickFilter = CADDocument.GetPickFilter();

            // Selection is accepted only for the following filter types
            NODETYPE treenodeType = treeNode.GetNodeType();
            bool bAccepetNode = false;
            // A filter of BODY is the value that the "Solids Only" option sets. Under it, entity
            // nodes pass only if IsEntitySolid holds, file nodes always pass, and every other node
            // type is rejected.
            if (iPrevPickFilter == (int)PICKFILTER.BODY)
            {
                if (treenodeType == NODETYPE.ENTITY_NODE)
                    bAccepetNode = IsEntitySolid(treeNode);
                else if (treenodeType == NODETYPE.FILE_NODE)
                    bAccepetNode = true;
            }
            else
            {
                // Every other filter accepts any node; types that ComputePropertiesofNodeSelected
                // does not handle just fall through its default branch and leave the grid empty.
                bAccepetNode = true;
            }

            if (bAccepetNode == true)
            {
                // The factors and precision are cached here so ReDraw can detect a later unit or
                // precision change and rebuild the rows.
                m_dLinearConvFactor = CADDocument.GetDisplayConverFactor();
                m_dAngularConvFactor = CADDocument.GetAngularDisplayConverFactor();
                m_iDocumentPrecession = CADDocument.GetDocumentPrecession();

                m_SelectedNode = treeNode;

                // When the node is selected from tree, m_psID should be 0.
                m_psID = 0;
                // m_psID is 0 at this point, so entity nodes are measured as a whole body.
                ComputePropertiesofNodeSelected();

                CADDocument.ClearSelectedEntities();
                // The node is registered as the document selection in the same Pair shape
                // PickedEntities reads, with -1 in the id slot.
                CADDocument.AddSelectedEntity(new Pair(-1, node));
            }

            // The result tells the caller whether the tree selection was taken.
            return bAccepetNode;
        }

        //Added events to listen to the tree Tree Events
        public void OnTreeLostFocus()
        {
        }

        /// <summary>
        /// Multiplies each of the three coordinates by the current display factor, rounds it to
        /// document precision and joins them with ", ". For example, with factor 25.4 an x of 2
        /// becomes 50.8 before rounding.
        /// </summary>
        private string GetCoordinateAsString(EsPoint crdPt)
        {
            string sPointString = "";
            double dOutValue;
            for (int iCount = 0; iCount < 3; ++iCount)
            {
                dOutValue = crdPt.coord[iCount] * CADDocument.GetDisplayConverFactor();
                sPointString += UnitConvert.GetRoundedValueAsString(dOutValue, CADDocument.GetDocumentPrecession());
                if (iCount != 2)
                {
                    sPointString += ", ";
                }
            }
            return sPointString;
        }

        /// <summary>
        /// Copies three doubles from the pointer, passes them through the node transform as a
        /// vector, and rounds them without unit conversion because directions have no length unit.
        /// The pointer must reference at least three readable doubles.
        /// </summary>
        private unsafe string GetAxisAsString(double* coord, EsTransfMatrix nodeTransf)
        {
            double[] vector3D = new double[3];

            for (int i = 0; i < 3; ++i)
                vector3D[i] = coord[i];

            vector3D = nodeTransf.TransformVector(vector3D);

            string sAxisInfoString = "";
            double dOutValue;
            for (int iCount = 0; iCount < 3; ++iCount)
            {
                dOutValue = vector3D[iCount];
                sAxisInfoString += UnitConvert.GetRoundedValueAsString(dOutValue, CADDocument.GetDocumentPrecession());
                if (iCount != 2)
                {
                    sAxisInfoString += ", ";
                }
            }
            return sAxisInfoString;
        }

        /// <summary>
        /// Exposes PickedEntities as an OnPickSelected delegate; each get creates a new delegate
        /// instance.
        /// </summary>
        public OnPickSelected pickProperty
        {
            get
            {
                return new OnPickSelected(PickedEntities);
            }
        }

        /// <summary>
        /// Handles a viewport pick. Only the first Pair in PsIDs is used: First is the topological
        /// id and Second the tree node. An empty pick hides the grid, shows the prompt and deletes
        /// the feature's GL list. The return value is m_bNeedRefresh, which nothing in between
        /// changes from false.
        /// </summary>
        public bool PickedEntities(PickEventArgs e)
        {
            ClearDimArrow();
            
            // If there is no point cloud node selected don't show property
            SetInfotoGrid(null);

            // Property always refreshed
            m_bNeedRefresh = false;

            m_SelectedNode = null;
            if (e.PsIDs.Count > 0)
            {
                propertiesGrid.Visible = true;
                drarinixLabel1.Visible = false;
                saveButton.Visible = true;
                printButton.Visible = true;
                // First must hold a boxed int, since the unboxing cast accepts nothing else.
                int iPsId = (int)(e.PsIDs[0] as Pair).First;
                m_dLinearConvFactor = CADDocument.GetDisplayConverFactor();
                m_dAngularConvFactor = CADDocument.GetAngularDisplayConverFactor();
                m_iDocumentPrecession = CADDocument.GetDocumentPrecession();
                // The direct cast requires Second to be a DRARINIXTreeNode, unlike the tree
                // handler, which quietly rejects other types.
                m_SelectedNode = (DRARINIXTreeNode)(e.PsIDs[0] as Pair).Second;
                m_psID = iPsId;
                // The array is copied element by element into the existing field, which later
                // serves as the arrow origin and the direction reference for circular dimensions.
                m_MousePicked3DPoint[0] = e.Mouse3DPoint[0];
                m_MousePicked3DPoint[1] = e.Mouse3DPoint[1];
                m_MousePicked3DPoint[2] = e.Mouse3DPoint[2];
                ComputePropertiesofNodeSelected();
            }
            else
            {
                // With nothing picked, the feature's display list is removed so the earlier
                // highlight disappears.
                if (m_featureDisplayNode != null)
                    GlUtility.DeleteGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID);
                propertiesGrid.Visible = false;
                // Brought to front so the prompt is drawn above the hidden grid area.
                drarinixLabel1.BringToFront();
                drarinixLabel1.Visible = true;
                saveButton.Visible = false;
                printButton.Visible = false;

            }

            return m_bNeedRefresh;

        }

        /// <summary>
        /// Fills the grid for m_SelectedNode according to its node type and, for point cloud and
        /// tessellation nodes, m_psID. The builders it calls also store geometry in fields. The
        /// feature display node is rebuilt after the switch so that ReDraw draws highlights
        /// matching the new rows. ReDraw also calls this method when units or precision change.
        /// </summary>
        private void ComputePropertiesofNodeSelected()
        {
            if (m_SelectedNode == null)
                return;

            NODETYPE eType = m_SelectedNode.GetNodeType();


                   switch (eType)
            {
                case NODETYPE.FILE_NODE:
                    {
                        // File nodes get mass properties except in tessellation documents, where
                        // the else branch shows summed surface area instead.
                        FileItemNode fileNode = m_SelectedNode as FileItemNode;
                        if (fileNode != null && Document.GetDocumentType() != DOCUMENTTYPE.TESSELATION)
                        {
                            double dVolume = 0.0;
                            double dMass = 0.0;
                            double dPeriphery = 0.0;
                            string oCOG = null;
                            bool IsMassPropComputed = true;
                            double dConvFactor = CADDocument.GetDisplayConverFactor();
                            Box3D rootBoundBox = fileNode.GetNodeBoundingBox();
                            // The bounding box centre becomes the annotation point; an x range of
                            // 10 to 30 gives 20.
                            m_MousePicked3DPoint[0] = rootBoundBox.xmin + (rootBoundBox.xmax - rootBoundBox.xmin) / 2;
                            m_MousePicked3DPoint[1] = rootBoundBox.ymin + (rootBoundBox.ymax - rootBoundBox.ymin) / 2;
                            m_MousePicked3DPoint[2] = rootBoundBox.zmin + (rootBoundBox.zmax - rootBoundBox.zmin) / 2;
                            // Fills volume, mass, periphery and centre of gravity by reference.
                            // When it returns false, this branch adds no rows.
                            if (CCECADFeatureUtility.ComputeMassAndVolumeofFileItem(fileNode, ref dVolume, ref dMass, ref dPeriphery, ref oCOG, ref IsMassPropComputed, CADDocument.MainApplication.GetApplicationName(), true))
                            {
                                string sUnit = CADDocument.GetDocumentDisplayUnitAsString();

                                Dictionary<string, string> geometricInfoList = new Dictionary<string, string>();
                                geometricInfoList.Clear();
                                // Volume scales with the cube of the length factor: volume 2 with
                                // factor 10 is shown as 2000.
                                geometricInfoList.Add("Volume", UnitConvert.GetRoundedValueAsString(dVolume * (Math.Pow(CADDocument.GetDisplayConverFactor(), 3)), CADDocument.GetDocumentPrecession()) + " cubic " + sUnit);
                                // Mass is listed only while the helper leaves IsMassPropComputed
                                // true.
                                if (IsMassPropComputed == true)
                                {
                                    // Mass is scaled by the cubed length factor and the density
                                    // conversion factor for the display unit, then labelled with
                                    // GetMassUnitasString.
                                    geometricInfoList.Add("Mass", UnitConvert.GetRoundedValueAsString(dMass * (Math.Pow(CADDocument.GetDisplayConverFactor(),3)) * UnitConvert.GetDensityConversionFactor(CADDocument.GetDocumentDisplayUnit()), CADDocument.GetDocumentPrecession()) +" "+ GetMassUnitasString(sUnit));
                                }
                                SetInfotoGrid(geometricInfoList);
                                geometricInfoList.Clear();
                                geometricInfoList = null;
                            }
                        }
                        else
                        {
                            // Model does not have any solid entities
                            SetBodyProps();
                        }
                        break;
                    }
                case NODETYPE.ENTITY_NODE:
                    {
                        // Entity nodes cover bodies and, when picked, their faces, edges and
                        // vertices.
                        EntityNodeProperties();
                        break;
                    }
                case NODETYPE.REFERENCE_POINT_NODE:
                case NODETYPE.REFERENCE_PLANE_NODE:
                case NODETYPE.REFERENCE_AXIS_NODE:
                case NODETYPE.REFERENCE_COORDINATE_SYSTEM_NODE:
                    {
                        // All four reference node types go to one handler, which switches on the
                        // node type again.
                        ShowReferenceEntityInfo(m_SelectedNode);
                        break;
                    }
                case NODETYPE.POINTCLOUD_NODE:
                    {
                        // A point is shown only when it was picked; selecting the point cloud node
                        // in the tree leaves the grid empty.
                        if (m_psID != 0)
                        {
                            // The point is looked up by its picked id through the node's data
                            // object. The code assumes the result is DRARINIX_CLDPointData.
                            DRARINIX_CLDPointData ThePoint = ((m_SelectedNode as PointcloudItemNode).OriginalDataObject as INodeDataObject).GetEntityData(m_psID) as DRARINIX_CLDPointData;
                            Dictionary<string, string> ptInfo = new Dictionary<string, string>();
                            ptInfo.Clear();
                            // An empty-valued row acts as a heading for the indented X, Y and Z
                            // rows below it.
                            ptInfo.Add("Co-ordinates", string.Empty);
                            ptInfo.Add("    X", UnitConvert.GetRoundedValueAsString(ThePoint.Pnt.x * CADDocument.GetDisplayConverFactor(), CADDocument.GetDocumentPrecession()));
                            ptInfo.Add("    Y", UnitConvert.GetRoundedValueAsString(ThePoint.Pnt.y * CADDocument.GetDisplayConverFactor(), CADDocument.GetDocumentPrecession()));
                            ptInfo.Add("    Z", UnitConvert.GetRoundedValueAsString(ThePoint.Pnt.z * CADDocument.GetDisplayConverFactor(), CADDocument.GetDocumentPrecession()));
                            SetInfotoGrid(ptInfo);
                            ptInfo.Clear();
                            ptInfo = null;
                        }
                        break;
                    }
                case NODETYPE.TESSELATION_NODE:
                    {
                        // Cleared first, so the grid stays hidden if no branch below adds rows.
                        SetInfotoGrid(null);
                        if (m_psID != 0)
                        {
                            ITessGeometry iTessGeom = null;
                            if (m_SelectedNode == null || !(m_SelectedNode is TesselationItemNode))
                                break;

                            TesselationItemNode TessNode = m_SelectedNode as TesselationItemNode;

                            // A whole tessellated body picked in the viewport shows its total
                            // surface area, not face or edge data.
                            if (TessNode.isBody(m_psID))
                            {
                                SetBodyProps();
                                break;
                            }

                            iTessGeom = TessNode.GetShapeData(m_psID);
                            if (iTessGeom != null && iTessGeom != null)
                            {
                                ITessGeometry TessGeom = iTessGeom;
                                TESSGEOMETRYTYPE GeomType = TessGeom.GetTessGeometryType();

                                // Only curves and faces are handled; other geometry types leave
                                // the grid hidden.
                                switch (GeomType)
                                {
                                    case TESSGEOMETRYTYPE.TESS_CURVE:
                                        {
                                            LineStrip Edge = TessGeom as LineStrip;
                                            // The edge type is stored for ReDraw, which draws axis
                                            // highlights only for arcs and circles.
                                            m_eTesselationEdgeType = Edge.GetCurveType(m_SelectedNode as ITreeNode);
                                            SetTesslatedEdgeInfo(Edge);
                                        }
                                        break;
                                    case TESSGEOMETRYTYPE.TESS_FACE:
                                        {
                                            ESTesselationFace theFace = (ESTesselationFace)TessGeom;
                                            ESTesselationFace.FaceData fd = new ESTesselationFace.FaceData();

                                            // The face type and its details (axis, centre, radii,
                                            // angle, parameter range) come back through the ref
                                            // FaceData; the area is queried separately.
                                            TESSFACETYPE eFaceType = theFace.GetFaceTypeAndDetails(m_SelectedNode as ITreeNode, ref fd);
                                            double faceArea = theFace.GetSurfaceArea(m_SelectedNode as ITreeNode);
                                            SetTesselatedEntityInfo(eFaceType, fd, faceArea);

                                        }
                                        break;
                                }
                            }
                        }
                        else if (m_SelectedNode != null)
                            SetBodyProps();
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            // The display node is recreated after the grid and geometry fields are set, so the
            // next draw uses the new data.
            ClearFeatureDisplayNode();
            CreateFeatureDisplayNode();
        }

        /// <summary>
        /// Displays the information of the reference geometry in grid.
        /// </summary>
        /// <param name="selectedNode">Current selected node</param>
        private void ShowReferenceEntityInfo(DRARINIXTreeNode selectedNode)
        {
            // These zero-filled defaults remain for values a type lacks; a reference point keeps a
            // zero normal and reference direction.
            double[] normal = new double[3];
            double[] location = new double[3];
            double[] refDirection = new double[3];
            string sNodeName = null;
            // This subtype has no case in ShowReferenceDataDetail, so a node type not matched
            // below shows only a Name row, with a null name.
            ESDATASUBTYPE esDataSubType = ESDATASUBTYPE.ESREFERENCELINE_SUBTYPE;
            
            switch (selectedNode.GetNodeType())
            {
                case NODETYPE.REFERENCE_COORDINATE_SYSTEM_NODE:
                    {
                        RefCoordSysNode node = selectedNode as RefCoordSysNode;
                        // Transformed values are used, so the grid reports positions and
                        // directions after the node's transformation.
                        location = node.GetTransformedLocation().coord;
                        normal = node.GetTransformedNormalDirection().coord;
                        refDirection = node.GetTransformedRefDirection().coord;
                        sNodeName = node.Text;
                        esDataSubType = ESDATASUBTYPE.ESREFCOORDSYS_SUBTYPE;
                        break;
                    }
                case NODETYPE.REFERENCE_AXIS_NODE:
                    {
                        RefAxisNode node = selectedNode as RefAxisNode;
                        location = node.GetTransformedLocation().coord;
                        normal = node.GetTransformedNormalDirection().coord;
                        sNodeName = node.Text;
                        esDataSubType = ESDATASUBTYPE.ESREFAXIS_SUBTYPE;
                        break;
                    }
                case NODETYPE.REFERENCE_POINT_NODE:
                    {
                        ReferencePointNode node = selectedNode as ReferencePointNode;
                        location = node.GetTransformedLocation().coord;
                        sNodeName = node.Text;
                        esDataSubType = ESDATASUBTYPE.ESREFPOINT_SUBTYPE;
                        break;
                    }
                case NODETYPE.REFERENCE_PLANE_NODE:
                    {
                        RefPlaneNode node = selectedNode as RefPlaneNode;
                        location = node.GetTransformedLocation().coord;
                        normal = node.GetTransformedNormalDirection().coord;
                        refDirection = node.GetTransformedRefDirection().coord;
                        sNodeName = node.Text;
                        esDataSubType = ESDATASUBTYPE.ESREFPLANE_SUBTYPE;
                        break;
                    }
                default:
                    break;
            }

            // The location must have three elements, because ShowReferenceDataDetail copies it
            // into the pick point.
            ShowReferenceDataDetail(location, normal, refDirection, esDataSubType , sNodeName);
            location = null;
            normal = null;
            refDirection = null;
        }

        /// <summary>
        /// Display the reference geometry properties in grid view
        /// </summary>
        /// <param name="Location">Location of the reference entity</param>
        /// <param name="Normal">Normal of the reference entity</param>
        /// <param name="RefDirection">>Reference Direction of the reference entity</param>
        /// <param name="esDataSubType">Data Sub type to figure out whether the entity is Reference point or axis,Plane or CSys</param>
        /// <param name="sNodeName">Name of the node</param>
        private void ShowReferenceDataDetail(double[] Location, double[] Normal, double[] RefDirection, ESDATASUBTYPE esDataSubType, string sNodeName)
        {
            // The location is scaled by the display factor; direction vectors are only rounded.
            double dConvFactor = CADDocument.GetDisplayConverFactor();
            int iPrecision = CADDocument.GetDocumentPrecession();
        
            Dictionary<string, string> RefEntityInfo = new Dictionary<string, string>();
            RefEntityInfo.Clear();

            RefEntityInfo.Add("Name", sNodeName);
            
            // The reference location becomes the annotation anchor for later drawing.
            for (int i = 0; i < 3; i++)
            {
                m_MousePicked3DPoint[i] = Location[i];
            }

            switch (esDataSubType)
            {
                case ESDATASUBTYPE.ESREFCOORDSYS_SUBTYPE:
                    {
                        // Calculate the Y axis of the reference CSys. It should be represented in the grid for reference.
                        double[] YAxis = new double[3];
                        // Y is Normal × RefDirection, that is Z × X, which keeps the frame
                        // right-handed: Z (0,0,1) and X (1,0,0) give Y (0,1,0).
                        YAxis = Vector.Cross(Normal, RefDirection);

                        RefEntityInfo.Add("Type", "Reference CSys");
                        RefEntityInfo.Add("Location", CCECADFeatureUtility.GetCoordinateAsString(Location, dConvFactor, iPrecision));
                        RefEntityInfo.Add("X-Direction", CCECADFeatureUtility.GetDirectionAsString(RefDirection, iPrecision));
                        RefEntityInfo.Add("Y-Direction", CCECADFeatureUtility.GetDirectionAsString(YAxis, iPrecision));
                        RefEntityInfo.Add("Z-Direction", CCECADFeatureUtility.GetDirectionAsString(Normal, iPrecision));
                        YAxis = null;
                    }
                    break;
                case ESDATASUBTYPE.ESREFAXIS_SUBTYPE:
                    {
                        RefEntityInfo.Add("Type", "Reference Axis");
                        RefEntityInfo.Add("Location", CCECADFeatureUtility.GetCoordinateAsString(Location, dConvFactor, iPrecision));
                        RefEntityInfo.Add("Direction", CCECADFeatureUtility.GetDirectionAsString(Normal, iPrecision));
                    }
                    break;

                case ESDATASUBTYPE.ESREFPLANE_SUBTYPE:
                    {
                        RefEntityInfo.Add("Type", "Reference Plane");
                        RefEntityInfo.Add("Location", CCECADFeatureUtility.GetCoordinateAsString(Location, dConvFactor, iPrecision));
                        RefEntityInfo.Add("RefDirection", CCECADFeatureUtility.GetDirectionAsString(RefDirection, iPrecision));
                        RefEntityInfo.Add("Normal", CCECADFeatureUtility.GetDirectionAsString(Normal, iPrecision));
                    }
                    break;

                case ESDATASUBTYPE.ESREFPOINT_SUBTYPE:
                    {
                        // Reference points are labelled as a vertex.
                        RefEntityInfo.Add("Type", "Vertex");
                        RefEntityInfo.Add("Co-ordinates", CCECADFeatureUtility.GetCoordinateAsString(Location, dConvFactor, iPrecision));

                    }
                    break;

                default:
                    break;

            }
            SetInfotoGrid(RefEntityInfo);
            // Clearing afterwards is harmless because SetInfotoGrid has already copied every pair
            // into the table.
            RefEntityInfo.Clear();
        }


        #region Sub-Toolbar Handling


        /// <summary>
        /// Show the appropriate subToolbar for the feature.
        /// </summary>
        /// <returns></returns>
        public string GetSubToolbar() 
        {
            // Point cloud and tessellation documents get no sub-toolbar and show the main header
            // with its close button. Other documents show the sub-option header, whose text
            // SetSubOption keeps equal to the chosen option, and name the sub-toolbar to load.
            if (Document.GetDocumentType() == DOCUMENTTYPE.POINTCLOUD || Document.GetDocumentType() == DOCUMENTTYPE.TESSELATION)
            {
                mainHeaderLabel.Visible = true;
                headerLabel.Visible = false;
                helpButton.Visible = true;

                return null;
            }
            else
            {
                mainHeaderLabel.Visible = false;
                headerLabel.Visible = true;
                helpButton.Visible = false;

                return "Geom Sub Toolbar";
            }

        }
        /// <summary>
        /// Title shown for the feature panel.
        /// </summary>
        public string GetDisplayTitle()
        {
            return "Geometric Information";
        }
        /// <summary>
        /// Point cloud documents get a shorter panel (180) and a relabelled header; all others use
        /// 238.
        /// </summary>
        public int GetFeatureUIHeight()
        {
            if (Document.GetDocumentType() == DOCUMENTTYPE.POINTCLOUD)
            {
                headerLabel.Text = "Point Information";
                return 180;
            }
            else
            {
                return 238;
            }
        }

        /// <summary>
        /// The sub-toolbar options are exclusive, one at a time.
        /// </summary>
        public bool IsSubToolbarMultiSelect() { return false; }


        #endregion

        #endregion

        #region ICADFeature Members

        /// <summary>
        /// Rebuilds the feature's display list in a fixed order: delete the old list, recompute the
        /// rows if units or precision changed, open a new list, set GL state, draw the highlight
        /// and dimension arrow, restore the state, and close the list. Depth test GL_ALWAYS lets
        /// highlights draw over the model; afterwards the depth function is set to GL_GREATER.
        /// </summary>
        public void ReDraw()
        {
            if (GlUtility.IsGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID))
                GlUtility.DeleteGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID);

            // A change in any of the three values, such as switching the display unit from
            // millimetres to inches, makes the cached rows and dimension text stale, so they are
            // recomputed.
            if (m_iDocumentPrecession != CADDocument.GetDocumentPrecession() || m_dLinearConvFactor != CADDocument.GetDisplayConverFactor() || m_dAngularConvFactor != CADDocument.GetAngularDisplayConverFactor())
            {
                m_dLinearConvFactor = CADDocument.GetDisplayConverFactor();
                m_dAngularConvFactor = CADDocument.GetAngularDisplayConverFactor();
                m_iDocumentPrecession = CADDocument.GetDocumentPrecession();

                ComputePropertiesofNodeSelected();
            }

            // Every GL call from here to EndList is recorded into the list with this node's id,
            // not drawn at once.
            GlUtility.CreateNewList(((DisplayItemNode)m_featureDisplayNode).m_NodeID);
            GlUtility.LightsOFF();

            // Alpha blending is needed for the plane's face colour, whose alpha is 0.25.
            DRARINIX.OpenGL.gl.Enable((int)DRARINIX.OpenGL.GL_Enum.GL_BLEND);
            DRARINIX.OpenGL.gl.BlendFunc((int)DRARINIX.OpenGL.GL_Enum.GL_SRC_ALPHA, (int)DRARINIX.OpenGL.GL_Enum.GL_ONE_MINUS_SRC_ALPHA);
            DRARINIX.OpenGL.gl.DepthFunc((int)DRARINIX.OpenGL.GL_Enum.GL_ALWAYS);

            DRARINIX.OpenGL.gl.Enable((int)DRARINIX.OpenGL.GL_Enum.GL_LINE_SMOOTH);
            DRARINIX.OpenGL.gl.Hint((int)DRARINIX.OpenGL.GL_Enum.GL_LINE_SMOOTH_HINT, (int)DRARINIX.OpenGL.GL_Enum.GL_DONT_CARE);

            DRARINIX.OpenGL.gl.Enable((int)DRARINIX.OpenGL.GL_Enum.GL_POINT_SMOOTH);
            DRARINIX.OpenGL.gl.Hint((int)DRARINIX.OpenGL.GL_Enum.GL_POINT_SMOOTH_HINT, (int)DRARINIX.OpenGL.GL_Enum.GL_DONT_CARE);

            GlUtility.GlSettingsON();
            // Set the text size before doing the highlighting operation

            if (m_dDimTextSize > 0)
                GlUtility.SetGlTextSize(m_dDimTextSize);
            if (m_SelectedNode != null)
            {
                NODETYPE nodeType = m_SelectedNode.GetNodeType();
                switch (nodeType)
                {
                    case NODETYPE.ENTITY_NODE:
                        {
                            EntityNodeReDraw();
                        }
                        break;
                    
                    // The remaining reference types add nothing beyond what the tree node itself
                    // displays.
                    case NODETYPE.REFERENCE_AXIS_NODE:
                    case NODETYPE.REFERENCE_POINT_NODE:
                    case NODETYPE.REFERENCE_COORDINATE_SYSTEM_NODE:
                        {
                        }
                        break;
                    case NODETYPE.REFERENCE_PLANE_NODE:
                        {
                            RefPlaneNode refPlane = m_SelectedNode as RefPlaneNode;
                            double[] normal = new double[3];
                            double[] location = new double[3];
                            double[] refDirection = new double[3];
                            location = refPlane.GetTransformedLocation().coord;
                            normal = refPlane.GetTransformedNormalDirection().coord;
                            refDirection = refPlane.GetTransformedRefDirection().coord;
                            // Draws the normal as an arrow and then a translucent yellow plane
                            // patch with a blue outline. The colours are RGBA.
                            GlUtility.DrawArrow(location, normal, true, 50);
                            const float lineWidth = 1.5f;
                            float[] lineColor = { 0, 0, 1, 0.0f };
                            float[] faceColor = { 1, 1, 0, 0.25f };
                            GlUtility.DrawPlane(location, normal, refDirection, 25d, lineColor, lineWidth, true, faceColor);
                            lineColor = null;
                            faceColor = null;
                            normal = null;
                            location = null;
                            refDirection = null;
                            break;
                        }
                    case NODETYPE.TESSELATION_NODE:
                        {
                            //Invoke appropriate highlighting functions
                            TesselationItemNode selectedNode = m_SelectedNode as TesselationItemNode;

                            // The highlight is chosen from the face type stored when the face was
                            // shown; spheres get none.
                            if (selectedNode.isFace(m_psID))
                            {
                                switch (eTesselationFaceType)
                                {
                                    case TESSFACETYPE.TESS_FACETYPE_SPHERE:
                                        // Do nothing.
                                        break;
                                    case TESSFACETYPE.TESS_FACETYPE_CYLINDER:
                                    case TESSFACETYPE.TESS_FACETYPE_CONE:
                                    case TESSFACETYPE.TESS_FACETYPE_TORUS:
                                        {
                                            GlUtility.DrawAxisLine(m_AxisStartLocation, m_AxisEndLocation, new float[] {0, 0, 1, 1});
                                        }
                                        break;
                                    case TESSFACETYPE.TESS_FACETYPE_PLANE:
                                        {
                                            // For planes m_AxisEndLocation holds the transformed
                                            // normal, not a point, so the arrow starts at the pick
                                            // point and follows the normal.
                                            GlUtility.DrawArrow(m_MousePicked3DPoint, m_AxisEndLocation, true, 50);// Normal
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else if (selectedNode.isEdge(m_psID))
                            {
                                TESSCURVETYPE curveType = m_eTesselationEdgeType;

                                // Arcs and circles draw the axis line and an arrow along the axis
                                // direction. Each array is checked for null before use.
                                if(curveType == TESSCURVETYPE.TESS_CURVE_ARC || curveType == TESSCURVETYPE.TESS_CURVE_CIRCLE)
                                {
                                    if (m_AxisStartLocation != null)
                                    {
                                        if(m_AxisEndLocation != null)
                                            GlUtility.DrawAxisLine(m_AxisStartLocation, m_AxisEndLocation, new float[] {0, 0, 1, 1});
                                        if (m_dArcAxisDir != null)
                                            GlUtility.DrawArrow(m_AxisStartLocation, m_dArcAxisDir, true, 50);
                                    }
                                }
                            }
                            break;
                        }

                    case NODETYPE.POINTCLOUD_NODE:
                        {
                            break;
                        }
                    default:
                        break;
                }
            }
            // The dimension arrow is drawn last, on top of the highlight, inside the same list.
            if (m_dimArrow != null)
            {
                m_dimArrow.ShowDimensionArrow();
            }

            // Restore the original font size
            GlUtility.SetGlTextSize(m_dOriginalTextWidth);

            // The GL state set before drawing is reversed here before the list is closed, so it
            // does not leak into later drawing.
            GlUtility.GLSettingsOFF();
            DRARINIX.OpenGL.gl.DepthFunc((int)DRARINIX.OpenGL.GL_Enum.GL_GREATER);
            DRARINIX.OpenGL.gl.Disable((int)DRARINIX.OpenGL.GL_Enum.GL_BLEND);
            GlUtility.LightsON();
            DRARINIX.OpenGL.gl.Disable((int)DRARINIX.OpenGL.GL_Enum.GL_POINT_SMOOTH);
            DRARINIX.OpenGL.gl.Disable((int)DRARINIX.OpenGL.GL_Enum.GL_LINE_SMOOTH);
            GlUtility.EndList();
        }

        // Return the following two values when the current option is changed
        public void SetSubOption(string key, bool checkedState)
        {
            // The grid, any dimension arrow and its GL list are cleared, and the display
            // refreshed, before the filter changes, so no annotation from the old mode remains.
            ClearGeomInfo();
            SetInfotoGrid(null);
            if (m_dimArrow != null)
            {
                ClearDimArrow();
                if (GlUtility.IsGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID))
                    GlUtility.DeleteGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID);

                Document.RefreshDisplay();
            }
            int iFilter = 0;
            // The header keeps the key text, which GetSubToolbar relies on for non-point-cloud
            // documents.
            headerLabel.Text = key;
            switch (key)
            {
                case "Solids Only":
                    {
                        // BODY is the filter value OnTreeNodeSelected tests to accept only solid
                        // entity nodes and file nodes.
                        iFilter = (int)PICKFILTER.BODY;
                        break;
                    }
                case "All Entities":
                    {
                        // Window or Zoom pick selection supported 
                        CADDocument.DisplayControl.PICK_TYPE = DisplayUtility.GlUtility.PICK_POSITION.PICK_POINT_MULTI;
                        // An unrecognised key leaves the filter at 0.
                        iFilter = 0xef;
                        break;
                    }
            }

            SetPickFilter(iFilter);
            // The selection is dropped so the next pick or tree selection starts fresh.
            m_SelectedNode = null;
            CADDocument.ClearSelectedEntities();
            // Any leftover highlight list is deleted before the final refresh.
            if (m_featureDisplayNode != null)
            {
                if (GlUtility.IsGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID))
                    GlUtility.DeleteGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID);
            }
            Document.RefreshDisplay();
        }

        /// <summary>
        /// Ends the feature session. It clears the display node, the selection and the cached
        /// factors, and puts back the original text width. It releases the dimension arrow and sets
        /// the geometry arrays to null.
        /// </summary>
        public void End()
        {
            ClearFeatureDisplayNode();
            m_SelectedNode = null;
            m_psID = 0;
            m_dLinearConvFactor = 0.0;
            m_dAngularConvFactor = 0.0;
            m_iDocumentPrecession = 0;

            // Restore the original text size
            GlUtility.SetGlTextSize(m_dOriginalTextWidth);
            m_dOriginalTextWidth = 0.0;

            m_DimLineStatPoint = null;
            m_DimLineEndPoint = null;

            // Releases the arrow's GL list and memory before the point arrays it was built from
            // are cleared.
            ClearDimArrow();
            m_MousePicked3DPoint = null;
            m_AxisEndLocation = null;
            m_AxisStartLocation = null;
            m_dArcAxisDir = null;
        }

        /// <summary>
        /// Name under which the feature identifies itself.
        /// </summary>
        public string GetFeatureName()
        {
            return "DRARINIXGeometricInfo";
        }
        /// <summary>
        /// The feature always supplies a panel.
        /// </summary>
        public bool HasUI()
        {
            return true;
        }
        #endregion

        #region Designer Code

        /// <summary>
        /// Designer layout. It creates the header labels, the close, save and print buttons, the
        /// grid with its context menu, and the Excel and print helpers, and wires their click and
        /// layout events. The save and print buttons start disabled; SetInfotoGrid enables them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXGeometricInfo));
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5A = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance89 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance90 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.Appearance appearance190 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance191 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance192 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance194 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance193 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance195 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance196 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance197 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance722 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance91 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance198 = new Infragistics.Win.Appearance();
            drarinixLabel1 = new DRARINIX.LorlaLio.DRARINIXLabel();
            mainHeaderLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            ptCloudCloseBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            saveButton = new DRARINIX.LorlaLio.DRARINIXButton();
            printButton = new DRARINIX.LorlaLio.DRARINIXButton();
            headerLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            propertiesGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            gridContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            copyAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            gridExcelExporter = new UltraGridExcelExporter(this.components);
            gridPrintDocument = new UltraGridPrintDocument(this.components);
            this.myDialog.SuspendLayout();
            this.mainHeaderLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.propertiesGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            this.myDialog.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.myDialog.ClientArea.Controls.Add(this.mainHeaderLabel);
            this.myDialog.ClientArea.Controls.Add(this.saveButton);
            this.myDialog.ClientArea.Controls.Add(this.printButton);
            this.myDialog.ClientArea.Controls.Add(this.headerLabel);
            this.myDialog.ClientArea.Controls.Add(this.propertiesGrid);
            this.myDialog.ClientArea.Controls.Add(this.drarinixLabel1);
            this.myDialog.Size = new System.Drawing.Size(204, 212);
            this.myDialog.Text = "";
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Cancel, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Ok, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.helpButton, 0);
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(277, -17);
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(292, -17);
            // 
            // helpButton
            // 
            this.helpButton.Location = new System.Drawing.Point(272, 0);
            // 
            // drarinixLabel1
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.BackColor2 = System.Drawing.Color.Transparent;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop20Bright;
            appearance1.ForeColor = System.Drawing.Color.Gray;
            appearance1.TextHAlignAsString = "Center";
            appearance1.TextVAlignAsString = "Middle";
            this.drarinixLabel1.Appearance = appearance1;
            this.drarinixLabel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel1.Location = new System.Drawing.Point(1, 0);
            this.drarinixLabel1.Name = "drarinixLabel1";
            this.drarinixLabel1.Size = new System.Drawing.Size(204, 210);
            this.drarinixLabel1.TabIndex = 151;
            this.drarinixLabel1.Text = "Select/Pick an Entity.";
            this.drarinixLabel1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.drarinixLabel1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // mainHeaderLabel
            // 
            appearance23.BackColor = System.Drawing.Color.LightGray;
            appearance23.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance23.BackGradientStyle = Infragistics.Win.GradientStyle.GlassBottom50Bright;
            appearance23.TextHAlignAsString = "Left";
            appearance23.TextVAlignAsString = "Middle";
            this.mainHeaderLabel.Appearance = appearance23;
            this.mainHeaderLabel.Controls.Add(this.ptCloudCloseBtn);
            this.mainHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.mainHeaderLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainHeaderLabel.Location = new System.Drawing.Point(1, 19);
            this.mainHeaderLabel.Name = "mainHeaderLabel";
            this.mainHeaderLabel.Size = new System.Drawing.Size(306, 19);
            this.mainHeaderLabel.TabIndex = 150;
            this.mainHeaderLabel.Text = "Geometric Information";
            // 
            // ptCloudCloseBtn
            // 
            this.ptCloudCloseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.BorderColor = System.Drawing.Color.Transparent;
            appearance4.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance4.ImageBackground")));
            this.ptCloudCloseBtn.Appearance = appearance4;
            this.ptCloudCloseBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonUtility;
            appearance5.BorderColor = System.Drawing.Color.Transparent;
            this.ptCloudCloseBtn.HotTrackAppearance = appearance5;
            this.ptCloudCloseBtn.Location = new System.Drawing.Point(290, 1);
            this.ptCloudCloseBtn.Name = "ptCloudCloseBtn";
            this.ptCloudCloseBtn.ShowFocusRect = false;
            this.ptCloudCloseBtn.ShowOutline = false;
            this.ptCloudCloseBtn.Size = new System.Drawing.Size(16, 16);
            this.ptCloudCloseBtn.TabIndex = 64;
            this.ptCloudCloseBtn.TabStop = false;
            this.ptCloudCloseBtn.UseAppStyling = false;
            this.ptCloudCloseBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ptCloudCloseBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ptCloudCloseBtn.Click += new System.EventHandler(ptCloudCloseBtn_Click);
            // 
            // saveButton
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
            this.saveButton.Appearance = appearance6;
            this.saveButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.saveButton.Enabled = false;
            this.saveButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.saveButton.HotTrackAppearance = appearance7;
            this.saveButton.Location = new System.Drawing.Point(18, 185);
            this.saveButton.Name = "saveButton";
            appearance5A.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance5A.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.saveButton.PressedAppearance = appearance5A;
            this.saveButton.ShowFocusRect = false;
            this.saveButton.ShowOutline = false;
            this.saveButton.Size = new System.Drawing.Size(80, 22);
            this.saveButton.TabIndex = 99;
            this.saveButton.Text = "Save";
            this.saveButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.saveButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // printButton
            // 
            appearance89.BackColor = System.Drawing.Color.Transparent;
            appearance89.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance89.Image = ((object)(resources.GetObject("appearance9.Image")));
            this.printButton.Appearance = appearance89;
            this.printButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.printButton.Enabled = false;
            this.printButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance190.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance190.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.printButton.HotTrackAppearance = appearance190;
            this.printButton.Location = new System.Drawing.Point(120, 185);
            this.printButton.Name = "printButton";
            appearance191.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance191.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.printButton.PressedAppearance = appearance191;
            this.printButton.ShowFocusRect = false;
            this.printButton.ShowOutline = false;
            this.printButton.Size = new System.Drawing.Size(80, 22);
            this.printButton.TabIndex = 98;
            this.printButton.Text = "Print";
            this.printButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.printButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // headerLabel
            // 
            appearance192.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance192.BackColor2 = System.Drawing.Color.WhiteSmoke;
            appearance192.BackGradientStyle = Infragistics.Win.GradientStyle.GlassBottom50Bright;
            appearance192.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance192.TextHAlignAsString = "Left";
            appearance192.TextVAlignAsString = "Middle";
            this.headerLabel.Appearance = appearance192;
            this.headerLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.headerLabel.Location = new System.Drawing.Point(1, 0);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(306, 19);
            this.headerLabel.TabIndex = 97;
            this.headerLabel.Text = "All Entities";
            this.headerLabel.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.headerLabel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // propertiesGrid
            // 
            this.propertiesGrid.ContextMenuStrip = this.gridContextMenu;
            appearance194.BackColor = System.Drawing.Color.White;
            this.propertiesGrid.DisplayLayout.Appearance = appearance194;
            this.propertiesGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            appearance193.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacterWithLineLimit;
            ultraGridBand1.Override.CellAppearance = appearance193;
            appearance195.ForeColor = System.Drawing.Color.Azure;
            ultraGridBand1.Override.HeaderAppearance = appearance195;
            this.propertiesGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.propertiesGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.propertiesGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.propertiesGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance196.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.propertiesGrid.DisplayLayout.Override.ActiveCellAppearance = appearance196;
            appearance197.BackColor = System.Drawing.SystemColors.Highlight;
            appearance197.ForeColor = System.Drawing.Color.White;
            this.propertiesGrid.DisplayLayout.Override.ActiveRowAppearance = appearance197;
            this.propertiesGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.propertiesGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.propertiesGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.propertiesGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            appearance722.BackColor = System.Drawing.Color.White;
            appearance722.BackColor2 = System.Drawing.Color.White;
            appearance722.FontData.BoldAsString = "False";
            appearance722.FontData.Name = "Tahoma";
            appearance722.FontData.SizeInPoints = 8F;
            this.propertiesGrid.DisplayLayout.Override.CellAppearance = appearance722;
            this.propertiesGrid.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            appearance90.BackColor = System.Drawing.Color.SlateGray;
            appearance90.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance90.BorderColor = System.Drawing.Color.Snow;
            appearance90.FontData.BoldAsString = "True";
            appearance90.FontData.Name = "Tahoma";
            appearance90.FontData.SizeInPoints = 8F;
            appearance90.ForeColor = System.Drawing.Color.White;
            appearance90.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.propertiesGrid.DisplayLayout.Override.HeaderAppearance = appearance90;
            this.propertiesGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            appearance91.BackColor = System.Drawing.Color.Transparent;
            appearance91.BackColor2 = System.Drawing.Color.Transparent;
            appearance91.FontData.BoldAsString = "True";
            appearance91.FontData.Name = "Tahoma";
            this.propertiesGrid.DisplayLayout.Override.RowAppearance = appearance91;
            this.propertiesGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.propertiesGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.propertiesGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.propertiesGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.propertiesGrid.Location = new System.Drawing.Point(-1, 19);
            this.propertiesGrid.Name = "propertiesGrid";
            this.propertiesGrid.Size = new System.Drawing.Size(204, 155);
            this.propertiesGrid.TabIndex = 96;
            this.propertiesGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.propertiesGrid_InitializeLayout);
            // 
            // gridContextMenu
            // 
            this.gridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.copyAllToolStripMenuItem});
            this.gridContextMenu.Name = "contextMenuStrip1";
            this.gridContextMenu.Size = new System.Drawing.Size(127, 60);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripMenuItem.Image")));
            this.copyToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(126, 28);
            this.copyToolStripMenuItem.Text = "&Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // copyAllToolStripMenuItem
            // 
            this.copyAllToolStripMenuItem.Name = "copyAllToolStripMenuItem";
            this.copyAllToolStripMenuItem.Size = new System.Drawing.Size(126, 28);
            this.copyAllToolStripMenuItem.Text = "Copy &All";
            this.copyAllToolStripMenuItem.Click += new System.EventHandler(this.copyAllToolStripMenuItem_Click);
            // 
            // gridPrintDocument
            // 
            this.gridPrintDocument.Grid = this.propertiesGrid;
            appearance198.FontData.BoldAsString = "True";
            this.gridPrintDocument.Header.Appearance = appearance198;
            this.gridPrintDocument.Header.TextCenter = "Geometric Information for All Entity";
            this.gridPrintDocument.Header.TextLeft = "";
            // 
            // DRARINIXGeometricInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.Name = "DRARINIXGeometricInfo";
            this.Size = new System.Drawing.Size(204, 212);
            this.Controls.SetChildIndex(this.myDialog, 0);
            this.myDialog.ResumeLayout(false);
            this.mainHeaderLabel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.propertiesGrid)).EndInit();
            this.gridContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Makes both columns read-only and unsortable, sets the property column to 80 wide, and
        /// makes clicks select a whole row so the copy handlers can read ActiveRow.
        /// </summary>
        void propertiesGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            e.Layout.Bands[0].Override.CellAppearance.TextTrimming = TextTrimming.None;
            e.Layout.Bands[0].Columns[0].CellActivation = Activation.NoEdit;
            e.Layout.Bands[0].Columns[0].Width = 80;
            e.Layout.Bands[0].Columns[0].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            e.Layout.Bands[0].Columns[1].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            e.Layout.Bands[0].Columns[1].CellActivation = Activation.NoEdit;
            e.Layout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            e.Layout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            e.Layout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Populate the grid with the geometric information
        /// </summary>
        /// <param name="geomInfoList">geometric information to populate the grid with</param>
        public void SetInfotoGrid(Dictionary<string,string> geomInfoList)
        {
            // Replaces the grid content. Rows are always cleared first. A null dictionary hides
            // the grid and buttons and shows the prompt. Otherwise each pair becomes one row in
            // the dictionary's enumeration order, and save and print are enabled and shown. An
            // empty but non-null dictionary shows an empty grid.
            ClearGeomInfo();

            if (geomInfoList == null)
            {
                propertiesGrid.Visible = false;
                saveButton.Visible = false;
                printButton.Visible = false;
                drarinixLabel1.Visible = true;
                return;
            }
            foreach (KeyValuePair<string,string> keyvalue in geomInfoList)
            {
                DataRow dr = geomInfoTable.NewRow();
                dr[geomInfoTable.Columns[0]] = keyvalue.Key;
                dr[geomInfoTable.Columns[1]] = keyvalue.Value;
                geomInfoTable.Rows.Add(dr);

            }
            propertiesGrid.Visible = true;
            // Enable buttons
            saveButton.Enabled = true;
            printButton.Enabled = true;
            
            saveButton.Visible = true;
            printButton.Visible = true;
            drarinixLabel1.Visible = false;

        }

        /// <summary>
        /// Only the rows are removed; the columns and the grid binding stay in place.
        /// </summary>
        private void ClearGeomInfo()
        {
            geomInfoTable.Rows.Clear();
        }

        /// <summary>
        /// Does nothing when no arrow exists. Otherwise it deletes the arrow's GL list, frees it
        /// and drops the reference, so ReDraw stops drawing it.
        /// </summary>
        private void ClearDimArrow()
        {
            if (m_dimArrow != null)
            {
                m_dimArrow.ClearGlList();
                m_dimArrow.ReleaseMemory();
                m_dimArrow = null;
            }
        }

        #endregion
        #region Private eventHandlers
        /// <summary>
        /// Save the properties to excel format
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveButton_Click(object sender, EventArgs e)
        {
            // Offers only the .xls type and exports the grid as currently shown. The dialog is
            // disposed whether or not a file was chosen.
            System.Windows.Forms.SaveFileDialog Save = new SaveFileDialog();
            Save.Filter = "Microsoft Excel (*.xls)|*.xls";
            Save.Title = "Save Geometric Information";
            Save.InitialDirectory = "c:\\";
            Save.RestoreDirectory = true;
            if (Save.ShowDialog() == DialogResult.OK)
            {
                string filepath = Save.FileName;
                if (filepath != null && filepath != string.Empty)
                {
                    gridExcelExporter.Export(propertiesGrid, filepath);
                }
            }
            Save.Dispose();
            Save = null;
        }

        /// <summary>
        /// Print the grid report
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printButton_Click(object sender, EventArgs e)
        {
            // Shows the print preview of the grid's current rows.
            propertiesGrid.PrintPreview();
        }

        /// <summary>
        /// Copies the active row as "Property : Value", for example "Volume : 2000 cubic ...". Rows
        /// without exactly two cells are skipped.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (propertiesGrid.DisplayLayout.Bands[0].Layout.ActiveRow == null)
                return;
            CellsCollection cells = propertiesGrid.DisplayLayout.Bands[0].Layout.ActiveRow.Cells;
            if (cells != null && cells.Count == 2)
            {
                Clipboard.SetText(string.Format("{0} : {1}", cells[0].Text, cells[1].Text), TextDataFormat.Text);
            }
        }

        /// <summary>
        /// Copies every row, one line per row, in the same format; the clipboard is left alone when
        /// the grid has no rows.
        /// </summary>
        private void copyAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RowsCollection rowscollection = propertiesGrid.DisplayLayout.Bands[0].Layout.Rows;
            if (rowscollection == null)
                return;
            StringBuilder strBuilder = new StringBuilder();
            foreach (UltraGridRow ugrow in rowscollection)
            {
                CellsCollection cells = ugrow.Cells;
                if (cells != null && cells.Count == 2)
                    strBuilder.AppendLine(string.Format("{0} : {1}", cells[0].Text, cells[1].Text));
            }
            if (!string.IsNullOrEmpty(strBuilder.ToString()))
                Clipboard.SetText(strBuilder.ToString(), TextDataFormat.Text);
        }
        #endregion
        /// <summary>
        /// Closing from the header button cancels the feature like the dialog's Cancel.
        /// </summary>
        void ptCloudCloseBtn_Click(object sender, EventArgs e)
        {
            // Close the Form            
            CancelButtonClicked();
        }

        /// <summary>
        /// Builds rows for a tessellated face and stores the geometry that ReDraw draws. Positions
        /// and directions are moved into world space with the parent file node's cumulative
        /// transform. The parent must be a FileItemNode, since the as-cast result is dereferenced
        /// straight away.
        /// </summary>
        private void SetTesselatedEntityInfo(TESSFACETYPE faceType, ESTesselationFace.FaceData faceData, double dFaceArea)
        {
            // Stored before the switch so ReDraw's highlight always matches the face just shown.
            eTesselationFaceType = faceType;

            Dictionary<string, string> metaData = new Dictionary<string, string>();

            // Get the face transformation from the parent, fileItem node 
            double[,] TransMatrix = null;
            // A null matrix leaves all points and vectors untransformed.
            TransMatrix = (m_SelectedNode.Parent as FileItemNode).GetTransformation_Cum();

            int iPrecision = CADDocument.GetDocumentPrecession();
            double dConvFactor = CADDocument.GetDisplayConverFactor();
            double dAngleConvFactor = CADDocument.GetAngularDisplayConverFactor();

            string sDocDisplayUnit = CADDocument.GetDocumentDisplayUnitAsString();
            string sDocDisplayAngularUnit = CADDocument.GetDocumentDisplayAngularUnitAsString();
            switch (faceType)
            {
                case TESSFACETYPE.TESS_FACETYPE_PLANE:
                    {
                        double[] normal = faceData.axis;
                        if (TransMatrix != null)
                        {
                            // The normal is transformed as a vector, so only rotation applies.
                            normal = VectorMath.Vector3DTran(TransMatrix, normal);
                        }
                        // The field now refers to the normal array itself, replacing the end point
                        // array, and ReDraw uses it as a direction.
                        m_AxisEndLocation = normal;
                        metaData.Add("Type", "Planar face");
                        // Area scales with the square of the length factor: area 3 with factor 10
                        // is shown as 300.
                        metaData.Add("Surface area", UnitConvert.GetRoundedValueAsString((dFaceArea * dConvFactor * dConvFactor), iPrecision) + " square "+sDocDisplayUnit);
                        // Directions are unitless, so a factor of 1.0 keeps them as they are.
                        metaData.Add("Normal", DoubleArrayToString(normal,iPrecision,1.0));
                        
                    }
                    break;

                case TESSFACETYPE.TESS_FACETYPE_SPHERE:
                    {
                        metaData.Add("Type", "Spherical face");
                        metaData.Add("Radius", UnitConvert.GetRoundedValueAsString((faceData.dRadOrDiaOrTorusMinRad * dConvFactor), iPrecision) + " " + sDocDisplayUnit);
                        metaData.Add("Surface area", UnitConvert.GetRoundedValueAsString((dFaceArea * dConvFactor * dConvFactor), iPrecision) + " square " + sDocDisplayUnit);
                        // The sphere centre replaces the start array as-is, without the parent
                        // transform; ReDraw draws nothing for spheres.
                        m_AxisStartLocation = faceData.centrePt;
                    }
                    break;
                case TESSFACETYPE.TESS_FACETYPE_CYLINDER:
                    {
                        double[] centre = faceData.centrePt;
                        double[] axis = faceData.axis;
                        if (TransMatrix != null)
                        {
                            // The centre is transformed as a point, with translation, and the axis
                            // as a vector.
                            centre = VectorMath.Point3DTran(TransMatrix, centre);
                            axis = VectorMath.Vector3DTran(TransMatrix, axis);
                        }

                        metaData.Add("Type", "Cylindrical face");
                        // For cylinders this shared field holds the radius.
                        metaData.Add("Radius", UnitConvert.GetRoundedValueAsString((faceData.dRadOrDiaOrTorusMinRad * dConvFactor), iPrecision) + " " + sDocDisplayUnit);
                        metaData.Add("Surface area", UnitConvert.GetRoundedValueAsString((dFaceArea * dConvFactor * dConvFactor), iPrecision) + " square " + sDocDisplayUnit);
                        metaData.Add("Axis", DoubleArrayToString(axis,iPrecision,1.0));

                        // Calculate the start and end axis for drawing the axis in the tessellation viewer using the vMinMax values and the direction vector

                        Vector.FindEndPoint(centre, faceData.vMinMax[0], axis, m_AxisStartLocation);
                        // The axis line ends lie on the axis at the two face parameter limits, so
                        // it spans the face's extent along the axis.
                        Vector.FindEndPoint(centre, faceData.vMinMax[1], axis, m_AxisEndLocation);
                    }
                    break;

                case TESSFACETYPE.TESS_FACETYPE_CONE:
                    {
                        double[] apex = faceData.apex;
                        double[] axis = faceData.axis;

                        metaData.Add("Type", "Conical face");
                        // The semi-angle is the only angular value and uses the angular factor and
                        // unit.
                        metaData.Add("Semi Angle", UnitConvert.GetRoundedValueAsString((faceData.dSemiConeAngleOrTorusMajorRad * dAngleConvFactor), iPrecision) + " " + sDocDisplayAngularUnit);
                        metaData.Add("Surface area", UnitConvert.GetRoundedValueAsString((dFaceArea * dConvFactor * dConvFactor), iPrecision) + " square " + sDocDisplayUnit);
                        
                        if (TransMatrix != null)
                        {
                            // The rows above already hold the untransformed values; only the axis
                            // row and the axis line use the transformed ones.
                            apex = VectorMath.Point3DTran(TransMatrix, apex);
                            axis = VectorMath.Vector3DTran(TransMatrix, axis);
                        }

                        metaData.Add("Axis", DoubleArrayToString(axis,iPrecision,1.0));

                        // Calculate the start and end axis for drawing the axis in the tessellation viewer using the vMinMax values and the direction vector
                        Vector.FindEndPoint(apex, faceData.vMinMax[0], axis, m_AxisStartLocation);
                        Vector.FindEndPoint(apex, faceData.vMinMax[1], axis, m_AxisEndLocation);
                    }
                    break;

                case TESSFACETYPE.TESS_FACETYPE_TORUS:
                    {
                        double[] torusCentre = faceData.centrePt;
                        double[] axis = faceData.axis;

                        metaData.Add("Type", "Toroidal face");
                        // For tori the shared fields hold the major radius (the cone angle field)
                        // and the minor radius.
                        metaData.Add("Major Radius", UnitConvert.GetRoundedValueAsString((faceData.dSemiConeAngleOrTorusMajorRad * dConvFactor), iPrecision) + " " + sDocDisplayUnit);
                        metaData.Add("Minor Radius", UnitConvert.GetRoundedValueAsString((faceData.dRadOrDiaOrTorusMinRad * dConvFactor), iPrecision) + " " + sDocDisplayUnit);
                        metaData.Add("Surface area", UnitConvert.GetRoundedValueAsString((dFaceArea * dConvFactor * dConvFactor), iPrecision) + " square " + sDocDisplayUnit);
                        
                        if (TransMatrix != null)
                        {
                            torusCentre = VectorMath.Point3DTran(TransMatrix, torusCentre);
                            axis = VectorMath.Vector3DTran(TransMatrix, axis);
                        }

                        metaData.Add("Axis", DoubleArrayToString(axis,iPrecision,1.0));

                        // Calculate the start and end axis for drawing the axis in the tessellation viewer using the vMinMax values and the direction vector
                        Vector.FindEndPoint(torusCentre, faceData.vMinMax[0], axis, m_AxisStartLocation);
                        Vector.FindEndPoint(torusCentre, faceData.vMinMax[1], axis, m_AxisEndLocation);
                    }
                    break;

                default:
                    {
                        // Other face types show only the area.
                        metaData.Add("Surface area", UnitConvert.GetRoundedValueAsString((dFaceArea * dConvFactor * dConvFactor), iPrecision) + " square " + sDocDisplayUnit);
                    }
                    break;
            }

            TransMatrix = null;
            ClearGeomInfo();
            SetInfotoGrid(metaData);
        }

        /// <summary>
        /// Builds rows for a tessellated edge and, for lines, circles and arcs, a dimension arrow.
        /// The dimension text size is set while the arrow is constructed and the original width
        /// restored at the end. Points are mapped through the parent file node's cumulative
        /// transform.
        /// </summary>
        private void SetTesslatedEdgeInfo(LineStrip edge)
        {
            // Set the text size before doing the highlighting operation
            if (m_dDimTextSize > 0)
                GlUtility.SetGlTextSize(m_dDimTextSize);

            // The curve type is queried again from the edge; the caller also stored it in
            // m_eTesselationEdgeType for ReDraw.
            TESSCURVETYPE eCurveType = edge.GetCurveType(m_SelectedNode as ITreeNode);
            double dLength = edge.GetCurveLength(m_SelectedNode as ITreeNode);
            LineStrip.EdgeData ED = edge.GetCurveDetails(m_SelectedNode as ITreeNode);

            // Prepare the display data that need to be mentioned in the metadata.
            int iPrecision = CADDocument.GetDocumentPrecession();
            double dConvFactor = CADDocument.GetDisplayConverFactor();
            string sDocDisplayUnit = CADDocument.GetDocumentDisplayUnitAsString();

            // Get the edge transformation from the parent, fileItem node 
            double[,] TransMatrix = null;

            // Needs a FileItemNode parent, as in the face case.
            TransMatrix = (m_SelectedNode.Parent as FileItemNode).GetTransformation_Cum();

            Dictionary<string, string> metaData = new Dictionary<string, string>();
            switch (eCurveType)
            {
                case TESSCURVETYPE.TESS_CURVE_LINEAR:
                    {
                        // The same string serves as the grid value and the dimension arrow text.
                        string length = UnitConvert.GetRoundedValueAsString(dLength * dConvFactor, iPrecision) + " " + sDocDisplayUnit;
                        metaData.Add("Type", "Linear Edge");
                        metaData.Add("Length", length);

                        // Copies keep the edge data's own arrays out of the transforms and out of
                        // the dimension arrow built below.
                        double[] startPt = (double[])ED.startPt.Clone();
                        double[] endPt = (double[])ED.endPt.Clone();
                        double[] axis = (double[])ED.axis.Clone();

                        // Need to transform end points and the axis according to the transformation of the edge.
                        if (TransMatrix != null)
                        {
                            startPt = VectorMath.Point3DTran(TransMatrix, startPt);
                            endPt = VectorMath.Point3DTran(TransMatrix, endPt);
                            axis = VectorMath.Vector3DTran(TransMatrix, axis);
                        }

                        // End points are scaled to display units; the direction is not.
                        metaData.Add("End point 1", DoubleArrayToString(startPt, iPrecision, dConvFactor));
                        metaData.Add("End point 2", DoubleArrayToString(endPt, iPrecision, dConvFactor));
                        metaData.Add("Direction", DoubleArrayToString(axis,iPrecision,1.0));

                        double[] extDirection = new double[3];
                        extDirection = CCECADFeatureUtility.GetExtensionLineDirection(startPt, endPt);
                        // A linear dimension spans the two transformed end points.
                        ConstructDimArrow(startPt, endPt, length, DRARINIXDimensionArrow.DimensionLineType.LINE, extDirection);
                        extDirection = null;
                        startPt = null;
                        endPt = null;
                        axis = null;
                    }
                    break;

                case TESSCURVETYPE.TESS_CURVE_CIRCLE:
                    {
                        // Circles and arcs share one helper, which switches on the type.
                        GetTessCircularEdgeData(TransMatrix, ED, dLength, eCurveType, ref metaData);
                    }
                    break;

                case TESSCURVETYPE.TESS_CURVE_ARC:
                    {
                        GetTessCircularEdgeData(TransMatrix, ED, dLength, eCurveType, ref metaData);
                    }
                    break;

                default:
                    {
                        // An unknown edge or may be a freeform one
                        metaData.Add("Length", UnitConvert.GetRoundedValueAsString(dLength * dConvFactor, iPrecision) + " " + sDocDisplayUnit);
                    }
                    break;
            }
            TransMatrix = null;
            ClearGeomInfo();
            SetInfotoGrid(metaData);

            // Restore the original font size
            GlUtility.SetGlTextSize(m_dOriginalTextWidth);
        }

        /// <summary>
        /// Fills rows for a circular edge or arc and sets the geometry ReDraw draws: normalized
        /// axis direction, axis line ends and dimension line ends. It then builds a diameter or
        /// radius dimension. The dimension line direction comes from the centre toward the pick
        /// point, so the annotation appears where the user clicked.
        /// </summary>
        private void GetTessCircularEdgeData(double[,] TransMatrix, LineStrip.EdgeData edData, double dEdgeLength, TESSCURVETYPE edgeType, ref Dictionary<string, string> metaData)
        {
            // Prepare the display data that need to be mentioned in the metadata.
            int iPrecision = CADDocument.GetDocumentPrecession();
            double dConvFactor = CADDocument.GetDisplayConverFactor();
            string sDocDisplayUnit = CADDocument.GetDocumentDisplayUnitAsString();

            DRARINIXDimensionArrow.DimensionLineType dimType = DRARINIXDimensionArrow.DimensionLineType.DIAMETER;

            double[] avgAxialPt = new double[3];

            double[] centrePt = (double[])edData.centrePt.Clone();
            double[] axis = (double[])edData.axis.Clone();

            // Need to transform centrePt and the axis according to the transformation of the edge.
            if (TransMatrix != null)
            {
                centrePt = VectorMath.Point3DTran(TransMatrix, centrePt);
                axis = VectorMath.Vector3DTran(TransMatrix, axis);
            }
            // A normalized copy is kept for ReDraw's arrow; the unnormalized axis is still used
            // below.
            m_dArcAxisDir = (double[])axis.Clone();
            Vector.Normalize(ref m_dArcAxisDir);

            // The reversed axis lets the axis line extend to the other side of the centre.
            double[] startOffset = (double[])m_dArcAxisDir.Clone();
            startOffset[0] *= -1;
            startOffset[1] *= -1;
            startOffset[2] *= -1;
            // Calculate the avgAxial point for the edge. 
            Vector.FindUnitVector(centrePt, m_MousePicked3DPoint, avgAxialPt);
            // This unit vector from the centre toward the pick point sets which diameter or radius
            // the dimension follows.
            Vector.Normalize(ref avgAxialPt);

            string length = "";
            // For circles dRadOrDia holds the diameter, so half of it is the radius. For arcs it
            // holds the radius.
            if (edgeType == TESSCURVETYPE.TESS_CURVE_CIRCLE)
            {
                metaData.Add("Type", "Circular Edge");
                length = UnitConvert.GetRoundedValueAsString(edData.dRadOrDia * dConvFactor, iPrecision) + " " + sDocDisplayUnit;
                metaData.Add("Diameter", length);

                // The diameter line ends lie half the diameter from the centre on both sides:
                // centre (0,0,0), direction (1,0,0) and diameter 10 give (5,0,0) and (-5,0,0).
                Vector.FindEndPoint(centrePt, edData.dRadOrDia / 2.0, avgAxialPt, m_DimLineEndPoint);

                double[] neg = (double[])avgAxialPt.Clone();
                neg[0] *= -1; neg[1] *= -1; neg[2] *= -1;
                Vector.FindEndPoint(centrePt, edData.dRadOrDia / 2.0, neg, m_DimLineStatPoint);
                // The axis line for a circle extends half the diameter along the axis and half
                // against it.
                Vector.FindEndPoint(centrePt, edData.dRadOrDia / 2.0, axis, m_AxisStartLocation);
                Vector.FindEndPoint(centrePt, edData.dRadOrDia / 2.0, startOffset, m_AxisEndLocation);

            }
            else
            {
                // The arc branch copies and transforms its end points in the same way as linear
                // edges.
                double[] startPt = (double[])edData.startPt.Clone();
                double[] endPt = (double[])edData.endPt.Clone();
                // Need to transform end points according to the transformation of the edge.
                if (TransMatrix != null)
                {
                    startPt = VectorMath.Point3DTran(TransMatrix, startPt);
                    endPt = VectorMath.Point3DTran(TransMatrix, endPt);
                }
                metaData.Add("Type", "Circular Arc Edge");
                length = UnitConvert.GetRoundedValueAsString(edData.dRadOrDia * dConvFactor, iPrecision) + " " + sDocDisplayUnit;
                metaData.Add("Radius", length);
                metaData.Add("End point 1", DoubleArrayToString(startPt, iPrecision, dConvFactor));
                metaData.Add("End point 2", DoubleArrayToString(endPt, iPrecision, dConvFactor));
                dimType = DRARINIXDimensionArrow.DimensionLineType.RADIUS;
                // The radius dimension runs from the centre to the pick point; copies keep the
                // fields independent of the local arrays.
                m_DimLineEndPoint = (double[])m_MousePicked3DPoint.Clone();
                m_DimLineStatPoint =(double[]) centrePt.Clone();
                // For arcs the axis line extends one full radius to each side.
                Vector.FindEndPoint(centrePt, edData.dRadOrDia, axis, m_AxisStartLocation);
                Vector.FindEndPoint(centrePt, edData.dRadOrDia, startOffset, m_AxisEndLocation);

                startPt = null;
                endPt = null;

        }

            // The rows below are shared by circles and arcs.
            startOffset = null;
            metaData.Add("Centre point", DoubleArrayToString(centrePt, iPrecision, dConvFactor));
            // This is the edge's own length, the arc length or circumference, unlike the diameter
            // or radius row above.
            metaData.Add("Length", UnitConvert.GetRoundedValueAsString(dEdgeLength * dConvFactor, iPrecision) + " " + sDocDisplayUnit);
            // The axis is listed as the normal of the curve's plane.
            metaData.Add("Normal", DoubleArrayToString(axis,iPrecision,1.0));

            // The helper aligns a copy, so the stored axis is not changed.
            double[] tempAxis = (double[])axis.Clone();
            double[] extDirection = new double[3];
            // Align the base axis of the circular curve in the right direction
            CCECADFeatureUtility.AlignCircluarEdgeAxis( ref tempAxis);


            // When the aligned axis is zero, extDirection stays a zero array.
            if (!Vector.IsZeroVector(tempAxis))
            {
                // The extension direction is the aligned axis crossed with the unit dimension line
                // direction, perpendicular to both.
                Vector.FindUnitVector(m_DimLineStatPoint, m_DimLineEndPoint, avgAxialPt);
                extDirection = Vector.Cross(tempAxis, avgAxialPt);
            }
            // Uses DIAMETER for circles and RADIUS for arcs, as set above.
            ConstructDimArrow(m_DimLineStatPoint, m_DimLineEndPoint, length, dimType, extDirection);
            avgAxialPt = null;
            extDirection = null;
            tempAxis = null;
            centrePt = null;
            axis = null;
        }

        /// <summary>
        /// Shows the total surface area. A file node sums the areas of the tessellation nodes
        /// GetNodesOfTypes returns; a tessellation node gives its own total; any other type gives
        /// 0. For example, areas 4 and 6 with factor 10 show 1000.
        /// </summary>
        private void SetBodyProps()
        {
            int iPrecision = CADDocument.GetDocumentPrecession();
            double dConvFactor = CADDocument.GetDisplayConverFactor();
            string sDocDisplayUnit = CADDocument.GetDocumentDisplayUnitAsString();
            // Show the properties of the body
            Dictionary<string, string> metaData = new Dictionary<string, string>();
            double dSumsurfaceArea = 0.0;
            // A file node without tessellation descendants keeps a sum of 0.
            if (m_SelectedNode.GetNodeType() == NODETYPE.FILE_NODE)
            {
                // Retrive surface area from the tessellation data if exists.
                List<NODETYPE> validNodeTypes = new List<NODETYPE>();
                validNodeTypes.Add(NODETYPE.TESSELATION_NODE);
                Dictionary<DRARINIXTreeNode, NODETYPE> resultNodes = new Dictionary<DRARINIXTreeNode, NODETYPE>();
                // Get all the nodes of type tessellation node, if TessNode not found, the component has no tessellation data and hence no surface area
                m_SelectedNode.GetNodesOfTypes(validNodeTypes, true, ref resultNodes);
                if (resultNodes.Count > 0)
                {
                    foreach (KeyValuePair<DRARINIXTreeNode, NODETYPE> node in resultNodes)
                    {
                        dSumsurfaceArea += (node.Key as TesselationItemNode).GetTotalSurfaceArea();
                    }
                }
            }
            else if (m_SelectedNode.GetNodeType() == NODETYPE.TESSELATION_NODE)
            {
                // The direct total of the selected tessellation node.
                dSumsurfaceArea = (m_SelectedNode as TesselationItemNode).GetTotalSurfaceArea();
            }

            // The sum is scaled by the squared factor, as for face areas.
            metaData.Add("Total Surface area", UnitConvert.GetRoundedValueAsString((dSumsurfaceArea * dConvFactor * dConvFactor), iPrecision) + " square " + sDocDisplayUnit);
            // Set the table values
            ClearGeomInfo();
            SetInfotoGrid(metaData);
        }

        /// <summary>
        /// Scales and rounds three components and joins them with "," without spaces, unlike
        /// GetCoordinateAsString. The array needs at least three elements: (1,2,3) with factor 2
        /// gives 2, 4 and 6 before rounding.
        /// </summary>
        private String DoubleArrayToString(double[] arr, int precision, double ConvFactor)
        {
            return UnitConvert.GetRoundedValueAsString((arr[0] * ConvFactor), precision) + "," + UnitConvert.GetRoundedValueAsString((arr[1] * ConvFactor), precision) + "," + UnitConvert.GetRoundedValueAsString((arr[2] * ConvFactor), precision);
        }

        #region Dimension Arrow Development


        /// <summary>
        /// Construct the dimension arrow(with complete information) to be displayed
        /// </summary>
        /// <param name="dStPoint">Start point of the dimension arrow</param>
        /// <param name="dEndPoint">End point of the dimension arrow</param>
        /// <param name="sDimMsg">Text to be displayed</param>
        /// <param name="dimType">Type of dimension arrow</param>
        /// <param name="dDimVerDir">Vertical extension line direction (important for cylindrical face in tessellation viewer part)
        /// For the normal case from the geometric info, the vertical extension line direction is calculated automatically after converting 2D space to 3D</param>
        private void ConstructDimArrow(double[] dStPoint, double[] dEndPoint, string sDimMsg, DRARINIXDimensionArrow.DimensionLineType dimType, double[] dDimVerDir)
        {
            // If dimension arrow already exists, update and return
            if (m_dimArrow != null && m_dimArrow.AreParamsComputed == true)
            {
                // An arrow with computed parameters only gets new text; the new points, type and
                // direction are ignored. This path is taken when ReDraw recomputes after a unit
                // change, since it does not clear the arrow.
                m_dimArrow.UpdateDimensionString(sDimMsg);
                return;
            }

            // Setup order matters: construct with points, set text and type, compute parameters,
            // then build the display item, which needs the computed parameters.
            m_dimArrow = null;

            m_dimArrow = new DRARINIXDimensionArrow(CADDocument, dStPoint, dEndPoint, dDimVerDir);

            m_dimArrow.DimensionText = sDimMsg;
            m_dimArrow.DimensionType = dimType;

            m_dimArrow.ComputeDimensionParams();

            m_dimArrow.DrawDimensionDisplayItem();

        }
        #endregion

        #region Entity Node Properties

        /// <summary>
        /// Place the annotation point on the first face, edge or vertex of the body
        /// </summary>
        /// <param name="body">Tag of the body</param>
        private unsafe void SetAnnotationPt(int body)
        {
            // The body type chooses the anchor: the centre of the first face for solid and sheet
            // bodies, the midpoint of the first edge for wire bodies, the first vertex for acorn
            // bodies. Any other type leaves the point at zero.
            BODY.type_t bodyType = PsUtility.BodyGetType((BODY_t)body);
            double[] annotationPt = new double[3];
            switch (bodyType)
            {
                case BODY.type_t.solid_c:
                case BODY.type_t.sheet_c:
                    {
                        FACE_t firstFace = (FACE_t)0;
                        // The PK query writes the face tag through the pointer.
                        BODY.ask_first_face((BODY_t)body, &firstFace);
                        PsUtility.FaceGetCenter((int)firstFace, annotationPt);
                    }
                    break;
                case BODY.type_t.wire_c:
                    {
                        EDGE_t firstEdge = (EDGE_t)0;
                        BODY.ask_first_edge((BODY_t)body, &firstEdge);
                        PsUtility.EdgeGetMidPoint((ENTITY_t)firstEdge, ref annotationPt);
                    }
                    break;
                case BODY.type_t.acorn_c:
                    {
                        int iVertexCount = 0;
                        VERTEX_t* vertices = null;
                        BODY.ask_vertices((BODY_t)body, &iVertexCount, &vertices);
                        // The vertex array comes from the PK call and is freed with MEMORY.free
                        // once the first entry has been read.
                        annotationPt = PsUtility.GetVertexPosition((int)(*vertices));
                        MEMORY.free((void*)vertices);
                    }
                    break;
            }
            // The anchor replaces the pick point, so whole bodies selected from the tree get a
            // stable annotation position.
            m_MousePicked3DPoint[0] = annotationPt[0];
            m_MousePicked3DPoint[1] = annotationPt[1];
            m_MousePicked3DPoint[2] = annotationPt[2];
        }

        /// <summary>
        /// Measures an entity node. A tree selection (m_psID 0) uses the whole transformed body and
        /// anchors the annotation on it; a pick uses the picked topology directly. The parent must
        /// be a FileItemNode because of the direct cast.
        /// </summary>
        private void EntityNodeProperties()
        {
            EntityItemNode entityNode = m_SelectedNode as EntityItemNode;
            FileItemNode fileNode = null;
            fileNode = (FileItemNode)entityNode.Parent;
            int iTopol = 0;
            bool bTempBody = false;
            int iBodyTag = 0;
            // The cumulative transform is passed on for converting directions and points of faces
            // and edges.
            EsTransfMatrix nodeTransf = new EsTransfMatrix(entityNode.GetTransformation_Cum());

            // When selected from tree, the whole transformed body is used.
            if (m_psID == 0)
            {
                // bTempBody reports whether a temporary transformed body was created; it is
                // deleted after the properties are read.
                iBodyTag = entityNode.GetTransformedBodyTag(ref bTempBody);
                iTopol = iBodyTag;
            }
            else
            {
                // Picked ids are measured directly, and the pick point stays as clicked.
                iTopol = m_psID;
            }

            if (m_psID == 0)
                SetAnnotationPt(iBodyTag);

            // All rows are built here; the temporary body must still exist during this call.
            ShowMaterialProperties(iTopol, nodeTransf, entityNode.Text, fileNode);
            nodeTransf = null;

            // Delete the temporary transformed body
            if (bTempBody)
                PsUtility.DeleteEntity(iTopol);
        }

        /// <summary>
        /// Measures one topology with GetTopologicalBodyProperties and routes it by class to the
        /// body, face, edge or vertex builder. On failure it returns before touching the grid. A
        /// class with no case here leaves the dictionary empty, which shows an empty grid.
        /// </summary>
        private void ShowMaterialProperties(int topol, EsTransfMatrix nodeTransf, string partName, FileItemNode fileNode)
        {
            Dictionary<string, string> matData = new Dictionary<string, string>();
            CLASS_t topolClass = default(CLASS_t);
            double[] amount = new double[1];
            double[] mass = new double[1];
            double[] cOfG = new double[3];
            double[] mOfI = new double[9];
            double[] periphery = new double[1];
            TOPOL_t[] topols = new TOPOL_t[1];
            topols[0] = (TOPOL_t)topol;

            // amount, periphery and cOfG are filled for the builders; their meaning depends on the
            // class (volume or area, area or perimeter, length).
            if (!PsUtility.GetTopologicalBodyProperties(1, topols, ref amount, ref mass, ref cOfG, ref mOfI, ref periphery, ref topolClass))
                return;

            switch (topolClass)
            {
                case CLASS_t.body:
                    GetMaterialProperties_Body(topols[0], nodeTransf, amount[0], periphery[0], cOfG, partName, fileNode, ref matData);
                    break;
                case CLASS_t.face:
                    GetMaterialProperties_Face(topols[0], nodeTransf, amount[0], periphery[0], ref matData);
                    break;
                case CLASS_t.edge:
                    GetMaterialProperties_Edge(topols[0], nodeTransf, amount[0], ref matData);
                    break;
                case CLASS_t.vertex:
                    GetMaterialProperties_Vertex(topols[0], ref matData);
                    break;
            }

            SetInfotoGrid(matData);
            matData.Clear();
            matData = null;
            if (topols != null)
                topols = null;
            amount = null;
            mass = null;
            cOfG = null;
            mOfI = null;
            periphery = null;
        }

        /// <summary>
        /// Builds rows for a whole body. For solids, amount is volume and periphery is surface
        /// area. For sheets, amount is area and periphery is perimeter. For wires, amount is
        /// length. Acorn bodies show their vertex. Only solids and sheets continue to the centre of
        /// gravity and face count rows.
        /// </summary>
        private unsafe void GetMaterialProperties_Body(TOPOL_t topol, EsTransfMatrix nodeTransf, double amount, double periphery, double[] c_of_g, string partName, FileItemNode fileNode, ref Dictionary<string, string> matData)
        {
            string sMaterial = fileNode.GetMaterialProperty();
            BODY.type_t bodyType;
            // errorCode is overwritten by ask_faces for solid and sheet bodies, and that later
            // value gates the face count row.
            ERROR.code_t errorCode = BODY.ask_type((BODY_t)topol, &bodyType);
            double dConvFactor = CADDocument.GetDisplayConverFactor();
            string sUnit = CADDocument.GetDocumentDisplayUnitAsString();
            int iFaceCount = 0;

            switch (bodyType)
            {
                case BODY.type_t.solid_c:
                    {
                        matData.Add("Name", partName);
                        if (!matData.ContainsKey("Type"))
                            matData.Add("Type", "Solid Body");
                        // Passing null for the face array asks only for the count.
                        errorCode = BODY.ask_faces((BODY_t)topol, &iFaceCount, null);

                        double dDensity = 0.0;
                        // A material counts as set when it is non-empty and not "Not Set"; only
                        // then are density and mass listed.
                        if (sMaterial != null && sMaterial.Length > 0 && string.Compare(sMaterial, "Not Set") != 0)
                        {
                            // The stored density is converted to display units using the document
                            // unit.
                            dDensity = Convert.ToDouble(fileNode.GetMaterialDensity()) * UnitConvert.GetDensityConversionFactor(CADDocument.GetDocumentDisplayUnit());
                            matData.Add("Material Type", sMaterial);
                            matData.Add("Density", UnitConvert.GetRoundedValueAsString(dDensity, CADDocument.GetDocumentPrecession()) + " " + GetMassUnitasString(sUnit) + "/cubic " + sUnit);
                        }

                        // Volume scales with the cube of the factor: 2 with factor 10 becomes
                        // 2000.
                        double dVolume = amount * Math.Pow(dConvFactor, 3);
                        matData.Add("Volume", UnitConvert.GetRoundedValueAsString(dVolume, CADDocument.GetDocumentPrecession()) + " cubic " + sUnit);

                        double dArea = periphery * Math.Pow(dConvFactor, 2);
                        matData.Add("Surface area", UnitConvert.GetRoundedValueAsString(dArea, CADDocument.GetDocumentPrecession()) + " square " + sUnit);

                        double dMass = 0.0;
                        if (sMaterial != null && sMaterial.Length > 0 && string.Compare(sMaterial, "Not Set") != 0)
                        {
                            // Mass is the converted density times the converted volume.
                            dMass = dDensity * dVolume;
                            matData.Add("Mass", UnitConvert.GetRoundedValueAsString(dMass, CADDocument.GetDocumentPrecession()) + " " + GetMassUnitasString(sUnit));
                        }
                        break;
                    }
                case BODY.type_t.sheet_c:
                    {
                        matData.Add("Name", partName);
                        if (!matData.ContainsKey("Type"))
                            matData.Add("Type", "Sheet Body");
                        errorCode = BODY.ask_faces((BODY_t)topol, &iFaceCount, null);

                        // For sheet bodies, amount is the area and periphery the perimeter.
                        double dArea = amount * Math.Pow(dConvFactor, 2);
                        matData.Add("Surface area", UnitConvert.GetRoundedValueAsString(dArea, CADDocument.GetDocumentPrecession()) + " square " + sUnit);

                        double dPerimeter = periphery * dConvFactor;
                        matData.Add("Perimeter", UnitConvert.GetRoundedValueAsString(dPerimeter, CADDocument.GetDocumentPrecession()) + " " + sUnit);
                        break;
                    }
                case BODY.type_t.wire_c:
                    {
                        matData.Add("Name", partName);
                        int iEdgeCount = 0;
                        EDGE_t* edges = null;
                        errorCode = BODY.ask_edges((BODY_t)topol, &iEdgeCount, &edges);

                        // A wire body with a single edge is shown as that edge
                        if (iEdgeCount == 1)
                        {
                            // The single edge gives the rows, including its own type, and the edge
                            // array is freed before returning.
                            GetMaterialProperties_Edge((TOPOL_t)(*edges), nodeTransf, amount, ref matData);
                            MEMORY.free((void*)edges);
                            return;
                        }

                        // With several edges the array is freed and the wire is summarised as a
                        // body.
                        if (edges != null)
                            MEMORY.free((void*)edges);

                        if (!matData.ContainsKey("Type"))
                            matData.Add("Type", "Wire Body");

                        double dLength = amount * dConvFactor;
                        if (!matData.ContainsKey("Length"))
                            matData.Add("Length", UnitConvert.GetRoundedValueAsString(dLength, CADDocument.GetDocumentPrecession()) + " " + sUnit);

                        // Wire bodies return without centre of gravity or face count rows.
                        matData.Add("Edge Count", iEdgeCount.ToString());
                        return;
                    }
                case BODY.type_t.acorn_c:
                    {
                        int iVertexCount = 0;
                        VERTEX_t* vertices = null;
                        errorCode = BODY.ask_vertices((BODY_t)topol, &iVertexCount, &vertices);
                        matData.Add("Name", partName);
                        // Only the first vertex is reported, and the PK-allocated array is freed
                        // afterwards.
                        GetMaterialProperties_Vertex((TOPOL_t)(*vertices), ref matData);
                        MEMORY.free((void*)vertices);
                        return;
                    }
            }

            // The centre of gravity is scaled per axis: (1,2,3) with factor 10 is shown as ( 10,
            // 20, 30 ) plus the unit, before rounding.
            double dCogX = c_of_g[0] * dConvFactor;
            string sCentreOfGravity = "( " + UnitConvert.GetRoundedValueAsString(dCogX, CADDocument.GetDocumentPrecession()) + ", ";
            double dCogY = c_of_g[1] * dConvFactor;
            sCentreOfGravity = sCentreOfGravity + UnitConvert.GetRoundedValueAsString(dCogY, CADDocument.GetDocumentPrecession()) + ", ";
            double dCogZ = c_of_g[2] * dConvFactor;
            sCentreOfGravity = sCentreOfGravity + UnitConvert.GetRoundedValueAsString(dCogZ, CADDocument.GetDocumentPrecession()) + " ) " + sUnit;
            matData.Add("Center of Gravity", sCentreOfGravity);

            // The face count appears only when the last face query succeeded and found faces.
            if (errorCode == ERROR.code_t.no_errors && iFaceCount > 0)
                matData.Add("Face count", iFaceCount.ToString());
        }

        /// <summary>
        /// The mass unit depends on the document display unit, not on the argument: millimetres and
        /// centimetres give "gm", inches "pounds", metres "kg". Any other unit gives an empty
        /// string.
        /// </summary>
        private string GetMassUnitasString(string strInputFileUnit)
        {
            string sMassUnit = "";
            switch (CADDocument.GetDocumentDisplayUnit())
            {
                case CCEUNITS.MILLIMETER:
                case CCEUNITS.CENTIMETER:
                    sMassUnit = "gm";
                    break;
                case CCEUNITS.INCH:
                    sMassUnit = "pounds";
                    break;
                case CCEUNITS.METER:
                    sMassUnit = "kg";
                    break;
            }
            return sMassUnit;
        }

        /// <summary>
        /// Draws the highlight for a picked face or edge of an entity node. Tree selections and
        /// other ids return early because IsFaceEdgeVertex fails for them. Planar faces get a
        /// normal arrow from the pick point, other faces an axis line, and circular edges an axis
        /// line plus an axis arrow. Vertices and other edges draw nothing.
        /// </summary>
        private void EntityNodeReDraw()
        {
            EntityItemNode entityNode = m_SelectedNode as EntityItemNode;
            ENTITYTYPE entityType = ENTITYTYPE.NONE;
            if (!entityNode.IsFaceEdgeVertex(m_psID, ref entityType))
                return;

            if (entityType == ENTITYTYPE.FACE)
            {
                // Planar faces show their normal, other faces their axis
                if (PsUtility.IsPlanarFace(m_psID))
                {
                    GlUtility.DrawArrow(m_MousePicked3DPoint, m_AxisEndLocation, true, 50);
                    return;
                }
                GlUtility.DrawAxisLine(m_AxisStartLocation, m_AxisEndLocation, new float[] { 0, 0, 1, 1 });
                return;
            }

            if (entityType == ENTITYTYPE.EDGE && PsUtility.isCircularCurve(m_psID))
            {
                GlUtility.DrawAxisLine(m_AxisStartLocation, m_AxisEndLocation, new float[] { 0, 0, 1, 1 });
                GlUtility.DrawArrow(m_AxisStartLocation, m_dArcAxisDir, true, 50);
            }
        }

        #endregion

        /// <summary>
        /// Accepts a node only when its data subtype is Entities. The as-cast is dereferenced at
        /// once, so the node must be an EntityItemNode; OnTreeNodeSelected calls this only for
        /// entity nodes.
        /// </summary>
        private bool IsEntitySolid(DRARINIXTreeNode Treenode)
        {
            ESDATASUBTYPE EntitySubType = (Treenode as EntityItemNode).GetEsDataSubtype();

            if (EntitySubType == ESDATASUBTYPE.Entities)
            {
                return true;
            }
            return false;
        }
    }

}
