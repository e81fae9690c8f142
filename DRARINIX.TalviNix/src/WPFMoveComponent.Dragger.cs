/*
 * Drives the viewer-side dragger of the Move Component command: it places PMI arrow nodes at the
 * moved position, writes arrow drags back into the dialog fields, draws a dotted guide circle and
 * projects mouse picks into the model. SetMoveCompArrowPosition recomputes the centroid, fills
 * m_CompMovePlaneInfo.m_PointOnPlane through GetDataInSpecifiedDir or GetDataAboutCSys, then sets
 * the plane type, arrow direction and normals through CreateAxisForInSpecDir or
 * CreateAxisForAboutCSYS. DrawMoveCompArrow later reads that shared plane object, creates missing
 * arrows through CreateMoveCompArrowList and refreshes their transforms through
 * SetDraggerArrowTransMatrixMove. The two Set...UIValuesfromViewer methods turn drag deltas into
 * control values with events detached, and ClearMoveCompData removes all four arrow fields from
 * the tree, the display list and the selection.
 */
using System;
using System.Collections.Generic;
using DRARINIX.CybeLor;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using UnifiedInterop;
using DRARINIX.MelveTor;
using DRARINIX.MathUtil;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// Implements the Move Component command.
    /// </summary>
    public partial class WPFMoveComponent : CADFeatureBase, DRARINIX.EnSuiteUIUtility.IFeatureUI, DRARINIX.EnSuiteUIUtility.ICADFeature, DRARINIX.EnSuiteUIUtility.ITreeEvents
    {
        /// <summary>
        /// Method for cleaning up the move component pmi arrow data.
        /// </summary>
        private void ClearMoveCompData()
        {
            // The cast uses "as", and Nodes[0] of this tree is the root to which
            // CreateMoveCompArrowList attaches every arrow. The four blocks below undo that
            // attachment.
            DRARINIXTree drarinixTree = CADDocument.GetDocumentTree() as DRARINIXTree;
            // Each of the four arrow fields gets the same teardown: detach from the tree root,
            // drop from the display node list, clear highlights if the arrow is highlighted,
            // delete its data, null the field and clear the selection. A field that is already
            // null is skipped, so a second call does nothing.
            if (m_pmiSectionArrowX != null)
            {
                UltraTreeNode componentRootNode = drarinixTree.Nodes[0];
                if (componentRootNode.Nodes.Contains(m_pmiSectionArrowX))
                {
                    componentRootNode.Nodes.Remove(m_pmiSectionArrowX);
                }
                if (m_dispCtrl.m_DisplayNodes.Contains(m_pmiSectionArrowX))
                {
                    m_dispCtrl.m_DisplayNodes.Remove(m_pmiSectionArrowX);
                }

                // Highlight membership is tested with a Pair of the arrow's node ID and the arrow.
                // When it matches, every highlighted entity is cleared, not only this arrow.
                System.Web.UI.Pair pair = new System.Web.UI.Pair(m_pmiSectionArrowX.m_NodeID, m_pmiSectionArrowX);
                if (m_dispCtrl.HighlightedList.Contains(pair))
                {
                    m_dispCtrl.ClearHighLightedEntities();
                }
                // The field is nulled right after its data is deleted, so the next
                // DrawMoveCompArrow call rebuilds this arrow through CreateMoveCompArrowList.
                m_pmiSectionArrowX.DeleteNodeData();
                m_pmiSectionArrowX = null;
                // ClearSelectedEntities clears the whole selection, so removing any arrow also
                // drops any other selected entity.
                m_dispCtrl.ClearSelectedEntities();
            }
            if (m_pmiSectionArrowY != null)
            {
                UltraTreeNode componentRootNode = drarinixTree.Nodes[0];
                if (componentRootNode.Nodes.Contains(m_pmiSectionArrowY))
                {
                    componentRootNode.Nodes.Remove(m_pmiSectionArrowY);
                }
                if (m_dispCtrl.m_DisplayNodes.Contains(m_pmiSectionArrowY))
                {
                    m_dispCtrl.m_DisplayNodes.Remove(m_pmiSectionArrowY);
                }

                System.Web.UI.Pair pair = new System.Web.UI.Pair(m_pmiSectionArrowY.m_NodeID, m_pmiSectionArrowY);
                if (m_dispCtrl.HighlightedList.Contains(pair))
                {
                    m_dispCtrl.ClearHighLightedEntities();
                }
                m_pmiSectionArrowY.DeleteNodeData();
                m_pmiSectionArrowY = null;
                m_dispCtrl.ClearSelectedEntities();
            }
            if (m_pmiSectionArrowZ != null)
            {
                UltraTreeNode componentRootNode = drarinixTree.Nodes[0];
                if (componentRootNode.Nodes.Contains(m_pmiSectionArrowZ))
                {
                    componentRootNode.Nodes.Remove(m_pmiSectionArrowZ);
                }
                if (m_dispCtrl.m_DisplayNodes.Contains(m_pmiSectionArrowZ))
                {
                    m_dispCtrl.m_DisplayNodes.Remove(m_pmiSectionArrowZ);
                }

                System.Web.UI.Pair pair = new System.Web.UI.Pair(m_pmiSectionArrowZ.m_NodeID, m_pmiSectionArrowZ);
                if (m_dispCtrl.HighlightedList.Contains(pair))
                {
                    m_dispCtrl.ClearHighLightedEntities();
                }
                m_pmiSectionArrowZ.DeleteNodeData();
                m_pmiSectionArrowZ = null;
                m_dispCtrl.ClearSelectedEntities();
            }
            if (m_pmiMoveCompArrow != null)
            {
                UltraTreeNode componentRootNode = drarinixTree.Nodes[0];
                if (componentRootNode.Nodes.Contains(m_pmiMoveCompArrow))
                {
                    componentRootNode.Nodes.Remove(m_pmiMoveCompArrow);
                }
                if (m_dispCtrl.m_DisplayNodes.Contains(m_pmiMoveCompArrow))
                {
                    m_dispCtrl.m_DisplayNodes.Remove(m_pmiMoveCompArrow);
                }

                System.Web.UI.Pair pair = new System.Web.UI.Pair(m_pmiMoveCompArrow.m_NodeID, m_pmiMoveCompArrow);
                if (m_dispCtrl.HighlightedList.Contains(pair))
                {
                    m_dispCtrl.ClearHighLightedEntities();
                }
                m_pmiMoveCompArrow.DeleteNodeData();
                m_pmiMoveCompArrow = null;
                m_dispCtrl.ClearSelectedEntities();
            }
        }

        /// <summary>
        /// Draws starting arrow if required
        /// </summary>
        /// <param name="planeInfo">plane</param>
        /// <param name="arrDir">enum to find the direction of the pmi arrow</param>
        
        private void DrawMoveCompArrow( MoveCompPlane planeInfo, MoveCompPlane.ArrowDir arrDir)
        {
            

            // The push here is balanced by the pop at the end of the method, and both happen only
            // for Cad3DDisplayControl, so the caller's matrix stack is left unchanged.
            if (m_dispCtrl is Cad3DDisplayControl)
            {
                DRARINIX.OpenGL.gl.PushMatrix();
                
            }
     
            // The point and normal arrays are replaced below by references to the plane's own
            // arrays. Only the two reference-direction arrays are filled in place.
            double[] planePoint = new double[3];
            double[] planeNormal = new double[3];
            double[] refDirection1 = new double[3];
            double[] refDirection2 = new double[3];

            planePoint = planeInfo.m_PointOnPlane;
            planeNormal = planeInfo.m_PlaneNormal;
            // refDirection1 is the unit vector from the plane's top-left corner to its bottom-left
            // corner, whatever the arrow direction.
            MathUtil.Vector.FindUnitVector(planeInfo.m_TopLeft, planeInfo.m_BottomLeft, refDirection1);
            // refDirection2 runs from top-left to top-right for these three directions and the
            // other way for AlongRef. For any other direction it stays at the zeros it was
            // allocated with.
            if (arrDir == MoveCompPlane.ArrowDir.AlongNormal || arrDir == MoveCompPlane.ArrowDir.AlongRefDir ||  arrDir == MoveCompPlane.ArrowDir.AlongNormalXRef)
            {
                MathUtil.Vector.FindUnitVector(planeInfo.m_TopLeft, planeInfo.m_TopRight, refDirection2);
            }


            if (arrDir == MoveCompPlane.ArrowDir.AlongRef)
            {
                MathUtil.Vector.FindUnitVector(planeInfo.m_TopRight, planeInfo.m_TopLeft, refDirection2);
            }

            //Create arrows
            if (planeInfo.m_PlaneType == MoveCompPlane.PlaneType.XYPlane)
            {
                // On an XY plane, each axis arrow is created only while its field is null and only
                // when arrDir names that axis, so one call creates at most one arrow. AlongRef
                // maps to X, AlongRefDir to Y and AlongNormal to Z.
                if (m_pmiSectionArrowX == null)
                {
                    if (arrDir == MoveCompPlane.ArrowDir.AlongRef)
                    {
                        CreateMoveCompArrowList(ref m_pmiSectionArrowX, arrDir, planePoint, refDirection2, refDirection1, planeNormal);
                    }
                }

                if (m_pmiSectionArrowY == null)
                {
                    if (arrDir == MoveCompPlane.ArrowDir.AlongRefDir)
                    {
                        CreateMoveCompArrowList(ref m_pmiSectionArrowY, arrDir, planePoint, refDirection1, planeNormal, refDirection2);
                    }
                }

                if (m_pmiSectionArrowZ == null)
                {
                    if (arrDir == MoveCompPlane.ArrowDir.AlongNormal)
                    {
                        CreateMoveCompArrowList(ref m_pmiSectionArrowZ, arrDir, planePoint, planeNormal, refDirection1, refDirection2);
                    }
                }
            }
            
            else
            {

                // Planes other than XY use a single arrow, and it is created only for
                // AlongNormalXRef, the direction CreateAxisForInSpecDir sets.
                if (m_pmiMoveCompArrow == null && arrDir == MoveCompPlane.ArrowDir.AlongNormalXRef)
                {
                    CreateMoveCompArrowList(ref m_pmiMoveCompArrow, arrDir, planePoint, planeNormal, refDirection2, refDirection1);
                }
            }

            // The transform is refreshed on every call, including right after creation, with the
            // same argument order that was used at creation. If the matching arrow field is null,
            // for example an XY arrow while a YZ plane is active, SetDraggerArrowTransMatrixMove
            // just returns.
            if (arrDir == MoveCompPlane.ArrowDir.AlongRef)
                SetDraggerArrowTransMatrixMove(m_pmiSectionArrowX, planePoint, refDirection2, refDirection1, planeNormal);

            if (arrDir == MoveCompPlane.ArrowDir.AlongRefDir)
                SetDraggerArrowTransMatrixMove(m_pmiSectionArrowY, planePoint, refDirection1, planeNormal, refDirection2);

            if (arrDir == MoveCompPlane.ArrowDir.AlongNormal)
                SetDraggerArrowTransMatrixMove(m_pmiSectionArrowZ, planePoint, planeNormal, refDirection1, refDirection2);

            if (arrDir == MoveCompPlane.ArrowDir.AlongNormalXRef)
                SetDraggerArrowTransMatrixMove(m_pmiMoveCompArrow, planePoint, planeNormal, refDirection2, refDirection1);

            if (m_dispCtrl is Cad3DDisplayControl)
            {
                DRARINIX.OpenGL.gl.PopMatrix();
                
            }
        }



        /// <summary>
        /// Creates org coord drag plane arrows.
        /// </summary>
        /// <param name="pmiArrow"> pmi item node</param>
        /// <param name="draggerLocation">  draggerLocation</param>
        /// <param name="draggerDirection"> draggerDirection</param>
        /// <param name="refDirection1">    refDirection1</param>
        /// <param name="refDirection2">    refDirection2</param>

        private void CreateMoveCompArrowList(ref PMIItemNode pmiArrow,MoveCompPlane.ArrowDir ArrowDir, double[] draggerLocation, double[] draggerDirection, double[] refDirection1, double[] refDirection2)
        {
            // This method does nothing when the arrow already exists. Because the node is passed
            // by ref, a new node is written straight into the caller's field.
            if (pmiArrow == null)
            {
                
                    // The node and its data object point at each other: the node is set as the
                    // object's original data, and the node is added to the object's TreeNodes.
                    pmiArrow = new PMIItemNode();
                    PMIItemObject dataObject = new PMIItemObject();
                    pmiArrow.OriginalDataObject = dataObject;
                    dataObject.TreeNodes.Add(pmiArrow);
                    pmiArrow.SetEsDataSubtype(UnifiedInterop.ESDATASUBTYPE.PMI_VIEW_ANCHOR);
                    // The arrow starts hidden and is typed as a PMI view anchor.
                    pmiArrow.Visible = false;

                    
                    pmiArrow.Direction = ArrowDir;
                    // The initial transform is set here. The node also keeps a reference to the
                    // shared m_CompMovePlaneInfo, so later edits to that plane object are visible
                    // through the node.
                    SetDraggerArrowTransMatrixMove(pmiArrow, draggerLocation, draggerDirection, refDirection1, refDirection2);
                    pmiArrow.m_MoveCompPlane = m_CompMovePlaneInfo;


                    #region -----------------------CoreProfile Code----------------------
                    // Both core-profile control types are accepted here, but the cast below is
                    // always to CoreProfileGLControl. The MVP matrix is ModelView times
                    // Projection, which is OpenTK's row-vector order.
                    if (m_dispCtrl is DRARINIX.CybeLor.Cad3DCoreProfileGLControl ||
                        m_dispCtrl is DRARINIX.DisplayComponent.CoreProfileGLControl)
                    {
                        CoreProfileDisplayUtility.CoreProfileUtility.ShaderInputs shaderInputs = new CoreProfileDisplayUtility.CoreProfileUtility.ShaderInputs();
                        shaderInputs.mvpMat = (m_dispCtrl as DRARINIX.DisplayComponent.CoreProfileGLControl).ModelViewMatrix * (m_dispCtrl as DRARINIX.DisplayComponent.CoreProfileGLControl).ProjectionMatrix;
                        shaderInputs.viewport = new OpenTK.Vector4(0, 0, m_dispCtrl.Width, m_dispCtrl.Height);
                        shaderInputs.shaderList = (m_dispCtrl as DRARINIX.DisplayComponent.CoreProfileGLControl).ShaderList;

                        CoreProfileDisplayUtility.CCEGLRenderData renderData = (m_dispCtrl.CADRenderer as ICADGL4Operations).DocumentGLRenderTable as CoreProfileDisplayUtility.CCEGLRenderData;

                        // GL instance data is bound with the PMI shader program from the control's
                        // shader list and the document's GL render table.
                        pmiArrow.SetInstanceGLData(null, shaderInputs.shaderList, shaderInputs.shaderList[ShaderProgramCategory.PMI], ref renderData, new float[] { 0, 0, 0, 1});
                    }
                    #endregion

                    ((LorlaLio.DRARINIXTree)CADDocument.GetDocumentTree()).Nodes[0].Nodes.Add(pmiArrow);
                    // These are the same two places, the tree root and the display node list, from
                    // which ClearMoveCompData removes the arrow again.
                    m_dispCtrl.m_DisplayNodes.Add(pmiArrow);
                
                

            }

           
        }


        // Sets the Transformation for the Arrows...
        /// <summary>Sets the transformation of dragger arrow as per its coordinate system.</summary>
        /// <param name="pmiArrow">  pmi item node</param>
        /// <param name="draggerLocation">  draggerLocation</param>
        /// <param name="draggerDirection"> draggerDirection</param>
        /// <param name="refDirection1">    refDirection1</param>
        /// <param name="refDirection2">    refDirection2</param>
        protected void SetDraggerArrowTransMatrixMove(PMIItemNode pmiArrow, double[] draggerLocation, 
        double[] draggerDirection, double[] refDirection1, double[] refDirection2)
        {
            // A null arrow is ignored without error, which lets DrawMoveCompArrow pass fields that
            // were never created.
            if (pmiArrow == null)
            { return; }

            // Read as four rows, the matrix holds refDirection1, refDirection2 and the negated
            // dragger direction as axes, with the location in the last column. For example,
            // location (5,0,0), direction (0,0,1), ref1 (1,0,0) and ref2 (0,1,0) give rows
            // [1,0,0,5], [0,1,0,0], [0,0,-1,0] and [0,0,0,1].
            double[] transf = new double[16]; 
            transf[0] = refDirection1[0]; 
            transf[1] = refDirection1[1]; 
            transf[2] = refDirection1[2]; 
            transf[3] = draggerLocation[0];

            transf[4] = refDirection2[0];
            transf[5] = refDirection2[1];
            transf[6] = refDirection2[2];
            transf[7] = draggerLocation[1]; 
            // The CreateAxis methods store plane normals already negated. Negating again here
            // makes the third axis point along the original coordinate-system normal or specified
            // direction.
            transf[8] = draggerDirection[0] * -1; 
            transf[9] = draggerDirection[1] * -1; 
            transf[10] = draggerDirection[2] * -1; 
            transf[11] = draggerLocation[2]; 
            transf[12] = 0;
            transf[13] = 0;
            transf[14] = 0; 
            transf[15] = 1;

            pmiArrow.SetArrowTransFormation(transf);

            // Setting transf to null only drops the local reference. The array has already been
            // handed to SetArrowTransFormation.
            transf = null;
        }



        /// <summary>
        /// This method Sets the MoveCompArrowPosition 
        /// </summary>
        /// <param name="selNode">selected node</param>

        private void SetMoveCompArrowPosition(FileItemNode selNode)
        {
            // A boxLength of zero stops the whole update, so no plane data, centroid or axes are
            // recomputed.
            if (boxLength == 0)
            {
                return;
            }

            // Clearing this flag makes DrawDottedCircle_ImmediateMode recompile its display list
            // on the next draw instead of replaying the old circle.
            if (m_CompMovePlaneInfo != null)
            {
                m_CompMovePlaneInfo.m_bISVAOCreated = false;
            }

            // ConvFactor and m_cog are refreshed before either Get... method runs, because both
            // read them when they compute m_PointOnPlane.
            ConvFactor = CADDocument.GetDisplayConverFactor();
            m_cog = GetCentroid(selNode);


            //For about coordinate system: Here origin of the arrow is based on x,y,z values provided.
            if (m_CompMovePlaneInfo == null)
            {
                m_CompMovePlaneInfo = new MoveCompPlane();
            }
            //Here origin of the arrow is a specified point
            DisplacementVector displacement = new DisplacementVector();
            // Unset nullable flags count as false, so the specified-direction sub-option is used
            // unless the about-CSYS flag is set.
            TRANSFORMTYPE MoveOrRotate = isInAboutCSys.GetValueOrDefault() ? GetSubOptionType() : GetSubOptionType_InSpecifiedDirection();
            // When both flags are true, the specified-direction path wins. The displacement filled
            // by either call is not read again in this method. Each call writes its result into
            // m_CompMovePlaneInfo.
            if (isInSpecDirection.GetValueOrDefault())
            {
                GetDataInSpecifiedDir(ref displacement, MoveOrRotate);
            }
            else if (isInAboutCSys.GetValueOrDefault())
            {
                GetDataAboutCSys(ref displacement, MoveOrRotate);
            }
             

            // With the specified-direction flag set but m_SpecifiedDir null, control falls through
            // to the about-CSYS test, so the about-CSYS axis can still be built.
            if (isInSpecDirection.GetValueOrDefault() && m_SpecifiedDir != null)
            {
                CreateAxisForInSpecDir();
            }
            else if(isInAboutCSys.GetValueOrDefault())
            {
                CreateAxisForAboutCSYS();
            }
        }

        /// <summary>
        /// Reads the X, Y and Z displacement boxes into displacement, then sets the arrow anchor:
        /// the centroid offset by the displacement for a move, or a pivot point for a rotation. It
        /// also sets m_CSysNorDir and m_CSysRefDir, which CreateAxisForAboutCSYS reads.
        /// </summary>
        private void GetDataAboutCSys(ref DisplacementVector displacement, TRANSFORMTYPE MoveOrRotate)
        {
            try
            {
                // double.Parse uses the current culture. Text that cannot be parsed is reset to
                // "0" and leaves that displacement component unchanged.
                displacement.xDisplacement = double.Parse(ccecomptransfdispXEditBox.Text);
            }
            catch
            {
                ccecomptransfdispXEditBox.Text = "0";
            }
            try
            {
                displacement.yDisplacement = double.Parse(ccecomptransfdispYEditBox.Text);
            }
            catch
            {
                ccecomptransfdispYEditBox.Text = "0";
            }
            try
            {
                displacement.zDisplacement = double.Parse(ccecomptransfdispZEditBox.Text);
            }
            catch
            {
                this.ccecomptransfdispZEditBox.Text = "0";
            }
            // For a move without a reference coordinate system, the displacement is added to the
            // centroid along world axes. For example, centroid (1,2,3) and displacement (4,0,-1)
            // give (5,2,2).
            if (MoveOrRotate == TRANSFORMTYPE.Translation)
            {
                if (refCsysNode == null)
                {
                    m_CompMovePlaneInfo.m_PointOnPlane[0] = m_cog[0] + displacement.xDisplacement;
                    m_CompMovePlaneInfo.m_PointOnPlane[1] = m_cog[1] + displacement.yDisplacement;
                    m_CompMovePlaneInfo.m_PointOnPlane[2] = m_cog[2] + displacement.zDisplacement;

                    // Nulling both directions tells CreateAxisForAboutCSYS to fall back to the
                    // world -Z normal and X reference.
                    m_CSysNorDir = null;
                    m_CSysRefDir = null;
                }
                else
                {
                    // With a reference coordinate system, the three axes come from its transformed
                    // normal and reference directions. The third axis is their cross product,
                    // normal × ref.
                    EsVector dir = this.refCsysNode.GetTransformedNormalDirection();
                    EsVector refDir = this.refCsysNode.GetTransformedRefDirection();
                    m_CSysNorDir = new double[] { dir.i, dir.j, dir.k };
                    m_CSysRefDir = new double[] { refDir.i, refDir.j, refDir.k }; ;

                    double[] m_CSysXNorcDir = VectorMath.VectorCross(m_CSysNorDir, m_CSysRefDir);

                    // Each coordinate adds the ref axis scaled by dx, the normal × ref axis scaled
                    // by dy and the normal scaled by dz. For example, with axes (0,0,1), (1,0,0) and
                    // (0,1,0), the point becomes the centroid plus (dx, dy, dz).
                    m_CompMovePlaneInfo.m_PointOnPlane[0] = m_cog[0] + m_CSysRefDir[0] * displacement.xDisplacement + m_CSysXNorcDir[0] * displacement.yDisplacement + m_CSysNorDir[0] * displacement.zDisplacement;
                    m_CompMovePlaneInfo.m_PointOnPlane[1] = m_cog[1] + m_CSysRefDir[1] * displacement.xDisplacement + m_CSysXNorcDir[1] * displacement.yDisplacement + m_CSysNorDir[1] * displacement.zDisplacement;
                    m_CompMovePlaneInfo.m_PointOnPlane[2] = m_cog[2] + m_CSysRefDir[2] * displacement.xDisplacement + m_CSysXNorcDir[2] * displacement.yDisplacement + m_CSysNorDir[2] * displacement.zDisplacement;

                }
            }
            else
            {
                // For a rotation without a reference coordinate system, the axes become world Z
                // and X, and the anchor moves to a new zero point, the world origin, not the
                // centroid.
                if (refCsysNode == null)
                {
                    m_CSysNorDir = new double[] { 0, 0, 1 };
                    m_CSysRefDir = new double[] { 1, 0, 0 };
                    double[] m_CSysXNorcDir = VectorMath.VectorCross(m_CSysNorDir, m_CSysRefDir);

                    double[] m_TempvecPlaneBase0 = new double[3];
                    m_CompMovePlaneInfo.m_PointOnPlane = m_TempvecPlaneBase0;

                    m_CompMovePlaneInfo.m_bIsRotation = true;
                    return;
                }
                else 
                {
                    EsVector dir = this.refCsysNode.GetTransformedNormalDirection();
                    EsVector refDir = this.refCsysNode.GetTransformedRefDirection();
                    m_CSysNorDir = new double[] { dir.i, dir.j, dir.k };
                    m_CSysRefDir = new double[] { refDir.i, refDir.j, refDir.k }; ;

                    double[] m_CSysXNorcDir = VectorMath.VectorCross(m_CSysNorDir, m_CSysRefDir);

                    // For a rotation about a reference coordinate system, the anchor is that
                    // system's transformed location.
                    double[] tempCoord1 = refCsysNode.GetTransformedLocation().coord;

                    m_CompMovePlaneInfo.m_PointOnPlane = tempCoord1;
                    m_CompMovePlaneInfo.m_bIsRotation = true;
                }
            }
        }
        /// <summary>
        /// This method Creates the AboutCSYS Arrow
        /// </summary>
        private void CreateAxisForAboutCSYS()
        {

            // The about-CSYS dragger always uses an XY plane with the Z (AlongNormal) arrow as the
            // current direction.
            m_CompMovePlaneInfo.m_PlaneType = MoveCompPlane.PlaneType.XYPlane;

            m_CompMovePlaneInfo.m_ArrowDir = MoveCompPlane.ArrowDir.AlongNormal;

            // Without coordinate-system directions, the plane normal is (0,0,-1) with reference
            // (1,0,0). Otherwise it is the negated CSYS normal with the CSYS reference. In both
            // cases the arrow transform flips the normal back.
            if (m_CSysNorDir == null)
            {
                m_CompMovePlaneInfo.m_PlaneNormal = new double[3] { 0, 0, -1 };
                m_CompMovePlaneInfo.m_ClipFaceRefDir = new double[3] { 1, 0, 0 };

            }
            else
            {
                m_CompMovePlaneInfo.m_PlaneNormal = new double[3] { -m_CSysNorDir[0], -m_CSysNorDir[1], -m_CSysNorDir[2] };
                m_CompMovePlaneInfo.m_ClipFaceRefDir = m_CSysRefDir;
            }

            // The clip-face normal refers to the same array as the plane normal, so changing one
            // changes the other.
            m_CompMovePlaneInfo.m_ClipFaceNormal = m_CompMovePlaneInfo.m_PlaneNormal;
            double rotationangle = 0;
            m_CompMovePlaneInfo.m_bIsRotation = false;
            double rotationAngleX = 90;
            double rotationAngleY = 90;
            // TransformMoveCompPlane gets an angle of 0 and two further angles of 90, in this
            // order.
            TransformMoveCompPlane(m_CompMovePlaneInfo, rotationangle, rotationAngleX, rotationAngleY);

        }
        /// <summary>
        /// This method sets the UI Values from ViewerValues
        /// </summary>
        /// <param name="val"> double,points x</param>
        private void SetAboutCSysUIValuesfromViewer(double val)
        {
            // Events are detached so that setting the boxes and the spin control does not fire
            // their handlers. MoveValue_ValueChanged is then called once, explicitly, before the
            // events are reattached.
            UnSubscribeEvents();
            TRANSFORMTYPE MoveOrRotate = isInAboutCSys.GetValueOrDefault() ? GetSubOptionType() : GetSubOptionType_InSpecifiedDirection();
            if (MoveOrRotate == TRANSFORMTYPE.Translation)
            {
                if (Dir == MoveCompPlane.ArrowDir.AlongRef)
                {
                    ccecomptransfdispXEditBox.Text = Convert.ToString(Convert.ToDouble(ccecomptransfdispXEditBox.Text) + val);

                }
                if (Dir == MoveCompPlane.ArrowDir.AlongRefDir)
                {
                    ccecomptransfdispYEditBox.Text = Convert.ToString(Convert.ToDouble(ccecomptransfdispYEditBox.Text) + val);
                }
                if (Dir == MoveCompPlane.ArrowDir.AlongNormal)
                {
                    ccecomptransfdispZEditBox.Text = Convert.ToString(Convert.ToDouble(ccecomptransfdispZEditBox.Text) + val);

                }
            }
            else if ((MoveOrRotate == TRANSFORMTYPE.RotationX) || (MoveOrRotate == TRANSFORMTYPE.RotationY) || (MoveOrRotate == TRANSFORMTYPE.RotationZ))
            {
                // In this mode the rotation delta is subtracted from the spin value, while
                // SetInSpecDirUIValuesfromViewer adds it.
                double newAngle = Convert.ToDouble(rotateSpinCtrl.Value) - val;

                CCEANGULARUNITS displayAngularUnit = CADDocument.GetDocumentAngularDisplayUnit();
                // The angle is wrapped by at most one full turn. 370 becomes 10 and -365 becomes
                // -5, values within ±360 stay as they are, and 800 becomes only 440. Units other
                // than degrees and radians are not wrapped.
                if (displayAngularUnit == CCEANGULARUNITS.drarinixANGULAR_DEGREE)
                {
                    if (newAngle > 360)
                    {
                        newAngle -= 360;
                    }
                    else if (newAngle < -360)
                    {
                        newAngle += 360;
                    }
                }
                else if (displayAngularUnit == CCEANGULARUNITS.drarinixANGULAR_RADIAN)
                {
                    if (newAngle > 2 * Math.PI)
                    {
                        newAngle -= 2 * Math.PI;
                    }
                    else if (newAngle < (-2 * Math.PI))
                    {
                        newAngle += 2 * Math.PI;
                    }
                }
                this.rotateSpinCtrl.Value = newAngle;
              
            }
            MoveValue_ValueChanged();
            SubscribeEvents();
        }


        /// <summary>
        /// This Method gets the Data in Specified directions
        /// </summary>
        /// <param name="displacement">  displacement vector </param>
        /// <param name="MoveOrRotate">transform type MoveOrRotate </param>
        private void GetDataInSpecifiedDir(ref DisplacementVector displacement, TRANSFORMTYPE MoveOrRotate)
        {
            // For a move, the spin value is divided by ConvFactor and used as the same scalar for
            // all three components, so the anchor is the centroid plus m_SpecifiedDir times that
            // scalar. For example, value 20, ConvFactor 2, direction (0,1,0) and centroid (1,1,1)
            // give (1,11,1).
            if (MoveOrRotate == TRANSFORMTYPE.SpecifiedDir_Translation)
            {
                ConvFactor = CADDocument.GetDisplayConverFactor();
                try
                {
                    // The ref parameter is replaced with a new vector, so the caller's variable is
                    // overwritten as well.
                    displacement = new DisplacementVector();
                    double value = (double)drarinixSprcDirTranslateSpinCtrl.Value;
                    displacement.xDisplacement = displacement.yDisplacement = displacement.zDisplacement = value / ConvFactor;
                }
                catch
                {
                    // If reading or converting the spin value throws, the spin is reset to 0 and
                    // the new vector keeps its default components.
                    this.drarinixSprcDirTranslateSpinCtrl.Value = 0 ;
                }

                m_CompMovePlaneInfo.m_PointOnPlane[0] = m_cog[0] + m_SpecifiedDir[0] * displacement.xDisplacement;
                m_CompMovePlaneInfo.m_PointOnPlane[1] = m_cog[1] + m_SpecifiedDir[1] * displacement.yDisplacement;
                m_CompMovePlaneInfo.m_PointOnPlane[2] = m_cog[2] + m_SpecifiedDir[2] * displacement.zDisplacement;

            }
            else if (MoveOrRotate == TRANSFORMTYPE.SpecifiedDir_Rotation)
            {
                // For a rotation, the anchor is the start point held by the specified-direction
                // control. Other transform types leave the plane untouched.
                m_CompMovePlaneInfo.m_PointOnPlane = MoveCompSpecDirDirectionCtrl.m_FlipArowStPnt;
            }
        }

        /// <summary>
        /// This method creates the Axis for InSpecifiedDirections Arrow
        /// </summary>
        private void CreateAxisForInSpecDir()
        {

            // A YZ plane with AlongNormalXRef sends DrawMoveCompArrow to the single
            // m_pmiMoveCompArrow and not to the three axis arrows.
            m_CompMovePlaneInfo.m_PlaneType = MoveCompPlane.PlaneType.YZPlane;
    
            m_CompMovePlaneInfo.m_ArrowDir = MoveCompPlane.ArrowDir.AlongNormalXRef;

            /*For creating Pmi Arrow*/
            m_CompMovePlaneInfo.m_PlaneNormal = new double[3] { -m_SpecifiedDir[0], -m_SpecifiedDir[1], -m_SpecifiedDir[2] };
            // The plane normal set above is the negated specified direction, which the arrow
            // transform negates back. The clip-face normal refers to the same array.
            m_CompMovePlaneInfo.m_ClipFaceNormal = m_CompMovePlaneInfo.m_PlaneNormal;
            // The reference direction is taken from m_Ref_SpecifiedDir and not derived from the
            // normal.
            m_CompMovePlaneInfo.m_ClipFaceRefDir = m_Ref_SpecifiedDir;
            double rotationangle = 0, rotationAngleX = 90, rotationAngleY = 90;
            m_CompMovePlaneInfo.m_bIsRotation = false;

            TransformMoveCompPlane(m_CompMovePlaneInfo, rotationangle, rotationAngleX, rotationAngleY);
        }

        /// <summary>
        /// This method sets the UI Values from ViewerValues
        /// </summary>
        /// <param name="val">double, points x</param>

        private void SetInSpecDirUIValuesfromViewer(double val)
        {
            // Handlers are detached while the spin controls are written.
            // MoveCompSpecDirDirectionCtrl_ValueChanged runs once explicitly at the end, and then
            // they are reattached.
            UnSubscribeEvents();
            TRANSFORMTYPE MoveOrRotate = isInAboutCSys.GetValueOrDefault() ? GetSubOptionType() : GetSubOptionType_InSpecifiedDirection();
            if (MoveOrRotate == TRANSFORMTYPE.SpecifiedDir_Translation)
            {

                 
                // The anchor moves along m_SpecifiedDir by val converted with ConvFactor, while
                // the spin control below takes val unconverted. For example, ConvFactor 2, val 4
                // and direction (1,0,0) move the anchor x by 2 and raise the spin by 4.
                m_CompMovePlaneInfo.m_PointOnPlane[0] = m_CompMovePlaneInfo.m_PointOnPlane[0] + m_SpecifiedDir[0] * val / ConvFactor;
                m_CompMovePlaneInfo.m_PointOnPlane[1] = m_CompMovePlaneInfo.m_PointOnPlane[1] + m_SpecifiedDir[1] * val / ConvFactor;
                m_CompMovePlaneInfo.m_PointOnPlane[2] = m_CompMovePlaneInfo.m_PointOnPlane[2] + m_SpecifiedDir[2] * val / ConvFactor;

            }
            if (MoveOrRotate == TRANSFORMTYPE.SpecifiedDir_Translation)
            {
                this.drarinixSprcDirTranslateSpinCtrl.Value = Convert.ToDouble(drarinixSprcDirTranslateSpinCtrl.Value) + val;

            }
            else if (MoveOrRotate == TRANSFORMTYPE.SpecifiedDir_Rotation)
            {
                // The rotation delta is added here, and the result is wrapped by at most one full
                // turn in degrees or radians, as in the about-CSYS method.
                double newAngle = Convert.ToDouble(drarinixSprcDirRotateSpinCtrl.Value) + val;

                CCEANGULARUNITS displayAngularUnit = CADDocument.GetDocumentAngularDisplayUnit();
                if (displayAngularUnit == CCEANGULARUNITS.drarinixANGULAR_DEGREE)
                {
                    if (newAngle > 360)
                    {
                        newAngle -= 360;
                    }
                    else if (newAngle < -360)
                    {
                        newAngle += 360;
                    }
                }
                else if (displayAngularUnit == CCEANGULARUNITS.drarinixANGULAR_RADIAN)
                {
                    if (newAngle > 2 * Math.PI)
                    {
                        newAngle -= 2 * Math.PI;
                    }
                    else if (newAngle < (-2 * Math.PI))
                    {
                        newAngle += 2 * Math.PI;
                    }


                }
                this.drarinixSprcDirRotateSpinCtrl.Value = newAngle;

            }


            MoveCompSpecDirDirectionCtrl_ValueChanged();
            SubscribeEvents();
        }

        /// <summary>
        /// This method Draws DottedCircle in immediate mode
        /// </summary>
        private void DrawDottedCircle_ImmediateMode()
        {
            // While the flag is set, the compiled list is replayed. SetMoveCompArrowPosition
            // clears the flag so that the next call recompiles the circle.
            if (m_CompMovePlaneInfo.m_bISVAOCreated)
            {
                if (DisplayUtility.GlUtility.IsGLList(m_DottedCircleList))
                {
                    DisplayUtility.GlUtility.CallList(m_DottedCircleList);
                }
            }
            else
            {
                // Any old list with this id is deleted before a new one is compiled under the same
                // id.
                if (DisplayUtility.GlUtility.IsGLList(m_DottedCircleList))
                {
                    DisplayUtility.GlUtility.DeleteGLList(m_DottedCircleList);
                }
                DisplayUtility.GlUtility.CreateNewList(m_DottedCircleList);
                DisplayUtility.GlUtility.GlSettingsON();
                m_CompMovePlaneInfo.m_bISVAOCreated = true;

                // The circle's first axis is ref × normal. When PointOnPMIArc is set, it is
                // replaced by the unit vector from the circle centre toward that point.
                double[] XVector = m_CompMovePlaneInfo.m_ClipFaceRefDir;
                double[] ZVector = m_CompMovePlaneInfo.m_PlaneNormal;
                double[] YVector = VectorMath.VectorCross(XVector, ZVector);

                if (m_CompMovePlaneInfo.PointOnPMIArc != null)
                {
                    YVector = VectorMath.VectorSubtract(m_CompMovePlaneInfo.PointOnPMIArc, m_CompMovePlaneInfo.m_CircleCenter);
                    YVector = MathUtil.VectorMath.VectorNormalise(YVector);
                }
                
                // The second axis is normal × first axis by default, (ref × normal) × first axis
                // for AlongRefDir, and ref × first axis for AlongRef. It is normalised afterwards.
                double[] ZCrossY = VectorMath.VectorCross(m_CompMovePlaneInfo.m_PlaneNormal, YVector);
                
                if (m_CompMovePlaneInfo.m_ArrowDir == MoveCompPlane.ArrowDir.AlongRefDir)
                {
                    ZCrossY = VectorMath.VectorCross(MathUtil.Vector.Cross(m_CompMovePlaneInfo.m_ClipFaceRefDir, m_CompMovePlaneInfo.m_PlaneNormal), YVector);

                }

                if (m_CompMovePlaneInfo.m_ArrowDir == MoveCompPlane.ArrowDir.AlongRef)
                {
                    ZCrossY = VectorMath.VectorCross(m_CompMovePlaneInfo.m_ClipFaceRefDir, YVector);

                }
                ZCrossY = MathUtil.VectorMath.VectorNormalise(ZCrossY);
                // Circle points are generated from the centre, the two axes and the radius, with
                // m_iArrowPixels passed as the last argument.
                List<EsPoint> points = MathUtil.MathUtility.GetCirclePoints(m_CompMovePlaneInfo.m_CircleCenter, YVector, ZCrossY, m_CompMovePlaneInfo.m_CircleRadius, m_iArrowPixels);
                DisplayUtility.DottedLineParams dottedLine = new DisplayUtility.DottedLineParams();
                dottedLine.m_ClrRGBA = new double[] { 0.2, 0.12, 0.34, 1 };
                dottedLine.m_LnFactor = 1;
                dottedLine.m_LnType = 255;
                // Each point is joined to the next, and the last point to the first, which closes
                // the loop. With four points the segments are 0-1, 1-2, 2-3 and 3-0.
                for (int i = 0; i < points.Count; i++)
                {
                    double[] sPoint = new double[3];
                    if (i == points.Count - 1)
                    {
                        sPoint = new double[] { points[0].X, points[0].Y, points[0].Z };
                    }
                    else
                    {
                        sPoint = new double[] { points[i + 1].X, points[i + 1].Y, points[i + 1].Z };
                    }


                    DisplayUtility.GlUtility.DrawDottedLine(new double[] { points[i].X, points[i].Y, points[i].Z }, sPoint, dottedLine, 1.5f);

                }

                // The list is closed and then called at once, so the circle is drawn on the same
                // call that builds it.
                DisplayUtility.GlUtility.GLSettingsOFF();
                DisplayUtility.GlUtility.EndList();
                DisplayUtility.GlUtility.CallList(m_DottedCircleList);
            }
        }

        /// <summary>
        /// Pick entity in core profile mode
        /// </summary>
        /// <param name="e">pick event arguments</param>
        /// <returns>double array point</returns>
        
        private double[] PickEntityCoreProfileMode(PickEventArgs e)
        {
            // Without a start point there is no plane to project onto, so null is returned.
            if (startPoint_3D == null) return null;

            double[] firstPoint = new double[3];
            double[] secondPoint = new double[3];
            double[] norm = new double[3];
            // Only norm is used below, as the normal of the plane through startPoint_3D.
            CADDocument.DisplayControl.GetCurrentTransformation(ref firstPoint, ref secondPoint, ref norm);
            double[] finalPt = new double[3];

            #region -----------new code------
            // P = S + t * D.
            // where, S = starting point of ray, D = Unit direction, P = Final point on ray
            // using the pick point DisplayUtility api buid the ray using PickingRay structure.
            DisplayUtility.PickingRay pickRay;
            // Mouse coordinates are truncated to whole pixels before the ray is built.
            System.Drawing.Point pickPoint = new System.Drawing.Point((int)e.Mouse2DPoint[0], (int)e.Mouse2DPoint[1]);

            OpenTK.Matrix4 modelViewMat = (m_dispCtrl as DRARINIX.DisplayComponent.CoreProfileGLControl).ModelViewMatrix;
            OpenTK.Matrix4 projMat = (m_dispCtrl as DRARINIX.DisplayComponent.CoreProfileGLControl).ProjectionMatrix;
            float[] fViewport = new float[4];
            // The viewport is read from the current GL state, not from the control's size.
            OpenTK.Graphics.OpenGL.GL.GetFloat(OpenTK.Graphics.OpenGL.GetPName.Viewport, fViewport);
            OpenTK.Vector4 viewport = new OpenTK.Vector4(fViewport[0], fViewport[1], fViewport[2], fViewport[3]);

            double[] modelAbsCoord = new double[] { CADDocument.DisplayControl.CurrentViewPortData.centX,
                                                    CADDocument.DisplayControl.CurrentViewPortData.centY,
                                                    CADDocument.DisplayControl.CurrentViewPortData.centZ };

            // The pick ray is built from the model-view and projection matrices, the viewport, the
            // pick point and the current view centre.
            CoreProfileDisplayUtility.CoreProfileUtility.GetPickingRay(modelViewMat, projMat, viewport, pickPoint, out pickRay, modelAbsCoord);

            double[] rayStartPoint = new double[3] { pickRay.ptX, pickRay.ptY, pickRay.ptZ };
            double[] rayUnitDir = new double[3] { pickRay.dirX, pickRay.dirY, pickRay.dirZ };

            // The distance from the ray start to the plane through startPoint_3D with normal norm
            // becomes the step taken along the ray from its start.
            double minDistance = MathUtil.MathUtility.GetMinDistBetweenPointAndPlane(rayStartPoint, startPoint_3D, norm, true);
            if (minDistance > 0)
            {
                // The step is taken only when that distance is positive. Otherwise finalPt stays
                // (0,0,0).
                MathUtil.Vector.FindEndPoint(rayStartPoint, minDistance, rayUnitDir, finalPt);
            }

            #endregion
            firstPoint = null;
            secondPoint = null;
            norm = null;
            // The returned point is never null past the first check, so a distance that is not
            // positive shows up as the origin.
            return finalPt;
        }
    }
}
