/*
 * Presents one body of a loaded CAD file as a tree node that draws it through OpenGL display
 * lists, resolves picks on it and reports its bounding box. Nodes made with the copy constructor
 * share one EntityItemObject, which holds the kernel tags for the body, faces, edges and vertices
 * and the parallel lists of display list ids, so most members forward to that object and to
 * PsUtility. Faces are drawn in two passes: RenderNode draws faces, edges and vertices under the
 * cumulative transformation and can leave out faces with a stored alpha, and
 * RenderTransparentEntities draws only those faces later. Selection names are pushed as the node
 * key with each face or edge kernel tag nested inside it. The exclude and include handlers hide or
 * show the node, clear its shared display data and recompute its label and bounding box.
 */
#region Namespaces ....

using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web.UI;
using Infragistics.Win.UltraWinTree;
using Infragistics;
using DRARINIX.MathUtil;
using DRARINIX.LorlaLio;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using UnifiedInterop;
using DRARINIX.OpenGL;
using DRARINIX.Drivers;
using DRARINIX.DisplayUtility;
using DRARINIX.CybeLor.Properties;

#endregion

namespace DRARINIX.CybeLor
{
    public class EntityItemNode : DRARINIXTreeNode, IEntityItemNode, IEntityItem, ITreeNode, ITreeNodeInterface, ITreeNode1
    {
        #region Constants...
        /// <summary>
        /// OpenGL enum values under their standard names, passed as plain ints to the gl wrapper;
        /// GL_BACK and GL_FRONT_AND_BACK choose material faces, and GL_DEPTH_FUNC is the query key
        /// ReDrawTranspBodyFaces uses to save and restore the depth test.
        /// </summary>
        private const int GL_BACK = 1029;
        private const int GL_FRONT_AND_BACK = 1032;
        private const int GL_AMBIENT = 4608;
        private const int GL_SPECULAR = 4610;
        private const int GL_SHININESS = 5633;
        private const int GL_AMBIENT_AND_DIFFUSE = 5634;
        private const int GL_LIGHT_MODEL_TWO_SIDE = 2898;
        private const int GL_DEPTH_FUNC = 2932;
        private const int GL_EQUAL = 514;
        private const int GL_GREATER = 516;
        #endregion

        #region Variables...
        // Original data object linked to the each node in each file
        EntityItemObject m_OrginalEntityItemObject;
        #endregion

        #region Constructor / Destructor...
        // Default constructor
        public EntityItemNode()
        {
            // A node built this way has no data object, and nearly every member dereferences it.
            // OriginalDataObject must therefore be assigned before any rendering, naming or
            // bounding-box call. AddEntity does nothing until then.
            m_OrginalEntityItemObject = null;
        } // end - default constructor


        // Constructor
        public EntityItemNode(EntityItemNode entityItemNode)
        {
            // A null source leaves the new node without a data object, like the default
            // constructor. Otherwise the new node shares, not copies, the source's
            // EntityItemObject and registers itself in its TreeNodes list, which DeleteNodeData
            // uses as a reference count.
            if(entityItemNode != null)
            {
                m_OrginalEntityItemObject = entityItemNode.m_OrginalEntityItemObject;

                // Add this node to the Tree Nodes list of the Entity Item Object.
                m_OrginalEntityItemObject.TreeNodes.Add(this);

                // Add image to Left Items, whose tag has been copied from existing object.
                if (entityItemNode.LeftImages !=null && entityItemNode.LeftImages.Count > 0)
                    LeftImages.Add(entityItemNode.LeftImages[0]);
            }
        } // end - constructor
        #endregion

        #region Properties ...
        /// <summary>
        /// Radius stored on the shared data object. SetNodeBoundingBox recomputes it from the
        /// kernel when kernel box computation is on, and RenderAllBodyEdges passes it to edge
        /// tessellation.
        /// </summary>
        public double SPHERERADIUS
        {
            get
            {
                return m_OrginalEntityItemObject.SPHERERADIUS;
            }
        }//ends SPHERERADIUS
        #endregion

        #region Public Methods ...

        /// <summary>
        /// Deletes the Data of Node
        /// </summary>
        public void DeleteNodeData()
        {
            // Remove this node from the Tree Nodes list of the Entity Item Object.
            m_OrginalEntityItemObject.TreeNodes.Remove(this);

            // Only the last node sharing the object frees its underlying data; earlier calls just
            // unregister. Example: two nodes share an object; the first call leaves one entry and
            // keeps the data, and the second empties the list and deletes it. The field is cleared
            // either way, so a later call on this node that dereferences it throws a
            // NullReferenceException.
            if (m_OrginalEntityItemObject.TreeNodes.Count == 0)
            {
                // Delete the reference objects ...
                m_OrginalEntityItemObject.DeleteNodeObjectData();
            }

            // Reset the data ...
            m_OrginalEntityItemObject = null;
        } // end - void DeleteNodeData()

        /// <summary>
        /// Sets the ambient material for both front and back faces from the kernel color of entity
        /// id. Each 0–255 channel is scaled into 0–1 and alpha is fixed at 1, so RGB (255, 128, 0)
        /// becomes {1.0, 0.502, 0.0, 1.0}.
        /// </summary>
        public void ApplyFaceProperty(int id)
        {
            Color rgbNew = new Color();
            PsUtility.GetEntityColor(id, ref rgbNew);

            int enumFaceArray = GL_FRONT_AND_BACK;
            int enumFaceArray1 = GL_AMBIENT;
            float[] colorArray = new float[4];
            colorArray[0] = rgbNew.R / (System.Single)255;
            colorArray[1] = rgbNew.G / (System.Single)255;
            colorArray[2] = rgbNew.B / (System.Single)255;
            colorArray[3] = 1;

            gl.Materialfv(enumFaceArray, enumFaceArray1, colorArray);
        }//ends ApplyFaceProperty

        /// <summary>
        /// Returns the kernel body tag stored on the shared data object, the same value
        /// GetOriginalPSTag writes out.
        /// </summary>
        public int GetOriginalBody()
        {
            return m_OrginalEntityItemObject.m_PStag;
        }
        
        // Returns the Node Type
        public NODETYPE GetNodeType()
        {
            return m_OrginalEntityItemObject.GetNodeType();
        } //ends GetNodeType()

        /// <summary>
        /// The setter uses an as-cast, so assigning a DRARINIXItemObjects that is not an
        /// EntityItemObject stores null rather than throwing.
        /// </summary>
        public DRARINIXItemObjects OriginalDataObject
        {
            get
            {
                return m_OrginalEntityItemObject;
            }
            set
            {
                m_OrginalEntityItemObject = value as EntityItemObject;
            }
        } // ends OriginalDataObject
        
        /// <summary>
        /// The vertex tag field is passed by ref, so the utility can write vertex tags back onto
        /// the shared object, where every node sharing that object sees them.
        /// </summary>
        private void RenderAllBodyVertices()
        {
            EntityItemObject esItemObject = m_OrginalEntityItemObject;
            PsUtility.TessellateAllBodyVertices(this.GetOriginalBody(), ref esItemObject.m_PSVertexTag);
        } // ends RenderAllBodyVertices()
        
        /// <summary>
        /// Tessellates every edge of the stored body tag using the stored sphere radius, and sets
        /// no transformation of its own.
        /// </summary>
        public void RenderAllBodyEdges()
        {
            uint glId = Convert.ToUInt32(this.Key);

            EntityItemObject esItemObject = m_OrginalEntityItemObject;

            PsUtility.TessellateAllBodyEdges(esItemObject.m_PStag, esItemObject.SPHERERADIUS);
        } // ends RenderAllBodyEdges()

