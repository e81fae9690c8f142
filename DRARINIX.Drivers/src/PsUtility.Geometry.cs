  /*
   * Queries and builds geometry through the Parasolid PK interface, aliased as ST, using integer
   * or PK tags. It covers sample points and centres on faces, cylinder diameters, cone
   * semi-angles, collecting faces, reading plane, line, circle and ellipse parameters, creating
   * curves, vertex positions and outline curves of bodies. Methods cast tags to PK types, call
   * kernel ask, create or eval functions, and copy results into caller-supplied double arrays or
   * Es structs. They report success as a bool, or as 0.0 for the numeric queries. Arrays the
   * kernel allocates are released with ST.MEMORY.free after their contents are copied. Several
   * methods catch exceptions, call ST.SESSION.tidy and return false or 0.0.
   */
  using System;
using System.Collections.Generic;
using ST = PLMComponents.Parasolid.PK_.Unsafe;
using DRARINIX.MathUtil;

namespace DRARINIX.Drivers
{
    public static partial class PsUtility
    {
        #region Face functions

        /// <summary>
        /// API to get a point on face. 
        /// This is not working some times in parasolid for multiple Surface and Point combination.
        /// ie not satisfying the point is not in between Max and Min UV of Face.
        /// </summary>
        /// <param name="FaceID">FaceID</param>
        /// <param name="facePoint">To Get A Point on Face</param>
        /// <returns>true or false</returns>
        unsafe public static bool FaceGetPoint(int FaceID, double[] facePoint)
        {
            // An exception thrown by any call in this block becomes a false return after
            // ST.SESSION.tidy has been called.
            try
            {
                // Tags that are not faces fail before any kernel geometry query, and facePoint is
                // left untouched.
                if (IsFace(FaceID) == false)
                {
                    return false;
                }

                ST.SURF_t ParaSurface = (ST.SURF_t)0;		// To Get Surface of Face.
                ST.LOGICAL_t ParaOrientation = ST.LOGICAL_t.@true;

                ST.UVBOX_t	faceUVbox;
                ST.UV_t	UVPoint = new ST.UV_t();	// In Parasolid, UV is used for representing Parametric Coordinates

                // The loop below interpolates param[0] toward param[2] for u and param[1] toward
                // param[3] for v, so [0] and [1] are the low corner of the box and [2] and [3] the
                // high corner.
                ST.FACE.find_uvbox((ST.FACE_t)FaceID, &faceUVbox);	// To Get Face UVBox for getting UVPoint

                ST.FACE.ask_oriented_surf((ST.FACE_t)FaceID, &ParaSurface, &ParaOrientation);	// To get Surface of Face

                ST.TOPOL_t ownerFaceID;
                ST.VECTOR_t P9;
                // A point inside the uv box can still lie outside the face's trimmed boundary or
                // inside a hole. Each sample is therefore tested against the face's loops,
                // starting 20% of the way along the box diagonal.
                double pointLocationPercentage = 0.20;
                do
                {
                    // Example: with u from 0 to 10, v from 0 to 4 and fraction 0.20, UVPoint is
                    // (2, 0.8). At 0.40 it becomes (4, 1.6).
                    UVPoint.param[0] = faceUVbox.param[0] + (faceUVbox.param[2] - faceUVbox.param[0]) * pointLocationPercentage;
                    UVPoint.param[1] = faceUVbox.param[1] + (faceUVbox.param[3] - faceUVbox.param[1]) * pointLocationPercentage;
                    // Zero derivative counts ask for the position only, so P9 receives the 3D
                    // point at UVPoint on the face's surface.
                    ST.ERROR.code_t faceErrorStatus = ST.SURF.eval(ParaSurface, UVPoint,
                        0, 0, ST.LOGICAL_t.@false, &P9);
                    int noOfLoops = 0;
                    ST.LOOP_t* loops = null;
                    // The face's loops are passed to contains_vectors so that the containment test
                    // uses the face's actual boundary, not just its surface.
                    faceErrorStatus = ST.FACE.ask_loops((ST.FACE_t)FaceID, &noOfLoops, &loops);
                    ST.FACE.contains_vectors_o_t o_t = new ST.FACE.contains_vectors_o_t(true);
                    o_t.is_on_surf = ST.LOGICAL_t.@false;
                    o_t.n_loops = noOfLoops;
                    o_t.loops = loops;
                    o_t.n_uvs = 1;
                    o_t.n_vectors = 1;
                    o_t.uvs = &UVPoint;
                    o_t.o_t_version = 1;
                    o_t.vectors = &P9;
                    // contains_vectors writes ownerFaceID. The do-while exits only when it equals
                    // FaceID, that is, when the kernel places the sample on this face.
                    faceErrorStatus = ST.FACE.contains_vectors((ST.FACE_t)FaceID, &o_t, &ownerFaceID);
                    if (faceErrorStatus != ST.ERROR.code_t.NONE)
                    {
                        return false;
                    }

                    // The fraction grows by 0.20 on each pass. Once it has reached 1.0, the upper
                    // uv corner, the method returns false instead of sampling further.
                    if (pointLocationPercentage >= 1.0) // We iterates for Management Point on face
                    {
                        return false;
                    }
                    pointLocationPercentage += 0.20;

                    // ask_loops allocates a new array on every pass, so each one is released
                    // before the next pass asks again.
                    if (loops != null)	//	Memory Leak Free
                        ST.MEMORY.free(loops);

                } while (FaceID != (int)ownerFaceID);

                // Reached only after a containment match, so P9 holds the accepted sample.
                // facePoint needs at least three elements.
                for (int i = 0; i < 3; i++)
                {
                    facePoint[i] = P9.coord[i];
                }

                return true;
            }
            catch
            {
                ST.SESSION.tidy();
                return false;
            }
        }

