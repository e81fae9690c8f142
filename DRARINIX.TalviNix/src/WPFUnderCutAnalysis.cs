/*
 * Drives an undercut check for a moldable part from a hosted WPF panel. The user picks one sheet
 * or solid body and a pull direction. The OK button then sorts the body's faces into four result
 * sets: visible along the pull, visible against it, vertical, and undercut. The panel grid shows a
 * count for each set, and the viewport overlays each set in its own colour, either through a
 * legacy display list (ReDraw) or a core-profile shader (Redraw_CoreProfile). Initialize must run
 * first, since it wires the controls, colours and grid. The result dictionaries, colour arrays and
 * show flags are shared by the drawing, grid and event code, and mFocusInfo decides which control
 * receives picks. End releases the state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Web.UI;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Controls.Primitives;
using System.Drawing;
using System.Windows.Forms.Integration;
using System.Windows.Threading;

using DRARINIX.CoreProfileDisplayUtility;
using DRARINIX.DisplayComponent;
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using DRARINIX.OpenGL;
using DRARINIX.DisplayUtility;
using DRARINIX.Drivers;
using DRARINIX.CADDocuments;
using DRARINIX.LorlaLio;
using DRARINIX.TalviNix.WPFUserControls;
using Color = System.Drawing.Color;
using TKGL = OpenTK.Graphics.OpenGL;
using GL = DRARINIX.OpenGL.GL_Enum;

namespace DRARINIX.TalviNix
{
	/// <summary>
	/// Preforms the undercut analysis (Only a UI)
	/// </summary>
    public partial class WPFUnderCutAnalysis : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        #region Internal Type Enumerations

	    /// <summary>
	    /// GetEnumString turns each value into a grid row label, and later handlers find a row's
	    /// category by looking for that label inside the row text.
	    /// </summary>
	    public enum UNDERCUT_FACE_TYPE
	    {
            PULL_DIR = 0,           //count are faces visible in Pull direction
		    REVERSE_DIR,            //count are faces visible in Reverse direction
            VERTICAL_FACES,         //count are faces which have pullDir, faceRevDir   are at 90
		    UNDERCUT_FACES,         // count are faces  which are visible in reverse dir but not in pull dir
	    };

	    /// <summary>
	    /// Says which input control has focus, and so whether a viewport pick or tree selection
	    /// sets the body or the pull direction.
	    /// </summary>
	    private enum MouseFocusInfo
	    {
		    Entity = 0,
		    PullDirection = 1,
	    }

        #endregion Internal Type Enumerations

        #region Fields

        /// <summary>
        /// Set only by FocusInfoEvent and read by the pick and tree handlers; as a field it starts
        /// at Entity (0).
        /// </summary>
        private MouseFocusInfo mFocusInfo;
        /// <summary>
        /// The sheet or solid body under analysis; while it is null, no direction arrow is drawn.
        /// </summary>
        private EntityItemNode m_SelectedEntity = null;
        private WPFUndercutAnalysisUC UCAWpfCtrl;
        /// <summary>
        /// One row per category in the fixed order pull, reverse, vertical, undercut; built by
        /// CollectUnderCutAnalysisData and bound by SetInfoToGrid.
        /// </summary>
        private ObservableCollection<AnalysisData> UCData;

        private System.ComponentModel.IContainer components;
        private ElementHost elementHost1;
        private WPFButton undercutokButton;
        private WPFButton undercutcancelButton;
        private DRARINIXPickControl undercutAnalysisbodyPickCtrl;
        private DRARINIXDirectionControl undercutAnalysisDirectionCtrl;
        private WPFDataGrid UCdatagrid;

        /// <summary>
        /// Each set is keyed by face id, and each value is the entity node used to draw that face;
        /// all four are emptied before each analysis and whenever an input is cleared.
        /// </summary>
        Dictionary<int, EntityItemNode> visibleInPullDir;
        Dictionary<int, EntityItemNode> visibleInRevDir;
        Dictionary<int, EntityItemNode> verticalFaces;
        Dictionary<int, EntityItemNode> undercutFaces;

        /// <summary>
        /// Visibility of each category in the overlay, toggled by the grid check boxes; all start
        /// true to match each row's initial check state.
        /// </summary>
        private bool bShowPullVisibleFace = true;
        private bool bShowPullRvrsDirection = true;
        private bool bShowVerticalFace = true;
        private bool bShowUndercutFace = true;

        /// <summary>
        /// RGBA colours with channels in the 0–1 range, the form Materialfv and
        /// SetShaderColorUniform take; set by SetColorData and replaced from the colour dialog.
        /// </summary>
        float[] visibleFacesColor;
        float[] revDirFacesColor;
        float[] verticalFacesColor;
        float[] undercutFacesColor;

        /// <summary>
        /// A single dialog shared by every grid colour button; End disposes it and sets it to null.
        /// </summary>
        System.Windows.Forms.ColorDialog colorDlg = new System.Windows.Forms.ColorDialog();

        #endregion Fields

        #region Constructors

        public WPFUnderCutAnalysis()
        {
            this.InitializeComponent();

            // The base class's own help, OK and Cancel buttons are hidden; the hosted WPF control
            // provides the OK and Cancel used here.
            this.helpButton.Visible = false;
            this.Ok.Visible = false;
            this.Cancel.Visible = false;

            m_SelectedEntity = null;
            
            // The sets exist from construction so the drawing and grid code can read Count before
            // any analysis has run.
            visibleInPullDir = new Dictionary<int, EntityItemNode>();
            visibleInRevDir = new Dictionary<int, EntityItemNode>();
            verticalFaces = new Dictionary<int, EntityItemNode>();
            undercutFaces = new Dictionary<int, EntityItemNode>();

            // Placeholder arrays; SetColorData replaces each one during Initialize.
            visibleFacesColor = new float[4];
            revDirFacesColor = new float[4];
            verticalFacesColor = new float[4];
            undercutFacesColor = new float[4];
        }

        #endregion

        #region ICoreProfileRedrawable Methods
        /// <summary>
        /// returns true if the tool is supported in Coore profile mode.
        /// </summary>
        /// <returns></returns>
        public bool IsSupportedInCoreProfileMode()
        {
            return true;
        }

        public void Redraw_CoreProfile()
        {
            // Saves the current depth function so it can be restored at the end and EQUAL does not
            // stay active for later drawing.
            int depthFunc = TKGL.GL.GetInteger(TKGL.GetPName.DepthFunc);
            // With EQUAL, face fragments pass only where they match depth already written by the
            // model, so visible surfaces are recoloured and hidden faces stay hidden.
            TKGL.GL.DepthFunc(TKGL.DepthFunction.Equal);

            // The model-selection shader draws in one flat colour, which SetShaderColorUniform
            // changes before each category.
            DRARINIXModelSelectionShader ss = (CADDocument.DisplayControl as ICoreProfileDisplayControl).ShaderList[ShaderProgramCategory.SHADER_MODELSELECTION] as DRARINIXModelSelectionShader;
            
            ss.ActivateProgram();
            // Gets the buffer strip types used to draw a face entity; DrawEntity uses this mask
            // for every face drawn here.
            SortedList<CoreProfileUtility.BufferDataType, bool> indexedStripMask = CoreProfileUtility.GetStripTypesForEntity(ENTITYTYPE.FACE_ENTITY);

            if ((visibleInPullDir.Count > 0) && (bShowPullVisibleFace))
            {
                ss.SetShaderColorUniform(visibleFacesColor[0], visibleFacesColor[1], visibleFacesColor[2], visibleFacesColor[3]);

                // The keys are copied to a list so each face can be reached by index and drawn
                // through the GL data object of its owning node.
                List<int> faceIds = new List<int>(visibleInPullDir.Keys);
                for (int i = 0; i < visibleInPullDir.Count ; i++)
                {
                    visibleInPullDir[faceIds[i]].OriginalDataObject.GLDataObject.DrawEntity(faceIds[i], indexedStripMask);
                }
                faceIds.Clear();
                faceIds = null;
           }

           if ((visibleInRevDir.Count > 0) && (bShowPullRvrsDirection))
           {
                ss.SetShaderColorUniform(revDirFacesColor[0], revDirFacesColor[1], revDirFacesColor[2], revDirFacesColor[3]);

                List<int> faceIds = new List<int>(visibleInRevDir.Keys);
                for (int i = 0; i < visibleInRevDir.Count ; i++)
                {
                    visibleInRevDir[faceIds[i]].OriginalDataObject.GLDataObject.DrawEntity(faceIds[i], indexedStripMask);
                }
                faceIds.Clear();
                faceIds = null;
            }

            if ((verticalFaces.Count > 0) && (bShowVerticalFace))
            {
                ss.SetShaderColorUniform(verticalFacesColor[0], verticalFacesColor[1], verticalFacesColor[2], verticalFacesColor[3]);

                List<int> faceIds = new List<int>(verticalFaces.Keys);
                for (int i = 0; i < verticalFaces.Count ; i++)
                {
                    verticalFaces[faceIds[i]].OriginalDataObject.GLDataObject.DrawEntity(faceIds[i], indexedStripMask);
                }
                faceIds.Clear();
                faceIds = null;
            }


            // Undercut faces are drawn last, so if a face sits in more than one set, this colour
            // is painted over the earlier passes.
            if ((undercutFaces.Count > 0) && (bShowUndercutFace))
            {
                ss.SetShaderColorUniform(undercutFacesColor[0], undercutFacesColor[1], undercutFacesColor[2], undercutFacesColor[3]);

                List<int> faceIds = new List<int>(undercutFaces.Keys);
                for (int i = 0; i < undercutFaces.Count ; i++)
                {
                    undercutFaces[faceIds[i]].OriginalDataObject.GLDataObject.DrawEntity(faceIds[i], indexedStripMask);
                }
            }

            // The pull arrow is drawn before the saved depth function is restored.
            ShowDirectionArrowCoreProfile();
            
            TKGL.GL.DepthFunc((TKGL.DepthFunction)depthFunc);
        }
        #endregion ICoreProfileRedrawable Methods


        /// <inheritdoc/>
        public void ReDraw()
        {
            // Legacy path: the current depth function is read into a one-element array so it can
            // be restored before the list ends.
            int[] currentDepthFunc = new int[1];
            gl.GetIntegerv(GL.GL_DEPTH_FUNC, currentDepthFunc);

            // The overlay is compiled into a display list named by the feature node id; any old
            // list is deleted first so the new one uses the current sets, colours and flags.
            if (GlUtility.IsGLList(this.m_featureDisplayNode.m_NodeID))
                GlUtility.DeleteGLList(this.m_featureDisplayNode.m_NodeID);

            GlUtility.CreateNewList(this.m_featureDisplayNode.m_NodeID);

            // The colour-material attribute is pushed here and popped after drawing, so the
            // material changes below are undone.
            gl.PushAttrib(GL.GL_COLOR_MATERIAL);

            if ((visibleInPullDir.Count > 0) && (bShowPullVisibleFace))
            {
                // Only front faces take the category's ambient colour.
                gl.Materialfv(GL.GL_FRONT, GL.GL_AMBIENT, visibleFacesColor);

                List<int> faceIds = new List<int>(visibleInPullDir.Keys);
                for (int i = 0; i < visibleInPullDir.Count ; i++)
                {
                    // EQUAL is set again before each face, giving the same
                    // overlay-on-visible-surface effect as the core-profile path.
                    gl.DepthFunc(GL.GL_EQUAL);
                    visibleInPullDir[faceIds[i]].RenderGeoFace(faceIds[i]);
                }
                faceIds.Clear();
                faceIds = null;
            }

            if ((visibleInRevDir.Count > 0) && (bShowPullRvrsDirection))
            {
                gl.Materialfv(GL.GL_FRONT, GL.GL_AMBIENT, revDirFacesColor);

                List<int> faceIds = new List<int>(visibleInRevDir.Keys);
                for (int i = 0; i < visibleInRevDir.Count ; i++)
                {
                    gl.DepthFunc(GL.GL_EQUAL);
                    visibleInRevDir[faceIds[i]].RenderGeoFace(faceIds[i]);
                }

                faceIds.Clear();
                faceIds = null;
            }

            if ((verticalFaces.Count > 0) && (bShowVerticalFace))
            {
                gl.Materialfv(GL.GL_FRONT, GL.GL_AMBIENT, verticalFacesColor);

                List<int> faceIds = new List<int>(verticalFaces.Keys);
                for (int i = 0; i < verticalFaces.Count ; i++)
                {
                    gl.DepthFunc(GL.GL_EQUAL);
                    verticalFaces[faceIds[i]].RenderGeoFace(faceIds[i]);
                }

                faceIds.Clear();
                faceIds = null;
            }

            // Undercut goes last so its colour ends on top of any earlier pass on the same face.
            if ((undercutFaces.Count > 0) && (bShowUndercutFace))
            {
                gl.Materialfv(GL.GL_FRONT, GL.GL_AMBIENT, undercutFacesColor);

                List<int> faceIds = new List<int>(undercutFaces.Keys);
                for (int i = 0; i < undercutFaces.Count ; i++)
                {
                    gl.DepthFunc(GL.GL_EQUAL);
                    undercutFaces[faceIds[i]].RenderGeoFace(faceIds[i]);
                }
            }

            // The plain arrow is drawn only when the direction control has not drawn its own flip
            // arrow.
            if (!undercutAnalysisDirectionCtrl.ShowFlipArrow())
            {
                ShowDirectionArrow();
            }

            // The depth function is restored and attributes popped before EndList, so both calls
            // are recorded in the list.
            gl.DepthFunc(currentDepthFunc[0]);

            gl.PopAttrib();

            GlUtility.EndList();
        }

        /// <inheritdoc />
        public void Initialize()
        {
            // The display node must exist before the controls are wired, because the handlers
            // delete its GL list by node id.
            CreateFeatureDisplayNode();

            InitializeControlmembers();

            // Asks the document for every EntityItemNode and keeps those whose data subtype is
            // Sheets or Solids.
            System.Collections.Generic.List<UnifiedInterop.NODETYPE> nodeTypes = new System.Collections.Generic.List<UnifiedInterop.NODETYPE>(1);
            nodeTypes.Add(UnifiedInterop.NODETYPE.EntityItemNode);
            System.Collections.Generic.Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE> selectionDictionary = CADDocument.GetNodesOfTypes(nodeTypes);
            nodeTypes.Clear();
            System.Collections.Generic.Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE>.Enumerator dictionaryEnumerator = selectionDictionary.GetEnumerator();
            System.Collections.Generic.List<EntityItemNode> selectedEntities = new System.Collections.Generic.List<EntityItemNode>();

            while (dictionaryEnumerator.MoveNext())
            {
                EntityItemNode objectNode = dictionaryEnumerator.Current.Key as EntityItemNode;

                if ((objectNode.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Sheets) ||
                    (objectNode.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Solids))
                    selectedEntities.Add(objectNode);
            }

            // If exactly one body qualifies, it becomes the input at once. If there are none or
            // several, the pick control gets focus with a FACE filter so the user picks one.
            if (selectedEntities.Count == 1)
            {
                m_SelectedEntity = selectedEntities[0];
                undercutAnalysisbodyPickCtrl.SetPickedEntity(m_SelectedEntity);
            }
            else
            {
                undercutAnalysisbodyPickCtrl.PickFilter = PICKFILTER.FACE;
                undercutAnalysisbodyPickCtrl.SetNextFocusTo();
            }

            // The temporary collections are emptied once the choice is made.
            selectedEntities.Clear();
            selectionDictionary.Clear();
            (Document as CADDocumentBase).IsUnitsDropDownBtnVisible = false;
        }

        #region Initialize

        void InitializeControlmembers()
        {
            // Takes the pick control from the WPF panel and subscribes this class to its focus,
            // clear and value-change events.
            undercutAnalysisbodyPickCtrl = UCAWpfCtrl.UCPickCtrl;
            undercutAnalysisbodyPickCtrl.FocusInfoEvent += new DRARINIXPickControl.FocusInfoEventHandler(this.FocusInfoEvent);
            undercutAnalysisbodyPickCtrl.PickCtrlOnDataClearEvent += new DRARINIXPickControl.PickCtrlDataCleared(this.UCAnalysisPickCtrlDataClearEvent);
            undercutAnalysisbodyPickCtrl.InfoValueChangedEvent += new System.EventHandler(this.InfoValueChangedEvent);


            // The direction control reports focus, clear, value and flip changes; each one either
            // re-checks the OK button or drops the overlay.
            undercutAnalysisDirectionCtrl = UCAWpfCtrl.UCDirectionCtrl;
            undercutAnalysisDirectionCtrl.EditModeSwapButtonVisible = true;
            undercutAnalysisDirectionCtrl.DirectionCtrlOnDataClearEvent += new DRARINIXDirectionControl.DirectionCtrlDataCleared(this.UCAnalysisDirCtrlDataClearEvent);
            undercutAnalysisDirectionCtrl.FocusInfoEvent += new DRARINIXDirectionControl.FocusInfoEventHandler(this.FocusInfoEvent);
            undercutAnalysisDirectionCtrl.InfoValueChangedEvent += new System.EventHandler(InfoValueChangedEvent);
            undercutAnalysisDirectionCtrl.FlipEvent += new System.EventHandler(FlipEvent);


            // Scroll bars are hidden and only column headers are shown, since the grid always
            // holds four fixed rows.
            UCdatagrid = UCAWpfCtrl.UCAnalysisDatagrid;
            UCdatagrid.HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Hidden;
            UCdatagrid.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Hidden;
            UCdatagrid.HeadersVisibility = System.Windows.Controls.DataGridHeadersVisibility.Column;

            undercutokButton = UCAWpfCtrl.OKBtn;
            // OK stays disabled until EnableOkButton sees a body and a usable direction.
            undercutokButton.IsEnabled = false;
            undercutokButton.Click += new System.Windows.RoutedEventHandler(undercutokButton_Click);
            undercutcancelButton = UCAWpfCtrl.CancelBtn;
            undercutcancelButton.Click += new System.Windows.RoutedEventHandler(this.UndercutcancelButton_Click);

            // After a body is picked, focus moves to the direction control.
            undercutAnalysisbodyPickCtrl.NextFocusControl = undercutAnalysisDirectionCtrl;
            // SetColorData must run before CollectUnderCutAnalysisData, which reads the colour
            // arrays to build each row's brush; the grid is then built from those rows.
            SetColorData();
            CollectUnderCutAnalysisData();
            SetInfoToGrid();

        }
        #endregion

        /// <inheritdoc />
        public void End()
        {
            // Drops the body, result sets and colours, then the feature display node, and finally
            // the colour dialog.
            m_SelectedEntity = null;

            ClearUndercutFacesList();

            visibleFacesColor = null;
            revDirFacesColor = null;
            verticalFacesColor = null;
            undercutFacesColor = null;

            ClearFeatureDisplayNode();


            colorDlg.Dispose();
            colorDlg = null;
        }

        #region IFeatureUI Methods

        public string GetFeatureName()
        {
            // Name string this feature reports through the IFeatureUI interface.
            return "WPFUndercutAnalysis";
        }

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
            // Fixed panel height reported to the host through IFeatureUI.
            return 270;
        }

        public void OnTreeLostFocus()
        {
        }

        /// <summary>
        /// A tree click counts as input only when ValidateSelectedEntities accepts the node for the
        /// control that has focus; a null node is rejected.
        /// </summary>
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            if (node != null)
            {
                return ValidateSelectedEntities(node as DRARINIXTreeNode);
            }
            return false;
        }

        #endregion IFeatureUI Methods

        #region Event Handlers

        /// <summary>
        /// Fired by both controls when their value changes, so OK can be re-enabled or disabled.
        /// </summary>
        private void InfoValueChangedEvent(object sender, EventArgs e)
        {
            EnableOkButton();
        }

        /// <summary>
        /// Clearing the body also clears the document and tree selection, empties every result set,
        /// drops the compiled overlay, redraws, and sends focus back to the pick control.
        /// </summary>
        private void UCAnalysisPickCtrlDataClearEvent(object sender)
        {
            this.CADDocument.ClearSelectedEntities();
            CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
            this.undercutokButton.IsEnabled = false;
            ClearUndercutFacesList();
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            this.CADDocument.RefreshDisplay();
            undercutAnalysisbodyPickCtrl.SetNextFocusTo();
        }

        /// <summary>
        /// Same clean-up as clearing the body, but focus goes back to the direction control.
        /// </summary>
        private void UCAnalysisDirCtrlDataClearEvent(object sender)
        {
            this.CADDocument.ClearSelectedEntities();
            CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
            this.undercutokButton.IsEnabled = false;
            ClearUndercutFacesList();
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            this.CADDocument.RefreshDisplay();
            undercutAnalysisDirectionCtrl.SetNextFocusTo();
        }

        /// <summary>
        /// Compares the text of the focus info; "Entity" and "Direction" switch the target, and any
        /// other value leaves mFocusInfo as it was.
        /// </summary>
        private void FocusInfoEvent(object sender, object info)
        {
            switch (info.ToString())
            {
                case "Entity":
                    mFocusInfo = MouseFocusInfo.Entity;
                    break;
                case "Direction":
                    mFocusInfo = MouseFocusInfo.PullDirection;
                    break;
            }
        }

        /// <summary>
        /// Flipping changes the direction, so the arrow list is dropped and the display refreshed;
        /// the old results stay until OK is pressed again.
        /// </summary>
        private void FlipEvent(object sender, EventArgs e)
        {
            EnableOkButton();
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            this.Document.RefreshDisplay();

        }

        /// <summary>
        /// The sets are emptied before ClassifyUndercutFaces fills them. The labels and grid are
        /// rebuilt with the new counts, the old list is dropped, and OK is disabled until an input
        /// changes.
        /// </summary>
        private void undercutokButton_Click(object sender, System.EventArgs e)
        {
            ClearUndercutFacesList();
            PerformUnderCutAnalysis();
            setAnalysisData();
            SetInfoToGrid();
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            this.Document.RefreshDisplay();
            undercutokButton.IsEnabled = false;
        }

        /// <summary>
        /// Cancel asks the document to reset the active feature, but only when Document is a
        /// Document instance.
        /// </summary>
        private void UndercutcancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Document doc = (this.Document) as Document;
            if (doc != null) doc.ResetFeature();
        }

        /// <summary>
        /// Compares the text fields as strings. It disables OK when any field is empty or all three
        /// are exactly "0"; for example X "0", Y "0", Z "1" with a picked body enables it.
        /// </summary>
        private void EnableOkButton()
        {
            if ((undercutAnalysisbodyPickCtrl.Pick_Text == string.Empty) ||
                (undercutAnalysisDirectionCtrl.X_Direction == string.Empty) ||
                (undercutAnalysisDirectionCtrl.Y_Direction == string.Empty) ||
                (undercutAnalysisDirectionCtrl.Z_Direction == string.Empty) ||
                ((undercutAnalysisDirectionCtrl.X_Direction == "0") &&
                 (undercutAnalysisDirectionCtrl.Y_Direction == "0") &&
                 (undercutAnalysisDirectionCtrl.Z_Direction == "0")))
            {
                undercutokButton.IsEnabled = false;
                return;
            }
            undercutokButton.IsEnabled = true;
        }
        #endregion Event Handlers

        #region ICADFeature

        /// <summary>
        /// Hands the framework a delegate so viewport picks reach PickedEntity.
        /// </summary>
        OnPickSelected ICADFeature.pickProperty
        {
            get
            {
                return new OnPickSelected(this.PickedEntity);
            }
        }

        /// <summary>
        /// Uses only the first picked pair, whose Second holds the node; returns false in every
        /// case.
        /// </summary>
        public bool PickedEntity(PickEventArgs e)
        {
            if (e.PsIDs.Count > 0)
            {
                Pair pickedItem = new Pair();
                pickedItem = e.PsIDs[0] as Pair;

                // With Entity focus, only a Sheets or Solids node is kept, and anything else
                // resets the body to null.
                switch (mFocusInfo)
                {
                    case MouseFocusInfo.Entity:
                        m_SelectedEntity = pickedItem.Second as EntityItemNode;

                        if ((m_SelectedEntity != null) && (m_SelectedEntity.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Sheets || m_SelectedEntity.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Solids))
                        {
                            undercutAnalysisbodyPickCtrl.SetPickedEntity(m_SelectedEntity);
                        }
                        else
                        {
                            m_SelectedEntity = null;
                        }

                        break;
                    // With direction focus, the whole pair goes to the direction control, and the
                    // old arrow list is dropped because the direction may have changed.
                    case MouseFocusInfo.PullDirection:

                        undercutAnalysisDirectionCtrl.SetPickedEntity(pickedItem);
                        if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                            GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
                        break;
                }
                EnableOkButton();
            }


            return false;
        }

        /// <summary>
        /// Gives the framework a delegate that filters raw picks through PickedEntityValidate
        /// before PickedEntity sees them.
        /// </summary>
        OnPickValidate ICADFeature.PickValidate
        {
            get
            {
                return new OnPickValidate(this.PickedEntityValidate);
            }
        }

        /// <summary>
        /// Filters the pick list in place according to which control has focus.
        /// </summary>
        public void PickedEntityValidate(ref ArrayList pickedents)
        {

            // Direction picks are filtered by the direction control itself.
            if (mFocusInfo == MouseFocusInfo.PullDirection)
            {
                undercutAnalysisDirectionCtrl.PickValidate(ref pickedents);
            }
            else if (mFocusInfo == MouseFocusInfo.Entity)
            {
                System.Collections.ArrayList selected = new System.Collections.ArrayList();
                for (int j = 0; j < pickedents.Count; ++j)
                {
                    Pair p = (Pair)pickedents[j];
                    EntityItemNode ent = p.Second as EntityItemNode;
                    // With Entity focus, a pair is kept only if its First id, taken as an int,
                    // equals the node's GetOriginalBody() value and the node is a sheet or solid.
                    if ((ent != null) && Convert.ToInt32(p.First) == ent.GetOriginalBody())
                    {
                        if (ent.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Sheets || ent.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Solids)
                            selected.Add(pickedents[j]);
                    }
                }
                // The list is emptied and refilled from a clone of the kept pairs, so the caller's
                // ArrayList reference holds the filtered result.
                pickedents.Clear();
                pickedents.AddRange(selected.Clone() as System.Collections.ArrayList);
                selected.Clear();
            }
        }

        #endregion ICADFeature

        #region Other Methods

        /// <summary>
        /// Legacy arrow: drawn only for a selected body and a direction with three filled-in
        /// components that are not all "0".
        /// </summary>
        void ShowDirectionArrow()
        {
            if (m_SelectedEntity != null)
            {
                #region DisplayArrow for Pulldir
                if ((undercutAnalysisDirectionCtrl.X_Direction == string.Empty) ||
                   (undercutAnalysisDirectionCtrl.Y_Direction == string.Empty) ||
                   (undercutAnalysisDirectionCtrl.Z_Direction == string.Empty))
                    return;
                if ((undercutAnalysisDirectionCtrl.X_Direction == "0") &&
                    (undercutAnalysisDirectionCtrl.Y_Direction == "0") &&
                    (undercutAnalysisDirectionCtrl.Z_Direction == "0"))
                    return;

                // The arrow starts at the middle of the body's bounding box; for example, x from 2
                // to 10 gives 2 + 8/2 = 6.
                Box3D box = new Box3D();
                box = ((DRARINIXTreeNode)(m_SelectedEntity)).GetNodeBoundingBox();
                double[] dir = undercutAnalysisDirectionCtrl.GetDirection();
                // The direction is normalised so the arrow's size comes only from the fixed value
                // 100 passed below.
                Vector.Normalize(ref dir);
                
                double[] center = new double[3] { box.xmin + (box.xmax - box.xmin) / 2,
                                                  box.ymin + (box.ymax - box.ymin) / 2,
                                                  box.zmin + (box.zmax - box.zmin) / 2,};
                GlUtility.GlSettingsON();
                GlUtility.DrawArrow(center, dir, true, 100);
                GlUtility.GLSettingsOFF();
                #endregion
            }
        }

        /// <summary>
        /// Core-profile arrow, using the same body and direction checks and the same box-centre
        /// start as ShowDirectionArrow.
        /// </summary>
        void ShowDirectionArrowCoreProfile()
        {
            if (m_SelectedEntity == null)
            {
                return;
            }
            
            #region DisplayArrow for Pulldir
            if ((undercutAnalysisDirectionCtrl.X_Direction == string.Empty) ||
               (undercutAnalysisDirectionCtrl.Y_Direction == string.Empty) ||
               (undercutAnalysisDirectionCtrl.Z_Direction == string.Empty))
                return;
            if ((undercutAnalysisDirectionCtrl.X_Direction == "0") &&
                (undercutAnalysisDirectionCtrl.Y_Direction == "0") &&
                (undercutAnalysisDirectionCtrl.Z_Direction == "0"))
                return;

            Box3D box = new Box3D();
            box = ((DRARINIXTreeNode)(m_SelectedEntity)).GetNodeBoundingBox();
            double[] dir = undercutAnalysisDirectionCtrl.GetDirection();
            Vector.Normalize(ref dir);
            
            double[] center = new double[3];
            center[0] = box.xmin + (box.xmax - box.xmin) / 2;
            center[1] = box.ymin + (box.ymax - box.ymin) / 2;
            center[2] = box.zmin + (box.zmax - box.zmin) / 2;

            // Builds the shader inputs from the GL control: the combined model-view-projection
            // matrix, a viewport covering the whole control, and its shader list.
            CoreProfileGLControl glControl = (this.Document as CADDocumentBase).DisplayControl as CoreProfileGLControl;
            CoreProfileUtility.ShaderInputs shaderIp = new CoreProfileUtility.ShaderInputs();
            shaderIp.mvpMat = (glControl.ModelViewMatrix) * (glControl.ProjectionMatrix);
            shaderIp.viewport = new OpenTK.Vector4(0, 0, (float)glControl.Width, (float)glControl.Height);
            shaderIp.shaderList = glControl.ShaderList;

            double[] pos = new double[3];
            double[] vup = new double[3];
            double[] dirn = new double[3];
            // The current camera position, up vector and view direction feed ScreenTransforms for
            // the screen-space arrow.
            glControl.GetCurrentTransformation(ref pos, ref vup, ref dirn);
            ScreenTransforms screenTfms = new ScreenTransforms(pos, vup, dirn);

            // As in the legacy path, the plain arrow is drawn only when the control did not draw a
            // flip arrow.
            if (!undercutAnalysisDirectionCtrl.ShowFlipArrowCoreProfile(glControl, shaderIp))
            {
                // Opaque blue (0, 0, 1, 1) drawn with a 1.5 line width.
                float[] clrArrow = new float[4];
                clrArrow[0] = 0;
                clrArrow[1] = 0;
                clrArrow[2] = 1;
                clrArrow[3] = 1;
                float coreLineWdth = 1.5f;
                CoreProfileUtility.DrawArrowCoreProfile(screenTfms, shaderIp, center, dir, true, 100, clrArrow, coreLineWdth, 6);
            }
            #endregion
        }

        /// <summary>
        /// Accepts a tree node as input for the control that has focus and returns whether it was
        /// taken; OK is re-checked in either case.
        /// </summary>
        private bool ValidateSelectedEntities(DRARINIXTreeNode node)
        {
            bool bIsValidInput = false;
            switch (mFocusInfo)
            {
                case MouseFocusInfo.Entity:
                    if (node.GetNodeType() == UnifiedInterop.NODETYPE.EntityItemNode)
                    {
                        EntityItemNode ent = node as EntityItemNode;

                        if (ent.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Sheets || ent.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Solids)
                        {
                            m_SelectedEntity = ent;
                            undercutAnalysisbodyPickCtrl.SetPickedEntity(node);
                            this.CADDocument.ClearSelectedEntities();
                            // The document selection is replaced by this node alone, paired with
                            // -1 as its id.
                            this.CADDocument.AddSelectedEntity(new Pair((-1), node));
                            bIsValidInput = true;
                        }
                    }
                    break;

                case MouseFocusInfo.PullDirection:
                    // A pull direction can come from a plane or an axis feature node; the pair
                    // carries the node's own id.
                    if ((node.GetNodeType() == UnifiedInterop.NODETYPE.PlaneFeatureNode)
                        || (node.GetNodeType() == UnifiedInterop.NODETYPE.AxisFeatureNode))
                    {
                        Pair p = new Pair((int)(node as DisplayItemNode).m_NodeID, node);
                        undercutAnalysisDirectionCtrl.SetPickedEntity(p);
                        this.CADDocument.ClearSelectedEntities();
                        this.CADDocument.AddSelectedEntity(new Pair((-1), node));
                        bIsValidInput = true;
                        if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                            GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
                    }
                    break;
            }

            EnableOkButton();
            return bIsValidInput;
        }

        /// <summary>
        /// Returns true only if every sampled normal of the face is at 90 degrees to the pull
        /// direction; face id 0 returns false.
        /// </summary>
        bool isVerticalFaces(int faceId, double[] pullDirection)
        {
            if (faceId == 0)
                return false;

            ArrayList dataArray = new ArrayList();
            // The face is tessellated at MEDIUM density; the returned list holds the normals, and
            // dataArray is filled alongside it.
            ArrayList faceNormals = PsUtility.GetTopologyTessiliatedPoints(new PLMComponents.Parasolid.PK_.Unsafe.TOPOL_t[] { (PLMComponents.Parasolid.PK_.Unsafe.TOPOL_t)faceId }, DRARINIXCloudPntDensity.MEDIUM, ref dataArray, true);

            // If the normals and the data don't line up one for one, the face is not treated as
            // vertical.
            if (dataArray.Count != faceNormals.Count) return false;
            int counter = 0;
            for (int i = 0; i < faceNormals.Count; i++)
            {
                // The factor converts the angle from radians to degrees. Rounding to 11 decimals
                // lets near-perpendicular results equal 90; 89.9 would fail.
                if (Math.Round(Vector.FindAngleBtwn2Vect((double[])faceNormals[i], pullDirection) * 57.29577951308, 11) == 90)
                {
                    counter++;
                }
            }

            // If no normals come back, counter and Count are both 0, so the method returns true.
            if (counter == faceNormals.Count) return true;
            return false;
        }

        /// <summary>
        /// Empties the four result sets but keeps the dictionary objects, so Count stays valid for
        /// drawing and labels.
        /// </summary>
        void ClearUndercutFacesList()
        {
            visibleInPullDir.Clear();
            visibleInRevDir.Clear();
            verticalFaces.Clear();
            undercutFaces.Clear();
        }

        /// <summary>
        /// Default colours: deep pink for pull-visible, blue for reverse, yellow for vertical and
        /// red for undercut, each turned to 0–1 RGBA.
        /// </summary>
        private void SetColorData()
        {
            Color clr = Color.DeepPink;
            visibleFacesColor = GetRGBA(clr);

            clr = Color.Blue;
            revDirFacesColor = GetRGBA(clr);

            clr = System.Drawing.Color.Yellow;
            verticalFacesColor = GetRGBA(clr);

            clr = System.Drawing.Color.Red;
            undercutFacesColor = GetRGBA(clr);
        }

        /// <summary>
        /// These labels are also the text matched in setAnalysisData, GridButton_click and
        /// CheckBox_Checked, so changing one means changing those matches too.
        /// </summary>
        private string GetEnumString(UNDERCUT_FACE_TYPE type)
        {
            string strMeasurement = string.Empty;

            switch (type)
            {
                case UNDERCUT_FACE_TYPE.PULL_DIR:
                    strMeasurement = "Visible in Pull Direction";
                    break;
                case UNDERCUT_FACE_TYPE.REVERSE_DIR:
                    strMeasurement = "Visible in Reverse Direction";
                    break;
                case UNDERCUT_FACE_TYPE.VERTICAL_FACES:
                    strMeasurement = "Vertical";
                    break;
                case UNDERCUT_FACE_TYPE.UNDERCUT_FACES:
                    strMeasurement = "Undercut";
                    break;
            }
            return strMeasurement;
        }

        /// <summary>
        /// Divides each byte by 255, so Color.Blue (0, 0, 255, 255) becomes {0, 0, 1, 1}; an empty
        /// Color gives null.
        /// </summary>
        private float[] GetRGBA(Color clr)
        {
            if (clr.IsEmpty)
                return null;
            else
                return new float[] { clr.R / 255f, clr.G / 255f, clr.B / 255f, clr.A / 255f };
        }
        #region Analysis Methods

        /// <summary>
        /// Creates a fresh row collection, so calling it again discards the old rows and their
        /// brushes.
        /// </summary>
        void CollectUnderCutAnalysisData()
        {
            UCData = new ObservableCollection<AnalysisData>();

            // The row brush is always opaque, and each 0–1 channel is scaled back to a byte; for
            // example, 1.0 becomes 255.
            SolidColorBrush pullVisibleFaceBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, (byte)(visibleFacesColor[0] * 255), (byte)(visibleFacesColor[1] * 255), (byte)(visibleFacesColor[2] * 255)));

            // A count is added only when the set is not empty, e.g. "Visible in Pull Direction
            // (4)"; an empty set shows the bare label.
            string strMeasurement = string.Empty;
            if (visibleInPullDir.Count > 0)
                strMeasurement = string.Format("{0} ({1})", GetEnumString(UNDERCUT_FACE_TYPE.PULL_DIR), visibleInPullDir.Count.ToString());
            else
                strMeasurement = GetEnumString(UNDERCUT_FACE_TYPE.PULL_DIR);

                // Each row starts checked, matching the show flag's initial true.
                UCData.Add(new AnalysisData
                {
                    check = true,
                    Measurement = strMeasurement,
                    solidclrBrush = pullVisibleFaceBrush
                });
            SolidColorBrush revVisibleFaceBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, (byte)(revDirFacesColor[0] * 255), (byte)(revDirFacesColor[1] * 255), (byte)(revDirFacesColor[2] * 255)));
            
            string strRevMeasurement = string.Empty;
            if (visibleInRevDir.Count > 0)
                strRevMeasurement = string.Format("{0} ({1})", GetEnumString(UNDERCUT_FACE_TYPE.REVERSE_DIR), visibleInRevDir.Count.ToString());
            else
                strRevMeasurement = GetEnumString(UNDERCUT_FACE_TYPE.REVERSE_DIR);

                UCData.Add(new AnalysisData
                {
                    check = true,
                    Measurement = strRevMeasurement,
                    solidclrBrush = revVisibleFaceBrush
                });

            SolidColorBrush verticalVisibleFaceBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, (byte)(verticalFacesColor[0] * 255), (byte)(verticalFacesColor[1] * 255), (byte)(verticalFacesColor[2] * 255)));
            
            string strVertiMeasurement = string.Empty;
            if (verticalFaces.Count > 0)
                strVertiMeasurement = string.Format("{0} ({1})", GetEnumString(UNDERCUT_FACE_TYPE.VERTICAL_FACES), verticalFaces.Count.ToString());
            else
                strVertiMeasurement = GetEnumString(UNDERCUT_FACE_TYPE.VERTICAL_FACES);

                UCData.Add(new AnalysisData
                {
                    check = true,
                    Measurement = strVertiMeasurement,
                    solidclrBrush = verticalVisibleFaceBrush
                });

            SolidColorBrush undercutVisibleFaceBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, (byte)(undercutFacesColor[0] * 255), (byte)(undercutFacesColor[1] * 255), (byte)(undercutFacesColor[2] * 255)));

            string strUnderCutMeasurement = string.Empty;
            if (undercutFaces.Count > 0)
                strUnderCutMeasurement = string.Format("{0} ({1})", GetEnumString(UNDERCUT_FACE_TYPE.UNDERCUT_FACES), undercutFaces.Count.ToString());
            else
                strUnderCutMeasurement = GetEnumString(UNDERCUT_FACE_TYPE.UNDERCUT_FACES);

                // The undercut row comes last, which makes it the fourth grid row.
                UCData.Add(new AnalysisData
                {
                    Measurement = strUnderCutMeasurement,
                    check = true,
                    solidclrBrush = undercutVisibleFaceBrush
                });
        }
        /// <summary>
        /// Classes each face of the selected body as DRARINIXUndercutAnalysis.ClassifyUndercutFaces does.
        /// </summary>
        private void PerformUnderCutAnalysis()
        {
            double[] pullDirection = new double[3];
            pullDirection[0] = Convert.ToDouble(undercutAnalysisDirectionCtrl.X_Direction);
            pullDirection[1] = Convert.ToDouble(undercutAnalysisDirectionCtrl.Y_Direction);
            pullDirection[2] = Convert.ToDouble(undercutAnalysisDirectionCtrl.Z_Direction);
            DRARINIXUndercutAnalysis.ClassifyUndercutFaces(m_SelectedEntity, pullDirection, visibleInPullDir, visibleInRevDir, verticalFaces, undercutFaces);
        }

        /// <summary>
        /// Rewrites each row's label with the new counts, finding its category by the base label
        /// that remains inside the old text, e.g. "Undercut (2)" still contains "Undercut".
        /// </summary>
        void setAnalysisData()
        {
            foreach (AnalysisData item in UCData)
            {
                string previous = item.Measurement;
                string newdata = string.Empty;
                if (previous.Contains("Visible in Pull Direction"))
                {
                    if (visibleInPullDir.Count > 0)
                        newdata = string.Format("{0} ({1})", GetEnumString(UNDERCUT_FACE_TYPE.PULL_DIR), visibleInPullDir.Count.ToString());
                    else
                        newdata = GetEnumString(UNDERCUT_FACE_TYPE.PULL_DIR);
                }
                else if (previous.Contains("Visible in Reverse Direction"))
                {
                    if (visibleInRevDir.Count > 0)
                        newdata = string.Format("{0} ({1})", GetEnumString(UNDERCUT_FACE_TYPE.REVERSE_DIR), visibleInRevDir.Count.ToString());
                    else
                        newdata = GetEnumString(UNDERCUT_FACE_TYPE.REVERSE_DIR);
                }
                else if (previous.Contains("Vertical"))
                {
                    if (verticalFaces.Count > 0)
                        newdata = string.Format("{0} ({1})", GetEnumString(UNDERCUT_FACE_TYPE.VERTICAL_FACES), verticalFaces.Count.ToString());
                    else
                        newdata = GetEnumString(UNDERCUT_FACE_TYPE.VERTICAL_FACES);
                }
                else if (previous.Contains("Undercut"))
                {
                    if (undercutFaces.Count > 0)
                        newdata = string.Format("{0} ({1})", GetEnumString(UNDERCUT_FACE_TYPE.UNDERCUT_FACES), undercutFaces.Count.ToString());
                    else
                        newdata = GetEnumString(UNDERCUT_FACE_TYPE.UNDERCUT_FACES);
                }

                // A row whose text matches no category gets an empty label.
                item.Measurement = newdata;
            }
        }
        /// <summary>
        /// Rebuilds the grid columns from scratch on every call; the earlier clear stops template
        /// columns from piling up.
        /// </summary>
        void SetInfoToGrid()
        {
            ClearUCData();

            this.UCdatagrid.ItemsSource = UCData;

            // Colour cell template: a button whose background is bound to the row's solidclrBrush,
            // opening the colour dialog on click.
            System.Windows.FrameworkElementFactory buttonFactory = new System.Windows.FrameworkElementFactory(typeof(Button));
            buttonFactory.SetBinding(Button.BackgroundProperty, new System.Windows.Data.Binding("solidclrBrush"));
            buttonFactory.AddHandler(Button.ClickEvent, new System.Windows.RoutedEventHandler(this.GridButton_click));

            System.Windows.FrameworkElementFactory checkBoxFactory = new System.Windows.FrameworkElementFactory(typeof(CheckBox));

            // Check cell template bound to the row's check property; checking and unchecking both
            // go to the same handler.
            checkBoxFactory.SetBinding(CheckBox.IsCheckedProperty, new System.Windows.Data.Binding("check"));
            checkBoxFactory.AddHandler(CheckBox.CheckedEvent, new System.Windows.RoutedEventHandler(this.CheckBox_Checked));
            checkBoxFactory.AddHandler(CheckBox.UncheckedEvent, new System.Windows.RoutedEventHandler(this.CheckBox_Checked));

            // The colour column is appended at the end, and the check column is inserted at index
            // 0.
            DataGridTemplateColumn colorColumn = new DataGridTemplateColumn();
            colorColumn.CellTemplate = new System.Windows.DataTemplate { VisualTree = buttonFactory };
            this.UCdatagrid.Columns.Add(colorColumn);

            DataGridTemplateColumn chk = new DataGridTemplateColumn();
            chk.CellTemplate = new System.Windows.DataTemplate { VisualTree = checkBoxFactory };
            this.UCdatagrid.Columns.Insert(0, chk);

            this.UCdatagrid.ColumnHeaderHeight = 24;

            // The indexing expects five columns: the check box at 0, the colour button at 4, and
            // three between them, of which 1 and 3 are hidden and 2 shows the label.
            UCdatagrid.Columns[0].Header = UCdatagrid.Columns[1].Header = UCdatagrid.Columns[3].Header = UCdatagrid.Columns[4].Header = "";
            UCdatagrid.Columns[0].Width = 21;
            UCdatagrid.Columns[1].Width = UCdatagrid.Columns[3].Width = 0;
            UCdatagrid.Columns[2].Header = "Faces that are";
            UCdatagrid.Columns[2].Width = 165;
            UCdatagrid.Columns[1].Visibility = UCdatagrid.Columns[3].Visibility = System.Windows.Visibility.Hidden;
            UCdatagrid.Columns[4].Width = 22;
            UCdatagrid.MinRowHeight = 21;
        }
        /// <summary>
        /// Lets the user recolour one category from its grid button.
        /// </summary>
        private void GridButton_click(object sender, System.Windows.RoutedEventArgs e)
        {
            Button colorbtn = sender as Button;
            if (colorbtn != null)
            {
                // The dialog opens on the button's current colour, read from its solid brush.
                System.Windows.Media.Color btnColor = ((System.Windows.Media.SolidColorBrush)colorbtn.Background).Color;
                // The row comes from the data context of the clicked element.
                AnalysisData Dc = (AnalysisData)((System.Windows.FrameworkElement)e.Source).DataContext;

                float[] clr;
                colorDlg.FullOpen = true;
                System.Drawing.Color tempClr = System.Drawing.Color.FromArgb(btnColor.A, btnColor.R, btnColor.G, btnColor.B);
                colorDlg.Color = tempClr;
                clr = GetRGBA(tempClr);

                // Nothing changes if the dialog is cancelled. On OK, the button, the row brush and
                // the matching colour array all take the new colour.
                if (colorDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    tempClr = colorDlg.Color;
                    clr = GetRGBA(tempClr);

                    System.Windows.Media.SolidColorBrush brush = new SolidColorBrush(new System.Windows.Media.Color() { R = tempClr.R, G = tempClr.G, B = tempClr.B, A = tempClr.A });
                    colorbtn.Background = brush;

                    string strMeasurement = Dc.Measurement;
                    Dc.solidclrBrush = brush;

                    // The category is found by label text, the same way as in setAnalysisData.
                    if (strMeasurement.Contains("Visible in Pull Direction"))
                    {
                        visibleFacesColor = clr;
                    }
                    else if (strMeasurement.Contains("Visible in Reverse Direction"))
                    {
                        revDirFacesColor = clr;

                    }
                    else if (strMeasurement.Contains("Vertical"))
                    {
                        verticalFacesColor = clr;

                    }
                    else if (strMeasurement.Contains("Undercut"))
                    {
                        undercutFacesColor = clr;
                    }

                }
                // The display is refreshed whether or not a new colour was chosen.
                clr = null;
                this.CADDocument.RefreshDisplay();
            }
        }

        /// <summary>
        /// Handles both checking and unchecking: sets the category's show flag and the row's check,
        /// then redraws.
        /// </summary>
        private void CheckBox_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            CheckBox chkbox = sender as CheckBox;
            if (chkbox != null)
            {
                // An indeterminate (null) state counts as unchecked, since only true turns a flag
                // on.
                bool? isChecked = chkbox.IsChecked;
                AnalysisData Dc = (AnalysisData)((System.Windows.FrameworkElement)e.Source).DataContext;
                string strMeasurement = Dc.Measurement;

                if (strMeasurement.Contains("Visible in Pull Direction"))
                {
                    bShowPullVisibleFace = isChecked == true ? true : false;
                }
                else if (strMeasurement.Contains("Visible in Reverse Direction"))
                {
                    bShowPullRvrsDirection = isChecked == true ? true : false;
                }
                else if (strMeasurement.Contains("Vertical"))
                {
                    bShowVerticalFace = isChecked == true ? true : false;
                }
                else if (strMeasurement.Contains("Undercut"))
                {
                    bShowUndercutFace = isChecked == true ? true : false;
                }

                Dc.check = isChecked == true ? true : false;

                this.CADDocument.RefreshDisplay();
            }
        }

        /// <summary>
        /// Removes the binding and every column so SetInfoToGrid can rebuild them cleanly.
        /// </summary>
        void ClearUCData()
        {
            this.UCdatagrid.ItemsSource = null;
            this.UCdatagrid.Columns.Clear();
        }
        #endregion
        #endregion Other Methods

        #region Dispose

        /// <summary>
        /// Disposes the designer component container, if any, before the base class clean-up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Windows Form Designer generated code

        /// <summary>
        /// Hosts the WPF panel in an ElementHost that fills the dialog's client area at 210 by 234,
        /// with layout suspended until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXMeasureWPFCtrl));

            this.UCAWpfCtrl = new WPFUndercutAnalysisUC();
            elementHost1 = new ElementHost();
            this.myDialog.ClientArea.SuspendLayout();
            this.SuspendLayout();

            this.myDialog.AutoSize = true;
            this.myDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myDialog.ClientArea.Controls.Add(elementHost1);
            this.myDialog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myDialog.Location = new System.Drawing.Point(0, 0);
            this.myDialog.Margin = new System.Windows.Forms.Padding(0);
            this.myDialog.Name = "myDialog";
            this.myDialog.Size = new System.Drawing.Size(210, 234);
            this.myDialog.TabIndex = 2;

            elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            elementHost1.Location = new Point(0, 0);
            elementHost1.Name = "elementHost1";
            elementHost1.Size = new Size(210, 234);
            elementHost1.TabIndex = 3;
            elementHost1.Text = "elementHost1";
            elementHost1.Child = UCAWpfCtrl;

            elementHost1.BackColor = System.Drawing.Color.White;

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = false;
            this.Name = "WPFUnderCutAnalysis";
            this.Size = new System.Drawing.Size(210, 234);
            this.myDialog.ClientArea.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
