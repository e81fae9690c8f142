/*
 * Builds a shrink-wrap solid from the part's single solid or sheet body and opens it in a new
 * document. The tool panel has three toggle buttons. A press on one clears the other two, then
 * picks 3, 7 or 15 view directions. For each direction it takes the body's footprint faces, turns
 * them into a sheet and extrudes that sheet into a prism. It then unites every prism into the
 * first one and shows the result. The footprint calculator is created for each press and kept in a
 * field that CreateExtrudedBody uses, then released after the display refresh. Initialize must run
 * before a press so that the body list and the root node exist.
 */
#region USING DIRECTIVES
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;

using DRARINIX.CADDocuments;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using PLMComponents.Parasolid.PK_.Unsafe;
using UnifiedInterop;

#endregion

namespace DRARINIX.TalviNix
{
    #region DRARINIXShrink
    /// <summary>
    /// Encapsulates the functionality of the Shrink Tool
    /// </summary>
    public class DRARINIXShrink : CADFeatureBase, IFeatureUI, ICADFeature
    {
        #region ENUMs

        /// <summary>
        /// Detail level of the last press; its ToString gives the body node name, for example
        /// "ShrinkedSolid_Fine".
        /// </summary>
        private enum OptionType
        {
            Coarse = 0,
            Medium,
            Fine
        }; 

        #endregion

        #region Members

        /// <summary>
        /// Root of the document tree, set in Initialize; it is handed to the footprint calculator
        /// and supplies the bounding box used when sizing extrusions.
        /// </summary>
        private DRARINIXTreeNode m_RootNode;
        /// <summary>
        /// Ids of the extruded prisms in creation order; each press clears it, and index 0 becomes
        /// the target of the union.
        /// </summary>
        private List<int> m_ExtrudeBodyList;
        /// <summary>
        /// Exists only for the length of one button press; Btn_CheckedChanged creates it, releases
        /// it and sets it back to null.
        /// </summary>
        private DRARINIXFootPrintCompute m_pFootCompute;
        private OptionType m_optType;
        /// <summary>
        /// The one body found by CollectBodies; ComputeExtrudeLength measures its box.
        /// </summary>
        private uint m_Body;

        #endregion

        #region Constructor Region

        public DRARINIXShrink()
        {
            // Only the designer controls are built here; the list and root node stay null until
            // Initialize runs.
            InitializeComponent();
        }

        #endregion

        #region Initialization

        public string GetFeatureName() { return "DRARINIXShrink"; }

        public bool HasUI() { return true; }

        public bool IsFeatureUIDocked() { return false; }

        public int GetFeatureUIHeight() { return 155; }

        public void ReDraw() { }

        public void Initialize()
        {
            this.Dock = DockStyle.Fill;

            m_ExtrudeBodyList = new List<int>();

            // Takes the root of the tree's first node, so the tree must hold at least one node or
            // the indexing throws.
            DRARINIXTree m_Tree = CADDocument.GetTree();
            m_RootNode = (DRARINIXTreeNode)m_Tree.Nodes[0].RootNode;
        }

        public void End()
        {
            // After End, Initialize must run again before another press, because
            // Btn_CheckedChanged calls Clear on m_ExtrudeBodyList.
            m_ExtrudeBodyList = null;
            m_pFootCompute = null;
            m_RootNode = null;
        }

        #endregion

        #region IFeatureUI Members
        /// <summary>
        /// Each get returns a new delegate wrapping PickedEntities.
        /// </summary>
        OnPickSelected ICADFeature.pickProperty
        { get { return new OnPickSelected(PickedEntities); } }

        OnPickValidate ICADFeature.PickValidate
        { get { return new OnPickValidate(PickedEntityValidate); } }

        /// <summary>
        /// Reads the second item of the first picked pair when picks exist, and returns false in
        /// every case.
        /// </summary>
        public bool PickedEntities(PickEventArgs e)
        {
            if (e.PsIDs != null && e.PsIDs.Count > 0)
            {
                System.Web.UI.Pair entityIDs = e.PsIDs[0] as System.Web.UI.Pair;
                object faceID = entityIDs.Second;
            }

            return false;
        }

        /// <summary>
        /// Leaves the picked list as it is.
        /// </summary>
        public void PickedEntityValidate(ref ArrayList pickedents) { }
        #endregion

        #region Event Handlers Region

        /// <summary>
        /// Asks the document to reset the active feature; without a document nothing happens.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            if (this.CADDocument != null)
                this.CADDocument.ResetFeature();
        }

