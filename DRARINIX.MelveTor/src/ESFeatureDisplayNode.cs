/*
 * Draws one attached feature inside a display tree. SetFeature attaches it. Draw calls the
 * feature's own ReDraw directly. ReDraw brackets drawing with a pushed and popped attribute state.
 */
using Infragistics.Win.UltraWinTree;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.DisplayUtility;
using DRARINIX.OpenGL;

namespace DRARINIX.MelveTor
{
    public class ESFeatureDisplayNode : DisplayItemNode,IDisplayTreeNode
    {
        /// <summary>
        /// Null until SetFeature is called, and drawing is skipped while it stays null.
        /// </summary>
        IFeatureUI m_feature;
        public ESFeatureDisplayNode()
            : base()
        {
            m_feature = null;
        }

        /// <summary>
        /// Sets the feature
        /// </summary>
        public void SetFeature(IFeatureUI feature)
        {
            m_feature = feature;           
        }

        private void DrawFeature()
        {
            if (m_feature != null)
            {
                m_feature.ReDraw();                
            }
        }

        public void ReDraw()
        {
            gl.PushAttrib(2903);
            // The feature draws directly only when the node id is not reported as a GL list; the
            // list call below runs either way.
            if (!GlUtility.IsGLList(m_NodeID))
            {
                DrawFeature();
            }
            GlUtility.CallList(m_NodeID);
            gl.PopAttrib();
        }

        public void Draw()
        {
            DrawFeature();
        }

        public uint NODE_DRAW_GLLIST
        {
            get
            { 
                return m_NodeID; 
            }
        }
    }
}