        /// <summary>
        /// Draws the body's face display lists under the current matrix. InstanceColor, when given,
        /// overrides the per-face kernel colors. With bRenderTranspEnt false, faces that have a
        /// stored alpha are skipped so that RenderTransparentFaces can draw them in a later pass.
        /// The GL id list and the kernel tag list are parallel, so index i in one matches index i
        /// in the other.
        /// </summary>
        private void RenderAllFaces(float[] InstanceColor, bool bRenderTranspEnt)
        {

            EntityItemObject esItemObject = m_OrginalEntityItemObject;

            // With no display lists there is nothing to draw. A length mismatch between the two
            // parallel lists would pair the wrong kernel tag with a display list. Both cases
            // return before any GL state is touched.
            if (esItemObject.m_GLFaceTag == null || esItemObject.m_GLFaceTag.Count < 1)
                return;
            if (esItemObject.m_PSFaceTag.Count != esItemObject.m_GLFaceTag.Count)
                return;

            ESDATASUBTYPE subtype = GetEsDataSubtype();
            // The root must implement ITreeNodeInterface. Its flag describes the whole tree, so
            // one transparent node sends the faces of every node under that root through the
            // two-sided lighting setup below.
            bool bHasTransparency = (this.RootNode as ITreeNodeInterface).HasTransparency;
            // Sheets and transparent roots need their back sides lit, so two-sided lighting is
            // enabled and the back material gets a white specular color with shininess 100.
            if (subtype == ESDATASUBTYPE.Sheets || bHasTransparency == true)
            {
                // Emissive, reflection, shininess ... (just like AcisView)
                gl.LightModeli(GL_LIGHT_MODEL_TWO_SIDE, 1);

                float[] whiteNotShining = new float[] { 1.0f, 1.0f, 1.0f, 1.0f };
                gl.Materialfv(GL_BACK, GL_SPECULAR, whiteNotShining);
                gl.Materiali(GL_BACK, GL_SHININESS, 100);
                whiteNotShining = null;
            }

            // Components start at -1 as a 'no color yet' marker that UpdatePrevFaceColor refuses
            // to store. The first real color therefore always differs from rgbPrevious and
            // triggers a material call.
            float[] rgbPrevious = new float[] { -1, -1, -1, 0 };
            float[] rgbNew = new float[] { -1, -1, -1, 0 };
            Color rgbTemp = new Color();
            bool bIsInstanceColorSet = false;
            bool bSetColor = false;

            List<UInt32> faceTags = esItemObject.m_GLFaceTag;
            List<int> psFaceTag = esItemObject.m_PSFaceTag;

            double value = 1;
            for (int i = 0; i < faceTags.Count; i++)
            {
                // In the opaque pass, a face for which GetFaceAlpha returns true is skipped
                // entirely, with no color change and no name push, and is left for
                // RenderTransparentFaces.
                if (bRenderTranspEnt == false && esItemObject.GetFaceAlpha(psFaceTag[i], ref value) == true)
                {
                    continue;
                }

                uint glId = faceTags[i];
                // bSetColor is reset to false at the end of this block, so the block runs for
                // every face until an instance color has been copied. After that, the instance
                // color stays current for all remaining faces and no further material calls are
                // made.
                if (bIsInstanceColorSet == false && bSetColor == false)
                {
                    bool bColor = true;
                    if (InstanceColor != null)
                    {
                        // CopyTo into the four-element rgbNew throws unless InstanceColor has at
                        // most four elements. Alpha is overwritten with 0 just below.
                        InstanceColor.CopyTo(rgbNew, 0);
                        bIsInstanceColorSet = true;
                    }
                    else
                    {
                        // The kernel color is compared, scaled to 0–1, with the channels left by
                        // the previous face; an equal color leaves bSetColor false and skips the
                        // material call. Example: two adjacent faces that are both RGB (0, 0, 255)
                        // give {0, 0, 1}, and only the first one sets the material.
                        bColor = PsUtility.GetEntityColor(psFaceTag[i], ref rgbTemp);
                        if (rgbNew[0] == rgbTemp.R / (float)255.0 && rgbNew[1] == rgbTemp.G / (float)255.0 &&
                            rgbNew[2] == rgbTemp.B / (float)255.0)
                        {
                            // Don't set the color
                            bSetColor = false;
                        }
                        else
                        {
                            rgbNew[0] = rgbTemp.R / (float)255.0;
                            rgbNew[1] = rgbTemp.G / (float)255.0;
                            rgbNew[2] = rgbTemp.B / (float)255.0;
                            bSetColor = true;
                        }
                    }

                    rgbNew[3] = 0;
                    // When the kernel has no color for the face, the node's own color is used if
                    // all of its channels are non-negative. Those channels are copied without the
                    // /255 scaling applied to kernel colors. A node color with any channel at -1
                    // leaves rgbNew as it was and makes no material call.
                    if (bColor == false && bIsInstanceColorSet == false)
                    {
                        DRARINIXColor rgb = GetColor();
                        if (rgb.Equals(rgbNew))
                        {
                            // Don't set the color
                            bSetColor = false;
                        }
                        else if (rgb.Red > -1 && rgb.Green > -1 && rgb.Blue > -1)
                        {
                            rgbNew[0] = (float)rgb.Red;
                            rgbNew[1] = (float)rgb.Green;
                            rgbNew[2] = (float)rgb.Blue;
                            bSetColor = true;
                        }
                    }
                    if (bIsInstanceColorSet || bSetColor)
                    {
                        if (!IsColorSame(rgbPrevious, rgbNew))
                        {
                            UpdatePrevFaceColor(rgbNew, ref rgbPrevious);
                            // In the opaque pass under a transparent root, ambient and diffuse are
                            // set together. Otherwise, including the transparent pass, only the
                            // ambient material changes.
                            if (bRenderTranspEnt || (!bHasTransparency))
                            {
                                gl.Materialfv(GL_FRONT_AND_BACK, GL_AMBIENT, rgbNew);
                            }
                            else
                            {
                                gl.Materialfv(GL_FRONT_AND_BACK, GL_AMBIENT_AND_DIFFUSE, rgbNew);
                            }
                        }
                    }
                    bSetColor = false;
                }

                // The face tag is pushed onto the GL name stack around its display list call, so a
                // selection hit identifies the face beneath the node key pushed by RenderNode.
                gl.PushName((uint)psFaceTag[i]);
                gl.CallList(glId);
                gl.PopName();
            }
            faceTags = null;
            psFaceTag = null;

            rgbPrevious = null;
            rgbNew = null;

            // Restores one-sided lighting for sheets once their faces are drawn.
            if (subtype == ESDATASUBTYPE.Sheets)
            {
                gl.LightModeli(GL_LIGHT_MODEL_TWO_SIDE, 0);
            }
        } // ends RenderAllFaces()

