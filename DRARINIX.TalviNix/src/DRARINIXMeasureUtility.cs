/*
 * Measures CAD geometry and draws the results: edge lengths, radii and diameters from kernel or
 * tessellated edges, point-to-point distances, face area and perimeter, oriented bounding boxes,
 * and mass properties formatted as display strings. The edge compute methods map a selection into
 * model-space dimension points through the owning node's cumulative transformation.
 * CreateEdgeDimesnionArrow or ComputePntToPntDistance then formats the value with the document's
 * conversion factor, precision and unit, and hands the points to SetDimArrowParams, which rebuilds
 * the caller's dimension arrow through a ref parameter. GetMassProperties dispatches by node type
 * and fills a string-keyed dictionary with labelled, unit-converted values. The drawing helpers
 * issue immediate-mode OpenGL calls and put back the line width and point size they change.
 */
namespace DRARINIX.TalviNix
{
    using DRARINIX.CADDocuments;
    using DRARINIX.MelveTor;
    using DRARINIX.Drivers;
    using DRARINIX.EnSuiteUIUtility;
    using DRARINIX.MathUtil;
    using DRARINIX.OpenGL;
    using Infragistics.Win.UltraWinToolbars;
    using Infragistics.Win.UltraWinTree;
    using PLMComponents.Parasolid.PK_.Unsafe;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Web.UI;
    using System.Windows.Forms;
    using DRARINIX.DisplayUtility;
    using UnifiedInterop;

    /// <summary>
    /// This static class will Contains DRARINIX general utilities.
    /// </summary>
    public static partial class DRARINIXMeasureUtility
    {
        /// <summary>
        /// Computes the edge value for linear , circular edges.
        /// </summary>
        /// <param name="list">The list of selected entity.</param>
        /// <param name="MousePicked3DPoint">The mouse picked edge 3D point.</param>
        /// <param name="EdgeType">Type of the linear edge.</param>
        /// <param name="dDimLineStartPoint">The dimension line start point.</param>
        /// <param name="dDimLineEndPoint">The dimension line end point.</param>
        /// <param name="CurveAxis">The circular edge axis.</param>
        /// <param name="bIsClosedCurve">IF its circle true else False.</param>
        public static double ComputeEdgeValue(ArrayList list, double[] MousePicked3DPoint, ref string EdgeType, ref double[] dDimLineStartPoint, ref double[] dDimLineEndPoint, ref double[] CurveAxis, ref bool bIsClosedCurve)
        {
            // Returns 0 and leaves every ref output as passed unless the selection holds exactly
            // one pair whose entity is a line or a circular curve, so a selection of two or more
            // items measures nothing. The start and end point arrays are written element by
            // element, so the caller must pass arrays of at least three entries. CurveAxis and
            // bIsClosedCurve are only assigned in the circular branch.
            double dimValue = 0.0;
            // Only the first pair is read, and it is read before any count check, so an empty list
            // throws at this index. First is converted to the kernel entity id, and Second is
            // hard-cast to the tree node, so a Second of another type throws rather than returning
            // 0.
            Pair pair = (Pair)list[0];
            int entityId = Convert.ToInt32(pair.First);
            DRARINIXTreeNode treeNode = ((DRARINIXTreeNode)pair.Second);
            ///Get Transformation matrix
            EsTransfMatrix matrix = new EsTransfMatrix(treeNode.GetTransformation_Cum());

            // The count is tested first, so the kernel type queries run only for a single
            // selection; a line takes precedence over the circular test.
            if (list.Count == 1 && PsUtility.isLine(entityId))
            {
                //Since it is a single line,Hence its Edge  
                EsPoint pointOne = new EsPoint();
                EsPoint pointTwo = new EsPoint();
                EdgeType = "Linear";
                // The end points come back in the body's own coordinates and are mapped through
                // the node's cumulative transformation, so the dimension line lies on the placed
                // instance. For example, ends (0,0,0) and (3,4,0) under a pure translation give a
                // length of 5.
                PsUtility.EdgeGetEnds(entityId, ref pointOne, ref pointTwo);
                pointOne = matrix.Transform(pointOne);
                pointTwo = matrix.Transform(pointTwo);
                dDimLineStartPoint[0] = pointOne.X;
                dDimLineStartPoint[1] = pointOne.Y;
                dDimLineStartPoint[2] = pointOne.Z;
                dDimLineEndPoint[0] = pointTwo.X;
                dDimLineEndPoint[1] = pointTwo.Y;
                dDimLineEndPoint[2] = pointTwo.Z;
                // Compute Edge Length
                dimValue = Vector.Distance(dDimLineStartPoint, dDimLineEndPoint);
            }
            else if (list.Count == 1 && PsUtility.isCircularCurve(entityId))
            {
                double[] refDirection = new double[3];
                double[] center = new double[3];
                EdgeType = "Circular";
                double circleRadius = 0;
                double[] axis = new double[3];
                // The radius comes back through ref, and the center, reference direction and axis
                // arrays are filled by the call; null is passed for the last two parameters.
                PsUtility.GetCircleParameters(entityId,
                                            ref circleRadius,
                                            center,
                                            refDirection,
                                            axis,
                                            null,
                                            null);
                // The center is handled as a point through TransformPoint, while the axis is
                // wrapped in an EsVector and goes through the vector overload, so point and
                // direction are transformed separately.
                center = matrix.TransformPoint(center);
                axis = matrix.Transform(new EsVector(axis)).coord;
                double[] nCenterToPntDir = new double[3];
                Vector.FindUnitVector(center, MousePicked3DPoint, nCenterToPntDir);
                double[] nCenterToPntUnitVec = DRARINIX.MathUtil.VectorMath.VectorNormalise(nCenterToPntDir);
                // Closedness decides what is dimensioned: an open arc reports its radius, and a
                // closed curve reports twice the radius.
                bIsClosedCurve = PsUtility.isClosedCurve(entityId);
                if (!bIsClosedCurve)
                {
                    // For an open arc, the dimension line runs from the transformed center to the
                    // picked point, and the value is the radius whatever the pick's distance from
                    // the center; radius 5 reports 5.
                    dimValue = circleRadius;
                    for (int itr = 0; itr < 3; itr++)
                    {
                        dDimLineStartPoint[itr] = center[itr];
                        dDimLineEndPoint[itr] = MousePicked3DPoint[itr];
                    }
                }
                else
                {
                    //Find point and direction for Dimension of circular edge
                    dimValue = circleRadius * 2;
                    // For a closed curve, the line starts at the pick, the center-to-pick
                    // direction is negated, and the end point is found a diameter away along it.
                    // With radius 5 and a pick at center+(5,0,0), the direction becomes (−1,0,0)
                    // and the end lands at center+(−5,0,0), on the far side.
                    dDimLineStartPoint[0] = MousePicked3DPoint[0];
                    dDimLineStartPoint[1] = MousePicked3DPoint[1];
                    dDimLineStartPoint[2] = MousePicked3DPoint[2];

                    nCenterToPntUnitVec[0] = nCenterToPntUnitVec[0] * -1.0;
                    nCenterToPntUnitVec[1] = nCenterToPntUnitVec[1] * -1.0;
                    nCenterToPntUnitVec[2] = nCenterToPntUnitVec[2] * -1.0;

                    Vector.FindEndPoint(dDimLineStartPoint, dimValue, nCenterToPntUnitVec, dDimLineEndPoint);
                    Vector.FindUnitVector(dDimLineStartPoint, dDimLineEndPoint, nCenterToPntUnitVec);
                }

                // Cloned, so the caller receives its own axis array, separate from the local one
                // used above.
                CurveAxis = (double[])axis.Clone();
            }

            return dimValue;
        }