        /// <summary>
        /// Asks the document for every body-type node and keeps the original body id of those whose
        /// subtype is Solids or Sheets. Ids are appended and the list is not cleared first, so the
        /// caller passes an empty list.
        /// </summary>
        private void CollectBodies(ref List<int> collectedBodies)
        {
            List<NODETYPE> nodeSet = new List<NODETYPE>(1);
            nodeSet.Add(NODETYPE.ES_BODY);
            Dictionary<DRARINIXTreeNode, NODETYPE> specifiedNodes = CADDocument.GetNodesOfTypes(nodeSet);
            nodeSet.Clear();

            Dictionary<DRARINIXTreeNode, NODETYPE>.Enumerator nodeEnumerator = specifiedNodes.GetEnumerator();
            while (nodeEnumerator.MoveNext())
            {
                EntityItemNode bodyNode = nodeEnumerator.Current.Key as EntityItemNode;
                if (bodyNode.GetEsDataSubtype() == ESDATASUBTYPE.Solids
                    || bodyNode.GetEsDataSubtype() == ESDATASUBTYPE.Sheets)
                {
                    collectedBodies.Add(bodyNode.GetOriginalBody());
                }
            }
        }

        private void Btn_CheckedChanged(object sender, EventArgs e)
        {
            DRARINIXCheckBox checkBox = sender as DRARINIXCheckBox;
            // Unchecking a button returns here, including the unchecks done in code below, so
            // clearing the sibling buttons does not start a second run.
            if (checkBox.Checked == false)
                return;

            // Collect all bodies - only one solid/sheet body is allowed
            List<int> allBodies = new List<int>(); ;
            CollectBodies(ref allBodies);
            // Exactly one body is required; zero bodies and two or more both lead to the warning.
            // For example, a part holding one solid and one sheet gives Count 2.
            if (allBodies.Count == 1)
                m_Body = (uint)allBodies[0];
            else
            {
                string appName = CADDocument.MainApplication.GetApplicationName();
                GeneralUI.ActivateWarningMsgWnd(CADDocument, appName, "Shrink Wrap", "No support for Part files with multiple bodies.");
                // Pops the button back up. That re-enters this handler with Checked false, which
                // returns at once.
                checkBox.Checked = false;
                return;
            }

            bool operationSuccess = false;
            try
            {
                // A new calculator for each press, with footprint display and offset turned off so
                // that only the face list is produced.
                m_pFootCompute = new DRARINIXFootPrintCompute(m_RootNode, null, null);
                m_pFootCompute.NeedFootPrintDisplay = false;
                m_pFootCompute.NeedFootPrintOffset = false;

                // Cleared so that prisms from an earlier press are not united again.
                m_ExtrudeBodyList.Clear();

                // Create new body:
                switch (checkBox.Name)
                {
                    case "CoarseChkBtn":
                        MediumChkBtn.Checked = false;
                        fineChkBtn.Checked = false;

                        m_optType = OptionType.Coarse;
                        operationSuccess = CoarseOperation();
                        break;

                    case "MediumChkBtn":
                        CoarseChkBtn.Checked = false;
                        fineChkBtn.Checked = false;

                        m_optType = OptionType.Medium;
                        operationSuccess = MediumOperation();
                        break;

                    case "fineChkBtn":
                        CoarseChkBtn.Checked = false;
                        MediumChkBtn.Checked = false;

                        m_optType = OptionType.Fine;
                        operationSuccess = FineOperation();
                        break;
                    // A name that matches no case leaves operationSuccess false, so the failure
                    // warning is shown.
                    default:
                        break;
                }
            }
            catch
            {
                operationSuccess = false;
            }

            if (!operationSuccess)
            {
                string appName = CADDocument.MainApplication.GetApplicationName();
                GeneralUI.ActivateWarningMsgWnd(CADDocument, appName, "Shrink Wrap", "Unable to create shrink wrap.");
            }

            // The refresh runs on success and on failure alike.
            CADDocument.RefreshDisplay();

            // The calculator is released after the refresh and the field is set to null, so no
            // later call reaches it.
            m_pFootCompute.Release();
            m_pFootCompute = null;
        }

        #endregion

        #region Privates Region

        /// <summary>
        /// Extrudes along the three axes. Success is OR-accumulated, so it is false only if all
        /// three fail. A union also needs at least two prisms: if only the Z extrusion succeeds,
        /// Count is 1 and the method returns false.
        /// </summary>
        private bool CoarseOperation()
        {
            bool Success = false;

            // Standard orientation X direction
            EsUnitVector vDirX = new EsUnitVector(1, 0, 0);
            Success |= CreateExtrudedBody(vDirX);

            // Standard orientation Y direction
            EsUnitVector vDirY = new EsUnitVector(0, 1, 0);
            Success |= CreateExtrudedBody(vDirY);

            // Standard orientation Z direction
            EsUnitVector vDirZ = new EsUnitVector(0, 0, 1);
            if (!(Success |= CreateExtrudedBody(vDirZ)))
                return false;

            if (m_ExtrudeBodyList.Count > 1)
            {
                ArrayList BodyFacesList = new ArrayList();
                DoBodyBooleanOperations(ref BodyFacesList);
            }
            else
                return false;

            return true;
        }

