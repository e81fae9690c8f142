// Stand-in for the render data of the core-profile (GL4) renderer, the product's renderer that is not
// rebuilt here: the display of this build is the compatibility-profile one (013), which creates no
// GL4 renderer, so this data only keeps which GL object each node instance draws and its
// transformation; it uploads and draws nothing.
using System.Collections.Generic;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;

namespace DRARINIX.CoreProfileDisplayUtility
{
    public class CCEGLRenderData : ICCEGLDataTable
    {
        /// <summary>Node instance id to the GL object (body) it draws.</summary>
        public Dictionary<uint, int> nodeGLDataCollection = new Dictionary<uint, int>();

        /// <summary>Node instance id to its cumulative transformation.</summary>
        private readonly Dictionary<uint, EsTransfMatrix> instanceTransformations = new Dictionary<uint, EsTransfMatrix>();

        /// <summary>The uniform buffer of the object colours the model shader reads.</summary>
        public int ObjectColorPropUBO;

        public void UpdateInstanceTransformation(uint nodeId, int glObjectId, EsTransfMatrix transformation, ref Dictionary<ShaderProgramCategory, ICCEShader> shaderList)
        {
            nodeGLDataCollection[nodeId] = glObjectId;
            instanceTransformations[nodeId] = transformation;
        }

        /// <summary>Drops the instances of a GL object.</summary>
        public void RemoveItemObjectGLData(int glObjectId)
        {
            foreach (uint nodeId in new List<uint>(nodeGLDataCollection.Keys))
            {
                if (nodeGLDataCollection[nodeId] == glObjectId)
                {
                    nodeGLDataCollection.Remove(nodeId);
                    instanceTransformations.Remove(nodeId);
                }
            }
        }

        public void ReCreateInstanceBuffers(ref Dictionary<ShaderProgramCategory, ICCEShader> shaderList)
        {
        }

        public void SetUpInstanceBuffers(ref ICCEUniformIndex uniformIndex)
        {
        }

        public void DrawElements(ENTITYTYPE entityType, ICCEShader shader, DRAWCATEGORY drawCategory, bool bSelected)
        {
        }
    }
}
