using System.Collections.Generic;
using DRARINIX.CoreProfileDisplayUtility;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.MelveTor
{
    public partial class DRARINIXTreeNode : ITreeNodeGLInterface
    {
        private uint m_glInstanceId;

        /// <summary>The node's instance id in the core-profile render data, given on first use.</summary>
        public uint NodeID
        {
            get
            {
                if (m_glInstanceId == 0)
                    m_glInstanceId = (uint)UniqueIDGenerator.GetUniqueTag();
                return m_glInstanceId;
            }
        }

        /// <summary>Records the node and its subtree in the core-profile render data, as SetInstanceGLData does; nothing is uploaded here.</summary>
        public void CreateGLData(DRARINIXProgress progress, Dictionary<ShaderProgramCategory, ICCEShader> shaderList, ICCEShader shader,
            ref CCEGLRenderData renderData, float[] color)
        {
            CCEGLDataObject glData = OriginalDataObject != null ? OriginalDataObject.GLDataObject : null;
            if (renderData != null)
                renderData.nodeGLDataCollection[NodeID] = glData != null ? glData.GLOBJECTID : -1;
            foreach (object child in Nodes)
                if (child is DRARINIXTreeNode)
                    (child as DRARINIXTreeNode).CreateGLData(progress, shaderList, shader, ref renderData, color);
        }

        /// <summary>Drops the GL objects of the node's subtree; the document's RecreateGLData makes them again.</summary>
        public void DeleteGLData()
        {
            if (OriginalDataObject != null)
                OriginalDataObject.GLDataObject = null;
            foreach (object child in Nodes)
                if (child is DRARINIXTreeNode)
                    (child as DRARINIXTreeNode).DeleteGLData();
        }
    }

    /// <summary>
    /// The core-profile (GL4) calls the tools make on tree and display nodes. The render data
    /// (CCEGLRenderData, a stand-in) only records which GL object each node instance draws.
    /// </summary>
    public static class TreeNodeGLExtensions
    {
        /// <summary>Records the node as an instance of its data object's GL object (-1 when it has none).</summary>
        public static void SetInstanceGLData(this ITreeNodeInterface node, object parentInstance, Dictionary<ShaderProgramCategory, ICCEShader> shaderList,
            ICCEShader shader, ref CCEGLRenderData renderData, float[] color)
        {
            DRARINIXTreeNode treeNode = node as DRARINIXTreeNode;
            if (renderData == null || treeNode == null)
                return;
            CCEGLDataObject glData = treeNode.OriginalDataObject != null ? treeNode.OriginalDataObject.GLDataObject : null;
            renderData.nodeGLDataCollection[treeNode.NodeID] = glData != null ? glData.GLOBJECTID : -1;
        }

        /// <summary>Hands a display node the view of a core-profile draw; the compatibility-profile nodes take it from the GL state.</summary>
        public static void UpdateGLParams(this IDisplayTreeNode node, CoreProfileUtility.ShaderInputs shaderInputs, ScreenTransforms screenTransforms)
        {
        }
    }
}