        /// <summary>
        /// Seven directions: X, Y, Z, and the 45° and 135° directions in both the XY and YZ planes.
        /// With theta = π/4, cos and sin give (0.7071, 0.7071), and 3·theta gives (-0.7071,
        /// 0.7071).
        /// </summary>
        private bool MediumOperation()
        {
            double theta = Math.PI / 4.0;

            // First Quadrant
            double fQuadX = Math.Cos(theta);
            double fQuadY = Math.Sin(theta);

            // Second Quadrant
            double sQuadX = Math.Cos(3 * theta);
            double sQuadY = Math.Sin(3 * theta);

            bool Success = false;

            // Standard orientation X direction
            EsUnitVector vDirStdX = new EsUnitVector(1, 0, 0);
            Success |= CreateExtrudedBody(vDirStdX);

            // Standard orientation Y direction
            EsUnitVector vDirStdY = new EsUnitVector(0, 1, 0);
            Success |= CreateExtrudedBody(vDirStdY);

            // First Quadrant
            EsUnitVector vDir1 = new EsUnitVector(fQuadX, fQuadY, 0);
            Success |= CreateExtrudedBody(vDir1);

            // Second Quadrant
            EsUnitVector vDir2 = new EsUnitVector(sQuadX, sQuadY, 0);
            Success |= CreateExtrudedBody(vDir2);

            // Standard orientation Z direction
            EsUnitVector vDirZ = new EsUnitVector(0, 0, 1);
            Success |= CreateExtrudedBody(vDirZ);

            // Cross standard Z direction, with 1st Quadrant
            EsUnitVector vDirZ1 = new EsUnitVector(0, fQuadX, fQuadY);
            Success |= CreateExtrudedBody(vDirZ1);

            // Cross standard Z direction, with 2nd Quadrant
            EsUnitVector vDirZ2 = new EsUnitVector(0, sQuadX, sQuadY);
            // The same rules as the coarse level: false if every extrusion failed, and false if
            // fewer than two prisms exist.
            if (!(Success |= CreateExtrudedBody(vDirZ2)))
                return false;

            if (m_ExtrudeBodyList.Count > 1)
            {
                ArrayList BodyFacesList = new ArrayList();
                DoBodyBooleanOperations(ref BodyFacesList);
            }
            else
                return false;

            return true;
        }

