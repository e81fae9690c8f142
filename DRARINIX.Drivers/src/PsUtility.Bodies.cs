/*
 * Static helpers in PsUtility that wrap Parasolid kernel calls on integer entity tags. They test
 * whether a tag is a valid body and of which kind, find the body that owns a piece of topology,
 * make point bodies, and section bodies with a surface. They also copy and transform bodies or
 * geometry, evaluate a centre of gravity, build aligned and non-aligned boxes, list vertices and
 * read a colour attribute. Most methods cast the int tag to the typed tag the kernel expects and
 * call it through an unsafe pointer. On a failed call they return false, -1 or leave a ref value
 * as passed, rather than throwing. GetBodyOfGivenType builds on the type predicates,
 * SectionBodyWithPlane on CollectSectionedBodiesAndFaces, and ComputeBBoxFor2Dirs on
 * ObtainPointOnBBoxFace, while GetPointBodyVertex and GetEntityColor hand kernel-allocated arrays
 * back to MEMORY.free after copying from them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PLMComponents.Parasolid;
using PK_ = PLMComponents.Parasolid.PK_;
using PLMComponents.Parasolid.PK_.Unsafe;
using System.Drawing;
using DRARINIX.MathUtil;
using DRARINIX.EnSuiteUIUtility;
namespace DRARINIX.Drivers
{
    public static partial class PsUtility
    {
        #region IsBody
        /// <summary>
        /// This method check whether the given entity is belongs to body class
        /// </summary>
        /// <param name="entityid">body entityId</param>
        /// <returns>True means is body entity otherwise not</returns>
        public static bool IsBody(int entityid)
        {
            // Zero is treated as no entity and is rejected before any kernel call is made.
            if (entityid == 0)
            {
                return false;
            }
            LOGICAL_t logical;
            unsafe
            {
                // ENTITY.is reports whether the tag names a live entity; a dead tag returns false
                // here, so its class is never asked.
                ENTITY.@is(entityid, &logical);
            }
            if (logical == LOGICAL_t.@false)
            {
                return false;
            }
            CLASS_t classType;
            unsafe
            {
                // Only the BODY class passes; faces, edges and vertices of a body give false here,
                // unlike GetParentBody, which maps them to their owning body.
                ENTITY.ask_class(new ENTITY_t(entityid), &classType);
            }
            if (classType == CLASS_t.BODY)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IsPointBody
        /// <summary>
        /// This method check whether the given body is a point body or not
        /// </summary>
        /// <param name="bodyid">body entityId</param>
        /// <returns>True means is point body entity otherwise not</returns>
        public static bool IsPointBody(int bodyid)
        {
            // Same guard as IsBody: zero, and tags that are not live entities, give false without
            // asking the body type.
            if (bodyid == 0)
            {
                return false;
            }
            LOGICAL_t logical;
            unsafe
            {
                ENTITY.@is(bodyid, &logical);
            }
            if (logical == LOGICAL_t.@false)
            {
                return false;
            }
            BODY.type_t type;
            unsafe
            {
                // The class is not checked before ask_type; the answer is true only when the
                // kernel reports the point type.
                BODY.ask_type(new BODY_t(bodyid), &type);
            }
            if (type == BODY.type_t.point)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region IsWireBody
        /// <summary>
        /// Mirrors IsPointBody but matches the wire body type; zero or a dead tag gives false.
        /// </summary>
        public static bool IsWireBody(int bodyid)
        {
            if (bodyid == 0)
            {
                return false;
            }
            LOGICAL_t logical;
            unsafe
            {
                ENTITY.@is(bodyid, &logical);
            }
            if (logical == LOGICAL_t.@false)
            {
                return false;
            }
            BODY.type_t type;
            unsafe
            {
                BODY.ask_type(new BODY_t(bodyid), &type);
            }
            if (type == BODY.type_t.wire)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region BodyGetType
        /// <summary>
        /// Gets the type of a body.
        /// </summary>
        /// <param name="Body">Body whose type is required</param>
        /// <returns>Type of the body.</returns>
        public static PLMComponents.Parasolid.PK_.Unsafe.BODY.type_t BodyGetType(PLMComponents.Parasolid.PK_.Unsafe.BODY_t Body)
        {
            // error starts at zero, the Okay value, and is replaced by each kernel call's result.
            PLMComponents.Parasolid.PK_.Unsafe.ERROR.code_t error = (PLMComponents.Parasolid.PK_.Unsafe.ERROR.code_t)0;
            PLMComponents.Parasolid.PK_.Unsafe.CLASS_t classType;
            // type starts at 0 and is returned unchanged when ask_class fails or the entity is not
            // a body.
            PLMComponents.Parasolid.PK_.Unsafe.BODY.type_t type = 0;
            unsafe
            {
                error = PLMComponents.Parasolid.PK_.Unsafe.ENTITY.ask_class((PLMComponents.Parasolid.PK_.Unsafe.ENTITY_t)Body, &classType);
            }

            // The body type is asked only after the class call succeeded and confirmed a body.
            // Both exits return type, so the value after a failed ask_type is whatever type then
            // holds.
            if (error == 0 && classType == CLASS_t.BODY)
            {
                unsafe
                {
                    error = PLMComponents.Parasolid.PK_.Unsafe.BODY.ask_type(Body, &type);
                }

                if (error == 0)
                {
                    return type;
                }
            }
            return type;
        }
        #endregion
        #region IsSolidBody
        /// <summary>
        /// Checks the entity is a solid
        /// </summary>
        /// <param name="entityid">Entity selected by user</param>
        /// <returns>true or false</returns>
        public static bool IsSolidBody(int entityid)
        {
            // Unlike IsBody, there is no zero or ENTITY.is guard; an invalid tag is rejected
            // through the error code of ask_class instead.
            PK_.Unsafe.ERROR.code_t error = 0;
            PK_.Unsafe.CLASS_t classType;
            unsafe
            {
                error = PK_.Unsafe.ENTITY.ask_class((PK_.Unsafe.ENTITY_t)entityid, &classType);
            }

            // The result is true only when the entity is a body, both kernel calls return Okay,
            // and the type is solid; sheet, wire and point bodies give false.
            bool isBody = false;

            if (error == 0 && classType == CLASS_t.BODY)
            {
                unsafe
                {
                    PK_.Unsafe.BODY.type_t bodyType;
                    error = PK_.Unsafe.BODY.ask_type((PK_.Unsafe.BODY_t)entityid, &bodyType);

                    if (error == 0 && bodyType == BODY.type_t.solid)
                    {
                        isBody = true;
                    }
                }
            }

            return isBody;
        }
        #endregion

        /// <summary>
        /// Checks the entity is a assembly body
        /// </summary>
        /// <param name="Id">Entity selected by user</param>
        /// <returns>true or false</returns>
        public static bool IsAssembly(int Id)
        {
            PK_.Unsafe.CLASS_t classType;
            unsafe
            {
                // Only the INSTANCE class gives true; a plain body tag gives false.
                PK_.Unsafe.ENTITY.ask_class((PK_.Unsafe.ENTITY_t)Id, &classType);
            }

            if (classType == CLASS_t.INSTANCE)
                return true;
            else
                return false;
        }
        #region GetParentBody
        //Gets the Entity Id of the selected body
        public static int GetParentBody(int entityID)
        {
            PK_.Unsafe.CLASS_t entityType;
            int parentBody;
            unsafe
            {
                PK_.Unsafe.ENTITY.ask_class(new PK_.Unsafe.ENTITY_t(entityID), &entityType); 
            }

            // body starts as the null tag, so any class not handled by the switch returns that
            // tag's value.
            PK_.Unsafe.BODY_t body = PK_.Unsafe.BODY_t.@null;

            // Faces, edges and vertices map to the body that owns them, and a body maps to itself.
            // For example, a face of a block returns the block's body tag, while a surface or
            // curve tag falls through and returns the null tag's value.
            switch (entityType)
            {
                case PK_.Unsafe.CLASS_t.FACE:
                    unsafe
                    {
                        PK_.Unsafe.FACE.ask_body(new PK_.Unsafe.FACE_t(entityID), &body);
                    }
                break;
                case PK_.Unsafe.CLASS_t.EDGE:
                    unsafe
                    {
                        PK_.Unsafe.EDGE.ask_body(new PK_.Unsafe.EDGE_t(entityID), &body);
                    }
                break;
                case PK_.Unsafe.CLASS_t.VERTEX:
                    unsafe
                    {
                        PK_.Unsafe.VERTEX.ask_body(new PK_.Unsafe.VERTEX_t(entityID), &body);
                    }
                break;
                case PK_.Unsafe.CLASS_t.BODY:
                    // A body needs no kernel call; its own tag is the answer.
                    body.Value = entityID;
                break;
            }

            parentBody = body.Value;

            return parentBody;
        }
        #endregion

        #region GetPointBodyVertex
        /// <summary>
        /// This method will retrun VertexID(entityID of the Point Body) from the given Point Body Object
        /// </summary>
        /// <param name="PointBody">Point Body Object</param>
        /// <param name="VertexID">VertexID or Entity Id</param>
        public static void GetPointBodyVertex(int PointBody, ref int VertexID)
        {
            // VertexID keeps the value the caller passed on every early exit, on any vertex count
            // other than one, and when an exception is caught.
            if (PointBody == 0)
            {
                return;
            }
            LOGICAL_t logical;
            unsafe
            {
                ENTITY.@is(PointBody, &logical);
            }
            if (logical == LOGICAL_t.@false)
            {
                return;
            }

            try
            {
                int numVertices;
                unsafe
                {
                    VERTEX_t* vertex = null;
                    ERROR.code_t errorcode;

                    errorcode = BODY.ask_vertices(new BODY_t(PointBody), &numVertices, &vertex);
                    // Only a count of exactly one is copied out, which is what a point body gives;
                    // any other count leaves VertexID untouched.
                    if (numVertices == 1)
                    {
                        VertexID = (int)*vertex;
                    } 
                    // The kernel-allocated vertex array is freed whatever the count, but only when
                    // ask_vertices returned a non-null pointer.
                    if((IntPtr)vertex != IntPtr.Zero)
                    {
                        MEMORY.free(vertex);
                        vertex = null;
                    }
                }
            }
            catch
            {
               // Any exception from the kernel calls is swallowed after SESSION.tidy runs, leaving
               // VertexID as it was.
               SESSION.tidy();
            }
        }
        #endregion

        #region IsSheetBody
        /// <summary>
        /// Checks the entity is a Sheet
        /// </summary>
        /// <param name="entityid">Entity selected by user</param>
        /// <returns>true or false</returns>
        public static bool IsSheetBody(int entityid)
        {
            // Same pattern as IsSolidBody but matching the sheet type; an invalid tag is rejected
            // through the error code of ask_class.
            PK_.Unsafe.ERROR.code_t error = 0;
            PK_.Unsafe.CLASS_t classType;
            unsafe
            {
                error = PK_.Unsafe.ENTITY.ask_class((PK_.Unsafe.ENTITY_t)entityid, &classType);
            }

            if (error == 0 && classType == CLASS_t.BODY)
            {
                unsafe
                {
                    PK_.Unsafe.BODY.type_t bodyType;
                    error = PK_.Unsafe.BODY.ask_type((PK_.Unsafe.BODY_t)entityid, &bodyType);

                    if (error == 0 && bodyType == BODY.type_t.sheet)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion

        #region CreatePointBody
        /// <summary>
        /// This function creates the point body from the given point.
        /// </summary>
        /// <param name="point">It contains the location information</param>
        /// <returns>Newly created point body</returns>
        public static int CreatePointBody(double[] point)
        {
            // point must hold at least three values; only x, y and z at indices 0 to 2 are copied
            // into the point's standard form.
            POINT_sf_t pointSection;
            unsafe
            {
                pointSection = new POINT_sf_t();
                pointSection.position.coord[0] = point[0];
                pointSection.position.coord[1] = point[1];
                pointSection.position.coord[2] = point[2];
            }
            PK_.Unsafe.POINT_t point_t;
            unsafe
            {
                // There are two steps: POINT.create makes free point geometry, then
                // make_minimum_body wraps it in a point body whose tag is returned. A failure at
                // either step returns -1, which callers must treat as no body.
                PK_.Unsafe.ERROR.code_t returnCode = PK_.Unsafe.POINT.create(&pointSection, &point_t);
                if (returnCode == 0)
                {
                    PK_.Unsafe.BODY_t body;
                    returnCode = PK_.Unsafe.POINT.make_minimum_body(point_t, &body);
                    if (returnCode == 0)
                    {
                        return body.Value;
                    }
                }
            }
            return -1;
        }

        #endregion

        #region SectionBodyWithPlane
        /// <summary>
        /// This function will create Section of the Body With plane and 
        /// returns the ouput bodies. 
        /// </summary>
        /// <param name="TrgBdy">Target Body</param>
        /// <param name="TolBdy">Plane</param>
        /// <param name="FrontBodies">Front Bodies after the section</param>
        /// <param name="BackBodies">Back Bodies after the section</param>
        /// <param name="SectionedFaces">SectionedFaces</param>
        /// <param name="IsBothSide">Takes Front and Back bodies</param>
        /// <param name="NeedSecFaces">FrontFaces requires</param>
        /// <returns>TRUE or FALSE</returns>
        public static bool SectionBodyWithPlane(int TrgBdy, int TolBdy, ref int[] FrontBodies, ref int[] BackBodies,
            ref int[] SectionedFaces, bool IsBothSide, bool NeedSecFaces)
        {
            // Both tags must be positive; otherwise false is returned and the ref arrays are
            // untouched. TolBdy is used as a surface tag, not as a body tag.
            if(TrgBdy > 0 && TolBdy > 0)
            {
                unsafe
                {
                    BODY_t trgBody = new BODY_t(TrgBdy);
                    SURF_t tolBodySurf = new SURF_t(TolBdy);

                    BODY.section_o_t sectionOpt = new BODY.section_o_t(true);

                    // The merge flags ask the kernel to merge new and imprinted faces. The fence
                    // chooses whether results from both sides or only the front side are kept, and
                    // face checking is switched off.
                    sectionOpt.merge_new_faces = LOGICAL_t.@true;
                    sectionOpt.merge_imprinted = LOGICAL_t.@true;
                
                    if(IsBothSide)
                        sectionOpt.fence = section_fence_t.both;
                    else
                        sectionOpt.fence = section_fence_t.front;
                    sectionOpt.check_fa = section_check_fa_t.no;
            
                    section_r_t sectionResult = new section_r_t();
                    ERROR.code_t result = BODY.section_with_surf(trgBody, tolBodySurf,
                                        &sectionOpt, &sectionResult);

                    // Any Okay result returns true, even when no bodies or faces came back; in
                    // that case the ref arrays keep the values passed in.
                    if (result == 0)
                    {
                        ArrayList aSectionedBodies = null;
                        ArrayList aSectionedFaces = null;
                        int i, j;

                        // With both sides, back bodies go to BackBodies and front bodies to
                        // FrontBodies. aSectionedFaces stays null, so no faces are collected and
                        // SectionedFaces is not written, whatever NeedSecFaces says.
                        if(IsBothSide)
                        {
                            if(sectionResult.back_bodies.length > 0)
                            {
                                // BackBodies is sized to the kernel's back body count, which
                                // matches the number of entries the helper puts into the fresh
                                // list.
                                BackBodies = new int[sectionResult.back_bodies.length];
                                aSectionedBodies = new ArrayList();
                                CollectSectionedBodiesAndFaces(sectionResult.back_bodies, sectionResult.back_faces,
                                                                ref aSectionedBodies, ref aSectionedFaces);
                                for (i = 0; i < aSectionedBodies.Count; i++)
                                {
                                    BackBodies[i] = ((BODY_t)aSectionedBodies[i]).Value;
                                }
                            }
                            if(sectionResult.front_bodies.length > 0)
                            {
                                FrontBodies = new int[sectionResult.front_bodies.length];
                                // The list is reused for the front side, so it is cleared first.
                                // Otherwise the back bodies would be copied into FrontBodies ahead
                                // of the front ones and run past its length.
                                if(aSectionedBodies == null)
                                    aSectionedBodies = new ArrayList();
                                else
                                    aSectionedBodies.Clear();

                                CollectSectionedBodiesAndFaces(sectionResult.front_bodies, sectionResult.front_faces,
                                                               ref aSectionedBodies, ref aSectionedFaces);
                                for (j = 0; j < aSectionedBodies.Count; j++)
                                {
                                    FrontBodies[j] = ((BODY_t)aSectionedBodies[j]).Value;
                                }
                            }
                        }
                        else if(sectionResult.front_bodies.length > 0  || sectionResult.front_faces.length > 0)
                        {
                            aSectionedBodies = new ArrayList();
                            FrontBodies = new int[sectionResult.front_bodies.length];
                            // Faces are collected only when NeedSecFaces is set, because the
                            // helper skips faces whenever the face list is null.
                            if (NeedSecFaces)
                            {
                                aSectionedFaces = new ArrayList();
                                SectionedFaces = new int[sectionResult.front_faces.length];
                            }
                            
                            CollectSectionedBodiesAndFaces(sectionResult.front_bodies, sectionResult.front_faces,
                                                            ref aSectionedBodies, ref aSectionedFaces);

                            for (i = 0; i < aSectionedBodies.Count; i++)
                            {
                                FrontBodies[i] = ((BODY_t)aSectionedBodies[i]).Value;
                            }
                            // With NeedSecFaces false the face list is null, and SectionedFaces
                            // keeps the caller's value.
                            if(aSectionedFaces != null)
                            {
                                for (j = 0; j < aSectionedFaces.Count; j++)
                                {
                                    SectionedFaces[j] = ((FACE_t)aSectionedFaces[j]).Value;
                                }
                            }
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region CollectSectionedBodiesAndFaces
        /// <summary>
        /// Appends every entry of bodies to SectionedBody, and every entry of faces to
        /// SectionedFaces only when that list is not null. Both lists are appended to, not cleared,
        /// and hold boxed BODY_t and FACE_t values that callers unbox. Neither list reference is
        /// reassigned, despite the ref modifiers.
        /// </summary>
        private static unsafe void CollectSectionedBodiesAndFaces(BODY.array_t bodies, FACE.array_t faces, 
                                                            ref ArrayList SectionedBody, ref ArrayList SectionedFaces)
        {
            int i = 0;
            for (i = 0; i < bodies.length; i++)
			{
			    SectionedBody.Add(bodies.array[i]);
			}

            if (SectionedFaces != null)
            {
                for (i = 0; i < faces.length; i++)
                {
                    SectionedFaces.Add(faces.array[i]);
                }
            }
        }
        #endregion

        #region GetC_of_G
        /// <summary>
        /// Get the C of G point about the given topl
        /// </summary>
        public static VECTOR_t GetC_of_G(TOPOL_t[] topols)
        {
            ERROR.code_t iReturn;

            VECTOR_t cog;

            unsafe
            {
                // cog is built once and returned unchanged when the mass evaluation fails.
                cog = new VECTOR_t();
            }

            TOPOL.eval_mass_props_o_t property_options = new TOPOL.eval_mass_props_o_t(true);
            // Mass is requested as displacement. The amount, accuracy, inertia and periphery
            // outputs are filled alongside, but only the centre of gravity is used.
            property_options.mass = PLMComponents.Parasolid.PK_.Unsafe.mass_t.displacement;

            double[] amount = new double[1];
            double[] accuracy = new double[1];
            double[] CofG = new double[3];
            double[] MofI = new double[9];
            double[] periphery = new double[1];

            unsafe
            {
                // All topologies are evaluated together with an accuracy of 0.0 passed; CofG
                // receives x, y and z, and MofI gets a 3 by 3 inertia matrix in nine slots.
                iReturn = TOPOL.eval_mass_props(topols.Length, topols, 0.0, &property_options,
                                amount, accuracy, CofG, MofI, periphery);
            }

            if (iReturn != ERROR.code_t.Okay)
            {
                return cog;
            }

            // Copies the three centre coordinates into the vector's coord array, in x, y, z order.
            for (int i = 0; i < 3; i++)
            {
                unsafe
                {
                    cog.coord[i] = CofG[i];
                }
            }

            return cog;
        }
        #endregion

        #region ComputeBBoxFor2Dirs
        /// <summary>
        /// Builds an oriented box around the bodies in PSBodyList, with axes set by the two given
        /// directions and with box setting the centre and probe distance. It returns false only
        /// when either direction is a zero vector; otherwise it returns true, and l_dBBoxPoints is
        /// replaced by a new list filled by MathUtility.ComputeBBoxPoints.
        /// </summary>
        public static bool ComputeBBoxFor2Dirs(double[] zdirection, double[] xdirection, List<int> PSBodyList,
            Box3D box, ref ArrayList l_dBBoxPoints)
        {
            if (Vector.IsZeroVector(zdirection) || Vector.IsZeroVector(xdirection))
                return false;

            //// The desired output box coordinate system is:
            //// xbox is along -- refDir1
            //// ybox is along -- nrmlDir ^ ref1
            //// zbox is along -- nrmlDir
            //// create the coordinate system using the two direction specified
            //   1. z direction is specified as the normal direction
            //   2. x direction is specified as the reference direction

            double[] vYDir = new double[3];
            // Both directions are normalized, y is taken as z cross x, and z is then recomputed as
            // x cross y. A z that is not perpendicular to x is thereby replaced by one that is,
            // the three axes form an orthonormal frame, and x keeps its given direction.
            Vector.Normalize(ref zdirection);
            Vector.Normalize(ref xdirection);
            vYDir = Vector.Cross(zdirection, xdirection);
            Vector.Normalize(ref vYDir);
            zdirection = Vector.Cross(xdirection, vYDir);

            // The full diagonal of the given box is the probe distance, so a plane placed that far
            // from the box midpoint along any direction lies outside that box.
            double diagonalLength = Vector.Distance(new double[] { box.xmax, box.ymax, box.zmax },
                                                        new double[] { box.xmin, box.ymin, box.zmin });

            // compute the direction matrix
            double[] dir = new double[9];
            // dir holds the three axes in the order z, x, y, at offsets 0, 3 and 6.
            for (int i = 0; i < 3; i++)
            {
                dir[i] = zdirection[i];
                dir[i+3] = xdirection[i];
                dir[i+6] = vYDir[i];
            }

            int nSign = 1;
            double[] ptCentroid = new double[3];

            MathUtility.ComputeBBoxMidPoint(box, ref ptCentroid);
            ArrayList BBoxPoints = new ArrayList();
            // There are six probes, one per box face: i from 0 to 2 use +z, +x and +y, and i from
            // 3 to 5 use -z, -x and -y, because offsets wrap modulo 9, so i = 3 gives 9 % 9 = 0
            // again. The reference direction is the next axis: for i = 2 the probe is +y with
            // reference z, since (2 + 1) * 3 % 9 = 0, and for i = 5 it is -y with reference z,
            // from 18 % 9 = 0.
            for (int i = 0; i < 6; i++)
            {
                if (i > 2)
                    nSign = -1;
                double[] dir1 = new double[3];
                double[] dir2 = new double[3];
                for (int j = 0; j < 3; j++)
                {
                    dir1[j] = dir[(i * 3 % 9) + j] * nSign;
                    dir2[j] = dir[((i + 1) * 3 % 9) + j];
                }

                double[] ptOnXYZFace = new double[3];

                // With no bodies, ptOnXYZFace stays at the origin, so the stored vector becomes
                // minus the centroid.
                if (PSBodyList.Count > 0)
                {
                    double dMaximumDistance = 0;
                    ptOnXYZFace = ObtainPointOnBBoxFace(ptCentroid, diagonalLength, dir1, dir2, PSBodyList,
                                                            ref dMaximumDistance);
                }

                // Each stored entry is the offset from the box centre to the extreme point found
                // along that direction, not the point itself.
                double[] ptLine = new double[3];// p_end_point - p_centroid;
                ptLine[0] = ptOnXYZFace[0] - ptCentroid[0];
                ptLine[1] = ptOnXYZFace[1] - ptCentroid[1];
                ptLine[2] = ptOnXYZFace[2] - ptCentroid[2];

                BBoxPoints.Add(ptLine);
            }

            // The ref list is replaced by a new one, so a list the caller passed in is not the one
            // that gets filled.
            l_dBBoxPoints = new ArrayList(6);
            MathUtility.ComputeBBoxPoints(BBoxPoints, ptCentroid, ref l_dBBoxPoints);

            return true;
        }
        
       #endregion

        #region Utility methods for calculating bounding Box
        /// <summary>
        /// This function returns the intersected point with all the bodies(TOPOL_t)
        /// </summary>
        /// <param name="midPoint">Starting point</param>
        /// <param name="diagonalLength">amount to be translate to specified points.</param>
        /// <param name="dir">specified direcion to be translate</param>
        /// <param name="refDir">ReferenceDirection</param>
        /// <param name="BodyList">bodies</param>
        /// <param name="maximumDistance">Intersected Distance </param>
        /// <returns>intersected point with all the bodies(TOPOL_t)</returns>
        public unsafe static double[] ObtainPointOnBBoxFace(double[] midPoint, double diagonalLength,
            double[] dir, double[] refDir, List<int> BodyList, 
            ref double maximumDistance)
        {
            // Each int in BodyList is cast to a TOPOL_t tag so that all bodies can be ranged in
            // one kernel call.
            int topolNumber = BodyList.Count; //topol number
            TOPOL_t[] TopolI = new TOPOL_t[topolNumber];// topolI  
            for (int i = 0; i < topolNumber; i++)
            {
                TopolI[i] = (TOPOL_t)BodyList[i];
            }

            double[] endPoint = new double[3];
            // offset the end point along the direction
            Vector.FindEndPoint(midPoint, diagonalLength, dir, endPoint);
            int surfacePlane = 0;
            // points to infinite plane perpendicular to direction dir and located at pointPoint
            /* Create a plane defined by a point EndPoint on the plane, a ref
            vector RefDir , and an orthogonal normal vector Surface_Normal */
            CreatePlane(endPoint, refDir, dir, ref surfacePlane);

            /* Construct this structure for GEOM_3D_is_unbound_fn_t. This structure
            will be used in the TOPOL.Range_geom_array function. */
            TOPOL.range_geom_array_o_t geom_3d_is_unbound_fn;/* Allocate the struct memory*/
            geom_3d_is_unbound_fn = new TOPOL.range_geom_array_o_t(true); 
            geom_3d_is_unbound_fn.range_type = range_type_t.bounds; /* We'll check the
            bounding box to see if ther's an intersection */
            range_result_t upper_bound_result = range_result_t.non_positive; /* Point is
            intersect upper_bound */
            range_2_r_t rangeResult; /* The funtion is package a struct */
            // The plane is the single geometry measured against all bodies at once, with bounds
            // ranging selected above; the kernel puts the distance between the bodies and the
            // plane into rangeResult.
            GEOM_t[] GeomArray = new GEOM_t[1]{(GEOM_t)surfacePlane};
            TOPOL.range_geom_array(topolNumber, TopolI, 1, GeomArray, &geom_3d_is_unbound_fn,&upper_bound_result, &rangeResult); 
            // Get the distance where the ray intersect the body
            maximumDistance = rangeResult.distance; 
            // Now let's compute new geometry using this deviated amount, which points to the bounding boundary.
            Vector.FindEndPoint(midPoint, diagonalLength - rangeResult.distance, dir, endPoint);

            // Worked example: with a diagonal of 10 and the bodies 3 from the plane, the returned
            // point lies 7 along dir from midPoint, where a plane parallel to the probe plane
            // touches the bodies, and maximumDistance receives 3.
            return endPoint;
        }

        #region ComputeNonAlignedBox
        /// <summary>
        /// Asks the kernel for a box around all topologies in topolList, aligned to a frame whose
        /// axis is esNrmlDir, reference direction esRefDir1 and origin esLoc, so the box sides
        /// follow those directions rather than the world axes.
        /// </summary>
        public static bool ComputeNonAlignedBox(List<int> topolList, EsUnitVector esRefDir1,
                                                EsUnitVector esNrmlDir, DRARINIX.MathUtil.EsPoint esLoc, 
                                                ref NABOX_sf_t naBox)
        {
            TOPOL.find_nabox_o_t nabox_options;

            // Create and initialize a  struct find_nabox_o_t options

            unsafe
            {
                nabox_options = new TOPOL.find_nabox_o_t(true);
            }

            // Setting have_axis2 tells the kernel to use the axis2 frame that is filled in below.
            nabox_options.have_axis2 = LOGICAL_t.@true;

            /*  Fill struct axis2_placement_sf to be used as options in finding our Non_Aligned box*/
            unsafe
            {
                nabox_options.axis2.axis.coord[0] = esNrmlDir.i;
                nabox_options.axis2.axis.coord[1] = esNrmlDir.j;
                nabox_options.axis2.axis.coord[2] = esNrmlDir.k;

                nabox_options.axis2.location.coord[0] =
                                        esLoc.X;
                nabox_options.axis2.location.coord[1] =
                                        esLoc.Y;
                nabox_options.axis2.location.coord[2] =
                                        esLoc.Z;

                nabox_options.axis2.ref_direction.coord[0] =
                                        esRefDir1.i;
                nabox_options.axis2.ref_direction.coord[1] =
                                        esRefDir1.j; 
                nabox_options.axis2.ref_direction.coord[2] =
                                        esRefDir1.k;

                PK_.Unsafe.TOPOL_t[] topols;

                topols = new TOPOL_t[topolList.Count];
                // Each int in topolList is cast to a TOPOL_t tag for find_nabox.
                for (int i = 0; i < topolList.Count; i++)
                {
                    topols[i] = (TOPOL_t)(topolList[i]);
                }

                PK_.Unsafe.ERROR.code_t returnCode = 0;
                NABOX_sf_t box = new NABOX_sf_t();

                returnCode = TOPOL.find_nabox(topolList.Count, topols, null,
                    &nabox_options, &box);
                // naBox is assigned before the error check, so on failure the caller still
                // receives whatever the kernel left in box, together with false.
                naBox = box;
                topols = null;
                if (returnCode != ERROR.code_t.Okay)
                {
                    return false;
                }
            }

            return true;
        }
        #endregion ComputeNonAlignedBox

        #endregion

        #region GetBodyOfGivenType
        /// <summary>
        /// BodyType selects one kind: 1 solid, 2 sheet, 3 wire, 4 point; any other value matches
        /// nothing. bodyTypeCnt is added to, not reset, and the matching tags are returned in list
        /// order when needBodyIds is set, otherwise null. Example: for [A solid, B sheet, C solid],
        /// BodyType 1 and a starting count of 0, the count ends at 2 and the list holds A and C.
        /// </summary>
        public static ArrayList GetBodyOfGivenType(ArrayList BodyList, int BodyType,
                                                    ref int bodyTypeCnt, bool needBodyIds)
        {
            ArrayList bodyIds = null;
            if(needBodyIds)
            {
                bodyIds = new ArrayList();
            }

            for (int index = 0; index < BodyList.Count; index++)
            {
                // Each predicate runs its kernel checks before BodyType is compared, so all four
                // run for every entry. A body has one type, so at most one branch matches.
                if (IsSolidBody((int)BodyList[index]) && BodyType == 1)
                {
                    bodyTypeCnt++;
                    if (needBodyIds)
                    {
                        bodyIds.Add(BodyList[index]);
                    }
                }
               if (IsSheetBody((int)BodyList[index]) && BodyType == 2)
               {
                   bodyTypeCnt++;

                   if (needBodyIds)
                   {
                       bodyIds.Add(BodyList[index]);
                   }
               }
                if (IsWireBody((int)BodyList[index]) && BodyType == 3)
			    {
                    bodyTypeCnt++;

				    if (needBodyIds)
				    {
					    bodyIds.Add(BodyList[index]);
				    }
			    }
            	if(IsPointBody((int)BodyList[index]) && BodyType == 4)
            	{
            		bodyTypeCnt++;
            		
            		if (needBodyIds)
            		{
            			bodyIds.Add(BodyList[index]);
            		}
				}
            }
            return bodyIds;
        }
        #endregion

        #region GetBodyType
        /// <summary>
        /// This functionwill give the body type of the given parasolid entity.
        /// </summary>
        /// <param name="entity">Parasolid Entity(LargeArrayBodyid)</param>
        /// <param name="bodytype">Body Type</param>
        public static void GetBodyType(ENTITY_t entity, ref BODY.type_t bodytype)
        {
            BODY.type_t psBodyType;
            unsafe
            {
                // The entity is cast to a body tag with no class check, and the kernel's answer is
                // copied into the ref value.
                BODY.ask_type((PLMComponents.Parasolid.PK_.Unsafe.BODY_t)entity,
                                            &psBodyType);
            }
            bodytype = psBodyType;
        }

        /// <summary>
        /// This functionwill give the body type of the given parasolid entity.
        /// </summary>
        /// <param name="entity">Parasolid Entity(LargeArrayBodyid)</param>
        /// <returns>Body Type</returns>
        public static int GetBodyType(int entity)
        {
            BODY.type_t psBodyType;
            unsafe
            {
                BODY.ask_type((BODY_t)(ENTITY_t)entity
                            ,&psBodyType);
            }
            // The int is the enum's underlying value; GetBodyOfGivenType takes its own 1 to 4
            // codes instead.
            return (int)psBodyType;
        }
        #endregion

        #region TransformGeometry
        /// <summary>
        /// Copies the body and transforms the copy.
        /// </summary>
        /// <param name="output">Transformation matrix</param>
        /// <param name="PSbody">Parasolid Body ID</param>
        /// <param name="dTransTol">Transform Tolerance</param>
        /// <param name="transBody">Transformed body</param>
        public static void TransformBody(double[,] output, int PSbody, 
            double dTransTol, ref int transBody)
        {
            // transentity starts from the caller's transBody but receives the copy's tag, so the
            // incoming value of transBody is replaced either way.
            ENTITY_t transentity = new ENTITY_t(transBody);
            unsafe
            {
                // Copy the Body.
                ENTITY.copy((ENTITY_t)PSbody, &transentity);
            }
            TRANSF_sf_t transformSec;
            unsafe
            {
                // output is read as a 4 by 4 matrix, row first: output[r, c] goes to matrixIrJc,
                // for example output[0, 3] to matrixI0J3.
                transformSec.matrixI0J0 = output[0, 0];
                transformSec.matrixI0J1 = output[0, 1];
                transformSec.matrixI0J2 = output[0, 2];
                transformSec.matrixI0J3 = output[0, 3];
                transformSec.matrixI1J0 = output[1, 0];
                transformSec.matrixI1J1 = output[1, 1];
                transformSec.matrixI1J2 = output[1, 2];
                transformSec.matrixI1J3 = output[1, 3];
                transformSec.matrixI2J0 = output[2, 0];
                transformSec.matrixI2J1 = output[2, 1];
                transformSec.matrixI2J2 = output[2, 2];
                transformSec.matrixI2J3 = output[2, 3];
                transformSec.matrixI3J0 = output[3, 0];
                transformSec.matrixI3J1 = output[3, 1];
                transformSec.matrixI3J2 = output[3, 2];
                transformSec.matrixI3J3 = output[3, 3];
            }
            TRANSF_t transform;
            unsafe
            {
                ERROR.code_t errorCode = TRANSF.create(&transformSec, &transform);
                int transformable;
                // The copy is transformed, not PSbody, so the original body stays where it is; the
                // transformable count and the two null arguments are not used afterwards.
                errorCode = BODY.transform((BODY_t)transentity, transform, 
                    dTransTol, &transformable, null, null);
                // transBody receives the copy's tag on success and -1 otherwise.
                if (errorCode == ERROR.code_t.Okay)
                {
                    transBody = transentity.Value;
                    return;
                }
            }
            transBody = -1;
        }
        /// <summary>
        /// Transform the Geometry entity like point, Line etc.,
        /// </summary>
        /// <param name="dTransfMat">Transformation matrix</param>
        /// <param name="iPsGeom">Parasolid Geomety ID</param>
        /// <param name="dTransTol">Transform Tolerance</param>
        /// <param name="transGeom">Transformed geometry</param>
        public static bool TransformGeometry(double[,] dTransfMat, int iPsGeom, 
            double dTransTol, ref int transGeom)
        {
            // A null matrix gives false before anything is copied; each later failure also returns
            // false.
            if (dTransfMat == null)
            {
                return false;
            }

            // Get the parasolid entity Geometry....
            ENTITY_t entity;
            PK_.Unsafe.ERROR.code_t iReturn = 0;
            unsafe
            {
                // The geometry is copied first, and only the copy is transformed, so iPsGeom
                // itself is left in place.
                iReturn = ENTITY.copy((ENTITY_t)iPsGeom, &entity);
            }
            if (iReturn != PK_.Unsafe.ERROR.code_t.Okay)
            {
                return false;
            }
            
            TRANSF_sf_t transformSec;

            unsafe
            {
                // Uses the same row-first mapping as TransformBody: dTransfMat[r, c] becomes
                // matrixIrJc.
                transformSec.matrixI0J0 = dTransfMat[0, 0];
                transformSec.matrixI0J1 = dTransfMat[0, 1];
                transformSec.matrixI0J2 = dTransfMat[0, 2];
                transformSec.matrixI0J3 = dTransfMat[0, 3];
                transformSec.matrixI1J0 = dTransfMat[1, 0];
                transformSec.matrixI1J1 = dTransfMat[1, 1];
                transformSec.matrixI1J2 = dTransfMat[1, 2];
                transformSec.matrixI1J3 = dTransfMat[1, 3];
                transformSec.matrixI2J0 = dTransfMat[2, 0];
                transformSec.matrixI2J1 = dTransfMat[2, 1];
                transformSec.matrixI2J2 = dTransfMat[2, 2];
                transformSec.matrixI2J3 = dTransfMat[2, 3];
                transformSec.matrixI3J0 = dTransfMat[3, 0];
                transformSec.matrixI3J1 = dTransfMat[3, 1];
                transformSec.matrixI3J2 = dTransfMat[3, 2];
                transformSec.matrixI3J3 = dTransfMat[3, 3];
            }

            TRANSF_t transform;

            unsafe
            {
                iReturn = TRANSF.create(&transformSec, &transform);
            }
            if (iReturn != ERROR.code_t.Okay)
            {
                return false;
            }

            LOGICAL_t transformable;

            GEOM_t trans;

            unsafe
            {
                // GEOM.transform writes its result to trans, which can differ from the copied tag;
                // that result is what the caller receives.
                iReturn = GEOM.transform((GEOM_t)entity, transform,
                    dTransTol, &trans, &transformable);
            }
            if (iReturn != PK_.Unsafe.ERROR.code_t.Okay)
            {
                return false;
            }

            // transGeom is written before the sign test, so a non-positive tag still reaches the
            // caller along with false.
            transGeom = (int)trans;

            if((int)trans <= 0)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region BodyGetVertices
        /// <summary>
        /// This method gets the Vertices from the Body
        /// </summary>
        /// <param name="temp">BodyID</param>
        /// <param name="n_vertex">VertexCount</param>
        /// <param name="Vertices">VerticesID</param>
        public static void BodyGetVertices(int temp, ref int n_vertex, ref List<int> Vertices)
        {
            int count;
            unsafe
            {
                VERTEX_t* vertices;

                // Vertex tags are appended to the caller's list, which is not cleared first, while
                // n_vertex is set to this body's count only. With a list already holding 2 tags
                // and a body of 8 vertices, the list ends with 10 entries and n_vertex is 8.
                BODY.ask_vertices((BODY_t)temp, &count, &vertices);

                for (int i = 0; i < count; i++)
                {
                    Vertices.Add((int)vertices[i]);
                }
            }

            n_vertex = count;
        }
        #endregion

        #region GetEntityColor
        /// <summary>
        /// This function Gets the Entity Color of the selected bodytag
        /// </summary>
        /// <param name="bodytag">Body whose colour is required</param>
        /// <param name="EntityColour">Colour of the body</param>
        /// <returns>true if a valid colour attribute was found</returns>
        public static unsafe bool GetEntityColor(int bodytag, ref Color EntityColour)
        {
            // GetColourAttributeDefinition is called before colourAttdef is read by
            // ask_first_attrib.
            GetColourAttributeDefinition();
            //Getting the color attribute for the body
            ATTRIB_t attrib;
            unsafe
            {
                // Only the first attribute of that definition on the entity is read.
                ENTITY.ask_first_attrib((ENTITY_t)bodytag, colourAttdef, &attrib);
            }

            //if body color attribute is there then convert the values to a color
            if ((int)attrib != (int)ENTITY_t.@null)
            {
                int num_reals;
                double* reals;
                unsafe
                {
                    // The doubles at field index 0 are read as red, green and blue in reals[0] to
                    // reals[2].
                    ATTRIB.ask_doubles(attrib, 0, &num_reals, &reals);
                }

                //Convert the color attributes to integer format
                int red = (int)(reals[0]*255);
                // Each component is scaled by 255 and truncated, so 0.5 gives 127 and 1.0 gives
                // 255.
                int green = (int)(reals[1]*255);
                int blue = (int)(reals[2]*255);

                // Any negative component gives the fallback yellow and false, after the kernel
                // array is freed.
                if(red < 0 || blue < 0 || green < 0)
                {
                    // Yellow
                    EntityColour = Color.FromArgb(255, 192, 192, 0);
                    unsafe
                    {
                        MEMORY.free(reals);
                    }
                    return false;
                }

                //creating the color from all color values
                EntityColour = Color.FromArgb(255, red, green, blue);
                unsafe
                {
                    // reals is freed on this path too, once the colour has been built from it.
                    MEMORY.free(reals);
                }
                return true;
            }
            else
            {
                // Yellow
                EntityColour = Color.FromArgb(255, 192, 192, 00);
            }
            // A missing attribute also yields yellow and false, so false means the colour came
            // from the fallback rather than from the entity.
            return false;
        }
        #endregion
    }
}
