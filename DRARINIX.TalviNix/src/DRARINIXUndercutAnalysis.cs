/*
 * Runs an undercut analysis on one solid or sheet body. The user picks a body and a pull
 * direction, and OK sorts the body's faces into four dictionaries that the redraw methods then
 * overlay, each in its own colour. Picks and tree selections are routed by mFocusInfo, which
 * FocusInfoEvent sets, either to the body control or to the direction control. EnableOkButton
 * allows analysis only when both controls have values. The grid's row index doubles as the
 * UNDERCUT_FACE_TYPE value, which ties its check boxes to the bShow flags and its colour buttons
 * to the four colour arrays. Handlers that change what is shown delete the feature node's display
 * list and then refresh the document.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win.UltraWinEditors;
using DRARINIX.CybeLor;
using Drivers = DRARINIX.Drivers;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using System.Data;
using Infragistics.Win;
using System.Drawing;
using Infragistics.Win.UltraWinTabControl;
using DRARINIX.CoreProfileDisplayUtility;
using ExDisplay = DRARINIX.DisplayComponent;
using DRARINIX.MathUtil;
using System.Xml.Serialization;
using DRARINIX.LorlaLio;
using OpenTK.Graphics.OpenGL;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// Class for UndercutAnalysis.
    /// </summary>
    public partial class DRARINIXUndercutAnalysis : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// The numeric values must match the order in which PopulateGrid adds rows, because
        /// ClickCellButton and CellChange cast a grid row index straight to this enum. Row 3, for
        /// example, selects UNDERCUT_FACES and the red colour array.
        /// </summary>
        public enum UNDERCUT_FACE_TYPE
        {
            PULL_DIR = 0,
            REVERSE_DIR =1,
            VERTICAL_FACES = 2,
            UNDERCUT_FACES = 3

        };

        //Mouse Focus info used when Mouse-clicked over Control.
        private enum MouseFocusInfo
        {
            /// <summary>
            /// Entity is the first member, so it is the default value of mFocusInfo until
            /// FocusInfoEvent reports a "Direction" focus.
            /// </summary>
            Entity,
            PullDirection,
        }

        /// <summary>
        /// These are raw OpenGL enum values passed to the integer-based DRARINIX.OpenGL.gl wrapper
        /// in ReDraw. The core profile path uses OpenTK's typed enums instead.
        /// </summary>
        private const int GL_DEPTH_FUNC = 0x0B74;
        private const int GL_COLOR_MATERIAL = 0x0B57;
        private const int GL_FRONT = 0x0404;
        private const int GL_AMBIENT = 0x1200;
        private const int GL_EQUAL = 0x0202;

        /// <summary>
        /// Decides whether a pick or tree selection goes to the body or to the pull direction, in
        /// PickedEntity, PickedEntityValidate and ValidateSelectedEntities.
        /// </summary>
        private MouseFocusInfo mFocusInfo;

        /// <summary>
        /// These mirror the four grid check boxes. They start true because PopulateGrid checks
        /// every row, and CellChange updates them.
        /// </summary>
        private bool bShowPullVisibleFace = true;
        private bool bShowPullRvrsDirection = true;
        private bool bShowVerticalFace = true;
        private bool bShowUndercutFace = true;

        /// <summary>
        /// Backing table for the grid, with the columns check, label and colour. Only the check and
        /// label cells are filled. A row's colour lives in its cell appearance, not in the table.
        /// </summary>
        DataTable schemaInfoTable = new DataTable("Schema Table");
        private ColorDialog colorDlg = new ColorDialog();

        /// <summary>
        /// The body under analysis. Initialize, PickedEntity and ValidateSelectedEntities set it,
        /// and each of them accepts only Solids or Sheets nodes. The direction arrow is drawn only
        /// while it is set.
        /// </summary>
        private EntityItemNode m_SelectedEntity;
        /// <summary>
        /// Results keyed by Parasolid face id, each mapping to the body node that owns the face.
        /// ClassifyUndercutFaces fills them and ClearUndercutFacesList empties them. A face lands
        /// in at most one of the four.
        /// </summary>
        Dictionary<int, EntityItemNode> visibleInPullDir;
        Dictionary<int, EntityItemNode> visibleInRevDir;
        Dictionary<int, EntityItemNode> verticalFaces;
        Dictionary<int, EntityItemNode> undercutFaces;

        /// <summary>
        /// RGBA colours in the range 0 to 1, fed to the shader or the material. SetColorData fills
        /// them in place when OK is pressed, and ClickCellButton or ColorChanged replace them with
        /// new arrays.
        /// </summary>
        float[] visibleFacesColor;
        float[] revDirFacesColor;
        float[] verticalFacesColor;
        float[] undercutFacesColor;

        public DRARINIXUndercutAnalysis()
        {
            // Must run first, because the fields below use colorSchemeInfoGrid, which is created
            // there.
            InitializeComponent();

            m_SelectedEntity = null;

            // Analysis stays disabled until EnableOkButton sees both a body and a non-zero
            // direction.
            undercutokButton.Enabled = false;

            visibleInPullDir = new Dictionary<int, EntityItemNode>();
            visibleInRevDir = new Dictionary<int, EntityItemNode>();
            verticalFaces = new Dictionary<int, EntityItemNode>();
            undercutFaces = new Dictionary<int, EntityItemNode>();

            visibleFacesColor = new float[4];
            revDirFacesColor = new float[4];
            verticalFacesColor = new float[4];
            undercutFacesColor = new float[4];

            // The column order matters: SetColorData, SetAnalysisResultCount and the grid handlers
            // address cells by the indexes 0, 1 and 2.
            schemaInfoTable.Columns.Add("Check");
            schemaInfoTable.Columns.Add("Faces that are");
            schemaInfoTable.Columns.Add("Color");

            DataSet ds = new DataSet();
            ds.Tables.Add(schemaInfoTable);

            // The table is bound through a DataSet before PopulateGrid runs, so each row added to
            // the table appears at once as a grid row whose cells PopulateGrid can colour.
            colorSchemeInfoGrid.DataSource = ds;
            
            PopulateGrid();
        }

        public bool IsSupportedInCoreProfileMode()
        {
            return true;
        }

        /// <summary>
        /// Overlays the analysed faces on the model through the selection shader, one flat colour
        /// per category and in the fixed order pull, reverse, vertical, undercut. Each category is
        /// drawn only if it has faces and its check box is on. Then the pull arrow is drawn.
        /// </summary>
        public void Redraw_CoreProfile()
        {
            // The current depth function is saved so that the final line can restore it for the
            // rest of the scene.
            int depthFunc = GL.GetInteger(GetPName.DepthFunc);
            // With an Equal depth test, a fragment passes only where its depth matches what the
            // model already wrote, so the coloured faces replace the shaded surface without
            // z-fighting and without showing through nearer geometry.
            GL.DepthFunc(DepthFunction.Equal);

            DRARINIXModelSelectionShader selectionShader = (CADDocument.DisplayControl as ICoreProfileDisplayControl).ShaderList[ShaderProgramCategory.ModelSelection] as DRARINIXModelSelectionShader;
            selectionShader.ActivateProgram();

            // The strip types for face entities are looked up once and reused for every DrawEntity
            // call below.
            SortedList<CoreProfileUtility.BufferDataType, bool> stripTypes = CoreProfileUtility.GetStripTypesForEntity(ENTITYTYPE.Face);

            if (visibleInPullDir.Count > 0 && bShowPullVisibleFace)
            {
                // One colour uniform serves the whole category, so it is set once before the loop
                // rather than per face.
                selectionShader.SetShaderColorUniform(visibleFacesColor[0], visibleFacesColor[1], visibleFacesColor[2], visibleFacesColor[3]);
                // The keys are copied into a list so that the loop can index them. Each face is
                // drawn through its owning body's GL data object.
                List<int> faceIds = new List<int>(visibleInPullDir.Keys);
                for (int i = 0; i < visibleInPullDir.Count; i++)
                {
                    visibleInPullDir[faceIds[i]].OriginalDataObject.GLDataObject.DrawEntity(faceIds[i], stripTypes);
                }
                faceIds.Clear();
                faceIds = null;
            }

            if (visibleInRevDir.Count > 0 && bShowPullRvrsDirection)
            {
                selectionShader.SetShaderColorUniform(revDirFacesColor[0], revDirFacesColor[1], revDirFacesColor[2], revDirFacesColor[3]);
                List<int> faceIds = new List<int>(visibleInRevDir.Keys);
                for (int i = 0; i < visibleInRevDir.Count; i++)
                {
                    visibleInRevDir[faceIds[i]].OriginalDataObject.GLDataObject.DrawEntity(faceIds[i], stripTypes);
                }
                faceIds.Clear();
                faceIds = null;
            }

            if (verticalFaces.Count > 0 && bShowVerticalFace)
            {
                selectionShader.SetShaderColorUniform(verticalFacesColor[0], verticalFacesColor[1], verticalFacesColor[2], verticalFacesColor[3]);
                List<int> faceIds = new List<int>(verticalFaces.Keys);
                for (int i = 0; i < verticalFaces.Count; i++)
                {
                    verticalFaces[faceIds[i]].OriginalDataObject.GLDataObject.DrawEntity(faceIds[i], stripTypes);
                }
                faceIds.Clear();
                faceIds = null;
            }

            if (undercutFaces.Count > 0 && bShowUndercutFace)
            {
                selectionShader.SetShaderColorUniform(undercutFacesColor[0], undercutFacesColor[1], undercutFacesColor[2], undercutFacesColor[3]);
                List<int> faceIds = new List<int>(undercutFaces.Keys);
                for (int i = 0; i < undercutFaces.Count; i++)
                {
                    undercutFaces[faceIds[i]].OriginalDataObject.GLDataObject.DrawEntity(faceIds[i], stripTypes);
                }
            }

            // Drawn after the faces but before the depth function is restored, so the arrow is
            // also subject to the Equal test.
            ShowDirectionArrowCoreProfile();

            GL.DepthFunc((DepthFunction)depthFunc);
        }

        /// <summary>
        /// This is the legacy fixed-function path. It records the overlay into a display list keyed
        /// by the feature node id, using the ambient material colour of each category, and it
        /// deletes any old list of that id first so that the list always reflects the current
        /// results, flags and colours.
        /// </summary>
        public void ReDraw()
        {
            int[] depthFunc = new int[1];
            DRARINIX.OpenGL.gl.GetIntegerv(GL_DEPTH_FUNC, depthFunc);

            if (DisplayUtility.GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                DisplayUtility.GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }

            DisplayUtility.GlUtility.CreateNewList(m_featureDisplayNode.m_NodeID);
            // Saved here and restored by PopAttrib below, so the material changes made inside the
            // list do not leak into later drawing.
            DRARINIX.OpenGL.gl.PushAttrib(GL_COLOR_MATERIAL);

            if (visibleInPullDir.Count > 0 && bShowPullVisibleFace)
            {
                DRARINIX.OpenGL.gl.Materialfv(GL_FRONT, GL_AMBIENT, visibleFacesColor);
                List<int> faceIds = new List<int>(visibleInPullDir.Keys);
                for (int i = 0; i < visibleInPullDir.Count; i++)
                {
                    // Set for every face so that only pixels already at the model's depth take the
                    // category colour. The depth function saved above is put back at the end.
                    DRARINIX.OpenGL.gl.DepthFunc(GL_EQUAL);
                    visibleInPullDir[faceIds[i]].RenderGeoFace(faceIds[i]);
                }
                faceIds.Clear();
                faceIds = null;
            }

            if (visibleInRevDir.Count > 0 && bShowPullRvrsDirection)
            {
                DRARINIX.OpenGL.gl.Materialfv(GL_FRONT, GL_AMBIENT, revDirFacesColor);
                List<int> faceIds = new List<int>(visibleInRevDir.Keys);
                for (int i = 0; i < visibleInRevDir.Count; i++)
                {
                    DRARINIX.OpenGL.gl.DepthFunc(GL_EQUAL);
                    visibleInRevDir[faceIds[i]].RenderGeoFace(faceIds[i]);
                }
                faceIds.Clear();
                faceIds = null;
            }

            if (verticalFaces.Count > 0 && bShowVerticalFace)
            {
                DRARINIX.OpenGL.gl.Materialfv(GL_FRONT, GL_AMBIENT, verticalFacesColor);
                List<int> faceIds = new List<int>(verticalFaces.Keys);
                for (int i = 0; i < verticalFaces.Count; i++)
                {
                    DRARINIX.OpenGL.gl.DepthFunc(GL_EQUAL);
                    verticalFaces[faceIds[i]].RenderGeoFace(faceIds[i]);
                }
                faceIds.Clear();
                faceIds = null;
            }

            if (undercutFaces.Count > 0 && bShowUndercutFace)
            {
                DRARINIX.OpenGL.gl.Materialfv(GL_FRONT, GL_AMBIENT, undercutFacesColor);
                List<int> faceIds = new List<int>(undercutFaces.Keys);
                for (int i = 0; i < undercutFaces.Count; i++)
                {
                    DRARINIX.OpenGL.gl.DepthFunc(GL_EQUAL);
                    undercutFaces[faceIds[i]].RenderGeoFace(faceIds[i]);
                }
            }

            // The direction control draws its own flip arrow when it can. Only when ShowFlipArrow
            // returns false does this feature draw its own arrow.
            if (!undercutAnalysisDirectionCtrl.ShowFlipArrow())
            {
                ShowDirectionArrow();
            }

            // The restore order is depth function, then attributes, then EndList, so that the
            // restores are recorded inside the list and undo its state changes when it is
            // replayed.
            DRARINIX.OpenGL.gl.DepthFunc(depthFunc[0]);
            DRARINIX.OpenGL.gl.PopAttrib();
            DisplayUtility.GlUtility.EndList();
        }

        /// <summary>
        /// Called when feature is being activated.
        /// </summary>
        public void Initialize()
        {
            // Fills its host and creates m_featureDisplayNode, whose node id keys the display list
            // that every refresh handler deletes.
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            CreateFeatureDisplayNode();

            // Builds a pattern of five n characters, a dot, and one n per decimal place. A
            // document precision of 3, for example, gives "nnnnn.nnn".
            int prec = CADDocument.GetDocumentPrecession();
            string value = "nnnnn.";
            for (int i = 0; i < prec; i++)
            {
                value += "n";
            }

            // Asks the document for every Body node in the tree. The loop then keeps only those of
            // subtype Solids or Sheets.
            List<UnifiedInterop.NODETYPE> lstNodeTypes = new List<UnifiedInterop.NODETYPE>(1);
            lstNodeTypes.Add(UnifiedInterop.NODETYPE.Body);

            Dictionary<DRARINIX.MelveTor.DRARINIXTreeNode, UnifiedInterop.NODETYPE> dicNodesOfTypes = CADDocument.GetNodesOfTypes(lstNodeTypes);
            lstNodeTypes.Clear();

            Dictionary<DRARINIX.MelveTor.DRARINIXTreeNode, UnifiedInterop.NODETYPE>.Enumerator _enum = dicNodesOfTypes.GetEnumerator();

            List<EntityItemNode> lstTarget = new List<EntityItemNode>();
            while (_enum.MoveNext())
            {
                EntityItemNode Node = _enum.Current.Key as EntityItemNode;
                if (Node.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Solids || Node.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Sheets)
                {
                    lstTarget.Add(Node);
                }
            }

            // Exactly one candidate body is picked automatically. With none, or with several, the
            // pick filter switches to ePickSelected and the focus moves on, so the user must
            // choose.
            if (lstTarget.Count == 1)
            {
                m_SelectedEntity = lstTarget[0];
                undercutAnalysisbodyPickCtrl.SetPickedEntity(m_SelectedEntity);
            }
            else
            {
                undercutAnalysisbodyPickCtrl.PickFilter = PICKFILTER.ePickSelected;
                undercutAnalysisbodyPickCtrl.SetNextFocusTo();
            }

            lstTarget.Clear();
            dicNodesOfTypes.Clear();
            (Document as CADDocuments.CADDocumentBase).IsUnitsDropDownBtnVisible = false;
        }

        /// <summary>
        /// Called when feature is being deactivated
        /// </summary>
        public void End()
        {
            // Drops the selection, the results, the colour arrays, the display node and the colour
            // dialog when the feature is deactivated.
            m_SelectedEntity = null;
            ClearUndercutFacesList();
            visibleFacesColor = null;
            revDirFacesColor = null;
            verticalFacesColor = null;
            undercutFacesColor = null;
            ClearFeatureDisplayNode();
            colorDlg.Dispose();
            colorDlg = null;
            schemaInfoTable = null;
        }

        /// <summary>
        ///  Returns a string providing the name of the feature.
        ///  This is called for writing to history file.
        /// </summary>
        /// <returns>string value indicating the name of the feature</returns>
        public string GetFeatureName()
        {
            return "DRARINIXUndercutAnalysis";
        }

        /// <summary>
        /// returns a boolean indicating  whether the feature has some UI or not.
        /// This is required to  operations  like keyin which require no UI
        /// </summary>
        /// <returns>true if the feature has some UI</returns>
        public bool HasUI()
        {
            return true;
        }

        /// <summary>
        /// returns a boolean indicating whether the feature UI is a docked window
        /// false if it's a dialog.Modal or non-modal.
        /// </summary>
        /// <returns>bool value </returns>
        public bool IsFeatureUIDocked()
        {
            return false;
        }

        /// <summary>
        /// returns an int indicating the height of the UI.
        /// This is required to determine the space with which the docked window should set
        ///	 the document display area.This is so the UI is not overlapped with the document display
        ///	 and the  not overlapped with the display document.
        /// For modal modeless dialogs the return value is not used and docked windows
        /// the value determines the height of the window where the UI is displayed.
        /// </summary>
        /// <returns>int indicating the height </returns>
        public int GetFeatureUIHeight()
        {
            // IsFeatureUIDocked returns false, so this height does not size a docked window here.
            return 270;
        }

        /// <summary>
        /// A null node is rejected at once. Any other node is checked against the current focus by
        /// ValidateSelectedEntities, and the result tells the tree whether the node was accepted.
        /// </summary>
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            if (node == null)
            {
                return false;
            }
            return ValidateSelectedEntities(node as DRARINIX.MelveTor.DRARINIXTreeNode);
        }

        /// <summary>
        /// Intentionally left empty.
        /// </summary>
        public void OnTreeLostFocus()
        {
        }

        /// <summary>
        /// The controls report their focus as text. Only "Entity" and "Direction" change
        /// mFocusInfo, and any other text leaves the previous focus in place.
        /// </summary>
        private void FocusInfoEvent(Object sender, Object info)
        {
            String focusinfo = info.ToString();

            if (focusinfo == "Entity")
            {
                mFocusInfo = MouseFocusInfo.Entity;
            }
            else if (focusinfo == "Direction")
            {
                mFocusInfo = MouseFocusInfo.PullDirection;
            }
        }

        /// <summary>
        /// Both CAD controls raise this event whenever their value changes, so the OK state is
        /// rechecked on every edit.
        /// </summary>
        private void InfoValueChangedEvent(Object sender, EventArgs e)
        {
            EnableOkButton();
        }

        /// <summary>
        /// A flip reverses the direction shown in the control, so OK is re-enabled for a fresh run
        /// and the cached list is dropped, letting the arrow redraw the other way.
        /// </summary>
        private void FlipEvent(Object sender, EventArgs e)
        {
            EnableOkButton();

            if (DisplayUtility.GlUtility.IsGLList(this.m_featureDisplayNode.m_NodeID))
            {
                DisplayUtility.GlUtility.DeleteGLList(this.m_featureDisplayNode.m_NodeID);
            }

            Document.RefreshDisplay();
        }

        

        /// <summary>
        /// Converts the picker colour to floats with alpha fixed at 1, and stores it by picker name
        /// in the matching category array. A name not listed leaves every array unchanged, but the
        /// display list is still deleted and the view refreshed.
        /// </summary>
        private void ColorChanged(Object sender, EventArgs e)
        {
            UltraColorPicker clrPicker = sender as UltraColorPicker;

            float[] rgba = new float[4];
            rgba[0] = clrPicker.Color.R / 255.0f;
            rgba[1] = clrPicker.Color.G / 255.0f;
            rgba[2] = clrPicker.Color.B / 255.0f;
            rgba[3] = 1.0f;

            switch (clrPicker.Name)
            {
                case "visibleFacesPullDirColorPicker":
                    visibleFacesColor = rgba;
                    break;
                case "visibleFacesReverseDirColorPicker":
                    revDirFacesColor = rgba;
                    break;
                case "verticalFacesColorPicker":
                    verticalFacesColor = rgba;
                    break;
                case "undercutFacesColorPicker":
                    undercutFacesColor = rgba;
                    break;
            }

            if (DisplayUtility.GlUtility.IsGLList(this.m_featureDisplayNode.m_NodeID))
            {
                DisplayUtility.GlUtility.DeleteGLList(this.m_featureDisplayNode.m_NodeID);
            }

            Document.RefreshDisplay();
        }

        /// <summary>
        /// The order matters. Colours are read from the grid, the old results are cleared, the
        /// faces are classified, and the labels are updated. Clearing must come before the
        /// analysis, because ClassifyUndercutFaces adds to the dictionaries with Add and fails on a
        /// face id that is already present.
        /// </summary>
        private void undercutokButton_Click(object sender, EventArgs e)
        {
            SetColorData();

            // Clear old results
            ClearUndercutFacesList();

            // Undercut Analysis
            PerformUnderCutAnalysis();

            // Set analysis face count
            SetAnalysisResultCount();

            if (DisplayUtility.GlUtility.IsGLList(this.m_featureDisplayNode.m_NodeID))
            {
                DisplayUtility.GlUtility.DeleteGLList(this.m_featureDisplayNode.m_NodeID);
            }

            Document.RefreshDisplay();

            // Disabled after a run. Any new value or flip enables it again through EnableOkButton.
            undercutokButton.Enabled = false;
        }

        /// <summary>
        /// Both the header close button and the Cancel button use this handler, as wired in
        /// InitializeComponent. Nothing happens when the document is not a CADDocuments.Document.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            CADDocuments.Document doc = Document as CADDocuments.Document;
            if (!(doc == null))
            {
                doc.ResetFeature();
            }
        }

        /// <summary>
        /// The check compares text, not numbers. OK is off when the body text or any axis is empty,
        /// or when all three axes are exactly the string "0". Every other combination turns it on.
        /// </summary>
        private void EnableOkButton()
        {
            if (undercutAnalysisbodyPickCtrl.Pick_Text == string.Empty ||
                undercutAnalysisDirectionCtrl.X_Direction == string.Empty ||
                undercutAnalysisDirectionCtrl.Y_Direction == string.Empty ||
                undercutAnalysisDirectionCtrl.Z_Direction == string.Empty ||
                (undercutAnalysisDirectionCtrl.X_Direction == "0" && undercutAnalysisDirectionCtrl.Y_Direction == "0" && undercutAnalysisDirectionCtrl.Z_Direction == "0"))
            {
                undercutokButton.Enabled = false;
            }
            else
            {
                undercutokButton.Enabled = true;
            }
        }

        /// <summary>
        /// Hands the document a delegate to PickedEntity, so that viewport picks reach this
        /// feature.
        /// </summary>
        OnPickSelected DRARINIX.EnSuiteUIUtility.ICADFeature.pickProperty
        {
            get { return new OnPickSelected(PickedEntity); }
        }

        /// <summary>
        /// Only the first picked pair is used. Its Second goes to the body control or to the
        /// direction control, depending on mFocusInfo. The method returns false in every case.
        /// </summary>
        public bool PickedEntity(PickEventArgs e)
        {
            if (e.PsIDs.Count > 0)
            {
                System.Web.UI.Pair pairItem = new System.Web.UI.Pair();
                //Some ZC tests pass more than one picked entity to feature UI. So, use the first one only.
                pairItem = e.PsIDs[0] as System.Web.UI.Pair;

                switch (mFocusInfo)
                {
                    case MouseFocusInfo.Entity:
                        {
                            // A pick that is not a Solids or Sheets body clears m_SelectedEntity,
                            // and the pick control is left as it was.
                            m_SelectedEntity = pairItem.Second as EntityItemNode;

                            if ((m_SelectedEntity != null) && (m_SelectedEntity.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Solids ||
                            m_SelectedEntity.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Sheets))
                            {
                                undercutAnalysisbodyPickCtrl.SetPickedEntity(m_SelectedEntity);
                            }
                            else
                            {
                                m_SelectedEntity = null;
                            }
                        }
                        break;

                    case MouseFocusInfo.PullDirection:
                        {
                            // A new direction entity changes the arrow, so the display list is
                            // dropped here as well.
                            undercutAnalysisDirectionCtrl.SetPickedEntity(pairItem);
                            if (DisplayUtility.GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                            {
                                DisplayUtility.GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
                            }
                        }
                        break;
                    default:
                        break;
                }
                EnableOkButton();
            }

            return false;
        }

        /// <summary>
        /// Hands the document a delegate to PickedEntityValidate, which filters the candidate picks
        /// in place before PickedEntity sees them.
        /// </summary>
        OnPickValidate DRARINIX.EnSuiteUIUtility.ICADFeature.PickValidate
        {
            get{ return new OnPickValidate(PickedEntityValidate); }
        }

        public void PickedEntityValidate(ref System.Collections.ArrayList pickedents)
        {
            if ((mFocusInfo == MouseFocusInfo.PullDirection))
            {
                // In direction mode the filtering is left entirely to the direction control.
                undercutAnalysisDirectionCtrl.PickValidate(ref pickedents);
                return;
            }

            if ((mFocusInfo == MouseFocusInfo.Entity))
            {
                System.Collections.ArrayList clonedList = new System.Collections.ArrayList();
                for (int iCount = 0; iCount < pickedents.Count; iCount++)
                {
                    System.Web.UI.Pair pair = (System.Web.UI.Pair)pickedents[iCount];
                    EntityItemNode entityItemNode = pair.Second as EntityItemNode;
                    // A pick is kept only if its id equals the node's original body id and the
                    // node is a Solids or Sheets body. Every other pick is removed from the list.
                    if (entityItemNode != null && Convert.ToInt32(pair.First) == entityItemNode.GetOriginalBody())
                    {
                        if (entityItemNode.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Solids ||
                            entityItemNode.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Sheets)
                        {
                            clonedList.Add(pickedents[iCount]);
                        }
                    }

                }
                // The caller's list is changed through the ref parameter: it is emptied and then
                // refilled with the kept pairs.
                pickedents.Clear();
                pickedents.AddRange(clonedList.Clone() as System.Collections.ArrayList);
                clonedList.Clear();
                return;
            }
        }

        /// <summary>
        /// Draws the pull direction as an arrow of size argument 100 from the centre of the body's
        /// bounding box. Nothing is drawn without a body, with an empty axis, or with the text
        /// direction 0,0,0.
        /// </summary>
        private void ShowDirectionArrow()
        {
            if (m_SelectedEntity != null)
            {

                if ((undercutAnalysisDirectionCtrl.X_Direction == string.Empty
                    || undercutAnalysisDirectionCtrl.Y_Direction == string.Empty
                    || undercutAnalysisDirectionCtrl.Z_Direction == string.Empty))
                {
                    return;
                }

                if ((undercutAnalysisDirectionCtrl.X_Direction == "0"
                    && undercutAnalysisDirectionCtrl.Y_Direction == "0"
                    && undercutAnalysisDirectionCtrl.Z_Direction == "0"))
                {
                    return;
                }

                Box3D box = new Box3D();
                box = m_SelectedEntity.GetNodeBoundingBox();
                
                double[] dir = undercutAnalysisDirectionCtrl.GetDirection();
                // The control's vector is normalised so that the arrow points the same way
                // whatever length the user typed.
                Vector.Normalize(ref dir);
                // The start point is the centre of the box on each axis. A box from x 0 to 10, for
                // example, gives x = 0 + 10/2 = 5.
                double[] startPoint = { box.xmin + (box.xmax - box.xmin) / 2, box.ymin + (box.ymax - box.ymin) / 2, box.zmin + (box.zmax - box.zmin) / 2 };
                DisplayUtility.GlUtility.GlSettingsON();
                DisplayUtility.GlUtility.DrawArrow(startPoint, dir, true, 100);
                DisplayUtility.GlUtility.GLSettingsOFF();
            }
        }

        /// <summary>
        /// Core profile counterpart of ShowDirectionArrow, with the same guards and the same
        /// box-centre start point. It builds shader inputs from the GL control's matrices and
        /// viewport, and draws a blue arrow only when the direction control has not drawn its own
        /// flip arrow.
        /// </summary>
        private void ShowDirectionArrowCoreProfile()
        {
            if (m_SelectedEntity == null)
            {
                return;
            }

            if ((undercutAnalysisDirectionCtrl.X_Direction == string.Empty || 
                 undercutAnalysisDirectionCtrl.Y_Direction == string.Empty || 
                 undercutAnalysisDirectionCtrl.Z_Direction == string.Empty))
            {
                return;
            }

            if ((undercutAnalysisDirectionCtrl.X_Direction == "0" && 
                 undercutAnalysisDirectionCtrl.Y_Direction == "0" &&
                 undercutAnalysisDirectionCtrl.Z_Direction == "0"))
            {
                return;
            }

            Box3D box = new Box3D();

            box = m_SelectedEntity.GetNodeBoundingBox();

            double[] dir = undercutAnalysisDirectionCtrl.GetDirection();
            Vector.Normalize(ref dir);
            double[] startPoint = {box.xmin + (box.xmax - box.xmin) / 2,
                                    box.ymin + (box.ymax - box.ymin) / 2, 
                                    box.zmin + (box.zmax - box.zmin) / 2};
           
            ExDisplay.CoreProfileGLControl ctrl = (Document as CADDocuments.CADDocumentBase).DisplayControl as ExDisplay.CoreProfileGLControl;

            CoreProfileUtility.ShaderInputs shaderInputs;

            shaderInputs = new CoreProfileUtility.ShaderInputs();
            // The model-view matrix is multiplied by the projection matrix in that order, which
            // follows OpenTK's row-vector convention.
            shaderInputs.mvpMat = ctrl.ModelViewMatrix * ctrl.ProjectionMatrix;

            // The viewport spans the whole control, from 0,0 to its width and height in pixels.
            shaderInputs.viewport = new OpenTK.Vector4(0f, 0f, ctrl.Width, ctrl.Height);

            shaderInputs.shaderList = ctrl.ShaderList;

            double[] eyePt = new double[3];
            double[] lookAt = new double[3];
            double[] upVec = new double[3];
            // Reads the current camera eye point, look-at point and up vector into the three
            // arrays. ScreenTransforms needs them for the arrow's screen-space parts.
            ctrl.GetCurrentTransformation(ref eyePt, ref lookAt, ref upVec);

            ScreenTransforms screenTrans = new ScreenTransforms(eyePt, lookAt, upVec);

            if (!undercutAnalysisDirectionCtrl.ShowFlipArrowCoreProfile(ctrl, shaderInputs))
            {
                float[] arrowColor = new float[] { 0.0f, 0.0f, 1.0f, 1.0f };
                
                float lineWidth = 1.5f;

                // Blue at full opacity, a line width of 1.5 and a size argument of 100, the same
                // size the legacy arrow uses.
                CoreProfileUtility.DrawArrowCoreProfile(screenTrans, shaderInputs, startPoint, dir, true, 100, arrowColor, lineWidth, 6);
            }
        }

        /// <summary>
        /// Applies a tree selection according to mFocusInfo. In Entity focus only a Solids or
        /// Sheets body is accepted. In pull direction focus only a Link or Plane node is accepted.
        /// An accepted node becomes the document's only selected entity. The OK state is rechecked
        /// whether or not the node was accepted.
        /// </summary>
        private bool ValidateSelectedEntities(DRARINIX.MelveTor.DRARINIXTreeNode node)
        {
            bool isValidEntity = false;

            switch (mFocusInfo)
            {
                case MouseFocusInfo.Entity:
                    {
                        if (node.GetNodeType() == UnifiedInterop.NODETYPE.Body)
                        {
                            EntityItemNode Node = node as EntityItemNode;

                            if (Node.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Solids ||
                            Node.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Sheets)
                            {
                                m_SelectedEntity = Node;
                                undercutAnalysisbodyPickCtrl.SetPickedEntity(node);
                                CADDocument.ClearSelectedEntities();
                                CADDocument.AddSelectedEntity(new System.Web.UI.Pair(-1, node));
                                isValidEntity = true;
                            }
                        }
                    }
                    break;

                case MouseFocusInfo.PullDirection:
                    {
                        if (node.GetNodeType() == UnifiedInterop.NODETYPE.Link || node.GetNodeType() == UnifiedInterop.NODETYPE.Plane)
                        {
                            // The direction control expects the same pair shape as a viewport
                            // pick: the node's display id first, the node second.
                            System.Web.UI.Pair nodeId = new System.Web.UI.Pair((int)(((DRARINIX.MelveTor.DisplayItemNode)(node)).m_NodeID), node);
                            undercutAnalysisDirectionCtrl.SetPickedEntity(nodeId);
                            CADDocument.ClearSelectedEntities();
                            CADDocument.AddSelectedEntity(new System.Web.UI.Pair(-1, node));
                            isValidEntity = true;

                            if (DisplayUtility.GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                            {
                                DisplayUtility.GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
                            }
                        }
                    }
                    break;
                default:
                    break;
            }

            EnableOkButton();
            return isValidEntity;
        }

        /// <summary>
        /// Returns true only when the face's coarse tessellation gives as many normals as points
        /// and every normal, once scaled and rounded to 11 places, equals 90. Face id 0 returns
        /// false at once.
        /// </summary>
        private bool isVerticalFaces(int faceId, double[] pullDirection)
        {
            if (faceId == 0)
            {
                return false;
            }
            
            System.Collections.ArrayList Points2 = new System.Collections.ArrayList();
            // The returned list holds the normals, and Points2 receives the matching points. The
            // equal-count check below compares the two.
            System.Collections.ArrayList clonePoints = (System.Collections.ArrayList)DRARINIX.Drivers.PsUtility.GetTopologyTessiliatedPoints(new PLMComponents.Parasolid.PK_.Unsafe.TOPOL_t[] { (PLMComponents.Parasolid.PK_.Unsafe.TOPOL_t)faceId }, DRARINIX.EnSuiteUIUtility.DRARINIXCloudPntDensity.eDRARINIXCloudPointDensityCoarse, ref Points2, true);

            int validSet = 0;

            if (Points2.Count == clonePoints.Count)
            {
                for (int index = 0; index < clonePoints.Count; index++)
                {
                    double angle = Vector.FindAngleBtwn2Vect((double[])clonePoints[index], pullDirection) * 57.29577951308;

                    // Rounding to 11 decimal places absorbs floating-point noise, so a normal that
                    // is perpendicular up to that noise still counts as 90.
                    if (Math.Round(angle, 11) == 90)
                    {
                        validSet++;
                    }

                }

                if (validSet == clonePoints.Count)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Classes each face of the selected body by the angles of its tessellation normals to the
        /// pull direction (see ClassifyUndercutFaces).
        /// </summary>
        private void PerformUnderCutAnalysis()
        {
            // The axis text is converted as typed. The vector is not normalised, which only the
            // angle test could notice, and an angle does not depend on length.
            double[] pullDirection = new double[3];
            pullDirection[0] = Convert.ToDouble(undercutAnalysisDirectionCtrl.X_Direction);
            pullDirection[1] = Convert.ToDouble(undercutAnalysisDirectionCtrl.Y_Direction);
            pullDirection[2] = Convert.ToDouble(undercutAnalysisDirectionCtrl.Z_Direction);
            // Fills the four member dictionaries, which the caller must already have cleared.
            ClassifyUndercutFaces(m_SelectedEntity, pullDirection, visibleInPullDir, visibleInRevDir, verticalFaces, undercutFaces);
        }

        /// <summary>
        /// A face whose normals all stand at 90 degrees to the pull direction is vertical, one whose
        /// normals are all below 90 is seen from the pull direction, all above 90 from the reverse
        /// direction, and a face with normals on both sides is an undercut face. Shared by the
        /// undercut tools.
        /// </summary>
        internal static void ClassifyUndercutFaces(EntityItemNode body, double[] pullDirection, Dictionary<int, EntityItemNode> visibleInPull,
            Dictionary<int, EntityItemNode> visibleInReverse, Dictionary<int, EntityItemNode> vertical, Dictionary<int, EntityItemNode> undercut)
        {
            List<int> faceIDList = new List<int>();
            // The face ids come from the body's original Parasolid body, and each face is then
            // tessellated on its own at VERY_FINE density.
            Drivers.PsUtility.GetFaceList(body.GetOriginalBody(), ref faceIDList);
            foreach (int faceId in faceIDList)
            {
                System.Collections.ArrayList points = new System.Collections.ArrayList();
                System.Collections.ArrayList normals = Drivers.PsUtility.GetTopologyTessiliatedPoints(new PLMComponents.Parasolid.PK_.Unsafe.TOPOL_t[] { (PLMComponents.Parasolid.PK_.Unsafe.TOPOL_t)faceId },
                    DRARINIXCloudPntDensity.VERY_FINE, ref points, true);
                // A face whose tessellation gives no normals is skipped, so it appears in none of
                // the four results and in none of the counts.
                if (normals.Count == 0)
                {
                    continue;
                }
                // The two flags record whether any normal points with the pull and whether any
                // points against it. A normal at exactly 90 after rounding sets neither flag.
                bool towardsPull = false;
                bool againstPull = false;
                foreach (double[] normal in normals)
                {
                    // Rounded as in the vertical test, so that 90 degrees within noise is neither side.
                    double angle = Math.Round(Vector.FindAngleBtwn2Vect(normal, pullDirection) * (180 / Math.PI), 11);
                    if (angle < 90)
                    {
                        towardsPull = true;
                    }
                    else if (angle > 90)
                    {
                        againstPull = true;
                    }
                }
                // For example, normals at 30 and 150 degrees set both flags and give an undercut
                // face. Normals at 30 and 90 give a face visible in the pull direction. Normals
                // all at 90 give a vertical face.
                if (towardsPull && againstPull)
                {
                    // Dictionary.Add throws on a duplicate key, so running this twice into
                    // dictionaries that were not cleared fails on the first face id that repeats.
                    undercut.Add(faceId, body);
                }
                else if (towardsPull)
                {
                    visibleInPull.Add(faceId, body);
                }
                else if (againstPull)
                {
                    visibleInReverse.Add(faceId, body);
                }
                else
                {
                    vertical.Add(faceId, body);
                }
            }
        }

        /// <summary>
        /// Empties all four result dictionaries. This runs before each analysis, on the data-clear
        /// events and in End.
        /// </summary>
        private void ClearUndercutFacesList()
        {
            visibleInPullDir.Clear();
            visibleInRevDir.Clear();
            verticalFaces.Clear();
            undercutFaces.Clear();
        }

        /// <summary>
        /// Copies each row's colour-button back colour into the category array of the same index,
        /// with alpha fixed at 1. Row order must match UNDERCUT_FACE_TYPE. Color.Red in row 3, for
        /// example, gives undercutFacesColor {1, 0, 0, 1}.
        /// </summary>
        private void SetColorData()
        {
            visibleFacesColor[0] = colorSchemeInfoGrid.Rows[0].Cells[2].ButtonAppearance.BackColor.R / 255.0f;
            visibleFacesColor[1] = colorSchemeInfoGrid.Rows[0].Cells[2].ButtonAppearance.BackColor.G / 255.0f;
            visibleFacesColor[2] = colorSchemeInfoGrid.Rows[0].Cells[2].ButtonAppearance.BackColor.B / 255.0f;
            visibleFacesColor[3] = 1.0f;

            revDirFacesColor[0] = colorSchemeInfoGrid.Rows[1].Cells[2].ButtonAppearance.BackColor.R / 255.0f;
            revDirFacesColor[1] = colorSchemeInfoGrid.Rows[1].Cells[2].ButtonAppearance.BackColor.G / 255.0f;
            revDirFacesColor[2] = colorSchemeInfoGrid.Rows[1].Cells[2].ButtonAppearance.BackColor.B / 255.0f;
            revDirFacesColor[3] = 1.0f;

            verticalFacesColor[0] = colorSchemeInfoGrid.Rows[2].Cells[2].ButtonAppearance.BackColor.R / 255.0f;
            verticalFacesColor[1] = colorSchemeInfoGrid.Rows[2].Cells[2].ButtonAppearance.BackColor.G / 255.0f;
            verticalFacesColor[2] = colorSchemeInfoGrid.Rows[2].Cells[2].ButtonAppearance.BackColor.B / 255.0f;
            verticalFacesColor[3] = 1.0f;

            undercutFacesColor[0] = colorSchemeInfoGrid.Rows[3].Cells[2].ButtonAppearance.BackColor.R / 255.0f;
            undercutFacesColor[1] = colorSchemeInfoGrid.Rows[3].Cells[2].ButtonAppearance.BackColor.G / 255.0f;
            undercutFacesColor[2] = colorSchemeInfoGrid.Rows[3].Cells[2].ButtonAppearance.BackColor.B / 255.0f;
            undercutFacesColor[3] = 1.0f;
        }

        /// <summary>
        /// Clearing either control drops the document selection, the tree selection, the results
        /// and the cached list, and disables OK until both values are set again.
        /// </summary>
        private void CADCtrls_OnDataClearEvent(object sender)
        {
            CADDocument.ClearSelectedEntities();
            CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
            undercutokButton.Enabled = false;

            ClearUndercutFacesList();

            if (DisplayUtility.GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                DisplayUtility.GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }

            CADDocument.RefreshDisplay();
        }


        /// <summary>
        /// Adds one checked row per category in enum order, so row index n matches
        /// UNDERCUT_FACE_TYPE n. Each row's default colour is set on both the button appearance,
        /// which SetColorData reads, and the cell appearance, which the grid shows.
        /// </summary>
        private void PopulateGrid()
        {
            DataRow rowVisibleInPullDir = schemaInfoTable.NewRow();
            rowVisibleInPullDir[schemaInfoTable.Columns[0]] = true;
            rowVisibleInPullDir[schemaInfoTable.Columns[1]] = GetEnumString(UNDERCUT_FACE_TYPE.PULL_DIR);               
            schemaInfoTable.Rows.Add(rowVisibleInPullDir);
            // The grid row exists here because adding a row to the bound table adds the grid row
            // straight away.
            colorSchemeInfoGrid.Rows[0].Cells[2].ButtonAppearance.BackColor = Color.Violet;
            colorSchemeInfoGrid.Rows[0].Cells[2].Appearance.BackColor = Color.Violet;         

            DataRow rowVisibleInReverseDir = schemaInfoTable.NewRow();
            rowVisibleInReverseDir[schemaInfoTable.Columns[0]] = true;
            rowVisibleInReverseDir[schemaInfoTable.Columns[1]] = GetEnumString(UNDERCUT_FACE_TYPE.REVERSE_DIR);
            schemaInfoTable.Rows.Add(rowVisibleInReverseDir);
            colorSchemeInfoGrid.Rows[1].Cells[2].ButtonAppearance.BackColor = Color.Blue;
            colorSchemeInfoGrid.Rows[1].Cells[2].Appearance.BackColor = Color.Blue;

            DataRow rowVerticalFaces = schemaInfoTable.NewRow();
            rowVerticalFaces[schemaInfoTable.Columns[0]] = true;
            rowVerticalFaces[schemaInfoTable.Columns[1]] = GetEnumString(UNDERCUT_FACE_TYPE.VERTICAL_FACES);
            schemaInfoTable.Rows.Add(rowVerticalFaces);
            colorSchemeInfoGrid.Rows[2].Cells[2].ButtonAppearance.BackColor = Color.Yellow;
            colorSchemeInfoGrid.Rows[2].Cells[2].Appearance.BackColor = Color.Yellow;

            DataRow rowUndercutFaces = schemaInfoTable.NewRow();
            rowUndercutFaces[schemaInfoTable.Columns[0]] = true;
            rowUndercutFaces[schemaInfoTable.Columns[1]] = GetEnumString(UNDERCUT_FACE_TYPE.UNDERCUT_FACES);
            schemaInfoTable.Rows.Add(rowUndercutFaces);
            colorSchemeInfoGrid.Rows[3].Cells[2].ButtonAppearance.BackColor = Color.Red;
            colorSchemeInfoGrid.Rows[3].Cells[2].Appearance.BackColor = Color.Red;
        }

        /// <summary>
        /// Unlike SetColorData, this keeps the colour's own alpha, so Color.Blue gives {0, 0, 1,
        /// 1}. An empty Color gives null instead of an array.
        /// </summary>
        private float[] GetRGBA(Color clr)
        {
            if (clr.IsEmpty)
            {
                return null;
            }

            float[] rgba = {(clr.R / 255.0f),
                            (clr.G / 255.0f),
                            (clr.B / 255.0f),
                            (clr.A / 255.0f)};

            return rgba;
        }

        /// <summary>
        /// Returns the grid label of a category. A value outside the four cases gives an empty
        /// string.
        /// </summary>
        private string GetEnumString(UNDERCUT_FACE_TYPE type)
        {
            string ret = string.Empty;

            switch (type)
            {
                case UNDERCUT_FACE_TYPE.PULL_DIR:
                    ret = "Visible in Pull Direction";
                    break;
                case UNDERCUT_FACE_TYPE.REVERSE_DIR:
                    ret = "Visible in Reverse Direction";
                    break;
                case UNDERCUT_FACE_TYPE.VERTICAL_FACES:
                    ret = "Vertical";
                    break;
                case UNDERCUT_FACE_TYPE.UNDERCUT_FACES:
                    ret = "Undercut";
                    break;
            }

            return ret;
        }

        /// <summary>
        /// A category with no faces shows its plain label text, so a count is shown only when it
        /// is greater than zero.
        /// </summary>
        private void SetAnalysisResultCount()
        {
            // A count is shown in parentheses after the label. Three undercut faces, for example,
            // make row 3 read "Undercut (3)".
            if (visibleInPullDir.Count > 0)
            {
                string str = string.Format("{0} ({1})", GetEnumString(UNDERCUT_FACE_TYPE.PULL_DIR), visibleInPullDir.Count.ToString());
                colorSchemeInfoGrid.Rows[0].Cells[1].Value = str;
            }
            else
            {
                colorSchemeInfoGrid.Rows[0].Cells[1].Value = GetEnumString(UNDERCUT_FACE_TYPE.PULL_DIR);
            }

            if (visibleInRevDir.Count > 0)
            {
                string str = string.Format("{0} ({1})", GetEnumString(UNDERCUT_FACE_TYPE.REVERSE_DIR), visibleInRevDir.Count.ToString());
                colorSchemeInfoGrid.Rows[1].Cells[1].Value = str;
            }
            else
            {
                colorSchemeInfoGrid.Rows[1].Cells[1].Value = GetEnumString(UNDERCUT_FACE_TYPE.REVERSE_DIR);
            }

            if (verticalFaces.Count > 0)
            {
                string str = string.Format("{0} ({1})", GetEnumString(UNDERCUT_FACE_TYPE.VERTICAL_FACES), verticalFaces.Count.ToString());
                colorSchemeInfoGrid.Rows[2].Cells[1].Value = str;
            }
            else
            {
                colorSchemeInfoGrid.Rows[2].Cells[1].Value = GetEnumString(UNDERCUT_FACE_TYPE.VERTICAL_FACES);
            }

            if (undercutFaces.Count > 0)
            {
                string str = string.Format("{0} ({1})", GetEnumString(UNDERCUT_FACE_TYPE.UNDERCUT_FACES), undercutFaces.Count.ToString());
                colorSchemeInfoGrid.Rows[3].Cells[1].Value = str;
            }
            else
            {
                colorSchemeInfoGrid.Rows[3].Cells[1].Value = GetEnumString(UNDERCUT_FACE_TYPE.UNDERCUT_FACES);
            }

        }

        /// <summary>
        /// Opens the colour dialog with the cell's current colour preselected. Only on OK does the
        /// cell take the new colour. Either way, the category array of that row is replaced by the
        /// GetRGBA result, so even after Cancel the array holds the cell's current colour with that
        /// colour's own alpha.
        /// </summary>
        private void colorSchemeInfoGrid_ClickCellButton(object sender, CellEventArgs e)
        {
            if (e.Cell.StyleResolved == ColumnStyle.Button)
            {
                colorDlg.FullOpen = true;
                colorDlg.Color = e.Cell.ButtonAppearance.BackColor;
                Color clr = colorDlg.Color;
                float[] rgba = GetRGBA(clr);

                if (colorDlg.ShowDialog() == DialogResult.OK)
                {
                    clr = colorDlg.Color;
                    e.Cell.ButtonAppearance.BackColor = clr;
                    e.Cell.Appearance.BackColor = clr;
                    rgba = GetRGBA(clr);
                }

                // The row index selects the array through the enum cast. An index outside 0 to 3
                // changes nothing, but the view is still refreshed.
                switch (e.Cell.Row.Index)
                {
                    case (int)UNDERCUT_FACE_TYPE.PULL_DIR:
                        visibleFacesColor = rgba;
                        break;
                    case (int)UNDERCUT_FACE_TYPE.REVERSE_DIR:
                        revDirFacesColor = rgba;
                        break;
                    case (int)UNDERCUT_FACE_TYPE.VERTICAL_FACES:
                        verticalFacesColor = rgba;
                        break;
                    case (int)UNDERCUT_FACE_TYPE.UNDERCUT_FACES:
                        undercutFacesColor = rgba;
                        break;
                    default:
                        break;
                }
                rgba = null;

                if (DisplayUtility.GlUtility.IsGLList(this.m_featureDisplayNode.m_NodeID))
                {
                    DisplayUtility.GlUtility.DeleteGLList(this.m_featureDisplayNode.m_NodeID);
                }

                Document.RefreshDisplay();
            }
        }


        /// <summary>
        /// Column 0 is the editable check box, column 1 is read-only label text, and column 2 is a
        /// button that opens the colour dialog. Sorting is disabled so that row indexes keep
        /// matching the enum values.
        /// </summary>
        /// <summary>
        /// The check box of a row shows or hides the faces of its category.
        /// </summary>
        private void colorSchemeInfoGrid_CellChange(object sender, CellEventArgs e)
        {
            // Only check-box cells change visibility. Edits in other columns are ignored.
            if (e.Cell.StyleResolved != ColumnStyle.CheckBox)
                return;
            // The cell text is parsed as a boolean, so the flag follows the state of the box
            // shown.
            bool bShow = Convert.ToBoolean(e.Cell.Text);
            switch ((UNDERCUT_FACE_TYPE)e.Cell.Row.Index)
            {
                case UNDERCUT_FACE_TYPE.PULL_DIR:
                    bShowPullVisibleFace = bShow;
                    break;
                case UNDERCUT_FACE_TYPE.REVERSE_DIR:
                    bShowPullRvrsDirection = bShow;
                    break;
                case UNDERCUT_FACE_TYPE.VERTICAL_FACES:
                    bShowVerticalFace = bShow;
                    break;
                case UNDERCUT_FACE_TYPE.UNDERCUT_FACES:
                    bShowUndercutFace = bShow;
                    break;
            }
            // The cached list still holds the old visibility, so it is deleted before the refresh.
            if (DisplayUtility.GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                DisplayUtility.GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
            Document.RefreshDisplay();
        }

        /// <summary>
        /// Sets up the band when the grid binds to the DataSet. Columns 0 and 2 have no header
        /// caption, and the widths 16, 154 and 20 add up to 190, which fits inside the 196-pixel
        /// grid.
        /// </summary>
        private void colorSchemeInfoGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
          
            e.Layout.Bands[0].Columns[0].SortIndicator = SortIndicator.Disabled;
            e.Layout.Bands[0].Columns[0].Style = ColumnStyle.CheckBox;
            // Edit is set on column 0 only, so one click toggles the check box, while the
            // layout-wide RowSelect below covers the other cells.
            e.Layout.Bands[0].Columns[0].CellClickAction = CellClickAction.Edit;
            e.Layout.Bands[0].Columns[0].Header.Caption = "";
            e.Layout.Bands[0].Columns[0].Width = 16;

            e.Layout.Bands[0].Override.CellAppearance.TextTrimming = TextTrimming.None;

            e.Layout.Bands[0].Columns[1].SortIndicator = SortIndicator.Disabled;
            e.Layout.Bands[0].Columns[1].CellActivation = Activation.NoEdit;
            e.Layout.Bands[0].Columns[1].Width = 154;
            
            e.Layout.Bands[0].Columns[2].SortIndicator = SortIndicator.Disabled;
            e.Layout.Bands[0].Columns[2].Style = ColumnStyle.Button;
            e.Layout.Bands[0].Columns[2].CellButtonAppearance.ThemedElementAlpha = Alpha.Transparent;
            e.Layout.Bands[0].Columns[2].CellButtonAppearance.BorderColor3DBase = Color.Transparent;
            e.Layout.Bands[0].Columns[2].ButtonDisplayStyle = ButtonDisplayStyle.Always;
            e.Layout.Bands[0].Columns[2].Header.Caption = "";
            e.Layout.Bands[0].Columns[2].Width = 20;

            // Rows are selected one at a time, cell text stays on one line, and the layout border
            // is removed here even though the designer set it to Solid.
            e.Layout.Override.SelectTypeRow = SelectType.Single;
            e.Layout.Override.CellMultiLine = DefaultableBoolean.False;
            e.Layout.Override.CellClickAction = CellClickAction.RowSelect;    
            e.Layout.BorderStyle = UIElementBorderStyle.None;
        }
    }
}
