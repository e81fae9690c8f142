/*
 * Compares two models in a docked dialog and draws the result through either fixed-function lists
 * or a core-profile shader path, chosen by whether the compare document's display control is an
 * ICoreProfileDisplayControl. The constructor copies both documents' root nodes into private
 * exchanges and prepares the controls, and Initialize then runs DoCompare. DoCompare builds
 * drawing data for the first model, then either samples points from the second model and measures
 * them, or shades the second model, and finally frames both models. Each measured point is kept
 * with its distance in m_aPointDataCollection, so later limit edits, band checkboxes and swatch
 * colours only recolour the points and rebuild the band grid, and the Excel export reads the same
 * data. End must be called to free the lists and the copied trees.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using PLMComponents.Parasolid.PK_.Unsafe;
using Infragistics.Documents.Excel;
using DRARINIX.CADDocuments;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.CCEGLTK;
using DRARINIX.CoreProfileDisplayUtility;
using DRARINIX.DisplayComponent;
using DRARINIX.DisplayUtility;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using DRARINIX.OpenGL;
using UnifiedInterop;
using Color = System.Drawing.Color;
using Control = System.Windows.Forms.Control;
using DataGrid = System.Windows.Controls.DataGrid;
using Keys = System.Windows.Forms.Keys;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using ButtonBase = System.Windows.Controls.Primitives.ButtonBase;
using ToggleButton = System.Windows.Controls.Primitives.ToggleButton;
using ColorDialog = System.Windows.Forms.ColorDialog;
using DialogResult = System.Windows.Forms.DialogResult;
using GL = OpenTK.Graphics.OpenGL.GL;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// Feature dialog that compares two models: in part-versus-part mode it shows both shaded;
    /// otherwise it samples points on the second model, measures each point's distance to the first
    /// model's bodies and colours the point by tolerance band.
    /// </summary>
    public sealed class WPFPartsCompare : FeatureBase, IFeatureUI
    {
        /// <summary>
        /// These are the standard OpenGL enum values for the fixed-function calls made through gl,
        /// which takes plain ints.
        /// </summary>
        private const int GL_COMPILE = 4864;
        private const int GL_BLEND = 3042;
        private const int GL_LIGHTING = 2896;
        private const int GL_SRC_ALPHA = 770;
        private const int GL_ONE_MINUS_SRC_ALPHA = 771;
        private const int GL_FRONT_AND_BACK = 1032;
        private const int GL_DIFFUSE = 5634;

        /// <summary>
        /// Copies of the compared models' root nodes. After SetCompareDocNodes and any swap in
        /// DoCompare, the first node holds the model that distances are measured against, and the
        /// second holds the model that supplies points in the sampling modes. End deletes their
        /// data and sets both to null.
        /// </summary>
        FileItemNode m_firstDocNode = null;
        FileItemNode m_SeconDocNode = null;
        /// <summary>
        /// Id of the list that ReDraw calls. It is taken once, when the feature is created.
        /// ApplyCompMaterials deletes and recompiles it under the same id on every colour or
        /// transparency change, and End frees it.
        /// </summary>
        uint m_RedrawList = (uint)(UniqueIDGenerator.GetUniqueTag());
        /// <summary>
        /// Cast from the constructor's int argument and read only once, when Initialize passes it
        /// to DoCompare to choose the compare branch.
        /// </summary>
        COMPAREFILETYPE m_CompareType;
        /// <summary>
        /// Ids given to SetGLList. In the point modes the second-document edge slot holds the point
        /// list. The second-document face id is reserved there but never compiled.
        /// </summary>
        uint m_firstDocFaceGLID, m_firstDocEdgeGLID, m_secondDocFaceGLID, m_secondDocEdgeGLID;
        /// <summary>
        /// Transparency per part, 0 = opaque, 1 = fully clear. ApplyGroupColors turns each into
        /// opacity as 1 - value, so 0.7 gives 0.3 opacity.
        /// </summary>
        double m_alpha1 = 0.7, m_alpha2 = 0.4;
        /// <summary>
        /// Holds one Pair per sampled point: First is the double[3] position in file units, Second
        /// is its distance. Recolouring, the band percentages and the Excel export all reread this
        /// list, so points need not be measured again.
        /// </summary>
        ArrayList m_aPointDataCollection = new ArrayList();
        /// <summary>
        /// Per-part mesh list ids, keyed by the face or edge list that calls them.
        /// </summary>
        Dictionary<uint, List<uint>> m_meshPartLists = new Dictionary<uint, List<uint>>();
        /// <summary>
        /// Copy of selectedPtDensity taken at the start of each sampling pass and passed to
        /// GetPntDensityOpt, so the pass uses the density that was chosen when it began.
        /// </summary>
        int m_checkedindexvalue;
        /// <summary>
        /// Band tallies filled by SetPointColor. DisplayPercentagePtCategoryList reads them and
        /// then sets them back to zero, so they only ever describe the latest colouring pass.
        /// </summary>
        int greater_PointsCount, between_PointsCount, lower_PointsCount;
        /// <summary>
        /// Id of the point list in the fixed-function path. GeneratePoint deletes and recompiles
        /// the same id on a recompute. UpdatePointCloudColor takes a fresh id each time, and
        /// ApplyCompMaterials draws whichever id is current, last.
        /// </summary>
        uint m_CloudGlId;
        /// <summary>
        /// RGBA arrays built by ApplyGroupColors, with opacity in slot 3. Redraw_CoreProfile draws
        /// from these cached arrays and DisplayDocument reads them directly, so they must be built
        /// before any core-profile draw.
        /// </summary>
        float[] m_compFirstPartMaterial;
        float[] m_compSecondPartMaterial;
        /// <summary>
        /// Base colours of the first and second part. In the point modes m_color1 is read back from
        /// the single-part picker before each rebuild, and m_color2 is reset to opaque green.
        /// </summary>
        Color m_color1, m_color2;
        /// <summary>
        /// m_dHigherTolerence is the tight bound (default 1e-6) and is shown in lowerTxtBox.
        /// m_dLowerTolerence is the loose bound (default 1e-4) and is shown in higherTxtBox. Both
        /// are stored in internal units.
        /// </summary>
        double m_dLowerTolerence, m_dHigherTolerence;
        double aspectRatio;
        /// <summary>
        /// False for a mesh-versus-mesh compare and when no point density was given. In that case
        /// both models are shown shaded and no points are measured.
        /// </summary>
        bool l_bisPartGeomCompare = true;
        /// <summary>
        /// 0 = coarse, 1 = medium, 2 = fine, as mapped in GetPntDensityOpt.
        /// </summary>
        int selectedPtDensity = 1;
        /// <summary>
        /// Source file names in the caller's order. They are not swapped along with the nodes, so
        /// SavetoXLS prints them as File 1 and File 2 even when the compare has exchanged the node
        /// roles.
        /// </summary>
        string firstDocName, secondDocName;
        /// <summary>
        /// A single dialog that GridButton_click reuses for every band swatch. The part pickers
        /// create their own dialog on each click. End sets this field to null.
        /// </summary>
        ColorDialog colorDlg = new ColorDialog();
        /// <summary>
        /// Band colours in order: very good, within limits, not acceptable. If a band colour is
        /// Color.Transparent, points in that band are not drawn.
        /// </summary>
        Color acceptableColor1 = Color.Lime, acceptableColor2 = Color.Yellow,
        acceptableColor3 = Color.Red;
        /// <summary>
        /// Band visibility, toggled by the grid checkboxes. SetPointColor still counts a hidden
        /// band, so hiding a band changes which points are drawn but not the percentages shown.
        /// </summary>
        bool bShowAcceptable = true, bShowWithinLimits = true, bShowNotAcceptable = true;

        //coreprofile
        private DRARINIX.EnSuiteUIUtility.ICCEShader m_opaqueShader = null;
        private DRARINIX.EnSuiteUIUtility.ICCEShader m_alphaShader = null;
        /// <summary>
        /// Private exchanges that receive the copied node trees. End clears them after the tree
        /// data has been deleted.
        /// </summary>
        MelveTor.MelveTor CompareFirstDocExchange = null;
        MelveTor.MelveTor CompareSecondDocExchange = null;
        /// <summary>
        /// Density of the point set that was last computed. RadioBtn_Checked compares the new
        /// selection with it to enable Recompute, and RecomputeBtn_Click sets it to the density it
        /// is about to compute.
        /// </summary>
        int oldPtDensityOption;
        /// <summary>
        /// The first table is fetched from the display control's renderer on every DisplayDocument
        /// call. The second table is created anew by each core-profile compare and registered with
        /// the renderer.
        /// </summary>
        CCEGLRenderData FirstdocGLRenderTable = null;
        CCEGLRenderData SeconddocGLRenderTable = null;
        /// <summary>
        /// Null until the first point upload. CreatePointVBO and UpdatePointVBO delete the buffers
        /// of entry 0 and clear the list before they create new buffers.
        /// </summary>
        public List<CoreProfileUtility.VboDetails> m_VboCollection = null;
        /// <summary>
        /// A vaoHandle of 0 tells DrawPoints to skip drawing. UpdatePointCloudColorCoreprofile sets
        /// it to 0 when no point is visible.
        /// </summary>
        CoreProfileUtility.VaoDetails m_VaoObject;
        /// <summary>
        /// Vertex data from the last upload. A pass replaces it only when at least one point is
        /// visible. Otherwise it stays empty after that pass's Clear.
        /// </summary>
        List<CoreProfileUtility.VertexData> m_vertexDataList = new List<CoreProfileUtility.VertexData>();
		/// <summary>
		/// Three rows, one per band, rebuilt by CollectAcceptableGridInfo. The grid shows a new
		/// collection only after SetInfoToGrid sets it as the ItemsSource.
		/// </summary>
		private ObservableCollection<AcceptableGridInfo> gridInfo;
		/// <summary>
		/// Stays null in the fixed-function path, which End checks before making the context
		/// current. Each core-profile compare entry point sets it from the compare document's
		/// display control the first time it runs.
		/// </summary>
		CompareDisplayControlGL4 m_displayControl = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        /// <summary>
        /// Only elementHost1, wpfPartsCompareUI1 and headerLabel are created in
        /// InitializeComponent. The WPF fields below are references to controls owned by the hosted
        /// view, and InitializeComponent assigns them.
        /// </summary>
        private WPFPartsCompareUI wpfPartsCompareUI1;
        private System.Windows.Forms.Label headerLabel;
        private System.Windows.Controls.TabControl partsTabControl;
        private System.Windows.Controls.GroupBox part1GrpBox;
        private System.Windows.Controls.GroupBox part2GrpBox;
        private System.Windows.Controls.TextBlock part1GrpBoxHeader;
        private System.Windows.Controls.TextBlock part2GrpBoxHeader;
        private System.Windows.Controls.Button part1ColorPickerBtn;
        private System.Windows.Controls.Button part2ColorPickerBtn;
        private System.Windows.Controls.Button part1ColorDropdownBtn;
        private System.Windows.Controls.Button part2ColorDropdownBtn;
        private System.Windows.Controls.Slider part1Slider;
        private System.Windows.Controls.Slider part2Slider;
        private System.Windows.Controls.GroupBox ptDensityGrpBox;
        private System.Windows.Controls.RadioButton coarseRadBtn;
        private System.Windows.Controls.RadioButton mediumRadBtn;
        private System.Windows.Controls.RadioButton fineRadBtn;
        private System.Windows.Controls.Button recomputeBtn;
        private System.Windows.Controls.GroupBox partGrpBox;
        private System.Windows.Controls.TextBlock partGrpBoxHeader;
        private System.Windows.Controls.Button colorPickerBtn;
        private System.Windows.Controls.Button colorDropdownBtn;
        private System.Windows.Controls.Slider partTranspSlider;
        private System.Windows.Controls.GroupBox limitsGrpBox;
        private System.Windows.Controls.TextBox lowerTxtBox;
        private System.Windows.Controls.TextBox higherTxtBox;
        public System.Windows.Controls.DataGrid acceptableGrid;
        private System.Windows.Controls.Label pointsCountLbl;
        private System.Windows.Controls.Button excelExportBtn;

        /// <summary>
        /// Hides the base dialog's OK and Cancel buttons and resets the cursor. The constructor
        /// calls this after InitializeComponent has created the controls.
        /// </summary>
        void InitializeUI()
        {
            Ok.Visible = false;
            Cancel.Visible = false;
            Cursor = System.Windows.Forms.Cursors.Default;
		}

        /// <summary>
        /// The three header handlers pass the label's mouse events on to the base dialog's own
        /// mouse handlers unchanged. InitializeComponent wires them to headerLabel.
        /// </summary>
        private void PartsCompareHeader_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            myDialog_MouseDown(sender, e);
        }

        private void PartsCompareHeader_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            myDialog_MouseUp(sender, e);
        }

        private void PartsCompareHeader_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            myDialog_MouseMove(sender, e);
        }

		/// <summary>
		/// The order matters. The names go to the UI first, then the control is parented to the
		/// display so the compare can reach it, and the grid is built last from the counts the
		/// compare produced.
		/// </summary>
		public void Initialize()
        {
            SetDocumentNameToUI();
            // The display control is cast to a WinForms Control and becomes the parent. The
            // document must be a ModelCompareDocument, because every later compare step reaches
            // its display control the same way.
            Parent = (Document as ModelCompareDocument).GetDisplayControl() as Control;
			// DoCompare catches its own exceptions, so SetInfoToGrid below still runs after a
			// failed compare.
			DoCompare(m_CompareType);
            // Binds the grid to gridInfo. The compare rebuilt gridInfo through
            // DisplayPercentagePtCategoryList when it sampled points.
            SetInfoToGrid();
		}

        /// <summary>
        /// Only prepares state and controls. No geometry is tessellated, measured or drawn until
        /// Initialize runs DoCompare.
        /// </summary>
        public WPFPartsCompare(CADDocumentBase SourcedocNode, CADDocumentBase SeconDocNode, int ComPareOpt,
            int PointDensityOption)
        {
            // Must run first, because every later step touches the WPF controls it assigns and
            // wires.
            InitializeComponent();
            helpButton.Visible = false;
            InitializeUI();
			// Scale factor against 96 DPI. For example, at 144 DPI it is 1.5, so DPI(268) gives
			// 402.
			aspectRatio = CreateGraphics().DpiX / 96f;
			// Both defaults are in internal units. SetCompareDocUnit later multiplies them by the
			// first file's factor to fill the text boxes.
			m_dHigherTolerence = 0.000001;
            m_dLowerTolerence = 0.0001;
            // If either document is null, both node fields stay null, and the compare methods
            // return early when they find a null node.
            SetCompareDocNodes(SourcedocNode, SeconDocNode);
            m_CompareType = (COMPAREFILETYPE)ComPareOpt;
            oldPtDensityOption = PointDensityOption;
            // A negative density means the caller offers no density choice, so the compare runs
            // without point sampling.
            if (PointDensityOption >= 0)
            {
                // Setting IsChecked to true raises Checked, so RadioBtn_Checked runs here and sets
                // selectedPtDensity. For a value above 2 no button is checked and
                // selectedPtDensity keeps its initial 1.
                coarseRadBtn.IsChecked = PointDensityOption == 0;
                mediumRadBtn.IsChecked = PointDensityOption == 1;
                fineRadBtn.IsChecked = PointDensityOption == 2;
                // Recompute stays disabled until the user picks a density different from the one
                // already computed.
                recomputeBtn.IsEnabled = false;
            }
            else
            {
                l_bisPartGeomCompare = false;
            }
            // The grid is filled here with zero counts so it exists before any compare runs.
            // Initialize rebuilds it after the compare.
            CollectAcceptableGridInfo();
            SetInfoToGrid();
        }

        /// <summary>
        /// Copies each document's root file node into its own exchange. The feature then owns these
        /// copies and frees them in End without touching the open documents.
        /// </summary>
        private void SetCompareDocNodes(CADDocumentBase Sourcedoc, CADDocumentBase SeconDoc)
        {
            // Returning here also leaves firstDocName and secondDocName null, which the Excel
            // export would then print.
            if (Sourcedoc == null || SeconDoc == null) return;
            FileItemNode parentNode = null;
            // The exchanges are created in the caller's order. In the cloud case below, the first
            // exchange receives the second document's copied node.
            CompareFirstDocExchange = new MelveTor.MelveTor(Sourcedoc.SourceFileName);
            CompareSecondDocExchange = new MelveTor.MelveTor(SeconDoc.SourceFileName);
            // When the source is a point cloud, the roles are swapped. m_firstDocNode then always
            // holds the part and m_SeconDocNode the cloud, which is what ComparePartCloudFile
            // expects (the cloud is read from Nodes[0] of the second node).
            if (Sourcedoc.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.EXTERNALCLOUD_FILE)
            {
                parentNode = SeconDoc.GetTree().Nodes[0] as FileItemNode;
                m_firstDocNode = SeconDoc.CreateCopyofExistingNodeInNewExchange(parentNode,
                                    CompareFirstDocExchange, null) as FileItemNode;
                parentNode = Sourcedoc.GetTree().Nodes[0] as FileItemNode;
                m_SeconDocNode = Sourcedoc.CreateCopyofExistingNodeInNewExchange(parentNode,
                                    CompareSecondDocExchange, null) as FileItemNode;
            }
            else
            {
                parentNode = Sourcedoc.GetTree().Nodes[0] as FileItemNode;
                m_firstDocNode = Sourcedoc.CreateCopyofExistingNodeInNewExchange(parentNode,
                                    CompareFirstDocExchange, null) as FileItemNode;
                parentNode = SeconDoc.GetTree().Nodes[0] as FileItemNode;
                m_SeconDocNode = SeconDoc.CreateCopyofExistingNodeInNewExchange(parentNode,
                                    CompareSecondDocExchange, null) as FileItemNode;
            }
            // Both copies get display items here, before DoCompare reads their bounding boxes and
            // builds drawing data from them.
            m_firstDocNode.CreateDisplayItem();
            m_SeconDocNode.CreateDisplayItem();
            firstDocName = Sourcedoc.SourceFileName;
            secondDocName = SeconDoc.SourceFileName;
        }

        /// <summary>
        /// Replays the display list built by ApplyCompMaterials. It is empty until a compare has
        /// compiled it.
        /// </summary>
        public void ReDraw()
        {
            gl.CallList(m_RedrawList);
        }

        /// <summary>
        /// Frees children before the node itself, so that file and folder nodes are emptied
        /// depth-first.
        /// </summary>
        void DeleteTreeData(DRARINIXTreeNode node)
        {
            // Only file and folder nodes are descended. Other node types have their own data
            // deleted without their children being visited here.
            if (node.GetNodeType() == NODETYPE.FILEITEMNODE ||
                node.GetNodeType() == NODETYPE.FOLDERITEMNODE)
            {
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    DeleteTreeData((node.Nodes[i] as DRARINIXTreeNode));
                }
            }

            // A node that does not implement ITreeNodeInterface is walked but its own data is not
            // deleted.
            ITreeNodeInterface itreeNode = (node as ITreeNodeInterface);
            if (itreeNode != null)
                itreeNode.DeleteNodeData();
        }

        /// <summary>
        /// Releases the GL lists and the copied node trees owned by this feature. The document
        /// nodes are set to null so that a second call does not free them again.
        /// </summary>
        public void End()
        {
            // Every stored id is passed on, including ids whose list was never compiled, such as
            // the second-document face id in the point modes.
            DRARINIX.DisplayUtility.GlUtility.DelGLListAndId(m_RedrawList, 1);
            DRARINIX.DisplayUtility.GlUtility.DelGLListAndId(m_firstDocEdgeGLID, 1);
            DRARINIX.DisplayUtility.GlUtility.DelGLListAndId(m_firstDocFaceGLID, 1);
            DRARINIX.DisplayUtility.GlUtility.DelGLListAndId(m_secondDocEdgeGLID, 1);
            DRARINIX.DisplayUtility.GlUtility.DelGLListAndId(m_secondDocFaceGLID, 1);
            // Part lists recorded by AppendToGlList are freed one by one. The map is then cleared
            // so that a later call finds nothing left to free.
            foreach (List<uint> parts in m_meshPartLists.Values)
                foreach (uint partGlid in parts)
                    DRARINIX.DisplayUtility.GlUtility.DelGLListAndId(partGlid, 1);
            m_meshPartLists.Clear();
            // Makes the core-profile context current before node data is deleted, so any GL work
            // done during deletion goes to this control's context.
            if (m_displayControl != null)
            {
                m_displayControl.MakeRenderingContextCurrent();
            }
            if (m_firstDocNode != null)
                DeleteTreeData(m_firstDocNode);
            m_firstDocNode = null;
            if (m_SeconDocNode != null)
                DeleteTreeData(m_SeconDocNode);
            m_SeconDocNode = null;

            // The exchanges are cleared last, after the trees copied into them have deleted their
            // node data.
            if (CompareFirstDocExchange != null)
                CompareFirstDocExchange.ClearData();

            if (CompareSecondDocExchange != null)
                CompareSecondDocExchange.ClearData();

            colorDlg = null;
        }

        public string GetFeatureName()
        {
            return "WPFPartsCompare";
        }

        /// <summary>
        /// No feature type is reported. The caller receives null.
        /// </summary>
        public string GetFeatureType()
        {
            return null;
        }

        /// <summary>
        /// Returns -1 on every call. No input check is made here.
        /// </summary>
        public int ValidateInput()
        {
            return -1;
        }

        public bool HasUI()
        {
            return true;
        }

        #region compare

        /// <summary>
        /// Runs the compare chosen by the caller, then sets the display's bounding box to the union
        /// of both models so Fit frames both.
        /// </summary>
        private void DoCompare(COMPAREFILETYPE ComPareOpt)
        {
            // The progress window opens before any work. It is completed after the try block, so
            // it also closes when a failure has been caught.
            DRARINIXProgress progress = null;
            progress = new DRARINIXProgress();
            progress.Show();

            try
            {
                switch (ComPareOpt)
                {
                    case COMPAREFILETYPE.CLOUD_PART:
                        {
                            // Tab 1 is the single-part layout with the limits and point grid. A
                            // cloud has no density to pick, so that group is hidden.
                            partsTabControl.SelectedIndex = 1;
                            ptDensityGrpBox.Visibility = Visibility.Collapsed;
                            ComparePartCloudFile(progress);
                        }
                        break;
                    // Whether PART_PART samples points depends on l_bisPartGeomCompare, which the
                    // constructor cleared when no point density was given.
                    case COMPAREFILETYPE.PART_PART:
                        {
                            // booth are parts
                            ComparePartPartFile(progress);
                            break;
                        }
                    case COMPAREFILETYPE.TESSELATION_PART:
                        {
                            // The distance is always measured to m_firstDocNode's bodies, so the
                            // CAD part must be first. If the mesh came first, the nodes are
                            // swapped and the header is renamed.
                            if (IsTesselationFileNode(m_firstDocNode))
                            {
                                //swap filenodes
                                FileItemNode fNode = null;
                                fNode = m_firstDocNode;
                                m_firstDocNode = m_SeconDocNode;
                                m_SeconDocNode = fNode;
                                fNode = null;
                                // Only the single-part header is renamed. part1GrpBoxHeader and
                                // part2GrpBoxHeader keep the names that Initialize set before the
                                // swap.
                                partGrpBoxHeader.Text = (Document as ModelCompareDocument).GetDocumentName(m_firstDocNode);
							}
                            ComparePartPartFile(progress);
                        }
                        break;
                    // Mesh against mesh never samples points. The flag is cleared before the
                    // shared path runs, so both meshes are shaded.
                    case COMPAREFILETYPE.TESSELATION_TESSELATION:
                        {
                            l_bisPartGeomCompare = false;
                            ComparePartPartFile(progress);
                            break;
                        }
                }

                // Read after the switch, so any swap above has already happened. The combined box
                // covers both nodes whatever their order.
                Box3D Box = (m_firstDocNode as DRARINIXTreeNode).GetNodeBoundingBox();
                Box3D SecondBox = (m_SeconDocNode as DRARINIXTreeNode).GetNodeBoundingBox();
                Box3D NewBox = Box3D.Add(Box, SecondBox);
                // A feature display node carries the combined box. SetCompareBoundingBox adds it
                // hidden and fits the view, and SetFeature is called after the fit.
                ESFeatureDisplayNode displayNode = new ESFeatureDisplayNode();
                (displayNode as DRARINIXTreeNode).SetNodeBoundingBox(NewBox);
                SetCompareBoundingBox(displayNode);
                displayNode.SetFeature(this);
            }
            catch (Exception ex)
            {
                // Only the exception message is shown. Any lists or buffers built before the
                // failure are left in place, and End frees them later.
                GeneralUI.ActivateWarningMsgWnd((Document as DocumentBase).MdiParent, "Parts Compare", "Compare failed", ex.Message);
            }

            if (progress != null)
            {
                // The status is set to 1 of 1 before completion.
                progress.CustomizeStatusMessage("Processing completed", 1, 1);
                progress.ProcessCompleted();
                progress = null;
            }
        }

        /// <summary>
        /// Measures every point of the cloud in the second node against the first node's bodies and
        /// compiles the coloured points into one display list.
        /// </summary>
        void ComparePartCloudFile(DRARINIXProgress progress)
        {
            if (m_firstDocNode == null || m_SeconDocNode == null)
                return;
            // Shows the limits group and hides the second-part group before any measuring starts.
            SetCloudProperty();

            // Four ids are reserved. This path compiles the first-document face and edge ids and
            // l_Glid. The second-document face id goes on to SetGLList uncompiled.
            uint l_glidFirstDocFace = (uint)(UniqueIDGenerator.GetUniqueTag());
            uint l_glidFirstDocEdge, l_glidSecondDocFace;
            l_glidSecondDocFace = (uint)(UniqueIDGenerator.GetUniqueTag());
            l_glidFirstDocEdge = (uint)(UniqueIDGenerator.GetUniqueTag());
            uint l_Glid = (uint)(UniqueIDGenerator.GetUniqueTag());
            double l_dDistance = 0;

            // Sets the limits header and text boxes in the first file's unit before any point is
            // measured.
            SetCompareDocUnit(m_firstDocNode.GetFileUnit());
            // make ps bodies to topol
            ArrayList l_PSBodies = new ArrayList();

            // The bodies are tessellated before CreateCadDocGlList, which draws their faces and
            // edges into the two lists.
            List<EntityItemNode> bodyNode = GetBodies(m_firstDocNode);
            DRARINIXNodeGLTools.TessellateDocument(bodyNode, progress);
            l_PSBodies.Clear();
            CreateCadDocGlList(l_glidFirstDocFace, l_glidFirstDocEdge, bodyNode);
            // The cloud list gets its own id. SetGLList later receives it in the second-document
            // edge slot, so ApplyCompMaterials calls it as edge data and again as cloud.
            m_CloudGlId = l_Glid;
            ICoreProfileDisplayControl displayControl = ((ModelCompareDocument)Document).GetDisplayControl() as ICoreProfileDisplayControl;
            // With a core-profile display, the VBO path takes over completely and nothing below
            // runs.
            if (displayControl != null)
            {
                ComparePartCloud_inCoreprofile(displayControl, progress, bodyNode);
                return;
            }

            // Create a new display list from the model
            gl.NewList(m_CloudGlId, GL_COMPILE);

            // Holds one entry per body node. An entry stays default when the node is not an
            // EntityItemNode.
            TOPOL_t[]
            l_topologyarray = new TOPOL_t[bodyNode.Count];
            for (int i = 0; i < bodyNode.Count; i++)
            {
                EntityItemNode entityItemNode = bodyNode[i] as EntityItemNode;
                if (entityItemNode != null)
                    l_topologyarray[i] = (TOPOL_t)entityItemNode.GetOriginalBody();
            }
            // Only the first child of the second node copy is read. If it is not a
            // PointcloudItemNode, the open list is closed empty and the method returns before
            // SetGLList, so no redraw list is built.
            PointcloudItemNode cloudNode = (m_SeconDocNode as DRARINIXTreeNode).Nodes[0] as PointcloudItemNode;
            if (cloudNode == null)
            {
                gl.EndList();
                return;
            }

            ArrayList l_alBodyCollection = new ArrayList();
            uint l_DataRow = 0;
            (cloudNode.OriginalDataObject as PointcloudItemObject).GetPointCloudCount(ref l_DataRow);
            // The earlier points are dropped, so recolouring and the export only see this cloud.
            m_aPointDataCollection.Clear();
            // One three-float RGB buffer is reused for every point. SetPointColor overwrites it
            // only when the point's band is shown.
            float[] color = { 0.0f, 1.0f, 0.0f };
            bool isTransparentColor = false;

            for (int i = 0; i < l_DataRow; i++)
            {
                // The status advances once per point, reporting i of l_DataRow.
                progress.CustomizeStatusMessage("Comparing...", i, (int)l_DataRow);
                double[] Dpoints = new double[3];
                Point_Coordinate vertexData = new Point_Coordinate();
                (cloudNode.OriginalDataObject as PointcloudItemObject).GetPointCloudData(i, ref vertexData);
                Dpoints[0] = vertexData.x;
                Dpoints[1] = vertexData.y;
                Dpoints[2] = vertexData.z;
                EsPoint dP = new EsPoint();
                // l_dDistance is reused across iterations and only holds a value for this point
                // because the call writes it through ref.
                PsUtility.FindDistBtwnPosToplArray(l_topologyarray, Dpoints, ref l_dDistance);
                UpdatePointDataCollection(Dpoints, l_dDistance);
                SetPointColor(l_dDistance, ref color, ref isTransparentColor);
                if (!isTransparentColor)
                {
                    // Each visible point goes into the open list with its band colour. Hidden
                    // points were already stored above, so showing their band later redraws them
                    // without measuring again.
                    DRARINIX.DisplayUtility.GlUtility.DisplayVertex(Dpoints, color);
                    Dpoints = null;
                }
                color.Initialize();
                isTransparentColor = false;
            }
            if (color != null)
            {
                color = null;
            }

            gl.EndList();
            // Must follow the loop, because it publishes the band counts gathered by SetPointColor
            // and then sets them to zero.
            DisplayPercentagePtCategoryList();
            // apply material
            m_color1 = Color.MediumBlue;
            SolidColorBrush brush = new SolidColorBrush(new System.Windows.Media.Color()
            {
                R = m_color1.R,
                G = m_color1.G,
                B = m_color1.B,
                A = m_color1.A
            });
            part1ColorPickerBtn.Background = brush;
            m_color2 = Color.FromArgb(0, 255, 0);
            SetGLList(l_glidFirstDocFace, l_glidFirstDocEdge, l_glidSecondDocFace, l_Glid);
        }

        /// <summary>
        /// Builds shaded display lists for the first model. It then either samples points from the
        /// second model (part-geometry compare) or shades the second model too (mesh compare).
        /// </summary>
        void ComparePartPartFile(DRARINIXProgress progress)
        {
            if (m_firstDocNode == null || m_SeconDocNode == null)
                return;
            // The unit is set before the path is chosen, so the limit boxes are filled in both the
            // fixed-function and the core-profile path.
            SetCompareDocUnit(m_firstDocNode.GetFileUnit());
            uint l_glidFirstDocFace, l_glidFirstDocEdge, l_glidSecondDocFace, l_glidSecondDocEdge;

            // A core-profile display takes the buffer path, and no list ids are reserved for it.
            ICoreProfileDisplayControl displayControl = ((ModelCompareDocument)Document).GetDisplayControl() as ICoreProfileDisplayControl;
            if (displayControl != null)
            {
                ComparePartPart_inCoreProfile(displayControl, progress);
                return;
            }


            // All four ids are reserved up front. Which ones are compiled depends on the model
            // types and the mode below.
            l_glidFirstDocFace = (uint)(UniqueIDGenerator.GetUniqueTag());
            l_glidSecondDocFace = (uint)(UniqueIDGenerator.GetUniqueTag());
            l_glidFirstDocEdge = (uint)(UniqueIDGenerator.GetUniqueTag());
            l_glidSecondDocEdge = (uint)(UniqueIDGenerator.GetUniqueTag());

            // Create a new display list from the model
            if (!IsTesselationFileNode(m_firstDocNode))
            {
                List<EntityItemNode> bodyNodes = GetBodies(m_firstDocNode);
                DRARINIXNodeGLTools.TessellateDocument(bodyNodes, progress);
                CreateCadDocGlList(l_glidFirstDocFace, l_glidFirstDocEdge, bodyNodes);
                bodyNodes.Clear();
            }
            else
            {
                CreateTesselationDocGlList(l_glidFirstDocFace, l_glidFirstDocEdge, m_firstDocNode, progress);
            }
            // Point mode shows the single-part tab at the larger scaled size. Mesh mode shows the
            // two-part tab at the smaller one.
            if (l_bisPartGeomCompare)
            {
                this.Size = new System.Drawing.Size(DPI(268), DPI(312));
                partsTabControl.SelectedIndex = 1;
                // In point mode the second-document edge id is reused for the cloud list. The
                // second-document face list is never compiled here; the gl.IsList checks in
                // ApplyCompMaterials skip it.
                m_CloudGlId = l_glidSecondDocEdge;
                SetCloudProperty();
                // GeneratePoint compiles m_CloudGlId and publishes the band counts before
                // SetGLList builds the redraw list around it.
                GeneratePoint(progress);
                m_color1 = Color.MediumBlue;
                SolidColorBrush brush = new SolidColorBrush(new System.Windows.Media.Color()
                {
                    R = m_color1.R,
                    G = m_color1.G,
                    B = m_color1.B,
                    A = m_color1.A
                });
                // The single-part picker starts at MediumBlue. RecomputeBtn_Click and
                // UpdatePointCloudColor read m_color1 back from this button.
                colorPickerBtn.Background = brush;
                m_color2 = System.Drawing.Color.FromArgb(0, 255, 0);
            }
            else
            {
                this.Size = new System.Drawing.Size(DPI(204), DPI(217));
                partsTabControl.SelectedIndex = 0;
                // The second model is handled like the first: CAD bodies are tessellated into two
                // lists, and a mesh gathers its part lists.
                if (!IsTesselationFileNode(m_SeconDocNode))
                {
                    List<EntityItemNode> bodyNodes = GetBodies(m_SeconDocNode);
                    DRARINIXNodeGLTools.TessellateDocument(bodyNodes, progress);
                    CreateCadDocGlList(l_glidSecondDocFace, l_glidSecondDocEdge, bodyNodes);
                    bodyNodes.Clear();
                }
                else
                {
                    CreateTesselationDocGlList(l_glidSecondDocFace, l_glidSecondDocEdge, m_SeconDocNode, progress);
                }

                // These colours are opaque, but their alpha is not used. ApplyGroupColors takes
                // opacity only from m_alpha1 and m_alpha2.
                m_color1 = Color.FromArgb(255, 0, 0);
                m_color2 = Color.FromArgb(0, 255, 0);
            }
            // SetGLList must run after every list id is known, because it compiles the redraw list
            // that refers to them.
            SetGLList(l_glidFirstDocFace, l_glidFirstDocEdge, l_glidSecondDocFace, l_glidSecondDocEdge);
        }

        /// <summary>
        /// Samples points on the second model and measures each one against the first model's
        /// bodies. Mesh input uses its vertices as-is; CAD input is tessellated at the chosen
        /// density.
        /// </summary>
        void GeneratePoint(DRARINIXProgress progress)
        {
            // The stored points are cleared first, so after a recompute the export and recolouring
            // only reflect the new density.
            m_aPointDataCollection.Clear();
            m_checkedindexvalue = selectedPtDensity;
            DRARINIXCloudPntDensity ePntDensityOpt = DRARINIXCloudPntDensity.DRARINIX_CLOUD_DENSITY_MEDIUM;
            // If the index is not 0 to 2, ePntDensityOpt keeps its default of medium.
            GetPntDensityOpt(m_checkedindexvalue, ref ePntDensityOpt);

            ArrayList l_aCollectionPoints = new ArrayList();
            double l_dDistance = 0;

            // A mesh supplies its own vertices, so the density group is hidden and the dialog
            // shrinks to a shorter scaled size. Only CAD input uses ePntDensityOpt.
            if (IsTesselationFileNode(m_SeconDocNode))
            {
                this.Size = new System.Drawing.Size(DPI(268), DPI(245));
                ptDensityGrpBox.Visibility = Visibility.Collapsed;
                GetTesselatedVertices(m_SeconDocNode, progress, ref l_aCollectionPoints);
            }
            else
            {
                // The translated bodies are only needed while points are tessellated, and they are
                // deleted right after.
                DRARINIXTransBodyList translatedBody = new DRARINIXTransBodyList();
                PsUtility.GetTopologyTessiliatedPoints(CADFeatureBase.GetBodiesOfFileNode(m_SeconDocNode, ref translatedBody), ePntDensityOpt,
                             ref l_aCollectionPoints, false);
                translatedBody.DeleteAllBodies();
                translatedBody = null;
            }

            // The first model's bodies stay in transBody until the loop ends, because every
            // distance is measured against them.
            DRARINIXTransBodyList transBody = new DRARINIXTransBodyList();
            TOPOL_t[] l_topologyarray = CADFeatureBase.GetBodiesOfFileNode(m_firstDocNode, ref transBody);

            // The old cloud list is deleted before the id is recompiled, so a recompute replaces
            // the points instead of stacking new ones on top.
            gl.DeleteLists(m_CloudGlId, 1);
            gl.NewList(m_CloudGlId, GL_COMPILE);
            float[] color = { 0.0f, 1.0f, 0.0f };
            bool isTransparentColor = false;

            // Every sampled point is measured and stored, whatever its band. For example, 2000
            // sampled points give 2000 progress steps and 2000 stored Pairs, even if only 500 are
            // drawn.
            int l_dataCount = l_aCollectionPoints.Count;
            for (int i = 0; i < l_dataCount; i++)
            {
                double[] l_aCollectionpoint = (double[])l_aCollectionPoints[i];
                if (progress != null)
                {
                    progress.CustomizeStatusMessage("Comparing...", i, l_dataCount);
                }

                PsUtility.FindDistBtwnPosToplArray(l_topologyarray, l_aCollectionpoint,
                           ref l_dDistance);
                UpdatePointDataCollection(l_aCollectionpoint, l_dDistance);
                SetPointColor(l_dDistance, ref color, ref isTransparentColor);
                if (!isTransparentColor)
                {
                    // Only visible points reach the list. Hidden ones are still in
                    // m_aPointDataCollection for later recolouring.
                    DisplayUtility.GlUtility.DisplayVertex(l_aCollectionpoint, color);
                }
                color.Initialize();
                // This is reset on every point because SetPointColor only ever sets it to true.
                isTransparentColor = false;
            }
            if (color != null)
            {
                color = null;
            }
            gl.EndList();
            // The band counts must be read before they are reset, which is why this call comes
            // right after the loop.
            DisplayPercentagePtCategoryList();
            // The bodies are deleted only after the list is closed and the counts have been
            // published.
            transBody.DeleteAllBodies();
            transBody = null;
        }

        /// <summary>
        /// Walks containers recursively and appends the vertices of every tessellation node. Node
        /// types not listed here are skipped.
        /// </summary>
        void GetTesselatedVertices(MelveTor.DRARINIXTreeNode treeNode, DRARINIXProgress progress, ref System.Collections.ArrayList l_aCollectionPoints)
        {
            int nodeCount = treeNode.Nodes.Count;
            for (int i = 0; i < nodeCount; i++)
            {
                if (progress != null)
                {
                    // The status names the second node and counts only the children at this level,
                    // so the bar restarts for each nested container.
                    progress.CustomizeStatusMessage("Loading points of " + m_SeconDocNode.Text, i, nodeCount);
                }
                MelveTor.DRARINIXTreeNode childNode = treeNode.Nodes[i] as MelveTor.DRARINIXTreeNode;
                NODETYPE node_Type = childNode.GetNodeType();
                switch (node_Type)
                {
                    case NODETYPE.TESSELATIONITEMNODE:
                    case NODETYPE.TESSELATIONSIMPLEITEMNODE:
                    case NODETYPE.TESSELATIONPARTITEMNODE:
                        {
                            MelveTor.TesselationItemNode tesselationItemNode = childNode as MelveTor.TesselationItemNode;
                            // A child whose type says tessellation but which is not a
                            // TesselationItemNode is skipped.
                            if (tesselationItemNode == null)
                                continue;
                            // Vertices are appended through ref to one shared list, so the
                            // vertices from all depths end up in tree order.
                            tesselationItemNode.GetTesselatedVertices(ref l_aCollectionPoints);
                        }
                        break;
                    case NODETYPE.FOLDERITEMNODE:
                    case NODETYPE.FILEITEMTESSELATIONPART:
                    case NODETYPE.ASSEMBLYITEMNODE:
                    case NODETYPE.PARTITEMNODE:
                        {
                            GetTesselatedVertices(childNode, progress, ref l_aCollectionPoints);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Stores the array reference together with the distance boxed as an object. Readers cast
        /// First back to double[] and Second back to double.
        /// </summary>
        private void UpdatePointDataCollection(double[] pointData, double l_dDistance)
        {
            Pair l_pntData = new Pair();
            l_pntData.First = pointData;
            l_pntData.Second = l_dDistance;
            m_aPointDataCollection.Add(l_pntData);
        }

        /// <summary>
        /// Compiles one list for all body faces and one for all edges, so the faces can be drawn
        /// with a different material and depth state than the edges.
        /// </summary>
        void CreateCadDocGlList(uint DocFaceglid, uint DocEdgeglid, List<EntityItemNode> EntyItemColection)
        {
            // Every body is drawn twice: once into the face list and once into the edge list, in
            // the order the list gives.
            gl.NewList(DocFaceglid, GL_COMPILE);
            foreach (EntityItemNode iEntity in EntyItemColection)
            {
                iEntity.ReDrawBodyFaces();
            }
            gl.EndList();

            gl.NewList(DocEdgeglid, GL_COMPILE);
            foreach (EntityItemNode iEntity in EntyItemColection)
            {
                iEntity.ReDrawBodyEdges();
            }
            gl.EndList();
        }
        /// <summary>
        /// Recurses through containers. Each tessellation node found compiles its faces and edges
        /// into lists of its own, which the given list ids call.
        /// </summary>
        void CreateTesselationDocGlList(uint DocFaceglid, uint DocEdgeglid, MelveTor.DRARINIXTreeNode FileRootNode, DRARINIXProgress progress)
        {
            // Both ids stay the same through the whole recursion, so every part found below
            // FileRootNode is appended to the same two parent lists.
            int l_nCount = FileRootNode.Nodes.Count;

            for (int l_nNodeCount = 0; l_nNodeCount < l_nCount;
                l_nNodeCount++)
            {
                MelveTor.DRARINIXTreeNode mainTreeNode
                    = FileRootNode.Nodes[l_nNodeCount] as MelveTor.DRARINIXTreeNode;
                NODETYPE l_TreeNodeTypeId = mainTreeNode.GetNodeType();

                switch (l_TreeNodeTypeId)
                {
                    // Containers recurse with the same ids, so how deep a part is nested does not
                    // change which parent it joins.
                    case NODETYPE.FILEITEMNODE:
                    case NODETYPE.FOLDERITEMNODE:
                    case NODETYPE.PARTITEMNODE:
                    case NODETYPE.ASSEMBLYITEMNODE:
                    case NODETYPE.FILEITEMTESSELATIONPART:
                        {
                            CreateTesselationDocGlList(DocFaceglid, DocEdgeglid, mainTreeNode, progress);
                            continue;
                        }
                    case NODETYPE.TESSELATIONITEMNODE:
                    case NODETYPE.TESSELATIONSIMPLEITEMNODE:
                    case NODETYPE.TESSELATIONPARTITEMNODE:
                        {
                            // The child is read again from FileRootNode and cast. If the cast
                            // fails, the progress still updates but nothing is compiled for it.
                            MelveTor.TesselationItemNode tesselationItemNode = FileRootNode.Nodes[l_nNodeCount] as MelveTor.TesselationItemNode;

                            if (progress != null)
                            {
                                // The progress label uses the parent's name, taken from a
                                // FileItemObject for a file node and from a FolderItemObject for
                                // the other container types.
                                NODETYPE pNdType = FileRootNode.GetNodeType();
                                string partName = string.Empty;

                                switch (pNdType)
                                {
                                    case NODETYPE.FILEITEMNODE:
                                        partName = (FileRootNode.OriginalDataObject as FileItemObject).OBJECTNAME;
                                        break;
                                    case NODETYPE.ASSEMBLYITEMNODE:
                                    case NODETYPE.PARTITEMNODE:
                                    case NODETYPE.FOLDERITEMNODE:
                                    case NODETYPE.FILEITEMTESSELATIONPART:
                                        partName = (FileRootNode.OriginalDataObject as FolderItemObject).NODENAME;
                                        break;
                                }
                                progress.CustomizeStatusMessage("Loading part " + partName, l_nNodeCount,
                                    FileRootNode.Nodes.Count);
                            }
                            if (tesselationItemNode != null)
                            {
                                // Each part gets fresh face and edge ids. AppendToGlList then
                                // recompiles the parent so that it calls every part added so far;
                                // after three parts, for example, the face parent calls three
                                // lists.
                                uint partFaceGlid = (uint)(UniqueIDGenerator.GetUniqueTag());
                                gl.NewList(partFaceGlid, GL_COMPILE);

                                tesselationItemNode.RenderAllTesselationFace(0, null);
                                gl.EndList();
                                AppendToGlList(DocFaceglid, partFaceGlid);

                                uint partEdgeGlid = (uint)(UniqueIDGenerator.GetUniqueTag());
                                gl.NewList(partEdgeGlid, GL_COMPILE);
                                tesselationItemNode.RenderAllTesselationEdge(0);
                                gl.EndList();
                                AppendToGlList(DocEdgeglid, partEdgeGlid);
                            }
                        }
                        break;
                }
            }
        }


        /// <summary>
        /// Recompiles glid so that it calls every part list added to it so far.
        /// </summary>
        private void AppendToGlList(uint glid, uint partGlid)
        {
            // The map remembers the part ids of each parent, so each recompile can call all of
            // them and End can free them.
            List<uint> parts;
            if (!m_meshPartLists.TryGetValue(glid, out parts))
            {
                parts = new List<uint>();
                m_meshPartLists[glid] = parts;
            }
            parts.Add(partGlid);
            // The parent is rebuilt from scratch each time. Appending n parts therefore recompiles
            // it n times, with 1, 2, up to n calls.
            gl.NewList(glid, GL_COMPILE);
            foreach (uint part in parts)
                gl.CallList(part);
            gl.EndList();
        }

        /// <summary>
        /// Returns true as soon as any tessellation node is found at any depth below treeNode_in.
        /// Other node types do not stop the search.
        /// </summary>
        private bool IsTesselationFileNode(MelveTor.DRARINIXTreeNode treeNode_in)
        {
            // Node types other than the seven listed leave the flag unchanged, so a FILEITEMNODE
            // child is not searched. For example, root, then folder, then part, then tessellation
            // node returns true through two nested calls.
            bool m_blnStatus = false;

            int l_nCount = treeNode_in.Nodes.Count;
            for (int l_nNodeCount = 0; l_nNodeCount < l_nCount;
                l_nNodeCount++)
            {
                MelveTor.DRARINIXTreeNode mainTreeNode
                    = treeNode_in.Nodes[l_nNodeCount] as MelveTor.DRARINIXTreeNode;
                NODETYPE l_TreeNodeTypeId = mainTreeNode.GetNodeType();

                switch (l_TreeNodeTypeId)
                {
                    case NODETYPE.TESSELATIONITEMNODE:
                    case NODETYPE.TESSELATIONSIMPLEITEMNODE:
                    case NODETYPE.TESSELATIONPARTITEMNODE:
                        {
                            m_blnStatus = true;
                            break;
                        }
                    case NODETYPE.ASSEMBLYITEMNODE:
                    case NODETYPE.FILEITEMTESSELATIONPART:
                    case NODETYPE.PARTITEMNODE:
                    case NODETYPE.FOLDERITEMNODE:
                        {
                            // The recursive result replaces the flag. The flag can only be false
                            // here, because a true value returns at once below.
                            m_blnStatus = IsTesselationFileNode(mainTreeNode);
                        }
                        break;
                }
                if (m_blnStatus)
                {
                    return m_blnStatus;
                }
            }

            return m_blnStatus;
        }

        /// <summary>
        /// Stores the list ids and rebuilds the materials. The cached material arrays are cleared
        /// first so ApplyCompMaterials never draws with stale colours.
        /// </summary>
        void SetGLList(uint firstdocFaceGLID, uint firstdocEdgeGLID, uint seconddocFaceGLID, uint seconddocEdgeGLID)
        {
            m_firstDocFaceGLID = firstdocFaceGLID;
            m_firstDocEdgeGLID = firstdocEdgeGLID;
            m_secondDocFaceGLID = seconddocFaceGLID;
            m_secondDocEdgeGLID = seconddocEdgeGLID;

            m_compSecondPartMaterial = null;
            m_compFirstPartMaterial = null;

            // The materials are rebuilt from m_color1, m_color2, m_alpha1 and m_alpha2, so each
            // caller sets those fields before calling this.
            ApplyGroupColors(m_color1, m_color2, m_alpha1, m_alpha2);
        }




        /// <summary>
        /// Collects every body node under fNode and keeps only solid, face and wire bodies.
        /// </summary>
        List<EntityItemNode> GetBodies(FileItemNode fNode)
        {
            // GetNodesOfTypes fills properties with the BODYITEMNODE nodes it finds under fNode,
            // and the map's keys are those nodes.
            List<NODETYPE> list = new List<NODETYPE>(1);
            list.Add(NODETYPE.BODYITEMNODE);
            Dictionary<DRARINIXTreeNode, NODETYPE> properties = new Dictionary<DRARINIXTreeNode, NODETYPE>();

            fNode.GetNodesOfTypes(list, true, ref properties);
            list.Clear();

            Dictionary<DRARINIXTreeNode, NODETYPE>.Enumerator enumerator = properties.GetEnumerator();
            List<EntityItemNode> bodyList = new List<EntityItemNode>(properties.Count);
            while (enumerator.MoveNext())
            {
                // Each key is cast to EntityItemNode. The bodies follow the map's enumeration
                // order.
                EntityItemNode body = enumerator.Current.Key as EntityItemNode;
                // Bodies of other subtypes are dropped, so they are neither drawn nor measured.
                if (body.GetEsDataSubtype() == ESDATASUBTYPE.Solids ||
                    body.GetEsDataSubtype() == ESDATASUBTYPE.Faces ||
                    body.GetEsDataSubtype() == ESDATASUBTYPE.ESWIREBODYTYPE)
                {
                    bodyList.Add(body);
                }
            }
            properties.Clear();

            return bodyList;
        }

        /// <summary>
        /// Puts a distance into one of three bands and counts it. The bands are: |d| &gt;= loose
        /// bound is not acceptable; tight &lt; |d| &lt; loose is within limits; |d| &lt;= tight is
        /// very good. For example, with the defaults 1e-6 and 1e-4, d = 5e-5 falls within limits. A
        /// band that is hidden or coloured Transparent is still counted but not drawn.
        /// </summary>
        private void SetPointColor(double l_dDistance, ref float[] color, ref bool isTransparentColor)
        {
            // Math.Abs(d - 0) is just |d|. At the exact tight bound with the defaults, d = 1e-6
            // fails the middle test's '>' and is counted as very good. d = 1e-4 is counted as not
            // acceptable. A NaN distance matches no branch and is not counted.
            if (Math.Abs(l_dDistance - 0) >= m_dLowerTolerence)
            {

                if (bShowNotAcceptable)
                {
                    color[0] = (float)(acceptableColor3.R) / 255.0f;
                    color[1] = (float)(acceptableColor3.G) / 255.0f;
                    color[2] = (float)(acceptableColor3.B) / 255.0f;
                    // A transparent band colour hides the point even while its band is shown. The
                    // RGB values have been written to color anyway.
                    if (acceptableColor3 == Color.Transparent)
                        isTransparentColor = true;
                }
                else
                    isTransparentColor = true;

                ++greater_PointsCount;
            }
            else if ((Math.Abs(l_dDistance - 0) > m_dHigherTolerence) &&
             (Math.Abs(l_dDistance - 0) < m_dLowerTolerence))
            {
                if (bShowWithinLimits)
                {
                    color[0] = (float)acceptableColor2.R / 255.0f;
                    color[1] = (float)acceptableColor2.G / 255.0f;
                    color[2] = (float)acceptableColor2.B / 255.0f;
                    if (acceptableColor2 == Color.Transparent)
                        isTransparentColor = true;
                }
                else
                    isTransparentColor = true;
                ++between_PointsCount;
            }
            else if (Math.Abs(l_dDistance - 0) <= m_dHigherTolerence)
            {
                if (bShowAcceptable)
                {
                    color[0] = (float)(acceptableColor1.R) / 255.0f;
                    color[1] = (float)(acceptableColor1.G) / 255.0f;
                    color[2] = (float)(acceptableColor1.B) / 255.0f;
                    if (acceptableColor1 == Color.Transparent)
                        isTransparentColor = true;
                }
                else
                    isTransparentColor = true;
                ++lower_PointsCount;
            }
        }

        private void SetDocumentNameToUI()
        {
            // The single-part header copies part 1's name, because that tab describes the first
            // model.
            part1GrpBoxHeader.Text = (Document as ModelCompareDocument).GetDocumentName(m_firstDocNode);
            partGrpBoxHeader.Text = part1GrpBoxHeader.Text;
            part2GrpBoxHeader.Text = (Document as ModelCompareDocument).GetDocumentName(m_SeconDocNode);
            // These initial button colours match the red and green that ComparePartPartFile uses
            // as m_color1 and m_color2 in mesh mode.
            SolidColorBrush brush = new SolidColorBrush(new System.Windows.Media.Color()
            {
                R = (byte)255,
                G = (byte)0,
                B = (byte)0,
                A = (byte)255
            });
            part1ColorPickerBtn.Background = brush;
            brush = new SolidColorBrush(new System.Windows.Media.Color()
            {
                R = (byte)0,
                G = (byte)255,
                B = (byte)0,
                A = (byte)255
            });
            part2ColorPickerBtn.Background = brush;
        }

        private void SetCompareDocUnit(CCEUNITS unit)
        {
            // The text boxes show the bounds in the first file's units. For example, with factor
            // f, a stored 1e-4 is shown as f * 1e-4. The loose bound goes to higherTxtBox and the
            // tight bound to lowerTxtBox.
            limitsGrpBox.Header = "Distance (" + UnitConvert.GetUnitAsString(unit) + ")";
            // The factor comes from m_firstDocNode, not from unit. Both callers pass that node's
            // unit, so the header and the values agree.
            double unitConversionFactor = UnitConvert.GetUnitConversionFactor(m_firstDocNode.GetFileUnit());
            higherTxtBox.Text = (unitConversionFactor * m_dLowerTolerence).ToString();
            lowerTxtBox.Text = (unitConversionFactor * m_dHigherTolerence).ToString();
        }

        private void GetPntDensityOpt(int UiOptIndex, ref DRARINIXCloudPntDensity PntDensityOpt)
        {
            switch (UiOptIndex)
            {
                case 0:
                    {
                        PntDensityOpt = DRARINIXCloudPntDensity.DRARINIX_CLOUD_DENSITY_COARSE;
                    }
                    break;
                case 1:
                    {
                        PntDensityOpt = DRARINIXCloudPntDensity.DRARINIX_CLOUD_DENSITY_MEDIUM;
                    }
                    break;
                case 2:
                    {
                        PntDensityOpt = DRARINIXCloudPntDensity.DRARINIX_CLOUD_DENSITY_FINE;
                    }
                    break;
            }
        }

        /// <summary>
        /// Hidden, not Collapsed, so the second-part group keeps its space in the WPF layout.
        /// </summary>
        private void SetCloudProperty()
        {
            part2GrpBox.Visibility = Visibility.Hidden;
            limitsGrpBox.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// alpha1 and alpha2 are transparencies in the range 0 to 1. The materials store opacity (1
        /// - alpha) in slot 3. The fixed-function path or the core-profile path is chosen depending
        /// on the display control.
        /// </summary>
        private void ApplyGroupColors(Color clr1, Color clr2, double alpha1, double alpha2)
        {
            // For example, alpha2 = 0.4 becomes 0.6 opacity in slot 3 of the second material. The
            // alpha of clr1 and clr2 is ignored, so a picked colour's alpha never changes opacity.
            alpha1 = 1.0f - alpha1;
            alpha2 = 1.0f - alpha2;
            m_compSecondPartMaterial = null;
            m_compFirstPartMaterial = null;

            m_compFirstPartMaterial = new float[] { (float)(clr1.R / 255.0), (float)(clr1.G / 255.0),
            (float)(clr1.B / 255.0), (float)(alpha1) };
            m_compSecondPartMaterial = new float[] { (float)(clr2.R / 255.0), (float)(clr2.G / 255.0),
            (float)(clr2.B / 255.0), (float)(alpha2) };

            // The display control is checked on every call, so the same method serves colour
            // changes in both paths.
            if (!(((ModelCompareDocument)Document).GetDisplayControl() is ICoreProfileDisplayControl))
                ApplyCompMaterials(m_compFirstPartMaterial, m_compSecondPartMaterial);
            else
            {
                ApplyCompMaterialsCoreProfile(m_compFirstPartMaterial, m_compSecondPartMaterial);
            }
        }

        /// <summary>
        /// Compiles m_RedrawList. Of the two parts, the one with the higher opacity is drawn first,
        /// then the other is blended over it. The cloud is drawn last with blending and lighting
        /// off, so point colours show exactly.
        /// </summary>
        private void ApplyCompMaterials(float[] firstPartMaterial, float[] secondPartMaterial)
        {
            if (secondPartMaterial == null || firstPartMaterial == null)
                return;

            // The list is deleted before it is recompiled, so each colour or transparency change
            // replaces the previous drawing.
            gl.DeleteLists(m_RedrawList, 1);
            // With the defaults 0.7 and 0.4, the opacities are 0.3 and 0.6, so the second part is
            // drawn first. On a tie the else branch draws the first part first.
            if (secondPartMaterial[3] > firstPartMaterial[3])
            {
                gl.NewList(m_RedrawList, GL_COMPILE);
                gl.Enable(GL_BLEND);
                gl.BlendFunc(GL_SRC_ALPHA, GL_ONE_MINUS_SRC_ALPHA);

                // Depth writes are turned on only for a fully opaque part. A translucent part then
                // cannot hide the geometry drawn after it.
                gl.DepthMask(false);
                // The test is exact. Only a slider at 0 gives an opacity of exactly 1.0f.
                if (secondPartMaterial[3] == 1.0f)
                    gl.DepthMask(true);
                gl.Materialfv(GL_FRONT_AND_BACK, GL_DIFFUSE, secondPartMaterial);
                if (gl.IsList(m_secondDocFaceGLID))
                    gl.CallList(m_secondDocFaceGLID);
                if (gl.IsList(m_secondDocEdgeGLID))
                    gl.CallList(m_secondDocEdgeGLID);

                // In this branch the part drawn second never writes depth, because its opacity is
                // strictly lower and so below 1.
                gl.DepthMask(false);
                gl.Materialfv(GL_FRONT_AND_BACK, GL_DIFFUSE, firstPartMaterial);
                if (gl.IsList(m_firstDocFaceGLID))
                    gl.CallList(m_firstDocFaceGLID);
                if (gl.IsList(m_firstDocEdgeGLID))
                    gl.CallList(m_firstDocEdgeGLID);

                gl.Disable(GL_BLEND);
                // Depth writes are turned back on so that the cloud and later scene drawing
                // depth-test normally.
                gl.DepthMask(true);

                if (gl.IsList(m_CloudGlId))
                {
                    gl.Disable(GL_LIGHTING);
                    gl.CallList(m_CloudGlId);
                    gl.Enable(GL_LIGHTING);
                }
                gl.EndList();
            }
            else
            {
                gl.NewList(m_RedrawList, GL_COMPILE);
                gl.Enable(GL_BLEND);
                gl.BlendFunc(GL_SRC_ALPHA, GL_ONE_MINUS_SRC_ALPHA);


                gl.DepthMask(false);
                if (firstPartMaterial[3] == 1.0f)
                    gl.DepthMask(true);
                gl.Materialfv(GL_FRONT_AND_BACK, GL_DIFFUSE, firstPartMaterial);
                if (gl.IsList(m_firstDocFaceGLID))
                    gl.CallList(m_firstDocFaceGLID);
                if (gl.IsList(m_firstDocEdgeGLID))
                    gl.CallList(m_firstDocEdgeGLID);

                gl.DepthMask(false);
                // In this branch both parts can be opaque at a 1.0 tie, so the second part's
                // opacity is checked as well.
                if (secondPartMaterial[3] == 1.0f)
                    gl.DepthMask(true);
                gl.Materialfv(GL_FRONT_AND_BACK, GL_DIFFUSE, secondPartMaterial);
                if (gl.IsList(m_secondDocFaceGLID))
                    gl.CallList(m_secondDocFaceGLID);
                if (gl.IsList(m_secondDocEdgeGLID))
                    gl.CallList(m_secondDocEdgeGLID);

                gl.DepthMask(true);
                gl.Disable(GL_BLEND);

                if (gl.IsList(m_CloudGlId))
                {
                    gl.Disable(GL_LIGHTING);
                    gl.CallList(m_CloudGlId);
                    gl.Enable(GL_LIGHTING);
                }

                gl.EndList();
            }
            // Refreshes the display so that the view picks up the recompiled redraw list.
            Document.RefreshDisplay();
        }

        /// <summary>
        /// The node is added hidden. It only carries the combined bounding box used by Fit.
        /// </summary>
        void AddNodeToDisplayList(ITreeItem pNode)
        {
            // Only DisplayItemNode instances are added. Any other node is ignored and Fit frames
            // without it.
            DisplayItemNode dispNode = pNode as DisplayItemNode;
            if (dispNode != null)
            {
                dispNode.Visible = false;
                (Document as ModelCompareDocument).GetDisplayControl().m_DisplayNodes.Add(pNode);
            }
        }
        /// <summary>
        /// Fit runs only after the node is in the display list, so the view frames the combined box
        /// it carries.
        /// </summary>
        void SetCompareBoundingBox(MelveTor.DRARINIXTreeNode node)
        {
            AddNodeToDisplayList(node);
            (Document as ModelCompareDocument).GetDisplayControl().Fit();
            (Document as ModelCompareDocument).GetDisplayControl().RefreshDisplay();
        }

        /// <summary>
        /// Example: with aspectRatio 1.25, DPI(204) is Math.Round(255.0), which gives 255.
        /// </summary>
        int DPI(int value)
        {

            return (int)Math.Round(value * aspectRatio);
        }




        #endregion compare

        #region UI events

        /// <summary>
        /// The buttons are told apart by the Name values set in InitializeComponent. The other two
        /// are unchecked by hand.
        /// </summary>
        private void RadioBtn_Checked(object sender, RoutedEventArgs e)
        {
            switch ((sender as RadioButton).Name)
            {
                case "Coarse":
                    selectedPtDensity = 0;
                    mediumRadBtn.IsChecked = false;
                    fineRadBtn.IsChecked = false;
                    break;
                case "Medium":
                    selectedPtDensity = 1;
                    coarseRadBtn.IsChecked = false;
                    fineRadBtn.IsChecked = false;
                    break;
                case "Fine":
                    selectedPtDensity = 2;
                    coarseRadBtn.IsChecked = false;
                    mediumRadBtn.IsChecked = false;
                    break;
            }
            // For example, with Medium computed and Fine picked, Recompute is enabled. Picking
            // Medium again disables it.
            if (selectedPtDensity != oldPtDensityOption)
            {
                recomputeBtn.IsEnabled = true;
            }
            else
                recomputeBtn.IsEnabled = false;

        }

        /// <summary>
        /// Samples the points again at the newly chosen density and redraws. Recompute is disabled
        /// until the density changes again.
        /// </summary>
        private void RecomputeBtn_Click(object sender, RoutedEventArgs e)
        {
            // The density is marked as computed before the work starts, so the button stays off
            // until another density is picked.
            recomputeBtn.IsEnabled = false;
            oldPtDensityOption = selectedPtDensity;
            // The wait cursor covers the whole resample, and the saved cursor is put back at the
            // end.
            var cursor = this.Cursor;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // The part colour is read back from its button, because the user may have changed it
            // with the picker.
            System.Windows.Media.Color clr = (colorPickerBtn.Background as SolidColorBrush).Color;
            m_color1 = Color.FromArgb(clr.A, clr.R, clr.G, clr.B);
            m_color2 = Color.FromArgb(0, 255, 0);
            if (((ModelCompareDocument)Document).GetDisplayControl() is ICoreProfileDisplayControl)
            {
                // Progress is null here. GeneratePointCoreprofile and GeneratePoint check for null
                // and skip their status updates.
                GeneratePointCoreprofile(null);
                // setGLCoreProfile reapplies the colours, and that draws the new point buffers.
                setGLCoreProfile();
            }
            else
            {
                GeneratePoint(null);
                // m_CloudGlId goes in the second-document edge slot, as in ComparePartPartFile.
                SetGLList(m_firstDocFaceGLID, m_firstDocEdgeGLID, m_secondDocFaceGLID, m_CloudGlId);
            }
            // Rebinds the grid to the rows that this pass just built.
            SetInfoToGrid();
            this.Cursor = cursor;
            this.myDialog.Focus();
        }

        private void Part1Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Tab 0 is the two-part layout. In the single-part tab, partTranspSlider drives part
            // 1. Value divided by Maximum gives a transparency from 0 to 1.
            if (partsTabControl.SelectedIndex == 0)
            {
                // For example, a slider at 30 of 100 gives a transparency of 0.3, which
                // ApplyGroupColors turns into 0.7 opacity.
                var d = part1Slider.Value / part1Slider.Maximum;
                m_alpha1 = d;
                ApplyGroupColors(m_color1, m_color2, d, m_alpha2);
            }
            else
            {
                var d = partTranspSlider.Value / partTranspSlider.Maximum;
                m_alpha1 = d;
                ApplyGroupColors(m_color1, m_color2, d, m_alpha2);
            }
        }

        private void Part2Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

            // m_alpha1 is passed unchanged, so only the second part's opacity moves.
            var d = part2Slider.Value / part2Slider.Maximum;
            m_alpha2 = d;
            ApplyGroupColors(m_color1, m_color2, m_alpha1, d);
        }

        /// <summary>
        /// Accepts only digits, '.' and '-'. Text that still fails to parse is handled where the
        /// value is applied.
        /// </summary>
        private void LimitsTxtBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the event handled drops the typed text. For example, '0.5' and '-2' pass,
            // while a typed 'e' or ',' is dropped.
            Regex regex = new Regex("[^0-9.-]+");
            e.Handled = regex.IsMatch(e.Text);
        }


        /// <summary>
        /// Applies the tight bound when the pointer leaves the box while it has focus. The typed
        /// value is converted from file units to internal units by dividing by the unit factor.
        /// </summary>
        private void LowerTxtBox_MouseLeave(object sender, MouseEventArgs e)
        {
            // The focus test means the value is applied only when the pointer leaves the box that
            // is being edited. Passing over an unfocused box does nothing.
            if (lowerTxtBox.IsFocused)
            {
                if (lowerTxtBox.Text != string.Empty)
                {
                    string status;
                    string factorValue;
                    // The old bound is kept so that a rejected pair can put it back.
                    double previousTolerence = m_dHigherTolerence;
                    try
                    {
                        // For example, with a factor of 1000 and the text 0.01, the stored tight
                        // bound becomes 1e-5.
                        double tempcal = Convert.ToDouble(lowerTxtBox.Text) / UnitConvert.GetUnitConversionFactor(m_firstDocNode.GetFileUnit());
                        factorValue = tempcal.ToString();
                        m_dHigherTolerence = Convert.ToDouble(factorValue);
                    }
                    catch
                    {
                        // Text that does not parse empties the box and resets the bound to its
                        // 1e-6 default. The box is refilled from that bound below, unless the
                        // other box is empty.
                        lowerTxtBox.Text = string.Empty;
                        m_dHigherTolerence = 0.000001;
                    }

                    // When the other box is empty, the handler stops here without recolouring and
                    // without rebinding the grid.
                    if (higherTxtBox.Text == string.Empty)
                    {
                        ShowInvalidValueMsgBox("higher");
                        return;
                    }
                    else
                    {
                        // The tight bound must be strictly smaller than the loose bound. Any
                        // status other than "none" rejects the value and restores the box from the
                        // stored bound.
                        status = CompareTheLimits("lower");
                        if (string.Compare(status, "none") != 0)
                        {
                            ShowInvalidLimitMsgBox(status);
                            m_dHigherTolerence = previousTolerence;
                            var tempcal = UnitConvert.GetUnitConversionFactor(m_firstDocNode.GetFileUnit()) * m_dHigherTolerence;
                            lowerTxtBox.Text = tempcal.ToString();
                            return;
                        }
                        else
                        {
                            var tempcal = UnitConvert.GetUnitConversionFactor(m_firstDocNode.GetFileUnit()) * m_dHigherTolerence;
                            lowerTxtBox.Text = tempcal.ToString();
                            // A valid pair re-enables the export, which the message boxes disable.
                            excelExportBtn.IsEnabled = true;
                            // Both paths recolour from the stored distances and publish the new
                            // band counts. SetInfoToGrid below then shows them.
                            ICoreProfileDisplayControl dispControl = ((ModelCompareDocument)Document).GetDisplayControl() as ICoreProfileDisplayControl;
                            if (dispControl != null)
                            {
                                UpdatePointCloudColorCoreprofile(dispControl);
                            }
                            else
                                UpdatePointCloudColor();
                        }
                    }
                }
                else
                {
                    // An empty box is rejected, and the grid is not rebound.
                    ShowInvalidValueMsgBox("lower");
                    return;
                }
                SetInfoToGrid();
            }
        }

        /// <summary>
        /// Mirrors LowerTxtBox_MouseLeave for the loose bound. Its default on parse failure is
        /// 1e-4.
        /// </summary>
        private void HigherTxtBox_MouseLeave(object sender, MouseEventArgs e)
        {
            if (higherTxtBox.IsFocused)
            {
                if (higherTxtBox.Text != string.Empty)
                {
                    string status;
                    string factorValue;
                    double previousTolerence = m_dLowerTolerence;
                    try
                    {
                        var tempcal = Convert.ToDouble(higherTxtBox.Text) / UnitConvert.GetUnitConversionFactor(m_firstDocNode.GetFileUnit());
                        factorValue = tempcal.ToString();
                        m_dLowerTolerence = Convert.ToDouble(factorValue);
                    }
                    catch
                    {
                        higherTxtBox.Text = string.Empty;
                        m_dLowerTolerence = 0.0001;
                    }

                    if (lowerTxtBox.Text == string.Empty)
                    {
                        ShowInvalidValueMsgBox("lower");
                        return;
                    }
                    else
                    {
                        // Passed "higher", so with a tight bound of 1e-6, entering a loose bound
                        // of 5e-7 makes CompareTheLimits return "higher" and the value is
                        // rejected.
                        status = CompareTheLimits("higher");
                        if (string.Compare(status, "none") != 0)
                        {
                            ShowInvalidLimitMsgBox(status);
                            m_dLowerTolerence = previousTolerence;
                            var tempcal = UnitConvert.GetUnitConversionFactor(m_firstDocNode.GetFileUnit()) * m_dLowerTolerence;
                            higherTxtBox.Text = tempcal.ToString();
                            return;
                        }
                        else
                        {
                            var tempcal = UnitConvert.GetUnitConversionFactor(m_firstDocNode.GetFileUnit()) * m_dLowerTolerence;
                            higherTxtBox.Text = tempcal.ToString();
                            excelExportBtn.IsEnabled = true;
                            ICoreProfileDisplayControl dispControl = ((ModelCompareDocument)Document).GetDisplayControl() as ICoreProfileDisplayControl;
                            if (dispControl != null)
                            {
                                UpdatePointCloudColorCoreprofile(dispControl);
                            }
                            else
                                UpdatePointCloudColor();
                        }
                    }
                }
                else
                {
                    ShowInvalidValueMsgBox("higher");
                    return;
                }
                SetInfoToGrid();
            }
        }

        private void ShowInvalidLimitMsgBox(string limitType)
        {
            // {0} is the limit being fixed and {2} is the one it is compared with. For "lower" the
            // text reads "The higher limit value is smaller than the lower limit...".
            string msg = "The {0} limit value is {1} than the {2} limit. Please specify a {3} value for {0} limit.";
            switch (limitType.ToLower())
            {
                case "lower":
                    msg = string.Format(msg, new object[] { "higher", "smaller", "lower", "greater" });
                    break;
                // For "higher" the text reads "The lower limit value is greater than the higher
                // limit. Please specify a smaller value for lower limit."
                case "higher":
                    msg = string.Format(msg, new object[] { "lower", "greater", "higher", "smaller" });
                    break;
                case "equal":
                    msg = "The lower limit and higher limit values are equal. Please alter any one of the values.";
                    break;
            }

            // Export stays disabled until a valid pair of limits is applied.
            excelExportBtn.IsEnabled = false;
            GeneralUI.ActivateWarningMsgWnd((Document as DocumentBase).MdiParent, "Parts Compare", "Invalid limits", msg);
        }

        private void ShowInvalidValueMsgBox(string limitType)
        {
            // limitType is inserted as given. For example, "higher" gives "Please enter a valid
            // value for higher limit."
            string msg = string.Format("Please enter a valid value for {0} limit.", limitType);
            excelExportBtn.IsEnabled = false;
            GeneralUI.ActivateWarningMsgWnd((Document as DocumentBase).MdiParent, "Parts Compare", "Invalid value", msg);
        }

        /// <summary>
        /// Returns CompStatus when the tight bound exceeds the loose one, "equal" when they match,
        /// and "none" when the pair is valid.
        /// </summary>
        public String CompareTheLimits(String CompStatus)
        {
            // With a tight bound of 1e-6 and a loose bound of 1e-4, this returns "none". With both
            // at 1e-5, it returns "equal".
            if (m_dHigherTolerence > m_dLowerTolerence)
                return CompStatus;
            else if (m_dHigherTolerence == m_dLowerTolerence)
                return "equal";
            else
                return "none";
        }

        /// <summary>
        /// The dropdown buttons share this handler. The colour always goes to the first child of
        /// the button's DockPanel, which is its picker button.
        /// </summary>
        private void ColorPickerBtn_Click(object sender, RoutedEventArgs e)
        {
            var button = ((sender as Button).Parent as DockPanel).Children[0] as Button;

            // The picker's current brush seeds the dialog, so cancelling leaves the colours and
            // the button as they were.
            System.Windows.Media.Color prevColor = (button.Background as SolidColorBrush).Color;

            ColorDialog dlgColor = new ColorDialog();
            dlgColor.FullOpen = true;
            System.Drawing.Color tempClr = System.Drawing.Color.FromArgb(prevColor.A, prevColor.R,
                                                prevColor.G, prevColor.B);
            dlgColor.Color = tempClr;
            GetRGBA(tempClr);

            if (dlgColor.ShowDialog() == DialogResult.OK)
            {
                tempClr = dlgColor.Color;
                var newclr = GetRGBA(tempClr);

                System.Windows.Media.Color color = new System.Windows.Media.Color()
                {
                    R = tempClr.R,
                    G = tempClr.G,
                    B = tempClr.B,
                    A = tempClr.A
                };

                // Choosing the same colour skips the redraw, but the button brush is still set
                // again.
                if (prevColor != color)
                {
                    // The part 1 picker and the single-part picker set m_color1. Any other picker
                    // sets m_color2.
                    if (button.Name == "ColorPicker1" || button.Name == "ColorPicker")
                    {
                        m_color1 = tempClr;
                        ApplyGroupColors(tempClr, m_color2, m_alpha1, m_alpha2);
                    }
                    else
                    {
                        m_color2 = tempClr;
                        ApplyGroupColors(m_color1, tempClr, m_alpha1, m_alpha2);
                    }
                }
                SolidColorBrush prevBrush = new SolidColorBrush(color);
                button.Background = prevBrush;
            }
        }

        double[] GetRGBA(Color clr)
        {
            if (clr.IsEmpty)
                return null;

            // Each channel is scaled to 0 to 1. For example, (R 255, G 128, B 0, A 255) gives {1,
            // about 0.502, 0, 1}.
            return new double[] { clr.R / 255.0, clr.G / 255.0, clr.B / 255.0, (clr.A / 255.0) };
        }

        /// <summary>
        /// Recolours the stored points with the current bands, colours and visibility, without
        /// measuring distances again. A fresh list id is taken each time, and SetGLList then
        /// rebuilds the redraw list around it.
        /// </summary>
        private void UpdatePointCloudColor()
        {
            // The old list is deleted before a new id is taken. The redraw list keeps calling the
            // old id until SetGLList below recompiles it.
            gl.DeleteLists(m_CloudGlId, 1);
            m_CloudGlId = (uint)(UniqueIDGenerator.GetUniqueTag());
            float[] color = { 0.0f, 1.0f, 0.0f };
            bool isTransparentColor = false;
            gl.NewList(m_CloudGlId, GL_COMPILE);
            for (int colorIndex = 0; colorIndex < m_aPointDataCollection.Count; colorIndex++)
            {
                Pair pData = (Pair)m_aPointDataCollection[colorIndex];
                // SetPointColor refills the band counts. DisplayPercentagePtCategoryList publishes
                // them below and then clears them.
                SetPointColor((double)pData.Second, ref color, ref isTransparentColor);
                if (!isTransparentColor)
                {
                    DisplayUtility.GlUtility.DisplayVertex((double[])pData.First, color);
                }
                color.Initialize();
                isTransparentColor = false;
            }
            gl.EndList();
            if (color != null)
            {
                color = null;
            }

            System.Windows.Media.Color clr = (colorPickerBtn.Background as SolidColorBrush).Color;
            m_color1 = Color.FromArgb(clr.A, clr.R, clr.G, clr.B);
            m_color2 = Color.FromArgb(0, 255, 0);
            DisplayPercentagePtCategoryList();
            SetGLList(m_firstDocFaceGLID, m_firstDocEdgeGLID, m_secondDocFaceGLID, m_CloudGlId);

        }

        /// <summary>
        /// Publishes the counts to the UI, then clears them for the next colouring pass.
        /// </summary>
        private void DisplayPercentagePtCategoryList()
        {
            PopulatePointsInfo();
            lower_PointsCount = 0;
            between_PointsCount = 0;
            greater_PointsCount = 0;
        }

        /// <summary>
        /// This labels points for the Excel export with the same band rules as SetPointColor.
        /// catName is left unchanged when no branch matches.
        /// </summary>
        void GetPointCategoryAsString(double l_dDistance, ref string catName)
        {
            // With the defaults, 2e-4 gives "Not Acceptable", 5e-5 gives "Acceptable (Within
            // limits)" and 1e-6 gives "Acceptable (Very Good)".
            if (Math.Abs(l_dDistance - 0) >= (m_dLowerTolerence))
            {
                catName = "Not Acceptable";
            }
            else if ((Math.Abs(l_dDistance - 0) > (m_dHigherTolerence)) &&
             (Math.Abs(l_dDistance - 0) < (m_dLowerTolerence)))
            {
                catName = "Acceptable (Within limits)";
            }
            else if (Math.Abs(l_dDistance - 0) <= (m_dHigherTolerence))
            {
                catName = "Acceptable (Very Good)";
            }
        }

        /// <summary>
        /// CheckBox_Checked and GridButton_click match these exact strings to find out which band a
        /// row belongs to.
        /// </summary>
        string GetEnumString(CATEGORY_TYPE type)
        {
            // A value outside the three cases gives an empty string.
            string retStr = string.Empty;
            switch (type)
            {
                case CATEGORY_TYPE.ACCEPTABLE:
                    retStr = "Acceptable (Very Good)";
                    break;
                case CATEGORY_TYPE.WITHIN_LIMITS:
                    retStr = "Acceptable (Within Limits)";
                    break;
                case CATEGORY_TYPE.NOT_ACCEPTABLE:
                    retStr = "Not Acceptable";
                    break;
            }
            return retStr;
        }

        /// <summary>
        /// Band identifiers 0 to 2, in the order of the grid rows.
        /// </summary>
        public enum CATEGORY_TYPE
        {
            ACCEPTABLE = 0,
            WITHIN_LIMITS,
            NOT_ACCEPTABLE
        }

        private void PopulatePointsInfo()
        {
            // The label counts every stored point, hidden bands included.
            pointsCountLbl.Content = m_aPointDataCollection.Count.ToString();
            CollectAcceptableGridInfo();
        }

        /// <summary>
        /// Percentage = count * 100 / total points. For example, 30 of 200 gives "15.0 %". With no
        /// points the division is 0/0 in double.
        /// </summary>
        private void CollectAcceptableGridInfo()
        {
            // A new collection is built on every call. The grid keeps showing the old one until
            // SetInfoToGrid sets it as the ItemsSource again.
            gridInfo = new ObservableCollection<AcceptableGridInfo>();
            var clr = acceptableColor1;
            var brush = new System.Windows.Media.SolidColorBrush(new System.Windows.Media.Color { A = clr.A, R = clr.R, G = clr.G, B = clr.B });
            // lower_PointsCount feeds the very-good row, between_PointsCount the within-limits row
            // and greater_PointsCount the not-acceptable row. For example, 150 of 200 gives 150 *
            // 100.0 / 200 = 75, shown as "75.0 %".
            gridInfo.Add(new AcceptableGridInfo() { CheckStatus = true, Category = GetEnumString(CATEGORY_TYPE.ACCEPTABLE), Percentage = (UnitConvert.GetRoundedValueAsString(lower_PointsCount * 100.0 / m_aPointDataCollection.Count, 1)) + " %", SolidClrBrush = brush });
            clr = acceptableColor2;
            brush = new SolidColorBrush(new System.Windows.Media.Color { A = clr.A, R = clr.R, G = clr.G, B = clr.B });
            gridInfo.Add(new AcceptableGridInfo() { CheckStatus = true, Category = GetEnumString(CATEGORY_TYPE.WITHIN_LIMITS), Percentage = UnitConvert.GetRoundedValueAsString((double)(between_PointsCount * 100.0f / m_aPointDataCollection.Count), 1) + " %", SolidClrBrush = brush });
            clr = acceptableColor3;
            brush = new SolidColorBrush(new System.Windows.Media.Color { A = clr.A, R = clr.R, G = clr.G, B = clr.B });
            gridInfo.Add(new AcceptableGridInfo() { CheckStatus = true, Category = GetEnumString(CATEGORY_TYPE.NOT_ACCEPTABLE), Percentage = (UnitConvert.GetRoundedValueAsString((double)(greater_PointsCount * 100.0f / m_aPointDataCollection.Count), 1) + " %"), SolidClrBrush = brush });
        }
        /// <summary>
        /// Rebuilds all columns each time. Column order is checkbox, category, percentage, colour
        /// swatch, and the header and width indices below follow that order.
        /// </summary>
        private void SetInfoToGrid()
        {
            // ItemsSource is unset before the columns are cleared, and it is set again only after
            // the new columns exist.
            ClearDataGrid();

            #region name
            // The templates bind to AcceptableGridInfo properties by name: CheckStatus, Category,
            // Percentage, SolidClrBrush, and the alignment properties.
            var factory = new FrameworkElementFactory(typeof(CheckBox));
            factory.SetBinding(ToggleButton.IsCheckedProperty, new Binding("CheckStatus"));
            factory.SetBinding(FrameworkElement.VerticalAlignmentProperty, new Binding("VertAlignment"));
            factory.SetBinding(FrameworkElement.HorizontalAlignmentProperty, new Binding("HorzAlignment"));
            // Checking and unchecking both go to one handler, which reads IsChecked.
            factory.AddHandler(ToggleButton.CheckedEvent, new RoutedEventHandler(CheckBox_Checked));
            factory.AddHandler(ToggleButton.UncheckedEvent, new RoutedEventHandler(CheckBox_Checked));

            var clrColumn1 = new DataGridTemplateColumn
            {
                CellTemplate = new DataTemplate { VisualTree = factory },
            };
            #endregion
            #region Color
            var factory1 = new FrameworkElementFactory(typeof(Button));
            factory1.SetBinding(System.Windows.Controls.Control.BackgroundProperty, new Binding("SolidClrBrush"));
            // Each swatch button's Click goes to GridButton_click, which finds the button's row
            // through its DataContext.
            factory1.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(GridButton_click));
            var clrColumn2 = new DataGridTemplateColumn
            {
                CellTemplate = new DataTemplate { VisualTree = factory1 },
            };
            #endregion
            #region Name1
            var factory2 = new FrameworkElementFactory(typeof(TextBlock));
            factory2.SetBinding(System.Windows.Controls.TextBlock.TextProperty, new Binding("Category"));
            factory2.SetBinding(FrameworkElement.VerticalAlignmentProperty, new Binding("VertAlignment"));
            var clrColumn3 = new DataGridTemplateColumn
            {
                CellTemplate = new DataTemplate { VisualTree = factory2 },
            };
            #endregion
            #region Name2
            var factory3 = new FrameworkElementFactory(typeof(TextBlock));
            factory3.SetBinding(System.Windows.Controls.TextBlock.TextProperty, new Binding("Percentage"));
            factory3.SetBinding(FrameworkElement.VerticalAlignmentProperty, new Binding("VertAlignment"));
            factory3.SetBinding(FrameworkElement.ToolTipProperty, new Binding("Percentage"));
            var clrColumn4 = new DataGridTemplateColumn
            {
                CellTemplate = new DataTemplate { VisualTree = factory3 },
            };
            #endregion

            acceptableGrid.Columns.Add(clrColumn1);
            acceptableGrid.Columns.Add(clrColumn3);
            acceptableGrid.Columns.Add(clrColumn4);
            acceptableGrid.Columns.Add(clrColumn2);

            acceptableGrid.ItemsSource = gridInfo;
            acceptableGrid.ColumnHeaderHeight = 22;
            acceptableGrid.Columns[1].Header = "Category";
            // The percentage column gets an empty header. The checkbox and swatch columns get no
            // header.
            acceptableGrid.Columns[2].Header = "";
            acceptableGrid.Columns[0].Width = new DataGridLength(24);
            acceptableGrid.Columns[1].Width = new DataGridLength(164);
            acceptableGrid.Columns[2].Width = new DataGridLength(46);
            acceptableGrid.Columns[3].Width = new DataGridLength(26);
        }

        private void ClearDataGrid()
        {
            acceptableGrid.ItemsSource =null;
            acceptableGrid.Columns.Clear();
        }

        /// <summary>
        /// Shows or hides a band's points and recolours the cloud. No distances are measured again.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox obj = sender as CheckBox;
            if (obj != null)
            {
                bool? value = obj.IsChecked;

                // The row comes from the event source's DataContext. This local gridInfo hides the
                // field of the same name.
                AcceptableGridInfo gridInfo =
                    (AcceptableGridInfo)((FrameworkElement)e.Source).DataContext;
                string desc = gridInfo.Category;
                switch (desc)
                {
                    case "Acceptable (Very Good)":
                        bShowAcceptable = value.Value;
                        break;
                    case "Acceptable (Within Limits)":
                        bShowWithinLimits = value.Value;
                        break;
                    case "Not Acceptable":
                        bShowNotAcceptable = value.Value;
                        break;
                }

                // CheckStatus is written back, so the row matches the box.
                gridInfo.CheckStatus = value == true;
                (Document as ModelCompareDocument).GetDisplayControl().RefreshDisplay();
                ICoreProfileDisplayControl dispControl = ((ModelCompareDocument)Document).GetDisplayControl() as ICoreProfileDisplayControl;
                if (dispControl != null)
                {
                    // UpdatePointCloudColorCoreprofile returns early when no points are stored, so
                    // in that case the box only changes the show flag.
                    UpdatePointCloudColorCoreprofile(dispControl);
                    return;
                }
                UpdatePointCloudColor();
            }
        }

        /// <summary>
        /// Lets the user pick a band colour from the grid swatch. The cloud is redrawn even when
        /// the dialog is cancelled.
        /// </summary>
        private void GridButton_click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (btn != null)
            {
                var backgroundBrush = btn.Background;
                // sender is the swatch button, and its current brush seeds the shared dialog.
                var prevColor = (sender as System.Windows.Controls.Control).Background as SolidColorBrush;
                var prevClr = prevColor.Color;
                AcceptableGridInfo gridInfo =
                    (AcceptableGridInfo)((FrameworkElement)e.Source).DataContext;
                colorDlg.FullOpen = true;
                var tempClr = System.Drawing.Color.FromArgb(prevClr.A, prevClr.R, prevClr.G, prevClr.B);
                colorDlg.Color = tempClr;
                GetRGBA(tempClr);

                if (colorDlg.ShowDialog() == DialogResult.OK)
                {

                    tempClr = colorDlg.Color;
                    var newclr = GetRGBA(tempClr);
                    var newBrush = new SolidColorBrush(new System.Windows.Media.Color()
                    {
                        R = tempClr.R,
                        G = tempClr.G,
                        B = tempClr.B,
                        A = tempClr.A
                    });
                    // The button's brush and the row's brush are both set. The band colour field
                    // set below is what later grid rebuilds and recolouring read.
                    btn.Background = newBrush;

                    string desc = gridInfo.Category;

                    gridInfo.SolidClrBrush = newBrush;

                    switch (desc)
                    {
                        case "Acceptable (Very Good)":
                            acceptableColor1 = tempClr;
                            break;
                        case "Acceptable (Within Limits)":
                            acceptableColor2 = tempClr;
                            break;
                        case "Not Acceptable":
                            acceptableColor3 = tempClr;
                            break;
                    }
                }
                (Document as ModelCompareDocument).GetDisplayControl().RefreshDisplay();
                ICoreProfileDisplayControl dispControl = ((ModelCompareDocument)Document).GetDisplayControl() as ICoreProfileDisplayControl;
                if (dispControl != null)
                {
                    UpdatePointCloudColorCoreprofile(dispControl);
                    return;
                }
                UpdatePointCloudColor();
            }
        }

        /// <summary>
        /// Export runs only when both limit boxes hold text. A cancelled save dialog returns null
        /// and nothing is written.
        /// </summary>
        private void ExcelExportBtn_Click(object sender, RoutedEventArgs e)
        {
            if (lowerTxtBox.Text != string.Empty && higherTxtBox.Text != string.Empty)
            {
                // BIFF8 is the .xls format, which is why only that filter is offered.
                FileDialogs.FilterList = new ArrayList() { "Microsoft Excel (*.xls)|*.xls" };

                // The suggested name is built from "Part_Compare_Result" by FileDialogs.
                string fileExportName = FileDialogs.GetDefaultSaveFileName("Part_Compare_Result");
                string fullFileName = FileDialogs.GetFileName(FILEDIALOGOPTION.NO_OPTION, fileExportName);
                if (fullFileName == null)
                {
                    return;
                }
                else
                    BIFF8Writer.WriteWorkbookToFile(SavetoXLS(), fullFileName);
            }
        }

        /// <summary>
        /// Writes the title in rows 0 to 5 and the column headers in row 8, then one row per point
        /// from row 9 on. Positions and distances are multiplied by the unit factor, so they match
        /// the unit named in the note.
        /// </summary>
        private Workbook SavetoXLS()
        {
            // Reads m_aPointDataCollection as stored, so points in hidden bands are exported too,
            // each labelled with its band under the current limits.
            Workbook workBook = new Workbook();

            Worksheet workSheet = workBook.Worksheets.Add("Point data Information");
            // The same factor that scales the limit boxes converts the stored values into the
            // first file's unit.
            var constantValue = UnitConvert.GetUnitConversionFactor(m_firstDocNode.GetFileUnit());
            var unitStr = UnitConvert.GetUnitAsString(m_firstDocNode.GetFileUnit());

            workSheet.Rows[0].Cells[2].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[0].Cells[2].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[0].Cells[2].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[0].Cells[2].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[0].Cells[2].CellFormat.Font.Name = "Tahoma";
            workSheet.Rows[0].Cells[2].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
            workSheet.Rows[0].Cells[2].CellFormat.Alignment = HorizontalCellAlignment.Center;
            workSheet.Rows[0].Cells[2].Value = "Parts Compare Result";

            // Merges row 0 from column 1 to column 6 under the title.
            workSheet.MergedCellsRegions.Add(0, 1, 0, 6);

            workSheet.Rows[2].Cells[1].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[2].Cells[1].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[2].Cells[1].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[2].Cells[1].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[2].Cells[1].CellFormat.Font.Name = "Tahoma";
            workSheet.Rows[2].Cells[1].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
            workSheet.Rows[2].Cells[1].CellFormat.FillPatternForegroundColor = System.Drawing.Color.LightYellow; ;
            workSheet.Rows[2].Cells[1].Value = "File 1 :";

            workSheet.Rows[2].Cells[2].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[2].Cells[2].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[2].Cells[2].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[2].Cells[2].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[2].Cells[2].CellFormat.Font.Name = "Tahoma";
            workSheet.Rows[2].Cells[2].CellFormat.Font.Italic = ExcelDefaultableBoolean.True;
            workSheet.Rows[2].Cells[2].Value = firstDocName;

            // Merges columns 2 to 6 of the File 1 row.
            workSheet.MergedCellsRegions.Add(2, 2, 2, 6);

            workSheet.Rows[3].Cells[1].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[3].Cells[1].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[3].Cells[1].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[3].Cells[1].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[3].Cells[1].CellFormat.Font.Name = "Tahoma";
            workSheet.Rows[3].Cells[1].CellFormat.FillPatternForegroundColor = System.Drawing.Color.LightYellow; ;
            workSheet.Rows[3].Cells[1].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
            workSheet.Rows[3].Cells[1].Value = "File 2 :";

            workSheet.Rows[3].Cells[2].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[3].Cells[2].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[3].Cells[2].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[3].Cells[2].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[3].Cells[2].CellFormat.Font.Name = "Tahoma";
            workSheet.Rows[3].Cells[2].CellFormat.Font.Italic = ExcelDefaultableBoolean.True;
            workSheet.Rows[3].Cells[2].Value = secondDocName;

            workSheet.MergedCellsRegions.Add(3, 2, 3, 6);

            workSheet.Rows[5].Cells[1].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[5].Cells[1].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[5].Cells[1].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[5].Cells[1].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[5].Cells[1].CellFormat.Font.Name = "Tahoma";
            // The note names the first file's unit, which matches constantValue.
            workSheet.Rows[5].Cells[1].Value = "Note: All values mentioned in this document are in " + unitStr;

            workSheet.MergedCellsRegions.Add(5, 1, 5, 6);

            //Header Row
            workSheet.Rows[8].Cells[1].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[1].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[1].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[1].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[1].CellFormat.Font.Name = "Tahoma";
            workSheet.Rows[8].Cells[1].CellFormat.FillPatternForegroundColor = System.Drawing.Color.LightGray; ;
            workSheet.Rows[8].Cells[1].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
            workSheet.Rows[8].Cells[1].Value = "S.No";

            workSheet.Rows[8].Cells[2].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[2].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[2].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[2].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[2].CellFormat.Font.Name = "Tahoma";
            workSheet.Rows[8].Cells[2].CellFormat.FillPatternForegroundColor = System.Drawing.Color.LightGray; ;
            workSheet.Rows[8].Cells[2].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
            workSheet.Rows[8].Cells[2].Value = "X Location";

            workSheet.Rows[8].Cells[3].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[3].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[3].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[3].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[3].CellFormat.Font.Name = "Tahoma";
            workSheet.Rows[8].Cells[3].CellFormat.FillPatternForegroundColor = System.Drawing.Color.LightGray; ;
            workSheet.Rows[8].Cells[3].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
            workSheet.Rows[8].Cells[3].Value = "Y Location";

            workSheet.Rows[8].Cells[4].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[4].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[4].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[4].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[4].CellFormat.Font.Name = "Tahoma";
            workSheet.Rows[8].Cells[4].CellFormat.FillPatternForegroundColor = System.Drawing.Color.LightGray; ;
            workSheet.Rows[8].Cells[4].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
            workSheet.Rows[8].Cells[4].Value = "Z Location";


            workSheet.Rows[8].Cells[5].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[5].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[5].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[5].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[5].CellFormat.Font.Name = "Tahoma";
            workSheet.Rows[8].Cells[5].CellFormat.FillPatternForegroundColor = System.Drawing.Color.LightGray; ;
            workSheet.Rows[8].Cells[5].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
            workSheet.Rows[8].Cells[5].Value = "Distance";

            workSheet.Rows[8].Cells[6].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[6].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[6].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[6].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            workSheet.Rows[8].Cells[6].CellFormat.Font.Name = "Tahoma";
            workSheet.Rows[8].Cells[6].CellFormat.FillPatternForegroundColor = System.Drawing.Color.LightGray; ;
            workSheet.Rows[8].Cells[6].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
            workSheet.Rows[8].Cells[6].Value = "Category";

            // Data starts at row 9, under the header row 8. Rows 1, 4, 6 and 7 stay empty.
            int rowCount = 9;
            string category = string.Empty;
            foreach (Pair pntInfo in m_aPointDataCollection)
            {
                // category is overwritten for each point by the same band rules that SetPointColor
                // uses.
                GetPointCategoryAsString((double)pntInfo.Second, ref category);
                for (int i = 1; i <= 6; i++)
                {
                    workSheet.Rows[rowCount].Cells[i].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
                    workSheet.Rows[rowCount].Cells[i].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
                    workSheet.Rows[rowCount].Cells[i].CellFormat.RightBorderColor = System.Drawing.Color.Black;
                    workSheet.Rows[rowCount].Cells[i].CellFormat.TopBorderColor = System.Drawing.Color.Black;
                    workSheet.Rows[rowCount].Cells[i].CellFormat.Alignment = HorizontalCellAlignment.Center;
                }

                // The serial number starts at 1 because the data starts at row 9.
                workSheet.Rows[rowCount].Cells[1].Value = rowCount - 8;
                // Each coordinate and the distance are scaled by the same factor. For example,
                // with a factor of 10, x = 0.5 is written as 5.
                workSheet.Rows[rowCount].Cells[2].Value = ((double[])pntInfo.First)[0] * constantValue;
                workSheet.Rows[rowCount].Cells[3].Value = ((double[])pntInfo.First)[1] * constantValue;
                workSheet.Rows[rowCount].Cells[4].Value = ((double[])pntInfo.First)[2] * constantValue;
                workSheet.Rows[rowCount].Cells[5].Value = ((double)pntInfo.Second) * constantValue;
                workSheet.Rows[rowCount].Cells[6].Value = category;
                rowCount++;
            }




            return workBook;
        }



        #region new code for Erase

        /// <summary>
        /// Draws with the cached materials. DrawForCoreProfile returns at once if ApplyGroupColors
        /// has not run yet.
        /// </summary>
        public void Redraw_CoreProfile()
        {
            DrawForCoreProfile(m_compFirstPartMaterial, m_compSecondPartMaterial);
        }

        public bool IsSupportedInCoreProfileMode()
        {
            return true;
        }

        /// <summary>
        /// Nothing is compiled for replay. The draw happens now, and Redraw_CoreProfile repeats it
        /// from the cached materials.
        /// </summary>
        private void ApplyCompMaterialsCoreProfile(float[] firstPartMaterial, float[] secondPartMaterial)
        {
            DrawForCoreProfile(firstPartMaterial, secondPartMaterial);
            Document.RefreshDisplay();
        }

        /// <summary>
        /// The core-profile version of ApplyCompMaterials, with the same draw order and depth-write
        /// rules. It draws right away instead of compiling a list.
        /// </summary>
        private void DrawForCoreProfile(float[] firstPartMaterial, float[] secondPartMaterial)
        {
            if (secondPartMaterial == null || firstPartMaterial == null)
                return;

            // With the default opacities 0.3 and 0.6, DisplayDocument(false) draws the second part
            // first.
            if (secondPartMaterial[3] > firstPartMaterial[3])
            {
                GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.Blend);
                GL.BlendFunc(OpenTK.Graphics.OpenGL.BlendingFactorSrc.SrcAlpha, OpenTK.Graphics.OpenGL.BlendingFactorDest.OneMinusSrcAlpha);
                GL.DepthMask(false);
                if (secondPartMaterial[3] == 1.0f)
                    GL.DepthMask(true);
                DisplayDocument(false);
                GL.DepthMask(false);
                DisplayDocument(true);
                GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.Blend);
                GL.DepthMask(true);
                // The points are drawn after blending is off and depth writes are back on.
                DrawPoints();
            }
            else
            {
                GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.Blend);
                GL.BlendFunc(OpenTK.Graphics.OpenGL.BlendingFactorSrc.SrcAlpha, OpenTK.Graphics.OpenGL.BlendingFactorDest.OneMinusSrcAlpha);
                GL.DepthMask(false);
                if (firstPartMaterial[3] == 1.0f)
                    GL.DepthMask(true);
                DisplayDocument(true);
                GL.DepthMask(false);
                if (secondPartMaterial[3] == 1.0f)
                    GL.DepthMask(true);
                DisplayDocument(false);
                GL.DepthMask(true);
                GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.Blend);
                DrawPoints();
            }
        }
        /// <summary>
        /// Uses the alpha shader for translucent parts and the opaque shader otherwise. The
        /// top-level colour is set back to -1 afterwards so that later drawing with the same shader
        /// uses its own colours.
        /// </summary>
        private void DisplayDocument(bool isFirstDocument)
        {
            if (isFirstDocument)
            {
                // Opacity below 1 picks the alpha shader. For example, 0.3 uses m_alphaShader and
                // 1.0 uses m_opaqueShader.
                ICCEShader shader = m_compFirstPartMaterial[3] < 1.0f ? m_alphaShader : m_opaqueShader;
                shader.ActivateProgram();
                ((shader as ICCEModelDisplayShader)).SetShaderTopLevelColor(m_compFirstPartMaterial[0], m_compFirstPartMaterial[1],
                                                            m_compFirstPartMaterial[2], m_compFirstPartMaterial[3]);
                // The first model's table is the document table that the renderer currently holds.
                // The compare path built it from m_firstDocNode through CreateGLOperationsObject
                // and ProcessBufferData.
                FirstdocGLRenderTable = ((m_displayControl.CADRenderer as ICADGL4Operations).DocumentGLRenderTable
                                                    as CCEGLRenderData);

                // Faces and edges are drawn with the control's NORMAL shader entry, after the
                // top-level colour has been set on the chosen shader.
                FirstdocGLRenderTable.DrawElements(ENTITYTYPE.FACE, m_displayControl.ShaderList[ShaderProgramCategory.NORMAL], DRAWCATEGORY.NORMAL, false);
                FirstdocGLRenderTable.DrawElements(ENTITYTYPE.EDGES, m_displayControl.ShaderList[ShaderProgramCategory.NORMAL], DRAWCATEGORY.NORMAL, false);

                ((shader as ICCEModelDisplayShader)).
                                        SetShaderTopLevelColor(-1, -1, -1, -1);
            }
            else
            {
                ICCEShader shader = m_compSecondPartMaterial[3] < 1.0f ? m_alphaShader : m_opaqueShader;
                shader.ActivateProgram();
                ((shader as ICCEModelDisplayShader)).SetShaderTopLevelColor(m_compSecondPartMaterial[0], m_compSecondPartMaterial[1],
                                                            m_compSecondPartMaterial[2], m_compSecondPartMaterial[3]);
                // The shared object-colour UBO is attached to the second table before each draw.
                CCEUBOCollection commonUBOCollection = m_displayControl.UBOCollection as CCEUBOCollection;
                SeconddocGLRenderTable.ObjectColorPropUBO = commonUBOCollection.m_ObjectColorPropUBO;
                SeconddocGLRenderTable.DrawElements(ENTITYTYPE.FACE, m_displayControl.ShaderList[ShaderProgramCategory.NORMAL], DRAWCATEGORY.NORMAL, false);
                SeconddocGLRenderTable.DrawElements(ENTITYTYPE.EDGES, m_displayControl.ShaderList[ShaderProgramCategory.NORMAL], DRAWCATEGORY.NORMAL, false);
                ((shader as ICCEModelDisplayShader)).
                                        SetShaderTopLevelColor(-1, -1, -1, -1);
            }
        }
        /// <summary>
        /// Points are drawn unlit at size 2. Lighting, point size, VAO and program are then put
        /// back.
        /// </summary>
        private void DrawPoints()
        {
            // A handle of 0 means there is no VAO, because no point was visible.
            if (m_VboCollection == null || m_VaoObject.vaoHandle == 0)
            {
                return;
            }
            ICoreProfileDisplayControl displayControl = ((ModelCompareDocument)Document).GetDisplayControl() as ICoreProfileDisplayControl;
            if (displayControl == null)
                return;

            displayControl.ShaderList[ShaderProgramCategory.NORMAL].ActivateProgram();
            ICCEModelDisplayShader shaderMod = (displayControl.ShaderList[ShaderProgramCategory.NORMAL] as ICCEModelDisplayShader);
            shaderMod.ConsiderLights = (float)(0);
            GL.BindVertexArray(m_VaoObject.vaoHandle);
            GL.PointSize(2.0f);

            CoreProfileUtility.DrawElements(m_VaoObject);

            shaderMod.ConsiderLights = (float)(1);
            GL.PointSize(1.0f);
            GL.BindVertexArray(0);
            // The program is unbound last, so the next draw must activate its own.
            GL.UseProgram(0);
        }
        /// <summary>
        /// Measures each point against the first model's bodies, fills m_aPointDataCollection
        /// again, and uploads the visible points to a new VBO. Only entry 0 of m_VboCollection is
        /// ever used.
        /// </summary>
        private void CreatePointVBO(ArrayList l_aCollectionPoints)
        {
            // Builds a fresh vertex list. m_vertexDataList is replaced only when at least one
            // point is visible, and otherwise stays empty after the Clear below.
            List<CoreProfileUtility.VertexData> vertexDataArray = new List<CoreProfileUtility.VertexData>();
            m_aPointDataCollection.Clear();
            m_vertexDataList.Clear();
            DRARINIXTransBodyList translatedBody = new DRARINIXTransBodyList();
            // The first model's bodies are fetched on every call and deleted at the end.
            TOPOL_t[] bodyArray = CADFeatureBase.GetBodiesOfFileNode(m_firstDocNode, ref translatedBody);

            double l_dDistance = 0;
            float[] color = { 0.0f, 1.0f, 0.0f };
            bool isTransparentColor = false;

            int l_dataCount = l_aCollectionPoints.Count;
            for (int index = 0; index < l_dataCount; index++)
            {
                double[] l_aCollectionpoint = (double[])l_aCollectionPoints[index];

                PsUtility.FindDistBtwnPosToplArray(bodyArray, l_aCollectionpoint,
                           ref l_dDistance);
                UpdatePointDataCollection(l_aCollectionpoint, l_dDistance);
                SetPointColor(l_dDistance, ref color, ref isTransparentColor);
                if (!isTransparentColor)
                {
                    CoreProfileUtility.VertexData data = new CoreProfileUtility.VertexData();
                    data.Position = new OpenTK.Vector3((float)(l_aCollectionpoint[0]), (float)(l_aCollectionpoint[1]), (float)(l_aCollectionpoint[2]));
                    // Alpha is fixed at 1, so the points are opaque whatever the parts'
                    // transparency.
                    data.Color = new OpenTK.Vector4(color[0], color[1], color[2], 1.0f);
                    data.bufferElementType = CoreProfileUtility.BufferDataType.NORMAL;
                    data.bIsStripResetObj = false;
                    vertexDataArray.Add(data);
                }
                color.Initialize();
                isTransparentColor = false;
            }
            if (vertexDataArray.Count > 0)
            {
                m_vertexDataList = vertexDataArray;
            }
            if (m_VboCollection == null)
                m_VboCollection = new List<CoreProfileUtility.VboDetails>();
            // The buffers of entry 0 are deleted before new ones are created, so repeated passes
            // do not keep older uploads.
            if (m_VboCollection.Count > 0)
            {
                CoreProfileUtility.DeleteBuffer(m_VboCollection[0]);
                m_VboCollection.Clear();
            }
            if (m_VboCollection.Count == 0)
            {
                CoreProfileUtility.CreateVBOs(ref m_vertexDataList, ref m_VboCollection);
            }
            translatedBody.DeleteAllBodies();
            translatedBody = null;

            if (color != null)
            {
                color = null;
            }
        }
        /// <summary>
        /// Rebuilds the VBO from stored distances after a colour or limit change. When every point
        /// is hidden, no VBO is created and the caller zeroes the VAO handle.
        /// </summary>
        private void UpdatePointVBO()
        {
            // Filters and colours points the same way as CreatePointVBO, without measuring. The
            // distances come from m_aPointDataCollection.
            m_vertexDataList.Clear();
            Pair tplCornerPnt;
            float[] color = { 0.0f, 1.0f, 0.0f };
            bool isTransparentColor = false;
            List<CoreProfileUtility.VertexData> vertexDataArray = new List<CoreProfileUtility.VertexData>();
            for (int colorIndex = 0; colorIndex < m_aPointDataCollection.Count; colorIndex++)
            {
                tplCornerPnt = (Pair)m_aPointDataCollection[colorIndex];
                double[] l_aCollectionpoint = tplCornerPnt.First as double[];
                SetPointColor((double)tplCornerPnt.Second, ref color, ref isTransparentColor);
                if (!isTransparentColor)
                {
                    CoreProfileUtility.VertexData data = new CoreProfileUtility.VertexData();
                    data.Position = new OpenTK.Vector3((float)(l_aCollectionpoint[0]), (float)(l_aCollectionpoint[1]), (float)(l_aCollectionpoint[2]));
                    data.Color = new OpenTK.Vector4(color[0], color[1], color[2], 1.0f);
                    data.bufferElementType = CoreProfileUtility.BufferDataType.NORMAL;
                    data.bIsStripResetObj = false;
                    vertexDataArray.Add(data);
                }
                color.Initialize();
                isTransparentColor = false;
            }
            if (m_VboCollection == null)
                m_VboCollection = new List<CoreProfileUtility.VboDetails>();
            if (m_VboCollection.Count > 0)
            {
                CoreProfileUtility.DeleteBuffer(m_VboCollection[0]);
                m_VboCollection.Clear();
            }
            if (vertexDataArray.Count > 0)
            {
                m_vertexDataList = vertexDataArray;
            }
            // No buffers are created when nothing is visible. The caller then finds an empty
            // collection and zeroes the VAO handle.
            if (m_VboCollection.Count == 0 && m_vertexDataList.Count > 0)
            {
                CoreProfileUtility.CreateVBOs(ref m_vertexDataList, ref m_VboCollection);
            }
            if (color != null)
            {
                color = null;
            }
        }

        /// <summary>
        /// Takes the shaders from the display control. This must run before ApplyGroupColors draws
        /// through DisplayDocument.
        /// </summary>
        void setGLCoreProfile()
        {
            // Reads the shaders from m_displayControl, so that field must be set before this runs.
            m_opaqueShader = m_displayControl.ShaderList[ShaderProgramCategory.NORMAL];
            m_alphaShader = m_displayControl.ShaderList[ShaderProgramCategory.ALPHA];
            ApplyGroupColors(m_color1, m_color2, m_alpha1, m_alpha2);
        }

        /// <summary>
        /// The core-profile version of UpdatePointCloudColor. It does nothing when no points have
        /// been measured.
        /// </summary>
        private void UpdatePointCloudColorCoreprofile(ICoreProfileDisplayControl displayControl)
        {
            if (m_aPointDataCollection.Count <= 0)
                return;

            if (m_displayControl == null)
                m_displayControl = displayControl as CompareDisplayControlGL4;

            UpdatePointVBO();
            if (m_VboCollection.Count > 0)
            {
                // A new VAO is made for the new buffers. With no buffers, the zero handle makes
                // DrawPoints skip.
                m_VaoObject = CoreProfileUtility.CreateVAO(m_VboCollection[0]);
            }
            else
            {
                m_VaoObject.vaoHandle = 0;
            }
            System.Windows.Media.Color clr = (colorPickerBtn.Background as SolidColorBrush).Color;
            m_color1 = Color.FromArgb(clr.A, clr.R, clr.G, clr.B);
            m_color2 = Color.FromArgb(0, 255, 0);
            // Publishes the band counts from UpdatePointVBO, then reapplies the colours, which
            // draws the new points.
            DisplayPercentagePtCategoryList();
            setGLCoreProfile();
        }
        #endregion new code for Erase

        /// <summary>
        /// Builds GPU data for the first model, then either samples points (part-geometry compare)
        /// or builds render data for the second model.
        /// </summary>
        void ComparePartPart_inCoreProfile(ICoreProfileDisplayControl displayControl, DRARINIXProgress progress)
        {
            if (m_displayControl == null)
                m_displayControl = displayControl as CompareDisplayControlGL4;
            // sceneIndex is copied from UniformIndex before the first model is processed. It is
            // later passed by ref to the second table's instance buffers.
            var sceneIndex = m_displayControl.UniformIndex;
            // The renderer builds the first model's GL data as a CAD part. That data becomes the
            // table that DisplayDocument(true) draws.
            m_displayControl.CreateGLOperationsObject(m_firstDocNode, DRARINIX.EnSuiteUIUtility.CADDOCSUBTYPE.CAD_PART);
            (m_displayControl.CADRenderer as ICADGL4Operations).ProcessBufferData(null, m_displayControl.UniformIndex);
            if (l_bisPartGeomCompare)
            {
                this.Size = new System.Drawing.Size(DPI(268), DPI(312));
                partsTabControl.SelectedIndex = 1;
                // The second table is registered in point mode too. This code adds no data to it
                // there, so only the points stand for the second model.
                SeconddocGLRenderTable = new CCEGLRenderData();
                (m_displayControl.CADRenderer as ICADModelCompareGL4Operations).SetModelCompareDocumentGLRenderTable(SeconddocGLRenderTable);
                SetCloudProperty();
                GeneratePointCoreprofile(progress);
                // The display control is fetched again after sampling, and its context is made
                // current before the colours are applied.
                m_displayControl = (Document as ModelCompareDocument).GetDisplayControl() as CompareDisplayControlGL4;
                m_opaqueShader = m_displayControl.ShaderList[ShaderProgramCategory.NORMAL];
                m_alphaShader = m_displayControl.ShaderList[ShaderProgramCategory.ALPHA];
                m_displayControl.MakeRenderingContextCurrent();
                m_color1 = Color.MediumBlue;
                SolidColorBrush brush = new SolidColorBrush(new System.Windows.Media.Color()
                {
                    R = m_color1.R,
                    G = m_color1.G,
                    B = m_color1.B,
                    A = m_color1.A
                });
                colorPickerBtn.Background = brush;
                m_color2 = System.Drawing.Color.FromArgb(0, 255, 0);
            }
            else
            {
                this.Size = new System.Drawing.Size(DPI(204), DPI(217));
                partsTabControl.SelectedIndex = 0;
                SeconddocGLRenderTable = new CCEGLRenderData();
                (m_displayControl.CADRenderer as ICADModelCompareGL4Operations).SetModelCompareDocumentGLRenderTable(SeconddocGLRenderTable);
                // CreateGLData fills the second table from the second node copy.
                m_SeconDocNode.CreateGLData(progress, null, null, ref SeconddocGLRenderTable, null);
                // If the second model produced no GL data, this returns before setGLCoreProfile,
                // and nothing is drawn for the second model.
                if (SeconddocGLRenderTable.nodeGLDataCollection == null || SeconddocGLRenderTable.nodeGLDataCollection.Count < 1)
                    return;
                SeconddocGLRenderTable.SetUpInstanceBuffers(ref sceneIndex);
                m_color1 = System.Drawing.Color.FromArgb(255, 0, 0);
                m_color2 = System.Drawing.Color.FromArgb(0, 255, 0);
            }
            setGLCoreProfile();
        }

        /// <summary>
        /// The core-profile version of ComparePartCloudFile. It collects the visible cloud points
        /// and hands them to CreatePointVBO.
        /// </summary>
        void ComparePartCloud_inCoreprofile(ICoreProfileDisplayControl displayControl, DRARINIXProgress progress, List<EntityItemNode> FirstDocBodyNode)
        {
            double l_dDistance = 0;
            if (m_displayControl == null)
                m_displayControl = displayControl as CompareDisplayControlGL4;
            var SceneIndex = m_displayControl.UniformIndex;
            // The first model is registered with the cloud subtype here, where the part path uses
            // CAD_PART.
            m_displayControl.CreateGLOperationsObject(m_firstDocNode, DRARINIX.EnSuiteUIUtility.CADDOCSUBTYPE.EXTERNALCLOUD_FILE);
            (m_displayControl.CADRenderer as ICADGL4Operations).ProcessBufferData(null, m_displayControl.UniformIndex);
            SeconddocGLRenderTable = new CCEGLRenderData();
            (m_displayControl.CADRenderer as ICADModelCompareGL4Operations).SetModelCompareDocumentGLRenderTable(SeconddocGLRenderTable);
            int FirstDocBodyCount = FirstDocBodyNode.Count;
            TOPOL_t[] l_topologyarray = new TOPOL_t[FirstDocBodyCount];

            for (int i = 0; i < FirstDocBodyNode.Count; i++)
            {
                EntityItemNode entityItemNode = FirstDocBodyNode[i] as EntityItemNode;
                if (entityItemNode != null)
                    l_topologyarray[i] = (TOPOL_t)entityItemNode.GetOriginalBody();
            }
            PointcloudItemNode cloudNode = (m_SeconDocNode as DRARINIXTreeNode).Nodes[0] as PointcloudItemNode;
            // Returns before setGLCoreProfile if the first child is not a cloud, so no colours are
            // applied.
            if (cloudNode == null)
                return;

            ArrayList l_alBodyCollection = new ArrayList();
            uint l_DataRow = 0;
            (cloudNode.OriginalDataObject as PointcloudItemObject).GetPointCloudCount(ref l_DataRow);
            m_aPointDataCollection.Clear();

            float[] color = { 0.0f, 1.0f, 0.0f };
            bool isTransparentColor = false;
            // The capacity is the cloud size, but only visible points are added.
            ArrayList l_arrPoints = new ArrayList((int)l_DataRow);

            for (int i = 0; i < l_DataRow; i++)
            {
                progress.CustomizeStatusMessage("Comparing...", i, (int)l_DataRow);
                double[] Dpoints = new double[3];
                Point_Coordinate vertexData = new Point_Coordinate();
                (cloudNode.OriginalDataObject as PointcloudItemObject).GetPointCloudData(i, ref vertexData);
                Dpoints[0] = vertexData.x;
                Dpoints[1] = vertexData.y;
                Dpoints[2] = vertexData.z;
                EsPoint dP = new EsPoint();
                PsUtility.FindDistBtwnPosToplArray(l_topologyarray, Dpoints, ref l_dDistance);
                UpdatePointDataCollection(Dpoints, l_dDistance);
                SetPointColor(l_dDistance, ref color, ref isTransparentColor);
                if (!isTransparentColor)
                {
                    l_arrPoints.Add(Dpoints);
                    Dpoints = null;
                }
                color.Initialize();
                isTransparentColor = false;
            }
            // The counts from this loop are discarded. CreatePointVBO measures the collected
            // points again, rebuilds m_aPointDataCollection from them and counts them afresh.
            lower_PointsCount = 0;
            between_PointsCount = 0;
            greater_PointsCount = 0;
            CreatePointVBO(l_arrPoints);
            if (m_VboCollection.Count > 0)
            {
                m_VaoObject = CoreProfileUtility.CreateVAO(m_VboCollection[0]);
            }
            if (color != null)
            {
                color = null;
            }

            DisplayPercentagePtCategoryList();
            System.Windows.Media.Color clr = (colorPickerBtn.Background as SolidColorBrush).Color;
            m_color1 = Color.FromArgb(clr.A, clr.R, clr.G, clr.B);
            m_color2 = Color.FromArgb(0, 255, 0);
            setGLCoreProfile();
        }

        /// <summary>
        /// The core-profile version of GeneratePoint. Sampling is the same, but the points go to a
        /// VBO instead of a display list.
        /// </summary>
        private void GeneratePointCoreprofile(DRARINIXProgress progress)
        {
            m_aPointDataCollection.Clear();
            m_checkedindexvalue = selectedPtDensity;
            DRARINIXCloudPntDensity ePntDensityOpt =
                        DRARINIXCloudPntDensity.DRARINIX_CLOUD_DENSITY_MEDIUM;
            GetPntDensityOpt(m_checkedindexvalue, ref ePntDensityOpt);

            ArrayList l_aCollectionPoints = new ArrayList();
            // A mesh supplies its vertices directly and hides the density group, as in
            // GeneratePoint. CAD input is tessellated at the chosen density.
            if (IsTesselationFileNode(m_SeconDocNode))
            {
                this.Size = new System.Drawing.Size(DPI(268), DPI(245));
                ptDensityGrpBox.Visibility = Visibility.Collapsed;
                GetTesselatedVertices(m_SeconDocNode, progress, ref l_aCollectionPoints);
            }
            else
            {
                DRARINIXTransBodyList translatedBody = new DRARINIXTransBodyList();
                TOPOL_t[] bodyArray = CADFeatureBase.GetBodiesOfFileNode(m_SeconDocNode, ref translatedBody);
                PsUtility.GetTopologyTessiliatedPoints(bodyArray, ePntDensityOpt, ref l_aCollectionPoints, false);
                translatedBody.DeleteAllBodies();
                translatedBody = null;
            }
            // Measuring happens inside CreatePointVBO, which also fills m_aPointDataCollection and
            // the band counts.
            CreatePointVBO(l_aCollectionPoints);
            if (m_VboCollection.Count > 0)
            {
                m_VaoObject = CoreProfileUtility.CreateVAO(m_VboCollection[0]);
            }
            DisplayPercentagePtCategoryList();
        }
        #endregion UI events

        #region others

		/// <summary>
		/// These explicit IFeatureUI members pass each call on to the inherited member of the same
		/// name.
		/// </summary>
		bool IFeatureUI.IsFeatureUIDocked()
		{
			return IsFeatureUIDocked();
		}

		bool IFeatureUI.IsTreeFeatureTool()
		{
			return IsTreeFeatureTool();
		}

		/// <summary>
		/// The interface property reads and writes base.Document, so the feature and the interface
		/// share one document.
		/// </summary>
		IDocument IFeatureUI.Document
		{
			get
			{
				return (base.Document);
			}
			set
			{
				base.Document = value;
			}
		}

		string IFeatureUI.GetSubToolbar()
		{
			return GetSubToolbar();
		}

		string IFeatureUI.GetDisplayTitle()
		{
			return GetDisplayTitle();
		}

		int IFeatureUI.GetFeatureUIHeight()
		{
			return GetFeatureUIHeight();
		}

		bool IFeatureUI.IsSubToolbarMultiSelect()
		{
			return IsSubToolbarMultiSelect();
		}

		bool IFeatureUI.ShowSubToolbar()
		{
			return ShowSubToolbar();
		}

		void IFeatureUI.OkButtonClicked()
		{
			base.OkButtonClicked();
		}

		void IFeatureUI.CancelButtonClicked()
		{
			base.CancelButtonClicked();
		}

		void IFeatureUI.HelpButtonClicked()
		{
			base.HelpButtonClicked();
		}

		void IFeatureUI.SetSubOption(string subOption, bool checkedState)
        {
            base.SetSubOption(subOption, checkedState);
        }
        #endregion others

        #region designer

        /// <summary>
        /// Disposes the designer container when it exists, then the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the WinForms host, the WPF view and the header label, takes references to the
        /// view's controls, and renames several of them so the handlers can tell them apart. Both
        /// part pickers, both part dropdowns, the single-part picker and its dropdown share
        /// ColorPickerBtn_Click, and partTranspSlider shares Part1Slider_ValueChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.wpfPartsCompareUI1 = new WPFPartsCompareUI();
            this.headerLabel = new System.Windows.Forms.Label();
            this.myDialog.ClientArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            this.myDialog.AutoSize = true;
            this.myDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myDialog.ClientArea.Controls.Add(this.headerLabel);
            this.myDialog.ClientArea.Controls.Add(this.elementHost1);
            this.myDialog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myDialog.Location = new System.Drawing.Point(0, 0);
            this.myDialog.Name = "myDialog";
            this.myDialog.Text = "Parts Compare";
            this.myDialog.ClientArea.Controls.SetChildIndex(this.helpButton, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Cancel, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Ok, 0);
            this.myDialog.TabIndex = 2;
            // 
            // elementHost1
            // 
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.AutoSize = true;
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.wpfPartsCompareUI1;
            // 
            // headerLabel
            // 
            this.headerLabel.BackColor = System.Drawing.Color.LightGray;
            this.headerLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.headerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.headerLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerLabel.Location = new System.Drawing.Point(5, 197);
            this.headerLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.headerLabel.Name = "PartsCompareHeader";
            this.headerLabel.Size = new System.Drawing.Size(102, 20);
            this.headerLabel.Text = "Parts Compare";
            this.headerLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PartsCompareHeader_MouseDown);
            this.headerLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PartsCompareHeader_MouseMove);
            this.headerLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PartsCompareHeader_MouseUp);
            // 
            // WPF parts
            // 
            this.partsTabControl = this.wpfPartsCompareUI1.partsTabControl;
            this.part1GrpBox = this.wpfPartsCompareUI1.part1GrpBox;
            this.part1GrpBoxHeader = this.wpfPartsCompareUI1.part1GrpBoxHeader;
            this.part2GrpBox = this.wpfPartsCompareUI1.part2GrpBox;
            this.part2GrpBoxHeader = this.wpfPartsCompareUI1.part2GrpBoxHeader;
            this.part1ColorPickerBtn = this.wpfPartsCompareUI1.part1ColorPickerBtn;
            this.part1ColorPickerBtn.Name = "ColorPicker1";
            this.part1ColorPickerBtn.Click += new RoutedEventHandler(this.ColorPickerBtn_Click);
            this.part2ColorPickerBtn = this.wpfPartsCompareUI1.part2ColorPickerBtn;
            this.part2ColorPickerBtn.Name = "ColorPicker2";
            this.part2ColorPickerBtn.Click += new RoutedEventHandler(this.ColorPickerBtn_Click);
            this.part1ColorDropdownBtn = this.wpfPartsCompareUI1.part1ColorDropdownBtn;
            this.part1ColorDropdownBtn.Click += new RoutedEventHandler(this.ColorPickerBtn_Click);
            this.part2ColorDropdownBtn = this.wpfPartsCompareUI1.part2ColorDropdownBtn;
            this.part2ColorDropdownBtn.Click += new RoutedEventHandler(this.ColorPickerBtn_Click);
            this.part1Slider = this.wpfPartsCompareUI1.part1Slider;
            this.part1Slider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(this.Part1Slider_ValueChanged);
            this.part2Slider = this.wpfPartsCompareUI1.part2Slider;
            this.part2Slider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(this.Part2Slider_ValueChanged);
            this.ptDensityGrpBox = this.wpfPartsCompareUI1.ptDensityGrpBox;
            this.coarseRadBtn = this.wpfPartsCompareUI1.coarseRadBtn;
            this.coarseRadBtn.Name = "Coarse";
            this.coarseRadBtn.Checked += new RoutedEventHandler(this.RadioBtn_Checked);
            this.mediumRadBtn = this.wpfPartsCompareUI1.mediumRadBtn;
            this.mediumRadBtn.Name = "Medium";
            this.mediumRadBtn.Checked += new RoutedEventHandler(this.RadioBtn_Checked);
            this.fineRadBtn = this.wpfPartsCompareUI1.fineRadBtn;
            this.fineRadBtn.Name = "Fine";
            this.fineRadBtn.Checked += new RoutedEventHandler(this.RadioBtn_Checked);
            this.recomputeBtn = this.wpfPartsCompareUI1.recomputeBtn;
            this.recomputeBtn.Click += new RoutedEventHandler(this.RecomputeBtn_Click);
            this.partGrpBox = this.wpfPartsCompareUI1.partGrpBox;
            this.partGrpBoxHeader = this.wpfPartsCompareUI1.partGrpBoxHeader;
            this.colorPickerBtn = this.wpfPartsCompareUI1.colorPickerBtn;
            this.colorPickerBtn.Name = "ColorPicker";
            this.colorPickerBtn.Click += new RoutedEventHandler(this.ColorPickerBtn_Click);
            this.colorDropdownBtn = this.wpfPartsCompareUI1.colorDropdownBtn;
            this.colorDropdownBtn.Click += new RoutedEventHandler(this.ColorPickerBtn_Click);
            this.partTranspSlider = this.wpfPartsCompareUI1.partTranspSlider;
            this.partTranspSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(this.Part1Slider_ValueChanged);
            this.limitsGrpBox = this.wpfPartsCompareUI1.limitsGrpBox;
            this.lowerTxtBox = this.wpfPartsCompareUI1.lowerTxtBox;
            this.lowerTxtBox.PreviewTextInput += new TextCompositionEventHandler(this.LimitsTxtBox_PreviewTextInput);
            this.lowerTxtBox.MouseLeave += new MouseEventHandler(this.LowerTxtBox_MouseLeave);
            this.higherTxtBox = this.wpfPartsCompareUI1.higherTxtBox;
            this.higherTxtBox.PreviewTextInput += new TextCompositionEventHandler(this.LimitsTxtBox_PreviewTextInput);
            this.higherTxtBox.MouseLeave += new MouseEventHandler(this.HigherTxtBox_MouseLeave);
            this.acceptableGrid = this.wpfPartsCompareUI1.acceptableGrid;
            this.acceptableGrid.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            this.acceptableGrid.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
            this.acceptableGrid.HeadersVisibility = DataGridHeadersVisibility.Column;
            this.pointsCountLbl = this.wpfPartsCompareUI1.pointsCountLbl;
            this.excelExportBtn = this.wpfPartsCompareUI1.excelExportBtn;
            this.excelExportBtn.Click += new RoutedEventHandler(this.ExcelExportBtn_Click);
            // 
            // WPFPartsCompare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AutoSize = true;
            this.Name = "WPFPartsCompare";
            this.myDialog.ClientArea.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion designer
    }
}