        /// <summary>
        /// Computes the Tessellation edge value for linear , circular edges.
        /// </summary>
        /// <param name="list">List of selected entity.</param>
        /// <param name="MousePicked3DPoint">MousePicked3D Point.</param>
        /// <param name="EdgeType">Type of the linear edge.</param>
        /// <param name="dDimLineStartPoint">DimLine Start Point.</param>
        /// <param name="dDimLineEndPoint">DimLine End Point.</param>
        /// <param name="CurveAxis">CurveAxis.</param>
        /// <param name="bIsClosedCurve">bIsClosedCurve .</param>
        /// <returns>Edge Dimension Value.</returns>
        public static double ComputeTessEdgeValue(ArrayList list, double[] MousePicked3DPoint, ref string EdgeType, ref double[] dDimLineStartPoint, ref double[] dDimLineEndPoint, ref double[] CurveAxis, ref bool bIsClosedCurve)
        {
            // Tessellated counterpart of ComputeEdgeValue. It reads only the first pair and does
            // not check the list count. It returns 0 with the outputs untouched when the owner is
            // not a TesselationItemNode, when the entity or its geometry is not an edge, when the
            // geometry is missing, or when the curve type is neither linear nor one of the two
            // circular types.
            double dimValue = 0.0;
            Pair pair = (Pair)list[0];
            int entityUid = Convert.ToInt32(pair.First);
            // The as-cast turns an owner of the wrong type into a 0 result instead of an
            // exception, unlike the hard cast in ComputeEdgeValue.
            TesselationItemNode Parent = pair.Second as TesselationItemNode;
            if (Parent == null)
            {
                return 0.0;
            }

            ///Get Transformation matrix
            EsTransfMatrix matrix = new EsTransfMatrix(Parent.GetTransformation_Cum());
            // There are two separate edge checks: the entity type recorded on the node, and then
            // the type of the geometry behind it. Both must be EDGE before the geometry is treated
            // as a LineStrip.
            if (Parent.GetEntityType(entityUid) != ENTITYTYPE.EDGE)
            {
                return 0.0;
            }

            ITessGeometry geom = Parent.GetShapeData(entityUid);              //Gets LineStrip

            if (geom == null || geom.GetTessGeometryType() != TESSGEOMETRYTYPE.EDGE)
            {
                return 0.0;
            }

            LineStrip edge = geom as LineStrip;
            // Both the curve classification and its details come from the strip with the owning
            // node passed in. The data supplies start and end points for a linear edge, and
            // centre, axis and dRadOrDia for a circular one.
            TESSCURVETYPE type = edge.GetCurveType(Parent);
            LineStrip.EdgeData data = edge.GetCurveDetails(Parent);
            switch (type)
            {
                case TESSCURVETYPE.LINEAR:
                    EdgeType = "Linear";
                    // The end points are transformed with the node's cumulative matrix, exactly as
                    // in the kernel branch, before the length is measured.
                    EsPoint pointOne = new EsPoint(data.startPt);
                    EsPoint pointTwo = new EsPoint(data.endPt);
                    pointOne = matrix.Transform(pointOne);
                    pointTwo = matrix.Transform(pointTwo);
                    dDimLineStartPoint[0] = pointOne.X;
                    dDimLineStartPoint[1] = pointOne.Y;
                    dDimLineStartPoint[2] = pointOne.Z;
                    dDimLineEndPoint[0] = pointTwo.X;
                    dDimLineEndPoint[1] = pointTwo.Y;
                    dDimLineEndPoint[2] = pointTwo.Z;
                    // Compute Edge Length
                    dimValue = Vector.Distance(dDimLineStartPoint, dDimLineEndPoint);
                    break;

                // Both circular types share the center and axis handling. CIRCULAR_ARC is treated
                // as open and CIRCULAR_ELLIPSE as closed, and bIsClosedCurve is set from this type
                // rather than from a kernel query.
                case TESSCURVETYPE.CIRCULAR_ARC:
                case TESSCURVETYPE.CIRCULAR_ELLIPSE:
                    EdgeType = "Circular";
                    EsPoint center = new EsPoint(data.centrePt);
                    EsVector edgeAxis = new EsVector(data.axis);
                    center = matrix.Transform(center);
                    edgeAxis = matrix.Transform(edgeAxis);
                    // dRadOrDia is used as stored, with no doubling for the closed case, so
                    // whichever value the strip holds is both the reported value and the length of
                    // the closed-case dimension line.
                    dimValue = data.dRadOrDia;
                    double[] nCenterToPntDir = new double[3];
                    // The unit direction is taken from the transformed center's coordinates toward
                    // the picked point, as in ComputeEdgeValue.
                    Vector.FindUnitVector(center.coord, MousePicked3DPoint, nCenterToPntDir);
                    double[] nCenterToPntUnitVec = DRARINIX.MathUtil.VectorMath.VectorNormalise(nCenterToPntDir);
                    if (type == TESSCURVETYPE.CIRCULAR_ARC)
                    {
                        bIsClosedCurve = false;
                        for (int itr = 0; itr < 3; itr++)
                        {
                            dDimLineStartPoint[itr] = center.coord[itr];
                            dDimLineEndPoint[itr] = MousePicked3DPoint[itr];
                        }
                    }
                    else if (type == TESSCURVETYPE.CIRCULAR_ELLIPSE)
                    {
                        // The closed case uses the same construction as the kernel version: start
                        // at the pick, reverse the center-to-pick direction, and extend by
                        // dimValue to get the end point.
                        bIsClosedCurve = true;
                        //Find point and direction for Dimension of circular edge
                        dDimLineStartPoint[0] = MousePicked3DPoint[0];
                        dDimLineStartPoint[1] = MousePicked3DPoint[1];
                        dDimLineStartPoint[2] = MousePicked3DPoint[2];
                        nCenterToPntUnitVec[0] = nCenterToPntUnitVec[0] * -1.0;
                        nCenterToPntUnitVec[1] = nCenterToPntUnitVec[1] * -1.0;
                        nCenterToPntUnitVec[2] = nCenterToPntUnitVec[2] * -1.0;
                        Vector.FindEndPoint(dDimLineStartPoint, dimValue, nCenterToPntUnitVec, dDimLineEndPoint);
                        Vector.FindUnitVector(dDimLineStartPoint, dDimLineEndPoint, nCenterToPntUnitVec);
                    }

                    // The axis is set for both circular types, after the open or closed line
                    // points are chosen.
                    CurveAxis = edgeAxis.coord;
                    break;
            }

            return dimValue;
        }


        /// <summary>
        /// Computes the Tess edge value for linear , circular edges.
        /// </summary>
        /// <param name="cadDocbase">Current Document.</param>
        /// <param name="m_dimArrow">Dimension Arrow.</param>
        /// <param name="DimTextSize">Text Size.</param>
        /// <param name="EdgeDimValue">EdgeDimValue.</param>
        /// <param name="EdgeType">EdgeType.</param>
        /// <param name="dDimLineStartPoint">dDimLineStartPoint.</param>
        /// <param name="dDimLineEndPoint">dDimLineEndPoint.</param>
        /// <param name="CurveAxis">CurveAxis.</param>
        /// <param name="bIsClosedCurve">bIsClosedCurve.</param>
        /// <returns>bool.</returns>
        public static bool CreateEdgeDimesnionArrow(CADDocumentBase cadDocbase, ref DRARINIXDimensionArrow m_dimArrow, double EdgeDimValue, double DimTextSize, string EdgeType, double[] dDimLineStartPoint, double[] dDimLineEndPoint, double[] CurveAxis, bool bIsClosedCurve)
        {
            // Returns true only when an arrow was built and drawn: for "Linear", or for "Circular"
            // with a non-zero aligned axis. Any other EdgeType, or a zero axis, returns false and
            // leaves m_dimArrow as it was.
            bool bVal = false;

            double ConverFactor = cadDocbase.GetDisplayConverFactor();
            int Precession = cadDocbase.GetDocumentPrecession();
            string Unit = cadDocbase.GetDocumentDisplayUnitAsString();
            // The value is scaled into display units, rounded to the document precision, and the
            // unit string is appended after a space. For example, 12.345 with a factor of 0.1
            // becomes 1.2345 before rounding to Precession digits.
            string sValue = UnitConvert.GetRoundedValueAsString(EdgeDimValue * ConverFactor, Precession) + " " + Unit;

            // ToLower makes the match case-insensitive, so the "Linear" and "Circular" strings
            // that the compute methods assign both match here.
            if (EdgeType.ToLower() == "linear")
            {
                // A linear dimension uses the helper's extension-line direction, hides end points,
                // leaves the end-point colour at the arrow's default through Color.Empty, draws in
                // red and turns the extension line on.
                double[] dir = CCECADFeatureUtility.GetExtensionLineDirection(dDimLineStartPoint, dDimLineEndPoint);

                //Create Dimension Display
                SetDimArrowParams(ref m_dimArrow, cadDocbase, DimTextSize,
                                  dir,
                                  sValue,
                                  dDimLineStartPoint,
                                  dDimLineEndPoint,
                                  DRARINIXDimensionArrow.DimensionLineType.LINE,
                                  false, Color.Empty, Color.Red, true);
                // SetDimArrowParams replaced m_dimArrow through ref, so this draws the newly built
                // arrow, not the one passed in.
                m_dimArrow.DrawDimensionDisplayItem();
                bVal = true;
            }
            else if (EdgeType.ToLower() == "circular")
            {
                // Cloned because AlignCircluarEdgeAxis takes the array by ref; working on a copy
                // keeps the caller's CurveAxis unchanged.
                double[] axis = (double[])CurveAxis.Clone();
                //for revolved surfaces
                CCECADFeatureUtility.AlignCircluarEdgeAxis(ref axis);

                // A zero axis has no usable perpendicular, so nothing is drawn and the method
                // returns false.
                if (!Vector.IsZeroVector(axis))
                {
                    double[] unitDimDir = new double[3];
                    Vector.FindUnitVector(dDimLineStartPoint, dDimLineEndPoint, unitDimDir);
                    // The cross product of the axis and the dimension direction is perpendicular
                    // to both and serves as the arrow's direction. For axis (0,0,1) and dimension
                    // direction (1,0,0), it is (0,1,0).
                    double[] cross = Vector.Cross(axis, unitDimDir);

                    //Create Dimension Display Arc/Circle
                    SetDimArrowParams(ref m_dimArrow, cadDocbase, DimTextSize,
                                        cross,
                                        sValue,
                                        dDimLineStartPoint,
                                        dDimLineEndPoint,
                                        (!bIsClosedCurve ? DRARINIXDimensionArrow.DimensionLineType.ARC : DRARINIXDimensionArrow.DimensionLineType.CIRCLE),
                                        false, Color.Empty, Color.Red, false);
                    m_dimArrow.DrawDimensionDisplayItem();
                    bVal = true;
                }
            }

            return bVal;
        }


