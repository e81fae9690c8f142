/*
 * Wall thickness is measured here in two ways: at one picked point of a face, and across whole
 * solid bodies shown as a colour map on the model. A single measurement takes the picked point,
 * queries PsUtility for the distance to the opposite wall within the body's bounding-box diagonal,
 * and keeps the two end points for the dimension. The body-wide analysis runs in three steps.
 * MeshTheModel rebuilds the GL data with an analysis mesh. DoThicknessAnalysis tessellates each
 * entity and fills a map from face tag to one thickness per tessellation vertex occurrence.
 * ApplyColorDistribition reads WallThicknessMap, turns the values into discrete or continuous
 * colours, and writes them into each entity's colour buffer at every face's offset.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using OpenTK;
using DRARINIX.MelveTor;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win.UltraWinTree;
using ValueListItem = Infragistics.Win.ValueListItem;
using DRARINIX.CybeLor;
using System.Collections;
using DRARINIX.LorlaLio;
using DRARINIX.Drivers;
using UnifiedInterop;
using DRARINIX.MathUtil;
using DRARINIX.DisplayUtility;
using DRARINIX.CoreProfileDisplayUtility;
using DRARINIX.DraveTia;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXWallThickness : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// The wall thickness at the picked point of the face: the selected and opposite points
        /// and their distance.
        /// </summary>
        private bool GetWallThickness(int faceTag, EntityItemNode bodyNode)
        {
            // The normal has to be available at m_MousePicked3DPoint, which must already hold the
            // picked point; if the face cannot give one, nothing is measured.
            double[] normal = new double[3];
            if (!PsUtility.FaceGetNormalAt(faceTag, m_MousePicked3DPoint, normal))
                return false;
            // The overload needs a place to write the cylindrical-face flag, but a single pick has
            // no use for it.
            bool bIsFaceCylinder = false;
            // The measured distance lands in m_Distance1. A picked point is passed as neither an
            // edge point nor a three-boundary point, so it is measured as it stands.
            return GetWallThickness(faceTag, bodyNode, normal, m_MousePicked3DPoint, ref m_Distance1, false, false, ref bIsFaceCylinder);
        }

        /// <summary>
        /// The wall thickness at a point of a face: the distance along the reversed face normal to
        /// the opposite wall of the face's body, found within the body's box diagonal (callers move
        /// edge and boundary points into the face first). bIsFaceCylinder tells whether the face is
        /// cylindrical. The selected and opposite points are kept for the dimension.
        /// </summary>
        private bool GetWallThickness(int faceTag, EntityItemNode bodyNode, double[] normal, double[] point, ref double distance,
            bool isEdgePoint, bool isThreeBoundaryPts, ref bool bIsFaceCylinder)
        {
            // The result comes only from MeasureWallThickness at the given point. The end points
            // overwrite m_dSelectedPoint and m_dAxialNextPoint on every call, so during
            // DoThicknessAnalysis they end up holding the last sample's points.
            return MeasureWallThickness(faceTag, point, ref distance, ref m_dSelectedPoint, ref m_dAxialNextPoint, ref bIsFaceCylinder);
        }

        /// <summary>
        /// The thickness of the face's body at a point of the face (see GetWallThickness); shared by
        /// the wall thickness tools.
        /// </summary>
        internal static bool MeasureWallThickness(int faceTag, double[] point, ref double distance, ref double[] selectedPoint,
            ref double[] oppositePoint, ref bool bIsFaceCylinder)
        {
            // The search length is the diagonal of the parent body's bounding box, which no wall
            // inside that body can exceed. For example, a box from (0,0,0) to (3,4,12) gives 13.
            Box3D box = PsUtility.GetBoundingBox(PsUtility.GetParentBody(faceTag));
            double diagonal = Vector.Distance(new double[] { box.xmin, box.ymin, box.zmin }, new double[] { box.xmax, box.ymax, box.zmax });
            double[] start = new double[3];
            double[] end = new double[3];
            // The cylinder flag is set before the thickness query, so the caller receives it even
            // when the query fails.
            bIsFaceCylinder = PsUtility.IsCylindFace(faceTag);
            // On failure it returns false and leaves selectedPoint and oppositePoint unchanged.
            if (!PsUtility.GetWallThickness(faceTag, point, diagonal, ref distance, ref start, ref end))
                return false;
            // The new start and end arrays are handed to the caller by reference, replacing
            // whatever arrays the caller's variables held.
            selectedPoint = start;
            oppositePoint = end;
            return true;
        }

        /// <summary>
        /// Removes every trace of the measurement display: the GL display list, the feature display
        /// node, and the highlight and selection sets. Resetting m_isGlEntityCreated makes the next
        /// draw build the entity again.
        /// </summary>
        private void ClearGLEntity()
        {
            // The list is deleted only if the id still names a GL list, so calling this twice does
            // no harm.
            if (GlUtility.IsGLList((uint)m_3dListBaseData))
            {
                GlUtility.DeleteGLList((uint)m_3dListBaseData);
            }

            ClearFeatureDisplayNode();

            CADDocument.ClearHighLightedEntities();
            CADDocument.ClearSelectedEntities();
            m_isGlEntityCreated = false;
        }

        void GetDimInStringFormat(double MeasureValue, ref string MeasureString)
        {
            // The value is rounded to the document precision and followed by a space and the
            // document's display unit name.
            MeasureString = UnitConvert.GetRoundedValueAsString(MeasureValue, CADDocument.GetDocumentPrecession()) + " " +
                CADDocument.GetDocumentDisplayUnitAsString();
        }

        #region Feature Correlation
        /// <summary>
        /// Resets the measurement values to zero and the feature text to empty, so a new
        /// measurement starts from nothing.
        /// </summary>
        private void ClearFields()
        {
            m_dLinearConversion = 0.0;
            m_iDocumentPrecession = 0;
            m_Distance1 = 0;
            m_FeatureInfo = "";
            m_dDiagonalLength = 0;
            
        }
        #endregion

        #region Thickness Analysis
      
        private void drarinixMeasureTabctrl_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {          
            // Dispatch is on the visible tab caption, so renaming a tab silently turns off its
            // case.
            switch ( e.Tab.Text)
            {
                case "WallThickness":
                    // On the WallThickness tab, the tab control is shrunk to drarinixLabel2's
                    // size. The face-body analysis tab keeps whatever size the control already
                    // has.
                    this.drarinixMeasureTabctrl.Size = new System.Drawing.Size(drarinixLabel2.Width, drarinixLabel2.Height);
                    break;
                case "ThicknessAnalysis(Face Body)":
                    break;
            }
        }

        /// <summary>
        /// Sets up the min/max range editors for the current display unit, then derives dFontSize
        /// and dunitConv from the model's overall size.
        /// </summary>
        private void InitializeThicknessAnalysis()
        {
            entityListView.ViewSettingsList.ImageSize = new Size(-1, -1);
                       
            #region Min/Max Text info

            // These are defaults. The switch below replaces the units, increment and mask for
            // inches, meters, millimetres and undefined units. Any other unit value keeps these
            // defaults.
            minNumericSpinCtrl.UnitType = LorlaLio.UnitType.LINEAR;
            minNumericSpinCtrl.LinearUnits = LorlaLio.LinearUnits.ANGULAR;
           
            minNumericSpinCtrl.ultraNumericEditor1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            minNumericSpinCtrl.ultraNumericEditor1.PromptChar = ' ';                      
            // Both the min and the max editor report changes to the same handler.
            minNumericSpinCtrl.ultraNumericEditor1.ValueChanged += maxValTxtBox_TextChanged;

            maxNumericSpinCtrl.UnitType = LorlaLio.UnitType.LINEAR;
            maxNumericSpinCtrl.LinearUnits = LorlaLio.LinearUnits.ANGULAR;
            maxNumericSpinCtrl.ultraNumericEditor1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            maxNumericSpinCtrl.ultraNumericEditor1.PromptChar = ' ';            
            maxNumericSpinCtrl.ultraNumericEditor1.ValueChanged += maxValTxtBox_TextChanged;


            // The step and the number of decimals follow the unit. Inches step 0.1 with two
            // decimals, meters step 0.05 with two, millimetres step 0.001 with three, and
            // undefined units step 1 with two.
            switch (CADDocument.GetDocumentDisplayUnit())
            {
                case CCEUNITS.INCHES:
                    minNumericSpinCtrl.LinearUnits = LorlaLio.LinearUnits.INCHES;
                    minNumericSpinCtrl.Increment = 0.1;
                    minNumericSpinCtrl.ultraNumericEditor1.MaskInput = "nnnnn.nn";
                    maxNumericSpinCtrl.LinearUnits = LorlaLio.LinearUnits.INCHES;
                    maxNumericSpinCtrl.Increment = 0.1;
                    maxNumericSpinCtrl.ultraNumericEditor1.MaskInput = "nnnnn.nn";
                    break;
                case CCEUNITS.METERS:
                    minNumericSpinCtrl.LinearUnits = LorlaLio.LinearUnits.METER;
                    minNumericSpinCtrl.Increment = 0.05;
                    minNumericSpinCtrl.ultraNumericEditor1.MaskInput = "nnnnn.nn";
                    maxNumericSpinCtrl.LinearUnits = LorlaLio.LinearUnits.METER;
                    maxNumericSpinCtrl.Increment = 0.05;
                    maxNumericSpinCtrl.ultraNumericEditor1.MaskInput = "nnnnn.nn";
                    break;
                case CCEUNITS.MILLIMETERS:
                    minNumericSpinCtrl.LinearUnits = LorlaLio.LinearUnits.MILLIMETER;
                    minNumericSpinCtrl.Increment = 0.001;
                    minNumericSpinCtrl.ultraNumericEditor1.MaskInput = "nnnnn.nnn";
                    maxNumericSpinCtrl.LinearUnits = LorlaLio.LinearUnits.MILLIMETER;
                    maxNumericSpinCtrl.Increment = 0.001;
                    maxNumericSpinCtrl.ultraNumericEditor1.MaskInput = "nnnnn.nnn";
                    break;
                case CCEUNITS.UNDEFINED:
                    minNumericSpinCtrl.LinearUnits = LorlaLio.LinearUnits.ANGULAR;
                    minNumericSpinCtrl.Increment = 1;
                    minNumericSpinCtrl.ultraNumericEditor1.MaskInput = "nnnnn.nn";
                    maxNumericSpinCtrl.LinearUnits = LorlaLio.LinearUnits.ANGULAR;
                    maxNumericSpinCtrl.Increment = 1;
                    maxNumericSpinCtrl.ultraNumericEditor1.MaskInput = "nnnnn.nn";
                    break;
            }
                       
            Box3D box = new Box3D();
            // The first tree node serves as the model root. If it does not implement
            // ITreeNodeInterface, DiagonalLength stays at 1 and is not scaled.
            ITreeNodeInterface drarinixTag = CADDocument.GetTree().Nodes[0] as ITreeNodeInterface;
            double DiagonalLength = 1;
            if (drarinixTag != null)
            {
                box = drarinixTag.GetNodeBoundingBox();
                // An empty box keeps the diagonal at 1, but it is still scaled below.
                if (!box.IsEmpty)
                {
                    DiagonalLength = Vector.Distance(new double[] { box.xmax, box.ymax, box.zmax },
                        new double[] { box.xmin, box.ymin, box.zmin });
                }
                // Converts the diagonal into display units and takes one percent of it. For
                // example, a diagonal of 200 with a factor of 1 gives 2.
                DiagonalLength = (DiagonalLength * CADDocument.GetDisplayConverFactor()) / 100;
            }

            // The first tree node must be a FileItemNode, since its file unit is read below
            // without a null check.
            FileItemNode fileNode = CADDocument.GetTree().Nodes[0] as FileItemNode;
            double dConvFactor = CADDocument.GetDisplayConverFactor();
            // dFontSize is the one-percent diagonal with the display factor divided back out and
            // the file unit factor applied. For example, 2 × 25.4 / 1 gives 50.8.
            dFontSize = Convert.ToDouble(DiagonalLength) * UnitConvert.GetUnitConversionFactor(fileNode.GetFileUnit()) /
                CADDocument.GetDisplayConverFactor();
            dunitConv = UnitConvert.GetUnitConversionFactor(fileNode.GetFileUnit());
            #endregion
        }
        
        /// <summary>
        /// Fills EntityComboBox with every ENTITY node found anywhere under the root file node,
        /// keeping only those whose subtype is Solids.
        /// </summary>
        private void FillEntityComboBox()
        {
            List<NODETYPE> nodeTypes = new List<NODETYPE>(1);
            nodeTypes.Add(NODETYPE.ENTITY);
            Dictionary<DRARINIXTreeNode, NODETYPE> foundNodes = new Dictionary<DRARINIXTreeNode, NODETYPE>();
            (CADDocument.GetTree().Nodes[0] as FileItemNode).GetNodesOfTypes(nodeTypes, true, ref foundNodes);
            nodeTypes.Clear();

            foreach (KeyValuePair<DRARINIXTreeNode, NODETYPE> descriptionNodePair in foundNodes)
            {
                string description = descriptionNodePair.Key.ToString();
                // The item's data value is the tree node itself and its text is the node's
                // ToString, so a selection hands back the node directly.
                ValueListItem item = new ValueListItem(descriptionNodePair.Key, description);
                // Each node found as ENTITY is treated as an EntityItemNode; a node of any other
                // class would fail at this call.
                if ((descriptionNodePair.Key as EntityItemNode).GetEsDataSubtype() == ESDATASUBTYPE.Solids)
                    EntityComboBox.Items.Add(item);
            }
        }

        /// <summary>
        /// Rebuilds the display mesh of every entity in analysis form. Viewport scaling is stopped
        /// for the whole rebuild and switched back on at the end.
        /// </summary>
        private void MeshTheModel()
        {
            (CADDocument.DisplayControl as DRARINIX.DisplayComponent.CoreProfileGLControl).BStopViewPortScale = true;
            DRARINIXTreeNode feNode = CADDocument.GetTree().Nodes[0] as FileItemNode;
            // The old GL data of the whole tree is dropped before the flags are set, so
            // RecreateGLData builds everything again.
            feNode.DeleteGLData();
            List<NODETYPE> nodeTypes = new List<NODETYPE>(1);
            nodeTypes.Add(NODETYPE.ENTITY);
            Dictionary<DRARINIXTreeNode, NODETYPE> foundNodes = new Dictionary<DRARINIXTreeNode, NODETYPE>();
            feNode.GetNodesOfTypes(nodeTypes, true, ref foundNodes);
            nodeTypes.Clear();

            // The analysis flag has to be on for every entity before RecreateGLData runs;
            // otherwise that entity keeps its normal mesh.
            foreach (KeyValuePair<DRARINIXTreeNode, NODETYPE> descriptionNodePair in foundNodes)
            {
                (((descriptionNodePair.Key as EntityItemNode).OriginalDataObject as EntityItemObject).NeedMeshForAnalysis) = true;
            }

            CADDocument.RecreateGLData();

            // The flags are cleared right after the rebuild, so later GL rebuilds mesh normally
            // unless this method runs again.
            foreach (KeyValuePair<DRARINIXTreeNode, NODETYPE> descriptionNodePair in foundNodes)
            {
                (((descriptionNodePair.Key as EntityItemNode).OriginalDataObject as EntityItemObject).NeedMeshForAnalysis) = false;
            }
            // Records that the analysis mesh now exists.
            IsModelMeshed = true;
            (CADDocument.DisplayControl as DRARINIX.DisplayComponent.CoreProfileGLControl).BStopViewPortScale = false;
        }    

        /// <summary>
        /// Tessellates one entity's body and, for each face that is not yet in mapwallThickness,
        /// measures the thickness at every tessellation vertex occurrence of the face. Edge
        /// vertices are first moved slightly into the face. Each face's values are stored in
        /// occurrence order. currIDX is this entity's 1-based position among TotCnt entities and
        /// sets where the progress bar stands.
        /// </summary>
        private void DoThicknessAnalysis(EntityItemNode entNode, ref Dictionary<int, List<double>> mapwallThickness, ref DRARINIXProgress progress, int currIDX, int TotCnt)
        {
            List<float> vPoints = new List<float>();
            List<float> vNormals = new List<float>();
            Dictionary<int, List<int>> BodyfacesMap = new Dictionary<int, List<int>>();
            Dictionary<int, List<int>> facePointTags = new Dictionary<int, List<int>>();
            Dictionary<int, List<int>> faceNormalTags = new Dictionary<int, List<int>>();
            List<int> edgeVerticesTAGS = new List<int>();

            // The entity's SPHERERADIUS is both the tessellation parameter and the scale of the
            // minimum move-in distance for edge points (0.1% of it).
            double r = (entNode.OriginalDataObject as EntityItemObject).SPHERERADIUS;
            // The outputs work together as follows. vPoints and vNormals are flat x,y,z float
            // arrays. BodyfacesMap maps each face tag to keys into facePointTags and
            // faceNormalTags. Under each key are parallel lists of vertex and normal indices, each
            // multiplied by 3 to index the flat arrays. edgeVerticesTAGS holds the vertex indices
            // that lie on edges.
            PsUtility.TesselateTopologyCoreProfile_MeasureAnalysis(r, LoadSettings.m_LoadSettings.displayQuality, entNode.GetOriginalBody(), ref vPoints, ref vNormals, ref facePointTags, ref faceNormalTags, ref BodyfacesMap, ref edgeVerticesTAGS, 1);
            ArrayList bodyFaces = new ArrayList(BodyfacesMap.Keys);

            int faceCnt = bodyFaces.Count;
            List<int> lmarkedidx = null;
            // When this entity has an entry in MarkLastComputedValues, only the faces listed there
            // are computed. With no entry, every face is computed.
            MarkLastComputedValues.TryGetValue(entNode, out lmarkedidx);

            List<int> faceslen = new List<int>();
            faceslen.AddRange(BodyfacesMap.Keys);
            // A body's face-tag list is recorded only the first time. Later runs for the same body
            // keep that first list.
            if (!this.BodyFaceTagsMap.ContainsKey(entNode.GetOriginalBody()))
            {
                this.BodyFaceTagsMap.Add(entNode.GetOriginalBody(), faceslen);
            }

            for (int faceIdx = 0; faceIdx < faceCnt; faceIdx++)
            {
                int faceTag = (int)bodyFaces[faceIdx];
                // Faces already present in the map are skipped, so a repeated run computes only
                // the faces that are missing.
                if (!(mapwallThickness.ContainsKey(faceTag)))
                {
                    if (lmarkedidx == null || lmarkedidx.Contains(faceTag))
                    {
                        // Progress is the completed entities' share plus this entity's share of
                        // faces, in integer percent. For example, currIDX 2, TotCnt 4, faceIdx 4
                        // and faceCnt 10 give 100/4 = 25 plus 500/40 = 12, which is 37.
                        progress.CustomizeStatusMessage("Computing thickness...", ((currIDX - 1) * 100 / TotCnt) + (((faceIdx + 1) * 100) / (faceCnt * TotCnt)), 100);
                        progress.Refresh();
                        List<int> points = new List<int>();
                        List<double> pWallThickness = new List<double>();
                        List<int> pointtags = new List<int>();
                        // pointsWallThickness holds the accepted value of each vertex.
                        // pointsWallThicknessMap holds the first accepted value, so repeated
                        // occurrences reuse it. boundaryWallThickness holds failed samples and
                        // three-boundary samples on faces that are not cylindrical.
                        SortedList<int, double> pointsWallThickness = new SortedList<int, double>();
                        SortedList<int, double> pointsWallThicknessMap = new SortedList<int, double>();
                        SortedList<int, double> boundaryWallThickness = new SortedList<int, double>();
                        points = BodyfacesMap[faceTag];
                        for (int pointIDX = 0; pointIDX < points.Count; pointIDX++)
                        {
                            int currpointTag = points[pointIDX];
                            // The point and normal lists under one key run in parallel: entry tag
                            // of one belongs with entry tag of the other.
                            List<int> currpointTags = facePointTags[currpointTag];
                            List<int> currnormalTags = faceNormalTags[currpointTag];
                            List<int> listWallthickness = new List<int>(currpointTags.Count);
                            for (int tag = 0; tag < currpointTags.Count; tag++)
                            {
                                int currsubpointTag = currpointTags[tag];
                                int currsubnormalTag = currnormalTags[tag];
                                // Every occurrence is recorded, repeats included, so the face's
                                // output list has exactly one value per occurrence in this order.
                                pointtags.Add(currsubpointTag);
                                // Only a vertex with an accepted value is skipped here. A vertex
                                // that ended in boundaryWallThickness is not in this map, so it is
                                // measured again at each of its occurrences.
                                if (!(pointsWallThicknessMap.ContainsKey(currsubpointTag)))
                                {
                                    CoreProfileUtility.VertexData tmpVertex = new CoreProfileUtility.VertexData();
                                    tmpVertex.Position = new Vector3(vPoints[currsubpointTag * 3], vPoints[(currsubpointTag * 3) + 1], vPoints[(currsubpointTag * 3) + 2]);
                                    if (faceNormalTags != null && faceNormalTags.Count > 0)
                                    {
                                        tmpVertex.Normal = new Vector3(vNormals[currsubnormalTag * 3], vNormals[(currsubnormalTag * 3) + 1], vNormals[(currsubnormalTag * 3) + 2]);
                                    }
                                    else
                                        tmpVertex.Normal = new Vector3();

                                    double[] normal = new double[3];
                                    double[] pt1 = new double[3];
                                    pt1[0] = tmpVertex.Position.X;
                                    pt1[1] = tmpVertex.Position.Y;
                                    pt1[2] = tmpVertex.Position.Z;
                                    normal[0] = tmpVertex.Normal.X;
                                    normal[1] = tmpVertex.Normal.Y;
                                    normal[2] = tmpVertex.Normal.Z;
                                    // Normalizing the normal keeps its length at 1 whatever length
                                    // the tessellation returned.
                                    Vector.Normalize(ref normal);

                                    bool isEdgePoint = edgeVerticesTAGS.Contains(currsubpointTag);
                                    // Picks the three list entries that form this occurrence's
                                    // triangle: entries 0–2 for tags 0 to 2, otherwise entries
                                    // tag−2 to tag. For example, tag 5 uses entries 3, 4 and 5.
                                    // The list must hold at least three entries.
                                    int nIndex = 2;
                                    if (tag > 2)
                                        nIndex = tag;
                                    int lastPTTag = currpointTags[nIndex];
                                    int prePTTag = currpointTags[nIndex - 1];
                                    int prePrePTTag = currpointTags[nIndex - 2];
                                    double[] lastPT = new double[3];
                                    double[] prePT = new double[3];
                                    double[] prePrePT = new double[3];
                                    lastPT = new double[] { vPoints[lastPTTag * 3], vPoints[(lastPTTag * 3) + 1], vPoints[(lastPTTag * 3) + 2] };
                                    prePT = new double[] { vPoints[prePTTag * 3], vPoints[(prePTTag * 3) + 1], vPoints[(prePTTag * 3) + 2] };
                                    prePrePT = new double[] { vPoints[prePrePTTag * 3], vPoints[(prePrePTTag * 3) + 1], vPoints[(prePrePTTag * 3) + 2] };
                                    bool isCondition3 = false;
                                    double[] boundaryPT = new double[3];
                                    bool isThreeBoundaryPts = false;
                                    // Counts how many of the three triangle vertices are edge
                                    // vertices. If all three are, the sample is a three-boundary
                                    // point. If exactly two are, boundaryPT becomes the remaining
                                    // vertex, the one off the edge. With fewer than two, neither
                                    // flag is set.
                                    if (edgeVerticesTAGS.Contains(lastPTTag) && edgeVerticesTAGS.Contains(prePTTag) && edgeVerticesTAGS.Contains(prePrePTTag))
                                    {
                                        isThreeBoundaryPts = true;
                                        isCondition3 = false;
                                    }
                                    else if (edgeVerticesTAGS.Contains(lastPTTag) && edgeVerticesTAGS.Contains(prePTTag))
                                    {
                                        boundaryPT = prePrePT;
                                        isCondition3 = true;
                                    }
                                    else if (edgeVerticesTAGS.Contains(prePTTag) && edgeVerticesTAGS.Contains(prePrePTTag))
                                    {
                                        boundaryPT = lastPT;
                                        isCondition3 = true;
                                    }
                                    else if (edgeVerticesTAGS.Contains(lastPTTag) && edgeVerticesTAGS.Contains(prePrePTTag))
                                    {
                                        boundaryPT = prePT;
                                        isCondition3 = true;
                                    }
                                    double[] pt2;
                                    bool isMoveIn = false;
                                    // An edge vertex whose triangle has an inner vertex is moved
                                    // 10% of the way toward that vertex, but at least r × 0.001.
                                    // For example, with distance 2 and r 5 it moves 0.2. With
                                    // distance 0.01 the 10% share is 0.001, so it is raised to the
                                    // floor of 0.005 and the point moves halfway.
                                    if (isEdgePoint && isCondition3 != false)
                                    {
                                        {
                                            double distFromOriginaltoBoundry = Vector.Distance(boundaryPT, pt1);
                                            double moveInDistance = distFromOriginaltoBoundry * 0.1;
                                            double modelToll = (r) * 0.001;
                                            if (moveInDistance < modelToll)
                                            {
                                                moveInDistance = modelToll;
                                            }
                                            else if (modelToll > distFromOriginaltoBoundry)
                                            {
                                                moveInDistance = distFromOriginaltoBoundry;
                                            }
                                            // The direction is computed and normalized in float
                                            // precision, then added to the double-precision point.
                                            Vector3 vecXYZ = new Vector3((float)(boundaryPT[0]) - (float)(pt1[0]), (float)(boundaryPT[1]) - (float)(pt1[1]), (float)(boundaryPT[2]) - (float)(pt1[2]));
                                            vecXYZ.Normalize();
                                            pt1[0] = pt1[0] + (moveInDistance * vecXYZ[0]);
                                            pt1[1] = pt1[1] + (moveInDistance * vecXYZ[1]);
                                            pt1[2] = pt1[2] + (moveInDistance * vecXYZ[2]);

                                            isMoveIn = true;
                                        }
                                    }
                                    else if (isEdgePoint)
                                    {
                                        double[] centriodPt = GetTriagleCentroid(lastPT, prePT, prePrePT);
                                        double moveInDistance = 0.0001;
                                        Vector3 vecXYZ = new Vector3((float)(centriodPt[0]) - (float)(pt1[0]), (float)(centriodPt[1]) - (float)(pt1[1]), (float)(centriodPt[2]) - (float)(pt1[2]));
                                        vecXYZ.Normalize();
                                        pt1[0] = pt1[0] + (moveInDistance * vecXYZ[0]);
                                        pt1[1] = pt1[1] + (moveInDistance * vecXYZ[1]);
                                        pt1[2] = pt1[2] + (moveInDistance * vecXYZ[2]);
                                    }
                                    double dDistance = 0.0;
                                    bool bisInsideOut = false;
                                    // The last argument receives the cylindrical-face flag, which
                                    // decides below whether a three-boundary sample is accepted.
                                    if (GetWallThickness(faceTag, entNode, normal, pt1, ref dDistance, isEdgePoint, isThreeBoundaryPts, ref bisInsideOut))
                                    {
                                        pWallThickness.Add(dDistance);
                                        // A sample is accepted when it is not a three-boundary
                                        // point, or when it is one on a cylindrical face. A
                                        // three-boundary sample on any other face goes into the
                                        // boundary list.
                                        if (isThreeBoundaryPts && bisInsideOut != false)
                                        {
                                            if (!(pointsWallThickness.ContainsKey(currsubpointTag)))
                                            {
                                                pointsWallThickness.Add(currsubpointTag, dDistance);
                                            }
                                            pointsWallThicknessMap.Add(currsubpointTag, dDistance);
                                        }
                                        else if (!isThreeBoundaryPts)
                                        {
                                            if (!(pointsWallThickness.ContainsKey(currsubpointTag)))
                                            {
                                                pointsWallThickness.Add(currsubpointTag, dDistance);
                                            }
                                            pointsWallThicknessMap.Add(currsubpointTag, dDistance);
                                        }
                                        else if (!(boundaryWallThickness.ContainsKey(currsubpointTag)))
                                        {
                                            boundaryWallThickness.Add(currsubpointTag, dDistance);
                                        }
                                    }
                                    else
                                    {
                                        // A failed query records 0 and puts the vertex in the
                                        // boundary list with dDistance, which starts at 0 for each
                                        // sample. A zero is later coloured red.
                                        pWallThickness.Add(0);
                                        if (!(boundaryWallThickness.ContainsKey(currsubpointTag)))
                                        {
                                            boundaryWallThickness.Add(currsubpointTag, dDistance);
                                        }
                                    }
                                }
                                else
                                {
                                    // For a repeated occurrence of an accepted vertex, the value
                                    // computed first is reused.
                                    pointsWallThickness[currsubpointTag] = pointsWallThicknessMap[currsubpointTag];
                                }
                            }
                        }
                        List<double> faceWallthickness = new List<double>();
                        // Every recorded occurrence has a value in one of the two lists, so the
                        // face list gets pointtags.Count entries. An accepted value takes
                        // precedence over a boundary one.
                        for (int i = 0; i < pointtags.Count; i++)
                        {
                            if (pointsWallThickness.ContainsKey(pointtags[i]))
                                faceWallthickness.Add(pointsWallThickness[pointtags[i]]);
                            else if (boundaryWallThickness.ContainsKey(pointtags[i]))
                                faceWallthickness.Add(boundaryWallThickness[pointtags[i]]);
                        }
                        if (!mapwallThickness.ContainsKey(faceTag))
                        {
                            mapwallThickness.Add(faceTag, faceWallthickness);
                        }
                    }
                }
            }


        }
        #endregion

        /// <summary>
        /// Reads both range editors and enforces min ≥ 0.00001, max ≤ 100000 and min strictly below
        /// max. The first rule broken shows its message and returns false.
        /// </summary>
        private bool ValidateInputMinMaxVal()
        {
            double? dmin = null, dmax = null;
            try
            {
                // A null or non-double Value makes the cast throw; the catch turns that into the
                // message below.
                dmin = (double)minNumericSpinCtrl.ultraNumericEditor1.Value;
            }
            catch
            {
                string errMsg = "Check Min value and try again";
                GeneralUI.ActivateInfoMsgWnd(ParentForm, "Wall Thickness", "Wall Thickness", errMsg);
                return false;
            }

            try
            {
                dmax = (double)maxNumericSpinCtrl.ultraNumericEditor1.Value;
            }
            catch
            {
                string errMsg = "Check Max value and try again";
                GeneralUI.ActivateInfoMsgWnd(ParentForm, "Wall Thickness", "Wall Thickness", errMsg);
                return false;
            }

            // For example, a min of 0.000005 is rejected. A min of 5 with a max of 5 is rejected
            // at the last check because equal values are not allowed.
            if (dmin < 0.00001)
            {
                string errMsg = "Min value should be greater than 0.0001";
                GeneralUI.ActivateInfoMsgWnd(ParentForm, "Wall Thickness", "Wall Thickness", errMsg);
                return false;
            }
            if (dmax > 100000)
            {
                string errMsg = "Max value should be lesser than 100000";
                GeneralUI.ActivateInfoMsgWnd(ParentForm, "Wall Thickness", "Wall Thickness", errMsg);
                return false;
            }
            if ((dmin != null && dmax != null) && (dmin > dmax || dmin == dmax))
            {
                string errMsg = "Min value should be lesser than Max value";
                GeneralUI.ActivateInfoMsgWnd(ParentForm, "Wall Thickness", "Wall Thickness", errMsg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Colours every face that has thickness data and belongs to one of the given entity face
        /// lists. IsDiscrete picks five flat bands; otherwise a continuous gradient is used. The
        /// legend values are also stored in discretecolor and continouscolor. A user range is
        /// validated first when the range check box is ticked.
        /// </summary>
        private void ApplyColorDistribition(Dictionary<EntityItemNode, List<int>> entityNodeList, bool IsDiscrete)
        {
            if (specificminmaxChckBox.Checked && !ValidateInputMinMaxVal())
                return;
            List<double> totalWallthickness = new List<double>();
            SortedList<int, int> breakIndex = new SortedList<int, int>();
            SortedList<int, List<double>> wallThicknessData = new SortedList<int, List<double>>();
            // Concatenates the values of the selected faces and records each face's start offset.
            // For example, face A with 6 values and then face B with 4 give offsets 0 and 6 and a
            // total of 10. A face tag listed under two entities would hit SortedList.Add twice,
            // which throws ArgumentException.
            Dictionary<int, List<double>>.Enumerator facesWallthickness = WallThicknessMap.GetEnumerator();
            while (facesWallthickness.MoveNext())
            {
                int faceTag = facesWallthickness.Current.Key;
                Dictionary<EntityItemNode, List<int>>.Enumerator entityList = entityNodeList.GetEnumerator();
                while (entityList.MoveNext())
                {
                    List<int> specifictTag = entityList.Current.Value;
                    if (null != specifictTag)
                        for (int i = 0; i < specifictTag.Count; i++)
                        {
                            if (faceTag == specifictTag[i])
                            {
                                breakIndex.Add(faceTag, totalWallthickness.Count);               
                                totalWallthickness.AddRange(WallThicknessMap[faceTag]);
                                wallThicknessData.Add(faceTag, WallThicknessMap[faceTag]);
                                break;
                            }
                        }
                }
            }

            // The maximum is taken over all values, but zeros from failed samples are left out of
            // the minimum.
            double maxwallthickness = 0;
            double minwallthickness = double.MaxValue;
            List<Vector4> modifiedColorsdiscrite =  new List<Vector4>();
            List<Vector4> modifiedColors =  new List<Vector4>();
            for (int i = 0; i < totalWallthickness.Count; i++)
            {
                if (maxwallthickness < totalWallthickness[i])
                {
                    maxwallthickness = totalWallthickness[i];
                }
                if ((totalWallthickness[i] != 0) && (minwallthickness > totalWallthickness[i]))
                {
                    minwallthickness = totalWallthickness[i];
                }
            }
            double dmax = maxwallthickness - minwallthickness;
            // The threshold is 10 to the minus document precision; for example, precision 3 gives
            // 0.001. If the spread is smaller than that, or every value is zero so the minimum
            // stays MaxValue, the minimum becomes 0. For example, all values 2.0 give a scale from
            // 0 to 2.
            double dThreshold = Math.Pow(10, -CADDocument.GetDocumentPrecession());

            if ((minwallthickness == maxwallthickness) || (dmax < dThreshold))
            {
                minwallthickness = 0;
            }
            double transfrmMin = 0;
            double transfrmMax= 0;
            double converFactor = CADDocument.GetDisplayConverFactor();
            // A user range is divided by the display conversion factor, so it is compared in the
            // same units as the stored thicknesses.
            if (specificminmaxChckBox.Checked)
            {
                transfrmMin = (double) minNumericSpinCtrl.ultraNumericEditor1.Value / CADDocument.GetDisplayConverFactor();
                transfrmMax = (double) maxNumericSpinCtrl.ultraNumericEditor1.Value / CADDocument.GetDisplayConverFactor();
            }
            else
            {
                transfrmMin = minwallthickness;
                transfrmMax = maxwallthickness;
            }
            // The range is cut into five equal bands. For example, min 1 and max 6 give an
            // interval of 1: red [1,2) plus zeros, yellow [2,3), green [3,4), cyan [4,5) and blue
            // [5, data max]. The red band's floor is the data minimum and the blue band's ceiling
            // is the data maximum, and anything left over is black.
            double dColorInterval = (transfrmMax - transfrmMin) / 5;
            for (int k = 0; k < totalWallthickness.Count; k++)
            {
                Vector4 dColours = new Vector4();
                if (totalWallthickness[k] == 0 || (totalWallthickness[k] >= minwallthickness && totalWallthickness[k] < (transfrmMin + dColorInterval) ))
                {
                    dColours = new Vector4(1f, 0, 0, 1);
                }
                else if (totalWallthickness[k] >= (transfrmMin + dColorInterval)  && totalWallthickness[k] < (transfrmMin + (2 * dColorInterval)))
                {
                    dColours = new Vector4(1f, 1f, 0, 1);
                }
                else if (totalWallthickness[k] >= (transfrmMin + (2 * dColorInterval)) && totalWallthickness[k] < (transfrmMin + (3 * dColorInterval)))
                {
                    dColours = new Vector4(0, 1f, 0, 1);
                }
                else if (totalWallthickness[k] >= (transfrmMin + (3 * dColorInterval)) && totalWallthickness[k] < (transfrmMin + (4 * dColorInterval)))
                {
                    dColours = new Vector4(0, 1f, 1, 1);
                }
                else if (totalWallthickness[k] >= (transfrmMin + (4 * dColorInterval)) && totalWallthickness[k] <= maxwallthickness)
                {
                    dColours = new Vector4(0, 0, 1f, 1);
                }
                else
                {
                    dColours = new Vector4(0, 0, 0, 1);
                }
                modifiedColorsdiscrite.Add(dColours);
            }
            double rGB = 0;
            double maxRGB = transfrmMax;
            double minRGB = transfrmMin;
            // The continuous map fades blue→cyan→green→yellow→red from max down to min in four
            // quarters. For example, with min 0 and max 4: 3.5 gives (0,0.5,1), 2.5 gives
            // (0,1,0.5), 1.5 gives (0.5,1,0) and 0.5 gives (1,0.5,0).
            for (int k = 0; k < totalWallthickness.Count; k++)
            {
                rGB = totalWallthickness[k];
                Vector4 dColours = new Vector4();
                // A value above the range keeps this blue, because none of the branches below
                // matches it.
                if (rGB > transfrmMax)
                {
                    dColours = new Vector4(0, 0, 1f, 1);
                }
                if (rGB <= transfrmMax && rGB >= (minRGB + (.75 * (maxRGB - minRGB))))
                {
                    float rValue = (float)(4 / (maxRGB - minRGB) * (maxRGB - rGB));
                    dColours = new Vector4(0, rValue, 1, 1);
                }
                else if (rGB < (minRGB + (.75 * (maxRGB - minRGB))) && rGB >= (minRGB + (.5 * (maxRGB - minRGB))))
                {
                    float rValue = (float)(4 / (maxRGB - minRGB) * (rGB - (maxRGB + minRGB) / 2));
                    dColours = new Vector4(0, 1, rValue, 1);
                }
                else if (rGB < (minRGB + (.5 * (maxRGB - minRGB))) && rGB >= (minRGB + (.25 * (maxRGB - minRGB))))
                {
                    float rValue = (float)(4 / (maxRGB - minRGB) * ((maxRGB + minRGB) / 2 - rGB));
                    dColours = new Vector4(rValue, 1, 0, 1);
                }
                else if (rGB < (minRGB + (.25 * (maxRGB - minRGB))) && rGB >= transfrmMin)
                {
                    float rValue = (float)(4 / (maxRGB - minRGB) * (rGB - minRGB));
                    dColours = new Vector4(1, rValue, 0, 1);
                }
                else if (rGB == 0)
                {
                    dColours = new Vector4(1, 0, 0, 1);
                }
                else if (rGB < transfrmMin)
                {
                    dColours = new Vector4(1, 0, 0, 1);
                }
                modifiedColors.Add(dColours);
            }
            // The legend values sit at the band and quarter boundaries computed above, ready for
            // SetColorLbltexts.
            discretecolor = new DiscreteColorValues();
            discretecolor.MAXVal = maxRGB;          
            discretecolor.CYANColorStart = minRGB + (4 * dColorInterval);
            discretecolor.GREENColorStart = minRGB + (3 * dColorInterval);
            discretecolor.YELLOWColorStart = minRGB + (2 * dColorInterval);
            discretecolor.REDColorStart = minRGB + (1 * dColorInterval);
            discretecolor.MINVal = minRGB;

            continouscolor = new ContinousColorValues();
            continouscolor.MAXVal = maxRGB;
            continouscolor.CYAN = minRGB + (.75 * (maxRGB - minRGB));
            continouscolor.GREEN = minRGB + (.5 * (maxRGB - minRGB));
            continouscolor.YELLOW = minRGB + (.25 * (maxRGB - minRGB));
            continouscolor.MINVal = minRGB;
          

            SetColorLbltexts(IsDiscrete);
            colorPanel.Visible = true;

            // For each entity, every GL index entry whose key is a face with data and an offset
            // gets its colours written from that face's offset in the chosen colour list. Faces in
            // WallThicknessMap that belong to no entity list have no offset and are left alone.
            Dictionary<EntityItemNode, List<int>>.Enumerator specificEntity1 = entityNodeList.GetEnumerator();
            while (specificEntity1.MoveNext())
            {
                EntityItemNode node = specificEntity1.Current.Key;
                Dictionary<int, CoreProfileUtility.BufferIndexDetail>.Enumerator indexdetails = node.OriginalDataObject.GLDataObject.EntityGLIndices.GetEnumerator();
                while (indexdetails.MoveNext())
                {
                    if (this.WallThicknessMap.ContainsKey(indexdetails.Current.Key))
                    {
                        CoreProfileUtility.BufferIndexDetail details = node.OriginalDataObject.GLDataObject.EntityGLIndices[indexdetails.Current.Key];
                        int colorBuffer = node.OriginalDataObject.GLDataObject.GLDataVbo.m_iColorBufferID;
                        if (breakIndex.ContainsKey(indexdetails.Current.Key))
                        {
                            if (IsDiscrete)
                            {
                                CoreProfileUtility.MeasureModifyVBO(details, colorBuffer, modifiedColorsdiscrite, breakIndex[indexdetails.Current.Key]);
                            }
                            else
                            {
                                CoreProfileUtility.MeasureModifyVBO(details, colorBuffer, modifiedColors, breakIndex[indexdetails.Current.Key]);
                            }
                        }
                    }
                }

            }
            // The view is refreshed once, after all colour buffers have been changed.
            CADDocument.RefreshDisplay();
        }

    }
}
