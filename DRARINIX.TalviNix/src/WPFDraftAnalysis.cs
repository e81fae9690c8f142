/*
 * Runs a draft analysis on one solid or sheet body for a pull direction and an angle threshold,
 * and shows the result as coloured faces in the model view, with a summary grid in a hosted WPF
 * panel. Initialize wires the WPF controls and may preselect the body. Picks, tree selections and
 * control edits update the chosen body and direction and gate the OK button. OK clears the
 * previous result and sorts every tessellated face into exactly one of four face dictionaries, or
 * none. ReDraw (fixed-function display list) or Redraw_CoreProfile (shader) then paints each
 * dictionary in its colour and draws a pull-direction arrow. Grid checkboxes and colour buttons
 * change the visibility flags and colour arrays that both draw paths read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Web.UI;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using PLMComponents.Parasolid.PK_.Unsafe;
using DRARINIX.CADDocuments;
using DRARINIX.CybeLor;
using DRARINIX.MelveTor;
using DRARINIX.DisplayComponent;
using OpenTK.Graphics.OpenGL;
using DRARINIX.TalviNix.WPFUserControls;
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.OpenGL;
using DRARINIX.DisplayUtility;
using DRARINIX.MathUtil;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.CoreProfileDisplayUtility;
using OpenTK;
using DRARINIX.Drivers;
using UnifiedInterop;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// A CAD feature panel that owns the analysis state, the drawing of results and the UI event
    /// handling; End must be the last call, since it nulls the dictionaries and colour arrays that
    /// the other methods dereference.
    /// </summary>
    public class WPFDraftAnalysis : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Says which input, the body or the pull direction, should receive the next pick or tree
        /// selection; its default is Entity, the first enum member, until FocusInfoEvent changes
        /// it.
        /// </summary>
        private MouseFocusInfo mFocusInfo;
        /// <summary>
        /// The body being analysed; null until a pick, a tree selection or Initialize's single-body
        /// case sets it, and while it is null EnableOkButton keeps OK disabled.
        /// </summary>
        private EntityItemNode m_SelectedEntity;
        /// <summary>
        /// The grid rows, always four and in the fixed order positive, negative, requires draft,
        /// crossover; each label doubles as the key the grid handlers match on.
        /// </summary>
        ObservableCollection<AnalysisData> DAData;
        #region UI_Variables

        /// <summary>
        /// The angular unit last applied to the spin control, so that UpdatedraftAngleValue only
        /// reconfigures the control when the document's unit has changed.
        /// </summary>
        private CCEANGULARUNITS m_curAngUnits;

        /// <summary>
        /// Each result dictionary maps a Parasolid face id to the body node that owns it. The draw
        /// paths need the node to render the face, and AnalyzeFace puts each face into at most one
        /// dictionary.
        /// </summary>
        private Dictionary<int, EntityItemNode> positiveDraftFaces;
        private Dictionary<int, EntityItemNode> negativeDraftFaces;
        private Dictionary<int, EntityItemNode> requiresDraftFaces;
        private Dictionary<int, EntityItemNode> crossOverFaces;

        /// <summary>
        /// RGBA components in the range 0 to 1, in the layout that Materialfv and
        /// SetShaderColorUniform take; GridButton_click replaces an array whenever the user picks a
        /// new colour.
        /// </summary>
        private float[] positiveFacesColor;
        private float[] negativeFacesColor;
        private float[] requiresFacesColor;
        private float[] crossOverFacesColor;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private WPFDraftAnalysisUC DAWpfCtrl;
        private DRARINIXDirectionControl pullDirectionCtrl;
        private DRARINIXPickControl bodyPickCtrl;
        private LorlaLio.WPFButton cancelButton;
        private LorlaLio.WPFButton okButton;
        private LorlaLio.DRARINIXNumericSpinCntrlWpf numericalSpinCtrl;
        private LorlaLio.WPFDataGrid DraftAnalysisDataGrid;

        /// <summary>
        /// A single dialog that every colour button in the grid shares; End disposes it.
        /// </summary>
        private System.Windows.Forms.ColorDialog colorDlg = new System.Windows.Forms.ColorDialog();

        /// <summary>
        /// Visibility flags driven by the grid checkboxes; a category is drawn only when its flag
        /// is set and its dictionary is not empty.
        /// </summary>
        private bool bShowPositiveFaces = true;
        private bool bShowNegativeFaces = true;
        private bool bShowDraftRequiredFaces = true;
        private bool bShowCrossoverFaces = true;
        #endregion

        /// <summary>
        /// Pick validation callback for WPFDraftAnalysis
        /// </summary>
        public OnPickValidate PickValidate
        {
            // Each read returns a new delegate bound to PickedEntityValidate.
            get { return new OnPickValidate(PickedEntityValidate); }
        }
        /// <summary>
        /// The four result categories; GetEnumString turns each into the grid label and the text
        /// that the handlers search for.
        /// </summary>
        public enum DRAFT_TYPE
        {
            POSITIVE_DRAFT,
            NEGATIVE_DRAFT,
            REQUIRES_DRAFT,
            CROSSOVER
        }

        private enum MouseFocusInfo
        {
            Entity,
            PullDirection
        }

        /// <summary>
        /// Hides the base dialog's help, OK and Cancel buttons, because the hosted WPF control
        /// supplies its own OK and Cancel, wired in InitializeControlMembers. The colour arrays
        /// start zeroed and SetColorData replaces them.
        /// </summary>
        public WPFDraftAnalysis()
        {
            InitializeComponent();
            helpButton.Visible = false;
            Ok.Visible = false;
            Cancel.Visible = false;
            negativeDraftFaces = new Dictionary<int, EntityItemNode>();
            positiveDraftFaces = new Dictionary<int, EntityItemNode>();
            requiresDraftFaces = new Dictionary<int, EntityItemNode>();
            crossOverFaces = new Dictionary<int, EntityItemNode>();
            positiveFacesColor = new float[4];
            negativeFacesColor = new float[4];
            requiresFacesColor = new float[4];
            crossOverFacesColor = new float[4];
            m_SelectedEntity = null;
        }

        /// <summary>
        /// Check if the CADFeature is supported in Core Profile mode.
        /// </summary>
        /// <returns>Whether the CADFeature is supported in Core Profile mode or not.</returns>
        public bool IsSupportedInCoreProfileMode()
        {
            return true;
        }

        /// <summary>
        /// Refreshes the display matching the Core Profile mode
        /// </summary>
        public void Redraw_CoreProfile()
        {
            // Saves the current depth function so that it can be restored at the end of the
            // method.
            int prevDepthFunc = GL.GetInteger(GetPName.DepthFunc);
            // With an equal depth test, fragments pass only where they match the depth already
            // stored, so the coloured faces land on top of the body's existing surfaces.
            GL.DepthFunc(DepthFunction.Equal);

            // A single selection shader draws all four categories; only its colour uniform changes
            // from one category to the next.
            DRARINIXModelSelectionShader modelSelectionShader = (CADDocument.DisplayControl as ICoreProfileDisplayControl).ShaderList[ShaderProgramCategory.ModelSelectionShader] as DRARINIXModelSelectionShader;
            modelSelectionShader.ActivateProgram();

            // The strip types for a body are looked up once and reused for every face drawn below.
            SortedList<CoreProfileUtility.BufferDataType, bool> bufferDataTypes = CoreProfileUtility.GetStripTypesForEntity(ENTITYTYPE.BODYENTITY);

            // The dictionaries hold disjoint face sets, so the order of these four blocks does not
            // change which colour a face receives.
            if (negativeDraftFaces.Count > 0  && bShowNegativeFaces)
            {
                modelSelectionShader.SetShaderColorUniform(negativeFacesColor[0], negativeFacesColor[1], negativeFacesColor[2], negativeFacesColor[3]);
                List<int> keys = new List<int>(negativeDraftFaces.Keys);
                for (int i = 0; i < keys.Count; i++)
                {
                    // Each face is drawn through the GL data object of the body node stored with
                    // it, using the face id as the entity to draw.
                    negativeDraftFaces[keys[i]].OriginalDataObject.GLDataObject.DrawEntity(keys[i], bufferDataTypes);
                }

                keys.Clear();
                keys = null;
            }

            if (positiveDraftFaces.Count > 0 && bShowPositiveFaces)
            {
                modelSelectionShader.SetShaderColorUniform(positiveFacesColor[0], positiveFacesColor[1], positiveFacesColor[2], positiveFacesColor[3]);
                List<int> keys = new List<int>(positiveDraftFaces.Keys);
                for (int i = 0; i < keys.Count; i++)
                {
                    positiveDraftFaces[keys[i]].OriginalDataObject.GLDataObject.DrawEntity(keys[i], bufferDataTypes);
                }

                keys.Clear();
                keys = null;

            }

            if (requiresDraftFaces.Count > 0 && bShowDraftRequiredFaces)
            {
                modelSelectionShader.SetShaderColorUniform(requiresFacesColor[0], requiresFacesColor[1], requiresFacesColor[2], requiresFacesColor[3]);
                List<int> keys = new List<int>(requiresDraftFaces.Keys);
                for (int i = 0; i < keys.Count; i++)
                {
                    requiresDraftFaces[keys[i]].OriginalDataObject.GLDataObject.DrawEntity(keys[i], bufferDataTypes);
                }

                keys.Clear();
                keys = null;
            }

            if (crossOverFaces.Count > 0 && bShowCrossoverFaces)
            {
                modelSelectionShader.SetShaderColorUniform(crossOverFacesColor[0], crossOverFacesColor[1], crossOverFacesColor[2], crossOverFacesColor[3]);
                List<int> keys = new List<int>(crossOverFaces.Keys);
                for (int i = 0; i < keys.Count; i++)
                {
                  crossOverFaces[keys[i]].RenderGeoFace(keys[i]);
                  crossOverFaces[keys[i]].OriginalDataObject.GLDataObject.DrawEntity(keys[i], bufferDataTypes);
                }

                keys.Clear();
                keys = null;
            }

            // Drawn after the faces, before the depth test is reset.
            ShowDirectionArrowCoreProfile();

            // Puts back the depth function saved at the start, so later drawing is not limited to
            // equal depths.
            GL.DepthFunc((DepthFunction)prevDepthFunc);
        }

        /// <summary>
        /// Refreshes the display
        /// </summary>
        public void ReDraw()
        {
            // The feature's display list is rebuilt on every call: any old list under the node id
            // is deleted, then a new one is recorded.
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }

            // Everything up to EndList, the coloured faces and the arrow alike, is recorded into
            // this list rather than drawn right away.
            GlUtility.CreateNewList(m_featureDisplayNode.m_NodeID);

            OpenGL.gl.PushAttrib(2903);

            if (negativeDraftFaces.Count > 0 && bShowNegativeFaces)
            {
                // The category colour is set as the front ambient material before the faces of
                // that category are rendered.
                OpenGL.gl.Materialfv(OpenGL.gl.GL_FRONT, OpenGL.gl.GL_AMBIENT, negativeFacesColor);
                List<int> keys = new List<int>(negativeDraftFaces.Keys);
                for (int i = 0; i < keys.Count; i++)
                {
                    // The depth test is set to equal before each face, so that the face only
                    // paints pixels where the body's own surface already lies.
                    OpenGL.gl.DepthFunc(OpenGL.gl.GL_EQUAL);
                    negativeDraftFaces[keys[i]].RenderGeoFace(keys[i]);
                }
                keys.Clear();
                keys = null;

            }

            if (positiveDraftFaces.Count > 0 && bShowPositiveFaces)
            {
                OpenGL.gl.Materialfv(OpenGL.gl.GL_FRONT, OpenGL.gl.GL_AMBIENT, positiveFacesColor);
                List<int> keys = new List<int>(positiveDraftFaces.Keys);

                for (int i = 0; i < keys.Count; i++)
                {
                    OpenGL.gl.DepthFunc(OpenGL.gl.GL_EQUAL);
                    positiveDraftFaces[keys[i]].RenderGeoFace(keys[i]);
                }

                keys.Clear();
                keys = null;

            }

            if (requiresDraftFaces.Count > 0 && bShowDraftRequiredFaces)
            {
                OpenGL.gl.Materialfv(OpenGL.gl.GL_FRONT, OpenGL.gl.GL_AMBIENT, requiresFacesColor);
                List<int> keys = new List<int>(requiresDraftFaces.Keys);
                for (int i = 0; i < keys.Count; i++)
                {
                    OpenGL.gl.DepthFunc(OpenGL.gl.GL_EQUAL);
                    requiresDraftFaces[keys[i]].RenderGeoFace(keys[i]);
                }

                keys.Clear();
                keys = null;

            }

            if (crossOverFaces.Count > 0 && bShowCrossoverFaces)
            {
                OpenGL.gl.Materialfv(OpenGL.gl.GL_FRONT, OpenGL.gl.GL_AMBIENT, crossOverFacesColor);
                List<int> keys = new List<int>(crossOverFaces.Keys);

                for (int i = 0; i < keys.Count; i++)
                {
                    OpenGL.gl.DepthFunc(OpenGL.gl.GL_EQUAL);
                    crossOverFaces[keys[i]].RenderGeoFace(keys[i]);
                }

                keys.Clear();
                keys = null;

            }

            // Restores the attributes pushed before the faces were recorded.
            OpenGL.gl.PopAttrib();

            // When the direction control's ShowFlipArrow returns false, this method draws the pull
            // arrow itself.
            if (!pullDirectionCtrl.ShowFlipArrow())
            {
                ShowDirectionArrow();
            }        
            GlUtility.EndList();
        }

     
        /// <summary>
        /// Feature Initialize Manager
        /// </summary>
        public void Initialize()
        {
            // The display node must exist before the handlers wired next can test or delete its GL
            // list.
            CreateFeatureDisplayNode();
            // Controls are bound here, so the focus, unit and pick settings below reach live
            // controls.
            InitializeControlMembers();
            bodyPickCtrl.Focus();
            m_curAngUnits = CADDocument.GetDocumentAngularDisplayUnit();
            // The defaults describe the same draft of about 3 degrees in either unit: 0.052 rad ×
            // 57.29577951308 ≈ 2.98°. The ranges of ±360 and ±6.2832 are both one full turn either
            // way.
            if (CADDocument.GetDocumentAngularDisplayUnit() == CCEANGULARUNITS.DRARINIX_ANGULAR_DEGREES)
            {
                numericalSpinCtrl.AngularUnits = LorlaLio.AngularUnits.DRARINIX_UNIT_DECIMALDEGREE;
                numericalSpinCtrl.Value = 3.0;
                numericalSpinCtrl.MinValue = -360.0;
                numericalSpinCtrl.MaxValue = 360.0;
                numericalSpinCtrl.Increment = 1;
            }
            else
            {
                numericalSpinCtrl.AngularUnits = LorlaLio.AngularUnits.DRARINIX_UNIT_RAD;
                numericalSpinCtrl.Value = 0.052;
                numericalSpinCtrl.MinValue = -6.2832;
                numericalSpinCtrl.MaxValue = 6.2832;
                numericalSpinCtrl.Increment = 0.2;
            }
            numericalSpinCtrl.PrecessionValue = 4;

            // Collects every body node in the document tree so that a lone body can be
            // preselected.
            List<NODETYPE> nodeTypes = new List<NODETYPE>(1);
            nodeTypes.Add(NODETYPE.ES_BODY);

            Dictionary<DRARINIXTreeNode, NODETYPE> matchingNodes = CADDocument.GetNodesOfTypes(nodeTypes);
            nodeTypes.Clear();


            Dictionary<DRARINIXTreeNode, NODETYPE>.Enumerator enumerator = matchingNodes.GetEnumerator();

            List<EntityItemNode> body = new List<EntityItemNode>();

            while (enumerator.MoveNext())
            {
                EntityItemNode entity = enumerator.Current.Key as EntityItemNode;

                // Only solid and sheet bodies count, the same subtypes that PickedEntityValidate
                // and OnTreeNodeSelected accept.
                if (entity.GetEsDataSubtype() == ESDATASUBTYPE.Solids || entity.GetEsDataSubtype() == ESDATASUBTYPE.Sheets)
                {
                    body.Add(entity);
                }
            }

            // With exactly one eligible body it is chosen at once; with none or several, the pick
            // control is limited to bodies and focus moves on so the user can pick one.
            if (body.Count == 1)
            {
                m_SelectedEntity = body[0] as EntityItemNode;
                bodyPickCtrl.SetPickedEntity(m_SelectedEntity);
            }
            else
            {
                bodyPickCtrl.PickFilter = PICKFILTER.DRARINIX_PICK_BODIES;
                bodyPickCtrl.SetNextFocusTo();
            }
         
            body.Clear();
            matchingNodes.Clear();

            // Subscribed only after the default Value is set, so setting the defaults does not run
            // EnableOkButton through this handler.
            numericalSpinCtrl.ValueChanged += NumericalSpinCtrl_ValueChanged;
        }

        /// <summary>
        /// Any change of the threshold re-runs the OK check, so a new angle can be applied.
        /// </summary>
        private void NumericalSpinCtrl_ValueChanged(object sender, EventArgs e)
        {
            EnableOkButton();
        }

        /// <summary>
        /// Intialization of UI Controls
        /// </summary>
        private void InitializeControlMembers()
        {
            bodyPickCtrl = DAWpfCtrl.DftAnalysPickCtrl;
            // Clearing the body pick wipes the results and the selection through
            // CADCtrl_OnDataClearEvent.
            bodyPickCtrl.PickCtrlOnDataClearEvent += new DRARINIXPickControl.PickCtrlDataCleared(CADCtrl_OnDataClearEvent);
            bodyPickCtrl.InfoValueChangedEvent += InfoValueChangedEvent;
            bodyPickCtrl.FocusInfoEvent += FocusInfoEvent;

            // The direction control raises clear, value, flip and focus events, and each one feeds
            // the OK check or the focus state.
            pullDirectionCtrl = DAWpfCtrl.DftAnalysDirectionCtrl;
            pullDirectionCtrl.EditModeSwapButtonVisible = true;
            pullDirectionCtrl.DirectionCtrlOnDataClearEvent += new DRARINIXDirectionControl.DirectionCtrlDataCleared(DirCtrl_OnDataClearEvent);
            pullDirectionCtrl.InfoValueChangedEvent += InfoValueChangedEvent;
            pullDirectionCtrl.FlipEvent += FlipEvent;
            pullDirectionCtrl.FocusInfoEvent += FocusInfoEvent;

            numericalSpinCtrl = DAWpfCtrl.wpfNumericSpinCtrl;
            numericalSpinCtrl.UnitType = LorlaLio.UnitType.DRARINIX_UNIT_ANGULAR;

            DraftAnalysisDataGrid = DAWpfCtrl.DraftAnalysisDatagrid;
            // Scrollbars are hidden because the grid never holds more than its four rows.
            DraftAnalysisDataGrid.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            DraftAnalysisDataGrid.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
            DraftAnalysisDataGrid.HeadersVisibility = DataGridHeadersVisibility.Column;

            okButton = DAWpfCtrl.OKBtn;
            okButton.Click += OkButton_Click;
            // OK stays disabled until EnableOkButton finds a body and a non-zero direction.
            okButton.IsEnabled = false;

            cancelButton = DAWpfCtrl.CancelBtn;
            cancelButton.Click += CancelButton_Click;

            // Sets the focus chain: body pick, then pull direction, then the angle spinner.
            bodyPickCtrl.NextFocusControl = pullDirectionCtrl;
            pullDirectionCtrl.NextFocusControl = numericalSpinCtrl;


            SetColorData();

            // At this point the dictionaries are empty, so the grid first shows the four labels
            // with no counts.
            CollectDraftAnalysisData();
            SetInfoToGrid();
        }

        /// <summary>
        /// Intialize the Angular value based on document Angular unit
        /// </summary>
        private void UpdatedraftAngleValue()
        {
            CCEANGULARUNITS currAngUnits = CADDocument.GetDocumentAngularDisplayUnit();
            if (currAngUnits != m_curAngUnits)
            {
                m_curAngUnits = currAngUnits;
                if (m_curAngUnits == CCEANGULARUNITS.DRARINIX_ANGULAR_RADIANS)
                {
                    numericalSpinCtrl.AngularUnits = LorlaLio.AngularUnits.DRARINIX_UNIT_RAD;
                    numericalSpinCtrl.Increment = .02;
                    numericalSpinCtrl.MinValue = -6.2832;
                    numericalSpinCtrl.MaxValue = 6.2832;
                }
                else
                {
                    numericalSpinCtrl.AngularUnits = LorlaLio.AngularUnits.DRARINIX_UNIT_DECIMALDEGREE;
                    numericalSpinCtrl.Increment = 1;
                    numericalSpinCtrl.MinValue = -360.0;
                    numericalSpinCtrl.MaxValue = 360.0;
                }
            }

        }

        /// <summary>
        /// Feature End
        /// </summary>
        public void End()
        {
            // Clears the results before dropping the dictionaries, then releases the colour dialog
            // and the display node. No draw or analysis method may run after this.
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
        /// Get Feature Name
        /// </summary>
        /// <returns>Feature Name</returns>
        public string GetFeatureName()
        {
            return "WPFDraft Analysis";
        }

        /// <summary>
        /// Do the feature has UI
        /// </summary>
        /// <returns></returns>
        public bool HasUI()
        {
            return true;
        }

        /// <summary>
        /// IsFeatureUIDocked
        /// </summary>
        /// <returns>True or False</returns>
        public bool IsFeatureUIDocked()
        {
            return false;
        }

        /// <summary>
        /// GetFeatureUIHeight
        /// </summary>
        /// <returns></returns>
        public int GetFeatureUIHeight()
        {
            return 294;
        }

        /// <summary>
        /// Ok Butto Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            ClearDraftFacesList();
            PerformDraftAnalysis();
            SetAnalysisResultCount();
            SetInfoToGrid();
            
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
            
            Document.RefreshDisplay();
            // OK stays disabled after a run until a control change re-enables it through
            // EnableOkButton.
            okButton.IsEnabled = false;
        }

        /// <summary>
        /// Feature Color Information
        /// </summary>
        private void SetColorData()
        {
            // Default colours per category; for example Color.Green is (0, 128, 0, 255), which
            // GetRGBA turns into {0, 0.502, 0, 1}.
            System.Drawing.Color posColor = System.Drawing.Color.Green;
            positiveFacesColor = GetRGBA(posColor);

            System.Drawing.Color negColor = System.Drawing.Color.Red;
            negativeFacesColor = GetRGBA(negColor);

            System.Drawing.Color reqColor = System.Drawing.Color.Yellow;
            requiresFacesColor = GetRGBA(reqColor);

            System.Drawing.Color crossColor = System.Drawing.Color.Orange;
            crossOverFacesColor = GetRGBA(crossColor);
        }

        /// <summary>
        /// Main feature calculation.
        /// </summary>
        private void PerformDraftAnalysis()
        {
            double[] pullDir = new double[3];
            pullDir[0] = Convert.ToDouble(pullDirectionCtrl.X_Direction.ToString());
            pullDir[1] = Convert.ToDouble(pullDirectionCtrl.Y_Direction.ToString());
            pullDir[2] = Convert.ToDouble(pullDirectionCtrl.Z_Direction.ToString());

            AnalyzeBody(m_SelectedEntity.GetOriginalBody(), pullDir);
        }

        /// <summary>
        /// Analyze Selected body
        /// </summary>
        /// <param name="bodyId">Selected Parasolid body Id</param>
        /// <param name="pullDirection">Pull Direction </param>
        private void AnalyzeBody(int bodyId, double[] pullDirection)
        {
            // Fetches every face id of the body and classifies each face in turn against the same
            // pull direction.
            List<int> faceList = new List<int>();
            PsUtility.GetFaceList(bodyId, ref faceList);

            for (int i = 0; i < faceList.Count; i++)
            {
                AnalyzeFace(faceList[i], pullDirection);
            }

            faceList.Clear();
        }


        /// <summary>
        /// Analyze Selected body face
        /// </summary>
        /// <param name="faceId">Parasolid face Id</param>
        /// <param name="pullDirection">Pull Direction</param>
        private void AnalyzeFace(int faceId, double[] pullDirection)
        {
            // Tessellates the one face at medium density; the returned list holds one normal per
            // sample point.
            ArrayList points = new ArrayList();
            TOPOL_t[] faces = new TOPOL_t[1];
            faces[0] = (TOPOL_t)faceId;

            ArrayList normals = PsUtility.GetTopologyTessiliatedPoints(faces, DRARINIXCloudPntDensity.DRARINIX_CLD_MEDIUM, ref points, true);

            // When the normal and point counts differ, the face is skipped and stays in no
            // category.
            if (normals.Count != points.Count)
            {
                return;
            }

            bool posDraft = false;
            bool negDraft = false;
            bool draftRequired = false;

            // The threshold is read once per face. A radian value is converted to degrees, so the
            // comparisons below always work in degrees; for example 0.052 rad becomes about 2.98°.
            double thresholdAngle = numericalSpinCtrl.Value;

            if (numericalSpinCtrl.AngularUnits == LorlaLio.AngularUnits.DRARINIX_UNIT_RAD)
            {
                thresholdAngle *= 57.29577951308;
            }

            for (int i = 0; i < normals.Count; i++)
            {

                double angle;
                // The angle between the sample normal and the pull direction is converted from
                // radians to degrees.
                angle = MathUtil.Vector.FindAngleBtwn2Vect((double[])normals[i], pullDirection) * 57.29577951308;
                // Rounding to 11 decimals removes floating-point noise at the 90° boundary:
                // 90.000000000001 becomes 90 and falls under requires draft rather than negative.
                // With a negative threshold, for example T = −5, the requires-draft test can never
                // pass, since an angle cannot be both at most 90 and above 95.
                angle = System.Math.Round(angle, 11);
                // Classification per sample, with threshold T in degrees: below 90 - T is positive
                // draft, above 90 is negative, above 90 - T up to 90 needs draft. With T = 3, 85°
                // is positive, 88° and 90° require draft, 95° is negative. A sample at exactly
                // 90 - T sets no flag.
                if (angle < (double)(90 - thresholdAngle))
                {
                    posDraft = true;
                }
                else if (angle > 90)
                {
                    negDraft = true;
                }
                else if (angle <= 90 && angle > (double)(90 - thresholdAngle))
                {
                    draftRequired = true;
                }
            }

            // Every classified face is stored against the selected body node, which the draw paths
            // use to render it.
            EntityItemNode node = m_SelectedEntity;
            // A face is crossover when its samples show negative draft together with either
            // positive draft or requires draft. With T = 3, samples at 80° and 95° give crossover,
            // and 88° and 95° give crossover too. Samples at 80° and 88° set positive and requires
            // draft, and that face counts as positive only. A face that set no flag, such as one
            // with no samples, goes into no dictionary.
            if ((posDraft && negDraft) || (negDraft && draftRequired))
            {
                crossOverFaces.Add(faceId, node);
            }
            else if (posDraft)
            {
                positiveDraftFaces.Add(faceId, node);
            }
            else if (negDraft)
            {
                negativeDraftFaces.Add(faceId, node);
            }
            else if (draftRequired)
            {
                requiresDraftFaces.Add(faceId, node);
            }
        }


        /// <summary>
        /// Clear Draft Faces list
        /// </summary>
        private void ClearDraftFacesList()
        {
            // Empties all four result sets; the grid labels are updated separately by
            // SetAnalysisResultCount.
            positiveDraftFaces.Clear();
            negativeDraftFaces.Clear();
            requiresDraftFaces.Clear();
            crossOverFaces.Clear();
        }

        /// <summary>
        /// Cancel Button Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancel goes through the CAD document's ResetFeature; if Document is not a
            // CADDocuments.Document, nothing happens.
            CADDocuments.Document cDoc = Document as CADDocuments.Document;
            if (cDoc != null)
            {
                cDoc.ResetFeature();
            }
        }

        /// <summary>
        /// Focus Info Events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="info"></param>
        private void FocusInfoEvent(object sender, object info)
        {
            // The controls report their focus as a string: "Entity" or "Direction". Any other
            // string leaves mFocusInfo unchanged.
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
        /// Picked Entity validate funtion checks whether the picked data is Solid or Sheet body type.
        /// </summary>
        /// <param name="pickedents">picked entities array.</param>
        public void PickedEntityValidate(ref ArrayList pickedents)
        {
            // With the direction focused, filtering is left to the direction control. With the
            // body focused, only pairs whose id equals the node's own body id and whose subtype is
            // solid or sheet survive. This drops picks whose id differs from the body id.
            if (mFocusInfo == MouseFocusInfo.PullDirection)
            {
                pullDirectionCtrl.PickValidate(ref pickedents);
            }
            else if (mFocusInfo == MouseFocusInfo.Entity)
            {
                ArrayList clonedPickedEnts = new ArrayList();

                for (int i = 0; i < pickedents.Count; i++)
                {
                    Pair p = (Pair)pickedents[i];

                    EntityItemNode entity = p.Second as EntityItemNode;

                    if (entity != null && Convert.ToInt32(p.First) == entity.GetOriginalBody())
                    {
                        if (entity.GetEsDataSubtype() == ESDATASUBTYPE.Solids || entity.GetEsDataSubtype() == ESDATASUBTYPE.Sheets)
                        {
                            clonedPickedEnts.Add(pickedents[i]);
                        }
                    }
                }

                // The list arrives by reference, so it is emptied and refilled in place with the
                // kept pairs, and the caller sees the filtered result.
                pickedents.Clear();
                pickedents.AddRange((ArrayList)clonedPickedEnts.Clone());
                clonedPickedEnts.Clear();
            }
        }

        /// <summary>
        /// Call back method to learn about the picks
        /// </summary>
        public OnPickSelected pickProperty
        {
            get
            {
                // Each read returns a new delegate bound to PickedEntities.
                return new OnPickSelected(PickedEntities);

            }
        }

        /// <summary>
        /// Picked Entities
        /// </summary>
        /// <param name="e">Pickevents Arguments.</param>
        public bool PickedEntities(PickEventArgs e)
        {
            // Only the first pair of a pick is used. Where it goes depends on mFocusInfo: the body
            // pick control, or the direction control, in which case the cached list is dropped so
            // the arrow is redrawn. An empty pick changes nothing. The method returns false in
            // every case.
            Pair p = new Pair();
            if (e.PsIDs.Count > 0)
            {
                p = e.PsIDs[0] as Pair;
                switch (mFocusInfo)
                {
                    case MouseFocusInfo.Entity:
                        m_SelectedEntity = p.Second as EntityItemNode;
                        if (m_SelectedEntity != null)
                        {
                            bodyPickCtrl.SetPickedEntity(m_SelectedEntity);
                        }
                        break;
                    case MouseFocusInfo.PullDirection:
                        pullDirectionCtrl.SetPickedEntity(p);
                        if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                        {
                            GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
                        }
                        break;
                }

                EnableOkButton();
            }

            return false;
        }

        /// <summary>
        /// Enable OK Button
        /// </summary>
        private void EnableOkButton()
        {
            // OK is enabled only when a body is set, the pick text is not empty, and all three
            // direction texts are non-empty and not all exactly "0". The test compares text, so
            // "0", "0", "0" is rejected.
            if (m_SelectedEntity == null || bodyPickCtrl.Pick_Text == string.Empty || pullDirectionCtrl.X_Direction == string.Empty
                || pullDirectionCtrl.Y_Direction == string.Empty || pullDirectionCtrl.Z_Direction == string.Empty
                || (pullDirectionCtrl.X_Direction == "0" && pullDirectionCtrl.Y_Direction == "0" && pullDirectionCtrl.Z_Direction == "0"))
            {
                okButton.IsEnabled = false;
            }
            else
            {
                okButton.IsEnabled = true;
            }
        }

        /// <summary>
        /// Feature Direction Arrow
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FlipEvent(object sender, EventArgs e)
        {
            // Re-checks OK and drops the cached display list before refreshing, so the arrow is
            // drawn again after a flip.
            EnableOkButton();
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
            Document.RefreshDisplay();
        }


        /// <summary>
        /// Reset Ok Button when Control value changed 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InfoValueChangedEvent(object sender, EventArgs e)
        {
            EnableOkButton();
        }

        /// <summary>
        /// Show Direction Arrow
        /// </summary>
        private void ShowDirectionArrow()
        {
            if (m_SelectedEntity != null)
            {
                if (pullDirectionCtrl.X_Direction == string.Empty || pullDirectionCtrl.Y_Direction == string.Empty || pullDirectionCtrl.Z_Direction == string.Empty)
                {
                    return;
                }
                else
                {
                    if ((pullDirectionCtrl.X_Direction == "0" && pullDirectionCtrl.Y_Direction == "0" && pullDirectionCtrl.Z_Direction == "0"))
                    {
                        return;
                    }
                }

                Box3D boundingbox = new Box3D();
                boundingbox = m_SelectedEntity.GetNodeBoundingBox();

                double[] pullDir = pullDirectionCtrl.GetDirection();
                double[] pos = new double[3];
                // The arrow starts at the centre of the body's bounding box; for example xmin 0
                // and xmax 10 give x = 0 + 10 / 2 = 5.
                pos[0] = boundingbox.xmin + (boundingbox.xmax - boundingbox.xmin) / 2;
                pos[1] = boundingbox.ymin + (boundingbox.ymax - boundingbox.ymin) / 2;
                pos[2] = boundingbox.zmin + (boundingbox.zmax - boundingbox.zmin) / 2;

                GlUtility.GlSettingsON();
                // The direction is normalised before drawing, so the arrow size comes from the
                // fixed 100 argument and not from the length the user typed.
                MathUtil.Vector.Normalize(ref pullDir);
                GlUtility.DrawArrow(pos, pullDir, true, 100);
                GlUtility.GLSettingsOFF();
            }
        }


        /// <summary>
        /// Shows direction arrow in CoreProfile Mode.
        /// </summary>
        private void ShowDirectionArrowCoreProfile()
        {
            // Uses the same guards and the same bounding-box centre as ShowDirectionArrow, but
            // draws through core profile shaders instead of immediate GL calls.
            if (m_SelectedEntity == null)
            {
                return;
            }

            if (pullDirectionCtrl.X_Direction == string.Empty || pullDirectionCtrl.Y_Direction == string.Empty || pullDirectionCtrl.Z_Direction == string.Empty)
            {
                return;
            }
            else
            {
                if ((pullDirectionCtrl.X_Direction == "0" && pullDirectionCtrl.Y_Direction == "0" && pullDirectionCtrl.Z_Direction == "0"))
                {
                    return;
                }
            }

            Box3D boundingbox = new Box3D();
            boundingbox = m_SelectedEntity.GetNodeBoundingBox();

            double[] pullDir = pullDirectionCtrl.GetDirection();

            MathUtil.Vector.Normalize(ref pullDir);

            //Get the position in modelspace around which an arrow has to be drawn
            double[] pos = new double[3];
            pos[0] = boundingbox.xmin + ((boundingbox.xmax - boundingbox.xmin) / 2);
            pos[1] = boundingbox.ymin + ((boundingbox.ymax - boundingbox.ymin) / 2);
            pos[2] = boundingbox.zmin + ((boundingbox.zmax - boundingbox.zmin) / 2);

            CoreProfileGLControl cpGlControl = CADDocument.DisplayControl as CoreProfileGLControl;

            //Get the shaderInputs structure to pass into shader.
            CoreProfileUtility.ShaderInputs shaderInputs = new CoreProfileUtility.ShaderInputs();
            // The shader inputs carry the combined model-view and projection matrix, the full
            // control viewport and the shader list, so the arrow is projected the same way as the
            // model.
            shaderInputs.mvpMat = cpGlControl.ModelViewMatrix * cpGlControl.ProjectionMatrix;
            shaderInputs.viewport = new Vector4(0, 0, cpGlControl.Width, cpGlControl.Height);
            shaderInputs.shaderList = cpGlControl.ShaderList;

            //get and store the current modelspace transformations.
            double[] Angle = new double[3];
            double[] Center = new double[3];
            double[] Trans = new double[3];

            // The current rotation, centre and translation of the view are read into these arrays
            // and wrapped as ScreenTransforms for the arrow routine.
            cpGlControl.GetCurrentTransformation(ref Angle, ref Center, ref Trans);

            ScreenTransforms screenTrans = new ScreenTransforms
                (
                    Angle,
                    Center,
                    Trans
                );

            // When ShowFlipArrowCoreProfile returns false, the pull direction is drawn here as a
            // blue arrow, 1.5 wide.
            if (!pullDirectionCtrl.ShowFlipArrowCoreProfile(cpGlControl, shaderInputs))
            {
                //Draw arrow for pull direction.
                float[] arrowColor = { 0.0f, 0.0f, 1.0f, 1f };
                float arrowWidth = 1.5f;
                CoreProfileUtility.DrawArrowCoreProfile(
                    screenTrans, shaderInputs, pos, pullDir, true, 100, arrowColor, arrowWidth, 6.0);
            }
        }

        /// <summary>
        /// On Tree node Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            // Ignores the call when the tree has no selected nodes.
            if (CADDocument.GetTree().SelectedNodes.Count == 0)
            {
                return false;
            }
            bool b = false;
            DRARINIXTreeNode treenode = node as DRARINIXTreeNode;
            // A body node is taken only while the body input has focus, and only if it is a solid
            // or sheet; otherwise m_SelectedEntity is reset to null. A datum plane or axes node is
            // taken only while the direction input has focus, and is passed on as a pair of its
            // node id and the node.
            switch (treenode.GetNodeType())
            {
                    case NODETYPE.ES_BODY:
                    {
                        if (mFocusInfo == MouseFocusInfo.Entity)
                        {
                            m_SelectedEntity = treenode as EntityItemNode;
                            if (m_SelectedEntity.GetEsDataSubtype() == ESDATASUBTYPE.Solids || m_SelectedEntity.GetEsDataSubtype() == ESDATASUBTYPE.Sheets)
                            {
                                bodyPickCtrl.SetPickedEntity(m_SelectedEntity);
                                b = true;
                            }
                            else
                            {
                                m_SelectedEntity = null;
                            }
                        }
                        break;
                    }
                    case NODETYPE.ES_DATUM_PLANE:
                    case NODETYPE.ES_AXES:{
                        if (mFocusInfo == MouseFocusInfo.PullDirection)
                        {
                            Pair p = new Pair((int)(treenode as DisplayItemNode).m_NodeID, treenode);
                            pullDirectionCtrl.SetPickedEntity(p);
                            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                            {
                                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
                            }
                        }}
                        break;
                }
               
            // The OK check runs for every handled selection, whether or not anything was accepted.
            EnableOkButton();

            // An accepted body replaces the document selection with a pair of −1 and the node; the
            // method returns true only in this case.
            if (b)
            {
                CADDocument.ClearSelectedEntities();
                CADDocument.AddSelectedEntity(new Pair(-1, node));
            }

            return b;
        }

        /// <summary>
        /// Lost Focus
        /// </summary>
        public void OnTreeLostFocus()
        {

        }

        /// <summary>
        /// Body Pick Control On DataClear event handler
        /// </summary>
        /// <param name="sender"></param>
        private void CADCtrl_OnDataClearEvent(object sender)
        {
            CADDocument.ClearSelectedEntities();
            CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
            okButton.IsEnabled = false;
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
            ClearDraftFacesList();
            CADDocument.RefreshDisplay();
            bodyPickCtrl.SetNextFocusTo();
        }

        /// <summary>
        /// Pull Direction Control On Data clear event handler
        /// </summary>
        /// <param name="sender"></param>
        private void DirCtrl_OnDataClearEvent(object sender)
        {
            CADDocument.ClearSelectedEntities();
            CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
            okButton.IsEnabled = false;
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
            ClearDraftFacesList();
            CADDocument.RefreshDisplay();
            pullDirectionCtrl.SetNextFocusTo();
        }

        /// <summary>
        /// Convert Enum Values to string
        /// </summary>
        /// <param name="type">Draft Types</param>
        /// <returns></returns>
        private string GetEnumString(DRAFT_TYPE type)
        {
            string retVal = String.Empty;

            switch (type)
            {
                case DRAFT_TYPE.POSITIVE_DRAFT:
                    retVal = "Having Positive Draft";
                    break;
                case DRAFT_TYPE.NEGATIVE_DRAFT:
                    retVal = "Having Negative Draft";
                    break;
                case DRAFT_TYPE.REQUIRES_DRAFT:
                    retVal = "Requiring Draft";
                    break;
                case DRAFT_TYPE.CROSSOVER:
                    retVal = "Crossing Over";
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Get Color Information based on color value
        /// </summary>
        /// <param name="clr">Color Values</param>
        /// <returns></returns>
        private float[] GetRGBA(System.Drawing.Color clr)
        {
            if (clr.IsEmpty)
            {
                return null;
            }
            else
            {
                float[] clrBuf = new float[4];
                clrBuf[0] = ((float)clr.R) / 255;
                clrBuf[1] = ((float)clr.G) / 255;
                clrBuf[2] = ((float)clr.B) / 255;
                clrBuf[3] = ((float)clr.A) / 255;
                return clrBuf;
            }
        }

        /// <summary>
        /// Storing the Analysis data
        /// </summary>
        private void CollectDraftAnalysisData()
        {
            DAData = new ObservableCollection<AnalysisData>();

            System.Windows.Media.SolidColorBrush PostiveClrBrush = new SolidColorBrush(
                        System.Windows.Media.Color.FromArgb(255, (byte)(positiveFacesColor[0] * 255), (byte)(positiveFacesColor[1] * 255), (byte)(positiveFacesColor[2] * 255)));
            string Postive = string.Empty;
            if (positiveDraftFaces.Count > 0)
            {
                Postive = string.Format("{0}" + " " + "{1}", GetEnumString(DRAFT_TYPE.POSITIVE_DRAFT), "(" + positiveDraftFaces.Count.ToString() + ")");

            }
            else
            {
                Postive = GetEnumString(DRAFT_TYPE.POSITIVE_DRAFT);
            }
            DAData.Add(new AnalysisData { check = true, Measurement = Postive, solidclrBrush = PostiveClrBrush });


            System.Windows.Media.SolidColorBrush NegativeClrBrush = new SolidColorBrush(
                        System.Windows.Media.Color.FromArgb(255, (byte)(negativeFacesColor[0] * 255), (byte)(negativeFacesColor[1] * 255), (byte)(negativeFacesColor[2] * 255)));

            string Negative = string.Empty;
            if (negativeDraftFaces.Count > 0)
            {
                Negative = string.Format("{0}" + " " + "{1}", GetEnumString(DRAFT_TYPE.NEGATIVE_DRAFT), "(" + negativeDraftFaces.Count.ToString() + ")");

            }
            else
            {
                Negative = GetEnumString(DRAFT_TYPE.NEGATIVE_DRAFT);
            }

            DAData.Add(new AnalysisData { check = true, Measurement = Negative, solidclrBrush = NegativeClrBrush });

            System.Windows.Media.SolidColorBrush RequiresClrBrush = new SolidColorBrush(
                        System.Windows.Media.Color.FromArgb(255, (byte)(requiresFacesColor[0] * 255), (byte)(requiresFacesColor[1] * 255), (byte)(requiresFacesColor[2] * 255)));

            string Requires = string.Empty;
            if (requiresDraftFaces.Count > 0)
            {
                Requires = string.Format("{0}" + " " + "{1}", GetEnumString(DRAFT_TYPE.REQUIRES_DRAFT), "(" + requiresDraftFaces.Count.ToString() + ")");

            }
            else
            {
                Requires = GetEnumString(DRAFT_TYPE.REQUIRES_DRAFT);
            }

            DAData.Add(new AnalysisData { check = true, Measurement = Requires, solidclrBrush = RequiresClrBrush });

            System.Windows.Media.SolidColorBrush CrossClrBrush = new SolidColorBrush(
                        System.Windows.Media.Color.FromArgb(255, (byte)(crossOverFacesColor[0] * 255), (byte)(crossOverFacesColor[1] * 255), (byte)(crossOverFacesColor[2] * 255)));

            string Cross = string.Empty;
            if (crossOverFaces.Count > 0)
            {
                Cross = string.Format("{0}" + " " + "{1}", GetEnumString(DRAFT_TYPE.CROSSOVER), "(" + crossOverFaces.Count.ToString() + ")");

            }
            else
            {
                Cross = GetEnumString(DRAFT_TYPE.CROSSOVER);
            }

            DAData.Add(new AnalysisData { Measurement = Cross, check = true, solidclrBrush = CrossClrBrush });
        }

        /// <summary>
        /// Preparing the Analysis data to show in Data grid.
        /// </summary>
        private void SetInfoToGrid()
        {
            ClearDataGrid();

            DraftAnalysisDataGrid.ItemsSource = DAData;

            FrameworkElementFactory brushtemplatefactory = new FrameworkElementFactory(typeof(System.Windows.Controls.Button));
            brushtemplatefactory.SetBinding(System.Windows.Controls.Button.BackgroundProperty, new System.Windows.Data.Binding("solidclrBrush"));
            // Each colour button opens the colour dialog through GridButton_click, and both
            // checkbox events run the same handler, which toggles the category's visibility.
            brushtemplatefactory.AddHandler(System.Windows.Controls.Primitives.ButtonBase.ClickEvent, new RoutedEventHandler(GridButton_click));

            FrameworkElementFactory CheckBoxtemplatefactory = new FrameworkElementFactory(typeof(System.Windows.Controls.CheckBox));
            CheckBoxtemplatefactory.SetBinding(System.Windows.Controls.CheckBox.IsCheckedProperty, new System.Windows.Data.Binding("check"));
            CheckBoxtemplatefactory.AddHandler(System.Windows.Controls.CheckBox.CheckedEvent, new RoutedEventHandler(CheckBox_Checked));
            CheckBoxtemplatefactory.AddHandler(System.Windows.Controls.CheckBox.UncheckedEvent, new RoutedEventHandler(CheckBox_Checked));

            DataGridTemplateColumn templatecolumn = new DataGridTemplateColumn();
            templatecolumn.CellTemplate = new System.Windows.DataTemplate { VisualTree = brushtemplatefactory };

            DraftAnalysisDataGrid.Columns.Add(templatecolumn);

            DataGridTemplateColumn templatecolumn1 = new DataGridTemplateColumn();
            templatecolumn1.CellTemplate = new System.Windows.DataTemplate { VisualTree = CheckBoxtemplatefactory };
            DraftAnalysisDataGrid.Columns.Insert(0, templatecolumn1);

            DraftAnalysisDataGrid.ColumnHeaderHeight = 22;

            DraftAnalysisDataGrid.Columns[0].Header = DraftAnalysisDataGrid.Columns[1].Header = DraftAnalysisDataGrid.Columns[3].Header = DraftAnalysisDataGrid.Columns[4].Header = "";
            DraftAnalysisDataGrid.Columns[0].Width = 22;
            DraftAnalysisDataGrid.Columns[1].Width = DraftAnalysisDataGrid.Columns[3].Width = 0;
            DraftAnalysisDataGrid.Columns[2].Header = "Faces";
            DraftAnalysisDataGrid.Columns[2].Width = 150;
            DraftAnalysisDataGrid.Columns[1].Visibility = DraftAnalysisDataGrid.Columns[3].Visibility = System.Windows.Visibility.Hidden;
            DraftAnalysisDataGrid.Columns[4].Width = 24;
            DraftAnalysisDataGrid.MinRowHeight = 20;

        }

        /// <summary>
        /// Set the Draft analysis result faces count to data grid
        /// </summary>
        private void SetAnalysisResultCount()
        {

            foreach (AnalysisData data in DAData)
            {
                string strValue = data.Measurement;
                string displayString = string.Empty;
                if (strValue.Contains("Having Positive Draft"))
                {
                    if (positiveDraftFaces.Count > 0)
                    {
                        displayString = string.Format("{0}" + " " + "{1}", GetEnumString(DRAFT_TYPE.POSITIVE_DRAFT), "(" + positiveDraftFaces.Count.ToString() + ")");
                    }
                    else
                    {
                        displayString = GetEnumString(DRAFT_TYPE.POSITIVE_DRAFT);
                    }
                }
                else if (strValue.Contains("Having Negative Draft"))
                {
                    if (negativeDraftFaces.Count > 0)
                    {
                        displayString = string.Format("{0}" + " " + "{1}", GetEnumString(DRAFT_TYPE.NEGATIVE_DRAFT), "(" + negativeDraftFaces.Count.ToString() + ")");

                    }
                    else
                    {
                        displayString = GetEnumString(DRAFT_TYPE.NEGATIVE_DRAFT);
                    }
                }
                else if (strValue.Contains("Requiring Draft"))
                {
                    if (requiresDraftFaces.Count > 0)
                    {
                        displayString = string.Format("{0}" + " " + "{1}", GetEnumString(DRAFT_TYPE.REQUIRES_DRAFT), "(" + requiresDraftFaces.Count.ToString() + ")");

                    }
                    else
                    {
                        displayString = GetEnumString(DRAFT_TYPE.REQUIRES_DRAFT);
                    }
                }
                else if (strValue.Contains("Crossing Over"))
                {
                    if (crossOverFaces.Count > 0)
                    {
                        displayString = string.Format("{0}" + " " + "{1}", GetEnumString(DRAFT_TYPE.CROSSOVER), "(" + crossOverFaces.Count.ToString() + ")");

                    }
                    else
                    {
                        displayString = GetEnumString(DRAFT_TYPE.CROSSOVER);
                    }
                }
                data.Measurement = displayString;
            }
        }

        /// <summary>
        /// Button Click event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridButton_click(object sender, RoutedEventArgs e)
        {
            // Starts the colour dialog from the button's current colour. When the dialog returns
            // OK, the new colour is applied to the button, the row's brush and the colour array of
            // the category matched by the row label. The display is refreshed whichever way the
            // dialog closes.
            System.Windows.Controls.Button btn = sender as System.Windows.Controls.Button;

            if (btn != null)
            {
                System.Windows.Media.Color solidcolorBrush = ((SolidColorBrush)(btn.Background)).Color;
                AnalysisData data = (AnalysisData)((FrameworkElement)e.Source).DataContext;

                colorDlg.FullOpen = true;
                System.Drawing.Color Clr = System.Drawing.Color.FromArgb(solidcolorBrush.A, solidcolorBrush.R, solidcolorBrush.G, solidcolorBrush.B);
                colorDlg.Color = Clr;

                float[] curColor = GetRGBA(Clr);
                if (System.Windows.Forms.DialogResult.OK == colorDlg.ShowDialog())
                {
                    Clr = colorDlg.Color;
                    curColor = GetRGBA(Clr);
                    SolidColorBrush clrBrush = new SolidColorBrush(
                        new System.Windows.Media.Color
                        {
                            R = Clr.R,
                            G = Clr.G,
                            B = Clr.B,
                            A = Clr.A,
                        });

                    btn.Background = clrBrush;

                    {
                        string type = data.Measurement;
                        data.solidclrBrush = clrBrush;
                        if (type.Contains("Having Positive Draft"))
                        {
                            positiveFacesColor = curColor;
                        }
                        else if (type.Contains("Having Negative Draft"))
                        {
                            negativeFacesColor = curColor;
                        }
                        else if (type.Contains("Requiring Draft"))
                        {
                            requiresFacesColor = curColor;
                        }
                        else if (type.Contains("Crossing Over"))
                        {
                            crossOverFacesColor = curColor;
                        }
                    }




                }

                curColor = null;

                CADDocument.RefreshDisplay();
            }
        }

        /// <summary>
        /// Checkbox check event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Finds the row's category from its label, sets that visibility flag and the row's
            // check state from IsChecked, and then refreshes the display. A null or indeterminate
            // state counts as unchecked.
            System.Windows.Controls.CheckBox cb = sender as System.Windows.Controls.CheckBox;
            if (cb != null)
            {
                bool? ischecked = cb.IsChecked;

                AnalysisData data = (AnalysisData)((FrameworkElement)e.Source).DataContext;

                string Meas = data.Measurement;
                if (Meas.Contains("Having Positive Draft"))
                {
                    bShowPositiveFaces = ischecked == true ? true : false;
                }
                else if (Meas.Contains("Having Negative Draft"))
                {
                    bShowNegativeFaces = ischecked == true ? true : false;
                }
                else if (Meas.Contains("Requiring Draft"))
                {
                    bShowDraftRequiredFaces = ischecked == true ? true : false;
                }
                else if (Meas.Contains("Crossing Over"))
                {
                    bShowCrossoverFaces = ischecked == true ? true : false;
                }

                data.check = ischecked == true ? true : false;

                CADDocument.RefreshDisplay();
            }
        }


        /// <summary>
        /// Clear Data grid
        /// </summary>
        private void ClearDataGrid()
        {
            // Unbinds the rows and removes every column, so SetInfoToGrid can add its columns
            // again without duplicating them.
            DraftAnalysisDataGrid.ItemsSource = null;
            DraftAnalysisDataGrid.Columns.Clear();
        }



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only on explicit disposal, then hands on to the
            // base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the WPF user control and hosts it in an ElementHost that fills the dialog's
        /// client area. This must run before InitializeControlMembers, which reads that control's
        /// children.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WPFDraftAnalysis));
            DAWpfCtrl = new WPFDraftAnalysisUC();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.myDialog.ClientArea.SuspendLayout();
            this.SuspendLayout();

            this.myDialog.AutoSize = true;
            this.myDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myDialog.ClientArea.Controls.Add(this.elementHost1);

            this.myDialog.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myDialog.Location = new System.Drawing.Point(0, 0);
            this.myDialog.Margin = new System.Windows.Forms.Padding(0);
            this.myDialog.Name = "myDialog";
            this.myDialog.Size = new System.Drawing.Size(200, 278);
            this.myDialog.TabIndex = 2;

            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(200, 278);
            this.elementHost1.TabIndex = 3;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = DAWpfCtrl;

            //Set the background to white. This will hide the backcolor of the host control.
            this.elementHost1.BackColor = System.Drawing.Color.White;

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = false;
            this.Name = "WPFDraftAnalysis";
            this.Size = new System.Drawing.Size(200, 278);
            this.myDialog.ClientArea.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

        #region IFeatureUI

        /// <summary>
        /// The IFeatureUI members are explicit implementations that forward each call to the
        /// matching member of CADFeatureBase.
        /// </summary>
        string IFeatureUI.GetFeatureType()
        {
            return base.GetFeatureType();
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

        bool IFeatureUI.IsTreeFeatureTool()
        {
            return base.IsTreeFeatureTool();
        }

        int IFeatureUI.ValidateInput()
        {
            return base.ValidateInput();
        }

        IDocument IFeatureUI.Document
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

        string IFeatureUI.GetSubToolbar()
        {
            return base.GetSubToolbar();
        }

        string IFeatureUI.GetDisplayTitle()
        {
            return base.GetDisplayTitle();
        }

        bool IFeatureUI.IsSubToolbarMultiSelect()
        {
            return base.IsSubToolbarMultiSelect();
        }

        bool IFeatureUI.ShowSubToolbar()
        {
            return base.ShowSubToolbar();
        }

        void IFeatureUI.SetSubOption(string subOption, bool checkedState)
        {
            base.SetSubOption(subOption, checkedState);
        }
        #endregion
    }
}