		/// <summary>
        /// Renders the transparent faces with InstanceColor.
        /// </summary>
        /// <param name="InstanceColor">The instance color.</param>
        public void RenderTransparentFaces(float[] InstanceColor)
        {
            // Second face pass: only faces with a stored alpha are drawn. Each uses an ambient and
            // diffuse material whose fourth channel SetColorToFace derives from that alpha. It
            // returns at once when the object reports no transparent faces or has no display
            // lists.
            EntityItemObject esItemObject = m_OrginalEntityItemObject;

            if (esItemObject.HasTransparentFaces == false)
                return;

            if (esItemObject.m_GLFaceTag == null || esItemObject.m_GLFaceTag.Count < 1)
                return;

            // Every channel of both arrays starts at -1. SetColorToFace updates fPrevFaceColor in
            // place across iterations. bIsInstanceColorSet is passed by ref, so an instance color
            // reaches the material on the first transparent face only, and later faces keep that
            // material, including its alpha.
            float[] FaceColor = new float[] { -1, -1, -1, -1 };
            float[] fPrevFaceColor = new float[] { -1, -1, -1, -1 };
            bool bIsInstanceColorSet = false;

            List<UInt32> faceTags = esItemObject.m_GLFaceTag;
            List<int> psFaceTag = esItemObject.m_PSFaceTag;

            for (int i = 0; i < faceTags.Count; i++)
            {
                uint origaFaceGLId = faceTags[i];

                double dFaceAlpha = 1;
                if( m_OrginalEntityItemObject.GetFaceAlpha(psFaceTag[i], ref dFaceAlpha) == true)
                {

                    bool bColorSet = SetColorToFace(psFaceTag[i], dFaceAlpha, fPrevFaceColor, InstanceColor,
                                            origaFaceGLId, ref FaceColor, ref bIsInstanceColorSet);
                    // The material changes only when SetColorToFace reports a color that differs
                    // from the last one applied, so a run of faces with the same color and alpha
                    // costs a single material call.
                    if (bColorSet)
                    {
                        gl.Materialfv(GL_FRONT_AND_BACK, GL_AMBIENT_AND_DIFFUSE, FaceColor);
                    }
                    // The face tag is pushed as a selection name for the duration of the draw, the
                    // same as in the opaque pass.
                    gl.PushName((uint)psFaceTag[i]);
                    gl.CallList(origaFaceGLId);
                    gl.PopName();
                }
            }
            faceTags = null;
            psFaceTag = null;

            fPrevFaceColor = null;
            FaceColor = null;
        }// ends RenderTransparentFaces()

        public bool HasTransparency
        {
            get
            {
                // Null-safe: a node without a data object reports no transparency instead of
                // throwing, unlike most other members.
                if (m_OrginalEntityItemObject == null)
                    return false;

                return m_OrginalEntityItemObject.HasTransparentFaces;
            }
        } //end- Transparency


        /// <summary>
        /// Writes only the first three channels, scaled from 0–255 to 0–1. FaceColor[3] keeps
        /// whatever the caller put there, and the array needs at least three elements.
        /// </summary>
        private void GetFaceColor(int fcPSTags, ref float[] FaceColor)
        {
            Color rgb = new Color();
            PsUtility.GetEntityColor(fcPSTags, ref rgb);

            FaceColor[0] = rgb.R / (System.Single)255;
            FaceColor[1] = rgb.G / (System.Single)255;
            FaceColor[2] = rgb.B / (System.Single)255;
        }

        /// <summary>
        /// Sets the color to face, of a transparent entity.
        /// </summary>
        /// <param name="fcPSTags">The FC PS tags.</param>
        /// <param name="dFaceAlpha">The face alpha.</param>
        /// <param name="fPrevFaceColor">Color of the f prev face.</param>
        /// <param name="InstanceColor">Color of the instance.</param>
        /// <param name="origaFaceGLId">The orig FA gl id.</param>
        /// <param name="FaceColor">Color of the face.</param>
        /// <param name="bIsInstanceColorSet">Is instance color set.</param>
        /// <returns></returns>
        private bool SetColorToFace(int fcPSTags, double dFaceAlpha, float[] fPrevFaceColor, float[] InstanceColor,
                            uint origaFaceGLId, ref float[] FaceColor, ref bool bIsInstanceColorSet)
        {
            // Chooses one face's color for the transparent pass and reports whether a material
            // call is needed. bSetColor is a fresh local, so the outer test depends only on
            // bIsInstanceColorSet: once an instance color has been copied, every later call
            // returns false at once.
            bool bColorSet = false;
            bool bSetColor = false;
            Color rgbTemp = new Color();
            if (bIsInstanceColorSet == false && bSetColor == false)
            {
                bool bColor = true;
                if (InstanceColor != null)
                {
                    InstanceColor.CopyTo(FaceColor, 0);
                    bIsInstanceColorSet = true;
                }
                else
                {
                    bColor = PsUtility.GetEntityColor(fcPSTags, ref rgbTemp);
                    // The kernel color counts as unchanged only when its scaled channels and the
                    // alpha already in FaceColor match the previous face. FaceColor still holds
                    // the last face's values here because the caller reuses the same array.
                    if (FaceColor[0] == rgbTemp.R / (float)255.0 && FaceColor[1] == rgbTemp.G / (float)255.0 &&
                        FaceColor[2] == rgbTemp.B / (float)255.0 && FaceColor[3] == fPrevFaceColor[3])
                    {
                        // Don't set the color
                        bSetColor = false;
                    }
                    else
                    {
                        FaceColor[0] = rgbTemp.R / (float)255.0;
                        FaceColor[1] = rgbTemp.G / (float)255.0;
                        FaceColor[2] = rgbTemp.B / (float)255.0;
                        bSetColor = true;
                    }
                }

                // Channel 3 holds one minus the stored face alpha, or 0 when that alpha is exactly
                // 1. Example: a stored alpha of 0.25 gives 0.75, and a stored alpha of 1 gives 0.
                FaceColor[3] = 0;
                if (dFaceAlpha != 1)
                {
                    FaceColor[3] = 1 - (float)dFaceAlpha;
                }
                // Falls back to the node color exactly as RenderAllFaces does, copying unscaled
                // channels only when none of them is -1.
                if (bColor == false && bIsInstanceColorSet == false)
                {
                    DRARINIXColor rgb = GetColor();
                    if (rgb.Equals(FaceColor))
                    {
                        // Don't set the color
                        bSetColor = false;
                    }
                    else if (rgb.Red > -1 && rgb.Green > -1 && rgb.Blue > -1)
                    {
                        FaceColor[0] = (float)rgb.Red;
                        FaceColor[1] = (float)rgb.Green;
                        FaceColor[2] = (float)rgb.Blue;
                        bSetColor = true;
                    }
                }
                // Returns true only when the chosen color differs from fPrevFaceColor in some
                // channel. UpdatePrevFaceColor writes into the caller's array, so the next face is
                // compared against this one.
                if (bIsInstanceColorSet || bSetColor)
                {
                    if (!IsColorSame(fPrevFaceColor, FaceColor))
                    {
                        UpdatePrevFaceColor(FaceColor, ref fPrevFaceColor);
                        bColorSet = true;
                    }
                }

            }
            bSetColor = false;
            return bColorSet;
        }

		/// <summary>
		/// A positive value sets face transparency in the kernel, and zero or a negative value
		/// removes it. The value is stored on the shared data object in both cases. The root node
		/// is then cast to FileItemNode to reset its transparency status flag, so a root of any
		/// other type makes that call throw.
		/// </summary>
		public void SetTransparency(int psID, double dTransparencyValue)
        {
            if (dTransparencyValue > 0)
            {
                PsUtility.SetFaceTransparency(psID, dTransparencyValue);
            }
            else
            {
                PsUtility.RemoveTransparency(psID);
            }
            m_OrginalEntityItemObject.SetFaceAlpha(psID, dTransparencyValue);

            (RootNode as FileItemNode).ResetTransparencyStatusFlag();

        } //ens SetTransparency()

