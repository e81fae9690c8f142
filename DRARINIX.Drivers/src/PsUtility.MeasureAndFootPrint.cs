using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using PLMComponents.Parasolid.PK_.Unsafe;

namespace DRARINIX.Drivers
{
    public static partial class PsUtility
    {
        /// <summary>
        /// Points of the arc round Centre from StartPoint to EndPoint (the shorter way, in their
        /// plane), as double[3], start and end included.
        /// </summary>
        public static ArrayList ArcComputePolyLine(double[] Centre, double[] StartPoint, double[] EndPoint)
        {
            ArrayList points = new ArrayList();
            double[] from = MathUtil.VectorMath.VectorSubtract(StartPoint, Centre);
            double[] to = MathUtil.VectorMath.VectorSubtract(EndPoint, Centre);
            double radius = Math.Sqrt(MathUtil.VectorMath.VectorDot(from, from));
            double[] major = MathUtil.VectorMath.VectorNormalise(from);
            double[] normal = MathUtil.VectorMath.VectorCross(from, to);
            double[] minor = MathUtil.VectorMath.VectorNormalise(MathUtil.VectorMath.VectorCross(normal, from));
            double angle = Math.Acos(Math.Max(-1, Math.Min(1, MathUtil.VectorMath.VectorDot(major, MathUtil.VectorMath.VectorNormalise(to)))));
            const int segments = 20;
            for (int i = 0; i <= segments; i++)
            {
                double u = angle * i / segments;
                points.Add(MathUtil.VectorMath.VectorAdd(Centre, MathUtil.VectorMath.VectorAdd(
                    MathUtil.VectorMath.VectorMultiply(major, radius * Math.Cos(u)), MathUtil.VectorMath.VectorMultiply(minor, radius * Math.Sin(u)))));
            }
            return points;
        }

        /// <summary>
        /// Removes the edges of the inner loops of the body's faces, so a sheet keeps only its
        /// outer boundaries (its holes are filled).
        /// </summary>
        public static unsafe void DeleteInnerloopEdges(ref int Body)
        {
            List<int> faces = new List<int>();
            GetSheetsFromSolidFaces(Body, faces);
            List<EDGE_t> innerEdges = new List<EDGE_t>();
            foreach (int face in faces)
            {
                int n_loops = 0;
                LOOP_t* loops = null;
                FACE.ask_loops((FACE_t)face, &n_loops, &loops);
                for (int i = 0; i < n_loops; i++)
                {
                    LOOP.type_t type;
                    LOOP.ask_type(loops[i], &type);
                    if (type != LOOP.type_t.inner)
                        continue;
                    int n_edges = 0;
                    EDGE_t* edges = null;
                    LOOP.ask_edges(loops[i], &n_edges, &edges);
                    for (int j = 0; j < n_edges; j++)
                        innerEdges.Add(edges[j]);
                    if (n_edges != 0)
                        MEMORY.free(edges);
                }
                if (n_loops != 0)
                    MEMORY.free(loops);
            }
            if (innerEdges.Count > 0)
            {
                fixed (EDGE_t* edges = innerEdges.ToArray())
                    EDGE.delete(innerEdges.Count, edges);
            }
        }

        /// <summary>Lets the kernel use the given number of threads.</summary>
        public static void EnableSMP(int ThreadCount)
        {
            SESSION.set_smp(ThreadCount);
        }

        /// <summary>Back to one kernel thread.</summary>
        public static void DisableSMP()
        {
            SESSION.set_smp(1);
        }

        /// <summary>Where the curves of two edges cross (their curves, so beyond the edges' ends too).</summary>
        public static unsafe bool EdgeGetEdgeIntersectPoint(ENTITY_t FirstEdge, ENTITY_t SecondEdge, ref double[] IntersectPoint)
        {
            CURVE_t first = CURVE_t.@null, second = CURVE_t.@null;
            if (EDGE.ask_curve((EDGE_t)FirstEdge, &first) != ERROR.code_t.PK_ERROR_no_errors ||
                EDGE.ask_curve((EDGE_t)SecondEdge, &second) != ERROR.code_t.PK_ERROR_no_errors)
                return false;
            ArrayList points = new ArrayList();
            ArrayList parameters = new ArrayList();
            CurveGetCurveParamAndIntersectPoint(first.Value, second.Value, ref points, ref parameters);
            if (points.Count == 0)
                return false;
            IntersectPoint = (double[])points[0];
            return true;
        }

