/*
 * Presents one tessellated body in the model tree and links it to a TesselationItemObject that
 * holds the strips, faces and edges; copied nodes share that object, so several tree nodes can
 * show the same geometry. CreateDisplayItem or ProcessInclude draws pick ids from
 * UniqueIDGenerator: one for the body, one per face and, when the parent transformation is
 * non-null, one per edge. List positions map each id to the item object's face array or edge list.
 * Rendering pushes those ids as OpenGL names, so GetShapeData, picking and GetEntityType can turn
 * a picked id back into geometry. DeleteGlList releases the ids, and DeleteNodeData detaches the
 * node from the shared object.
 */
namespace DRARINIX.MelveTor
{
    using System;
    using System.Collections.Generic;
    using DRARINIX.EnSuiteUIUtility;
    using UnifiedInterop;
    using DRARINIX.DisplayUtility;
    using DRARINIX;
    using DRARINIX.MathUtil;
    using DRARINIX.OpenGL;
    using Infragistics.Win.UltraWinTree;
    using System.Collections.Specialized;
    using System.Web.UI;

    public class TesselationItemNode : DRARINIXTreeNode, ITesselationItemNode,ITreeNode, ITreeNodeInterface
    {
        /// <summary>
        /// Geometry store shared with nodes copied from this one. The copy constructor registers
        /// each node in its TreeNodes list, and DeleteNodeData uses that list as a count of users.
        /// </summary>
        private TesselationItemObject m_OrginalTesselationObj;
        /// <summary>
        /// Face pick ids. Entry i names the face at index i of GetFaceArray(), and GetShapeData,
        /// the render methods and GetStartAndEndStripIndicesOfFace all rely on that pairing.
        /// </summary>
        private List<UInt32> m_TesselationFaceGLList = null;
        /// <summary>
        /// Edge ids. Entry i stands for the NODE_EDGELIST value at position i. Both lists stay null
        /// when the copy constructor receives null.
        /// </summary>
        private List<UInt32> m_TesselationedgegList = null;
        /// <summary>
        /// Decides how GetEntityType classifies ids and whether GetNodeBoundingBoxWithoutWire
        /// counts this node.
        /// </summary>
        protected NODETYPE TessNodeType;
        /// <summary>
        /// Body pick id. CreateDisplayItem and ProcessInclude take it from UniqueIDGenerator, and
        /// DeleteGlList releases it.
        /// </summary>
        public int m_NodeID;

       

        public List<UInt32> TESSELATED_FACELIST
        {
            get
            {
                return this.m_TesselationFaceGLList;
            }
            set
            {
                this.m_TesselationFaceGLList = value;
            }
        }

        /// <summary>
        /// Pick ids for edges. After CreateDisplayItem this is a copy of the item object's
        /// NODE_EDGELIST, so writes here do not change that list.
        /// </summary>
        public List<UInt32> TESSELATED_EDGELIST
        {
            get { return m_TesselationedgegList; }
            set { m_TesselationedgegList = value; }
        }

        /// <summary>
        /// The item object is left unset. It must be assigned through OriginalDataObject before any
        /// method that reaches the geometry.
        /// </summary>
        public TesselationItemNode()
        {
            m_OrginalTesselationObj = null;
            m_TesselationFaceGLList = new List<uint>();
            m_TesselationedgegList = new List<uint>();
        }

        /// <summary>
        /// Shares the source's item object rather than copying it, and starts with empty id lists
        /// that CreateDisplayItem fills later. The box comes from the object untransformed, and
        /// m_NodeID is not copied.
        /// </summary>
        public TesselationItemNode(TesselationItemNode testItemNode)
        {
            if (testItemNode != null)
            {
                this.Text = testItemNode.Text;
                m_OrginalTesselationObj = testItemNode.m_OrginalTesselationObj;
                // This registration keeps DeleteNodeData from deleting the shared data while
                // another node still uses it.
                m_OrginalTesselationObj.TreeNodes.Add(this);
                Box3D BoundingBoxData = new Box3D();
                m_OrginalTesselationObj.GetBoundingBox(ref BoundingBoxData);
                this.SetNodeBoundingBox(BoundingBoxData);
                m_TesselationFaceGLList = new List<uint>();
                this.TessNodeType = testItemNode.TessNodeType;
                m_TesselationedgegList = new List<uint>();
            }
        }



        #region ITesselationItemNode Members

        /// <summary>
        /// These members forward straight to the shared item object, so a call through any node
        /// that shares it changes the same data.
        /// </summary>
        public ITesselationShape CreateNewShapeNode(TESSELATIONSTRIPTYPE StripType)
        {
            return m_OrginalTesselationObj.CreateNewShapeNode(StripType);
        }

        public void SetEsDataSubtype(ESDATASUBTYPE esDataSubType)
        {
            m_OrginalTesselationObj.SetEsDataSubtype(esDataSubType);
        }

        public int GetShapeCount()
        {
            return m_OrginalTesselationObj.GetShapeCount();
        }

