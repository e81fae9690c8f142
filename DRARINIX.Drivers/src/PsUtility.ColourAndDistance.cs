/*
 * Reads and writes colour and transparency attributes on Parasolid entities and removes them. It
 * also wraps Parasolid calls for body simplification, combining and uniting bodies, distances,
 * vector tests, cone radii, mass properties, face area, pick projection and bounding boxes. Colour
 * is kept as three doubles in the 0–1 range and converted to and from 0–255 System.Drawing.Color
 * channels, while transparency is kept as one double. Each attribute method first makes sure its
 * attribute definition tag is loaded, because ENTITY.ask_first_attrib needs that tag. The
 * transparency definition is cached in a static field after the first successful lookup and shared
 * by every transparency method.
 */
using System;
using System.Collections.Generic;

using PLMComponents.Parasolid.PK_.Unsafe;

namespace DRARINIX.Drivers
{
    public static unsafe partial class PsUtility
    {
        /// <summary>
        /// Get the color of a body tag as System.Drwaring.Color
        /// </summary>
        /// <param name="bodytag">Parasolid body Tag</param>
        /// <param name="EntityColour">Color of the body as System.Drawing.Color</param>
        /// <returns>Whether the color was retrieved successfully or not</returns>
        public static bool GetBodyColor(int bodytag, ref System.Drawing.Color EntityColour)
        {
            // Only the first colour attribute of the body is read, and its definition tag comes
            // from GetColourAttributeDefinition2.
            ATTRIB_t attrib;
            ENTITY.ask_first_attrib((ENTITY_t)bodytag, GetColourAttributeDefinition2(), out attrib);

            if (attrib != ENTITY_t.@null)
            {
                int n;
                double* vs;

                // The first three doubles are taken as red, green and blue in the 0–1 range and
                // scaled by 255. Convert.ToInt32 rounds half to even, so 0.5 gives 127.5 and then
                // 128. The buffer from ask_doubles is released with MEMORY.free on both branches
                // below.
                ATTRIB.ask_doubles(attrib, 0, out n, out vs);
                int R = Convert.ToInt32(*vs * 255);
                int G = Convert.ToInt32(*(vs + 1) * 255);
                int B = Convert.ToInt32(*(vs + 2) * 255);
                // Any negative channel is treated as an unset colour: the output gets the fallback
                // opaque colour (192, 192, 0) and the method reports failure.
                if (R < 0 || G < 0 || B < 0)
                {
                    EntityColour = new System.Drawing.Color();
                    EntityColour = System.Drawing.Color.FromArgb(255, 192, 192, 0);
                    MEMORY.free(vs);
                    return false;
                }
                else
                {
                    EntityColour = System.Drawing.Color.FromArgb(255, R, G, B);
                    MEMORY.free(vs);
                    return true;
                }
            }
            else
            {
                // Without a colour attribute the same fallback colour is returned with false, so
                // callers can draw with EntityColour whatever the result.
                EntityColour = new System.Drawing.Color();
                EntityColour = System.Drawing.Color.FromArgb(255, 192, 192, 0);
                return false;
            }
        }