        /// <summary>
        /// The hole made by a set of faces: its start (origin), axis, depth, smallest diameter and
        /// whether it ends closed; simple and tapered holes get their kind, others Unknown.
        /// SurfaceType is set to the class of the first face's surface.
        /// </summary>
        public static unsafe HoleInfo GetHoleInfo(FACE.array_t FaceSet, ref string SurfaceType)
        {
            HoleInfo info = new HoleInfo();
            if (FaceSet.length > 0)
                SurfaceType = FaceGetSurfType(FaceSet.array[0]).ToString();
            detail_def_hole_t hole = new detail_def_hole_t();
            if (!HoleFaceGetGeom(FaceSet, ref hole))
                return info;
            // HoleFaceGetGeom hands over its component array in unmanaged memory: the kinds are
            // copied out and the array is freed.
            hole_comp_t[] kinds = new hole_comp_t[hole.n_components];
            for (int i = 0; i < kinds.Length; i++)
                kinds[i] = hole.components[i].hole_comp;
            Marshal.FreeHGlobal((IntPtr)hole.components);
            if (kinds.Length < 3)
                return info;
            info.Location = new double[] { hole.origin.coord[0], hole.origin.coord[1], hole.origin.coord[2] };
            info.Direction = new double[3];
            FaceGetAxisLocationAndRefDir(FaceSet.array[0].Value, info.Direction, false, null, false, null);
            info.Depth = Math.Abs(hole.total_depth);
            info.Diameter = hole.smallest_radius * 2;
            info.IsBlind = kinds[kinds.Length - 1] == hole_comp_t.closed_end_c;
            info.Type = HoleType.Unknown;
            if (kinds.Length == 3 && kinds[1] == hole_comp_t.cyl_c)
            {
                info.Type = HoleType.Simple;
            }
            else if (kinds.Length == 3 && (kinds[1] == hole_comp_t.cone_in_c || kinds[1] == hole_comp_t.cone_out_c))
            {
                double minRadius = 0, maxRadius = 0;
                GetMinMaxRadiusofCone(FaceSet.array[0], ref minRadius, ref maxRadius);
                info.Type = HoleType.Tapered;
                info.additionalValue = new TaperedHole { TAPERED_MINOR_DIA = minRadius * 2, TAPERED_MAJOR_DIA = maxRadius * 2 };
            }
            return info;
        }

        /// <summary>Merges the other bodies into the first through its void region; returns the first body's tag.</summary>
        public static unsafe int GetRegionCombineBodies(int BodyCount, BODY_t* Bodies)
        {
            List<int> bodies = new List<int>();
            for (int i = 0; i < BodyCount; i++)
                bodies.Add(Bodies[i].Value);
            return CombineBodies(bodies);
        }

        /// <summary>Sheet bodies holding copies of the faces; Status gets the kernel's answer.</summary>
        public static unsafe BODY_t[] MakeSheetBody(List<int> Faces, ref ERROR.code_t Status)
        {
            FACE_t* faces = stackalloc FACE_t[Math.Max(Faces.Count, 1)];
            for (int i = 0; i < Faces.Count; i++)
                faces[i] = (FACE_t)Faces[i];
            FACE.make_sheet_bodies_o_t options = new FACE.make_sheet_bodies_o_t(true);
            options.allow_disjoint = LOGICAL_t.@true;
            TOPOL.track_r_t tracking = new TOPOL.track_r_t();
            int n_bodies;
            BODY_t* bodies;
            Status = FACE.make_sheet_bodies(Faces.Count, faces, ref options, out n_bodies, out bodies, ref tracking);
            BODY_t[] result = new BODY_t[Status == ERROR.code_t.PK_ERROR_no_errors ? n_bodies : 0];
            for (int i = 0; i < result.Length; i++)
                result[i] = bodies[i];
            if (result.Length != 0)
                MEMORY.free(bodies);
            return result;
        }

