/*
 * Classifies every face of a picked solid or sheet body as having positive draft, negative draft,
 * requiring draft or crossing over, judged against a pull direction and a draft angle, and paints
 * each group in a colour the user can change. The user supplies a body and a direction by picking
 * or by tree selection; FocusInfoEvent records which input control is active, and
 * PickedEntityValidate, PickedEntities and OnTreeNodeSelected use that to route each pick. The OK
 * handler reads the grid's colour buttons into float arrays, empties and refills the four face
 * dictionaries through AnalyzeBody and AnalyzeFace, and writes the counts back into the grid.
 * ReDraw (display-list path) and Redraw_CoreProfile (shader path) draw each non-empty, checked
 * group with an Equal depth test and then the pull arrow. Many handlers delete the feature's
 * display list and refresh so that ReDraw rebuilds it from current state. End nulls the
 * dictionaries and colour arrays, so it must be the last call on an instance.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Web.UI;
using DRARINIX.MelveTor;
using DRARINIX.LorlaLio;
using DRARINIX.EnSuiteUIUtility;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using DRARINIX.CybeLor;
using PLMComponents.Parasolid.PK_.Unsafe;
using DRARINIX.Drivers;
using DRARINIX.OpenGL;
using OpenTK.Graphics.OpenGL;
using DRARINIX.DisplayUtility;
using DRARINIX.DisplayComponent;
using DRARINIX.MathUtil;
using DRARINIX.CADDocuments;
using DRARINIX.CoreProfileDisplayUtility;
using DRARINIX.TalviNix.CCECADControls;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// DRARINIX Draft Analysis Tool.
    /// This is the code behind for the DRARINIX Draft Analysis Feature Tool dialog.
    /// </summary>
    public partial class DRARINIXDraftAnalysis : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Which input control last reported focus through FocusInfoEvent. Its default value is
        /// Entity, the enum's zero, so picks go to the body until the direction control takes
        /// focus.
        /// </summary>
        private MouseFocusInfo mFocusInfo;

        /// <summary>
        /// Per-group visibility, toggled by the check boxes in grid rows 0 to 3. Both redraw paths
        /// skip a group whose flag is false, but the faces stay in their dictionary, so rechecking
        /// a row shows them again without a new analysis.
        /// </summary>
        bool bShowPositeFaces = true;
        bool bShowNegativeFaces = true;
        bool bShowDraftRequiredFaces = true;
        bool bShowCrossoverFaces = true;

        #region classProperties
        /// <summary>
        /// Pick Validation Checker Method
        /// </summary>
        public OnPickValidate PickValidate
        {
            // Hands the picking system PickedEntityValidate, which filters the candidate list
            // before a pick is accepted.
            get
            {
                return PickedEntityValidate;
            }
        }

        /// <summary>
        /// Composite Picked Entity Method.
        /// </summary>
        public OnPickSelected pickProperty
        {
            // Hands the picking system PickedEntities, which receives the accepted picks.
            get { return PickedEntities; }
        }
        #endregion

        #region DataMembers
        /// <summary>
        /// The body under analysis. It is set by Initialize when exactly one part qualifies, by a
        /// pick or by a tree selection. While it is null, EnableOkButton keeps OK disabled and no
        /// direction arrow is drawn.
        /// </summary>
        EntityItemNode m_SelectedEntity;

        /// <summary>
        /// Each dictionary maps a face id to the node that owns it. During one analysis a face
        /// lands in at most one dictionary. Dictionary.Add throws on a key that is already present,
        /// so all four must be emptied before the next analysis, which the OK handler does.
        /// </summary>
        Dictionary<int, EntityItemNode> positiveDraftFaces;
        Dictionary<int, EntityItemNode> negativeDraftFaces;
        Dictionary<int, EntityItemNode> requiresDraftFaces;
        Dictionary<int, EntityItemNode> crossOverFaces;

        /// <summary>
        /// RGBA values from 0 to 1 for each group. They start as four zeros, which is harmless
        /// because the dictionaries stay empty until the first OK, and SetColorData fills them
        /// before anything is drawn.
        /// </summary>
        float[] positiveFacesColor;
        float[] negativeFacesColor;
        float[] requiresFacesColor;
        float[] crossOverFacesColor;

        /// <summary>
        /// Backs the grid with three columns: Check (visibility), Faces (label plus count) and
        /// Color (a button cell). Row order must match the DRAFT_TYPE values, because the grid
        /// handlers cast the row index to that enum.
        /// </summary>
        DataTable schemaInfoTable = new DataTable("Schema Table");
        /// <summary>
        /// A single colour dialog is reused for every colour button. End disposes it.
        /// </summary>
        ColorDialog colorDlg = new ColorDialog();

        #endregion

        /// <summary>
        /// Builds the four empty result dictionaries and their colour arrays, then binds the table
        /// to the grid. PopulateGrid reaches into colorSchemeInfoGrid.Rows by index straight after
        /// adding each table row, so the DataSet must already be the grid's data source.
        /// </summary>
        public DRARINIXDraftAnalysis()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            negativeDraftFaces = new Dictionary<int, EntityItemNode>();
            positiveDraftFaces = new Dictionary<int, EntityItemNode>();
            requiresDraftFaces = new Dictionary<int, EntityItemNode>();
            crossOverFaces = new Dictionary<int, EntityItemNode>();

            positiveFacesColor = new float[4];
            negativeFacesColor = new float[4];
            requiresFacesColor = new float[4];
            crossOverFacesColor = new float[4];

            m_SelectedEntity = null;
            // OK stays disabled until EnableOkButton finds a body and a non-zero direction.
            okButton.Enabled = false;

            schemaInfoTable.Columns.Add("Check");
            schemaInfoTable.Columns.Add("Faces");
            schemaInfoTable.Columns.Add("Color");
            DataSet ds = new DataSet();
            ds.Tables.Add(schemaInfoTable);

            // The grid shows schemaInfoTable as its one band, through the DataSet.
            colorSchemeInfoGrid.DataSource = ds;

            PopulateGrid();
        }


        /// <summary>
        /// Implement the methods that render everything for the Feature Tool.
        /// </summary>
        public bool IsSupportedInCoreProfileMode()
        {
            // Returning true makes the shader-based Redraw_CoreProfile the drawing path in
            // core-profile mode.
            return true;
        }

        /// <summary>
        /// Draws the groups over the already rendered body. The current depth function is saved and
        /// replaced by Equal, so a coloured face passes only where its depth matches what is
        /// already in the depth buffer. That lets the colour lie on top of the shaded face.
        /// </summary>
        public void Redraw_CoreProfile()
        {
            int depthMode = GL.GetInteger(GetPName.DepthFunc);
            GL.DepthFunc(DepthFunction.Equal);

            // The cast assumes the display control implements ICoreProfileDisplayControl and that
            // its ModelSelection shader is a DRARINIXModelSelectionShader. The program stays
            // active while all four groups draw.
            var modelSelectionShader = (((CADDocument.DisplayControl as ICoreProfileDisplayControl).ShaderList[ShaderProgramCategory.ModelSelection]) as DRARINIXModelSelectionShader);
            modelSelectionShader.ActivateProgram();
            // These strip types for a body entity are passed to every DrawEntity call below.
            var stripTypes = CoreProfileUtility.GetStripTypesForEntity(ENTITYTYPE.BODY);


            /// Displays negative faces of the body in Red
            if (negativeDraftFaces.Count > 0 && bShowNegativeFaces)
            {
                // One colour uniform is set per group, and then each face is drawn through its
                // owning node's GL data object. The keys are first copied into a list, which is
                // indexed by position.
                modelSelectionShader.SetShaderColorUniform(negativeFacesColor[0], negativeFacesColor[1], negativeFacesColor[2], negativeFacesColor[3]);
                var negFaces = new List<int>(negativeDraftFaces.Keys);
                for (int i = 0; i < negFaces.Count; i++)
                {
                    negativeDraftFaces[negFaces[i]].OriginalDataObject.GLDataObject.DrawEntity(negFaces[i], stripTypes);
                }

                negFaces.Clear();

                negFaces = null;
            }
            /// Displays positive faces of the body in Green
            if (positiveDraftFaces.Count > 0 && bShowPositeFaces)
            {
                // Same pattern as the negative group, with the positive colour.
                modelSelectionShader.SetShaderColorUniform(positiveFacesColor[0], positiveFacesColor[1], positiveFacesColor[2], positiveFacesColor[3]);
                var posFaces = new List<int>(positiveDraftFaces.Keys);
                for (int i = 0; i < posFaces.Count; i++)
                {
                    positiveDraftFaces[posFaces[i]].OriginalDataObject.GLDataObject.DrawEntity(posFaces[i], stripTypes);
                }

                posFaces.Clear();

                posFaces = null;
            }

            /// Displays faces of the body which require addition of draft. Renders the faces in yellow.
            if (requiresDraftFaces.Count > 0 && bShowDraftRequiredFaces)
            {
                // Same pattern for faces that require draft.
                modelSelectionShader.SetShaderColorUniform(requiresFacesColor[0], requiresFacesColor[1], requiresFacesColor[2], requiresFacesColor[3]);
                var reqFaces = new List<int>(requiresDraftFaces.Keys);
                for (int i = 0; i < reqFaces.Count; i++)
                {
                    requiresDraftFaces[reqFaces[i]].OriginalDataObject.GLDataObject.DrawEntity(reqFaces[i], stripTypes);
                }

                reqFaces.Clear();

                reqFaces = null;
            }

            /// Displays faces of the body which require re creation of draft.
            if (crossOverFaces.Count > 0 && bShowCrossoverFaces)
            {
                // Crossover faces also go through RenderGeoFace before DrawEntity, unlike the
                // other three groups.
                modelSelectionShader.SetShaderColorUniform(crossOverFacesColor[0], crossOverFacesColor[1], crossOverFacesColor[2], crossOverFacesColor[3]);
                var drFaces = new List<int>(crossOverFaces.Keys);
                for (int i = 0; i < drFaces.Count; i++)
                {
                    crossOverFaces[drFaces[i]].RenderGeoFace(drFaces[i]);
                    crossOverFaces[drFaces[i]].OriginalDataObject.GLDataObject.DrawEntity(drFaces[i], stripTypes);
                }

                drFaces.Clear();

                drFaces = null;
            }

            // The arrow is drawn before the saved depth function is restored, so it also draws
            // while Equal is in effect. The cast back works because GetInteger returned the enum's
            // own value.
            ShowDirectionArrowCoreProfile();
            GL.DepthFunc((DepthFunction)depthMode);
        }

        /// <summary>
        /// Fixed-function path. It records everything into a display list keyed by the feature
        /// node's id. An existing list is deleted first, and the handlers that change colours,
        /// visibility, direction or results delete the list too, so this method runs again and
        /// rebuilds it.
        /// </summary>
        public void ReDraw()
        {
            var newNodeID = m_featureDisplayNode.m_NodeID;

            if (GlUtility.IsGLList(newNodeID))
            {
                GlUtility.DeleteGLList(newNodeID);
            }

            GlUtility.CreateNewList(newNodeID);
            // Attribute state is pushed before the material and depth changes and popped after the
            // faces, so they do not leak out of the list.
            gl.PushAttrib(2903);

            if (negativeDraftFaces.Count > 0 && bShowNegativeFaces)
            {
                // The group colour becomes the ambient material for front faces. DepthFunc Equal
                // is set again for each face inside the loop.
                gl.Materialfv(gl.FRONT, gl.AMBIENT, new float[] { negativeFacesColor[0], negativeFacesColor[1], negativeFacesColor[2], negativeFacesColor[3] });

                var negFaces = new List<int>(negativeDraftFaces.Keys);
                for (int i = 0; i < negFaces.Count; i++)
                {
                    gl.DepthFunc(gl.EQUAL);
                    negativeDraftFaces[negFaces[i]].RenderGeoFace(negFaces[i]);
                }

                negFaces.Clear();

                negFaces = null;
            }

            // Same pattern as the negative group, with the positive colour.
            if (positiveDraftFaces.Count > 0 && bShowPositeFaces)
            {
                gl.Materialfv(gl.FRONT, gl.AMBIENT, new float[] { positiveFacesColor[0], positiveFacesColor[1], positiveFacesColor[2], positiveFacesColor[3] });
                var posFaces = new List<int>(positiveDraftFaces.Keys);
                for (int i = 0; i < posFaces.Count; i++)
                {
                    gl.DepthFunc(gl.EQUAL);
                    positiveDraftFaces[posFaces[i]].RenderGeoFace(posFaces[i]);
                }

                posFaces.Clear();

                posFaces = null;
            }

            // Same pattern for faces that require draft.
            if (requiresDraftFaces.Count > 0 && bShowDraftRequiredFaces)
            {
                gl.Materialfv(gl.FRONT, gl.AMBIENT, new float[] { requiresFacesColor[0], requiresFacesColor[1], requiresFacesColor[2], requiresFacesColor[3] });
                var reqFaces = new List<int>(requiresDraftFaces.Keys);
                for (int i = 0; i < reqFaces.Count; i++)
                {
                    gl.DepthFunc(gl.EQUAL);
                    requiresDraftFaces[reqFaces[i]].RenderGeoFace(reqFaces[i]);
                }

                reqFaces.Clear();

                reqFaces = null;
            }
            // Same pattern for crossover faces. Here only RenderGeoFace is used, as for the other
            // groups on this path.
            if (crossOverFaces.Count > 0 && bShowCrossoverFaces)
            {
                gl.Materialfv(gl.FRONT, gl.AMBIENT, new float[] { crossOverFacesColor[0], crossOverFacesColor[1], crossOverFacesColor[2], crossOverFacesColor[3] });


                var drFaces = new List<int>(crossOverFaces.Keys);
                for (int i = 0; i < drFaces.Count; i++)
                {
                    gl.DepthFunc(gl.EQUAL);
                    crossOverFaces[drFaces[i]].RenderGeoFace(drFaces[i]);
                }

                drFaces.Clear();

                drFaces = null;
            }
            gl.PopAttrib();
            // If the direction control does not draw its own flip arrow (returns false), the plain
            // arrow is drawn here. Either way the arrow is recorded inside the display list.
            if (!pullDirectionCtrl.ShowFlipArrow())
            {
                ShowDirectionArrow();
            }

            GlUtility.EndList();
        }

        /// <summary>
        /// Sets up the dialog when the feature starts. It docks the dialog, focuses the body
        /// control, creates the display node, configures the angle editor from the document's units
        /// and precision, and pre-selects a body when exactly one qualifies.
        /// </summary>
        public void Initialize()
        {
            Dock = System.Windows.Forms.DockStyle.Fill;

            bodyPickCtrl.Focus();
            CreateFeatureDisplayNode();

            int doc_Precession = CADDocument.GetDocumentPrecession();
            // Builds the editor mask: five integer digits plus one decimal digit per unit of
            // document precision. For example, precision 3 gives "nnnnn.nnn".
            string label = "nnnnn.";
            for (int i = 0; i < doc_Precession; i++)
            {
                label = label + "n";
            }

            draftAngleNumericSpinControl.ultraNumericEditor1.NumericType = NumericType.Double;
            draftAngleNumericSpinControl.ultraNumericEditor1.MaskInput = label;
            // These editor limits of plus or minus 2147483647 replace the designer's plus or minus
            // 360 on the control, and the step becomes 1.
            draftAngleNumericSpinControl.ultraNumericEditor1.MinValue = -2147483647;
            draftAngleNumericSpinControl.ultraNumericEditor1.MaxValue = 2147483647;
            draftAngleNumericSpinControl.Increment = 1;
            // The default draft is 3 in degrees, or 0.052 in radians. AnalyzeFace converts 0.052
            // rad to about 2.98 degrees.
            if (this.CADDocument.GetDocumentAngularDisplayUnit() == CCEANGULARUNITS.CCEANGULARUNITS_DEG)
            {
                draftAngleNumericSpinControl.AngularUnits = AngularUnits.Degree;
                draftAngleNumericSpinControl.Value = 3;
            }
            else
            {
                draftAngleNumericSpinControl.AngularUnits = AngularUnits.Radian;
                draftAngleNumericSpinControl.Value = 0.052;
            }
            // Editing the angle re-runs EnableOkButton.
            draftAngleNumericSpinControl.ultraNumericEditor1.ValueChanged += new EventHandler(ultraNumericEditor1_ValueChanged);

            // Collects the part nodes of the document. Only those whose data subtype is Sheets or
            // Solids become candidates for automatic selection.
            var filterNodes = new List<UnifiedInterop.NODETYPE>(1);

            filterNodes.Add(UnifiedInterop.NODETYPE.ASMOCCTREEPART);
            var nodes = CADDocument.GetNodesOfTypes(filterNodes);

            filterNodes.Clear();
            Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE>.Enumerator enm = nodes.GetEnumerator();

            List<EntityItemNode> selectionList = new List<EntityItemNode>();
            while (enm.MoveNext() == true)
            {

                EntityItemNode tempNode = enm.Current.Key as EntityItemNode;

                if (((tempNode.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Sheets) ||
                   (tempNode.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Solids)))
                {
                    selectionList.Add(tempNode);
                }
            }

            // Exactly one candidate is picked automatically. With zero or several, the body
            // control's filter switches to KEYSTROKE_EDITOR_PARTS and SetNextFocusTo is called, so
            // the user must choose.
            if (selectionList.Count == 1)
            {
                m_SelectedEntity = selectionList[0];

                bodyPickCtrl.SetPickedEntity(m_SelectedEntity);
            }
            else
            {
                bodyPickCtrl.PickFilter = PICKFILTER.KEYSTROKE_EDITOR_PARTS;
                bodyPickCtrl.SetNextFocusTo();
            }

            // The temporary lists are emptied. Only m_SelectedEntity keeps the chosen node.
            selectionList.Clear();

            nodes.Clear();
        }

        /// <summary>
        /// Removes the Current Feature Display Node from the Redraw List.
        /// </summary>
        private void RemoveNodeFromRedraw()
        {
            // That should cover our rendering needs.
            Document.RefreshDisplay();
        }

        /// <summary>
        /// Cleanup that occurs when the dialog closes.
        /// </summary>
        public void End()
        {
            // Teardown order: the results are cleared and then the fields nulled, the colour
            // dialog is disposed, the display node is cleared and GL settings are switched off.
            // Afterwards any call that touches the dictionaries or colour arrays would fail, so no
            // redraw or analysis may follow.
            m_SelectedEntity = null;

            ClearDraftFacesList();

            positiveDraftFaces = null;
            negativeDraftFaces = null;
            requiresDraftFaces = null;
            crossOverFaces = null;

            colorDlg.Dispose();
            colorDlg = null;

            positiveFacesColor = null;
            negativeFacesColor = null;
            requiresFacesColor = null;
            crossOverFacesColor = null;

            ClearFeatureDisplayNode();
            GlUtility.GLSettingsOFF();
        }

        /// <summary>
        /// Identification method for returning the type of the current feature tool.
        /// </summary>
        /// <returns></returns>
        public string GetFeatureName()
        {
            // This identifier string is returned for the feature tool.
            return "DRARINIXDraftAnalysis";
        }

        /// <summary>
        /// Is there a UI or do we just run the Feature?
        /// </summary>
        /// <returns></returns>
        public bool HasUI()
        {
            // True, so the host shows this dialog instead of running the feature directly.
            return true;
        }

        /// <summary>
        /// By default, should the feature dialog be docked.
        /// </summary>
        /// <returns></returns>
        public bool IsFeatureUIDocked()
        {
            // False, so the dialog is not docked by default.
            return false;
        }

        /// <summary>
        /// Gets the default height of the dialog.
        /// </summary>
        /// <returns></returns>
        public int GetFeatureUIHeight()
        {
            // Default height in pixels, a little taller than the 291 set in the designer.
            return 310;
        }

        /// <summary>
        /// OK Button control from FeatureUI. Can override.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            // The order matters here. Colours are read from the grid first, and old results are
            // cleared because re-adding a face id would throw. Then the analysis runs, the counts
            // are written, and the display list is deleted so ReDraw rebuilds it with the new
            // results. OK is disabled again until an input changes.
            SetColorData();
            ClearDraftFacesList();
            PerformDraftAnalysis();
            SetAnalysisResultCount();

            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }

            Document.RefreshDisplay();

            this.okButton.Enabled = false;
        }

        /// <summary>
        /// Reads the Color column (cell 2) of rows 0 to 3, in DRAFT_TYPE order, and scales each
        /// byte by 255. Alpha is always forced to 1. For example, the default Color.Orange (255,
        /// 165, 0) becomes 1, about 0.647, 0, 1.
        /// </summary>
        private void SetColorData()
        {
            positiveFacesColor[0] = colorSchemeInfoGrid.Rows[0].Cells[2].ButtonAppearance.BackColor.R / 255f; 
            positiveFacesColor[1] = colorSchemeInfoGrid.Rows[0].Cells[2].ButtonAppearance.BackColor.G / 255f; 
            positiveFacesColor[2] = colorSchemeInfoGrid.Rows[0].Cells[2].ButtonAppearance.BackColor.B / 255f; 
            positiveFacesColor[3] = 1f;

            negativeFacesColor[0] = colorSchemeInfoGrid.Rows[1].Cells[2].ButtonAppearance.BackColor.R / 255f; 
            negativeFacesColor[1] = colorSchemeInfoGrid.Rows[1].Cells[2].ButtonAppearance.BackColor.G / 255f; 
            negativeFacesColor[2] = colorSchemeInfoGrid.Rows[1].Cells[2].ButtonAppearance.BackColor.B / 255f; 
            negativeFacesColor[3] = 1f;

            requiresFacesColor[0] = colorSchemeInfoGrid.Rows[2].Cells[2].ButtonAppearance.BackColor.R / 255f; 
            requiresFacesColor[1] = colorSchemeInfoGrid.Rows[2].Cells[2].ButtonAppearance.BackColor.G / 255f; 
            requiresFacesColor[2] = colorSchemeInfoGrid.Rows[2].Cells[2].ButtonAppearance.BackColor.B / 255f; 
            requiresFacesColor[3] = 1f;

            crossOverFacesColor[0] = colorSchemeInfoGrid.Rows[3].Cells[2].ButtonAppearance.BackColor.R / 255f; 
            crossOverFacesColor[1] = colorSchemeInfoGrid.Rows[3].Cells[2].ButtonAppearance.BackColor.G / 255f; 
            crossOverFacesColor[2] = colorSchemeInfoGrid.Rows[3].Cells[2].ButtonAppearance.BackColor.B / 255f; 
            crossOverFacesColor[3] = 1f;
        }

        private void PerformDraftAnalysis()
        {
            // Each component is parsed from the direction control's text with the current culture.
            // EnableOkButton keeps OK disabled while any component is empty, so empty text does
            // not reach this point.
            double[] pullDirection = new double[3];
            pullDirection[0] = System.Convert.ToDouble(pullDirectionCtrl.X_Direction.ToString());
            pullDirection[1] = System.Convert.ToDouble(pullDirectionCtrl.Y_Direction.ToString());
            pullDirection[2] = System.Convert.ToDouble(pullDirectionCtrl.Z_Direction.ToString());

            AnalyzeBody(m_SelectedEntity.GetOriginalBody(), pullDirection);
        }

        /// <summary>
        /// Gets the list of faces of the given body and iterates the face list for analysis.
        /// </summary>
        /// <param name="bodyId">Body ID for which Draft analysis to be performed</param>
        /// <param name="pullDirection">User specified pull direction for analysis</param>
        private void AnalyzeBody(int bodyId, double[] pullDirection)
        {
            // PsUtility fills the face list of the body by reference. Each face is then classified
            // on its own, and faces matching no rule stay out of every group.
            List<int> faceIDList = new List<int>();
            PsUtility.GetFaceList(bodyId, ref faceIDList);

            for (int i = 0; i < faceIDList.Count; i++)
            {
                AnalyzeFace(faceIDList[i], pullDirection);
            }

            faceIDList.Clear();
        }

        /// <summary>
        /// Gets the tessellation points of the face and performs the draft analysis by finding the
        /// angle between the tessellation vectors and the user specified pull direction.
        /// </summary>
        /// <param name="faceId">Face ID to analyze</param>
        /// <param name="pullDirection">User specified pull direction for analysis</param>
        private void AnalyzeFace(int faceId, double[] pullDirection)
        {
            // Tessellates the face at VERY_FINE density into a point list and a normal list. If
            // the two counts differ, the face is skipped and ends up in no group. Each angle below
            // is taken from an entry of the first list against the pull direction; the normal list
            // is used only for the count check.
            ArrayList normalVectorList = new ArrayList();
            ArrayList pointsVectorList = PsUtility.GetTopologyTessiliatedPoints(new TOPOL_t[] { (TOPOL_t)faceId },
                DRARINIXCloudPntDensity.VERY_FINE, ref normalVectorList, true);
            if (pointsVectorList.Count != normalVectorList.Count)
            {
                return;
            }

            bool positiveDraftFound = false;
            bool negativeDraftFound = false;
            bool requiresDraftFound = false;

            // Draft angle in user specified unit
            double draftAngle = System.Convert.ToDouble(draftAngleNumericSpinControl.Value.ToString());

            if (draftAngleNumericSpinControl.AngularUnits == AngularUnits.Radian)
                draftAngle = draftAngle * (180 / Math.PI);

            for (int i = 0; i < pointsVectorList.Count; i++)
            {
                // The angle is converted to degrees and rounded to 11 decimals, so that values a
                // tiny rounding error away from an exact bound compare equal to it.
                double angle = (Vector.FindAngleBtwn2Vect((double[])pointsVectorList[i],
                    pullDirection) * (180 / (Math.PI)));
                
                angle = Math.Round(angle, 11);

                // For draft angle d, each sample sets one flag. Below 90 minus d is positive,
                // above 90 is negative, and from just above 90 minus d up to 90 needs draft. With
                // d = 3: 80 is positive, 95 is negative and 88 needs draft. A sample of exactly 87
                // sets no flag.
                if (angle < (90 - draftAngle))
                {
                    positiveDraftFound = true;
                }
                else if (angle > 90)
                {
                    negativeDraftFound = true;
                }
                else if ((angle <= 90) && (angle > (90 - draftAngle)))
                {
                    requiresDraftFound = true;
                }

            }

            // The face result comes from the combined flags. Positive with negative, or negative
            // with requires, makes a crossover. Otherwise positive wins, then negative, then
            // requires. For example, samples of 80 and 95 give a crossover, while 80 and 88 give
            // positive. A face that sets no flag is not stored.
            EntityItemNode node = this.m_SelectedEntity;
            if ((positiveDraftFound && negativeDraftFound) ||
                (negativeDraftFound && requiresDraftFound))
            {
                crossOverFaces.Add(faceId, node);
            }
            else if (positiveDraftFound)
            {
                positiveDraftFaces.Add(faceId, node);
            }
            else if (negativeDraftFound)
            {
                negativeDraftFaces.Add(faceId, node);
            }
            else if (requiresDraftFound)
            {
                requiresDraftFaces.Add(faceId, node);
            }

        }

        /// <summary>
        /// Empties all four groups but keeps the dictionaries. It runs before each analysis, when a
        /// control's data is cleared, and in End.
        /// </summary>
        private void ClearDraftFacesList()
        {
            positiveDraftFaces.Clear();
            negativeDraftFaces.Clear();
            requiresDraftFaces.Clear();
            crossOverFaces.Clear();
        }

        /// <summary>
        /// Overloaded onCancelButtonClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeButton_Click(object sender, System.EventArgs e)
        {
            // Cancel Button resets without creating anything.
            DRARINIX.CADDocuments.Document doc = this.Document as DRARINIX.CADDocuments.Document;
            // Shared by the Cancel button and the header's close button. If Document is not this
            // Document type, the click does nothing.
            if (doc != null)
            {
                doc.ResetFeature();
            }
        }

        /// <summary>
        /// Sets the variable that determines which point association happens on pick based on 
        /// sender PickCtrl.
        /// </summary>
        /// <param name="sender">PickCtrl (Body) or DirectionCtrl (Points).</param>
        /// <param name="info">"Entity" for PickCtrl. "Direction" for DirectionCtrl.</param>
        private void FocusInfoEvent(object sender, object info)
        {
            // The info string comes from the control that took focus. Values other than "Entity"
            // and "Direction" leave the current routing unchanged.
            switch (info.ToString())
            {
                case "Entity":
                    mFocusInfo = MouseFocusInfo.Entity;
                    break;
                case "Direction":
                    mFocusInfo = MouseFocusInfo.PullDirection;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets the colour array named by the picker's Name from its colour, with alpha fixed at 1.
        /// An unknown name changes no array, but the display list is still dropped and the display
        /// refreshed.
        /// </summary>
        private void ColorChanged(object sender, System.EventArgs e)
        {
            UltraColorPicker picker = sender as UltraColorPicker;

            float[] returnColor = new float[4];
            returnColor[0] = ((float)(picker.Color.R)) / 255;
            returnColor[1] = ((float)(picker.Color.G)) / 255;
            returnColor[2] = ((float)(picker.Color.B)) / 255;
            returnColor[3] = 1;

            switch (picker.Name)
            {
                case "positiveDraftColorPicker":
                    positiveFacesColor = returnColor;
                    break;

                case "negativeColorPicker":
                    negativeFacesColor = returnColor;
                    break;

                case "requiresColorPicker":
                    requiresFacesColor = returnColor;
                    break;

                case "crossOverFacesColorPicker":
                    crossOverFacesColor = returnColor;
                    break;
            }

            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }

            Document.RefreshDisplay();
        }

        /// <summary>
        /// Filters candidates in place before a pick is accepted. With direction focus, the
        /// direction control does the filtering. With entity focus, it keeps only pairs whose id
        /// equals the node's original body and whose node is a sheet or solid, so picking a face or
        /// edge of a body is dropped.
        /// </summary>
        public void PickedEntityValidate(ref ArrayList pickedents)
        {
            // Trapped the point association on the DirectionCtrl.
            if (mFocusInfo == MouseFocusInfo.PullDirection)
            {
                pullDirectionCtrl.PickValidate(ref pickedents);
            }
            else if (mFocusInfo == MouseFocusInfo.Entity)
            {
                ArrayList enabledList = new ArrayList();
                for (int i = 0; i < pickedents.Count; i++)
                {
                    Pair choice = ((Pair)pickedents[i]);
                    EntityItemNode node = choice.Second as EntityItemNode;
                    if (node != null)
                        if (Convert.ToInt32(choice.First) == node.GetOriginalBody())
                            if (node.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Sheets ||
                                node.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Solids)
                                enabledList.Add(pickedents[i]);
                }

                // The caller's list is refilled in place from a copy, because the caller reads the
                // same ArrayList through the ref parameter.
                pickedents.Clear();
                pickedents.AddRange((ArrayList)enabledList.Clone());

                enabledList.Clear();
            }
        }

        /// <summary>
        /// Only the first accepted pick is used. Entity focus stores its node as the body (a
        /// non-node clears it). Direction focus passes the whole pair to the direction control and
        /// drops the display list so the arrow is redrawn. The method always returns false.
        /// </summary>
        public bool PickedEntities(PickEventArgs e)
        {
            Pair choice = new Pair();

            if (e.PsIDs.Count > 0)
            {
                choice = e.PsIDs[0] as Pair;

                switch (mFocusInfo)
                {
                    case MouseFocusInfo.Entity:
                        m_SelectedEntity = choice.Second as EntityItemNode;

                        if (m_SelectedEntity != null)
                            bodyPickCtrl.SetPickedEntity(m_SelectedEntity);

                        break;

                    case MouseFocusInfo.PullDirection:
                        pullDirectionCtrl.SetPickedEntity(choice);

                        if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                        {
                            GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
                        }
                        break;
                }

                // OK is re-evaluated after every pick, whichever control received it.
                EnableOkButton();
            }
            return false;
        }

        private void EnableOkButton()
        {
            // Enables OK only when a body node is set, the body text is not empty, and every
            // direction component is non-empty and not all three the literal text "0". The test is
            // on exact text, so "0.0" in every box still counts as a direction.
            if (m_SelectedEntity == null || bodyPickCtrl.Pick_Text == string.Empty || pullDirectionCtrl.X_Direction == string.Empty ||
                pullDirectionCtrl.Y_Direction == string.Empty || pullDirectionCtrl.Z_Direction == string.Empty ||
                (pullDirectionCtrl.X_Direction == "0" && pullDirectionCtrl.Y_Direction == "0" &&
                 pullDirectionCtrl.Z_Direction == "0"))
            {
                okButton.Enabled = false;
            }
            else
            {
                okButton.Enabled = true;
            }
        }

        /// <summary>
        /// Flipping the direction changes how the arrow looks, so the display list is dropped and
        /// the display refreshed. OK is re-checked as well.
        /// </summary>
        private void FlipEvent(object sender, System.EventArgs e)
        {
            EnableOkButton();
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
            Document.RefreshDisplay();
        }

        private void ultraNumericEditor1_ValueChanged(object sender, EventArgs e)
        {
            // Any change to the angle editor re-checks OK.
            EnableOkButton();
        }

        private void InfoValueChangedEvent(object sender, EventArgs e)
        {
            // Raised by either pick control when its value changes. It only re-checks OK.
            EnableOkButton();
        }
        /// <summary>
        /// Shows the direction arrow when user change the pull direction or select the entity .
        /// </summary>
        private void ShowDirectionArrow()
        {
            // Draws the pull arrow at the centre of the body's bounding box, with the same
            // direction guards as EnableOkButton. Each centre coordinate is min + (max - min) / 2;
            // for example, x from 10 to 30 gives 20. The direction is normalised before drawing.
            if (m_SelectedEntity != null)
            {
                if (pullDirectionCtrl.X_Direction == string.Empty ||
                    pullDirectionCtrl.Y_Direction == string.Empty ||
                    pullDirectionCtrl.Z_Direction == string.Empty)
                    return;
                if (pullDirectionCtrl.X_Direction == "0" && pullDirectionCtrl.Y_Direction == "0" &&
                    pullDirectionCtrl.Z_Direction == "0")
                    return;
                Box3D box = new Box3D();
                box = m_SelectedEntity.GetNodeBoundingBox();
                double[] Direction;
                Direction = pullDirectionCtrl.GetDirection();

                double[] Point3d = new double[3] {(box.xmin + ((box.xmax - box.xmin) / 2)) ,
                                                 (box.ymin + ((box.ymax - box.ymin) / 2)) ,
                                                (box.zmin + ((box.zmax - box.zmin) / 2))
                                                };
                GlUtility.GlSettingsON();
                Vector.Normalize(ref Direction);
                GlUtility.DrawArrow(Point3d, Direction, true, 100);
                GlUtility.GLSettingsOFF();
            }
        }

        /// <summary>
        /// Shows the direction arrow when user change the pull direction or select the entity .
        /// </summary>
        private void ShowDirectionArrowCoreProfile()
        {
            // Core-profile version of the arrow, with the same guards and the same bounding-box
            // centre. It builds the shader inputs from the control's matrices, viewport and
            // shaders, and a view transform from the current eye, target and up vectors.
            if (m_SelectedEntity == null)
                return;

            if (pullDirectionCtrl.X_Direction == string.Empty ||
                pullDirectionCtrl.Y_Direction == string.Empty ||
                pullDirectionCtrl.Z_Direction == string.Empty)
                return;

            if (pullDirectionCtrl.X_Direction == "0" && pullDirectionCtrl.Y_Direction == "0" &&
                pullDirectionCtrl.Z_Direction == "0")
                return;

            Box3D box = new Box3D();
            box = m_SelectedEntity.GetNodeBoundingBox();
            double[] Direction;
            Direction = pullDirectionCtrl.GetDirection();
            Vector.Normalize(ref Direction);
            double[] Point3d = new double[3] {(box.xmin + ((box.xmax - box.xmin) / 2)) ,
                                                 (box.ymin + ((box.ymax - box.ymin) / 2)) ,
                                                (box.zmin + ((box.zmax - box.zmin) / 2))
                                                };
            var coreProfileControl = (Document as CADDocumentBase).DisplayControl as CoreProfileGLControl;

            var shaders = new CoreProfileUtility.ShaderInputs();
            // The MVP matrix is ModelView times Projection, the order these OpenTK matrices are
            // multiplied in here.
            shaders.mvpMat = coreProfileControl.ModelViewMatrix * coreProfileControl.ProjectionMatrix;
            shaders.viewport = new OpenTK.Vector4(0, 0, coreProfileControl.Width, coreProfileControl.Height);
            shaders.shaderList = coreProfileControl.ShaderList;

            double[] eye = new double[3];
            double[] point = new double[3];
            double[] up = new double[3];

            coreProfileControl.GetCurrentTransformation(ref eye, ref point, ref up);
            var viewTransform = new ScreenTransforms(eye, point, up);

            // Draws a blue arrow (RGBA 0, 0, 1, 1) with magnitude 1.5 only when the direction
            // control did not draw its own flip arrow.
            if (!pullDirectionCtrl.ShowFlipArrowCoreProfile(coreProfileControl, shaders))
            {
                float[] arrowColour = new float[4];
                arrowColour[0] = 0f;
                arrowColour[1] = 0f;
                arrowColour[2] = 1f;
                arrowColour[3] = 1f;
                float arrowMag = 1.5f;
                CoreProfileUtility.DrawArrowCoreProfile(viewTransform, shaders, Point3d, Direction, true, 100, arrowColour, arrowMag);
            }
        }

        /// <summary>
        /// Used to set the current entity and pull direction if GUI pickable input is used.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="node"></param>
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            // Returns false straight away when nothing is selected in the tree. Otherwise the node
            // type and the current focus decide what the selection sets.
            if (this.CADDocument.GetTree().SelectedNodes.Count == 0) return false;

            bool isEntitySelected = false;
            // Ensure selection direction based on UI.
            var smtNode = node as DRARINIXTreeNode;
            var nodeType = smtNode.GetNodeType();
            switch (nodeType)
            {
                // A part node counts only with entity focus, and only if it is a sheet or solid.
                // Any other subtype clears the body, which disables OK.
                case UnifiedInterop.NODETYPE.ASMOCCTREEPART:
                    if (mFocusInfo == MouseFocusInfo.Entity)
                    {
                        m_SelectedEntity = smtNode as EntityItemNode;

                        if (m_SelectedEntity.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Sheets ||
                            m_SelectedEntity.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Solids)
                        {
                            bodyPickCtrl.SetPickedEntity(m_SelectedEntity);
                            isEntitySelected = true;
                        }
                        else
                        {
                            m_SelectedEntity = null;
                        }
                    }
                    break;

                // Axis nodes count only with direction focus. They are wrapped in a pair of node
                // id and node, the same shape a viewport pick produces. Any other node type, or a
                // mismatched focus, changes nothing.
                case UnifiedInterop.NODETYPE.REFAXES:
                case UnifiedInterop.NODETYPE.OFFSETREFAXES:
                    if (mFocusInfo == MouseFocusInfo.PullDirection)
                    {
                        Pair temp = new Pair(
                            (int)(smtNode as DisplayItemNode).m_NodeID, node);

                        pullDirectionCtrl.SetPickedEntity(temp);

                        if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                        {
                            GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
                        }
                    }
                    break;
            }
            // OK is re-checked whether or not anything was accepted.
            EnableOkButton();

            // When a body was accepted, the document's selection is replaced by that node paired
            // with -1. The method returns true only in that case.
            if (isEntitySelected)
            {
                CADDocument.ClearSelectedEntities();
                CADDocument.AddSelectedEntity(new Pair(-1, node));
            }

            return isEntitySelected;
        }

        public void OnTreeLostFocus()
        {

        }

        /// <summary>
        /// Is Called when the clear button is pressed .Clear method is called to clear the controls
        /// </summary>
        /// <param name="sender"></param>
        private void CADCtrl_OnDataClearEvent(object sender)
        {
            // Runs when either control's clear button is used. It clears the document and tree
            // selection, disables OK, drops the display list and the results, then refreshes.
            // m_SelectedEntity and the counts shown in the grid stay as they were until the next
            // pick or OK.
            CADDocument.ClearSelectedEntities();
            CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
            okButton.Enabled = false;

            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }

            ClearDraftFacesList();

            CADDocument.RefreshDisplay();
        }

        /// <summary>
        /// Returns the label shown in the grid for a draft type. A value outside the four types
        /// gives an empty string.
        /// </summary>
        private string GetEnumString(DRAFT_TYPE type)
        {
            string returnString = string.Empty;

            switch (type)
            {
                case DRAFT_TYPE.POSITIVE_DRAFT:
                    returnString = "Having Positive Draft";
                    break;

                case DRAFT_TYPE.NEGATIVE_DRAFT:
                    returnString = "Having Negative Draft";
                    break;

                case DRAFT_TYPE.REQUIRES_DRAFT:
                    returnString = "Requiring Draft";
                    break;

                case DRAFT_TYPE.CROSSOVER:
                    returnString = "Crossing Over";
                    break;
            }

            return returnString;
        }

        /// <summary>
        /// Adds four checked rows in DRAFT_TYPE order with default colours green, red, yellow and
        /// orange. Each colour is set on both the button and the cell appearance. The Color column
        /// of the table stays empty, so the colour lives only in the cell appearance, where
        /// SetColorData reads it.
        /// </summary>
        private void PopulateGrid()
        {
            DataRow row = schemaInfoTable.NewRow();
            row[schemaInfoTable.Columns[0]] = true;
            row[schemaInfoTable.Columns[1]] = GetEnumString(DRAFT_TYPE.POSITIVE_DRAFT);
            schemaInfoTable.Rows.Add(row);
            this.colorSchemeInfoGrid.Rows[0].Cells[2].ButtonAppearance.BackColor = Color.Green;
            this.colorSchemeInfoGrid.Rows[0].Cells[2].Appearance.BackColor = Color.Green;


            row = schemaInfoTable.NewRow();
            row[schemaInfoTable.Columns[0]] = true;
            row[schemaInfoTable.Columns[1]] = GetEnumString(DRAFT_TYPE.NEGATIVE_DRAFT);
            schemaInfoTable.Rows.Add(row);
            this.colorSchemeInfoGrid.Rows[1].Cells[2].ButtonAppearance.BackColor = Color.Red;
            this.colorSchemeInfoGrid.Rows[1].Cells[2].Appearance.BackColor = Color.Red;


            row = schemaInfoTable.NewRow();
            row[schemaInfoTable.Columns[0]] = true;
            row[schemaInfoTable.Columns[1]] = GetEnumString(DRAFT_TYPE.REQUIRES_DRAFT);
            schemaInfoTable.Rows.Add(row);
            this.colorSchemeInfoGrid.Rows[2].Cells[2].ButtonAppearance.BackColor = Color.Yellow;
            this.colorSchemeInfoGrid.Rows[2].Cells[2].Appearance.BackColor = Color.Yellow;

            row = schemaInfoTable.NewRow();
            row[schemaInfoTable.Columns[0]] = true;
            row[schemaInfoTable.Columns[1]] = GetEnumString(DRAFT_TYPE.CROSSOVER);
            schemaInfoTable.Rows.Add(row);
            this.colorSchemeInfoGrid.Rows[3].Cells[2].ButtonAppearance.BackColor = Color.Orange;
            this.colorSchemeInfoGrid.Rows[3].Cells[2].Appearance.BackColor = Color.Orange;
        }

        /// <summary>
        /// Converts a colour to RGBA values from 0 to 1, keeping the colour's own alpha. For
        /// example, Color.Red becomes 1, 0, 0, 1. An empty colour returns null.
        /// </summary>
        private float[] GetRGBA(Color clr)
        {
            if (clr.IsEmpty)
                return null;

            float[] color = new float[4];

            color[0] = (float)clr.R / 255f;
            color[1] = (float)clr.G / 255f;
            color[2] = (float)clr.B / 255f;
            color[3] = (float)clr.A / 255f;

            return color;
        }

        /// <summary>
        /// Each Faces cell shows the label with its face count in brackets, for example "Having
        /// Positive Draft (12)". A group with no faces shows the plain label.
        /// </summary>
        private void SetAnalysisResultCount()
        {
            if (positiveDraftFaces.Count > 0)
            {
                string returnString = string.Format("{0} ({1})", GetEnumString(DRAFT_TYPE.POSITIVE_DRAFT), positiveDraftFaces.Count.ToString());
                this.colorSchemeInfoGrid.Rows[0].Cells[1].Value = returnString;
            }
            else
            {
                this.colorSchemeInfoGrid.Rows[0].Cells[1].Value = GetEnumString(DRAFT_TYPE.POSITIVE_DRAFT);
            }

            if (negativeDraftFaces.Count > 0)
            {
                string returnString = string.Format("{0} ({1})", GetEnumString(DRAFT_TYPE.NEGATIVE_DRAFT), negativeDraftFaces.Count.ToString());
                this.colorSchemeInfoGrid.Rows[1].Cells[1].Value = returnString;
            }
            else
            {
                this.colorSchemeInfoGrid.Rows[1].Cells[1].Value = GetEnumString(DRAFT_TYPE.NEGATIVE_DRAFT);
            }

            if (requiresDraftFaces.Count > 0)
            {
                string returnString = string.Format("{0} ({1})", GetEnumString(DRAFT_TYPE.REQUIRES_DRAFT), requiresDraftFaces.Count.ToString());
                this.colorSchemeInfoGrid.Rows[2].Cells[1].Value = returnString;
            }
            else
            {
                this.colorSchemeInfoGrid.Rows[2].Cells[1].Value = GetEnumString(DRAFT_TYPE.REQUIRES_DRAFT);
            }

            if (crossOverFaces.Count > 0)
            {
                string returnString = string.Format("{0} ({1})", GetEnumString(DRAFT_TYPE.CROSSOVER), crossOverFaces.Count.ToString());
                this.colorSchemeInfoGrid.Rows[3].Cells[1].Value = returnString;
            }
            else
            {
                this.colorSchemeInfoGrid.Rows[3].Cells[1].Value = GetEnumString(DRAFT_TYPE.CROSSOVER);
            }
        }

        /// <summary>
        /// Handles only the Color button column. The dialog starts at the cell's current colour. If
        /// the user confirms, both cell appearances take the new colour. Either way, the row's
        /// colour array is set to the resulting colour, and the display list is dropped so ReDraw
        /// uses it.
        /// </summary>
        private void colorSchemeInfoGrid_ClickCellButton(object sender, CellEventArgs e)
        {
            if (e.Cell.StyleResolved == ColumnStyle.Button)
            {
                colorDlg.FullOpen = true;
                colorDlg.Color = e.Cell.ButtonAppearance.BackColor;
                Color old = colorDlg.Color;

                float[] selectedColor = GetRGBA(old);

                if (colorDlg.ShowDialog() == DialogResult.OK)
                {
                    Color newColor = colorDlg.Color;
                    e.Cell.ButtonAppearance.BackColor = newColor;
                    e.Cell.Appearance.BackColor = newColor;
                    selectedColor = GetRGBA(newColor);
                }

                // Row index to group works because rows were added in DRAFT_TYPE order and their
                // order must stay that way.
                switch ((DRAFT_TYPE)e.Cell.Row.Index)
                {
                    case DRAFT_TYPE.POSITIVE_DRAFT:
                        positiveFacesColor = selectedColor;
                        break;
                    case DRAFT_TYPE.NEGATIVE_DRAFT:
                        negativeFacesColor = selectedColor;
                        break;
                    case DRAFT_TYPE.REQUIRES_DRAFT:
                        requiresFacesColor = selectedColor;
                        break;
                    case DRAFT_TYPE.CROSSOVER:
                        crossOverFacesColor = selectedColor;
                        break;
                }

                selectedColor = null;

                if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                {
                    GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
                }

                Document.RefreshDisplay();
            }

        }

        /// <summary>
        /// The check box of a row shows or hides the faces of its draft type.
        /// </summary>
        private void colorSchemeInfoGrid_CellChange(object sender, CellEventArgs e)
        {
            // Reacts only to the check box column. The cell's Text is parsed as a boolean, so
            // "True" or "False" sets the visibility flag for that row's group.
            if (e.Cell.StyleResolved != ColumnStyle.CheckBox)
                return;
            bool bShow = Convert.ToBoolean(e.Cell.Text);
            switch ((DRAFT_TYPE)e.Cell.Row.Index)
            {
                case DRAFT_TYPE.POSITIVE_DRAFT:
                    bShowPositeFaces = bShow;
                    break;
                case DRAFT_TYPE.NEGATIVE_DRAFT:
                    bShowNegativeFaces = bShow;
                    break;
                case DRAFT_TYPE.REQUIRES_DRAFT:
                    bShowDraftRequiredFaces = bShow;
                    break;
                case DRAFT_TYPE.CROSSOVER:
                    bShowCrossoverFaces = bShow;
                    break;
            }
            // Drops the display list so ReDraw rebuilds it without, or with, the toggled group.
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
            Document.RefreshDisplay();
        }

        /// <summary>
        /// Lays out the three columns. Column 0 is a 16-pixel check box that edits on click. Column
        /// 1 is a 154-pixel read-only label. Column 2 is a 20-pixel button that is always shown.
        /// Sort indicators are off on every column, because the handlers rely on each row keeping
        /// its position.
        /// </summary>
        private void colorSchemeInfoGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            e.Layout.Bands[0].Columns[0].SortIndicator = SortIndicator.Disabled;
            e.Layout.Bands[0].Columns[0].Style = ColumnStyle.CheckBox;
            e.Layout.Bands[0].Columns[0].CellClickAction = CellClickAction.Edit;
            e.Layout.Bands[0].Columns[0].Header.Caption = "";
            e.Layout.Bands[0].Columns[0].Width = 16;
            e.Layout.Bands[0].Override.CellAppearance.TextTrimming = TextTrimming.None;

            e.Layout.Bands[0].Columns[1].SortIndicator = SortIndicator.Disabled;
            e.Layout.Bands[0].Columns[1].CellActivation = Activation.NoEdit;
            e.Layout.Bands[0].Columns[1].Width = 154;

            e.Layout.Bands[0].Columns[2].SortIndicator = SortIndicator.Disabled;
            e.Layout.Bands[0].Columns[2].Style = ColumnStyle.Button;
            e.Layout.Bands[0].Columns[2].CellButtonAppearance.ThemedElementAlpha = Alpha.UseAlphaLevel;
            e.Layout.Bands[0].Columns[2].CellButtonAppearance.BorderColor3DBase = Color.Transparent;
            e.Layout.Bands[0].Columns[2].ButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            e.Layout.Bands[0].Columns[2].Header.Caption = "";
            e.Layout.Bands[0].Columns[2].Width = 20;

            // Clicking a cell selects its row, except in the check box column, whose own Edit
            // click action lets the box toggle.
            this.colorSchemeInfoGrid.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
            this.colorSchemeInfoGrid.DisplayLayout.Override.CellMultiLine = DefaultableBoolean.False;
            this.colorSchemeInfoGrid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            this.colorSchemeInfoGrid.DisplayLayout.BorderStyle = UIElementBorderStyle.None;
        }

        /// <summary>
        /// Each value equals the grid row holding that group. The grid handlers cast Row.Index to
        /// this enum.
        /// </summary>
        public enum DRAFT_TYPE
        {
            POSITIVE_DRAFT = 0,
            NEGATIVE_DRAFT = 1,
            REQUIRES_DRAFT = 2,
            CROSSOVER = 3,
        }

        /// <summary>
        /// Which control receives picks and tree selections. Entity, the zero value, is the
        /// default.
        /// </summary>
        private enum MouseFocusInfo
        {
            Entity = 0,
            PullDirection = 1,
        }
    }
}
