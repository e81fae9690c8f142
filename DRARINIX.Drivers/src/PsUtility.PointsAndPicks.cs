using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using PLMComponents.Parasolid.PK_.Unsafe;

namespace DRARINIX.Drivers
{
    public static partial class PsUtility
    {
        /// <summary>
        /// The position on a curve at a parameter.
        /// </summary>
        public static unsafe bool CurveGetPointAtParam(CURVE_t Curve, double Param, ref double[] Point)
        {
            VECTOR_t position;
            if (CURVE.eval(Curve, Param, 0, &position) != ERROR.code_t.PK_ERROR_no_errors)
                return false;
            if (Point == null)
                Point = new double[3];
            for (int i = 0; i < 3; i++)
                Point[i] = position.coord[i];
            return true;
        }

        /// <summary>
        /// The position on an edge's curve at a parameter.
        /// </summary>
        public static unsafe bool EdgeGetPointAtParam(ENTITY_t Edge, double Param, ref double[] Point)
        {
            CURVE_t curve = CURVE_t.@null;
            if (EDGE.ask_curve((EDGE_t)Edge, &curve) != ERROR.code_t.PK_ERROR_no_errors)
                return false;
            return CurveGetPointAtParam(curve, Param, ref Point);
        }

        /// <summary>
        /// The position of an edge's first vertex.
        /// </summary>
        public static unsafe bool EdgeGetStartPoint(ENTITY_t Entity, ref double[] EdgeStatPnt)
        {
            return EdgeGetVertexPoint(Entity, 0, ref EdgeStatPnt);
        }

        /// <summary>
        /// The position of an edge's last vertex.
        /// </summary>
        public static unsafe bool EdgeGetEndPoint(ENTITY_t Entity, ref double[] EdgeEndPnt)
        {
            return EdgeGetVertexPoint(Entity, 1, ref EdgeEndPnt);
        }

        private static unsafe bool EdgeGetVertexPoint(ENTITY_t Entity, int End, ref double[] Point)
        {
            VERTEX_t* vertices = stackalloc VERTEX_t[2];
            if (EDGE.ask_vertices((EDGE_t)Entity, vertices) != ERROR.code_t.PK_ERROR_no_errors || vertices[End] == VERTEX_t.@null)
                return false;
            POINT_t point;
            POINT_sf_t position;
            if (VERTEX.ask_point(vertices[End], &point) != ERROR.code_t.PK_ERROR_no_errors || POINT.ask(point, &position) != ERROR.code_t.PK_ERROR_no_errors)
                return false;
            if (Point == null)
                Point = new double[3];
            for (int i = 0; i < 3; i++)
                Point[i] = position.position.coord[i];
            return true;
        }

        /// <summary>
        /// Samples an edge's curve evenly over its interval into x, y, z floats; 1 on success, 0
        /// otherwise. The display quality 0, 1 or 2 gives 8, 16 or 32 segments.
        /// </summary>
        private static int ComputePositionVectorsAlongCrv(int Edge, int DisplayQuality, ref List<float> Points)
        {
            double[] interval = new double[2];
            if (!EdgeGetInterval((ENTITY_t)Edge, ref interval))
                return 0;
            int segments = 8 << Math.Max(0, Math.Min(DisplayQuality, 2));
            Points = new List<float>((segments + 1) * 3);
            double[] point = new double[3];
            for (int i = 0; i <= segments; i++)
            {
                if (!EdgeGetPointAtParam((ENTITY_t)Edge, interval[0] + (interval[1] - interval[0]) * i / segments, ref point))
                    return 0;
                Points.Add((float)point[0]);
                Points.Add((float)point[1]);
                Points.Add((float)point[2]);
            }
            return 1;
        }

        /// <summary>
        /// Where two curves cross: Params gets each intersection point (double[3]) and
        /// IntersectPoints the parameter of that point on the second curve.
        /// </summary>
        private static unsafe void CurveGetCurveParamAndIntersectPoint(int FirstCurve, int SecondCurve, ref ArrayList Params, ref ArrayList IntersectPoints)
        {
            int n = 0;
            VECTOR_t* points = null;
            double* firstParams = null;
            double* secondParams = null;
            if (CURVE.intersect_curve((CURVE_t)FirstCurve, (CURVE_t)SecondCurve, &n, &points, &firstParams, &secondParams) != ERROR.code_t.PK_ERROR_no_errors)
                return;
            for (int i = 0; i < n; i++)
            {
                Params.Add(new double[] { points[i].coord[0], points[i].coord[1], points[i].coord[2] });
                IntersectPoints.Add(secondParams[i]);
            }
            if (n != 0)
            {
                MEMORY.free(points);
                MEMORY.free(firstParams);
                MEMORY.free(secondParams);
            }
        }

