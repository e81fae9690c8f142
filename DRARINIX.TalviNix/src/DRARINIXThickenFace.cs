/*
 * Runs a Thicken Face panel in which the user picks faces, one whole body, or every face sharing
 * the picked face's colour, sets a thickness, and then previews or applies an offset through the
 * Parasolid PK interface. Candidate picks go through PickedEntityValidate and then reach
 * PickedEntity or OnTreeNodeSelected. These fill faceListView and set the arrow point and
 * direction that ReDraw draws. Preview performs the offset inside a partition mark and bulletin
 * board, compiles the resulting bodies into GL lists, and then rolls the model back to the mark.
 * OK keeps the result, records the touched entities and stores its mark in m_UndoMark, which gives
 * Undo one step of rollback. Initialize must run before any pick because it builds
 * m_BodyEntityNodeMap and reserves the preview list id; End releases them.
 */
using System;
using System.Drawing;
using System.Web.UI;
using System.Xml.Schema;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Media.Media3D;

using DRARINIX.EnSuiteUIUtility;
using DRARINIX.Drivers;
using DRARINIX.OpenGL;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.MathUtil;
using DRARINIX.DisplayUtility;
using PLMComponents.Parasolid.PK_;
using PLMComponents.Parasolid.PK_.Unsafe;
using UnifiedInterop;

using DRARINIX.CADDocuments;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.IGControls;
using Infragistics.Win.UltraWinListView;
using Document = DRARINIX.CADDocuments.Document;
using IDocument = DRARINIX.EnSuiteUIUtility.IDocument;

namespace DRARINIX.TalviNix
{
    public class DRARINIXThickenFace : CADFeatureBase, DRARINIX.EnSuiteUIUtility.IFeatureUI, DRARINIX.EnSuiteUIUtility.ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Filled only by a successful OK, from the bulletin board. DeleteGlEntyList,
        /// UndoDeleteGlEntyList and ReRenderDisplay read these three lists to find the bodies to
        /// flag and retessellate.
        /// </summary>
        ArrayList m_bbNewEnty = new ArrayList();  //List of new entities created using this feature.
        ArrayList m_bbDeletedEnty = new ArrayList(); //List of boundary entities consumed by this feature.
        ArrayList m_bbChangedEnty = new ArrayList(); //List of entities changed by this feature operation.
        /// <summary>
        /// Holds only the nodes whose ISMODIFIED flag this class turned from false to true, so undo
        /// never clears a flag that was already set before the OK.
        /// </summary>
        private List<EntityItemNode> m_FlaggedBodyNodes = new List<EntityItemNode>(); //Body nodes flagged modified by the last OK.
        private List<FileItemNode> m_FlaggedFileNodes = new List<FileItemNode>(); //File nodes flagged modified by the last OK.
        /// <summary>
        /// Partition mark taken just before the last successful OK; 0 means no undo step is held.
        /// UndoDelete rolls back to it, and both okBtn_Click and End delete it.
        /// </summary>
        private PLMComponents.Parasolid.PK_.Unsafe.PMARK_t m_UndoMark = 0;


        /// <summary>
        /// Current pick mode. PickedEntityValidate accepts faces only under FaceCntl and bodies
        /// only under AllBdyFacCnt, so this must agree with facesComboBox or picks are filtered
        /// out.
        /// </summary>
        private ThickenFaceFocusInfo m_FocusInfo;
        /// <summary>
        /// Right-click menu with Remove and Remove All, attached to faceListView in
        /// faceListView_MouseDown.
        /// </summary>
        private IGContextMenu m_Contextmenu;
        /// <summary>
        /// Body tag picked in "All faces of the body" mode, passed to OffsetBody by Preview and OK;
        /// faceListView_MouseDown also reads a non-zero value as a body having been picked.
        /// </summary>
        private int m_BodyOffset = 0;
        /// <summary>
        /// Signed offset in model units: the spin value, negated when the direction is flipped,
        /// divided by the display-unit conversion factor. A value of zero keeps OK and Preview
        /// disabled.
        /// </summary>
        private double m_Currentoffset = 0.0;
        /// <summary>
        /// When true, the offset is negated and every arrow direction computed afterwards is
        /// reversed.
        /// </summary>
        private bool m_bReverseThickenDir = false;
        /// <summary>
        /// GL list id reserved in Initialize. previewBtn_Click compiles the translucent preview
        /// into it, and ReDraw calls it while the list exists.
        /// </summary>
        private uint m_glCombinePreviewList;
        /// <summary>
        /// Set by Preview so that ClearPreview knows a preview list may be on screen and a display
        /// refresh is needed after deleting it.
        /// </summary>
        private bool m_isPrivewBtnCliked = false;
        /// <summary>
        /// Order matches the combo items, so facesComboBox.SelectedIndex casts straight to it: 0
        /// Selected, 1 all faces of the body, 2 same colour as selected. Several methods compare
        /// the index to these literal numbers.
        /// </summary>
        private enum FACESTOTHICKEN
        {
            Selected = 0,
            AllFacesOfTheBody = 1,
            SameColorAsSelected = 2,
        }
        /// <summary>
        /// Kind of entity the panel is currently collecting, read by PickedEntity and
        /// PickedEntityValidate.
        /// </summary>
        private enum ThickenFaceFocusInfo
        {
            BodyCntl = 0,
            FaceCntl = 1,
            AllBdyFacCnt = 2,
        }
        /// <summary>
        /// OK and Undo counters. OK count above Undo count means at least one thickening made in
        /// this session is still in the model; End and undoButton_Click decide on that comparison.
        /// </summary>
        public int OkButtonClickCount = 0;
        public int UndoButtonClickCount = 0;
        /// <summary>
        /// Document state captured in Initialize, restored by undoButton_Click once every OK has
        /// been undone.
        /// </summary>
        int InitialDocState = (int)DRARINIX.EnSuiteUIUtility.DOCUMENTSTATE.CLEAN;

        //Map of Body ID to original body entity item node
        private Dictionary<int, EntityItemNode> m_BodyEntityNodeMap;
        /// <summary>
        /// Tessellation size passed to CreateFaceDisplayList and TessellateWireBody. Initialize
        /// sets it to the diagonal of the combined solid and sheet bounding box divided by 1.9; for
        /// example, a 100×40×30 box gives sqrt(12500) ≈ 111.8, and 111.8 / 1.9 ≈ 58.8.
        /// </summary>
        private double m_TessSphereRadius = 0.0;
        /// <summary>
        /// AllowMultiSelect value found at Initialize, put back in End because
        /// facesComboBox_ValueChanged changes it per mode.
        /// </summary>
        private bool DefaultDocMultiSelState;
        /// <summary>
        /// Point where the arrow is drawn. It is either the 3D click point or a face centre chosen
        /// by FindArrowForBody or faceListView_MouseDown.
        /// </summary>
        private EsPoint m_MousePicked3DPoint; //holds the 3D point where the user has clicked in the model space.
        private EsUnitVector m_ArrowDirection; //holds the direction vector used to draw the Arrow.
        /// <summary>
        /// Per-face preview list ids keyed 0, 1, 2… in the order Frustrum_m_GlPsTag_FromGo receives
        /// them. The loops use m_GLThickenTag[i], which is a key lookup; it only matches position
        /// because the keys always run from 0 to Count-1.
        /// </summary>
        private SortedList<int, uint> m_GLThickenTag;
        /// <summary>
        /// Next key for m_GLThickenTag; reset to 0 after each CreateFaceDisplayList call.
        /// </summary>
        private int Indexof;

        private System.ComponentModel.IContainer components = null;
        private DRARINIX.LorlaLio.DRARINIXGroupBox thicknessGroupBox;
        private DRARINIX.LorlaLio.DRARINIXNumericSpinControl thicknessSpinCtrl;
        private DRARINIX.LorlaLio.DRARINIXButton cancelBtn;
        private DRARINIX.LorlaLio.DRARINIXButton okBtn;
        private DRARINIX.LorlaLio.DRARINIXButton previewBtn;
        private DRARINIX.LorlaLio.DRARINIXGroupBox GroupBox;
        private DRARINIX.LorlaLio.DRARINIXComboBox facesComboBox;
        private DRARINIX.LorlaLio.DRARINIXGroupBox selectFaceGroupBox;
        private DRARINIX.LorlaLio.DRARINIXListView faceListView;
        private DRARINIX.LorlaLio.DRARINIXButton flipBtn;
        private DRARINIX.LorlaLio.DRARINIXLabel HeaderLabel;
        public DRARINIX.LorlaLio.DRARINIXButton closeButton;
        private DRARINIX.LorlaLio.DRARINIXButton undoButton;
        private DRARINIX.LorlaLio.DRARINIXToolTip drarinixToolTip1;
        #region UserDefinedFunctions

        /// <summary>
        /// Both menu items share menuItem_Click, which tells them apart by their Text, so the
        /// captions here and the case labels there must stay identical.
        /// </summary>
        public DRARINIXThickenFace()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            m_Contextmenu = new IGContextMenu();
            m_Contextmenu.Style = MenuStyle.OfficeXP;