        /// <summary>
        /// Sets the color of a Parasolid body
        /// </summary>
        /// <param name="bodytag">Parasolid Body Tag</param>
        /// <param name="EntityColour">Color as System.Drawing.Color</param>
        /// <returns>Whether the color was set successfully or not</returns>
        public static bool SetEntityColor(int bodytag, System.Drawing.Color EntityColour)
        {
            // Loads the colour definition into colourAttdef before the lookup below uses it.
            GetColourAttributeDefinition();
            ATTRIB_t attrib;
            ENTITY.ask_first_attrib((ENTITY_t)bodytag, colourAttdef, out attrib);

            // Each 0–255 channel becomes a fraction, so 255 gives 1.0 and 128 gives about 0.502.
            // The alpha channel is not stored.
            double R = EntityColour.R / 255.00;
            double G = EntityColour.G / 255.00;
            double B = EntityColour.B / 255.00;

            double[] attrib_value = { R, G, B };

            // An existing colour attribute is overwritten in place. Otherwise an empty one is
            // created on the entity and then filled. The method returns true whichever path runs.
            if (attrib != ENTITY_t.@null)
            {
                ATTRIB.set_doubles(attrib, 0, 3, attrib_value);
            }
            else
            {
                ATTRIB.create_empty((ENTITY_t)bodytag, colourAttdef, out attrib);

                ATTRIB.set_doubles(attrib, 0, 3, attrib_value);
            }
            attrib_value = null;
            return true;

        }
        /// <summary>
        /// Stores one double as the transparency of the entity. It reuses the first existing
        /// transparency attribute or creates an empty one first. The value is stored as given, with
        /// no range check, and the method always returns true.
        /// </summary>
        public static bool SetFaceTransparency(int faceTag, double transparencyValue)
        {
            GetTransparencyAttributeDefinition();
            ATTRIB_t attrib;
            ENTITY.ask_first_attrib((ENTITY_t)faceTag, m_TransparencyAttribDef, out attrib);

            double[] attrib_value = { transparencyValue };

            if (attrib != ENTITY_t.@null)
            {
                ATTRIB.set_doubles(attrib, 0, 1, attrib_value);
            }
            else
            {
                ATTRIB.create_empty((ENTITY_t)faceTag, m_TransparencyAttribDef, out attrib);

                ATTRIB.set_doubles(attrib, 0, 1, attrib_value);
            }
            return true;

        }
        /// <summary>
        /// Function to Get Transparency AtributeDefinition
        /// </summary>
        public static void GetTransparencyAttributeDefinition()
        {
            // att_def starts as the null tag, so a failed ATTDEF.find leaves the cache null and
            // the next call searches again.
            ATTDEF_t att_def = ENTITY_t.@null;
            // Once a definition has been found, later calls return at once and every transparency
            // method shares the cached tag.
            if (m_TransparencyAttribDef != ENTITY_t.@null)//if already stored return
            {
                return;
            }
            if (m_TransparencyAttribDef == ENTITY_t.@null)
            {
                string m_TransparencyGuid = "SDL/TYSA_TRANSLUCENCY";
                // The definition name is turned into bytes and pinned with fixed, so ATTDEF.find
                // gets a stable native pointer for the duration of the call.
                byte[] ca = StringToByteArray(m_TransparencyGuid);

                fixed (byte* cstr = ca)
                {
                    ATTDEF.find((void*)cstr, out att_def);
                }


            }

            m_TransparencyAttribDef = att_def;
        }

        /// <summary>
        /// Function to get Transparency value
        /// </summary>
        public static bool GetTransparencyValue(int entityTag, ref double dTransparencyValue)
        {
            GetTransparencyAttributeDefinition();
            ATTRIB_t attrib;
            ENTITY.ask_first_attrib((ENTITY_t)entityTag, m_TransparencyAttribDef, out attrib);

            if (attrib != ENTITY_t.@null)
            {
                int n;
                double* vs;

                // Only the first stored double is read, and the native buffer is freed on both
                // branches.
                ATTRIB.ask_doubles(attrib, 0, out n, out vs);

                // The value is written to the ref argument before the sign check, so a negative
                // stored value still reaches the caller even though false is returned.
                dTransparencyValue = *vs;
                if (dTransparencyValue < 0)
                {
                    MEMORY.free(vs);
                    return false;
                }
                else
                {
                    MEMORY.free(vs);
                    return true;
                }
            }
            else
                return false;
        }