        /// <summary>
        /// Sets the dim arrow parameters.
        /// </summary>
        /// <param name="dimArrow">The dim arrow.</param>
        /// <param name="cadDocBase">The cad document base.</param>
        /// <param name="DimTextSize">Size of the dim text.</param>
        /// <param name="dDimVerDir">The dDimVerDir to the dim arrow.</param>
        /// <param name="sDimMsg">The s dim MSG.</param>
        /// <param name="FirstPnt">The first PNT.</param>
        /// <param name="SecndPnt">The second PNT.</param>
        /// <param name="nType">Type of the n.</param>
        /// <param name="bNeedEndPts">The b need end PTS.</param>
        /// <param name="dDimEndPtsColor">The dDim end PTS color.</param>
        /// <param name="dDimColor">Color of the dDim.</param>
        /// <param name="bNeedExtnLine">if set to <c>true</c> [b need extn line].</param>
        private static void SetDimArrowParams(ref DRARINIXDimensionArrow dimArrow, CADDocumentBase cadDocBase, double DimTextSize, double[] dDimVerDir
                                            , string sDimMsg, double[] FirstPnt, double[] SecndPnt
                                            , DRARINIXDimensionArrow.DimensionLineType nType, bool bNeedEndPts
                                            , Color dDimEndPtsColor, Color dDimColor, bool bNeedExtnLine)
        {
            // Only the previous arrow's GL list is cleared here, not its other memory, before a
            // new instance replaces it in the caller's reference.
            if (dimArrow != null)
            {
                dimArrow.ClearGlList();
            }

            //If DimTextSize is less than 0 then takes default size
            if (DimTextSize > 0)
            {
                // The global GL text size is changed only for a positive size; zero or a negative
                // value keeps the current size, yet the raw value is still stored on the arrow
                // below.
                GlUtility.SetGlTextSize(DimTextSize);
            }

            // The arrow is constructed from the two points and the direction, and its remaining
            // properties are assigned afterwards.
            dimArrow = new DRARINIXDimensionArrow(cadDocBase, FirstPnt, SecndPnt, dDimVerDir);

            dimArrow.NeedExtensionLine = bNeedExtnLine;
            dimArrow.DimTextSize = DimTextSize;
            dimArrow.DimensionText = sDimMsg;
            dimArrow.DimensionType = nType;
            dimArrow.ShowDimEndPoints = bNeedEndPts;
            // Every arrow built here uses the PMIDISPLAY display preference.
            dimArrow.DimDisplayPreference = DRARINIXDimensionArrow.DimensionDisplayPreference.PMIDISPLAY;

            if (dDimColor != Color.Empty)
            {
                // Channels go from 0–255 to 0–1 in RGBA order, so Color.Red becomes {1,0,0,1}.
                // Color.Empty skips the assignment, and the arrow keeps its own default.
                double[] Color = new double[] { dDimColor.R / 255.0, dDimColor.G / 255.0, dDimColor.B / 255.0, dDimColor.A / 255.0 };
                dimArrow.DimensionColor = Color;
            }

            if (dDimEndPtsColor != Color.Empty)
            {
                // The end-point colour follows the same conversion. Edge dimensions pass
                // Color.Empty here and keep the default, while point-to-point passes black.
                double[] Color = new double[] { dDimEndPtsColor.R / 255.0, dDimEndPtsColor.G / 255.0, dDimEndPtsColor.B / 255.0, dDimEndPtsColor.A / 255.0 };
                dimArrow.DimEndPtColor = Color;
            }

            // Text is always black. ComputeDimensionParams runs last so that it reads every
            // property assigned above.
            dimArrow.DimTextColor = new double[4] { 0, 0, 0, 1 };
            ///Compute Required parameters for dimension.
            dimArrow.ComputeDimensionParams();
        }


        /// <summary>
        /// Clears the dim arrow.
        /// </summary>
        /// <param name="dimArrow">The dim arrow.</param>
        private static void ClearDimArrow(DRARINIXDimensionArrow dimArrow)
        {
            // Clears the GL list first and then releases the arrow's memory; a null arrow is
            // ignored.
            if (dimArrow != null)
            {
                //Clear Gl List
                dimArrow.ClearGlList();
                dimArrow.ReleaseMemory();
                dimArrow = null;
            }
        }


        /// <summary>
        /// Computes the topological body properties .
        /// </summary>
        /// <param name="psID">The parasolid entity.</param>
        /// <param name="surfaceArea">The surface area.</param>
        /// <param name="perimeter">The perimeter.</param>
        /// <returns>bool.</returns>
        public static bool GetFaceGeometricProperties(int psID, ref double surfaceArea, ref double perimeter)
        {
            // An id of 0 returns false with surfaceArea and perimeter untouched; otherwise the
            // single face is wrapped in a one-element set for the kernel query.
            if (psID != 0)
            {
                int nFaceSetSz = 1;
                TOPOL_t[] FaceSet = new TOPOL_t[1];
                CLASS_t[] outClass = new CLASS_t[1];
                double[] amount = new double[1];
                double[] accuracy = new double[1];
                double[] c_of_g = new double[3];
                double[] mom_of_i = new double[9];
                double[] periphery = new double[1];
                FaceSet[0] = psID;
                // The kernel fills the one-element arrays. Here amount[0] is used as the area and
                // periphery[0] as the perimeter, and the accuracy, centre of gravity, moments and
                // class outputs are discarded.
                bool status = PsUtility.GetTopologicalBodyProperties(nFaceSetSz, FaceSet, ref amount, ref accuracy, ref c_of_g, ref mom_of_i,
                                                                    ref periphery, ref outClass[0]);

                // The outputs are written only on success, so on failure the caller's previous
                // values remain.
                if (status)
                {
                    surfaceArea = amount[0];
                    perimeter = periphery[0];
                }

                return status;
            }

            return false;
        }