        /// <summary>
        /// To Get Face Center
        /// </summary>
        /// <param name="FaceID">FaceID</param>
        /// <param name="Face_center">To Get Face Center</param>
        /// <returns>true or false</returns>
        unsafe public static bool FaceGetCenter(int FaceID, double[] Face_center)       //Get Face Center by Uvbox Param
        {
            try
            {
                if (IsFace(FaceID) == false)
                {
                    return false;
                }

                ST.SURF_t ParaSurface = (ST.SURF_t)0;		// To Get Surface of Face.
                ST.LOGICAL_t ParaOrientation = ST.LOGICAL_t.@true;

                ST.UVBOX_t faceUVbox;
                ST.UV_t UVPoint = new ST.UV_t();	// In Parasolid, UV is used for representing Parametric Coordinates

                // Here the centre is the surface point at the middle of the uv box, not a
                // geometric centroid. Unlike FaceGetPoint, it is not tested against the face's
                // loops, so on a trimmed or holed face it may not lie on the face itself.
                ST.FACE.find_uvbox((ST.FACE_t)FaceID, &faceUVbox);	// To Get Face UVBox for getting UVPoint

                ST.FACE.ask_oriented_surf((ST.FACE_t)FaceID, &ParaSurface, &ParaOrientation);	// To get Surface of Face

                // Example: u from 2 to 6 and v from 0 to 1 give UVPoint (4, 0.5).
                UVPoint.param[0] = faceUVbox.param[0] + (faceUVbox.param[2] - faceUVbox.param[0]) / 2.0;
                UVPoint.param[1] = faceUVbox.param[1] + (faceUVbox.param[3] - faceUVbox.param[1]) / 2.0;

                ST.VECTOR_t P9;
                ST.ERROR.code_t faceErrorStatus = ST.SURF.eval(ParaSurface, UVPoint,
                    0, 0, ST.LOGICAL_t.@false, &P9);
                // On an evaluation error Face_center is left unchanged.
                if (faceErrorStatus != ST.ERROR.code_t.NONE)
                {
                    return false;
                }

                for (int i = 0; i < 3; i++)
                {
                    Face_center[i] = P9.coord[i];
                }

                return true;
            }
            catch
            {
                ST.SESSION.tidy();
                return false;
            }
        }