        /// <summary>
        /// Among the picked topologies allowed by pickfilter (1 vertices, 2 edges, 4, 8 or 16
        /// faces) takes the one nearest the eye along the ray; returns 1 when one was taken.
        /// </summary>
        private static unsafe int GetFrontEntity(BODY.pick_topols_r_t r, int pickfilter, ref HybridDictionary retVal)
        {
            BODY.pick_t front = new BODY.pick_t();
            bool found = false;
            if ((pickfilter & 1) == 1)
                TakeFront(r.vertices, r.n_vertices, ref front, ref found);
            if ((pickfilter & 2) == 2)
                TakeFront(r.edges, r.n_edges, ref front, ref found);
            if ((pickfilter & 4) == 4 || (pickfilter & 8) == 8 || (pickfilter & 16) == 16)
                TakeFront(r.faces, r.n_faces, ref front, ref found);
            if (!found)
                return 0;
            retVal.Add(front.entity.Value, front.intersect);
            return 1;
        }

        private static unsafe void TakeFront(BODY.pick_t* picks, int count, ref BODY.pick_t front, ref bool found)
        {
            for (int i = 0; i < count; i++)
            {
                if (!found || picks[i].distance < front.distance)
                {
                    front = picks[i];
                    found = true;
                }
            }
        }

        /// <summary>
        /// The tag of the attribute definition with the given name (the kernel keeps one
        /// definition per name, whichever entity carries it).
        /// </summary>
        private static unsafe int GetAttributeDef(int EntityID, string AttribName)
        {
            ATTDEF_t attdef = ATTDEF_t.@null;
            ATTDEF.find(AttribName, &attdef);
            return attdef.Value;
        }

        /// <summary>
        /// Points sampled on the topologies' edges, PntDen more densely the finer it is, added to
        /// PointList as double[3]. With IsNeedNormal the returned list holds the face normal at
        /// each point (on faces the kernel can evaluate), else it is PointList itself.
        /// </summary>
        public static unsafe ArrayList GetTopologyTessiliatedPoints(TOPOL_t[] Topols, EnSuiteUIUtility.DRARINIXCloudPntDensity PntDen, ref ArrayList PointList, bool IsNeedNormal)
        {
            if (PointList == null)
                PointList = new ArrayList();
            ArrayList normals = new ArrayList();
            int segments = 4 * (1 + Math.Max(0, (int)PntDen));
            for (int t = 0; t < Topols.Length; t++)
            {
                List<int> faces = new List<int>();
                if (IsFace(Topols[t].Value))
                    faces.Add(Topols[t].Value);
                else
                    GetSheetsFromSolidFaces(Topols[t].Value, faces);
                foreach (int face in faces)
                {
                    SURF_t surf = SURF_t.@null;
                    FACE.ask_surf((FACE_t)face, &surf);
                    List<int> edges = new List<int>();
                    GetEdgeList(face, ref edges);
                    foreach (int edge in edges)
                    {
                        double[] interval = new double[2];
                        if (!EdgeGetInterval((ENTITY_t)edge, ref interval))
                            continue;
                        for (int i = 0; i < segments; i++)
                        {
                            double[] point = new double[3];
                            if (!EdgeGetPointAtParam((ENTITY_t)edge, interval[0] + (interval[1] - interval[0]) * i / segments, ref point))
                                continue;
                            if (IsNeedNormal)
                            {
                                UV_t uv;
                                VECTOR_t position, normal;
                                if (SURF.parameterise_vector(surf, new VECTOR_t(point), &uv) != ERROR.code_t.PK_ERROR_no_errors ||
                                    SURF.eval_with_normal(surf, uv, 0, 0, LOGICAL_t.@false, &position, &normal) != ERROR.code_t.PK_ERROR_no_errors)
                                    continue;
                                normals.Add(new double[] { normal.coord[0], normal.coord[1], normal.coord[2] });
                            }
                            PointList.Add(point);
                        }
                    }
                }
            }
            return IsNeedNormal ? normals : PointList;
        }

        private static unsafe void GetSheetsFromSolidFaces(int Body, List<int> Faces)
        {
            int n_faces = 0;
            FACE_t* faces = null;
            if (BODY.ask_faces((BODY_t)Body, &n_faces, &faces) != ERROR.code_t.PK_ERROR_no_errors)
                return;
            for (int i = 0; i < n_faces; i++)
                Faces.Add(faces[i].Value);
            if (n_faces != 0)
                MEMORY.free(faces);
        }
    }
}