        /// <summary>
        /// Computes the b box for2 directions.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="refDirection">The reference direction.</param>
        /// <param name="normalDirection">The normal direction.</param>
        /// <param name="m_BBoxPoints">The m_ b box points.</param>
        /// <param name="m_DirX">The m_ dir x.</param>
        /// <param name="m_DirY">The m_ dir y.</param>
        /// <param name="m_DirZ">The m_ dir z.</param>
        /// <returns> Boolean.</returns>
        public static bool ComputeBBoxFor2Directions(DRARINIXTreeNode node, double[] refDirection, double[] normalDirection, ref ArrayList m_BBoxPoints, ref double[] m_DirX, ref double[] m_DirY, ref double[] m_DirZ)
        {
            // The point list is cleared first, so each false return leaves it empty. The method
            // fails when either direction is zero or the two directions are not perpendicular.
            m_BBoxPoints.Clear();
            if (Vector.IsZeroVector(normalDirection) || Vector.IsZeroVector(refDirection))
            {
                return false;
            }

            // Normalize normal and reference directions
            Vector.Normalize(ref normalDirection);
            Vector.Normalize(ref refDirection);
            // The normalized directions must have a dot product equal to zero within 1e-08. For
            // example, (1,0,0) and (0,0,1) pass, while (1,0,0) and (0.707,0.707,0) give about
            // 0.707 and fail.
            bool dotDirCheck = MathUtility.EQ_0(VectorMath.VectorDot(normalDirection, refDirection), 1e-08);
            if (!dotDirCheck)
            {
                return false;
            }
            // This builds a right-handed frame with X = ref, Y = normal × ref and Z = ref × Y. For
            // normal (0,0,1) and ref (1,0,0), it gives Y = (0,1,0) and Z = (0,0,1). Recomputing Z
            // removes any small skew that the tolerance let through.
            double[] tmp = Vector.Cross(normalDirection, refDirection);
            Vector.Normalize(ref tmp);
            normalDirection = Vector.Cross(refDirection, tmp);
            m_DirX = refDirection;
            m_DirZ = normalDirection;
            m_DirY = tmp;
            // The node's overall bounding box supplies the midpoint and the diagonal length that
            // bound the directional searches below.
            Box3D l_Box = node.GetNodeBoundingBox();

            //Collecting all the PS body tags in the nodes + applying the required transformations 
            List<DRARINIXTreeNode> tessNodeList = new List<DRARINIXTreeNode>();
            List<int> PSBodyList = new List<int>();
            DRARINIXTransBodyList TransBodyList = new DRARINIXTransBodyList();
            // File and model nodes gather descendants of the four geometry types. Kernel entities
            // contribute transformed body tags, and tessellation, point-cloud and point-set nodes
            // go to the vertex list. Any other node type contributes nothing.
            switch (node.GetNodeType())
            {
                case NODETYPE.NODE_FILEITEM:
                case NODETYPE.NODE_MODEL:
                    {
                        List<NODETYPE> geomPsNode = new List<NODETYPE>(4)
                        {
                            NODETYPE.NODE_KERNELENTITY,
                            NODETYPE.NODE_TESSELATIONENTITY,
                            NODETYPE.NODE_PTCLOUDENTITY,
                            NODETYPE.NODE_POINTSETENTITY
                        };

                        Dictionary<DRARINIXTreeNode, NODETYPE> objList = new Dictionary<DRARINIXTreeNode, NODETYPE>();
                        node.GetNodesOfTypes(geomPsNode, true, ref objList);
                        geomPsNode.Clear();
                        Dictionary<DRARINIXTreeNode, NODETYPE>.Enumerator objListEnumerator = objList.GetEnumerator();
                        while (objListEnumerator.MoveNext())
                        {
                            // Each collected descendant is routed by its own type, so a model can
                            // mix kernel bodies and tessellated data in one box.
                            DRARINIXTreeNode objNode = objListEnumerator.Current.Key;
                            if (objNode.GetNodeType() == NODETYPE.NODE_TESSELATIONENTITY || objNode.GetNodeType() == NODETYPE.NODE_PTCLOUDENTITY || objNode.GetNodeType() == NODETYPE.NODE_POINTSETENTITY)
                            {
                                tessNodeList.Add(objNode);
                            }
                            else
                            {
                                GetTransformedBody(objNode, ref PSBodyList, ref TransBodyList);
                            }
                        }

                        objList.Clear();
                        break;
                    }

                case NODETYPE.NODE_KERNELENTITY: //CAD Model Node
                    GetTransformedBody(node, ref PSBodyList, ref TransBodyList);
                    break;

                case NODETYPE.NODE_TESSELATIONENTITY:
                case NODETYPE.NODE_PTCLOUDENTITY:
                case NODETYPE.NODE_POINTSETENTITY:
                    {
                        tessNodeList.Add(node);
                        break;
                    }
            }

            // The shortcut applies only when there are no kernel bodies and the frame is exactly
            // the global one; it then returns the axis-aligned union of the tessellated nodes'
            // boxes.
            if (PSBodyList.Count == 0) // No PS bodies available only tessellatednodes are there
            {
                if (IsCoOrdinateArrowDirsAlignedToGlobal(m_DirX, m_DirY, m_DirZ))
                {
                    // If the shortcut fails, because there are no nodes or the merged box is
                    // empty, execution falls through to the general directional search.
                    bool status = ShowDefaultBoxForTessellationNode(tessNodeList, ref m_BBoxPoints);
                    if (status)
                    {
                        tessNodeList.Clear();
                        return true;
                    }
                }
            }

            // Get the max diagonal length
            double diagonalLength = Vector.Distance(new double[] { l_Box.xmax, l_Box.ymax, l_Box.zmax }, new double[] { l_Box.xmin, l_Box.ymin, l_Box.zmin });
            // dirs holds the frame as three triples: [0–2] the normal (Z), [3–5] the reference (X)
            // and [6–8] Y. The loop below indexes into it modulo 9.
            double[] dirs = new double[9];
            for (int i = 0; i < 3; i++)
            {
                dirs[i] = normalDirection[i];
                dirs[i + 3] = refDirection[i];
                dirs[i + 6] = m_DirY[i];
            }

            //Getting all the tesselated vertices in the files/document/geometry
            ArrayList bodyTesselatedVertices = new ArrayList();
            if (tessNodeList.Count > 0)
            {
                GetTesselationPoints(tessNodeList, ref bodyTesselatedVertices);
            }

            //Computing the Middle Point of the diagonal of the global bounding box
            double[] midpoint = new double[3];
            MathUtility.ComputeBBoxMidPoint(l_Box, ref midpoint);

            // Box Points in the 6 directions 
            ArrayList boundaryFaceNormals = new ArrayList();
            int plusMinusNormal = 1;
            for (int dir = 0; dir < 6; dir++)
            {
                // Directions 0–2 search along the positive axes and 3–5 along the negated ones;
                // once set to −1, the sign stays negative for the rest of the loop.
                if (dir > 2)
                {
                    plusMinusNormal = -1;
                }

                double[] boundaryDir = new double[3];
                double[] boundaryrefDir = new double[3];
                for (int i = 0; i < 3; i++)
                {
                    // Tracing the indices, the search direction for dir 0..5 is +Z, +X, +Y, −Z,
                    // −X, −Y, and the companion direction is X, Y, Z, X, Y, Z. The companion is
                    // never negated.
                    boundaryDir[i] = dirs[((dir * 3) % 9) + i] * plusMinusNormal;
                    boundaryrefDir[i] = dirs[(((dir + 1) * 3) % 9) + i];
                }

                //Every Bounding box Tessellated point.
                double[] BBoxTesselatedPoint = new double[3];
                double distanceTesselatedPnt = 0.0;
                if (bodyTesselatedVertices.Count > 0)
                {
                    // The tessellated candidate point is found only when vertices exist; otherwise
                    // it stays at the origin with distance 0.
                    BBoxTesselatedPoint = TesselationUtility.ObtainPointOnTesselationBBoxFace(midpoint, diagonalLength, boundaryDir, ref bodyTesselatedVertices, ref distanceTesselatedPnt);
                }

                if (PSBodyList.Count > 0)
                {
                    double maxDistanceFor2Dirs = 0;
                    double[] BBoxfrom2Dirs = new double[3];
                    BoxPSEntitiesFor2Dirs(midpoint, diagonalLength, boundaryDir, boundaryrefDir, PSBodyList, ref maxDistanceFor2Dirs, ref BBoxfrom2Dirs);
                    // The kernel point replaces the tessellated one when there are no tessellated
                    // vertices, or when maxDistanceFor2Dirs is less than or equal to
                    // distanceTesselatedPnt; otherwise the tessellated point is kept. The values
                    // are copied element-wise into the candidate array.
                    if (bodyTesselatedVertices.Count < 1 || maxDistanceFor2Dirs <= distanceTesselatedPnt)
                    {
                        BBoxTesselatedPoint[0] = BBoxfrom2Dirs[0];
                        BBoxTesselatedPoint[1] = BBoxfrom2Dirs[1];
                        BBoxTesselatedPoint[2] = BBoxfrom2Dirs[2];
                    }

                    BBoxfrom2Dirs = null;
                }

                //Normal Vector to the bounding box face
                double[] normalVector = new double[3];
                // Each face normal is the vector from the midpoint to the chosen face point, so
                // its length carries the extent in that direction. If neither source supplied a
                // point, this is the negated midpoint.
                normalVector[0] = BBoxTesselatedPoint[0] - midpoint[0];
                normalVector[1] = BBoxTesselatedPoint[1] - midpoint[1];
                normalVector[2] = BBoxTesselatedPoint[2] - midpoint[2];

                boundaryFaceNormals.Add(normalVector);
            }

            //Global Bounding box points
            MathUtility.ComputeBBoxPoints(boundaryFaceNormals, midpoint, ref m_BBoxPoints);
            // Cleanup comes only after all six kernel searches, because the searches use the body
            // tags, including any temporary copies.
            PSBodyList.Clear();
            tessNodeList.Clear();
            // Copied bodies, the ones recorded by GetTransformedBody, are deleted from the kernel
            // only when copies were made.
            if (TransBodyList.Count > 0)
            {
                TransBodyList.DeleteAllBodies();
                TransBodyList = null;
            }

            return true;
        }


        /// <summary>
        /// Gets the transformed body Tag.
        /// </summary>
        /// <param name="entNode">The entity Node.</param>
        /// <param name="PSBodyList">The PS body list.</param>
        /// <param name="TransBodyList">The trans body list.</param>
        private static void GetTransformedBody(DRARINIXTreeNode entNode, ref List<int> PSBodyList, ref DRARINIXTransBodyList TransBodyList)
        {
            // Nodes that are not EntityItemNode are skipped silently and add no body.
            if (!(entNode is DRARINIX.CybeLor.EntityItemNode))
            {
                return;
            }

            bool bIsCopied = false;
            int iTransBodyTag = (entNode as DRARINIX.CybeLor.EntityItemNode).GetTransformedBodyTag(ref bIsCopied);
            PSBodyList.Add(iTransBodyTag);
            // When the transformed tag is a fresh copy, it is also registered in TransBodyList so
            // that the caller can delete it after use.
            if (bIsCopied)
            {
                TransBodyList.AddBody(iTransBodyTag);
            }
        }

