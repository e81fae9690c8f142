/*
 * Picking, selection and highlighting for the OpenGL view. A pick pass draws only the geometry
 * groups chosen by bit flags. A picked window position and depth are turned back into a model
 * point, and entity items may refine that point. The highlight and selection lists hold (entity
 * id, tree node) pairs, where an id of -1 stands for the whole node. Changing the selection
 * updates the camera toolbar tools, and the two lists are drawn red for selection and yellow for
 * highlight, dispatched by node and entity type. The file also keeps a single section-arrow node
 * in step with the active clip plane, deletes the combined GL lists, and stores and lists named
 * views.
 */
using System;
using System.Web.UI;
using System.Data;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.OpenGL;
using DRARINIX.DisplayUtility;
using DRARINIX.MelveTor;
using DRARINIX.MathUtil;
using System.Collections.Generic;
using Infragistics.Win.UltraWinToolbars;

namespace DRARINIX.DisplayComponent
{
    public partial class OpenGlDisplayControl : DisplayControlBase, IDisplayControlBase, ICADDisplayControlBase
    {
        #region InterfaceMethods
        /// <summary>
        /// Draws the pick-pass geometry for a bit-flag filter, all under a pushed modelview matrix
        /// shifted by minus the viewport centre. Bit 1 draws display nodes, vertices and points.
        /// Bit 2 draws edges, and bits 32, 64 and 128 draw display nodes. For example, a filter of
        /// 2 draws the section outline, edges and faces, while 3 adds display nodes, vertices and
        /// points. The combined face list is drawn for every filter, even 0.
        /// </summary>
        public void DrawForGlPick(int Pickfilter)
        {
            gl.MatrixMode(gl.GL_MODELVIEW);
            gl.PushMatrix();
            // This translation has to stay paired with the PopMatrix at the end; otherwise the
            // modelview stack is left one level deeper after every pick.
            gl.Translated(-CurrentViewPortData.centX, -CurrentViewPortData.centY, -CurrentViewPortData.centZ);
          
            // Only the first clip plane's section outline takes part in picking, and only when its
            // id names an existing GL list.
            if (m_ClipInfoFromTool.Count > 0)
            {
                ClipPlane planeInfo = (ClipPlane)m_ClipInfoFromTool[0];
                if (gl.IsList(planeInfo.m_GlSecOutLineList))
                {
                    gl.CallList(planeInfo.m_GlSecOutLineList);
                }
            }         
                // If any one of bits 1, 32, 64 or 128 is set, the display nodes are redrawn once
                // with true passed in.
                if ((Pickfilter & 32) == 32 ||
                   (Pickfilter & 1) == 1 ||
                    (Pickfilter & 64) == 64 ||
                    (Pickfilter & 128) == 128)
            {
                RedrawDisplayNodes(true);
            }

            // A list id above zero is the test for "the list exists", so lists not yet created are
            // skipped without a GL call.
            if (COMBINEVERTEXTLIST > 0 && ((Pickfilter & 1) == 1))
                gl.CallList(COMBINEVERTEXTLIST);

            if (COMBINEDPOINTLIST > 0 && ((Pickfilter & 1) == 1))
                gl.CallList(COMBINEDPOINTLIST);

            if (COMBINEDEDGELIST > 0 && ((Pickfilter & 2) == 2))
                gl.CallList(COMBINEDEDGELIST);

            // Faces are not gated by the filter, so picks for any filter can hit faces.
            if (COMBINED_FACELIST_All > 0)
            {
                gl.CallList(COMBINED_FACELIST_All);
            }

            gl.PopMatrix();
        }

        /// <summary>
        /// Turns a pick ray's window position and depth into a 3D point in ProjectedPoint, which
        /// a body node then puts on the picked entity.
        /// </summary>
        public virtual void PickPositionOnEntity(DRARINIX.DisplayUtility.PickingRay PickRay, int Entity, DRARINIX.MelveTor.DRARINIXTreeNode node, float depth, ref double[] ProjectedPoint)
        {
            // With picking of positions turned off, ProjectedPoint is returned unchanged.
            if (PICK_TYPE == GlUtility.PICK_POSITION.NONE)
                return;

            
            // The same viewport centre both shifts the ray point here and is handed to
            // GetGl3dPickPosition, so the two stay in one frame.
            double[] m_ViewportTranslation = new double[3] { m_ViewportData.centX, m_ViewportData.centY, m_ViewportData.centZ };
            // The ray starts in the model at the picked pixel: its window position, in whole
            // pixels counted from the bottom left, is unprojected at the hit's depth.
            double[] rayWindowPoint = { PickRay.ptX - m_ViewportTranslation[0], PickRay.ptY - m_ViewportTranslation[1], PickRay.ptZ - m_ViewportTranslation[2] };
            // The conversion is done in place, with the same array as both source and target.
            GlUtility.ConvertGlPntToScreenPnt(rayWindowPoint, rayWindowPoint);
            // Math.Round uses round-half-to-even by default, so 120.6 gives 121, 120.5 gives 120
            // and 121.5 gives 122.
            int ptX = (int)Math.Round(rayWindowPoint[0]);
            
            int ptY = (int)Math.Round(rayWindowPoint[1]);
           
            // The depth is used as given, with no rounding or clamping.
            float zPix = depth;
          
            GlUtility.GetGl3dPickPosition(ptX, ptY, zPix, m_ViewportTranslation, ref ProjectedPoint);
            // The depth is the nearest within the pick square, so the point may lie off the entity.
            IEntityItem entityIct = node as IEntityItem;
            // Nodes that are not entity items keep the plain unprojected point.
            if (entityIct != null)
            {
                // toPoint starts as the unprojected point, so it already holds a usable value if
                // the entity item leaves it unchanged. After the call, ProjectedPoint is replaced
                // by toPoint's coordinates.
                EsPoint toPoint = new EsPoint(ProjectedPoint);
                entityIct.PickPositionOnEntity(new EsPoint(ProjectedPoint), Entity, ref toPoint);
                ProjectedPoint = toPoint.coord;
            }
        }