        /// <summary>
        /// Returns twice the radius of the face's cylindrical surface, so a radius of 2.5 gives
        /// 5.0. It returns 0.0 when IsCylindFace rejects the face or CYL.ask fails. There is no
        /// try/catch here, so exceptions reach the caller.
        /// </summary>
        unsafe public static double GetCylindDia(ST.FACE_t face)
        {
            ST.ERROR.code_t errorcode = ST.ERROR.code_t.NONE;
            double cylinderDia = 0.0;
            if (IsCylindFace((int)face))
            {
                ST.SURF_t	curSurf;
                errorcode = ST.FACE.ask_surf(face, &curSurf);
                ST.CYL_sf_t cylinder;
                errorcode = ST.CYL.ask((ST.CYL_t)curSurf, &cylinder);
                if (errorcode == ST.ERROR.code_t.NONE)
                {
                    cylinderDia = cylinder.radius * 2.0;
                }
            }

            return cylinderDia;
        }

        /// <summary>
        /// Returns the semi_angle field of the cone's surface data. It returns 0.0 when IsConeFace
        /// rejects the face, when CONE.ask fails or when an exception is caught, so 0.0 also
        /// signals failure.
        /// </summary>
        unsafe public static double GetConeSemiAngle(ST.FACE_t ConeFace)
        {
            try
            {
                if (IsConeFace((int)ConeFace))
                {
                    ST.SURF_t coneSurface;
                    ST.FACE.ask_surf(ConeFace, &coneSurface);
                    ST.CONE_sf_t coneSurfaceData = new ST.CONE_sf_t();
                    ST.ERROR.code_t errorstatus = ST.CONE.ask((ST.CONE_t)coneSurface, &coneSurfaceData);
                    if (errorstatus == ST.ERROR.code_t.NONE)
                    {
                        return coneSurfaceData.semi_angle;
                    }

                }
                return 0.0;
            }
            catch
            {
                ST.SESSION.tidy();
                return 0.0;
            }
        }
        /// <summary>
        /// Appends the tags of the body's faces to facelist without clearing it, so repeated calls
        /// accumulate entries. A null list makes the call do nothing, and the kernel's face array
        /// is freed after copying.
        /// </summary>
        unsafe public static void GetFaceList(int bodyid, ref List<int> facelist)
        {
            ST.ERROR.code_t psErrorStatus = ST.ERROR.code_t.NONE;

            if (facelist != null)
            {
                int noOfFaces; ST.FACE_t* faces;
                psErrorStatus = ST.BODY.ask_faces((ST.BODY_t)bodyid, &noOfFaces, &faces);
                if (psErrorStatus == ST.ERROR.code_t.NONE)
                {
                    for (int i = 0; i < noOfFaces; i++)
                    {
                        // .Value yields the integer tag of each face.
                        facelist.Add(faces[i].Value);
                    }
                }
                psErrorStatus = ST.MEMORY.free(faces);
            }
        }
        /// <summary>
        /// A face contributes its own tag. An entity whose class code is 2003 or 4006 is cast to a
        /// surface and contributes each face that the kernel reports on it. Non-entities and other
        /// classes add nothing, and faceIds is appended to, not cleared.
        /// </summary>
        unsafe public static void FindFaceTags(int Entity, ref List<int> faceIds)
        {
            ST.ENTITY_t ent = (ST.ENTITY_t)Entity;
            ST.LOGICAL_t ent_is_ent = ST.LOGICAL_t.@false;

            // ENTITY.is guards the class query below against a tag that names no entity.
            ST.ENTITY.@is(Entity, &ent_is_ent);

            if (ent_is_ent == ST.LOGICAL_t.@false)
                return;

            ST.CLASS_t classOfEntity = (ST.CLASS_t)500;

            ST.ENTITY.ask_class(ent, &classOfEntity);

            if (IsFace(Entity))
            {
                faceIds.Add(Entity);
            }
            else if ((int)classOfEntity == 2003 || (int)classOfEntity == 4006)
            {
                int n = 0;
                ST.FACE_t* faces = null;
                ST.SURF.ask_faces((ST.SURF_t)ent, &n, &faces);
                if (n > 0)
                {
                    for (int fc = 0; fc < n; fc++)
                        faceIds.Add((int)faces[fc]);
                }
            }
        }
        /// <summary>
        /// Reports whether TestFace is among the faces adjacent to Enty. Class code 5001 is queried
        /// with VERTEX.ask_faces and 5002 with EDGE.ask_faces; any other class leaves nFaces at 0
        /// and returns false.
        /// </summary>
        unsafe private static bool isParentFace(ST.ENTITY_t Enty, ST.FACE_t TestFace)
        {
            try
            {
                int nFaces = 0;
                ST.FACE_t* faces = null;
                ST.CLASS_t classOfEnty;
                ST.ENTITY.ask_class(Enty, &classOfEnty);
                if ((int)classOfEnty == 5001)
                {
                    ST.VERTEX.ask_faces((ST.VERTEX_t)Enty, &nFaces, &faces);
                }
                else if ((int)classOfEnty == 5002)
                {
                    ST.EDGE.ask_faces((ST.EDGE_t)Enty, &nFaces, &faces);
                }
                for (int i = 0; i < nFaces; i++)
                {
                    // The face array is freed on both the match and no-match paths before
                    // returning.
                    if ((int)faces[i] == (int)TestFace)
                    {
                        ST.MEMORY.free(faces);
                        return true;
                    }
                }
                ST.MEMORY.free(faces);
                return false;
            }
            catch
            {
                ST.SESSION.tidy();
                return false;
            }
        }
        /// <summary>
        /// Copies the plane's location into X/Y/Z and its axis and ref_direction into newly
        /// allocated three-element arrays, so planeParams never shares storage with an earlier
        /// call. If PLANE.ask fails, planeParams is left unchanged and false is returned.
        /// </summary>
        unsafe public static bool PlaneGetParams(int planeTag, ref EsPlane planeParams)
        {           
            ST.PLANE_sf_t plane;
            ST.ERROR.code_t errorStatus = ST.PLANE.ask((ST.PLANE_t)planeTag, &plane);
            if (errorStatus != ST.ERROR.code_t.NONE)
            {
                return false;
            }
            planeParams.basis_set.location.X = plane.basis_set.location.coord[0];
            planeParams.basis_set.location.Y = plane.basis_set.location.coord[1];
            planeParams.basis_set.location.Z = plane.basis_set.location.coord[2];

            double[] dirTemp = new double[3];

            dirTemp[0] = plane.basis_set.axis.coord[0];
            dirTemp[1] = plane.basis_set.axis.coord[1];
            dirTemp[2] = plane.basis_set.axis.coord[2];
            planeParams.basis_set.axis.coord = dirTemp;
           
            dirTemp = new double[3];
            dirTemp[0] = plane.basis_set.ref_direction.coord[0];
            dirTemp[1] = plane.basis_set.ref_direction.coord[1];
            dirTemp[2] = plane.basis_set.ref_direction.coord[2];           

            planeParams.basis_set.ref_direction.coord = dirTemp;
            return true;
        }