        /// <summary>
        /// Is the Co-ordinate Arrow Dirs are aligned to Global.
        /// </summary>
        /// <param name="m_DirX">The m_ dir x.</param>
        /// <param name="m_DirY">The m_ dir y.</param>
        /// <param name="m_DirZ">The m_ dir z.</param>
        /// <returns>Boolean.</returns>
        private static bool IsCoOrdinateArrowDirsAlignedToGlobal(double[] m_DirX, double[] m_DirY, double[] m_DirZ)
        {
            // Exact equality is used, so a frame off by rounding, such as an X of 0.9999999, does
            // not count as global and takes the general path.
            if (m_DirX[1] == 0 && m_DirX[2] == 0 && m_DirX[0] == 1
               && m_DirY[0] == 0 && m_DirY[2] == 0 && m_DirY[1] == 1
               && m_DirZ[0] == 0 && m_DirZ[1] == 0 && m_DirZ[2] == 1)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Shows the default box for tessellation node.
        /// </summary>
        /// <param name="tessNodeList">The tessellation node list.</param>
        /// <param name="m_BBoxPoints">The m_ b box points.</param>
        /// <returns>Boolean</returns>
        private static bool ShowDefaultBoxForTessellationNode(List<DRARINIXTreeNode> tessNodeList, ref ArrayList m_BBoxPoints)
        {
            // An empty node list clears the points and returns false, letting the caller fall back
            // to the general search.
            if (tessNodeList.Count < 1)
            {
                m_BBoxPoints.Clear();
                return false;
            }

            Box3D l_BoundingBox = new Box3D();
            Box3D resultantBoundingBox = new Box3D();
            l_BoundingBox.Initialize();
            resultantBoundingBox.Initialize();
            // Each node's box is merged into the running result by component-wise min and max.
            for (int i = 0; i < tessNodeList.Count; i++)
            {
               UpdateComputedBoundingBox(tessNodeList[i].GetNodeBoundingBox(), ref resultantBoundingBox);
            }

            // If the merged box still reports empty, the points are cleared and false is returned.
            if (resultantBoundingBox.IsEmpty)
            {
                m_BBoxPoints.Clear();
                return false;
            }

            ObtainBBoxPoints(resultantBoundingBox, ref m_BBoxPoints);
            return true;
        }


        /// <summary>
        /// Updates the computed bounding box.
        /// </summary>
        /// <param name="FileItemBoundingBox">The file item bounding box.</param>
        /// <param name="ComputedBoundingBox">The computed bounding box.</param>
        private static void UpdateComputedBoundingBox(Box3D FileItemBoundingBox, ref Box3D ComputedBoundingBox)
        {
            // This widens each bound only when the new box extends past it. For example, x ranges
            // 0..2 and −1..1 merge to −1..2.
            if (FileItemBoundingBox.xmin < ComputedBoundingBox.xmin)
            {
                ComputedBoundingBox.xmin = FileItemBoundingBox.xmin;
            }

            if (FileItemBoundingBox.ymin < ComputedBoundingBox.ymin)
            {
                ComputedBoundingBox.ymin = FileItemBoundingBox.ymin;
            }

            if (FileItemBoundingBox.zmin < ComputedBoundingBox.zmin)
            {
                ComputedBoundingBox.zmin = FileItemBoundingBox.zmin;
            }

            if (FileItemBoundingBox.xmax > ComputedBoundingBox.xmax)
            {
                ComputedBoundingBox.xmax = FileItemBoundingBox.xmax;
            }

            if (FileItemBoundingBox.ymax > ComputedBoundingBox.ymax)
            {
                ComputedBoundingBox.ymax = FileItemBoundingBox.ymax;
            }

            if (FileItemBoundingBox.zmax > ComputedBoundingBox.zmax)
            {
                ComputedBoundingBox.zmax = FileItemBoundingBox.zmax;
            }
        }

        /// <summary>
        /// Obtains the b box points.
        /// </summary>
        /// <param name="l_BoundingBox">The l_ bounding box.</param>
        /// <param name="m_BBoxPoints">The m_ b box points.</param>
        public static void ObtainBBoxPoints(Box3D l_BoundingBox, ref ArrayList m_BBoxPoints)
        {
            // The list is cleared before the eight corners are added. The first four share xmax
            // and the last four share xmin, each group in the order (ymax,zmin), (ymin,zmin),
            // (ymin,zmax), (ymax,zmax), so index i and i+4 differ only in x.
            m_BBoxPoints.Clear();
            m_BBoxPoints.Add(new double[3] { l_BoundingBox.xmax, l_BoundingBox.ymax, l_BoundingBox.zmin });
            m_BBoxPoints.Add(new double[3] { l_BoundingBox.xmax, l_BoundingBox.ymin, l_BoundingBox.zmin });
            m_BBoxPoints.Add(new double[3] { l_BoundingBox.xmax, l_BoundingBox.ymin, l_BoundingBox.zmax });
            m_BBoxPoints.Add(new double[3] { l_BoundingBox.xmax, l_BoundingBox.ymax, l_BoundingBox.zmax });
            m_BBoxPoints.Add(new double[3] { l_BoundingBox.xmin, l_BoundingBox.ymax, l_BoundingBox.zmin });
            m_BBoxPoints.Add(new double[3] { l_BoundingBox.xmin, l_BoundingBox.ymin, l_BoundingBox.zmin });
            m_BBoxPoints.Add(new double[3] { l_BoundingBox.xmin, l_BoundingBox.ymin, l_BoundingBox.zmax });
            m_BBoxPoints.Add(new double[3] { l_BoundingBox.xmin, l_BoundingBox.ymax, l_BoundingBox.zmax });
        }


        /// <summary>
        /// Gets the tessellation points.
        /// </summary>
        /// <param name="tessNodeList">The tessellation node list.</param>
        /// <param name="bodyTesselatedVertices">The body tesselated vertices.</param>
        private static void GetTesselationPoints(List<DRARINIXTreeNode> tessNodeList, ref ArrayList bodyTesselatedVertices)
        {
            //Collect all vertices from the tesselated nodes
            for (int i = 0; i < tessNodeList.Count; i++)
            {
                // The type is checked again, so a node of another type in the list is skipped;
                // matching nodes are expected to be TesselationItemNode.
                DRARINIXTreeNode node = tessNodeList[i];
                if (node.GetNodeType() == NODETYPE.NODE_TESSELATIONENTITY || node.GetNodeType() == NODETYPE.NODE_PTCLOUDENTITY || node.GetNodeType() == NODETYPE.NODE_POINTSETENTITY)
                {
                    TesselationItemNode tessNode = tessNodeList[i] as TesselationItemNode;
                    ArrayList allVertices = new ArrayList();
                    tessNode.GetTesselatedVertices(ref allVertices);
                    double[,] transformation = new double[4, 4];
                    // Vertices are mapped by the parent file item's cumulative transformation, so
                    // that they share the space of the kernel bodies.
                    FileItemNode fileNode = node.Parent as FileItemNode;
                    if (fileNode != null)
                    {
                        transformation = fileNode.GetTransformation_Cum();
                    }

                    // Raw vertices are added unchanged only when the parent's transformation comes
                    // back null.
                    if (transformation != null)
                    {
                        for (int k = 0; k < allVertices.Count; k++)
                        {
                            double[] point = (double[])allVertices[k];
                            double[] dTransPoint = Matrix4X4.TransformPoint(transformation, point);
                            bodyTesselatedVertices.Add(dTransPoint);
                        }
                    }
                    else
                    {
                        bodyTesselatedVertices.AddRange(allVertices);
                    }
                }
            }
        }


        /// <summary>
        /// Boxes the PS entities for2 dirs.
        /// </summary>
        /// <param name="midPoint">The mid point.</param>
        /// <param name="diagonalLength">Length of the diagonal.</param>
        /// <param name="dir">The direction.</param>
        /// <param name="refDir">The reference DIR.</param>
        /// <param name="PSBodyList">The PS body list.</param>
        /// <param name="maximumDistance">The maximum distance.</param>
        /// <param name="BBoxPoint">The b box point.</param>
        private static void BoxPSEntitiesFor2Dirs(double[] midPoint, double diagonalLength, double[] dir, double[] refDir, List<int> PSBodyList, ref double maximumDistance, ref double[] BBoxPoint)
        {
            // The kernel search result replaces BBoxPoint itself, so any array the caller
            // allocated is discarded, not filled.
            double[] BBox = PsUtility.ObtainPointOnBBoxFace(midPoint, diagonalLength, dir, refDir, PSBodyList, ref maximumDistance);
            BBoxPoint = BBox;
        }


        /// <summary>
        /// Gets the mass properties.
        /// </summary>
        /// <param name="treeNode">The tree node.</param>
        /// <param name="cadDocbase">The cad docbase.</param>
        /// <param name="massPropertiesdic">The mass propertiesdic.</param>
        public static void GetMassProperties(DRARINIXTreeNode treeNode, CADDocumentBase cadDocbase, ref Dictionary<string, string> massPropertiesdic)
        {
            // A null node or document returns at once, without enabling SMP or touching the
            // dictionary.
            if (treeNode == null || cadDocbase == null)
            {
                return;
            }

            int nMaxThreadCount = 0;
            // SMP is enabled only for CAD3D documents with more than one optimum thread. The
            // matching disable at the end tests the same nMaxThreadCount, and nothing in between
            // returns early.
            if (((IDocument)cadDocbase).GetDocumentType() == DOCUMENTTYPE.CAD3D)
            {
                // Serialize the Matrix solution requests
                nMaxThreadCount = GeneralUtility.GetOptimumThreadCountForSMP();
                if (nMaxThreadCount > 1)
                {
                    DRARINIX.Drivers.PsUtility.EnableSMP(nMaxThreadCount);
                }
            }

            // A null dictionary is replaced by a new one, which reaches the caller through ref.
            if (massPropertiesdic == null)
            {
                massPropertiesdic = new Dictionary<string, string>();
            }

            switch (treeNode.GetNodeType())
            {
                case NODETYPE.DOCUMENT:
                    {
                        // A DOCUMENT node is read as a FileItemNode; any other object, or an
                        // excluded item, adds nothing.
                        var entNode = treeNode as DRARINIX.MelveTor.FileItemNode;
                        if (entNode != null && !entNode.ExcludedState)
                        {
                            double volume = 0.0;
                            double weight = 0.0;
                            double surfacearea = 0.0;
                            string Material = "";
                            bool IsMaterialDefined = true;
                            ///Get FileItem Node selected Mass properties.
                            bool status = CCECADFeatureUtility.ComputeMassAndVolumeofFileItem(entNode, ref volume, ref weight, ref surfacearea, ref Material, ref IsMaterialDefined, cadDocbase.MainApplication.GetApplicationName(), true);

                            // The dictionary is cleared only when the computation succeeds, so a
                            // failure leaves any earlier entries in place.
                            if (status)
                            {
                                //Get Document Display Unit and Precession
                                double ConverFactor = cadDocbase.GetDisplayConverFactor();
                                int Precession = cadDocbase.GetDocumentPrecession();
                                CCEUNITS argUnit = cadDocbase.GetDocumentDisplayUnit();
                                string Unit = cadDocbase.GetDocumentDisplayUnitAsString();
                                massPropertiesdic.Clear();
                                if (volume > 0)
                                {
                                    // Volume scales by the cube of the display factor and area by
                                    // its square. With a factor of 10, a volume of 2 shows as 2000
                                    // and an area of 2 as 200.
                                    massPropertiesdic.Add("Volume", UnitConvert.GetRoundedValueAsString(volume * (Math.Pow(ConverFactor, 3)), Precession) + " cubic " + Unit);
                                }

                                if (surfacearea > 0)
                                {
                                    massPropertiesdic.Add("Surface area", UnitConvert.GetRoundedValueAsString(surfacearea * (Math.Pow(ConverFactor, 2)), Precession) + " square " + Unit);
                                }

                                // Weight is reported whenever a material is defined and the weight
                                // is not negative, zero included. It is scaled by the cube of the
                                // factor and the density conversion; otherwise it reads "Material
                                // is not set".
                                if (IsMaterialDefined && weight >= 0)
                                {
                                    massPropertiesdic.Add("Weight", UnitConvert.GetRoundedValueAsString(weight * (Math.Pow(ConverFactor, 3)) * UnitConvert.GetDensityConversionFactor(argUnit), Precession) + " " + CCECADFeatureUtility.GetMassUnitasString(argUnit));
                                }
                                else
                                {
                                    massPropertiesdic.Add("Weight", "Material is not set");
                                }

                                // Material and density entries are added only for non-assembly
                                // items whose material is neither empty nor "Not Set".
                                if (!entNode.IsAssembly)
                                {
                                    double Density = 0;
                                    if (!string.IsNullOrEmpty(Material) && string.Compare(Material, "Not Set") != 0)
                                    {
                                        Density = Convert.ToDouble(entNode.GetMaterialDensity());
                                        string MatName = MaterialsUtility.GetMaterialNodeName(Material);
                                        massPropertiesdic.Add("Material", MatName);
                                    }

                                    if (!string.IsNullOrEmpty(Material) && string.Compare(Material, "Not Set") != 0)
                                    {
                                        massPropertiesdic.Add("Density", UnitConvert.GetRoundedValueAsString(Density * UnitConvert.GetDensityConversionFactor(argUnit), Precession) + " " + CCECADFeatureUtility.GetMassUnitasString(argUnit) + "/cubic " + Unit);
                                    }
                                }
                            }
                        }

                        break;
                    }

                // A FILE node goes to the kernel-body path, and the three tessellated types go to
                // the tessellation path; other node types add nothing.
                case NODETYPE.FILE: //CAD Model Node
                    GetEntityNodeMasPropertiess(treeNode, cadDocbase, ref massPropertiesdic);
                    break;

                case NODETYPE.TESSELLATEDEDGE:
                case NODETYPE.TESSELLATEDFACE:
                case NODETYPE.TESSELLATEDVERTEX:
                    // The as-cast passes null for a non-tessellation object, and the callee then
                    // returns without changes.
                    GetTesselationNodeMassProperties(treeNode as TesselationItemNode, cadDocbase, ref massPropertiesdic);
                    break;
            }

            // Disabling mirrors the enable condition, keeping the SMP calls paired.
            if (nMaxThreadCount > 1)
            {
                // Releases control of SMP Environment
                DRARINIX.Drivers.PsUtility.DisableSMP();
            }
        }


        /// <summary>
        /// Gets the tesselation node mass properties.
        /// </summary>
        /// <param name="tessNode">The tess node.</param>
        /// <param name="cadDocbase">The cad docbase.</param>
        /// <param name="massPropertiesdic">The mass propertiesdic.</param>
        private static void GetTesselationNodeMassProperties(TesselationItemNode tessNode, CADDocumentBase cadDocbase, ref Dictionary<string, string> massPropertiesdic)
        {
            // Null inputs leave the dictionary untouched. Otherwise it is cleared, and volume,
            // surface area and centre of gravity are always added.
            if (tessNode == null || cadDocbase == null)
            {
                return;
            }

            if (massPropertiesdic == null)
            {
                massPropertiesdic = new Dictionary<string, string>();
            }

            massPropertiesdic.Clear();
            double volume = tessNode.GetTotalEnclosedVolume();
            double[] cog = tessNode.GetCenterOfGravity();
            double area = tessNode.GetTotalSurfaceArea();
            double ConverFactor = cadDocbase.GetDisplayConverFactor();
            int Precession = cadDocbase.GetDocumentPrecession();
            string Unit = cadDocbase.GetDocumentDisplayUnitAsString();
            CCEUNITS argUnit = cadDocbase.GetDocumentDisplayUnit();
            double doubleVolume = (volume * Math.Pow(ConverFactor, 3));
            massPropertiesdic.Add("Volume", UnitConvert.GetRoundedValueAsString(doubleVolume, Precession) + " cubic " + Unit);
            double surfaceValue = area * Math.Pow(ConverFactor, 2);
            massPropertiesdic.Add("Surface area", UnitConvert.GetRoundedValueAsString(surfaceValue, Precession) + " square " + Unit);

            // Each coordinate is scaled and rounded separately, giving text like "( 1.5, 0, 2 ) "
            // followed by the unit.
            double x_cg = cog[0] * ConverFactor;
            string s_cog = "( " + UnitConvert.GetRoundedValueAsString(x_cg, Precession) + ", ";
            double y_cg = cog[1] * ConverFactor;
            s_cog = s_cog + UnitConvert.GetRoundedValueAsString(y_cg, Precession) + ", ";
            double z_cg = cog[2] * ConverFactor;
            s_cog = s_cog + UnitConvert.GetRoundedValueAsString(z_cg, Precession) + " ) " + Unit;
            massPropertiesdic.Add("Center of Gravity", s_cog);

            // The parent is hard-cast to a FileItemNode, so a tessellation node under another
            // parent type throws here.
            DRARINIX.MelveTor.FileItemNode fNode = (DRARINIX.MelveTor.FileItemNode)tessNode.Parent;
            string Material = fNode.GetMaterialProperty();
            if (Material != null && Material.Length > 0 && string.Compare(Material, "Not Set") != 0)
            {
                // Weight uses the converted density times the volume already in display units. For
                // example, a display volume of 8 and a converted density of 2 give 16.
                double Density = Convert.ToDouble(fNode.GetMaterialDensity()) * UnitConvert.GetDensityConversionFactor(argUnit);
                double weight = Density * doubleVolume;
                massPropertiesdic.Add("Weight", UnitConvert.GetRoundedValueAsString(weight, Precession) + " " + CCECADFeatureUtility.GetMassUnitasString(argUnit));
                string MatName = MaterialsUtility.GetMaterialNodeName(Material);
                massPropertiesdic.Add("Material", MatName);
                massPropertiesdic.Add("Density", UnitConvert.GetRoundedValueAsString(Density, Precession) + " " + CCECADFeatureUtility.GetMassUnitasString(argUnit) + "/cubic " + Unit);
            }
            else
            {
                massPropertiesdic.Add("Weight", "Material is not set");
            }
        }


        /// <summary>
        /// Gets the entity node mas properties.
        /// </summary>
        /// <param name="selectedNode">The selected node.</param>
        /// <param name="cadDocbase">The cad docbase.</param>
        /// <param name="massPropertiesdic">The mass propertiesdic.</param>
        private static void GetEntityNodeMasPropertiess(DRARINIXTreeNode selectedNode, CADDocumentBase cadDocbase, ref Dictionary<string, string> massPropertiesdic)
        {
            // A node that is not an EntityItemNode, or a null document, returns without touching
            // the dictionary.
            DRARINIX.CybeLor.EntityItemNode Node = selectedNode as DRARINIX.CybeLor.EntityItemNode;
            if (Node == null || cadDocbase == null)
            {
                return;
            }

            if (massPropertiesdic == null)
            {
                massPropertiesdic = new Dictionary<string, string>();
            }

            massPropertiesdic.Clear();
            // The parent is hard-cast to a FileItemNode and is used later for the material lookup.
            DRARINIX.MelveTor.FileItemNode fNode = (DRARINIX.MelveTor.FileItemNode)Node.Parent;
            TOPOL_t[] pEntSet = new TOPOL_t[1];
            bool bIsCopied = false;
            // The transformed body tag may be a new copy; bIsCopied records that, so the copy can
            // be deleted at the end.
            pEntSet[0] = Node.GetTransformedBodyTag(ref bIsCopied);

            CLASS_t[] outClass = new CLASS_t[1];
            double[] amount = new double[1];
            double[] accuracy = new double[1];
            double[] c_of_g = new double[3];
            double[] mom_of_i = new double[9];
            double[] periphery = new double[1];
            // If the kernel query fails, the method returns with the dictionary already cleared,
            // so it stays empty.
            if (!PsUtility.GetTopologicalBodyProperties(1, pEntSet, ref amount, ref accuracy, ref c_of_g, ref mom_of_i,
                                                       ref periphery, ref outClass[0]))
            {
                return;
            }

            // Entries are added only for this class code; any other class leaves the dictionary
            // empty.
            if ((int)outClass[0] == 5006)
            {
                // Is a BODY
                GetMaterialProperties_Body(pEntSet[0], amount[0], periphery[0], c_of_g, Node.Text, fNode, ref massPropertiesdic, cadDocbase);
            }

            amount = null;
            accuracy = null;
            c_of_g = null;
            mom_of_i = null;
            periphery = null;

            // A copied body is deleted once its properties have been read.
            if (bIsCopied)
            {
                PsUtility.DeleteEntity((int)pEntSet[0]);
            }
        }

        /// <summary>
        /// Gets the material properties of body.
        /// </summary>
        /// <param name="topol">The topol.</param>
        /// <param name="amount">The amount.</param>
        /// <param name="periphery">The periphery.</param>
        /// <param name="c_of_g">The c_of_g.</param>
        /// <param name="partName">Name of the part.</param>
        /// <param name="fNode">The f node.</param>
        /// <param name="cadDocbase">The cad docbase.</param>
        /// <param name="massPropertiesdic">The mass properties</param>
        private static unsafe void GetMaterialProperties_Body(TOPOL_t topol, double amount, double periphery, double[] c_of_g, string partName, DRARINIX.MelveTor.FileItemNode fNode, ref Dictionary<string, string> massPropertiesdic, CADDocumentBase cadDocbase)
        {
            // The kernel writes the body type into the local variable through its address, so this
            // method must run in an unsafe context.
            BODY.type_t out_bd_type;
            BODY.ask_type((BODY_t)topol, &out_bd_type);

            //Get Document Display Units Precession And Conversion factor
            double ConverFactor = cadDocbase.GetDisplayConverFactor();
            int Precession = cadDocbase.GetDocumentPrecession();
            string Unit = cadDocbase.GetDocumentDisplayUnitAsString();
            CCEUNITS argUnit = cadDocbase.GetDocumentDisplayUnit();
            //Convert the centre of gravity to Document Unit
            double x_cg = c_of_g[0] * ConverFactor;
            string s_cog = "( " + UnitConvert.GetRoundedValueAsString(x_cg, Precession) + ", ";
            double y_cg = c_of_g[1] * ConverFactor;
            s_cog = s_cog + UnitConvert.GetRoundedValueAsString(y_cg, Precession) + ", ";
            double z_cg = c_of_g[2] * ConverFactor;
            s_cog = s_cog + UnitConvert.GetRoundedValueAsString(z_cg, Precession) + " ) " + Unit;

            switch (out_bd_type)
            {
                // For a solid, amount is used as the volume and periphery as the surface area.
                case BODY.type_t.SOLID: //  Solid body
                                        // Volume
                    double doubleVolume = (amount * Math.Pow(ConverFactor, 3));
                    massPropertiesdic.Add("Volume", UnitConvert.GetRoundedValueAsString(doubleVolume, Precession) + " cubic " + Unit);

                    // Surface area
                    double surfaceValue = periphery * Math.Pow(ConverFactor, 2);
                    massPropertiesdic.Add("Surface area", UnitConvert.GetRoundedValueAsString(surfaceValue, Precession) + " square " + Unit);

                    massPropertiesdic.Add("Center of Gravity", s_cog);
                    double Density = 0;
                    double weight = 0;
                    // Weight
                    string Material = fNode.GetMaterialProperty();
                    if (Material != null && Material.Length > 0 && string.Compare(Material, "Not Set") != 0)
                    {
                        Density = Convert.ToDouble(fNode.GetMaterialDensity()) * UnitConvert.GetDensityConversionFactor(argUnit);
                        weight = Density * doubleVolume;
                        massPropertiesdic.Add("Weight", UnitConvert.GetRoundedValueAsString(weight, Precession) + " " + CCECADFeatureUtility.GetMassUnitasString(argUnit));
                        // Names containing "//" are resolved through MaterialsUtility; any other
                        // name is shown verbatim.
                        if (Material.Contains("//"))
                        {
                            string MatName = MaterialsUtility.GetMaterialNodeName(Material);
                            massPropertiesdic.Add("Material", MatName);
                        }
                        else
                        {
                            string MatName = Material;
                            massPropertiesdic.Add("Material", MatName);
                        }

                        massPropertiesdic.Add("Density", UnitConvert.GetRoundedValueAsString(Density, Precession) + " " + CCECADFeatureUtility.GetMassUnitasString(argUnit) + "/cubic " + Unit);
                    }
                    else
                    {
                        massPropertiesdic.Add("Weight", "Material is not set");
                    }

                    break;

                case BODY.type_t.SHEET: //  Sheet body
                    // The ContainsKey guards matter because Dictionary.Add throws on a duplicate
                    // key.
                    if (!massPropertiesdic.ContainsKey("Type"))
                    {
                        massPropertiesdic.Add("Type", "Sheet Body");
                    }

                    // Surface area
                    double sufaceArea = amount * Math.Pow(ConverFactor, 2);
                    massPropertiesdic.Add("Surface area", UnitConvert.GetRoundedValueAsString(sufaceArea, Precession) + " square " + Unit);

                    double len = periphery * ConverFactor;
                    massPropertiesdic.Add("Perimeter", UnitConvert.GetRoundedValueAsString(len, Precession) + " " + Unit);

                    massPropertiesdic.Add("Center of Gravity", s_cog);
                    break;

                case BODY.type_t.WIRE: // Wire Body
                    int nEdgeCount = 0;
                    EDGE_t* edges = null;
                    // The kernel allocates the edge array, so it is freed with MEMORY.free once
                    // only the count has been used.
                    BODY.ask_edges((BODY_t)topol, &nEdgeCount, &edges);
                    if (!massPropertiesdic.ContainsKey("Type"))
                    {
                        massPropertiesdic.Add("Type", "Wire Body");
                    }

                    // Edge Length
                    double lengthWB = amount * ConverFactor;
                    // For a wire, amount is read as the length and scaled by the linear factor.
                    if (!massPropertiesdic.ContainsKey("Length"))
                    {
                        massPropertiesdic.Add("Length", UnitConvert.GetRoundedValueAsString(lengthWB, Precession) + " " + Unit);
                    }

                    massPropertiesdic.Add("Edge Count", nEdgeCount.ToString());
                    MEMORY.free(edges);
                    break;

                case BODY.type_t.VERTEX: //  Vertex body
                    int nVertexCount = 0;
                    VERTEX_t* vertices = null;
                    BODY.ask_vertices((BODY_t)topol, &nVertexCount, &vertices);
                    // Only the first returned vertex is passed on, and the kernel-allocated array
                    // is freed afterwards.
                    GetMaterialProperties_Vertex(*vertices, ref massPropertiesdic, cadDocbase);
                    MEMORY.free(vertices);
                    break;

                // Other body types add no entries.
                default: // Unknown
                    break;
            }
        }


        /// <summary>
        /// Computes the p nt to p nt distance.
        /// </summary>
        /// <param name="cadDocbase">The Current Document.</param>
        /// <param name="m_dimPt2PtArrow">The dim arrow.</param>
        /// <param name="m_Measure2PntEnty">The m_ measure2 PNT enty.</param>
        /// <param name="firstPickedPnt">The first picked PNT.</param>
        /// <param name="secondPickedPnt">The second picked PNT.</param>
        /// <param name="PntToPntDistance">Distance between points.</param>
        /// <param name="m_dimTextSize">Dimension Text Size.</param>
        /// <returns>bool.</returns>
        public static bool ComputePntToPntDistance(CADDocumentBase cadDocbase, ref DRARINIXDimensionArrow m_dimPt2PtArrow, object[] m_Measure2PntEnty, double[] firstPickedPnt, double[] secondPickedPnt, ref double PntToPntDistance, double m_dimTextSize)
        {
            ///Check Parameters
            if (m_Measure2PntEnty.Length < 2 || cadDocbase == null)
            {
                // Fewer than two picked entities, or no document, returns false before any
                // distance is computed; the entities themselves are not read further.
                return false;
            }

            // The distance is written to the caller before the zero check. For example, (0,0,0) to
            // (1,2,2) gives 3.
            PntToPntDistance = Vector.Distance(firstPickedPnt, secondPickedPnt);
            // Coincident points give 0, and the method returns false without building an arrow.
            if (PntToPntDistance > 0)
            {
                double ConverFactor = cadDocbase.GetDisplayConverFactor();
                int Precession = cadDocbase.GetDocumentPrecession();
                string Unit = cadDocbase.GetDocumentDisplayUnitAsString();
                string strDimString = UnitConvert.GetRoundedValueAsString(PntToPntDistance * ConverFactor, Precession) + " " + Unit;

                double[] dir = CCECADFeatureUtility.GetExtensionLineDirection(firstPickedPnt, secondPickedPnt);

                //Create Dimension Display Arrow
                SetDimArrowParams(ref m_dimPt2PtArrow, cadDocbase, m_dimTextSize,
                                    dir,
                                    strDimString,
                                    firstPickedPnt,
                                    secondPickedPnt,
                                    DRARINIXDimensionArrow.DimensionLineType.LINE,
                                    true, Color.Black, Color.Red, false);
                // Point-to-point dimensions show black end points and no extension line, and they
                // draw the arrow that was just rebuilt.
                m_dimPt2PtArrow.DrawDimensionDisplayItem();

                return true;
            }

            return false;
        }


        /// <summary>
        /// Displays the measure string.
        /// </summary>
        /// <param name="m_fontHandler">The m_ font handler.</param>
        /// <param name="Location">The location.</param>
        /// <param name="displayStrings">The display strings.</param>
        /// <param name="TextSize">Size of the text.</param>
        /// <param name="bNeedTextboxborder">if set to <c>true</c> [b need textboxborder].</param>
        /// <param name="bNeedBGColor">if set to <c>true</c> [b need bg color].</param>
        /// <param name="BGColor">Color of the bg.</param>
        public static void DisplayMeasureString(DRARINIXFontHandler m_fontHandler, double[] Location, List<string> displayStrings, double TextSize, bool bNeedTextboxborder = false, bool bNeedBGColor = false, float[] BGColor = null)
        {
            //Get current transformation for creating arbitary transformation matrix
            double[] ScreenX = new double[3];
            // The current screen axes and normal orient the text block so that it faces the
            // viewer.
            double[] ScreenY = new double[3];
            double[] ScreenNormal = new double[3];
            GlUtility.GetCurrentTransformation(ref ScreenX, ref ScreenY, ref ScreenNormal);

            // The height allows 2.3 text heights per line. For example, 3 lines at size 10 give a
            // height of 69.
            double TextboxHeight = displayStrings.Count * TextSize * 2.3;
            double TextboxWidth = 0;
            //Compute Textbox width
            foreach (string info in displayStrings)
            {
                double strLength = 0;
                if (m_fontHandler != null)
                {
                    strLength = m_fontHandler.GlStringLength(info);
                }
                else
                {
                    strLength = GlUtility.GlStringLength(info);
                }

                // Each string is compared with the already padded width. Lengths 100 then 104 give
                // a width of 105 that is not widened again, so the final width covers the longest
                // string.
                if (TextboxWidth < strLength)
                {
                    TextboxWidth = strLength * 1.05;
                }
            }

            //Display TextBox
            if (bNeedTextboxborder | bNeedBGColor)
            {
                // The box is drawn only when a border or a background is requested; the
                // non-short-circuit operator evaluates both flags.
                DrawTextBox(Location, TextboxHeight, TextboxWidth, ScreenX, ScreenY, bNeedTextboxborder, bNeedBGColor, BGColor);
            }

            //Calculate upper Left Corner
            double[] loc = new double[3];
            // Location is the box's left edge at mid-height. The text starts half a text size to
            // the right, then moves up half the box height and down 1.85 text sizes to the first
            // line.
            Vector.FindEndPoint(Location, TextSize * 0.5d, ScreenX, loc);
            Vector.FindEndPoint(loc, TextboxHeight * 0.5d, ScreenY, loc);
            Vector.FindEndPoint(loc, -TextSize * 1.85, ScreenY, loc);

            //Text transformation matrix
            double[] textTransmatrix = new double[16];
            GlUtility.Set3DTextTransfMatrix(loc, ScreenX, ScreenY, ScreenNormal, ref textTransmatrix);

            //Display Text Black 
            float[] Color = new float[] { 0, 0, 0, 1 };
            //Display Text
            foreach (string info in displayStrings)
            {
                if (m_fontHandler != null)
                {
                    m_fontHandler.SetDisplayColor(Color);
                    m_fontHandler.SetDisplayText(info);
                    // With a font handler, colour and text are set on the handler before each line
                    // is drawn; otherwise the GL text size is set and the string is drawn
                    // directly.
                    GlUtility.Draw3DAnnotationNotes(loc, textTransmatrix, ScreenX, m_fontHandler);
                }
                else
                {
                    GlUtility.SetGlTextSize(TextSize);
                    GlUtility.Draw3DAnnotationNotes(loc, Color, info, textTransmatrix, ScreenX);
                }

                // Each line moves the origin down by 1.85 text sizes along the screen Y axis.
                Vector.FindEndPoint(loc, -TextSize * 1.85, ScreenY, loc);
            }
        }


        /// <summary>
        /// Draws the text box.
        /// </summary>
        /// <param name="Location">The location.</param>
        /// <param name="TextboxHeight">Height of the textbox.</param>
        /// <param name="TextboxWidth">Width of the textbox.</param>
        /// <param name="ScreenX">The screen x.</param>
        /// <param name="ScreenY">The screen y.</param>
        /// <param name="bNeedTextboxborder">if set to <c>true</c> [b need textboxborder].</param>
        /// <param name="bNeedBGColor">if set to <c>true</c> [b need bg color].</param>
        /// <param name="BGColor">Color of the bg.</param>
        private static void DrawTextBox(double[] Location, double TextboxHeight, double TextboxWidth, double[] ScreenX, double[] ScreenY,
                                        bool bNeedTextboxborder = false, bool bNeedBGColor = false, float[] BGColor = null)
        {
            //Calculate Textbox Points
            double[] p0 = new double[3];
            double[] p1 = new double[3];
            double[] p2 = new double[3];
            double[] p3 = new double[3];
            // p0 is half the box height above Location. p1 lies a width to the right of p0, p3 a
            // full height below p0, and p2 to the right of p3, giving a rectangle in screen
            // orientation.
            Vector.FindEndPoint(Location, TextboxHeight * 0.5d, ScreenY, p0);
            Vector.FindEndPoint(p0, TextboxWidth, ScreenX, p1);
            Vector.FindEndPoint(p0, -TextboxHeight, ScreenY, p3);
            Vector.FindEndPoint(p3, TextboxWidth, ScreenX, p2);

            //Textbox Background color
            if (bNeedBGColor)
            {
                ///Display Polygon
                gl.Disable(gl.CULL_FACE);
                // A background colour with −1 in any of its first three channels, or no colour at
                // all, falls back to grey 0.65. A supplied array needs four entries.
                if (BGColor != null && BGColor[0] != -1.0f && BGColor[1] != -1.0f && BGColor[2] != -1.0f)
                {
                    gl.Color4f(BGColor[0], BGColor[1], BGColor[2], BGColor[3]);
                }
                else
                {
                    gl.Color4f(0.65f, 0.65f, 0.65f, 1.0f);
                }

                gl.Begin(gl.POLYGON);
                gl.Vertex3d(p0[0], p0[1], p0[2]);
                gl.Vertex3d(p1[0], p1[1], p1[2]);
                gl.Vertex3d(p2[0], p2[1], p2[2]);
                gl.Vertex3d(p3[0], p3[1], p3[2]);
                gl.End();
                // Face culling is turned off for the polygon so that it shows whatever its
                // winding, and is enabled again afterwards.
                gl.Enable(gl.CULL_FACE);
            }

            //Textbox Border
            if (bNeedTextboxborder)
            {
                // The current line width is saved, the border is drawn one pixel wide, and the
                // saved width is restored.
                double[] width = new double[1];
                ///Get Current Line width
                gl.GetDoublev(gl.LINE_WIDTH, width);
                gl.LineWidth(1);
                gl.Color4f(0, 0, 0, 1.0f);
                gl.Begin(gl.LINE_STRIP);
                gl.Vertex3d(p0[0], p0[1], p0[2]);
                gl.Vertex3d(p1[0], p1[1], p1[2]);
                gl.Vertex3d(p2[0], p2[1], p2[2]);
                gl.Vertex3d(p3[0], p3[1], p3[2]);
                // The strip repeats p0 at the end to close the outline.
                gl.Vertex3d(p0[0], p0[1], p0[2]);
                gl.End();
                ///Reset Back to Existing line width
                gl.LineWidth((float)width[0]);
            }
        }


        /// <summary>
        /// Draws the point.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="ptColor">Color of the pt.</param>
        public static void DrawPoint(double[] position, float[] ptColor)
        {
            double[] cur_point_size = new double[1];
            // The current point size is saved and restored after the point is drawn.
            gl.GetDoublev(gl.POINT_SIZE, cur_point_size);
            // A null colour or one with fewer than four entries draws in black.
            if (ptColor != null && ptColor.Length >= 4)
            {
                gl.Color4d(ptColor[0], ptColor[1], ptColor[2], ptColor[3]);
            }
            else
            {
                gl.Color4d(0, 0, 0, 1);
            }

            // The point is drawn six pixels wide so that it stands out from the geometry.
            gl.PointSize(6f);
            gl.Begin(gl.POINTS);
            gl.Vertex3d(position[0], position[1], position[2]);
            gl.End();
            gl.PointSize((float)cur_point_size[0]);
        }
    }
}