        /// <summary>
        /// If the body itself has a transparency value, returns true without filling the list.
        /// Otherwise appends the index in m_PSFaceTag, not the tag, of each face whose kernel
        /// transparency query succeeds, and returns true when the list is non-empty. The list is
        /// appended to and never cleared, so entries already in it also make the result true.
        /// </summary>
        private bool GetTransparentFaces(ref List<int> transparentFaces)
        {
            // Is body transparent ...
            double trencparency = 0;
            if (PsUtility.GetTransparencyValue(m_OrginalEntityItemObject.m_PStag, ref trencparency))
                return true;

            EntityItemObject esItemObject = m_OrginalEntityItemObject;
            for (int i = 0; i < esItemObject.m_PSFaceTag.Count; i++)
            {
                if (PsUtility.GetTransparencyValue(esItemObject.m_PSFaceTag[i], ref trencparency))
                {
                    transparentFaces.Add(i);
                }
            }

            if (transparentFaces.Count > 0)
                return true;

            return false;
        } // ends GetTransparentFaces()


        /// <summary>
        /// Exact float comparison of all four channels; both arrays need at least four elements.
        /// Values computed the same way, such as 128/255 twice, compare equal.
        /// </summary>
        private bool IsColorSame(float[] currColor, float[] newColor)
        {
            // This method is used because we use the same memory for the color
            // values for alpha property ... hence SetEquals is not useful
            if (currColor[0] == newColor[0] &&
                currColor[1] == newColor[1] &&
                currColor[2] == newColor[2] &&
                currColor[3] == newColor[3])
            {
                return true;
            }
            return false;
        }		
		
        /// <summary>
        /// Copies only when every channel is above -1, so a color that still holds the -1 marker in
        /// any channel never becomes the previous color. The elements are written in place into the
        /// caller's array.
        /// </summary>
        private void UpdatePrevFaceColor(float[] newColor, ref float[] prevColor)
        {
            if (newColor[0] > -1 && newColor[1] > -1 && newColor[2] > -1 && newColor[3] > -1)
            {
                prevColor[0] = newColor[0];
                prevColor[1] = newColor[1];
                prevColor[2] = newColor[2];
                prevColor[3] = newColor[3];
            }
        }

		
		/// <summary>
        /// Renders the all edges.
        /// </summary>
        /// <param name="InstanceColor">Color of the instance.</param>
        /// <param name="bConsiderColor">if set to <c>true</c> [B consider color].</param>
        private void RenderAllEdges(float[] InstanceColor, bool bConsiderColor)
        {
            // Draws each edge display list with its kernel edge tag as a selection name. With
            // bConsiderColor, the edge color is the instance color, or otherwise the node color.
            // When neither applies, the new array stays at zero, which gives black. Alpha is set
            // to 1, but only RGB reaches Color3f.
            EntityItemObject esItemObject = m_OrginalEntityItemObject;
            if (esItemObject != null && esItemObject.m_GLEdgeTag != null)
            {
                // Mismatched parallel lists would pair edges with the wrong tags, so nothing is
                // drawn.
                if (esItemObject.m_PSEdgeTag.Count != esItemObject.m_GLEdgeTag.Count)
                    return;
                List<UInt32> edgeTags = esItemObject.m_GLEdgeTag;
                List<int> psEdgeTag = esItemObject.m_PSEdgeTag;

                for (int i = 0; i < edgeTags.Count; i++)
                {
                    uint glId = edgeTags[i];

                    if (bConsiderColor)
                    {
                        float[] rgb = new float[4];
                        if (InstanceColor != null)
                        {
                            InstanceColor.CopyTo(rgb, 0);
                        }
                        else
                        {
                            DRARINIXColor rgbColor = GetColor();
                            if (rgbColor.Red > -1 && rgbColor.Green > -1 && rgbColor.Blue > -1)
                            {
                                rgb[0] = (float)rgbColor.Red;
                                rgb[1] = (float)rgbColor.Green;
                                rgb[2] = (float)rgbColor.Blue;
                            }
                        }
                        rgb[3] = 1;
                        gl.Color3f(rgb[0], rgb[1], rgb[2]);
                    }
                    gl.PushName((uint)psEdgeTag[i]);
                    gl.CallList(glId);
                    gl.PopName();
                }
                edgeTags = null;
                psEdgeTag = null;
            }
        }// ends RenderAllEdges()

		
        /// <summary>
        /// Kernel ids and geometry ids are the same number here. The cast is unchecked by default,
        /// so a value above int.MaxValue wraps; for example, 4294967295 becomes -1.
        /// </summary>
        public int GetEquivalentGeomID(uint PsID)
        {
            return (int)PsID;
        }


        /// <summary>
        /// Renders the Geo face.
        /// </summary>
        /// <param name="FaceID">The face ID.(Geometry)</param>
        public void RenderGeoFace(int FaceID)
        {
            // Draws a single face under the node's cumulative transformation, without pushing a
            // selection name.
            double[] glTransformation = null;
            GetTransformationCum(ref glTransformation);

            EntityItemObject esItemObject = m_OrginalEntityItemObject;

            double dFaceAlpha = 0;
            // A positive stored alpha switches the depth test to GL_GREATER before the draw. Alpha
            // 0 or no entry keeps the current depth test.
            if(esItemObject.GetFaceAlpha(FaceID, ref dFaceAlpha) == true)
            {
                if (dFaceAlpha > 0)
                {
                    gl.DepthFunc(GL_GREATER);
                }
            }

            // GetFaceGLID maps the kernel face tag to its display list id.
            uint glId = esItemObject.GetFaceGLID(FaceID);
            GlUtility.SetGLTransformationMatrix(glTransformation);
            gl.CallList(glId);
            GlUtility.SetGLCurrentMatrix();

            glTransformation = null;

        } // ends RenderGeoFace()


        /// <summary>
        /// Renders the Geo edge.
        /// </summary>
        /// <param name="iEdgeId">The Edge Id(Geometry).</param>
        /// <param name="glTransformation">The gl transformation.</param>
        public void RenderGeoEdge(int iEdgeId, double[] glTransformation)
        {
            // Tags below 1 are ignored. A transformation supplied by the caller is used as given,
            // and only null triggers a lookup of the node's cumulative matrix. This lets
            // RenderFaceEdges compute the matrix once for all edges.
            if (iEdgeId < 1)
                return;

            EntityItemObject esItemObject = m_OrginalEntityItemObject;

            uint glId = esItemObject.GetEdgeGLID(iEdgeId);

            if (glTransformation == null)
            {
                GetTransformationCum(ref glTransformation);
            }
            GlUtility.SetGLTransformationMatrix(glTransformation);
            gl.CallList(glId);
            GlUtility.SetGLCurrentMatrix();
            glTransformation = null;

        } // ends RenderGeoEdge()

        /// <summary>
        /// Renders the Geo vertex.
        /// </summary>
        /// <param name="iVertexTag">The vertex tag.</param>
        public void RenderGeoVertex(int iVertexTag)
        {
            // The vertex is tessellated directly rather than drawn from a display list. The matrix
            // is loaded only when a cumulative transformation exists, and reset only in that same
            // case, so the two calls stay paired.
            if (iVertexTag < 1)
                return;

            double[] glTransformation = null;
            GetTransformationCum(ref glTransformation);
            if (glTransformation != null)
                GlUtility.SetGLTransformationMatrix(glTransformation);
            PsUtility.TessellateVertex(iVertexTag);
            if (glTransformation != null)
                GlUtility.SetGLCurrentMatrix();

            glTransformation = null;
        } // ends RenderGeoVertex()

        public void RenderFaceEdges(int l_iFaceTag)
        {
            // Collects the edges of the given face from the kernel and draws each one. With no
            // edges, there is no transformation lookup and no GL call.
            List<int> faceEdges = new List<int>();

            PsUtility.GetEdgeList(l_iFaceTag, ref faceEdges);

            if (faceEdges.Count < 1)
                return;

            double[] glTransformation = null;
            GetTransformationCum(ref glTransformation);

            for (int i = 0; i < faceEdges.Count; i++)
            {
                RenderGeoEdge(faceEdges[i], glTransformation);
            }
            glTransformation = null;
            faceEdges.Clear();
            faceEdges = null;
        } // ends RenderFaceEdges()