        #endregion

        #region Curve functions
        /// <summary>
        /// Casts the tag to an edge and gets its curve class from EdgeGetCurveType. Only class code
        /// 3001 gives true, and an exception tidies the session and yields false.
        /// </summary>
        unsafe public static bool isLine(int Entity)
        {
            try
            {
                ST.CLASS_t curveType = (ST.CLASS_t)500;
                curveType = EdgeGetCurveType((ST.EDGE_t)Entity);
                if ((int)curveType == 3001)
                {
                    return true;
                }

                return false;
            }
            catch
            {
                ST.SESSION.tidy();
                return false;
            }
        }

        /// <summary>
        /// Same pattern as isLine, but true only for curve class code 3002.
        /// </summary>
        unsafe public static bool isCircularCurve(int Entity)
        {
            try
            {
                ST.CLASS_t curveType = EdgeGetCurveType((ST.EDGE_t)Entity);
                if ((int)curveType == 3002)
                {
                    return true;
                }

                return false;
            }
            catch
            {
                ST.SESSION.tidy();
                return false;
            }
        }

        /// <summary>
        /// Same pattern as isLine, but true only for curve class code 3003.
        /// </summary>
        unsafe public static bool isEllipticalCurve(int Entity)
        {
            try
            {
                ST.CLASS_t curveType = EdgeGetCurveType((ST.EDGE_t)Entity);
                if ((int)curveType == 3003)
                {
                    return true;
                }

                return false;
            }
            catch
            {
                ST.SESSION.tidy();
                return false;
            }
        }

