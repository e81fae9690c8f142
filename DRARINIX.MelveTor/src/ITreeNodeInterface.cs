using System;
using System.Collections.Specialized;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// This Interface Class Holds TreeNode & CSTreeNode Methods
    /// </summary>
    public interface ITreeNodeInterface
    {
        /// <summary>
        /// The OriginalDataObject
        /// </summary>
        DRARINIXItemObjects OriginalDataObject
        {
            // The getter and setter both stay part of the contract, so every implementing node
            // must allow this data object to be replaced.
            get;
            set;
        }

        /// <summary>
        /// The tag
        /// </summary>
        string TAG
        {
            get;
        }

        /// <summary>
        /// The HasTransparency
        /// </summary>
        bool HasTransparency
        {
            // Read-only here; implementers decide when a node counts as transparent.
            get;

        }

        // Delete the data of the node alone .DataObject, GLData,..
        void DeleteNodeData();

        /// <summary>
        /// This method creats the disply list from the Unified dll
        /// </summary>
        void CreateDisplayItem(UnifiedInterop.DRARINIXColor RootColor);

        /// <summary>
        /// Computes only the display bounding box, without the other steps of creating a display
        /// item.
        /// </summary>
        void DisplayBBoxComputationAlone();

        /// <summary>
        /// Maps a face ID from GL picking to the equivalent geometry ID on this node.
        /// </summary>
        int GetEquivalentGeomID(uint GlFaceID);
        /// <summary>
        /// This method gets the trandformation components
        /// </summary>
        /// <returns>transformation components</returns>
        double[,] GetTransformation_Cum();
        
        /// <summary>
        /// This Method Renders Node
        /// </summary>
        /// <param name="nEntityType">The nEntityType</param>
        /// <param name="bPushNodeID">The bPushNodeID Specifies Push NodeID Or Not</param>
        /// <param name="InstanceColor">The InstanceColor</param>
        /// <param name="bRenderTranspEnt">if set to <c>true</c> [b render transp ent].</param>
        /// <returns>Returns True Or False</returns>
        bool RenderNode(ENTITYTYPE nEntityType, float[] InstanceColor, bool bPushNodeID, bool bRenderTranspEnt);

        /// <summary>
        /// This method calls the RenderTransparentEntities from the Unified dll
        /// </summary>
        /// <param name="nEntityType">The nEntityType</param>
        /// <param name="InstanceColor">The InstanceColor</param>
        /// <param name="bPushNodeID">if set to <c>true</c> [b push node ID].</param>
        /// <returns></returns>
        bool RenderTransparentEntities(ENTITYTYPE nEntityType, float[] InstanceColor, bool bPushNodeID);

        /// <summary>
        /// This Method Gets The Entity Type
        /// </summary>
        /// <param name="nEntityID">The nEntityID</param>
        /// <returns>Returns ENTITYTYPE</returns>
        ENTITYTYPE GetEntityType(int nEntityID);

        /// <summary>
        /// This method gets the Bounding box without wire that is from unified dll
        /// </summary>
        /// <param name="BBoxWithoutWire">The BBoxWithoutWire</param>
        void GetNodeBoundingBoxWithoutWire(ref Box3D BBoxWithoutWire);
        
        /// <summary>
        /// This Method Returns NodeType
        /// </summary>
        /// <returns>Returns UnifiedInterop.NODETYPE</returns>
        UnifiedInterop.NODETYPE GetNodeType();
        
        /// <summary>
        /// This method gets the Bounding box that is from unified dll
        /// </summary>
        /// <returns>Bounding box</returns>
        Box3D GetNodeBoundingBox();
       

        /// <summary>
        /// This method processes the exclude functionality for all the node types
        /// </summary>
        void ProcessExclude();
        /// <summary>
        /// This method processes the include functionality for all the node types
        /// </summary>
        void ProcessInclude();

        /// <summary>
        /// The add DataObject to PickList
        /// </summary>
        /// <param name="First">1-First Entity, 2->1 Entity to Process than First.</param>
        /// <param name="pickFilter">pickFilter</param>
        void AddPickedDataToList(int First, int pickFilter, ref HybridDictionary Entiy_PointTable, EsPoint EntityInterSecPoint, bool IsSelectOther);
    }
}