        /// <summary>
        /// Fifteen directions. Eight lie in the XY plane, every 22.5° from 0° to 157.5°. Seven lie
        /// in the YZ plane, measured from Y toward Z, at 22.5° to 157.5° with Z at 90°; 0° in that
        /// plane is the Y axis, which the XY set already covers.
        /// </summary>
        private bool FineOperation()
        {
            double theta = Math.PI / 4.0;
            // subTheta = π/8 = 22.5°, so cos ≈ 0.9239 and sin ≈ 0.3827; multiples 3, 5 and 7 give
            // 67.5°, 112.5° and 157.5°.
            double subTheta = Math.PI / 8.0;

            // 8 Quadrants
            double fQuadX = Math.Cos(theta);
            double fQuadY = Math.Sin(theta);

            double sQuadX = Math.Cos(3 * theta);
            double sQuadY = Math.Sin(3 * theta);

            double subfQuadX = Math.Cos(subTheta);
            double subfQuadY = Math.Sin(subTheta);

            double subsQuadX = Math.Cos(3 * subTheta);
            double subsQuadY = Math.Sin(3 * subTheta);

            double subthQuadX = Math.Cos(5 * subTheta);
            double subthQuadY = Math.Sin(5 * subTheta);

            double subfoQuadX = Math.Cos(7 * subTheta);
            double subfoQuadY = Math.Sin(7 * subTheta);

            bool Success = false;

            // Standard orientation X direction
            EsUnitVector vDirStdX = new EsUnitVector(1, 0, 0);
            Success |= CreateExtrudedBody(vDirStdX);

            // Standard orientation Y direction
            EsUnitVector vDirStdY = new EsUnitVector(0, 1, 0);
            Success |= CreateExtrudedBody(vDirStdY);

            // First Quadrant
            EsUnitVector vDir1 = new EsUnitVector(fQuadX, fQuadY, 0);
            Success |= CreateExtrudedBody(vDir1);

            // Second Quadrant
            EsUnitVector vDir2 = new EsUnitVector(sQuadX, sQuadY, 0);
            Success |= CreateExtrudedBody(vDir2);

            // Sub Quadrants
            EsUnitVector vDirSubFQ1 = new EsUnitVector(subfQuadX, subfQuadY, 0);
            Success |= CreateExtrudedBody(vDirSubFQ1);
            EsUnitVector vDirSubSQ1 = new EsUnitVector(subsQuadX, subsQuadY, 0);
            Success |= CreateExtrudedBody(vDirSubSQ1);
            EsUnitVector vDirSubTQ1 = new EsUnitVector(subthQuadX, subthQuadY, 0);
            Success |= CreateExtrudedBody(vDirSubTQ1);
            EsUnitVector vDirSubFoQ1 = new EsUnitVector(subfoQuadX, subfoQuadY, 0);
            Success |= CreateExtrudedBody(vDirSubFoQ1);

            // Standard orientation Z direction
            EsUnitVector vDirZ = new EsUnitVector(0, 0, 1);
            Success |= CreateExtrudedBody(vDirZ);

            // Cross standard Z direction, with 1st Quadrant
            EsUnitVector vDirZ1 = new EsUnitVector(0, fQuadX, fQuadY);
            Success |= CreateExtrudedBody(vDirZ1);

            // Cross standard Z direction, with 2nd Quadrant
            EsUnitVector vDirZ2 = new EsUnitVector(0, sQuadX, sQuadY);
            Success |= CreateExtrudedBody(vDirZ2);

            // Cross and Sub Quadrants
            EsUnitVector vDirSubFZ1 = new EsUnitVector(0, subfQuadX, subfQuadY);
            Success |= CreateExtrudedBody(vDirSubFZ1);
            EsUnitVector vDirSubSZ1 = new EsUnitVector(0, subsQuadX, subsQuadY);
            Success |= CreateExtrudedBody(vDirSubSZ1);
            EsUnitVector vDirSubThZ1 = new EsUnitVector(0, subthQuadX, subthQuadY);
            Success |= CreateExtrudedBody(vDirSubThZ1);
            EsUnitVector vDirSubFoZ1 = new EsUnitVector(0, subfoQuadX, subfoQuadY);
            // The same failure rules apply: every extrusion failed, or fewer than two prisms were
            // produced.
            if (!(Success |= CreateExtrudedBody(vDirSubFoZ1)))
                return false;

            if (m_ExtrudeBodyList.Count > 1)
            {
                ArrayList BodyFacesList = new ArrayList();
                DoBodyBooleanOperations(ref BodyFacesList);
            }
            else
                return false;

            return true;
        }

        /// <summary>
        /// Makes one prism for a view direction, using the calculator created in
        /// Btn_CheckedChanged. On any failure it returns false and adds nothing to
        /// m_ExtrudeBodyList.
        /// </summary>
        unsafe private bool CreateExtrudedBody(EsUnitVector viewDir)
        {
            // Get all bounding faces to create body
            m_pFootCompute.ViewDirection = viewDir;
            // The reference direction is left as a default-constructed vector.
            EsUnitVector upDir = new EsUnitVector();
            m_pFootCompute.RefDirection = upDir;
            bool includeSilhouetteFaces = false;
            // Silhouette faces are excluded from the footprint.
            m_pFootCompute.DoFootPrinting(includeSilhouetteFaces);

            List<int> allFaces = m_pFootCompute.FootPrintFaces;
            // An empty footprint means there is nothing to extrude.
            if (allFaces.Count < 1)
                return false;

            // The Parasolid calls need face tags, so the int ids are cast one by one.
            FACE_t[] faceArray = new FACE_t[allFaces.Count];
            for (int i = 0; i < allFaces.Count; i++)
                faceArray[i] = (FACE_t)allFaces[i];

            BODY_t igesBody;
            // Builds a sheet body from copies of the footprint faces; a non-zero error code aborts
            // this direction.
            ERROR.code_t returnCode = FACE.make_sheet_body(allFaces.Count, faceArray, &igesBody);
            if (returnCode != ERROR.code_t.NO_ERROR)
                return false;

            double extrudeLength = ComputeExtrudeLength(viewDir);

            // The sheet is extruded against the view direction; for example, view (0,0,1) extrudes
            // toward (0,0,-1) by the length from ComputeExtrudeLength.
            VECTOR1_t extrudeVector = new VECTOR1_t(-viewDir.coord[0], -viewDir.coord[1], -viewDir.coord[2]);
            BODY.extrude_o_t along = new BODY.extrude_o_t(true);
            along.end_bound.distance = extrudeLength;
            TOPOL.track_r_t along_tracking = new TOPOL.track_r_t();
            TOPOL.local_r_t local_reporting = new TOPOL.local_r_t();
            BODY_t extrudeBody;
            returnCode = BODY.extrude(igesBody, extrudeVector, &along, &extrudeBody, &along_tracking, &local_reporting);
            if (returnCode != ERROR.code_t.NO_ERROR)
                return false;

            // Only successful extrusions reach the list, so its count equals the number of
            // directions that worked.
            m_ExtrudeBodyList.Add((int)extrudeBody);

            return true;
        }