        /// <summary>
        /// The ask_curve call acts as a guard: an edge whose curve cannot be fetched is reported as
        /// not closed before its vertex type is examined.
        /// </summary>
        unsafe public static bool isClosedCurve(ST.ENTITY_t EdgeEntity)
        {
            try
            {
                ST.CURVE_t edgeCurve;
                ST.ERROR.code_t edgeErrorStatus = ST.EDGE.ask_curve((ST.EDGE_t)EdgeEntity, &edgeCurve);
                if (edgeErrorStatus != ST.ERROR.code_t.NONE)
                {
                    return false;
                }

                ST.EDGE.ask_type_t edgeType;
                edgeErrorStatus = ST.EDGE.ask_type((ST.EDGE_t)EdgeEntity, &edgeType);
                if (edgeErrorStatus == ST.ERROR.code_t.NONE)
                {
                    if ((int)edgeType.vertex_type == 3651 || (int)edgeType.vertex_type == 3652) // any of these value corresponds to closed edge
                    {
                        return true;
                    }
                }

                return false;
            }
            catch
            {
                ST.SESSION.tidy();
                return false;
            }
        }
        /// <summary>
        /// Reads the circle underlying the edge's curve and fills only the output arrays that are
        /// non-null. Axis and RefDir1 take three entries each, and Location takes three when given.
        /// </summary>
        public static unsafe bool GetCircleParameters(ST.ENTITY_t Entity, ref double Radius, double[] Location, double[] ArcCent, double[] Axis, double[] RefDir1, double[] RefDir2)
        {
            try
            {
                ST.CIRCLE_sf_t circle;
                ST.CURVE_t curve;
                ST.EDGE.ask_curve((ST.EDGE_t)Entity, &curve);
                ST.ERROR.code_t pk_errorstatus = ST.CIRCLE.ask((ST.CIRCLE_t)curve, &circle);

                // A non-zero status from CIRCLE.ask returns false with no output written, so
                // Radius changes only on success.
                if (pk_errorstatus == 0)
                {
                    Radius = circle.radius;

                    if (Location != null)
                    {
                        Location[0] = circle.basis_set.location.coord[0];
                        Location[1] = circle.basis_set.location.coord[1];
                        Location[2] = circle.basis_set.location.coord[2];
                    }

                    for (int i = 0; i < 3; i++)
                    {
                        if (Axis != null)
                        {
                            Axis[i] = circle.basis_set.axis.coord[i];
                        }

                        if (RefDir1 != null)
                        {
                            RefDir1[i] = circle.basis_set.ref_direction.coord[i];
                        }
                    }

                    // RefDir2 is the VectorMath.VectorCross of the Axis and RefDir1 values filled
                    // just above, so it is computed only when both are present. At most three
                    // entries are copied, and a shorter RefDir2 receives only its leading ones.
                    if (RefDir1 != null && Axis != null && RefDir2 != null)
                    {
                        double[] crossDir = VectorMath.VectorCross(Axis, RefDir1);
                        for (int i = 0; i < 3 && i < RefDir2.Length; i++)
                        {
                            RefDir2[i] = crossDir[i];
                        }
                    }

                    // ArcCent comes from EdgeGetMidPoint on the edge itself, while the circle's
                    // centre goes into Location.
                    if (ArcCent != null)
                    {
                        EdgeGetMidPoint(Entity, ref ArcCent);
                    }
                    return true;
                }

                return false;
            }
            catch
            {
                ST.SESSION.tidy();
                return false;
            }
        }