        /// <summary>
        /// Facets of the body's planar faces for measuring, one triangle strip per face (its
        /// vertices taken alternately from the loop's two ends): Points and Normals get x, y, z
        /// floats per strip corner; each strip gets an id whose PointIndices and NormalIndices list
        /// its corners in strip order; FaceCorners maps each face to its strip ids; BorderPoints
        /// lists the corners on face boundaries (all of them, as the strip adds no inner corners).
        /// Faces the kernel cannot facet are left out.
        /// </summary>
        public static unsafe void TesselateTopologyCoreProfile_MeasureAnalysis(double SphereRadius, EnSuiteUIUtility.LoadSettings.DisplayQualitySettings Quality, int Body,
            ref List<float> Points, ref List<float> Normals, ref Dictionary<int, List<int>> PointIndices, ref Dictionary<int, List<int>> NormalIndices,
            ref Dictionary<int, List<int>> FaceCorners, ref List<int> BorderPoints, int Unused)
        {
            List<int> faces = new List<int>();
            GetSheetsFromSolidFaces(Body, faces);
            foreach (int face in faces)
            {
                List<int> vertices = FaceGetLoopVertices(face);
                SURF_t surf = SURF_t.@null;
                FACE.ask_surf((FACE_t)face, &surf);
                if (vertices.Count < 3 || FaceGetSurfType((FACE_t)face) != CLASS_t.PLANE)
                    continue;
                int strip = PointIndices.Count;
                PointIndices[strip] = new List<int>();
                NormalIndices[strip] = new List<int>();
                for (int i = 0; i < vertices.Count; i++)
                {
                    // 0, 1, n-1, 2, n-2, ...: each corner makes a triangle with the two before it.
                    int vertex = vertices[i % 2 == 1 ? (i + 1) / 2 : (vertices.Count - i / 2) % vertices.Count];
                    double[] p = GetVertexPosition(vertex);
                    UV_t uv;
                    VECTOR_t position, normal;
                    SURF.parameterise_vector(surf, new VECTOR_t(p), &uv);
                    SURF.eval_with_normal(surf, uv, 0, 0, LOGICAL_t.@false, &position, &normal);
                    int index = Points.Count / 3;
                    Points.AddRange(new[] { (float)p[0], (float)p[1], (float)p[2] });
                    Normals.AddRange(new[] { (float)normal.coord[0], (float)normal.coord[1], (float)normal.coord[2] });
                    PointIndices[strip].Add(index);
                    NormalIndices[strip].Add(index);
                    BorderPoints.Add(index);
                }
                FaceCorners[face] = new List<int> { strip };
            }
        }

        /// <summary>The vertices round a face's first loop, in order.</summary>
        private static unsafe List<int> FaceGetLoopVertices(int Face)
        {
            List<int> vertices = new List<int>();
            int n_loops = 0;
            LOOP_t* loops = null;
            if (FACE.ask_loops((FACE_t)Face, &n_loops, &loops) != ERROR.code_t.PK_ERROR_no_errors || n_loops == 0)
                return vertices;
            int n_edges = 0;
            EDGE_t* edges = null;
            LOOP.ask_edges(loops[0], &n_edges, &edges);
            VERTEX_t* ends = stackalloc VERTEX_t[2];
            for (int i = 0; i < n_edges; i++)
            {
                EDGE.ask_vertices(edges[i], ends);
                foreach (VERTEX_t v in new[] { ends[0], ends[1] })
                    if (v != VERTEX_t.@null && !vertices.Contains(v.Value))
                        vertices.Add(v.Value);
            }
            MEMORY.free(loops);
            if (n_edges != 0)
                MEMORY.free(edges);
            return vertices;
        }
    }
}