        /// <summary>
        /// Unites every prism into the first one, one tool at a time, then shows the result.
        /// </summary>
        unsafe private void DoBodyBooleanOperations(ref ArrayList faceListRet)
        {
            BODY_t targetBody = (BODY_t)m_ExtrudeBodyList[0];

            for (int i = 1; i < m_ExtrudeBodyList.Count; i++)
			{      
                int markIndex = 0;
			    // A partition mark is set before each union. If the report is not a successful
			    // boolean, the model rolls back to that mark, so the target keeps its previous
			    // state. For example, if the union with the prism at index 2 fails, the target
			    // remains the union of prisms 0 and 1. The mark is deleted in either case.
			    PsUtility.CreatePMark(ref markIndex);
		
			    int nTools = 1;

                BODY_t[] arrTools = new BODY_t[1];
			    arrTools[0] = (BODY_t)m_ExtrudeBodyList[i];

			    BODY.boolean_o_t options       = new BODY.boolean_o_t(true);
			    options.function               = boolean_function_t.UNITE;
                TOPOL.track_r_t res_tracking   = new TOPOL.track_r_t();
                boolean_r_t     boolean_report = new boolean_r_t();
			    BODY.boolean_2(targetBody, nTools, arrTools,
				    &options, &res_tracking,
				    &boolean_report);

			    if(boolean_report.result != boolean_result_t.SUCCESSFUL_BOOLEAN)
				    PsUtility.GotoPmark(markIndex);

			    PsUtility.DeletePMark(markIndex);
			}

            // Removes redundant topology once, after all the unions are done.
            TOPOL.delete_redundant((TOPOL_t)targetBody);

            DisplayTargetBody((int)targetBody);
        }

        /// <summary>
        /// Puts the united body into a new document under a file node and adds that document to the
        /// current one.
        /// </summary>
        private void DisplayTargetBody(int targetBody)
        {
            FileItemNode fileNode = null;
            string currentDocName = CADDocument.DocumentName;
            string sourceFileName = CADDocument.SourceFileName;
            // The name returned here replaces sourceFileName, and the new document is named from
            // it plus "_ShrinkedPart.ES3D".
            sourceFileName = CCECADDocumentUtilities.GetModifiedDocumentName(ref currentDocName, ref sourceFileName);

            DRARINIXTreeNode	nsNode = null;
            currentDocName = (sourceFileName+"_ShrinkedPart.ES3D");

            DRARINIX.CADDocuments.Document newDocument = CCECADFeatureUtility.CreateNewDocument(this.CADDocument, nsNode, currentDocName);
            // If no document is created, the body is neither moved nor shown.
            if (newDocument == null)
                return;

            MelveTor.MelveTor exchangeInterface = newDocument.GetMelveTorObject();

            bool visibilityChanged = false;
            fileNode = (FileItemNode)exchangeInterface.CreateNewNode((ITreeNode)null, NODETYPE.ES_FILE, currentDocName, ref visibilityChanged);
            fileNode.AddInternalProperty(PROPERTY.ES_PROP_NAME, currentDocName, UNITS.ES_ATTRIBUTE_UNITS, VALUE_TYPE.ES_STRING);

            //Create the Body node
            string shrinkSolidName = "ShrinkedSolid_" + m_optType.ToString();
            // A body node named after the chosen level holds the united body and is placed under
            // the file node.
            EntityItemNode shrinkTypeBodyNode = exchangeInterface.CreateNewNode(NODETYPE.ES_BODY, shrinkSolidName, ref visibilityChanged) as EntityItemNode;
            shrinkTypeBodyNode.AddEntity((uint)targetBody);
            shrinkTypeBodyNode.AddInternalProperty(PROPERTY.ES_PROP_NAME, shrinkSolidName, UNITS.ES_ATTRIBUTE_UNITS, VALUE_TYPE.ES_STRING);
            fileNode.Nodes.Add(shrinkTypeBodyNode);
            // Moves the body into the new document's partition so that the new document owns it.
            PsUtility.ChangePartition(targetBody, newDocument.GetDocumentPartition());

            if(fileNode != null)
            {
                newDocument.ChildNode = fileNode;

                this.CADDocument.AddDocument(newDocument);
            }
        }