        /// <summary>
        /// Mirrors GetCircleParameters for ellipses. R1 is reported as MajorRadius and R2 as
        /// MinorRadius, both written only when ELLIPSE.ask returns a zero status.
        /// </summary>
        public static unsafe bool GetEllipseParameters(ST.ENTITY_t Entity, ref double MajorRadius, ref double MinorRadius, double[] Location, double[] ArcCent, double[] Axis, double[] RefDir1, double[] RefDir2)
        {
            try
            {
                ST.ELLIPSE_sf_t Ellipse;
                ST.CURVE_t curve;
                ST.EDGE.ask_curve((ST.EDGE_t)Entity, &curve);
                ST.ERROR.code_t pk_errorstatus = ST.ELLIPSE.ask((ST.ELLIPSE_t)curve, &Ellipse);

                if (pk_errorstatus == 0)
                {
                    MajorRadius = Ellipse.R1;
                    MinorRadius = Ellipse.R2;

                    if (Location != null)
                    {
                        Location[0] = Ellipse.basis_set.location.coord[0];
                        Location[1] = Ellipse.basis_set.location.coord[1];
                        Location[2] = Ellipse.basis_set.location.coord[2];
                    }

                    for (int i = 0; i < 3; i++)
                    {
                        if (Axis != null)
                        {
                            Axis[i] = Ellipse.basis_set.axis.coord[i];
                        }

                        if (RefDir1 != null)
                        {
                            RefDir1[i] = Ellipse.basis_set.ref_direction.coord[i];
                        }
                    }

                    if (RefDir1 != null && Axis != null && RefDir2 != null)
                    {
                        double[] crossDir = VectorMath.VectorCross(Axis, RefDir1);
                        for (int i = 0; i < 3 && i < RefDir2.Length; i++)
                        {
                            RefDir2[i] = crossDir[i];
                        }
                    }

                    // As in the circle version, the midpoint is requested only when ArcCent is
                    // given.
                    if (ArcCent != null)
                    {
                        EdgeGetMidPoint(Entity, ref ArcCent);
                    }
                    return true;
                }

                return false;
            }
            catch
            {
                ST.SESSION.tidy();
                return false;
            }
        }

        /// <summary>
        /// Finds the parameter interval on Curve between two 3D points. A curve tag of 0 is
        /// rejected at once; FirstPnt and SecondPnt need three coordinates each and Interval at
        /// least two.
        /// </summary>
        unsafe public static bool CurveGetIntervalAtPoints(ST.CURVE_t Curve, double[] FirstPnt, double[] SecondPnt, double[] Interval)
        {
            if ((int)Curve == 0)
            {
                return false;
            }

            ST.ERROR.code_t psErrorStatus = ST.ERROR.code_t.NONE;
            ST.VECTOR_t startPoint = new ST.VECTOR_t(), endPoint = new ST.VECTOR_t();

            for (int i = 0; i < 3; i++)
            {
                startPoint.coord[i] = FirstPnt[i];
                endPoint.coord[i] = SecondPnt[i];
            }

            // parameter starts at -1, so a call that does not write it still fails the negative
            // test. A negative parameter for either point ends the method with false.
            double parameter = -1;
            psErrorStatus = ST.CURVE.parameterise_vector(Curve, startPoint, &parameter);
            if (parameter < 0)
            {
                return false;
            }

            psErrorStatus = ST.CURVE.parameterise_vector(Curve, endPoint, &parameter);
            if (parameter < 0)
            {
                return false;
            }

            ST.INTERVAL_t parameterInterval;
            // The interval is computed from the two points again; the parameters found above serve
            // only as checks.
            psErrorStatus = ST.CURVE.find_vector_interval(Curve, startPoint, endPoint, &parameterInterval);
            if (psErrorStatus == ST.ERROR.code_t.NONE)
            {
                Interval[0] = parameterInterval.value[0];
                Interval[1] = parameterInterval.value[1];
                return true;
            }

            return false;
        }

        /// <summary>
        /// RefDir comes before AxisDir in this signature, the reverse of CreateEllipse. The new
        /// circle tag is written to Circle only when CIRCLE.create succeeds.
        /// </summary>
        unsafe public static bool CreateCircle(double[] CentrePnt, double[] RefDir, double[] AxisDir, double Radius, ref ST.CURVE_t Circle)
        {
            ST.CIRCLE_sf_t psCircle = new ST.CIRCLE_sf_t();
            ST.CIRCLE_t circle;

            for (int i = 0; i < 3; i++)
            {
                psCircle.basis_set.axis.coord[i] = AxisDir[i];
                psCircle.basis_set.location.coord[i] = CentrePnt[i];
                psCircle.basis_set.ref_direction.coord[i] = RefDir[i];
            }
            psCircle.radius = Radius;

            ST.ERROR.code_t psErrorStatus = ST.CIRCLE.create(&psCircle, &circle);
            if (psErrorStatus == ST.ERROR.code_t.NONE)
            {
                Circle = (ST.CURVE_t)circle;
                return true;
            }

            return false;
        }