        /// <summary>
        /// This default takes the nearest object's tag and ignores the farthest object and the
        /// filter; the method is virtual so other controls can decide differently.
        /// </summary>
        public virtual int SelectEntityAlongRay(PickEntInfo MinDepthObject, PickEntInfo MaxDepthObject , int pickFilter)
        {
            return MinDepthObject.DataTagID;
        }

        /// <summary>
        /// Returns the live list itself, so a caller that changes it changes the control's
        /// highlight state directly.
        /// </summary>
        public List<System.Web.UI.Pair> HighlightedList
        {
            get
            {
                return m_HighlightList;
            }
        }
        /// <summary>
        /// Returns the live selection list; changes made through it skip ProcessSelectionChange and
        /// the toolbar updates.
        /// </summary>
        public List<System.Web.UI.Pair> SelectedList
        {
            get
            {
                return m_SelectedList;
            }
        }

        /// <summary>
        /// Empties the highlight list. It only ever disables Zoom To Selection, and only when
        /// nothing is selected; enabling is left to selection changes.
        /// </summary>
        public void ClearHighLightedEntities()
        {
            m_HighlightList.Clear();
            if(m_SelectedList.Count == 0)
                ToolbarUtility.SetToolEnableState(cameraToolbarsManager, "Zoom To Selection", false);
        }

        /// <summary>
        /// Keeps at most one highlighted pair. A pair not found by DRARINIXPair.Contains replaces
        /// the whole list, and the method returns true. A pair already present, or a null list or
        /// pair, leaves the list as it is and returns false. For example, with [(5,A)], adding
        /// (7,A) gives [(7,A)] and true; adding (7,A) again gives false.
        /// </summary>
        public bool AddHighlightedEntity(System.Web.UI.Pair newlist)
        {
            bool retVal = false;

            if (m_HighlightList == null || newlist == null)
                return retVal;

            if (m_HighlightList.Count > 0)
            {
                bool isAdded = DRARINIXPair.Contains(m_HighlightList, newlist);
                if (!isAdded)
                    retVal = true;
            }
            else
                retVal = true;

            if (retVal)
            {
                // Clearing goes through ClearHighLightedEntities, so replacing a highlight may
                // also disable Zoom To Selection when the selection is empty.
                if (m_HighlightList != null)
                    ClearHighLightedEntities();
                m_HighlightList.Add(newlist);
            }

            return retVal;
        }


