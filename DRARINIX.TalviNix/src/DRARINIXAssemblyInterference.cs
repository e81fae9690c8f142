/*
 * Finds interference between assembly components and shows it in three list views. In local mode
 * it lists the components whose solids overlap, touch, or lie within a user distance of one picked
 * component; in global mode it lists every clashing pair of parts. Candidates are narrowed by
 * bounding boxes grown by that distance and classified by the kernel clash test. Overlaps are then
 * measured by intersecting body copies, contacts by intersecting copies with voided solid regions,
 * and gaps by kernel range. Each row's Tag keeps the raw value for reformatting, and selecting a
 * row rebuilds and isolates that result.
 */
using DRARINIX;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.CoreProfileDisplayUtility;
using DRARINIX.DisplayComponent;
using DRARINIX.DisplayUtility;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTabControl;
using PLMComponents.Parasolid.PK_.Unsafe;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win;
using UnifiedInterop;
using System.Drawing.Design;
using System.Xml.Serialization;
using DRARINIX.CADDocuments;
using System.Threading;
using Pair = System.Web.UI.Pair;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXAssemblyInterference : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        #region State data related for this feature tool
        private List<FileItemNode> m_BodiesInterfere;   //List of bodies interfering the selected component
        private List<FileItemNode> m_BodiesABut;    //List of other bodies in the assembly that abut along the face
        private List<FileItemNode> m_BodiesWithinSpecifiedDistance;  //List of other bodies in the assembly that are within the user specified distance
        private double m_SpecifiedDistance; //User specified distance
        /// <summary>
        /// One nearest-distance result: the gap length in internal units and the two end points
        /// from the kernel range, the first on a host body and the second on the other component's
        /// body.
        /// </summary>
        private struct DistancePointStructure
        {
            public double distance;
            public double[] startPoint;
            public double[] endPoint;
            /// <summary>
            /// The argument is never read. Calling this constructor is what allocates the two
            /// three-element point arrays, which a default-initialised instance would leave null,
            /// so FindNearestRange can write straight into them.
            /// </summary>
            public DistancePointStructure(bool dummy)
            {

                distance = 0.0;
                startPoint = new double[3];
                endPoint = new double[3];
                startPoint[0] = 0.0;
                startPoint[1] = 0.0;
                startPoint[2] = 0.0;

                endPoint[0] = 0.0;
                endPoint[1] = 0.0;
                endPoint[2] = 0.0;
            }
        }
        private DRARINIXTreeNode m_SelectedNode;
        /// <summary>
        /// Kernel partition mark created in Initialize. End rolls the kernel back to it and then
        /// deletes it, so it must exist before End runs.
        /// </summary>
        private int m_iPmark;
        private double m_dDisplayValue;    //For displaying volume, distance, etc in the list
        /// <summary>
        /// End points and distances of the components within the specified distance. Entries are
        /// appended under the same test and in the same order as m_BodiesWithinSpecifiedDistance,
        /// so index i in one list describes index i in the other.
        /// </summary>
        private List<DistancePointStructure> m_ArrayDistancePointStructure;
        /// <summary>
        /// Display unit and precision recorded at Initialize and after each ReDraw recomputation.
        /// ReDraw compares the document against these two values to decide whether the list texts
        /// need reformatting.
        /// </summary>
        private CCEUNITS m_PreviousDisplayUnit;
        private int m_PreviousDocumentPrecision;
        /// <summary>
        /// Chooses how m_dDisplayValue is scaled and labelled for display: VOLUME by the cube of
        /// the display factor, AREA by its square, DISTANCE linearly. OTHERS means no value is
        /// pending and DisplayValue writes nothing.
        /// </summary>
        enum INTERFERE_BODYTYPE
        {
            OTHERS = 0,
            VOLUME = 2,
            AREA = 1,
            DISTANCE = 3
        }

        /// <summary>
        /// Result of a clash test. FindTopolClash returns only the first three values. BODY_UNKNOWN
        /// is passed into CollectInterferencePairs to mean that the clash for a pair has not been
        /// computed yet.
        /// </summary>
        enum CLASH_TYPE
        {
            BODY_ABUT = 0,
            BODY_INTERFERE,
            BODY_NOT_INTERFERE,
            BODY_UNKNOWN
        }

        /// <summary>
        /// Set before each measurement. ResetFeatureItems and CheckInterference put it back to
        /// OTHERS.
        /// </summary>
        private INTERFERE_BODYTYPE m_InterfereBodyType = INTERFERE_BODYTYPE.OTHERS;
        private DRARINIX.LorlaLio.DRARINIXTree mTree;
        /// <summary>
        /// Display nodes built for temporary intersection result bodies, keyed by kernel body tag,
        /// so a tag highlighted again reuses its node. ClearIntersectionPairs deletes both the
        /// bodies and their nodes and empties the dictionary.
        /// </summary>
        private Dictionary<int, EntityItemNode> m_IntersectBodies = new Dictionary<int, EntityItemNode>();
        /// <summary>
        /// Collects tags of transformed bodies handed out by GetSolidBodies and the distance loop.
        /// DeleteAllBodies is called on it after each computation and in End, where the field is
        /// then set to null.
        /// </summary>
        DRARINIXTransBodyList m_TransBodyList = new DRARINIXTransBodyList();
        SplitContainer mainsplitContainer;
        SplitContainer touchingpartsNSpecifieddistsplitContainer;
        DRARINIX.LorlaLio.DRARINIXLabel AssemTouchingListLabel;
        ListView AssemreqdistListView;
        #endregion
        private DRARINIX.LorlaLio.DRARINIXGroupBox drarinixGroupBox1;
        ColumnHeader DistanceListSerialNumber;
        ColumnHeader DistanceListCompName;
        public DRARINIXButton CloseButton;
        private SplitContainer touchingpartsNcheckboxsplitContainer;
        private DRARINIXNumericSpinControl drarinixAssemIntfdistSpinControl;
        private ListView AsssemTouchingListView;
        private ColumnHeader ContactListSerialNumber;
        private ColumnHeader ContactListComponentName;
        private DRARINIXCheckBox AssemInterfdistCheckBox1;
        private SplitContainer checkboxNSpinControlsplitContainer;
        private ColumnHeader ContactListComponentName1;
        private ColumnHeader ContactCompContactArea;
        private ColumnHeader DistListCompName1;
        private ColumnHeader DistListDistance;
        private ListView AssemInterflistView;
        private ColumnHeader SerialNumber;
        private ColumnHeader ComponentName1;
        private ColumnHeader ComponentName;
        private ColumnHeader InterferenceVolume;
        private DRARINIX.LorlaLio.DRARINIXLabel AssemInterfCompListLabel;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel1;
        private DRARINIX.LorlaLio.DRARINIXButton globalInterferenceBtn;
        private System.Windows.Forms.Panel BackgroundPanel;
        private System.ComponentModel.IContainer components;

        #region Constructor
        /// <summary>
        /// The main panel stays hidden until Initialize has set up units and the tree. The distance
        /// list panel stays collapsed until its check box is ticked.
        /// </summary>
        public DRARINIXAssemblyInterference()
        {
            InitializeComponent();
            m_featureDisplayNode = null;  //Tool is tree feature, no node display item exists
            mainsplitContainer.Visible = false;
            drarinixAssemIntfdistSpinControl.ultraNumericEditor1.ValueChanged += new EventHandler(ultraNumericEditor1_ValueChanged);
            AsssemTouchingListView.MouseHover += new System.EventHandler(this.AsssemTouchingListView_MouseHover);
            SetAutoResizeColumns();
            touchingpartsNSpecifieddistsplitContainer.Panel2Collapsed = true;
        }

        /// <summary>
        /// Focusing the list on hover means that moving away later raises its Leave handler, which
        /// clears the selection.
        /// </summary>
        void AsssemTouchingListView_MouseHover(object sender, EventArgs e)
        {
            AsssemTouchingListView.Focus();
        }

        /// <summary>
        /// Constructor with Tree node as parameter
        /// called when Local Interfence toolbar button is pressed
        /// </summary>
        /// <param name="TreeNode"> Tree node used for checking interference</param>
        public DRARINIXAssemblyInterference(DRARINIXTreeNode TreeNode) : this()
        {
            m_SelectedNode = TreeNode;
        }
        #endregion

        #region inherited members and Events
        /// <summary>
        /// Delegates handed to the pick framework: picks go to PickedEntities and validation goes
        /// to PickedEntityValidate.
        /// </summary>
        public OnPickSelected pickProperty
        {
            get
            {
                return PickedEntities;
            }
        }
        public OnPickValidate PickValidate
        {
            get
            {
                return PickedEntityValidate;
            }
        }

        /// <summary>
        /// Expects each PsIDs entry to be a Pair whose Second is the picked tree node, and uses
        /// only the first entry. Earlier intersection bodies are removed before the new check. The
        /// distance check box is re-enabled because the global button disables it. Always returns
        /// false.
        /// </summary>
        public bool PickedEntities(PickEventArgs e)
        {
            if (e.PsIDs.Count > 0)
            {
                ClearIntersectionPairs();
                DRARINIXTreeNode selNode = (e.PsIDs[0] as Pair).Second as DRARINIXTreeNode;
                m_SelectedNode = selNode;
                if (AssemInterfdistCheckBox1.Enabled == false)
                {
                    AssemInterfdistCheckBox1.Enabled = true;
                }
                CheckInterference();
                // Removes any GL display list still held under the feature display node's id after
                // the check.
                if ((m_featureDisplayNode != null) && (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID)))
                {
                    GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
                }
            }
            return false;
        }

        public bool IsTreeFeatureTool()
        {
            return true;
        }

        /// <summary>
        /// Reformats the list texts only when the document display unit or precision differs from
        /// the recorded values. For example, switching from millimetres to inches calls
        /// ComputeValues once and records inches; later calls do nothing until another change.
        /// </summary>
        public void ReDraw()
        {
            if ((CADDocument.GetDocumentDisplayUnit() != m_PreviousDisplayUnit) || (m_PreviousDocumentPrecision != CADDocument.GetDocumentPrecession()))
            {
                ComputeValues();
                m_PreviousDisplayUnit = CADDocument.GetDocumentDisplayUnit();
                m_PreviousDocumentPrecision = CADDocument.GetDocumentPrecession();
            }
        }
        /// <summary>
        /// Core-profile entry point; it behaves exactly like ReDraw.
        /// </summary>
        public void Redraw_CoreProfile()
        {
            ReDraw();
        }

        /// <summary>
        /// Overridden to disable or change some UI items according to the application
        /// </summary>
        public void Initialize()
        {
            // The tree must be fetched before any check, because GetFileItemNode and both
            // collection paths read mTree.
            mTree = CADDocument.GetTree();
            SetPickFilter((int)PICKFILTER.PART);

            this.Focus();
            this.Dock = DockStyle.Fill;

            drarinixAssemIntfdistSpinControl.UnitType = UnitType.Linear;
            drarinixAssemIntfdistSpinControl.ultraNumericEditor1.NumericType = NumericType.Double;
            drarinixAssemIntfdistSpinControl.ultraNumericEditor1.PromptChar = ' ';
            drarinixAssemIntfdistSpinControl.UnitType = UnitType.Linear;
            // The spin defaults follow the document unit. For a unit not listed below, the spin
            // keeps its designer settings: inch, increment 0.1 and value 0.
            CCEUNITS unit = CADDocument.GetDocumentDisplayUnit();
            m_PreviousDisplayUnit = unit;
            m_PreviousDocumentPrecision = CADDocument.GetDocumentPrecession();

            switch (unit)
            {
                case CCEUNITS.centimeter:
                    drarinixAssemIntfdistSpinControl.LinearUnits = LinearUnits.centimeter;
                    drarinixAssemIntfdistSpinControl.Value = 0.1;
                    drarinixAssemIntfdistSpinControl.Increment = 0.1;
                    drarinixAssemIntfdistSpinControl.ultraNumericEditor1.MaskInput = "nnnnn.nn";
                    break;

                case CCEUNITS.inch:
                    drarinixAssemIntfdistSpinControl.LinearUnits = LinearUnits.inch;
                    drarinixAssemIntfdistSpinControl.Value = 0.1;
                    drarinixAssemIntfdistSpinControl.Increment = 0.05;
                    drarinixAssemIntfdistSpinControl.ultraNumericEditor1.MaskInput = "nnnnn.nn";
                    break;

                case CCEUNITS.meter:
                    drarinixAssemIntfdistSpinControl.LinearUnits = LinearUnits.meter;
                    drarinixAssemIntfdistSpinControl.Value = 0.001;
                    drarinixAssemIntfdistSpinControl.Increment = 0.001;
                    drarinixAssemIntfdistSpinControl.ultraNumericEditor1.MaskInput = "nnnnn.nnn";
                    break;

                case CCEUNITS.millimeter:
                    drarinixAssemIntfdistSpinControl.LinearUnits = LinearUnits.millimeter;
                    drarinixAssemIntfdistSpinControl.Value = 1.0;
                    drarinixAssemIntfdistSpinControl.Increment = 1.0;
                    drarinixAssemIntfdistSpinControl.ultraNumericEditor1.MaskInput = "nnnnn.nn";
                    break;
            }

            // Leaves the upper bound effectively open; the designer sets the lower bound to 0.
            drarinixAssemIntfdistSpinControl.MaxValue = int.MaxValue;
            mainsplitContainer.Visible = true;

            // Set up p mark.
            PsUtility.CreatePMark(ref m_iPmark);

            // Tool launched with node selected?
            if (m_SelectedNode != null)
            {
                // When the tool was built through the node constructor, the check runs at once.
                // Otherwise it waits for a pick or a tree selection.
                CheckInterference();
            }
        }

        /// <summary>
        /// Undoes the display of a previous row selection. The GL data has to be removed by
        /// ClearAssemblyInterferenceData while m_IntersectBodies still holds the nodes. Only then
        /// are the kernel bodies and node data deleted and the dictionary emptied.
        /// </summary>
        private void ClearIntersectionPairs()
        {
            if (CADDocument.DisplayControl is Cad3DDisplayControl)
            {
                (CADDocument.DisplayControl as Cad3DDisplayControl).ClearIsolateEntities();
            }
            CADDocument.RefreshDisplay();
            ClearAssemblyInterferenceData();
            foreach (KeyValuePair<int, EntityItemNode> pair in m_IntersectBodies)
            {
                int intBodyTag = pair.Key;
                EntityItemNode entityItemNode = pair.Value;
                PsUtility.DeleteEntity(intBodyTag);
                entityItemNode.DeleteNodeData();
            }
            m_IntersectBodies.Clear();
        }
        /// <summary>
        /// Runs only for core-profile displays and only when nodes are cached. It removes each
        /// cached node's GL object from the document render table, then rebuilds the instance
        /// buffers once for the current shader list.
        /// </summary>
        private void ClearAssemblyInterferenceData()
        {
            if ((CADDocument.DisplayControl is ICoreProfileDisplayControl) && (m_IntersectBodies.Count >= 1))
            {
                CCEGLRenderData CadDoc = ((CADDocument.CADRenderer as ICADGL4Operations).DocumentGLRenderTable as CCEGLRenderData);
                foreach (KeyValuePair<int, EntityItemNode> pair in m_IntersectBodies)
                {
                    int intBodyTag = pair.Key;
                    EntityItemNode node = pair.Value as EntityItemNode;
                    if (node.OriginalDataObject != null)
                    {
                        if (node.OriginalDataObject.GLDataObject != null)
                        {
                            int ObjectId = node.OriginalDataObject.GLDataObject.GLOBJECTID;
                            CadDoc.RemoveItemObjectGLData(ObjectId);
                        }
                    }
                }
                Dictionary<ShaderProgramCategory, ICCEShader> dicShader = (CADDocument.DisplayControl as ICoreProfileDisplayControl).ShaderList;

                CadDoc.ReCreateInstanceBuffers(ref dicShader);
            }
        }
        /// <summary>
        /// Tears the tool down. Temporary transformed and intersection bodies are deleted, the
        /// Leave handlers are detached, the kernel is rolled back to the mark from Initialize, and
        /// core-profile isolation and transparency are restored. The list fields become null;
        /// CheckInterference allocates new ones.
        /// </summary>
        public void End()
        {
            if (m_TransBodyList != null)
            {
                m_TransBodyList.DeleteAllBodies();
                m_TransBodyList = null;
            }

            m_BodiesInterfere = null;
            m_BodiesABut = null;
            m_BodiesWithinSpecifiedDistance = null;
            m_ArrayDistancePointStructure = null;
            m_dDisplayValue = 0.0;
            ClearFeatureDisplayNode();
            ClearIntersectionPairs();

            AssemInterflistView.Leave -= AssemInterflistView_Leave;
            AsssemTouchingListView.Leave -= AsssemTouchingListView_Leave;
            AssemreqdistListView.Leave -= AssemreqdistListView_Leave;
            // Rolling back before the mark is deleted discards the kernel changes made since
            // Initialize.
            PsUtility.GotoPmark(m_iPmark);
            PsUtility.DeletePMark(m_iPmark);

            CloseAssemblyInterference_CoreProfile();
        }
        /// <summary>
        /// Runs only for core-profile displays. It activates the model selection shader before
        /// clearing its isolate flag, then sets transparency back to 1.0, undoing the 0.2 set by
        /// HighlightSpecfiedBodies.
        /// </summary>
        private void CloseAssemblyInterference_CoreProfile()
        {
            if (CADDocument.DisplayControl is ICoreProfileDisplayControl == false)
                return;
            DRARINIXModelSelectionShader ShaderProgram = (CADDocument.DisplayControl as ICoreProfileDisplayControl).ShaderList[ShaderProgramCategory.ModelSelection] as DRARINIXModelSelectionShader;
            ShaderProgram.ActivateProgram();
            ShaderProgram.ConsiderIsolate = 0.0f;
            CADDocument.DisplayControl.TRANSPERENCY = 1.0f;
        }
        /// <summary>
        /// Gets the feature name(Implemented for ICADFeature Interface)
        /// </summary>
        /// <returns>feature name string</returns>
        public string GetFeatureName()
        {
            return "DRARINIXAssemblyInterference";
        }
        /// <summary>
        /// Indicates the existence of the feature dialog (Implemented for ICADFeature Interface)
        /// </summary>
        /// <returns>true</returns>
        public bool HasUI()
        {
            return true;
        }

        public bool IsFeatureUIDocked()
        {
            return false;
        }
        public int GetFeatureUIHeight()
        {
            return 321;
        }

        /// <summary>
        /// Called when ever a node is selected in the DRARINIXTree
        /// </summary>
        /// <param name="node">Selected Node</param>
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            // Accepts any tree item. An item that is not a DRARINIXTreeNode leaves m_SelectedNode
            // null, and CheckInterference then returns at once. The item becomes the only selected
            // entity, paired with -1 as its id.
            m_SelectedNode = node as DRARINIXTreeNode;
            if ((m_SelectedNode != null) && (AssemInterfdistCheckBox1.Enabled == false))
            {
                AssemInterfdistCheckBox1.Enabled = true;
            }
            CADDocument.ClearSelectedEntities();
            CADDocument.AddSelectedEntity(new Pair(-1, node));
            //this is to display selected node as default
            CheckInterference();
            return true;
        }

        //Called when the tree in ensuite loses focus
        public void OnTreeLostFocus()
        {

        }
        /// <summary>
        /// Asks the owning document to reset the active feature. Nothing happens when Document is
        /// not that document type.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            DRARINIX.CADDocuments.Document document = base.Document as DRARINIX.CADDocuments.Document;
            if (document != null)
            {
                document.ResetFeature();
            }
        }

        /// <summary>
        /// Only shows or hides the distance list and enables the spin. The list itself is filled by
        /// every CheckInterference, whatever the box state.
        /// </summary>
        private void AssemInterfdistCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (AssemInterfdistCheckBox1.Checked)
            {

                touchingpartsNSpecifieddistsplitContainer.Panel2Collapsed = false;
                drarinixAssemIntfdistSpinControl.Enabled = true;
            }
            else
            {
                touchingpartsNSpecifieddistsplitContainer.Panel2Collapsed = true;
                drarinixAssemIntfdistSpinControl.Enabled = false;
            }
        }

        void ultraNumericEditor1_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                Convert.ToDouble(drarinixAssemIntfdistSpinControl.Value);
            }
            catch
            {
                drarinixAssemIntfdistSpinControl.ultraNumericEditor1.ValueChanged -= ultraNumericEditor1_ValueChanged;
                drarinixAssemIntfdistSpinControl.Value = 0.0;
                drarinixAssemIntfdistSpinControl.ultraNumericEditor1.ValueChanged += ultraNumericEditor1_ValueChanged;
            }
            if (AssemInterfdistCheckBox1.Checked && (m_SelectedNode != null))
            {
                CCEUNITS unit = CADDocument.GetDocumentDisplayUnit();
                if (m_PreviousDisplayUnit == unit)
                {
                    CheckInterference();
                }
            }
        }
        /// <summary>
        /// Recomputes and shows the overlap for the selected row; deselection events are ignored.
        /// Global rows carry three tag entries (raw value, host key, tool key) and are rebuilt from
        /// the keys. Local rows carry only the value and pair m_SelectedNode with the component at
        /// the row's index in m_BodiesInterfere.
        /// </summary>
        private void AssemInterflistView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (!e.IsSelected)
            {
                return;
            }
            List<int> hostList = new List<int>();
            List<int> toolList = new List<int>();

            ListViewItem item = e.Item;
            if ((item != null) && (item.Tag != null))
            {
                List<string> tmpList = (item.Tag as List<string>);
                if (tmpList.Count == 3)  // Assembly Interference between two bodies
                {
                    FileItemNode hostNode = GetFileItemNode(tmpList[1]);
                    GetSolidBodies(hostNode, ref hostList);

                    FileItemNode toolNode = GetFileItemNode(tmpList[2]);
                    GetSolidBodies(toolNode, ref toolList);
                }
                else
                {
                    if (m_SelectedNode == null)
                    {
                        return;
                    }
                    switch (m_SelectedNode.GetNodeType())
                    {
                        case NODETYPE.FEATURETYPE:
                        case NODETYPE.DRAWINGTYPE:
                        case NODETYPE.FLATPATTERN:
                        case NODETYPE.INSTANCED_OBJECT:
                        case NODETYPE.WIREFRAME_CURVE:
                        case NODETYPE.SURFACE:
                        case NODETYPE.MESH:
                        case NODETYPE.SKETCH:
                        case NODETYPE.ANNOTATION:
                        case NODETYPE.COORDINATE_SYSTEM:
                            return;
                    }
                    GetSolidBodies(m_SelectedNode, ref hostList);
                    // Row index equals list index because AddItemToInterfListView adds rows in
                    // list order and removes a component it skips for zero volume.
                    GetSolidBodies(m_BodiesInterfere[item.Index], ref toolList);
                }
            }
            // Both sides must have solids. ResetFeatureItems clears the old isolation and value
            // before IntersectBodies recomputes m_dDisplayValue and highlights the result bodies.
            // DisplayValue then rewrites the row's fourth column from the new value.
            if ((toolList.Count != 0) && (hostList.Count != 0))
            {
                ResetFeatureItems();
                m_InterfereBodyType = INTERFERE_BODYTYPE.VOLUME;
                //Intersect bodies
                IntersectBodies(hostList, toolList, true);
                DisplayValue(item, m_InterfereBodyType);
            }
            // Runs whether or not anything was intersected, releasing the transformed bodies
            // gathered by GetSolidBodies for this row.
            m_TransBodyList.DeleteAllBodies();
        }

        /// <summary>
        /// Same flow as the interference list, but for touching rows. The contact is rebuilt with
        /// ImprintBodies and shown as an area, and local rows index m_BodiesABut.
        /// </summary>
        private void AsssemTouchingListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (!e.IsSelected)
            {
                return;
            }

            List<int> hostList = new List<int>();
            List<int> toolList = new List<int>();

            ListViewItem item = e.Item;
            if ((item != null) && (item.Tag != null))
            {
                List<string> tmpList = (item.Tag as List<string>);
                if (tmpList.Count == 3)  // Assembly Interference between two bodies
                {
                    FileItemNode hostNode = GetFileItemNode(tmpList[1]);
                    GetSolidBodies(hostNode, ref hostList);

                    FileItemNode toolNode = GetFileItemNode(tmpList[2]);
                    GetSolidBodies(toolNode, ref toolList);
                }
                else
                {
                    if (m_SelectedNode == null)
                    {
                        return;
                    }
                    switch (m_SelectedNode.GetNodeType())
                    {
                        case NODETYPE.FEATURETYPE:
                        case NODETYPE.DRAWINGTYPE:
                        case NODETYPE.FLATPATTERN:
                        case NODETYPE.INSTANCED_OBJECT:
                        case NODETYPE.WIREFRAME_CURVE:
                        case NODETYPE.SURFACE:
                        case NODETYPE.MESH:
                        case NODETYPE.SKETCH:
                        case NODETYPE.ANNOTATION:
                        case NODETYPE.COORDINATE_SYSTEM:
                            return;
                    }
                    GetSolidBodies(m_SelectedNode, ref hostList);
                    GetSolidBodies(m_BodiesABut[item.Index], ref toolList);
                }
            }
            if ((toolList.Count != 0) && (hostList.Count != 0))
            {
                ResetFeatureItems();
                m_InterfereBodyType = INTERFERE_BODYTYPE.AREA;
                ImprintBodies(hostList, toolList, true);
                DisplayValue(item, m_InterfereBodyType);
            }
            m_TransBodyList.DeleteAllBodies();
        }

        /// <summary>
        /// Distance rows need no kernel recompute. The type has to be DISTANCE before
        /// HighlightSelectedNode runs; that method then loads the stored distance for the row from
        /// m_ArrayDistancePointStructure and builds the feature display node.
        /// </summary>
        private void AssemreqdistListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (!e.IsSelected)
            {
                return;
            }
            if (m_SelectedNode == null)
            {
                return;
            }
            switch (m_SelectedNode.GetNodeType())
            {
                case NODETYPE.FEATURETYPE:
                case NODETYPE.DRAWINGTYPE:
                case NODETYPE.FLATPATTERN:
                case NODETYPE.INSTANCED_OBJECT:
                case NODETYPE.WIREFRAME_CURVE:
                case NODETYPE.SURFACE:
                case NODETYPE.MESH:
                case NODETYPE.SKETCH:
                case NODETYPE.ANNOTATION:
                case NODETYPE.COORDINATE_SYSTEM:
                    return;
            }

            ListViewItem item = e.Item;
            if (item != null)
            {
                ResetFeatureItems();
                m_InterfereBodyType = INTERFERE_BODYTYPE.DISTANCE;
                HighlightSelectedNode(sender, e.Item, m_BodiesWithinSpecifiedDistance);
                DisplayValue(item, m_InterfereBodyType);
            }
        }
        /// <summary>
        /// Clears the selection when the list loses focus. ItemSelectionChanged is detached
        /// meanwhile so the clearing raises no selection event; the other two lists use the same
        /// pattern.
        /// </summary>
        private void AssemInterflistView_Leave(object sender, EventArgs e)
        {
            AssemInterflistView.ItemSelectionChanged -= AssemInterflistView_ItemSelectionChanged;
            AssemInterflistView.SelectedItems.Clear();
            AssemInterflistView.ItemSelectionChanged += AssemInterflistView_ItemSelectionChanged;
        }
        private void AsssemTouchingListView_Leave(object sender, EventArgs e)
        {
            AsssemTouchingListView.ItemSelectionChanged -= AsssemTouchingListView_ItemSelectionChanged;
            AsssemTouchingListView.SelectedItems.Clear();
            AsssemTouchingListView.ItemSelectionChanged += AsssemTouchingListView_ItemSelectionChanged;
        }
        private void AssemreqdistListView_Leave(object sender, EventArgs e)
        {
            AssemreqdistListView.ItemSelectionChanged -= AssemreqdistListView_ItemSelectionChanged;
            AssemreqdistListView.SelectedItems.Clear();
            AssemreqdistListView.ItemSelectionChanged += AssemreqdistListView_ItemSelectionChanged;
        }
        #endregion

        #region Local Methods
        /// <summary>
        /// Reformats the fourth column of all three lists from the raw internal value in each row's
        /// Tag[0], scaled by the display factor to the power 3, 2 and 1 respectively. For example,
        /// with a factor of 10 and a stored 0.002, the interference row shows 2 cubic units at the
        /// document precision.
        /// </summary>
        private void ComputeValues()
        {
            if (AssemInterflistView.Items.Count > 0)
            {
                foreach (ListViewItem item in AssemInterflistView.Items)
                {
                    if (item.SubItems[2] != null)
                    {
                        string componentname = item.SubItems[2].Text;
                        if (item.Tag != null)
                        {
                            string volumevalue = (UnitConvert.GetRoundedValueAsString(Convert.ToDouble((item.Tag as List<string>)[0]) * Math.Pow(CADDocument.GetDisplayConverFactor(), 3.0), CADDocument.GetDocumentPrecession())) + " cubic " + CADDocument.GetDocumentDisplayUnitAsString();
                            item.SubItems[3].Text = volumevalue;
                        }
                    }
                }
            }
            if (AsssemTouchingListView.Items.Count > 0)
            {
                foreach (ListViewItem item in AsssemTouchingListView.Items)
                {
                    if (item.SubItems[3] != null)
                    {
                        string componentname = item.SubItems[2].Text;
                        if (item.Tag != null)
                        {
                            string volumevalue = (UnitConvert.GetRoundedValueAsString(Convert.ToDouble((item.Tag as List<string>)[0]) * Math.Pow(CADDocument.GetDisplayConverFactor(), 2.0), CADDocument.GetDocumentPrecession())) + " square " + CADDocument.GetDocumentDisplayUnitAsString();
                            item.SubItems[3].Text = volumevalue;
                        }
                    }
                }
            }
            if (AssemreqdistListView.Items.Count > 0)
            {
                foreach (ListViewItem item in AssemreqdistListView.Items)
                {
                    if (item.SubItems[3] != null)
                    {
                        string componentname = item.SubItems[2].Text;
                        if (item.Tag != null)
                        {
                            string volumevalue = (UnitConvert.GetRoundedValueAsString(Convert.ToDouble((item.Tag as List<string>)[0]) * Math.Pow(CADDocument.GetDisplayConverFactor(), 1.0), CADDocument.GetDocumentPrecession())) + " " + CADDocument.GetDocumentDisplayUnitAsString();
                            item.SubItems[3].Text = volumevalue;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Writes m_dDisplayValue into column four of the given row by removing the old fourth
        /// sub-item and appending the new text, so the row keeps four columns. The scaling matches
        /// ComputeValues; the row's Tag is left as it was.
        /// </summary>
        private void DisplayValue(ListViewItem item, INTERFERE_BODYTYPE interfereType)
        {
            double dDocumentDisplayConvertFactor = CADDocument.GetDisplayConverFactor();
            int precession = CADDocument.GetDocumentPrecession();
            switch (interfereType)
            {
                case INTERFERE_BODYTYPE.VOLUME:
                    if (item != null)
                    {
                        string strValue = UnitConvert.GetRoundedValueAsString(m_dDisplayValue * Math.Pow(dDocumentDisplayConvertFactor, 3.0), precession) + " cubic " + CADDocument.GetDocumentDisplayUnitAsString(); ;
                        if (item.SubItems[3] != null)
                        {
                            item.SubItems.RemoveAt(3);
                        }
                        item.SubItems.Add(strValue);

                    }
                    break;
                case INTERFERE_BODYTYPE.AREA:
                    if (item != null)
                    {
                        string strValue = UnitConvert.GetRoundedValueAsString(m_dDisplayValue * Math.Pow(dDocumentDisplayConvertFactor, 2.0), precession) + " square " + CADDocument.GetDocumentDisplayUnitAsString();
                        if (item.SubItems[3] != null)
                        {
                            item.SubItems.RemoveAt(3);
                        }
                        item.SubItems.Add(strValue);
                    }
                    break;
                case INTERFERE_BODYTYPE.DISTANCE:
                    if (item != null)
                    {
                        string strValue = UnitConvert.GetRoundedValueAsString(m_dDisplayValue * Math.Pow(dDocumentDisplayConvertFactor, 1.0), precession) + " " + CADDocument.GetDocumentDisplayUnitAsString();
                        if (item.SubItems[3] != null)
                        {
                            item.SubItems.RemoveAt(3);
                        }
                        item.SubItems.Add(strValue);
                    }
                    break;
            }
        }
        /// <summary>
        /// Sizes every column to its header text. ResizelistviewColumnWidth later widens the last
        /// column to fill the panel.
        /// </summary>
        void SetAutoResizeColumns()
        {
            AssemInterflistView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            AssemreqdistListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            AsssemTouchingListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }
        /// <summary>
        /// Clears the previous value, type, isolated entities and selection before a row selection
        /// computes a new result.
        /// </summary>
        private void ResetFeatureItems()
        {
            m_dDisplayValue = 0.0;
            m_InterfereBodyType = INTERFERE_BODYTYPE.OTHERS;

            if (CADDocument.DisplayControl is Cad3DDisplayControl)
            {
                (CADDocument.DisplayControl as Cad3DDisplayControl).ClearIsolateEntities();
            }
            CADDocument.ClearSelectedEntities();
        }

        /// <summary>
        /// This method discards boundingboxes whose distance is greater the user spacified distance 
        /// if both bounding boxes are interferring.
        /// </summary>
        /// <param name="Body1">Distance between the two body bounding box are calculated</param>
        /// <param name="Body2">Distance between the two body bounding box are calculated</param>
        /// <returns>If boundingboxes are interferring returns true else returns false </returns>
        private bool IsBoundingBoxesInterferring(Box3D Body1, Box3D Body2)
        {
            // Boxes count as separate as soon as one axis shows a gap wider than
            // m_SpecifiedDistance. Values are rounded to 8 decimals before comparing. Example:
            // Body1.xmax 10, distance 0.5 and Body2.xmin 10.4 give 10.5 < 10.4, which is false, so
            // x does not separate them; with Body2.xmin 11 the method returns false.
            if (Math.Round((Body1.xmax + m_SpecifiedDistance), 8) < Math.Round(Body2.xmin, 8))
            {
                return false;
            }
            if (Math.Round(Body2.xmax, 8) < Math.Round((Body1.xmin - m_SpecifiedDistance), 8))
            {
                return false;
            }
            if (Math.Round((Body1.ymax + m_SpecifiedDistance), 8) < Math.Round(Body2.ymin, 8))
            {
                return false;
            }
            if (Math.Round(Body2.ymax, 8) < Math.Round((Body1.ymin - m_SpecifiedDistance), 8))
            {
                return false;
            }
            if (Math.Round((Body1.zmax + m_SpecifiedDistance), 8) < Math.Round(Body2.zmin, 8))
            {
                return false;
            }
            if (Math.Round(Body2.zmax, 8) < Math.Round((Body1.zmin - m_SpecifiedDistance), 8))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Recursive prefilter. It walks the FileItemNode children of rootNode, skipping selNode
        /// itself, and keeps those whose box meets the selected node's box grown by the specified
        /// distance. A matching sub-assembly is searched rather than kept, so only parts land in
        /// the list; a sub-assembly whose box misses is skipped with all its children.
        /// </summary>
        private void GetBoundingBoxInterferingBodies(DRARINIXTreeNode selNode, FileItemNode rootNode, ref List<FileItemNode> arrayBoundingBoxInterferingNodes)
        {
            //Evaluates all the bounding box of all bodies in the assembly to find those that interferes with the selected body
            Box3D boundingBox = new Box3D();
            boundingBox.Initialize();
            (selNode as ITreeNodeInterface).GetNodeBoundingBoxWithoutWire(ref boundingBox);

            for (int i = 0; i < rootNode.Nodes.Count; i++)
            {
                if (rootNode.Nodes[i] is FileItemNode)
                {
                    if (selNode != rootNode.Nodes[i])
                    {
                        // filter out unnecessary calculations
                        Box3D partBoundingBox = new Box3D();
                        partBoundingBox.Initialize();
                        (rootNode.Nodes[i] as ITreeNodeInterface).GetNodeBoundingBoxWithoutWire(ref partBoundingBox);
                        // Because the box is grown by the distance, the same candidate list feeds
                        // both the clash test and the later distance check.
                        if (IsBoundingBoxesInterferring(boundingBox, partBoundingBox))
                        {
                            if ((rootNode.Nodes[i] as FileItemNode).IsAssembly)
                            {
                                GetBoundingBoxInterferingBodies(selNode, (rootNode.Nodes[i] as FileItemNode), ref arrayBoundingBoxInterferingNodes);
                            }
                            else
                            {
                                arrayBoundingBoxInterferingNodes.Add(rootNode.Nodes[i] as FileItemNode);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs the kernel clash test between the two body sets, with the transform arrays left at
        /// their default values. No clash gives BODY_NOT_INTERFERE. Otherwise only the first
        /// reported clash is inspected: an abut type gives BODY_ABUT and any other type keeps
        /// BODY_INTERFERE. The clash array is freed with the kernel allocator.
        /// </summary>
        private CLASH_TYPE FindTopolClash(List<int> TargetBodies, List<int> ToolBodies)
        {
            int nTarget_Tools = TargetBodies.Count, nTool_Tools = ToolBodies.Count;
            TOPOL_t[] Target_tools = new TOPOL_t[nTarget_Tools],
                   Tool_tools = new TOPOL_t[nTool_Tools];
            TRANSF_t[] Target_tr = new TRANSF_t[nTarget_Tools],
                    Tool_tr = new TRANSF_t[nTool_Tools];
            CLASH_TYPE clashType = CLASH_TYPE.BODY_INTERFERE;
            unsafe
            {
                TOPOL.clash_o_t clash_options = new TOPOL.clash_o_t(true);
                clash_options.find_all = LOGICAL_t.@true;
                clash_options.find_intersect = LOGICAL_t.@true;//find intersecting clashes.
                int n_clashes = 0;
                TOPOL.clash_t* clashes;

                //Collecting Information about the target bodies
                for (int i = 0; i < TargetBodies.Count; i++)
                    Target_tools[i] = (TOPOL_t)TargetBodies[i];

                //Collecting Information about the tools bodies
                for (int i = 0; i < ToolBodies.Count; i++)
                    Tool_tools[i] = (TOPOL_t)ToolBodies[i];

                TOPOL.clash(nTarget_Tools, Target_tools, Target_tr, nTool_Tools, Tool_tools, Tool_tr, &clash_options, &n_clashes, &clashes);

                if (n_clashes <= 0)
                {
                    clashType = CLASH_TYPE.BODY_NOT_INTERFERE;
                }
                else if ((*clashes).clash_type == TOPOL.clash_type_t.abut_b_in_a ||
                    (*clashes).clash_type == TOPOL.clash_type_t.abut_b_out_a ||
                    (*clashes).clash_type == TOPOL.clash_type_t.abut_no_class)
                {
                    clashType = CLASH_TYPE.BODY_ABUT;
                }
                MEMORY.free(clashes);
            }
            return clashType;
        }

        /// <summary>
        /// Local check for m_SelectedNode. In order, it validates the node, resets the three body
        /// lists, prefilters by bounding box, and classifies each candidate by clash test. It then
        /// fills the interference and touching lists, and finally measures the gap to each
        /// non-clashing candidate and lists those within the distance. A progress dialog runs
        /// meanwhile.
        /// </summary>
        private void CheckInterference()
        {
            if (m_SelectedNode == null)
            {
                return;
            }
            m_dDisplayValue = 0.0;
            m_InterfereBodyType = INTERFERE_BODYTYPE.OTHERS;

            if (CADDocument.DisplayControl is Cad3DDisplayControl)
            {
                (CADDocument.DisplayControl as Cad3DDisplayControl).ClearIsolateEntities();
            }

            //Trying to do Local Interference from some other node. Not allowed.
            switch (m_SelectedNode.GetNodeType())
            {
                // A selected body is replaced by the component holding it. Any other node type
                // clears all three lists and stops.
                case NODETYPE.FILENODE:
                    break;
                case NODETYPE.ENTITYTYPE:
                    m_SelectedNode = m_SelectedNode.Parent as DRARINIXTreeNode;  //Body selected, use the component holding it
                    break;
                default:
                    AssemInterflistView.Items.Clear();
                    AsssemTouchingListView.Items.Clear();
                    AssemreqdistListView.Items.Clear();
                    return;
            }
            // Checking the root node is refused: the lists are cleared and nothing is computed.
            if (m_SelectedNode == m_SelectedNode.RootNode)
            {
                AssemInterflistView.Items.Clear();
                AsssemTouchingListView.Items.Clear();
                AssemreqdistListView.Items.Clear();
                return;
            }
            string processMsg = "Computing interferences...";
            DRARINIXProcessDialog processDialog = null;
            Thread thread = null;
            ShowProgress(processMsg, ref processDialog, ref thread);
            m_BodiesInterfere = new List<FileItemNode>();
            m_BodiesABut = new List<FileItemNode>();
            m_BodiesWithinSpecifiedDistance = new List<FileItemNode>();
            m_ArrayDistancePointStructure = new List<DistancePointStructure>();
            // The spin value is in display units, and dividing by the display factor gives
            // internal units; for example, a factor of 10 turns a typed 5 into 0.5. Every box and
            // distance test in this check uses this value.
            m_SpecifiedDistance = Convert.ToDouble(drarinixAssemIntfdistSpinControl.Value) / CADDocument.GetDisplayConverFactor();

            List<FileItemNode> boundingBoxInterferingBodies = new List<FileItemNode>(); //These nodes will contain all the bodies found by GetBoundingBoxInterferingBodies
            FileItemNode rootNode = m_SelectedNode.RootNode as FileItemNode;    //Assemblies
            this.GetBoundingBoxInterferingBodies(m_SelectedNode, rootNode, ref boundingBoxInterferingBodies);

            // The host solids are gathered once and reused for every candidate.
            List<int> hostList = new List<int>();
            GetSolidBodies(m_SelectedNode, ref hostList);

            List<FileItemNode> toolBodies = new List<FileItemNode>();

            for (int i = 0; i < boundingBoxInterferingBodies.Count; i++)
            {
                List<int> toolList = new List<int>();
                GetSolidBodies(boundingBoxInterferingBodies[i], ref toolList);

                // FindTopolClash never returns BODY_UNKNOWN, so each candidate lands in exactly
                // one of the three lists.
                switch (FindTopolClash(hostList, toolList))
                {
                    case CLASH_TYPE.BODY_ABUT:
                        {
                            m_BodiesABut.Add(boundingBoxInterferingBodies[i]);
                            break;
                        }
                    case CLASH_TYPE.BODY_INTERFERE:
                        {
                            m_BodiesInterfere.Add(boundingBoxInterferingBodies[i]);
                            break;
                        }
                    case CLASH_TYPE.BODY_NOT_INTERFERE:
                        {
                            toolBodies.Add(boundingBoxInterferingBodies[i]);
                            break;
                        }
                }
            }

            //clear list view here
            AssemInterflistView.Items.Clear();
            AsssemTouchingListView.Items.Clear();
            AssemreqdistListView.Items.Clear();

            // Both fills can drop candidates whose measured volume or area comes out as zero.
            AddItemToInterfListView();
            AddItemToTouchingListView();

            // Only non-clashing candidates are measured. Unlike GetSolidBodies, this loop counts
            // sheet bodies as well as solids.
            for (int iToolNodeCount = 0; iToolNodeCount < toolBodies.Count; iToolNodeCount++)
            {
                ArrayList distTools = new ArrayList();
                FileItemNode tool = toolBodies[iToolNodeCount];
                List<NODETYPE> bodylist = new List<NODETYPE>(1);
                bodylist.Add(NODETYPE.ENTITYTYPE);
                Dictionary<DRARINIXTreeNode, NODETYPE> bodyDictionary = new Dictionary<DRARINIXTreeNode, NODETYPE>();
                tool.GetNodesOfTypes(bodylist, true, ref bodyDictionary);
                bodylist.Clear();

                foreach (KeyValuePair<DRARINIXTreeNode, NODETYPE> pair in bodyDictionary)
                {
                    EntityItemNode body = pair.Key as EntityItemNode;
                    if (body.GetEsDataSubtype() == ESDATASUBTYPE.Solids || body.GetEsDataSubtype() == ESDATASUBTYPE.Sheets)
                    {
                        bool bTransformedBody = false;
                        int nBodyTag = body.GetTransformedBodyTag(ref bTransformedBody);
                        distTools.Add(nBodyTag);
                        if (bTransformedBody == true)
                        {
                            m_TransBodyList.AddBody(nBodyTag);
                        }
                    }
                }
                // FindTopolRange stores the end points under the same less-or-equal test, which
                // keeps m_ArrayDistancePointStructure aligned with
                // m_BodiesWithinSpecifiedDistance.
                if (FindTopolRange(hostList, distTools) <= m_SpecifiedDistance)
                {
                    m_BodiesWithinSpecifiedDistance.Add(toolBodies[iToolNodeCount]);
                }
            }

            //Adding to ListView control
            AddItemToAssemreqdistListView();
            // The progress dialog is closed before transformed bodies are released.
            CloseProgress(ref processDialog, ref thread);
            m_TransBodyList.DeleteAllBodies();
        }
        /// <summary>
        /// Measures each interfering component by intersecting copies without highlighting. A row
        /// is added only for a nonzero volume; otherwise the component is removed from
        /// m_BodiesInterfere. The loop walks a copy made by ToList because it removes items from
        /// the list it reads. Serial numbers count only the rows actually added.
        /// </summary>
        private void AddItemToInterfListView()
        {
            if (m_BodiesInterfere.Count == 0)
            {
                return;
            }
            int slNumber = 1;

            //Collect the host list once only and use it in the loop
            List<int> hostList = new List<int>();
            GetSolidBodies(m_SelectedNode, ref hostList);

            foreach (FileItemNode node in m_BodiesInterfere.ToList())
            {
                List<int> toolList = new List<int>();
                GetSolidBodies(node, ref toolList);

                if ((toolList.Count <= 0) || (hostList.Count <= 0))
                {
                    continue;
                }
                m_InterfereBodyType = INTERFERE_BODYTYPE.VOLUME;
                IntersectBodies(hostList, toolList, false); //Don't highlight entities. Called to find the volumes only
                if (m_dDisplayValue != 0.0)
                {
                    List<string> innertag = new List<string>();
                    innertag.Add(m_dDisplayValue.ToString());
                    string rounded = GetContactVolume();
                    // The Tag holds only the raw value. The selection handler recognises local
                    // rows by this single entry and ComputeValues reformats from it.
                    ListViewItem item = new ListViewItem(new string[] {(slNumber++).ToString(), (m_SelectedNode as FileItemNode).GetName(),
                                                                        node.GetName(), rounded }, -1);
                    item.Tag = innertag;
                    AssemInterflistView.Items.Add(item);
                }
                else
                {
                    m_BodiesInterfere.Remove(node);
                }
            }
            //This is called to fit last column according to text size
            ResizelistviewColumnWidth(AssemInterflistView);
        }
        /// <summary>
        /// Same as the interference fill, except that ImprintBodies measures contact area and the
        /// rows go to the touching list.
        /// </summary>
        private void AddItemToTouchingListView()
        {
            if (m_BodiesABut.Count == 0)
            {
                return;
            }
            int slNumber = 1;

            //Collect the host list once only and use it in the loop
            List<int> hostList = new List<int>();
            GetSolidBodies(m_SelectedNode, ref hostList);

            foreach (FileItemNode node in m_BodiesABut.ToList())
            {
                List<int> toolList = new List<int>();
                GetSolidBodies(node, ref toolList);

                if ((toolList.Count <= 0) || (hostList.Count <= 0))
                {
                    continue;
                }
                m_InterfereBodyType = INTERFERE_BODYTYPE.AREA;
                ImprintBodies(hostList, toolList, false); //Don't highlight entities. Called to find the areas only
                if (m_dDisplayValue != 0.0)
                {
                    List<string> innertag = new List<string>();
                    innertag.Add(m_dDisplayValue.ToString());
                    string rounded = GetContactArea();
                    ListViewItem item = new ListViewItem(new string[] {(slNumber++).ToString(), (m_SelectedNode as FileItemNode).GetName(),
                                                                        node.GetName(), rounded }, -1);
                    item.Tag = innertag;
                    AsssemTouchingListView.Items.Add(item);
                }
                else
                {
                    m_BodiesABut.Remove(node);
                }
            }
            //This is called to fit last column according to text size           
            ResizelistviewColumnWidth(AsssemTouchingListView);
        }
        /// <summary>
        /// Fills the distance list. The distance for each row is read from
        /// m_ArrayDistancePointStructure at the same index, so entries there must be in the same
        /// order as m_BodiesWithinSpecifiedDistance.
        /// </summary>
        /// <summary>
        /// The smallest distance between a host body and a tool body (see FindNearestRange).
        /// A distance within the specified distance is kept with its two end points, so that
        /// m_ArrayDistancePointStructure stays in step with the bodies listed as within the distance.
        /// </summary>
        private double FindTopolRange(List<int> hostBodies, System.Collections.ArrayList toolBodies)
        {
            // Example: a host and tool 0.3 apart with a specified 0.5 store the point pair and
            // return 0.3. At 0.7 nothing is stored and 0.7 is returned, which the caller then
            // rejects.
            DistancePointStructure nearest = new DistancePointStructure(true);
            nearest.distance = FindNearestRange(hostBodies, toolBodies, nearest.startPoint, nearest.endPoint);
            if (nearest.distance <= m_SpecifiedDistance)
            {
                m_ArrayDistancePointStructure.Add(nearest);
            }
            return nearest.distance;
        }

        /// <summary>
        /// The smallest distance between a host body and a tool body, found by the kernel's range of
        /// each pair, with its end points; double.MaxValue when no pair gives one. Shared by the
        /// interference tools.
        /// </summary>
        internal static unsafe double FindNearestRange(List<int> hostBodies, System.Collections.ArrayList toolBodies, double[] startPoint, double[] endPoint)
        {
            // Every host-tool pair is ranged, and pairs whose call fails or gives a non-distance
            // result are ignored. The end point arrays are overwritten only when a smaller
            // distance is found, so they match the returned minimum; they need at least three
            // elements.
            double nearest = double.MaxValue;
            foreach (int host in hostBodies)
            {
                foreach (int tool in toolBodies)
                {
                    range_result_t result;
                    range_2_r_t range;
                    if (TOPOL.range((TOPOL_t)host, (TOPOL_t)tool, new TOPOL.range_o_t(true), out result, out range) == ERROR.code_t.no_errors
                        && result == range_result_t.DISTANCE_RESULT && range.distance < nearest)
                    {
                        nearest = range.distance;
                        for (int i = 0; i < 3; i++)
                        {
                            startPoint[i] = range.endsI0.vector.coord[i];
                            endPoint[i] = range.endsI1.vector.coord[i];
                        }
                    }
                }
            }
            return nearest;
        }

        /// <summary>
        /// Rows are built from the stored distances indexed by serial number minus one, which
        /// relies on the two lists being aligned. The Tag keeps the raw distance so ComputeValues
        /// can reformat it later.
        /// </summary>
        private void AddItemToAssemreqdistListView()
        {
            if (m_BodiesWithinSpecifiedDistance.Count == 0)
            {
                return;
            }
            int slNumber = 1;
            foreach (FileItemNode node in m_BodiesWithinSpecifiedDistance)
            {
                List<string> innertag = new List<string>();
                m_dDisplayValue = m_ArrayDistancePointStructure[slNumber - 1].distance;
                innertag.Add(m_dDisplayValue.ToString());
                m_InterfereBodyType = INTERFERE_BODYTYPE.AREA;
                string rounded = UnitConvert.GetRoundedValueAsString(m_dDisplayValue * Math.Pow(CADDocument.GetDisplayConverFactor(), 1.0), CADDocument.GetDocumentPrecession())
                                                + " " + CADDocument.GetDocumentDisplayUnitAsString();
                ListViewItem item = new ListViewItem(new string[] { (slNumber++).ToString(), (m_SelectedNode as FileItemNode).GetName(),
                                                                        node.GetName(), rounded }, -1);
                item.Tag = innertag;
                AssemreqdistListView.Items.Add(item);
            }
            //This is called to fit last column according to text size
            ResizelistviewColumnWidth(AssemreqdistListView);
        }
        /// <summary>
        /// Highlights the component at the row's index in the given list. For distance rows it
        /// first loads the stored distance into m_dDisplayValue and builds the feature display
        /// node, so the caller must set the type beforehand. ReDraw then reformats the lists only
        /// if the units changed.
        /// </summary>
        private void HighlightSelectedNode(object sender, ListViewItem item, List<FileItemNode> listToHighlight)
        {
            if (!(sender is ListView))
            {
                return;
            }

            if (item == null)
            {
                return;
            }
            CADDocument.ClearSelectedEntities();
            FileItemNode node = listToHighlight[item.Index];
            if (m_InterfereBodyType == INTERFERE_BODYTYPE.DISTANCE)
            {
                m_dDisplayValue = m_ArrayDistancePointStructure[item.Index].distance;
                CreateFeatureDisplayNode();
            }
            HighlightNode(node);
            ReDraw();
            base.Document.RefreshDisplay();
        }
        /// <summary>
        /// Intersects a copy of each target body with copies of all tool bodies and gathers the
        /// results from every target. Their combined volume goes to m_dDisplayValue. The result
        /// bodies are then either highlighted, and kept until ClearIntersectionPairs, or deleted at
        /// once.
        /// </summary>
        private void IntersectBodies(List<int> targetBodies, List<int> toolBodies, bool bHighLightEntities)
        {
            List<int> intersect = new List<int>();
            for (int i = 0; i < targetBodies.Count; i++)
            {
                unsafe
                {
                    int targetrBodyTag = targetBodies[i];
                    BODY_t[] toolsrBody = new BODY_t[toolBodies.Count];

                    for (int j = 0; j < toolBodies.Count; j++)
                    {
                        ENTITY_t dest;
                        // Each tool is copied again for every target because the boolean consumes
                        // the bodies it is given.
                        ENTITY.copy((ENTITY_t)toolBodies[j], &dest);
                        toolsrBody[j] = (BODY_t)(int)dest;
                    }
                    //Body with which the other set of bodies are to be intersected
                    ENTITY_t tempo;
                    ENTITY.copy((ENTITY_t)targetrBodyTag, &tempo);
                    BODY_t body = (BODY_t)(int)tempo;

                    int nIntResBodies = 0;
                    BODY_t* RetBodies = null;
                    ERROR.code_t errCode = ERROR.code_t.no_errors;
                    errCode = BODY.intersect_bodies(body, toolBodies.Count, toolsrBody, &nIntResBodies, &RetBodies);

                    // On failure the partial results and the copies are deleted and the next
                    // target is tried; that target adds nothing to the volume.
                    if (errCode != ERROR.code_t.no_errors)
                    {
                        DeleteEntities(nIntResBodies, RetBodies, (int)body, toolBodies.Count, toolsrBody);
                        continue;
                    }
                    for (int j = 0; j < nIntResBodies; j++)
                    {
                        intersect.Add((int)RetBodies[j]);
                    }
                    MEMORY.free(RetBodies); //Free the results pointer
                }
            }
            // The volume is computed before highlighting or deletion, while the result bodies
            // still exist.
            CalulateIntresectBodiesVolume(intersect);
            if (bHighLightEntities)
            {
                HighlightSpecfiedBodies(intersect);
            }
            else
            {
                foreach (int body in intersect)
                {
                    DRARINIX.Drivers.PsUtility.DeleteEntity(body);
                }
            }
        }
        /// <summary>
        /// Cleans up after a failed boolean. It deletes the result bodies, the target copy and each
        /// tool copy, then frees the result array when one was allocated.
        /// </summary>
        private unsafe void DeleteEntities(int n_bodies, BODY_t* bodies, int target, int toolBodies, BODY_t[] tools)
        {
            int i;
            for (i = 0; i < n_bodies; i++)
            {
                DRARINIX.Drivers.PsUtility.DeleteEntity((int)bodies[i]);
            }
            DRARINIX.Drivers.PsUtility.DeleteEntity(target);
            for (i = 0; i < toolBodies; i++)
            {
                DRARINIX.Drivers.PsUtility.DeleteEntity((int)tools[i]);
            }
            if ((IntPtr)bodies != IntPtr.Zero)
            {
                MEMORY.free(bodies);	//Free the bodies pointer too
            }
        }
        /// <summary>
        /// Builds a display node for each result body not seen before. The node is rendered through
        /// tessellation on legacy displays or by creating GL data on core-profile ones, and
        /// instance buffers are rebuilt once. All result bodies are then selected, isolated and
        /// drawn with transparency 0.2.
        /// </summary>
        private void HighlightSpecfiedBodies(List<int> arrBodies)
        {
            if (arrBodies.Count == 0)
            {
                return;
            }
            List<Pair> listDisplayBodies = new List<Pair>(arrBodies.Count);
            ICCEGLDataTable docGlTable = null;
            for (int i = 0; i < arrBodies.Count; i++)
            {
                int nBodyTag = arrBodies[i];
                // A tag already in m_IntersectBodies reuses its node, so no second display item is
                // created for it.
                if (m_IntersectBodies.ContainsKey(nBodyTag) == false)
                {
                    EntityItemNode bodyNode = new EntityItemNode();
                    EntityItemObject bodyNodeOriginalData = new EntityItemObject();
                    bodyNodeOriginalData.TreeNodes.Add(bodyNode);
                    bodyNode.OriginalDataObject = bodyNodeOriginalData;
                    bodyNode.AddEntity((uint)arrBodies[i]);
                    bodyNode.CreateDisplayItem();
                    m_IntersectBodies.Add(nBodyTag, bodyNode);
                    List<EntityItemNode> arrTempNodes = new List<EntityItemNode>(1);
                    arrTempNodes.Add(bodyNode);
                    if (!(CADDocument.DisplayControl is ICoreProfileDisplayControl))
                    {
                        DRARINIXNodeGLTools.TessellateDocument(arrTempNodes, null);
                    }
                    else
                    {
                        if (docGlTable == null)
                        { docGlTable = (CADDocument.CADRenderer as ICADGL4Operations).DocumentGLRenderTable; };
                        CCEGLRenderData CadDoc = (docGlTable as CCEGLRenderData);
                        Dictionary<ShaderProgramCategory, ICCEShader> dicShader = (CADDocument.DisplayControl as ICoreProfileDisplayControl).ShaderList;
                        bodyNode.CreateGLData(null, dicShader, dicShader[ShaderProgramCategory.Model], ref CadDoc, null);
                    }
                    arrTempNodes.Clear();
                }
                EntityItemNode node = m_IntersectBodies[nBodyTag];
                Pair pair = new Pair(nBodyTag, node);
                listDisplayBodies.Add(pair);
            }
            // The instance buffers are rebuilt once, after every new body has its GL data, rather
            // than once per body.
            if (CADDocument.DisplayControl is ICoreProfileDisplayControl)
            {
                Dictionary<ShaderProgramCategory, ICCEShader> dicShader = (CADDocument.DisplayControl as ICoreProfileDisplayControl).ShaderList;
                (docGlTable as CCEGLRenderData).ReCreateInstanceBuffers(ref dicShader);
            }
            CADDocument.ClearSelectedEntities();
            CADDocument.DisplayControl.TRANSPERENCY = 0.2f;
            CADDocument.AddSelectedEntity(listDisplayBodies);
            if (CADDocument.DisplayControl != null)
            {
                CADDocument.DisplayControl.UpdateIsolateEntities(listDisplayBodies);
            }
            base.Document.RefreshDisplay();
            listDisplayBodies.Clear();
        }
        /// <summary>
        /// Takes mass properties over all given bodies together. volume[0] becomes m_dDisplayValue
        /// and the feature display node is rebuilt. An empty list gives 0; when the property call
        /// fails the method returns and m_dDisplayValue keeps its previous value.
        /// </summary>
        private void CalulateIntresectBodiesVolume(List<int> intresectBodies)
        {
            if (intresectBodies.Count == 0)
            {
                m_dDisplayValue = 0.0;
                return;
            }
            CLASS_t bodyClass = default(CLASS_t);
            double[] volume = new double[1];
            double[] area = new double[1];
            double[] volume_centroid = new double[3];
            double[] inertia_tensor = new double[9];
            double[] mass_props_accuracy = new double[1];
            int nodecount = intresectBodies.Count;
            TOPOL_t[] sarrNodeTags = new TOPOL_t[intresectBodies.Count];
            for (int i = 0; i < nodecount; i++)
            {
                sarrNodeTags[i] = (TOPOL_t)intresectBodies[i];
            }
            if (PsUtility.GetTopologicalBodyProperties(nodecount, sarrNodeTags, ref volume, ref area, ref volume_centroid, ref inertia_tensor, ref mass_props_accuracy, ref bodyClass) == false)
            {
                return;
            }
            m_dDisplayValue = volume[0];
            CreateFeatureDisplayNode();
        }

        /// <summary>
        /// Measures contact between touching components. The solid regions of the tool and target
        /// copies are made void before intersecting. The result is measured by
        /// CalulateIntresectBodiesVolume, and callers show that value as an area.
        /// </summary>
        private void ImprintBodies(List<int> targetBodies, List<int> toolBodies, bool bHighLightEntities)
        {
            unsafe
            {
                BODY_t[] toolsrBody = new BODY_t[toolBodies.Count];
                for (int iToolBodyCount = 0; iToolBodyCount < toolBodies.Count; iToolBodyCount++)
                {
                    int regioncount;
                    REGION_t* regions;
                    // The regions voided here belong to copies of the tool bodies, so the caller's
                    // bodies keep their solid regions. The copies below are taken from these.
                    ENTITY_t toolCopy;
                    ENTITY.copy((ENTITY_t)toolBodies[iToolBodyCount], &toolCopy);
                    BODY.ask_regions((BODY_t)(int)toolCopy, &regioncount, &regions);

                    for (int i = 0; i < regioncount; i++)
                    {
                        LOGICAL_t isSolidBody = LOGICAL_t.@false;
                        REGION.is_solid(regions[i], &isSolidBody);
                        if (isSolidBody == LOGICAL_t.@true)
                        {
                            REGION.make_void(regions[i]);
                        }
                    }
                    // The voided tool copies are kept. Each target iteration copies them again,
                    // because intersect_bodies consumes the copies.
                    toolsrBody[iToolBodyCount] = (BODY_t)(int)toolCopy;
                    MEMORY.free(regions);
                }

                List<int> resBodies = new List<int>();


                // Each target gets fresh copies of the voided tools and of itself. A target whose
                // boolean fails is cleaned up and skipped.
                for (int iTargetBodyCount = 0; iTargetBodyCount < targetBodies.Count; iTargetBodyCount++)
                {
                    BODY_t[] Target_tools = new BODY_t[toolBodies.Count];
                    for (int j = 0; j < toolBodies.Count; j++)
                    {
                        ENTITY_t dest;
                        ENTITY.copy((ENTITY_t)(int)toolsrBody[j], &dest);
                        Target_tools[j] = (BODY_t)(int)dest;
                    }

                    int regioncount;
                    REGION_t* regions;
                    ENTITY_t dest2;
                    ENTITY.copy((ENTITY_t)targetBodies[iTargetBodyCount], &dest2);
                    // The target copy is voided the same way as the tools, so both sides enter the
                    // boolean with void regions where they were solid.
                    BODY.ask_regions((BODY_t)(int)dest2, &regioncount, &regions);
                    for (int i = 0; i < regioncount; i++)
                    {
                        LOGICAL_t isSolidBody = LOGICAL_t.@false;
                        REGION.is_solid(regions[i], &isSolidBody);
                        if (isSolidBody == LOGICAL_t.@true)
                        {
                            REGION.make_void(regions[i]);
                        }
                    }
                    BODY_t body = (BODY_t)(int)dest2;
                    MEMORY.free(regions);

                    int nIntResBodies = 0;
                    BODY_t* RetBodies = null;
                    ERROR.code_t errCode = ERROR.code_t.no_errors;
                    errCode = BODY.intersect_bodies(body, toolBodies.Count, Target_tools, &nIntResBodies, &RetBodies);

                    if (errCode != ERROR.code_t.no_errors)
                    {
                        DeleteEntities(nIntResBodies, RetBodies, (int)body, toolBodies.Count, Target_tools);
                        continue;
                    }
                    else
                    {
                        for (int i = 0; i < nIntResBodies; i++)
                        {
                            resBodies.Add((int)RetBodies[i]);
                        }
                        MEMORY.free(RetBodies); //Free the results pointer
                    }
                }


                // The voided tool copies are deleted only after every target has used them.
                for (int iToolBodyCount = 0; iToolBodyCount < toolBodies.Count; iToolBodyCount++)
                {
                    PsUtility.DeleteEntity((int)toolsrBody[iToolBodyCount]);
                }

                CalulateIntresectBodiesVolume(resBodies);

                if (bHighLightEntities)
                {
                    HighlightSpecfiedBodies(resBodies);
                }
                else
                {
                    foreach (int resBody in resBodies)
                    {
                        PsUtility.DeleteEntity(resBody);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the transformed tag of each solid body below node, at any depth, to BodiesList;
        /// sheets are ignored. Tags of transformed bodies are also registered with m_TransBodyList.
        /// A null node adds nothing.
        /// </summary>
        private void GetSolidBodies(DRARINIXTreeNode node, ref List<int> BodiesList)
        {
            if (node != null)
            {
                List<NODETYPE> Types = new List<NODETYPE>(1);
                Types.Add(NODETYPE.ENTITYTYPE);
                Dictionary<DRARINIXTreeNode, NODETYPE> Bodies = new Dictionary<DRARINIXTreeNode, NODETYPE>();

                node.GetNodesOfTypes(Types, true, ref Bodies);
                Types.Clear();
                foreach (KeyValuePair<DRARINIXTreeNode, NODETYPE> pair in Bodies)
                {
                    EntityItemNode body = pair.Key as EntityItemNode;
                    if (body.GetEsDataSubtype() == ESDATASUBTYPE.Solids)
                    {
                        bool bTransformedBody = false;
                        int nBodyTag = body.GetTransformedBodyTag(ref bTransformedBody);
                        BodiesList.Add(nBodyTag);
                        if (bTransformedBody == true)
                        {
                            m_TransBodyList.AddBody(nBodyTag);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Clash between two components found by key. An excluded component, or one without solids,
        /// counts as not interfering and no kernel call is made. Otherwise the clash test runs and
        /// the transformed bodies are released.
        /// </summary>
        private CLASH_TYPE DetectComponentClash(string firstKey, string secondKey)
        {
            FileItemNode firstNode = GetFileItemNode(firstKey);
            if (firstNode.ExcludedState)
            {
                return CLASH_TYPE.BODY_NOT_INTERFERE;
            }
            List<int> firstBodies = new List<int>();
            GetSolidBodies(firstNode, ref firstBodies);
            if (firstBodies.Count <= 0)
            {
                return CLASH_TYPE.BODY_NOT_INTERFERE;
            }

            FileItemNode secondNode = GetFileItemNode(secondKey);
            if (secondNode.ExcludedState)
            {
                return CLASH_TYPE.BODY_NOT_INTERFERE;
            }
            List<int> secondBodies = new List<int>();
            GetSolidBodies(secondNode, ref secondBodies);
            if (secondBodies.Count <= 0)
            {
                return CLASH_TYPE.BODY_NOT_INTERFERE;
            }

            CLASH_TYPE clashType = FindTopolClash(firstBodies, secondBodies);
            m_TransBodyList.DeleteAllBodies();
            return clashType;

        }

        /// <summary>
        /// A pair of component keys and the clash found for them.
        /// </summary>
        struct InterferencePairStructure
        {
            public string first;
            public string second;
            public CLASH_TYPE status;
        }

        /// <summary>
        /// Pairs a fixed first node with second, computing the clash when status is BODY_UNKNOWN.
        /// When they clash and second is an assembly, each of its child components is paired with
        /// first recursively. Second itself is recorded unless partOnly is set and either node is
        /// an assembly; nothing is recorded for an excluded second.
        /// </summary>
        private void CollectInterferencePairs(DRARINIXTreeNode first, DRARINIXTreeNode second, ref List<InterferencePairStructure> interferencePairs, bool partOnly, CLASH_TYPE status)
        {
            if (status == CLASH_TYPE.BODY_UNKNOWN)
            {
                status = DetectComponentClash(first.Key, second.Key);
            }
            if (status != CLASH_TYPE.BODY_NOT_INTERFERE)
            {
                FileItemNode secondNode = second as FileItemNode;
                if (secondNode.ExcludedState) return;
                if ((secondNode != null) && (secondNode.IsAssembly))
                {
                    for (int i = 0; i < second.Nodes.Count; i++)
                    {
                        if (second.Nodes[i] is FileItemNode)
                        {
                            CollectInterferencePairs(first, second.Nodes[i] as DRARINIXTreeNode, ref interferencePairs, partOnly, CLASH_TYPE.BODY_UNKNOWN);
                        }
                    }
                }
                if (secondNode != null)
                {
                    bool bParts = true;
                    if (partOnly == true)   //tells whether to compute interference for whole assembly or only for parts
                    {
                        if (((secondNode.IsAssembly) || ((first as FileItemNode).IsAssembly)))
                        {
                            bParts = false;
                        }
                    }
                    if (bParts == true)
                    {
                        InterferencePairStructure Pair;
                        Pair.first = first.Key;
                        Pair.second = second.Key;
                        Pair.status = status;
                        interferencePairs.Add(Pair);
                    }
                }
            }
        }
        /// <summary>
        /// Entry point for two sibling components. The clash is computed once, and a clashing,
        /// non-excluded assembly on the first side is expanded into its children. The known result
        /// is passed on so the five-argument overload expands the second side without recomputing.
        /// </summary>
        private void CollectInterferencePairs(DRARINIXTreeNode first, DRARINIXTreeNode second, ref List<InterferencePairStructure> interferencePairs, bool partOnly)
        {
            CLASH_TYPE clash = DetectComponentClash(first.Key, second.Key);
            if (clash != CLASH_TYPE.BODY_NOT_INTERFERE)
            {
                FileItemNode firstNode = first as FileItemNode;
                if ((firstNode != null) && (firstNode.IsAssembly == true) && (firstNode.ExcludedState == false))  //To find nested child clash recursively
                {
                    for (int i = 0; i < first.Nodes.Count; i++)
                    {
                        if (first.Nodes[i] is FileItemNode)
                        {
                            CollectInterferencePairs(first.Nodes[i] as DRARINIXTreeNode, second, ref interferencePairs, partOnly);
                        }
                    }
                }
                CollectInterferencePairs(first, second, ref interferencePairs, partOnly, clash);
            }
        }
        /// <summary>
        /// Pairs each component child of a non-excluded assembly with every later sibling, and
        /// recurses into each child, so every two components sharing a parent are tested once at
        /// each level. Example: children A, B and C give the pairs A-B, A-C and B-C.
        /// </summary>
        private void CollectInterferencePairs(DRARINIXTreeNode node, ref List<InterferencePairStructure> interferencePairs, bool partOnly)
        {
            FileItemNode assembly = node as FileItemNode;
            if ((assembly != null) && (assembly.IsAssembly) && (assembly.ExcludedState == false))
            {
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    if (node.Nodes[i] is FileItemNode)
                    {
                        CollectInterferencePairs(node.Nodes[i] as DRARINIXTreeNode, ref interferencePairs, partOnly);
                        for (int j = i + 1; j < node.Nodes.Count; j++)
                        {
                            if (node.Nodes[j] is FileItemNode)
                            {
                                CollectInterferencePairs(node.Nodes[i] as DRARINIXTreeNode, node.Nodes[j] as DRARINIXTreeNode, ref interferencePairs, partOnly);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Starts the tree-based collection at the first tree node.
        /// </summary>
        private void CollectInterferencePairs(ref List<InterferencePairStructure> interferencePairs, bool partOnly)
        {
            DRARINIXTreeNode root = mTree.Nodes[0] as DRARINIXTreeNode; //Assemblies

            CollectInterferencePairs(root, ref interferencePairs, partOnly);
        }
        /// <summary>
        /// Depth-first list of the keys of non-assembly components. An excluded node is skipped
        /// together with everything below it.
        /// </summary>
        private void CollectParts(DRARINIXTreeNode node, ref List<string> parts)
        {
            FileItemNode assembly = node as FileItemNode;
            if ((assembly != null) && (assembly.ExcludedState == false))
            {
                if (assembly.IsAssembly)
                {
                    for (int i = 0; i < node.Nodes.Count; i++)
                    {
                        if (node.Nodes[i] is FileItemNode)
                        {
                            CollectParts(node.Nodes[i] as DRARINIXTreeNode, ref parts);
                        }
                    }
                }
                else
                {
                    parts.Add(node.Key);
                }
            }
        }
        private void CollectParts(ref List<string> parts)
        {
            DRARINIXTreeNode root = mTree.Nodes[0] as DRARINIXTreeNode; //Assemblies

            CollectParts(root, ref parts);
        }
        /// <summary>
        /// Bounding box of the component found by key, computed without wire geometry.
        /// </summary>
        private Box3D GetNodeBoundingBox(string nodeKey)
        {
            FileItemNode part = GetFileItemNode(nodeKey);
            Box3D boundingBox = new Box3D();
            boundingBox.Initialize();
            (part as ITreeNodeInterface).GetNodeBoundingBoxWithoutWire(ref boundingBox);
            return boundingBox;
        }
        /// <summary>
        /// Global collection used by the Global Interference button. Every unordered pair of parts
        /// is box-tested, and only overlapping pairs get the clash test. n parts give n(n-1)/2 box
        /// tests, so 4 parts give 6. Each clashing pair is stored once, with the earlier part
        /// first.
        /// </summary>
        private void CollectInterferencePairs(ref List<InterferencePairStructure> interferencePairs)
        {
            List<string> parts = new List<string>();
            CollectParts(ref parts);
            for (int i = 0; i < parts.Count - 1; i++)
            {
                string first = parts[i];
                Box3D firstBoundingBox = GetNodeBoundingBox(first);
                for (int j = i + 1; j < parts.Count; j++)
                {
                    string second = parts[j];
                    Box3D secondBoundingBox = GetNodeBoundingBox(second);
                    // The box test still uses m_SpecifiedDistance, which is assigned only in
                    // CheckInterference and stays 0 until a local check has run.
                    if (IsBoundingBoxesInterferring(firstBoundingBox, secondBoundingBox))
                    {
                        CLASH_TYPE interferenceStatus = DetectComponentClash(first, second);
                        if (interferenceStatus != CLASH_TYPE.BODY_NOT_INTERFERE)
                        {
                            InterferencePairStructure interferencePair;
                            interferencePair.first = first;
                            interferencePair.second = second;
                            interferencePair.status = interferenceStatus;
                            interferencePairs.Add(interferencePair);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Measures each stored pair and fills the interference or touching list, each with its own
        /// serial numbers. Pairs whose measured value is zero get no row. Tags hold the raw value
        /// and both keys, which the selection handlers use to rebuild the pair.
        /// </summary>
        private void AddIntfPairsToListView(List<InterferencePairStructure> interferencePairs)
        {
            int slNumr = 1;
            int slNumt = 1;

            foreach (InterferencePairStructure pair in interferencePairs)
            {
                FileItemNode firstNode = GetFileItemNode(pair.first);
                List<int> hostList = new List<int>();
                GetSolidBodies(firstNode, ref hostList);

                FileItemNode secondNode = GetFileItemNode(pair.second);
                List<int> toolList = new List<int>();
                GetSolidBodies(secondNode, ref toolList);

                switch (pair.status)
                {
                    case CLASH_TYPE.BODY_INTERFERE:
                        {
                            m_InterfereBodyType = INTERFERE_BODYTYPE.VOLUME;
                            IntersectBodies(hostList, toolList, false); //Don't highlight entities. Called to find the volumes only
                            if (m_dDisplayValue == 0.0)
                            {
                                continue;
                            }
                            List<string> tag = new List<string>();
                            tag.Add(m_dDisplayValue.ToString());
                            tag.Add(pair.first);    // Creates reference for value of type Host name
                            tag.Add(pair.second);   // tool name
                            string rounded = GetContactVolume();
                            string hostName = GetFileItemNode(pair.first).GetName();
                            string toolName = GetFileItemNode(pair.second).GetName();
                            ListViewItem item = new ListViewItem(new string[] {(slNumr++).ToString(), hostName,
                                                                        toolName, rounded }, -1);
                            item.Tag = tag;
                            AssemInterflistView.Items.Add(item);
                            break;
                        }
                    case CLASH_TYPE.BODY_ABUT:
                        {
                            m_InterfereBodyType = INTERFERE_BODYTYPE.AREA;
                            ImprintBodies(hostList, toolList, false); //Don't highlight entities. Called to find the areas only
                            if (m_dDisplayValue == 0.0)
                            {
                                continue;
                            }
                            List<string> tag = new List<string>();
                            tag.Add(m_dDisplayValue.ToString());
                            tag.Add(pair.first);
                            tag.Add(pair.second);
                            string rounded = GetContactArea();
                            string hostName = GetFileItemNode(pair.first).GetName();
                            string toolName = GetFileItemNode(pair.second).GetName();
                            ListViewItem item = new ListViewItem(new string[] {(slNumt++).ToString(), hostName,
                                                                        toolName, rounded }, -1);
                            item.Tag = tag;
                            AsssemTouchingListView.Items.Add(item);
                            break;
                        }
                }
                // Releases the transformed bodies gathered for this pair before moving to the next
                // one.
                m_TransBodyList.DeleteAllBodies();
            }
            //This is called to fit last column according to text size
            ResizelistviewColumnWidth(AssemInterflistView);
            ResizelistviewColumnWidth(AsssemTouchingListView);
        }
        /// <summary>
        /// Widens column four to fill the container width left after the other three columns and
        /// the right margin. When the rows would overflow, the scroll bar width is subtracted too.
        /// For example, a 398-pixel container with columns of 40, 120 and 120 and no margin leaves
        /// 118 pixels, or 118 minus the scroll bar width.
        /// </summary>
        void ResizelistviewColumnWidth(ListView listview)
        {
            if (listview.Items.Count == 0)
            {
                listview.Columns[3].Width = mainsplitContainer.Width - (AssemInterflistView.Columns[0].Width + AssemInterflistView.Columns[1].Width + AssemInterflistView.Columns[2].Width + mainsplitContainer.Margin.Right);
            }
            else
            {
                // Rows are taken as overflowing when their count times the first row's height
                // reaches the space from the top item down to the bottom of the parent.
                if ((listview.Items.Count * listview.GetItemRect(0).Height) >= (listview.Parent.Height - listview.TopItem.Bounds.Top - listview.Location.Y))
                {
                    SetListviewColumnwidth(listview, 3, true);
                }
                else
                {
                    SetListviewColumnwidth(listview, 3, false);
                }
            }
        }
        void SetListviewColumnwidth(ListView mlistView, int ColIndx, bool bHasVerticalScrollBar)
        {
            if (bHasVerticalScrollBar)
                mlistView.Columns[ColIndx].Width = mainsplitContainer.Width
                    - (mlistView.Columns[0].Width + mlistView.Columns[1].Width + mlistView.Columns[2].Width + SystemInformation.VerticalScrollBarWidth + mainsplitContainer.Margin.Right);
            else
                mlistView.Columns[ColIndx].Width = mainsplitContainer.Width
                    - (mlistView.Columns[0].Width + mlistView.Columns[1].Width + mlistView.Columns[2].Width + mainsplitContainer.Margin.Right);
        }
        /// <summary>
        /// Global mode. It clears previous results and selection, disables the distance controls
        /// and collapses the distance panel; these return on the next pick or tree selection. It
        /// then collects clashing part pairs and measures them under a progress dialog. The
        /// distance list is not cleared here.
        /// </summary>
        private void globalInterferenceBtn_Click(object sender, EventArgs e)
        {
            CADDocument.ClearSelectedEntities();
            ClearIntersectionPairs();
            AssemInterfdistCheckBox1.Enabled = false;
            drarinixAssemIntfdistSpinControl.Enabled = false;
            AssemInterflistView.Items.Clear();
            AsssemTouchingListView.Items.Clear();
            if (!touchingpartsNSpecifieddistsplitContainer.Panel2Collapsed)
            {
                touchingpartsNSpecifieddistsplitContainer.Panel2Collapsed = true;
                // Unchecking also raises CheckedChanged, which collapses the panel and disables
                // the spin once more.
                AssemInterfdistCheckBox1.Checked = false;
            }
            string processMsg = "Computing interferences...";
            DRARINIXProcessDialog processDialog = null;
            Thread thread = null;
            List<InterferencePairStructure> interferencePairs = new List<InterferencePairStructure>();
            ShowProgress(processMsg, ref processDialog, ref thread);

            CollectInterferencePairs(ref interferencePairs);
            AddIntfPairsToListView(interferencePairs);

            CloseProgress(ref processDialog, ref thread);
        }
        /// <summary>
        /// Creates the progress dialog, shows it over the document form, and runs its ShowProgress
        /// on a new thread while the caller computes on this one.
        /// </summary>
        private void ShowProgress(string processMsg, ref DRARINIXProcessDialog processDialog, ref Thread thread)
        {
            processDialog = new DRARINIXProcessDialog();
            Form myform = base.Document as Form;
            processDialog.SetupAndShow(myform, processMsg);
            thread = new Thread(new ThreadStart(processDialog.ShowProgress));
            thread.Start();
        }
        /// <summary>
        /// Waits for the progress thread to end, then calls Finish on the dialog. Either argument
        /// may be null.
        /// </summary>
        private void CloseProgress(ref DRARINIXProcessDialog processDialog, ref Thread thread)
        {
            if (thread != null)
            {
                thread.Join();
                thread = null;
            }
            if (processDialog != null)
            {
                processDialog.Finish();
            }
        }
        /// <summary>
        /// Formats the current m_dDisplayValue as a volume. It must be called right after the
        /// measurement for the row it labels, before anything else changes the value.
        /// </summary>
        string GetContactVolume()
        {
            return (UnitConvert.GetRoundedValueAsString(m_dDisplayValue * Math.Pow(CADDocument.GetDisplayConverFactor(), 3.0), CADDocument.GetDocumentPrecession())) + " cubic " + CADDocument.GetDocumentDisplayUnitAsString();
        }
        /// <summary>
        /// Area counterpart of GetContactVolume, scaled by the square of the display factor.
        /// </summary>
        string GetContactArea()
        {
            return (UnitConvert.GetRoundedValueAsString(m_dDisplayValue * Math.Pow(CADDocument.GetDisplayConverFactor(), 2.0), CADDocument.GetDocumentPrecession())) + " square " + CADDocument.GetDocumentDisplayUnitAsString();
        }

        /// <summary>
        /// Returns null when the key is missing or the node found is not a component node.
        /// </summary>
        private FileItemNode GetFileItemNode(string nodeKey)
        {
            return mTree.GetNodeByKey(nodeKey) as FileItemNode;
        }
        #endregion

        #region Methods from Windows Designer Code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose. Kernel bodies and the
            // mark are released by End, not here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXAssemblyInterference));
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            this.mainsplitContainer = new System.Windows.Forms.SplitContainer();
            this.AssemInterflistView = new System.Windows.Forms.ListView();
            this.SerialNumber = new System.Windows.Forms.ColumnHeader();
            this.ComponentName1 = new System.Windows.Forms.ColumnHeader();
            this.ComponentName = new System.Windows.Forms.ColumnHeader();
            this.InterferenceVolume = new System.Windows.Forms.ColumnHeader();
            this.drarinixGroupBox1 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixLabel1 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.globalInterferenceBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.AssemInterfCompListLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.CloseButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.touchingpartsNSpecifieddistsplitContainer = new System.Windows.Forms.SplitContainer();
            this.touchingpartsNcheckboxsplitContainer = new System.Windows.Forms.SplitContainer();
            this.AsssemTouchingListView = new System.Windows.Forms.ListView();
            this.ContactListSerialNumber = new System.Windows.Forms.ColumnHeader();
            this.ContactListComponentName1 = new System.Windows.Forms.ColumnHeader();
            this.ContactListComponentName = new System.Windows.Forms.ColumnHeader();
            this.ContactCompContactArea = new System.Windows.Forms.ColumnHeader();
            this.checkboxNSpinControlsplitContainer = new System.Windows.Forms.SplitContainer();
            this.AssemInterfdistCheckBox1 = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.drarinixAssemIntfdistSpinControl = new DRARINIX.LorlaLio.DRARINIXNumericSpinControl();
            this.AssemTouchingListLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.AssemreqdistListView = new System.Windows.Forms.ListView();
            this.DistanceListSerialNumber = new System.Windows.Forms.ColumnHeader();
            this.DistListCompName1 = new System.Windows.Forms.ColumnHeader();
            this.DistanceListCompName = new System.Windows.Forms.ColumnHeader();
            this.DistListDistance = new System.Windows.Forms.ColumnHeader();
            this.BackgroundPanel = new System.Windows.Forms.Panel();
            this.myDialog.ClientArea.SuspendLayout();
            this.myDialog.SuspendLayout();
            this.mainsplitContainer.Panel1.SuspendLayout();
            this.mainsplitContainer.Panel2.SuspendLayout();
            this.mainsplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox1)).BeginInit();
            this.drarinixGroupBox1.SuspendLayout();
            this.touchingpartsNSpecifieddistsplitContainer.Panel1.SuspendLayout();
            this.touchingpartsNSpecifieddistsplitContainer.Panel2.SuspendLayout();
            this.touchingpartsNSpecifieddistsplitContainer.SuspendLayout();
            this.touchingpartsNcheckboxsplitContainer.Panel1.SuspendLayout();
            this.touchingpartsNcheckboxsplitContainer.Panel2.SuspendLayout();
            this.touchingpartsNcheckboxsplitContainer.SuspendLayout();
            this.checkboxNSpinControlsplitContainer.Panel1.SuspendLayout();
            this.checkboxNSpinControlsplitContainer.Panel2.SuspendLayout();
            this.checkboxNSpinControlsplitContainer.SuspendLayout();
            this.BackgroundPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // myDialog.ClientArea
            // 
            this.myDialog.ClientArea.Controls.Add(this.BackgroundPanel);
            // 
            // myDialog
            // 
            this.myDialog.Size = new System.Drawing.Size(533, 614);
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(2913, 3);
            this.Ok.Visible = false;
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(2894, 3);
            this.Cancel.Visible = false;
            // 
            // helpButton
            // 
            this.helpButton.Location = new System.Drawing.Point(314, 2);
            this.helpButton.Visible = false;
            // 
            // mainsplitContainer
            // 
            this.mainsplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainsplitContainer.Location = new System.Drawing.Point(2, 0);
            this.mainsplitContainer.Name = "mainsplitContainer";
            this.mainsplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mainsplitContainer.Panel1
            // 
            this.mainsplitContainer.Panel1.Controls.Add(this.AssemInterflistView);
            this.mainsplitContainer.Panel1.Controls.Add(this.drarinixGroupBox1);
            this.mainsplitContainer.Panel1.Controls.Add(this.CloseButton);
            // 
            // mainsplitContainer.Panel2
            // 
            this.mainsplitContainer.Panel2.Controls.Add(this.touchingpartsNSpecifieddistsplitContainer);
            this.mainsplitContainer.Size = new System.Drawing.Size(398, 583);
            this.mainsplitContainer.SplitterDistance = 245;
            this.mainsplitContainer.SplitterWidth = 1;
            this.mainsplitContainer.TabIndex = 3;
            this.mainsplitContainer.IsSplitterFixed = true;
            // 
            // AssemInterflistView
            // 
            this.AssemInterflistView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.AssemInterflistView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.SerialNumber,
            this.ComponentName1,
            this.ComponentName,
            this.InterferenceVolume});
            this.AssemInterflistView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AssemInterflistView.FullRowSelect = true;
            this.AssemInterflistView.GridLines = true;
            this.AssemInterflistView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.AssemInterflistView.Location = new System.Drawing.Point(0, 77);
            this.AssemInterflistView.MultiSelect = false;
            this.AssemInterflistView.Name = "AssemInterflistView";
            this.AssemInterflistView.ShowItemToolTips = true;
            this.AssemInterflistView.Size = new System.Drawing.Size(390, 168);
            this.AssemInterflistView.TabIndex = 68;
            this.AssemInterflistView.UseCompatibleStateImageBehavior = false;
            this.AssemInterflistView.View = System.Windows.Forms.View.Details;
            this.AssemInterflistView.Leave += new System.EventHandler(this.AssemInterflistView_Leave);
            this.AssemInterflistView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.AssemInterflistView_ItemSelectionChanged);
            // 
            // SerialNumber
            // 
            this.SerialNumber.Text = "S.No";
            this.SerialNumber.Width = 40;
            // 
            // ComponentName1
            // 
            this.ComponentName1.Text = "Component Name";
            this.ComponentName1.Width = 120;
            // 
            // ComponentName
            // 
            this.ComponentName.Text = "Component Name";
            this.ComponentName.Width = 120;
            // 
            // InterferenceVolume
            // 
            this.InterferenceVolume.Text = "Interference Volume";
            this.InterferenceVolume.Width = 115;
            // 
            // drarinixGroupBox1
            // 
            appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.drarinixGroupBox1.Appearance = appearance;
            this.drarinixGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.drarinixGroupBox1.Controls.Add(this.drarinixLabel1);
            this.drarinixGroupBox1.Controls.Add(this.globalInterferenceBtn);
            this.drarinixGroupBox1.Controls.Add(this.AssemInterfCompListLabel);
            this.drarinixGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox1.HeaderAppearance = appearance1;
            this.drarinixGroupBox1.Location = new System.Drawing.Point(0, 19);
            this.drarinixGroupBox1.Name = "drarinixGroupBox1";
            this.drarinixGroupBox1.Size = new System.Drawing.Size(353, 45);
            this.drarinixGroupBox1.TabIndex = 70;
            // 
            // drarinixLabel1
            // 
            appearance2.FontData.BoldAsString = "False";
            appearance2.FontData.SizeInPoints = 8F;
            appearance2.ForeColor = System.Drawing.Color.Black;
            appearance2.TextHAlignAsString = "Left";
            appearance2.TextVAlignAsString = "Middle";
            this.drarinixLabel1.Appearance = appearance2;
            this.drarinixLabel1.AutoSize = true;
            this.drarinixLabel1.Location = new System.Drawing.Point(0, 10);
            this.drarinixLabel1.Name = "drarinixLabel1";
            this.drarinixLabel1.Size = new System.Drawing.Size(241, 37);
            this.drarinixLabel1.TabIndex = 70;
            this.drarinixLabel1.Text = "Select a component for local interference or click";
            // 
            // globalInterferenceBtn
            // 
            appearance3.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance3.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop50;
            appearance3.BorderColor = System.Drawing.Color.Gray;
            appearance3.BorderColor2 = System.Drawing.Color.Gray;
            appearance3.FontData.Name = "Tahoma";
            this.globalInterferenceBtn.Appearance = appearance3;
            this.globalInterferenceBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPButtonNavigation;
            this.globalInterferenceBtn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            appearance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
            appearance4.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop50;
            this.globalInterferenceBtn.HotTrackAppearance = appearance4;
            this.globalInterferenceBtn.Location = new System.Drawing.Point(275, 6);
            this.globalInterferenceBtn.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.globalInterferenceBtn.Name = "globalInterferenceBtn";
            appearance5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop50;
            this.globalInterferenceBtn.PressedAppearance = appearance5;
            this.globalInterferenceBtn.ShowFocusRect = false;
            this.globalInterferenceBtn.ShowOutline = false;
            this.globalInterferenceBtn.Size = new System.Drawing.Size(119, 24);
            this.globalInterferenceBtn.TabIndex = 7;
            this.globalInterferenceBtn.Text = "Global Interference";
            this.globalInterferenceBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.globalInterferenceBtn.Click += new System.EventHandler(this.globalInterferenceBtn_Click);
            // 
            // AssemInterfCompListLabel
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            appearance6.BackColor2 = System.Drawing.Color.Transparent;
            appearance6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance6.TextHAlignAsString = "Left";
            appearance6.TextVAlignAsString = "Middle";
            this.AssemInterfCompListLabel.Appearance = appearance6;
            this.AssemInterfCompListLabel.Location = new System.Drawing.Point(1, 27);
            this.AssemInterfCompListLabel.Name = "AssemInterfCompListLabel";
            this.AssemInterfCompListLabel.Size = new System.Drawing.Size(353, 19);
            this.AssemInterfCompListLabel.TabIndex = 68;
            this.AssemInterfCompListLabel.Text = "List of Parts Interfering";
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance7.BackColor = System.Drawing.Color.LightGray;
            appearance7.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Wrapped_20deg_BackwardDiagonalMarble_D;
            appearance7.BorderColor = System.Drawing.Color.Transparent;
            appearance7.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance47.ImageBackground")));
            appearance7.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.CloseButton.Appearance = appearance7;
            this.CloseButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance8.BorderColor = System.Drawing.Color.Transparent;
            this.CloseButton.HotTrackAppearance = appearance8;
            this.CloseButton.Location = new System.Drawing.Point(334, 1);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.ShowFocusRect = false;
            this.CloseButton.ShowOutline = false;
            this.CloseButton.Size = new System.Drawing.Size(19, 19);
            this.CloseButton.TabIndex = 66;
            this.CloseButton.TabStop = false;
            this.CloseButton.UseAppStyling = false;
            this.CloseButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.CloseButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // touchingpartsNSpecifieddistsplitContainer
            // 
            appearance9.BackColor = System.Drawing.Color.LightGray;
            appearance9.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Wrapped_20deg_BackwardDiagonalMarble_D;
            appearance9.TextHAlignAsString = "Left";
            appearance9.TextVAlignAsString = "Middle";
            this.touchingpartsNSpecifieddistsplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.touchingpartsNSpecifieddistsplitContainer.Location = new System.Drawing.Point(0, 0);
            this.touchingpartsNSpecifieddistsplitContainer.Name = "touchingpartsNSpecifieddistsplitContainer";
            this.touchingpartsNSpecifieddistsplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // touchingpartsNSpecifieddistsplitContainer.Panel1
            // 
            this.touchingpartsNSpecifieddistsplitContainer.Panel1.Controls.Add(this.touchingpartsNcheckboxsplitContainer);
            this.touchingpartsNSpecifieddistsplitContainer.Panel1.Controls.Add(this.AssemTouchingListLabel);
            // 
            // touchingpartsNSpecifieddistsplitContainer.Panel2
            // 
            this.touchingpartsNSpecifieddistsplitContainer.Panel2.Controls.Add(this.AssemreqdistListView);
            this.touchingpartsNSpecifieddistsplitContainer.Panel2Collapsed = false;
            this.touchingpartsNSpecifieddistsplitContainer.Size = new System.Drawing.Size(353, 337);
            this.touchingpartsNSpecifieddistsplitContainer.SplitterDistance = 156;
            this.touchingpartsNSpecifieddistsplitContainer.SplitterWidth = 1;
            this.touchingpartsNSpecifieddistsplitContainer.TabIndex = 0;
            this.touchingpartsNSpecifieddistsplitContainer.IsSplitterFixed = true;
            // 
            // touchingpartsNcheckboxsplitContainer
            // 
            this.touchingpartsNcheckboxsplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.touchingpartsNcheckboxsplitContainer.Location = new System.Drawing.Point(0, 19);
            this.touchingpartsNcheckboxsplitContainer.Name = "touchingpartsNcheckboxsplitContainer";
            this.touchingpartsNcheckboxsplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // touchingpartsNcheckboxsplitContainer.Panel1
            // 
            this.touchingpartsNcheckboxsplitContainer.Panel1.Controls.Add(this.AsssemTouchingListView);
            // 
            // touchingpartsNcheckboxsplitContainer.Panel2
            // 
            this.touchingpartsNcheckboxsplitContainer.Panel2.Controls.Add(this.checkboxNSpinControlsplitContainer);
            this.touchingpartsNcheckboxsplitContainer.Size = new System.Drawing.Size(400, 318);
            this.touchingpartsNcheckboxsplitContainer.SplitterDistance = 292;
            this.touchingpartsNcheckboxsplitContainer.SplitterWidth = 1;
            this.touchingpartsNcheckboxsplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.touchingpartsNcheckboxsplitContainer.TabIndex = 25;
            this.touchingpartsNcheckboxsplitContainer.IsSplitterFixed = true;
            // 
            // AsssemTouchingListView
            // 
            this.AsssemTouchingListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.AsssemTouchingListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ContactListSerialNumber,
            this.ContactListComponentName1,
            this.ContactListComponentName,
            this.ContactCompContactArea});
            this.AsssemTouchingListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AsssemTouchingListView.FullRowSelect = true;
            this.AsssemTouchingListView.GridLines = true;
            this.AsssemTouchingListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.AsssemTouchingListView.Location = new System.Drawing.Point(0, 0);
            this.AsssemTouchingListView.Margin = new System.Windows.Forms.Padding(6);
            this.AsssemTouchingListView.MultiSelect = false;
            this.AsssemTouchingListView.Name = "AsssemTouchingListView";
            this.AsssemTouchingListView.ShowItemToolTips = true;
            this.AsssemTouchingListView.Size = new System.Drawing.Size(400, 315);
            this.AsssemTouchingListView.TabIndex = 25;
            this.AsssemTouchingListView.UseCompatibleStateImageBehavior = false;
            this.AsssemTouchingListView.View = System.Windows.Forms.View.Details;
            this.AsssemTouchingListView.Leave += new System.EventHandler(this.AsssemTouchingListView_Leave);
            this.AsssemTouchingListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.AsssemTouchingListView_ItemSelectionChanged);
            // 
            // ContactListSerialNumber
            // 
            this.ContactListSerialNumber.Text = "S.No";
            this.ContactListSerialNumber.Width = 40;
            // 
            // ContactListComponentName1
            // 
            this.ContactListComponentName1.Text = "Component Name";
            this.ContactListComponentName1.Width = 120;
            // 
            // ContactListComponentName
            // 
            this.ContactListComponentName.Text = "Component Name";
            this.ContactListComponentName.Width = 120;
            // 
            // ContactCompContactArea
            // 
            this.ContactCompContactArea.Text = "Contact Area";
            this.ContactCompContactArea.Width = 115;
            // 
            // checkboxNSpinControlsplitContainer
            // 
            this.checkboxNSpinControlsplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkboxNSpinControlsplitContainer.IsSplitterFixed = true;
            this.checkboxNSpinControlsplitContainer.Location = new System.Drawing.Point(0, 0);
            this.checkboxNSpinControlsplitContainer.Name = "checkboxNSpinControlsplitContainer";
            // 
            // checkboxNSpinControlsplitContainer.Panel1
            // 
            this.checkboxNSpinControlsplitContainer.Panel1.BackColor = System.Drawing.Color.Silver;
            this.checkboxNSpinControlsplitContainer.Panel1.Controls.Add(this.AssemInterfdistCheckBox1);
            // 
            // checkboxNSpinControlsplitContainer.Panel2
            // 
            this.checkboxNSpinControlsplitContainer.Panel2.BackColor = System.Drawing.Color.Silver;
            this.checkboxNSpinControlsplitContainer.Panel2.Controls.Add(this.drarinixAssemIntfdistSpinControl);
            this.checkboxNSpinControlsplitContainer.Size = new System.Drawing.Size(353, 25);
            this.checkboxNSpinControlsplitContainer.SplitterDistance = 228;
            this.checkboxNSpinControlsplitContainer.SplitterWidth = 1;
            this.checkboxNSpinControlsplitContainer.TabIndex = 0;
            // 
            // AssemInterfdistCheckBox1
            // 
            appearance10.TextVAlignAsString = "Middle";
            this.AssemInterfdistCheckBox1.Appearance = appearance10;
            this.AssemInterfdistCheckBox1.BackColor = System.Drawing.Color.Silver;
            this.AssemInterfdistCheckBox1.BackColorInternal = System.Drawing.Color.Silver;
            this.AssemInterfdistCheckBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AssemInterfdistCheckBox1.Location = new System.Drawing.Point(0, 0);
            this.AssemInterfdistCheckBox1.Name = "AssemInterfdistCheckBox1";
            this.AssemInterfdistCheckBox1.Size = new System.Drawing.Size(273, 25);
            this.AssemInterfdistCheckBox1.TabIndex = 31;
            this.AssemInterfdistCheckBox1.Text = "List of Parts at distance less than :";
            this.AssemInterfdistCheckBox1.CheckedChanged += new System.EventHandler(this.AssemInterfdistCheckBox1_CheckedChanged);
            // 
            // drarinixAssemIntfdistSpinControl
            // 
            this.drarinixAssemIntfdistSpinControl.AngularUnits = DRARINIX.LorlaLio.AngularUnits.Degree;
            this.drarinixAssemIntfdistSpinControl.AutoSize = true;
            this.drarinixAssemIntfdistSpinControl.BackColor = System.Drawing.Color.White;
            this.drarinixAssemIntfdistSpinControl.Enabled = false;
            this.drarinixAssemIntfdistSpinControl.Font = new System.Drawing.Font("Arial", 8.25F);
            this.drarinixAssemIntfdistSpinControl.Increment = 0.1D;
            this.drarinixAssemIntfdistSpinControl.LabelForeColor = System.Drawing.Color.Empty;
            this.drarinixAssemIntfdistSpinControl.LinearUnits = DRARINIX.LorlaLio.LinearUnits.inch;
            this.drarinixAssemIntfdistSpinControl.Location = new System.Drawing.Point(3, 3);
            this.drarinixAssemIntfdistSpinControl.MaxValue = ((object)(2147483647));
            this.drarinixAssemIntfdistSpinControl.MinValue = ((object)(0));
            this.drarinixAssemIntfdistSpinControl.Name = "drarinixAssemIntfdistSpinControl";
            this.drarinixAssemIntfdistSpinControl.NumericSpinDisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.drarinixAssemIntfdistSpinControl.PrecessionValue = 3;
            this.drarinixAssemIntfdistSpinControl.Size = new System.Drawing.Size(101, 21);
            this.drarinixAssemIntfdistSpinControl.SpinButtonDisplay = Infragistics.Win.ButtonDisplayStyle.Always;
            this.drarinixAssemIntfdistSpinControl.TabIndex = 32;
            this.drarinixAssemIntfdistSpinControl.UnitType = DRARINIX.LorlaLio.UnitType.Linear;
            this.drarinixAssemIntfdistSpinControl.Value = ((object)(0));
            this.drarinixAssemIntfdistSpinControl.ultraNumericEditor1.Nullable = true;
            // 
            // AssemTouchingListLabel
            // 
            appearance11.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance11.BackColor2 = System.Drawing.Color.WhiteSmoke;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Wrapped_20deg_BackwardDiagonalMarble_D;
            appearance11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance11.TextHAlignAsString = "Left";
            appearance11.TextVAlignAsString = "Middle";
            this.AssemTouchingListLabel.Appearance = appearance11;
            this.AssemTouchingListLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.AssemTouchingListLabel.Location = new System.Drawing.Point(0, 0);
            this.AssemTouchingListLabel.Name = "AssemTouchingListLabel";
            this.AssemTouchingListLabel.Size = new System.Drawing.Size(426, 19);
            this.AssemTouchingListLabel.TabIndex = 23;
            this.AssemTouchingListLabel.Text = "List of Parts Touching";
            // 
            // AssemreqdistListView
            // 
            this.AssemreqdistListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.AssemreqdistListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.DistanceListSerialNumber,
            this.DistListCompName1,
            this.DistanceListCompName,
            this.DistListDistance});
            this.AssemreqdistListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AssemreqdistListView.FullRowSelect = true;
            this.AssemreqdistListView.GridLines = true;
            this.AssemreqdistListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.AssemreqdistListView.Location = new System.Drawing.Point(0, 0);
            this.AssemreqdistListView.MinimumSize = new System.Drawing.Size(264, 138);
            this.AssemreqdistListView.MultiSelect = false;
            this.AssemreqdistListView.Name = "AssemreqdistListView";
            this.AssemreqdistListView.ShowItemToolTips = true;
            this.AssemreqdistListView.Size = new System.Drawing.Size(400, 138);
            this.AssemreqdistListView.TabIndex = 26;
            this.AssemreqdistListView.UseCompatibleStateImageBehavior = false;
            this.AssemreqdistListView.View = System.Windows.Forms.View.Details;
            this.AssemreqdistListView.Leave += new System.EventHandler(this.AssemreqdistListView_Leave);
            this.AssemreqdistListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.AssemreqdistListView_ItemSelectionChanged);
            // 
            // DistanceListSerialNumber
            // 
            this.DistanceListSerialNumber.Text = "S.No";
            this.DistanceListSerialNumber.Width = 40;
            // 
            // DistListCompName1
            // 
            this.DistListCompName1.Text = "Component Name";
            this.DistListCompName1.Width = 120;
            // 
            // DistanceListCompName
            // 
            this.DistanceListCompName.Text = "Component Name";
            this.DistanceListCompName.Width = 120;
            // 
            // DistListDistance
            // 
            this.DistListDistance.Text = "Distance";
            this.DistListDistance.Width = 115;
            // 
            // BackgroundPanel
            // 
            this.BackgroundPanel.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BackgroundPanel.Controls.Add(this.mainsplitContainer);
            this.BackgroundPanel.Location = new System.Drawing.Point(1, 0);
            this.BackgroundPanel.Name = "BackgroundPanel";
            this.BackgroundPanel.Size = new System.Drawing.Size(400, 515);
            this.BackgroundPanel.TabIndex = 71;
            // 
            // DRARINIXAssemblyInterference
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Name = "DRARINIXAssemblyInterference";
            this.Size = new System.Drawing.Size(533, 614);
            this.Controls.SetChildIndex(this.myDialog, 0);
            this.myDialog.ClientArea.ResumeLayout(false);
            this.myDialog.ResumeLayout(false);
            this.mainsplitContainer.Panel1.ResumeLayout(false);
            this.mainsplitContainer.Panel2.ResumeLayout(false);
            this.mainsplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox1)).EndInit();
            this.drarinixGroupBox1.ResumeLayout(false);
            this.touchingpartsNSpecifieddistsplitContainer.Panel1.ResumeLayout(false);
            this.touchingpartsNSpecifieddistsplitContainer.Panel2.ResumeLayout(false);
            this.touchingpartsNSpecifieddistsplitContainer.ResumeLayout(false);
            this.touchingpartsNcheckboxsplitContainer.Panel1.ResumeLayout(false);
            this.touchingpartsNcheckboxsplitContainer.Panel2.ResumeLayout(false);
            this.touchingpartsNcheckboxsplitContainer.ResumeLayout(false);
            this.checkboxNSpinControlsplitContainer.Panel1.ResumeLayout(false);
            this.checkboxNSpinControlsplitContainer.Panel2.ResumeLayout(false);
            this.checkboxNSpinControlsplitContainer.Panel2.PerformLayout();
            this.checkboxNSpinControlsplitContainer.ResumeLayout(false);
            this.BackgroundPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region ICADFeature Interface implementation

        /// <summary>
        /// The explicit IFeatureUI members below forward unchanged to the CADFeatureBase
        /// implementations.
        /// </summary>
        string DRARINIX.EnSuiteUIUtility.IFeatureUI.GetFeatureType()
        {
            return base.GetFeatureType();
        }

        void DRARINIX.EnSuiteUIUtility.IFeatureUI.OkButtonClicked()
        {
            base.OkButtonClicked();
        }

        void DRARINIX.EnSuiteUIUtility.IFeatureUI.CancelButtonClicked()
        {
            base.CancelButtonClicked();
        }

        void DRARINIX.EnSuiteUIUtility.IFeatureUI.HelpButtonClicked()
        {
            base.HelpButtonClicked();
        }

        int DRARINIX.EnSuiteUIUtility.IFeatureUI.ValidateInput()
        {
            return base.ValidateInput();
        }

        /// <summary>
        /// Reads and writes the base Document, which CloseButton_Click, ShowProgress and
        /// HighlightSelectedNode also use.
        /// </summary>
        DRARINIX.EnSuiteUIUtility.IDocument DRARINIX.EnSuiteUIUtility.IFeatureUI.Document
        {
            get
            {
                return base.Document;
            }
            set
            {
                base.Document = value;
            }
        }
        string DRARINIX.EnSuiteUIUtility.IFeatureUI.GetSubToolbar()
        {
            return base.GetSubToolbar();
        }

        string DRARINIX.EnSuiteUIUtility.IFeatureUI.GetDisplayTitle()
        {
            return base.GetDisplayTitle();
        }

        bool DRARINIX.EnSuiteUIUtility.IFeatureUI.IsSubToolbarMultiSelect()
        {
            return base.IsSubToolbarMultiSelect();
        }

        bool DRARINIX.EnSuiteUIUtility.IFeatureUI.ShowSubToolbar()
        {
            return base.ShowSubToolbar();
        }

        void DRARINIX.EnSuiteUIUtility.IFeatureUI.SetSubOption(string subOption, bool checkedState)
        {
            base.SetSubOption(subOption, checkedState);
        }
        #endregion



    }


}