        /// <summary>
        /// AxisDir comes before RefDir in this signature. MajRad becomes R1 and MinRad becomes R2,
        /// and Ellipse changes only when ELLIPSE.create succeeds.
        /// </summary>
        unsafe public static bool CreateEllipse(double[] CentrePnt, double[] AxisDir, double[] RefDir, double MajRad, double MinRad, ref ST.CURVE_t Ellipse)
        {
            ST.ELLIPSE_sf_t psEllipse = new ST.ELLIPSE_sf_t();
            ST.ELLIPSE_t ellipse;

            for (int i = 0; i < 3; i++)
            {
                psEllipse.basis_set.axis.coord[i] = AxisDir[i];
                psEllipse.basis_set.ref_direction.coord[i] = RefDir[i];
                psEllipse.basis_set.location.coord[i] = CentrePnt[i];
            }

            psEllipse.R1 = MajRad;
            psEllipse.R2 = MinRad;

            ST.ERROR.code_t psErrorStatus = ST.ELLIPSE.create(&psEllipse, &ellipse);
            if (psErrorStatus == ST.ERROR.code_t.NONE)
            {
                Ellipse = (ST.CURVE_t)ellipse;
                return true;
            }

            return false;
        }

        /// <summary>
        /// RefDir is stored as the line's axis direction. The new line tag is returned through Line
        /// as an int, and only on success.
        /// </summary>
        unsafe public static bool CreateLine(double[] Location, double[] RefDir, ref int Line)
        {
            ST.LINE_sf_t psLine = new ST.LINE_sf_t();
            ST.LINE_t line;

            for (int i = 0; i < 3; i++)
            {
                psLine.basis_set.location.coord[i] = Location[i];
                psLine.basis_set.axis.coord[i] = RefDir[i];
            }

            ST.ERROR.code_t psErrorStatus = ST.LINE.create(&psLine, &line);
            if (psErrorStatus == ST.ERROR.code_t.NONE)
            {
                Line = (int)line;
                return true;
            }

            return false;
        }

        #endregion

        #region Vertex functions
        /// <summary>
        /// Always returns a new three-element array. Tag 0 or a tag that is not a vertex yields (0,
        /// 0, 0), which looks the same as a vertex at the origin.
        /// </summary>
        unsafe public static double[] GetVertexPosition(int l_iVertexID)
		{

            double[] vertexPosition = new double[3];
            vertexPosition[0] = 0d;
            vertexPosition[1] = 0d;
            vertexPosition[2] = 0d;
			if (l_iVertexID == 0 || IsVertex(l_iVertexID) == false)
				return vertexPosition;

			ST.POINT_t psPoint = (ST.POINT_t)0;
			// The vertex's point is fetched first, and its coordinates are then read from the
			// point's standard form.
			ST.VERTEX.ask_point((ST.VERTEX_t)l_iVertexID, &psPoint);

			ST.POINT_sf_t point = new ST.POINT_sf_t();
			ST.POINT.ask(psPoint, &point);

			vertexPosition[0] = point.position.coord[0];
            vertexPosition[1] = point.position.coord[1];
            vertexPosition[2] = point.position.coord[2];

            return vertexPosition;

		}

        /// <summary>
        /// Rejects 0 before calling IsValidEnty, then requires class code 5001.
        /// </summary>
        unsafe public static bool IsVertex(int vertexid)
        {
            if (vertexid == 0)
            {
                return false;
            }

            if (IsValidEnty(vertexid) == false)
            {
                return false;
            }

            ST.CLASS_t psClass = new ST.CLASS_t();
            ST.ENTITY.ask_class((ST.ENTITY_t)vertexid, &psClass);
            if ((int)psClass == 5001)
            {
                return true;
            }

            return false;
        }

        #endregion

        #region Body functions