        public ITesselationShape GetShapeAtIndex(int ShapeIndex)
        {
            return m_OrginalTesselationObj.GetShapeAtIndex(ShapeIndex);
        }

        public void SetStripData(List<float> VerticesArray, List<float> NormalArray)
        {
            m_OrginalTesselationObj.SetStripData(VerticesArray, NormalArray);
        }

        public unsafe void SetStripData(int noVerteices, float* Vertices, int noNormal, float* Normals)
        {
            m_OrginalTesselationObj.SetStripData(noVerteices, Vertices, noNormal, Normals);
        }


        #endregion

        /// <summary>
        /// Maps a picked id to geometry, checking edge ids first. An edge id's position in the edge
        /// list selects the NODE_EDGELIST entry at the same position, which is passed as the shape
        /// index of a line strip. A face id indexes the face array directly: with face ids [40, 41,
        /// 42], id 42 returns GetFaceArray()[2]. Any other id, including the body id, gives null.
        /// </summary>
        public ITessGeometry GetShapeData(int ShapeID)
        {
            UInt32 sID = (UInt32)ShapeID;
            if (m_TesselationedgegList.Contains(sID))
            {
                int index = m_TesselationedgegList.IndexOf(sID);
                int ShapeArrayIndex = (int)m_OrginalTesselationObj.NODE_EDGELIST[index];
                return m_OrginalTesselationObj.GetShapeWithGLID(ShapeArrayIndex,TESSELATIONSTRIPTYPE.TSTRIP_LINE);
            }
            else if (m_TesselationFaceGLList.Contains(sID))
            {
                int index = m_TesselationFaceGLList.IndexOf(sID);
                if (index >= 0)
                {
                    List<ESTesselationFace> esTesselList = m_OrginalTesselationObj.GetFaceArray();
                    return esTesselList[index];
                }
                return null;
            }
            return null;
        }

        public NODETYPE GetNodeType()
        {
            return TessNodeType;
        }

        /// <summary>
        /// Appends one new double[3] per xyz triple of the flat vertex list. Integer division drops
        /// a trailing partial triple, so 7 floats give 2 points.
        /// </summary>
        public void GetTesselatedVertices(ref System.Collections.ArrayList tesselatedVertices)
        {
            List<float> VerticesArray = null;
            List<float> NormalArray = null;
            m_OrginalTesselationObj.GetTesselatedVertexAndNormal(ref VerticesArray,ref NormalArray);
            int size = VerticesArray.Count / 3;
            for (int i = 0; i < size; i++)
            {
                double[] points = new double[3];
                points[0] = VerticesArray[(i * 3)];
                points[1] = VerticesArray[(i * 3) + 1];
                points[2] = VerticesArray[(i * 3) + 2];
                tesselatedVertices.Add(points);
                points = null;
            }
        }

        /// <summary>
        /// Prepares the node for display by choosing its label, assigning fresh pick ids, setting
        /// the icon and computing the box, in that order. The parent must be a FileItemNode, or the
        /// cast throws InvalidCastException.
        /// </summary>
        public void CreateDisplayItem(DRARINIXColor PartColor)
        {
            string nodeName = string.Empty;

            if (CADSettings.m_CADSettings.TreeViewOnOff.ShowNativeCADName)
            {
                nodeName = GetNativeCADName(this);
            }

            // The native CAD name is used only when the setting is on and the name is non-empty;
            // otherwise the object's NODENAME is shown.
            if (string.IsNullOrEmpty(nodeName))
            {
                nodeName = m_OrginalTesselationObj.NODENAME;
            }
            this.Text = nodeName;
            SetNodeTextColor();
            // A null result means no cumulative transformation. In that case the edge ids below
            // are not renumbered, and the edge list keeps the NODE_EDGELIST values themselves.
            double[,] GLTransfMat = ((FileItemNode)this.Parent).GetTransformation_Cum();
            List<ESTesselationFace> esTesselList = m_OrginalTesselationObj.GetFaceArray();
            if (m_OrginalTesselationObj.IsEdgeDataAvailable)
            {
                // NODE_EDGELIST hands out a copy of the item object's list, so the id replacement
                // below leaves the item object's edges as they are.
                m_TesselationedgegList = m_OrginalTesselationObj.NODE_EDGELIST;
            }
            m_NodeID = UniqueIDGenerator.GetUniqueTag();
            if (GLTransfMat != null)
            {
                if (m_OrginalTesselationObj.IsEdgeDataAvailable)
                {
                    
                    // RemoveAt followed by Insert at the same index replaces entry i in place.
                    // Order and count stay equal to NODE_EDGELIST, so the position mapping still
                    // holds.
                    for (int i = 0; i < m_TesselationedgegList.Count; i++)
                    {
                        UInt32 faceId = (UInt32)(UniqueIDGenerator.GetUniqueTag());
                        m_TesselationedgegList.RemoveAt(i);
                        m_TesselationedgegList.Insert(i, faceId);
                    }
                }
            }

            // Inserting at i places the new ids at the front in face order. For three faces,
            // positions 0, 1 and 2 receive the ids for faces 0, 1 and 2.
            for (int i = 0; i < esTesselList.Count; i++)
            {
                UInt32 faceId = (UInt32)(UniqueIDGenerator.GetUniqueTag());
                m_TesselationFaceGLList.Insert(i, faceId);
            }
            SetTesselationNodeImage();
            DisplayBBoxComputationAlone();
        }

