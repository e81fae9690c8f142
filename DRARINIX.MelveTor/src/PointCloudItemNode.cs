/*
 * Shows a point cloud as a tree node, while the points themselves live in a PointcloudItemObject
 * that several nodes can share. The copy constructor shares the source's object and registers the
 * new node in the object's TreeNodes list. DeleteNodeData unregisters the node and deletes the
 * object's data once no node is left. ReadPointCloudFile parses a text file into points, stores
 * them in the object and grows the node's bounding box. RenderNode draws the points with OpenGL
 * under pick names, and AddPickedDataToList maps a picked entity ID back to its coordinate.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinTree;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.OpenGL;
using UnifiedInterop;


namespace DRARINIX.MelveTor
{
    public class PointcloudItemNode : DRARINIXTreeNode, UnifiedInterop.ITreeNode, ITreeNodeInterface, UnifiedInterop.IPointCloudItemNode, UnifiedInterop.ITreeNode1
    {
        /// <summary>
        /// The shared data object. It stays null until it is set through the copy constructor or
        /// OriginalDataObject, and the point methods read through it.
        /// </summary>
        PointcloudItemObject m_OrginalPointcloudObj = null;

        public PointcloudItemNode()
        {
            m_OrginalPointcloudObj = null;
        }

        /// <summary>
        /// The new node shares the source's data object and visibility flag; the points are not
        /// copied. Adding itself to TreeNodes keeps the node count that DeleteNodeData checks
        /// correct. A null source leaves the node without a data object.
        /// </summary>
        public PointcloudItemNode(PointcloudItemNode pointcoudItemNode)
        {
            if (pointcoudItemNode != null)
            {
                this.ISVISIBILE = pointcoudItemNode.ISVISIBILE;
                m_OrginalPointcloudObj = pointcoudItemNode.m_OrginalPointcloudObj;
                m_OrginalPointcloudObj.TreeNodes.Add(this);
            }
        }

        public System.Collections.Generic.List<Point_Coordinate> GetPointCloudData()
        {
            return m_OrginalPointcloudObj.GetPointCloudData();
        }

       
        /// <summary>
        /// Sets the icon, then the node text from the object's name, then computes the node's box
        /// and applies it through UpdateBoundingBox.
        /// </summary>
        public void CreateDisplayItem(UnifiedInterop.DRARINIXColor RootColor)
        {
            SetPointCloudNodeImage();
            this.Text = m_OrginalPointcloudObj.NODENAME;
            DRARINIX.EnSuiteUIUtility.Box3D BBox = this.GetNodeBoundingBox();

            UpdateBoundingBox(BBox);

        }

        private void SetPointCloudNodeImage()
        {
            // With no image list, nothing is added. Otherwise the list is cleared so the point
            // cloud icon becomes the only left image.
            if (LeftImages != null)
            {
                LeftImages.Clear();
            }
            else
            {
                return;
            }

            LeftImages.Add(DRARINIX.MelveTor.Properties.Resources.PointCloud);
        }

        public UnifiedInterop.NODETYPE GetNodeType()
        {
            return m_OrginalPointcloudObj.GetNodeType();
        }

        /// <summary>
        /// The setter uses an as cast, so assigning an object of any other type stores null.
        /// </summary>
        public DRARINIXItemObjects OriginalDataObject { get { return m_OrginalPointcloudObj; } set { m_OrginalPointcloudObj = value as PointcloudItemObject; } }

        public void DisplayBBoxComputationAlone()
        {
        }
        public void DeleteNodeData()
        {
            // The node is removed before the count is checked, so the object's data is deleted
            // only when this was the last node referring to it.
            OriginalDataObject.TreeNodes.Remove(this); 
            if (OriginalDataObject.TreeNodes.Count == 0)
            {
                (OriginalDataObject as PointcloudItemObject).DeleteNodeObjectData();
            }
            OriginalDataObject = null;

        }

        public void GetPointCloudCount(ref uint Count)
        {
            m_OrginalPointcloudObj.GetPointCloudCount(ref Count);
        }

        /// <summary>
        /// Index is cast to int for the lookup, and the coordinates come back through the ref
        /// parameters. The returned value is the constant -1.
        /// </summary>
        public short GetPointCloudData(uint Index, ref double  PointX, ref double PointY, ref double PointZ)
        {
            Point_Coordinate pointCoord = new Point_Coordinate();
            m_OrginalPointcloudObj.GetPointCloudData((int)Index, ref pointCoord);
            PointX = pointCoord.x ;
            PointY = pointCoord.y ;
            PointZ = pointCoord.z ;
            return -1;
        }

        public void SetColor(UnifiedInterop.DRARINIXColor color)
        {
        }
        public UnifiedInterop.DRARINIXColor GetColor()
        {
            return new UnifiedInterop.DRARINIXColor();
        }

        // ITreeNode.GetBoundingBox()
        // Description : This function is used to get the boundingbox of the NODE
        public UnifiedInterop.BoundingBox GetBoundingBox()
        {
            UnifiedInterop.BoundingBox BoundingBox = new UnifiedInterop.BoundingBox();
            this.GetBoundingBox(ref BoundingBox);
            return BoundingBox;
        }

        public void ReadPointCloudFile(string PointCloudFileName, double convFact, DRARINIXProgress progress)
        {
            if (PointCloudFileName == null)
            {
                return;
            }
            if (PointCloudFileName.Length == 0)
            {
                return;
            }

            int OldTime = -1;

            // The whole file is read into one string and split on commas, spaces, colons and line
            // breaks. Adjacent delimiters, such as a carriage return followed by a line feed,
            // produce empty tokens, which are skipped.
            string PointCloudStr = System.IO.File.ReadAllText(PointCloudFileName);
            char[] Delimit = { ',', ' ', ':', '\r','\n' };

            double[] Point = new double[3];
            Point_Coordinate POint_ptr = new Point_Coordinate();
            int Location = 0;

            string[] PointCloud_parts = PointCloudStr.Split(Delimit);
            for (int i = 0; i < PointCloud_parts.Length; i++)
            {
                if (PointCloud_parts[i] != "")
                {
                    try
                    {
                        // Numbers are grouped in threes into x, y and z, each divided by convFact.
                        // With convFact 10, the text "1, 2, 3" then "4 5 6" gives (0.1, 0.2, 0.3)
                        // and (0.4, 0.5, 0.6). A token that fails to convert is skipped without
                        // resetting Location, so the next number continues the same point. A final
                        // group of fewer than three numbers is dropped.
                        Point[Location] = Convert.ToDouble(PointCloud_parts[i]) / convFact;
                        Location++;
                        if (Location == 3)
                        {
                            POint_ptr.x = Point[0];
                            POint_ptr.y = Point[1];
                            POint_ptr.z = Point[2];
                            m_OrginalPointcloudObj.SetPointCloudData(POint_ptr);
                            UpdateBoundingBox(Point);
                            Location = 0;
                        }
                    }
                    catch (System.Exception) { continue; }
                }

                if (progress != null)
                {
                    // Progress is the share of tokens processed: with 200 tokens, i = 9 gives 10 *
                    // 100 / 200 = 5. OldTime starts at -1, so the first value is always sent, and
                    // after that only changes are sent.
                    int CurrentTime = ((i + 1) * 100) / PointCloud_parts.Length;
                   
                    if (OldTime != CurrentTime)
                    {
                        progress.CustomizeStatusMessage("Creating Display", CurrentTime, 100);
                    }
                    OldTime = CurrentTime;
                }
            }
        }

        public void AddPickedDataToList(int First, int pickFilter, ref System.Collections.Specialized.HybridDictionary Entiy_PointTable, DRARINIX.MathUtil.EsPoint EntityInterSecPoint, bool IsSelectOther)
        {
            // Only entities returned as DRARINIX_CLDPointData are added. The key pairs the entity
            // ID with this node, and the value is the point's coordinate.
            DRARINIX_CLDPointData Data = m_OrginalPointcloudObj.GetEntityData(First) as DRARINIX_CLDPointData;
            if (Data != null)
            {
                DRARINIX.MathUtil.EsPoint ep = new DRARINIX.MathUtil.EsPoint(Data.Pnt.x, Data.Pnt.y, Data.Pnt.z);
                Entiy_PointTable.Add(new System.Web.UI.Pair(First, this), ep);
            }
        }

        public bool RenderNode(DRARINIX.EnSuiteUIUtility.ENTITYTYPE nEntityType, float[] InstanceColor, bool bPushNodeID, bool bRenderTranspEnt)
        {
            // An invisible node draws nothing but still returns true.
            if (ISVISIBILE == 0)
            {
                return true;
            }

            bool bRendered = true;
            // The node ID is popped at the end under the same condition it is pushed, so the name
            // stack stays balanced for any entity type.
            uint uNodeID = Convert.ToUInt32(this.Key);
            if (bPushNodeID)
            {
                gl.PushName(uNodeID);
            }

            // Only point entities are drawn; any other type draws nothing and returns false. Each
            // point gets its own pick name from POINT_UNIQUE_IDS and its own Begin/End with mode
            // 0, which is GL_POINTS, drawn in blue at size 2.
            if (nEntityType == DRARINIX.EnSuiteUIUtility.ENTITYTYPE.UGENT_GPNT)
            {
                System.Collections.Generic.List<int> pointCollection = (this.OriginalDataObject as PointcloudItemObject).POINT_UNIQUE_IDS;
                gl.PointSize(2.0f);
                gl.Color3f(0f, 0f, 1f);
                Point_Coordinate ptCoordinateBuffer = new Point_Coordinate();
                for (int nPointIndex = 0; nPointIndex < pointCollection.Count; nPointIndex++)
                {
                    (this.OriginalDataObject as PointcloudItemObject).GetPointCloudData(nPointIndex, ref ptCoordinateBuffer);
                    gl.PushName((uint)pointCollection[nPointIndex]);
                    gl.Begin(0);
                    gl.Vertex3d(ptCoordinateBuffer.x, ptCoordinateBuffer.y, ptCoordinateBuffer.z);
                    gl.End();
                    gl.PopName();
                }
                bRendered = true;
            }
            else
            {
                bRendered = false;
            }
            if (bPushNodeID)
            {
                gl.PopName();
            }
            return bRendered;
        }
        
        public DRARINIX.EnSuiteUIUtility.ENTITYTYPE GetEntityType(int nEntityID)
        {
            return DRARINIX.EnSuiteUIUtility.ENTITYTYPE.UGENT_GPNT;
        }

        public void GetNodeBoundingBoxWithoutWire(ref DRARINIX.EnSuiteUIUtility.Box3D BBoxWithoutWire)
        {}

        public void ProcessExclude()
        {
        }

        public void ProcessInclude()
        {
        }
        #region ITreeNode Members

        /// <summary>
        /// These explicit interface members pass their arguments unchanged to the base class.
        /// </summary>
        unsafe void UnifiedInterop.ITreeNode.AddMetaProperty(sbyte* name, sbyte* value, UnifiedInterop.UNITS units, UnifiedInterop.VALUE_TYPE valueType)
        {
            base.AddMetaProperty(name, value, units, valueType);
        }

        unsafe void UnifiedInterop.ITreeNode.AddInternalProperty(UnifiedInterop.PROPERTY name, sbyte* value, UnifiedInterop.UNITS units, UnifiedInterop.VALUE_TYPE valueType)
        {
            base.AddInternalProperty(name, value, units, valueType);
        }

        unsafe void UnifiedInterop.ITreeNode.SetSourceID(sbyte* name)
        {
            base.SetSourceID(name);

        }

        #endregion
    }
}