        /// <summary>
        /// Builds perspective outline curves of the bodies seen along esViewDirection. Each curve
        /// and its parameter interval are appended at matching indices of curvesList and
        /// intervalsList, and maxSep receives the kernel's maximum separation. outer_faces,
        /// faces_per_loop and edge_separations are only freed, never returned.
        /// </summary>
        unsafe public static bool CreateOutlineCurves(List<int> psBodyList, EsUnitVector esViewDirection, EsPoint ptOnPlane, double dOutlineTol, ref List<ST.CURVE_t> curvesList, ref List<ST.INTERVAL_t> intervalsList, ref double maxSep)
        {
            //Creating look direction vector
            ST.VECTOR1_t look_direction = new ST.VECTOR1_t(esViewDirection.coord);

            //Creating outline make curve option object 
            ST.BODY.make_curves_outline_o_t opts = new ST.BODY.make_curves_outline_o_t(true);
            opts.project = ST.outline_project_t.PERSPECTIVE;
            opts.project_position.coord[0] = ptOnPlane.X;//Pivot point was not working if arbitraty point is assigned to perspective vector in which poject_position is used as perspective vector.
            opts.project_position.coord[1] = ptOnPlane.Y;
            opts.project_position.coord[2] = ptOnPlane.Z;
            opts.tolerance = dOutlineTol;

            //objects values are need to be dealoocated
            ST.TOPOL_t* outer_faces = null;
            int* faces_per_loop = null;
            double* edge_separations = null;

            //Convertes Body List to arr 
            int nbodies = psBodyList.Count;
            // The kernel call takes an array of body tags, so the list is copied into one of the
            // same length.
            ST.BODY_t[] bodies = new ST.BODY_t[nbodies];
            for (int i = 0; i < psBodyList.Count; i++)
            {
                bodies[i] = (ST.BODY_t)psBodyList[i];
            }

            ST.ERROR.code_t psErrorStatus = ST.ERROR.code_t.NONE;
            ST.CURVE_t* rel_curves = null;
            int rel_curves_count = 0;
            ST.INTERVAL_t* intervals = null;
            double max_sep = 0.0;


            // No transforms are passed. rel_curves_count starts at 0, so the copy loop adds
            // nothing unless the call reports curves.
            psErrorStatus = ST.BODY.make_curves_outline(nbodies, bodies,
                 (ST.TRANSF_t[])null, look_direction, &opts,
                  &rel_curves_count, &rel_curves, &intervals,
                 &outer_faces, &faces_per_loop, &edge_separations,
                 &max_sep);

            // curvesList[i] pairs with intervalsList[i]. Both lists are appended to, not cleared,
            // so repeated calls accumulate results.
            for (int i = 0; i < rel_curves_count; i++)
            {
                curvesList.Add(rel_curves[i]);
                intervalsList.Add(intervals[i]);
            }
            // maxSep is assigned before the status check, so it is written even when the call
            // fails.
            maxSep = max_sep;

            // All five kernel arrays are freed whether or not the call succeeded. Only the arrays
            // are released; their curve tags and intervals were already copied into the lists.
            if (rel_curves != null)	//	Memory Leak Free
            {
                ST.MEMORY.free(rel_curves);
                rel_curves = null;
            }

            if (intervals != null)	//	Memory Leak Free
            {
                ST.MEMORY.free(intervals);
                intervals = null;
            }

            if (outer_faces != null)
            {
                ST.MEMORY.free(outer_faces);
                outer_faces = null;
            }

            if (faces_per_loop != null)
            {
                ST.MEMORY.free(faces_per_loop);
                faces_per_loop = null;
            }

            if (edge_separations != null)
            {
                ST.MEMORY.free(edge_separations);
                edge_separations = null;
            }
            bodies = null;
            if (psErrorStatus != ST.ERROR.code_t.NONE)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Line functions

        /// <summary>
        /// Copies the line's location into X/Y/Z and its axis into a new three-element array. If
        /// LINE.ask fails, lineParams is left untouched and false is returned.
        /// </summary>
        unsafe public static bool LineGetParams(int lineTag,ref EsLine lineParams)
        {
             ST.LINE_sf_t line;
             ST.ERROR.code_t errorStatus = ST.ERROR.code_t.NONE;
             errorStatus = ST.LINE.ask((ST.LINE_t)lineTag, &line);
             if (errorStatus != ST.ERROR.code_t.NONE)
             {
                 return false;
             }
             lineParams.basis_set.location.X  = line.basis_set.location.coord[0];
             lineParams.basis_set.location.Y  = line.basis_set.location.coord[1];
             lineParams.basis_set.location.Z  = line.basis_set.location.coord[2];

             double[] dirTemp = new double[3];

             dirTemp[0] = line.basis_set.axis.coord[0];
             dirTemp[1] = line.basis_set.axis.coord[1];
             dirTemp[2] = line.basis_set.axis.coord[2];
             lineParams.basis_set.axis.coord = dirTemp; 
            
             return true;
        }

        #endregion
    }
}