        /// <summary>
        ///  Function to remove Transparency from an entity
        /// </summary>
        public static bool RemoveTransparency(int entityTag)
        {
            GetTransparencyAttributeDefinition();
            ATTRIB_t attrib;
            ENTITY.ask_first_attrib((ENTITY_t)entityTag, m_TransparencyAttribDef, out attrib);

            // An entity without a transparency attribute has nothing to remove, so this counts as
            // success.
            if (attrib == ENTITY_t.@null)
            {
                return true;
            }
            else
            {
                // The attribute definition tag, not the attribute tag, is passed to
                // DeleteAttributeFromEntity, and its result decides the return value.
                if (DeleteAttributeFromEntity(entityTag, (int)m_TransparencyAttribDef))
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Function to remove Color from an entity
        /// </summary>
        public static bool RemoveColor(int entityTag)
        {
            GetColourAttributeDefinition();
            ATTRIB_t attrib;
            ENTITY.ask_first_attrib((ENTITY_t)entityTag, colourAttdef, out attrib);

            // As with transparency removal, a missing colour attribute counts as success.
            // Otherwise DeleteAttributeFromEntity is given the colour definition tag.
            if (attrib == ENTITY_t.@null)
            {
                return true;
            }
            else
            {
                if (DeleteAttributeFromEntity(entityTag, (int)colourAttdef))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Function to simplify body
        /// </summary>
        public static bool SimplifyBody(int bodytag)
        {
            // Runs three steps in order: geometry simplification, geometry sharing, then removal
            // of redundant topology. err is overwritten by each call, so only the code from
            // TOPOL.delete_redundant decides whether true or false is returned.
            ERROR.code_t err = 0;

            int no_new_geoms = 0;

            err = 
            BODY.simplify_geom((BODY_t)bodytag, LOGICAL_t.@true, out no_new_geoms, null);

            // no_new_geoms is reused as the output of both calls and is not read afterwards.
            err = BODY.share_geom((BODY_t)bodytag, LOGICAL_t.@false, out no_new_geoms);

            err = TOPOL.delete_redundant((TOPOL_t)bodytag);

            if (err != 0)
                return false;

            return true;

        }
        /// <summary>
        /// Function to combine the input parasolid bodies list in to a Single body
        /// </summary>
        public static int CombineBodies(List<int> Bodies)
        {
            // An empty list yields tag 0. Otherwise the first body is the target and its tag is
            // returned.
            if (Bodies.Count == 0)
                return 0;
            int NoOfRegions = 0;
            BODY_t MainBody = (BODY_t)Bodies[0];
            REGION_t* Regions;
            REGION_t SolidRegion = (REGION_t)0;
            // Scans the target's regions and keeps the last one for which REGION.is_solid reports
            // false. If every region is solid, SolidRegion stays the tag 0 it started with.
            BODY.ask_regions(MainBody, out NoOfRegions, out Regions);
            for (int i = 0; i < NoOfRegions; i++)
            {
                LOGICAL_t IsSolid;
                REGION.is_solid(Regions[i], out IsSolid);
                if (IsSolid == LOGICAL_t.@false)
                    SolidRegion = Regions[i];
            }

            // Each remaining body, from index 1 on, is passed to REGION.combine_bodies with the
            // chosen region. With three bodies, the second and third go into the first body's
            // region. The return codes of these calls are not checked.
            for (int i = 1; i < Bodies.Count; i++)
            {
                BODY_t Body = (BODY_t)Bodies[i];
                REGION.combine_bodies(SolidRegion, Body);

            }
            return MainBody.Value;
        }
        /// <summary>
        /// Function to combine the input parasolid bodies list in to a Single body
        /// </summary>
        public static int UniteBodies(List<int> Bodies)
        {
            // An empty list yields 0. With one body the tool array is empty and the boolean is
            // called with zero tools.
            if (Bodies.Count == 0)
                return 0;
            BODY_t MainBody = (BODY_t)Bodies[0];
            // Bodies from index 1 on become the tool bodies. For a list of four, NoBodyTagstoUnite
            // is 3 and BodyTagstoUnite holds Bodies[1], Bodies[2] and Bodies[3].
            int NoBodyTagstoUnite = Bodies.Count - 1;
            BODY_t[] BodyTagstoUnite = new BODY_t[NoBodyTagstoUnite];
            for (int i = 0; i < NoBodyTagstoUnite; i++)
            {
                BodyTagstoUnite[i] = (BODY_t)Bodies[i + 1];
            }

            // Options start from the library defaults, then ask for a unite and allow disjoint
            // results, so tools that do not touch the target may still be united with it.
            BODY.boolean_o_t options = new BODY.boolean_o_t(true);
            options.function = boolean_function_t.BOOLEAN_UNITE_2;
            options.allow_disjoint = LOGICAL_t.@true;

            TOPOL.track_r_t track_r = new TOPOL.track_r_t();

            boolean_r_t boolean_r = new boolean_r_t();

            // The error code, tracking and boolean result are not read, and the method returns the
            // target's tag in every case.
            BODY.boolean_2(MainBody, NoBodyTagstoUnite, BodyTagstoUnite, options, out track_r, out boolean_r);

            return MainBody.Value;
        }

        /// <summary>
        /// Function to Check for valid entity
        /// </summary>
        /// <param name="PsEnty">Entity tag which needs to be checked.</param>
        /// <returns></returns>
        public static bool IsValidEnty(int PsEnty)
        {
            // Tag 0 is rejected without calling Parasolid. Any other value is checked with
            // ENTITY.is, and the answer is returned.
            if (PsEnty == 0)
                return false;
            LOGICAL_t IsEnyt = LOGICAL_t.@false;
            ENTITY.@is(PsEnty, out IsEnyt);

            if (IsEnyt == LOGICAL_t.@false)
                return false;
            return true;



        }

        /// <summary>
        /// Distance between input 2 Parasolid entities(Topology /Geometry).
        /// </summary>
        /// <returns>return the distance</returns>
        public static bool FindDistanceBetween(ENTITY_t FirstEntity,ENTITY_t SecondEntity,ref double Distance)
        {
            ERROR.code_t code=ERROR.code_t.NONE ;
           
              LOGICAL_t IsFirstEnttyGeom;
              LOGICAL_t IsSecondEnttyGeom;
              // Each input is classed as geometry or not. The two flags pick one of the three
              // range calls below, and each call fills range_result_type and range_2 the same way.
              ENTITY.is_geom(FirstEntity, out IsFirstEnttyGeom);
              ENTITY.is_geom(SecondEntity, out IsSecondEnttyGeom);
             range_result_t range_result_type;
             range_2_r_t range_2;

              // The geometry range function is used only when both inputs are geometry. A mix of
              // topology and geometry goes through TOPOL.range_geom, and topology on both sides
              // goes through TOPOL.range.
              if (IsFirstEnttyGeom && IsSecondEnttyGeom)
              {
                    GEOM.range_o_t range_options = new GEOM.range_o_t(true);
                   
                    code = GEOM.range((GEOM_t)FirstEntity, (GEOM_t)SecondEntity, range_options, out range_result_type, out range_2);
              }
              else if (IsFirstEnttyGeom || IsSecondEnttyGeom)
              {
                  TOPOL.range_geom_o_t range_options = new TOPOL.range_geom_o_t(true);

                  // TOPOL.range_geom takes the topology first and the geometry second, so the
                  // arguments are swapped when the first input is the geometry. Distance is
                  // symmetric, so the swap does not change the result.
                  if (IsSecondEnttyGeom == LOGICAL_t.@true)
                      code = TOPOL.range_geom((TOPOL_t)FirstEntity, (GEOM_t)SecondEntity, range_options, out range_result_type, out range_2);
                  else
                      code = TOPOL.range_geom((TOPOL_t)SecondEntity, (GEOM_t)FirstEntity, range_options, out range_result_type, out range_2);
              }
              else
              {
                  TOPOL.range_o_t range_options = new TOPOL.range_o_t(true);

                  code = TOPOL.range((TOPOL_t)FirstEntity, (TOPOL_t)SecondEntity, range_options, out range_result_type, out range_2);
              }

              // Only a successful call that reports a distance result counts. Any other outcome
              // sets Distance to 0 and returns false, so 0 with true means the entities are at
              // zero distance.
              if (code == ERROR.code_t.NONE && range_result_type == range_result_t.DISTANCE_RESULT)
              {
                  Distance = range_2.distance;
                  return true;
              }
              else
              {
                  Distance = 0;
                  return false;
              }
             
        }
        /// <summary>
        /// Measures the distance from a position to a topological entity. It also reports the
        /// nearest point and the entity and sub-entity tags at that point.
        /// </summary>
        public static bool FindDistBtwnPosTopl(double[] Pos,ENTITY_t Topology, ref double Distance, ref MathUtil.EsPoint posOnEntity, ref int entity, ref int subEntity)
        {
            VECTOR_t PosVect = new VECTOR_t(Pos);
            TOPOL.range_vector_o_t Options = new TOPOL.range_vector_o_t(true);
            range_result_t ranResult;
            range_1_r_t ranVectorOut;

            // The position is passed as a vector to TOPOL.range_vector with default options.
            ERROR.code_t result  = TOPOL.range_vector((TOPOL_t)(Topology), PosVect, Options, out ranResult, out ranVectorOut);
            if (result == ERROR.code_t.NONE && ranResult == range_result_t.DISTANCE_RESULT)
            {
                Distance = ranVectorOut.distance;
                // The nearest point is copied only when the coordinate pointer is non-null.
                // Otherwise posOnEntity keeps what the caller passed in, while entity and
                // subEntity are still written.
                double* p = ranVectorOut.end.vector.coord;
                if ((IntPtr)p != IntPtr.Zero)
                {
                    posOnEntity.X = p[0];
                    posOnEntity.Y = p[1];
                    posOnEntity.Z = p[2];
                }
                entity = (int)ranVectorOut.end.entity;
                subEntity = (int)ranVectorOut.end.sub_entity;
                return true;
            }
            else
            {
                // On failure only Distance is reset, and posOnEntity, entity and subEntity keep
                // the caller's values.
                Distance = 0;
                return false;
            }
            
        }
        /// <summary>
        /// Returns the smallest distance from a position to any entity in the array through one
        /// TOPOL.range_array_vector call, passing the array length as the entity count. The nearest
        /// point and entity are not returned.
        /// </summary>
        public static bool FindDistBtwnPosToplArray(TOPOL_t[] Topologyarr, double[] Pos, ref double Distance)
        {
            bool distval = false;
            VECTOR_t PosVect = new VECTOR_t(Pos);
            TOPOL.range_array_vector_o_t Options = new TOPOL.range_array_vector_o_t(true);
            range_result_t ranResult;
            range_1_r_t ranVectorOut;
            ERROR.code_t result = TOPOL.range_array_vector(Topologyarr.Length, Topologyarr, PosVect, Options, out ranResult, out ranVectorOut);
            if (result == ERROR.code_t.NONE && ranResult == range_result_t.DISTANCE_RESULT)
            {
                Distance = ranVectorOut.distance;
                distval = true;
            }
            else
            {
                Distance = 0;
                distval = false;
            }
            return distval;
        }
        /// <summary>
        /// Tests for a right angle with a tolerance scaled by the vector lengths, so the result
        /// does not depend on how long the inputs are.
        /// </summary>
        public static bool AreVectorsPerpendicular(double[] dirx, double[] diry)
        {
            VECTOR_t psDirx = new VECTOR_t(dirx);
            VECTOR_t psDiry = new VECTOR_t(diry);

            // The dot product is taken in double precision and compared with the 1e-8 tolerance
            // scaled by the product of the vector lengths.
            double Dotproduct = psDirx.coord[0] * psDiry.coord[0] + psDirx.coord[1] * psDiry.coord[1] + psDirx.coord[2] * psDiry.coord[2];
            double LengthScale = System.Math.Sqrt((psDirx.coord[0] * psDirx.coord[0] + psDirx.coord[1] * psDirx.coord[1] + psDirx.coord[2] * psDirx.coord[2]) * (psDiry.coord[0] * psDiry.coord[0] + psDiry.coord[1] * psDiry.coord[1] + psDiry.coord[2] * psDiry.coord[2]));
            
            // For example, (1,0,0) and (1e-9,1,0) give a dot product of 1e-9 and a length scale of
            // about 1, so 1e-9 ≤ 1e-8 holds and the result is true. (1,0,0) and (0.1,1,0) give 0.1
            // and fail. A zero vector gives 0 ≤ 0 and is reported perpendicular.
            if (System.Math.Abs(Dotproduct) <= 1e-8 * LengthScale)
                return true;
            else
                return false;
        }
         /// <summary>
         /// Copies the first three components of each array into Parasolid vectors and lets
         /// VECTOR.is_parallel decide, so elements past index 2 are ignored.
         /// </summary>
         public static bool IsParallel(double[] Vect1, double[] Vect2)
        {
            VECTOR_t VedctFirst = new VECTOR_t();
              VedctFirst.coord[0]=Vect1[0];
              VedctFirst.coord[1]=Vect1[1];
              VedctFirst.coord[2]=Vect1[2];
            VECTOR_t VedctSecond = new VECTOR_t();
              VedctSecond.coord[0]=Vect2[0];
              VedctSecond.coord[1]=Vect2[1];
              VedctSecond.coord[2]=Vect2[2];
            LOGICAL_t IsParallel = LOGICAL_t.@false;
            VECTOR.is_parallel(VedctFirst, VedctSecond, out IsParallel);
            if (IsParallel == LOGICAL_t.@true)
                return true;
            return false;
        }
         /// <summary>
         /// Asks VECTOR.perpendicular for a vector perpendicular to Vect1, with Vect2 as the second
         /// input. The result goes into the first three elements of PerPVect, which the caller must
         /// allocate with at least three elements.
         /// </summary>
         public static bool GetPerpenVector(double[] Vect1, double[] Vect2, ref double[] PerPVect)
         {
             VECTOR1_t VedctFirst = new VECTOR1_t();
             VedctFirst.coord[0] = Vect1[0];
             VedctFirst.coord[1] = Vect1[1];
             VedctFirst.coord[2] = Vect1[2];
             VECTOR1_t VedctPerp;
             VECTOR_t VedctSecond = new VECTOR_t();
             VedctSecond.coord[0] = Vect2[0];
             VedctSecond.coord[1] = Vect2[1];
             VedctSecond.coord[2] = Vect2[2];
           
             ERROR.code_t ErrorCode = VECTOR.perpendicular(VedctFirst, VedctSecond, out VedctPerp);
             // When the call reports PARALLEL, it is repeated with a zero second vector. PerPVect
             // is written only if that retry succeeds. Any other error returns false without
             // touching PerPVect.
             if (ErrorCode == ERROR.code_t.PARALLEL)
             {
                  VedctSecond = new VECTOR_t();
                  VedctSecond.coord[0] = 0.0;
                  VedctSecond.coord[1] = 0.0;
                  VedctSecond.coord[2] = 0.0;
                  ERROR.code_t secErrorCode = VECTOR.perpendicular(VedctFirst, VedctSecond, out VedctPerp);
                  if (secErrorCode == ERROR.code_t.NONE)
                  {
                      PerPVect[0] = VedctPerp.coord[0];
                      PerPVect[1] = VedctPerp.coord[1];
                      PerPVect[2] = VedctPerp.coord[2];

                  }
                  else
                      return false;

             }
             else if (ErrorCode == ERROR.code_t.NONE)
             {
                 PerPVect[0] = VedctPerp.coord[0];
                 PerPVect[1] = VedctPerp.coord[1];
                 PerPVect[2] = VedctPerp.coord[2];
             }
             else
                 return false;

             return true;
            
         }
        /// <summary>
        /// Makes isoparameter curves of the face's surface at two uv-box entries and reads the
        /// radius of each curve that is a circle.
        /// </summary>
        public static void GetMinMaxRadiusofCone(FACE_t face, ref double Min_Radius, ref double Max_Radius)
        {
             UVBOX_t Surf_Uvbox = new UVBOX_t();
            FACE.find_uvbox(face, out Surf_Uvbox);
            SURF_t surf;
            CURVE_t curve1, curve2 = (CURVE_t)0;
            FACE.ask_surf(face, out surf);
            // First tries curves from make_curve_u_isoparam at uv-box entries 0 and 2.
            double vParam = Surf_Uvbox.param[0];
            SURF.make_curve_u_isoparam(surf, vParam, out curve1);

           CLASS_t class_Type1;
            
           ENTITY.ask_class((ENTITY_t)curve1, out class_Type1);
           CIRCLE_sf_t Circle_info1, Circle_info2;
           // Radii start at 0, so any curve that is not a circle contributes 0. If only the first
           // curve is a circle with radius 5, Min_Radius becomes 0 and Max_Radius 5.
           double Radius1 = 0.0, Radius2 = 0.0;

           if (class_Type1 == CLASS_t.CIRCLE)
           {
               CIRCLE.ask((CIRCLE_t)curve1, out Circle_info1);
               Radius1 = Circle_info1.radius;

               vParam = Surf_Uvbox.param[2];
               SURF.make_curve_u_isoparam(surf, vParam, out curve2);
               ENTITY.ask_class((ENTITY_t)curve2, out class_Type1);
               if (class_Type1 == CLASS_t.CIRCLE)
               {
                   CIRCLE.ask((CIRCLE_t)curve2, out Circle_info2);
                   Radius2 = Circle_info2.radius;
               }
           }
           else
           {
               // If the first curve was not a circle, curves from make_curve_v_isoparam at entries
               // 3 and 1 are tried instead.
               vParam = Surf_Uvbox.param[3];
               SURF.make_curve_v_isoparam(surf, vParam, out curve1);
               ENTITY.ask_class((ENTITY_t)curve1, out class_Type1);
               if (class_Type1 == CLASS_t.CIRCLE)
               {

                   CIRCLE.ask((CIRCLE_t)curve1, out Circle_info1);
                   Radius1 = Circle_info1.radius;

                   vParam = Surf_Uvbox.param[1];
                   SURF.make_curve_v_isoparam(surf, vParam, out curve2);
                   ENTITY.ask_class((ENTITY_t)curve2, out class_Type1);
                   if (class_Type1 == CLASS_t.CIRCLE)
                   {
                       CIRCLE.ask((CIRCLE_t)curve2, out Circle_info2);
                       Radius2 = Circle_info2.radius;
                   }
               }
           }
           // Orders the two radii, so 5 and 2 give Min_Radius 2 and Max_Radius 5. Equal radii take
           // the else branch and set both outputs to the same value.
           if (Radius1 < Radius2)
           {
               Min_Radius = Radius1;
               Max_Radius = Radius2;
           }
           else
           {
               Min_Radius = Radius2;
               Max_Radius = Radius1;
           }
        }
       
        /// <summary>
        /// Evaluates mass properties for n_topols entities, but the class of the first entity
        /// decides whether to evaluate at all. The output arrays are passed straight to
        /// TOPOL.eval_mass_props, so the caller sizes them.
        /// </summary>
        public static bool GetTopologicalBodyProperties(int n_topols, TOPOL_t[] topols, ref double[] amount,
            ref double[] mass, ref double[] c_of_g, ref double[] m_of_i, ref double[] periphery,
            ref CLASS_t class_type)
        {
            // A first tag of 0 returns false with nothing written.
            if ((int)topols[0] != 0)
            {
                CLASS_t c_class = 0;
                ERROR.code_t ret_code = ENTITY.ask_class((ENTITY_t)topols[0], out c_class);
                // class_type is reported even when no mass properties are computed.
                class_type = c_class;

                bool is_point_body = false;

                if (c_class == CLASS_t.BODY)
                {
                    is_point_body = IsPointBody((int)topols[0]);
                }

                TOPOL.eval_mass_props_o_t options = new TOPOL.eval_mass_props_o_t(true);

                // Point bodies and entities of class TRANSPOINT skip the evaluation and still
                // return true, leaving the output arrays untouched. Only a failing evaluation
                // returns false, and it is called with accuracy 0.0 and default options.
                if (is_point_body == false && c_class != CLASS_t.TRANSPOINT)
                {
                    ret_code = TOPOL.eval_mass_props(n_topols, topols, 0.0,
                        options, amount, mass, c_of_g, m_of_i, periphery);

                    if (ret_code != ERROR.code_t.NONE)
                        return false;
                }
                return true;
            }
            return false;
        }
        public static bool FaceGetArea(int face, ref double dFaceArea)
        {
            // Non-faces return false before any evaluation, leaving dFaceArea unchanged.
            bool ret = IsFace(face);
            if (ret == false)
                return false;
            //if its a face take the area
           TOPOL_t[] topology = new TOPOL_t[1];topology[0]=(TOPOL_t)face;

            // With the mass option set to volume_c1, only amount[0] is read afterwards and taken
            // as the area of the single face. The evaluation is called with an accuracy of 1e-8.
            TOPOL.eval_mass_props_o_t options =new  TOPOL.eval_mass_props_o_t(true);options.mass=mass_t.volume_c1;

            double[] amount = new double[1];
           double[] m_of_i = new double[1];
          double[] c_of_g = new double[1];
           double[] mass = new double[1];
            double[] periphery = new double[1];

            ERROR.code_t err = (ERROR.code_t)0;

           err=
            TOPOL.eval_mass_props(1, topology, 0.00000001, options,amount, mass, c_of_g, m_of_i, periphery);

            // dFaceArea is written only when the evaluation returns code 0. The same code then
            // decides the return value, so on failure the caller's value stays as it was.
            if (err == (ERROR.code_t)0)
                dFaceArea = amount[0];

            topology = null;
            c_of_g = null;
            m_of_i = null;
            mass = null;
            periphery = null;

            amount = null;

            if (err != (ERROR.code_t)0 )
                return false;
            return true;
        }
        /// <summary>
        /// Function to get Pick position on an entity
        /// </summary>
        public static bool PickPositionOnEntity(double[] Point, int Entity, ref double[] ProjectedPoint)
        {
            // A temporary point geometry is made at Point so that TOPOL.range_geom can measure
            // from Entity to it. Any exception in the block runs SESSION.tidy and returns false.
            try
            {
                // Error holds the success flag and becomes true only when the range call returns a
                // distance result.
                bool Error = false;
                POINT_sf_t pointToBeConverted;
                pointToBeConverted = new POINT_sf_t();
                pointToBeConverted.position.coord[0] = Point[0];
                pointToBeConverted.position.coord[1] = Point[1];
                pointToBeConverted.position.coord[2] = Point[2];
                POINT_t outPoint;
                ERROR.code_t code; 
                code = POINT.create(pointToBeConverted, out outPoint);

                // If the point cannot be created, false is returned and there is nothing to
                // delete.
                if (code != ERROR.code_t.NONE)
                    return Error;
                TOPOL_t firstToplEnty = new TOPOL_t(Entity);
                TOPOL.range_geom_o_t rangeOpts = new TOPOL.range_geom_o_t(true);
                range_result_t rangeResType = 0;
                range_2_r_t rangeInfo = new range_2_r_t();
                code = TOPOL.range_geom(firstToplEnty, (GEOM_t)outPoint, rangeOpts,
                    out rangeResType, out rangeInfo);
                if (code == ERROR.code_t.NONE && rangeResType == range_result_t.DISTANCE_RESULT)
                {
                    // ProjectedPoint is filled from the nearest end on the entity, whether it lies
                    // on the entity itself or on one of its edges or vertices.
                    if ((int)rangeInfo.endsI0.entity != 0)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            ProjectedPoint[i] = rangeInfo.endsI0.vector.coord[i];
                        }
                    }
                    // True is returned here even when endsI0 had entity tag 0 and ProjectedPoint
                    // was left unchanged.
                    Error = true;
                }
                // The temporary point is deleted whether or not the range call succeeded, so it
                // does not stay in the session.
                DeleteEntity((int)outPoint);
                return Error;
            }
            catch
            {
                SESSION.tidy();
                return false;
            }
        }
      /// <summary>
      ///get Bounding box of multiple entities
      /// </summary>
      /// <param name="l_iSelEntities"></param>
      /// <returns></returns>
        public static DRARINIX.EnSuiteUIUtility.Box3D GetEntitiesBoundingBox(TOPOL_t[] l_iSelEntities)
        {
            // A null or empty array returns a default Box3D.
            DRARINIX.EnSuiteUIUtility.Box3D EnSuiteUIBoundingBox = new DRARINIX.EnSuiteUIUtility.Box3D();
            if (l_iSelEntities == null || l_iSelEntities.Length == 0)
                return EnSuiteUIBoundingBox;

            // Starts from the first entity's box and merges each further box with Box3D.Add, so
            // the result covers every entity. With one entity, the first box is returned as it is.
            EnSuiteUIBoundingBox = GetEntityBoundingBox(l_iSelEntities[0]);
            for (int iIndex = 1; iIndex < l_iSelEntities.Length; iIndex++)
            {
                DRARINIX.EnSuiteUIUtility.Box3D EnSuiteUIBoundingBox1 = new DRARINIX.EnSuiteUIUtility.Box3D();
                EnSuiteUIBoundingBox1 = GetEntityBoundingBox(l_iSelEntities[iIndex]);
                EnSuiteUIBoundingBox = DRARINIX.EnSuiteUIUtility.Box3D.Add(EnSuiteUIBoundingBox, EnSuiteUIBoundingBox1);
            }

            return EnSuiteUIBoundingBox;
        }
    }
}
