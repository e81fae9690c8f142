/*
 * Renders a bounding-box feature through the OpenGL core-profile pipeline and provides the vector
 * helpers it relies on. Redraw_CoreProfile is the entry point. It draws the two direction-flip
 * arrows, then, once m_BBoxPoints holds corners, draws translucent faces, solid or dotted edges,
 * the axis triad at the bottom corner, and the dimension text. Face and edge geometry live in GPU
 * buffers held in m_BoxFaceVbo/m_BoxFaceVao and m_BoxEdgeVbo/m_BoxEdgeVao. They are built on first
 * use and later refreshed in place. The edge buffer shares the face position buffer, so faces must
 * be drawn before edges. The interface members pass straight through to CADFeatureBase.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Media.Media3D;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using DRARINIX.DisplayComponent;
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.MathUtil;
using DRARINIX.CADDocuments;
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.CybeLor;
using DRARINIX.DraveTia;
using static OpenTK.Graphics.OpenGL.GL;
using Infragistics.Win.UltraWinTabControl;
using DRARINIX.CoreProfileDisplayUtility;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinGrid;
using static DRARINIX.CoreProfileDisplayUtility.CoreProfileUtility;

namespace DRARINIX.TalviNix
{
    public sealed partial class DRARINIXBoundingBox : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Enum values start at 0 and count upward in declaration order.
        /// </summary>
        enum MouseFocus
        {
            Entity = 0,
            XDirection,
            ZDirection,
            CSys,
        }

        /// <summary>
        /// Indicates possible computation types for bounding box.
        /// </summary>
        public enum BoxComputationType
        {
            /// <summary>
            /// Values start at 1, so a default-initialised field of this type (0) matches neither
            /// member.
            /// </summary>
            SELCSYS = 1,
            SELDIR,
        }

        /// <summary>
        /// Verification of vectors to be non-zero.
        /// </summary>
        /// <param name="vec1"></param>
        /// <param name="vec2"></param>
        /// <param name="vec3"></param>
        private bool VerifyVectors(ref double[] vec1, ref double[] vec2, ref double[] vec3)
        {
            // A zero vector is replaced by the cross product of the other two, so a frame can be
            // finished from two known axes. For example, with vec1 zero, vec2 (0,1,0) and vec3
            // (0,0,1), vec1 becomes (1,0,0). The arrays are passed by ref so the caller receives
            // the new vectors.
            if (Vector.IsZeroVector(vec1))
            {
                // vec1 cannot be derived when either of the other two vectors is also zero.
                if (Vector.IsZeroVector(vec2) || Vector.IsZeroVector(vec3))
                    return false;
                vec1 = Vector.Cross(vec2, vec3);
            }
            // This check runs after vec1 may already have been filled in, so a freshly derived
            // vec1 can take part in rebuilding vec2.
            if (Vector.IsZeroVector(vec2))
            {
                if (Vector.IsZeroVector(vec1) || Vector.IsZeroVector(vec3))
                    return false;
                vec2 = Vector.Cross(vec1, vec3);
            }
            if (Vector.IsZeroVector(vec3))
            {
                if (Vector.IsZeroVector(vec2) && Vector.IsZeroVector(vec1))
                    return false;
                // The operand order (vec2, vec1) sets the sign of the rebuilt vector.
                vec3 = Vector.Cross(vec2, vec1);
            }

            return true;
        }

        public bool IsSupportedInCoreProfileMode()
        {
            // Returns true unconditionally, so this feature always takes the core-profile drawing
            // path.
            return true;
        }


        #region Geometric and related computations

        /// <summary>
        /// Set Text To Edge
        /// </summary>
        /// <param name="textStartPt"></param>
        /// <param name="dirVec"></param>
        /// <param name="dimStr"></param>
        private void SetDimensionTextToEdge(double[] txtStartPt, double[] dirVec, string dimStr, double[] glTransformation)
        {
            // The start point is copied into a new array, so the annotation call cannot alter the
            // caller's array.
            double[] dimPt = {
                txtStartPt[0], txtStartPt[1], txtStartPt[2]
            };

            // The text colour is opaque black (RGBA 0,0,0,1). dirVec is passed through so the text
            // lines up with the edge it labels.
            float[] clr = new float[4] { 0.0F, 0.0F, 0.0F, 1.0F };
            GlUtility.Draw3DAnnotationNotes(dimPt, clr, dimStr, glTransformation, dirVec);
            dimPt = null; clr = null;
        }

        /// <summary>
        /// Get bottom most normal boundary and edge vectors
        /// </summary>
        /// <param name="dirVec1"></param>
        /// <param name="dirVec2"></param>
        /// <param name="dirVec3"></param>
        private void GetBottomEdgeVectors(ref double[] dirVec1, ref double[] dirVec2, ref double[] dirVec3)
        {
            // The method does nothing when there are no corners or when m_iBottomPtIndex points
            // past the list, so the ref vectors keep the values the caller passed in.
            if (m_BBoxPoints.Count < 1 || m_iBottomPtIndex > m_BBoxPoints.Count-1)
                return;

            int[] connectPts = new int[3];
            // connectPts receives the indices of the three corners joined to the bottom corner by
            // a box edge. Each one yields one edge direction.
            GetConnectedPointsIndex(m_iBottomPtIndex,ref connectPts);
            // A direction is written only when the neighbour is a distinct point. A degenerate
            // edge of zero length would have no direction, so the caller's vector is kept.
            if (Vector.Distance((double[])m_BBoxPoints[m_iBottomPtIndex], (double[])m_BBoxPoints[connectPts[0]]) > 0)
            {
                Vector.FindUnitVector((double[])m_BBoxPoints[m_iBottomPtIndex], (double[])m_BBoxPoints[connectPts[0]], dirVec1);
                // The output of FindUnitVector is normalised again only if it is not already unit
                // length.
                if (!VectorMath.IsUnitVector(dirVec1))
                    Vector.Normalize(ref dirVec1);
            }
            if (Vector.Distance((double[])m_BBoxPoints[m_iBottomPtIndex], (double[])m_BBoxPoints[connectPts[1]]) > 0)
            {
                Vector.FindUnitVector((double[])m_BBoxPoints[m_iBottomPtIndex], (double[])m_BBoxPoints[connectPts[1]], dirVec2);
                if (!VectorMath.IsUnitVector(dirVec2))
                    Vector.Normalize(ref dirVec2);
            }
            if (Vector.Distance((double[])m_BBoxPoints[m_iBottomPtIndex], (double[])m_BBoxPoints[connectPts[2]]) > 0)
            {
                Vector.FindUnitVector((double[])m_BBoxPoints[m_iBottomPtIndex], (double[])m_BBoxPoints[connectPts[2]], dirVec3);
                if (!VectorMath.IsUnitVector(dirVec3))
                    Vector.Normalize(ref dirVec3);
            }
            connectPts = null;
        }
        #endregion     

        #region Core Profile mode

        public void Redraw_CoreProfile()
        {
            // Nothing is drawn unless the document's display control supports core-profile
            // drawing.
            ICoreProfileDisplayControl displayCtl = (Document as CADDocumentBase).DisplayControl as ICoreProfileDisplayControl;

            if (displayCtl == null)
                return;

            ShaderInputs input = new ShaderInputs();
            // The combined model-view-projection matrix and the viewport in pixels are the shared
            // inputs for the flip-arrow shaders.
            input.mvpMat = (displayCtl as CoreProfileGLControl).ModelViewMatrix * (displayCtl as CoreProfileGLControl).ProjectionMatrix;
            input.viewport = new OpenTK.Vector4(0, 0, (displayCtl as CoreProfileGLControl).Width, (displayCtl as CoreProfileGLControl).Height);
            input.shaderList = (displayCtl as CoreProfileGLControl).ShaderList;

            // The flip arrows for both direction controls are drawn between GLSettingsOn and
            // GLSettingsOff, so the state those calls set does not carry into the box drawing
            // below.
            CoreProfileUtility.GLSettingsOn();

            BBoxSpecDirDirectionCtrl1.ShowFlipArrowCoreProfile(displayCtl, input);
            BBoxSpecDirDirectionCtrl2.ShowFlipArrowCoreProfile(displayCtl, input);

            CoreProfileUtility.GLSettingsOff();

            if (m_BBoxPoints.Count > 0)
            {
                // Units are refreshed before the box data is recomputed, and the box is recomputed
                // only when m_bIsValuesModified is set. The drawing below therefore reflects
                // current values.
                ChangeBoundingBoxUnitDynamically();

                if (m_bIsValuesModified)
                    GetBoundBoxInfo();
                

                if (NeedBoxDisplay)
                {
                    // Faces must come first: they create or refresh the position buffer that the
                    // edge geometry shares.
                    DisplayBoxFaces();

                    // A null EdgeLineType selects the solid buffered edges. Any other value
                    // selects the dotted edges, which are drawn in immediate mode.
                    if (EdgeLineType == null)
                        DisplayBoxEdges();
                    else
                        DrawBoundingDottedEdges_CoreProfile();

                    DrawCoordinateAxis_CoreProfile();

                    //Set Dynamic Box mode for displaying annotations/Node in Immediate Mode.
                    var displayControl = (Document as CADDocumentBase).DisplayControl as CoreProfileGLControl;
                    if(displayControl != null)
                    {
                        // Display-node drawing is turned off while the immediate-mode setup
                        // brackets the dimension text. Begin and End must stay paired around
                        // DrawDimensionText.
                        displayControl.NEED_DRAW_DISPLAY_NODES = false;
                        displayControl.BeginDrawSetUpImmediateMode();
                    }

                    DrawDimensionText();

                    if (displayControl != null)
                    {
                        displayControl.EndDrawSetUpImmediateMode();
                    }
                }
            }
        }

        private void DrawCoordinateAxis_CoreProfile()
        {
            // This uses the same guard as GetBottomEdgeVectors. The triad is anchored at the
            // bottom corner, so it needs a valid m_iBottomPtIndex.
            if (m_BBoxPoints.Count < 1 || m_iBottomPtIndex > m_BBoxPoints.Count-1)
                return;
            
            var displayCtl = (Document as CADDocumentBase).DisplayControl as ICoreProfileDisplayControl as CoreProfileGLControl;

            ShaderInputs input = new ShaderInputs();
            input.mvpMat = (displayCtl as CoreProfileGLControl).ModelViewMatrix * (displayCtl as CoreProfileGLControl).ProjectionMatrix;
            input.viewport = new OpenTK.Vector4(0, 0, (displayCtl as CoreProfileGLControl).Width, (displayCtl as CoreProfileGLControl).Height);
            input.shaderList = (displayCtl as CoreProfileGLControl).ShaderList;

            float fArrowSacle = 1.5F;
            // The base point is a copy of the bottom corner, so the arrow calls cannot move the
            // stored corner.
            double[] basePt = new double[3] { ((double[])m_BBoxPoints[m_iBottomPtIndex])[0], ((double[])m_BBoxPoints[m_iBottomPtIndex])[1], ((double[])m_BBoxPoints[m_iBottomPtIndex])[2] };
    
            double[] glTransformation = new double[3];
            double[] glTranslation = new double[3];
            double[] glMatrix = new double[16];

            // The current view transformation is packed into ScreenTransforms for the arrow
            // routine.
            displayCtl.GetCurrentTransformation(ref glTransformation, ref glTranslation, ref glMatrix);

            ScreenTransforms transforms = new ScreenTransforms(
                    glTransformation, glTranslation, glMatrix);

            CoreProfileUtility.BlendON();
            CoreProfileUtility.LineSmooth_ON();

            // A single colour array is reused for all arrows. It starts red {1,0,0,1} for X, then
            // becomes green {0,1,0,1} for Y and blue {0,0,1,1} for Z, and ends black {0,0,0,1} for
            // the origin point. Alpha stays 1 throughout.
            float[] color = new float[4] { 1.0F, 0.0F, 0.0F, 1.0F };
            CoreProfileUtility.DrawArrowCoreProfile(transforms, input,
                basePt, m_DirX, true, 50, color, fArrowSacle, 6);

            color[0] = 0.0F;  
            color[1] = 1.0F;
            CoreProfileUtility.DrawArrowCoreProfile(transforms, input,
                basePt, m_DirY, true, 50, color, fArrowSacle, 6);

            color[1] = 0.0F;
            color[2] = 1.0F;
            CoreProfileUtility.DrawArrowCoreProfile(transforms, input,
                basePt, m_DirZ, true, 50, color, fArrowSacle, 6);

            //
            //draw a small black point at the zero point
            //
            color[0] = 0.0F;
            color[1] = 0.0F;
            color[2] = 0.0F;
            CoreProfileUtility.DrawPointCoreProfile(displayCtl, input, basePt, color, 8);

            // Blending and line smoothing are turned off and the shader program is unbound, so
            // later drawing starts from a neutral state.
            CoreProfileUtility.BlendOFF(DepthFunction.Lequal);
            CoreProfileUtility.LineSmooth_OFF();
            GL.UseProgram(0);
        }

        private void DrawBoundingDottedEdges_CoreProfile()
        {
            var displayCtl = (Document as CADDocumentBase).DisplayControl as ICoreProfileDisplayControl as CoreProfileGLControl;

            //Set immediate mode to draw composite geometry
            var IsImmediateModelSetUp = displayCtl.IsImmediateModelSetUp;
            displayCtl.BeginDrawSetUpImmediateMode();
            DrawBBoxDottedEdges();

            if (!IsImmediateModelSetUp)
                displayCtl.EndDrawSetUpImmediateMode();
        }

        private void GenerateFaceVBO()
        {
            //Implementation to create vbo to draw bounding box faces
            List<Vector3> vertices = new List<Vector3>();
            List<Vector3> normals = new List<Vector3>();
            List<Vector4> colors = new List<Vector4>();

            for (int i = 0; i < 8; i++)
            {
                double[] pt = m_BBoxPoints[i] as double[];
                vertices.Add(new Vector3((float)(pt[0]), (float)(pt[1]), (float)(pt[2])));
                normals.Add(new Vector3(0, 0, 0));
                colors.Add(new Vector4(1, 1, 0, (float)BoxTransparency));
            }

            //Generate indices for triangles
            List<int> indices = new List<int>(30);
            //Face - Right
            indices.Add(3);
            indices.Add(2);
            indices.Add(0);
            indices.Add(1);
            indices.Add(int.MaxValue);

            //Face - left
            indices.Add(4);
            indices.Add(5);
            indices.Add(7);
            indices.Add(6);
            indices.Add(int.MaxValue);

            //Face - top
            indices.Add(1);
            indices.Add(5);
            indices.Add(0);
            indices.Add(4);
            indices.Add(int.MaxValue);

            //Face - bottom
            indices.Add(3);
            indices.Add(7);
            indices.Add(2);
            indices.Add(6);
            indices.Add(int.MaxValue);

            //Face - front
            indices.Add(0);
            indices.Add(4);
            indices.Add(3);
            indices.Add(7);
            indices.Add(int.MaxValue);

            //Face - back
            indices.Add(2);
            indices.Add(6);
            indices.Add(1);
            indices.Add(5);
            indices.Add(int.MaxValue);

            // The VAO is created only when its handle is still 0. Later calls reuse it with
            // whatever buffers it was first bound to.
            if (m_BoxFaceVbo == null)
                m_BoxFaceVbo = new VboDetails();

            m_BoxFaceVbo.m_iPositionVboHandle = CoreProfileUtility.GenerateBuffer(vertices);
            m_BoxFaceVbo.m_iNormalVboHandle = CoreProfileUtility.GenerateBuffer(normals);
            m_BoxFaceVbo.m_iIndexHandle = CoreProfileUtility.GenerateIndexBuffer(indices);
            m_BoxFaceVbo.m_iColorBufferID = CoreProfileUtility.GenerateColorBuffer(colors);
            // TriangleFanStrips tells the draw routine to split the index list at the int.MaxValue
            // markers.
            m_BoxFaceVbo.bufferElementType = CoreProfileUtility.BufferDataType.TriangleFanStrips;
            m_BoxFaceVbo.m_iIndicesCount = 30;
            if (m_BoxFaceVao.vaoHandle == 0)
                m_BoxFaceVao = CoreProfileUtility.CreateVAO(m_BoxFaceVbo);

            // The lists are cleared once the data has been uploaded, because the GPU buffers now
            // hold the geometry.
            vertices.Clear();
            normals.Clear();
            colors.Clear();
            indices.Clear();
        }

        private void GenerateEdgeVBO()
        {
            //Generate indices for edges
            List<int> indices = new List<int>(24);
            //Left bottom to right bottom
            indices.Add(0);
            indices.Add(1);
            indices.Add(2);
            indices.Add(3);
            indices.Add(0);
            indices.Add(int.MaxValue);

            //Left top to right top
            indices.Add(4);
            indices.Add(5);
            indices.Add(6);
            indices.Add(7);
            indices.Add(4);
            indices.Add(int.MaxValue);

            //Left bottom to left top
            indices.Add(0);
            indices.Add(4);
            indices.Add(int.MaxValue);

            //Right bottom to right top
            indices.Add(1);
            indices.Add(5);
            indices.Add(int.MaxValue);

            //Left top to rightr top
            indices.Add(2);
            indices.Add(6);
            indices.Add(int.MaxValue);

            //Left bottom to Right bottom
            indices.Add(3);
            indices.Add(7);
            indices.Add(int.MaxValue);

            if (m_BoxEdgeVbo == null)
                m_BoxEdgeVbo = new VboDetails();

            //Position and normal are same as Face VBO, hence using same.
            m_BoxEdgeVbo.m_iPositionVboHandle = m_BoxFaceVbo.m_iPositionVboHandle;
            m_BoxEdgeVbo.m_iIndexHandle = CoreProfileUtility.GenerateIndexBuffer(indices);
            // PolyLine draws each run between int.MaxValue markers as a connected line.
            m_BoxEdgeVbo.bufferElementType = CoreProfileUtility.BufferDataType.PolyLine;
            m_BoxEdgeVbo.m_iIndicesCount = 24;

            if (m_BoxEdgeVao.vaoHandle == 0)
                m_BoxEdgeVao = CoreProfileUtility.CreateVAO(m_BoxEdgeVbo);

            indices.Clear();
        }

        /// <summary>
        /// Only positions and colours are rewritten in place. The indices and zero normals stay
        /// valid because the box always has the same eight-corner layout.
        /// </summary>
        private void UpdateFaceVBO()
        {
            //USING VBO handles update buffer content
            if (m_BoxFaceVbo.m_iPositionVboHandle == 0)
            {
                GenerateFaceVBO();
                return;
            }

            List<Vector3> vertices = new List<Vector3>();
            //Generate vertices
            List<Vector4> colors = new List<Vector4>();

            for (int i = 0; i < 8; i++)
            {
                double[] pt = m_BBoxPoints[i] as double[];
                vertices.Add(new Vector3((float)(pt[0]), (float)(pt[1]), (float)(pt[2])));

                colors.Add(new Vector4(1, 1, 0, (float)BoxTransparency));
            }
            CoreProfileUtility.UpdateBuffer(vertices, m_BoxFaceVbo.m_iPositionVboHandle);
            CoreProfileUtility.UpdateBuffer(colors, m_BoxFaceVbo.m_iColorBufferID);
            vertices.Clear();
            colors.Clear();
        }

        void DisplayBoxFaces()
        {
            // Nothing is drawn until all eight corners exist, because the buffers index corners 0
            // to 7.
            if (m_BBoxPoints == null || m_BBoxPoints.Count < 8)
                return;

            // An out-of-range transparency is reset to 0.24 and stored back, so a value such as
            // 1.5 becomes 0.24 for this draw and for later ones.
            if (BoxTransparency < 0 || BoxTransparency > 1)
                BoxTransparency = 0.24;
            //continue with only for 0 to 1 transparency
            if (m_BoxFaceVbo == null)
                GenerateFaceVBO();
            else
                UpdateFaceVBO();

            //Draw on Face VBO
            var models = m_BoxFaceVao.vaoHandle;
            GL.BindVertexArray(models);

            var glControl = (Document as CADDocumentBase).DisplayControl as CoreProfileGLControl;
            DRARINIXDisplayFaceShader activeShader = glControl.ShaderList[ShaderProgramCategory.CCEDISPLAY_FACE] as DRARINIXDisplayFaceShader;
            activeShader.ActivateProgram();
            // The translation by the negated viewport centre comes before the model-view and
            // projection matrices, so the box is placed in the same centred frame as the view.
            Matrix4 mvp = Matrix4.CreateTranslation(-(float)glControl.m_ViewportData.centX,
                (float)-glControl.m_ViewportData.centY, (float)-glControl.m_ViewportData.centZ) 
                * glControl.ModelViewMatrix * glControl.ProjectionMatrix;
            activeShader.UpdateMatrixBuffer(mvp);
            GL.Enable(EnableCap.CullFace);
            // Depth writes are turned off while the translucent faces are blended, so the faces do
            // not hide geometry drawn after them. Depth writes are turned back on afterwards.
            GL.DepthMask(false);
            CoreProfileUtility.BlendON();
            CoreProfileUtility.DrawElements(m_BoxFaceVao);
            CoreProfileUtility.BlendOFF(DepthFunction.Lequal);
            GL.Enable(EnableCap.CullFace);
            GL.DepthMask(true);
            GL.UseProgram(0);
        }

        void DisplayBoxEdges()
        {
            // The edge VBO is built only once. Its shared position buffer keeps it in step with
            // the box.
            GL.UseProgram(0);
            if (m_BoxEdgeVbo == null)
                GenerateEdgeVBO();

            //Draw on edge VBO
            var models = m_BoxEdgeVao.vaoHandle;
            GL.BindVertexArray(models);

            // The edges are drawn only when the display control is a CoreProfileGLControl, because
            // the edge shader comes from its shader list.
            if (((Document as CADDocumentBase).DisplayControl as CoreProfileGLControl) != null)
            {
                DRARINIXDisplayEdgeShader edgeShader = ((Document as CADDocumentBase).DisplayControl as CoreProfileGLControl).ShaderList[ShaderProgramCategory.CCEDISPLAY_EDGE] as DRARINIXDisplayEdgeShader;
                edgeShader.ActivateProgram();
                // The edges are drawn in opaque yellow. The shared edge shader is then set back to
                // black so later users get their usual colour.
                edgeShader.SetShaderColorUniform(1, 1, 0, 1);

                CoreProfileUtility.LineSmooth_ON();
                CoreProfileUtility.BlendON();
                CoreProfileUtility.DrawElements(m_BoxEdgeVao);
                CoreProfileUtility.LineSmooth_OFF();
                CoreProfileUtility.BlendOFF();

                //Reset edge shader color
                edgeShader.SetShaderColorUniform(0, 0, 0, 1.0);
            }
        }

        #endregion

        #region Interface Methods

        /// <summary>
        /// These explicit interface members forward each call to the CADFeatureBase implementation
        /// unchanged.
        /// </summary>
        string IFeatureUI.GetFeatureType()
        {
            return base.GetFeatureType();
        }

        void IFeatureUI.OkButtonClicked()
        {
            base.OkButtonClicked();
        }

        void IFeatureUI.CancelButtonClicked()
        {
            base.CancelButtonClicked();
        }

        void IFeatureUI.HelpButtonClicked()
        {
            base.HelpButtonClicked();
        }

        bool IFeatureUI.IsFeatureUIDocked()
        {
            return base.IsFeatureUIDocked();
        }

        bool IFeatureUI.IsTreeFeatureTool()
        {
            return base.IsTreeFeatureTool();
        }

        int IFeatureUI.ValidateInput()
        {
            return base.ValidateInput();
        }

        /// <summary>
        /// Reads and writes go directly to the base Document property, so both views of the feature
        /// share a single document.
        /// </summary>
        IDocument IFeatureUI.Document
        {
            get { return base.Document; }
            set { base.Document = value; }
        }

        bool IFeatureUI.IsSubToolbarMultiSelect()
        {
            return base.IsSubToolbarMultiSelect();
        }

        bool IFeatureUI.ShowSubToolbar()
        {
            return base.ShowSubToolbar();
        }

        #endregion

        private enum VectorDir
        {
            X_HORIZONTAL = 0,
            Y_HORIZONTAL,
            Z_HORIZONTAL
        }

        private enum CoordPtSide
        {
            LEFT = 0,
            RIGHT
        }
    }
}