            // Add items to the menu 
            m_Contextmenu.MenuItems.Add(new IGMenuItem("&Remove", new EventHandler(menuItem_Click)));
            m_Contextmenu.MenuItems.Add(new IGMenuItem("Remove &All", new EventHandler(menuItem_Click)));
            // Created here rather than in Initialize, so End and ClearGlPreviewList can test and
            // clear it without a null check on first use.
            m_GLThickenTag = new SortedList<int, uint>();
        }
        /// <summary>
        /// Rebuilds the feature display node's GL list from scratch on each call. The list holds
        /// the preview list, if Preview compiled one, drawn with lights on, followed by the blue
        /// arrow at the picked point.
        /// </summary>
        public void ReDraw()
        {
            // The old list is deleted first so that CreateNewList starts an empty list under the
            // same node id rather than adding to the old one.
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                DRARINIX.DisplayUtility.GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }

            DRARINIX.DisplayUtility.GlUtility.CreateNewList(m_featureDisplayNode.m_NodeID);

            // The current line width is saved before the preview list runs, because that list sets
            // a 1.4 width for wires, and it is put back afterwards.
            if (gl.IsList(m_glCombinePreviewList))
            {
                double[] lineWidth = new double[1];
                bool[] bEnabled = new bool[1];

                gl.GetDoublev(gl.GLenum.GL_LINE_WIDTH, lineWidth);
                gl.GetBooleanv(gl.GLenum.GL_LIGHT0, bEnabled);
                DRARINIX.DisplayUtility.GlUtility.LightsON();

                gl.CallList(m_glCombinePreviewList);

                gl.LineWidth((float)(lineWidth[0]));
            }

            // The arrow needs both a point and a direction. ClearArrow nulls both, and a zero
            // vector is skipped because it has no direction to draw. The arrow is drawn at size 25
            // in opaque blue.
            if ((this.m_MousePicked3DPoint != null) && (m_ArrowDirection != null)&& (!((EsVector)m_ArrowDirection).IsZeroVector()))
            {
                GlUtility.GlSettingsON();

                GlUtility.DrawArrow(m_MousePicked3DPoint.coord, m_ArrowDirection.coord, true, 25
                            , new float[] { 0.0f, 0.0f, 1.0f, 1.0f });

                GlUtility.GLSettingsOFF();
            }
            DRARINIX.DisplayUtility.GlUtility.EndList();
        }

        /// <summary>
        /// Prepares the panel each time the feature opens. It sets the spin control's mask, units
        /// and handler, disables the action buttons, reserves the preview list id, and builds the
        /// body map and tessellation radius that later steps need.
        /// </summary>
        public void Initialize()
        {
            DefaultDocMultiSelState = this.CADDocument.DisplayControl.AllowMultiSelect;
            // Dock the feature to fill the size available in the right panel
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            // Starts in "Selected" mode, matching the face pick filter and FaceCntl focus set at
            // the end of this method.
            facesComboBox.SelectedIndex = 0;
            InitialDocState = (int)this.CADDocument.DocumentState;

            // The mask is five integer digits, a point, then one digit per decimal place of
            // document precision; a precision of 3 gives "nnnnn.nnn".
            int decPrecision = CADDocument.GetDocumentPrecession();

            String sMask = "nnnnn.";
            for (int i = 0; i < decPrecision; i++)
            {
                sMask += "n";
            }
            thicknessSpinCtrl.ultraNumericEditor1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            thicknessSpinCtrl.ultraNumericEditor1.MaskInput = sMask;
            // ValueChanged is hooked here rather than in InitializeComponent. flipBtn_Click
            // detaches and reattaches this same handler, so both places must name
            // thicknessSpinCtrl_ValueChanged.
            thicknessSpinCtrl.ultraNumericEditor1.ValueChanged += new System.EventHandler(thicknessSpinCtrl_ValueChanged);
            thicknessSpinCtrl.ultraNumericEditor1.ResetValue();

            SetUnitLinear();
            // OK, Undo and Preview stay disabled until faces and a non-zero thickness exist.
            okBtn.Enabled = false;
            undoButton.Enabled = false;
            previewBtn.Enabled = false;
            thicknessGroupBox.Enabled = false;
            selectFaceGroupBox.Enabled = false;

            // ReDraw and previewBtn_Click work on the list id of m_featureDisplayNode, so the node
            // must exist before either runs.
            CreateFeatureDisplayNode();

            // A unique tag is used as the GL list id, so the preview list cannot collide with
            // other lists created through UniqueIDGenerator.
            m_glCombinePreviewList = (uint)UniqueIDGenerator.GetUniqueTag();

            #region Store the max dia of the sphere

            // The box is initialized before accumulation so that Box3D.Add starts from an empty
            // extent.
            Box3D solidBb = new Box3D();
            solidBb.Initialize();

            // Collects every UG_PARTMODEL node under the first root node of the model tree.
            List<UnifiedInterop.NODETYPE> listTpes = new List<UnifiedInterop.NODETYPE>(1);
            listTpes.Add(NODETYPE.UG_PARTMODEL);
            Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE> nodeMapTypes = new Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE>();
            (CADDocument.GetTree().Nodes[0] as DRARINIXTreeNode).GetNodesOfTypes(listTpes, true, ref nodeMapTypes);
            listTpes.Clear();

            // Maps each original body tag to its tree node; later methods use it to turn a
            // Parasolid body tag back into a node to flag or retessellate.
            m_BodyEntityNodeMap = new Dictionary<int, EntityItemNode>(nodeMapTypes.Count);
            Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE>.Enumerator enunmerator = nodeMapTypes.GetEnumerator();
            while (enunmerator.MoveNext() == true)
            {
                EntityItemNode tempEIN = enunmerator.Current.Key as EntityItemNode;
                UnifiedInterop.ESDATASUBTYPE body_Type = tempEIN.GetEsDataSubtype();
                // Only solid and sheet bodies count toward the bounding box and the map.
                // Dictionary.Add throws if two nodes report the same original body tag.
                if (body_Type == ESDATASUBTYPE.Solids || body_Type == ESDATASUBTYPE.Sheets)
                {
                    Box3D tempBB = tempEIN.GetNodeBoundingBox();
                    solidBb = Box3D.Add(solidBb, tempBB);
                    m_BodyEntityNodeMap.Add(tempEIN.GetOriginalBody(), tempEIN);
                }
            }
            nodeMapTypes.Clear();

            // The extents are taken as min minus max, so each is negative, but squaring removes
            // the sign before the square root.
            double l = solidBb.xmin - solidBb.xmax;
            double b = solidBb.ymin - solidBb.ymax;
            double h = solidBb.zmin - solidBb.zmax;
            m_TessSphereRadius = 0;
            m_TessSphereRadius = System.Math.Sqrt((l * l) + (b * b) + (h * h)) / 1.9f;
            #endregion
            // The group boxes are re-enabled after the setup above, leaving only the buttons
            // disabled.
            selectFaceGroupBox.Enabled = true;
            thicknessGroupBox.Enabled = true;
            m_FocusInfo = ThickenFaceFocusInfo.FaceCntl;
            // Matches the initial "Selected" mode: only faces can be picked until the combo
            // changes.
            this.SetPickFilter((int)PICKFILTER.FACE);
        }

        /// <summary>
        /// Releases everything Initialize and the session created. Deleting the undo mark keeps any
        /// applied thickening in the model and only drops the ability to roll it back.
        /// </summary>
        public void End()
        {
            ClearFeatureDisplayNode();
            if (m_UndoMark != 0)
            {
                PsUtility.DeletePMark(m_UndoMark);
                m_UndoMark = 0;
            }
            if (gl.IsList(m_glCombinePreviewList))
            {
                DRARINIX.DisplayUtility.GlUtility.DelGLListAndId(m_glCombinePreviewList, 1);
            }

            // The entity lists are cleared and then nulled, so no method that reads them may run
            // again on this instance after End.
            m_bbNewEnty.Clear();
            m_bbDeletedEnty.Clear();
            m_bbChangedEnty.Clear();
            m_bbNewEnty = null;
            m_bbDeletedEnty = null;
            m_bbChangedEnty = null;

            ClearSelectAndHighlightEnty();
            m_MousePicked3DPoint = null;
            m_ArrowDirection = null;
            // If at least one thickening remains applied, the model node's box is reset to empty
            // and recomputed from its children, since the offset bodies are a different size.
            if (this.OkButtonClickCount > this.UndoButtonClickCount)
            {
                DRARINIXTree tree = this.CADDocument.GetTree();
                Box3D tempBB = new Box3D();
                tempBB.Initialize();
                DRARINIXTreeNode modelNode = tree.Nodes[0] as DRARINIXTreeNode;
                modelNode.SetNodeBoundingBox(tempBB);
                CCECADFeatureUtility.UpdateBoundingBoxAfterSimplification(modelNode);
            }

            this.CADDocument.DisplayControl.AllowMultiSelect = this.DefaultDocMultiSelState;
            // Each per-face preview list is deleted along with its id, using key lookups
            // 0…Count-1.
            if (m_GLThickenTag != null)
            {
                for (int i = 0; i < m_GLThickenTag.Count; i++)
                {
                    DRARINIX.DisplayUtility.GlUtility.DelGLListAndId(m_GLThickenTag[i], 1);
                }
            }
            m_GLThickenTag = null;
            if (m_BodyEntityNodeMap != null)
            {
                m_BodyEntityNodeMap.Clear();
                m_BodyEntityNodeMap = null;
            }
        }

        public string GetFeatureName()
        {
            return "DRARINIXThickenFace";
        }

        public bool HasUI()
        {
            return true;
        }

        public bool IsFeatureUIDocked() { return false; }
        public int GetFeatureUIHeight() { return 304; }
        /// <summary>
        /// Sets the spin control's unit label and step from the document display unit; one spin
        /// click adds 0.1 in mm, 0.05 in cm, 0.001 in m and 1 in inch. Any other unit leaves the
        /// designer defaults of cm and 0.1.
        /// </summary>
        private void SetUnitLinear()
        {
            switch (CADDocument.GetDocumentDisplayUnit())
            {
                case CCEUNITS.DRARINIX_MM:
                    thicknessSpinCtrl.LinearUnits = LinearUnits.mm;
                    thicknessSpinCtrl.Increment = 0.1;
                    break;
                case CCEUNITS.DRARINIX_CM:
                    thicknessSpinCtrl.LinearUnits = LinearUnits.cm;
                    thicknessSpinCtrl.Increment = 0.05;
                    break;
                case CCEUNITS.DRARINIX_M:
                    thicknessSpinCtrl.LinearUnits = LinearUnits.m;
                    thicknessSpinCtrl.Increment = 0.001;
                    break;
                case CCEUNITS.DRARINIX_INCH:
                    thicknessSpinCtrl.LinearUnits = LinearUnits.inch;
                    thicknessSpinCtrl.Increment = 1;
                    break;
            }
            thicknessSpinCtrl.UnitType = UnitType.UT_LINEAR;
        }

        /// <summary>
        /// Checks whether anything is highlighted or selected before clearing, so the display is
        /// redrawn only when the clear actually changes what is shown.
        /// </summary>
        private void ClearSelectAndHighlightEnty()
        {
            bool repaint = false;
            if (CADDocument.GetHighlightedList().Count > 0)
            {
                repaint = true;
            }
            // The selected list can be null, so it is checked before Count; the repaint test
            // short-circuits once highlighting already requires a refresh.
            if ((CADDocument.GetSelectedEntities() != null) && (repaint == false) && (CADDocument.GetSelectedEntities().Count > 0))
            {
                repaint = true;
            }
            CADDocument.ClearHighLightedEntities();
            CADDocument.ClearSelectedEntities();

            if (repaint == true)
            {
                Document.RefreshDisplay();
            }
        }

        /// <summary>
        /// Appends to FaceList every face of Body whose red, green and blue match RefColor; alpha
        /// is not compared. Existing entries in FaceList are kept.
        /// </summary>
        private unsafe void GetFacesWithGivenColor(int Body, Color RefColor, ref List<int> FaceList)
        {
            int noFaces;
            PLMComponents.Parasolid.PK_.Unsafe.FACE_t* faces;
            PLMComponents.Parasolid.PK_.Unsafe.BODY.ask_faces(
                Body,
                &noFaces,
                &faces);

            Color tempColor = new Color();

            for (int i = 0; i < noFaces; i++)
            {
                // A face without a colour of its own takes the body colour. PickedEntity uses the
                // same rule for the reference colour, so faces that inherit the body colour still
                // match.
                if (!PsUtility.GetEntityColor((int)*(faces + i), ref tempColor))
                {
                    PsUtility.GetBodyColor(Body, ref tempColor);
                }

                if ((tempColor.R == RefColor.R) &&
                    (tempColor.G == RefColor.G) &&
                    (tempColor.B == RefColor.B))
                {
                    FaceList.Add((int)*(faces + i));
                }
            }
        }

        /// <summary>
        /// Offsets all faces of Body by OffsetDistance with PK_BODY_offset_2 at a tolerance of
        /// 1e-7. It reports success only when the call returns no error and the local topology
        /// check reports ok; the caller is responsible for rolling back on false.
        /// </summary>
        private static unsafe bool OffsetBody(PLMComponents.Parasolid.PK_.Unsafe.BODY_t Body, double OffsetDistance)
        {
            bool retVal = true;
            try
            {
                PLMComponents.Parasolid.PK_.Unsafe.BODY.offset_o_t offsetOptions = new PLMComponents.Parasolid.PK_.Unsafe.BODY.offset_o_t(true);
                PLMComponents.Parasolid.PK_.Unsafe.TOPOL.track_r_t trackRecord = new PLMComponents.Parasolid.PK_.Unsafe.TOPOL.track_r_t();
                PLMComponents.Parasolid.PK_.Unsafe.TOPOL.local_r_t localCheckResult = new PLMComponents.Parasolid.PK_.Unsafe.TOPOL.local_r_t();

                PLMComponents.Parasolid.PK_.Unsafe.ERROR.code_t result = PLMComponents.Parasolid.PK_.Unsafe.BODY.offset_2(
                    Body,
                    OffsetDistance,
                    1e-7,
                    ref offsetOptions,
                    ref trackRecord,
                    ref localCheckResult);

                // A call can return no error and still leave a local check status other than ok;
                // both conditions must hold for success.
                if ((result != PLMComponents.Parasolid.PK_.Unsafe.ERROR.code_t.PK_ERROR_no_errors) ||
                     (localCheckResult.status != PLMComponents.Parasolid.PK_.Unsafe.TOPOL.local_check_t.PK_TOPOL_local_ok_c))
                {
                    retVal = false;
                }
                // The track and local-check results are freed whether or not the offset succeeded,
                // before the result is returned.
                PLMComponents.Parasolid.PK_.Unsafe.TOPOL.track_r_f(ref trackRecord);
                PLMComponents.Parasolid.PK_.Unsafe.TOPOL.local_r_f(ref localCheckResult);

                return retVal;
            }
            catch
            {
                // Any exception from the interop calls tidies the modeller session and reports
                // failure, which makes the caller roll back to its mark.
                PLMComponents.Parasolid.PK_.Unsafe.SESSION.tidy();
                return false; // to enable compilation to succeed.
            }
        }

        /// <summary>
        /// Offsets every face in Faces by the same distance with PK_FACE_offset_2, using the same
        /// success rule and cleanup as OffsetBody.
        /// </summary>
        private static unsafe bool OffsetFaces(PLMComponents.Parasolid.PK_.Unsafe.FACE_t[] Faces, double OffsetDistance)
        {
            bool retVal = true;
            try
            {
                // The PK call takes one offset per face, so the single distance is copied into a
                // parallel array; three faces at 2.5 give {2.5, 2.5, 2.5}.
                double[] OffsetLengths = new double[Faces.GetLength(0)];
                for (int i = 0; i < Faces.GetLength(0); i++)
                {
                    OffsetLengths[i] = OffsetDistance;
                }

                PLMComponents.Parasolid.PK_.Unsafe.FACE.offset_o_t offsetOptions = new PLMComponents.Parasolid.PK_.Unsafe.FACE.offset_o_t(true);
                PLMComponents.Parasolid.PK_.Unsafe.TOPOL.track_r_t trackRecord = new PLMComponents.Parasolid.PK_.Unsafe.TOPOL.track_r_t();
                PLMComponents.Parasolid.PK_.Unsafe.TOPOL.local_r_t localCheckResult = new PLMComponents.Parasolid.PK_.Unsafe.TOPOL.local_r_t();
                offsetOptions.offset_step = PLMComponents.Parasolid.PK_.Unsafe.offset_step_t.PK_offset_working_surfs_c;

                PLMComponents.Parasolid.PK_.Unsafe.ERROR.code_t result = PLMComponents.Parasolid.PK_.Unsafe.FACE.offset_2(
                            Faces.GetLength(0),
                            Faces,
                            OffsetLengths,
                            1e-7,
                            ref offsetOptions,
                            ref trackRecord,
                            ref localCheckResult);

                if ((result != PLMComponents.Parasolid.PK_.Unsafe.ERROR.code_t.PK_ERROR_no_errors) ||
                    (localCheckResult.status != PLMComponents.Parasolid.PK_.Unsafe.TOPOL.local_check_t.PK_TOPOL_local_ok_c))
                {
                    retVal = false;
                }

                PLMComponents.Parasolid.PK_.Unsafe.TOPOL.track_r_f(ref trackRecord);
                PLMComponents.Parasolid.PK_.Unsafe.TOPOL.local_r_f(ref localCheckResult);

                return retVal;
            }
            catch
            {
                PLMComponents.Parasolid.PK_.Unsafe.SESSION.tidy();
                return false; // to enable compilation to succeed.
            }
        }

        /// <summary>
        /// Converts the int face tags to FACE_t and offsets them by m_Currentoffset, so the sign
        /// set by the flip button decides on which side the faces move.
        /// </summary>
        private bool ThickenFaces(List<int> FaceList)
        {

            PLMComponents.Parasolid.PK_.Unsafe.FACE_t[] faces = new PLMComponents.Parasolid.PK_.Unsafe.FACE_t[FaceList.Count];

            for (int i = 0; i < FaceList.Count; i++)
            {
                faces[i] = FaceList[i];
            }

            return OffsetFaces(faces, m_Currentoffset);
        }

        /// <summary>
        /// Reverses the ISMODIFIED flags that DeleteGlEntyList recorded for the last OK. UndoDelete
        /// calls it before GotoPmark, because the new-entity tags belong to the state that the
        /// rollback removes.
        /// </summary>
        private void UndoDeleteGlEntyList()
        {
            for (int i = 0; i < m_bbNewEnty.Count; i++)
            {
                // Each new entity is mapped to its parent body, and from there to the tree node
                // found at Initialize.
                int bodyTag = PsUtility.GetParentBody((int)(m_bbNewEnty[i]));

                if ((m_BodyEntityNodeMap != null) && (m_BodyEntityNodeMap.ContainsKey(bodyTag)))
                {
                    EntityItemNode entityItemNode = m_BodyEntityNodeMap[bodyTag];
                    // Only flags that DeleteGlEntyList set are cleared, once per node. The parent
                    // file node is handled the same way.
                    if (m_FlaggedBodyNodes.Remove(entityItemNode))
                    {
                        entityItemNode.OriginalDataObject.ISMODIFIED = false;
                    }
                    if ((entityItemNode.Parent != null) && m_FlaggedFileNodes.Remove(entityItemNode.Parent as FileItemNode))
                    {
                        (entityItemNode.Parent as FileItemNode).OriginalDataObject.ISMODIFIED = false;
                    }
                }
            }
        }

        /// <summary>
        /// Marks as modified the tree node of every body touched by the last OK, and its parent
        /// file node. The new-entity pass records what it flags so undo can clear it. The
        /// changed-entity pass flags nodes without recording them in the two lists.
        /// </summary>
        private void DeleteGlEntyList()
        {
            // The lists are cleared so that they describe only the latest OK, matching the single
            // undo mark.
            m_FlaggedBodyNodes.Clear();
            m_FlaggedFileNodes.Clear();
            for (int i = 0; i < m_bbNewEnty.Count; i++)
            {
                int bodyTag = PsUtility.GetParentBody((int)m_bbNewEnty[i]);
                if ((m_BodyEntityNodeMap != null) && (m_BodyEntityNodeMap.ContainsKey(bodyTag)))
                {
                    EntityItemNode entityItemNode = m_BodyEntityNodeMap[bodyTag];
                    // A node that is already modified is left alone and not recorded, so undo
                    // never clears a flag set before this OK.
                    if (entityItemNode.OriginalDataObject.ISMODIFIED == false)
                    {
                        entityItemNode.OriginalDataObject.ISMODIFIED = true;
                        m_FlaggedBodyNodes.Add(entityItemNode);
                        if ((entityItemNode.Parent != null) && ((entityItemNode.Parent as FileItemNode).OriginalDataObject != null)
                            && ((entityItemNode.Parent as FileItemNode).OriginalDataObject.ISMODIFIED == false))
                        {
                            (entityItemNode.Parent as FileItemNode).OriginalDataObject.ISMODIFIED = true;
                            m_FlaggedFileNodes.Add(entityItemNode.Parent as FileItemNode);
                        }
                    }
                }
            }

            // Bodies changed in place by the offset are flagged the same way as the parents of new
            // entities.
            for (int i = 0; i < m_bbChangedEnty.Count; i++)
            {
                int bodyTag = PsUtility.GetParentBody((int)m_bbChangedEnty[i]);
                if ((m_BodyEntityNodeMap != null) && (m_BodyEntityNodeMap.ContainsKey(bodyTag)))
                {
                    EntityItemNode entityItemNode = m_BodyEntityNodeMap[bodyTag];
                    if (entityItemNode.OriginalDataObject.ISMODIFIED == false)
                    {
                        entityItemNode.OriginalDataObject.ISMODIFIED = true;
                        if ((entityItemNode.Parent != null) && ((entityItemNode.Parent as FileItemNode).OriginalDataObject != null)
                            && ((entityItemNode.Parent as FileItemNode).OriginalDataObject.ISMODIFIED == false))
                        {
                            (entityItemNode.Parent as FileItemNode).OriginalDataObject.ISMODIFIED = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Retessellates the bodies affected by the last OK when CurntOper is false, or by an undo
        /// when it is true. After OK it gathers new and changed bodies; after undo it gathers
        /// deleted and changed bodies, since the rollback brings deleted ones back.
        /// </summary>
        private void ReRenderDisplay(bool CurntOper)
        {
            List<int> picksToRegenerate = new List<int>();

            if (CurntOper == false)
            {
                for (int i = 0; i < m_bbNewEnty.Count; i++)
                {
                    ENTITYTYPE eT = PsUtility.GetTopolType((int)m_bbNewEnty[i]);
                    // Only solid and sheet body tags are kept; faces and edges in the
                    // bulletin-board lists are redrawn through their body.
                    if ((eT == ENTITYTYPE.SOLID_BODY) || (eT == ENTITYTYPE.SHEET_BODY))
                    {
                        picksToRegenerate.Add((int)m_bbNewEnty[i]);
                    }
                }

                if ((m_bbChangedEnty != null) && m_bbChangedEnty.Count > 0)
                {
                    for (int i = 0; i < m_bbChangedEnty.Count; i++)
                    {
                        ENTITYTYPE eT = PsUtility.GetTopolType((int)m_bbChangedEnty[i]);
                        if ((eT == ENTITYTYPE.SOLID_BODY) || (eT == ENTITYTYPE.SHEET_BODY))
                        {
                            picksToRegenerate.Add((int)m_bbChangedEnty[i]);
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_bbDeletedEnty.Count; i++)
                {
                    ENTITYTYPE et = PsUtility.GetTopolType((int)m_bbDeletedEnty[i]);
                    if ((et == ENTITYTYPE.SOLID_BODY) || (et == ENTITYTYPE.SHEET_BODY))
                    {
                        picksToRegenerate.Add((int)m_bbDeletedEnty[i]);
                    }
                }

                for (int i = 0; i < m_bbChangedEnty.Count; i++)
                {
                    ENTITYTYPE et = PsUtility.GetTopolType((int)(m_bbChangedEnty[i]));
                    if ((et == ENTITYTYPE.SOLID_BODY) || (et == ENTITYTYPE.SHEET_BODY))
                    {
                        picksToRegenerate.Add((int)m_bbChangedEnty[i]);
                    }
                }
            }

            // Each body is mapped to its tree node; a body missing from m_BodyEntityNodeMap (not
            // found at Initialize) is not redrawn.
            List<EntityItemNode> nodesToRegen = new List<EntityItemNode>();

            if (picksToRegenerate.Count > 0)
            {
                for (int i = 0; i < picksToRegenerate.Count; i++)
                {
                    int tagToRegen = PsUtility.GetParentBody(picksToRegenerate[i]);
                    if ((m_BodyEntityNodeMap != null) && (m_BodyEntityNodeMap.ContainsKey(tagToRegen)))
                    {
                        EntityItemNode eln = m_BodyEntityNodeMap[tagToRegen];
                        // A body that appears in more than one list, for example both new and
                        // changed, is tessellated only once.
                        if (!nodesToRegen.Contains(eln))
                        {
                            nodesToRegen.Add(eln);
                        }
                    }
                }
            }

            picksToRegenerate.Clear(); //clean this list as it is no longer needed


            if (nodesToRegen.Count > 0)
            {
                // Face and edge GL are regenerated once after all nodes are tessellated, not per
                // node.
                DRARINIXNodeGLTools.TessellateDocument(nodesToRegen, null);
                CADDocument.RegenerateGL(ENTITYTYPE.ENTITYTYPE_FACE);
                CADDocument.RegenerateGL(ENTITYTYPE.ENTITYTYPE_EDGE);
            }

        }

        /// <summary>
        /// Deletes the combined preview list and every per-face list, then empties m_GLThickenTag
        /// so the next preview's keys start again at 0.
        /// </summary>
        private void ClearGlPreviewList()
        {
            if (gl.IsList(m_glCombinePreviewList) == true)
            {
                gl.DeleteLists(m_glCombinePreviewList, 1);
            }
            if ((m_GLThickenTag != null) && (m_GLThickenTag.Count > 0))
            {
                for (int i = 0; i < m_GLThickenTag.Count; i++)
                {
                    DRARINIX.DisplayUtility.GlUtility.DelGLListAndId(m_GLThickenTag[i], 1);
                }
                m_GLThickenTag.Clear();
            }
        }

        /// <summary>
        /// Redraws only if a preview was actually shown, and always clears the flag so a second
        /// call does nothing.
        /// </summary>
        private void ClearPreview()
        {
            if (m_isPrivewBtnCliked)
            {
                ClearGlPreviewList();
                Document.RefreshDisplay();
            }
            m_isPrivewBtnCliked = false;
        }
        /// <summary>
        /// Reverts the last successful OK: unflags nodes, rolls the model back to m_UndoMark, drops
        /// the mark, and redraws the restored bodies.
        /// </summary>
        private void UndoDelete()
        {
            //Make sure to mark Nodes as Clean before undo - unless all the previous operations of this instance are undone
            UndoDeleteGlEntyList();
            // Returns the model to the state captured just before the last successful OK.
            PsUtility.GotoPmark(m_UndoMark);
            // The mark is consumed, so there is only one level of undo; undoButton_Click disables
            // the button to match.
            PsUtility.DeletePMark(m_UndoMark);
            m_UndoMark = 0;//Setting this value to zero to prevent the usage of invalid pmark 
            CADDocument.ClearSelectedEntities();
            // True selects the deleted and changed lists, which name the bodies the rollback has
            // restored.
            ReRenderDisplay(true);
            Document.RefreshDisplay();
        }
        /// <summary>
        /// Passes every tag in FacelistToCopy to PK_FACE_make_sheet_bodies and replaces the list's
        /// contents with the faces of all sheet bodies produced. If make_sheet_bodies fails, the
        /// list is left unchanged; a later ask_faces failure returns false with the list partly
        /// refilled.
        /// </summary>
        private unsafe bool CopyFaces(ref ArrayList FacelistToCopy)
        {
            try
            {
                PLMComponents.Parasolid.PK_.Unsafe.BODY_t* outBodies;
                // The tag buffer is sized on the stack from the list count, so it is freed
                // automatically when the method returns.
                PLMComponents.Parasolid.PK_.Unsafe.FACE_t* facesToCopy =
                    stackalloc PLMComponents.Parasolid.PK_.Unsafe.FACE_t[FacelistToCopy.Count];
                for (int i = 0; i < FacelistToCopy.Count; i++)
                {
                    facesToCopy[i] = (int)FacelistToCopy[i];
                }

                PLMComponents.Parasolid.PK_.Unsafe.FACE.make_sheet_bodies_o_t options =
                    new PLMComponents.Parasolid.PK_.Unsafe.FACE.make_sheet_bodies_o_t(true);
                // Lets faces that do not touch produce several separate sheet bodies instead of
                // being rejected as one body.
                options.allow_disjoint = LOGICAL_t.@true;

                PLMComponents.Parasolid.PK_.Unsafe.TOPOL.track_r_t trackRecord = new PLMComponents.Parasolid.PK_.Unsafe.TOPOL.track_r_t();

                int noOfBodies;

                if (PLMComponents.Parasolid.PK_.Unsafe.FACE.make_sheet_bodies(FacelistToCopy.Count, facesToCopy, ref options,
                                    out noOfBodies, out outBodies, ref trackRecord) != PLMComponents.Parasolid.PK_.Unsafe.ERROR.code_t.PK_ERROR_no_errors)
                {
                    return false;
                }
                // The input is cleared only after the copy succeeded, so the list keeps its
                // original contents on that failure path.
                FacelistToCopy.Clear();
                for (int i = 0; i < noOfBodies; i++)
                {
                    int noOfFaces = 0;

                    PLMComponents.Parasolid.PK_.Unsafe.FACE_t* outFaces;
                    if (PLMComponents.Parasolid.PK_.Unsafe.BODY.ask_faces(outBodies[i],
                                        out noOfFaces, out outFaces) != PLMComponents.Parasolid.PK_.Unsafe.ERROR.code_t.PK_ERROR_no_errors)
                    {
                        return false;
                    }
                    for (int j = 0; j < noOfFaces; j++)
                    {
                        FacelistToCopy.Add((int)outFaces[j]);
                    }

                    // The face and body arrays are allocated by Parasolid and must be released
                    // with MEMORY.free.
                    PLMComponents.Parasolid.PK_.Unsafe.MEMORY.free(outFaces);
                }
                PLMComponents.Parasolid.PK_.Unsafe.MEMORY.free(outBodies);
                return true;
            }
            catch
            {
                PLMComponents.Parasolid.PK_.Unsafe.SESSION.tidy();
                return false; // to enable compilation to succeed.
            }
        }

        /// <summary>
        /// Builds one wire body from the tags in EdgeListToCopy with PK_EDGE_make_wire_body,
        /// allowing disjoint pieces, and replaces the list with that body's edges.
        /// </summary>
        private unsafe bool CopyEdges(ref ArrayList EdgeListToCopy)
        {
            try
            {
                PLMComponents.Parasolid.PK_.Unsafe.BODY_t outBody;
                PLMComponents.Parasolid.PK_.Unsafe.EDGE_t[] edgesToCopy = new PLMComponents.Parasolid.PK_.Unsafe.EDGE_t[EdgeListToCopy.Count];
                for (int i = 0; i < EdgeListToCopy.Count; i++)
                {
                    edgesToCopy[i] = (int)EdgeListToCopy[i];
                }

                PLMComponents.Parasolid.PK_.Unsafe.EDGE.make_wire_body_o_t options =
                    new PLMComponents.Parasolid.PK_.Unsafe.EDGE.make_wire_body_o_t(true);
                options.allow_disjoint = LOGICAL_t.@true;

                PLMComponents.Parasolid.PK_.Unsafe.TOPOL.track_r_t trackRecord = new PLMComponents.Parasolid.PK_.Unsafe.TOPOL.track_r_t();
                if (PLMComponents.Parasolid.PK_.Unsafe.EDGE.make_wire_body(EdgeListToCopy.Count, edgesToCopy,
            ref options, out outBody, ref trackRecord) != PLMComponents.Parasolid.PK_.Unsafe.ERROR.code_t.PK_ERROR_no_errors)
                {
                    // On failure of make_wire_body the track record is freed before returning.
                    PLMComponents.Parasolid.PK_.Unsafe.TOPOL.track_r_f(ref trackRecord);
                    return false;
                }

                int noOfEdges;
                PLMComponents.Parasolid.PK_.Unsafe.EDGE_t* outEdges;
                if (PLMComponents.Parasolid.PK_.Unsafe.BODY.ask_edges(outBody, out noOfEdges, out outEdges) != PLMComponents.Parasolid.PK_.Unsafe.ERROR.code_t.PK_ERROR_no_errors)
                {
                    return false;
                }
                // An empty result leaves the input list as it was, so the caller still holds its
                // original tags.
                if (noOfEdges > 0)
                {
                    EdgeListToCopy.Clear();
                    for (int i = 0; i < noOfEdges; i++)
                    {
                        EdgeListToCopy.Add((int)outEdges[i]);
                    }
                }
                return true;
            }
            catch
            {
                PLMComponents.Parasolid.PK_.Unsafe.SESSION.tidy();
                return false; // to enable compilation to succeed.
            }
        }


        /// <summary>
        /// Switching mode discards the preview, list, selection and arrow, and resets the pick
        /// filter and focus for the new mode. Multi-select is allowed only in "Selected" mode.
        /// </summary>
        private void facesComboBox_ValueChanged(object sender, EventArgs e)
        {
            ClearPreview();
            faceListView.Items.Clear();
            okBtn.Enabled = false;
            previewBtn.Enabled = false;
            CADDocument.DisplayControl.AllowMultiSelect = false;

            int FilterMask = 0;
            switch ((FACESTOTHICKEN)facesComboBox.SelectedIndex)
            {
                case FACESTOTHICKEN.Selected:
                    if (facesComboBox.SelectedIndex == 0)
                    {
                        CADDocument.DisplayControl.AllowMultiSelect = true;
                    }
                    m_FocusInfo = ThickenFaceFocusInfo.FaceCntl;
                    FilterMask = (int)PICKFILTER.FACE;
                    selectFaceGroupBox.Text = "Select Face(s)";
                    break;
                case FACESTOTHICKEN.AllFacesOfTheBody:
                    // Body mode picks whole parts, so the filter is PART and focus is
                    // AllBdyFacCnt; PickedEntityValidate then accepts only solid or sheet nodes.
                    FilterMask = (int)PICKFILTER.PART;
                    m_FocusInfo = ThickenFaceFocusInfo.AllBdyFacCnt;

                    selectFaceGroupBox.Text = "Select a Body";
                    break;
                case FACESTOTHICKEN.SameColorAsSelected:
                    FilterMask = (int)PICKFILTER.FACE;
                    m_FocusInfo = ThickenFaceFocusInfo.FaceCntl;
                    selectFaceGroupBox.Text = "Select Face(s)";
                    break;
            }
            this.SetPickFilter(FilterMask);

            ClearSelectAndHighlightEnty();
            ClearArrow(); //Reset the arrow
            // Focus goes back to the dialog after the combo change.
            myDialog.Focus();
        }


        /// <summary>
        /// Ends the bold header set by a left click in the list.
        /// </summary>
        private void faceListView_MouseLeave(object sender, EventArgs e)
        {
            selectFaceGroupBox.HeaderAppearance.FontData.Bold = DefaultableBoolean.False;
        }

        /// <summary>
        /// Right click shows the Remove/Remove All menu for the item under the pointer. Left click
        /// re-selects the list's items in the document and moves the arrow to the clicked item.
        /// </summary>
        private void faceListView_MouseDown(object sender, MouseEventArgs e)
        {
            // Any tree selection is cleared first, so the document selection reflects only the
            // list.
            if (CADDocument.GetTree().SelectedNodes.Count > 0)
            {
                CADDocument.GetTree().SelectedNodes.Clear();
                CADDocument.GetTree().Override.ResetActiveNodeAppearance();
            }
            if (e.Button == MouseButtons.Right)
            {
                faceListView.ContextMenu = m_Contextmenu;
                if ((faceListView.Items != null) && (faceListView.Items.Count > 0))
                {
                    // The item under the pointer is added to the selection so that Remove acts on
                    // it.
                    UltraListViewItem item_point = faceListView.ItemFromPoint(e.Location);
                    if (item_point != null)
                    {
                        faceListView.SelectedItems.Add(item_point);
                    }

                    // With a single item only Remove is shown; with more, Remove All is also
                    // shown.
                    if (faceListView.Items.Count == 1)
                    {
                        faceListView.ContextMenu.MenuItems[1].Visible = false;
                    }
                    else
                    {
                        faceListView.ContextMenu.MenuItems[1].Visible = true;
                    }
                    // Remove is enabled only when something is selected; Remove All is enabled
                    // whenever it is visible.
                    if ((faceListView.SelectedItems != null) && (faceListView.SelectedItems.Count > 0))
                    {
                        faceListView.ContextMenu.MenuItems[0].Enabled = true;
                        faceListView.ContextMenu.MenuItems[1].Enabled = true;
                    }
                    else
                    {
                        faceListView.ContextMenu.MenuItems[0].Enabled = false; //disabled this option
                        faceListView.ContextMenu.MenuItems[1].Enabled = true;
                    }
                    faceListView.ContextMenu.Show(faceListView, new Point(e.X, e.Y));
                }
                else
                {
                    faceListView.ContextMenu = null;
                }
            }
            if (e.Button == MouseButtons.Left)
            {
                selectFaceGroupBox.HeaderAppearance.FontData.Bold = DefaultableBoolean.True;
                // In face modes with a body previously picked, the focus and face filter are
                // restored; in body mode the focus becomes AllBdyFacCnt.
                if ((m_BodyOffset != 0) && (facesComboBox.SelectedIndex != 1))
                {
                    m_FocusInfo = ThickenFaceFocusInfo.FaceCntl;
                    SetPickFilter((int)PICKFILTER.FACE);
                }
                else if (facesComboBox.SelectedIndex == 1)
                {
                    m_FocusInfo = ThickenFaceFocusInfo.AllBdyFacCnt;
                }


                bool refresh = false;
                UltraListViewItem selctedItem = faceListView.ItemFromPoint(e.Location);

                if (selctedItem != null)
                {
                    CADDocument.ClearSelectedEntities();
                    foreach (UltraListViewItem item in faceListView.SelectedItems)
                    {
                        CADDocument.AddSelectedEntity(item.Tag as Pair);
                    }
                    // Tag First is the entity tag and Second the tree node. When First differs
                    // from the node's original body the item is a face, so the arrow goes to the
                    // face centre along its normal; otherwise it is a body item and
                    // FindArrowForBody places it.
                    int bodyId = Convert.ToInt32((selctedItem.Tag as Pair).First);
                    if (bodyId != ((selctedItem.Tag as Pair).Second as EntityItemNode).GetOriginalBody())
                    {
                        //Cleanup before storing the picked Point
                        if (m_MousePicked3DPoint != null)
                        {
                            m_MousePicked3DPoint = null;
                        }

                        double[] pickPos = new double[3];
                        // pickPos first receives the face centre and is then reused for the normal
                        // at that centre.
                        PsUtility.FaceGetCenter(bodyId, pickPos);
                        m_MousePicked3DPoint = new EsPoint(pickPos);

                        //Cleanup before storing direction
                        if (m_ArrowDirection != null)
                        {
                            m_ArrowDirection = null;
                        }
                        PsUtility.FaceGetNormalAt(bodyId, m_MousePicked3DPoint.coord, pickPos);
                        m_ArrowDirection = new EsUnitVector(pickPos);

                        //Invert ArrowDir depending on dir booolean
                        if (m_bReverseThickenDir)
                        {
                            m_ArrowDirection.ReverseDirection();
                        }
                        refresh = true;
                    }
                    else
                    {
                        refresh = FindArrowForBody(bodyId);
                    }
                }
                else
                {
                    // A click on empty space in the list clears both the list selection and the
                    // document selection.
                    List<Pair> selectedItem = this.CADDocument.GetSelectedEntities();
                    if ((selectedItem != null) && (selectedItem.Count > 0))
                    {
                        faceListView.SelectedItems.Clear();
                        refresh = true;
                        CADDocument.ClearSelectedEntities();
                    }
                }

                if (refresh)
                {
                    CADDocument.RefreshDisplay();
                }
            }
        }

        private void faceListView_MouseEnter(object sender, EventArgs e)
        {
            // Moving the pointer over the list gives it focus.
            faceListView.Focus();
        }

        /// <summary>
        /// Tells the two menu items apart by their Text, so the case labels must match the captions
        /// set in the constructor exactly.
        /// </summary>
        private void menuItem_Click(object sender, EventArgs e)
        {
            IGMenuItem item = sender as IGMenuItem;

            if (item == null)
                return;

            string str = item.Text;

            switch (str)
            {
                case "&Remove":
                    {
                        if ((faceListView.SelectedItems != null) && (faceListView.SelectedItems.Count > 0))
                        {
                            // The selection is copied to a separate list first, because removing
                            // items from faceListView while enumerating its SelectedItems would
                            // change that collection mid-loop.
                            UltraListViewSelectedItemsCollection selectedItemColl = faceListView.SelectedItems;
                            ArrayList selectList = new ArrayList();
                            foreach (UltraListViewItem item1 in selectedItemColl)
                                selectList.Add(item1);
                            foreach (UltraListViewItem selectedItem in selectList)
                            {
                                faceListView.Items.Remove(selectedItem);
                                Pair fi = selectedItem.Tag as Pair;
                            }
                        }

                        // When the last item goes, the thickness, direction and arrow are reset
                        // the same way as Remove All.
                        if (faceListView.Items.Count == 0)
                        {
                            okBtn.Enabled = false;
                            previewBtn.Enabled = false;
                            thicknessSpinCtrl.ultraNumericEditor1.ResetValue();
                            m_Currentoffset = 0;
                            m_bReverseThickenDir = false;
                            ClearArrow();
                        }

                        break;

                    }
                case "Remove &All":
                    {
                        faceListView.Items.Clear();
                        okBtn.Enabled = false;
                        previewBtn.Enabled = false;
                        thicknessSpinCtrl.ultraNumericEditor1.ResetValue();
                        m_Currentoffset = 0;
                        m_bReverseThickenDir = false;
                        ClearArrow();
                        break;
                    }
            }

            // Any shown preview and document selection are dropped after either action, since they
            // described the old list.
            ClearPreview();
            ClearSelectAndHighlightEnty();
        }

        /// <summary>
        /// Recomputes m_Currentoffset as (flip ? -1 : 1) × spin value / display-unit factor. For
        /// example, a value of 2 with flip set and a factor of 10 gives -2 / 10 = -0.2. OK and
        /// Preview are enabled only for a non-zero offset with at least one list item.
        /// </summary>
        private void thicknessSpinCtrl_ValueChanged(object sender, EventArgs e)
        {
            double convert = 0;
            double convert1 = m_bReverseThickenDir ? -1 : 1;
            m_Currentoffset = convert1 * (double)thicknessSpinCtrl.ultraNumericEditor1.Value;
            convert = UnitConvert.GetUnitConversionFactor(CADDocument.GetDocumentDisplayUnit());
            m_Currentoffset = m_Currentoffset / convert;
            // A changed thickness makes any shown preview stale, so it is removed.
            ClearPreview();
            if ((m_Currentoffset != 0) && (faceListView.Items.Count > 0))
            {
                previewBtn.Enabled = true;
                okBtn.Enabled = true;
            }
            else
            {
                previewBtn.Enabled = false;
                okBtn.Enabled = false;
            }
        }

        /// <summary>
        /// Toggles the direction, then re-applies the spin value so that ValueChanged recomputes
        /// m_Currentoffset with the new sign. The value is first set to 0 with the handler
        /// detached, because assigning an unchanged value would not raise ValueChanged.
        /// </summary>
        private void flipBtn_Click(object sender, EventArgs e)
        {
            m_bReverseThickenDir = !m_bReverseThickenDir;
            // m_Currentoffset briefly holds the raw, unsigned spin value here; the handler fired
            // by the assignment below overwrites it with the signed, converted offset.
            m_Currentoffset = (double)thicknessSpinCtrl.ultraNumericEditor1.Value;

            // The drawn arrow flips immediately so it matches the new sign.
            if (m_ArrowDirection != null)
                m_ArrowDirection.ReverseDirection();

            // add an event handler 
            thicknessSpinCtrl.ultraNumericEditor1.ValueChanged -= new System.EventHandler(this.thicknessSpinCtrl_ValueChanged);
            thicknessSpinCtrl.ultraNumericEditor1.Value = 0.0;
            thicknessSpinCtrl.ultraNumericEditor1.ValueChanged += new System.EventHandler(this.thicknessSpinCtrl_ValueChanged);
            thicknessSpinCtrl.ultraNumericEditor1.Value = m_Currentoffset;

            CADDocument.RefreshDisplay();
        }

        /// <summary>
        /// Runs the same offset as OK inside a partition mark and bulletin board, compiles the new
        /// and changed bodies into a translucent GL list, then rolls the model back to the mark so
        /// the model is unchanged and only the compiled lists remain.
        /// </summary>
        private void previewBtn_Click(object sender, EventArgs e)
        {
            m_isPrivewBtnCliked = true;
            ClearGlPreviewList();

            bool result = true;

            int markTagBb = 0;
            // Every change made below, including the sheet and wire copies, happens after this
            // mark and is undone when the method returns to it.
            PsUtility.CreatePMark(ref markTagBb);

            #region Optimise this BB

            ArrayList newEnty = new ArrayList();
            ArrayList deletedEnty = new ArrayList();
            ArrayList changedEnty = new ArrayList();
            BulletinBoard.StartBB();
            // Body mode offsets the whole body picked in m_BodyOffset.
            if (facesComboBox.SelectedIndex == 1)
            {
                result = OffsetBody(m_BodyOffset, m_Currentoffset);
            }
            else
            {
                ArrayList AllList = new ArrayList();
                // GroupTheFaces splits the list's face pairs into groups of int face tags. Each
                // group is offset under its own inner mark, so a failing group is rolled back on
                // its own.
                CCECADFeatureUtility.GroupTheFaces(GetPairsFromListView(), ref AllList);
                for (int i = 0; i < AllList.Count; i++)
                {
                    int markTagInsideBB = 0;
                    PsUtility.CreatePMark(ref markTagInsideBB);
                    result = ThickenFaces((List<int>)AllList[i]);
                    if (!result)
                    {
                        PsUtility.GotoPmark(markTagInsideBB);
                    }
                    PsUtility.DeletePMark(markTagInsideBB);
                }
            }
            // The new, deleted and changed entities are read before the board is closed.
            BulletinBoard.GetModifiedEntity(ref newEnty, true, ref deletedEnty, true, ref changedEnty, true);
            BulletinBoard.CloseBB();

            // On failure everything is rolled back and no preview is compiled.
            if (!result)
            {
                PsUtility.GotoPmark(markTagBb);
                PsUtility.DeletePMark(markTagBb);
                return;
            }

            #endregion

            CADDocument.ClearHighLightedEntities();
            CADDocument.ClearSelectedEntities();

            ArrayList listOfFaces = new ArrayList();
            ArrayList listOfEdges = new ArrayList();
            // Solid bodies go to the face path and sheet bodies to the wire path; all other entity
            // types are ignored.
            for (int i = 0; i < newEnty.Count; i++)
            {
                ENTITYTYPE eT = PsUtility.GetTopolType((int)newEnty[i]);
                if (eT == ENTITYTYPE.SOLID_BODY) //did it again to exclude this in the graphics section
                {
                    listOfFaces.Add(newEnty[i]);
                }
                else if (eT == ENTITYTYPE.SHEET_BODY)
                {
                    listOfEdges.Add((int)newEnty[i]);
                }
            }

            for (int i = 0; i < changedEnty.Count; i++)
            {
                ENTITYTYPE eT = PsUtility.GetTopolType((int)changedEnty[i]);
                if (eT == ENTITYTYPE.SOLID_BODY) //did it again to exclude this in the graphics section
                {
                    listOfFaces.Add(changedEnty[i]);
                }
                else if (eT == ENTITYTYPE.SHEET_BODY)
                {
                    listOfEdges.Add((int)changedEnty[i]);
                }
            }

            // Each tag list is replaced with tags of copies: faces of new sheet bodies for solids,
            // and edges of a wire body for sheets.
            CopyFaces(ref listOfFaces);
            CopyEdges(ref listOfEdges);

            if (listOfFaces.Count > 0)
            {
                // The Frustrum event is subscribed only around CreateFaceDisplayList, so each GL
                // list it makes is recorded in m_GLThickenTag under keys 0, 1, 2… Removing a new
                // delegate for the same method and target unsubscribes the one added.
                Frustrum.m_GlPsTag += new DelegateGLPSTag(Frustrum_m_GlPsTag_FromGo);

                PsUtility.CreateFaceDisplayList(ref listOfFaces, m_TessSphereRadius, false);

                Frustrum.m_GlPsTag -= new DelegateGLPSTag(Frustrum_m_GlPsTag_FromGo);
                Indexof = 0;
            }

            // The combined list draws every per-face list in yellow at 80% opacity. The negative
            // polygon offset pulls the faces toward the viewer so they draw over coincident model
            // faces.
            gl.NewList(m_glCombinePreviewList, gl.GLuint.GL_COMPILE);
            gl.PushAttrib(gl.GLbitfield.GL_ALL_ATTRIB_BITS);
            gl.PolygonOffset(-4.0f, -4.0f);
            float[] color = { 1.0f, 1.0f, 0.101f, 0.8f };
            gl.Materialfv(gl.GLenum.GL_FRONT_AND_BACK, gl.GLenum.GL_AMBIENT_AND_DIFFUSE, color);
            gl.Enable(gl.GLenum.GL_BLEND);
            gl.BlendFunc(gl.GLenum.GL_SRC_ALPHA, gl.GLenum.GL_ONE_MINUS_SRC_ALPHA);
            gl.PolygonMode(gl.GLenum.GL_FRONT_AND_BACK, gl.GLenum.GL_FILL);

            for (int i = 0; i < m_GLThickenTag.Count; i++)
            {
                gl.CallList(m_GLThickenTag[i]);
            }
            // The depth and blend changes stay inside the list and are undone by the PopAttrib at
            // its end.
            gl.DepthFunc(gl.GLenum.GL_GREATER);
            gl.Disable(gl.GLenum.GL_BLEND);

            // Tessellate wires
            if (listOfEdges.Count > 0)
            {
                GlUtility.ApplyEdgeBeginProperty();

                gl.Color4f(1.0f, 1.0f, 0.101f, 1.0f);
                gl.LineWidth(1.4f);

                // Builds a 4×4 identity transform; new double arrays start at zero, so only the
                // diagonal needs setting.
                double[,] tempTransform = new double[4, 4];
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        if (i == j) tempTransform[i, j] = 1.0;
                    }
                }

                for (int i = 0; i < listOfEdges.Count; i++)
                {
                    PsUtility.TessellateWireBody(new System.Web.UI.Pair(listOfEdges[i], tempTransform), m_TessSphereRadius);
                }
                tempTransform = null;

                GlUtility.ApplyEdgeEndProperty();
            }

            gl.PopAttrib();
            gl.EndList();

            // The model is rolled back even on success: the preview lives only in the compiled
            // lists, and the sheet and wire copies made after the mark are removed with everything
            // else.
            PsUtility.GotoPmark(markTagBb);
            PsUtility.DeletePMark(markTagBb);

            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                DRARINIX.DisplayUtility.GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
            Document.RefreshDisplay();
            // Preview stays disabled until the thickness or selection changes again.
            previewBtn.Enabled = false;
            newEnty.Clear();
            deletedEnty.Clear();
            changedEnty.Clear();
        }

        /// <summary>
        /// Records each distinct GL list id under the next sequential key; an id already present is
        /// not added again.
        /// </summary>
        void Frustrum_m_GlPsTag_FromGo(uint GlPsTag, int PSTag)
        {
            if (!m_GLThickenTag.ContainsValue(GlPsTag))
            {
                m_GLThickenTag.Add(Indexof, GlPsTag);
                Indexof++;
            }
        }

        /// <summary>
        /// Applies the thickening to the model. The mark taken before the bulletin board starts
        /// becomes m_UndoMark on success, and the entity lists are kept for flagging and redrawing.
        /// If any group fails, a warning shows the thickness in display units and everything is
        /// rolled back to that mark.
        /// </summary>
        private void okBtn_Click(object sender, EventArgs e)
        {
            // A zero offset would change nothing, so the click is ignored.
            if (m_Currentoffset == 0)
            {
                return;
            }

            // Preview lists are dropped before applying, since the real result replaces them.
            ClearGlPreviewList();

            bool result = true;

            ArrayList newEnty = new ArrayList();
            ArrayList deletedEnty = new ArrayList();
            ArrayList changedEnty = new ArrayList();

            int markTagBb = 0;
            PsUtility.CreatePMark(ref markTagBb);
            BulletinBoard.StartBB();
            if (facesComboBox.SelectedIndex == 1)
            {
                int markTagInsideBB = 0;
                PsUtility.CreatePMark(ref markTagInsideBB);

                result = OffsetBody(m_BodyOffset, m_Currentoffset);

                if (!result)
                {
                    PsUtility.GotoPmark(markTagInsideBB);
                }
                PsUtility.DeletePMark(markTagInsideBB);
            }
            else
            {
                ArrayList AllList = new ArrayList();
                CCECADFeatureUtility.GroupTheFaces(GetPairsFromListView(), ref AllList);
                for (int i = 0; i < AllList.Count; i++)
                {
                    // A failing group is rolled back and the loop continues, but result stays
                    // false, so the whole operation is rolled back afterwards.
                    int markTagInsideBB = 0;
                    PsUtility.CreatePMark(ref markTagInsideBB);
                    bool groupResult = ThickenFaces((List<int>)AllList[i]);
                    if (!groupResult)
                    {
                        result = false;
                        PsUtility.GotoPmark(markTagInsideBB);
                    }
                    PsUtility.DeletePMark(markTagInsideBB);
                }
            }
            BulletinBoard.GetModifiedEntity(ref newEnty, true, ref deletedEnty, true, ref changedEnty, true);

            if (result)
            {
                m_bbNewEnty.Clear();
                m_bbDeletedEnty.Clear();
                m_bbChangedEnty.Clear();
                // The lists just filled by the bulletin board replace the previous OK's lists.
                m_bbNewEnty = newEnty;
                m_bbDeletedEnty = deletedEnty;
                m_bbChangedEnty = changedEnty;
                OkButtonClickCount++;
                faceListView.Items.Clear();

                // Only the newest mark is kept, so Undo reverts just this OK.
                PsUtility.DeletePMark(m_UndoMark);
                m_UndoMark = markTagBb;

                BulletinBoard.CloseBB();
            }
            else
            {
                // The offset is converted back to display units for the message; -0.2 with a
                // factor of 10 shows "-2" followed by the unit name.
                LorlaLio.GeneralUI.ActivateWarningMsgWnd(this.Document as Form, "Thicken Face", "Operation failed!", "The selected face(s) cannot be thickened by " + (m_Currentoffset * this.CADDocument.GetDisplayConverFactor()) + " " + this.CADDocument.GetDocumentDisplayUnitAsString());
                PsUtility.GotoPmark(markTagBb);
                PsUtility.DeletePMark(markTagBb);
                BulletinBoard.CloseBB();
                ClearArrow(); //Reset the arrow
                return;
            }

            CADDocument.ClearHighLightedEntities();
            CADDocument.ClearSelectedEntities();

            // Nodes are flagged before redrawing, while m_bbNewEnty still resolves to this OK's
            // bodies.
            DeleteGlEntyList();
            ReRenderDisplay(false);
            ClearArrow(); //Reset the arrow

            okBtn.Enabled = false;
            undoButton.Enabled = true;
            previewBtn.Enabled = false;

            // The document becomes MODIFIED only if it was CLEAN; any other state is left as it
            // is.
            if ((OkButtonClickCount > UndoButtonClickCount) && (this.CADDocument.DocumentState != DOCUMENTSTATE.MODIFIED) && (this.CADDocument.DocumentState == DOCUMENTSTATE.CLEAN))
            {
                this.CADDocument.DocumentState = DOCUMENTSTATE.MODIFIED;
            }
        }

        /// <summary>
        /// Asks the document to reset the active feature; closeButton is wired to this same
        /// handler.
        /// </summary>
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            Document doc = this.Document as Document;

            if (doc != null)
            {
                doc.ResetFeature();
            }
        }

        /// <summary>
        /// Reverts the last OK. Since only one mark is held, Undo is disabled until another OK.
        /// When the counts become equal, no thickening remains, so the document state saved in
        /// Initialize is restored; after OK, OK, Undo the counts are 2 and 1, so the state stays as
        /// it is.
        /// </summary>
        private void undoButton_Click(object sender, EventArgs e)
        {
            UndoDelete();
            UndoButtonClickCount++;
            undoButton.Enabled = false;
            // The list and thickness still hold values, so OK and Preview can be used again if
            // both are present.
            if ((faceListView.Items.Count > 0) && (m_Currentoffset != 0))
            {
                previewBtn.Enabled = true;
                okBtn.Enabled = true;
            }
            if ((OkButtonClickCount == UndoButtonClickCount) && ((int)this.CADDocument.DocumentState != InitialDocState))
            {
                this.CADDocument.DocumentState = (DOCUMENTSTATE)InitialDocState;
            }
        }

        #endregion

        #region Class Overrides

        /// <summary>
        /// The host reaches PickedEntity through this delegate.
        /// </summary>
        DRARINIX.EnSuiteUIUtility.OnPickSelected DRARINIX.EnSuiteUIUtility.ICADFeature.pickProperty
        {
            get { return PickedEntity; }
        }

        /// <summary>
        /// Handles one pick from e.PsIDs[0], whose First is the entity tag and Second the tree
        /// node. A body pick replaces the list with that body; a face pick adds the face in mode 0,
        /// or in mode 2 replaces the list with every matching-colour face of every mapped body.
        /// Returns true when the display needs a refresh.
        /// </summary>
        public bool PickedEntity(DRARINIX.EnSuiteUIUtility.PickEventArgs e)
        {
            // An empty pick, such as a selection box that caught nothing, only clears the arrow
            // when the list is also empty.
            if (e.PsIDs.Count == 0)//Selection box - no entities are picked or nothing is selected
            {
                if (faceListView.Items.Count == 0)
                {
                    ClearArrow(); //Reset the arrow
                }
                return false;
            }
            ClearPreview();
            ClearGlPreviewList();

            if (m_MousePicked3DPoint != null)
            {
                m_MousePicked3DPoint = null;
            }

            // The click point is kept for the arrow and for FindArrowForBody's closest-body
            // search.
            m_MousePicked3DPoint = new EsPoint(e.Mouse3DPoint);

            List<Pair> theSelectedFaces = new List<Pair>();
            bool refresh = false;
            Pair pickItemPair = e.PsIDs[0] as Pair;
            int entityId = Convert.ToInt32(pickItemPair.First);
            EntityItemNode entityNode = pickItemPair.Second as EntityItemNode;
            UnifiedInterop.ESDATASUBTYPE body_Type = entityNode.GetEsDataSubtype();

            ENTITYTYPE faceEdgVet;
            faceEdgVet = ENTITYTYPE.UNDEFINED;
            // IsFaceEdgeVertex returns false for a body pick; only solid and sheet bodies are
            // handled on this path.
            if (!entityNode.IsFaceEdgeVertex(entityId, ref faceEdgVet)) //Body Entity picked.
            {
                if (body_Type == ESDATASUBTYPE.Solids || body_Type == ESDATASUBTYPE.Sheets)
                {
                    faceListView.Items.Clear();
                    selectFaceGroupBox.Enabled = true;
                    m_BodyOffset = entityId;
                    UltraListViewItem item = new UltraListViewItem();
                    item.Value = "Body<" + entityId.ToString() + ">";
                    item.Tag = pickItemPair;
                    faceListView.Items.Add(item); ;
                    CADDocument.AddSelectedEntity(pickItemPair);
                    // The arrow is placed on a face of the picked body, near the click point when
                    // one exists.
                    refresh = FindArrowForBody(m_BodyOffset);


                    if (m_Currentoffset != 0)
                    {
                        if (!okBtn.Enabled)
                        {
                            okBtn.Enabled = true;
                        }
                        if (!previewBtn.Enabled)
                        {
                            previewBtn.Enabled = true;
                        }
                    }
                    if (!thicknessGroupBox.Enabled)
                    {
                        thicknessGroupBox.Enabled = true;
                    }
                    return refresh;
                }
            }

            // In mode 0 only the picked face is added and earlier items stay, so repeated picks
            // accumulate faces.
            if (facesComboBox.SelectedIndex == 0 && m_FocusInfo == ThickenFaceFocusInfo.FaceCntl)//Seleceted
            {
                theSelectedFaces.Add(new Pair(entityId, ((Pair)e.PsIDs[0]).Second));
            }

            if (facesComboBox.SelectedIndex == 2 && m_FocusInfo == ThickenFaceFocusInfo.FaceCntl)//Same Color As selected
            {
                faceListView.Items.Clear();
                Color refColor = new Color();
                if (!PsUtility.GetEntityColor(entityId, ref refColor))
                {
                    PsUtility.GetBodyColor(entityNode.GetOriginalBody(), ref refColor);
                }

                // The search covers every body found at Initialize, not only the body of the
                // picked face.
                if (m_BodyEntityNodeMap != null)
                {
                    foreach (EntityItemNode eln in m_BodyEntityNodeMap.Values)
                    {
                        List<int> faceList = new List<int>();
                        GetFacesWithGivenColor(eln.GetOriginalBody(), refColor, ref faceList);
                        foreach (int i in faceList)
                        {
                            Pair p = new Pair(i, eln);
                            theSelectedFaces.Add(p);
                        }
                        faceList.Clear();
                    }
                }
                CADDocument.AddSelectedEntity(theSelectedFaces);
            }

            double[] pickPos = new double[3];
            // The arrow points along the face normal at the click point, reversed below when
            // flipped.
            PsUtility.FaceGetNormalAt(entityId, e.Mouse3DPoint, pickPos);
            if (m_ArrowDirection != null)
            {
                m_ArrowDirection = null;
            }
            m_ArrowDirection = new EsUnitVector(pickPos);

            //Invert ArrowDir depending on dir booolean
            if (m_bReverseThickenDir)
            {
                m_ArrowDirection.ReverseDirection();
            }
            refresh = true;

            pickPos = null;
            for (int i = 0; i < theSelectedFaces.Count; i++)
            {
                // Items are keyed by the entity tag string, so picking a face already in the list
                // does not add it twice.
                if (!faceListView.Items.Exists(theSelectedFaces[i].First.ToString()))
                {
                    UltraListViewItem item = new UltraListViewItem();
                    item.Value = "FACE<" + theSelectedFaces[i].First?.ToString() + ">";
                    item.Tag = theSelectedFaces[i];
                    item.Key = theSelectedFaces[i].First.ToString();

                    faceListView.Items.Add(item);
                }
            }
            theSelectedFaces.Clear();
            theSelectedFaces = null;

            // OK and Preview light up only when a non-zero thickness is already set.
            if (faceListView.Items.Count > 0)
            {
                thicknessGroupBox.Enabled = true;
                if (m_Currentoffset != 0)
                {
                    okBtn.Enabled = true;
                    previewBtn.Enabled = true;
                }
            }
            return refresh;
        }

        /// <summary>
        /// The host reaches PickedEntityValidate through this delegate before calling PickedEntity.
        /// </summary>
        OnPickValidate DRARINIX.EnSuiteUIUtility.ICADFeature.PickValidate
        {
            get { return PickedEntityValidate; }
        }

        /// <summary>
        /// Filters the host's candidate picks in place. In modes 0 and 2 with FaceCntl focus only
        /// faces (PART_SURF) are kept; in mode 1 with AllBdyFacCnt focus only solid or sheet nodes
        /// are kept. Pairs without an EntityItemNode are dropped.
        /// </summary>
        public void PickedEntityValidate(ref ArrayList pickedents)
        {
            ArrayList validEntityList = new ArrayList();
            for (int i = 0; i < pickedents.Count; i++)
            {
                Pair pickItemPair = pickedents[i] as Pair;
                EntityItemNode entityNode = pickItemPair.Second as EntityItemNode;

                if (entityNode != null)
                {

                    ENTITYTYPE faceEdgVet;
                    faceEdgVet = ENTITYTYPE.UNDEFINED;
                    entityNode.IsFaceEdgeVertex(Convert.ToInt32(pickItemPair.First), ref faceEdgVet);

                    if ((facesComboBox.SelectedIndex == 0) || (facesComboBox.SelectedIndex == 2))
                    {
                        if ((faceEdgVet == ENTITYTYPE.PART_SURF) && (m_FocusInfo == ThickenFaceFocusInfo.FaceCntl))
                        {
                            validEntityList.Add(pickItemPair);
                            // A kept face skips the body rule below, so it is added once.
                            continue;
                        }
                    }

                    ESDATASUBTYPE body_Type = entityNode.GetEsDataSubtype();
                    if ((facesComboBox.SelectedIndex == 1) && (m_FocusInfo == ThickenFaceFocusInfo.AllBdyFacCnt))
                    {
                        if (body_Type == ESDATASUBTYPE.Solids || body_Type == ESDATASUBTYPE.Sheets)
                        {
                            validEntityList.Add(pickItemPair);
                        }
                    }
                }
            }
            // The original list is refilled with the accepted pairs so that the host sees the
            // filtered result.
            pickedents.Clear();
            pickedents.AddRange(validEntityList.Clone() as ArrayList);
            validEntityList.Clear();
        }

        private void thickenfacebodyPickCtrl_FocusInfoEvent(object sender, object info)
        {
        }

        #endregion

        #region ITreeEvents Members

        /// <summary>
        /// Handles a body chosen in the model tree. In body mode it replaces the list with that
        /// body and places the arrow. For any entity node, the document selection becomes (-1,
        /// node) and the method returns true; other node types return false.
        /// </summary>
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            EntityItemNode entityNode = node as EntityItemNode;
            if (entityNode != null)
            {
                bool refreshflag = false;
                ClearPreview();
                ClearGlPreviewList();
                int bodyId = entityNode.GetOriginalBody();
                UnifiedInterop.ESDATASUBTYPE body_Type = entityNode.GetEsDataSubtype();
                if ((body_Type == ESDATASUBTYPE.Solids || body_Type == ESDATASUBTYPE.Sheets) && (m_FocusInfo == ThickenFaceFocusInfo.AllBdyFacCnt))
                {
                    refreshflag = true;
                    thicknessGroupBox.Enabled = true;
                }

                if (refreshflag)
                {
                    System.Web.UI.Pair pair = new System.Web.UI.Pair(bodyId, node);
                    faceListView.Items.Clear();
                    selectFaceGroupBox.Enabled = true;
                    UltraListViewItem item = new UltraListViewItem();
                    item.Value = "Body<" + bodyId.ToString() + ">";
                    m_BodyOffset = bodyId;
                    item.Tag = pair;
                    faceListView.Items.Add(item);
                    faceListView.Focus();

                    FindArrowForBody(bodyId);
                    // Only Preview is enabled here; OK is left as it was.
                    if (m_Currentoffset != 0)
                    {
                        previewBtn.Enabled = true;
                    }
                }
                CADDocument.ClearSelectedEntities();
                CADDocument.AddSelectedEntity(new System.Web.UI.Pair(-1, node));
                return true;
            }
            return false;
        }

        public void OnTreeLostFocus()
        {

        }

        #endregion

        #region Class functions

        /// <summary>
        /// Places the arrow on a face of the body. With a click point it finds the nearest body and
        /// takes its faces; if none are found, it takes the faces of SelectedId and moves the point
        /// to the first face's centre. The direction is the first face's normal at the point,
        /// reversed when flipped. Returns true when an arrow was set.
        /// </summary>
        private bool FindArrowForBody(int SelectedId)
        {
            List<int> allFaceId = new List<int>();

            bool result0 = false;
            if (m_MousePicked3DPoint != null)
            {
                double dist = 0.0; EsPoint closestPnt = new EsPoint(); int indexOfParts = 0; int body = 0;
                PsUtility.FindDistBtwnPosTopl(m_MousePicked3DPoint.coord, SelectedId, ref dist, ref closestPnt, ref indexOfParts, ref body);
                PsUtility.FindFaceTags(body, ref allFaceId);
            }
            bool result1 = false;
            if (allFaceId.Count < 1)
            {
                PsUtility.GetFaceList(SelectedId, ref allFaceId);
                result1 = true;
            }
            // The first entry must be a face, since its centre and normal are queried below.
            if ((allFaceId.Count > 0) && PsUtility.IsFace(allFaceId[0]))
            {
                double[] pickPos = new double[3];
                // The centre of the first face replaces the point when the face list came from
                // SelectedId or no point was picked.
                if ((result1) || (m_MousePicked3DPoint == null))
                {
                    PsUtility.FaceGetCenter(allFaceId[0], pickPos);
                    if (m_MousePicked3DPoint != null)
                    {
                        m_MousePicked3DPoint = null;
                    }

                    m_MousePicked3DPoint = new EsPoint(pickPos);
                }
                PsUtility.FaceGetNormalAt(allFaceId[0], m_MousePicked3DPoint.coord, pickPos);
                if (m_ArrowDirection != null)
                {
                    m_ArrowDirection = null;
                }
                m_ArrowDirection = new EsUnitVector(pickPos);

                //Invert ArrowDir depending on dir booolean
                if (m_bReverseThickenDir)
                {
                    m_ArrowDirection.ReverseDirection();
                }
                pickPos = null;
                result0 = true;
            }
            allFaceId.Clear();
            return result0;
        }

        /// <summary>
        /// Removes the arrow; ReDraw skips drawing it while either value is null.
        /// </summary>
        private void ClearArrow()
        {
            m_ArrowDirection = null;
            m_MousePicked3DPoint = null;
            CADDocument.RefreshDisplay();
        }

        /// <summary>
        /// Resets the panel to its initial state: buttons, thickness, list, preview, document and
        /// tree selection, direction, and arrow.
        /// </summary>
        private void thickenfacebodyPickCtrl_PickCtrlOnDataClearEvent(object sender)
        {
            undoButton.Enabled = false;
            previewBtn.Enabled = false;
            okBtn.Enabled = false;
            thicknessSpinCtrl.ultraNumericEditor1.ResetValue();
            faceListView.Items.Clear();
            ClearGlPreviewList();
            CADDocument.ClearSelectedEntities();
            CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
            CADDocument.RefreshDisplay();
            m_Currentoffset = 0;
            m_bReverseThickenDir = false;
            ClearArrow(); //Reset the arrow
        }

        /// <summary>
        ///To get all the pairs from the list view
        /// </summary>
        ///  <returns>Returns a list of pairs</returns>
        private List<System.Web.UI.Pair> GetPairsFromListView()
        {
            // Returns the Tag pairs in list order, including body items.
            List<System.Web.UI.Pair> TempListOfPairs = new List<System.Web.UI.Pair>();
            for (int i = 0; i < faceListView.Items.Count; i++)
            {
                System.Web.UI.Pair temp = faceListView.Items[i].Tag as System.Web.UI.Pair;
                TempListOfPairs.Add(temp);
            }
            return TempListOfPairs;
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; GL lists, marks and entity lists are
            // released in End.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The combo's three items are in the order FACESTOTHICKEN expects, and
        /// the spin control starts at 0 with MinValue 0, so the sign comes only from the flip flag.
        /// The base Ok and Cancel buttons are placed off-screen and help is hidden, so the panel's
        /// own buttons drive the feature; closeButton shares cancelBtn_Click.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Flip", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXThickenFace));
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.undoButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.selectFaceGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.faceListView = new DRARINIX.LorlaLio.DRARINIXListView();
            this.thicknessGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.flipBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.thicknessSpinCtrl = new DRARINIX.LorlaLio.DRARINIXNumericSpinControl();
            this.cancelBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.okBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.previewBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.GroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.facesComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.HeaderLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.closeButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixToolTip1 = new DRARINIX.LorlaLio.DRARINIXToolTip();
            this.myDialog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectFaceGroupBox)).BeginInit();
            this.selectFaceGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.faceListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thicknessGroupBox)).BeginInit();
            this.thicknessGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GroupBox)).BeginInit();
            this.GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.facesComboBox)).BeginInit();
            this.HeaderLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            this.myDialog.Appearance = appearance1;
            this.myDialog.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.myDialog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.myDialog.ClientArea.Controls.Add(this.undoButton);
            this.myDialog.ClientArea.Controls.Add(this.selectFaceGroupBox);
            this.myDialog.ClientArea.Controls.Add(this.thicknessGroupBox);
            this.myDialog.ClientArea.Controls.Add(this.cancelBtn);
            this.myDialog.ClientArea.Controls.Add(this.okBtn);
            this.myDialog.ClientArea.Controls.Add(this.previewBtn);
            this.myDialog.ClientArea.Controls.Add(this.GroupBox);
            this.myDialog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myDialog.Size = new System.Drawing.Size(204, 283);
            this.myDialog.Text = "";
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Cancel, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Ok, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.undoButton, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.selectFaceGroupBox, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.thicknessGroupBox, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.cancelBtn, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.okBtn, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.previewBtn, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.GroupBox, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.helpButton, 0);
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(-1949, -17);
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(-1934, -17);
            // 
            // helpButton
            // 
            this.helpButton.Visible = false;
            // 
            // undoButton
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance8.Image = resources.GetObject("appearance8.Image");
            this.undoButton.Appearance = appearance8;
            this.undoButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.undoButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.undoButton.HotTrackAppearance = appearance9;
            this.undoButton.Location = new System.Drawing.Point(116, 209);
            this.undoButton.Name = "undoButton";
            appearance10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.undoButton.PressedAppearance = appearance10;
            this.undoButton.ShowFocusRect = false;
            this.undoButton.ShowOutline = false;
            this.undoButton.Size = new System.Drawing.Size(83, 23);
            this.undoButton.TabIndex = 6;
            this.undoButton.Text = "&Undo";
            this.undoButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.undoButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.undoButton.Click += new System.EventHandler(this.undoButton_Click);
            // 
            // selectFaceGroupBox
            // 
            appearance11.BackColor = System.Drawing.Color.Transparent;
            appearance11.BackColor2 = System.Drawing.Color.Transparent;
            this.selectFaceGroupBox.Appearance = appearance11;
            appearance12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance12.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.selectFaceGroupBox.ContentAreaAppearance = appearance12;
            this.selectFaceGroupBox.Controls.Add(this.faceListView);
            this.selectFaceGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.selectFaceGroupBox.HeaderAppearance = appearance13;
            this.selectFaceGroupBox.Location = new System.Drawing.Point(3, 44);
            this.selectFaceGroupBox.Name = "selectFaceGroupBox";
            this.selectFaceGroupBox.Size = new System.Drawing.Size(195, 119);
            this.selectFaceGroupBox.TabIndex = 1;
            this.selectFaceGroupBox.Text = "Select Face(s)";
            // 
            // faceListView
            // 
            this.faceListView.Location = new System.Drawing.Point(6, 17);
            this.faceListView.Name = "listView";
            this.faceListView.Size = new System.Drawing.Size(183, 96);
            this.faceListView.TabIndex = 0;
            this.faceListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.faceListView.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            this.faceListView.ViewSettingsList.MultiColumn = false;
            this.faceListView.MouseEnter += new System.EventHandler(this.faceListView_MouseEnter);
            this.faceListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.faceListView_MouseDown);
            this.faceListView.MouseLeave += new System.EventHandler(this.faceListView_MouseLeave);
            // 
            // thicknessGroupBox
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            appearance14.BackColor2 = System.Drawing.Color.Transparent;
            this.thicknessGroupBox.Appearance = appearance14;
            appearance15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance15.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.thicknessGroupBox.ContentAreaAppearance = appearance15;
            this.thicknessGroupBox.Controls.Add(this.flipBtn);
            this.thicknessGroupBox.Controls.Add(this.thicknessSpinCtrl);
            this.thicknessGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.thicknessGroupBox.HeaderAppearance = appearance7;
            this.thicknessGroupBox.Location = new System.Drawing.Point(3, 162);
            this.thicknessGroupBox.Name = "thicknessGroupBox";
            this.thicknessGroupBox.Size = new System.Drawing.Size(195, 43);
            this.thicknessGroupBox.TabIndex = 2;
            this.thicknessGroupBox.Text = "Thickness";
            // 
            // flipBtn
            // 
            appearance16.BackColor = System.Drawing.Color.LightGray;
            appearance16.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassLeft50;
            appearance16.BorderColor = System.Drawing.Color.Silver;
            appearance16.Image = resources.GetObject("appearance16.Image");
            appearance16.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance16.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance16.TextVAlignAsString = "Middle";
            this.flipBtn.Appearance = appearance16;
            this.flipBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.flipBtn.Location = new System.Drawing.Point(166, 16);
            this.flipBtn.Name = "flipBtn";
            this.flipBtn.ShowFocusRect = false;
            this.flipBtn.ShowOutline = false;
            this.flipBtn.Size = new System.Drawing.Size(23, 21);
            this.flipBtn.TabIndex = 1;
            ultraToolTipInfo1.ToolTipText = "Flip";
            this.drarinixToolTip1.SetUltraToolTip(this.flipBtn, ultraToolTipInfo1);
            this.flipBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.flipBtn.Click += new System.EventHandler(this.flipBtn_Click);
            // 
            // thicknessSpinCtrl
            // 
            this.thicknessSpinCtrl.AngularUnits = DRARINIX.LorlaLio.AngularUnits.Degrees;
            this.thicknessSpinCtrl.AutoSize = true;
            this.thicknessSpinCtrl.BackColor = System.Drawing.Color.Transparent;
            this.thicknessSpinCtrl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.thicknessSpinCtrl.Increment = 0.1;
            this.thicknessSpinCtrl.LabelForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.thicknessSpinCtrl.LinearUnits = DRARINIX.LorlaLio.LinearUnits.cm;
            this.thicknessSpinCtrl.Location = new System.Drawing.Point(6, 16);
            this.thicknessSpinCtrl.Margin = new System.Windows.Forms.Padding(4);
            this.thicknessSpinCtrl.MaxValue = int.MaxValue;
            this.thicknessSpinCtrl.MinValue = 0;
            this.thicknessSpinCtrl.Name = "thicknessSpinCtrl";
            this.thicknessSpinCtrl.NumericSpinDisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.thicknessSpinCtrl.PrecessionValue = 3;
            this.thicknessSpinCtrl.Size = new System.Drawing.Size(156, 24);
            this.thicknessSpinCtrl.SpinButtonDisplay = Infragistics.Win.ButtonDisplayStyle.Always;
            this.thicknessSpinCtrl.TabIndex = 0;
            this.thicknessSpinCtrl.UnitType = DRARINIX.LorlaLio.UnitType.UT_LINEAR;
            this.thicknessSpinCtrl.Value = 0;
            // 
            // cancelBtn
            // 
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance18.Image = resources.GetObject("appearance18.Image");
            this.cancelBtn.Appearance = appearance18;
            this.cancelBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.cancelBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance19.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.cancelBtn.HotTrackAppearance = appearance19;
            this.cancelBtn.Location = new System.Drawing.Point(116, 237);
            this.cancelBtn.Name = "cancelBtn";
            appearance20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance20.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.cancelBtn.PressedAppearance = appearance20;
            this.cancelBtn.ShowFocusRect = false;
            this.cancelBtn.ShowOutline = false;
            this.cancelBtn.Size = new System.Drawing.Size(83, 23);
            this.cancelBtn.TabIndex = 5;
            this.cancelBtn.Text = "&Cancel";
            this.cancelBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.cancelBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // okBtn
            // 
            appearance21.BackColor = System.Drawing.Color.Transparent;
            appearance21.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance21.Image = resources.GetObject("appearance21.Image");
            this.okBtn.Appearance = appearance21;
            this.okBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.okBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance22.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.okBtn.HotTrackAppearance = appearance22;
            this.okBtn.Location = new System.Drawing.Point(3, 237);
            this.okBtn.Name = "okBtn";
            appearance23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance23.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.okBtn.PressedAppearance = appearance23;
            this.okBtn.ShowFocusRect = false;
            this.okBtn.ShowOutline = false;
            this.okBtn.Size = new System.Drawing.Size(83, 23);
            this.okBtn.TabIndex = 4;
            this.okBtn.Text = "&OK";
            this.okBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.okBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // previewBtn
            // 
            appearance24.BackColor = System.Drawing.Color.Transparent;
            appearance24.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            this.previewBtn.Appearance = appearance24;
            this.previewBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.previewBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance25.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.previewBtn.HotTrackAppearance = appearance25;
            this.previewBtn.Location = new System.Drawing.Point(3, 209);
            this.previewBtn.Name = "previewBtn";
            appearance26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance26.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.previewBtn.PressedAppearance = appearance26;
            this.previewBtn.ShowFocusRect = false;
            this.previewBtn.ShowOutline = false;
            this.previewBtn.Size = new System.Drawing.Size(83, 23);
            this.previewBtn.TabIndex = 3;
            this.previewBtn.Text = "&Preview";
            this.previewBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.previewBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.previewBtn.Click += new System.EventHandler(this.previewBtn_Click);
            // 
            // GroupBox
            // 
            appearance27.BackColor = System.Drawing.Color.Transparent;
            appearance27.BackColor2 = System.Drawing.Color.Transparent;
            this.GroupBox.Appearance = appearance27;
            appearance28.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance28.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.GroupBox.ContentAreaAppearance = appearance28;
            this.GroupBox.Controls.Add(this.facesComboBox);
            this.GroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance29.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.GroupBox.HeaderAppearance = appearance29;
            this.GroupBox.Location = new System.Drawing.Point(3, 1);
            this.GroupBox.Name = "GroupBox";
            this.GroupBox.Size = new System.Drawing.Size(195, 43);
            this.GroupBox.TabIndex = 0;
            this.GroupBox.Text = "Face(s) to thicken";
            // 
            // facesComboBox
            // 
            this.facesComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.facesComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.facesComboBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            valueListItem1.DataValue = "Selected";
            valueListItem2.DataValue = "All faces of the body";
            valueListItem3.DataValue = "Same color as selected";
            this.facesComboBox.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3});
            this.facesComboBox.Location = new System.Drawing.Point(6, 16);
            this.facesComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.facesComboBox.Name = "facesComboBox";
            this.facesComboBox.Size = new System.Drawing.Size(183, 21);
            this.facesComboBox.TabIndex = 0;
            this.facesComboBox.ValueChanged += new System.EventHandler(this.facesComboBox_ValueChanged);
            // 
            // HeaderLabel
            // 
            appearance3.BackColor = System.Drawing.Color.LightGray;
            appearance3.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.HorizontalWithGlassBottom50;
            appearance3.TextHAlignAsString = "Left";
            appearance3.TextVAlignAsString = "Middle";
            this.HeaderLabel.Appearance = appearance3;
            this.HeaderLabel.Controls.Add(this.closeButton);
            this.HeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderLabel.Location = new System.Drawing.Point(0, 0);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(202, 19);
            this.HeaderLabel.TabIndex = 13;
            this.HeaderLabel.Text = "Thicken Face";
            this.HeaderLabel.Visible = false;
            // 
            // closeButton
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.BorderColor = System.Drawing.Color.Transparent;
            appearance4.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance4.ImageBackground")));
            appearance4.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.closeButton.Appearance = appearance4;
            this.closeButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.PopupSoftBorderless;
            appearance5.BorderColor = System.Drawing.Color.Transparent;
            this.closeButton.HotTrackAppearance = appearance5;
            this.closeButton.Location = new System.Drawing.Point(183, 0);
            this.closeButton.Name = "closeButton";
            this.closeButton.ShowFocusRect = false;
            this.closeButton.ShowOutline = false;
            this.closeButton.Size = new System.Drawing.Size(19, 19);
            this.closeButton.TabIndex = 0;
            this.closeButton.TabStop = false;
            this.closeButton.UseAppStyling = false;
            this.closeButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.closeButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.closeButton.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // drarinixToolTip1
            // 
            this.drarinixToolTip1.ContainingControl = this;
            this.drarinixToolTip1.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            // 
            // DRARINIXThickenFace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "DRARINIXThickenFace";
            this.Size = new System.Drawing.Size(204, 283);
            this.myDialog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.selectFaceGroupBox)).EndInit();
            this.selectFaceGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.faceListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thicknessGroupBox)).EndInit();
            this.thicknessGroupBox.ResumeLayout(false);
            this.thicknessGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GroupBox)).EndInit();
            this.GroupBox.ResumeLayout(false);
            this.GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.facesComboBox)).EndInit();
            this.HeaderLabel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