        /// <summary>
        /// Fills each output with the unit vector from box point 0 to box points 1, 3 and 4. A
        /// vector stays at all zeros when its edge has zero length, and all three stay zero when
        /// the point list is empty.
        /// </summary>
        private void GetBottomEdgeVectors(ArrayList dBBoxPnts, ref double[] dirVec1, ref double[] dirVec2, ref double[] dirVec3)
        {
            if (dBBoxPnts.Count < 1)
                return;

            // These indexes must match the table in ComputeExtrudeLength, which reuses them to
            // pick the measured edge.
            int[] boxPnts = { 1, 3, 4 };
            if (DRARINIX.MathUtil.Vector.Distance((double[])dBBoxPnts[0], (double[])dBBoxPnts[boxPnts[0]]) > 0)
            {
                DRARINIX.MathUtil.Vector.FindUnitVector((double[])dBBoxPnts[0], (double[])dBBoxPnts[boxPnts[0]], dirVec1);
                if (!DRARINIX.MathUtil.VectorMath.IsUnitVector(dirVec1))
					DRARINIX.MathUtil.Vector.Normalize(ref dirVec1);
            }

            if (DRARINIX.MathUtil.Vector.Distance((double[])dBBoxPnts[0], (double[])dBBoxPnts[boxPnts[1]]) > 0)
            {
                DRARINIX.MathUtil.Vector.FindUnitVector((double[])dBBoxPnts[0], (double[])dBBoxPnts[boxPnts[1]], dirVec2);
                if (!DRARINIX.MathUtil.VectorMath.IsUnitVector(dirVec2))
					DRARINIX.MathUtil.Vector.Normalize(ref dirVec2);
            }

            if (DRARINIX.MathUtil.Vector.Distance((double[])dBBoxPnts[0], (double[])dBBoxPnts[boxPnts[2]]) > 0)
            {
                DRARINIX.MathUtil.Vector.FindUnitVector((double[])dBBoxPnts[0], (double[])dBBoxPnts[boxPnts[2]], dirVec3);
                if (!DRARINIX.MathUtil.VectorMath.IsUnitVector(dirVec3))
					DRARINIX.MathUtil.Vector.Normalize(ref dirVec3);
            }
        }

        /// <summary>
        /// Length of a prism: the edge of the body's oriented box that runs parallel to the view
        /// direction.
        /// </summary>
        private double ComputeExtrudeLength(EsUnitVector viewDir)
        {
            EsUnitVector upDir = new EsUnitVector();
            EsUnitVector invViewDir = viewDir.GetReversedVector();
            
            // Calculate the up vector to the given view dir:
            double[] compUpVec = new double[3];
            // Derives an up vector perpendicular to the reversed view direction, so that the box
            // is oriented by two directions.
            PsUtility.GetPerpenVector(invViewDir.coord, upDir.coord, ref compUpVec);
            upDir.coord = compUpVec;
            compUpVec = null;

            Box3D	mForceBBox = m_RootNode.GetNodeBoundingBox();

            ArrayList arrBBoxPnts = new ArrayList();
            List<int> bodyList = new List<int>();
            bodyList.Add((int)m_Body);
            // Box points of m_Body in the frame set by the reversed view direction and the up
            // vector, with the root node's bounding box passed in.
            PsUtility.ComputeBBoxFor2Dirs(invViewDir.coord, upDir.coord, bodyList, mForceBBox, ref arrBBoxPnts);

            double[] dirVec1 = new double[3];
            double[] dirVec2 = new double[3];
            double[] dirVec3 = new double[3];
            GetBottomEdgeVectors(arrBBoxPnts, ref dirVec1, ref dirVec2, ref dirVec3);

            int[] boxPnts = { 1, 3, 4 };
            int distBasePnt = 0;
            
            // The first edge vector parallel to the view direction picks the far point. If none is
            // parallel, distBasePnt stays 0 and the distance from point 0 to itself is 0.
            if (MathUtil.Vector.IsParallel(invViewDir.coord, dirVec1))
                distBasePnt = boxPnts[0];
            else if (MathUtil.Vector.IsParallel(invViewDir.coord, dirVec2))
                distBasePnt = boxPnts[1];
            else if (MathUtil.Vector.IsParallel(invViewDir.coord, dirVec3))
                distBasePnt = boxPnts[2];

            double extrudeLength = DRARINIX.MathUtil.Vector.Distance((double[])arrBBoxPnts[0],
                                        (double[])arrBBoxPnts[distBasePnt]);
            // A zero length falls back to 0.25, so the extrusion is never of zero distance.
            if (extrudeLength == 0)
                extrudeLength = 0.25;

            return extrudeLength;
        }  
        #endregion

