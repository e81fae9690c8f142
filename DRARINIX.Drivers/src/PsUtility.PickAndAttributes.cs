/*
 * Extends the static PsUtility helpers with thin wrappers over the Parasolid PK interface. The
 * wrappers read part files, pick vertices, edges and faces with a ray, and look up attribute
 * definitions by name. They also read and write single integer attribute values, build line,
 * circle and ellipse curves, and find the curve intersection nearest a curve's location. Native
 * results are requested through pointers and turned into managed types: ArrayLists,
 * HybridDictionaries, plain ints, or -1 and null when nothing was found. The one piece of shared
 * state is the cached colour definition in colourAttdef, filled by GetColourAttributeDefinition.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DRARINIX.DisplayUtility;
using PLMComponents.Parasolid.PK_.Unsafe;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace DRARINIX.Drivers
{
     public static partial class PsUtility
    {
         /// <summary>
         /// Marker class value that CurveGetType writes when the tag is invalid or the class query
         /// fails; callers compare against it to stop early.
         /// </summary>
         private const CLASS_t InvalidCurveClass = (CLASS_t)503;

         /// <summary>
         /// Chooses the format from the extension: only the four exact spellings .x_t, .xmt_txt,
         /// .X_T and .XMT_TXT give text, any other extension gives binary, and a name with no dot
         /// keeps the default options.
         /// </summary>
         private static unsafe ArrayList GetBodyIDs(String FileName)
         {
             var options = new PART.receive_o_t(true);

             string fName = FileName;
             int index = FileName.LastIndexOf('.');
             // Remove(0, index) keeps the last dot and what follows it; for "model.X_T", index is
             // 5 and the extension is ".X_T", which selects text.
             string extension = index >= 0 ? FileName.Remove(0, index) : string.Empty;

             if (extension.Length > 0)
             {
                 if (extension.Equals(".x_t") || extension.Equals(".xmt_txt") || extension.Equals(".X_T") || extension.Equals(".XMT_TXT"))
                     options.transmit_format = transmit_format_t.text;
                 else
                     options.transmit_format = transmit_format_t.binary;
             }

             int no_of_bodies = 0;
             PART_t* bodies;

             // A read failure is shown to the user but not returned; the method carries on and
             // builds the list from whatever count receive left, which starts at zero.
             var PK_ERROR_code = PART.receive(fName, &options, &no_of_bodies, &bodies);
             if (PK_ERROR_code != ERROR.code_t.no_errors)
             {
                 MessageBox.Show("Unable To Read Parasolid File");
             }

             var objArrayList = new ArrayList();
             for (int i = 0; i < no_of_bodies; i++)
             {
                 objArrayList.Add(bodies[i].Value);
             }

             // The tags are copied into the ArrayList as boxed ints before the array returned by
             // PART.receive is freed.
             MEMORY.free(bodies);
             return objArrayList;
         }

         /// <summary>
         /// Returns a dictionary from picked entity tag to intersection value. In pickfilter, bit 1
         /// admits vertices, bit 2 edges and bit 4 faces; bits 8 and 16 admit faces in single mode
         /// and every kind in IsSelctOther mode.
         /// </summary>
         public static unsafe HybridDictionary PickTopolgies(ArrayList ids, PickingRay pRay,int pickfilter,double tol,bool IsSelctOther)
         {
             // Copies the ray origin and direction from the picking ray into the PK axis
             // structure.
             var ray = new AXIS1_sf_t();
             ray.location = new VECTOR_t();
             ray.location.coord[0] = pRay.ptX;
             ray.location.coord[1] = pRay.ptY;
             ray.location.coord[2] = pRay.ptZ;
             ray.axis.coord[0] = pRay.dirX;
             ray.axis.coord[1] = pRay.dirY;
             ray.axis.coord[2] = pRay.dirZ;

             var pickoptions = new BODY.pick_topols_o_t(true);

             // Single mode keeps at most one hit of each kind, and IsSelctOther allows up to five
             // of each.
             if (!IsSelctOther)
             {
                 pickoptions.max_edges = 1;
                 pickoptions.max_vertices = 1;
                 pickoptions.max_faces = 1;
             }
             else
             {
                 pickoptions.max_faces = 5;
                 pickoptions.max_edges = 5;
                 pickoptions.max_vertices = 5;
             }

             // The tolerance limits only how far edges and vertices may lie from the ray.
             pickoptions.max_edge_dist = tol;
             pickoptions.max_vertex_dist = tol;
             pickoptions.ignore_back_faces = LOGICAL_t.@true;

             BODY.pick_topols_r_t r;
             // Each entry of ids must be a boxed int; unboxing any other type throws
             // InvalidCastException.
             var bodies = new PART_t[ids.Count];
             int i;
             for (i = 0; i < ids.Count; i++)
             {
                 bodies[i].Value = (int)ids[i];
             }

             // The closest method with back faces ignored gives the front-most hit; IsSelctOther
             // switches to every hit and includes back faces, so topology behind the first face is
             // reported too.
             if (!IsSelctOther)
             {
                 pickoptions.method = BODY.pick_method_t.closest;
             }
             else
             {
                 pickoptions.ignore_back_faces = LOGICAL_t.@false;
                 pickoptions.method = BODY.pick_method_t.all;
             }
             BODY.pick_topols(bodies.GetLength(0), bodies, null, &ray, &pickoptions, &r);
             var retVal = new HybridDictionary();
             if (!IsSelctOther)
             {

                 // GetFrontEntity gets the first chance to fill retVal; when it returns 1, that
                 // result is returned after the PK results are freed. Otherwise retVal is cleared
                 // and a fallback takes vertices first, then edges, then faces, adding only the
                 // first kind that has hits and passes the filter. With filter 3, one vertex hit
                 // and two edge hits give only the vertex.
                 if (GetFrontEntity(r, pickfilter, ref retVal) == 1)
                 {
                     BODY.pick_topols_r_f(&r);
                     bodies = null;
                     return retVal;
                 }
                 retVal.Clear();

                 if (r.n_vertices > 0 && ((pickfilter & 1) == 1))
                 {
                     for (int j = 0; j < r.n_vertices; j++)
                     {
                         retVal.Add(r.vertices[j].entity.Value, r.vertices[j].intersect);
                     }
                 }
                 else if (r.n_edges > 0 && ((pickfilter & 2) == 2))
                 {
                     for (int j = 0; j < r.n_edges; j++)
                     {
                         retVal.Add(r.edges[j].entity.Value, r.edges[j].intersect);
                     }
                 }
                 else if ((r.n_faces > 0) && ((pickfilter & 4) == 4 || (pickfilter & 8) == 8 || (pickfilter & 16) == 16))
                 {
                     for (int j = 0; j < r.n_faces; j++)
                     {
                         retVal.Add(r.faces[j].entity.Value, r.faces[j].intersect);
                     }
                 }
             }
             // In this mode each enabled kind is added on its own, so filter 7 can return
             // vertices, edges and faces together.
             if (IsSelctOther)
             {
                 if (r.n_vertices > 0 && ((pickfilter & 1) == 1))
                 {
                     for (int j = 0; j < r.n_vertices; j++)
                     {
                         retVal.Add(r.vertices[j].entity.Value, r.vertices[j].intersect);
                     }
                 }
                 if (r.n_edges > 0 && ((pickfilter & 2) == 2))
                 {
                     for (int j = 0; j < r.n_edges; j++)
                     {
                         retVal.Add(r.edges[j].entity.Value, r.edges[j].intersect);
                     }
                 }
                 if (r.n_faces > 0 && ((pickfilter & 4) == 4))
                 {
                     for (int j = 0; j < r.n_faces; j++)
                     {
                         // Faces are added only when the tag is not already a key, since
                         // HybridDictionary.Add throws on a duplicate key.
                         if (!retVal.Contains(r.faces[j].entity.Value))
                             retVal.Add(r.faces[j].entity.Value, r.faces[j].intersect);
                     }
                 }
                 // Bit 8 or 16 adds every picked vertex, edge and face whatever bits 1, 2 and 4
                 // say, skipping tags already present; filter 8 with two faces and one edge hit
                 // gives three entries.
                 if ((pickfilter & 8) == 8 || (pickfilter & 16) == 16)
                 {
                     for (int j = 0; j < r.n_vertices; j++)
                     {
                         if (!retVal.Contains(r.vertices[j].entity.Value))
                             retVal.Add(r.vertices[j].entity.Value, r.vertices[j].intersect);
                     }
                     for (int j = 0; j < r.n_edges; j++)
                     {
                         if (!retVal.Contains(r.edges[j].entity.Value))
                             retVal.Add(r.edges[j].entity.Value, r.edges[j].intersect);
                     }
                     for (int j = 0; j < r.n_faces; j++)
                     {
                         if (!retVal.Contains(r.faces[j].entity.Value))
                             retVal.Add(r.faces[j].entity.Value, r.faces[j].intersect);
                     }
                 }

             }


             bodies = null;
             // The native result arrays are freed only after every entry has been read into
             // retVal.
             BODY.pick_topols_r_f(&r);
             return retVal;
         }

         /// <summary>
         /// Narrows each UTF-16 char to its low byte, so only ASCII text keeps its value; the array
         /// has exactly one byte per character.
         /// </summary>
         private static byte[] StringToByteArray(string str)
         {

             char[] CArray = str.ToCharArray();
             byte[] BArray = new byte[CArray.Length];

             for (int i = 0; i < CArray.Length; i++)
                 BArray[i] = (byte)CArray[i];
             return BArray;

         }

         /// <summary>
         /// Cached colour attribute definition, holding the null tag until
         /// GetColourAttributeDefinition stores what the lookup returned.
         /// </summary>
         static ATTDEF_t colourAttdef = (ATTDEF_t)ENTITY_t.@null;

         static ATTDEF_t m_TransparencyAttribDef = (ATTDEF_t)ENTITY_t.@null;

         /// <summary>
         /// Looks up the "SDL/TYSA_COLOUR" definition and caches it; while the cache still holds
         /// the null tag, each later call repeats the lookup.
         /// </summary>
         public static unsafe void GetColourAttributeDefinition()
         {
             if ((int)colourAttdef == (int)ENTITY_t.@null)
             {
                 ATTDEF_t TYSA_COLOUR = (ATTDEF_t)ENTITY_t.@null;
                 string colourName = "SDL/TYSA_COLOUR";
                 byte[] colourAsciiName = StringToByteArray(colourName);

                 // fixed pins the byte array so the pointer stays valid for the whole native call.
                 fixed (byte* f = colourAsciiName)
                 {
                     ATTDEF.find(f, &TYSA_COLOUR);
                 }
                 colourAttdef = TYSA_COLOUR;

             }
         }

         /// <summary>
         /// Same lookup for "SDL/TYSA_COLOUR_2", but the result is not cached, so every call
         /// queries the session again.
         /// </summary>
         public static unsafe ATTDEF_t GetColourAttributeDefinition2()
         {
             ATTDEF_t TYSA_COLOUR = (ATTDEF_t)ENTITY_t.@null;
             string colourName = "SDL/TYSA_COLOUR_2";
             byte[] colourAsciiName = StringToByteArray(colourName);

             fixed (byte* f = colourAsciiName)
             {
                 ATTDEF.find(f, &TYSA_COLOUR);
             }
             return TYSA_COLOUR;
         }

         /// <summary>
         /// Returns the first integer of the first "__ESID" attribute on the entity, or -1 when
         /// there is no such attribute, the read fails or it holds no integers. A stored value of
         /// -1 therefore looks the same as a missing value.
         /// </summary>
         public static unsafe int GetESAttributeValue(int bodyid)
         {

             int n_attribs = 0;
             int n_ints = 0;

             var def = new ATTDEF_sf_t();
             var __ESID = GetAttributeDef(bodyid, "__ESID");

             var err = ATTDEF.ask((ATTDEF_t)__ESID, &def);


             ATTRIB_t* a;

             err = ENTITY.ask_attribs((ENTITY_t)bodyid, (ATTDEF_t)__ESID, &n_attribs, &a);
             if (n_attribs > 0)
             {
                 int* ints;
                 // Only field 0 of the first attribute is read, and only its first integer is
                 // returned.
                 err = ATTRIB.ask_ints(*a, 0, &n_ints, &ints);
                 if (err == ERROR.code_t.no_errors && n_ints > 0)
                 {
                     return *ints;
                 }
             }
             return -1;
         }

         /// <summary>
         /// Same read as GetESAttributeValue for a caller-given attribute name; the definition tag
         /// is also handed back through attdef so the caller can reuse it with SetAttributeDef or
         /// DeleteAttributeFromEntity.
         /// </summary>
         public static unsafe int GetESAttributeValueWithGiveName(int EntityID,string AttribName,out int attdef)
         {

             int n_attribs = 0;
             int n_ints = 0;

             
             attdef = GetAttributeDef(EntityID, AttribName);
             ATTDEF_sf_t def = new ATTDEF_sf_t();
             var err = ATTDEF.ask((ATTDEF_t)attdef,&def);


             ATTRIB_t* a;

             err = ENTITY.ask_attribs((ENTITY_t)EntityID, (ATTDEF_t)attdef, &n_attribs, &a);
             if (n_attribs > 0)
             {
                 int* ints;
                 err = ATTRIB.ask_ints(*a, 0, &n_ints, &ints);
                 if (err == ERROR.code_t.no_errors && n_ints > 0)
                 {
                     return *ints;
                 }
             }
             
             return -1;
         }

         /// <summary>
         /// Returns true whenever delete_attribs reports no error, including when no attribute was
         /// deleted.
         /// </summary>
         public static unsafe  bool DeleteAttributeFromEntity(int EntyId, int AttDef)
         {
             int n_deleted;
             var err = ENTITY.delete_attribs((ENTITY_t)EntyId, (ATTDEF_t)AttDef, &n_deleted);

             if (err != ERROR.code_t.no_errors)
                 return false;
             return true;
         }

         /// <summary>
         /// Stores one integer in field 0 of the entity's attribute of the given definition,
         /// creating an empty attribute first if the entity has none. A definition of 0 or a failed
         /// query returns without change, and the result of set_ints is not checked.
         /// </summary>
         public static unsafe void SetAttributeDef(int atr_def, int entityid, int atribvalue)
         {
             if (atr_def == 0)
             {
                 return;
             }

             ATTRIB_t newA = (ATTRIB_t)0;
             ATTRIB_t* existingA = null;
             var n_attr = 0;
             var def = new ATTDEF_t(atr_def);
             var errorcode = ENTITY.ask_attribs((ENTITY_t)entityid, def, &n_attr, &existingA);

             if (errorcode != ERROR.code_t.no_errors)
             {
                 return;
             }

             if (n_attr == 0)
             {
                 errorcode = ATTRIB.create_empty((ENTITY_t)entityid, (ATTDEF_t)atr_def, &newA);

                 if (errorcode != ERROR.code_t.no_errors)
                 {
                     MEMORY.free(existingA);
                     return;
                 }
             }
             else
             {
                 // When attributes already exist, only the first one is overwritten.
                 newA = *existingA;
             }
             MEMORY.free(existingA);
             errorcode = ATTRIB.set_ints(newA, 0, 1, &atribvalue);

         }

         /// <summary>
         /// Writes the new line tag, or -1 when either array is null or CreateLine yields a tag of
         /// zero or below.
         /// </summary>
         public static void CreateCurve(double[] LineLocation,double[] LineDirection,ref int CreatedCurve)
         {
             if (LineLocation != null && LineDirection != null)
             {
                 int lineID = 0;
                 CreateLine(LineLocation,LineDirection,ref lineID);
                 if (lineID > 0)
                 {
                     CreatedCurve = lineID;
                 }
                 else
                     CreatedCurve = -1;
             }
             else
                 CreatedCurve = -1;
         }

         /// <summary>
         /// Writes the circle tag or -1; note that CreateCircle receives the reference direction
         /// before the axis, the reverse of this method's parameter order.
         /// </summary>
         public static void CreateCurve(double[] CircleLocation, double[] CircleAxis, double[] CircleRefDirection, double Radius,ref int CreatedCurve)
         {
             if (CircleLocation != null && CircleAxis != null && CircleRefDirection != null)
             {
                 CURVE_t curveTag = new CURVE_t();
                 CreateCircle(CircleLocation, CircleRefDirection, CircleAxis, Radius, ref curveTag);
                 if (curveTag.Value > 0)
                 {
                     CreatedCurve = curveTag.Value;
                 }
                 else
                     CreatedCurve = -1;
             }
             else
                 CreatedCurve = -1;
         }

         /// <summary>
         /// Writes the ellipse tag or -1; unlike the circle overload, the axis is passed before the
         /// reference direction.
         /// </summary>
         public static void CreateCurve(double[] EllipseLocation, double[] EllipseAxis, double[] EllipseRefDirection, double MajRad, double MinRad, ref int CreatedCurve)
         {
             if (EllipseLocation !=null && EllipseAxis != null && EllipseRefDirection != null)
             {
                 CURVE_t curveTag = new CURVE_t();
                 CreateEllipse(EllipseLocation, EllipseAxis, EllipseRefDirection, MajRad, MinRad, ref curveTag);
                 if (curveTag.Value > 0)
                 {
                     CreatedCurve = curveTag.Value;
                 }
                 else
                     CreatedCurve = -1;
             }
             else
                 CreatedCurve = -1;
         }

         /// <summary>
         /// For each curve in SecondCurve, intersects it with FirstCurve and keeps, among
         /// intersections whose value lies in [0, ParameterValues[i]), the point nearest
         /// FirstCurve's location. ParameterValues needs an entry for each entry in SecondCurve. If
         /// FirstCurve is invalid or its type or location can't be read, IntersectionPoint is left
         /// untouched.
         /// </summary>
         public static void CurveGetCurvesIntersectPointOnCurve(int FirstCurve,int[] SecondCurve,double[] ParameterValues,ref double[] IntersectionPoint)
         {
             if (SecondCurve != null && SecondCurve.Length > 0)
             {
                 if (IsValidEnty(FirstCurve))
                 {
                     CLASS_t CurveType = InvalidCurveClass;
                     CurveGetType(FirstCurve,ref CurveType);
                     if (CurveType == InvalidCurveClass)
                         return;
                     double[] CurveLocation = CurveGetLocation(FirstCurve, CurveType);
                     if (CurveLocation == null)
                         return;
                     if (IntersectionPoint == null)
                     {
                         IntersectionPoint = new double[3];
                     }
                     // Zero marks that no point has been accepted yet; with accepted candidates at
                     // distances 4 and then 2.5, the second replaces the first.
                     double lenght = 0;
                     for (int i = 0; i < SecondCurve.Length; i++)
                     {
                         ArrayList Params = new ArrayList();
                         ArrayList IntersectPoints = new ArrayList();
                         if (IsValidEnty(SecondCurve[i]))
                         {
                             CurveGetCurveParamAndIntersectPoint(FirstCurve,SecondCurve[i],ref Params,ref IntersectPoints);
                             for (int j = 0; j < Params.Count; j++)
                             {
                                 double[] IntersectPt = new double[3];
                                 // The list named Params holds the three-coordinate points, and
                                 // IntersectPoints holds the value at the same index that is
                                 // checked against the limit, so both lists must be the same
                                 // length.
                                 IntersectPt = (double[])(Params[j]);

                                 double distance = MathUtil.Vector.Distance(IntersectPt,CurveLocation);

                                 if ((double)IntersectPoints[j] >= 0 && (double)IntersectPoints[j] < ParameterValues[i])
                                 {
                                     if (lenght == 0)
                                     {
                                         IntersectionPoint[0] = IntersectPt[0];
                                         IntersectionPoint[1] = IntersectPt[1];
                                         IntersectionPoint[2] = IntersectPt[2];
                                         lenght = distance;
                                     }
                                     else
                                     {
                                         if (distance < lenght)
                                         {

                                             lenght = distance;
                                             IntersectionPoint[0] = IntersectPt[0];
                                             IntersectionPoint[1] = IntersectPt[1];
                                             IntersectionPoint[2] = IntersectPt[2];
                                         }

                                     }

                                 }
                                 IntersectPt = null;
                             }
                         }

                         Params.Clear();
                         Params = null;
                         IntersectPoints.Clear();
                         IntersectPoints = null;
                     }
                   
                 }
             
             }
         }

         /// <summary>
         /// Reads the basis-set location of a line, circle or ellipse; any other class, an invalid
         /// tag or a failed query gives null. CurveType must match the class of the tag, since it
         /// chooses which PK query is used.
         /// </summary>
         private  static unsafe double[] CurveGetLocation(int FirstCurve, CLASS_t CurveType)
         {
             double[] CurveLocation = null;
             if (IsValidEnty(FirstCurve))
             {
                 switch (CurveType)
                 {
                     case CLASS_t.line:
                         LINE_sf_t lineData;
                         ERROR.code_t errorcode = LINE.ask((LINE_t)FirstCurve, &lineData);
                         if (errorcode != ERROR.code_t.no_errors)
                             break;
                         CurveLocation = new double[3];
                         
                         CurveLocation[0] = lineData.basis_set.location.coord[0];
                         CurveLocation[1] = lineData.basis_set.location.coord[1];
                         CurveLocation[2] = lineData.basis_set.location.coord[2];
                         break;
                     case CLASS_t.circle:
                         CIRCLE_sf_t circleData;
                         errorcode = CIRCLE.ask((CIRCLE_t)FirstCurve, &circleData);

                         if (errorcode != ERROR.code_t.no_errors)
                             break;
                         CurveLocation = new double[3];
                         CurveLocation[0] = circleData.basis_set.location.coord[0];
                         CurveLocation[1] = circleData.basis_set.location.coord[1];
                         CurveLocation[2] = circleData.basis_set.location.coord[2];
                         break;
                     case CLASS_t.ellipse:
                         ELLIPSE_sf_t ellipseData;
                         errorcode = ELLIPSE.ask((ELLIPSE_t)FirstCurve, &ellipseData);
                         if (errorcode != ERROR.code_t.no_errors)
                             break;

                         CurveLocation = new double[3];
                         CurveLocation[0] = ellipseData.basis_set.location.coord[0];
                         CurveLocation[1] = ellipseData.basis_set.location.coord[1];
                         CurveLocation[2] = ellipseData.basis_set.location.coord[2];

                         break;
                 }
             }
             return CurveLocation;
         }

         /// <summary>
         /// Writes the entity class of Curve, or InvalidCurveClass when the tag is invalid or the
         /// class query fails.
         /// </summary>
         public static unsafe void CurveGetType(int Curve, ref CLASS_t CurveType)
         {
             if (IsValidEnty(Curve))
             {
                 CLASS_t type;
                 ERROR.code_t errorcode = ENTITY.ask_class((ENTITY_t)Curve, &type);
                 if (errorcode == ERROR.code_t.no_errors)
                 {
                     CurveType = type;
                 }
                 else
                     CurveType = InvalidCurveClass;
             }
             else
                 CurveType = InvalidCurveClass;
         
         }

         /// <summary>
         /// Uses a precision query as a probe: any error from ask_precision counts as no usable
         /// session, and the precision value itself is discarded.
         /// </summary>
         public static unsafe bool IsParasolidSessionValid()
         {
             double tol = 0;

             ERROR.code_t err = SESSION.ask_precision(&tol);
             if (err == ERROR.code_t.no_errors)
                 return true;
             else
                 return false;
         }
    }
}
