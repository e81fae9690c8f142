/*
 * Decides whether a face of a tessellated mesh is a plane, sphere, cylinder, cone or torus by
 * testing its vertex positions and normals, and records the fitted geometry in a FaceData value. A
 * face is a range of strips in the parent tessellation node. The first test that runs gathers the
 * vertex and normal indices of those strips into two lists, and every test then looks up
 * coordinates through the parent object. GetFaceType, GetFaceData and GetFaceTypeAndDetails run
 * the tests in a fixed order, stop at the first that succeeds and cache the result, so later calls
 * reuse it. ClearData nulls the index lists and the parent, so it has to come after any
 * classification or ArbitraryRefDir call.
 */
using DRARINIX.MelveTor;
using DRARINIX.DisplayUtility;
using DRARINIX.MathUtil;
using UnifiedInterop;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DRARINIX.MelveTor
{
    public struct ESTesselationFace: ITessGeometry
    {
        /// <summary>
        /// Each shape fills only the fields it needs. Plane sets axis. Sphere sets centrePt and the
        /// radius. Cylinder sets centrePt, axis, radius and vMinMax. Cone sets apex, axis,
        /// semi-angle and vMinMax. Torus sets centrePt, axis, both radii and vMinMax. Any field a
        /// shape does not set keeps the null or zero value from the constructor.
        /// </summary>
        public struct FaceData
        {
            public double[] axis;
            public double[] centrePt;
            public double[] apex;
            public double dRadOrDiaOrTorusMinRad;
            public double dSemiConeAngleOrTorusMajorRad;
            /// <summary>
            /// Two entries, [min, max], giving the axial extent of the face as dot products of
            /// vertex offsets with the axis. Each test measures these offsets from its own
            /// reference point.
            /// </summary>
            public double[] vMinMax;
        }
        #region Private variables
        /// <summary>
        /// TESSFACE_NONE means the face has not been classified yet. A failed classification is
        /// cached as TESSFACE_UNKNOWN, so the tests never run twice for the same face.
        /// </summary>
        private TESSFACETYPE m_eFaceType;
        /// <summary>
        /// This list and m_NrmlIndices are read in parallel. Every test treats entry i of each list
        /// as one vertex and its normal.
        /// </summary>
        private List<int> m_VtxIndices;
        private List<int> m_NrmlIndices;
        private FaceData m_faceData;
        public UnifiedInterop.DRARINIXColor FaceColor;
        /// <summary>
        /// StripStartIndex is inclusive and StripEndIndex is exclusive. Both are shape indices in
        /// the parent tessellation node.
        /// </summary>
        public int StripStartIndex;
        public int StripEndIndex;
        //This is used for visibilty control.
        private bool IsSelected;
        /// <summary>
        /// Resolves the stored vertex and normal indices into coordinate arrays for every geometric
        /// test.
        /// </summary>
        TesselationItemObject m_ParentObj;
              
        public bool ISSELECTED
        {
            set { IsSelected = value; }
            get { return IsSelected; }
        } 

        #endregion

        #region Constructor

        /// <summary>
        /// Sets up an unclassified face with empty index lists and no geometry. The index lists are
        /// filled lazily by the first shape test. The colour is copied channel by channel, so only
        /// Red, Green and Blue come from faceColor.
        /// </summary>
        public ESTesselationFace(uint faceId, UnifiedInterop.DRARINIXColor faceColor, int StartIndex, int EndIndex,
                                TesselationItemObject TessItemObj)
        {
            StripEndIndex = EndIndex;
            StripStartIndex = StartIndex;

            FaceColor.Red = faceColor.Red;
            FaceColor.Blue = faceColor.Blue;
            FaceColor.Green = faceColor.Green;

            IsSelected = false;
            m_eFaceType = TESSFACETYPE.TESSFACE_NONE;
            m_ParentObj = TessItemObj;

            m_VtxIndices = new List<int>();
            m_NrmlIndices = new List<int>();

            m_faceData.axis = null;
            m_faceData.centrePt = null;
            m_faceData.apex = null;

            m_faceData.dRadOrDiaOrTorusMinRad = 0.0;
            m_faceData.dSemiConeAngleOrTorusMajorRad = 0.0;
            m_faceData.vMinMax = null;
        }

        #endregion

        #region Operations Of Interface

        #region Initialization Methods

        /// <summary>
        /// Drops the index lists and the parent reference. The shape tests and ArbitraryRefDir all
        /// dereference these, so this must be the last call made on the face. Because
        /// ESTesselationFace is a struct, copies made before this call still hold their own
        /// references.
        /// </summary>
        public void ClearData()
        {
            m_VtxIndices.Clear();
            m_VtxIndices = null;

            m_NrmlIndices.Clear();
            m_NrmlIndices = null;

            m_ParentObj = null;
        }

        public void SetFaceColor(UnifiedInterop.DRARINIXColor color)
        {            
            FaceColor.Red = color.Red;
            FaceColor.Blue = color.Blue;
            FaceColor.Green = color.Green;
        }

        public UnifiedInterop.DRARINIXColor GetFaceColor()
        {
            return FaceColor;
        }
        #endregion

        /// <summary>
        /// Hands back the half-open strip range [StartIndex, EndIndex) that defines this face.
        /// </summary>
        public void GetFaceIndicies(ref int StartIndex, ref int EndIndex)
        {
            StartIndex = StripStartIndex;
            EndIndex = StripEndIndex;
        }

        /// <summary>
        /// Copies only the colour and the strip range into a new TesselationFace. The cached face
        /// type, the fitted FaceData, the index lists and the parent are not carried over.
        /// </summary>
        public UnifiedInterop.TesselationFace Clone2()
        {
            UnifiedInterop.TesselationFace Face = new UnifiedInterop.TesselationFace();
            Face.FaceColor = this.FaceColor;
            Face.StripStartIndex = this.StripStartIndex;
            Face.StripEndIndex = this.StripEndIndex;
            return Face;
        }       

        public TESSGEOMETRYTYPE GetTessGeometryType()
        {
            return TESSGEOMETRYTYPE.TESS_FACE;
        }

        public TesselationItemObject GETPARENT
        {
            get { return m_ParentObj; }
        }

        #endregion

        #region Utility Properties & Methods Of The Face

        #region Tesselation Face Type Determination
        /// <summary>
        /// Walks each strip in the face's range and appends that strip's vertex and normal indices,
        /// in strip order, to the two member lists. Indices shared between strips are appended
        /// again for each strip. A strip that reports a null list adds nothing to that list.
        /// </summary>
        private void CollectVertexAndNormalIndices(UnifiedInterop.ITreeNode tesselationNode)
        {
            TesselationItemNode tessItemNode = tesselationNode as TesselationItemNode;
            for (int i = StripStartIndex; i < StripEndIndex; ++i)
            {
                UnifiedInterop.ITesselationShape shape = tessItemNode.GetShapeAtIndex(i);                
                TesselationStrip tessStrip = shape as TesselationStrip;

                List<int> vertices = null;
                List<int> normals = null;
                tessStrip.GetVertexNormalIndices(ref vertices, ref normals);
                if (vertices != null)
                {
                    m_VtxIndices.AddRange(vertices);
                }

                if (normals != null)
                {
                    m_NrmlIndices.AddRange(normals);
                }
                vertices = null;
                normals = null;
            }
        }

        /// <summary>
        /// Tests flatness using the first normal as the plane normal and the first vertex as a
        /// point on the plane. Every other vertex must lie within 1e-5 of the plane, measured as
        /// the dot product of its offset with the unit normal. For example, with normal (0,0,2)
        /// normalised to (0,0,1), first vertex (0,0,5) and another vertex (3,4,5.00002), the
        /// distance is 2e-5, so the face is not planar. With vertices but no normals, the test
        /// switches to a vertex-only fit.
        /// </summary>
        public bool IsPlanar(UnifiedInterop.ITreeNode tesselationNode)
        {
            // Indices are gathered only while both lists are empty, so the strips are scanned once
            // and every later test reuses the lists.
            if(m_VtxIndices.Count == 0 && m_NrmlIndices.Count == 0)
            {
                CollectVertexAndNormalIndices(tesselationNode);
            }
            if(m_NrmlIndices.Count == 0 && m_VtxIndices.Count > 0)
            {
                return IsPlanarByVertices(tesselationNode);
            }
            // Reached with an empty vertex list, or with normals but no vertices. Either way there
            // is nothing to fit.
            if(m_VtxIndices.Count == 0 || m_NrmlIndices.Count == 0)
            {
                return false;
            }

            double[] averageNrml = m_ParentObj.GetTessNormalAtIndex(m_NrmlIndices[0]);
            averageNrml = VectorMath.VectorNormalise(averageNrml);


            int count = m_VtxIndices.Count;
            
            // Despite its name, this holds the first vertex position, which is the reference point
            // on the plane.
            double[] normal = m_ParentObj.GetTessVertexAtIndex(m_VtxIndices[0]);
            //Loop through all the remaining points to check if these points belong to the same plane.
            for (int i = 1; i < count; ++i)
            {
                double[] vtx = VectorMath.VectorSubtract(m_ParentObj.GetTessVertexAtIndex(m_VtxIndices[i]), normal);
                double PLane = VectorMath.VectorDot(vtx, averageNrml);

                if (Math.Abs(PLane) > 1e-5)
                {
                    return false;
                }
            }

            // Records the unit plane normal as the face axis.
            m_faceData.axis = averageNrml;
            return true;
        }

        /// <summary>
        /// Builds a plane normal from positions alone. refx is the unit direction from vertex 0 to
        /// vertex 1. From vertex 2 onward, the first unit offset whose cross product with refx has
        /// a magnitude above 1e-8 (not collinear) gives the normal. Every vertex must then lie
        /// within 1e-5 of that plane. For example, with v0 (0,0,0), v1 (1,0,0), v2 (2,0,0) and v3
        /// (0,1,0), v2 is collinear and v3 gives (1,0,0)×(0,1,0) = (0,0,1). The method reads index
        /// 1 directly, so it needs at least two vertices.
        /// </summary>
        public bool IsPlanarByVertices(UnifiedInterop.ITreeNode tesselationNode)
        {
            if (m_VtxIndices.Count == 0 && m_NrmlIndices.Count == 0)
            {
                CollectVertexAndNormalIndices(tesselationNode);
            }

            double[] origin = m_ParentObj.GetTessVertexAtIndex(m_VtxIndices[0]);
            double[] refx = VectorMath.VectorSubtract(
                m_ParentObj.GetTessVertexAtIndex(m_VtxIndices[1]), origin);
            refx = VectorMath.VectorNormalise(refx);

            double[] refz = null;
            int count = m_VtxIndices.Count;
            for (int i = 2; i < count; ++i)
            {
                double[] vertex = VectorMath.VectorSubtract(
                    m_ParentObj.GetTessVertexAtIndex(m_VtxIndices[i]), origin);

                vertex = VectorMath.VectorNormalise(vertex);
                refz = VectorMath.VectorCross(refx, vertex);
                double dMagnitude = VectorMath.VectorMagnitude(refz);

                // Both vectors are unit length, so the magnitude is the sine of the angle between
                // them. The value 1e-8 therefore rejects directions that are parallel, either same
                // or opposite.
                if (dMagnitude > 1e-8)
                {
                    break;
                }
            }
            refz = VectorMath.VectorNormalise(refz);

            for (int i = 1; i < count; ++i)
            {
                double[] vertex = VectorMath.VectorSubtract(
                    m_ParentObj.GetTessVertexAtIndex(m_VtxIndices[i]), origin);

                double dot = VectorMath.VectorDot(vertex, refz);
                if (Math.Abs(dot) > 1e-5)
                {
                    return false;
                }
            }

            // Stores the unit normal found from the vertices as the plane axis.
            m_faceData.axis = refz;
            return true;
        }

        /// <summary>
        /// Relies on every normal line of a sphere passing through its centre. The line through
        /// vertex 0 along its unit normal is intersected with another vertex's normal line. The
        /// intersection parameter dist places the centre at origin + dist·refx, and |dist| is the
        /// radius. Every vertex must then lie within 1e-5 of that radius from the centre. For
        /// example, on a unit sphere at the origin, vertex (1,0,0) with normal (1,0,0) gives dist =
        /// -1, so the centre is (0,0,0) and the radius is 1.
        /// </summary>
        public bool IsSpherical(UnifiedInterop.ITreeNode tesselationNode)
        {
           if(m_VtxIndices.Count == 0 && m_NrmlIndices.Count == 0)
           {
               CollectVertexAndNormalIndices(tesselationNode);
           }
           if(m_VtxIndices.Count == 0 || m_NrmlIndices.Count == 0)
           {
               return false;
           }

           double[] origin = m_ParentObj.GetTessVertexAtIndex(m_VtxIndices[0]);
           double[] refx = m_ParentObj.GetTessNormalAtIndex(m_NrmlIndices[0]);
           refx = VectorMath.VectorNormalise(refx);
            double dist = 0.0;
            int iIntersect = 0;
            int count = m_NrmlIndices.Count;
        
           // The scan starts halfway through the normals so it compares against a normal from
           // elsewhere on the face. It stops at the first nonzero result from
           // IntersectLineWithLine, and any result other than 1 rejects the sphere.
           for(int i = count/2; i < count && (iIntersect == 0); ++i)
           {
               double[] vertex = m_ParentObj.GetTessVertexAtIndex(m_VtxIndices[i]);
               double[] nrml = m_ParentObj.GetTessNormalAtIndex(m_NrmlIndices[i]);
               nrml = VectorMath.VectorNormalise(nrml);

               double dist2 = 0.0;
               iIntersect = MathUtility.IntersectLineWithLine(origin, refx, vertex, nrml, ref dist, ref dist2);
           }

           if(iIntersect != 1)
           {
               return false;
           }

           //Check if vector normals passes through the sphere center with minor error band.
           double[] center = new double[3];
           for(int i = 0; i < 3; ++i)
           {
               center[i] = origin[i] + dist * refx[i];
           }
           double dDia = Math.Abs(dist);
           count = m_VtxIndices.Count;
           // Vertex 0 is skipped because it lies at exactly |dist| from the centre by
           // construction.
           for(int i = 1; i < count; ++i)
           {
               double[] diff = VectorMath.VectorSubtract(
                   m_ParentObj.GetTessVertexAtIndex(m_VtxIndices[i]), center);
               double magnitude = VectorMath.VectorMagnitude(diff);
               if(Math.Abs(magnitude - dDia) > 1e-5)
               {
                   return false;
               }
           }

           m_faceData.centrePt = center;
           // The stored value is |dist|, the distance from the centre to vertex 0, which is the
           // sphere's radius.
           m_faceData.dRadOrDiaOrTorusMinRad = dDia;
           return true;
        }

        /// <summary>
        /// Fits a cylinder. The cross product of the first normal with a non-parallel normal gives
        /// the axis direction refz. That normal's vertex is flattened into the plane through vertex
        /// 0 spanned by refx and refy. Intersecting the normal lines then gives a point on the axis
        /// and the radius. Every vertex's distance from the axis must match the radius within 1e-5,
        /// and the axial extent is recorded along the way.
        /// </summary>
        public bool IsCylindrical(UnifiedInterop.ITreeNode tesselationNode)
        {
            if (m_VtxIndices.Count == 0 && m_NrmlIndices.Count == 0)
            {
                CollectVertexAndNormalIndices(tesselationNode);
            }
            if (m_VtxIndices.Count == 0 || m_NrmlIndices.Count == 0)
            {
                return false;
            }

            double[] origin = m_ParentObj.GetTessVertexAtIndex(m_VtxIndices[0]);
            double[] refx = m_ParentObj.GetTessNormalAtIndex(m_NrmlIndices[0]);
            refx = VectorMath.VectorNormalise(refx);

            double[] vertex = null;
            double[] normal = null;
            double[] refz = null;
            int count = m_NrmlIndices.Count;

            for (int i = count/2; i < count; ++i)
            {
                vertex = m_ParentObj.GetTessVertexAtIndex(m_VtxIndices[i]);
                normal = m_ParentObj.GetTessNormalAtIndex(m_NrmlIndices[i]);
                normal = VectorMath.VectorNormalise(normal);
                refz = VectorMath.VectorCross(refx, normal);
                double magnitude = VectorMath.VectorMagnitude(refz);
                

                // Vectors are parallel if the magnitude is zero or if the angle between them is 0 or 180(in
                // case of circle report as error). If the normal vector is parallel then vertex is not enough
                // to identify the cylinder
                if (Math.Asin(magnitude) > 1e-8)
                {
                    break;
                }
                //clear the refz only if all vectors are parallel -- See the check below.
                refz = null;
            }

            //Check if atleast some normals are parallel
            if (refz == null)
            {
                return false;
            }

            refz = VectorMath.VectorNormalise(refz);
            // refz and refx are perpendicular unit vectors, so refy completes a right-handed
            // orthonormal frame with them.
            double[] refy = VectorMath.VectorCross(refz, refx);

            //Now project each point of this face to the plane passing through origin with normal refz
            //and project the vertex associated with the parallel normal onto the plane passing through
            //center of projection of "origin" with normal "refz" and direction "refx" 
            
            //Using this 2 points, we can calculate the distance of origin(i.e.projection of origin on the
            //second plane using refx) from the 2nd plane, which gives the radius of the cylinder
            
            
            //Step 1.0: Project each point onto a plane passing through origin with normal refz
            double factor1 = 0.0;
            double factor2 = 0.0;
            // The two factors are used below as the chosen vertex's coordinates along refx and
            // refy.
            MathUtility.ProjectPointOnPlane(origin,refx,refy,vertex,ref factor1,ref factor2);

            //Step 2.0: Project it onto the second plane(parallel to first plane) using refx direction
            //from its own point on a point relative refy passing through origin
            for(int i = 0; i < 3; ++i)
            {
                // Rebuilds the vertex as origin + factor1·refx + factor2·refy. This drops its
                // component along refz, so it lies in the same cross-section as origin.
                vertex[i] = origin[i] + refx[i] * factor1+ refy[i] * factor2;
            }

            //Step 3.0: Check if the normal vector instersects with the normal vector of parallel vertex.

            //Step 4.0: Find the magntiude of the vector that joins the point of intersection from the normal vector
            //direction of the parallel vertex.
            
            //If the magnitude is greater than zero or zero with acceptable bandwidth, then the shape is cylinderical.
            double radOfCylinder = 0.0, syFactor = 0.0;
            // radOfCylinder is the parameter along the unit vector refx from origin to where the
            // two normal lines meet, which is the axis. For example, on a radius-2 cylinder about
            // the z axis, take origin (2,0,0) with refx (1,0,0), and a flattened vertex (0,2,0)
            // with normal (0,1,0). The lines meet at t = -2, which gives centre (0,0,0) and radius
            // 2.
            if (MathUtility.IntersectLineWithLine(origin, refx, vertex, normal, ref radOfCylinder, ref syFactor) != 1)
            {
                return false;
            }

            double[] centrOfCylinder = new double[3];
            for (int i = 0; i < 3; ++i)
            {
                centrOfCylinder[i] = origin[i] + radOfCylinder * refx[i];
            }
            // The radius is the absolute value because the parameter is negative when refx points
            // away from the axis.
            double dDia = Math.Abs(radOfCylinder);

            double[] vMinMax = new double[2];
            // Starting min at MaxValue and max at MinValue lets the first vertex set both bounds.
            vMinMax[0] = double.MaxValue;
            vMinMax[1] = double.MinValue;

            //Step 5.0: Check if all other vertices, with associated normal vector,
            //Forms a similar triangle to the parallel vertex, with a small ranging error such as 1e-5.
            
            //Step 5.1: Shift other vertices to the center of the cylinder and find magnitude of vertex centered
            // and cross product of refz to obtain the radius of each vertices.
            //Step 5.2: if the difference Vs cross product magnitude is greater than 1.e-5, then treat it
            // as its not cylindrical.

            //Step 6.0: For adding max and min info...
            //Step 6.1: Take the dot product of refz with the vertex shift of centrOfCylinder.
            //Step 6.2: Of the above process, check for max and min being valid for extending the cylinder.
            count = m_VtxIndices.Count;
            for (int i = 0; i < count; ++i)
            {
                double[] vertexLocation = m_ParentObj.GetTessVertexAtIndex(m_VtxIndices[i]);
                vertexLocation = VectorMath.VectorSubtract(vertexLocation, centrOfCylinder);
                // refz is a unit vector, so |offset × refz| is the vertex's perpendicular distance
                // from the axis. With centre (0,0,0) and vertex (0,2,5), (0,2,5)×(0,0,1) =
                // (2,0,0), which has magnitude 2, and the axial dot product is 5.
                double[] dcp = VectorMath.VectorCross(vertexLocation, refz);
                double magnitude = VectorMath.VectorMagnitude(dcp);

                //This step is to find whether the points attched to a normal can construct a circle which
                //meets the error condition
                if (Math.Abs(magnitude - dDia) > 1e-5)
                {
                    return false;
                }

                //Dot product with the axis of cylinder
                double dot = VectorMath.VectorDot(vertexLocation, refz);
                if (dot < vMinMax[0])
                {
                    vMinMax[0] = dot;
                }
                if (dot > vMinMax[1])
                {
                    vMinMax[1] = dot;
                }
            }

            m_faceData.centrePt= centrOfCylinder;
            m_faceData.axis = refz;
            m_faceData.dRadOrDiaOrTorusMinRad = dDia;
            m_faceData.vMinMax = vMinMax;
            return true;
        }

        /// <summary>
        /// Fits a cone. Every normal of a cone makes the same angle with its axis, so the tips of
        /// the unit normals lie in a plane perpendicular to the axis. The differences between three
        /// distinct normals lie in that plane, so their cross product gives the axis. The
        /// semi-angle is then derived, the cone's tip is located from one normal line, and every
        /// vertex is checked against radial distance = axial distance × tan(semi-angle).
        /// </summary>
        public bool IsConical(UnifiedInterop.ITreeNode tesselationNode)
        {
            if (m_VtxIndices.Count == 0 && m_NrmlIndices.Count == 0)
            {
                CollectVertexAndNormalIndices(tesselationNode);
            }
            if (m_VtxIndices.Count == 0 || m_NrmlIndices.Count == 0)
            {
                return false;
            }

            double[] origin = m_ParentObj.GetTessVertexAtIndex(m_VtxIndices[0]);
            double[] refx = m_ParentObj.GetTessNormalAtIndex(m_NrmlIndices[0]);
            refx = VectorMath.VectorNormalise(refx);

            int count = m_NrmlIndices.Count;
            double[] normal = null;
            double[] vertex = null;
            // Searches from a third of the way in for a normal that is not parallel to the first
            // one. Its vertex and normal are kept for locating the tip.
            for (int i = count/3; i < count; ++i)
            {
                vertex = m_ParentObj.GetTessVertexAtIndex(m_VtxIndices[i]);
                normal = m_ParentObj.GetTessNormalAtIndex(m_NrmlIndices[i]);
                normal = VectorMath.VectorNormalise(normal);

                double[] cross = VectorMath.VectorCross(refx, normal);
                double sinmag = VectorMath.VectorMagnitude(cross);

                if (Math.Asin(sinmag) > 1e-8)
                {
                    break;
                }
            }

            double[] normal1 = null;
            // Searches from two thirds of the way in for a third normal that is parallel to
            // neither refx nor normal. Without one, the two difference vectors would not span the
            // plane of the normal tips.
            for(int i = (2*count)/3; i < count; ++i)
            {
                normal1 = m_ParentObj.GetTessNormalAtIndex(m_NrmlIndices[i]);
                normal1 = VectorMath.VectorNormalise(normal1);

                double[] cross = VectorMath.VectorCross(refx, normal1);
                double sinmag = VectorMath.VectorMagnitude(cross);
                if (Math.Asin(sinmag) > 1e-8)
                {
                    cross = VectorMath.VectorCross(normal, normal1);
                    sinmag = VectorMath.VectorMagnitude(cross);
                    if (Math.Asin(sinmag) > 1e-8)
                    {
                        break;
                    }
                }
            }

            double[] diff = VectorMath.VectorSubtract(refx, normal);
            double[] diffnrml = VectorMath.VectorSubtract(normal1, normal);

            //a = v1 - v0; b = v2 - v0
            double[] axisIntersection = VectorMath.VectorCross(diff, diffnrml);
            axisIntersection = VectorMath.VectorNormalise(axisIntersection);

            //d1 . ca 
            double scalarRatio = VectorMath.VectorDot(refx, axisIntersection);
            //theta
            double cosTheta = (double)Math.Acos(VectorMath.VectorDot(refx, axisIntersection));
            //0.5*pi - theta
            double coneAngle = Math.Abs(Math.PI / 2.0 - cosTheta);

            // A semi-angle near zero means the normals are perpendicular to the axis, as on a
            // cylinder. That rules out a cone here.
            if (coneAngle <= 1e-8)
            {
                //This case would never come, as the normals and axis eachother produce 
                //angle of 90 degree
                return false;
            }

            // The plane through origin with this normal contains both the axis and refx.
            // Intersecting the chosen vertex's normal line with it finds where that line meets the
            // axis, at the signed distance diffBW along the unit normal.
            double[] planeNormal = VectorMath.VectorCross(axisIntersection, refx);
            double diffBW = 0.0;
            if (MathUtility.IntersectLineWithPlane(vertex, normal,
                            origin, planeNormal, ref diffBW) != 1)
            {
                return false;
            }

            // Negates the axis when the two conditions (θ > 90°, diffBW > 0) are both true or both
            // false. This orients the axis from the tip into the cone. The check below needs
            // non-negative axial coordinates, because the radial distance it compares with is
            // never negative.
            if (!((cosTheta > Math.PI / 2.0) ^ (diffBW > 0.0)))
            {
                for (int i = 0; i < 3; ++i)
                {
                    axisIntersection[i] *= -1;
                }
            }

            double[] apex = new double[3];
            
            for (int i = 0; i < 3; ++i)
            {
                // The point where the chosen vertex's normal line meets the axis.
                apex[i] = vertex[i] + diffBW * normal[i];
            }

            double[] center = new double[3];
            // In the right triangle formed by the tip, the vertex and this axis point, the right
            // angle is at the vertex. The angle at the tip is the semi-angle, so the hypotenuse
            // along the axis is |diffBW| / sin(coneAngle).
            double distBtnrml1andOriginNrml = (Math.Abs(diffBW) / Math.Sin(coneAngle));

            for (int i = 0; i < 3; ++i)
            {
                // Stepping back along the oriented axis by that hypotenuse reaches the cone's tip.
                // The tip is what the vertex check and the stored apex use.
                center[i] = apex[i] - (distBtnrml1andOriginNrml * axisIntersection[i]);
            }

            double[] vMinMax = new double[2];
            vMinMax[0] = double.MaxValue;
            vMinMax[1] = double.MinValue;

            double tanOfAngle = Math.Tan(coneAngle);
            // A radial mismatch times cos(semi-angle) equals the distance from the cone surface.
            // Dividing 1e-5 by the cosine therefore keeps the surface tolerance at 1e-5. For
            // example, at 60° the radial tolerance becomes 2e-5.
            double zeroCondDipper = 1e-5 / Math.Cos(coneAngle);


            count = m_VtxIndices.Count;
            for (int i = 0; i < count; ++i)
            {
                vertex = VectorMath.VectorSubtract(
                    m_ParentObj.GetTessVertexAtIndex(m_VtxIndices[i]), center);

                //ref2.x
                double dot = VectorMath.VectorDot(vertex, axisIntersection);
                double v1 = dot * tanOfAngle;
                //ref2.y^2+ref2.z^2
                double[] cross = VectorMath.VectorCross(vertex, axisIntersection);
                double v2 = VectorMath.VectorMagnitude(cross);

                // For example, at 45° (tan = 1), a vertex 3 units along the axis from the tip must
                // lie 3 ± 1.414e-5 from the axis.
                if (Math.Abs(v1 - v2) > zeroCondDipper)
                {
                    return false;
                }

                if (dot < vMinMax[0])
                {
                    vMinMax[0] = dot;
                }
                if (dot > vMinMax[1])
                {
                    vMinMax[1] = dot;
                }
            }

            // The tip is stored in the apex field. vMinMax holds axial distances measured from the
            // tip.
            m_faceData.apex = center;
            m_faceData.axis = axisIntersection;
            m_faceData.dSemiConeAngleOrTorusMajorRad = coneAngle;//cone angle
            m_faceData.vMinMax =vMinMax;
            return true;
        }

        /// <summary>
        /// Fits a torus. Moving each vertex inward along its normal by the minor radius r lands it
        /// on the core circle. Four well-spread vertices are picked, and the coplanarity of their
        /// shifted points gives a cubic in r. Each positive root is tried: a circle is fitted
        /// through three shifted points, and every shifted vertex must lie on it.
        /// </summary>
        public bool IsToroidal(UnifiedInterop.ITreeNode tesselationNode)
        {
            if (m_VtxIndices.Count == 0 && m_NrmlIndices.Count == 0)
            {
                CollectVertexAndNormalIndices(tesselationNode);
            }
            if (m_VtxIndices.Count == 0 || m_NrmlIndices.Count == 0)
            {
                return false;
            }

            double[] origin = m_ParentObj.GetTessVertexAtIndex(m_VtxIndices[0]);
            double[] faceNormal = m_ParentObj.GetTessNormalAtIndex(m_NrmlIndices[0]);
            //Normalize normal vector
            faceNormal = VectorMath.VectorNormalise(faceNormal);

            int count = m_VtxIndices.Count;
            double[] v1 = null, v1Nrml= null, vertex1 = null;
            double v1Mag = 0.0;
            // Picks the first vertex from a quarter of the way in that lies more than 1e-5 away
            // from vertex 0.
            for (int i = count/4; i < count; ++i)
            {
                vertex1 = m_ParentObj.GetTessVertexAtIndex(m_VtxIndices[i]);
                v1Nrml = m_ParentObj.GetTessNormalAtIndex(m_NrmlIndices[i]);
                
                //v1 is the vertex whose distance btn origin is greater than zero
                v1 = VectorMath.VectorSubtract(vertex1, origin);
                v1Mag = VectorMath.VectorMagnitude(v1);
                if (v1Mag > 1e-5)
                {
                     v1Nrml= VectorMath.VectorNormalise(v1Nrml);
                    break;
                }
            }

            double[] v2 = null, v2Nrml = null, v0v2cross=null, vertex2 = null;
            // |v2 × v1| / |v1| is the distance of vertex2 from the line through origin and
            // vertex1. It must exceed 1e-5 so the three points span a plane, whose unit normal is
            // kept in v0v2cross.
            for (int i = (count*2)/4; i < count; ++i)
            {
                vertex2 = m_ParentObj.GetTessVertexAtIndex(m_VtxIndices[i]);
                v2Nrml = m_ParentObj.GetTessNormalAtIndex(m_NrmlIndices[i]);
                
                v2 = VectorMath.VectorSubtract(vertex2, origin);
                v0v2cross = VectorMath.VectorCross(v2, v1);
                double denominator = VectorMath.VectorMagnitude(v0v2cross);
                double denWorked = denominator/v1Mag;
                
                if (denWorked > 1e-5)
                {
                    v2Nrml = VectorMath.VectorNormalise(v2Nrml);
                    v0v2cross = VectorMath.VectorNormalise(v0v2cross);
                    break;
                }
            }

            //we need one more vertex for testing axial direction thru direction cosine
            double[] normal3 = null;
            double[] v3 = null;
            double[] vertex3 = null;
            double parAxis = 0.0;
            for (int i = (count * 3) / 4; i < count; ++i)
            {
                vertex3 = m_ParentObj.GetTessVertexAtIndex(m_VtxIndices[i]);
                normal3= m_ParentObj.GetTessNormalAtIndex(m_NrmlIndices[i]);
                
                v3 = VectorMath.VectorSubtract(vertex3, origin);
               
                // The dot product with the unit plane normal is vertex3's distance from the plane
                // of the first three points. A nonzero distance is needed so the coplanarity
                // condition depends on r.
                parAxis = Math.Abs(VectorMath.VectorDot(v3, v0v2cross));
                
                if (parAxis > 1e-5)
                {
                    normal3= VectorMath.VectorNormalise(normal3);
                    break;
                }
            }

            // Each diff is a normal minus the first normal. Shifting vertex k by -r along its
            // normal changes its offset from the shifted origin to v_k - r·diff_k.
            double[] diff1 = VectorMath.VectorSubtract(v1Nrml, faceNormal);
            double[] diff2 = VectorMath.VectorSubtract(v2Nrml, faceNormal);
            double[] diff3 = VectorMath.VectorSubtract(normal3, faceNormal);

            double[] v1xv2 = VectorMath.VectorCross(v1,v2);
            double[] diff1xv2= VectorMath.VectorCross(diff1,v2);

            double[] v1xdiff2 = VectorMath.VectorCross(v1, diff2);
            double[] diff1xdiff2 = VectorMath.VectorCross(diff1, diff2);

            // These expand the triple product (v3 - r·d3)·((v1 - r·d1)×(v2 - r·d2)). A is the
            // constant term, C the r term, B the r² term and D the r³ term. A zero value means the
            // four shifted points are coplanar.
            double A = VectorMath.VectorDot(v3, v1xv2);
            double C = -1.0 * (VectorMath.VectorDot(diff3, v1xv2) + VectorMath.VectorDot(v3, diff1xv2) + VectorMath.VectorDot(v3, v1xdiff2));
            double B = VectorMath.VectorDot(diff3, diff1xv2) + VectorMath.VectorDot(diff3, v1xdiff2) + VectorMath.VectorDot(v3, diff1xdiff2);
            double D = -1.0 * VectorMath.VectorDot(diff3, diff1xdiff2);
            
            double[] quaticCoeffs = new double[3];
            // The coefficients are passed from the r³ term down to the constant.
            TesselationUtility.SolveCubicUsingCubicFormula(D, B, C, A, ref quaticCoeffs);

            for(int i = 0; i < 3; ++i)
            {
                if(quaticCoeffs[i] > 0.0)
                {
                    // Each of the four chosen vertices is shifted inward by the candidate r. For
                    // example, on a torus about the z axis with major radius 5 and minor radius 1,
                    // vertex (6,0,0) with normal (1,0,0) moves to (5,0,0).
                    double[] ptOrigin = VectorMath.VectorAdd(origin, VectorMath.VectorMultiply(faceNormal, -1.0 * quaticCoeffs[i]));
                    double[] ptV1 = VectorMath.VectorAdd(vertex1, VectorMath.VectorMultiply(v1Nrml, -1.0 * quaticCoeffs[i]));
                    double[] ptV2 = VectorMath.VectorAdd(vertex2, VectorMath.VectorMultiply(v2Nrml, -1.0 * quaticCoeffs[i]));
                    double[] ptV3 = VectorMath.VectorAdd(vertex3, VectorMath.VectorMultiply(normal3, -1.0 * quaticCoeffs[i]));

                    double[] center = null;
                    double[] circleAxis = null;
                    double circleRad = double.MinValue;
                    // If two shifted points coincide, the circle through them is undefined, so
                    // ptV3 takes the place of the duplicate. The third check catches ptV1 and ptV2
                    // coinciding after the first two replacements.
                    if (VectorMath.VectorMagnitude(VectorMath.VectorSubtract(ptV1, ptOrigin)) <= 1.0e-5)
                    {
                        ptV1[0] = ptV3[0];
                        ptV1[1] = ptV3[1];
                        ptV1[2] = ptV3[2];
                    }
                    if (VectorMath.VectorMagnitude(VectorMath.VectorSubtract(ptV2, ptOrigin)) <= 1.0e-5)
                    {
                        ptV2[0] = ptV3[0];
                        ptV2[1] = ptV3[1];
                        ptV2[2] = ptV3[2];
                    }
                    if (VectorMath.VectorMagnitude(VectorMath.VectorSubtract(ptV2, ptV1)) <= 1.0e-5)
                    {
                        ptV2[0] = ptV3[0];
                        ptV2[1] = ptV3[1];
                        ptV2[2] = ptV3[2];
                    }

                    if (TesselationUtility.CreateCircleUsing3Points(ptOrigin, ptV1, ptV2, ref center, ref circleAxis, ref circleRad))
                    {
                        bool cond2 = true;
                        double[] vMinMax = new double[2];
                        vMinMax[0] = double.MaxValue;
                        vMinMax[1] = double.MinValue;

                        count = m_VtxIndices.Count;
                        for (int j = 0; j < count; ++j)
                        {
                            double[] vertex = m_ParentObj.GetTessVertexAtIndex(m_VtxIndices[j]);
                            double[] nrml = m_ParentObj.GetTessNormalAtIndex(m_NrmlIndices[j]);
                            // Uses the same inward shift for every vertex of the face. A single
                            // vertex off the circle rejects this root.
                            double[] vertexNew= VectorMath.VectorAdd(vertex, VectorMath.VectorMultiply(nrml, -1.0 * quaticCoeffs[i]));
                            if (!TesselationUtility.CheckIfPointLiesOnCircle(center, circleAxis, circleRad, vertexNew))
                            {
                                //aborting evaluation as this is not toroidal..
                                cond2 = false;
                                break;
                            }

                            // The axial extent is measured from the unshifted vertex positions,
                            // relative to the circle centre.
                            double[] difference = VectorMath.VectorSubtract(vertex, center);
                            double dot = VectorMath.VectorDot(difference, circleAxis);

                            if (dot < vMinMax[0])
                            {
                                vMinMax[0] = dot;
                            }
                            if (dot > vMinMax[1])
                            {
                                vMinMax[1] = dot;
                            }
                        }

                        if (cond2)
                        {
                            m_faceData.centrePt = center;
                            m_faceData.axis = circleAxis;
                            // The shift r is the minor radius, and the fitted circle's radius is
                            // the major radius.
                            m_faceData.dRadOrDiaOrTorusMinRad = quaticCoeffs[i];
                            m_faceData.dSemiConeAngleOrTorusMajorRad = circleRad;
                            m_faceData.vMinMax = vMinMax;
                            return true;
                        }
                    }
                }
            }
           
            return false;
        }

        /// <summary>
        /// The first test to succeed decides the type, so a face that fits several shapes takes the
        /// earliest in this order. Each test writes FaceData only on success, and the earlier tests
        /// failed, so the stored geometry belongs to the winning shape.
        /// </summary>
        private TESSFACETYPE FindTesselationFaceType(UnifiedInterop.ITreeNode tesselationNode)
        {
            if (IsPlanar(tesselationNode))
            {
                return TESSFACETYPE.TESSFACE_PLANE;
            }
            else if (IsSpherical(tesselationNode))
            {
               return TESSFACETYPE.TESSFACE_SPHERE;
            }
            else if (IsCylindrical(tesselationNode))
            {
                return TESSFACETYPE.TESSFACE_CYLINDER;
            }
            else if(IsConical(tesselationNode))
            {
                return TESSFACETYPE.TESSFACE_CONE;
            }
            else if(IsToroidal(tesselationNode))
            {
                return TESSFACETYPE.TESSFACE_TORUS;
            }

            return TESSFACETYPE.TESSFACE_UNKNOWN;
         }

         /// <summary>
         /// Classifies on the first call and caches the result. Later calls ignore the node
         /// argument.
         /// </summary>
         public TESSFACETYPE GetFaceType(UnifiedInterop.ITreeNode tesselationNode)
         {
            if(m_eFaceType == TESSFACETYPE.TESSFACE_NONE)
            {
                m_eFaceType = FindTesselationFaceType(tesselationNode);
            }

            return m_eFaceType;
         }

        /// <summary>
        /// Triggers classification if needed, then returns a copy of the struct. The arrays inside
        /// the copy are still the same array objects as in the stored FaceData.
        /// </summary>
        public FaceData GetFaceData(UnifiedInterop.ITreeNode tesselationNode)
        {
            if (m_eFaceType == TESSFACETYPE.TESSFACE_NONE)
            {
                m_eFaceType = FindTesselationFaceType(tesselationNode);
            }

            return m_faceData;
        }

        /// <summary>
        /// Combines GetFaceType and GetFaceData, with the same caching.
        /// </summary>
        public TESSFACETYPE GetFaceTypeAndDetails(UnifiedInterop.ITreeNode tesselationNode, ref FaceData facedata)
        {
            if (m_eFaceType == TESSFACETYPE.TESSFACE_NONE)
            {
                m_eFaceType = FindTesselationFaceType(tesselationNode);
            }

            facedata = m_faceData;
            return m_eFaceType;
        }
        #endregion

        #region Shape Details
        /// <summary>
        /// Adds up the surface area each strip in the face's range reports. An empty range gives 0.
        /// </summary>
        public double GetSurfaceArea(UnifiedInterop.ITreeNode tesselationNode)
        {
            double area = 0.0;
            TesselationItemNode tessItemNode = tesselationNode as TesselationItemNode;
            for (int i = StripStartIndex; i < StripEndIndex; ++i)
            {
                UnifiedInterop.ITesselationShape shape = tessItemNode.GetShapeAtIndex(i);
                ITesselationShapeGeomInfo shapeGeomInfo = shape as ITesselationShapeGeomInfo;

                area += shapeGeomInfo.GetStripSurfaceArea();
            }

            return area;
        }

        public double GetPerimeter(UnifiedInterop.ITreeNode tesselationNode)
        {
            return 0.0;
        }

        /// <summary>
        /// Sets refDir to the unit direction from the first later vertex that does not coincide
        /// with vertex 0 (within 1e-6) towards vertex 0. It reads the index lists without gathering
        /// them, so it gives a result only after a shape test has run. With fewer than two
        /// vertices, or no distinct vertex, refDir is left unchanged.
        /// </summary>
        public void ArbitraryRefDir(ref double[] refDir)
        {
            if (m_VtxIndices.Count > 1)
            {
                EsPoint refpt = new EsPoint(m_ParentObj.GetTessVertexAtIndex(m_VtxIndices[0]));
                EsUnitVector refDirN = null;
                int count = m_VtxIndices.Count;
                for (int i = 1; i < count; ++i)
                {
                    EsPoint pt = new EsPoint(m_ParentObj.GetTessVertexAtIndex(m_VtxIndices[i]));
                    refDirN = (refpt - pt).GetUnitVector();
                    if (!refDirN.IsZeroVector(1e-6))
                    {
                        // Cloning the coordinate array gives the caller its own array, separate
                        // from refDirN.
                        refDir = (double[])refDirN.coord.Clone();
                        break;
                    }
                    refDirN = null;
                    pt = null;
                }

                refpt = null;
            }
        }
        #endregion

        #endregion
    }
}
