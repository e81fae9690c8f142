/*
 * Measures the angle between two picked straight edges or two planar faces, draws the result as an
 * angular dimension in OpenGL, and builds mass properties of a selected body for a grid.
 * ComputeAngleBtnEntities takes the two picks stored in m_Measure2PntEnty and moves line edges
 * into their transformed positions. It then hands them to AngleBetweenEntity, which returns the
 * angle in radians and fills the shared extension-line, dimension-line and arc point fields.
 * AngularRedraw and FaceAngularRedraw later draw from those fields together with m_AngleDimMsg and
 * m_aPointList, so they rely on an earlier computation having set them. Mass output flows from
 * ComputeMassForEntityNode through ShowMaterialProperties to GetMaterialProperties_Body, which
 * builds a property-name to display-text dictionary for the mass grid.
 */
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Web.UI;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.Drivers;
using DRARINIX.DisplayUtility;
using DRARINIX.DisplayComponent;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using DRARINIX.OpenGL;
using PLMComponents.Parasolid.PK_.Unsafe;
using System.Collections;
using System;
using System.Collections.Generic;
using BODY = PLMComponents.Parasolid.PK_.Unsafe.BODY;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXMeasure : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        #region Class Variable Declerations
        /// <summary>
        /// Wrapped in its own DataSet and bound to measureInfoGrid in the constructor; each row
        /// holds a check flag, a measurement name, its formatted value and a color.
        /// </summary>
        DataTable measureInfoTable = new DataTable("Measure Table");
        /// <summary>
        /// Two-column Property/Value table, bound to massGrid in the constructor.
        /// </summary>
        DataTable massInfoTable = new DataTable("Mass Table");

        private ArrayList measureInfoList = new ArrayList();
        /// <summary>
        /// The two current picks; each slot holds a Pair whose First is the picked entity tag, read
        /// as an int by ComputeAngleBtnEntities and DrawXMarkForPS. DrawXMarkForPS checks a slot
        /// for null before reading it, but ComputeAngleBtnEntities expects both slots to be filled.
        /// </summary>
        Object[] m_Measure2PntEnty = new Object[2];
        double [] m_MousePicked3DPoint =new double[3];
        ColorDialog colorDlg = new ColorDialog();
        /// <summary>
        /// Polyline points of the angle arc; AngleBetweenEntity and FaceAngularRedraw replace its
        /// contents, and both redraw methods draw from it.
        /// </summary>
        ArrayList m_aPointList = new ArrayList();

        // Selected Menu Option for Measure
        MeasureType m_nMeasureSelection = MeasureType.m_nMaskFlag;

        /// <summary>
        /// Parameter token passed to gl.GetDoublev in AngularRedraw to read the current line width.
        /// </summary>
        private const int GL_LINE_WIDTH = 0x0B21;
        #endregion

        /// <summary>
        /// Selects the first tab, registers the three measure sub-options as switched off, and
        /// binds each info table to its grid through a separate DataSet.
        /// </summary>
        public DRARINIXMeasure()
        {
            InitializeComponent();
            ultraTabControl1.SelectedTab = ultraTabControl1.Tabs[0];

            FeatureSubOption.Add("Length/Radius", false);
            FeatureSubOption.Add("Volume/Weight", false);
            FeatureSubOption.Add("Distance/Angle", false);

            // No angle dimension is marked for redraw until ComputeAngleBtnEntities completes a
            // measurement.
            eMeasureFeatureRedrawOption = MeasureAngleType.None;

            measureInfoTable.Columns.Add("Check");
            measureInfoTable.Columns.Add("Measurement");
            measureInfoTable.Columns.Add("Value");
            measureInfoTable.Columns.Add("Color");
            DataSet measureDataSet = new DataSet();
            measureDataSet.Tables.Add(measureInfoTable);
            measureInfoGrid.DataSource = measureDataSet;

            massInfoTable.Columns.Add("Property");
            massInfoTable.Columns.Add("Value");
            DataSet massDataSet = new DataSet();
            massDataSet.Tables.Add(massInfoTable);
            massGrid.DataSource = massDataSet;
        }

        /// <summary>
        /// Computes the angle in radians between two coplanar straight edges and fills the drawing
        /// fields for it. Both extension lines start at the apex, which is either a shared vertex
        /// or the intersection point; m_AngExtLine1/2_EndPnt mark where they end;
        /// m_DimAngLineStatPoint, m_DimAngLineEndPoint and m_aPointList describe the arc. Returns
        /// true only for two coplanar line edges. Non-coplanar lines set m_AngleDimMsg and return
        /// false, and any other kind of entity returns false without touching the drawing fields.
        /// </summary>
        private unsafe bool AngleBetweenEntity(ENTITY_t FirstEnty,
            ENTITY_t SecondEnty, ref double Angle)
        {
            if (!PsUtility.IsValidEnty(FirstEnty)
                    || !PsUtility.IsValidEnty(SecondEnty))
                return false;

            bool bEndsEqualCheck = false;
            CLASS_t type = PsUtility.EdgeGetCurveType((EDGE_t)FirstEnty);
            if (PsUtility.IsEdge(FirstEnty))  // firstEnty is edge
            {
                if (type == CLASS_t.LINE)      // firstEnty is line
                {
                    CADDocument.DisplayControl.SetViewVolume();
                    type = PsUtility.EdgeGetCurveType((EDGE_t)SecondEnty);
                    if (PsUtility.IsEdge(SecondEnty))
                    {
                        if (type == CLASS_t.LINE)
                        {
                            // check these two lines are coplanar
                            if (PsUtility.IsCoplanarEdges(FirstEnty, SecondEnty))
                            {
                                // Each edge has two end vertices; comparing their tags tells
                                // whether the two lines meet at a shared vertex.
                                VERTEX_t* newclassArray_One = stackalloc VERTEX_t[2];
                                PsUtility.EdgeGetEnds(FirstEnty, ref newclassArray_One);

                                VERTEX_t* newclassArrayTwo = stackalloc VERTEX_t[2];
                                PsUtility.EdgeGetEnds(SecondEnty, ref newclassArrayTwo);

                                double[] FirstLnPnt_1 = new double[3];
                                double[] SecondLnPnt_1 = new double[3];
                                double[] v_First_Second_Angle = new double[3];
                                double[] v_First = new double[3];
                                double[] v_Second = new double[3];
                                // Shared-vertex case: the common vertex is the apex, and the other
                                // end of each edge gives that line's direction. For example, with
                                // ends [A, B] and [C, A] the match is found at i = 0, j = 1, so
                                // the apex is A, the first direction points to B and the second to
                                // C.
                                if ((int)newclassArray_One[0] == (int)newclassArrayTwo[0]
                                    || (int)newclassArray_One[0] == (int)newclassArrayTwo[1]
                                    || (int)newclassArray_One[1] == (int)newclassArrayTwo[0]
                                    || (int)newclassArray_One[1] == (int)newclassArrayTwo[1])
                                {
                                    int i, j;
                                    for (i = 0; i < 2; i++)
                                    {
                                        for (j = 0; j < 2; j++)
                                        {
                                            if ((int)newclassArray_One[i] == (int)newclassArrayTwo[j])
                                            {
                                                bEndsEqualCheck = true;
                                                v_First_Second_Angle = PsUtility.GetVertexPosition((int)newclassArray_One[i]);
                                                if (i == 0)
                                                {
                                                    FirstLnPnt_1 = PsUtility.GetVertexPosition((int)newclassArray_One[1]);
                                                }
                                                else
                                                {
                                                    FirstLnPnt_1 = PsUtility.GetVertexPosition((int)newclassArray_One[0]);
                                                }
                                                if (j == 0)
                                                {
                                                    SecondLnPnt_1 = PsUtility.GetVertexPosition((int)newclassArrayTwo[1]);
                                                    break;
                                                }
                                                SecondLnPnt_1 = PsUtility.GetVertexPosition((int)newclassArrayTwo[0]);
                                                break;
                                            }

                                        }
                                        // Leaves the outer loop after the first match, so if more
                                        // than one end is shared, only the first pair found is
                                        // used.
                                        if (bEndsEqualCheck)
                                        {
                                            break;
                                        }
                                    }

                                    // The direction vectors run from the apex to the far ends; in
                                    // this branch they are not normalized before the angle is
                                    // taken.
                                    v_First = VectorMath.VectorSubtract(FirstLnPnt_1, v_First_Second_Angle);
                                    v_Second = VectorMath.VectorSubtract(SecondLnPnt_1, v_First_Second_Angle);

                                    m_AngExtLine1_EndPnt = (double[])v_First_Second_Angle.Clone();
                                    m_AngExtLine2_EndPnt = (double[])v_First_Second_Angle.Clone();

                                    m_DimAngLineStatPoint = (double[])FirstLnPnt_1.Clone();
                                    m_DimAngLineEndPoint = (double[])SecondLnPnt_1.Clone();
                                }
                                else
                                {
                                    // No shared vertex: the apex is the point where the two edges
                                    // intersect. Extension lines may be needed to bridge from that
                                    // point to the edges themselves.
                                    double[] FirstLnPnt_L1 = new double[3];
                                    double[] FirstLnPnt_L2 = new double[3];
                                    double[] SecondLnPnt_L1 = new double[3];
                                    double[] SecondLnPnt_L2 = new double[3];
                                    PsUtility.EdgeGetStartPoint(FirstEnty, ref FirstLnPnt_L1);
                                    PsUtility.EdgeGetEndPoint(FirstEnty, ref FirstLnPnt_L2);
                                    PsUtility.EdgeGetStartPoint(SecondEnty, ref SecondLnPnt_L1);
                                    PsUtility.EdgeGetEndPoint(SecondEnty, ref SecondLnPnt_L2);

                                    // The reported intersection point may lie off one or both
                                    // edges; the tests below handle each case.
                                    PsUtility.EdgeGetEdgeIntersectPoint(FirstEnty, SecondEnty, ref v_First_Second_Angle);

                                    m_AngExtLine2_EndPnt = (double[])v_First_Second_Angle.Clone();
                                    m_AngExtLine1_EndPnt = (double[])v_First_Second_Angle.Clone();

                                    // bIsFirstEntitySel records whether the intersection lies on
                                    // the first edge; if it does not, the second edge is tested
                                    // instead. The edge that does not contain the point gets an
                                    // extension line from the apex to its nearer end.
                                    bool bIsFirstEntitySel = true;
                                    bool b_angle_aftr_Intersect_Lntype = PsUtility.IsPointOnEdge(FirstEnty, v_First_Second_Angle);
                                    if (!b_angle_aftr_Intersect_Lntype)
                                    {
                                        bIsFirstEntitySel = false;
                                        b_angle_aftr_Intersect_Lntype = PsUtility.IsPointOnEdge(SecondEnty, v_First_Second_Angle);
                                    }

                                    if (b_angle_aftr_Intersect_Lntype)
                                    {
                                        // The farther end of each edge becomes its dimension-line
                                        // point, so each direction points away from the apex along
                                        // the edge. IsFirstPntFartherest returns false on a tie,
                                        // so L2 is chosen when both ends are equally far away.
                                        if (IsFirstPntFartherest(v_First_Second_Angle, FirstLnPnt_L1, FirstLnPnt_L2))
                                        {
                                            m_DimAngLineStatPoint = (double[])FirstLnPnt_L1.Clone();
                                            if (!bIsFirstEntitySel)
                                                m_AngExtLine1_EndPnt = (double[])FirstLnPnt_L2.Clone();
                                        }
                                        else
                                        {
                                            m_DimAngLineStatPoint = (double[])FirstLnPnt_L2.Clone();
                                            if (!bIsFirstEntitySel)
                                                m_AngExtLine1_EndPnt = (double[])FirstLnPnt_L1.Clone();
                                        }
                                        v_First = VectorMath.VectorSubtract(m_DimAngLineStatPoint, v_First_Second_Angle);
                                        Vector.Normalize(ref v_First);

                                        if (IsFirstPntFartherest(v_First_Second_Angle, SecondLnPnt_L1, SecondLnPnt_L2))
                                        {
                                            m_DimAngLineEndPoint = (double[])SecondLnPnt_L1.Clone();
                                            if (bIsFirstEntitySel)
                                                m_AngExtLine2_EndPnt = (double[])SecondLnPnt_L2.Clone();
                                        }
                                        else
                                        {
                                            m_DimAngLineEndPoint = (double[])SecondLnPnt_L2.Clone();
                                            if (bIsFirstEntitySel)
                                                m_AngExtLine2_EndPnt = (double[])SecondLnPnt_L1.Clone();
                                        }
                                        v_Second = VectorMath.VectorSubtract(m_DimAngLineEndPoint, v_First_Second_Angle);
                                        Vector.Normalize(ref v_Second);
                                    }
                                    else
                                    {
                                        // The intersection lies on neither edge. Each extension
                                        // line runs from the apex to the nearer end of its edge,
                                        // and those nearer ends also become the dimension-line
                                        // points. For example, distances 4 for L1 and 7 for L2
                                        // make 4 > 7 false, so L1 is kept; equal distances also
                                        // keep L1.
                                        v_First = VectorMath.VectorSubtract(FirstLnPnt_L1, v_First_Second_Angle);
                                        v_Second = VectorMath.VectorSubtract(SecondLnPnt_L1, v_First_Second_Angle);
                                        double f_min_Dist = Vector.Distance(FirstLnPnt_L1, v_First_Second_Angle);
                                        double current_Dist = Vector.Distance(FirstLnPnt_L2, v_First_Second_Angle);
                                        if (f_min_Dist > current_Dist)
                                        {
                                            m_AngExtLine1_EndPnt = (double[])FirstLnPnt_L2.Clone();
                                        }
                                        else
                                        {
                                            m_AngExtLine1_EndPnt = (double[])FirstLnPnt_L1.Clone();
                                        }

                                        f_min_Dist = Vector.Distance(SecondLnPnt_L1, v_First_Second_Angle);
                                        current_Dist = Vector.Distance(SecondLnPnt_L2, v_First_Second_Angle);
                                        if (f_min_Dist > current_Dist)
                                        {
                                            m_AngExtLine2_EndPnt = (double[])SecondLnPnt_L2.Clone();
                                        }
                                        else
                                        {
                                            m_AngExtLine2_EndPnt = (double[])SecondLnPnt_L1.Clone();
                                        }

                                        // Update the dimension line and arc computations
                                        if (m_AngExtLine1_EndPnt != null)
                                            m_DimAngLineStatPoint = (double[])m_AngExtLine1_EndPnt.Clone();
                                        if (m_AngExtLine2_EndPnt != null)
                                            m_DimAngLineEndPoint = (double[])m_AngExtLine2_EndPnt.Clone();

                                    }
                                    FirstLnPnt_L1 = null;
                                    FirstLnPnt_L2 = null;
                                    SecondLnPnt_L1 = null;
                                    SecondLnPnt_L2 = null;
                                }
                                // Both branches converge here, and every extension line starts at
                                // the apex.
                                m_AngExtLine1_StartPnt = (double[])v_First_Second_Angle.Clone();
                                m_AngExtLine2_StartPnt = (double[])v_First_Second_Angle.Clone();

                                // The angle comes from the two direction vectors and stays in
                                // radians; ComputeAngleBtnEntities converts it for display.
                                Angle = Vector.FindAngleBtwn2Vect(v_First, v_Second);

                                double[] point_A = new double[3];
                                double[] point_B = new double[3];
                                m_aPointList.Clear();
                                double[] v_Firt_Second = new double[3];
                                double[] v_Firt_third = new double[3];
                                // Unit vectors from the apex toward the two dimension-line points
                                // feed ComputeArcStartEndPoint, which is called with 25 and
                                // returns the arc's two end points. The polyline between those
                                // ends is stored in m_aPointList for AngularRedraw.
                                if (m_AngExtLine1_StartPnt != null
                                    && m_DimAngLineStatPoint != null)
                                    Vector.FindUnitVector(m_AngExtLine1_StartPnt, m_DimAngLineStatPoint, v_Firt_Second);

                                Vector.Normalize(ref v_Firt_Second);
                                if (m_AngExtLine1_StartPnt != null
                                    && m_DimAngLineEndPoint != null)
                                    Vector.FindUnitVector(m_AngExtLine1_StartPnt, m_DimAngLineEndPoint, v_Firt_third);
                                Vector.Normalize(ref v_Firt_third);
                                if (m_AngExtLine1_StartPnt != null)
                                {
                                    GlUtility.ComputeArcStartEndPoint(m_AngExtLine1_StartPnt, v_Firt_Second, v_Firt_third, 25, point_A, point_B);
                                    m_aPointList = PsUtility.ArcComputePolyLine(m_AngExtLine1_StartPnt, point_A, point_B);
                                }
                                // The dimension-line points are replaced by the arc end points, so
                                // AngularRedraw places the arc and the angle text at these
                                // positions.
                                m_DimAngLineStatPoint = (double[])point_A.Clone();
                                m_DimAngLineEndPoint = (double[])point_B.Clone();

                                v_Firt_Second = null;
                                v_Firt_third = null;
                                v_First_Second_Angle = null;
                                FirstLnPnt_1 = null;
                                SecondLnPnt_1 = null;
                                v_First = null;
                                v_Second = null;
                                point_A = null;
                                point_B = null;
                                return true;
                            }
                            else
                            {
                                // Non-coplanar lines: no angle is measured. Parallel directions
                                // report 0 in the document's angular unit, and any other pair
                                // stores a message instead; the caller writes m_AngleDimMsg into
                                // the grid.
                                EsPoint points1 = new EsPoint();
                                EsPoint points2 = new EsPoint();
                                PsUtility.EdgeGetEnds((int)FirstEnty, ref points1, ref points2);
                                EsVector vector1 = points2 - points1;

                                PsUtility.EdgeGetEnds((int)SecondEnty, ref points1, ref points2);
                                EsVector vector2 = points2 - points1;

                                // lines are parallel
                                if (MathUtility.IsParallel(vector1, vector2))
                                {
                                    m_AngleDimMsg = "0 " + CADDocument.GetDocumentDisplayAngularUnitAsString();
                                }
                                else
                                {
                                    m_AngleDimMsg = "Entities are in different plane";
                                }

                                m_dAngle = 0.0;

                                // The first extension-line start is allocated if it is missing,
                                // then set to the midpoint of the first edge.
                                if (m_AngExtLine1_StartPnt == null)
                                {
                                    m_AngExtLine1_StartPnt = new double[3];
                                }

                                PsUtility.EdgeGetMidPoint(FirstEnty, ref m_AngExtLine1_StartPnt);

                                return false;
                            }
                        }

                    }
                    // Reached when the second entity is not a straight edge.
                    return false;

                } // first entity is line

            } // first entity is edge

            return false;

        }

        /// <summary>
        /// Returns true only when FirstPnt is strictly farther from ReferencePnt than SecondPnt.
        /// For example, distances 3 and 5 give false, and equal distances also give false.
        /// </summary>
        private bool IsFirstPntFartherest(double[] ReferencePnt, double[] FirstPnt, double[] SecondPnt)
        {
            double Distance1 = Vector.Distance(ReferencePnt, FirstPnt);
            double Distance2 = Vector.Distance(ReferencePnt, SecondPnt);

            if (Distance1 > Distance2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Measures the angle for the two stored picks and writes it into the measure grid as an
        /// "Angle" row. Both picks must be line edges, or both must be planar faces. Any other
        /// combination leaves m_dAngle at 0 and the redraw option at None, so nothing is drawn or
        /// written.
        /// </summary>
        private void ComputeAngleBtnEntities(ArrayList list, double[] MousePicked3DPoint)
        {
            // Reset first, so that any early return below leaves no angle marked for redraw.
            eMeasureFeatureRedrawOption = MeasureAngleType.None;
            m_dAngle = 0.0;

            // Both slots must hold a Pair at this point; a null slot fails on the cast.
            int firstEntity = (int)((Pair)m_Measure2PntEnty[0]).First;
            int secondEntity = (int)((Pair)m_Measure2PntEnty[1]).First;

            // The same entity picked twice with the same transform has no angle to measure.
            if (firstEntity == secondEntity && m_FirstEntTransf.IsEqual(m_SecondEntTransf))
            {
                return;
            }

            if (PsUtility.isLine(firstEntity) && PsUtility.isLine(secondEntity))  // if line
            {
                // Each line is copied into its own wire body and moved by its pick's transform
                // (tolerance 1e-08), so the angle is measured at the positions given by
                // m_FirstEntTransf and m_SecondEntTransf. The body returned in Err_1 or Err_2 is
                // the one whose first edge is measured and later deleted; the untransformed wire
                // body is deleted right away.
                ArrayList choice_bodies = new ArrayList();
                choice_bodies.Add(firstEntity);
                int newEdge_1 = 0;
                int Err_1 = 0;
                PsUtility.CreateWireBodyFromEdges(choice_bodies, ref newEdge_1);
                PsUtility.TransformBody(m_FirstEntTransf.MATRIX, newEdge_1, 1e-08, ref Err_1);
                PsUtility.DeleteEntity(newEdge_1);


                choice_bodies.Clear();
                choice_bodies.Add(secondEntity);
                int newEdge_2 = 0;
                int Err_2 = 0;
                PsUtility.CreateWireBodyFromEdges(choice_bodies, ref newEdge_2);
                PsUtility.TransformBody(m_SecondEntTransf.MATRIX, newEdge_2, 1e-08, ref Err_2);
                PsUtility.DeleteEntity(newEdge_2);
                choice_bodies.Clear();

                List<int> class_array_1 = new List<int>();
                List<int> class_array_2 = new List<int>();
                PsUtility.GetEdgeList(Err_1, ref class_array_1);
                PsUtility.GetEdgeList(Err_2, ref class_array_2);

                // Only the first edge of each transformed body is passed on. Both transformed
                // bodies are deleted once the angle and the drawing points have been computed.
                bool bIsSuccess = AngleBetweenEntity((ENTITY_t)class_array_1[0], (ENTITY_t)class_array_2[0], ref m_dAngle);
                class_array_1.Clear();
                class_array_2.Clear();
                PsUtility.DeleteEntity(Err_1);
                PsUtility.DeleteEntity(Err_2);


                // On failure m_AngleDimMsg may hold the text set by AngleBetweenEntity, which is
                // shown in the grid in place of a value. The Angle flag in m_nMeasureSelection
                // decides the IsAggregate argument.
                if (!bIsSuccess)
                {
                    m_isGlEntityCreated = true;

                    if (m_AngleDimMsg != "")
                    {
                        bool IsAggregate = (m_nMeasureSelection & MeasureType.Angle) == MeasureType.Angle;
                        SetValueToRow(IsAggregate, "Angle", m_AngleDimMsg, this.mColorAngle);
                    }
                    return;
                }

                // For Updating Graphic Display
                eMeasureFeatureRedrawOption = MeasureAngleType.Anglular;

            }
            else if (PsUtility.IsPlanarFace(firstEntity) && PsUtility.IsPlanarFace(secondEntity))         // if Face
            {
                // Planar faces go through AngleBetweenFaces with the same failure handling, and
                // FaceAngle is selected for redraw.
                bool bIsSuccess = AngleBetweenFaces((ENTITY_t)firstEntity, (ENTITY_t)secondEntity, ref m_dAngle);
                if (!bIsSuccess)
                {
                    m_isGlEntityCreated = true;
                    if (m_AngleDimMsg != "")
                    {
                        bool IsAggregate = (m_nMeasureSelection & MeasureType.Angle) == MeasureType.Angle;
                        SetValueToRow(IsAggregate, "Angle", m_AngleDimMsg, this.mColorAngle);
                    }
                    return;
                }
                // For Updating Graphic Display
                eMeasureFeatureRedrawOption = MeasureAngleType.FaceAngle;
            }

            // Computed Angle is in Radian
            m_dAngleConversionFactor = CADDocument.GetAngularDisplayConverFactor();
            // Only a positive angle is written. m_dAngle is in radians and is multiplied by the
            // document's angular display factor before formatting. A successful measurement of
            // exactly 0 writes no row, although the redraw option is still set.
            if (m_dAngle > 0)
            {
                GetAngDimInStringFormat(m_dAngle * m_dAngleConversionFactor, ref m_AngleDimMsg);

                bool IsAggregate = (m_nMeasureSelection & MeasureType.Angle) == MeasureType.Angle;
                SetValueToRow(IsAggregate, "Angle", m_AngleDimMsg, this.mColorAngle);
            }
        }

        /// <summary>
        /// Draws the face-angle dimension: two arrows from the apex m_AngExtLine1_StartPnt to
        /// m_AngExtLine2_StartPnt and m_AngExtLine2_EndPnt, a filled arc between them, and the
        /// angle text. The arc polyline is rebuilt on every call and stored back in m_aPointList.
        /// </summary>
        private void FaceAngularRedraw()
        {
            float[] arrColor = new float[4];
            // Color channels are scaled from 0–255 to 0–1 for OpenGL, so R = 204 gives 0.8. With
            // no color set, the arrows and arc are drawn in opaque blue.
            if (!mColorAngle.IsEmpty)
            {
                arrColor[0] = (float)mColorAngle.R / 255;
                arrColor[1] = (float)mColorAngle.G / 255;
                arrColor[2] = (float)mColorAngle.B / 255;
                arrColor[3] = (float)mColorAngle.A / 255;

                gl.Color4d(arrColor[0], arrColor[1], arrColor[2], arrColor[3]);
            }
            else
            {
                arrColor[2] = 1.0f;
                arrColor[3] = 1.0f;

                gl.Color4d(0.0, 0.0, 1, 1.0);
            }


            // Each arrow is drawn only when both of its points exist.
            if (m_AngExtLine1_StartPnt != null && m_AngExtLine2_StartPnt != null)
            {
                GlUtility.DrawArrow(m_AngExtLine1_StartPnt, m_AngExtLine2_StartPnt, true, 50, arrColor);
            }

            if (m_AngExtLine1_StartPnt != null && m_AngExtLine2_EndPnt != null)
            {
                GlUtility.DrawArrow(m_AngExtLine1_StartPnt, m_AngExtLine2_EndPnt, true, 50, arrColor);
            }
            double[] point_A = new double[3];
            double[] point_B = new double[3];
            double[] ScreenpntFirst = new double[3];
            double[] ScreenpntSecond = new double[3];

            if (m_AngExtLine1_StartPnt != null
                && m_AngExtLine2_StartPnt != null
                && m_AngExtLine2_EndPnt != null)
            {
                GlUtility.ComputeArcStartEndPoint(m_AngExtLine1_StartPnt, m_AngExtLine2_StartPnt, m_AngExtLine2_EndPnt, 25, point_A, point_B);

                GlUtility.ConvertGlPntToScreenPnt(point_A, ScreenpntFirst);
                GlUtility.ConvertGlPntToScreenPnt(point_B, ScreenpntSecond);

                m_aPointList = PsUtility.ArcComputePolyLine(m_AngExtLine1_StartPnt, point_A, point_B);
                GlUtility.DrawDimensionArc(m_AngExtLine1_StartPnt, point_A, point_B, m_aPointList, arrColor, true);    // To fill the arc with color
            }

            // The text goes to whichever arc end lies farther right on screen. If any arc point
            // was null, the arc is skipped, both screen points stay zero, and the text is placed
            // at point_B, which is still the origin.
            double[] pos = new double[3];
            if (ScreenpntFirst[0] > ScreenpntSecond[0])
            {
                pos[0] = point_A[0];
                pos[1] = point_A[1];
                pos[2] = point_A[2];
            }
            else
            {
                pos[0] = point_B[0];
                pos[1] = point_B[1];
                pos[2] = point_B[2];
            }
            // The text is drawn in black whatever color the dimension used.
            arrColor[0] = arrColor[1] = arrColor[2] = 0;
            arrColor[3] = 1;
            Draw3DText(pos, m_AngleDimMsg, arrColor);
            arrColor = null;
            pos = null;
            point_A = null;
            point_B = null;
            ScreenpntFirst = null;
            ScreenpntSecond = null;
        }

        /// <summary>
        /// Draws the line-angle dimension from the fields AngleBetweenEntity filled: the two
        /// extension lines at width 0.5, the arc through m_aPointList, and the angle text in black.
        /// </summary>
        private void AngularRedraw()
        {
            float[] arrColor = new float[4];
            if (!mColorAngle.IsEmpty)
            {
                arrColor[0] = (float)mColorAngle.R / 255;
                arrColor[1] = (float)mColorAngle.G / 255;
                arrColor[2] = (float)mColorAngle.B / 255;
                arrColor[3] = (float)mColorAngle.A / 255;

                gl.Color4d(arrColor[0], arrColor[1], arrColor[2], arrColor[3]);
            }
            else
            {
                arrColor[2] = 1.0f;
                arrColor[3] = 1.0f;

                gl.Color4d(0.0, 0.0, 1, 1.0);
            }

            double[] width = new double[1];
            gl.GetDoublev(GL_LINE_WIDTH, width);
            gl.LineWidth(0.5F);

            if (m_AngExtLine1_StartPnt != null && m_AngExtLine1_EndPnt != null)
                GlUtility.DrawLine(m_AngExtLine1_StartPnt, m_AngExtLine1_EndPnt);

            if (m_AngExtLine2_StartPnt != null && m_AngExtLine2_EndPnt != null)
                GlUtility.DrawLine(m_AngExtLine2_StartPnt, m_AngExtLine2_EndPnt);

            // With no user color the extension lines are blue, but the arc switches to opaque red
            // (R and A set to 1).
            if (mColorAngle.IsEmpty)
            {
                arrColor[1] = arrColor[2] = 0;
                arrColor[0] = arrColor[3] = 1;
            }


            if (m_AngExtLine1_StartPnt != null && m_DimAngLineStatPoint != null && m_DimAngLineEndPoint != null)
                GlUtility.DrawDimensionArc(m_AngExtLine1_StartPnt, m_DimAngLineStatPoint, m_DimAngLineEndPoint, m_aPointList, arrColor, true);


            double[] pos = new double[3];
            // The text sits at the dimension-line end with the larger screen x; if either point is
            // null, it is drawn at the origin.
            if (m_DimAngLineStatPoint != null && m_DimAngLineEndPoint != null)
            {
                double[] Screenpnt = new double[3];
                double[] Screenpnt2 = new double[3];
                GlUtility.ConvertGlPntToScreenPnt(m_DimAngLineStatPoint, Screenpnt2);
                GlUtility.ConvertGlPntToScreenPnt(m_DimAngLineEndPoint, Screenpnt);
                if (Screenpnt2[0] > Screenpnt[0])
                {
                    pos[0] = m_DimAngLineStatPoint[0];
                    pos[1] = m_DimAngLineStatPoint[1];
                    pos[2] = m_DimAngLineStatPoint[2];
                }
                else
                {
                    pos[0] = m_DimAngLineEndPoint[0];
                    pos[1] = m_DimAngLineEndPoint[1];
                    pos[2] = m_DimAngLineEndPoint[2];
                }
                Screenpnt = null;
                Screenpnt2 = null;
            }
            arrColor[0] = arrColor[1] = arrColor[2] = 0;
            arrColor[3] = 1;
            Draw3DText(pos, m_AngleDimMsg, arrColor);
            arrColor = null;
            width = null;
            pos = null;
        }

        /// <summary>
        /// Measures the body behind the selected tree node. m_MassSelectedNode must be an
        /// EntityItemNode, since a failed as-cast leaves null and .Parent then throws. The parent
        /// is cast directly to FileItemNode, so a parent of another type throws, while a null
        /// parent passes through as null.
        /// </summary>
        private void ComputeMassForEntityNode()
        {
            EntityItemNode entityNode = m_MassSelectedNode as EntityItemNode;
            FileItemNode fileItemNode = null;

            fileItemNode = (FileItemNode)entityNode.Parent;

            TOPOL_t[] bodies = new TOPOL_t[1];
            bool bNeed2Delete = false;

            // GetTransformedBodyTag may return a copy moved into place; bNeed2Delete says whether
            // this method must delete it after measuring.
            bodies[0] = (TOPOL_t)entityNode.GetTransformedBodyTag(ref bNeed2Delete);


            string materialName;
            if (fileItemNode != null)
                materialName = fileItemNode.GetMaterialProperty();
            else
                materialName = bodies[0].ToString();

            // The body must be measured before the deletion below. A null fileItemNode reaches
            // fNode, which then gives a solid body no material.
            ShowMaterialProperties(1, bodies, entityNode.Text, fileItemNode);

            // Deleting transformed body as it is copy of original once
            if (bNeed2Delete)
            {
                PsUtility.DeleteEntity((int)bodies[0]);
            }
            bodies = null;
        }


        /// <summary>
        /// Formats the mass results of one body into matData, keyed by property name. Lengths are
        /// scaled by the document display factor, areas by its square and volumes by its cube, so a
        /// factor of 10 turns a volume of 2 into 2000. The meaning of amount and periphery depends
        /// on the body type: volume and surface area for a solid, area and perimeter for a sheet,
        /// length for a wire.
        /// </summary>
        private unsafe void GetMaterialProperties_Body(TOPOL_t topol, double amount, double periphery, double[] c_of_g, string partName, FileItemNode fNode, ref Dictionary<string, string> matData)
        {
            BODY.type_t bodytype;
            BODY.ask_type((BODY_t)topol, &bodytype);

            double c_of_g_convert;
            double volumeConverter;
            double areaconvert;
            c_of_g_convert = CADDocument.GetDisplayConverFactor();
            volumeConverter = Math.Pow(c_of_g_convert, 3);
            areaconvert = Math.Pow(c_of_g_convert, 2);

            String unit = CADDocument.GetDocumentDisplayUnitAsString();
            CCEUNITS nunit = CADDocument.GetDocumentDisplayUnit();
            // The center-of-gravity text has the form "( x, y, z ) unit", with each coordinate
            // rounded to the document precision.
            double cgX = c_of_g[0] * c_of_g_convert;
            String xAxis = "( " + UnitConvert.GetRoundedValueAsString(cgX, CADDocument.GetDocumentPrecession()) + ", ";
            double cgY = c_of_g[1] * c_of_g_convert;
            String yAxis = xAxis + UnitConvert.GetRoundedValueAsString(cgY, CADDocument.GetDocumentPrecession()) + ", ";
            double cgZ = c_of_g[2] * c_of_g_convert;
            String zAxis = yAxis + UnitConvert.GetRoundedValueAsString(cgZ, CADDocument.GetDocumentPrecession()) + " ) " + unit;

            switch (bodytype)
            {
                // Dictionary.Add throws on a duplicate key. Volume, Surface area and Center of
                // Gravity are added without a check, so matData must not already hold those keys.
                case BODY.type_t.SOLID_BODY:
                    double volume = amount * volumeConverter;
                    matData.Add("Volume", UnitConvert.GetRoundedValueAsString(volume, CADDocument.GetDocumentPrecession()) + " cubic " + unit);
                    double area = periphery * areaconvert;
                    matData.Add("Surface area", UnitConvert.GetRoundedValueAsString(area, CADDocument.GetDocumentPrecession()) + " square " + unit);

                    matData.Add("Center of Gravity", zAxis);
                    double density = 0.0;
                    double weight = 0.0;
                    String material = fNode != null ? fNode.GetMaterialProperty() : null;
                    // Weight is computed only when the file node has a material that is non-empty
                    // and not "Not Set". Density is converted to display units and then multiplied
                    // by the already converted volume, so density 2 and volume 3 give weight 6.
                    // Material names containing "//" are shortened through MaterialsUtility.
                    if (material != null && material.Length > 0 && String.Compare(material, "Not Set") != 0)
                    {
                        density = Convert.ToDouble(fNode.GetMaterialDensity()) * UnitConvert.GetDensityConversionFactor(CADDocument.GetDocumentDisplayUnit());
                        weight = density * volume;
                        matData.Add("Weight", UnitConvert.GetRoundedValueAsString(weight, CADDocument.GetDocumentPrecession()) + " " + CCECADFeatureUtility.GetMassUnitasString(nunit));
                        if (material.Contains("//"))
                            matData.Add("Material", MaterialsUtility.GetMaterialNodeName(material));
                        else
                            matData.Add("Material", material);
                        matData.Add("Density", UnitConvert.GetRoundedValueAsString(density, CADDocument.GetDocumentPrecession()) + " " + CCECADFeatureUtility.GetMassUnitasString(nunit) + "/cubic " + unit);

                    }
                    else
                        matData.Add("Weight", "Material is not set");
                    break;
                case BODY.type_t.SHEET_BODY:

                    // Type and Length are guarded, so an entry that is already present is kept.
                    if (!matData.ContainsKey("Type"))
                        matData.Add("Type", "Sheet Body");
                    double area1 = amount * areaconvert;
                    matData.Add("Surface area", UnitConvert.GetRoundedValueAsString(area1, CADDocument.GetDocumentPrecession()) + " square " + unit);

                    double perimeter = periphery * c_of_g_convert;
                    matData.Add("Perimeter", UnitConvert.GetRoundedValueAsString(perimeter, CADDocument.GetDocumentPrecession()) + " " + unit);
                    matData.Add("Center of Gravity", zAxis);
                    break;
                case BODY.type_t.WIRE_BODY:
                    // The edge array is requested only to count the edges; it is allocated by the
                    // modeller and freed immediately.
                    int n_edges = 0;
                    EDGE_t* edges = null;
                    BODY.ask_edges((BODY_t)topol, &n_edges, &edges);
                    if (edges != null)
                        MEMORY.free(edges);

                    if (!matData.ContainsKey("Type"))
                        matData.Add("Type", "Wire Body");
                    double length = amount * c_of_g_convert;
                    if (!matData.ContainsKey("Length"))
                        matData.Add("Length", UnitConvert.GetRoundedValueAsString(length, CADDocument.GetDocumentPrecession()) + " " + unit);
                    matData.Add("Edge Count", n_edges.ToString());
                    break;
                // An acorn body is reported by its first vertex through
                // GetMaterialProperties_Vertex, and the vertex array is freed afterwards. The body
                // must have at least one vertex, because the first element is read without
                // checking the count.
                case BODY.type_t.ACORN_BODY:
                    int n_vertices = 0;
                    VERTEX_t* s_vertex = null;
                    BODY.ask_vertices((BODY_t)topol, &n_vertices, &s_vertex);
                    GetMaterialProperties_Vertex((TOPOL_t)(*s_vertex), ref matData);
                    MEMORY.free(s_vertex);

                    break;
            }
        }

        /// <summary>
        /// Queries mass properties for the given topologies and, when the resulting class is BODY,
        /// formats those of the first topology into the mass grid. If the query fails, the grid is
        /// left as it was; for any other class, an empty dictionary is passed to SetInfoToMassGrid.
        /// </summary>
        public void ShowMaterialProperties(int n_topols, TOPOL_t[] topols, String partName, FileItemNode fNode)
        {
            Dictionary<string, string> matData = new Dictionary<string, string>();

            CLASS_t topol_class = (CLASS_t)0;
            double[] amount = new double[1];
            double[] periphery = new double[1];
            double[] c_of_g = new double[3];
            double[] m_of_i = new double[9];
            double[] box_area = new double[1];
            if (!PsUtility.GetTopologicalBodyProperties(n_topols, topols, ref amount, ref periphery, ref c_of_g, ref m_of_i, ref box_area, ref topol_class))
                return;
            if (topol_class == CLASS_t.BODY)
            {
                GetMaterialProperties_Body(topols[0], amount[0], box_area[0], c_of_g, partName, fNode, ref matData);
            }

            SetInfoToMassGrid(matData);
            amount = null;
            periphery = null;
            c_of_g = null;
            m_of_i = null;
            box_area = null;
        }

        /// <summary>
        /// Adds the pick to the filter list only when the entity is a line or a circular curve; any
        /// other pick is dropped.
        /// </summary>
        private void PickValidateForEntityNode(int id, Pair pickedents, ref ArrayList EntityFilterlist)
        {
            bool flag = PsUtility.isLine(id);
            if (PsUtility.isCircularCurve(id) || flag)
            {
                EntityFilterlist.Add(pickedents);
            }
        }

        /// <summary>
        /// Adds the pick to the filter list when the entity is a body or the tree node is a file
        /// node.
        /// </summary>
        private void PickValidateForEntityNodeMass(int id, DRARINIXTreeNode node, Pair pickedents,
            ref ArrayList EntityFilterlist)
        {
            if (PsUtility.IsBody(id) || (node is FileItemNode))
            {
                EntityFilterlist.Add(pickedents);
            }
        }

        /// <summary>
        /// Runs the four two-entity measurements in order: center distance, normal distance,
        /// relation, then angle. They run when at least one pick is neither a vertex nor flagged as
        /// a point, so two point picks skip all of them.
        /// </summary>
        private void MeasureTwoEntitiesSubOption(PickEventArgs e, int firstEntity, int secondEntity, bool bIsEnt1Point, bool bIsEnt2Point)
        {
            if (((!PsUtility.IsVertex(firstEntity) && !bIsEnt1Point) || (!PsUtility.IsVertex(secondEntity) && !bIsEnt2Point)))
            {
                ComputeCenterToCenterDistance(e.Mouse3DPoint);
                ComputeNormalDistance(e.Mouse3DPoint);
                ComputeRelationBtnEntities(e.PsIDs, e.Mouse3DPoint);
                ComputeAngleBtnEntities(e.PsIDs, e.Mouse3DPoint);
            }
        }

        /// <summary>
        /// Draws an X at m_ExtLine1_StartPnt or m_ExtLine2_StartPnt for each stored pick that is
        /// not a vertex; empty slots are skipped.
        /// </summary>
        private void DrawXMarkForPS(float[] MarkColor)
        {
            if (this.m_Measure2PntEnty[0] != null)
            {
                if (!PsUtility.IsVertex((int)((Pair)this.m_Measure2PntEnty[0]).First))
                    GlUtility.DrawXMark(m_ExtLine1_StartPnt, MarkColor);
            }

            if (this.m_Measure2PntEnty[1] != null)
            {
                if (!PsUtility.IsVertex((int)((Pair)this.m_Measure2PntEnty[1]).First))
                    GlUtility.DrawXMark(m_ExtLine2_StartPnt, MarkColor);
            }
        }
    }
}
