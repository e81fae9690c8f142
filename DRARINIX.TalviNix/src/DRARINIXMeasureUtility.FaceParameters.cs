using DRARINIX.Drivers;
using DRARINIX.MathUtil;
using PLMComponents.Parasolid.PK_.Unsafe;

namespace DRARINIX.TalviNix
{
    public static partial class DRARINIXMeasureUtility
    {
        /// <summary>
        /// The axis direction, reference direction, axis location and radius of a planar,
        /// cylindrical, conical or toroidal face (a plane gives radius 0, a torus its major
        /// radius). These surfaces have the same axis everywhere, so the pick point is not read.
        /// False for other faces.
        /// </summary>
        public static unsafe bool GetFaceParameters(int face, double[] pickPoint, ref double[] axis,
            ref double[] refDir, ref double[] location, ref double radius)
        {
            if (!PsUtility.IsFace(face))
                return false;
            SURF_t surf;
            FACE.ask_surf((FACE_t)face, &surf);
            CLASS_t type;
            ENTITY.ask_class((ENTITY_t)surf, &type);
            double faceRadius;
            switch (type)
            {
                case CLASS_t.PLANE:
                    faceRadius = 0.0;
                    break;
                case CLASS_t.CYL:
                    CYL_sf_t cyl;
                    CYL.ask((CYL_t)surf, &cyl);
                    faceRadius = cyl.radius;
                    break;
                case CLASS_t.CONE:
                    CONE_sf_t cone;
                    CONE.ask((CONE_t)surf, &cone);
                    faceRadius = cone.radius;
                    break;
                case CLASS_t.TORUS:
                    TORUS_sf_t torus;
                    TORUS.ask((TORUS_t)surf, &torus);
                    faceRadius = torus.major_radius;
                    break;
                default:
                    return false;
            }
            axis = axis ?? new double[3];
            refDir = refDir ?? new double[3];
            location = location ?? new double[3];
            PsUtility.FaceGetAxisLocationAndRefDir(face, axis, true, location, true, refDir);
            radius = faceRadius;
            return true;
        }

        /// <summary>
        /// For a pick of a cylindrical, conical or toroidal face and of a straight edge parallel to
        /// its axis (in either order): the edge's and the face's pick points, the face axis in
        /// world space and the face radius. False for any other pair.
        /// </summary>
        public static bool GetCylFaceAndParallelEdge(int firstEntity, int secondEntity, EsTransfMatrix firstTransf, EsTransfMatrix secondTransf,
            double[] firstPick, double[] secondPick, out double[] edgePick, out double[] facePick, out EsAxis1 faceAxis, out double radius)
        {
            int iEdge = 0, iFace = 0;
            EsTransfMatrix edgeTransf = null, faceTransf = null;
            edgePick = facePick = null;
            faceAxis = null;
            radius = 0.0;
            int[] entities = { firstEntity, secondEntity };
            EsTransfMatrix[] transfs = { firstTransf, secondTransf };
            double[][] picks = { firstPick, secondPick };
            for (int i = 0; i < 2; i++)
            {
                if (PsUtility.IsEdge(entities[i]) && PsUtility.EdgeGetCurveType((EDGE_t)entities[i]) == CLASS_t.LINE)
                {
                    iEdge = entities[i];
                    edgeTransf = transfs[i];
                    edgePick = picks[i];
                }
                else if (PsUtility.IsCylindFace(entities[i]) || PsUtility.IsConeFace(entities[i]) || PsUtility.IsTorusFace(entities[i]))
                {
                    iFace = entities[i];
                    faceTransf = transfs[i];
                    facePick = picks[i];
                }
            }
            if (iEdge == 0 || iFace == 0)
                return false;

            double[] axis = new double[3], refDir = new double[3], location = new double[3];
            if (!GetFaceParameters(iFace, faceTransf.GetInverseMatrix().TransformPoint(facePick), ref axis, ref refDir, ref location, ref radius))
                return false;
            faceAxis = new EsAxis1();
            faceAxis.axis.coord = faceTransf.TransformVector(axis);
            faceAxis.location.coord = faceTransf.TransformPoint(location);

            double[] edgeStart = new double[3], edgeEnd = new double[3];
            if (!PsUtility.EdgeGetStartPoint((ENTITY_t)iEdge, ref edgeStart) || !PsUtility.EdgeGetEndPoint((ENTITY_t)iEdge, ref edgeEnd))
                return false;
            double[] edgeDir = new double[3];
            Vector.FindUnitVector(edgeTransf.TransformPoint(edgeStart), edgeTransf.TransformPoint(edgeEnd), edgeDir);
            return Vector.IsParallel(edgeDir, faceAxis.axis.coord);
        }

        /// <summary>
        /// The position of a vertex, or of the one vertex of a point body; false, leaving x, y and z
        /// unchanged, for other entities.
        /// </summary>
        public static unsafe bool GetPointPosition(int entity, ref double x, ref double y, ref double z)
        {
            int vertex = entity;
            if (PsUtility.IsBody(entity))
                PsUtility.GetPointBodyVertex(entity, ref vertex);
            if (!PsUtility.IsVertex(vertex))
                return false;
            double[] position = PsUtility.GetVertexPosition(vertex);
            if (position == null)
                return false;
            x = position[0];
            y = position[1];
            z = position[2];
            return true;
        }

        /// <summary>
        /// The draft angle across an edge: the point the given fraction of the way along the
        /// edge's interval, the normals there of the face and of the next face, and the angle
        /// between them. False when the edge or a normal cannot be evaluated there.
        /// </summary>
        public static unsafe bool FindDraftAngle(FACE_t face, double fraction, FACE_t nextFace, EDGE_t edge,
            out double[] position, out double[] faceNormal, out double[] nextFaceNormal, out double angle)
        {
            position = faceNormal = nextFaceNormal = null;
            angle = 0.0;
            CURVE_t curve;
            CLASS_t curveClass;
            INTERVAL_t interval;
            LOGICAL_t sense;
            if (EDGE.ask_geometry(edge, LOGICAL_t.@true, &curve, &curveClass, null, &interval, &sense) != ERROR.code_t.no_errors)
                return false;
            VECTOR_t point;
            if (CURVE.eval(curve, interval.value[0] + fraction * (interval.value[1] - interval.value[0]), 0, &point) != ERROR.code_t.no_errors)
                return false;
            position = new double[] { point.coord[0], point.coord[1], point.coord[2] };
            faceNormal = new double[3];
            nextFaceNormal = new double[3];
            if (!PsUtility.FaceGetNormalAt((int)face, position, faceNormal) || !PsUtility.FaceGetNormalAt((int)nextFace, position, nextFaceNormal))
                return false;
            angle = Vector.FindAngleBtwn2Vect(faceNormal, nextFaceNormal);
            return true;
        }
    }
}