        /// <summary>
        /// Redraws the body edges.
        /// </summary>
        public void ReDrawBodyEdges()
        {
            // Replays every edge display list under the node transformation without pushing
            // selection names or setting colors, so colors come from whatever GL state the caller
            // left.
            if (m_OrginalEntityItemObject.m_GLEdgeTag == null || m_OrginalEntityItemObject.m_GLEdgeTag.Count < 1)
                return;

            double[] glTransformation = null;
            GetTransformationCum(ref glTransformation);
            GlUtility.SetGLTransformationMatrix(glTransformation);
            List<UInt32> glTags = m_OrginalEntityItemObject.m_GLEdgeTag;
            if (glTags != null)
            {
                foreach (uint id in glTags)
                {
                    GlUtility.CallList(id);
                }
            }
            GlUtility.SetGLCurrentMatrix();
            glTransformation = null;

        } // ends ReDrawBodyEdges()

        /// <summary>
        /// Redraws the body faces.
        /// </summary>
        public void ReDrawBodyFaces()
        {
            // An opaque body replays every face list in one matrix block. A body with any
            // transparent face takes the per-face path instead, so each transparent face can
            // change the depth test.
            if (m_OrginalEntityItemObject.m_GLFaceTag == null || m_OrginalEntityItemObject.m_GLFaceTag.Count < 1)
                return;

            if (HasTransparency == true)
            {
                ReDrawTranspBodyFaces();
                return;
            }

            double[] glTransformation = null;
            GetTransformationCum(ref glTransformation);
            GlUtility.SetGLTransformationMatrix(glTransformation);
            IList<UInt32> glTags = m_OrginalEntityItemObject.m_GLFaceTag;
            if (glTags != null)
            {
                foreach (uint id in glTags)
                {
                    GlUtility.CallList(id);
                }
            }
            GlUtility.SetGLCurrentMatrix();
            glTransformation = null;
        } // ends ReDrawBodyFaces()

        /// <summary>
        /// Redraws the transparent body faces.
        /// </summary>
        private void ReDrawTranspBodyFaces()
        {
            // Faces are walked in kernel tag order and drawn through GetFaceGLID. depthFunc tracks
            // the value this method last applied and starts at GL_EQUAL.
            double[] glTransformation = null;
            GetTransformationCum(ref glTransformation);
            GlUtility.SetGLTransformationMatrix(glTransformation);

            double transpValue = 0;
            EntityItemObject esItemObject = m_OrginalEntityItemObject;

            int depthFunc = GL_EQUAL;

            foreach (int psID in m_OrginalEntityItemObject.m_PSFaceTag)
            {
                bool bIsTransparent = esItemObject.GetFaceAlpha(psID, ref transpValue);

                // Save current depthfunc enum value, so that we are able
                // to change to the previous depth func after rendering
                // the transparent face
                int prevDepthFunc = gl.GetIntegerv(GL_DEPTH_FUNC);

                // Example: a face with stored alpha 0.4 sets GL_GREATER; after its draw the saved
                // function differs from GL_GREATER, so it is put back and depthFunc takes that
                // value. An opaque face whose saved function differs from depthFunc also makes a
                // DepthFunc call, which sets GL to the value it already had and brings depthFunc
                // in line.
                if (bIsTransparent && transpValue > 0)
                {
                    // Show the faces properly.
                    depthFunc = GL_GREATER;
                    gl.DepthFunc(depthFunc);
                }

                uint glId = esItemObject.GetFaceGLID(psID);
                gl.CallList(glId);

                // Set the previous depth function ...
                if (prevDepthFunc != depthFunc)
                {
                    gl.DepthFunc(prevDepthFunc);
                    depthFunc = prevDepthFunc;
                }
            }
            GlUtility.SetGLCurrentMatrix();
            glTransformation = null;
        } // ends ReDrawTranspBodyFaces()

        /// <summary>
        /// Renders the Node and his sub items.
        /// </summary>
        /// <param name="entityType">Type of the entity.</param>
        /// <param name="InstanceColor">Color of the instance.</param>
        /// <param name="bPushNodeID">if set to <c>true</c> [b push node ID].</param>
        /// <param name="bRenderTranspEnt">if set to <c>true</c> [b render transp ent].</param>
        /// <returns></returns>
        public bool RenderNode(ENTITYTYPE nEntityType, float[] InstanceColor,
                                bool bPushNodeID, bool bRenderTranspEnt)
        {
            // A hidden node draws nothing and returns true, as every other path does, so the
            // return value never signals failure.
            if (ISVISIBILE == 0)
                return true;

            ESDATASUBTYPE subtype = GetEsDataSubtype();
            // The node key must be text holding an unsigned integer, or Convert.ToUInt32 throws.
            // It becomes the outer selection name, with face and edge tags pushed inside it.
            uint glId = Convert.ToUInt32(this.Key);
            if (bPushNodeID)
                gl.PushName(glId);

            double[] glTransformation = null;
            GetTransformationCum(ref glTransformation);

            // What gets drawn depends on the data subtype. Faces draw only for Solids and Sheets.
            // Uncolored edges draw for every subtype except Curves and POINT. A body request draws
            // colored edges for Curves and vertices for POINT. Vertices draw for Solids, Sheets
            // and Curves. Example: a Curves node asked for ENTITY_FACE draws nothing but still
            // pushes and pops its name.
            switch (nEntityType)
            {
                case ENTITYTYPE.ENTITY_FACE:
                    {
                        if (subtype == ESDATASUBTYPE.Solids || subtype == ESDATASUBTYPE.Sheets)
                        {
                            GlUtility.SetGLTransformationMatrix(glTransformation);
                            RenderAllFaces(InstanceColor, bRenderTranspEnt);
                            GlUtility.SetGLCurrentMatrix();
                        }
                    }
                    break;
                case ENTITYTYPE.ENTIY_EDGE:
                    {
                        if (subtype != ESDATASUBTYPE.Curves && subtype != ESDATASUBTYPE.POINT)
                        {
                            GlUtility.SetGLTransformationMatrix(glTransformation);
                            RenderAllEdges(null, false);
                            GlUtility.SetGLCurrentMatrix();
                        }
                    }
                    break;
                case ENTITYTYPE.ENTITY_BODY:
                    {
                        if (subtype == ESDATASUBTYPE.Curves || subtype == ESDATASUBTYPE.POINT)
                        {
                            GlUtility.SetGLTransformationMatrix(glTransformation);
                            if (subtype == ESDATASUBTYPE.Curves)
                                RenderAllEdges(InstanceColor, true);
                            else
                                RenderAllBodyVertices();
                            GlUtility.SetGLCurrentMatrix();
                        }
                    }
                    break;
                case ENTITYTYPE.ENTITY_VERTEX:
                    {
                        if (subtype == ESDATASUBTYPE.Solids || subtype == ESDATASUBTYPE.Sheets ||
                            subtype == ESDATASUBTYPE.Curves)
                        {
                            GlUtility.SetGLTransformationMatrix(glTransformation);
                            RenderAllBodyVertices();
                            GlUtility.SetGLCurrentMatrix();
                        }
                    }
                    break;
            }
            if (bPushNodeID)
                gl.PopName();

            if (glTransformation != null)
            {
                glTransformation = null;
            }
            return true;
        } // ends RnderNode()