        /// <summary>
        /// Replaces the tree icon according to the data subtype. Nothing happens when LeftImages is
        /// null. For ES_TESSELWIREBODY, and for any subtype not listed, the list is left empty
        /// after clearing.
        /// </summary>
        private void SetTesselationNodeImage()
        {
            if (this.LeftImages != null)
            {
                this.LeftImages.Clear();
            }
            else
            {
                return;
            }
            switch (m_OrginalTesselationObj.GetEsDataSubtype())
            {
                case ESDATASUBTYPE.CRMSURFACEMESH:
                    {
                        this.LeftImages.Add(Properties.Resources.FaceSet);
                        break;
                    }
                case ESDATASUBTYPE.ES_TESSELFACESET:
                    {
                        this.LeftImages.Add(Properties.Resources.FaceSet);
                        break;
                    }
                case ESDATASUBTYPE.ES_TESSELPNTSET:
                    {
                        this.LeftImages.Add(Properties.Resources.Point);
                        break;
                    }
                case ESDATASUBTYPE.ES_TESSELLINESET:
                    {
                        this.LeftImages.Add(Properties.Resources.WireBody);
                        break;
                    }
                case ESDATASUBTYPE.ES_TESSELWIREBODY:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Sets the node's box to its geometry after glTransformation. With no rotation part, the
        /// eight corners of the current box are transformed and enclosed: a box from (0,0,0) to
        /// (1,2,3) under a pure translation by (5,0,0) becomes (5,0,0) to (6,2,3). With a rotation,
        /// transformed corners can overstate the box, so the strips themselves are transformed and
        /// enclosed instead.
        /// </summary>
        public void TransformBoundingBox(double[,] glTransformation)
        {
            double[,] rotationTransfMat = new double[4,4];
            MathUtility.GetRotationMatrixFromTransMatrix(glTransformation, ref rotationTransfMat);
            Box3D UntransformedBBoxData = new Box3D();
            // Despite its name, this box collects the transformed limits, which are copied into
            // the node box at the end.
            UntransformedBBoxData.Initialize();
            // The corner branch reads this box, so callers first set the node box to the
            // untransformed geometry box, as DisplayBBoxComputationAlone and ProcessInclude do.
            Box3D TransformedBBoxData = this.GetNodeBoundingBox();
            if (Matrix4X4.IsIdentityMatrix(rotationTransfMat))
            {
                int position = 8;
                double[,] c = new double[position, 3];
                c[0, 0] = TransformedBBoxData.xmin; c[0, 1] = TransformedBBoxData.ymin; c[0, 2] = TransformedBBoxData.zmin;
                c[1, 0] = TransformedBBoxData.xmin; c[1, 1] = TransformedBBoxData.ymax; c[1, 2] = TransformedBBoxData.zmin;
                c[2, 0] = TransformedBBoxData.xmax; c[2, 1] = TransformedBBoxData.ymax; c[2, 2] = TransformedBBoxData.zmin;
                c[3, 0] = TransformedBBoxData.xmax; c[3, 1] = TransformedBBoxData.ymin; c[3, 2] = TransformedBBoxData.zmin;
                c[4, 0] = TransformedBBoxData.xmin; c[4, 1] = TransformedBBoxData.ymin; c[4, 2] = TransformedBBoxData.zmax;
                c[5, 0] = TransformedBBoxData.xmin; c[5, 1] = TransformedBBoxData.ymax; c[5, 2] = TransformedBBoxData.zmax;
                c[6, 0] = TransformedBBoxData.xmax; c[6, 1] = TransformedBBoxData.ymax; c[6, 2] = TransformedBBoxData.zmax;
                c[7, 0] = TransformedBBoxData.xmax; c[7, 1] = TransformedBBoxData.ymin; c[7, 2] = TransformedBBoxData.zmax;

                int i = 0;
                for (i = 0; i < position; i++)
                {

                    EsPoint p = new EsPoint(c[i, 0], c[i, 1], c[i, 2]);
                    p.coord = Matrix4X4.TransformPoint(glTransformation, p.coord);
                    MathUtility.UpdateBoundingBox(p, ref UntransformedBBoxData);
                    p = null;
                }
                c = null;
            }
            else
            {
                List<ITesselationShape> shapeArray = m_OrginalTesselationObj.GetShapeArray();
                List<ESTesselationFace> FaceArray = m_OrginalTesselationObj.GetFaceArray();
                int j = 0;
                for (j = 0; j < FaceArray.Count; j++)
                {
                    ESTesselationFace face = FaceArray[j];
                    // StripEndIndex is exclusive: a face with start 3 and end 6 covers strips 3, 4
                    // and 5. Every shape in the range must be a TesselationStrip.
                    for (int i = face.StripStartIndex; i < face.StripEndIndex; i++)
                    {
                        (shapeArray[i] as TesselationStrip).GetUpdatedBoundingBox(glTransformation, ref UntransformedBBoxData);
                    }
                }

                // A second pass adds every LineStrip in the whole shape array, whether or not a
                // face range already covered it. Enclosing a strip twice leaves the box unchanged.
                for (j = 0; j < shapeArray.Count; j++)
                {
                    LineStrip ls = shapeArray[j] as LineStrip;
                    if (ls != null)
                    {
                        (shapeArray[j] as TesselationStrip).GetUpdatedBoundingBox(glTransformation, ref UntransformedBBoxData);
                    }
                }
            }
            // Copies the six limits into the node's box and stores it, replacing the previous
            // extent.
            TransformedBBoxData.xmin = UntransformedBBoxData.xmin;
            TransformedBBoxData.ymin = UntransformedBBoxData.ymin;
            TransformedBBoxData.zmin = UntransformedBBoxData.zmin;
            TransformedBBoxData.xmax = UntransformedBBoxData.xmax;
            TransformedBBoxData.ymax = UntransformedBBoxData.ymax;
            TransformedBBoxData.zmax = UntransformedBBoxData.zmax;
            this.SetNodeBoundingBox(TransformedBBoxData);
        }

        /// <summary>
        /// Stores the box on the shared object, then reads it back so the node's box matches. No
        /// transformation is applied here.
        /// </summary>
        public void SetBoundingBox(BoundingBox BoundingBox)
        {
            m_OrginalTesselationObj.SetBoundingBox(BoundingBox);
            Box3D BoundingBoxData = new Box3D();
            m_OrginalTesselationObj.GetBoundingBox(ref BoundingBoxData);
            this.SetNodeBoundingBox(BoundingBoxData);
        }

        public BoundingBox GetBoundingBox()
        {

            return m_OrginalTesselationObj.GetBoundingBox();


        }

        public int GetBodyId()
        {
            return this.m_NodeID;
        }
        public List<uint> GetFacesIDs()
        {
            return m_TesselationFaceGLList;
        }

        /// <summary>
        /// Returns the body, edge and face ids to UniqueIDGenerator and empties both lists. After
        /// this, isEdge, isFace and the render methods find nothing until ids are assigned again.
        /// </summary>
        public void DeleteGlList()
        {
            UniqueIDGenerator.DeleteUniqueId(this.m_NodeID);
            for (int i = 0; i < m_TesselationedgegList.Count; i++)
            {
                UniqueIDGenerator.DeleteUniqueId((int)m_TesselationedgegList[i]);
            }
            m_TesselationedgegList.Clear();
            for (int i = 0; i < m_TesselationFaceGLList.Count; i++)
            {
                UniqueIDGenerator.DeleteUniqueId((int)m_TesselationFaceGLList[i]);
            }
            m_TesselationFaceGLList.Clear();
        }

        protected override void OnDispose()
        {
            // Ids are released before the base disposal runs.
            this.DeleteGlList();
            base.OnDispose();
        }
        /// <summary>
        /// Releases the ids and detaches this node from the shared object. The object's data is
        /// deleted only when this node was the last one in its TreeNodes list.
        /// </summary>
        public void DeleteNodeData()
        {
            this.DeleteGlList();
            if (m_OrginalTesselationObj != null)
            {
                m_OrginalTesselationObj.TreeNodes.Remove(this);
                if (m_OrginalTesselationObj.TreeNodes.Count == 0)
                {
                    m_OrginalTesselationObj.DeleteNodeObjectData();
                }
                m_OrginalTesselationObj = null;
            }
        }

        /// <summary>
        /// The setter keeps the value only if it is a TesselationItemObject; any other type stores
        /// null. Unlike the copy constructor, it does not add this node to the object's TreeNodes.
        /// </summary>
        public DRARINIXItemObjects OriginalDataObject
        {
            get
            {
                return this.m_OrginalTesselationObj;
            }
            set
            {
                this.m_OrginalTesselationObj = value as TesselationItemObject;
            }
        }

        /// <summary>
        /// Recomputes the node's world box and passes it on through UpdateBoundingBox; the parent
        /// must be a FileItemNode. With m_PSBoxComputation set, the box follows the geometry
        /// through TransformBoundingBox and stays untransformed when the parent transformation is
        /// null. Otherwise the object's box itself is transformed with EsTransfMatrix.
        /// </summary>
        public void DisplayBBoxComputationAlone()
        {
            if (LoadSettings.m_PSBoxComputation)
            {
                double[,] GLTransfMat = ((FileItemNode)this.Parent).GetTransformation_Cum();
                Box3D BoundingBoxData = new Box3D();
                m_OrginalTesselationObj.GetBoundingBox(ref BoundingBoxData);
                this.SetNodeBoundingBox(BoundingBoxData);
                if (GLTransfMat != null)
                {
                    TransformBoundingBox(GLTransfMat);
                }
                this.UpdateBoundingBox(this.GetNodeBoundingBox());
            }
            else
            {
                double[,] GLTransfMat = ((FileItemNode)this.Parent).GetTransformation_Cum();
                Box3D Untransformed3DBBox = new Box3D();
                m_OrginalTesselationObj.GetBoundingBox(ref Untransformed3DBBox);
                EsTransfMatrix glTransfMat = new EsTransfMatrix(GLTransfMat);
                Box3D Transformed3DBBox = glTransfMat.Transform(Untransformed3DBBox);
                this.SetNodeBoundingBox(Transformed3DBBox);
                this.UpdateBoundingBox(this.GetNodeBoundingBox());
            }
        }







        /// <summary>
        /// Adds entries keyed by Pair(id, this) with the hit point. An edge hit under the EDGE
        /// filter returns at once, so no body or part entry follows: EDGE|BODY with an edge id adds
        /// one entry. A face hit under FACE still lets the BODY and PART entries follow. The BODY
        /// entry uses the body id, whichever id was hit.
        /// </summary>
        public void AddPickedDataToList(int First, int pickFilter, ref HybridDictionary Entiy_PointTable, EsPoint EntityInterSecPoint, bool IsSelectOther)
        {
            if (((pickFilter & (int)SETPICKFILTER.EDGE) == (int)SETPICKFILTER.EDGE) && isEdge(First))
            {
                Entiy_PointTable.Add(new Pair(First, this), EntityInterSecPoint);
                return;
            }
            else if (((pickFilter & (int)SETPICKFILTER.FACE) == (int)SETPICKFILTER.FACE) && isFace(First))
            {
                Entiy_PointTable.Add(new Pair(First, this), EntityInterSecPoint);
            }

            if (((pickFilter & (int)SETPICKFILTER.BODY) == (int)SETPICKFILTER.BODY))
            {
                Entiy_PointTable.Add(new Pair(this.m_NodeID, this), EntityInterSecPoint);
            }

            bool isSelectOtherObj = ((pickFilter & (int)SETPICKFILTER.PART) == (int)SETPICKFILTER.PART);
            if (isSelectOtherObj || ((isSelectOtherObj) && (IsSelectOther == true)))
            {
                AddFileItemNodes(ref Entiy_PointTable, this, EntityInterSecPoint);
            }

        }

        public void GetNormalCount(ref int NoNormal_out)
        {
            m_OrginalTesselationObj.GetNormalCount(ref NoNormal_out);
        }

        public unsafe void GetStripData(ref float* Vertices_out, ref float* Normals_out)
        {
            m_OrginalTesselationObj.GetStripData(ref Vertices_out, ref Normals_out);
        }

        public void GetVerticesCount(ref int NoVerteices_out)
        {
            m_OrginalTesselationObj.GetVerticesCount(ref NoVerteices_out);
        }

        /// <summary>
        /// Sums the area of every shape in index order; an object with no shapes gives 0. Each
        /// shape must implement ITesselationShapeGeomInfo, or the cast yields null and the call
        /// throws.
        /// </summary>
        public double GetTotalSurfaceArea()
        {
            double totalarea = 0.000;
            int noFaces = this.GetShapeCount();

            for (int index = 0; index < noFaces; ++index)
            {
                ITesselationShape tessitemShape = this.GetShapeAtIndex(index);
                ITesselationShapeGeomInfo tshape = tessitemShape as ITesselationShapeGeomInfo;
                totalarea += tshape.GetStripSurfaceArea();
            }  //for no of faces
            return totalarea;
        }
        /// <summary>
        /// Adds each shape's volume subtended at the origin; the variable named totalarea holds
        /// this running volume. An object with no shapes gives 0.
        /// </summary>
        public double GetTotalEnclosedVolume()
        {
            double totalarea = 0.000;
            int noFaces = this.GetShapeCount();

            for (int index = 0; index < noFaces; ++index)
            {
                ITesselationShape tessitemShape = this.GetShapeAtIndex(index);
                ITesselationShapeGeomInfo tshape = tessitemShape as ITesselationShapeGeomInfo;
                totalarea += tshape.VolumeSubtendedAtOrigin();
            }  //for no of faces
            return totalarea;
        }

        /// <summary>
        /// Sums what each shape's WeightedCenterOfGravity returns, and the area it reports through
        /// stipArea, then divides each coordinate by the total area. Weighted sums of (2,4,0) over
        /// a total area of 2 give (1,2,0). With no shapes, or a total area of zero, the division
        /// yields NaN or infinity.
        /// </summary>
        public double[] GetCenterOfGravity()
        {

            double[] centOfgrav = new double[3];
            double[] cog;
            double totalarea = 0.0;
            double stipArea = 0.0;
            int noShapes = this.GetShapeCount();
            ITesselationShape tessitemShape;
            ITesselationShapeGeomInfo tesstIfc;
            for (int index = 0; index < noShapes; ++index)
            {
                tessitemShape = this.GetShapeAtIndex(index);
                tesstIfc = tessitemShape as ITesselationShapeGeomInfo;
                stipArea = 0.0;
                cog = tesstIfc.WeightedCenterOfGravity(ref stipArea);

                centOfgrav[0] += cog[0];
                centOfgrav[1] += cog[1];
                centOfgrav[2] += cog[2];

                totalarea += stipArea;
            }
            centOfgrav[0] = centOfgrav[0] / totalarea;
            centOfgrav[1] = centOfgrav[1] / totalarea;
            centOfgrav[2] = centOfgrav[2] / totalarea;
            return centOfgrav;
        }

        /// <summary>
        /// The int is cast to uint before the lookup. A null or empty edge list gives false.
        /// </summary>
        public bool isEdge(int EdgeId)
        {
            if ((m_TesselationedgegList != null) && (m_TesselationedgegList.Count > 0))
            {
                if (m_TesselationedgegList.Contains((uint)EdgeId))
                    return true;
            }
            return false;
        }

        public bool isBody(int BodyId)
        {
            if (this.m_NodeID == BodyId)
            {
                return true;
            }
            return false;
        }


        public bool isFace(int FaceID)
        {
            if (m_TesselationFaceGLList != null)
            {
                if (m_TesselationFaceGLList.Contains((uint)FaceID))
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Turns a picked face id into its strip range through its position in the face list. For
        /// any other id it returns false and leaves both outputs untouched. The end index is
        /// exclusive, matching the render loops.
        /// </summary>
        public bool GetStartAndEndStripIndicesOfFace(uint uiSelectedEntyId, ref int iStripIdStart, ref int iStripIdEnd)
        {
            int esTesselationFaceIdx = m_TesselationFaceGLList.IndexOf(uiSelectedEntyId);
            if (esTesselationFaceIdx >= 0)
            {
                ESTesselationFace faceObj = m_OrginalTesselationObj.GetFaceArray()[esTesselationFaceIdx];
                iStripIdStart = faceObj.StripStartIndex;
                iStripIdEnd = faceObj.StripEndIndex;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Draws one edge under the node's cumulative transformation. EdgeToRender must be in the
        /// edge list; otherwise IndexOf returns -1 and the list indexer throws. The position found
        /// selects the NODE_EDGELIST entry that serves as the line shape index.
        /// </summary>
        public void RenderTesselationEdge(UInt32 EdgeToRender)
        {
            if (m_TesselationedgegList != null)
            {
                double[] GLTransfMatrix = new double[16];
                GetTransformationCum(ref GLTransfMatrix);
                TesselationItemObject TesselItemObject = m_OrginalTesselationObj;

                List<UInt32> GLList = TesselItemObject.NODE_EDGELIST;
                int esTesselationFaceIdx = m_TesselationedgegList.IndexOf(EdgeToRender);
                GlUtility.SetGLTransformationMatrix(GLTransfMatrix);
                LineStrip edgeStrip = TesselItemObject.GetLineShapeAt(GLList[esTesselationFaceIdx]) as LineStrip;
                edgeStrip.CreateDisplayItem(null,false);
                GlUtility.SetGLCurrentMatrix();
            }
        }

        /// <summary>
        /// Draws every edge. NodeId 0 means plain drawing with no names pushed; any other value
        /// wraps each edge in its pick name from the edge list. Returns false when the edge list is
        /// null or empty. The loop runs over NODE_EDGELIST but reads the edge list at the same
        /// index, so both must have the same length.
        /// </summary>
        public bool RenderAllTesselationEdge(UInt32 NodeId)
        {

            if (m_TesselationedgegList != null)
            {
                bool bPushId = true;

                if (NodeId == 0)
                {
                    bPushId = false;
                }
                if (m_TesselationedgegList.Count == 0)
                {
                    return false;
                }
                TesselationItemObject TesselItemObject = m_OrginalTesselationObj;

                List<UInt32> GLList = TesselItemObject.NODE_EDGELIST;

                for (int i = 0; i < GLList.Count; i++)
                {
                    if (bPushId)
                    {
                        gl.PushName(m_TesselationedgegList[i]);
                    }
                    LineStrip edgeStrip = TesselItemObject.GetLineShapeAt(GLList[i]) as LineStrip;
                    edgeStrip.CreateDisplayItem(null, false);
                    if (bPushId)
                    {
                        gl.PopName();
                    }

                }
                return true;
            }
            else
            {
                return false;
            }


        }

        /// <summary>
        /// Draws every face strip by strip, using the shared vertex and normal arrays. Colours and
        /// names are sent only when NodeId is non-zero. The face list length drives the loop, and
        /// entry i is drawn from face array entry i, so the two must match.
        /// </summary>
        public void RenderAllTesselationFace(UInt32 NodeId, float[] InstanceColor)
        {
            bool bPushId = true;

            if (NodeId == 0)
            {
                bPushId = false;
            }
            if (m_TesselationFaceGLList != null)
            {
                if (m_OrginalTesselationObj != null)
                {
                    List<ESTesselationFace> GLList = m_OrginalTesselationObj.GetFaceArray();
                    List<ITesselationShape> esTesselList = m_OrginalTesselationObj.GetShapeArray();
                    List<float> Vertices = null;
                    List<float> VnormalArray = null;
                    m_OrginalTesselationObj.GetTesselatedVertexAndNormal(ref Vertices, ref VnormalArray); ;

                    // lastColor starts with components of -1 so that the first face's colour is
                    // sent. After that, a colour is sent only when it differs from the previous
                    // one. An instance colour is sent once, and IsInstanceColorSet then skips the
                    // block for the remaining faces.
                    bool IsInstanceColorSet = false;
                    DRARINIXColor lastColor;
                    lastColor = new DRARINIXColor();
                    lastColor.Red = -1.0;
                    lastColor.Blue = -1.0;
                    lastColor.Green = -1.0;

                    for (int i = 0; i < m_TesselationFaceGLList.Count; i++)
                    {
                        ESTesselationFace face = GLList[i];
                        if (bPushId && !IsInstanceColorSet)
                        {
                            if (InstanceColor == null)
                            {
                                if (!lastColor.Equals(face.FaceColor))
                                {
                                    GlUtility.SetStripColor(face.FaceColor.Red, face.FaceColor.Green, face.FaceColor.Blue);
                                    lastColor = face.FaceColor;
                                }
                            }
                            else
                            {
                                GlUtility.SetStripColor(InstanceColor[0], InstanceColor[1], InstanceColor[2]);
                                IsInstanceColorSet =  true;
                            }
                        }
                        // Each face gets its own pick name, nested inside any node name that
                        // RenderNode pushed.
                        if (bPushId)
                        {
                            gl.PushName(m_TesselationFaceGLList[i]);
                        }
                        ESTesselationFace faceObj = GLList[i];
                        for (int j = faceObj.StripStartIndex; j < faceObj.StripEndIndex; j++)
                        {
                            ITesselationShapeDisplay tempShape = esTesselList[j] as ITesselationShapeDisplay;
                            tempShape.CreateDisplayItem(Vertices, VnormalArray, null, false);
                        }
                        if (bPushId)
                        {
                            gl.PopName();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Node id 0 draws plainly, with no names or colours.
        /// </summary>
        public void RenderAllTesselationFace()
        {
            RenderAllTesselationFace(0,null);
        }

        /// <summary>
        /// FaceToRender must be in the face list, or index -1 makes the face array indexer throw.
        /// All strips of that face are drawn under the node's cumulative transformation.
        /// </summary>
        public void RenderTesselationFace(UInt32 FaceToRender)
        {
            if (m_TesselationFaceGLList != null)
            {
                double[] GLTransfMatrix = new double[16];
                GetTransformationCum(ref GLTransfMatrix);
                TesselationItemObject TesselItemObject = m_OrginalTesselationObj;
                List<ESTesselationFace> GLList = TesselItemObject.GetFaceArray();
                List<ITesselationShape> esTesselList = TesselItemObject.GetShapeArray();

                List<float> Vertices = null;
                List<float> VnormalArray = null;
                TesselItemObject.GetTesselatedVertexAndNormal(ref Vertices, ref VnormalArray); ;

                int esTesselationFaceIdx = m_TesselationFaceGLList.IndexOf(FaceToRender);
                GlUtility.SetGLTransformationMatrix(GLTransfMatrix);
                ESTesselationFace faceObj = GLList[esTesselationFaceIdx];
                for (int j = faceObj.StripStartIndex; j < faceObj.StripEndIndex; j++)
                {
                    ITesselationShapeDisplay tempShape = esTesselList[j] as ITesselationShapeDisplay;
                    tempShape.CreateDisplayItem(Vertices, VnormalArray, null, false);
                }
                GlUtility.SetGLCurrentMatrix();
                GLTransfMatrix = null;
            }
        }

        /// <summary>
        /// Returns the given id if it is one of this node's face or edge ids.
        /// </summary>
        /// <param name="GlFaceID"></param>
        /// <returns>returns -1 if the id does not belong to this tesselation node</returns>
        public int GetEquivalentGeomID(UInt32 GlFaceID)
        {
            if (this.m_TesselationFaceGLList != null)
            {
                if (this.m_TesselationFaceGLList.Contains(GlFaceID))
                {
                    return (int)GlFaceID;
                }
            }
            if (this.m_TesselationedgegList != null)
            {
                if (this.m_TesselationedgegList.Contains(GlFaceID))
                {
                    return (int)GlFaceID;
                }
            }
            return -1;
        }

        /// <summary>
        /// Draws the requested entity kind under the node's cumulative transformation; a hidden
        /// node returns true without drawing. Key is converted to a uint. It serves as the node's
        /// pick name and, when non-zero, turns on per-entity names and colours. Returns false for
        /// vertices and when no edges were drawn.
        /// </summary>
        public bool RenderNode(
            ENTITYTYPE nEntityType,
            float[] InstanceColor,
            bool bPushNodeID,
            bool bRenderTranspEnt)
        {

            if (this.ISVISIBILE == 0)
            {
                return true;
            }
            bool bDoRender = true;
            uint GLID = Convert.ToUInt32(this.Key);
            if (bPushNodeID)
            {
                gl.PushName(GLID);
            }
            double[] GLTransfMatrix = null;
            GetTransformationCum(ref GLTransfMatrix);
            GlUtility.SetGLTransformationMatrix(GLTransfMatrix);
            switch (nEntityType)
            {
                case ENTITYTYPE.FACE:
                    RenderAllTesselationFace(GLID, InstanceColor);
                    break;
                case ENTITYTYPE.EDGE:
                    bDoRender = RenderAllTesselationEdge(GLID);
                    break;
                case ENTITYTYPE.VERTEX:
                    bDoRender = false;
                    break;
            }
            // The matrix is restored and the name popped after every entity kind, in the reverse
            // order of setup.
            GlUtility.SetGLCurrentMatrix();
            if (bPushNodeID)
            {
                gl.PopName();
            }
            if (GLTransfMatrix != null)
            {
                GLTransfMatrix = null;
            }
            return bDoRender;
        }


        #region IgxEntity Members

        /// <summary>
        /// Classifies an id by node type. For a surface node, any id that is neither the body nor
        /// an edge counts as FACE without a face-list check. A wire set gives UNKNOWN for such ids,
        /// an explicit tessellation always gives VERTEX, and other node types give UNKNOWN.
        /// </summary>
        public ENTITYTYPE GetEntityType(int nEntityID)
        {
            ENTITYTYPE enType = ENTITYTYPE.UNKNOWN;

            switch (this.GetNodeType())
            {
                case NODETYPE.SURFACETESselECTION:
                    {
                        if (GetBodyId() == nEntityID)
                            enType = ENTITYTYPE.BODY;
                        else if (this.isEdge(nEntityID))
                            enType = ENTITYTYPE.EDGE;
                        else
                            enType = ENTITYTYPE.FACE;
                        break;
                    }

                case NODETYPE.WIRESET:
                    {
                        if (GetBodyId() == nEntityID)
                            enType = ENTITYTYPE.BODY;
                        else if (this.isEdge(nEntityID))
                            enType = ENTITYTYPE.EDGE;
                        break;
                    }

                case NODETYPE.EXPLICITTESselECTION:
                    {
                        enType = ENTITYTYPE.VERTEX;
                        break;
                    }
            }

            return enType;
        }


        /// <summary>
        /// Only surface nodes add their box; for any other type the passed box is left unchanged.
        /// </summary>
        public void GetNodeBoundingBoxWithoutWire(ref Box3D BBoxWithoutWire)
        {
            NODETYPE neType = GetNodeType();
            if (neType == NODETYPE.SURFACETESselECTION)
            {
                BBoxWithoutWire = Box3D.Add(GetNodeBoundingBox(), BBoxWithoutWire);
            }
        }
        #endregion

        #region IMarkable Members

        /// <summary>
        /// Hides the node, releases its ids and clears its box. ProcessInclude reverses this by
        /// assigning new ids.
        /// </summary>
        public void ProcessExclude()
        {
            this.Visible = false;
            this.DeleteGlList();
            this.SetNodeBoundingBox(new Box3D());
        }

        /// <summary>
        /// After releasing any ids still held, repeats CreateDisplayItem's id assignment without
        /// the label and icon steps, then recomputes the box. The m_PSBoxComputation branch matches
        /// DisplayBBoxComputationAlone's own first branch. The other branch calls that method,
        /// which reads the flag again.
        /// </summary>
        public void ProcessInclude()
        {
            this.Visible = true;
            this.DeleteGlList();
            double[,] GLTransfMat = ((FileItemNode)this.Parent).GetTransformation_Cum();
            List<ESTesselationFace> esTesselList = m_OrginalTesselationObj.GetFaceArray();
            if (m_OrginalTesselationObj.IsEdgeDataAvailable)
            {
                m_TesselationedgegList = m_OrginalTesselationObj.NODE_EDGELIST;
            }
            m_NodeID = UniqueIDGenerator.GetUniqueTag();
            if (GLTransfMat != null)
            {
                if (m_OrginalTesselationObj.IsEdgeDataAvailable)
                {

                    for (int i = 0; i < m_TesselationedgegList.Count; i++)
                    {
                        UInt32 faceId = (UInt32)(UniqueIDGenerator.GetUniqueTag());
                        m_TesselationedgegList.RemoveAt(i);
                        m_TesselationedgegList.Insert(i, faceId);
                    }
                }
            }

            for (int i = 0; i < esTesselList.Count; i++)
            {
                UInt32 faceId = (UInt32)(UniqueIDGenerator.GetUniqueTag());
                m_TesselationFaceGLList.Insert(i, faceId);
            }
            if (LoadSettings.m_PSBoxComputation)
            {
                Box3D BoundingBoxData = new Box3D();
                m_OrginalTesselationObj.GetBoundingBox(ref BoundingBoxData);
                this.SetNodeBoundingBox(BoundingBoxData);
                if (GLTransfMat != null)
                {
                    TransformBoundingBox(GLTransfMat);
                }
                this.UpdateBoundingBox(this.GetNodeBoundingBox());
            }
            else
            {
                DisplayBBoxComputationAlone();
            }

        }
        #endregion
    }
}