        /// <summary>
        /// Disposes the designer components before the base class cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        // This member is required by the Form Designer
        private System.ComponentModel.IContainer components = null;

        // LorlaLio
        private DRARINIX.LorlaLio.DRARINIXGroupBox drarinixGroupBox1;
        private DRARINIX.LorlaLio.DRARINIXLabel  DRARINIXAnnotHeaderLabel;
        public DRARINIX.LorlaLio.DRARINIXButton closeButton;
        private DRARINIX.LorlaLio.DRARINIXGroupBox drarinixGroupBox2;
        /// <summary>
        /// The three toggle buttons share Btn_CheckedChanged, which tells them apart by their Name
        /// strings; renaming a button breaks its switch case.
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXCheckBox CoarseChkBtn;
        private DRARINIX.LorlaLio.DRARINIXCheckBox fineChkBtn;
        private DRARINIX.LorlaLio.DRARINIXCheckBox MediumChkBtn;

        /// <summary>
        /// Designer layout. The inherited Ok and Cancel buttons are hidden at negative positions,
        /// and the close button sits in the header label.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXShrink));
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            this.drarinixGroupBox1 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixGroupBox2 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.fineChkBtn = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.MediumChkBtn = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.CoarseChkBtn = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.DRARINIXAnnotHeaderLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.closeButton = new DRARINIX.LorlaLio.DRARINIXButton();
            ((System.ComponentModel.ISupportInitialize)(this.myDialog)).BeginInit();
            this.myDialog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox1)).BeginInit();
            this.drarinixGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox2)).BeginInit();
            this.drarinixGroupBox2.SuspendLayout();
            this.DRARINIXAnnotHeaderLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            this.myDialog.Controls.Add(this.DRARINIXAnnotHeaderLabel);
            this.myDialog.Controls.Add(this.drarinixGroupBox1);
            this.myDialog.Size = new System.Drawing.Size(204, 151);
            this.myDialog.Text = "";
            this.myDialog.Controls.SetChildIndex(this.drarinixGroupBox1, 0);
            this.myDialog.Controls.SetChildIndex(this.Cancel, 0);
            this.myDialog.Controls.SetChildIndex(this.Ok, 0);
            this.myDialog.Controls.SetChildIndex(this.DRARINIXAnnotHeaderLabel, 0);
            this.myDialog.Controls.SetChildIndex(this.helpButton, 0);
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(-254, 1);
            this.Ok.Visible = false;
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(-239, 1);
            this.Cancel.Visible = false;
            // 
            // helpButton
            // 
            this.helpButton.Location = new System.Drawing.Point(-47, 0);
            // 
            // drarinixGroupBox1
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            this.drarinixGroupBox1.Appearance = appearance1;
            this.drarinixGroupBox1.Controls.Add(this.drarinixGroupBox2);
            this.drarinixGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            appearance11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox1.HeaderAppearance = appearance11;
            this.drarinixGroupBox1.Location = new System.Drawing.Point(2, 0);
            this.drarinixGroupBox1.Name = "drarinixGroupBox1";
            this.drarinixGroupBox1.Size = new System.Drawing.Size(200, 149);
            this.drarinixGroupBox1.TabIndex = 3;
            // 
            // drarinixGroupBox2
            // 
            this.drarinixGroupBox2.Controls.Add(this.fineChkBtn);
            this.drarinixGroupBox2.Controls.Add(this.MediumChkBtn);
            this.drarinixGroupBox2.Controls.Add(this.CoarseChkBtn);
            appearance3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox2.HeaderAppearance = appearance3;
            this.drarinixGroupBox2.Location = new System.Drawing.Point(5, 21);
            this.drarinixGroupBox2.Name = "drarinixGroupBox2";
            this.drarinixGroupBox2.Size = new System.Drawing.Size(190, 124);
            this.drarinixGroupBox2.TabIndex = 0;
            this.drarinixGroupBox2.Text = "Shrink ";
            // 
            // fineChkBtn
            // 
            appearance7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance7.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance7.TextHAlignAsString = "Center";
            this.fineChkBtn.Appearance = appearance7;
            this.fineChkBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.fineChkBtn.GlyphStyle = Infragistics.Win.GlyphStyle.Office2003;
            this.fineChkBtn.Location = new System.Drawing.Point(35, 88);
            this.fineChkBtn.Name = "fineChkBtn";
            this.fineChkBtn.Size = new System.Drawing.Size(120, 20);
            this.fineChkBtn.Style = Infragistics.Win.EditCheckStyle.Button;
            this.fineChkBtn.TabIndex = 2;
            this.fineChkBtn.Text = "Fine";
            this.fineChkBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.fineChkBtn.CheckedChanged += new System.EventHandler(this.Btn_CheckedChanged);
            // 
            // MediumChkBtn
            // 
            appearance8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance8.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance8.TextHAlignAsString = "Center";
            this.MediumChkBtn.Appearance = appearance8;
            this.MediumChkBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.MediumChkBtn.Location = new System.Drawing.Point(35, 55);
            this.MediumChkBtn.Name = "MediumChkBtn";
            this.MediumChkBtn.Size = new System.Drawing.Size(120, 20);
            this.MediumChkBtn.Style = Infragistics.Win.EditCheckStyle.Button;
            this.MediumChkBtn.TabIndex = 1;
            this.MediumChkBtn.Text = "Medium";
            this.MediumChkBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.MediumChkBtn.CheckedChanged += new System.EventHandler(this.Btn_CheckedChanged);
            // 
            // CoarseChkBtn
            // 
            appearance9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance9.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance9.TextHAlignAsString = "Center";
            this.CoarseChkBtn.Appearance = appearance9;
            this.CoarseChkBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            this.CoarseChkBtn.CheckedAppearance = appearance10;
            this.CoarseChkBtn.GlyphStyle = Infragistics.Win.GlyphStyle.Office2003;
            this.CoarseChkBtn.Location = new System.Drawing.Point(35, 22);
            this.CoarseChkBtn.Name = "CoarseChkBtn";
            this.CoarseChkBtn.Size = new System.Drawing.Size(120, 20);
            this.CoarseChkBtn.Style = Infragistics.Win.EditCheckStyle.Button;
            this.CoarseChkBtn.TabIndex = 0;
            this.CoarseChkBtn.Text = "Coarse";
            this.CoarseChkBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.CoarseChkBtn.CheckedChanged += new System.EventHandler(this.Btn_CheckedChanged);
            // 
            // DRARINIXAnnotHeaderLabel
            // 
            this.DRARINIXAnnotHeaderLabel.Appearance.BackColor = System.Drawing.Color.LightGray;
            this.DRARINIXAnnotHeaderLabel.Appearance.BackColor2 = System.Drawing.Color.Gainsboro;
            this.DRARINIXAnnotHeaderLabel.Appearance.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBumpy;
            this.DRARINIXAnnotHeaderLabel.Appearance.TextHAlignAsString = "Left";
            this.DRARINIXAnnotHeaderLabel.Appearance.TextVAlignAsString = "Middle";
            this.DRARINIXAnnotHeaderLabel.Controls.Add(this.closeButton);
            this.DRARINIXAnnotHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.DRARINIXAnnotHeaderLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DRARINIXAnnotHeaderLabel.Location = new System.Drawing.Point(2, 0);
            this.DRARINIXAnnotHeaderLabel.Name = "DRARINIXAnnotHeaderLabel";
            this.DRARINIXAnnotHeaderLabel.Size = new System.Drawing.Size(200, 19);
            this.DRARINIXAnnotHeaderLabel.TabIndex = 15;
            this.DRARINIXAnnotHeaderLabel.Text = "Shrink";
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.BorderColor = System.Drawing.Color.Transparent;
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.closeButton.Appearance = appearance2;
            this.closeButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance12.BorderColor = System.Drawing.Color.Transparent;
            this.closeButton.HotTrackAppearance = appearance12;
            this.closeButton.Location = new System.Drawing.Point(184, 1);
            this.closeButton.Name = "closeButton";
            this.closeButton.ShowFocusRect = false;
            this.closeButton.ShowOutline = false;
            this.closeButton.Size = new System.Drawing.Size(19, 19);
            this.closeButton.TabIndex = 64;
            this.closeButton.TabStop = false;
            this.closeButton.UseAppStyling = false;
            this.closeButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.closeButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // DRARINIXShrink
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DRARINIXShrink";
            this.Size = new System.Drawing.Size(204, 151);
            ((System.ComponentModel.ISupportInitialize)(this.myDialog)).EndInit();
            this.myDialog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox1)).EndInit();
            this.drarinixGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox2)).EndInit();
            this.drarinixGroupBox2.ResumeLayout(false);
            this.DRARINIXAnnotHeaderLabel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region IFeatureUI Members

        /// <summary>
        /// The explicit IFeatureUI members below pass every call straight to the base feature
        /// class.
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

        /// <summary>
        /// Reads and writes the base document without any change.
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

        bool DRARINIX.EnSuiteUIUtility.IFeatureUI.IsTreeFeatureTool()
        {
            return base.IsTreeFeatureTool();
        }

        int DRARINIX.EnSuiteUIUtility.IFeatureUI.ValidateInput()
        {
            return base.ValidateInput();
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
    #endregion
}