        /// <summary>
        /// Renders the transparent entities of the Node.
        /// </summary>
        /// <param name="entityType">Type of the entity.</param>
        /// <param name="InstanceColor">Color of the instance.</param>
        /// <param name="bPushNodeID">if set to <c>true</c> [b push node ID].</param>
        /// <returns></returns>
        public bool RenderTransparentEntities(ENTITYTYPE nEntityType, float[] InstanceColor,
                                        bool bPushNodeID)
        {
            // Transparent counterpart of RenderNode. Only a face request for Solids or Sheets
            // draws anything, through RenderTransparentFaces, with the same name push and matrix
            // setup. Other entity types only push and pop the node name.
            if (ISVISIBILE == 0)
                return true;

            ESDATASUBTYPE subtype = GetEsDataSubtype();
            uint glId = Convert.ToUInt32(this.Key);
            if (bPushNodeID)
                gl.PushName(glId);

            double[] glTransformation = null;
            GetTransformationCum(ref glTransformation);

            switch (nEntityType)
            {
                case ENTITYTYPE.ENTITY_FACE:
                    {
                        if (subtype == ESDATASUBTYPE.Solids || subtype == ESDATASUBTYPE.Sheets)
                        {
                            GlUtility.SetGLTransformationMatrix(glTransformation);
                            RenderTransparentFaces(InstanceColor);
                            GlUtility.SetGLCurrentMatrix();
                        }
                    }
                    break;
            }
            if (bPushNodeID)
                gl.PopName();

            if (glTransformation != null)
            {
                glTransformation = null;
            }
            return true;
        } // ends RnderNode()

        

        /// <summary>
        /// Determines whether the specified PS ID is face edge vertex.
        /// </summary>
        /// <param name="psID">The PS ID.</param>
        /// <param name="entType">Type of the ent.</param>
        /// <returns>
        /// 	<c>true</c> if the specified PS ID is face edge vertex; otherwise, <c>false</c>.
        /// </returns>
        public bool IsFaceEdgeVertex(int psID, ref ENTITYTYPE entType)
        {
            // entType is reset first, so a false return always leaves it as ENTITY_UNKNOWN. The
            // body tag itself returns false before the kernel is asked, and any kernel type other
            // than face, edge or vertex also returns false.
            entType = ENTITYTYPE.ENTITY_UNKNOWN;

            // Check whether it is body...
            if (psID == this.GetOriginalBody())
                return false;

            switch (PsUtility.GetEntityType(psID))
            {
                case ENTITYTYPE.ENTITY_FACE:
                    {
                        entType = ENTITYTYPE.ENTITY_FACE;
                        break;
                    }
                case ENTITYTYPE.ENTIY_EDGE:
                    {
                        entType = ENTITYTYPE.ENTIY_EDGE;
                        break;
                    }
                case ENTITYTYPE.ENTITY_VERTEX:
                    {
                        entType = ENTITYTYPE.ENTITY_VERTEX;
                        break;
                    }
            }

            if (entType == ENTITYTYPE.ENTITY_UNKNOWN)
                return false;

            return true;
        } // ends IsFaceEdgeVertex()


        /// <summary>
        /// /Gets the type of the entity. WO EDGES.
        /// </summary>
        /// <param name="nEntityID">The n entity ID.</param>
        /// <returns></returns>
        public ENTITYTYPE GetEntityType(int nEntityID)
        {
            // Resolution order: first a face, edge or vertex from the kernel; then the body tag,
            // reported as ENTITY_SOLID for Solids and ENTITY_BODY for Points; otherwise whatever
            // the kernel reports. A body tag of another subtype, such as Sheets, therefore gets
            // the kernel's answer.
            ENTITYTYPE entType = ENTITYTYPE.ENTITY_UNKNOWN;

            // Check whether it is face, edge or vertex
            if (IsFaceEdgeVertex(nEntityID, ref entType))
                return entType;

            if (nEntityID == m_OrginalEntityItemObject.m_PStag)
            {
                switch (GetEsDataSubtype())
                {
                    case ESDATASUBTYPE.Solids:
                        return ENTITYTYPE.ENTITY_SOLID;
                    case ESDATASUBTYPE.Points:
                        return ENTITYTYPE.ENTITY_BODY;
                }
            }

            entType = PsUtility.GetEntityType(nEntityID);
            return entType;
        } // ends GetEntityType()

		/// <summary>
        /// Computes the bounding box of others.
        /// </summary>
        /// <param name="BBoxWithoutWire">The B box without wire.</param>
        public void GetNodeBoundingBoxWithoutWire(ref Box3D BBoxWithoutWire)
        {
            // Only Solids and Sheets contribute. Wire and point bodies leave the accumulated box
            // unchanged, so callers can fold many nodes into one box by calling this on each.
            if (GetEsDataSubtype() == ESDATASUBTYPE.Solids || GetEsDataSubtype() == ESDATASUBTYPE.Sheets)
            {
                BBoxWithoutWire = Box3D.Add(GetNodeBoundingBox(), BBoxWithoutWire);
            }
        } // ends GetNodeBoundingBoxWithoutWire()

		/// <summary>
        /// Picks the position on entity.
        /// </summary>
        /// <param name="Point">The point.</param>
        /// <param name="Entity">The entity.</param>
        /// <param name="esProjectedPoint">The projected point.</param>
        /// <returns></returns>
        public bool PickPositionOnEntity(EsPoint Point, int Entity, ref EsPoint esProjectedPoint)
        {
            // Works in the body's own space. The picked point is moved by the inverse of the
            // cumulative transformation, projected onto the entity by the kernel, and the result
            // is moved back by the forward transformation. Tags below 1 return false at once.
            // esProjectedPoint is written only when the kernel finds a position, and otherwise
            // keeps its prior value.
            if (Entity < 1)
                return false;

            double[] foundPosition = new double[3];

            double[,] transformation = null;
            int l_iEntityTag = Entity;
            EsPoint refPoint = new EsPoint(Point.coord);
            transformation = GetTransformation_Cum();
            if (transformation != null)
            {
                double[,] transInv = new double[4, 4];
                Matrix4X4.GetInverseMatrix(transformation, ref transInv);
                refPoint.coord = VectorMath.Point3DTran(transInv, refPoint.coord);
                transInv = null;
            }

            bool found = PsUtility.PickPositionOnEntity(refPoint.coord, l_iEntityTag, ref foundPosition);
            if (transformation != null)
            {
                foundPosition = VectorMath.Point3DTran(transformation, foundPosition);
            }

            refPoint = null;
            transformation = null;

            if (found)
                esProjectedPoint.coord = foundPosition;

            foundPosition = null;
            return found;
        }// ends PickPositionOnEntity()

		/// <summary>
        /// Gets the entity vertex position.
        /// </summary>
        /// <param name="l_iVertexID">The i vertex ID.</param>
        /// <param name="esPosition">The es position.</param>
        /// <returns></returns>
        public bool GetVertexPosition(int l_iVertexID, ref EsPoint esPosition)
        {
            // Only vertex tags succeed. Faces, edges, the body tag and unknown tags return false
            // and leave esPosition untouched. The kernel position is in body space and is moved
            // into world space by the cumulative transformation when one exists.
            ENTITYTYPE entType = ENTITYTYPE.ENTITY_UNKNOWN;
            if (IsFaceEdgeVertex(l_iVertexID, ref entType) == false)
                return false;

            if (entType != ENTITYTYPE.ENTITY_VERTEX)
                return false;

            // Return the coordinates of vertex ...
            esPosition.coord = PsUtility.GetVertexPosition(l_iVertexID);

            double[,] transformation = GetTransformation_Cum();
            if (transformation != null)
            {
                esPosition.coord = esPosition.coord = VectorMath.Point3DTran(transformation, esPosition.coord);
            }
            return true;
        }// ends GetEntityVertexPosition()

