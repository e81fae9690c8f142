/*
 * Computes and draws measurements for a CAD view: the angle between two planar faces or two
 * straight edges, the length of a straight edge, the radius of an arc or diameter of a circle, and
 * the mass properties of a body. AngleBetweenEntity and AngleBetweenFaces write their results into
 * shared fields (extension-line points, dimension points, the arc polyline m_aPointList and the
 * message m_AngleDimMsg). AngularRedraw later reads those fields, so a measurement has to run
 * before a redraw can show it. ComputeEdgeValue configures and draws m_dimArrow directly.
 * ShowMaterialProperties queries Parasolid for body properties, fills a label-to-value dictionary
 * through GetMaterialProperties_Body and passes it to SetInfoToMassGrid.
 */
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using DRARINIX.CybeLor;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using DRARINIX.Drivers;
using System.Windows.Controls;
using System.Windows.Media;
using Infragistics.Win;
using DRARINIX.MelveTor;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXMeasureWPFCtrl : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Draws the angular dimension from the fields left by AngleBetweenEntity or
        /// AngleBetweenFaces: two extension lines, the dimension arc and the angle text. Each
        /// element is drawn only when every field it needs is non-null, so a call before any
        /// measurement still succeeds.
        /// </summary>
        private void AngularRedraw()
        {
            const int GL_LINE_WIDTH = 2849;
            float red, green, blue, alpha;
            red = green = blue = alpha = 0.0f;

            // The mColorAngle channels are 0–255 bytes and OpenGL wants 0–1, so each is divided by
            // 255; for example, R=128 becomes about 0.502. With no color set, the extension lines
            // are drawn opaque blue.
            if (!mColorAngle.IsEmpty)
            {
                red = mColorAngle.R / 255.0f;
                green = mColorAngle.G / 255.0f;
                blue = mColorAngle.B / 255.0f;
                alpha = mColorAngle.A / 255.0f;
                DRARINIX.OpenGL.gl.Color4d(red, green, blue, alpha);
            }
            else
            {
                blue = 1.0f;
                alpha = 1.0f;
                DRARINIX.OpenGL.gl.Color4d(0, 0, 1, 1);
            }
            // The current line width is read into a one-element buffer before the extension lines
            // are drawn 0.5 wide.
            double[] pcdLineWidth = new double[1];
            DRARINIX.OpenGL.gl.GetDoublev(GL_LINE_WIDTH, pcdLineWidth);
            DRARINIX.OpenGL.gl.LineWidth(0.5f);
            if ((m_AngExtLine1_StartPnt != null) && (m_AngExtLine1_EndPnt != null))
            {
                GlUtility.DrawLine(m_AngExtLine1_StartPnt, m_AngExtLine1_EndPnt);
            }
            if ((m_AngExtLine2_StartPnt != null) && (m_AngExtLine2_EndPnt != null))
            {
                GlUtility.DrawLine(m_AngExtLine2_StartPnt, m_AngExtLine2_EndPnt);
            }


            // With no custom color, the arc switches to opaque red (1,0,0,1). With a custom color,
            // the arc reuses the RGBA already computed for the extension lines.
            if (mColorAngle.IsEmpty)
            {
                green = blue = 0.0f;
                red = alpha = 1.0f;
            }

            // The arc needs the first extension line's start point, which AngleBetweenEntity sets
            // to the intersection point, and both dimension points. It also uses the polyline
            // cached in m_aPointList.
            if ((m_AngExtLine1_StartPnt != null) && (m_DimAngLineStatPoint != null) && (m_DimAngLineEndPoint != null))
            {
                GlUtility.DrawDimensionArc(m_AngExtLine1_StartPnt, m_DimAngLineStatPoint, m_DimAngLineEndPoint, m_aPointList, new float[4] { red, green, blue, alpha }, true);
            }

            // A new double[3] is all zeros, so the text is drawn at the origin when either
            // dimension point is missing.
            double[] dAngleTextPoint = new double[3];

            if ((m_DimAngLineStatPoint != null)&&(m_DimAngLineEndPoint != null))
            {
                double[] pdEntEndPoint = new double[3];
                double[] pdEntStartPoint = new double[3];

                // Both arc ends are projected to screen space only to compare their screen x. The
                // text is anchored at whichever end lies further right, using that end's 3D
                // coordinates. When the screen x values are equal, the end point is used.
                DRARINIX.DisplayUtility.GlUtility.ConvertGlPntToScreenPnt(m_DimAngLineStatPoint, pdEntStartPoint);
                DRARINIX.DisplayUtility.GlUtility.ConvertGlPntToScreenPnt(m_DimAngLineEndPoint, pdEntEndPoint);

                if (pdEntStartPoint[0] > pdEntEndPoint[0])
                {
                    dAngleTextPoint[0] = m_DimAngLineStatPoint[0];
                    dAngleTextPoint[1] = m_DimAngLineStatPoint[1];
                    dAngleTextPoint[2] = m_DimAngLineStatPoint[2];
                }
                else
                {
                    dAngleTextPoint[0] = m_DimAngLineEndPoint[0];
                    dAngleTextPoint[1] = m_DimAngLineEndPoint[1];
                    dAngleTextPoint[2] = m_DimAngLineEndPoint[2];
                }
            }
            
            // The angle text is always drawn opaque black, whatever mColorAngle holds.
            red = green = blue = 0f;
            alpha = 1.0f;
            Draw3DText(dAngleTextPoint, m_AngleDimMsg, new float[4] { red, green, blue, alpha });  
        }
        
        /// <summary>
        /// Measures the angle between two planar faces from their normals, taken through
        /// m_FirstEntTransf and m_SecondEntTransf. It returns true only when the angle is above
        /// 1e-6 and not exactly 180. Invalid or non-planar faces return false and leave the fields
        /// untouched. Afterwards m_AngExtLine1_StartPnt holds the first face's transformed center,
        /// while m_AngExtLine2_StartPnt and m_AngExtLine2_EndPnt hold direction vectors, not
        /// points.
        /// </summary>
        private bool AngleBetweenFaces(PLMComponents.Parasolid.PK_.Unsafe.ENTITY_t FirstEnty,
                                        PLMComponents.Parasolid.PK_.Unsafe.ENTITY_t SecondEnty,
                                        ref double Angle)
        {
            if ((!PsUtility.IsValidEnty((int)FirstEnty))
                || (!PsUtility.IsValidEnty((int)SecondEnty)))
            {
                return false;
            }
            if (PsUtility.IsPlanarFace((int)FirstEnty)
                && PsUtility.IsPlanarFace((int)SecondEnty))
            {
                //get the center points
                if (m_AngExtLine1_StartPnt == null)
                {
                    // The fields are allocated only when null because the Parasolid helpers below
                    // fill existing arrays rather than returning new ones.
                    m_AngExtLine1_StartPnt = new double[3];
                }
                if (m_AngExtLine2_StartPnt == null)
                {
                    m_AngExtLine2_StartPnt = new double[3];
                }
                if (m_AngExtLine2_EndPnt == null)
                {
                    m_AngExtLine2_EndPnt = new double[3];
                }
                PsUtility.FaceGetCenter((int)FirstEnty, m_AngExtLine1_StartPnt);

                //get the normals.
                PsUtility.FaceGetNormal((int)FirstEnty, m_AngExtLine2_StartPnt);
                // Each normal is normalized in the face's own frame and then transformed. The
                // center goes through TransformPoint and the normal through TransformVector, so
                // translation cannot change the normal's direction. The second face's center is
                // never read.
                Vector.Normalize(ref m_AngExtLine2_StartPnt);
                m_AngExtLine1_StartPnt = m_FirstEntTransf.TransformPoint(m_AngExtLine1_StartPnt);
                m_AngExtLine2_StartPnt = m_FirstEntTransf.TransformVector(m_AngExtLine2_StartPnt);

                PsUtility.FaceGetNormal((int)SecondEnty, m_AngExtLine2_EndPnt);
                Vector.Normalize(ref m_AngExtLine2_EndPnt);
                m_AngExtLine2_EndPnt = m_SecondEntTransf.TransformVector(m_AngExtLine2_EndPnt);
                
                // Crossing each normal with c = n1×n2 yields a vector lying in that face and
                // perpendicular to the line where the planes meet. For n1=(0,0,1) and n2=(1,0,0),
                // c=(0,1,0), n1×c=(-1,0,0) and c×n2=(0,0,-1), so the result is 90 degrees. If the
                // normals are parallel, c is zero and both vectors become zero.
                double[] cross = new double[3];
                cross = Vector.Cross(m_AngExtLine2_StartPnt, m_AngExtLine2_EndPnt);
                m_AngExtLine2_StartPnt = Vector.Cross(m_AngExtLine2_StartPnt, cross);
                m_AngExtLine2_EndPnt = Vector.Cross(cross, m_AngExtLine2_EndPnt);

                cross = null;

                int i;
                Angle = Vector.FindAngleBtwn2Vect(m_AngExtLine2_StartPnt, m_AngExtLine2_EndPnt);
                // Only angles above 1e-6 and not exactly 180 count as a measurement. In every
                // other case the direction fields are zeroed, the message becomes "0 " plus the
                // angular unit, and false is returned, so the caller gets a message but no angle.
                if (Angle > 0.000001 && (Angle - 180) != 0)
                {
                    return true;
                }
                else
                {
                    //for parallel edges 
                    for (i = 0; i < 3; i++)
                    {
                        // Zeroing in place keeps the arrays allocated for the next measurement.
                        m_AngExtLine2_StartPnt[i] = 0;
                        m_AngExtLine2_EndPnt[i] = 0;
                    }
                    m_AngleDimMsg = "0 " + CADDocument.GetDocumentDisplayAngularUnitAsString();
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Measures the angle between two straight edges and lays out the dimension geometry for
        /// AngularRedraw. It returns true only when both are line edges lying in one plane.
        /// Non-line entities return false with no side effects. Straight edges that are not
        /// coplanar also return false, but they set m_AngleDimMsg, zero m_dAngle and place a text
        /// anchor.
        /// </summary>
        private unsafe bool AngleBetweenEntity(PLMComponents.Parasolid.PK_.Unsafe.ENTITY_t FirstEnty,
                                                PLMComponents.Parasolid.PK_.Unsafe.ENTITY_t SecondEnty,
                                                ref double Angle)
        {
            if ((!PsUtility.IsValidEnty((int)FirstEnty))
                || (!PsUtility.IsValidEnty((int)SecondEnty)))
            {
                return false;
            }
            bool bCommonVert = false;

            PLMComponents.Parasolid.PK_.Unsafe.CLASS_t CurvType = PsUtility.EdgeGetCurveType((PLMComponents.Parasolid.PK_.Unsafe.EDGE_t)FirstEnty);
            if ((PsUtility.IsEdge((int)FirstEnty)) && (CurvType == PLMComponents.Parasolid.PK_.Unsafe.CLASS_t.LINE_c))
            {
                CADDocument.DisplayControl.SetViewVolume();

                CurvType = PsUtility.EdgeGetCurveType((PLMComponents.Parasolid.PK_.Unsafe.EDGE_t)SecondEnty);
                if ((PsUtility.IsEdge((int)SecondEnty)) && (CurvType == PLMComponents.Parasolid.PK_.Unsafe.CLASS_t.LINE_c))
                {
                    if (PsUtility.IsCoplanarEdges(FirstEnty, SecondEnty))
                    {
                        // Each edge's two end-vertex tags go into a two-slot stack buffer that
                        // lives only for this call.
                        PLMComponents.Parasolid.PK_.Unsafe.VERTEX_t* FirstVert = stackalloc PLMComponents.Parasolid.PK_.Unsafe.VERTEX_t[2];
                        PsUtility.EdgeGetEnds(FirstEnty, ref FirstVert);
                        PLMComponents.Parasolid.PK_.Unsafe.VERTEX_t* SecondVert = stackalloc PLMComponents.Parasolid.PK_.Unsafe.VERTEX_t[2];
                        PsUtility.EdgeGetEnds(SecondEnty, ref SecondVert);

                        double[] FirstVect = new double[3], SecondVect = new double[3], PntOfIntersc = new double[3];
                        // A vertex shared by both edges is their intersection, so no intersection
                        // computation is needed.
                        if ((FirstVert[0] == SecondVert[0]) || (FirstVert[0] == SecondVert[1]) || 
                            (FirstVert[1] == SecondVert[0]) || (FirstVert[1] == SecondVert[1]))
                        {
                            double[] dSndVrtPos = new double[3];
                            double[] dFstVrtPos = new double[3];
                            // The nested search stops at the first shared vertex, and each edge's
                            // far point is its other vertex. For example, with FirstVert={A,B} and
                            // SecondVert={C,A}, the match is i=0, j=1, giving intersection A,
                            // first far point B and second far point C.
                            for (int i = 0; i < 2; i++)
                            {
                                for (int j = 0; j < 2; j++)
                                {
                                    if (FirstVert[i] == SecondVert[j])
                                    {
                                        bCommonVert = true;
                                        PntOfIntersc = PsUtility.GetVertexPosition(FirstVert[i]);
                                        if (i == 0)
                                        {
                                            dFstVrtPos = PsUtility.GetVertexPosition(FirstVert[1]);
                                        }
                                        else
                                        {
                                            dFstVrtPos = PsUtility.GetVertexPosition(FirstVert[0]);
                                        }
                                        if (j == 0)
                                        {
                                            dSndVrtPos = PsUtility.GetVertexPosition(SecondVert[1]);
                                        }
                                        else
                                        {
                                            dSndVrtPos = PsUtility.GetVertexPosition(SecondVert[0]);
                                        }
                                        break;
                                    }
                                }
                                if (bCommonVert)
                                {
                                    break;
                                }
                            }

                            // Vectors run from the common vertex to the far ends, and those far
                            // ends become the dimension points. Both extension lines end at the
                            // common vertex, and the start is set to it below, so they have zero
                            // length.
                            FirstVect = VectorMath.VectorSubtract(dFstVrtPos, PntOfIntersc);
                            SecondVect = VectorMath.VectorSubtract(dSndVrtPos, PntOfIntersc);

                            m_AngExtLine1_EndPnt = (double[])PntOfIntersc.Clone();
                            m_AngExtLine2_EndPnt = (double[])PntOfIntersc.Clone();

                            m_DimAngLineStatPoint = (double[])dFstVrtPos.Clone();
                            m_DimAngLineEndPoint = (double[])dSndVrtPos.Clone();
                        }
                        else
                        {
                            // With no shared vertex, the intersection comes from
                            // EdgeGetEdgeIntersectPoint, and the extension lines initially end at
                            // it.
                            double[] FirstStartPnt = new double[3];
                            double[] FirstEndPnt = new double[3];
                            double[] SecondStartPnt = new double[3];
                            double[] SecondEndPnt = new double[3];

                            PsUtility.EdgeGetStartPoint(FirstEnty, ref FirstStartPnt);
                            PsUtility.EdgeGetEndPoint(FirstEnty, ref FirstEndPnt);

                            PsUtility.EdgeGetStartPoint(SecondEnty, ref SecondStartPnt);
                            PsUtility.EdgeGetEndPoint(SecondEnty, ref SecondEndPnt);

                            PsUtility.EdgeGetEdgeIntersectPoint(FirstEnty, SecondEnty, ref PntOfIntersc);

                            m_AngExtLine2_EndPnt = (double[])PntOfIntersc.Clone();
                            m_AngExtLine1_EndPnt = (double[])PntOfIntersc.Clone();

                            // bIsFirst records which edge contains the intersection: true for the
                            // first edge, false if the test fell through to the second.
                            // bIsFirstInSecond ends true when the point lies on either edge.
                            bool bIsFirst = true;

                            bool bIsFirstInSecond = PsUtility.IsPointOnEdge(FirstEnty, PntOfIntersc);
                            if (!bIsFirstInSecond)
                            {
                                bIsFirst = false;
                                bIsFirstInSecond = PsUtility.IsPointOnEdge(SecondEnty, PntOfIntersc);
                            }

                            if (bIsFirstInSecond)
                            {
                                //need to compute and find which point exceed the intersecting point
                                if (IsFirstPntFartherest(PntOfIntersc, FirstStartPnt, FirstEndPnt))
                                {
                                    m_DimAngLineStatPoint = (double[])FirstStartPnt.Clone();

                                    if (!bIsFirst)
                                    {
                                        m_AngExtLine1_EndPnt = (double[])FirstEndPnt.Clone();
                                    }
                                }
                                else
                                {
                                    m_DimAngLineStatPoint = (double[])FirstEndPnt.Clone();

                                    if (!bIsFirst)
                                    {
                                        m_AngExtLine1_EndPnt = (double[])FirstStartPnt.Clone();
                                    }
                                }
                                // The direction vectors are normalized here but not on the
                                // shared-vertex or off-both-edges paths; FindAngleBtwn2Vect
                                // receives them either way.
                                FirstVect = VectorMath.VectorSubtract(m_DimAngLineStatPoint, PntOfIntersc);
                                Vector.Normalize(ref FirstVect);
                                if (IsFirstPntFartherest(PntOfIntersc, SecondStartPnt, SecondEndPnt))
                                {
                                    m_DimAngLineEndPoint = (double[])SecondStartPnt.Clone();

                                    if (bIsFirst)
                                    {
                                        m_AngExtLine2_EndPnt = (double[])SecondEndPnt.Clone();
                                    }
                                }
                                else
                                {
                                    m_DimAngLineEndPoint = (double[])SecondEndPnt.Clone();

                                    if (bIsFirst)
                                    {
                                        m_AngExtLine2_EndPnt = (double[])SecondStartPnt.Clone();
                                    }
                                }
                                SecondVect = VectorMath.VectorSubtract(m_DimAngLineEndPoint, PntOfIntersc);
                                Vector.Normalize(ref SecondVect);
                            }
                            else
                            {
                                //First assign the vectors for computation of angle between two lines.
                                FirstVect = VectorMath.VectorSubtract(FirstStartPnt, PntOfIntersc);
                                // When the intersection lies on neither edge, each edge's
                                // direction is taken from its start point. Each extension line
                                // runs to that edge's nearer endpoint, which then also becomes the
                                // dimension point.
                                SecondVect = VectorMath.VectorSubtract(SecondStartPnt, PntOfIntersc);

                                //to compute the external line.
                                double distance1, distance2;
                                // On equal distances the start point is treated as the nearer one,
                                // because the test is a strict greater-than.
                                distance1 = Vector.Distance(FirstStartPnt, PntOfIntersc);
                                distance2 = Vector.Distance(FirstEndPnt, PntOfIntersc);
                                if (distance1 > distance2)
                                {
                                    m_AngExtLine1_EndPnt = (double[])FirstEndPnt.Clone();
                                }
                                else
                                {
                                    m_AngExtLine1_EndPnt = (double[])FirstStartPnt.Clone();
                                }
                                distance1 = Vector.Distance(SecondStartPnt, PntOfIntersc);
                                distance2 = Vector.Distance(SecondEndPnt, PntOfIntersc);
                                if (distance1 > distance2)
                                {
                                    m_AngExtLine2_EndPnt = (double[])SecondEndPnt.Clone();
                                }
                                else
                                {
                                    m_AngExtLine2_EndPnt = (double[])SecondStartPnt.Clone();
                                }
                                if (m_AngExtLine1_EndPnt != null)
                                {
                                    m_DimAngLineStatPoint = (double[])m_AngExtLine1_EndPnt.Clone();
                                }
                                if (m_AngExtLine2_EndPnt != null)
                                {
                                    m_DimAngLineEndPoint = (double[])m_AngExtLine2_EndPnt.Clone();
                                }
                            }
                            FirstStartPnt = null;
                            FirstEndPnt = null;
                            SecondStartPnt = null;
                            SecondEndPnt = null;
                        }
                        // Both extension lines start at the intersection point, which
                        // AngularRedraw also passes as the first point of the arc.
                        m_AngExtLine1_StartPnt = (double[])PntOfIntersc.Clone();
                        m_AngExtLine2_StartPnt = (double[])PntOfIntersc.Clone();
                        // The angle is taken from the direction vectors before the dimension
                        // points are replaced by the arc ends below.
                        Angle = Vector.FindAngleBtwn2Vect(FirstVect, SecondVect);
                        
                        double[] vStat = new double[3];
                        double[] vEnd = new double[3];

                        // m_aPointList is rebuilt for every measurement. The unit vectors from the
                        // intersection toward the two dimension points set the directions the arc
                        // spans between.
                        m_aPointList.Clear();
                        double[] FirstUnitVect = new double[3];
                        double[] SecondUnitVect = new double[3];
                        if ((m_AngExtLine1_StartPnt != null) && (m_DimAngLineStatPoint != null))
                        {
                            Vector.FindUnitVector(m_AngExtLine1_StartPnt, m_DimAngLineStatPoint, FirstUnitVect);
                        }
                        Vector.Normalize(ref FirstUnitVect);
                        if ((m_AngExtLine1_StartPnt != null) && (m_DimAngLineEndPoint != null))
                        {
                            Vector.FindUnitVector(m_AngExtLine1_StartPnt, m_DimAngLineEndPoint, SecondUnitVect);
                        }
                        Vector.Normalize(ref SecondUnitVect);

                        int iPointCount;
                        // The fixed count of 25 is passed to ComputeArcStartEndPoint, which fills
                        // vStat and vEnd. ArcComputePolyLine then turns these and the intersection
                        // into the cached polyline.
                        iPointCount = 25;
                        if (m_AngExtLine1_StartPnt != null)
                        {
                            GlUtility.ComputeArcStartEndPoint(m_AngExtLine1_StartPnt, FirstUnitVect, SecondUnitVect, Convert.ToInt32(iPointCount), vStat, vEnd);
                            m_aPointList = PsUtility.ArcComputePolyLine(m_AngExtLine1_StartPnt, vStat, vEnd);
                        }

                        // The dimension points are replaced by the computed arc ends, so
                        // AngularRedraw places the text at an arc end rather than at an edge
                        // endpoint.
                        m_DimAngLineStatPoint = (double[])vStat.Clone();
                        m_DimAngLineEndPoint = (double[])vEnd.Clone();

                        FirstUnitVect = null;
                        SecondUnitVect = null;
                        PntOfIntersc = null;
                        FirstVect = null;
                        SecondVect = null;
                        vStat = null;
                        vEnd = null;

                        return true;
                    }
                    else
                    {
                        //For parallel lines.
                        EsVector FirstLine, SecondLine;
                        // The same two EsPoint objects are reused to read both edges' ends, and
                        // each direction is end minus start.
                        EsPoint FirstPnt = new EsPoint();
                        EsPoint SecArcCentPnt = new EsPoint();

                        PsUtility.EdgeGetEnds((int)FirstEnty, ref FirstPnt, ref SecArcCentPnt);
                        FirstLine = SecArcCentPnt - FirstPnt;

                        PsUtility.EdgeGetEnds((int)SecondEnty, ref FirstPnt, ref SecArcCentPnt);
                        SecondLine = SecArcCentPnt - FirstPnt;

                        // Parallel edges report a zero angle. Any other non-coplanar pair reports
                        // a plain-text message with no unit.
                        if (MathUtility.IsParallel(FirstLine, SecondLine))
                        {
                            m_AngleDimMsg = "0 " + CADDocument.GetDocumentDisplayAngularUnitAsString();
                        }
                        else
                        {
                            m_AngleDimMsg = "Entities are in different plane";
                        }
                        //no need to compute angle, So only assign to angle a zero value
                        m_dAngle = 0.0;

                        //for placing the dimension line info string.
                        if (m_AngExtLine1_StartPnt == null)
                        {
                            m_AngExtLine1_StartPnt = new double[3];
                        }
                        PsUtility.EdgeGetMidPoint(FirstEnty, ref m_AngExtLine1_StartPnt);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true only when FirstPnt is strictly farther from ReferencePnt, so a tie returns
        /// false and callers pick the second point. For example, with reference (0,0,0), first
        /// point (3,4,0) and second point (5,0,0), both distances are 5 and the result is false.
        /// </summary>
        bool IsFirstPntFartherest(double[] ReferencePnt, double[] FirstPnt, double[] SecondPnt)
        {
            double Distance1 = Vector.Distance(ReferencePnt, FirstPnt);
            double Distance2 = Vector.Distance(ReferencePnt, SecondPnt);

            if (Distance1 > Distance2)
            {
                return true;
            }
            return false;
        }

        #region Compute Measure information

        /// <summary>
        /// Dimensions a single picked edge: the length of a straight line, the radius of an open
        /// arc or the diameter of a closed circular curve. Only list[0] is read, as a Pair of
        /// entity id and tree node, so an empty list throws before the count checks. A list with
        /// more than one entry, or an edge of another type, draws nothing but still clears
        /// MeasureLabel. A zero length or radius returns early without clearing it.
        /// </summary>
        private void ComputeEdgeValue(ArrayList list, double[] MousePicked3DPoint)
        {
            // The node's cumulative transformation is kept in m_FirstEntTransf, so geometry read
            // in the part's frame can be placed in the displayed assembly.
            Pair pickId = (Pair)list[0];
            int id = Convert.ToInt32(pickId.First);
            DRARINIX.MelveTor.DRARINIXTreeNode pickedTreeNode = (DRARINIX.MelveTor.DRARINIXTreeNode)pickId.Second;
            m_FirstEntTransf = new DRARINIX.MathUtil.EsTransfMatrix(pickedTreeNode.GetTransformation_Cum());
            double m_DisplayConvFactor = CADDocument.GetDisplayConverFactor();
            string strDistanceUnit = CADDocument.GetDocumentDisplayUnitAsString();
            string disStr = "";

            double[] pstEntSbt;
            pstEntSbt = new double[3];

            double[] pstEntSbt_ = new double[3];

            // m_EntityCnt is reset to zero and the pick is registered as the document's selected
            // entity before the dimension is built.
            if ((list.Count == 1) && (PsUtility.isLine(id)))
            {
                m_EntityCnt = 0;
                CADDocument.AddSelectedEntity(list[0]);
                /*add dimension of line*/

                //find the distance.
                DRARINIX.MathUtil.EsPoint pntStart = new DRARINIX.MathUtil.EsPoint();
                DRARINIX.MathUtil.EsPoint pntEnd = new DRARINIX.MathUtil.EsPoint();

                PsUtility.EdgeGetEnds(id, ref pntStart, ref pntEnd);
                
                // Both ends are transformed before measuring, so the reported length is taken in
                // the displayed space.
                pntStart = m_FirstEntTransf.Transform(pntStart);
                pntEnd = m_FirstEntTransf.Transform(pntEnd);

                pstEntSbt[0] = pntStart.X;
                pstEntSbt[1] = pntStart.Y;
                pstEntSbt[2] = pntStart.Z;

                pstEntSbt_[0] = pntEnd.X;
                pstEntSbt_[1] = pntEnd.Y;
                pstEntSbt_[2] = pntEnd.Z;

                m_dDistance = Vector.Distance(pstEntSbt, pstEntSbt_);
                if (m_dDistance == 0)
                {
                    return;
                }

                double[] pdExtLineDir = CCECADFeatureUtility.GetExtensionLineDirection(pstEntSbt, pstEntSbt_);

                // The label value is the raw distance times the display conversion factor, rounded
                // to the document precision, followed by the unit. For example, a distance of
                // 0.025 with a factor of 1000 gives 25 before rounding.
                disStr = UnitConvert.GetRoundedValueAsString((m_dDistance * CADDocument.GetDisplayConverFactor()), CADDocument.GetDocumentPrecession()) + " " + strDistanceUnit;
                // m_dimArrow is configured and drawn at once, and m_isGlEntityCreated records that
                // a dimension entity now exists.
                SetDimArrowParams(ref m_dimArrow, pdExtLineDir, disStr, pstEntSbt, pstEntSbt_, DRARINIXDimensionArrow.DimensionLineType.LINE, false, System.Drawing.Color.Empty, System.Drawing.Color.Red, true);
                m_dimArrow.DrawDimensionDisplayItem();
                m_isGlEntityCreated = true;
            }
            else if ((list.Count == 1) && (PsUtility.isCircularCurve(id)))
            {
                m_EntityCnt = 0;
                CADDocument.AddSelectedEntity(list[0]);
                /* add dimension of arc or circle*/

                //find the distance.
                double[] pointAnEndOfCircularAxis = new double[3];
                double[] pointBnEndOfCircularAxis = new double[3];
                double radius = 0;
                double[] axis = new double[3];

                // The two trailing outputs are passed as null, so only the radius, the two axis
                // points and the axis are requested.
                PsUtility.GetCircleParameters((PLMComponents.Parasolid.PK_.Unsafe.ENTITY_t)id, ref radius, pointAnEndOfCircularAxis, pointBnEndOfCircularAxis, axis, null, null);

                pointAnEndOfCircularAxis = m_FirstEntTransf.TransformPoint(pointAnEndOfCircularAxis);
                pointBnEndOfCircularAxis = m_FirstEntTransf.TransformPoint(pointBnEndOfCircularAxis);
                // The axis is transformed as a vector, so only the rotation applies.
                axis = m_FirstEntTransf.TransformVector(axis);


                bool bIsClosedCurve = PsUtility.isClosedCurve((PLMComponents.Parasolid.PK_.Unsafe.ENTITY_t)id);

                m_dDistance = radius;
                if (m_dDistance == 0)
                {
                    return;
                }

                // m_MousePicked3DPoint must already hold three elements. The dimension direction
                // is the unit vector from pointAnEndOfCircularAxis toward the pick.
                m_MousePicked3DPoint[0] = MousePicked3DPoint[0];
                m_MousePicked3DPoint[1] = MousePicked3DPoint[1];
                m_MousePicked3DPoint[2] = MousePicked3DPoint[2];

                if (m_DimLineDirection == null)
                {
                    m_DimLineDirection = new double[3];
                }

                Vector.FindUnitVector(pointAnEndOfCircularAxis, m_MousePicked3DPoint, m_DimLineDirection);
                m_DimLineDirection = VectorMath.VectorNormalise(m_DimLineDirection);

                //find the end points.
                if (!PsUtility.isClosedCurve((PLMComponents.Parasolid.PK_.Unsafe.ENTITY_t)id))
                {
                    // For an open arc, the radius dimension runs from pointAnEndOfCircularAxis to
                    // the picked point.
                    for (int ii = 0; ii < 3; ii++)
                    {
                        pstEntSbt[ii] = pointAnEndOfCircularAxis[ii];
                        pstEntSbt_[ii] = m_MousePicked3DPoint[ii];

                    }
                    disStr = UnitConvert.GetRoundedValueAsString((radius * m_DisplayConvFactor), CADDocument.GetDocumentPrecession()) + " " + strDistanceUnit;
                }
                else
                {
                    if (bIsClosedCurve)
                    {
                        // For a closed curve, the dimension becomes a diameter: m_dDistance
                        // doubles and the line starts at the picked point.
                        m_dDistance = radius * 2;
                        pstEntSbt[0] = m_MousePicked3DPoint[0];
                        pstEntSbt[1] = m_MousePicked3DPoint[1];
                        pstEntSbt[2] = m_MousePicked3DPoint[2];

                        // The direction is reversed so the diameter runs from the pick back past
                        // pointAnEndOfCircularAxis. For example, with that point at the origin, a
                        // pick at (5,0,0) and radius 5, the direction becomes (-1,0,0) and the
                        // line is laid along it for length 10.
                        m_DimLineDirection[0] = m_DimLineDirection[0] * -1;
                        m_DimLineDirection[1] = m_DimLineDirection[1] * -1;
                        m_DimLineDirection[2] = m_DimLineDirection[2] * -1;
                        Vector.FindEndPoint(pstEntSbt, radius * 2, m_DimLineDirection, pstEntSbt_);

                        Vector.FindUnitVector(pstEntSbt, pstEntSbt_, m_DimLineDirection);

                        disStr = UnitConvert.GetRoundedValueAsString((radius * 2 * m_DisplayConvFactor), CADDocument.GetDocumentPrecession()) + " " + strDistanceUnit;
                    }
                }
                // AlignCircluarEdgeAxis takes the axis by ref, so it works on a copy and the
                // transformed axis is not changed.
                double[] pdTempAxis;
                pdTempAxis = (double[])axis.Clone();
                /*dimension extension lines are aligned to various axis like x,z,y */
                CCECADFeatureUtility.AlignCircluarEdgeAxis(ref pdTempAxis);
                double[] cross = new double[3];
                //if a vector is ( 0,0,0),[x-axis is zero ,y axis is also zero,z axis also zero] we have to ignore such vectors
                if (!Vector.IsZeroVector(pdTempAxis))
                {
                    // The arrow direction is the aligned axis crossed with the unit direction of
                    // the dimension line, so it is perpendicular to both. A zero aligned axis
                    // skips drawing and leaves m_isGlEntityCreated unchanged.
                    Vector.FindUnitVector(pstEntSbt, pstEntSbt_, cross);
                    double[] vCrossMtx = Vector.Cross(pdTempAxis, cross);
                    SetDimArrowParams(ref m_dimArrow, vCrossMtx, disStr, pstEntSbt, pstEntSbt_, bIsClosedCurve ? DRARINIXDimensionArrow.DimensionLineType.DIAMETER : DRARINIXDimensionArrow.DimensionLineType.RADIUS, false, System.Drawing.Color.Empty, System.Drawing.Color.Red, false);
                    m_dimArrow.DrawDimensionDisplayItem();
                    m_isGlEntityCreated = true;
                }
                pdTempAxis = null;
                cross = null;

                pointAnEndOfCircularAxis = null;
                pointBnEndOfCircularAxis = null;
                axis = null;
            }
            pstEntSbt = null;
            pstEntSbt_ = null;

            // Every path that does not return early ends here, including lists that match neither
            // branch.
            MeasureLabel.Content = "";
        }

        /// <summary>
        /// Shows mass properties for the node in m_MassSelectedNode. That node must be an
        /// EntityItemNode, because a failed "as" yields null and its members are read at once. A
        /// parent that is not a FileItemNode makes the explicit cast throw.
        /// </summary>
        private void ComputeMassForEntityNode()
        {
            EntityItemNode entItemNode = m_MassSelectedNode as EntityItemNode;
            FileItemNode entFileNode = null;
            entFileNode = (FileItemNode)entItemNode.Parent;

            PLMComponents.Parasolid.PK_.Unsafe.TOPOL_t[] topols = new PLMComponents.Parasolid.PK_.Unsafe.TOPOL_t[1];
            bool bIsNewBody = false;
            // GetTransformedBodyTag reports through bIsNewBody whether it created a new body. Only
            // such a body is deleted after the properties are shown, so a body the model owns is
            // never removed.
            topols[0] = (PLMComponents.Parasolid.PK_.Unsafe.TOPOL_t)entItemNode.GetTransformedBodyTag(ref bIsNewBody);
            //determine the material.
            string DensityMaterial = entFileNode != null ? entFileNode.GetMaterialProperty() : topols[0].ToString();

            // A single topology is measured, and the node's text is passed as the part name.
            ShowMaterialProperties(1, topols, entItemNode.Text, entFileNode);
            //clean-up
            if (bIsNewBody)
            {
                PsUtility.DeleteEntity((int)topols[0]);
            }
            topols = null;
        }

        /// <summary>
        /// Adds display strings to matData according to the Parasolid body type. Keys are added
        /// with Dictionary.Add, which throws on a duplicate, so matData must not already hold them.
        /// Only "Type" and "Length" are checked first. Body types without a case add nothing.
        /// </summary>
        private unsafe void GetMaterialProperties_Body(PLMComponents.Parasolid.PK_.Unsafe.TOPOL_t topol,
            double amount, 
            double periphery, double[] c_of_g, string partName, FileItemNode fNode, ref Dictionary<string, string> matData)
        {
            PLMComponents.Parasolid.PK_.Unsafe.BODY.type_t bType;
            PLMComponents.Parasolid.PK_.Unsafe.BODY.ask_type((PLMComponents.Parasolid.PK_.Unsafe.BODY_t)topol, &bType);
            double displayConvert = CADDocument.GetDisplayConverFactor();
            string AUnit = CADDocument.GetDocumentDisplayUnitAsString();
            CCEUNITS mass_unit = CADDocument.GetDocumentDisplayUnit();


            // Each center-of-gravity coordinate is scaled to display units and rounded. For
            // example, (0.01, 0.02, 0.03) with a factor of 1000 reads "( 10, 20, 30 )" plus the
            // unit before rounding.
            double value = c_of_g[0] * displayConvert;
            string c_of_g_info = "( " + UnitConvert.GetRoundedValueAsString(value, CADDocument.GetDocumentPrecession()) + ", ";
            value = c_of_g[1] * displayConvert;
            c_of_g_info += UnitConvert.GetRoundedValueAsString(value, CADDocument.GetDocumentPrecession()) + ", ";
            value = c_of_g[2] * displayConvert;
            c_of_g_info += UnitConvert.GetRoundedValueAsString(value, CADDocument.GetDocumentPrecession()) + " ) " + AUnit;

            switch (bType)
            {
                // For a solid, amount is scaled by the factor cubed and listed as volume, and
                // periphery is scaled by the factor squared and listed as surface area. For
                // example, 1e-6 with a factor of 1000 shows a volume of 1.
                case PLMComponents.Parasolid.PK_.Unsafe.BODY.type_t.SOLID_BODY:
                    value = amount * Math.Pow(displayConvert, 3);
                    matData.Add("Volume", UnitConvert.GetRoundedValueAsString(value, CADDocument.GetDocumentPrecession()) + " cubic " + AUnit);

                    double area = periphery * Math.Pow(displayConvert, 2);
                    matData.Add("Surface area", UnitConvert.GetRoundedValueAsString(area, CADDocument.GetDocumentPrecession()) + " square " + AUnit);

                    matData.Add("Center of Gravity", c_of_g_info);

                    double density = 0;
                    double weight = 0;
                    //get the material
                    string density_material = fNode != null ? fNode.GetMaterialProperty() : null;
                    // Weight, material and density appear only for a non-empty material other than
                    // "Not Set". Density is the node's density times the conversion factor for the
                    // display unit, and weight is that density times the displayed volume in
                    // value. A material string containing "//" is turned into a name through
                    // GetMaterialNodeName.
                    if(density_material != null && density_material.Length > 0 && string.Compare(density_material , "Not Set") != 0)
                    {
                        density = Convert.ToDouble(fNode.GetMaterialDensity()) * UnitConvert.GetDensityConversionFactor(CADDocument.GetDocumentDisplayUnit());
                        weight = density * value;
                        matData.Add("Weight", UnitConvert.GetRoundedValueAsString(weight, CADDocument.GetDocumentPrecession()) + " " + CCECADFeatureUtility.GetMassUnitasString(mass_unit));

                        if(density_material.Contains("//"))
                        {
                            matData.Add("Material", MaterialsUtility.GetMaterialNodeName(density_material));
                        }
                        else
                        {
                            matData.Add("Material", density_material);
                        }


                        matData.Add("Density", UnitConvert.GetRoundedValueAsString(density, CADDocument.GetDocumentPrecession()) + " " + CCECADFeatureUtility.GetMassUnitasString(mass_unit) + "/cubic " + AUnit);
                    }
                    else
                    {
                        matData.Add("Weight", "Material is not set");
                    }
                    break;
                // For a sheet, amount is an area (factor squared) and periphery a length (factor
                // to the first power).
                case PLMComponents.Parasolid.PK_.Unsafe.BODY.type_t.SHEET_BODY:
                    if (!matData.ContainsKey("Type"))
                    {
                        matData.Add("Type", "Sheet Body");
                    }
                    value = amount * Math.Pow(displayConvert, 2);
                    matData.Add("Surface area", UnitConvert.GetRoundedValueAsString(value, CADDocument.GetDocumentPrecession()) + " square " + AUnit);
                    
                    value = periphery * displayConvert;
                    matData.Add("Perimeter", UnitConvert.GetRoundedValueAsString(value, CADDocument.GetDocumentPrecession()) + " " + AUnit);

                    matData.Add("Center of Gravity", c_of_g_info);

                    break;
                case PLMComponents.Parasolid.PK_.Unsafe.BODY.type_t.WIRE_BODY:
                    int number_of_edges = 0;
                    PLMComponents.Parasolid.PK_.Unsafe.EDGE_t* edges = null;
                    // ask_edges returns the edge count and array, and only the count is reported.
                    PLMComponents.Parasolid.PK_.Unsafe.BODY.ask_edges((PLMComponents.Parasolid.PK_.Unsafe.BODY_t)topol, &number_of_edges, &edges);

                    if (!matData.ContainsKey("Type"))
                    {
                        matData.Add("Type", "Wire Body");
                    }
                    value = amount * displayConvert;
                    if (!matData.ContainsKey("Length"))
                    {
                        matData.Add("Length", UnitConvert.GetRoundedValueAsString(value, CADDocument.GetDocumentPrecession()) + " " + AUnit);
                    }
                    matData.Add("Edge Count", number_of_edges.ToString());
                    break;
                case PLMComponents.Parasolid.PK_.Unsafe.BODY.type_t.ACORN_BODY:
                    //for the current instance, only one vertex is present.
                    int numberOfVerticesPerWire = 0;
                    PLMComponents.Parasolid.PK_.Unsafe.VERTEX_t* verticesPerWire = null;
                    PLMComponents.Parasolid.PK_.Unsafe.BODY.ask_vertices((PLMComponents.Parasolid.PK_.Unsafe.BODY_t)topol, &numberOfVerticesPerWire, &verticesPerWire);
                    // The first vertex returned is dereferenced, so this needs at least one
                    // vertex. The array Parasolid returns is released with MEMORY.free once the
                    // vertex's data has been read.
                    GetMaterialProperties_Vertex((PLMComponents.Parasolid.PK_.Unsafe.TOPOL_t)(*verticesPerWire), ref matData);
                    PLMComponents.Parasolid.PK_.Unsafe.MEMORY.free(verticesPerWire);
                    break;
            }
        }

        /// <summary>
        /// Queries aggregate properties for the topologies and shows them in the mass grid. A
        /// failed query returns without touching the grid. When the result class is not BODY_c, an
        /// empty dictionary is shown. The one-element arrays hold single scalars, and the
        /// nine-element array holds the 3x3 inertia tensor.
        /// </summary>
        public void ShowMaterialProperties(int n_topols, PLMComponents.Parasolid.PK_.Unsafe.TOPOL_t[] topols, string partName, FileItemNode fNode)
        {
            Dictionary<string, string> matData = new Dictionary<string, string>();
            PLMComponents.Parasolid.PK_.Unsafe.CLASS_t klass = 0;
            double[] amounts = new double[1];
            double[] periphery = new double[1];
            double[] c_of_grav = new double[3];
            double[] inertia_tensor = new double[9];
            double[] xyz_max = new double[1];

            if (!PsUtility.GetTopologicalBodyProperties(n_topols, topols, ref amounts, ref periphery, ref c_of_grav, ref inertia_tensor, ref xyz_max, ref klass))
            {
                return;
            }

            if (klass == PLMComponents.Parasolid.PK_.Unsafe.CLASS_t.BODY_c)
            {
                // Only the first topology and the first amount are used, and xyz_max[0] is passed
                // as the periphery argument.
                GetMaterialProperties_Body(topols[0], amounts[0], xyz_max[0], c_of_grav, partName, fNode, ref matData);
            }

            SetInfoToMassGrid(matData);
        }

        #endregion        

        #region Compute Dimensional information      

        /// <summary>
        /// Accepts a pick only when it is a circular curve or a straight line, the two edge kinds
        /// ComputeEdgeValue can dimension.
        /// </summary>
        private void PickValidateForEntityNode(int id, Pair pickedents, ref ArrayList EntityFilterlist)
        {
            bool bIsLineEntity = PsUtility.isLine(id);

            if (PsUtility.isCircularCurve(id)|| bIsLineEntity)
            {
                EntityFilterlist.Add(pickedents);
            }
        }

        /// <summary>
        /// Accepts a pick when the id is a body, or when the node is a FileItemNode whatever the
        /// id.
        /// </summary>
        private void PickValidateForEntityNodeMass(int id, DRARINIX.MelveTor.DRARINIXTreeNode node, Pair pickedents, ref ArrayList EntityFilterlist)
        {
            if (PsUtility.IsBody(id) || node as FileItemNode != null)
            {
                EntityFilterlist.Add(pickedents);
            }
        }
        
        /// <summary>
        /// Runs the four two-entity measurements in order, passing the mouse point and the picked
        /// ids. They are skipped only when both entities are vertices or flagged as points. For
        /// example, two vertices measure nothing, while a vertex and an edge run all four.
        /// </summary>
        private void MeasureTwoEntitiesSubOption(PickEventArgs e, int firstEntity, int secondEntity, Boolean bIsEnt1Point, Boolean bIsEnt2Point)
        {
            if ((!PsUtility.IsVertex(firstEntity) && (!bIsEnt1Point))
                || (!PsUtility.IsVertex(secondEntity) && (!bIsEnt2Point)))
            {
                ComputeCenterToCenterDistance(e.Mouse3DPoint);
                ComputeNormalDistance(e.Mouse3DPoint);
                ComputeRelationBtnEntities(e.PsIDs, e.Mouse3DPoint);
                ComputeAngleBtnEntities(e.PsIDs, e.Mouse3DPoint);
            }
        } 
        #endregion
    }
}
