/*
 * Keeps a plane preview (origin, normal, reference direction) and records it into a GL display
 * list keyed by the node ID, drawing an arrow along the normal and a plane at the origin.
 * SetPreviewPlaneData copies the vectors, removes any existing list for that ID and records a new
 * one through Draw, and ReDraw replays it.
 */
using DRARINIX.MelveTor;
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;


namespace DRARINIX.TalviNix.CCECADControls
{
    public class DRARINIXPlanePreviewNode : DisplayItemNode, IDisplayTreeNode
    {
        /// <summary>
        /// Each vector is copied element by element, so later changes to the caller's arrays do not
        /// alter the preview.
        /// </summary>
        double[] m_PlaneLocation = new double[3];
        double[] m_PlaneNormal = new double[3];
        double[] m_PlaneRefDir = new double[3];

        /// <summary>
        /// Only the first three elements of each argument are read, so each must hold at least
        /// three.
        /// </summary>
        public void SetPreviewPlaneData(double[] PlaneLocation, double[] PlaneNormal, double[] RefDirection)
        {
            m_PlaneLocation[0] = PlaneLocation[0];
            m_PlaneLocation[1] = PlaneLocation[1];
            m_PlaneLocation[2] = PlaneLocation[2];
            m_PlaneNormal[0] = PlaneNormal[0];
            m_PlaneNormal[1] = PlaneNormal[1];
            m_PlaneNormal[2] = PlaneNormal[2];
            m_PlaneRefDir[0] = RefDirection[0];
            m_PlaneRefDir[1] = RefDirection[1];
            m_PlaneRefDir[2] = RefDirection[2];
            // The old list for this node ID is deleted before Draw records a new one under the
            // same ID.
            if (GlUtility.IsGLList(m_NodeID))
            {
                GlUtility.DeleteGLList(m_NodeID);
            }
            this.Draw();
        }

        //The draw method is where we aquire a new GL Display.
        public void Draw()
        {
            GlUtility.CreateNewList(m_NodeID);
            GlUtility.GlSettingsON();
            GlUtility.DrawArrow(m_PlaneLocation, m_PlaneNormal, true, 50);
            GlUtility.DrawPlane(m_PlaneLocation, m_PlaneNormal, m_PlaneRefDir, 50, new float[]{ 0, 1, 0, 1 }, 1.5f, false, new float[] { 1, 1, 1, 1 });
            GlUtility.GLSettingsOFF();
            GlUtility.EndList();
        }
        public void DrawCoreProfile(DRAWCATEGORY drawType)
        {
        }
        public uint NODE_DRAW_GLLIST
        {
            get
            {
                return m_NodeID;
            }
        }

        /// <summary>
        /// Replays the list that Draw last recorded, so it shows the data from the most recent
        /// SetPreviewPlaneData call.
        /// </summary>
        public void ReDraw()
        {
            GlUtility.CallList(m_NodeID);
        }
    }
}