        /// <summary>
        /// Sets the node bounding box.
        /// </summary>
        /// <param name="box">The box.</param>
        public override void SetNodeBoundingBox(Box3D box)
        {
            // Both branches store the box. With kernel box computation on, the sphere radius on
            // the shared object is also recomputed from the body, so RenderAllBodyEdges uses the
            // new radius.
            if (LoadSettings.m_PSBoxComputation)
            {
                base.SetNodeBoundingBox(box);

                m_OrginalEntityItemObject.SPHERERADIUS = PsUtility.FindSphereRadius(this.GetOriginalBody());
            }
            else
            {
                base.SetNodeBoundingBox(box);
            }
        } // ends SetNodeBoundingBox()


        /// <summary>
        /// Adds the entity.
        /// </summary>
        /// <param name="BodyId">The body id.</param>
        public void AddEntity(uint BodyId)
        {

            // Binds the node to a kernel body. The tag is stored on the shared object and
            // registered with the parent file's EsDataObject under the object's data reference id,
            // and the tree icon is replaced by one that matches the subtype. Without a data object
            // the call does nothing. A parent that is not a FileItemNode makes the cast null and
            // the call throw. A subtype other than the four listed leaves the node with no left
            // image.
            if (m_OrginalEntityItemObject != null)
            {
                m_OrginalEntityItemObject.m_PStag = (int)BodyId;

                EsDataObject esObject;
                // Add this item to EsDataObject (to store all the bodies of each file) ...
                if (Parent != null)
                {
                    esObject = (Parent as FileItemNode).GetEsDataObject();
                    if (esObject != null)
                        esObject.AddBodyId(m_OrginalEntityItemObject.GetDataRefID(), (int)BodyId);
                }

                // Set the Left image for the node ...
                ESDATASUBTYPE subtype = GetEsDataSubtype();
                LeftImages.Clear();
                switch (subtype)
                {
                    case ESDATASUBTYPE.Solids: LeftImages.Add(Resource.SolidBody);
                        break;
                    case ESDATASUBTYPE.Sheets: LeftImages.Add(Resource.SheetBody);
                        break;
                    case ESDATASUBTYPE.Curves: LeftImages.Add(Resource.WireBody);
                        break;
                    case ESDATASUBTYPE.Points: LeftImages.Add(Resource.Point);
                        break;
                }
            }
        } // ends AddEntity()
        #endregion

        #region Unified Interface Methods...

        /// <summary>
        /// These explicit interface members forward to the public or base implementations, and the
        /// unsafe ones pass the raw sbyte string pointers through unchanged.
        /// </summary>
        void IEntityItemNode.GetOriginalPSTag(ref int iPSTag)
        {
            GetOriginalPSTag(ref iPSTag);
        } // ends IEntityItemNode.GetOriginalPSTag()

		unsafe void ITreeNode.AddMetaProperty(sbyte* sAttribute, sbyte* sValue, UNITS units, VALUE_TYPE valueType)
        {
            base.AddMetaProperty(sAttribute, sValue, units, valueType);
        }

        unsafe void ITreeNode.AddInternalProperty(PROPERTY property, sbyte* sValue, UNITS units, VALUE_TYPE valueType)
        {
            base.AddInternalProperty(property, sValue, units, valueType);
        }

        unsafe void ITreeNode.SetSourceID(sbyte* sSourceID)
        {
            base.SetSourceID(sSourceID);
        }

        /// <summary>
        /// Gets the original PS tag.
        /// </summary>
        /// <param name="originalPSTag">The original PS tag.</param>
        public void GetOriginalPSTag(ref int originalPSTag)
        {
            originalPSTag = m_OrginalEntityItemObject.m_PStag;
        } // ends GetOriginalPSTag()

        /// <summary>
        /// Gets the Color of the Node.
        /// </summary>
        /// <returns></returns>
        public DRARINIXColor GetColor()
        {
            // The rendering code treats a color with any channel at -1 as meaning no node color is
            // set.
            return m_OrginalEntityItemObject.GetColor();
        } // ends ITreeNode.GetColor()

        /// <summary>
        /// Sets the color.
        /// </summary>
        /// <param name="color">The color.</param>
        public void SetColor(DRARINIXColor color)
        {
            // Get the color of entity from user and sets the same value to Object Item data ...
            m_OrginalEntityItemObject.SetColor(color);
        } // ends SetColor()

        /// <summary>
        /// Returns Entity Data Type
        /// </summary>
        /// <returns></returns>
        public ESDATATYPE GetEsDataType( )
        {
            return m_OrginalEntityItemObject.GetEsDataType();
        } // ends IEntityItemNode.GetDataSubType()

        /// <summary>
        /// Sets the Entity Data Subtype to node.
        /// </summary>
        /// <param name="subDataType"></param>
        public void SetEsDataSubtype(ESDATASUBTYPE subDataType)
        {
            // The subtype decides what RenderNode draws, which icon AddEntity chooses and whether
            // the node counts toward the wire-free bounding box. It is stored on the shared
            // object, so it changes for every node sharing that object.
            m_OrginalEntityItemObject.DataSubType = subDataType;
        } // ends IEntityItemNode.SetESDataSubType()

        public ESDATASUBTYPE GetEsDataSubtype()
        {
            return m_OrginalEntityItemObject.DataSubType;
        }

        /// <summary>
        /// Starts the tessellated copy of this entity (Save As to a tessellated format): the body
        /// node takes the entity's data subtype; the faces and edges are the kernel's. Returns
        /// the entity's visibility, which the copy takes over.
        /// </summary>
        public int ConvertToTesselationData(bool IsEdgeTessReqd_in, ref TesselationItemNode TessBodyItemNode)
        {
            TessBodyItemNode.SetEsDataSubtype(GetEsDataSubtype());
            return IsVisible();
        }

        /// <summary>
        /// Gets the value of the Properties corrspondes to given Kind
        /// </summary>
        /// <param name="name">Property Name</param>
        /// <returns></returns>
        public string GetValue(PROPERTY name)
        {
            // Returns only the first value of the property, or null when the object gives no list
            // or an empty one.
            string strValue = null;
            VALUE_TYPE valueType = VALUE_TYPE.CCVT_UNDEFINED;

            StringCollection valueList = null;
            m_OrginalEntityItemObject.GetPropertyData(name, ref valueList, ref valueType);
            if (valueList != null)
            {
                if (valueList.Count > 0)
                {
                    strValue = valueList[0];
                }
            }

            return strValue;
        } // ends GetValue()

        /// <summary>
        /// Returns the Node Name.
        /// </summary>
        /// <returns></returns>
        public string GetName()
        {
            return m_OrginalEntityItemObject.NODENAME;
        } // ends IEntityItemNode.GetName()


        /// <summary>
        /// Gets the transformed body of the Instance node. Returns the original body tag if the body is not changed.
        /// </summary>
        /// <param name="bIsbodyTransformed"></param>
        /// <returns></returns>
        public int GetTransformedBodyTag(ref bool bIsbodyTransformed)
        {
            // Without a FileItemNode parent, or when the parent has no cumulative transformation,
            // the original tag is returned and the flag stays false. Otherwise the kernel makes a
            // body transformed by the parent's cumulative matrix, with tolerance 0.01, and returns
            // its tag. The flag is true unless that tag is -1. A true flag means the caller owns a
            // new body and must delete it, as DisplayBBoxComputationAlone does.
            bIsbodyTransformed = false;
            int iBodyTag = GetOriginalBody();
            FileItemNode parentNode = Parent as FileItemNode;

            if (parentNode == null)
                return iBodyTag;

            double[,] glTransformation = parentNode.GetTransformation_Cum();
            if (glTransformation != null)
            {
                int iEntityTag = 0;
                PsUtility.TransformBody(glTransformation, iBodyTag, 0.01,
                                                    ref iEntityTag);
                if (iEntityTag != -1)
                {
                    bIsbodyTransformed = true;
                }
                return iEntityTag;
            }
            return iBodyTag;
        } // ends GetTransformedBodyTag()