        /// <summary>
        /// Draws every selected pair in the selection colour (red ambient, or the selected vertex
        /// and edge colours). File and grid items recurse over their children with id -1, one
        /// single-pair list per child. Points draw a single GL point. Tessellated and parametric
        /// nodes dispatch on entity type, and entity nodes go through the body-entity path. Each
        /// pair's First must be a boxed int, or the cast throws.
        /// </summary>
        public void DisplaySelectedEntity(List<System.Web.UI.Pair> selectedList)
        {
            foreach (object data in selectedList)
            {
                int entityId = System.Convert.ToInt32(0);
                System.Web.UI.Pair nodePair = (System.Web.UI.Pair)data;
                entityId = (int)nodePair.First;
                ITreeNodeInterface nodeDataObject = nodePair.Second as ITreeNodeInterface;
                DRARINIXTreeNode node = nodeDataObject as DRARINIXTreeNode;
                switch (nodeDataObject.GetNodeType())
                {
                    case UnifiedInterop.NODETYPE.ESDATANODETYPE_FILEITEM:
                        FileItemNode fileItemNode = nodeDataObject as FileItemNode;

                        // An excluded file item draws nothing, and none of its children are drawn
                        // either.
                        if (!fileItemNode.ExcludedState)
                        {
                            entityId = -1;
                            for (int i = 0; i < node.Nodes.Count; i++)
                            {
                                List<System.Web.UI.Pair> selObj = new List<System.Web.UI.Pair>(1);
                                selObj.Add(new System.Web.UI.Pair(entityId, node.Nodes[i]));

                                DisplaySelectedEntity(selObj);
                            }
                        }
                        break;
                    case UnifiedInterop.NODETYPE.ESDATANODETYPE_GRIDITEM:
                        entityId = -1;
                        for (int i = 0; i < node.Nodes.Count; i++)
                        {
                            List<System.Web.UI.Pair> selObj = new List<System.Web.UI.Pair>(1);
                            selObj.Add(new System.Web.UI.Pair(entityId, node.Nodes[i]));

                            DisplaySelectedEntity(selObj);
                        }
                        break;
                    case UnifiedInterop.NODETYPE.ESDATANODETYPE_POINT:
                        // A point needs a real entity id; with -1, which is what the recursion
                        // from a file or grid item passes, no point is drawn.
                        if (entityId != -1)
                        {
                            // The begin and end vertex property calls bracket the point drawing
                            // and must stay paired.
                            GlUtility.ApplyVertexBeginProperty();
                            GlUtility.ApplyVertexSelectedColor();

                            DRARINIX.MelveTor.DRARINIX_CLDPointData pointData = (nodeDataObject.OriginalDataObject as INodeDataObject).GetEntityData(entityId) as DRARINIX.MelveTor.DRARINIX_CLDPointData;

                            gl.Begin(gl.GL_POINTS);
                            gl.Vertex3d(pointData.Pnt.x, pointData.Pnt.y, pointData.Pnt.z);
                            gl.End();

                            GlUtility.ApplyVertexEndProperty();
                        }
                        break;

                    case UnifiedInterop.NODETYPE.ESDATANODETYPE_TESSELATION:
                    case UnifiedInterop.NODETYPE.ESDATANODETYPE_SURFACE_DRIVEN_PARAMETRIC:
                    case UnifiedInterop.NODETYPE.ESDATANODETYPE_CURVE_DRIVEN_PARAMETRIC:
                        {
                            // Starting from ESBODY makes a -1 pair colour the whole body without
                            // calling GetEntityType.
                            ENTITYTYPE eEntityType = ENTITYTYPE.ESBODY;
                            if (entityId != -1)
                            {
                                eEntityType = nodeDataObject.GetEntityType(entityId);
                                // For a loop entity, this break leaves the node-type switch, so
                                // nothing is drawn and the loop moves on to the next pair.
                                if (eEntityType == ENTITYTYPE.ESLOOP)
                                    break;
                            }

                            switch (eEntityType)
                            {
                                case ENTITYTYPE.ESFACE:
                                    DisplaySeltdHighltdTessEnity(nodePair, new float[] { 1.0f, 0.0f, 0.0f, 1.0f });
                                    break;

                                case ENTITYTYPE.ESEDGE:
                                    {
                                        DisplaySelectedTessEdge(nodePair);
                                    }
                                    break;

                                case ENTITYTYPE.ESBODY:
                                    //Selecting only the solid on selecting the CLDPart with graph name
                                    DisplaySelHighLightTessBody(nodePair, new float[] { 1.0f, 0.0f, 0.0f, 1.0f });
                                    break;

                                default:
                                    break;
                            }
                        }
                        break;
                    // Entity nodes use the IEntityItem path, which colours one face or every face
                    // of the body.
                    case UnifiedInterop.NODETYPE.ENTITYNODE:
                        DisplaySeltdHighltdBodyEntity(nodePair, new float[] { 1.0f, 0.0f, 0.0f, 1.0f });
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Draws every highlighted pair in the highlight colour (yellow ambient, or the highlight
        /// vertex and edge colours), with the same recursion over file and grid children as
        /// selection. For tessellated and parametric nodes, GetEntityType is called even for id -1,
        /// and loops are not filtered out. What a whole-node pair draws therefore depends on the
        /// type that node reports for -1.
        /// </summary>
        public void DisplayHighlightEntity(List<System.Web.UI.Pair> highLightList)
        {
            foreach (System.Web.UI.Pair obj in highLightList)
            {
                int entity = System.Convert.ToInt32(0);
                entity = (int)obj.First;
                ITreeNodeInterface highLightObj = obj.Second as ITreeNodeInterface;
                switch (highLightObj.GetNodeType())
                {
                    case UnifiedInterop.NODETYPE.ESDATANODETYPE_FILEITEM:
                        FileItemNode fileItemNode = highLightObj as FileItemNode;

                        // Excluded file items, and so all their children, are not highlighted.
                        if (!fileItemNode.ExcludedState)
                        {
                            entity = -1;

                            int noofChild = fileItemNode.Nodes.Count;
                            for (int i = 0; i < noofChild; i++)
                            {
                                List<System.Web.UI.Pair> selObjs = new List<System.Web.UI.Pair>(1);
                                selObjs.Add(new System.Web.UI.Pair(entity, fileItemNode.Nodes[i]));

                                DisplayHighlightEntity(selObjs);
                                // The one-pair list is only a carrier for the recursive call and
                                // is dropped after each child.
                                selObjs.Clear();
                                selObjs = null;
                            }
                           
                        }
                        break;
                    case UnifiedInterop.NODETYPE.ESDATANODETYPE_GRIDITEM:
                        DRARINIXTreeNode gridNode = highLightObj as DRARINIXTreeNode;
                        entity = -1;
                        int gridnoofChild = gridNode.Nodes.Count;
                        for (int i = 0; i < gridnoofChild; i++)
                        {
                            List<System.Web.UI.Pair> selObjs = new List<System.Web.UI.Pair>(1);
                            selObjs.Add(new System.Web.UI.Pair(entity, gridNode.Nodes[i]));

                            DisplayHighlightEntity(selObjs);
                        }
                        break;
                    case UnifiedInterop.NODETYPE.ESDATANODETYPE_POINT:
                        // As with selection, a point pair with -1 draws nothing.
                        if (entity == -1)
                            break;
                        GlUtility.ApplyVertexBeginProperty();
                        GlUtility.ApplyVertexHighlightColor();

                        DRARINIX.MelveTor.DRARINIX_CLDPointData pointData = (highLightObj.OriginalDataObject as INodeDataObject).GetEntityData(entity) as DRARINIX.MelveTor.DRARINIX_CLDPointData;

                        gl.Begin(gl.GL_POINTS);
                        gl.Vertex3d(pointData.Pnt.x, pointData.Pnt.y, pointData.Pnt.z);
                        gl.End();

                        GlUtility.ApplyVertexEndProperty();
                        break;

                    case UnifiedInterop.NODETYPE.ESDATANODETYPE_TESSELATION:
                    case UnifiedInterop.NODETYPE.ESDATANODETYPE_SURFACE_DRIVEN_PARAMETRIC:
                    case UnifiedInterop.NODETYPE.ESDATANODETYPE_CURVE_DRIVEN_PARAMETRIC:

                        switch (highLightObj.GetEntityType(entity))
                        {
                            case ENTITYTYPE.ESFACE:
                                DisplaySeltdHighltdTessEnity(obj, new float[] { 1.0f, 1.0f, 0.0f, 1.0f });
                                break;

                            case ENTITYTYPE.ESEDGE:
                                DisplayHighlightTessEdge(obj);
                                break;

                            case ENTITYTYPE.ESBODY:
                                //Selecting only the solid on selecting the CLDPart with graph name
                                DisplaySelHighLightTessBody(obj, new float[] { 1.0f, 1.0f, 0.0f, 1.0f });
                                break;

                            default:
                                break;
                        }
                        break;
                    case UnifiedInterop.NODETYPE.ENTITYNODE:
                        DisplaySeltdHighltdBodyEntity(obj, new float[] { 1.0f, 1.0f, 0.0f, 1.0f });
                        break;
                   
                    default:
                        break;

                    
                }
            }
        }

        /// <summary>
        /// Only acts in the shaded modes. It redraws the body with depth test GL_EQUAL, so only
        /// fragments that match depths already in the buffer pass, and the colour lands on the
        /// shaded surface already shown. Culling is off during the redraw so that back faces are
        /// coloured as well. Surface-driven parametric bodies draw their wire edges instead, and
        /// curve-driven ones draw nothing.
        /// </summary>
        private void DisplaySelHighLightTessBody(System.Web.UI.Pair TessPairNode, float[] Color)
        {
            if (DisplayType == ShadeMode.Shading || DisplayType == ShadeMode.ShadingWithEdges)
            {
                TesselationItemNode TessParentNode = TessPairNode.Second as TesselationItemNode;
              
                double[] cumtransform = null;

                // Only a body directly under a file item gets its cumulative transform applied
                // before drawing.
                if (TessParentNode.Parent != null && TessParentNode.Parent is FileItemNode)
                {
                    cumtransform = new double[16];
                    TessParentNode.GetTransformationCum(ref cumtransform);
                }

                // The depth function is not restored here and stays GL_EQUAL after return.
                gl.DepthFunc(gl.GL_EQUAL);                
                gl.Materialfv(gl.GL_FRONT_AND_BACK, gl.GL_AMBIENT, Color);
                gl.Disable(gl.GL_CULL_FACE);
                if (cumtransform != null)
                {
                    GlUtility.SetGLTransformationMatrix(cumtransform);
                }
                switch (TessParentNode.GetNodeType())
                {
                    case UnifiedInterop.NODETYPE.ESDATANODETYPE_TESSELATION:
                        TessParentNode.RenderAllTesselationFace();
                        break;

                    case UnifiedInterop.NODETYPE.ESDATANODETYPE_SURFACE_DRIVEN_PARAMETRIC:
                        DisplaySelectedTessWireBody(TessParentNode);
                        break;

                    case UnifiedInterop.NODETYPE.ESDATANODETYPE_CURVE_DRIVEN_PARAMETRIC:                        
                        break;
                }
                // The current matrix is reset whether or not a transform was applied, and culling
                // is turned back on.
                GlUtility.SetGLCurrentMatrix();
                gl.Enable(gl.GL_CULL_FACE);
            }
        }

        /// <summary>
        /// Draws all of a node's tessellated edges in orange at width 1.4, between the edge begin
        /// and end properties. The node's Key is converted to uint for the render call, and the
        /// line width is not reset afterwards.
        /// </summary>
        private void DisplaySelectedTessWireBody(TesselationItemNode TessNode)
        {
            GlUtility.ApplyEdgeBeginProperty();
            gl.Color4d(1.0, 0.7f, 0.0, 1.0);
            gl.LineWidth(1.4f);
            uint num = Convert.ToUInt32(TessNode.Key);
            TessNode.RenderAllTesselationEdge(num);
            GlUtility.ApplyEdgeEndProperty();
        }


        /// <summary>
        /// Draws one tessellated edge of a selected pair at width 2, then sets the width back to 1.
        /// The id goes int to uint, so in the default unchecked context -1 becomes 4294967295. An
        /// id missing from TESSELATED_EDGELIST draws nothing, and nodes that are not tessellation
        /// items are skipped.
        /// </summary>
        private void DisplaySelectedTessEdge(System.Web.UI.Pair TessPairNode)
        {
            bool val = TessPairNode.Second is TesselationItemNode;
            if (val)
            {
                TesselationItemNode TessParentNode = TessPairNode.Second as TesselationItemNode;
                uint index = (uint)(int)TessPairNode.First;

                if (TessParentNode.TESSELATED_EDGELIST.Contains(index))
                {
                    GlUtility.ApplyEdgeBeginProperty();
                    GlUtility.ApplyEdgeSelectedColor();
                    gl.LineWidth(2.0f);
                    TessParentNode.RenderTesselationEdge((uint)(int)TessPairNode.First);
                    gl.LineWidth(1.0f);
                    GlUtility.ApplyEdgeEndProperty();
                }
            }
        }

        /// <summary>
        /// Same as the selected-edge path, except that it uses the edge highlight colour.
        /// </summary>
        private void DisplayHighlightTessEdge(System.Web.UI.Pair TessPairNode)
        {
            bool val = TessPairNode.Second is TesselationItemNode;
            if (val)
            {
                TesselationItemNode TessParentNode = TessPairNode.Second as TesselationItemNode;
                uint index = (uint)(int)TessPairNode.First;

                if (TessParentNode.TESSELATED_EDGELIST.Contains(index))
                {
                    GlUtility.ApplyEdgeBeginProperty();
                    GlUtility.ApplyEdgeHighlightColor();
                    gl.LineWidth(2.0f);
                    TessParentNode.RenderTesselationEdge((uint)(int)TessPairNode.First);
                    gl.LineWidth(1.0f);
                    GlUtility.ApplyEdgeEndProperty();

                }
            }
        }

        /// <summary>
        /// Only acts in the shaded modes and for tessellation items. An id of -1 recolours every
        /// face. Any other id is drawn only if it appears in the node's face id list, so unknown
        /// ids draw nothing. Both paths use GL_EQUAL depth and no culling, so only the visible
        /// shaded surface takes the colour.
        /// </summary>
        protected void DisplaySeltdHighltdTessEnity(System.Web.UI.Pair TessPairNode, float[] Color)
        {
            if (DisplayType == ShadeMode.Shading || DisplayType == ShadeMode.ShadingWithEdges)
            {
                bool val = TessPairNode.Second is TesselationItemNode;
                if (val)
                {
                    TesselationItemNode TessParentNode = TessPairNode.Second as TesselationItemNode;
                    List<uint> faceid = TessParentNode.GetFacesIDs();
                    if ((int)(TessPairNode.First) == -1)
                    {
                        gl.DepthFunc(gl.GL_EQUAL);
                        gl.Materialfv(gl.GL_FRONT_AND_BACK, gl.GL_AMBIENT, Color);
                        gl.Disable(gl.GL_CULL_FACE);

                        TessParentNode.RenderAllTesselationFace();

                        // Culling is turned back on before the early return so the later draw
                        // state matches the normal path.
                        gl.Enable(gl.GL_CULL_FACE);
                        return;
                    }
                    if (faceid.Contains((uint)(int)(TessPairNode.First)))
                    {
                        gl.DepthFunc(gl.GL_EQUAL);
                        gl.Materialfv(gl.GL_FRONT_AND_BACK, gl.GL_AMBIENT, Color);
                        gl.Disable(gl.GL_CULL_FACE);

                        TessParentNode.RenderTesselationFace((uint)(int)(TessPairNode.First));                       

                        gl.Enable(gl.GL_CULL_FACE);
                    }
                }
            }
        }

        /// <summary>
        /// Colours a picked face of a body node, or all the body's faces for the body itself (its
        /// tag, or -1 from a file item), over the shaded model.
        /// </summary>
        private void DisplaySeltdHighltdBodyEntity(System.Web.UI.Pair BodyPairNode, float[] Color)
        {
            if (DisplayType == ShadeMode.Shading || DisplayType == ShadeMode.ShadingWithEdges)
            {
                IEntityItem bodyNode = BodyPairNode.Second as IEntityItem;
                int entityId = (int)BodyPairNode.First;
                ENTITYTYPE eEntityType = ENTITYTYPE.ESBODY;
                // A whole-body pair (-1) stays ESBODY; any other id takes the type the node
                // reports.
                if (entityId != -1)
                    eEntityType = (BodyPairNode.Second as ITreeNodeInterface).GetEntityType(entityId);
                // Only faces and whole bodies are coloured. Edges, other entity types and nodes
                // that are not IEntityItem return before any GL state is changed.
                if (bodyNode == null || (eEntityType != ENTITYTYPE.ESFACE && eEntityType != ENTITYTYPE.ESBODY))
                    return;

                gl.DepthFunc(gl.GL_EQUAL);
                gl.Materialfv(gl.GL_FRONT_AND_BACK, gl.GL_AMBIENT, Color);
                gl.Disable(gl.GL_CULL_FACE);
                // A face id colours that one face, and a body colours all its faces.
                if (eEntityType == ENTITYTYPE.ESFACE)
                    bodyNode.RenderGeoFace(entityId);
                else
                    bodyNode.ReDrawBodyFaces();
                gl.Enable(gl.GL_CULL_FACE);
            }
        }

        /// <summary>
        /// Replays each node's own draw list with blending, smoothing, point size 5 and the given
        /// ambient colour. The state is set and reset only when the list has pairs, so an empty
        /// list changes no GL state. Pairs whose node is not an IDisplayTreeNode are skipped.
        /// </summary>
        private void DisplayHighSelNodes(List<System.Web.UI.Pair> NodeList, float[] Color)
        {
            if (NodeList != null && NodeList.Count > 0)
            {
                GlUtility.BlendON();
                GlUtility.Smoothnes_ON();
                gl.PointSize(5.0f);
                gl.Materialfv(gl.GL_FRONT_AND_BACK, gl.GL_AMBIENT, Color);
            }
            foreach (System.Web.UI.Pair DataPair in NodeList)
            {
                IDisplayTreeNode MyNode = DataPair.Second as IDisplayTreeNode;
                if (MyNode != null)
                    gl.CallList(MyNode.NODE_DRAW_GLLIST);
            }
            if (NodeList != null && NodeList.Count > 0)
            {
                GlUtility.BlendOFF();
                GlUtility.Smoothnes_OFF();
                GlUtility.ResetGlPointSize();
            }
        }

        /// <summary>
        /// Adds pairs one at a time, so the toolbar update runs once for each newly added pair.
        /// </summary>
        public void AddSelectedEntity(List<System.Web.UI.Pair> selObjs)
        {
            foreach (System.Web.UI.Pair selObj in selObjs)
            {
                AddSelectedEntity(selObj);
            }
        }

        /// <summary>
        /// Pairs already present by DRARINIXPair.Contains are ignored with no toolbar update. PMI
        /// items are never stored, but they still trigger ProcessSelectionChange.
        /// </summary>
        public void AddSelectedEntity(System.Web.UI.Pair selectObj)
        {
            if (selectObj != null)
            {
                bool isAllReadySelected = DRARINIXPair.Contains(m_SelectedList, selectObj);

                if (!isAllReadySelected)
                {
                    ITreeNodeInterface nodeData = selectObj.Second as ITreeNodeInterface;
                    if (nodeData.GetNodeType() != UnifiedInterop.NODETYPE.ESDATANODETYPE_PMIITEM)
                        m_SelectedList.Add(selectObj);
                    ProcessSelectionChange();
                }
            }
        }

        /// <summary>
        /// Updates the zoom and isolate tools first. It then unchecks and disables Normal To, and
        /// enables it again only if exactly one selected entity offers a normal or axis. As a
        /// result, Normal To always ends up unchecked after any selection change.
        /// </summary>
        public void ProcessSelectionChange()
        {
            SetToolStatesInSelChange();

            string faceNormalTool = "Normal To";
            ToolbarUtility.SetToolCheckState(cameraToolbarsManager, faceNormalTool, false);
            ToolbarUtility.SetToolEnableState(cameraToolbarsManager, faceNormalTool, false);
            bool isTessFaceSelected = IsFaceNormalAvailable();
            ToolbarUtility.SetToolEnableState(cameraToolbarsManager, faceNormalTool, isTessFaceSelected);
        }

        /// <summary>
        /// Unchecks Zoom To Selection, then enables it only when at least one pair is selected.
        /// While Isolate is checked, the selection becomes the isolate set and the isolate display
        /// is refreshed at once.
        /// </summary>
        protected void SetToolStatesInSelChange()
        {
            string zoomtoSelection = "Zoom To Selection";
            string isolateTool = "Isolate";

            ToolbarUtility.SetToolCheckState(cameraToolbarsManager, zoomtoSelection, false);

            StateButtonTool isolateAutoUpdated = cameraToolbarsManager.Tools[isolateTool] as StateButtonTool;
            if (isolateAutoUpdated != null && isolateAutoUpdated.Checked)
            {
                // The live selection list is handed over, not a copy.
                m_IsolateTransparencyUI.TRANSPARENT_ENTITY = this.SelectedList;
                TRANSPERENCY = m_IsolateTransparencyUI.TRANSPERENCY;
                UpdateIsolateEntities(m_IsolateTransparencyUI.TRANSPARENT_ENTITY);
            }
            if (SelectedList == null || SelectedList.Count == 0)
            {
                ToolbarUtility.SetToolEnableState(cameraToolbarsManager, zoomtoSelection, false);
            }
            else
            {
                ToolbarUtility.SetToolEnableState(cameraToolbarsManager, zoomtoSelection, true);
            }

        }

        /// <summary>
        /// True only for a selection of exactly one pair. That pair can be a dimension or FCF, a
        /// spline-surface face that is not a sheet and has an axis, or a line strip whose curve is
        /// not a straight line. For example, two selected faces give false, and so do a sheet face
        /// or a straight line.
        /// </summary>
        private bool IsFaceNormalAvailable()
        {
            if (SelectedList != null && SelectedList.Count == 1)
            {
                bool isFaceNormalEnable = false;

                System.Web.UI.Pair highlightedPair = SelectedList[0];
                // The selected pair's node must be a DRARINIXTreeNode for its type to be read
                // here.
                switch ((highlightedPair.Second as DRARINIXTreeNode).GetNodeType())
                {
                    case UnifiedInterop.NODETYPE.ESDATANODETYPE_DIMENSION:
                    case UnifiedInterop.NODETYPE.ESDATANODETYPE_FCF:
                        isFaceNormalEnable = true;
                        break;

                    case UnifiedInterop.NODETYPE.ESDATANODETYPE_TESSELATION:
                        {
                            TesselationItemNode MyTessNode = highlightedPair.Second as TesselationItemNode;
                            int Entity = (int)highlightedPair.First;
                            ITessGeometry Myshapedata = MyTessNode.GetShapeData(Entity);
                            if (Myshapedata != null)
                            {
                                switch (Myshapedata.GetTessGeometryType())
                                {
                                    case TESSGEOMETRYTYPE.ESSPLINESURFACE:
                                        {
                                            ESTesselationFace faceTesselationItemnode = (ESTesselationFace)Myshapedata;
                                            TESSFACETYPE tessface = faceTesselationItemnode.GetFaceType(MyTessNode);
                                            if (tessface == TESSFACETYPE.TESSSHEETSURFACE)
                                            {
                                                // For a sheet surface this break leaves the geometry
                                                // switch, so the result stays false.
                                                break;
                                            }
                                            ESTesselationFace.FaceData faceData = faceTesselationItemnode.GetFaceData(MyTessNode);
                                            if (faceData.axis != null)
                                            {
                                                isFaceNormalEnable = true;
                                            }
                                        }
                                        break;
                                    case TESSGEOMETRYTYPE.ESLINESTRIP:
                                        {
                                            LineStrip WireBody = Myshapedata as LineStrip;
                                            TESSCURVETYPE curvetype = WireBody.GetCurveType(MyTessNode);
                                            if (curvetype != TESSCURVETYPE.TESSLINE)
                                            {
                                                isFaceNormalEnable = true;
                                            }
                                        }
                                        break;
                                }  
                            }
                        }
                        break;

                    default:
                        break;
                }

                return isFaceNormalEnable;
            }

            return false;
        }

        /// <summary>
        /// Removal uses the list's own equality, then refreshes the toolbar even if nothing was
        /// removed.
        /// </summary>
        public void RemoveSelectedEntity(System.Web.UI.Pair selectedObj)
        {
            m_SelectedList.Remove(selectedObj);
            ProcessSelectionChange();
        }

        /// <summary>
        /// Always refreshes the toolbar, so Zoom To Selection and Normal To end up disabled.
        /// </summary>
        public void ClearSelectedEntities()
        {
            m_SelectedList.Clear();
            ProcessSelectionChange();
        }

        /// <summary>
        /// Builds two unit directions from the plane's corners, one from top-left to bottom-left
        /// and one from top-left to top-right. The arrow node is created when the plane type
        /// changes. For a NONE plane, a zero normal removes the arrow and any other normal creates
        /// it. The arrow transform is then reset on every call, so it follows the plane as the
        /// plane moves.
        /// </summary>
        private void DrawSectionArrow(ClipPlane planeInfo)
        {
            gl.PushMatrix();
            double[] draggerLocation = planeInfo.m_PointOnPlane;
            double[] draggerLength = planeInfo.m_PlaneNormal;
            double[] refDirection1 = new double[3];
            DRARINIX.MathUtil.Vector.FindUnitVector(planeInfo.m_TopLeft, planeInfo.m_BottomLeft, refDirection1);
            double[] refDirection2 = new double[3];
            DRARINIX.MathUtil.Vector.FindUnitVector(planeInfo.m_TopLeft, planeInfo.m_TopRight, refDirection2);
            // Creating the list has no effect once the arrow exists, so a change of plane type
            // only records the new type unless the arrow was cleared.
            if (currentPlane != planeInfo.m_PlaneType)
            {
                currentPlane = planeInfo.m_PlaneType;
                CreateSectionArrowList(draggerLocation, draggerLength, refDirection1, refDirection2);
            }
            //for slicePlane, gl dont works(keep waiting) if normals are 0,0,0. So Checked for 0,0,0
            if (currentPlane == ClipPlane.PlaneType.NONE)
            {
                if ((planeInfo.m_PlaneNormal[0] == 0) && (planeInfo.m_PlaneNormal[1] == 0) && (planeInfo.m_PlaneNormal[2] == 0))
                    ClearSectionArrow();
                else
                    CreateSectionArrowList(draggerLocation, draggerLength, refDirection1, refDirection2);
            }
            // The transform is updated on every call, whether or not the arrow was just created.
            SetDraggerArrowTransMatrix(draggerLocation, draggerLength, refDirection1, refDirection2);
            gl.PopMatrix();
        }

        /// <summary>
        /// Writes the first direction, the second direction and the negated normal as rows, with
        /// the location in the fourth column and 0,0,0,1 as the last row. For example, directions
        /// (1,0,0) and (0,1,0), normal (0,0,1) and location (10,20,30) give rows [1,0,0,10],
        /// [0,1,0,20], [0,0,-1,30] and [0,0,0,1]. Without an arrow it does nothing.
        /// </summary>
        private void SetDraggerArrowTransMatrix(double[] draggerLocation, double[] draggerDirection, double[] refDirection1, double[] refDirection2)
        {
            if (m_pmiSectionArrow != null)
            {
                double[] matrix = new double[16] {refDirection1[0], refDirection1[1], refDirection1[2], draggerLocation[0] ,
                                                     refDirection2[0], refDirection2[1], refDirection2[2], draggerLocation[1],
                                                    draggerDirection[0]*-1, draggerDirection[1]*-1 , draggerDirection[2]*-1, draggerLocation[2],
                                                    0.0, 0.0, 0.0, 1.0};
                m_pmiSectionArrow.SetArrowTransFormation(matrix);
                matrix = null;
            }
        }

        /// <summary>
        /// Creates the arrow only once: a hidden PMI node of subtype SectionArrow, linked both ways
        /// with a new PMI data object. Its transform is set, its display item is built, and it is
        /// added under the first root node of the document tree and to the display nodes.
        /// </summary>
        private void CreateSectionArrowList(double[] draggerLocation, double[] draggerDirection, double[] refDirection1, double[] refDirection2)
        {
            if (m_pmiSectionArrow == null)
            {
                m_pmiSectionArrow = new DRARINIX.MelveTor.PMIItemNode();
                DRARINIX.MelveTor.PMIItemObject PMIObject = new DRARINIX.MelveTor.PMIItemObject();
                m_pmiSectionArrow.OriginalDataObject = PMIObject;
                PMIObject.TreeNodes.Add(m_pmiSectionArrow);

                m_pmiSectionArrow.SetEsDataSubtype(UnifiedInterop.ESDATASUBTYPE.SectionArrow);
                m_pmiSectionArrow.Visible = false;
                SetDraggerArrowTransMatrix(draggerLocation, draggerDirection, refDirection1, refDirection2);
                m_pmiSectionArrow.CreateDisplayItem();
                DRARINIX.LorlaLio.DRARINIXTree tmpTree = this.CADDOCUMENT.GetDocumentTree() as DRARINIX.LorlaLio.DRARINIXTree;
                tmpTree.Nodes[0].Nodes.Add(m_pmiSectionArrow);
                m_DisplayNodes.Add(m_pmiSectionArrow);
            }
        }

        /// <summary>
        /// Undoes CreateSectionArrowList. It resets currentPlane to NONE so the next real plane
        /// type recreates the arrow, then takes the node out of the display nodes and the tree,
        /// clears the highlight if the arrow was highlighted, deletes the node data and drops the
        /// field. The whole selection is cleared too, not only the arrow.
        /// </summary>
        private void ClearSectionArrow()
        {
            if (m_pmiSectionArrow != null)
            {
                this.currentPlane = ClipPlane.PlaneType.NONE;
                DRARINIX.LorlaLio.DRARINIXTree tmpTree = this.CADDOCUMENT.GetDocumentTree() as DRARINIX.LorlaLio.DRARINIXTree;
                if (m_DisplayNodes.Contains((object)m_pmiSectionArrow))
                {
                    m_DisplayNodes.Remove(m_pmiSectionArrow);
                }
                if (tmpTree.Nodes[0].Nodes.Contains(m_pmiSectionArrow))
                {
                    tmpTree.Nodes[0].Nodes.Remove(m_pmiSectionArrow);
                }
                // The highlight test builds a pair from the arrow's node id; whether it matches
                // depends on how DRARINIXPair.Contains compares pairs.
                System.Web.UI.Pair tmpPair = new System.Web.UI.Pair(m_pmiSectionArrow.m_NodeID, m_pmiSectionArrow);
                if (DRARINIXPair.Contains(m_HighlightList, tmpPair))
                {
                    this.ClearHighLightedEntities();
                }
                m_pmiSectionArrow.DeleteNodeData();
                this.m_pmiSectionArrow = null;
                this.ClearSelectedEntities();
            }
        }

        /// <summary>
        /// Deletes the first clip plane's outline list and the combined GL lists. It clears the
        /// selection and highlight first, which also updates the toolbar.
        /// </summary>
        protected void disposeGlList()
        {        
            if (m_ClipInfoFromTool.Count > 0)
            {              
                ClipPlane planeInfo = (ClipPlane)m_ClipInfoFromTool[0];
                GlUtility.DelGLListAndId(planeInfo.m_GlSecOutLineList, 1);
            }
            this.ClearSelectedEntities();
            this.ClearHighLightedEntities();

            GlUtility.DelGLListAndId(COMBINED_FACELIST_Opaque, 1);
            GlUtility.DelGLListAndId(COMBINED_FACELIST_Translucent, 1);

            // The all-faces list and the section-cap list may share the opaque list's id, and in
            // that case they are skipped so the same id is not deleted twice.
            if (COMBINED_FACELIST_All > 0 && COMBINED_FACELIST_All != COMBINED_FACELIST_Opaque)
                GlUtility.DelGLListAndId(COMBINED_FACELIST_All, 1);

            if (FACE_SEC_CAP > 0 && FACE_SEC_CAP != COMBINED_FACELIST_Opaque)
                GlUtility.DelGLListAndId(FACE_SEC_CAP, 1);

            GlUtility.DelGLListAndId(COMBINEDGRAYORHIDDENOPTID, 1);
            GlUtility.DelGLListAndId(COMBINEDEDGELIST, 1);
            GlUtility.DelGLListAndId(COMBINEDPOINTLIST, 1);
            GlUtility.DelGLListAndId(COMBINEVERTEXTLIST, 1);
        }

        /// <summary>
        /// Saves the current view under the given name on the first root node's data object. It
        /// marks that file object as modified and switches the document to MODIFIED unless it is
        /// already in that state.
        /// </summary>
        void AddNamedView(string viewName)
        {
            double[] viewMatrix = null;
            double[] viewCenter = null;
            double viewScale = 1;

            // viewCenter comes back with three entries, as the centre indexing below expects.
            GetCurrentViewDetails(out viewMatrix, out viewCenter, out viewScale);

            DRARINIX.LorlaLio.DRARINIXTree tmpTree = this.CADDOCUMENT.GetDocumentTree() as DRARINIX.LorlaLio.DRARINIXTree;
            DRARINIX.MelveTor.FileItemNode fileItemNode = tmpTree.Nodes[0] as DRARINIX.MelveTor.FileItemNode;
            DRARINIX.MelveTor.FileItemObject fileItemObject = fileItemNode.OriginalDataObject as DRARINIX.MelveTor.FileItemObject;

            fileItemObject.ISMODIFIED = true;


            DRARINIX.MelveTor.EsDataObject esDataObject = fileItemNode.GetEsDataObject();
            esDataObject.SetNamedViewDetails(viewName, viewMatrix, viewCenter[0], viewCenter[1], viewCenter[2], viewScale);

            viewMatrix = null;
            viewCenter = null;

            if ((CADDOCUMENT as IFormatDocument).DocumentState != DOCUMENTSTATE.MODIFIED)
                (CADDOCUMENT as IFormatDocument).DocumentState = DOCUMENTSTATE.MODIFIED;
        }

        /*To get the view matrix from the open gl */
        public void GetCurrentViewDetails(out double[] viewMatrix, out double[] viewCenter, out double viewScale)
        {
            // Reads the current modelview matrix from GL, which needs the control's GL context to
            // be current. GL returns it as 16 values in column-major order. The matrix mode is
            // left as MODELVIEW.
            viewMatrix = new double[16];
            gl.MatrixMode(gl.GL_MODELVIEW);
            gl.GetDoublev(gl.GL_MODELVIEW_MATRIX, viewMatrix);
            viewCenter = new double[3];
            viewCenter[0] = m_ViewportData.centX;
            viewCenter[1] = m_ViewportData.centY;
            viewCenter[2] = m_ViewportData.centZ;
            viewScale = m_ViewportData.scale;
        }

        /// <summary>
        /// Re-initialises the view grid, then adds one row per name under the Current View column,
        /// in list order and with duplicates kept. An empty list leaves only the freshly
        /// initialised grid.
        /// </summary>
        public void LoadNamedViews(List<string> viewNames)
        {
            IntializeCurrentViewGrid();
            foreach (string viewName in viewNames)
            {
                DataRow newRow = CurrentViewDataTable.NewRow();
                newRow[CurrentViewDataTable.Columns["Current View"]] = viewName;
                CurrentViewDataTable.Rows.Add(newRow);
            }
        }
        #endregion
    }
}