        public void AddPickedDataToList(int First, int pickFilter, ref HybridDictionary Entiy_PointTable,
                                        EsPoint EntityInterSecPoint, bool IsSelectOther)
        {
            // Picks go into the table keyed by a Pair of an entity tag and this node, with the hit
            // point as the value. HybridDictionary.Add throws when an equal key is already
            // present. Example: a filter of SurfaceSingle and BodySingle with IsSelectOther false
            // adds only the face and returns.
            ENTITYTYPE entType = ENTITYTYPE.ENTITY_UNKNOWN;
            if (IsFaceEdgeVertex(First, ref entType) == false)
                return;

            bool bAddPick = false;

            switch (entType)
            {
                case ENTITYTYPE.ENTITY_FACE:
                    {
                        // Single Surface
                        if ((pickFilter & (int)PICKFILTER.SurfaceSingle) == (int)PICKFILTER.SurfaceSingle)
                        {
                            Entiy_PointTable.Add(new Pair(First, this), EntityInterSecPoint);

                            if (IsSelectOther == false)
                                return;
                        }

                        // Single Body
                        if ((pickFilter & (int)PICKFILTER.BodySingle) == (int)PICKFILTER.BodySingle)
                        {
                            Entiy_PointTable.Add(new Pair(this.GetOriginalBody(), this), EntityInterSecPoint);

                            if (IsSelectOther == false)
                                return;
                        }

                        // This step runs whenever the BodyAll bit is set. Example: SurfaceSingle
                        // and BodyAll with IsSelectOther true adds the face and then, through
                        // AddFileItemNodes, the file nodes.
                        bool bResult = ((pickFilter & (int)PICKFILTER.BodyAll) == (int)PICKFILTER.BodyAll);
                        if (bResult || (bResult && IsSelectOther == true))
                        {
                            AddFileItemNodes(ref Entiy_PointTable, this,
                                EntityInterSecPoint);
                        }
                        
                        break;
                    }
                case ENTITYTYPE.ENTIY_EDGE:
                    {
                        // An edge or vertex is added once, under its own tag, when its filter bit
                        // is set; IsSelectOther plays no part here.
                        if ((pickFilter & (int)PICKFILTER.Curve) == (int)PICKFILTER.Curve)
                        {
                            bAddPick = true;
                        }
                        break;
                    }
                case ENTITYTYPE.ENTITY_VERTEX:
                    {
                        if ((pickFilter & (int)PICKFILTER.Vertex) == (int)PICKFILTER.Vertex)
                        {
                            bAddPick = true;
                        }
                        break;
                    }
            }

            if (bAddPick)
            {
                Entiy_PointTable.Add(new Pair(First, this), EntityInterSecPoint);
            }
        } // ends AddPickedDataToList()


        /// <summary>
        /// Creates the entity items and stores in the tree node
        /// </summary>
        public void CreateDisplayItem(DRARINIXColor RootColor)
        {
            CreateDisplayItem();
        } // ends CreateDisplayItem()

        /// <summary>
        /// Creates the entity items and stores in the tree node
        /// </summary>
        public void CreateDisplayItem()
        {
            DisplayBBoxComputationAlone();
        } // ends CreateDisplayItem()

        /// <summary>
        /// Displaies the B box computation alone.
        /// </summary>
        public void DisplayBBoxComputationAlone()
        {
            // Refreshes the tree label and the bounding box. The label is the native CAD name when
            // that tree option is on and the name is non-empty, and NODENAME otherwise.
            string strNativeCADName = string.Empty;

            if (CADSettings.m_CADSettings.TreeViewOnOff.ShowNativeCADName)
                strNativeCADName = GetNativeCADName(this);

            if (string.IsNullOrEmpty(strNativeCADName))
                Text = m_OrginalEntityItemObject.NODENAME;
            else
                Text = strNativeCADName;
            
            SetNodeTextColor();

            // Kernel path: the box is measured on a transformed copy of the body, which is deleted
            // right afterwards so no temporary body is left in the kernel. The stored-box path
            // follows below.
            if (LoadSettings.m_PSBoxComputation)
            {
                bool bIsBodyCopied = false;
                int iBodyTag = GetTransformedBodyTag(ref bIsBodyCopied);
                Box3D bBox = PsUtility.GetBoundingBox(iBodyTag);
                if (bIsBodyCopied)
                    PsUtility.DeleteEntity(iBodyTag);

                SetNodeBoundingBox(bBox);
                UpdateBoundingBox(bBox);
            }
            else
            {
                // The stored box is moved by the cumulative transformation. An identity matrix
                // skips the transform, so the stored Box3D object itself is handed to
                // SetNodeBoundingBox.
                EsTransfMatrix transformation = new EsTransfMatrix(GetTransformation_Cum());
                Box3D origBBox = m_OrginalEntityItemObject.BoundingBox;
                Box3D bbox = null;
                if (transformation.ISIDENTITY)
                {
                    bbox = origBBox;
                }
                else
                {
                    Box3D movedBBox = transformation.Transform(origBBox);
                    bbox = movedBBox;
                }
                SetNodeBoundingBox(bbox);
                UpdateBoundingBox(bbox);
            }
        } // ends DisplayBBoxComputationAlone()

        /// <summary>
        /// Processes the exclude.
        /// </summary>
        public void ProcessExclude()
        {
            // The shared display data is dropped only if every node sharing the object sits under
            // an excluded file. The node is then hidden and its box replaced by an empty Box3D.
            ClearEntityObjGlMap();
            Visible = false;

            SetNodeBoundingBox(new Box3D());
            UpdateBoundingBox(new Box3D());
        } // ends ProcessExclude()

        /// <summary>
        /// Clears the entity obj gl map.
        /// </summary>
        private void ClearEntityObjGlMap()
        {
            // Don't clear the object if not all the nodes under the same
            // object are excluded ....
            EntityItemObject entityItemObject = (OriginalDataObject as EntityItemObject);
            // Example: of three sharing nodes, two are under excluded files; the count of 2 is
            // less than 3, so the map is kept. Nodes without a parent are never counted, so any
            // such node keeps the map. A parent that is not a FileItemNode makes the cast null and
            // throws.
            int excludeCount = 0;
            for (int index = 0; index < entityItemObject.TreeNodes.Count; index++)
            {
                DRARINIXTreeNode drarinixTreeNode = entityItemObject.TreeNodes[index] as DRARINIXTreeNode;
                if (drarinixTreeNode.Parent != null)
                {
                    if ((drarinixTreeNode.Parent as FileItemNode).ExcludedState)
                        excludeCount += 1;
                }
            }
            if (excludeCount == entityItemObject.TreeNodes.Count)
                entityItemObject.ClearGLPSTagMap();
        } // ends ClearEntityObjGlMap()

        /// <summary>
        /// Processes the include.
        /// </summary>
        public void ProcessInclude()
        {
            // Visibility is restored first, and then the label and bounding box are recomputed the
            // same way as on creation.
            Visible = true;

            DisplayBBoxComputationAlone();
        } // ends ProcessInclude()
        #endregion        
    }
}
